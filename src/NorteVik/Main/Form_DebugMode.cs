/*
 * Runs a loaded game in a WinForms window. The Load button picks a game folder. Play resets the
 * shared Debug_Data state, builds the first object from InitObject.txt and starts a 10 ms timer,
 * and each tick runs one MainRun cycle. A cycle reads the keyboard into static button flags, then
 * for each game object fires creation, press, hold and release actions, periodic actions,
 * box-overlap collisions and an audio end check. At the end of the cycle it copies the current
 * flags into the last-state flags used to detect edges. Closing the form stops the ticks and audio
 * sources 0 to 15, and on load an SFTP check decides whether Load and Play stay enabled.
 */
using NAudio.Vorbis;
using NAudio.Wave;
using NVorbis;
using OpenTK.Audio.OpenAL;
using Renci.SshNet;
using Renci.SshNet.Security;
using NorteVik.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using static NorteVik.Debug_MainClasses;


namespace NorteVik
{
    public class Form_DebugMode : Form
    {
        //  CLASS INITIALIZATION

        private Label label1;
        private Button button1;
        private Button button2;
        private FolderBrowserDialog folderBrowserDialog1;
        /// <summary>
        /// Set when the form closes and cleared by StartGame; while it is true, timer1_Tick does
        /// nothing.
        /// </summary>
        public static bool KillMainThreadFlag = false;
        /// <summary>
        /// True from the moment a tick enters MainRun until MainRun's last line clears it; a tick
        /// that finds it true skips its cycle.
        /// </summary>
        public static bool RunningLoop = false;
        /// <summary>
        /// Created anew by StartGame with a 10 ms interval; its Tick event drives MainRun on the UI
        /// thread.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Current state of each game button, rewritten every cycle by ProcessKeyUp and
        /// ProcessKeyDown from W, S, A, D, the keys 1 to 5 and P.
        /// </summary>
        public static bool Btn_UpState = false;
        public static bool Btn_DownState = false;
        public static bool Btn_LeftState = false;
        public static bool Btn_RightState = false;
        public static bool Btn_1State = false;
        public static bool Btn_2State = false;
        public static bool Btn_3State = false;
        public static bool Btn_4State = false;
        public static bool Btn_5State = false;
        /// <summary>
        /// While P is down, every ButtonResponse method returns without firing button actions, but
        /// creation, periodic, collision and audio steps still run.
        /// </summary>
        public static bool Btn_PauseState = false;

        /// <summary>
        /// Earliest time at which held actions may fire again. After any cycle that finds this time
        /// passed, MainRun moves it 100 ms ahead, so with 10 ms ticks a held button fires its hold
        /// actions about once per 100 ms rather than on every tick.
        /// </summary>
        private DateTime HoldLoopNextCycle = DateTime.Now;
        /// <summary>
        /// Set by Play and cleared on close; while true it blocks both Load and a second Play.
        /// </summary>
        public static bool GamePlaying = false;



        /// <summary>
        /// Button states as of the end of the previous cycle. Compared with the current state they
        /// give press (false then true), hold (true then true) and release (true then false).
        /// StartGame resets them to false, so a key already held when Play starts counts as a fresh
        /// press.
        /// </summary>
        public static bool BtnUpLastState = false;
        public static bool BtnDownLastState = false;
        public static bool BtnLeftLastState = false;
        public static bool BtnRightLastState = false;
        public static bool Btn1LastState = false;
        public static bool Btn2LastState = false;
        public static bool Btn3LastState = false;
        public static bool Btn4LastState = false;
        public static bool Btn5LastState = false;

        public static bool BtnPauseLastState = false;

        private Button button3;

        //  FUNCTION METHODS

        public Form_DebugMode()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Repeats one hold action every 100 ms for as long as the named button's flag stays true,
        /// blocking the calling thread until it turns false. Btn must be "UP", "DOWN", "LEFT",
        /// "RIGHT" or "1" to "5"; any other value returns after the first pause check.
        /// </summary>
        private void ButtonHoldLoop(GameObject GO, string Btn)
        {
            Debug_GlobalFunctions.CheckAndPauseGame();
            if (Btn == "UP")
            {
                while (Btn_UpState == true)
                {
                    Debug_GlobalFunctions.CheckAndPauseGame();
                    System.Threading.Thread.Sleep(100);
                    GO.OnUpHold();
                }
            }
            if (Btn == "DOWN")
            {
                while (Btn_DownState == true)
                {
                    Debug_GlobalFunctions.CheckAndPauseGame();
                    System.Threading.Thread.Sleep(100);
                    GO.OnDownHold();
                }
            }
            if (Btn == "LEFT")
            {
                while (Btn_LeftState == true)
                {
                    Debug_GlobalFunctions.CheckAndPauseGame();
                    System.Threading.Thread.Sleep(100);
                    GO.OnLeftHold();
                }
            }
            if (Btn == "RIGHT")
            {
                while (Btn_RightState == true)
                {
                    Debug_GlobalFunctions.CheckAndPauseGame();
                    System.Threading.Thread.Sleep(100);
                    GO.OnRightHold();
                }
            }
            if (Btn == "1")
            {
                while (Btn_1State == true)
                {
                    Debug_GlobalFunctions.CheckAndPauseGame();
                    System.Threading.Thread.Sleep(100);
                    GO.OnBtn1Hold();
                }
            }
            if (Btn == "2")
            {
                while (Btn_2State == true)
                {
                    Debug_GlobalFunctions.CheckAndPauseGame();
                    System.Threading.Thread.Sleep(100);
                    GO.OnBtn2Hold();
                }
            }
            if (Btn == "3")
            {
                while (Btn_3State == true)
                {
                    Debug_GlobalFunctions.CheckAndPauseGame();
                    System.Threading.Thread.Sleep(100);
                    GO.OnBtn3Hold();
                }
            }
            if (Btn == "4")
            {
                while (Btn_4State == true)
                {
                    Debug_GlobalFunctions.CheckAndPauseGame();
                    System.Threading.Thread.Sleep(100);
                    GO.OnBtn4Hold();
                }
            }
            if (Btn == "5")
            {
                while (Btn_5State == true)
                {
                    Debug_GlobalFunctions.CheckAndPauseGame();
                    System.Threading.Thread.Sleep(100);
                    GO.OnBtn5Hold();
                }
            }
        }

        /// <summary>
        /// Fires the up button's pressed, held and released action groups for one object, in that
        /// order, each only if the object has actions in that group. A group also fires, whatever
        /// the key state, while ReturnWaitIndex returns a value above -1 for that group's event
        /// name.
        /// </summary>
        private void ButtonResponse_UP(GameObject GO)
        {
            if (Btn_PauseState == false)
            {
                if (GO.UpPressedActions.Count > 0)
                {
                    // Press edge: W is down now but was up at the end of the previous cycle. On
                    // the next cycle the last state is also true, so this group fires once per
                    // press.
                    if ((Btn_UpState == true && BtnUpLastState == false) || GO.ReturnWaitIndex("UpPressed") > -1)
                    {
                        GO.OnUpPressed();
                    }
                }
                if (GO.UpHoldActions.Count > 0)
                {
                    // Held means down on both this and the previous cycle, so the first cycle of a
                    // press goes only to the pressed group.
                    if ((Btn_UpState == true && BtnUpLastState == true) || GO.ReturnWaitIndex("UpHeld") > -1)
                    {
                        // The hold timer gates only the held group, and an action waiting on
                        // UpHeld also waits for it.
                        if (DateTime.Now > HoldLoopNextCycle)
                        {
                            GO.OnUpHold();
                        }
                    }
                }
                if (GO.UpReleasedActions.Count > 0)
                {
                    // Release edge: fires on the first cycle after W goes up, and only once,
                    // because the last state becomes false at the end of that cycle.
                    if ((Btn_UpState == false && BtnUpLastState == true) || GO.ReturnWaitIndex("UpReleased") > -1)
                    {
                        GO.OnUpReleased();
                    }

                }
            }
        }
        /// <summary>
        /// Same rules as ButtonResponse_UP, for the S key and the DownPressed, DownHeld and
        /// DownReleased wait names.
        /// </summary>
        private void ButtonResponse_DOWN(GameObject GO)
        {
            if (Btn_PauseState == false)
            {
                if (GO.DownPressedActions.Count > 0)
                {
                    if ((Btn_DownState == true && BtnDownLastState == false) || GO.ReturnWaitIndex("DownPressed") > -1)
                    {
                        GO.OnDownPressed();
                    }
                }
                if (GO.DownHoldActions.Count > 0)
                {
                    if ((Btn_DownState == true && BtnDownLastState == true) || GO.ReturnWaitIndex("DownHeld") > -1)
                    {
                        if (DateTime.Now > HoldLoopNextCycle)
                        {
                            GO.OnDownHold();
                        }
                    }
                }
                if (GO.DownReleasedActions.Count > 0)
                {
                    if ((Btn_DownState == false && BtnDownLastState == true) || GO.ReturnWaitIndex("DownReleased") > -1)
                    {
                        GO.OnDownReleased();
                    }

                }
            }
        }
        /// <summary>
        /// Same rules as ButtonResponse_UP, for the A key and the Left wait names.
        /// </summary>
        private void ButtonResponse_LEFT(GameObject GO)
        {
            if (Btn_PauseState == false)
            {
                if (GO.LeftPressedActions.Count > 0)
                {
                    if ((Btn_LeftState == true && BtnLeftLastState == false) || GO.ReturnWaitIndex("LeftPressed") > -1)
                    {
                        GO.OnLeftPressed();
                    }
                }
                if (GO.LeftHoldActions.Count > 0)
                {
                    if ((Btn_LeftState == true && BtnLeftLastState == true) || GO.ReturnWaitIndex("LeftHeld") > -1)
                    {
                        if (DateTime.Now > HoldLoopNextCycle)
                        {
                            GO.OnLeftHold();
                        }
                    }
                }
                if (GO.LeftReleasedActions.Count > 0)
                {
                    if ((Btn_LeftState == false && BtnLeftLastState == true) || GO.ReturnWaitIndex("LeftReleased") > -1)
                    {
                        GO.OnLeftReleased();
                    }

                }
            }
        }
        /// <summary>
        /// Same rules as ButtonResponse_UP, for the D key and the Right wait names.
        /// </summary>
        private void ButtonResponse_RIGHT(GameObject GO)
        {
            if (Btn_PauseState == false)
            {
                if (GO.RightPressedActions.Count > 0)
                {
                    if ((Btn_RightState == true && BtnRightLastState == false) || GO.ReturnWaitIndex("RightPressed") > -1)
                    {
                        GO.OnRightPressed();
                    }
                }
                if (GO.RightHoldActions.Count > 0)
                {
                    if ((Btn_RightState == true && BtnRightLastState == true) || GO.ReturnWaitIndex("RightHeld") > -1)
                    {
                        if (DateTime.Now > HoldLoopNextCycle)
                        {
                            GO.OnRightHold();
                        }
                    }
                }
                if (GO.RightReleasedActions.Count > 0)
                {
                    if ((Btn_RightState == false && BtnRightLastState == true) || GO.ReturnWaitIndex("RightReleased") > -1)
                    {
                        GO.OnRightReleased();
                    }

                }
            }
        }
        /// <summary>
        /// Same rules as ButtonResponse_UP, for key 1 and the Btn1 wait names.
        /// </summary>
        private void ButtonResponse_Btn1(GameObject GO)
        {
            if (Btn_PauseState == false)
            {
                if (GO.BtnOnePressedActions.Count > 0)
                {
                    if ((Btn_1State == true && Btn1LastState == false) || GO.ReturnWaitIndex("Btn1Pressed") > -1)
                    {
                        GO.OnBtn1Pressed();
                    }
                }
                if (GO.BtnOneHoldActions.Count > 0)
                {
                    if ((Btn_1State == true && Btn1LastState == true) || GO.ReturnWaitIndex("Btn1Held") > -1)
                    {
                        if (DateTime.Now > HoldLoopNextCycle)
                        {
                            GO.OnBtn1Hold();
                        }
                    }
                }
                if (GO.BtnOneReleasedActions.Count > 0)
                {
                    if ((Btn_1State == false && Btn1LastState == true) || GO.ReturnWaitIndex("Btn1Released") > -1)
                    {
                        GO.OnBtn1Released();
                    }

                }
            }
        }
        /// <summary>
        /// Same rules as ButtonResponse_UP, for key 2 and the Btn2 wait names.
        /// </summary>
        private void ButtonResponse_Btn2(GameObject GO)
        {
            if (Btn_PauseState == false)
            {
                if (GO.BtnTwoPressedActions.Count > 0)
                {
                    if ((Btn_2State == true && Btn2LastState == false) || GO.ReturnWaitIndex("Btn2Pressed") > -1)
                    {
                        GO.OnBtn2Pressed();
                    }
                }
                if (GO.BtnTwoHoldActions.Count > 0)
                {
                    if ((Btn_2State == true && Btn2LastState == true) || GO.ReturnWaitIndex("Btn2Held") > -1)
                    {
                        if (DateTime.Now > HoldLoopNextCycle)
                        {
                            GO.OnBtn2Hold();
                        }
                    }
                }
                if (GO.BtnTwoReleasedActions.Count > 0)
                {
                    if ((Btn_2State == false && Btn2LastState == true) || GO.ReturnWaitIndex("Btn2Released") > -1)
                    {
                        GO.OnBtn2Released();
                    }

                }
            }
        }
        /// <summary>
        /// Same rules as ButtonResponse_UP, for key 3 and the Btn3 wait names.
        /// </summary>
        private void ButtonResponse_Btn3(GameObject GO)
        {
            if (Btn_PauseState == false)
            {
                if (GO.BtnThreePressedActions.Count > 0)
                {
                    if ((Btn_3State == true && Btn3LastState == false) || GO.ReturnWaitIndex("Btn3Pressed") > -1)
                    {
                        GO.OnBtn3Pressed();
                    }
                }
                if (GO.BtnThreeHoldActions.Count > 0)
                {
                    if ((Btn_3State == true && Btn3LastState == true) || GO.ReturnWaitIndex("Btn3Held") > -1)
                    {
                        if (DateTime.Now > HoldLoopNextCycle)
                        {
                            GO.OnBtn3Hold();
                        }
                    }
                }
                if (GO.BtnThreeReleasedActions.Count > 0)
                {
                    if ((Btn_3State == false && Btn3LastState == true) || GO.ReturnWaitIndex("Btn3Released") > -1)
                    {
                        GO.OnBtn3Released();
                    }

                }
            }
        }
        /// <summary>
        /// Same rules as ButtonResponse_UP, for key 4 and the Btn4 wait names.
        /// </summary>
        private void ButtonResponse_Btn4(GameObject GO)
        {
            if (Btn_PauseState == false)
            {
                if (GO.BtnFourPressedActions.Count > 0)
                {
                    if ((Btn_4State == true && Btn4LastState == false) || GO.ReturnWaitIndex("Btn4Pressed") > -1)
                    {
                        GO.OnBtn4Pressed();
                    }
                }
                if (GO.BtnFourHoldActions.Count > 0)
                {
                    if ((Btn_4State == true && Btn4LastState == true) || GO.ReturnWaitIndex("Btn4Held") > -1)
                    {
                        if (DateTime.Now > HoldLoopNextCycle)
                        {
                            GO.OnBtn4Hold();
                        }
                    }
                }
                if (GO.BtnFourReleasedActions.Count > 0)
                {
                    if ((Btn_4State == false && Btn4LastState == true) || GO.ReturnWaitIndex("Btn4Released") > -1)
                    {
                        GO.OnBtn4Released();
                    }

                }
            }
        }
        /// <summary>
        /// Same rules as ButtonResponse_UP, for key 5 and the Btn5 wait names.
        /// </summary>
        private void ButtonResponse_Btn5(GameObject GO)
        {
            if (Btn_PauseState == false)
            {
                if (GO.BtnFivePressedActions.Count > 0)
                {
                    if ((Btn_5State == true && Btn5LastState == false) || GO.ReturnWaitIndex("Btn5Pressed") > -1)
                    {
                        GO.OnBtn5Pressed();
                    }
                }
                if (GO.BtnFiveHoldActions.Count > 0)
                {
                    if ((Btn_5State == true && Btn5LastState == true) || GO.ReturnWaitIndex("Btn5Held") > -1)
                    {
                        if (DateTime.Now > HoldLoopNextCycle)
                        {
                            GO.OnBtn5Hold();
                        }
                    }
                }
                if (GO.BtnFiveReleasedActions.Count > 0)
                {
                    if ((Btn_5State == false && Btn5LastState == true) || GO.ReturnWaitIndex("Btn5Released") > -1)
                    {
                        GO.OnBtn5Released();
                    }

                }
            }
        }


        /// <summary>
        /// Resets all shared game state, loads and creates the first game object, then starts the
        /// tick timer. button2_Click calls it only when a folder has been chosen and no game is
        /// playing.
        /// </summary>
        private void StartGame()    //  Start the game
        {
            KillMainThreadFlag = false;
            // Whatever Init leaves in GlobalVariables or GameObjects is discarded by the clears
            // that follow.
            Debug_Data.Init();
            Debug_Data.GlobalVariables.Clear();
            Debug_Data.GameObjects.Clear();
            // Restarting the ID counter makes the init object ID 0.
            Debug_Data.ObjectIDs = 0;

            Debug_Data.TTSHold = false;
            Debug_Data.TTSRunID = 0;
            Debug_Data.TTSLastID = 0;

            Debug_Data.PressRuns = 0;

            Debug_Data.UpPressRuns = 0;
            Debug_Data.DownPressRuns = 0;
            Debug_Data.LeftPressRuns = 0;
            Debug_Data.RightPressRuns = 0;
            Debug_Data.Btn1PressRuns = 0;
            Debug_Data.Btn2PressRuns = 0;
            Debug_Data.Btn3PressRuns = 0;
            Debug_Data.Btn4PressRuns = 0;
            Debug_Data.Btn5PressRuns = 0;

            BtnUpLastState = false;
            BtnDownLastState = false;
            BtnLeftLastState = false;
            BtnRightLastState = false;
            Btn1LastState = false;
            Btn2LastState = false;
            Btn3LastState = false;
            Btn4LastState = false;
            Btn5LastState = false;
            BtnPauseLastState = false;
            Debug_Data.ObjectIDs = 0;
            Debug_Data.GameObjects.Clear();
            Debug_Data.GlobalVariables.Clear();
            // Variables are loaded only after the second round of clears, so they are the ones the
            // game starts with.
            Debug_Data.LoadInVariables();

            //  RUN THE CREATION SECTION OF THE INIT OBJECT
            StreamReader reader = new StreamReader(File.OpenRead(Data.GameDirectory + "/InitObject.txt"));
            // Reads all of InitObject.txt from the chosen game folder. A missing file throws here,
            // out of StartGame and button2_Click, with GamePlaying already true.
            string text = reader.ReadToEnd();
            reader.Close();
            // Built with the current ObjectIDs, which is 0 here; the counter is bumped after the
            // add, so the next object gets 1.
            Debug_MainClasses.GameObject Go = Debug_GlobalFunctions.LoadGameObject(text, Debug_Data.ObjectIDs);

            //  VERIFY CREATION INDEX DOES NOT NEED TO BE EXECUTE OVER AS WELL
            Debug_Data.GameObjects.Add(Go);
            Debug_Data.ObjectIDs++;
            // Creation runs at once rather than waiting for the first tick. Once HasRunCreation is
            // set, MainRun runs OnCreation again only while a Creation wait index is above -1.
            if (Go.HasRunCreation == false || Go.ReturnWaitIndex("Creation") > -1)
            {
                Go.OnCreation();
                // HasRunCreation is set only when the Creation wait index is below 1 (for example
                // -1 or 0). Otherwise it stays false, and MainRun's creation check calls
                // OnCreation again on the next cycle.
                if (Go.ReturnWaitIndex("Creation") < 1) { Go.HasRunCreation = true; }
            }
            // A fresh timer per game; the 10 ms interval sets how often ticks try to start
            // MainRun.
            timer1 = new System.Windows.Forms.Timer();
            timer1.Tick += new EventHandler(timer1_Tick);
            timer1.Interval = 10;
            timer1.Start();
        }

        private void Form_DebugMode_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Polls the current keyboard state instead of handling key events. It sets the flag of
        /// each watched key that is down and logs a Pressed line for it. Escape closes the form,
        /// which runs the FormClosed cleanup.
        /// </summary>
        private void ProcessKeyDown()
        {
            if (System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.W))
            {
                Btn_UpState = true;
                Debug_Data.Debug_Log.Add("W Pressed");
            }
            if (System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.S))
            {
                Btn_DownState = true;
                Debug_Data.Debug_Log.Add("S Pressed");
            }
            if (System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.A))
            {
                Btn_LeftState = true;
                Debug_Data.Debug_Log.Add("A Pressed");
            }
            if (System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.D))
            {
                Btn_RightState = true;
                Debug_Data.Debug_Log.Add("D Pressed");
            }
            if (System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.D1))
            {
                Btn_1State = true;
                Debug_Data.Debug_Log.Add("1 Pressed");
            }
            if (System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.D2))
            {
                Btn_2State = true;
                Debug_Data.Debug_Log.Add("2 Pressed");
            }
            if (System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.D3))
            {
                Btn_3State = true;
                Debug_Data.Debug_Log.Add("3 Pressed");
            }
            if (System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.D4))
            {
                Btn_4State = true;
                Debug_Data.Debug_Log.Add("4 Pressed");
            }
            if (System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.D5))
            {
                Btn_5State = true;
                Debug_Data.Debug_Log.Add("5 Pressed");
            }
            if (System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.P))
            {
                Btn_PauseState = true;
                Debug_Data.Debug_Log.Add("P Pressed");
            }
            if (System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.Escape))
            {
                Close();
            }
        }

        /// <summary>
        /// Clears the flag of each watched key that is up and logs a Released line for it. This
        /// happens every cycle for every key not held, so this method alone adds up to ten log
        /// lines per cycle.
        /// </summary>
        private void ProcessKeyUp()
        {
            if (System.Windows.Input.Keyboard.IsKeyUp(System.Windows.Input.Key.W))
            {
                Btn_UpState = false;
                Debug_Data.Debug_Log.Add("W Released");
            }
            if (System.Windows.Input.Keyboard.IsKeyUp(System.Windows.Input.Key.S))
            {
                Btn_DownState = false;
                Debug_Data.Debug_Log.Add("S Released");
            }
            if (System.Windows.Input.Keyboard.IsKeyUp(System.Windows.Input.Key.A))
            {
                Btn_LeftState = false;
                Debug_Data.Debug_Log.Add("A Released");
            }
            if (System.Windows.Input.Keyboard.IsKeyUp(System.Windows.Input.Key.D))
            {
                Btn_RightState = false;
                Debug_Data.Debug_Log.Add("D Released");
            }
            if (System.Windows.Input.Keyboard.IsKeyUp(System.Windows.Input.Key.D1))
            {
                Btn_1State = false;
                Debug_Data.Debug_Log.Add("1 Released");
            }
            if (System.Windows.Input.Keyboard.IsKeyUp(System.Windows.Input.Key.D2))
            {
                Btn_2State = false;
                Debug_Data.Debug_Log.Add("2 Released");
            }
            if (System.Windows.Input.Keyboard.IsKeyUp(System.Windows.Input.Key.D3))
            {
                Btn_3State = false;
                Debug_Data.Debug_Log.Add("3 Released");
            }
            if (System.Windows.Input.Keyboard.IsKeyUp(System.Windows.Input.Key.D4))
            {
                Btn_4State = false;
                Debug_Data.Debug_Log.Add("4 Released");
            }
            if (System.Windows.Input.Keyboard.IsKeyUp(System.Windows.Input.Key.D5))
            {
                Btn_5State = false;
                Debug_Data.Debug_Log.Add("5 Released");
            }
            if (System.Windows.Input.Keyboard.IsKeyUp(System.Windows.Input.Key.P))
            {
                Btn_PauseState = false;
                Debug_Data.Debug_Log.Add("P Released");
            }
        }

        /// <summary>
        /// One game cycle, started from timer1_Tick. Keys are read first, every object then sees
        /// the same current and last states, and the last states are copied only after all objects
        /// have run. This makes a press or release edge reach every object in the same cycle.
        /// </summary>
        private void MainRun()
        {
            // Drops the oldest lines so the in-memory log holds at most 300000 lines before this
            // cycle adds its own.
            while (Debug_Data.Debug_Log.Count > 300000)
            {
                Debug_Data.Debug_Log.RemoveAt(0);
            }

            Debug_Data.Debug_Log.Add("--Main Loop Cycle Start--");

            Debug_GlobalFunctions.CheckAndPauseGame();
            // Each watched key is either up or down, so the two calls together set every flag from
            // the current keyboard.
            ProcessKeyUp();
            ProcessKeyDown();
            Debug_GlobalFunctions.CheckAndPauseGame();

            // Objects are visited from the list CreateShallowGOList returns, and the collision
            // scan below tests each object against every entry of that same list.
            List<GameObject> Shallow = Debug_Data.CreateShallowGOList();

            for (int i = 0; i < Shallow.Count; i++)
            {
                GameObject Go = Shallow[i];

                Debug_Data.Debug_Log.Add("--" + Go.Name + " action cycle start--");
                // Logs each object's position and box sizes every cycle, so a written log shows
                // where objects were before a fault.
                Debug_Data.Debug_Log.Add(Go.Name + " X " + Go.X);
                Debug_Data.Debug_Log.Add(Go.Name + " Y " + Go.Y);
                Debug_Data.Debug_Log.Add(Go.Name + " Z " + Go.Z);
                Debug_Data.Debug_Log.Add(Go.Name + " BX " + Go.BX);
                Debug_Data.Debug_Log.Add(Go.Name + " BY " + Go.BY);
                Debug_Data.Debug_Log.Add(Go.Name + " BZ " + Go.BZ);
                //  ON CREATION

                if (Go.HasRunCreation == false || Go.ReturnWaitIndex("Creation") > -1)
                {
                    // Unlike StartGame, this sets HasRunCreation whatever the wait index is.
                    Go.OnCreation();
                    Go.HasRunCreation = true;
                }

                //  ON UP PRESSED
                //  ON UP HOLD
                //  ON UP RELEASED
                ButtonResponse_UP(Go);

                //  ON DOWN PRESSED
                //  ON DOWN HOLD
                //  ON DOWN RELEASED
                ButtonResponse_DOWN(Go);

                //  ON LEFT PRESSED
                //  ON LEFT HOLD
                //  ON LEFT RELEASED
                ButtonResponse_LEFT(Go);

                //  ON RIGHT PRESSED
                //  ON RIGHT HOLD
                //  ON RIGHT RELEASED
                ButtonResponse_RIGHT(Go);

                //  ON 1 PRESSED
                //  ON 1 HOLD
                //  ON 1 RELEASED
                ButtonResponse_Btn1(Go);

                //  ON 2 PRESSED
                //  ON 2 HOLD
                //  ON 2 RELEASED
                ButtonResponse_Btn2(Go);
                //  ON 3 PRESSED
                //  ON 3 HOLD
                //  ON 3 RELEASED
                ButtonResponse_Btn3(Go);

                //  ON 4 PRESSED
                //  ON 4 HOLD
                //  ON 4 RELEASED
                ButtonResponse_Btn4(Go);

                //  ON 5 PRESSED
                //  ON 5 HOLD
                //  ON 5 RELEASED
                ButtonResponse_Btn5(Go);

                //  CHECK THE PERIODICAL LIST
                //  THE AMOUNT DETERMINES THE MOVEMENT TICK FOR THE GO
                Go.PeriodicalLoop();

                //  CHECK THE COLLISIONS LIST
                //  SEE IF THE GO INTERACTS WITH ANOTHER ONE
                if (Go.CollisionActions.Count > 0)
                {
                    // Axis-aligned box test with X, Y and Z as centres and BX, BY and BZ as
                    // half-sizes; the boxes overlap on an axis when each one's upper edge reaches
                    // the other's lower edge. Example: Go at X=10 with BX=2 spans 8..12, and a
                    // collider at X=13 with BX=1 spans 12..14. Since 14 >= 8 and 12 <= 12, the X
                    // test passes even though the boxes only touch.
                    for (int j = 0; j < Shallow.Count; j++)
                    {
                        GameObject GoCollider = Shallow[j];
                        // The && operators bind tighter than ||, so a Collision wait index above
                        // -1 passes this axis test on its own, regardless of position.
                        if (GoCollider.X + GoCollider.BX >= Go.X - Go.BX && GoCollider.X - GoCollider.BX <= Go.X + Go.BX || Go.ReturnWaitIndex("Collision") > -1)
                        {
                            //  THEN THE GAME OBJECT HAS POSSIBLE COLLIDED IN X VECTOR
                            //  NEXT UP, Y VECTOR
                            if (GoCollider.Y + GoCollider.BY >= Go.Y - Go.BY && GoCollider.Y - GoCollider.BY <= Go.Y + Go.BY || Go.ReturnWaitIndex("Collision") > -1)
                            {
                                //  THEN THE GAME OBJECT HAS POSSIBLE COLLIDED IN Y VECTOR
                                //  NEXT UP, Z VECTOR
                                if (GoCollider.Z + GoCollider.BZ >= Go.Z - Go.BZ && GoCollider.Z - GoCollider.BZ <= Go.Z + Go.BZ || Go.ReturnWaitIndex("Collision") > -1)
                                {
                                    //  THEN THE GAMEOBJECT HAS COLLIDED WITH ANOTHER OBJECT
                                    //  ENSURE THAT GAMEOBJECT AREN'T THEMSELVES
                                    if (GoCollider != Go || Go.ReturnWaitIndex("Collision") > -1)
                                    {
                                        // Reached for each overlapping object other than Go
                                        // itself, or for every entry including Go while a
                                        // Collision wait index is above -1. OnCollision runs once
                                        // per such entry, each time with CollidingGo set to that
                                        // entry's name.
                                        Go.CollidingGo = GoCollider.Name;
                                        Go.OnCollision();

                                    }
                                }
                            }
                        }
                    }
                }

                // A ChannelID of -1 skips the audio end check; any other value is passed to
                // PlayEnded together with the object.
                if (Go.ChannelID != -1)
                {
                    Go.PlayEnded(Go, Go.ChannelID);
                }
            }

            // Advanced only after all objects ran, so every object in one cycle gets the same
            // answer on whether held actions may fire.
            if (DateTime.Now > HoldLoopNextCycle)
            {
                HoldLoopNextCycle = DateTime.Now.AddMilliseconds(100);
            }
            // Copied last, so the next cycle compares against the states every object saw in this
            // one.
            BtnUpLastState = Btn_UpState;
            BtnDownLastState = Btn_DownState;
            BtnLeftLastState = Btn_LeftState;
            BtnRightLastState = Btn_RightState;
            Btn1LastState = Btn_1State;
            Btn2LastState = Btn_2State;
            Btn3LastState = Btn_3State;
            Btn4LastState = Btn_4State;
            Btn5LastState = Btn_5State;
            // Clearing the flag lets the next tick start a cycle. If any step above throws, this
            // line is skipped and RunningLoop stays true, so timer1_Tick runs no further cycles.
            RunningLoop = false;
        }
        /// <summary>
        /// Stops the game when the window closes. The kill flag makes later ticks return at once,
        /// the timer is disposed only if a game was started, and audio sources 0 to 15 of
        /// Debug_Data.AudioChannels are stopped.
        /// </summary>
        private void Form_DebugMode_FormClosed(object sender, FormClosedEventArgs e)
        {
            KillMainThreadFlag = true;
            timer1?.Dispose();
            GamePlaying = false;
            Debug_Data.GameObjects.Clear();
            AL.SourceStop(Debug_Data.AudioChannels[0]);
            AL.SourceStop(Debug_Data.AudioChannels[1]);
            AL.SourceStop(Debug_Data.AudioChannels[2]);
            AL.SourceStop(Debug_Data.AudioChannels[3]);
            AL.SourceStop(Debug_Data.AudioChannels[4]);
            AL.SourceStop(Debug_Data.AudioChannels[5]);
            AL.SourceStop(Debug_Data.AudioChannels[6]);
            AL.SourceStop(Debug_Data.AudioChannels[7]);
            AL.SourceStop(Debug_Data.AudioChannels[8]);
            AL.SourceStop(Debug_Data.AudioChannels[9]);
            AL.SourceStop(Debug_Data.AudioChannels[10]);
            AL.SourceStop(Debug_Data.AudioChannels[11]);
            AL.SourceStop(Debug_Data.AudioChannels[12]);
            AL.SourceStop(Debug_Data.AudioChannels[13]);
            AL.SourceStop(Debug_Data.AudioChannels[14]);
            AL.SourceStop(Debug_Data.AudioChannels[15]);
        }
        private void DebugMode_Btn_Close_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Builds the label and the three buttons, and wires Load (button1), Play (button2),
        /// Generate Debug Log (button3), FormClosed and Form_DebugMode_Load_1.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.button3 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(106, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Loaded Game: None";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(12, 34);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 1;
            this.button1.Text = "Load...";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(117, 81);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(131, 64);
            this.button2.TabIndex = 2;
            this.button2.Text = "Play";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(117, 151);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(131, 23);
            this.button3.TabIndex = 3;
            this.button3.Text = "Generate Debug Log";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // Form_DebugMode
            // 
            this.ClientSize = new System.Drawing.Size(360, 187);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label1);
            this.Name = "Form_DebugMode";
            this.Text = "NorteVik v1.2.2";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form_DebugMode_FormClosed);
            this.Load += new System.EventHandler(this.Form_DebugMode_Load_1);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Play. GamePlaying is set before StartGame runs, so any further click is refused from
        /// then on.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            if (Data.GameDirectory != "" && GamePlaying == false)
            {
                GamePlaying = true;
                StartGame();

            }
            else
            {
                // GamePlaying is checked first, so a running game reports that message even when a
                // folder is also chosen.
                MessageBox.Show(GamePlaying ? "Game Already Playing" : "No Game Loaded");
            }
        }

        /// <summary>
        /// Load is ignored while a game plays. The chosen folder becomes both the game directory
        /// and the debug save directory, and the label shows its last path segment.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (GamePlaying == false)
            {
                if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
                {
                    label1.Text = "Loaded Game: " + Path.GetFileName(folderBrowserDialog1.SelectedPath);
                    Data.GameDirectory = folderBrowserDialog1.SelectedPath;
                    Data.DebugSaveDirectory = folderBrowserDialog1.SelectedPath;
                }
            }
        }

        private void Form_DebugMode_Load_1(object sender, EventArgs e)
        {
            // The stored activation flag is replaced and saved only when a server connection
            // succeeds; offline, the last saved value decides.
            if (CheckInternetConnection() == true)
            {
                NorteVik.Properties.Settings.Default.SoftwareActive = CheckIfFileExistsOnServer();
                NorteVik.Properties.Settings.Default.Save();
            }
            bool check_activation = NorteVik.Properties.Settings.Default.SoftwareActive;
            if (check_activation == false)
            {
                // Only Load and Play are disabled; Generate Debug Log stays usable.
                button1.Enabled = false;
                button2.Enabled = false;
                MessageBox.Show(NorteVik.Properties.Settings.Default.DeactiveMessage);
            }
        }



        /// <summary>
        /// Returns true if an SFTP connection opens and false on any exception; the using block
        /// disposes the client on both paths.
        /// </summary>
        private bool CheckInternetConnection()
        {
            string host = "sftp.example";
            string username = "<username>";
            string password = "<password>";

            using (SftpClient sftp = new SftpClient(host, username, password))
            {
                try
                {
                    sftp.Connect();
                    return true;
                }
                catch
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Opens a second connection and returns true only if /ActivatePCP.txt can be opened and
        /// the deactivation message file can be read into settings. Any exception along the way, a
        /// missing file included, yields false.
        /// </summary>
        private bool CheckIfFileExistsOnServer()
        {
            string host = "sftp.example";
            string username = "<username>";
            string password = "<password>";

            using (SftpClient sftp = new SftpClient(host, username, password))
            {
                try
                {
                    sftp.Connect();
                    var fileStream = sftp.OpenRead("/ActivatePCP.txt");
                    NorteVik.Properties.Settings.Default.DeactiveMessage = sftp.ReadAllText("PCPDeactivateMessage.txt");
                    return true;

                }
                catch
                {
                    return false;

                }
            }
        }


        /// <summary>
        /// Runs at most one MainRun at a time. Any exception is added to the log in full, the whole
        /// log is written to Debug_Log.txt in the game folder, and a message box names that folder.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (KillMainThreadFlag == false)
            {
                try
                {
                    if (RunningLoop == false)
                    {
                        RunningLoop = true;
                        MainRun();
                    }
                }
                catch (Exception exc)
                {
                    Debug_Data.Debug_Log.Add("--ERROR--");
                    Debug_Data.Debug_Log.Add(exc.ToString());
                    File.WriteAllLines(Data.GameDirectory + "/Debug_Log.txt", Debug_Data.Debug_Log);
                    MessageBox.Show("Game Fault: Debug Log File written in " + Data.GameDirectory);
                }
            }
        }

        /// <summary>
        /// Writes the current in-memory log to Debug_Log.txt in the game folder, replacing any
        /// earlier file of that name.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            File.WriteAllLines(Data.GameDirectory + "/Debug_Log.txt", Debug_Data.Debug_Log);
            MessageBox.Show("Debug Log File written in " + Data.GameDirectory);
        }
    }
}
