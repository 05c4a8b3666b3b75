/*
 * Calls the start form's handlers directly through TestGame, then reads back its controls and
 * Data's folder fields. Without activation, the form must show the deactivation message and leave
 * only button3 enabled. Loading takes the folder set on the browser dialog. Playing with no folder
 * shows one box and creates no timer. button3 writes the debug log into the game folder.
 */
using System;
using System.IO;
using System.Windows.Forms;
using NorteVik.Properties;
using Xunit;

namespace NorteVik.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartWithoutActivationDisablesLoadAndPlayAndSaysSo()
        {
            using (TestGame Game = new TestGame())
            {
                Assert.False(Settings.Default.SoftwareActive);
                // The load handler is called by name, and ClickingOK collects the message boxes it
                // raises.
                var Boxes = TestGame.ClickingOK(() => Game.Call("Form_DebugMode_Load_1", Game.Form, EventArgs.Empty));
                Assert.Equal(new[] { Settings.Default.DeactiveMessage }, Boxes);
                Assert.False(Game.Field<Button>("button1").Enabled);
                Assert.False(Game.Field<Button>("button2").Enabled);
                Assert.True(Game.Field<Button>("button3").Enabled);
            }
        }

        [Fact]
        public void LoadPicksAGameFolder()
        {
            using (TestGame Game = new TestGame())
            {
                // Both folders are blanked first, so the asserts show that button1 set them.
                Data.GameDirectory = "";
                Data.DebugSaveDirectory = "";
                Game.Field<FolderBrowserDialog>("folderBrowserDialog1").SelectedPath = Game.Folder;
                TestGame.ClickingOK(() => Game.Call("button1_Click", Game.Form, EventArgs.Empty));
                Assert.Equal("Loaded Game: " + Path.GetFileName(Game.Folder), Game.Field<Label>("label1").Text);
                Assert.Equal(Game.Folder, Data.GameDirectory);
                Assert.Equal(Game.Folder, Data.DebugSaveDirectory);
            }
        }

        [Fact]
        public void PlayWithNoGameFolderStartsNothing()
        {
            using (TestGame Game = new TestGame())
            {
                Data.GameDirectory = "";
                var Boxes = TestGame.ClickingOK(Game.Play);
                Assert.Equal(new[] { "No Game Loaded" }, Boxes);
                Assert.False(Form_DebugMode.GamePlaying);
                // timer1 is still null, so no timer was created at all.
                Assert.Null(Game.Field<Timer>("timer1"));
                // Puts the game folder back before the game is disposed.
                Data.GameDirectory = Game.Folder;
            }
        }

        [Fact]
        public void GenerateDebugLogWritesTheLogInTheGameFolder()
        {
            using (TestGame Game = new TestGame())
            {
                Debug_Data.Debug_Log.Add("a line of the log");
                var Boxes = TestGame.ClickingOK(() => Game.Call("button3_Click", Game.Form, EventArgs.Empty));
                Assert.Equal(new[] { "Debug Log File written in " + Game.Folder }, Boxes);
                // The file must hold every log line, each one followed by a newline, the last one
                // included.
                Assert.Equal(string.Join(Environment.NewLine, Debug_Data.Debug_Log) + Environment.NewLine, File.ReadAllText(Path.Combine(Game.Folder, "Debug_Log.txt")));
            }
        }
    }
}
