using NAudio.Wave;
using NAudio.Vorbis;
using OpenTK;
using OpenTK.Audio.OpenAL;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Linq.Expressions;
using System.Speech.Synthesis;
using System.Globalization;

namespace NorteVik
{
    /// <summary>
    /// Holds the nested GameObject class; its own constructor keeps no state and does no work.
    /// </summary>
    class Debug_MainClasses
    {
        public Debug_MainClasses()
        {
        }

        /// <summary>
        /// One runtime object: a position (X, Y, Z) with a half-size box (BX, BY, BZ), its local
        /// variables, and one action list per event. The per-event bookkeeping below is spread over
        /// separate fields for each of the 32 event names, reached through the ReturnWaitIndex,
        /// ReturnWaitTime, SetEventWaitTime, SetEventWaitIndex, ReturnASC and AdjustASC switches.
        /// Adding an event therefore means a field in each group and a branch in each of those
        /// methods.
        /// </summary>
        public class GameObject
        {
            public GameObject()
            {
            }

            Debug_GlobalFunctions GameFunction = new Debug_GlobalFunctions();

            /// <summary>
            /// Filled when action 36 or 57 starts a sound. SavedPositional records which of the two
            /// started it, and SavedAudioName and SavedAudioVolume keep that row's AD1 and AD2 as
            /// written, with variable names left unresolved.
            /// </summary>
            public bool SavedAudio = false;
            public bool SavedPositional = false;
            public string SavedAudioName;
            public string SavedAudioVolume;
            //Active Script Count ints track how many times every action has ran in the script.
            private int CreationASC = 0;
            /// <summary>
            /// In practice each counter is a skip depth for condition blocks.
            /// PerformActionWithConditionCheck runs ordinary rows only while the event's counter is
            /// below 1, raises it on a failed 43 row (or on any 43 reached while already skipping),
            /// and lowers it on a 44 row. The counters are only reached by name, through ReturnASC
            /// and AdjustASC.
            /// </summary>
            private int DestructionASC = 0;
            private int CollisionASC = 0;
            private int PeriodicalASC = 0;
            private int UpPressedASC = 0;
            private int DownPressedASC = 0;
            private int LeftPressedASC = 0;
            private int RightPressedASC = 0;
            private int Btn1PressedASC = 0;
            private int Btn2PressedASC = 0;
            private int Btn3PressedASC = 0;
            private int Btn4PressedASC = 0;
            private int Btn5PressedASC = 0;
            private int UpReleasedASC = 0;
            private int DownReleasedASC = 0;
            private int LeftReleasedASC = 0;
            private int RightReleasedASC = 0;
            private int Btn1ReleasedASC = 0;
            private int Btn2ReleasedASC = 0;
            private int Btn3ReleasedASC = 0;
            private int Btn4ReleasedASC = 0;
            private int Btn5ReleasedASC = 0;
            private int UpHeldASC = 0;
            private int DownHeldASC = 0;
            private int LeftHeldASC = 0;
            private int RightHeldASC = 0;
            private int Btn1HeldASC = 0;
            private int Btn2HeldASC = 0;
            private int Btn3HeldASC = 0;
            private int Btn4HeldASC = 0;
            private int Btn5HeldASC = 0;
            private int AudioFinishedASC = 0;

            //Event wait DateTime variables are set to the current time + wait when an event is encountered.
            private DateTime CreationWaitTime;
            /// <summary>
            /// A wait time is compared with DateTime.Now at the start of PerformAllEventActions,
            /// and while it lies in the future the whole event call only logs and returns. Action
            /// 42 sets it through SetEventWaitTime, and InitializeWaitTimes puts all 32 back to the
            /// current time.
            /// </summary>
            private DateTime DestructionWaitTime;
            private DateTime PeriodicalWaitTime;
            private DateTime CollisionWaitTime;
            private DateTime AudioFinishedWaitTime;
            private DateTime UpPressedWaitTime;
            private DateTime DownPressedWaitTime;
            private DateTime LeftPressedWaitTime;
            private DateTime RightPressedWaitTime;
            private DateTime Btn1PressedWaitTime;
            private DateTime Btn2PressedWaitTime;
            private DateTime Btn3PressedWaitTime;
            private DateTime Btn4PressedWaitTime;
            private DateTime Btn5PressedWaitTime;
            private DateTime UpReleasedWaitTime;
            private DateTime DownReleasedWaitTime;
            private DateTime LeftReleasedWaitTime;
            private DateTime RightReleasedWaitTime;
            private DateTime Btn1ReleasedWaitTime;
            private DateTime Btn2ReleasedWaitTime;
            private DateTime Btn3ReleasedWaitTime;
            private DateTime Btn4ReleasedWaitTime;
            private DateTime Btn5ReleasedWaitTime;
            private DateTime UpHeldWaitTime;
            private DateTime DownHeldWaitTime;
            private DateTime LeftHeldWaitTime;
            private DateTime RightHeldWaitTime;
            private DateTime Btn1HeldWaitTime;
            private DateTime Btn2HeldWaitTime;
            private DateTime Btn3HeldWaitTime;
            private DateTime Btn4HeldWaitTime;
            private DateTime Btn5HeldWaitTime;
            //Event wait index's are set to a value >-1 when an event is encountered. The Index is set to the line number that should be re-returned at.
            private int CreationWaitIndex = -1;
            /// <summary>
            /// When action 42 stops a run at row i, the index becomes i. The next run passes over
            /// rows 0 to i, resumes at i + 1 and puts the index back to -1 as soon as it reaches
            /// that row.
            /// </summary>
            private int DestructionWaitIndex = -1;
            private int PeriodicalWaitIndex = -1;
            private int CollisionWaitIndex = -1;
            private int AudioFinishedWaitIndex = -1;
            private int UpPressedWaitIndex = -1;
            private int DownPressedWaitIndex = -1;
            private int LeftPressedWaitIndex = -1;
            private int RightPressedWaitIndex = -1;
            private int Btn1PressedWaitIndex = -1;
            private int Btn2PressedWaitIndex = -1;
            private int Btn3PressedWaitIndex = -1;
            private int Btn4PressedWaitIndex = -1;
            private int Btn5PressedWaitIndex = -1;
            private int UpReleasedWaitIndex = -1;
            private int DownReleasedWaitIndex = -1;
            private int LeftReleasedWaitIndex = -1;
            private int RightReleasedWaitIndex = -1;
            private int Btn1ReleasedWaitIndex = -1;
            private int Btn2ReleasedWaitIndex = -1;
            private int Btn3ReleasedWaitIndex = -1;
            private int Btn4ReleasedWaitIndex = -1;
            private int Btn5ReleasedWaitIndex = -1;
            private int UpHeldWaitIndex = -1;
            private int DownHeldWaitIndex = -1;
            private int LeftHeldWaitIndex = -1;
            private int RightHeldWaitIndex = -1;
            private int Btn1HeldWaitIndex = -1;
            private int Btn2HeldWaitIndex = -1;
            private int Btn3HeldWaitIndex = -1;
            private int Btn4HeldWaitIndex = -1;
            private int Btn5HeldWaitIndex = -1;

            //Audio change state float values are stored here.
            public float LastVolume = 1;
            /// <summary>
            /// LastVolume and LastPitch are refreshed by reading gain and pitch back from OpenAL
            /// after each change. Pitch actions 54 and 55 add to LastPitch instead of querying the
            /// source, and PlayEnded restores LastVolume when it restarts a looping sound.
            /// </summary>
            public float LastPitch = 1;
            public float LastLeftVolume = 1;
            public float LastRightVolume = 1;
            public float LastPan = 0;
            /// <summary>
            /// When true, PlayEnded ignores one stopped state and then clears the flag. Play
            /// actions set it before stopping the object's previous sound, so that stop is not
            /// treated as the sound ending, and clear it once the new source is started. Because it
            /// starts true, the first stopped state PlayEnded sees before anything is played is
            /// ignored.
            /// </summary>
            private bool SkipAudioStopHandler = true;
            /// <summary>
            /// True only while PlayEnded is handling a stopped source for this object; PlayEnded is
            /// the only place in this code that sets and clears it.
            /// </summary>
            public bool AudioEndRunning = false;

            //Core game object variables
            public int ID = -1;
            /// <summary>
            /// Name is the text the "Col" condition in ActionConditionMet compares against when
            /// checking which object this one is touching.
            /// </summary>
            public string Name = "";
            public int X = 0;
            public int Y = 0;
            public int Z = 0;
            /// <summary>
            /// BX, BY and BZ are half-extents. GetCollisionObject and the "Col" condition treat an
            /// object as covering X - BX to X + BX on each axis, ends included.
            /// </summary>
            public int BX = 0;
            public int BY = 0;
            public int BZ = 0;

            //Other game object variables
            public string Audio = null;
            /// <summary>
            /// With AudioLoops at -1, sounds started by actions 36 and 57 loop in OpenAL, and
            /// PlayEnded restarts a stopped source instead of raising AudioFinished. With any other
            /// value the sound plays once, and PlayEnded calls OnAudioFinished when it stops.
            /// </summary>
            public int AudioLoops = -1;
            /// <summary>
            /// Delay is the Periodical interval in seconds. At 0 or below, PeriodicalLoop does
            /// nothing and OnCreation just sets DelayEnd to now.
            /// </summary>
            public double Delay = 0;
            /// <summary>
            /// Set by action 10 once the new object's Creation run has finished, or has stopped at
            /// a wait no later than row 0.
            /// </summary>
            public bool HasRunCreation = false;
            /// <summary>
            /// Index into Debug_Data.AudioChannels of the OpenAL source this object holds, or -1
            /// for none. Play actions take the first free channel; stop, destruction and
            /// OnAudioFinished give it back and reset this to -1.
            /// </summary>
            public int ChannelID = -1;
            /// <summary>
            /// Once true, PeriodicalLoop stops running Periodical actions. It is set by
            /// OnDestruction, and by PeriodicalLoop itself when the main thread is being killed.
            /// </summary>
            public bool EndLoopThreadFlag = false;
            /// <summary>
            /// Set by play and resume actions, and cleared by stop, pause, destruction, replacement
            /// by a new play, and PlayEnded's non-looping branch.
            /// </summary>
            public bool AudioRunning = false;
            /// <summary>
            /// Name of the object this one collided with. It is read when a Collision row has
            /// "True" in column 6, and resolved through Debug_Data.GetGameObject at each such row.
            /// </summary>
            public string CollidingGo;

            //Lists to store the object's local variables and event actions
            public List<string[]> LocalVariables = new List<string[]>();
            /// <summary>
            /// Local variables are [name, value] string pairs. In each action list, a row's indices
            /// 0 to 6 are read, so every row needs at least seven entries: column 0 is the action
            /// ID, 1 and 2 are the action data, 3 to 5 are further operands or condition parts, and
            /// 6 selects the target object.
            /// </summary>
            public List<string[]> CreationActions = new List<string[]>();
            public List<string[]> DestructionActions = new List<string[]>();
            public List<string[]> PeriodicalActions = new List<string[]>();
            public List<string[]> CollisionActions = new List<string[]>();
            public List<string[]> UpPressedActions = new List<string[]>();
            public List<string[]> DownPressedActions = new List<string[]>();
            public List<string[]> LeftPressedActions = new List<string[]>();
            public List<string[]> RightPressedActions = new List<string[]>();
            public List<string[]> BtnOnePressedActions = new List<string[]>();
            public List<string[]> BtnTwoPressedActions = new List<string[]>();
            public List<string[]> BtnThreePressedActions = new List<string[]>();
            public List<string[]> BtnFourPressedActions = new List<string[]>();
            public List<string[]> BtnFivePressedActions = new List<string[]>();
            public List<string[]> UpReleasedActions = new List<string[]>();
            public List<string[]> DownReleasedActions = new List<string[]>();
            public List<string[]> LeftReleasedActions = new List<string[]>();
            public List<string[]> RightReleasedActions = new List<string[]>();
            public List<string[]> BtnOneReleasedActions = new List<string[]>();
            public List<string[]> BtnTwoReleasedActions = new List<string[]>();
            public List<string[]> BtnThreeReleasedActions = new List<string[]>();
            public List<string[]> BtnFourReleasedActions = new List<string[]>();
            public List<string[]> BtnFiveReleasedActions = new List<string[]>();
            public List<string[]> UpHoldActions = new List<string[]>();
            public List<string[]> DownHoldActions = new List<string[]>();
            public List<string[]> LeftHoldActions = new List<string[]>();
            public List<string[]> RightHoldActions = new List<string[]>();
            public List<string[]> BtnOneHoldActions = new List<string[]>();
            public List<string[]> BtnTwoHoldActions = new List<string[]>();
            public List<string[]> BtnThreeHoldActions = new List<string[]>();
            public List<string[]> BtnFourHoldActions = new List<string[]>();
            public List<string[]> BtnFiveHoldActions = new List<string[]>();
            public List<string[]> AudioFinishedActions = new List<string[]>();

            public Random rnd = new Random();

            //Holds control which event actions can be run multiple times concurrently.
            private bool HoldUp = false;
            /// <summary>
            /// The pressed, released and held flags are set while that handler is running on this
            /// object, so a second call for the same event arriving meanwhile returns at once
            /// instead of running the list again. Hold_Collision, Hold_AudioFinished and
            /// Hold_Periodical are only tested by their handlers, so they stay false until
            /// setAllHolds changes them; OnDestruction calls setAllHolds(true).
            /// </summary>
            private bool HoldDown = false;
            private bool HoldLeft = false;
            private bool HoldRight = false;
            private bool Hold1 = false;
            private bool Hold2 = false;
            private bool Hold3 = false;
            private bool Hold4 = false;
            private bool Hold5 = false;
            private bool HoldUp_R = false;
            private bool HoldDown_R = false;
            private bool HoldLeft_R = false;
            private bool HoldRight_R = false;
            private bool Hold1_R = false;
            private bool Hold2_R = false;
            private bool Hold3_R = false;
            private bool Hold4_R = false;
            private bool Hold5_R = false;
            private bool HoldUp_H = false;
            private bool HoldDown_H = false;
            private bool HoldLeft_H = false;
            private bool HoldRight_H = false;
            private bool Hold1_H = false;
            private bool Hold2_H = false;
            private bool Hold3_H = false;
            private bool Hold4_H = false;
            private bool Hold5_H = false;
            private bool Hold_Collision = false;
            private bool Hold_AudioFinished = false;
            private bool Hold_Periodical = false;

            /// <summary>
            /// When true, PlayEnded skips all end-of-sound handling for this object. Stop action 37
            /// and OnDestruction set it, and a play action clears it when it starts its source.
            /// </summary>
            public bool KillEndPlayThread = false;
            /// <summary>
            /// Action 60 clears this on every object in Debug_Data.GameObjects before setting it on
            /// one object; movement actions then move the OpenAL listener along with that object.
            /// </summary>
            public bool IsListener = false;
            /// <summary>
            /// True after action 36, which places the sound at the listener, and false after action
            /// 57. Movement actions move the source with the object only when it is false.
            /// </summary>
            private bool PlayingRelativeAudio = false;
            /// <summary>
            /// The time at which Periodical actions are next due. OnCreation sets it after the
            /// Creation actions finish, and PeriodicalLoop advances it by Delay from its previous
            /// value, not from the current time.
            /// </summary>
            private DateTime DelayEnd = DateTime.Now;

            /// <summary>
            /// Called by OnCreation only when no Creation wait is pending, so that no event starts
            /// out blocked by a stale wait time; the wait indices are left as they are.
            /// </summary>
            private void InitializeWaitTimes()
            {
                //Event wait times are all initialised as now - they won't be looked at unless a wait command is encountered.
                CreationWaitTime = DateTime.Now;
                DestructionWaitTime = DateTime.Now;
                PeriodicalWaitTime = DateTime.Now;
                CollisionWaitTime = DateTime.Now;
                AudioFinishedWaitTime = DateTime.Now;
                UpPressedWaitTime = DateTime.Now;
                DownPressedWaitTime = DateTime.Now;
                LeftPressedWaitTime = DateTime.Now;
                RightPressedWaitTime = DateTime.Now;
                Btn1PressedWaitTime = DateTime.Now;
                Btn2PressedWaitTime = DateTime.Now;
                Btn3PressedWaitTime = DateTime.Now;
                Btn4PressedWaitTime = DateTime.Now;
                Btn5PressedWaitTime = DateTime.Now;
                UpReleasedWaitTime = DateTime.Now;
                DownReleasedWaitTime = DateTime.Now;
                LeftReleasedWaitTime = DateTime.Now;
                RightReleasedWaitTime = DateTime.Now;
                Btn1ReleasedWaitTime = DateTime.Now;
                Btn2ReleasedWaitTime = DateTime.Now;
                Btn3ReleasedWaitTime = DateTime.Now;
                Btn4ReleasedWaitTime = DateTime.Now;
                Btn5ReleasedWaitTime = DateTime.Now;
                UpHeldWaitTime = DateTime.Now;
                DownHeldWaitTime = DateTime.Now;
                LeftHeldWaitTime = DateTime.Now;
                RightHeldWaitTime = DateTime.Now;
                Btn1HeldWaitTime = DateTime.Now;
                Btn2HeldWaitTime = DateTime.Now;
                Btn3HeldWaitTime = DateTime.Now;
                Btn4HeldWaitTime = DateTime.Now;
                Btn5HeldWaitTime = DateTime.Now;
            }

            /// <summary>
            /// Sets all 30 re-entry flags together. With true, every handler that tests a flag
            /// returns without running its actions. OnCreation and OnDestruction test no flag, so
            /// they still run.
            /// </summary>
            public void setAllHolds(bool Status)
            {
                //Set all holds to the supplied boolean value - used to force multiple concurrent Events to stop.
                HoldUp = Status;
                HoldDown = Status;
                HoldLeft = Status;
                HoldRight = Status;
                Hold1 = Status;
                Hold2 = Status;
                Hold3 = Status;
                Hold4 = Status;
                Hold5 = Status;
                HoldUp_R = Status;
                HoldDown_R = Status;
                HoldLeft_R = Status;
                HoldRight_R = Status;
                Hold1_R = Status;
                Hold2_R = Status;
                Hold3_R = Status;
                Hold4_R = Status;
                Hold5_R = Status;
                HoldUp_H = Status;
                HoldDown_H = Status;
                HoldLeft_H = Status;
                HoldRight_H = Status;
                Hold1_H = Status;
                Hold2_H = Status;
                Hold3_H = Status;
                Hold4_H = Status;
                Hold5_H = Status;
                Hold_Collision = Status;
                Hold_AudioFinished = Status;
                Hold_Periodical = Status;
            }

            /// <summary>
            /// Runs the Creation actions. A Creation wait index of 0 or more means this call
            /// resumes an earlier run, so wait times are kept; otherwise every wait time is reset
            /// first. DelayEnd is set only after the actions return: with Delay 2 and Creation
            /// actions taking 1 s, the first Periodical run falls due about 3 s after this call.
            /// </summary>
            public void OnCreation()
            {
                Debug_GlobalFunctions.CheckAndPauseGame();
                if (CreationWaitIndex < 0)
                {
                    InitializeWaitTimes();
                }
                // The counter's current value is passed, not the field itself; see
                // PerformAllEventActions for what that means inside a pass.
                PerformAllEventActions("Creation", CreationActions, CreationASC, null);
                if (Delay > 0)
                {
                    DelayEnd = DateTime.Now.AddSeconds(Delay);
                }
                else
                {
                    DelayEnd = DateTime.Now;
                }
            }

            /// <summary>
            /// Tears the object's runtime state down before its Destruction actions run. All holds
            /// go up, the audio channel is stopped, set back to gain 1 and marked free, and
            /// EndLoopThreadFlag halts the Periodical timer. Removing the object from
            /// Debug_Data.GameObjects is left to the caller; action 11 does it after this returns.
            /// </summary>
            public void OnDestruction()
            {
                Debug_GlobalFunctions.CheckAndPauseGame();
                setAllHolds(true);

                //Force free the now orphaned audio channel when the object is destroyed.
                if (ChannelID != -1)
                {
                    AL.SourceStop(Debug_Data.AudioChannels[ChannelID]);
                    AL.Source(Debug_Data.AudioChannels[ChannelID], ALSourcef.Gain, 1);
                    Debug_GlobalFunctions.SetAudioChannelState(ChannelID, false);
                    AudioRunning = false;
                    // Makes PlayEnded ignore the stop just issued, so no AudioFinished run follows
                    // the destruction.
                    KillEndPlayThread = true;
                }
                ChannelID = -1;
                EndLoopThreadFlag = true;
                PerformAllEventActions("Destruction", DestructionActions, DestructionASC, null);
            }

            /// <summary>
            /// Runs the Periodical actions unless Hold_Periodical is set. PeriodicalLoop calls it
            /// once they are due, and it does not call CheckAndPauseGame itself because
            /// PeriodicalLoop has already done so.
            /// </summary>
            public void OnPeriodical()
            {
                if (!Hold_Periodical)
                {
                    PerformAllEventActions("Periodical", PeriodicalActions, PeriodicalASC, null);
                }
            }

            /// <summary>
            /// Makes one check of the Periodical timer per call and does no looping itself. It runs
            /// OnPeriodical when the current time has passed DelayEnd or a Periodical wait is
            /// pending, then moves DelayEnd forward by one Delay. Because DelayEnd advances from
            /// its old value, late checks catch up: with Delay 0.5 and DelayEnd at 10.0 s, checks
            /// at about 11.2 s run three times, setting 10.5, 11.0 and 11.5, and later checks then
            /// wait for 11.5.
            /// </summary>
            public void PeriodicalLoop()
            {
                if (Delay > 0)
                {
                    if (!EndLoopThreadFlag)
                    {
                        // Once the main thread is being killed, the loop flag is set so later
                        // calls stop at the outer check.
                        if (!Form_DebugMode.KillMainThreadFlag)
                        {
                            Debug_GlobalFunctions.CheckAndPauseGame();
                            if (!EndLoopThreadFlag)
                            {
                                if (PeriodicalActions.Count > 0)
                                {
                                    if (!Form_DebugMode.KillMainThreadFlag)
                                    {
                                        if (DateTime.Now > DelayEnd || ReturnWaitIndex("Periodical") > -1)
                                        {
                                            OnPeriodical();
                                            DelayEnd = DelayEnd.AddSeconds(Delay);
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            EndLoopThreadFlag = true;
                        }
                    }
                }
            }

            /// <summary>
            /// Runs the Collision actions. Rows that target the other object need CollidingGo
            /// already set. Hold_Collision is read but never set here, so separate Collision calls
            /// are not kept from running at the same time.
            /// </summary>
            public void OnCollision()
            {
                Debug_GlobalFunctions.CheckAndPauseGame();
                if (!Hold_Collision)
                {
                    PerformAllEventActions("Collision", CollisionActions, CollisionASC, null);
                }
            }

            /// <summary>
            /// Runs UpPressed actions unless they are already running on this object.
            /// Debug_Data.UpPressRuns counts UpPressed runs in progress across all objects, and
            /// OnUpReleased waits for it to fall to 0, so release actions start only after press
            /// actions have finished.
            /// </summary>
            public void OnUpPressed()
            {
                Debug_GlobalFunctions.CheckAndPauseGame();
                if (!HoldUp)
                {
                    HoldUp = true;
                    Debug_Data.UpPressRuns++;
                    PerformAllEventActions("UpPressed", UpPressedActions, UpPressedASC, null);
                    Debug_Data.UpPressRuns--;
                    HoldUp = false;
                }
            }

            /// <summary>
            /// Same pattern as OnUpPressed; Debug_Data.DownPressRuns is the count OnDownReleased
            /// waits on.
            /// </summary>
            public void OnDownPressed()
            {
                Debug_GlobalFunctions.CheckAndPauseGame();
                if (!HoldDown)
                {
                    HoldDown = true;
                    Debug_Data.DownPressRuns++;
                    PerformAllEventActions("DownPressed", DownPressedActions, DownPressedASC, null);
                    Debug_Data.DownPressRuns--;
                    HoldDown = false;
                }
            }

            /// <summary>
            /// Same pattern as OnUpPressed; Debug_Data.LeftPressRuns is the count OnLeftReleased
            /// waits on.
            /// </summary>
            public void OnLeftPressed()
            {
                Debug_GlobalFunctions.CheckAndPauseGame();
                if (!HoldLeft)
                {
                    HoldLeft = true;
                    Debug_Data.LeftPressRuns++;
                    PerformAllEventActions("LeftPressed", LeftPressedActions, LeftPressedASC, null);
                    Debug_Data.LeftPressRuns--;
                    HoldLeft = false;
                }
            }

            /// <summary>
            /// Same pattern as OnUpPressed; Debug_Data.RightPressRuns is the count OnRightReleased
            /// waits on.
            /// </summary>
            public void OnRightPressed()
            {
                Debug_GlobalFunctions.CheckAndPauseGame();
                if (!HoldRight)
                {
                    HoldRight = true;
                    Debug_Data.RightPressRuns++;
                    PerformAllEventActions("RightPressed", RightPressedActions, RightPressedASC, null);
                    Debug_Data.RightPressRuns--;
                    HoldRight = false;
                }
            }

            /// <summary>
            /// Same pattern as OnUpPressed for button 1; Debug_Data.Btn1PressRuns gates
            /// OnBtn1Released.
            /// </summary>
            public void OnBtn1Pressed()
            {
                Debug_GlobalFunctions.CheckAndPauseGame();
                if (!Hold1)
                {
                    Hold1 = true;
                    Debug_Data.Btn1PressRuns++;
                    PerformAllEventActions("Btn1Pressed", BtnOnePressedActions, Btn1PressedASC, null);
                    Debug_Data.Btn1PressRuns--;
                    Hold1 = false;
                }
            }

            /// <summary>
            /// Same pattern for button 2; Debug_Data.Btn2PressRuns gates OnBtn2Released.
            /// </summary>
            public void OnBtn2Pressed()
            {
                Debug_GlobalFunctions.CheckAndPauseGame();
                if (!Hold2)
                {
                    Hold2 = true;
                    Debug_Data.Btn2PressRuns++;
                    PerformAllEventActions("Btn2Pressed", BtnTwoPressedActions, Btn2PressedASC, null);
                    Debug_Data.Btn2PressRuns--;
                    Hold2 = false;
                }
            }

            /// <summary>
            /// Same pattern for button 3; Debug_Data.Btn3PressRuns gates OnBtn3Released.
            /// </summary>
            public void OnBtn3Pressed()
            {
                Debug_GlobalFunctions.CheckAndPauseGame();
                if (!Hold3)
                {
                    Hold3 = true;
                    Debug_Data.Btn3PressRuns++;
                    PerformAllEventActions("Btn3Pressed", BtnThreePressedActions, Btn3PressedASC, null);
                    Debug_Data.Btn3PressRuns--;
                    Hold3 = false;
                }
            }

            /// <summary>
            /// Same pattern for button 4; Debug_Data.Btn4PressRuns gates OnBtn4Released.
            /// </summary>
            public void OnBtn4Pressed()
            {
                Debug_GlobalFunctions.CheckAndPauseGame();
                if (!Hold4)
                {
                    Hold4 = true;
                    Debug_Data.Btn4PressRuns++;
                    PerformAllEventActions("Btn4Pressed", BtnFourPressedActions, Btn4PressedASC, null);
                    Debug_Data.Btn4PressRuns--;
                    Hold4 = false;
                }
            }

            /// <summary>
            /// Same pattern for button 5; Debug_Data.Btn5PressRuns gates OnBtn5Released.
            /// </summary>
            public void OnBtn5Pressed()
            {
                Debug_GlobalFunctions.CheckAndPauseGame();
                if (!Hold5)
                {
                    Hold5 = true;
                    Debug_Data.Btn5PressRuns++;
                    PerformAllEventActions("Btn5Pressed", BtnFivePressedActions, Btn5PressedASC, null);
                    Debug_Data.Btn5PressRuns--;
                    Hold5 = false;
                }
            }

            /// <summary>
            /// Runs UpReleased actions once no UpPressed run and no run counted in
            /// Debug_Data.PressRuns is in progress, checking every 10 ms. The hold flag goes up
            /// before the wait, so further releases arriving during the wait are dropped rather
            /// than queued, and the calling thread stays blocked for as long as the press actions
            /// take.
            /// </summary>
            public void OnUpReleased()
            {
                Debug_GlobalFunctions.CheckAndPauseGame();
                if (!HoldUp_R)
                {
                    HoldUp_R = true;
                    // Debug_Data.PressRuns is only read in this code; any nonzero value holds back
                    // every release handler, not just this direction.
                    while (Debug_Data.UpPressRuns > 0 || Debug_Data.PressRuns > 0)
                    {
                        Thread.Sleep(10);
                    }
                    PerformAllEventActions("UpReleased", UpReleasedActions, UpReleasedASC, null);
                    HoldUp_R = false;
                }
            }

            /// <summary>
            /// Same wait-then-run pattern as OnUpReleased, gated on Debug_Data.DownPressRuns and
            /// PressRuns.
            /// </summary>
            public void OnDownReleased()
            {
                Debug_GlobalFunctions.CheckAndPauseGame();
                if (!HoldDown_R)
                {
                    HoldDown_R = true;
                    while (Debug_Data.DownPressRuns > 0 || Debug_Data.PressRuns > 0)
                    {
                        Thread.Sleep(10);
                    }
                    PerformAllEventActions("DownReleased", DownReleasedActions, DownReleasedASC, null);
                    HoldDown_R = false;
                }
            }

            /// <summary>
            /// Same pattern as OnUpReleased, gated on Debug_Data.LeftPressRuns and PressRuns.
            /// </summary>
            public void OnLeftReleased()
            {
                Debug_GlobalFunctions.CheckAndPauseGame();
                if (!HoldLeft_R)
                {
                    HoldLeft_R = true;
                    while (Debug_Data.LeftPressRuns > 0 || Debug_Data.PressRuns > 0)
                    {
                        Thread.Sleep(10);
                    }
                    PerformAllEventActions("LeftReleased", LeftReleasedActions, LeftReleasedASC, null);
                    HoldLeft_R = false;
                }
            }

            /// <summary>
            /// Same pattern as OnUpReleased, gated on Debug_Data.RightPressRuns and PressRuns.
            /// </summary>
            public void OnRightReleased()
            {
                Debug_GlobalFunctions.CheckAndPauseGame();
                if (!HoldRight_R)
                {
                    HoldRight_R = true;
                    while (Debug_Data.RightPressRuns > 0 || Debug_Data.PressRuns > 0)
                    {
                        Thread.Sleep(10);
                    }
                    PerformAllEventActions("RightReleased", RightReleasedActions, RightReleasedASC, null);
                    HoldRight_R = false;
                }
            }

            /// <summary>
            /// Same pattern as OnUpReleased for button 1, gated on Debug_Data.Btn1PressRuns and
            /// PressRuns.
            /// </summary>
            public void OnBtn1Released()
            {
                Debug_GlobalFunctions.CheckAndPauseGame();
                if (!Hold1_R)
                {
                    Hold1_R = true;
                    while (Debug_Data.Btn1PressRuns > 0 || Debug_Data.PressRuns > 0)
                    {
                        Thread.Sleep(10);
                    }
                    PerformAllEventActions("Btn1Released", BtnOneReleasedActions, Btn1ReleasedASC, null);
                    Hold1_R = false;
                }
            }

            /// <summary>
            /// Button 2 release, gated on Debug_Data.Btn2PressRuns and PressRuns.
            /// </summary>
            public void OnBtn2Released()
            {
                Debug_GlobalFunctions.CheckAndPauseGame();
                if (!Hold2_R)
                {
                    Hold2_R = true;
                    while (Debug_Data.Btn2PressRuns > 0 || Debug_Data.PressRuns > 0)
                    {
                        Thread.Sleep(10);
                    }
                    PerformAllEventActions("Btn2Released", BtnTwoReleasedActions, Btn2ReleasedASC, null);
                    Hold2_R = false;
                }
            }

            /// <summary>
            /// Button 3 release, gated on Debug_Data.Btn3PressRuns and PressRuns.
            /// </summary>
            public void OnBtn3Released()
            {
                Debug_GlobalFunctions.CheckAndPauseGame();
                if (!Hold3_R)
                {
                    Hold3_R = true;
                    while (Debug_Data.Btn3PressRuns > 0 || Debug_Data.PressRuns > 0)
                    {
                        Thread.Sleep(10);
                    }
                    PerformAllEventActions("Btn3Released", BtnThreeReleasedActions, Btn3ReleasedASC, null);
                    Hold3_R = false;
                }
            }

            /// <summary>
            /// Button 4 release, gated on Debug_Data.Btn4PressRuns and PressRuns.
            /// </summary>
            public void OnBtn4Released()
            {
                Debug_GlobalFunctions.CheckAndPauseGame();
                if (!Hold4_R)
                {
                    Hold4_R = true;
                    while (Debug_Data.Btn4PressRuns > 0 || Debug_Data.PressRuns > 0)
                    {
                        Thread.Sleep(10);
                    }
                    PerformAllEventActions("Btn4Released", BtnFourReleasedActions, Btn4ReleasedASC, null);
                    Hold4_R = false;
                }
            }

            /// <summary>
            /// Button 5 release, gated on Debug_Data.Btn5PressRuns and PressRuns.
            /// </summary>
            public void OnBtn5Released()
            {
                Debug_GlobalFunctions.CheckAndPauseGame();
                if (!Hold5_R)
                {
                    Hold5_R = true;
                    while (Debug_Data.Btn5PressRuns > 0 || Debug_Data.PressRuns > 0)
                    {
                        Thread.Sleep(10);
                    }
                    PerformAllEventActions("Btn5Released", BtnFiveReleasedActions, Btn5ReleasedASC, null);
                    Hold5_R = false;
                }
            }

            /// <summary>
            /// Runs UpHeld actions unless a run is already in progress on this object. It neither
            /// calls CheckAndPauseGame nor touches the press counters, so held actions can overlap
            /// press and release actions.
            /// </summary>
            public void OnUpHold()
            {
                if (!HoldUp_H)
                {
                    HoldUp_H = true;
                    PerformAllEventActions("UpHeld", UpHoldActions, UpHeldASC, null);
                    HoldUp_H = false;
                }
            }

            /// <summary>
            /// Same as OnUpHold for the down direction, guarded by HoldDown_H.
            /// </summary>
            public void OnDownHold()
            {
                if (!HoldDown_H)
                {
                    HoldDown_H = true;
                    PerformAllEventActions("DownHeld", DownHoldActions, DownHeldASC, null);
                    HoldDown_H = false;
                }
            }

            /// <summary>
            /// Same as OnUpHold for the left direction, guarded by HoldLeft_H.
            /// </summary>
            public void OnLeftHold()
            {
                if (!HoldLeft_H)
                {
                    HoldLeft_H = true;
                    PerformAllEventActions("LeftHeld", LeftHoldActions, LeftHeldASC, null);
                    HoldLeft_H = false;
                }
            }

            /// <summary>
            /// Same as OnUpHold for the right direction, guarded by HoldRight_H.
            /// </summary>
            public void OnRightHold()
            {
                if (!HoldRight_H)
                {
                    HoldRight_H = true;
                    PerformAllEventActions("RightHeld", RightHoldActions, RightHeldASC, null);
                    HoldRight_H = false;
                }
            }

            /// <summary>
            /// Same as OnUpHold for button 1, guarded by Hold1_H.
            /// </summary>
            public void OnBtn1Hold()
            {
                if (!Hold1_H)
                {
                    Hold1_H = true;
                    PerformAllEventActions("Btn1Held", BtnOneHoldActions, Btn1HeldASC, null);
                    Hold1_H = false;
                }
            }

            /// <summary>
            /// Same as OnUpHold for button 2, guarded by Hold2_H.
            /// </summary>
            public void OnBtn2Hold()
            {
                if (!Hold2_H)
                {
                    Hold2_H = true;
                    PerformAllEventActions("Btn2Held", BtnTwoHoldActions, Btn2HeldASC, null);
                    Hold2_H = false;
                }
            }

            /// <summary>
            /// Same as OnUpHold for button 3, guarded by Hold3_H.
            /// </summary>
            public void OnBtn3Hold()
            {
                if (!Hold3_H)
                {
                    Hold3_H = true;
                    PerformAllEventActions("Btn3Held", BtnThreeHoldActions, Btn3HeldASC, null);
                    Hold3_H = false;
                }
            }

            /// <summary>
            /// Same as OnUpHold for button 4, guarded by Hold4_H.
            /// </summary>
            public void OnBtn4Hold()
            {
                if (!Hold4_H)
                {
                    Hold4_H = true;
                    PerformAllEventActions("Btn4Held", BtnFourHoldActions, Btn4HeldASC, null);
                    Hold4_H = false;
                }
            }

            /// <summary>
            /// Same as OnUpHold for button 5, guarded by Hold5_H.
            /// </summary>
            public void OnBtn5Hold()
            {
                if (!Hold5_H)
                {
                    Hold5_H = true;
                    PerformAllEventActions("Btn5Held", BtnFiveHoldActions, Btn5HeldASC, null);
                    Hold5_H = false;
                }
            }

            /// <summary>
            /// Releases the channel before the AudioFinished actions run, so a play action among
            /// them finds ChannelID at -1 and skips its stop-previous step. PlayEnded also calls
            /// this to resume AudioFinished actions that stopped at a wait.
            /// </summary>
            public void OnAudioFinished()
            {
                Debug_GlobalFunctions.CheckAndPauseGame();
                if (!Hold_AudioFinished)
                {
                    Debug_GlobalFunctions.SetAudioChannelState(ChannelID, false);
                    ChannelID = -1;
                    PerformAllEventActions("AudioFinished", AudioFinishedActions, AudioFinishedASC, null);
                }
            }

            //General methods
            public int ReturnWaitIndex (string EventName)
            {
                // Maps an event name to its wait index, comparing names exactly, case included.
                // Any other name falls through to 0, whereas ReturnASC gives -1 and ReturnWaitTime
                // gives the current time.
                if (EventName == "Creation")
                {
                    return CreationWaitIndex;
                }
                else if (EventName == "Destruction")
                {
                    return DestructionWaitIndex;
                }
                else if (EventName == "Collision")
                {
                    return CollisionWaitIndex;
                }
                else if (EventName == "Periodical")
                {
                    return PeriodicalWaitIndex;
                }
                else if (EventName == "UpPressed")
                {
                    return UpPressedWaitIndex;
                }
                else if (EventName == "DownPressed")
                {
                    return DownPressedWaitIndex;
                }
                else if (EventName == "LeftPressed")
                {
                    return LeftPressedWaitIndex;
                }
                else if (EventName == "RightPressed")
                {
                    return RightPressedWaitIndex;
                }
                else if (EventName == "Btn1Pressed")
                {
                    return Btn1PressedWaitIndex;
                }
                else if (EventName == "Btn2Pressed")
                {
                    return Btn2PressedWaitIndex;
                }
                else if (EventName == "Btn3Pressed")
                {
                    return Btn3PressedWaitIndex;
                }
                else if (EventName == "Btn4Pressed")
                {
                    return Btn4PressedWaitIndex;
                }
                else if (EventName == "Btn5Pressed")
                {
                    return Btn5PressedWaitIndex;
                }
                else if (EventName == "UpReleased")
                {
                    return UpReleasedWaitIndex;
                }
                else if (EventName == "DownReleased")
                {
                    return DownReleasedWaitIndex;
                }
                else if (EventName == "LeftReleased")
                {
                    return LeftReleasedWaitIndex;
                }
                else if (EventName == "RightReleased")
                {
                    return RightReleasedWaitIndex;
                }
                else if (EventName == "Btn1Released")
                {
                    return Btn1ReleasedWaitIndex;
                }
                else if (EventName == "Btn2Released")
                {
                    return Btn2ReleasedWaitIndex;
                }
                else if (EventName == "Btn3Released")
                {
                    return Btn3ReleasedWaitIndex;
                }
                else if (EventName == "Btn4Released")
                {
                    return Btn4ReleasedWaitIndex;
                }
                else if (EventName == "Btn5Released")
                {
                    return Btn5ReleasedWaitIndex;
                }
                else if (EventName == "UpHeld")
                {
                    return UpHeldWaitIndex;
                }
                else if (EventName == "DownHeld")
                {
                    return DownHeldWaitIndex;
                }
                else if (EventName == "LeftHeld")
                {
                    return LeftHeldWaitIndex;
                }
                else if (EventName == "RightHeld")
                {
                    return RightHeldWaitIndex;
                }
                else if (EventName == "Btn1Held")
                {
                    return Btn1HeldWaitIndex;
                }
                else if (EventName == "Btn2Held")
                {
                    return Btn2HeldWaitIndex;
                }
                else if (EventName == "Btn3Held")
                {
                    return Btn3HeldWaitIndex;
                }
                else if (EventName == "Btn4Held")
                {
                    return Btn4HeldWaitIndex;
                }
                else if (EventName == "Btn5Held")
                {
                    return Btn5HeldWaitIndex;
                }
                else if (EventName == "AudioFinished")
                {
                    return AudioFinishedWaitIndex;
                }
                else return 0;
            }

            private DateTime ReturnWaitTime(string EventName)
            {
                // Any name outside the list returns the current time, which PerformAllEventActions
                // treats as already passed, so the event is not blocked.
                if (EventName == "Creation")
                {
                    return CreationWaitTime;
                }
                else if (EventName == "Destruction")
                {
                    return DestructionWaitTime;
                }
                else if (EventName == "Collision")
                {
                    return CollisionWaitTime;
                }
                else if (EventName == "Periodical")
                {
                    return PeriodicalWaitTime;
                }
                else if (EventName == "UpPressed")
                {
                    return UpPressedWaitTime;
                }
                else if (EventName == "DownPressed")
                {
                    return DownPressedWaitTime;
                }
                else if (EventName == "LeftPressed")
                {
                    return LeftPressedWaitTime;
                }
                else if (EventName == "RightPressed")
                {
                    return RightPressedWaitTime;
                }
                else if (EventName == "Btn1Pressed")
                {
                    return Btn1PressedWaitTime;
                }
                else if (EventName == "Btn2Pressed")
                {
                    return Btn2PressedWaitTime;
                }
                else if (EventName == "Btn3Pressed")
                {
                    return Btn3PressedWaitTime;
                }
                else if (EventName == "Btn4Pressed")
                {
                    return Btn4PressedWaitTime;
                }
                else if (EventName == "Btn5Pressed")
                {
                    return Btn5PressedWaitTime;
                }
                else if (EventName == "UpReleased")
                {
                    return UpReleasedWaitTime;
                }
                else if (EventName == "DownReleased")
                {
                    return DownReleasedWaitTime;
                }
                else if (EventName == "LeftReleased")
                {
                    return LeftReleasedWaitTime;
                }
                else if (EventName == "RightReleased")
                {
                    return RightReleasedWaitTime;
                }
                else if (EventName == "Btn1Released")
                {
                    return Btn1ReleasedWaitTime;
                }
                else if (EventName == "Btn2Released")
                {
                    return Btn2ReleasedWaitTime;
                }
                else if (EventName == "Btn3Released")
                {
                    return Btn3ReleasedWaitTime;
                }
                else if (EventName == "Btn4Released")
                {
                    return Btn4ReleasedWaitTime;
                }
                else if (EventName == "Btn5Released")
                {
                    return Btn5ReleasedWaitTime;
                }
                else if (EventName == "UpHeld")
                {
                    return UpHeldWaitTime;
                }
                else if (EventName == "DownHeld")
                {
                    return DownHeldWaitTime;
                }
                else if (EventName == "LeftHeld")
                {
                    return LeftHeldWaitTime;
                }
                else if (EventName == "RightHeld")
                {
                    return RightHeldWaitTime;
                }
                else if (EventName == "Btn1Held")
                {
                    return Btn1HeldWaitTime;
                }
                else if (EventName == "Btn2Held")
                {
                    return Btn2HeldWaitTime;
                }
                else if (EventName == "Btn3Held")
                {
                    return Btn3HeldWaitTime;
                }
                else if (EventName == "Btn4Held")
                {
                    return Btn4HeldWaitTime;
                }
                else if (EventName == "Btn5Held")
                {
                    return Btn5HeldWaitTime;
                }
                else if (EventName == "AudioFinished")
                {
                    return AudioFinishedWaitTime;
                }
                else return DateTime.Now;
            }

            /// <summary>
            /// Stores now plus WaitPeriod seconds for the named event: WaitPeriod 2.5 at 10.0 s
            /// stores 12.5 s. Each name gets its own if, and the names are distinct, so a known
            /// name sets exactly one field and an unknown name sets none.
            /// </summary>
            private void SetEventWaitTime(string EventName, double WaitPeriod)
            {
                if (EventName == "Creation")
                {
                    CreationWaitTime = DateTime.Now.AddSeconds(WaitPeriod);
                }
                if (EventName == "Destruction")
                {
                    DestructionWaitTime = DateTime.Now.AddSeconds(WaitPeriod);
                }
                if (EventName == "Collision")
                {
                    CollisionWaitTime = DateTime.Now.AddSeconds(WaitPeriod);
                }
                if (EventName == "Periodical")
                {
                    PeriodicalWaitTime = DateTime.Now.AddSeconds(WaitPeriod);
                }
                if (EventName == "UpPressed")
                {
                    UpPressedWaitTime = DateTime.Now.AddSeconds(WaitPeriod);
                }
                if (EventName == "DownPressed")
                {
                    DownPressedWaitTime = DateTime.Now.AddSeconds(WaitPeriod);
                }
                if (EventName == "LeftPressed")
                {
                    LeftPressedWaitTime = DateTime.Now.AddSeconds(WaitPeriod);
                }
                if (EventName == "RightPressed")
                {
                    RightPressedWaitTime = DateTime.Now.AddSeconds(WaitPeriod);
                }
                if (EventName == "Btn1Pressed")
                {
                    Btn1PressedWaitTime = DateTime.Now.AddSeconds(WaitPeriod);
                }
                if (EventName == "Btn2Pressed")
                {
                    Btn2PressedWaitTime = DateTime.Now.AddSeconds(WaitPeriod);
                }
                if (EventName == "Btn3Pressed")
                {
                    Btn3PressedWaitTime = DateTime.Now.AddSeconds(WaitPeriod);
                }
                if (EventName == "Btn4Pressed")
                {
                    Btn4PressedWaitTime = DateTime.Now.AddSeconds(WaitPeriod);
                }
                if (EventName == "Btn5Pressed")
                {
                    Btn5PressedWaitTime = DateTime.Now.AddSeconds(WaitPeriod);
                }
                if (EventName == "UpReleased")
                {
                    UpReleasedWaitTime = DateTime.Now.AddSeconds(WaitPeriod);
                }
                if (EventName == "DownReleased")
                {
                    DownReleasedWaitTime = DateTime.Now.AddSeconds(WaitPeriod);
                }
                if (EventName == "LeftReleased")
                {
                    LeftReleasedWaitTime = DateTime.Now.AddSeconds(WaitPeriod);
                }
                if (EventName == "RightReleased")
                {
                    RightReleasedWaitTime = DateTime.Now.AddSeconds(WaitPeriod);
                }
                if (EventName == "Btn1Released")
                {
                    Btn1ReleasedWaitTime = DateTime.Now.AddSeconds(WaitPeriod);
                }
                if (EventName == "Btn2Released")
                {
                    Btn2ReleasedWaitTime = DateTime.Now.AddSeconds(WaitPeriod);
                }
                if (EventName == "Btn3Released")
                {
                    Btn3ReleasedWaitTime = DateTime.Now.AddSeconds(WaitPeriod);
                }
                if (EventName == "Btn4Released")
                {
                    Btn4ReleasedWaitTime = DateTime.Now.AddSeconds(WaitPeriod);
                }
                if (EventName == "Btn5Released")
                {
                    Btn5ReleasedWaitTime = DateTime.Now.AddSeconds(WaitPeriod);
                }
                if (EventName == "UpHeld")
                {
                    UpHeldWaitTime = DateTime.Now.AddSeconds(WaitPeriod);
                }
                if (EventName == "DownHeld")
                {
                    DownHeldWaitTime = DateTime.Now.AddSeconds(WaitPeriod);
                }
                if (EventName == "LeftHeld")
                {
                    LeftHeldWaitTime = DateTime.Now.AddSeconds(WaitPeriod);
                }
                if (EventName == "RightHeld")
                {
                    RightHeldWaitTime = DateTime.Now.AddSeconds(WaitPeriod);
                }
                if (EventName == "Btn1Held")
                {
                    Btn1HeldWaitTime = DateTime.Now.AddSeconds(WaitPeriod);
                }
                if (EventName == "Btn2Held")
                {
                    Btn2HeldWaitTime = DateTime.Now.AddSeconds(WaitPeriod);
                }
                if (EventName == "Btn3Held")
                {
                    Btn3HeldWaitTime = DateTime.Now.AddSeconds(WaitPeriod);
                }
                if (EventName == "Btn4Held")
                {
                    Btn4HeldWaitTime = DateTime.Now.AddSeconds(WaitPeriod);
                }
                if (EventName == "Btn5Held")
                {
                    Btn5HeldWaitTime = DateTime.Now.AddSeconds(WaitPeriod);
                }
                if (EventName == "AudioFinished")
                {
                    AudioFinishedWaitTime = DateTime.Now.AddSeconds(WaitPeriod);
                }
            }

            /// <summary>
            /// Stores the row index where the named event stopped for a wait, or -1 to clear it;
            /// unknown names change nothing.
            /// </summary>
            private void SetEventWaitIndex(string EventName, int Index)
            {
                if (EventName == "Creation")
                {
                    CreationWaitIndex = Index;
                }
                if (EventName == "Destruction")
                {
                    DestructionWaitIndex = Index;
                }
                if (EventName == "Collision")
                {
                    CollisionWaitIndex = Index;
                }
                if (EventName == "Periodical")
                {
                    PeriodicalWaitIndex = Index;
                }
                if (EventName == "UpPressed")
                {
                    UpPressedWaitIndex = Index;
                }
                if (EventName == "DownPressed")
                {
                    DownPressedWaitIndex = Index;
                }
                if (EventName == "LeftPressed")
                {
                    LeftPressedWaitIndex = Index;
                }
                if (EventName == "RightPressed")
                {
                    RightPressedWaitIndex = Index;
                }
                if (EventName == "Btn1Pressed")
                {
                    Btn1PressedWaitIndex = Index;
                }
                if (EventName == "Btn2Pressed")
                {
                    Btn2PressedWaitIndex = Index;
                }
                if (EventName == "Btn3Pressed")
                {
                    Btn3PressedWaitIndex = Index;
                }
                if (EventName == "Btn4Pressed")
                {
                    Btn4PressedWaitIndex = Index;
                }
                if (EventName == "Btn5Pressed")
                {
                    Btn5PressedWaitIndex = Index;
                }
                if (EventName == "UpReleased")
                {
                    UpReleasedWaitIndex = Index;
                }
                if (EventName == "DownReleased")
                {
                    DownReleasedWaitIndex = Index;
                }
                if (EventName == "LeftReleased")
                {
                    LeftReleasedWaitIndex = Index;
                }
                if (EventName == "RightReleased")
                {
                    RightReleasedWaitIndex = Index;
                }
                if (EventName == "Btn1Released")
                {
                    Btn1ReleasedWaitIndex = Index;
                }
                if (EventName == "Btn2Released")
                {
                    Btn2ReleasedWaitIndex = Index;
                }
                if (EventName == "Btn3Released")
                {
                    Btn3ReleasedWaitIndex = Index;
                }
                if (EventName == "Btn4Released")
                {
                    Btn4ReleasedWaitIndex = Index;
                }
                if (EventName == "Btn5Released")
                {
                    Btn5ReleasedWaitIndex = Index;
                }
                if (EventName == "UpHeld")
                {
                    UpHeldWaitIndex = Index;
                }
                if (EventName == "DownHeld")
                {
                    DownHeldWaitIndex = Index;
                }
                if (EventName == "LeftHeld")
                {
                    LeftHeldWaitIndex = Index;
                }
                if (EventName == "RightHeld")
                {
                    RightHeldWaitIndex = Index;
                }
                if (EventName == "Btn1Held")
                {
                    Btn1HeldWaitIndex = Index;
                }
                if (EventName == "Btn2Held")
                {
                    Btn2HeldWaitIndex = Index;
                }
                if (EventName == "Btn3Held")
                {
                    Btn3HeldWaitIndex = Index;
                }
                if (EventName == "Btn4Held")
                {
                    Btn4HeldWaitIndex = Index;
                }
                if (EventName == "Btn5Held")
                {
                    Btn5HeldWaitIndex = Index;
                }
                if (EventName == "AudioFinished")
                {
                    AudioFinishedWaitIndex = Index;
                }
            }

            /// <summary>
            /// Runs one pass over an event's rows. Nothing runs while the event's wait time is in
            /// the future. Otherwise rows up to and including the stored wait index are passed over
            /// and the rest run in order, each one being collected into a loop body, handled as a
            /// loop marker, or executed against the object chosen from column 6. ASC is the counter
            /// value at entry, passed by value, so the marker and wait checks below do not see
            /// changes that conditions make during the pass. OverrideGO is non-null only inside a
            /// GO loop.
            /// </summary>
            public void PerformAllEventActions(string Event, List<string[]> GOEventActions, int ASC, GameObject OverrideGO)
            {
                //This method is also responsible for handling GO loops.
                List<string[]> LoopEvents = new List<string[]>();
                //Instead of looping the GO's event actions directly, 
                //the actions between a loop start "52" and a loop end "53" are copied to this list.

                //Variables to manage loops:
                int LoopData = 0;
                // LoopData holds the loop kind, taken from column 2 of a 52 row; LoopVar holds the
                // count variable's name from column 1, used by kinds 1 and 2.
                string LoopVar = "";
                bool Loop = false; //Indicates that the loop function is currently running.

                // Read once, so a change to the stored index during the pass does not move where
                // this pass starts.
                int EventWaitIndex = ReturnWaitIndex(Event);
                DateTime WaitTime = ReturnWaitTime(Event);
                // The header is logged even when the event is waiting or has no rows.
                Debug_Data.Debug_Log.Add("--" + Event + " actions--");
                // WaitTime was read before the loop. A wait that a row sets during this pass is
                // acted on by the break at the 42 check below, not here.
                if (DateTime.Now >= WaitTime)
                {
                    for (int i = 0; i < GOEventActions.Count; i++)
                    {
                        // Rows at or before the stored wait index ran before the wait. With index
                        // 3, rows 0 to 3 are passed over and row 4 is the first to run.
                        if (i > EventWaitIndex)
                        {
                            // The first row past the wait clears the stored index, so the next
                            // call starts from row 0 again unless another 42 is reached.
                            EventWaitIndex = -1;
                            SetEventWaitIndex(Event, EventWaitIndex);
                            if (!Loop)
                            {
                                // Loop markers 52 and 53 are never executed as actions; every
                                // other row goes through target selection.
                                if (GOEventActions[i][0] != "52" && GOEventActions[i][0] != "53")
                                {
                                    // Column 6 selects the target. "True" on a Collision row
                                    // targets the object named by CollidingGo, and the row is
                                    // silently skipped if no such object exists. Outside a GO
                                    // loop, "False" targets this object, the name of an existing
                                    // object targets that object, an empty string targets this
                                    // object, and any other text skips the row.
                                    if ((GOEventActions[i][6] == "True" || GOEventActions[i][6] == "true") && Event == "Collision" && OverrideGO == null)
                                    {
                                        GameObject CollidingGO = Debug_Data.GetGameObject(this.CollidingGo);
                                        if (CollidingGO != null)
                                        {
                                            this.PerformActionWithConditionCheck(CollidingGO, GOEventActions[i], "Collision");
                                        }
                                    }
                                    else
                                    {
                                        if ((GOEventActions[i][6] == "False" || GOEventActions[i][6] == "false") && OverrideGO == null)
                                        {
                                            this.PerformActionWithConditionCheck(this, GOEventActions[i], Event);
                                        }
                                        else
                                        {
                                            if (OverrideGO == null)
                                            {
                                                // The row acts on the named object: conditions and
                                                // variable lookups use that object's data, while the
                                                // skip counter and waits stay on this object under
                                                // this event's name.
                                                if (Debug_Data.GetGameObject(GOEventActions[i][6]) != null)
                                                {
                                                    if (Debug_Data.GetGameObject(GOEventActions[i][6]) != null)
                                                    {
                                                        this.PerformActionWithConditionCheck(Debug_Data.GetGameObject(GOEventActions[i][6]), GOEventActions[i], Event);
                                                    }
                                                }
                                                else
                                                {
                                                    if (GOEventActions[i][6] == "")
                                                    {
                                                        this.PerformActionWithConditionCheck(this, GOEventActions[i], Event);
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // Inside a GO loop, "LoopGO" targets the object the
                                                // loop is currently visiting. Named objects and
                                                // ""/"False" behave as they do outside a loop, and
                                                // "True" is simply looked up as an object name.
                                                if (GOEventActions[i][6] == "LoopGO")
                                                {
                                                    this.PerformActionWithConditionCheck(OverrideGO, GOEventActions[i], Event);
                                                }
                                                else
                                                {
                                                    if (Debug_Data.GetGameObject(GOEventActions[i][6]) != null)
                                                    {
                                                        this.PerformActionWithConditionCheck(Debug_Data.GetGameObject(GOEventActions[i][6]), GOEventActions[i], Event);
                                                    }
                                                    else
                                                    {
                                                        if (GOEventActions[i][6] == "" || GOEventActions[i][6] == "False" || GOEventActions[i][6] == "false")
                                                        {
                                                            this.PerformActionWithConditionCheck(this, GOEventActions[i], Event);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // A 52 row starts collecting a loop body only when ASC is
                                    // below 1. Column 2 must be an integer, or int.Parse throws
                                    // FormatException; column 1 names the count variable for kinds
                                    // 1 and 2.
                                    if (GOEventActions[i][0] == "52" && ASC < 1)
                                    {
                                        Loop = true;
                                        LoopData = int.Parse(GOEventActions[i][2]);
                                        LoopVar = GOEventActions[i][1];
                                    }
                                }
                            }
                            else
                            {
                                if (Loop)
                                {
                                    // While collecting, rows are copied into LoopEvents instead of
                                    // running. Marker rows are not copied, and the first 53
                                    // reached ends the collection, so a second 52 inside a body is
                                    // ignored.
                                    if (GOEventActions[i][0] != "52" && GOEventActions[i][0] != "53")
                                    {
                                        LoopEvents.Add(GOEventActions[i]);
                                    }
                                }
                            }
                            // The closing 53 replays the collected body according to its kind.
                            // Kind 0 runs it once per object from Debug_Data.CreateShallowGOList,
                            // with that object as OverrideGO; kind 1 runs it as many times as the
                            // local LoopVar holds; kind 2 as many times as the global LoopVar
                            // holds. Example: a two-row body with kind 1 and a local [count]
                            // holding 3 runs six rows in total.
                            if (GOEventActions[i][0] == "53" && ASC < 1 && Loop == true)
                            {
                                Loop = false;
                                //Determine the loop type - either 0 (GO loop), 1 (Local variable loop) or 2 (Global variable loop)
                                if (LoopData == 0)
                                {
                                    //GO loop
                                    List<GameObject> LoopGOList = Debug_Data.CreateShallowGOList();
                                    //For each GO, execute the loop events with the current GO passed as an aditional parameter.
                                    foreach (GameObject LoopGOs in LoopGOList)
                                    {
                                        // The body re-enters this method with the same event name
                                        // and ASC, so waits and skip state are shared with the
                                        // outer pass.
                                        PerformAllEventActions(Event, LoopEvents, ASC, LoopGOs);
                                    }
                                }
                                if (LoopData == 1)
                                {
                                    //Local loop
                                    foreach (string[] GOLoc in this.LocalVariables)
                                    {
                                        // Local names are compared after trimming [, ] and " from
                                        // both ends, so a local "[count]" matches LoopVar "count";
                                        // globals in kind 2 must match exactly. Every matching
                                        // local runs the body. The bound int.Parse(GOLoc[1]) is
                                        // evaluated again on each pass of j, so a body that
                                        // changes that variable changes how many passes remain.
                                        if (GOLoc[0].Trim(new char[] {'[',']','"'}) == LoopVar)
                                        {
                                            for (int j = 0; j < int.Parse(GOLoc[1]); j++)
                                            {
                                                // These passes use OverrideGO null, so column 6
                                                // selects targets as it does outside a loop.
                                                PerformAllEventActions(Event, LoopEvents, ASC, null);
                                            }
                                        }
                                    }
                                }
                                if (LoopData == 2)
                                {
                                    //Global loop
                                    foreach (string[] GLoc in Debug_Data.GlobalVariables)
                                    {
                                        if (GLoc[0] == LoopVar)
                                        {
                                            // Unlike kind 1, the count is read once before
                                            // looping, so changes the body makes to the global do
                                            // not alter the number of passes.
                                            int Val = int.Parse(GLoc[1]);
                                            for (int j = 0; j < Val; j++)
                                            {
                                                PerformAllEventActions(Event, LoopEvents, ASC, null);
                                            }
                                        }
                                    }
                                }
                                // Emptied so that a later 52/53 pair in the same list collects a
                                // fresh body.
                                LoopEvents.Clear();
                            }

                            // A wait row reached with ASC below 1 ends this pass. The row has
                            // already run above and set its wait time; storing i makes the next
                            // call pass over rows 0 to i.
                            if (GOEventActions[i][0] == "42" && ASC < 1)
                            {
                                SetEventWaitIndex(Event, i);
                                EventWaitIndex = ReturnWaitIndex(Event);
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // While waiting, this call runs nothing and leaves the stored index as it is,
                    // so a call made after the wait time resumes from there.
                    Debug_Data.Debug_Log.Add(Event + " waiting at " + DateTime.Now.ToString() + " until " + WaitTime.ToString());
                }
            }




            /// <summary>
            /// Returns the first object in Debug_Data.GameObjects whose box overlaps GO's box on
            /// all three axes, or null if there is none. Touching counts as overlap: GO at X 10
            /// with BX 2 spans 8 to 12, another at X 13 with BX 1 spans 12 to 14, and 14 &gt;= 8
            /// with 12 &lt;= 12 passes. GO itself is excluded by reference.
            /// </summary>
            public GameObject GetCollisionObject(GameObject GO)
            {
                foreach (GameObject iGO in Debug_Data.GameObjects)
                {
                    if (iGO.X + iGO.BX >= GO.X - GO.BX && iGO.X - iGO.BX <= GO.X + GO.BX)
                    {
                        if (iGO.Y + iGO.BY >= GO.Y - GO.BY && iGO.Y - iGO.BY <= GO.Y + GO.BY)
                        {
                            if (iGO.Z + iGO.BZ >= GO.Z - GO.BZ && iGO.Z - iGO.BZ <= GO.Z + GO.BZ)
                            {
                                //Finally, check to see if the current GO is trying to check itself
                                if (iGO != GO)
                                {
                                    return iGO;
                                }
                            }
                        }
                    }
                }
                return null;
            }

            /// <summary>
            /// Decides whether a single row runs. Ordinary rows reach PerformAction only while this
            /// object's counter for ASCName is below 1. A 43 row is evaluated even while skipping:
            /// a failed condition, or a counter already above 0, raises the counter by one, while a
            /// met condition at 0 leaves it, so the following rows run. A 44 row lowers a positive
            /// counter by one. Example: 43 false (1), action skipped, 43 true (2), 44 (1), 44 (0),
            /// and the next action runs.
            /// </summary>
            public void PerformActionWithConditionCheck(GameObject GO, string[] ActionLine, string ASCName)
            {
                if (!Form_DebugMode.KillMainThreadFlag)
                {
                    Debug_GlobalFunctions.CheckAndPauseGame();
                    string ActionID = ActionLine[0];
                    string AD1 = ActionLine[1];
                    string AD2 = ActionLine[2];
                    string Var1 = ActionLine[3];
                    string Oper = ActionLine[4];
                    string Var2 = ActionLine[5];
                    // The counter belongs to this object, even when GO is another object chosen by
                    // column 6.
                    if (ReturnASC(ASCName) < 1 || ActionID == "43")
                    {
                        if (!(ActionID == "44"))
                        {
                            if (ActionID == "43")
                            {
                                // Columns are passed in this order: 1 is the first operand's type,
                                // 3 the operator, 2 the first operand, 4 the second operand's type
                                // and 5 the second operand.
                                if (ActionConditionMet(GO, AD1, Var1, AD2, Oper, Var2))
                                {
                                    if (ReturnASC(ASCName) > 0)
                                    {
                                        AdjustASC(ASCName, 1, true);
                                    }
                                }
                                else
                                {
                                    AdjustASC(ASCName, 1, true);
                                }
                            }
                            else
                            {
                                PerformAction(GO, ActionLine, ASCName);
                            }
                        }
                    }
                    if (ActionID == "44")
                    {
                        if (ReturnASC(ASCName) > 0)
                        {
                            AdjustASC(ASCName, 1, false);
                        }
                    }
                }
            }

            public int ReturnASC(string Name)
            {
                // Any name outside the list returns -1, which still passes the "below 1" check in
                // PerformActionWithConditionCheck, while AdjustASC ignores such names.
                if (Name == "Creation")
                {
                    return CreationASC;
                }
                else if (Name == "Destruction")
                {
                    return DestructionASC;
                }
                else if (Name == "Collision")
                {
                    return CollisionASC;
                }
                else if (Name == "Periodical")
                {
                    return PeriodicalASC;
                }
                else if (Name == "UpPressed")
                {
                    return UpPressedASC;
                }
                else if (Name == "DownPressed")
                {
                    return DownPressedASC;
                }
                else if (Name == "LeftPressed")
                {
                    return LeftPressedASC;
                }
                else if (Name == "RightPressed")
                {
                    return RightPressedASC;
                }
                else if (Name == "Btn1Pressed")
                {
                    return Btn1PressedASC;
                }
                else if (Name == "Btn2Pressed")
                {
                    return Btn2PressedASC;
                }
                else if (Name == "Btn3Pressed")
                {
                    return Btn3PressedASC;
                }
                else if (Name == "Btn4Pressed")
                {
                    return Btn4PressedASC;
                }
                else if (Name == "Btn5Pressed")
                {
                    return Btn5PressedASC;
                }
                else if (Name == "UpReleased")
                {
                    return UpReleasedASC;
                }
                else if (Name == "DownReleased")
                {
                    return DownReleasedASC;
                }
                else if (Name == "LeftReleased")
                {
                    return LeftReleasedASC;
                }
                else if (Name == "RightReleased")
                {
                    return RightReleasedASC;
                }
                else if (Name == "Btn1Released")
                {
                    return Btn1ReleasedASC;
                }
                else if (Name == "Btn2Released")
                {
                    return Btn2ReleasedASC;
                }
                else if (Name == "Btn3Released")
                {
                    return Btn3ReleasedASC;
                }
                else if (Name == "Btn4Released")
                {
                    return Btn4ReleasedASC;
                }
                else if (Name == "Btn5Released")
                {
                    return Btn5ReleasedASC;
                }
                else if (Name == "UpHeld")
                {
                    return UpHeldASC;
                }
                else if (Name == "DownHeld")
                {
                    return DownHeldASC;
                }
                else if (Name == "LeftHeld")
                {
                    return LeftHeldASC;
                }
                else if (Name == "RightHeld")
                {
                    return RightHeldASC;
                }
                else if (Name == "Btn1Held")
                {
                    return Btn1HeldASC;
                }
                else if (Name == "Btn2Held")
                {
                    return Btn2HeldASC;
                }
                else if (Name == "Btn3Held")
                {
                    return Btn3HeldASC;
                }
                else if (Name == "Btn4Held")
                {
                    return Btn4HeldASC;
                }
                else if (Name == "Btn5Held")
                {
                    return Btn5HeldASC;
                }
                else if (Name == "AudioFinished")
                {
                    return AudioFinishedASC;
                }
                else return -1;
            }

            /// <summary>
            /// Compares two operands resolved against GO. Each starts as its own text, or as GO's
            /// coordinate when it is x, y or z in either case. Type "L" then replaces it with a
            /// local of GO, "G" with a global, and "C" keeps the text; any other type, or a lookup
            /// that finds nothing, keeps the starting value. A "Col" type on the first operand
            /// switches to a collision test instead.
            /// </summary>
            public bool ActionConditionMet(GameObject GO, string VariableType, string Operator, string Variable, string CheckVarType, string CheckVar)
            {
                string Val1 = "0";
                string Val2 = "0";
                if (!(Variable == "x" || Variable == "X" || Variable == "y" || Variable == "Y" || Variable == "z" || Variable == "Z"))
                {
                    Val1 = Variable;
                }
                else
                {
                    if (Variable == "x" || Variable == "X")
                    {
                        Val1 = GO.X.ToString();
                    }
                    if (Variable == "y" || Variable == "Y")
                    {
                        Val1 = GO.Y.ToString();
                    }
                    if (Variable == "z" || Variable == "Z")
                    {
                        Val1 = GO.Z.ToString();
                    }
                }

                if (!(CheckVar == "x" || CheckVar == "X" || CheckVar == "y" || CheckVar == "Y" || CheckVar == "z" || CheckVar == "Z"))
                {
                    Val2 = CheckVar;
                }
                else
                {
                    if (CheckVar == "x" || CheckVar == "X")
                    {
                        Val2 = GO.X.ToString();
                    }
                    if (CheckVar == "y" || CheckVar == "Y")
                    {
                        Val2 = GO.Y.ToString();
                    }
                    if (CheckVar == "z" || CheckVar == "Z")
                    {
                        Val2 = GO.Z.ToString();
                    }
                }
                
                if (!(VariableType == "Col"))
                {
                    if (VariableType == "L")
                    {
                        for (int i = 0; i < GO.LocalVariables.Count; i++)
                        {
                            // There is no break, so when several locals share the name, the last
                            // match supplies the value; the global loops behave the same way.
                            if (GO.LocalVariables[i][0] == Variable)
                            {
                                Val1 = GO.LocalVariables[i][1];
                            }
                        }
                    }
                    if (VariableType == "G")
                    {
                        for (int i = 0; i < Debug_Data.GlobalVariables.Count; i++)
                        {
                            if (Debug_Data.GlobalVariables[i][0] == Variable)
                            {
                                Val1 = Debug_Data.GlobalVariables[i][1];
                            }
                        }
                    }
                    if (VariableType == "C")
                    {
                        Val1 = Variable;
                    }
                    if (CheckVarType == "L")
                    {
                        for (int i = 0; i < GO.LocalVariables.Count; i++)
                        {
                            if (GO.LocalVariables[i][0] == CheckVar)
                            {
                                Val2 = GO.LocalVariables[i][1];
                            }
                        }
                    }
                    if (CheckVarType == "G")
                    {
                        for (int i = 0; i < Debug_Data.GlobalVariables.Count; i++)
                        {
                            if (Debug_Data.GlobalVariables[i][0] == CheckVar)
                            {
                                    Val2 = Debug_Data.GlobalVariables[i][1];
                            }
                        }
                    }
                    if (CheckVarType == "C")
                    {
                        Val2 = CheckVar;
                    }
                    // At most one of these six operator blocks matches. An operator outside them,
                    // or a comparison that fails, reaches the return false at the end.
                    if (Operator == "==")
                    {
                        // When both values are numeric according to Functions.isNumeric, they are
                        // compared with float.Parse in the current culture, unlike the invariant
                        // parsing the audio actions use. So "10" > "9" is true numerically, while
                        // "10" > "9a" compares text and is false because '1' sorts before '9'.
                        if (Functions.isNumeric(Val1) && Functions.isNumeric(Val2))
                        {
                            if (float.Parse(Val1) == float.Parse(Val2))
                            {
                                return true;
                            }
                        }
                        else
                        {
                            // Text equality here is exact and case-sensitive.
                            if (Val1 == Val2)
                            {
                                return true;
                            }
                        }
                    }

                    if (Operator == "!=")
                    {
                        if (Functions.isNumeric(Val1) && Functions.isNumeric(Val2))
                        {
                            if (float.Parse(Val1) != float.Parse(Val2))
                            {
                                return true;
                            }
                        }
                        else
                        {
                            if (Val1 != Val2)
                            {
                                return true;
                            }
                        }
                    }

                    if (Operator == ">")
                    {
                        if (Functions.isNumeric(Val1) && Functions.isNumeric(Val2))
                        {
                            if (float.Parse(Val1) > float.Parse(Val2))
                            {
                                return true;
                            }
                        }
                        else
                        {
                            // Ordinal order compares character codes: "b" > "a" is true, while "B"
                            // > "a" is false because uppercase letters have lower codes.
                            if (string.CompareOrdinal(Val1, Val2) > 0)
                            {
                                return true;
                            }
                        }
                    }

                    if (Operator == ">=")
                    {
                        if (Functions.isNumeric(Val1) && Functions.isNumeric(Val2))
                        {
                            if (float.Parse(Val1) >= float.Parse(Val2))
                            {
                                return true;
                            }
                        }
                        else
                        {
                            if (string.CompareOrdinal(Val1, Val2) >= 0)
                            {
                                return true;
                            }
                        }
                    }

                    if (Operator == "<")
                    {
                        if (Functions.isNumeric(Val1) && Functions.isNumeric(Val2))
                        {
                            if (float.Parse(Val1) < float.Parse(Val2))
                            {
                                return true;
                            }
                        }
                        else
                        {
                            if (string.CompareOrdinal(Val1, Val2) < 0)
                            {
                                return true;
                            }
                        }
                    }

                    if (Operator == "<=")
                    {
                        if (Functions.isNumeric(Val1) && Functions.isNumeric(Val2))
                        {
                            if (float.Parse(Val1) <= float.Parse(Val2))
                            {
                                return true;
                            }
                        }
                        else
                        {
                            if (string.CompareOrdinal(Val1, Val2) <= 0)
                            {
                                return true;
                            }
                        }
                    }
                }
                else
                {
                    // Collision form. Success is true when any object other than GO overlaps GO's
                    // box, using the same inclusive test as GetCollisionObject, and its Name
                    // equals the first operand's text exactly. "==" returns Success and any other
                    // operator returns the opposite, so "!=" means GO is not touching an object of
                    // that name.
                    bool Success = false;
                    foreach (GameObject iGO in Debug_Data.GameObjects)
                    {
                        if (iGO.X + iGO.BX >= GO.X - GO.BX && iGO.X - iGO.BX <= GO.X + GO.BX)
                        {
                            if (iGO.Y + iGO.BY >= GO.Y - GO.BY && iGO.Y - iGO.BY <= GO.Y + GO.BY)
                            {
                                if (iGO.Z + iGO.BZ >= GO.Z - GO.BZ && iGO.Z - iGO.BZ <= GO.Z + GO.BZ)
                                {
                                    //Finally, check to see if the current GO is trying to check itself
                                    if (iGO != GO)
                                    {
                                        if (iGO.Name == Variable)
                                        {
                                            Success = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    if (Operator == "==" & Success)
                    {
                        return true;
                    }
                    if (Operator == "==" & !Success)
                    {
                        return false;
                    }
                    if (Operator != "==" & Success)
                    {
                        return false;
                    }
                    if (Operator != "==" & !Success)
                    {
                        return true;
                    }
                }

                return false;
            }

            /// <summary>
            /// Adds Amount to, or subtracts it from, the named event's counter; unknown names
            /// change nothing. No bounds are applied here, and PerformActionWithConditionCheck
            /// decrements only a positive counter.
            /// </summary>
            public void AdjustASC(string Name, int Amount, bool Addition)
            {
                if (Name == "Creation")
                {
                    if (Addition)
                    {
                        CreationASC += Amount;
                    }
                    else
                    {
                        CreationASC -= Amount;
                    }
                }
                if (Name == "Destruction")
                {
                    if (Addition)
                    {
                        DestructionASC += Amount;
                    }
                    else
                    {
                        DestructionASC -= Amount;
                    }
                }
                if (Name == "Collision")
                {
                    if (Addition)
                    {
                        CollisionASC += Amount;
                    }
                    else
                    {
                        CollisionASC -= Amount;
                    }
                }
                if (Name == "Periodical")
                {
                    if (Addition)
                    {
                        PeriodicalASC += Amount;
                    }
                    else
                    {
                        PeriodicalASC -= Amount;
                    }
                }
                if (Name == "UpPressed")
                {
                    if (Addition)
                    {
                        UpPressedASC += Amount;
                    }
                    else
                    {
                        UpPressedASC -= Amount;
                    }
                }
                if (Name == "DownPressed")
                {
                    if (Addition)
                    {
                        DownPressedASC += Amount;
                    }
                    else
                    {
                        DownPressedASC -= Amount;
                    }
                }
                if (Name == "LeftPressed")
                {
                    if (Addition)
                    {
                        LeftPressedASC += Amount;
                    }
                    else
                    {
                        LeftPressedASC -= Amount;
                    }
                }
                if (Name == "RightPressed")
                {
                    if (Addition)
                    {
                        RightPressedASC += Amount;
                    }
                    else
                    {
                        RightPressedASC -= Amount;
                    }
                }
                if (Name == "Btn1Pressed")
                {
                    if (Addition)
                    {
                        Btn1PressedASC += Amount;
                    }
                    else
                    {
                        Btn1PressedASC -= Amount;
                    }
                }
                if (Name == "Btn2Pressed")
                {
                    if (Addition)
                    {
                        Btn2PressedASC += Amount;
                    }
                    else
                    {
                        Btn2PressedASC -= Amount;
                    }
                }
                if (Name == "Btn3Pressed")
                {
                    if (Addition)
                    {
                        Btn3PressedASC += Amount;
                    }
                    else
                    {
                        Btn3PressedASC -= Amount;
                    }
                }
                if (Name == "Btn4Pressed")
                {
                    if (Addition)
                    {
                        Btn4PressedASC += Amount;
                    }
                    else
                    {
                        Btn4PressedASC -= Amount;
                    }
                }
                if (Name == "Btn5Pressed")
                {
                    if (Addition)
                    {
                        Btn5PressedASC += Amount;
                    }
                    else
                    {
                        Btn5PressedASC -= Amount;
                    }
                }
                if (Name == "UpReleased")
                {
                    if (Addition)
                    {
                        UpReleasedASC += Amount;
                    }
                    else
                    {
                        UpReleasedASC -= Amount;
                    }
                }
                if (Name == "DownReleased")
                {
                    if (Addition)
                    {
                        DownReleasedASC += Amount;
                    }
                    else
                    {
                        DownReleasedASC -= Amount;
                    }
                }
                if (Name == "LeftReleased")
                {
                    if (Addition)
                    {
                        LeftReleasedASC += Amount;
                    }
                    else
                    {
                        LeftReleasedASC -= Amount;
                    }
                }
                if (Name == "RightReleased")
                {
                    if (Addition)
                    {
                        RightReleasedASC += Amount;
                    }
                    else
                    {
                        RightReleasedASC -= Amount;
                    }
                }
                if (Name == "Btn1Released")
                {
                    if (Addition)
                    {
                        Btn1ReleasedASC += Amount;
                    }
                    else
                    {
                        Btn1ReleasedASC -= Amount;
                    }
                }
                if (Name == "Btn2Released")
                {
                    if (Addition)
                    {
                        Btn2ReleasedASC += Amount;
                    }
                    else
                    {
                        Btn2ReleasedASC -= Amount;
                    }
                }
                if (Name == "Btn3Released")
                {
                    if (Addition)
                    {
                        Btn3ReleasedASC += Amount;
                    }
                    else
                    {
                        Btn3ReleasedASC -= Amount;
                    }
                }
                if (Name == "Btn4Released")
                {
                    if (Addition)
                    {
                        Btn4ReleasedASC += Amount;
                    }
                    else
                    {
                        Btn4ReleasedASC -= Amount;
                    }
                }
                if (Name == "Btn5Released")
                {
                    if (Addition)
                    {
                        Btn5ReleasedASC += Amount;
                    }
                    else
                    {
                        Btn5ReleasedASC -= Amount;
                    }
                }
                if (Name == "UpHeld")
                {
                    if (Addition)
                    {
                        UpHeldASC += Amount;
                    }
                    else
                    {
                        UpHeldASC -= Amount;
                    }
                }
                if (Name == "DownHeld")
                {
                    if (Addition)
                    {
                        DownHeldASC += Amount;
                    }
                    else
                    {
                        DownHeldASC -= Amount;
                    }
                }
                if (Name == "LeftHeld")
                {
                    if (Addition)
                    {
                        LeftHeldASC += Amount;
                    }
                    else
                    {
                        LeftHeldASC -= Amount;
                    }
                }
                if (Name == "RightHeld")
                {
                    if (Addition)
                    {
                        RightHeldASC += Amount;
                    }
                    else
                    {
                        RightHeldASC -= Amount;
                    }
                }
                if (Name == "Btn1Held")
                {
                    if (Addition)
                    {
                        Btn1HeldASC += Amount;
                    }
                    else
                    {
                        Btn1HeldASC -= Amount;
                    }
                }
                if (Name == "Btn2Held")
                {
                    if (Addition)
                    {
                        Btn2HeldASC += Amount;
                    }
                    else
                    {
                        Btn2HeldASC -= Amount;
                    }
                }
                if (Name == "Btn3Held")
                {
                    if (Addition)
                    {
                        Btn3HeldASC += Amount;
                    }
                    else
                    {
                        Btn3HeldASC -= Amount;
                    }
                }
                if (Name == "Btn4Held")
                {
                    if (Addition)
                    {
                        Btn4HeldASC += Amount;
                    }
                    else
                    {
                        Btn4HeldASC -= Amount;
                    }
                }
                if (Name == "Btn5Held")
                {
                    if (Addition)
                    {
                        Btn5HeldASC += Amount;
                    }
                    else
                    {
                        Btn5HeldASC -= Amount;
                    }
                }
                if (Name == "AudioFinished")
                {
                    if (Addition)
                    {
                        AudioFinishedASC += Amount;
                    }
                    else
                    {
                        AudioFinishedASC -= Amount;
                    }
                }
            }

            /// <summary>
            /// Checks channel i once for the end of GO's sound. A source that is neither playing
            /// nor paused counts as ended unless KillEndPlayThread is set. A one-shot sound
            /// (AudioLoops not -1) then raises OnAudioFinished, and a looping one is restarted at
            /// LastVolume; SkipAudioStopHandler suppresses either branch once and is cleared here.
            /// While the source still plays or is paused, a pending AudioFinished wait is resumed
            /// by calling OnAudioFinished.
            /// </summary>
            public void PlayEnded(GameObject GO, int i)
            {
                if (!Form_DebugMode.KillMainThreadFlag)
                {
                    // Initial and Stopped both count as ended, so a channel that has never played
                    // also takes this branch.
                    if (AL.GetSourceState(Debug_Data.AudioChannels[i]) != ALSourceState.Playing
                        && AL.GetSourceState(Debug_Data.AudioChannels[i]) != ALSourceState.Paused)
                    {
                        if (!GO.KillEndPlayThread)
                        {
                            GO.AudioEndRunning = true;
                            // Only non-looping objects raise AudioFinished here, and they are then
                            // marked as not running.
                            if (GO.AudioLoops != -1 && !GO.SkipAudioStopHandler)
                            {
                                GO.OnAudioFinished();
                                GO.AudioRunning = false;
                            }
                            if (GO.AudioLoops == -1 && !Form_DebugMode.KillMainThreadFlag && !GO.SkipAudioStopHandler)
                            {
                                if (i != -1)
                                {
                                    // Gain is restored from LastVolume first, and SourceStop
                                    // followed by SourcePlay starts the sound again from the
                                    // beginning.
                                    AL.Source(Debug_Data.AudioChannels[i], ALSourcef.Gain, GO.LastVolume);
                                    AL.SourceStop(Debug_Data.AudioChannels[i]);
                                    AL.SourcePlay(Debug_Data.AudioChannels[i]);
                                }
                            }
                            // The one-time skip is used up whichever branch ran.
                            GO.SkipAudioStopHandler = false;
                            GO.AudioEndRunning = false;
                        }
                    }
                    else
                    {
                        // While the sound still runs, a pending AudioFinished wait is resumed from
                        // here, so the wait time alone decides when the remaining actions run.
                        if (GO.ReturnWaitIndex("AudioFinished") > -1)
                        {
                            GO.OnAudioFinished();
                        }
                    }
                }
            }

            /// <summary>
            /// Looks the name up among GO's locals first, then among the globals, and returns the
            /// value of the first exact match, or null. A local therefore hides a global of the
            /// same name, and a literal that happens to equal a variable name is replaced by that
            /// variable's value. Many actions use the null result to fall back to the literal text.
            /// </summary>
            public string FindVariableValue(string VarName, GameObject GO)
            {
                for (int i = 0; i < GO.LocalVariables.Count; i++)
                {
                    if (GO.LocalVariables[i][0] == VarName)
                    {
                        return GO.LocalVariables[i][1];
                    }
                }
                for (int i = 0; i < Debug_Data.GlobalVariables.Count; i++)
                {
                    if (Debug_Data.GlobalVariables[i][0] == VarName)
                    {
                        return Debug_Data.GlobalVariables[i][1];
                    }
                }
                return null;
            }



            //This function is the main behaviour controller. It determines how the GO responds to actions.
            public void PerformAction(GameObject GO, string[] ActionLine, string EventName)
            {
                // Dispatches on the action ID in column 0 through a chain of separate ifs; the IDs
                // are distinct, so at most one block runs per row, and an unknown ID is only
                // logged.
                string ActionID = ActionLine[0];
                string AD1 = ActionLine[1];
                string AD2 = ActionLine[2];
                string Var1 = ActionLine[3];
                string Oper = ActionLine[4];
                string Var2 = ActionLine[5];
                // Every row that reaches this method is logged before it runs, with columns 0 to 5
                // joined by "|".
                Debug_Data.Debug_Log.Add(ActionID + "|" + AD1 + "|" + AD2 + "|" + Var1 + "|" + Oper + "|" + Var2);
                // Non-positional play. Channels are tried in index order and the first free one is
                // taken; if none is free, nothing changes and the object keeps its old sound.
                // HoldChannelCheck is raised for the whole search, and AssigningChannel while the
                // object's channel changes hands.
                if (ActionID == "36")
                {
                    //Play audio
                    Debug_Data.HoldChannelCheck = true;
                    for (int i = 0; i < Debug_Data.Channels.Length; i++)
                    {
                        if (!Debug_GlobalFunctions.GetChannelOccupied(i))
                        {
                            Debug_Data.AssigningChannel = true;
                            // The object's previous channel is stopped and freed first.
                            // SkipAudioStopHandler makes PlayEnded treat that stop as a
                            // replacement rather than the end of the sound.
                            if (GO.ChannelID != -1)
                            {
                                GO.SkipAudioStopHandler = true;
                                AL.SourceStop(Debug_Data.AudioChannels[GO.ChannelID]);
                                Debug_GlobalFunctions.SetAudioChannelState(GO.ChannelID, false);
                                Debug_Data.Channels[GO.ChannelID] = false;
                                GO.AudioRunning = false;
                            }
                            Thread.Sleep(5);
                            GO.ChannelID = i;
                            Debug_Data.AssigningChannel = false;

                            // The rest runs only when Debug_Data.GetSoundObject does not return
                            // 999 for AD1. Otherwise the old sound has already been stopped, and
                            // ChannelID now refers to the new channel with nothing started on it.
                            if (Debug_Data.GetSoundObject(AD1) != 999)
                            {
                                Debug_Data.SetAudioSource(GO.ChannelID, AD1);
                                float Volume = 0;
                                // Volume: an empty AD2 means 1, a number is read with the
                                // invariant culture ("0.5" is half gain), and anything else is
                                // taken as a variable name whose value is parsed the same way. An
                                // unknown name gives null, and float.Parse then throws
                                // ArgumentNullException.
                                if (AD2 == "")
                                {
                                    Volume = 1;
                                }
                                else
                                {
                                    if (Functions.isNumeric(AD2))
                                    {
                                        Volume = float.Parse(AD2, CultureInfo.InvariantCulture);
                                    }
                                    else
                                    {
                                        string Val = FindVariableValue(AD2, GO);
                                        Volume = float.Parse(Val, CultureInfo.InvariantCulture);
                                    }
                                }
                                // SourceRelative with position and velocity at 0 places the sound
                                // at the listener, so later movement of the object does not move
                                // or pan it.
                                AL.Source(Debug_Data.AudioChannels[GO.ChannelID], ALSourceb.SourceRelative, true);
                                AL.Source(Debug_Data.AudioChannels[GO.ChannelID], ALSource3f.Position, 0, 0, 0);
                                AL.Source(Debug_Data.AudioChannels[GO.ChannelID], ALSource3f.Velocity, 0, 0, 0);
                                GO.PlayingRelativeAudio = true;
                                AL.Source(Debug_Data.AudioChannels[GO.ChannelID], ALSourcef.Pitch, 1);
                                GO.LastPitch = 1;
                                AL.Source(Debug_Data.AudioChannels[GO.ChannelID], ALSourcef.Gain, Volume);
                                // Playback is rewound to position 0, and the gain is read back so
                                // LastVolume holds the value OpenAL stored.
                                Debug_Data.SetAudioSourcePosition(GO.ChannelID, 0);
                                AL.GetSource(Debug_Data.AudioChannels[GO.ChannelID], ALSourcef.Gain, out GO.LastVolume);
                                if (GO.AudioLoops == -1)
                                {
                                    // With Looping on, OpenAL repeats the sound itself; PlayEnded
                                    // also restarts a looping object's source if it finds it
                                    // stopped.
                                    AL.Source(Debug_Data.AudioChannels[GO.ChannelID], ALSourceb.Looping, true);
                                }
                                else
                                {
                                    AL.Source(Debug_Data.AudioChannels[GO.ChannelID], ALSourceb.Looping, false);
                                }
                                // SourcePlay is issued only from Initial or Stopped.
                                // KillEndPlayThread and SkipAudioStopHandler are cleared at that
                                // point, so PlayEnded watches the new sound.
                                if (AL.GetSourceState(Debug_Data.AudioChannels[GO.ChannelID]) == ALSourceState.Initial || AL.GetSourceState(Debug_Data.AudioChannels[GO.ChannelID]) == ALSourceState.Stopped)
                                {
                                    GO.KillEndPlayThread = false;
                                    AL.SourcePlay(Debug_Data.AudioChannels[GO.ChannelID]);
                                    GO.SkipAudioStopHandler = false;
                                }
                                GO.AudioRunning = true;
                                Debug_GlobalFunctions.SetAudioChannelState(GO.ChannelID, true);
                                // The row's AD1 and AD2 are stored as written, with
                                // SavedPositional false for this non-positional form.
                                GO.SavedPositional = false;
                                GO.SavedAudioName = AD1;
                                GO.SavedAudioVolume = AD2;
                            }
                            break;
                        }
                    }
                    // Lowered whether or not a channel was found.
                    Debug_Data.HoldChannelCheck = false;
                }
                //57 = Play Relative to Listener audio action
                if (ActionID == "57")
                {
                    //Play audio
                    Debug_Data.HoldChannelCheck = true;
                    // Positional play. The channel search, volume rules and start logic match
                    // action 36, but SourceRelative is false, the distance settings are copied
                    // from the Debug_Data globals at this moment, and the source is placed at GO's
                    // X, Y and Z, with velocity given the same three values.
                    for (int i = 0; i < Debug_Data.Channels.Length; i++)
                    {
                        if (!Debug_GlobalFunctions.GetChannelOccupied(i))
                        {
                            Debug_Data.AssigningChannel = true;
                            if (GO.ChannelID != -1)
                            {
                                GO.SkipAudioStopHandler = true;
                                AL.SourceStop(Debug_Data.AudioChannels[GO.ChannelID]);
                                Debug_GlobalFunctions.SetAudioChannelState(GO.ChannelID, false);
                                Debug_Data.Channels[GO.ChannelID] = false;
                                GO.AudioRunning = false;
                            }
                            Thread.Sleep(5);
                            GO.ChannelID = i;
                            Debug_Data.AssigningChannel = false;

                            if (Debug_Data.GetSoundObject(AD1) != 999)
                            {
                                Debug_Data.SetAudioSource(GO.ChannelID, AD1);
                                float Volume = 0;
                                if (AD2 == "")
                                {
                                    Volume = 1;
                                }
                                else
                                {
                                    if (Functions.isNumeric(AD2))
                                    {
                                        Volume = float.Parse(AD2, CultureInfo.InvariantCulture);
                                    }
                                    else
                                    {
                                        string Val = FindVariableValue(AD2, GO);
                                        Volume = float.Parse(Val, CultureInfo.InvariantCulture);
                                    }
                                }
                                // With SourceRelative false the source sits at world coordinates.
                                // Movement actions keep it with the object because
                                // PlayingRelativeAudio is false. Rolloff and reference distance
                                // changed later by actions 58 and 59 do not reach sounds already
                                // started here.
                                AL.Source(Debug_Data.AudioChannels[GO.ChannelID], ALSourceb.SourceRelative, false);
                                AL.Source(Debug_Data.AudioChannels[GO.ChannelID], ALSourcef.RolloffFactor, Debug_Data.GlobalRolloffFactor);
                                AL.Source(Debug_Data.AudioChannels[GO.ChannelID], ALSourcef.ReferenceDistance, Debug_Data.GlobalRefDistance);
                                AL.Source(Debug_Data.AudioChannels[GO.ChannelID], ALSourcef.MaxDistance, Debug_Data.GlobalRefMaxDistance);
                                GO.PlayingRelativeAudio = false;
                                AL.Source(Debug_Data.AudioChannels[GO.ChannelID], ALSourcef.Pitch, 1);
                                GO.LastPitch = 1;
                                AL.Source(Debug_Data.AudioChannels[GO.ChannelID], ALSourcef.Gain, Volume);
                                Debug_Data.SetAudioSourcePosition(GO.ChannelID, 0);
                                AL.GetSource(Debug_Data.AudioChannels[GO.ChannelID], ALSourcef.Gain, out GO.LastVolume);
                                if (GO.AudioLoops == -1)
                                {
                                    AL.Source(Debug_Data.AudioChannels[GO.ChannelID], ALSourceb.Looping, true);
                                }
                                else
                                {
                                    AL.Source(Debug_Data.AudioChannels[GO.ChannelID], ALSourceb.Looping, false);
                                }
                                AL.Source(Debug_Data.AudioChannels[GO.ChannelID], ALSource3f.Position, GO.X, GO.Y, GO.Z);
                                AL.Source(Debug_Data.AudioChannels[GO.ChannelID], ALSource3f.Velocity, GO.X, GO.Y, GO.Z);
                                if (AL.GetSourceState(Debug_Data.AudioChannels[GO.ChannelID]) == ALSourceState.Initial || AL.GetSourceState(Debug_Data.AudioChannels[GO.ChannelID]) == ALSourceState.Stopped)
                                {
                                    GO.KillEndPlayThread = false;
                                    AL.SourcePlay(Debug_Data.AudioChannels[GO.ChannelID]);
                                    GO.SkipAudioStopHandler = false;
                                }
                                GO.AudioRunning = true;
                                Debug_GlobalFunctions.SetAudioChannelState(GO.ChannelID, true);
                                // SavedPositional true records that this form started the sound.
                                GO.SavedPositional = true;
                                GO.SavedAudioName = AD1;
                                GO.SavedAudioVolume = AD2;
                            }
                            break;
                        }
                    }
                    Debug_Data.HoldChannelCheck = false;
                }
                // Coordinate actions 1 to 9 share one shape. AD2 is used if it is numeric,
                // otherwise its value from Debug_Data.GetVarVal, otherwise from GetLocalVarVal,
                // and the change is skipped when none of these is numeric. Afterwards a positional
                // sound is moved to the new coordinates, and the listener follows if GO is the
                // listener. Example: AD2 "3" sets X to 3 whatever X was.
                if (ActionID == "1")
                {
                    //Adjust X coordinate =
                    if (Functions.isNumeric(AD2))
                    {
                        AlterCoordinate(GO, "X", "=", AD2);
                    }
                    else
                    {
                        // The global lookup comes first and the local second, the reverse of
                        // FindVariableValue's order.
                        string Val = Debug_Data.GetVarVal(AD2).ToString();
                        if (Functions.isNumeric(Val))
                        {
                            AlterCoordinate(GO, "X", "=", Val);
                        }
                        else
                        {
                            Val = Debug_Data.GetLocalVarVal(GO, AD2).ToString();
                            if (Functions.isNumeric(Val))
                            {
                                AlterCoordinate(GO, "X", "=", Val);
                            }
                        }
                    }
                    // Only positional sounds follow the object; a sound from action 36 stays at
                    // the listener.
                    if (GO.ChannelID != -1)
                    {
                        if (!GO.PlayingRelativeAudio)
                        {
                            AL.Source(Debug_Data.AudioChannels[GO.ChannelID], ALSource3f.Position, GO.X, GO.Y, GO.Z);
                            AL.Source(Debug_Data.AudioChannels[GO.ChannelID], ALSource3f.Velocity, GO.X, GO.Y, GO.Z);
                        }
                    }
                    if (GO.IsListener)
                    {
                        SetListenerPosition(GO);
                    }
                }
                // Same resolution as action 1 applied to Y: AD2 naming a global that holds "12"
                // sets Y to 12.
                if (ActionID == "2")
                {
                    //Adjust Y coordinate =
                    if (Functions.isNumeric(AD2))
                    {
                        AlterCoordinate(GO, "Y", "=", AD2);
                    }
                    else
                    {
                        string Val = Debug_Data.GetVarVal(AD2).ToString();
                        if (Functions.isNumeric(Val))
                        {
                            AlterCoordinate(GO, "Y", "=", Val);
                        }
                        else
                        {
                            Val = Debug_Data.GetLocalVarVal(GO, AD2).ToString();
                            if (Functions.isNumeric(Val))
                            {
                                AlterCoordinate(GO, "Y", "=", Val);
                            }
                        }
                    }
                    if (GO.ChannelID != -1)
                    {
                        if (!GO.PlayingRelativeAudio)
                        {
                            AL.Source(Debug_Data.AudioChannels[GO.ChannelID], ALSource3f.Position, GO.X, GO.Y, GO.Z);
                            AL.Source(Debug_Data.AudioChannels[GO.ChannelID], ALSource3f.Velocity, GO.X, GO.Y, GO.Z);
                        }
                    }
                    if (GO.IsListener)
                    {
                        SetListenerPosition(GO);
                    }
                }
                // Same as action 1 applied to Z: AD2 "7" sets Z to 7.
                if (ActionID == "3")
                {
                    //Adjust Z coordinate =
                    if (Functions.isNumeric(AD2))
                    {
                        AlterCoordinate(GO, "Z", "=", AD2);
                    }
                    else
                    {
                        string Val = Debug_Data.GetVarVal(AD2).ToString();
                        if (Functions.isNumeric(Val))
                        {
                            AlterCoordinate(GO, "Z", "=", Val);
                        }
                        else
                        {
                            Val = Debug_Data.GetLocalVarVal(GO, AD2).ToString();
                            if (Functions.isNumeric(Val))
                            {
                                AlterCoordinate(GO, "Z", "=", Val);
                            }
                        }
                    }
                    if (GO.ChannelID != -1)
                    {
                        if (!GO.PlayingRelativeAudio)
                        {
                            AL.Source(Debug_Data.AudioChannels[GO.ChannelID], ALSource3f.Position, GO.X, GO.Y, GO.Z);
                            AL.Source(Debug_Data.AudioChannels[GO.ChannelID], ALSource3f.Velocity, GO.X, GO.Y, GO.Z);
                        }
                    }
                    if (GO.IsListener)
                    {
                        SetListenerPosition(GO);
                    }
                }
                // Adds to X: X 5 with AD2 "3" becomes 8.
                if (ActionID == "4")
                {
                    //Adjust X coordinate +
                    if (Functions.isNumeric(AD2))
                    {
                        AlterCoordinate(GO, "X", "+", AD2);
                    }
                    else
                    {
                        string Val = Debug_Data.GetVarVal(AD2).ToString();
                        if (Functions.isNumeric(Val))
                        {
                            AlterCoordinate(GO, "X", "+", Val);
                        }
                        else
                        {
                            Val = Debug_Data.GetLocalVarVal(GO, AD2).ToString();
                            if (Functions.isNumeric(Val))
                            {
                                AlterCoordinate(GO, "X", "+", Val);
                            }
                        }
                    }
                    if (GO.ChannelID != -1)
                    {
                        if (!GO.PlayingRelativeAudio)
                        {
                            AL.Source(Debug_Data.AudioChannels[GO.ChannelID], ALSource3f.Position, GO.X, GO.Y, GO.Z);
                            AL.Source(Debug_Data.AudioChannels[GO.ChannelID], ALSource3f.Velocity, GO.X, GO.Y, GO.Z);
                        }
                    }
                    if (GO.IsListener)
                    {
                        SetListenerPosition(GO);
                    }
                }
                // Adds to Y: Y -2 with AD2 naming a variable that holds "5" becomes 3, the global
                // being checked before the local.
                if (ActionID == "5")
                {
                    //Adjust Y coordinate +
                    if (Functions.isNumeric(AD2))
                    {
                        AlterCoordinate(GO, "Y", "+", AD2);
                    }
                    else
                    {
                        string Val = Debug_Data.GetVarVal(AD2).ToString();
                        if (Functions.isNumeric(Val))
                        {
                            AlterCoordinate(GO, "Y", "+", Val);
                        }
                        else
                        {
                            Val = Debug_Data.GetLocalVarVal(GO, AD2).ToString();
                            if (Functions.isNumeric(Val))
                            {
                                AlterCoordinate(GO, "Y", "+", Val);
                            }
                        }
                    }
                    if (GO.ChannelID != -1)
                    {
                        if (!GO.PlayingRelativeAudio)
                        {
                            AL.Source(Debug_Data.AudioChannels[GO.ChannelID], ALSource3f.Position, GO.X, GO.Y, GO.Z);
                            AL.Source(Debug_Data.AudioChannels[GO.ChannelID], ALSource3f.Velocity, GO.X, GO.Y, GO.Z);
                        }
                    }
                    if (GO.IsListener)
                    {
                        SetListenerPosition(GO);
                    }
                }
                // Adds to Z: Z 0 with AD2 "10" becomes 10.
                if (ActionID == "6")
                {
                    //Adjust Z coordinate +
                    if (Functions.isNumeric(AD2))
                    {
                        AlterCoordinate(GO, "Z", "+", AD2);
                    }
                    else
                    {
                        string Val = Debug_Data.GetVarVal(AD2).ToString();
                        if (Functions.isNumeric(Val))
                        {
                            AlterCoordinate(GO, "Z", "+", Val);
                        }
                        else
                        {
                            Val = Debug_Data.GetLocalVarVal(GO, AD2).ToString();
                            if (Functions.isNumeric(Val))
                            {
                                AlterCoordinate(GO, "Z", "+", Val);
                            }
                        }
                    }
                    if (GO.ChannelID != -1)
                    {
                        if (!GO.PlayingRelativeAudio)
                        {
                            AL.Source(Debug_Data.AudioChannels[GO.ChannelID], ALSource3f.Position, GO.X, GO.Y, GO.Z);
                            AL.Source(Debug_Data.AudioChannels[GO.ChannelID], ALSource3f.Velocity, GO.X, GO.Y, GO.Z);
                        }
                    }
                    if (GO.IsListener)
                    {
                        SetListenerPosition(GO);
                    }
                }
                // Subtracts from X: X 5 with AD2 "3" becomes 2.
                if (ActionID == "7")
                {
                    //Adjust X coordinate -
                    if (Functions.isNumeric(AD2))
                    {
                        AlterCoordinate(GO, "X", "-", AD2);
                    }
                    else
                    {
                        string Val = Debug_Data.GetVarVal(AD2).ToString();
                        if (Functions.isNumeric(Val))
                        {
                            AlterCoordinate(GO, "X", "-", Val);
                        }
                        else
                        {
                            Val = Debug_Data.GetLocalVarVal(GO, AD2).ToString();
                            if (Functions.isNumeric(Val))
                            {
                                AlterCoordinate(GO, "X", "-",Val);
                            }
                        }
                    }
                    if (GO.ChannelID != -1)
                    {
                        if (!GO.PlayingRelativeAudio)
                        {
                            AL.Source(Debug_Data.AudioChannels[GO.ChannelID], ALSource3f.Position, GO.X, GO.Y, GO.Z);
                            AL.Source(Debug_Data.AudioChannels[GO.ChannelID], ALSource3f.Velocity, GO.X, GO.Y, GO.Z);
                        }
                    }
                    if (GO.IsListener)
                    {
                        SetListenerPosition(GO);
                    }
                }
                // Subtracts from Y: Y 1 with AD2 "4" becomes -3.
                if (ActionID == "8")
                {
                    //Adjust Y coordinate -
                    if (Functions.isNumeric(AD2))
                    {
                        AlterCoordinate(GO, "Y", "-", AD2);
                    }
                    else
                    {
                        string Val = Debug_Data.GetVarVal(AD2).ToString();
                        if (Functions.isNumeric(Val))
                        {
                            AlterCoordinate(GO, "Y", "-", Val);
                        }
                        else
                        {
                            Val = Debug_Data.GetLocalVarVal(GO, AD2).ToString();
                            if (Functions.isNumeric(Val))
                            {
                                AlterCoordinate(GO, "Y", "-", Val);
                            }
                        }
                    }
                    if (GO.ChannelID != -1)
                    {
                        if (!GO.PlayingRelativeAudio)
                        {
                            AL.Source(Debug_Data.AudioChannels[GO.ChannelID], ALSource3f.Position, GO.X, GO.Y, GO.Z);
                            AL.Source(Debug_Data.AudioChannels[GO.ChannelID], ALSource3f.Velocity, GO.X, GO.Y, GO.Z);
                        }
                    }
                    if (GO.IsListener)
                    {
                        SetListenerPosition(GO);
                    }
                }
                // Subtracts from Z: Z 10 with AD2 "10" becomes 0.
                if (ActionID == "9")
                {
                    //Adjust Z coordinate -
                    if (Functions.isNumeric(AD2))
                    {
                        AlterCoordinate(GO, "Z", "-", AD2);
                    }
                    else
                    {
                        string Val = Debug_Data.GetVarVal(AD2).ToString();
                        if (Functions.isNumeric(Val))
                        {
                            AlterCoordinate(GO, "Z", "-", Val);
                        }
                        else
                        {
                            Val = Debug_Data.GetLocalVarVal(GO, AD2).ToString();
                            if (Functions.isNumeric(Val))
                            {
                                AlterCoordinate(GO, "Z", "-", Val);
                            }
                        }
                    }
                    if (GO.ChannelID != -1)
                    {
                        if (!GO.PlayingRelativeAudio)
                        {
                            AL.Source(Debug_Data.AudioChannels[GO.ChannelID], ALSource3f.Position, GO.X, GO.Y, GO.Z);
                            AL.Source(Debug_Data.AudioChannels[GO.ChannelID], ALSource3f.Velocity, GO.X, GO.Y, GO.Z);
                        }
                    }
                    if (GO.IsListener)
                    {
                        SetListenerPosition(GO);
                    }
                }
                // The object is loaded from AD1, or from the value of the variable AD2 names when
                // one exists. It receives the current Debug_Data.ObjectIDs, which is then
                // incremented, and its Creation actions run on this thread before this action
                // returns.
                if (ActionID == "10")
                {
                    //Create object with behaviour file AD1

                    string ObjectName = AD1;
                    string Value = FindVariableValue(AD2, GO);
                    if (Value!=null)
                    {
                        ObjectName = Value;
                    }
                    string TempInt = "";
                    int TempInt2 = AD1.IndexOf('.');
                    TempInt = AD1.Substring(0, TempInt2);
                    GameObject NewGO = Debug_GlobalFunctions.LoadGameObject(ObjectName, Debug_Data.ObjectIDs);
                    // The new object is added only while no shallow copy of the list is in
                    // progress, checked every 1 ms.
                    while (Debug_Data.ShallowCopying)
                    {
                        System.Threading.Thread.Sleep(1);
                    }
                    Debug_Data.GameObjects.Add(NewGO);
                    Debug_Data.ObjectIDs++;
                    // Creation runs if the new object has not run it yet or has left a Creation
                    // wait pending. HasRunCreation stays false when Creation stopped at a wait on
                    // row 1 or later.
                    if (!NewGO.HasRunCreation || NewGO.ReturnWaitIndex("Creation") > -1)
                    {
                        NewGO.OnCreation();
                        if (NewGO.ReturnWaitIndex("Creation") < 1)
                        {
                            NewGO.HasRunCreation = true;
                        }
                    }
                }
                // Destruction actions run first, on GO, which may be another object chosen by
                // column 6; GO is removed from the list only afterwards.
                if (ActionID == "11")
                {
                    //Destroy object
                    GO.OnDestruction();
                    Debug_Data.GameObjects.Remove(GO);
                }
                // Speech text: AD1 is looked up as a global, then as a local of GO, a result of
                // "Null" meaning not found; if both fail, AD1 itself is the text. AD2 is the slot
                // number passed to SetTTS.
                if (ActionID == "12")
                {
                    //Set TTS speech to AD1 and var AD2
                    string TTSSpeech;
                    string TTSID = Debug_Data.GetVarVal(AD1);
                    if (TTSID == "Null")
                    {
                        TTSID = Debug_Data.GetLocalVarVal(GO, AD1);
                    }
                    if (TTSID != "Null")
                    {
                        TTSSpeech = TTSID;
                    }
                    else
                    {
                        TTSSpeech = AD1;
                    }
                    SetTTS(AD2, TTSSpeech);
                }
                // Starts speaking slot AD2, or the slot held in the variable AD2 names; the speech
                // runs on a separate thread (see RunTTS).
                if (ActionID == "13")
                {
                    //Execute TTS speech
                    string TTSVal = FindVariableValue(AD2, GO);
                    if (TTSVal!=null)
                    {
                        RunTTS(TTSVal);
                    }
                    else
                    {
                        RunTTS(AD2);
                    }
                }
                // Saving and loading are left entirely to Debug_Data.
                if (ActionID == "14")
                {
                    //Save Game
                    Debug_Data.SaveGame();
                }
                if (ActionID == "15")
                {
                    //Load Game
                    Debug_Data.LoadGame();
                }
                // Actions 16 to 20 change a local of GO and 21 to 25 a global. AD1 names the
                // variable, and AD2 is the operand: a literal, a variable name, or x, y or z for
                // one of GO's coordinates.
                if (ActionID == "16")
                {
                    //Set value of local var AD1 to AD2 - =
                    LocalVarAdj(GO, AD1, AD2, "=");
                }
                if (ActionID == "17")
                {
                    //Adjust value of local var AD1 by AD2 - +
                    LocalVarAdj(GO, AD1, AD2, "+");
                }
                if (ActionID == "18")
                {
                    //Adjust value of local var AD1 by AD2 - -
                    LocalVarAdj(GO, AD1, AD2, "-");
                }
                if (ActionID == "19")
                {
                    //Adjust value of local var AD1 by AD2 - *
                    LocalVarAdj(GO, AD1, AD2, "*");
                }
                if (ActionID == "20")
                {
                    //Adjust value of local var AD1 by AD2 - /
                    LocalVarAdj(GO, AD1, AD2, "/");
                }
                if (ActionID == "21")
                {
                    //Set value of global var AD1 to AD2 - =
                    GlobalVarAdj(GO, AD1, AD2, "=");
                }
                if (ActionID == "22")
                {
                    //Set value of global var AD1 by AD2 - +
                    GlobalVarAdj(GO, AD1, AD2, "+");
                }
                if (ActionID == "23")
                {
                    //Adjust value of global var AD1 by AD2 - -
                    GlobalVarAdj(GO, AD1, AD2, "-");
                }
                if (ActionID == "24")
                {
                    //Adjust value of global var AD1 by AD2 - *
                    GlobalVarAdj(GO, AD1, AD2, "*");
                }
                if (ActionID == "25")
                {
                    //Adjust value of global var AD1 by AD2 - /
                    GlobalVarAdj(GO, AD1, AD2, "/");
                }
                // Actions 26 to 35 draw a random integer between the bounds AD2 and Var1 (column
                // 3), both included, and apply it with the operator to local (26 to 30) or global
                // (31 to 35) AD1.
                if (ActionID == "26")
                {
                    //Set value of local var AD1 to random int between AD2 and Var1 - =
                    RandLocalVarAdj(GO, AD1, AD2, Var1, "=");
                }
                if (ActionID == "27")
                {
                    //Set value of local var AD1 by random int between AD2 and Var1 - +
                    RandLocalVarAdj(GO, AD1, AD2, Var1, "+");
                }
                if (ActionID == "28")
                {
                    //Set value of local var AD1 by random int between AD2 and Var1 - -
                    RandLocalVarAdj(GO, AD1, AD2, Var1, "-");
                }
                if (ActionID == "29")
                {
                    //Set value of local var AD1 by random int between AD2 and Var1 - *
                    RandLocalVarAdj(GO, AD1, AD2, Var1, "*");
                }
                if (ActionID == "30")
                {
                    //Set value of local var AD1 by random int between AD2 and Var1 - /
                    RandLocalVarAdj(GO, AD1, AD2, Var1, "/");
                }
                if (ActionID == "31")
                {
                    //Set value of global var AD1 to random int between AD2 and Var1 - =
                    RandGlobalVarAdj(GO, AD1, AD2, Var1, "=");
                }
                if (ActionID == "32")
                {
                    //Set value of global var AD1 by random int between AD2 and Var1 - +
                    RandGlobalVarAdj(GO, AD1, AD2, Var1, "+");
                }
                if (ActionID == "33")
                {
                    //Set value of global var AD1 by random int between AD2 and Var1 - -
                    RandGlobalVarAdj(GO, AD1, AD2, Var1, "-");
                }
                if (ActionID == "34")
                {
                    //Set value of global var AD1 by random int between AD2 and Var1 - *
                    RandGlobalVarAdj(GO, AD1, AD2, Var1, "*");
                }
                if (ActionID == "35")
                {
                    //Set value of global var AD1 by random int between AD2 and Var1 - /
                    RandGlobalVarAdj(GO, AD1, AD2, Var1, "/");
                }
                // Stops and frees GO's channel. KillEndPlayThread keeps PlayEnded from raising
                // AudioFinished for this stop. ChannelID is reset even when no channel was held.
                if (ActionID == "37")
                {
                    //Stop audio
                    if (GO.ChannelID != -1)
                    {
                        GO.AudioRunning = false;
                        AL.SourceStop(Debug_Data.AudioChannels[GO.ChannelID]);
                        Debug_GlobalFunctions.SetAudioChannelState(GO.ChannelID, false);
                        GO.KillEndPlayThread = true;
                    }
                    GO.ChannelID = -1;
                }
                // AD1 and AD2 may each name a variable whose value is used instead. The file path
                // is Data.GameDirectory + "/Audio/" + AD2's value, which is also passed as the
                // third argument, and AD1's value goes first.
                if (ActionID == "38")
                {
                    //Load and Decode audio file AD1 with Name AD2
                    string Val = FindVariableValue(AD2, GO);
                    string Val2 = FindVariableValue(AD1, GO);
                    string AD1Val = AD1;
                    string AD2Val = AD2;
                    if (Val!=null)
                    {
                        AD2Val = Val;
                    }
                    if (Val2 != null)
                    {
                        AD1Val = Val2;
                    }
                    Debug_Data.LoadAudioFile(AD1Val, Data.GameDirectory + "/Audio/" + AD2Val, AD2Val);
                    Thread.Sleep(100);
                }
                // AD1, or the value of the variable it names, is the name handed to
                // Debug_Data.UnloadAudioFile.
                if (ActionID == "39")
                {
                    //Unload sound with Name file AD1
                    string Val = FindVariableValue(AD1, GO);
                    string AD1Val = AD1;
                    if (Val != null)
                    {
                        AD1Val = Val;
                    }
                    Debug_Data.UnloadAudioFile(AD1Val);
                }
                if (ActionID == "40")
                {
                    //Clear all audio
                    Debug_Data.UnloadAllAudio();
                }
                if (ActionID == "41")
                {
                    //Clear GOs
                    Debug_Data.ClearAllObjects(GO);
                }
                // Only sets the wait time; PerformAllEventActions sees the 42 in column 0 and ends
                // the pass. AD2 is in seconds, or names a variable holding them, and is parsed
                // with the invariant culture, so "0.5" waits half a second and a non-number throws
                // FormatException.
                if (ActionID == "42")
                {
                    //Encounter wait period AD2
                    string Val = FindVariableValue(AD2, GO);
                    string AD2Val = AD2;
                    if (Val!=null)
                    {
                        AD2Val = Val;
                    }
                    SetEventWaitTime(EventName, Double.Parse(AD2Val, CultureInfo.InvariantCulture));
                }
                // Pausing sets the channel state to false, as stop does, but keeps ChannelID, so
                // action 46 can resume the same source. PlayEnded treats a paused source as still
                // running.
                if (ActionID == "45")
                {
                    //Pause audio
                    if (GO.ChannelID != -1)
                    {
                        AL.SourcePause(Debug_Data.AudioChannels[GO.ChannelID]);
                        Debug_GlobalFunctions.SetAudioChannelState(GO.ChannelID, false);
                        GO.AudioRunning = false;
                    }
                }
                // Resumes with SourcePlay and sets the channel state back to true.
                if (ActionID == "46")
                {
                    //Resume audio
                    if (GO.ChannelID != -1)
                    {
                        AL.SourcePlay(Debug_Data.AudioChannels[GO.ChannelID]);
                        GO.AudioRunning = true;
                        Debug_GlobalFunctions.SetAudioChannelState(GO.ChannelID, true);
                    }
                }
                // The word rate is an integer (Int32.Parse in the current culture) and applies to
                // slots filled afterwards by SetTTS. RunTTS turns 220 into Rate 0.
                if (ActionID == "47")
                {
                    //Set TTS word rate
                    string Val = FindVariableValue(AD2, GO);
                    string AD2Val = AD2;
                    if (Val!=null)
                    {
                        AD2Val = Val;
                    }
                    Debug_Data.TTSWordRate = Int32.Parse(AD2Val);
                }
                // The TTS volume is also taken when SetTTS fills a slot; RunTTS halves it, so 100
                // becomes Volume 50.
                if (ActionID == "48")
                {
                    //Set TTS Volume
                    string Val = FindVariableValue(AD2, GO);
                    string AD2Val = AD2;
                    if (Val != null)
                    {
                        AD2Val = Val;
                    }
                    Debug_Data.TTSVolume = Int32.Parse(AD2Val);
                }
                // Raises gain by AD2, or by a variable's value, capped at 1: gain 0.8 plus "0.5"
                // gives 1.3, which is stored as 1. A variable's value is parsed twice, the second
                // time in the current culture, and the second result is the one used.
                if (ActionID == "49")
                {
                    //Adjust volume +
                    if (GO.ChannelID != -1)
                    {
                        string Val = FindVariableValue(AD2, GO);
                        float ValF = float.Parse(Val ?? AD2, CultureInfo.InvariantCulture);
                        if (Val!=null)
                        {
                            ValF = float.Parse(Val);
                        }
                        float CurrentGain;
                        AL.GetSource(Debug_Data.AudioChannels[GO.ChannelID], ALSourcef.Gain, out CurrentGain);
                        CurrentGain += ValF;
                        if (CurrentGain > 1)
                        {
                            AL.Source(Debug_Data.AudioChannels[GO.ChannelID], ALSourcef.Gain, 1);
                            AL.GetSource(Debug_Data.AudioChannels[GO.ChannelID], ALSourcef.Gain, out GO.LastVolume);
                        }
                        else
                        {
                            AL.Source(Debug_Data.AudioChannels[GO.ChannelID], ALSourcef.Gain, CurrentGain);
                            AL.GetSource(Debug_Data.AudioChannels[GO.ChannelID], ALSourcef.Gain, out GO.LastVolume);
                        }
                    }
                }
                // Lowers gain by AD2 with a floor of 0.01 rather than 0: gain 0.3 minus "0.5"
                // gives -0.2, which is stored as 0.01.
                if (ActionID == "50")
                {
                    //Adjust volume -
                    if (GO.ChannelID != -1)
                    {
                        string Val = FindVariableValue(AD2, GO);
                        float ValF = float.Parse(Val ?? AD2, CultureInfo.InvariantCulture);
                        if (Val!=null)
                        {
                            ValF = float.Parse(Val);
                        }
                        float CurrentGain;
                        AL.GetSource(Debug_Data.AudioChannels[GO.ChannelID], ALSourcef.Gain, out CurrentGain);
                        CurrentGain -= ValF;
                        if (CurrentGain < 0.01)
                        {
                            AL.Source(Debug_Data.AudioChannels[GO.ChannelID], ALSourcef.Gain, 0.01f);
                            AL.GetSource(Debug_Data.AudioChannels[GO.ChannelID], ALSourcef.Gain, out GO.LastVolume);
                        }
                        else
                        {
                            AL.Source(Debug_Data.AudioChannels[GO.ChannelID], ALSourcef.Gain, CurrentGain);
                            AL.GetSource(Debug_Data.AudioChannels[GO.ChannelID], ALSourcef.Gain, out GO.LastVolume);
                        }
                    }
                }
                // Sets gain directly with no clamping, then reads it back into LastVolume.
                if (ActionID == "51")
                {
                    //Set volume =
                    if (GO.ChannelID != -1)
                    {
                        string Val = FindVariableValue(AD2, GO);
                        string AD2Val = AD2;
                        if (Val != null)
                        {
                            AD2Val = Val;
                        }
                        AL.Source(Debug_Data.AudioChannels[GO.ChannelID], ALSourcef.Gain, float.Parse(AD2Val, CultureInfo.InvariantCulture));
                        AL.GetSource(Debug_Data.AudioChannels[GO.ChannelID], ALSourcef.Gain, out GO.LastVolume);
                    }
                }
                // Pitch changes build on LastPitch rather than querying the source: LastPitch 1
                // plus "0.25" sets 1.25, and the value read back becomes the new LastPitch.
                if (ActionID == "54")
                {
                    //Adjust pitch +
                    if (GO.ChannelID != -1)
                    {
                        string Val = FindVariableValue(AD2, GO);
                        string AD2Val = AD2;
                        if (Val != null)
                        {
                            AD2Val = Val;
                        }
                        AL.Source(Debug_Data.AudioChannels[GO.ChannelID], ALSourcef.Pitch, GO.LastPitch + float.Parse(AD2Val, CultureInfo.InvariantCulture));
                        AL.GetSource(Debug_Data.AudioChannels[GO.ChannelID], ALSourcef.Pitch, out GO.LastPitch);
                    }
                }
                // Subtracts from LastPitch: 1.25 minus "0.5" sets 0.75.
                if (ActionID == "55")
                {
                    //Adjust pitch -
                    if (GO.ChannelID != -1)
                    {
                        string Val = FindVariableValue(AD2, GO);
                        string AD2Val = AD2;
                        if (Val != null)
                        {
                            AD2Val = Val;
                        }
                        AL.Source(Debug_Data.AudioChannels[GO.ChannelID], ALSourcef.Pitch, GO.LastPitch - float.Parse(AD2Val, CultureInfo.InvariantCulture));
                        AL.GetSource(Debug_Data.AudioChannels[GO.ChannelID], ALSourcef.Pitch, out GO.LastPitch);
                    }
                }
                // Sets pitch outright; LastPitch follows through the read-back.
                if (ActionID == "56")
                {
                    //Set pitch =
                    if (GO.ChannelID != -1)
                    {
                        string Val = FindVariableValue(AD2, GO);
                        string AD2Val = AD2;
                        if (Val != null)
                        {
                            AD2Val = Val;
                        }
                        AL.Source(Debug_Data.AudioChannels[GO.ChannelID], ALSourcef.Pitch, float.Parse(AD2Val, CultureInfo.InvariantCulture));
                        AL.GetSource(Debug_Data.AudioChannels[GO.ChannelID], ALSourcef.Pitch, out GO.LastPitch);
                    }
                }
                // Stored in Debug_Data and applied by action 57 when a sound starts; sources
                // already playing keep their old rolloff.
                if (ActionID == "58")
                {
                    //Set Falloff Factor to AD2
                    string Val = FindVariableValue(AD2, GO);
                    string AD2Val = AD2;
                    if (Val != null)
                    {
                        AD2Val = Val;
                    }
                    Debug_Data.GlobalRolloffFactor = float.Parse(AD2Val, CultureInfo.InvariantCulture);
                }
                // Like action 58, but for the reference distance.
                if (ActionID == "59")
                {
                    //Set Ref Distance to AD2
                    string Val = FindVariableValue(AD2, GO);
                    string AD2Val = AD2;
                    if (Val != null)
                    {
                        AD2Val = Val;
                    }
                    Debug_Data.GlobalRefDistance = float.Parse(AD2Val, CultureInfo.InvariantCulture);
                }
                // Every object's IsListener is cleared first; then the OpenAL listener is placed
                // at GO's coordinates.
                if (ActionID == "60")
                {
                    //Make GO the current listener.
                    foreach (GameObject LGO in Debug_Data.GameObjects)
                    {
                        LGO.IsListener = false;
                    }
                    GO.IsListener = true;
                    SetListenerPosition(GO);
                }
                // Only sets the slot's stop flag. A RunTTS thread speaking that slot sees the flag
                // in its polling loop and cancels. The slot number must parse as an integer.
                if (ActionID == "61")
                {
                    //Stop TTS Speech with num AD2
                    string Val = FindVariableValue(AD2, GO);
                    string AD2Val = AD2;
                    if (Val != null)
                    {
                        AD2Val = Val;
                    }
                    Debug_Data.TTS_Stop[Int32.Parse(AD2Val)] = true;
                }
                // Unlike 58 and 59, the max distance is also pushed to every channel at once, so
                // sounds already playing change too.
                if (ActionID == "62")
                {
                    //Set MaxDistance to AD2
                    string Val = FindVariableValue(AD2, GO);
                    string AD2Val = AD2;
                    if (Val != null)
                    {
                        AD2Val = Val;
                    }
                    Debug_Data.GlobalRefMaxDistance = float.Parse(AD2Val, CultureInfo.InvariantCulture);
                    for (int i = 0; i < Debug_Data.Channels.Length; i++)
                    {
                        AL.Source(Debug_Data.AudioChannels[i], ALSourcef.MaxDistance, Debug_Data.GlobalRefMaxDistance);
                    }
                }
                // Listener orientation: the stored direction becomes the "at" vector, with +Y as
                // "up". Each of AD1, AD2 and Var1 may name a variable holding the number.
                if (ActionID == "63")
                {
                    //Set direction XYZ = 
                    string VarXVal = FindVariableValue(AD1, GO);
                    string VarYVal = FindVariableValue(AD2, GO);
                    string VarZVal = FindVariableValue(Var1, GO);
                    string XSetting = AD1;
                    string YSetting = AD2;
                    string ZSetting = Var1;
                    if (VarXVal!=null)
                    {
                        XSetting = VarXVal;
                    }
                    if (VarYVal != null)
                    {
                        YSetting = VarYVal;
                    }
                    if (VarZVal != null)
                    {
                        ZSetting = VarZVal;
                    }
                    Vector3 Up = Vector3.UnitY;
                    Debug_Data.DirectionX = float.Parse(XSetting, CultureInfo.InvariantCulture);
                    Debug_Data.DirectionY = float.Parse(YSetting, CultureInfo.InvariantCulture);
                    Debug_Data.DirectionZ = float.Parse(ZSetting, CultureInfo.InvariantCulture);
                    Vector3 At = new Vector3(Debug_Data.DirectionX, Debug_Data.DirectionY, Debug_Data.DirectionZ);
                    AL.Listener(ALListenerfv.Orientation, ref At, ref Up);
                }
                // Adds to the stored direction: starting at (0, 0, -1), AD1 1, AD2 0, Var1 0 gives
                // (1, 0, -1).
                if (ActionID == "64")
                {
                    //Set direction XYZ +
                    string VarXVal = FindVariableValue(AD1, GO);
                    string VarYVal = FindVariableValue(AD2, GO);
                    string VarZVal = FindVariableValue(Var1, GO);
                    string XSetting = AD1;
                    string YSetting = AD2;
                    string ZSetting = Var1;
                    if (VarXVal != null)
                    {
                        XSetting = VarXVal;
                    }
                    if (VarYVal != null)
                    {
                        YSetting = VarYVal;
                    }
                    if (VarZVal != null)
                    {
                        ZSetting = VarZVal;
                    }
                    Vector3 Up = Vector3.UnitY;
                    Debug_Data.DirectionX += float.Parse(XSetting, CultureInfo.InvariantCulture);
                    Debug_Data.DirectionY += float.Parse(YSetting, CultureInfo.InvariantCulture);
                    Debug_Data.DirectionZ += float.Parse(ZSetting, CultureInfo.InvariantCulture);
                    Vector3 At = new Vector3(Debug_Data.DirectionX, Debug_Data.DirectionY, Debug_Data.DirectionZ);
                    AL.Listener(ALListenerfv.Orientation, ref At, ref Up);
                }
                // Subtracts from the stored direction: (1, 0, -1) minus 1, 0, 0 gives (0, 0, -1).
                if (ActionID == "65")
                {
                    //Set direction XYZ -
                    string VarXVal = FindVariableValue(AD1, GO);
                    string VarYVal = FindVariableValue(AD2, GO);
                    string VarZVal = FindVariableValue(Var1, GO);
                    string XSetting = AD1;
                    string YSetting = AD2;
                    string ZSetting = Var1;
                    if (VarXVal != null)
                    {
                        XSetting = VarXVal;
                    }
                    if (VarYVal != null)
                    {
                        YSetting = VarYVal;
                    }
                    if (VarZVal != null)
                    {
                        ZSetting = VarZVal;
                    }
                    Vector3 Up = Vector3.UnitY;
                    Debug_Data.DirectionX -= float.Parse(XSetting, CultureInfo.InvariantCulture);
                    Debug_Data.DirectionY -= float.Parse(YSetting, CultureInfo.InvariantCulture);
                    Debug_Data.DirectionZ -= float.Parse(ZSetting, CultureInfo.InvariantCulture);
                    Vector3 At = new Vector3(Debug_Data.DirectionX, Debug_Data.DirectionY, Debug_Data.DirectionZ);
                    AL.Listener(ALListenerfv.Orientation, ref At, ref Up);
                }
            }
            
            /// <summary>
            /// Places the OpenAL listener at GO's coordinates; velocity is given the same three
            /// numbers, as it is for positional sources.
            /// </summary>
            public void SetListenerPosition(GameObject GO)
            {
                AL.Listener(ALListener3f.Position, GO.X, GO.Y, GO.Z);
                AL.Listener(ALListener3f.Velocity, GO.X, GO.Y, GO.Z);
            }

            //TTS settings
            public void SetTTS (string Par1, string ToSpeak)
            {
                // Stores the text, the current TTS volume and the word rate in slot Par1 of the
                // three arrays RunTTS reads; Par1 must be an integer string.
                Debug_Data.TTS[Int32.Parse(Par1)] = ToSpeak;
                Debug_Data.TTS_Vol[Int32.Parse(Par1)] = Debug_Data.TTSVolume;
                Debug_Data.TTS_WW[Int32.Parse(Par1)] = Debug_Data.TTSWordRate;
                // For slots "1" to "19" the same values are also copied into the numbered
                // Debug_Data fields; other slot numbers reach only the arrays.
                if (Par1 == "1")
                {
                    Debug_Data.TTS1 = ToSpeak;
                    Debug_Data.TTS1_Vol = Debug_Data.TTSVolume;
                    Debug_Data.TTS1_WW = Debug_Data.TTSWordRate;
                }
                if (Par1 == "2")
                {
                    Debug_Data.TTS2 = ToSpeak;
                    Debug_Data.TTS2_Vol = Debug_Data.TTSVolume;
                    Debug_Data.TTS2_WW = Debug_Data.TTSWordRate;
                }
                if (Par1 == "3")
                {
                    Debug_Data.TTS3 = ToSpeak;
                    Debug_Data.TTS3_Vol = Debug_Data.TTSVolume;
                    Debug_Data.TTS3_WW = Debug_Data.TTSWordRate;
                }
                if (Par1 == "4")
                {
                    Debug_Data.TTS4 = ToSpeak;
                    Debug_Data.TTS4_Vol = Debug_Data.TTSVolume;
                    Debug_Data.TTS4_WW = Debug_Data.TTSWordRate;
                }
                if (Par1 == "5")
                {
                    Debug_Data.TTS5 = ToSpeak;
                    Debug_Data.TTS5_Vol = Debug_Data.TTSVolume;
                    Debug_Data.TTS5_WW = Debug_Data.TTSWordRate;
                }
                if (Par1 == "6")
                {
                    Debug_Data.TTS6 = ToSpeak;
                    Debug_Data.TTS6_Vol = Debug_Data.TTSVolume;
                    Debug_Data.TTS6_WW = Debug_Data.TTSWordRate;
                }
                if (Par1 == "7")
                {
                    Debug_Data.TTS7 = ToSpeak;
                    Debug_Data.TTS7_Vol = Debug_Data.TTSVolume;
                    Debug_Data.TTS7_WW = Debug_Data.TTSWordRate;
                }
                if (Par1 == "8")
                {
                    Debug_Data.TTS8 = ToSpeak;
                    Debug_Data.TTS8_Vol = Debug_Data.TTSVolume;
                    Debug_Data.TTS8_WW = Debug_Data.TTSWordRate;
                }
                if (Par1 == "9")
                {
                    Debug_Data.TTS9 = ToSpeak;
                    Debug_Data.TTS9_Vol = Debug_Data.TTSVolume;
                    Debug_Data.TTS9_WW = Debug_Data.TTSWordRate;
                }
                if (Par1 == "10")
                {
                    Debug_Data.TTS10 = ToSpeak;
                    Debug_Data.TTS10_Vol = Debug_Data.TTSVolume;
                    Debug_Data.TTS10_WW = Debug_Data.TTSWordRate;
                }
                if (Par1 == "11")
                {
                    Debug_Data.TTS11 = ToSpeak;
                    Debug_Data.TTS11_Vol = Debug_Data.TTSVolume;
                    Debug_Data.TTS11_WW = Debug_Data.TTSWordRate;
                }
                if (Par1 == "12")
                {
                    Debug_Data.TTS12 = ToSpeak;
                    Debug_Data.TTS12_Vol = Debug_Data.TTSVolume;
                    Debug_Data.TTS12_WW = Debug_Data.TTSWordRate;
                }
                if (Par1 == "13")
                {
                    Debug_Data.TTS13 = ToSpeak;
                    Debug_Data.TTS13_Vol = Debug_Data.TTSVolume;
                    Debug_Data.TTS13_WW = Debug_Data.TTSWordRate;
                }
                if (Par1 == "14")
                {
                    Debug_Data.TTS14 = ToSpeak;
                    Debug_Data.TTS14_Vol = Debug_Data.TTSVolume;
                    Debug_Data.TTS14_WW = Debug_Data.TTSWordRate;
                }
                if (Par1 == "15")
                {
                    Debug_Data.TTS15 = ToSpeak;
                    Debug_Data.TTS15_Vol = Debug_Data.TTSVolume;
                    Debug_Data.TTS15_WW = Debug_Data.TTSWordRate;
                }
                if (Par1 == "16")
                {
                    Debug_Data.TTS16 = ToSpeak;
                    Debug_Data.TTS16_Vol = Debug_Data.TTSVolume;
                    Debug_Data.TTS16_WW = Debug_Data.TTSWordRate;
                }
                if (Par1 == "17")
                {
                    Debug_Data.TTS17 = ToSpeak;
                    Debug_Data.TTS17_Vol = Debug_Data.TTSVolume;
                    Debug_Data.TTS17_WW = Debug_Data.TTSWordRate;
                }
                if (Par1 == "18")
                {
                    Debug_Data.TTS18 = ToSpeak;
                    Debug_Data.TTS18_Vol = Debug_Data.TTSVolume;
                    Debug_Data.TTS18_WW = Debug_Data.TTSWordRate;
                }
                if (Par1 == "19")
                {
                    Debug_Data.TTS19 = ToSpeak;
                    Debug_Data.TTS19_Vol = Debug_Data.TTSVolume;
                    Debug_Data.TTS19_WW = Debug_Data.TTSWordRate;
                }
            }

            /// <summary>
            /// Starts a new thread for the slot and returns at once. The slot's text, volume and
            /// rate are read on that thread when it starts, not at this call.
            /// </summary>
            public void RunTTS(string Par1)
            {
                Thread TTSThread = new Thread(() => RunTTS(Debug_Data.TTS[Int32.Parse(Par1)], Debug_Data.TTS_Vol[Int32.Parse(Par1)], Debug_Data.TTS_WW[Int32.Parse(Par1)], Int32.Parse(Par1)));
                TTSThread.Start();
            }

            /// <summary>
            /// Applies Operator to every global named exactly ActionData. The operand Par1 is, in
            /// this order: one of GO's coordinates for x, y or z; otherwise a local of GO and then
            /// a global whose name matches after trimming [, ] and '; otherwise the literal text.
            /// The target's current value decides the arithmetic: numeric gives float maths,
            /// anything else the text branches.
            /// </summary>
            public void GlobalVarAdj(GameObject GO, string ActionData, string Par1, string Operator)
            {
                bool GlobalSection = true;
                string GoalVarType = "";
                for (int i = 0; i < Debug_Data.GlobalVariables.Count; i++)
                {
                    if (Debug_Data.GlobalVariables[i][0] == ActionData)
                    {
                        // GoalVarType holds the target's current value, and Functions.isNumeric on
                        // it chooses between float arithmetic and the text branches.
                        GoalVarType = Debug_Data.GlobalVariables[i][1];
                        if (!(Par1 == "x" || Par1 == "X" || Par1 == "y" || Par1 == "Y" || Par1 == "z" || Par1 == "Z"))
                        {
                            // Local operand first. A match applies the operation and clears
                            // GlobalSection, which turns off the literal fallback below.
                            for (int j = 0; j < GO.LocalVariables.Count; j++)
                            {
                                if (GO.LocalVariables[j][0].Trim(new char[] { '[', ']', '\'' }) == Par1)
                                {
                                    if (Operator == "=")
                                    {
                                        Debug_Data.GlobalVariables[i][1] = GO.LocalVariables[j][1];
                                    }
                                    if (Operator == "+")
                                    {
                                        if (Functions.isNumeric(GoalVarType))
                                        {
                                            // The float result is formatted in the current culture
                                            // and not rounded, unlike the literal-number branch
                                            // further down.
                                            Debug_Data.GlobalVariables[i][1] = (float.Parse(Debug_Data.GlobalVariables[i][1]) + float.Parse(GO.LocalVariables[j][1])).ToString();
                                        }
                                        else
                                        {
                                            if (Functions.isInteger(GoalVarType))
                                            {
                                                Debug_Data.GlobalVariables[i][1] = (Int32.Parse(Debug_Data.GlobalVariables[i][1]) + Int32.Parse(GO.LocalVariables[j][1])).ToString();
                                            }
                                            else
                                            {
                                                // A text target with "+" appends the operand: "ab"
                                                // plus "cd" gives "abcd".
                                                Debug_Data.GlobalVariables[i][1] = Debug_Data.GlobalVariables[i][1] + GO.LocalVariables[j][1];
                                            }
                                        }
                                    }
                                    if (Operator == "-")
                                    {
                                        if (Functions.isNumeric(GoalVarType))
                                        {
                                            Debug_Data.GlobalVariables[i][1] = (float.Parse(Debug_Data.GlobalVariables[i][1]) - float.Parse(GO.LocalVariables[j][1])).ToString();
                                        }
                                        else
                                        {
                                            // For a text target, "-" and "/" go straight to
                                            // Int32.Parse, which throws FormatException unless
                                            // both values are integers.
                                            Debug_Data.GlobalVariables[i][1] = (Int32.Parse(Debug_Data.GlobalVariables[i][1]) - Int32.Parse(GO.LocalVariables[j][1])).ToString();
                                        }
                                    }
                                    if (Operator == "*")
                                    {
                                        if (Functions.isNumeric(GoalVarType))
                                        {
                                            Debug_Data.GlobalVariables[i][1] = (float.Parse(Debug_Data.GlobalVariables[i][1]) * float.Parse(GO.LocalVariables[j][1])).ToString();
                                        }
                                        else
                                        {
                                            if (Functions.isInteger(GoalVarType))
                                            {
                                                Debug_Data.GlobalVariables[i][1] = (Int32.Parse(Debug_Data.GlobalVariables[i][1]) * Int32.Parse(GO.LocalVariables[j][1])).ToString();
                                            }
                                            else
                                            {
                                                // A text target with "*" is repeated operand times:
                                                // "ab" with 3 gives "ababab"; a negative count
                                                // throws ArgumentOutOfRangeException.
                                                Debug_Data.GlobalVariables[i][1] = String.Concat(Enumerable.Repeat(Debug_Data.GlobalVariables[i][1], Int32.Parse(GO.LocalVariables[j][1])));
                                            }
                                        }
                                    }
                                    if (Operator == "/")
                                    {
                                        if (Functions.isNumeric(GoalVarType))
                                        {
                                            Debug_Data.GlobalVariables[i][1] = (float.Parse(Debug_Data.GlobalVariables[i][1]) / float.Parse(GO.LocalVariables[j][1])).ToString();
                                        }
                                        else
                                        {
                                            Debug_Data.GlobalVariables[i][1] = (Int32.Parse(Debug_Data.GlobalVariables[i][1]) / Int32.Parse(GO.LocalVariables[j][1])).ToString();
                                        }
                                    }
                                    GlobalSection = false;
                                    break;
                                }
                            }
                            // The global scan runs whether or not the local scan matched.
                            for (int j = 0; j < Debug_Data.GlobalVariables.Count; j++)
                            {
                                if (Debug_Data.GlobalVariables[j][0].Trim(new char[] { '[', ']', '\'' }) == Par1)
                                {
                                    if (Operator == "=")
                                    {
                                        Debug_Data.GlobalVariables[i][1] = Debug_Data.GlobalVariables[j][1];
                                    }
                                    if (Operator == "+")
                                    {
                                        if (Functions.isNumeric(GoalVarType))
                                        {
                                            Debug_Data.GlobalVariables[i][1] = (float.Parse(Debug_Data.GlobalVariables[i][1]) + float.Parse(Debug_Data.GlobalVariables[j][1])).ToString();
                                        }
                                        else
                                        {
                                            if (Functions.isInteger(GoalVarType))
                                            {
                                                Debug_Data.GlobalVariables[i][1] = (Int32.Parse(Debug_Data.GlobalVariables[i][1]) + Int32.Parse(Debug_Data.GlobalVariables[j][1])).ToString();
                                            }
                                            else
                                            {
                                                Debug_Data.GlobalVariables[i][1] = Debug_Data.GlobalVariables[i][1] + Debug_Data.GlobalVariables[j][1];
                                            }
                                        }
                                    }
                                    if (Operator == "-")
                                    {
                                        if (Functions.isNumeric(GoalVarType))
                                        {
                                            Debug_Data.GlobalVariables[i][1] = (float.Parse(Debug_Data.GlobalVariables[i][1]) - float.Parse(Debug_Data.GlobalVariables[j][1])).ToString();
                                        }
                                        else
                                        {
                                            Debug_Data.GlobalVariables[i][1] = (Int32.Parse(Debug_Data.GlobalVariables[i][1]) - Int32.Parse(Debug_Data.GlobalVariables[j][1])).ToString();
                                        }
                                    }
                                    if (Operator == "*")
                                    {
                                        if (Functions.isNumeric(GoalVarType))
                                        {
                                            Debug_Data.GlobalVariables[i][1] = (float.Parse(Debug_Data.GlobalVariables[i][1]) * float.Parse(Debug_Data.GlobalVariables[j][1])).ToString();
                                        }
                                        else
                                        {
                                            if (Functions.isInteger(GoalVarType))
                                            {
                                                Debug_Data.GlobalVariables[i][1] = (Int32.Parse(Debug_Data.GlobalVariables[i][1]) * Int32.Parse(Debug_Data.GlobalVariables[j][1])).ToString();
                                            }
                                            else
                                            {
                                                Debug_Data.GlobalVariables[i][1] = String.Concat(Enumerable.Repeat(Debug_Data.GlobalVariables[i][1], Int32.Parse(Debug_Data.GlobalVariables[j][1])));
                                            }
                                        }
                                    }
                                    if (Operator == "/")
                                    {
                                        if (Functions.isNumeric(GoalVarType))
                                        {
                                            Debug_Data.GlobalVariables[i][1] = (float.Parse(Debug_Data.GlobalVariables[i][1]) / float.Parse(Debug_Data.GlobalVariables[j][1])).ToString();
                                        }
                                        else
                                        {
                                            Debug_Data.GlobalVariables[i][1] = (Int32.Parse(Debug_Data.GlobalVariables[i][1]) / Int32.Parse(Debug_Data.GlobalVariables[j][1])).ToString();
                                        }
                                    }
                                    GlobalSection = false;
                                    break;
                                }
                            }
                            // Literal text operand: only "=" (replace) and "+" (append) change
                            // anything.
                            if (GlobalSection == true)
                            {
                                if (!Functions.isNumeric(Par1))
                                {
                                    if (Operator == "=")
                                    {
                                        Debug_Data.GlobalVariables[i][1] = Par1;
                                    }
                                    if (Operator == "+")
                                    {
                                        Debug_Data.GlobalVariables[i][1] = Debug_Data.GlobalVariables[i][1] + Par1;
                                    }
                                }
                            }
                            // Literal number operand: Math.Round works on the float result widened
                            // to double and keeps 5 decimals, so "0.1" plus "0.2" is written as
                            // "0.3".
                            if (GlobalSection == true)
                            {
                                if (Functions.isNumeric(Par1))
                                {
                                    if (Operator == "=")
                                    {
                                        Debug_Data.GlobalVariables[i][1] = Par1;
                                    }
                                    if (Operator == "+")
                                    {
                                        Debug_Data.GlobalVariables[i][1] = Math.Round((float.Parse(Debug_Data.GlobalVariables[i][1]) + float.Parse(Par1)), 5).ToString();
                                    }
                                    if (Operator == "-")
                                    {
                                        Debug_Data.GlobalVariables[i][1] = Math.Round((float.Parse(Debug_Data.GlobalVariables[i][1]) - float.Parse(Par1)), 5).ToString();
                                    }
                                    if (Operator == "*")
                                    {
                                        Debug_Data.GlobalVariables[i][1] = Math.Round((float.Parse(Debug_Data.GlobalVariables[i][1]) * float.Parse(Par1)), 5).ToString();
                                    }
                                    if (Operator == "/")
                                    {
                                        Debug_Data.GlobalVariables[i][1] = Math.Round((float.Parse(Debug_Data.GlobalVariables[i][1]) / float.Parse(Par1)), 5).ToString();
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Coordinate operand: the current value is read with int.Parse, so it
                            // must be an integer string, and "/" by a zero coordinate throws
                            // DivideByZeroException. Example: value "10" with X 3 and "/" gives
                            // "3".
                            if (Operator == "=")
                            {
                                if (Par1 == "x" || Par1 == "X")
                                {
                                    Debug_Data.GlobalVariables[i][1] = GO.X.ToString();
                                }
                                if (Par1 == "y" || Par1 == "Y")
                                {
                                    Debug_Data.GlobalVariables[i][1] = GO.Y.ToString();
                                }
                                if (Par1 == "z" || Par1 == "Z")
                                {
                                    Debug_Data.GlobalVariables[i][1] = GO.Z.ToString();
                                }
                            }
                            if (Operator == "+")
                            {
                                if (Par1 == "x" || Par1 == "X")
                                {
                                    Debug_Data.GlobalVariables[i][1] = (int.Parse(Debug_Data.GlobalVariables[i][1]) + GO.X).ToString();
                                }
                                if (Par1 == "y" || Par1 == "Y")
                                {
                                    Debug_Data.GlobalVariables[i][1] = (int.Parse(Debug_Data.GlobalVariables[i][1]) + GO.Y).ToString();
                                }
                                if (Par1 == "z" || Par1 == "Z")
                                {
                                    Debug_Data.GlobalVariables[i][1] = (int.Parse(Debug_Data.GlobalVariables[i][1]) + GO.Z).ToString();
                                }
                            }
                            if (Operator == "-")
                            {
                                if (Par1 == "x" || Par1 == "X")
                                {
                                    Debug_Data.GlobalVariables[i][1] = (int.Parse(Debug_Data.GlobalVariables[i][1]) - GO.X).ToString();
                                }
                                if (Par1 == "y" || Par1 == "Y")
                                {
                                    Debug_Data.GlobalVariables[i][1] = (int.Parse(Debug_Data.GlobalVariables[i][1]) - GO.Y).ToString();
                                }
                                if (Par1 == "z" || Par1 == "Z")
                                {
                                    Debug_Data.GlobalVariables[i][1] = (int.Parse(Debug_Data.GlobalVariables[i][1]) - GO.Z).ToString();
                                }
                            }
                            if (Operator == "*")
                            {
                                if (Par1 == "x" || Par1 == "X")
                                {
                                    Debug_Data.GlobalVariables[i][1] = (int.Parse(Debug_Data.GlobalVariables[i][1]) * GO.X).ToString();
                                }
                                if (Par1 == "y" || Par1 == "Y")
                                {
                                    Debug_Data.GlobalVariables[i][1] = (int.Parse(Debug_Data.GlobalVariables[i][1]) * GO.Y).ToString();
                                }
                                if (Par1 == "z" || Par1 == "Z")
                                {
                                    Debug_Data.GlobalVariables[i][1] = (int.Parse(Debug_Data.GlobalVariables[i][1]) * GO.Z).ToString();
                                }
                            }
                            if (Operator == "/")
                            {
                                if (Par1 == "x" || Par1 == "X")
                                {
                                    Debug_Data.GlobalVariables[i][1] = (int.Parse(Debug_Data.GlobalVariables[i][1]) / GO.X).ToString();
                                }
                                if (Par1 == "y" || Par1 == "Y")
                                {
                                    Debug_Data.GlobalVariables[i][1] = (int.Parse(Debug_Data.GlobalVariables[i][1]) / GO.Y).ToString();
                                }
                                if (Par1 == "z" || Par1 == "Z")
                                {
                                    Debug_Data.GlobalVariables[i][1] = (int.Parse(Debug_Data.GlobalVariables[i][1]) / GO.Z).ToString();
                                }
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Counterpart of GlobalVarAdj for GO's locals named exactly ActionData. Here the
            /// global scan comes first and the local scan second, and both run, so a matching
            /// global operand is applied before a matching local one.
            /// </summary>
            public void LocalVarAdj(GameObject GO, string ActionData, string Par1, string Operator)
            {
                bool LocalSection = true;
                string GoalVarType = "";
                for (int i = 0; i < GO.LocalVariables.Count; i++)
                {
                    if (GO.LocalVariables[i][0] == ActionData)
                    {
                        GoalVarType = GO.LocalVariables[i][1];
                        if (!(Par1 == "x" || Par1 == "X" || Par1 == "y" || Par1 == "Y" || Par1 == "z" || Par1 == "Z"))
                        {
                            // Globals are scanned first; the local scan below still runs after a
                            // global match.
                            for (int j = 0; j < Debug_Data.GlobalVariables.Count; j++)
                            {
                                if (Debug_Data.GlobalVariables[j][0].Trim(new char[] { '[', ']', '\'' }) == Par1)
                                {
                                    if (Operator == "=")
                                    {
                                        GO.LocalVariables[i][1] = Debug_Data.GlobalVariables[j][1];
                                    }
                                    if (Operator == "+")
                                    {
                                        if (Functions.isNumeric(GoalVarType))
                                        {
                                            GO.LocalVariables[i][1] = (float.Parse(GO.LocalVariables[i][1]) + float.Parse(Debug_Data.GlobalVariables[j][1])).ToString();
                                        }
                                        else
                                        {
                                            if (Functions.isInteger(GoalVarType))
                                            {
                                                GO.LocalVariables[i][1] = (Int32.Parse(GO.LocalVariables[i][1]) + Int32.Parse(Debug_Data.GlobalVariables[j][1])).ToString();
                                            }
                                            else
                                            {
                                                GO.LocalVariables[i][1] = GO.LocalVariables[i][1] + Debug_Data.GlobalVariables[j][1];
                                            }
                                        }
                                    }
                                    if (Operator == "-")
                                    {
                                        if (Functions.isNumeric(GoalVarType))
                                        {
                                            GO.LocalVariables[i][1] = (float.Parse(GO.LocalVariables[i][1]) - float.Parse(Debug_Data.GlobalVariables[j][1])).ToString();
                                        }
                                        else
                                        {
                                            GO.LocalVariables[i][1] = (Int32.Parse(GO.LocalVariables[i][1]) - Int32.Parse(Debug_Data.GlobalVariables[j][1])).ToString();
                                        }
                                    }
                                    if (Operator == "*")
                                    {
                                        if (Functions.isNumeric(GoalVarType))
                                        {
                                            GO.LocalVariables[i][1] = (float.Parse(GO.LocalVariables[i][1]) * float.Parse(Debug_Data.GlobalVariables[j][1])).ToString();
                                        }
                                        else
                                        {
                                            if (Functions.isInteger(GoalVarType))
                                            {
                                                GO.LocalVariables[i][1] = (Int32.Parse(GO.LocalVariables[i][1]) * Int32.Parse(Debug_Data.GlobalVariables[j][1])).ToString();
                                            }
                                            else
                                            {
                                                GO.LocalVariables[i][1] = String.Concat(Enumerable.Repeat(GO.LocalVariables[i][1], Int32.Parse(Debug_Data.GlobalVariables[j][1])));
                                            }
                                        }
                                    }
                                    if (Operator == "/")
                                    {
                                        if (Functions.isNumeric(GoalVarType))
                                        {
                                            GO.LocalVariables[i][1] = (float.Parse(GO.LocalVariables[i][1]) / float.Parse(Debug_Data.GlobalVariables[j][1])).ToString();
                                        }
                                        else
                                        {
                                            GO.LocalVariables[i][1] = (Int32.Parse(GO.LocalVariables[i][1]) / Int32.Parse(Debug_Data.GlobalVariables[j][1])).ToString();
                                        }
                                    }
                                    LocalSection = false;
                                    break;
                                }
                            }
                            for (int j = 0; j < GO.LocalVariables.Count; j++)
                            {
                                if (GO.LocalVariables[j][0].Trim(new char[] { '[', ']', '\'' }) == Par1)
                                {
                                    if (Operator == "=")
                                    {
                                        GO.LocalVariables[i][1] = GO.LocalVariables[j][1];
                                    }
                                    if (Operator == "+")
                                    {
                                        if (Functions.isNumeric(GoalVarType))
                                        {
                                            GO.LocalVariables[i][1] = (float.Parse(GO.LocalVariables[i][1]) + float.Parse(GO.LocalVariables[j][1])).ToString();
                                        }
                                        else
                                        {
                                            if (Functions.isInteger(GoalVarType))
                                            {
                                                GO.LocalVariables[i][1] = (Int32.Parse(GO.LocalVariables[i][1]) + Int32.Parse(GO.LocalVariables[j][1])).ToString();
                                            }
                                            else
                                            {
                                                GO.LocalVariables[i][1] = GO.LocalVariables[i][1] + GO.LocalVariables[j][1];
                                            }
                                        }
                                    }
                                    if (Operator == "-")
                                    {
                                        if (Functions.isNumeric(GoalVarType))
                                        {
                                            GO.LocalVariables[i][1] = (float.Parse(GO.LocalVariables[i][1]) - float.Parse(GO.LocalVariables[j][1])).ToString();
                                        }
                                        else
                                        {
                                            GO.LocalVariables[i][1] = (Int32.Parse(GO.LocalVariables[i][1]) - Int32.Parse(GO.LocalVariables[j][1])).ToString();
                                        }
                                    }
                                    if (Operator == "*")
                                    {
                                        if (Functions.isNumeric(GoalVarType))
                                        {
                                            GO.LocalVariables[i][1] = (float.Parse(GO.LocalVariables[i][1]) * float.Parse(GO.LocalVariables[j][1])).ToString();
                                        }
                                        else
                                        {
                                            if (Functions.isInteger(GoalVarType))
                                            {
                                                GO.LocalVariables[i][1] = (Int32.Parse(GO.LocalVariables[i][1]) * Int32.Parse(GO.LocalVariables[j][1])).ToString();
                                            }
                                            else
                                            {
                                                GO.LocalVariables[i][1] = String.Concat(Enumerable.Repeat(GO.LocalVariables[i][1], Int32.Parse(GO.LocalVariables[j][1])));
                                            }
                                        }
                                    }
                                    if (Operator == "/")
                                    {
                                        if (Functions.isNumeric(GoalVarType))
                                        {
                                            GO.LocalVariables[i][1] = (float.Parse(GO.LocalVariables[i][1]) / float.Parse(GO.LocalVariables[j][1])).ToString();
                                        }
                                        else
                                        {
                                            GO.LocalVariables[i][1] = (Int32.Parse(GO.LocalVariables[i][1]) / Int32.Parse(GO.LocalVariables[j][1])).ToString();
                                        }
                                    }
                                    LocalSection = false;
                                    break;
                                }
                            }
                            // The literal fallback runs only when neither scan matched Par1.
                            if (LocalSection == true)
                            {
                                if (!Functions.isNumeric(Par1))
                                {
                                    if (Operator == "=")
                                    {
                                        GO.LocalVariables[i][1] = Par1;
                                    }
                                    if (Operator == "+")
                                    {
                                        GO.LocalVariables[i][1] = GO.LocalVariables[i][1] + Par1;
                                    }
                                }
                            }
                            if (LocalSection == true)
                            {
                                if (Functions.isNumeric(Par1))
                                {
                                    if (Operator == "=")
                                    {
                                        GO.LocalVariables[i][1] = Par1;
                                    }
                                    if (Operator == "+")
                                    {
                                        // Example: local "2" with "*" and "2.5" gives 5.0, written
                                        // as "5".
                                        GO.LocalVariables[i][1] = Math.Round((float.Parse(GO.LocalVariables[i][1]) + float.Parse(Par1)), 5).ToString();
                                    }
                                    if (Operator == "-")
                                    {
                                        GO.LocalVariables[i][1] = Math.Round((float.Parse(GO.LocalVariables[i][1]) - float.Parse(Par1)), 5).ToString();
                                    }
                                    if (Operator == "*")
                                    {
                                        GO.LocalVariables[i][1] = Math.Round((float.Parse(GO.LocalVariables[i][1]) * float.Parse(Par1)), 5).ToString();
                                    }
                                    if (Operator == "/")
                                    {
                                        GO.LocalVariables[i][1] = Math.Round((float.Parse(GO.LocalVariables[i][1]) / float.Parse(Par1)), 5).ToString();
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Coordinate operand with int arithmetic: "+" on local "4" with Y -1
                            // gives "3".
                            if (Operator == "=")
                            {
                                if (Par1 == "x" || Par1 == "X")
                                {
                                    GO.LocalVariables[i][1] = GO.X.ToString();
                                }
                                if (Par1 == "y" || Par1 == "Y")
                                {
                                    GO.LocalVariables[i][1] = GO.Y.ToString();
                                }
                                if (Par1 == "z" || Par1 == "Z")
                                {
                                    GO.LocalVariables[i][1] = GO.Z.ToString();
                                }
                            }
                            if (Operator == "+")
                            {
                                if (Par1 == "x" || Par1 == "X")
                                {
                                    GO.LocalVariables[i][1] = (int.Parse(GO.LocalVariables[i][1]) + GO.X).ToString();
                                }
                                if (Par1 == "y" || Par1 == "Y")
                                {
                                    GO.LocalVariables[i][1] = (int.Parse(GO.LocalVariables[i][1]) + GO.Y).ToString();
                                }
                                if (Par1 == "z" || Par1 == "Z")
                                {
                                    GO.LocalVariables[i][1] = (int.Parse(GO.LocalVariables[i][1]) + GO.Z).ToString();
                                }
                            }
                            if (Operator == "-")
                            {
                                if (Par1 == "x" || Par1 == "X")
                                {
                                    GO.LocalVariables[i][1] = (int.Parse(GO.LocalVariables[i][1]) - GO.X).ToString();
                                }
                                if (Par1 == "y" || Par1 == "Y")
                                {
                                    GO.LocalVariables[i][1] = (int.Parse(GO.LocalVariables[i][1]) - GO.Y).ToString();
                                }
                                if (Par1 == "z" || Par1 == "Z")
                                {
                                    GO.LocalVariables[i][1] = (int.Parse(GO.LocalVariables[i][1]) - GO.Z).ToString();
                                }
                            }
                            if (Operator == "*")
                            {
                                if (Par1 == "x" || Par1 == "X")
                                {
                                    GO.LocalVariables[i][1] = (int.Parse(GO.LocalVariables[i][1]) * GO.X).ToString();
                                }
                                if (Par1 == "y" || Par1 == "Y")
                                {
                                    GO.LocalVariables[i][1] = (int.Parse(GO.LocalVariables[i][1]) * GO.Y).ToString();
                                }
                                if (Par1 == "z" || Par1 == "Z")
                                {
                                    GO.LocalVariables[i][1] = (int.Parse(GO.LocalVariables[i][1]) * GO.Z).ToString();
                                }
                            }
                            if (Operator == "/")
                            {
                                if (Par1 == "x" || Par1 == "X")
                                {
                                    GO.LocalVariables[i][1] = (int.Parse(GO.LocalVariables[i][1]) / GO.X).ToString();
                                }
                                if (Par1 == "y" || Par1 == "Y")
                                {
                                    GO.LocalVariables[i][1] = (int.Parse(GO.LocalVariables[i][1]) / GO.Y).ToString();
                                }
                                if (Par1 == "z" || Par1 == "Z")
                                {
                                    GO.LocalVariables[i][1] = (int.Parse(GO.LocalVariables[i][1]) / GO.Z).ToString();
                                }
                            }
                        }
                    }
                }

            }

            /// <summary>
            /// Draws a random integer between the bounds Par1 and Par2 and applies it to every
            /// local of GO named ActionData. A bound is a literal integer, or the integer value of
            /// a global or local variable matched by exact name; locals are read after globals, so
            /// a local overrides a global of the same name. If a bound is neither numeric text nor
            /// a variable that was found, nothing changes.
            /// </summary>
            public void RandLocalVarAdj(GameObject GO, string ActionData, string Par1, string Par2, string Operator)
            {
                int Val1 = 0;
                int Val2 = 0;
                bool VarInt1 = false;
                bool VarInt2 = false;
                bool InvalidVar = false;
                if (!(Par1 == "x" || Par1 == "X" || Par1 == "y" || Par1 == "Y" || Par1 == "z" || Par1 == "Z"))
                {
                    // Int32.Parse needs an integer, so a numeric bound with a fraction throws
                    // FormatException.
                    if (Functions.isNumeric(Par1))
                    {
                        Val1 = Int32.Parse(Par1);
                    }
                }
                else
                {
                    if (Par1 == "x" || Par1 == "X")
                    {
                        Val1 = GO.X;
                    }
                    if (Par1 == "y" || Par1 == "Y")
                    {
                        Val1 = GO.Y;
                    }
                    if (Par1 == "z" || Par1 == "Z")
                    {
                        Val1 = GO.Z;
                    }
                }
                if (!(Par2 == "x" || Par2 == "X" || Par2 == "y" || Par2 == "Y" || Par2 == "z" || Par2 == "Z"))
                {
                    if (Functions.isNumeric(Par2))
                    {
                        Val2 = Int32.Parse(Par2);
                    }
                }
                else
                {
                    if (Par2 == "x" || Par2 == "X")
                    {
                        Val2 = GO.X;
                    }
                    if (Par2 == "y" || Par2 == "Y")
                    {
                        Val2 = GO.Y;
                    }
                    if (Par2 == "z" || Par2 == "Z")
                    {
                        Val2 = GO.Z;
                    }
                }

                // Variable bounds are looked up only once a target local is found, and again for
                // each target with the same name.
                for (int i = 0; i < GO.LocalVariables.Count; i++)
                {
                    if (GO.LocalVariables[i][0] == ActionData)
                    {
                        for (int j = 0; j < Debug_Data.GlobalVariables.Count; j++)
                        {
                            if (Debug_Data.GlobalVariables[j][0] == Par1)
                            {
                                Val1 = Int32.Parse(Debug_Data.GlobalVariables[j][1]);
                                VarInt1 = true;
                            }
                            if (Debug_Data.GlobalVariables[j][0] == Par2)
                            {
                                Val2 = Int32.Parse(Debug_Data.GlobalVariables[j][1]);
                                VarInt2 = true;
                            }
                        }
                        for (int j = 0; j < GO.LocalVariables.Count; j++)
                        {
                            if (GO.LocalVariables[j][0] == Par1)
                            {
                                Val1 = Int32.Parse(GO.LocalVariables[j][1]);
                                VarInt1 = true;
                            }
                            if (GO.LocalVariables[j][0] == Par2)
                            {
                                Val2 = Int32.Parse(GO.LocalVariables[j][1]);
                                VarInt2 = true;
                            }
                        }
                        // Invalid when a bound is not numeric text and no variable lookup supplied
                        // it.
                        if ((!Functions.isNumeric(Par1) && VarInt1 == false) || (!Functions.isNumeric(Par2) && VarInt2 == false))
                        {
                            InvalidVar = true;
                        }

                        // A new Random is created for each matching variable, and it hides the rnd
                        // field. Direction is drawn from 1 to 99 because Next's upper bound is
                        // exclusive, so Val1 is chosen in 50 of the 99 cases where a bound is used
                        // directly.
                        Random rnd = new Random();
                        int Direction = rnd.Next(1, 100);

                        if (!InvalidVar)
                        {
                            if (Operator == "=")
                            {
                                if (Functions.isNumeric(GO.LocalVariables[i][1]))
                                {
                                    // Val2 + 1 makes the upper bound inclusive, so bounds 1 and 6
                                    // give 1 to 6. Next throws ArgumentOutOfRangeException if Val1
                                    // exceeds Val2 + 1.
                                    GO.LocalVariables[i][1] = rnd.Next(Val1, Val2 + 1).ToString();
                                }
                                else
                                {
                                    // A non-numeric current value is replaced by the text of one
                                    // bound instead of a random draw.
                                    if (Direction <= 50)
                                    {
                                        GO.LocalVariables[i][1] = Val1.ToString();
                                    }
                                    else
                                    {
                                        GO.LocalVariables[i][1] = Val2.ToString();
                                    }
                                }
                            }




                            if (Operator == "+")
                            {
                                if (Functions.isNumeric(GO.LocalVariables[i][1]))
                                {
                                    // int.Parse needs an integer current value; "7" plus a draw
                                    // from 1 to 3 gives 8 to 10.
                                    GO.LocalVariables[i][1] = (int.Parse(GO.LocalVariables[i][1]) + rnd.Next(Val1, Val2 + 1)).ToString();
                                }
                                else
                                {
                                    if (Direction <= 50)
                                    {
                                        // A text value gets one bound appended: "lvl" with bounds
                                        // 1 and 2 becomes "lvl1" or "lvl2".
                                        GO.LocalVariables[i][1] += Val1.ToString();
                                    }
                                    else
                                    {
                                        GO.LocalVariables[i][1] += Val2.ToString();
                                    }

                                }
                            }
                            if (Operator == "-")
                            {
                                // There is no text branch here, so a current value that is not an
                                // integer throws FormatException.
                                GO.LocalVariables[i][1] = (Int32.Parse(GO.LocalVariables[i][1]) - rnd.Next(Val1, Val2 + 1)).ToString();

                            }
                            if (Operator == "*")
                            {
                                if (Functions.isNumeric(GO.LocalVariables[i][1]))
                                {
                                    GO.LocalVariables[i][1] = (int.Parse(GO.LocalVariables[i][1]) * rnd.Next(Val1, Val2 + 1)).ToString();
                                }
                                else
                                {
                                    if (Direction <= 50)
                                    {
                                        // A text value is repeated by one bound: "ab" with bounds
                                        // 2 and 3 becomes "abab" or "ababab".
                                        GO.LocalVariables[i][1] = String.Concat(Enumerable.Repeat(GO.LocalVariables[i][1], Val1));
                                    }
                                    else
                                    {
                                        GO.LocalVariables[i][1] = String.Concat(Enumerable.Repeat(GO.LocalVariables[i][1], Val2));
                                    }
                                }
                            }
                            if (Operator == "/")
                            {
                                // Integer division: "10" divided by a draw of 3 gives "3". Bounds
                                // spanning 0, such as -1 and 1, can draw 0 and throw
                                // DivideByZeroException.
                                GO.LocalVariables[i][1] = (Int32.Parse(GO.LocalVariables[i][1]) / rnd.Next(Val1, Val2 + 1)).ToString();

                            }
                        }
                    }
                }

            }

            /// <summary>
            /// Same as RandLocalVarAdj, but for globals named ActionData. The bound lookups run
            /// locals first and globals second, so here a global overrides a local of the same
            /// name.
            /// </summary>
            public void RandGlobalVarAdj(GameObject GO, string ActionData, string Par1, string Par2, string Operator)
            {
                int Val1 = 0;
                int Val2 = 0;
                bool VarInt1 = false;
                bool VarInt2 = false;
                bool InvalidVar = false;
                if (!(Par1 == "x" || Par1 == "X" || Par1 == "y" || Par1 == "Y" || Par1 == "z" || Par1 == "Z"))
                {
                    if (Functions.isNumeric(Par1))
                    {
                        Val1 = Int32.Parse(Par1);
                    }
                }
                else
                {
                    if (Par1 == "x" || Par1 == "X")
                    {
                        Val1 = GO.X;
                    }
                    if (Par1 == "y" || Par1 == "Y")
                    {
                        Val1 = GO.Y;
                    }
                    if (Par1 == "z" || Par1 == "Z")
                    {
                        Val1 = GO.Z;
                    }
                }
                if (!(Par2 == "x" || Par2 == "X" || Par2 == "y" || Par2 == "Y" || Par2 == "z" || Par2 == "Z"))
                {
                    if (Functions.isNumeric(Par2))
                    {
                        Val2 = Int32.Parse(Par2);
                    }
                }
                else
                {
                    if (Par2 == "x" || Par2 == "X")
                    {
                        Val2 = GO.X;
                    }
                    if (Par2 == "y" || Par2 == "Y")
                    {
                        Val2 = GO.Y;
                    }
                    if (Par2 == "z" || Par2 == "Z")
                    {
                        Val2 = GO.Z;
                    }
                }

                // Target globals are matched by exact name, and each match gets its own draw.
                for (int i = 0; i < Debug_Data.GlobalVariables.Count; i++)
                {
                    if (Debug_Data.GlobalVariables[i][0] == ActionData)
                    {
                        for (int j = 0; j < GO.LocalVariables.Count; j++)
                        {
                            if (GO.LocalVariables[j][0] == Par1)
                            {
                                Val1 = Int32.Parse(GO.LocalVariables[j][1]);
                                VarInt1 = true;
                            }
                            if (GO.LocalVariables[j][0] == Par2)
                            {
                                Val2 = Int32.Parse(GO.LocalVariables[j][1]);
                                VarInt2 = true;
                            }
                        }
                        // Globals are read after locals, so they win when both share a bound's
                        // name.
                        for (int j = 0; j < Debug_Data.GlobalVariables.Count; j++)
                        {
                            if (Debug_Data.GlobalVariables[j][0] == Par1)
                            {
                                Val1 = Int32.Parse(Debug_Data.GlobalVariables[j][1]);
                                VarInt1 = true;
                            }
                            if (Debug_Data.GlobalVariables[j][0] == Par2)
                            {
                                Val2 = Int32.Parse(Debug_Data.GlobalVariables[j][1]);
                                VarInt2 = true;
                            }
                        }
                        if ((!Functions.isNumeric(Par1) && VarInt1 == false) || (!Functions.isNumeric(Par2) && VarInt2 == false))
                        {
                            InvalidVar = true;
                        }

                        // Same draw rules as the local version: Direction from 1 to 99, and the
                        // range Val1 to Val2 inclusive.
                        Random rnd = new Random();
                        int Direction = rnd.Next(1, 100);

                        if (!InvalidVar)
                        {
                            if (Operator == "=")
                            {
                                if (Functions.isNumeric(Debug_Data.GlobalVariables[i][1]))
                                {
                                    Debug_Data.GlobalVariables[i][1] = rnd.Next(Val1, Val2 + 1).ToString();
                                }
                                else
                                {
                                    if (Direction <= 50)
                                    {
                                        Debug_Data.GlobalVariables[i][1] = Val1.ToString();
                                    }
                                    else
                                    {
                                        Debug_Data.GlobalVariables[i][1] = Val2.ToString();
                                    }
                                }
                            }




                            if (Operator == "+")
                            {
                                if (Functions.isNumeric(Debug_Data.GlobalVariables[i][1]))
                                {
                                    Debug_Data.GlobalVariables[i][1] = (int.Parse(Debug_Data.GlobalVariables[i][1]) + rnd.Next(Val1, Val2 + 1)).ToString();
                                }
                                else
                                {
                                    if (Direction <= 50)
                                    {
                                        Debug_Data.GlobalVariables[i][1] += Val1.ToString();
                                    }
                                    else
                                    {
                                        Debug_Data.GlobalVariables[i][1] += Val2.ToString();
                                    }

                                }
                            }
                            if (Operator == "-")
                            {
                                Debug_Data.GlobalVariables[i][1] = (Int32.Parse(Debug_Data.GlobalVariables[i][1]) - rnd.Next(Val1, Val2 + 1)).ToString();

                            }
                            if (Operator == "*")
                            {
                                if (Functions.isNumeric(Debug_Data.GlobalVariables[i][1]))
                                {
                                    Debug_Data.GlobalVariables[i][1] = (int.Parse(Debug_Data.GlobalVariables[i][1]) * rnd.Next(Val1, Val2 + 1)).ToString();
                                }
                                else
                                {
                                    if (Direction <= 50)
                                    {
                                        Debug_Data.GlobalVariables[i][1] = String.Concat(Enumerable.Repeat(Debug_Data.GlobalVariables[i][1], Val1));
                                    }
                                    else
                                    {
                                        Debug_Data.GlobalVariables[i][1] = String.Concat(Enumerable.Repeat(Debug_Data.GlobalVariables[i][1], Val2));
                                    }
                                }
                            }
                            if (Operator == "/")
                            {
                                // Example: "9" divided by a draw from the bounds 2 and 2 gives
                                // "4".
                                Debug_Data.GlobalVariables[i][1] = (Int32.Parse(Debug_Data.GlobalVariables[i][1]) / rnd.Next(Val1, Val2 + 1)).ToString();

                            }
                        }
                    }
                }

            }

            /// <summary>
            /// Speaks one slot on the calling thread; if the slot is busy, the call returns without
            /// speaking. It waits for the synthesizer to start speaking (up to 20000 polls of at
            /// least 1 ms each), then polls TTS_Stop for the slot without sleeping while speech
            /// continues. Volume is Vol / 2 and Rate is -10 + WordRate / 22, both integer division,
            /// so Vol 100 gives 50 and WordRate 330 gives 5.
            /// </summary>
            public void RunTTS(string TTS_Speech, int Vol, int WordRate, int StopListener)
            {
                if (!Debug_Data.TTS_Busy[StopListener])
                {
                    // Stop is raised before speech begins and lowered once it has started, so a
                    // stop request for this slot made before that point is overwritten.
                    Debug_Data.TTS_Stop[StopListener] = true;
                    Debug_Data.TTS_Busy[StopListener] = true;
                    SpeechSynthesizer Voice = new SpeechSynthesizer();
                    Voice.Volume = (Vol / 2);
                    Voice.Rate = -10 + (WordRate / 22);
                    var Holder = Voice.SpeakAsync(TTS_Speech);
                    int StartupTimer = 0;
                    // Leaves this wait when speaking starts or when the poll limit is reached; if
                    // speech never started, the loop below ends at once.
                    while (Voice.State != SynthesizerState.Speaking)
                    {
                        Thread.Sleep(1);
                        StartupTimer++;
                        if (StartupTimer > 20000)
                        {
                            break;
                        }
                    }
                    Debug_Data.TTS_Stop[StopListener] = false;
                    while (Voice.State == SynthesizerState.Speaking)
                    {
                        // On a stop request, the slot is freed, the speech cancelled, the
                        // synthesizer disposed and this thread ended with Thread.Abort, so the
                        // lines after the loop do not run.
                        if (Debug_Data.TTS_Stop[StopListener])
                        {
                            Debug_Data.TTS_Busy[StopListener] = false;
                            Voice.SpeakAsyncCancel(Holder);
                            Voice.Dispose();
                            Thread.CurrentThread.Abort();
                        }
                    }
                    // Normal end: the synthesizer is disposed and the slot marked free for the
                    // next request.
                    Voice.Dispose();
                    Debug_Data.TTS_Busy[StopListener] = false;
                }
            }

            /// <summary>
            /// Applies "=", "+" or "-" with an integer Amount to GO's X, Y or Z; any other
            /// Coordinate or Adjustment changes nothing. Amount is first tried as the name of a
            /// variable holding an integer, with -1 marking that none was found, in which case
            /// Amount itself is parsed. Example: Amount "3" with no variable named "3" and "+" on X
            /// 5 gives 8.
            /// </summary>
            public void AlterCoordinate(GameObject GO, string Coordinate, string Adjustment, string Amount)
            {
                int ConvAmount = -1;
                string VarData = FindVariableValue(Amount, GO);
                if (VarData == null)
                {
                    // A missing variable becomes the text "NULL", which fails Functions.isInteger
                    // and leads to the literal path.
                    VarData = "NULL";
                }
                if (Functions.isInteger(VarData))
                {
                    ConvAmount = int.Parse(VarData);
                }
                else
                {
                    ConvAmount = -1;
                }
                // Literal path: int.Parse throws FormatException for text that is not an integer,
                // such as "2.5".
                if (ConvAmount == -1)
                {
                    if (Adjustment == "=")
                    {
                        if (Coordinate == "X")
                        {
                            GO.X = int.Parse(Amount);
                        }
                        if (Coordinate == "Y")
                        {
                            GO.Y = int.Parse(Amount);
                        }
                        if (Coordinate == "Z")
                        {
                            GO.Z = int.Parse(Amount);
                        }
                    }
                    if (Adjustment == "-")
                    {
                        if (Coordinate == "X")
                        {
                            GO.X -= int.Parse(Amount);
                        }
                        if (Coordinate == "Y")
                        {
                            GO.Y -= int.Parse(Amount);
                        }
                        if (Coordinate == "Z")
                        {
                            GO.Z -= int.Parse(Amount);
                        }
                    }
                    if (Adjustment == "+")
                    {
                        if (Coordinate == "X")
                        {
                            GO.X += int.Parse(Amount);
                        }
                        if (Coordinate == "Y")
                        {
                            GO.Y += int.Parse(Amount);
                        }
                        if (Coordinate == "Z")
                        {
                            GO.Z += int.Parse(Amount);
                        }
                    }
                }
                else
                {
                    // Variable path: a variable holding "4" with "-" on Z 1 gives -3.
                    if (Adjustment == "=")
                    {
                        if (Coordinate == "X")
                        {
                            GO.X = ConvAmount;
                        }
                        if (Coordinate == "Y")
                        {
                            GO.Y = ConvAmount;
                        }
                        if (Coordinate == "Z")
                        {
                            GO.Z = ConvAmount;
                        }
                    }
                    if (Adjustment == "-")
                    {
                        if (Coordinate == "X")
                        {
                            GO.X -= ConvAmount;
                        }
                        if (Coordinate == "Y")
                        {
                            GO.Y -= ConvAmount;
                        }
                        if (Coordinate == "Z")
                        {
                            GO.Z -= ConvAmount;
                        }
                    }
                    if (Adjustment == "+")
                    {
                        if (Coordinate == "X")
                        {
                            GO.X += ConvAmount;
                        }
                        if (Coordinate == "Y")
                        {
                            GO.Y += ConvAmount;
                        }
                        if (Coordinate == "Z")
                        {
                            GO.Z += ConvAmount;
                        }
                    }
                }
            }
        }
    }
}
