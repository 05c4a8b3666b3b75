/*
 * Sets up a fresh copy of the built Game folder in a temp folder, points Data's game and save
 * directories at it, and clears Form_DebugMode's static play flags so each test starts stopped.
 * Tests write object files with Object and Act, choose the first object with Play, and reach the
 * form's private handlers and fields through reflection. PumpUntil and Pump run the message loop
 * so the form's timers and game loop advance. ClickingOK answers modal boxes raised meanwhile.
 * Dispose runs the form's closed handler, then disposes the form and deletes the folder.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using static NorteVik.Debug_MainClasses;

namespace NorteVik.Tests
{
    /// <summary>
    /// A copy of the tests' game folder and a Form_DebugMode to drive it through its own handlers,
    /// behind the activation check.
    /// </summary>
    sealed class TestGame : IDisposable
    {
        /// <summary>
        /// Separates the fields of an object file.
        /// </summary>
        public const string S = "◘";
        /// <summary>
        /// Separates the fields of an action, and also the actions within one event.
        /// </summary>
        public const string A = "◙";

        /// <summary>
        /// The "N" format gives 32 hex digits with no hyphens, so each instance gets its own folder
        /// and tests do not share files.
        /// </summary>
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "NorteVikTest-" + Guid.NewGuid().ToString("N"));
        public readonly Form_DebugMode Form = new Form_DebugMode();

        public TestGame()
        {
            string Source = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Game");
            // This also creates Folder itself. File.Copy does not create directories, so every
            // target directory must exist before the loop runs.
            Directory.CreateDirectory(Path.Combine(Folder, "Audio"));
            foreach (string File in Directory.GetFiles(Source, "*", SearchOption.AllDirectories))
            {
                // The substring keeps the relative path with its leading separator. For example,
                // Source/Audio/a.wav is copied to Folder + "/Audio/a.wav".
                System.IO.File.Copy(File, Folder + File.Substring(Source.Length));
            }
            Data.GameDirectory = Folder;
            Data.DebugSaveDirectory = Folder;
            // These flags are static, so a previous test's form could otherwise leave them set.
            Form_DebugMode.GamePlaying = false;
            Form_DebugMode.RunningLoop = false;
        }

        /// <summary>An action line: its id and data, padded to the 7 fields of the format.</summary>
        public static string Act(params string[] Fields)
        {
            // Two fields plus five empty ones give seven fields and six A separators. More than
            // seven fields makes Repeat's count negative, and Repeat throws.
            return string.Join(A, Fields.Concat(Enumerable.Repeat("", 7 - Fields.Length)));
        }

        /// <summary>
        /// These are indexes into the 32 event fields that Object writes.
        /// </summary>
        public const int Creation = 0, Destruction = 1, Periodical = 2, Collision = 3, RightPressed = 7;
        public const int RightReleased = 16, RightHeld = 25, AudioFinished = 31;

        /// <summary>Writes an object file at X; Events maps event numbers (AddGameObjectAction's) to their actions.</summary>
        public void Object(string File, int X, string Delay, string Locals, Dictionary<int, string[]> Events)
        {
            string[] Fields = new string[32];
            for (int i = 0; i < 32; i++)
            {
                // An event that is missing from Events is written as an empty field.
                Fields[i] = Events.ContainsKey(i) ? string.Join(A, Events[i]) : "";
            }
            // The fields are X, 0, 0, 1, 1, 1, an empty field, Delay, an empty field, 0, Locals,
            // and then the 32 event fields, all joined by S.
            System.IO.File.WriteAllText(Path.Combine(Folder, File), X + S + "0" + S + "0" + S + "1" + S + "1" + S + "1" + S + S + Delay + S + S + "0" + S + Locals + S + string.Join(S, Fields));
        }

        /// <summary>Play with this object as the first one.</summary>
        public void Play(string InitObject)
        {
            System.IO.File.WriteAllText(Path.Combine(Folder, "InitObject.txt"), InitObject);
            Play();
        }

        public void Play()
        {
            Call("button2_Click", null, EventArgs.Empty);
        }

        public object Call(string Method, params object[] Arguments)
        {
            // Only private or internal instance methods are found. An unknown name leaves Info
            // null, and Invoke then throws NullReferenceException.
            MethodInfo Info = typeof(Form_DebugMode).GetMethod(Method, BindingFlags.Instance | BindingFlags.NonPublic);
            try
            {
                return Info.Invoke(Form, Arguments);
            }
            catch (TargetInvocationException e)
            {
                // Rethrows the handler's own exception rather than the reflection wrapper.
                throw e.InnerException;
            }
        }

        public T Field<T>(string Name)
        {
            // A wrong T throws InvalidCastException.
            return (T)typeof(Form_DebugMode).GetField(Name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Form);
        }

        /// <summary>Runs the form's message loop (and so its game loop) until Done or the time is up.</summary>
        public static bool PumpUntil(Func<bool> Done, int Milliseconds)
        {
            Stopwatch Watch = Stopwatch.StartNew();
            // Done is checked before any pumping, so a condition that is already true returns true
            // at once.
            while (!Done())
            {
                if (Watch.ElapsedMilliseconds > Milliseconds)
                {
                    return false;
                }
                Application.DoEvents();
                Thread.Sleep(5);
            }
            return true;
        }

        public static void Pump(int Milliseconds)
        {
            // Done never holds, so this always pumps for the full time.
            PumpUntil(() => false, Milliseconds);
        }

        /// <summary>Runs Action and answers OK to each message box or dialog it shows; returns their texts.</summary>
        public static List<string> ClickingOK(Action Action)
        {
            List<string> Texts = new List<string>();
            // A Forms timer ticks on the UI thread only while messages are pumped, for example
            // inside a modal box's own loop during Action.
            System.Windows.Forms.Timer Closer = new System.Windows.Forms.Timer { Interval = 50 };
            Closer.Tick += (Sender, E) =>
            {
                foreach (Form Box in Application.OpenForms.Cast<Form>().Where(F => F.Modal).ToList())
                {
                    // If the box's type has this private field, its text is recorded; otherwise
                    // the window title is.
                    FieldInfo Text = Box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    Texts.Add(Text == null ? Box.Text : (string)Text.GetValue(Box));
                    if (Box.AcceptButton != null)
                    {
                        Box.AcceptButton.PerformClick();
                    }
                    else
                    {
                        Box.Close();
                    }
                }
            };
            Closer.Start();
            try
            {
                Action();
            }
            finally
            {
                // The timer stops even when Action throws.
                Closer.Dispose();
            }
            return Texts;
        }

        /// <summary>Presses or releases a key on the X display, as a player would.</summary>
        public static void Key(string Action, string Key)
        {
            using (Process Xdotool = Process.Start("xdotool", Action + " " + Key))
            {
                // Waits so that the key event is sent before the test goes on.
                Xdotool.WaitForExit();
            }
        }

        public static GameObject Get(string Name)
        {
            return Debug_Data.GetGameObject(Name);
        }

        public static string Local(string Object, string Name)
        {
            return Debug_Data.GetLocalVarVal(Get(Object), Name);
        }

        public void Dispose()
        {
            // The closed handler runs while Form is still undisposed, and only afterwards is the
            // folder deleted recursively.
            Call("Form_DebugMode_FormClosed", Form, new FormClosedEventArgs(CloseReason.UserClosing));
            Form.Dispose();
            Directory.Delete(Folder, true);
        }
    }
}
