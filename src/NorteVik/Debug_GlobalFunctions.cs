/*
 * Provides static helpers for three jobs: a blocking pause loop that pauses and resumes OpenAL
 * sources, a mapping between zero-based channel indexes and sixteen per-channel playing flags in
 * Debug_Data, and the text form of GameObject records. Object files are split on '◘' into fields,
 * and each field is split further on '◙' into local-variable pairs or into actions of seven
 * tokens. LoadGameObject reads the fields by position and passes each of the 32 event fields
 * through LoadEventActions and LoadObjectActions to AddGameObjectAction, which files every action
 * under its event number. OutputGOForSave builds a '♥'-prefixed record with the same two
 * separators. The pause loop and channel lookups read and write shared static state in Debug_Data
 * and Form_DebugMode, so that state must be set up before they run.
 */
using OpenTK.Audio.OpenAL;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using static NorteVik.Debug_MainClasses;

namespace NorteVik
{
    /// <summary>
    /// Every member is static and the class keeps no fields of its own, so all state it touches
    /// lives in Debug_Data, Data and Form_DebugMode.
    /// </summary>
    class Debug_GlobalFunctions
    {



        /// <summary>
        /// Blocks the calling thread for as long as the pause flag holds. It does nothing unless
        /// Form_DebugMode.Btn_PauseState is already true on entry. It then polls every 100 ms and
        /// pauses sources on each pass, and when the loop ends it resumes every source whose
        /// playing flag is set. The flag is overwritten from the keyboard inside the loop, so the
        /// call returns on the first poll where P is not held down. If a caller sets the flag while
        /// P is not held, the trace is: sleep 100 ms, flag becomes false, one pause pass, loop
        /// exits, resume pass.
        /// </summary>
        public static void CheckAndPauseGame()
        {
            // This check keeps the resume pass below from running when the game is not paused;
            // without it every flagged source would get SourcePlay on every call.
            if (Form_DebugMode.Btn_PauseState == true)
            {
                // The condition reads the flag that the end of each pass rewrites, so after the
                // first pass it reflects only whether P is down.
                while (Form_DebugMode.Btn_PauseState == true)
                {
                    // Sleeping before polling makes each pass cost at least 100 ms, and the thread
                    // stays blocked for the whole pause.
                    Thread.Sleep(100);
                    // This reads the live key state of P through WPF's Keyboard class rather than
                    // toggling the flag. The loop continues only while P is physically down at
                    // each poll, and the value written back is what later readers of
                    // Btn_PauseState see.
                    Form_DebugMode.Btn_PauseState = System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.P);
                    // Uses each index of Debug_Data.Channels as an index into
                    // Debug_Data.AudioChannels as well, so AudioChannels must be at least as long
                    // as Channels. Pausing repeats on every pass, so a flagged source that starts
                    // again during the pause is paused on the next pass.
                    for (int i = 0; i < Debug_Data.Channels.Length; i++)
                    {
                        // A channel is paused only if some GameObject claims it by ChannelID and
                        // its playing flag is true. GetAudioChannelState returns false for indexes
                        // above 15, so those channels are never paused here.
                        if (GetChannelOccupied(i) == true)
                        {
                            // Both tests must pass. The occupancy test runs first and scans all
                            // objects each time.
                            if (GetAudioChannelState(i) == true)
                            {
                                // Passes the OpenAL source handle stored for this channel. The
                                // playing flag stays true, which is how the resume pass finds the
                                // source afterwards.
                                AL.SourcePause(Debug_Data.AudioChannels[i]);
                            }
                        }
                    }
                }

                // Runs once after P is released. Unlike the pause pass it does not call
                // GetChannelOccupied, so every channel whose playing flag is true gets SourcePlay,
                // whether or not a GameObject still claims it.
                for (int i = 0; i < Debug_Data.Channels.Length; i++)
                {
                    if (GetAudioChannelState(i) == true)
                    {
                        // In OpenAL a paused source resumes from its position, while a stopped
                        // source starts again from the beginning.
                        AL.SourcePlay(Debug_Data.AudioChannels[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Linear search that returns true as soon as any GameObject in the list from
        /// Debug_Data.CreateShallowGOList has a ChannelID equal to ChannelNum. It returns false for
        /// an empty list or when nothing matches, and duplicates do not matter because the first
        /// hit ends the search. CheckAndPauseGame calls it once per channel per 100 ms pass, so
        /// with 16 channels and 50 objects a pass costs up to 800 comparisons.
        /// </summary>
        public static bool GetChannelOccupied(int ChannelNum)
        {
            // A fresh list is requested on every call, so each channel lookup pays for it again.
            List<GameObject> AL_GameObjects = Debug_Data.CreateShallowGOList();
            foreach (GameObject O in AL_GameObjects)
            {
                // This is an exact integer match. A ChannelID outside the range of channel
                // indexes, such as a negative one, never matches any index that CheckAndPauseGame
                // passes in.
                if (O.ChannelID == ChannelNum)
                {
                    return true;
                }
            }
            // Reached only after every object has been checked without a match.
            return false;
        }

        /// <summary>
        /// Writes one of sixteen separate boolean fields in Debug_Data. The zero-based ChannelID
        /// maps to the one-based field name: ID 0 sets AudioChannel1Playing, ID 3 sets
        /// AudioChannel4Playing and ID 15 sets AudioChannel16Playing. An ID outside 0..15 matches
        /// no branch and the call does nothing, with no error. GetAudioChannelState uses the same
        /// mapping, so the two methods must change together if channels are added.
        /// </summary>
        public static void SetAudioChannelState(int ChannelID, bool state)
        {
            // These ifs are independent rather than else-if, but the IDs are distinct, so at most
            // one branch runs.
            if (ChannelID == 0)
            {
                Debug_Data.AudioChannel1Playing = state;
            }

            if (ChannelID == 1)
            {
                Debug_Data.AudioChannel2Playing = state;
            }

            if (ChannelID == 2)
            {
                Debug_Data.AudioChannel3Playing = state;
            }

            if (ChannelID == 3)
            {
                Debug_Data.AudioChannel4Playing = state;
            }

            if (ChannelID == 4)
            {
                Debug_Data.AudioChannel5Playing = state;
            }

            if (ChannelID == 5)
            {
                Debug_Data.AudioChannel6Playing = state;
            }

            if (ChannelID == 6)
            {
                Debug_Data.AudioChannel7Playing = state;
            }

            if (ChannelID == 7)
            {
                Debug_Data.AudioChannel8Playing = state;
            }

            if (ChannelID == 8)
            {
                Debug_Data.AudioChannel9Playing = state;
            }

            if (ChannelID == 9)
            {
                Debug_Data.AudioChannel10Playing = state;
            }

            if (ChannelID == 10)
            {
                Debug_Data.AudioChannel11Playing = state;
            }

            if (ChannelID == 11)
            {
                Debug_Data.AudioChannel12Playing = state;
            }

            if (ChannelID == 12)
            {
                Debug_Data.AudioChannel13Playing = state;
            }

            if (ChannelID == 13)
            {
                Debug_Data.AudioChannel14Playing = state;
            }

            if (ChannelID == 14)
            {
                Debug_Data.AudioChannel15Playing = state;
            }

            if (ChannelID == 15)
            {
                // This is the last mapped channel; an ID of 16 or more falls through every test
                // and leaves all flags unchanged.
                Debug_Data.AudioChannel16Playing = state;
            }
        }

        /// <summary>
        /// Reads the flag that SetAudioChannelState writes, using the same zero-based to one-based
        /// mapping (ID 0 reads AudioChannel1Playing). IDs outside 0..15, including negatives,
        /// return false. CheckAndPauseGame treats false as not playing, so such channels are
        /// neither paused nor resumed.
        /// </summary>
        public static bool GetAudioChannelState(int ChannelID)
        {
            if (ChannelID == 0)
            {
                return Debug_Data.AudioChannel1Playing;
            }
            
            else if (ChannelID == 1)
            {
                return Debug_Data.AudioChannel2Playing;
            }

            else if (ChannelID == 2)
            {
                return Debug_Data.AudioChannel3Playing;
            }

            else if (ChannelID == 3)
            {
                return Debug_Data.AudioChannel4Playing;
            }

            else if (ChannelID == 4)
            {
                return Debug_Data.AudioChannel5Playing;
            }

            else if (ChannelID == 5)
            {
                return Debug_Data.AudioChannel6Playing;
            }

            else if (ChannelID == 6)
            {
                return Debug_Data.AudioChannel7Playing;
            }

            else if (ChannelID == 7)
            {
                return Debug_Data.AudioChannel8Playing;
            }

            else if (ChannelID == 8)
            {
                return Debug_Data.AudioChannel9Playing;
            }

            else if (ChannelID == 9)
            {
                return Debug_Data.AudioChannel10Playing;
            }

            else if (ChannelID == 10)
            {
                return Debug_Data.AudioChannel11Playing;
            }

            else if (ChannelID == 11)
            {
                return Debug_Data.AudioChannel12Playing;
            }

            else if (ChannelID == 12)
            {
                return Debug_Data.AudioChannel13Playing;
            }

            else if (ChannelID == 13)
            {
                return Debug_Data.AudioChannel14Playing;
            }

            else if (ChannelID == 14)
            {
                return Debug_Data.AudioChannel15Playing;
            }

            else if (ChannelID == 15)
            {
                // ID 15 is the highest that maps to a field; any other value reaches the final
                // else and returns false.
                return Debug_Data.AudioChannel16Playing;
            }

            else return false;
        }


        /// <summary>
        /// Pass-through in which Row is one raw '◘' field from an object file and EventID is the
        /// event number 0..31 that AddGameObjectAction uses to pick the target list. LoadGameObject
        /// calls it once per event field, in ascending event order.
        /// </summary>
        static void LoadEventActions(GameObject NGO, string Row, int EventID)
        {
            //im going to load actions via the NGO
            LoadObjectActions(NGO, Row, EventID);
        }

        /// <summary>
        /// Parses one field of name/value pairs, separated throughout by '◙', into two-element
        /// string arrays and replaces NGO.LocalVariables with the new list. For example,
        /// "hp◙10◙x◙4" gives [hp,10] and [x,4]. An empty field splits into a single empty token,
        /// the loop does not run, and the object ends up with an empty list rather than null.
        /// </summary>
        static void LoadObjectVariables(GameObject NGO, string UnparsedLocalVariables)
        {
            string[] SplitString = UnparsedLocalVariables.Split('◙');
            List<string[]> Variables = new List<string[]>();
            // Stepping by two with the i + 1 bound drops a trailing token that has no partner, so
            // "hp◙10◙x" gives only [hp,10]. Values stay strings; nothing here parses numbers.
            for (int i = 0; i + 1 < SplitString.Length; i += 2)
            {
                //Variable Name
                string VariableName = SplitString[i];

                //Varaible Value
                string VariableValue = SplitString[i + 1];

                //Put into string array
                string[] Variable = new string[] { VariableName, VariableValue };

                //Add to new lists
                Variables.Add(Variable);
            }
            // This assigns rather than appends, so any variables already on NGO are discarded.
            NGO.LocalVariables = Variables;
        }

        /// <summary>
        /// Builds a GameObject from the object file at Data.GameDirectory + '/' + ObjectDirectory
        /// by splitting its text on '◘' and reading fields by position. Fields 0-5 are integer
        /// coordinates, 7 is the delay, 9 is the audio loop marker, 10 holds local variables and
        /// 11-42 hold the 32 event action lists. The file therefore needs at least 43 fields, or
        /// indexing throws IndexOutOfRangeException. Name comes from the file name up to its first
        /// dot, so "enemy.v2.txt" gives "enemy", and ID comes from the caller, not the file. Parse
        /// errors propagate as exceptions.
        /// </summary>
        public static GameObject LoadGameObject(string ObjectDirectory, int ID)
        {
            // A forward slash joins the two parts, so ObjectDirectory must be a path relative to
            // the game directory. File.OpenRead throws if the file is missing.
            StreamReader SourceTextFile = new StreamReader(File.OpenRead(Data.GameDirectory + '/' + ObjectDirectory));
            // The whole file is read before splitting. A field value that contains '◘' would shift
            // every later field by one position.
            string[] SplitString = SourceTextFile.ReadToEnd().Split('◘');
            SourceTextFile.Close();

            //Create new GO
            GameObject NGO = new GameObject();

            //get name
            NGO.Name = Path.GetFileName(ObjectDirectory).Split('.')[0];

            //Set ID
            NGO.ID = ID;

            //Sort object variables
            NGO.X = int.Parse(SplitString[0]);
            // int.Parse uses the current culture and accepts only whole numbers, so "12.5" or an
            // empty field throws FormatException and the load stops.
            NGO.Y = int.Parse(SplitString[1]);
            NGO.Z = int.Parse(SplitString[2]);
            NGO.BX = int.Parse(SplitString[3]);
            NGO.BY = int.Parse(SplitString[4]);
            NGO.BZ = int.Parse(SplitString[5]);
            // Delay is parsed with the invariant culture, so the file must write decimals with a
            // dot: "0.5" gives 0.5 on any machine. Field 8 is never read.
            NGO.Delay = double.Parse(SplitString[7], CultureInfo.InvariantCulture);
            //Ignore SplitString[6]. NGO.Delay = Ngo.delay? we're not checking if it's running, we just need the delay.
            NGO.HasRunCreation = false;
            //Looping audio
            if (SplitString[9] == "-1")
            {
                // Only the exact text "-1" marks looping. Any other value, including "1" or "-1"
                // with surrounding spaces, takes the else branch.
                NGO.AudioLoops = -1;
            }
            //Nonlooping audio
            else
            {
                // An empty field also lands here as 0.
                NGO.AudioLoops = 0;
            }

            //Object Local Variables
            LoadObjectVariables(NGO, SplitString[10]);

            //Event actions
            LoadEventActions(NGO, SplitString[11], 0);
            // Each call pairs field 11 + n with event n, so this one sends field 12 to event 1
            // (the destruction list). The event numbers must stay in step with
            // AddGameObjectAction.
            LoadEventActions(NGO, SplitString[12], 1);
            LoadEventActions(NGO, SplitString[13], 2);
            LoadEventActions(NGO, SplitString[14], 3);
            LoadEventActions(NGO, SplitString[15], 4);
            LoadEventActions(NGO, SplitString[16], 5);
            LoadEventActions(NGO, SplitString[17], 6);
            LoadEventActions(NGO, SplitString[18], 7);
            LoadEventActions(NGO, SplitString[19], 8);
            LoadEventActions(NGO, SplitString[20], 9);
            LoadEventActions(NGO, SplitString[21], 10);
            LoadEventActions(NGO, SplitString[22], 11);
            LoadEventActions(NGO, SplitString[23], 12);
            LoadEventActions(NGO, SplitString[24], 13);
            LoadEventActions(NGO, SplitString[25], 14);
            LoadEventActions(NGO, SplitString[26], 15);
            LoadEventActions(NGO, SplitString[27], 16);
            LoadEventActions(NGO, SplitString[28], 17);
            LoadEventActions(NGO, SplitString[29], 18);
            LoadEventActions(NGO, SplitString[30], 19);
            LoadEventActions(NGO, SplitString[31], 20);
            LoadEventActions(NGO, SplitString[32], 21);
            LoadEventActions(NGO, SplitString[33], 22);
            LoadEventActions(NGO, SplitString[34], 23);
            LoadEventActions(NGO, SplitString[35], 24);
            LoadEventActions(NGO, SplitString[36], 25);
            LoadEventActions(NGO, SplitString[37], 26);
            LoadEventActions(NGO, SplitString[38], 27);
            LoadEventActions(NGO, SplitString[39], 28);
            LoadEventActions(NGO, SplitString[40], 29);
            LoadEventActions(NGO, SplitString[41], 30);
            // This is the last event field (event 31, audio finished); anything after field 42 in
            // the file is ignored.
            LoadEventActions(NGO, SplitString[42], 31);

            //return NGO to the constructor for adding to LoadRoom
            return NGO;
        }

        /// <summary>
        /// Serialises a GameObject into one text record that starts with '♥' and has every field
        /// followed by '◘'. The field order is ID, Name, X, Y, Z, BX, BY, BZ, Delay,
        /// HasRunCreation, a looping flag, local variables, 32 action lists, then SavedAudio,
        /// SavedPositional, SavedAudioName, SavedAudioVolume and IsListener. This layout differs
        /// from the object file LoadGameObject parses, which has no ID or Name fields, so a reader
        /// of this record must use these positions. Booleans are written as "True" or "False".
        /// </summary>
        public static string OutputGOForSave(GameObject GO)
        {
            // Because the record opens with '♥' rather than a separator, splitting it on '◘'
            // leaves the marker glued to the ID in the first element, for example "♥5".
            string GameObjectData = "♥";
            // Numbers are written with their default ToString in the current culture. A Name
            // containing '◘' would shift every later field of the record.
            GameObjectData += GO.ID + "◘";
            GameObjectData += GO.Name + "◘";
            GameObjectData += GO.X + "◘";
            GameObjectData += GO.Y + "◘";
            GameObjectData += GO.Z + "◘";
            GameObjectData += GO.BX + "◘";
            GameObjectData += GO.BY + "◘";
            GameObjectData += GO.BZ + "◘";
            // Delay is formatted with the current culture, so on a machine that uses a decimal
            // comma, 0.5 is written "0,5". LoadGameObject reads delay with the invariant culture.
            GameObjectData += GO.Delay + "◘";
            GameObjectData += GO.HasRunCreation + "◘";
            // The loop count is reduced to a flag: -1 is written as True, and every other value,
            // including 0 or a positive count, as False. LoadGameObject reads the "-1" text
            // instead, so the two forms differ.
            if (GO.AudioLoops == -1)
            {
                GameObjectData += "True◘";
            }
            else
            {
                GameObjectData += "False◘";
            }
            //Local variables
            int index = 0;
            // Pairs are joined with '◙' between them and no trailing separator, so [[hp,10],[x,4]]
            // becomes "hp◙10◙x◙4", the shape LoadObjectVariables splits. Each entry needs at least
            // two elements. An empty list writes nothing and leaves an empty field.
            for (int i = 0; i < GO.LocalVariables.Count; i++)
            {
                string[] Variable = GO.LocalVariables[i];
                GameObjectData += Variable[0] + '◙' + Variable[1];
                // index counts in step with i, so this tests for the last pair and puts the
                // separator only between pairs.
                if (index < GO.LocalVariables.Count - 1)
                {
                    GameObjectData += '◙';
                }
                index++;
            }

            // Closes the local-variables field even when it is empty, so the record's field count
            // does not depend on how many variables exist.
            GameObjectData += '◘';

            //Persistent events

            //Creation event
            index = 0;
            // Each action must hold at least seven strings; they are joined with '◙', and
            // consecutive actions are joined with '◙' too. Two actions therefore become fourteen
            // tokens in one field, which LoadObjectActions regroups by seven. Elements past index
            // 6 are not written. The same pattern repeats for every list below.
            foreach (string[] Action in GO.CreationActions)
            {
                GameObjectData += Action[0] + '◙'; //CommandType
                GameObjectData += Action[1] + '◙'; //EventID
                GameObjectData += Action[2] + '◙'; //Var1
                GameObjectData += Action[3] + '◙'; //Var2
                GameObjectData += Action[4] + '◙'; //Var3
                GameObjectData += Action[5] + '◙'; //Var4
                GameObjectData += Action[6];       //Var5
                // foreach has no position of its own, so index is kept by hand to leave out the
                // separator after the last action.
                if (index < GO.CreationActions.Count - 1)
                {
                    GameObjectData += '◙';
                }
                index++;
            }
            // Every action list closes its field with '◘' whether or not it had actions, which
            // keeps all 32 action fields at fixed positions.
            GameObjectData += '◘';

            //Destruction event
            index = 0;
            foreach (string[] Action in GO.DestructionActions)
            {
                GameObjectData += Action[0] + '◙'; //CommandType
                GameObjectData += Action[1] + '◙'; //EventID
                GameObjectData += Action[2] + '◙'; //Var1
                GameObjectData += Action[3] + '◙'; //Var2
                GameObjectData += Action[4] + '◙'; //Var3
                GameObjectData += Action[5] + '◙'; //Var4
                GameObjectData += Action[6];       //Var5
                if (index < GO.DestructionActions.Count - 1)
                {
                    GameObjectData += '◙';
                }
                index++;
            }
            GameObjectData += '◘';

            //Periodical event
            index = 0;
            foreach (string[] Action in GO.PeriodicalActions)
            {
                GameObjectData += Action[0] + '◙'; //CommandType
                GameObjectData += Action[1] + '◙'; //EventID
                GameObjectData += Action[2] + '◙'; //Var1
                GameObjectData += Action[3] + '◙'; //Var2
                GameObjectData += Action[4] + '◙'; //Var3
                GameObjectData += Action[5] + '◙'; //Var4
                GameObjectData += Action[6];       //Var5
                if (index < GO.PeriodicalActions.Count - 1)
                {
                    GameObjectData += '◙';
                }
                index++;
            }
            GameObjectData += '◘';

            //Collision event
            index = 0;
            foreach (string[] Action in GO.CollisionActions)
            {
                GameObjectData += Action[0] + '◙'; //CommandType
                GameObjectData += Action[1] + '◙'; //EventID
                GameObjectData += Action[2] + '◙'; //Var1
                GameObjectData += Action[3] + '◙'; //Var2
                GameObjectData += Action[4] + '◙'; //Var3
                GameObjectData += Action[5] + '◙'; //Var4
                GameObjectData += Action[6];       //Var5
                if (index < GO.CollisionActions.Count - 1)
                {
                    GameObjectData += '◙';
                }
                index++;
            }
            GameObjectData += '◘';

            //Up pressed event
            index = 0;
            // Input lists follow in three groups: pressed, released and hold. Each group is
            // ordered Up, Down, Right, Left, then buttons One to Five.
            foreach (string[] Action in GO.UpPressedActions)
            {
                GameObjectData += Action[0] + '◙'; //CommandType
                GameObjectData += Action[1] + '◙'; //EventID
                GameObjectData += Action[2] + '◙'; //Var1
                GameObjectData += Action[3] + '◙'; //Var2
                GameObjectData += Action[4] + '◙'; //Var3
                GameObjectData += Action[5] + '◙'; //Var4
                GameObjectData += Action[6];       //Var5
                if (index < GO.UpPressedActions.Count - 1)
                {
                    GameObjectData += '◙';
                }
                index++;
            }
            GameObjectData += '◘';

            //Down pressed event
            index = 0;
            foreach (string[] Action in GO.DownPressedActions)
            {
                GameObjectData += Action[0] + '◙'; //CommandType
                GameObjectData += Action[1] + '◙'; //EventID
                GameObjectData += Action[2] + '◙'; //Var1
                GameObjectData += Action[3] + '◙'; //Var2
                GameObjectData += Action[4] + '◙'; //Var3
                GameObjectData += Action[5] + '◙'; //Var4
                GameObjectData += Action[6];       //Var5
                if (index < GO.DownPressedActions.Count - 1)
                {
                    GameObjectData += '◙';
                }
                index++;
            }
            GameObjectData += '◘';

            //Right pressed event
            index = 0;
            foreach (string[] Action in GO.RightPressedActions)
            {
                GameObjectData += Action[0] + '◙'; //CommandType
                GameObjectData += Action[1] + '◙'; //EventID
                GameObjectData += Action[2] + '◙'; //Var1
                GameObjectData += Action[3] + '◙'; //Var2
                GameObjectData += Action[4] + '◙'; //Var3
                GameObjectData += Action[5] + '◙'; //Var4
                GameObjectData += Action[6];       //Var5
                if (index < GO.RightPressedActions.Count - 1)
                {
                    GameObjectData += '◙';
                }
                index++;
            }
            GameObjectData += '◘';

            //Left pressed event
            index = 0;
            foreach (string[] Action in GO.LeftPressedActions)
            {
                GameObjectData += Action[0] + '◙'; //CommandType
                GameObjectData += Action[1] + '◙'; //EventID
                GameObjectData += Action[2] + '◙'; //Var1
                GameObjectData += Action[3] + '◙'; //Var2
                GameObjectData += Action[4] + '◙'; //Var3
                GameObjectData += Action[5] + '◙'; //Var4
                GameObjectData += Action[6];       //Var5
                if (index < GO.LeftPressedActions.Count - 1)
                {
                    GameObjectData += '◙';
                }
                index++;
            }
            GameObjectData += '◘';

            //BtnOne pressed event
            index = 0;
            foreach (string[] Action in GO.BtnOnePressedActions)
            {
                GameObjectData += Action[0] + '◙'; //CommandType
                GameObjectData += Action[1] + '◙'; //EventID
                GameObjectData += Action[2] + '◙'; //Var1
                GameObjectData += Action[3] + '◙'; //Var2
                GameObjectData += Action[4] + '◙'; //Var3
                GameObjectData += Action[5] + '◙'; //Var4
                GameObjectData += Action[6];       //Var5
                if (index < GO.BtnOnePressedActions.Count - 1)
                {
                    GameObjectData += '◙';
                }
                index++;
            }
            GameObjectData += '◘';

            //BtnTwo pressed event
            index = 0;
            foreach (string[] Action in GO.BtnTwoPressedActions)
            {
                GameObjectData += Action[0] + '◙'; //CommandType
                GameObjectData += Action[1] + '◙'; //EventID
                GameObjectData += Action[2] + '◙'; //Var1
                GameObjectData += Action[3] + '◙'; //Var2
                GameObjectData += Action[4] + '◙'; //Var3
                GameObjectData += Action[5] + '◙'; //Var4
                GameObjectData += Action[6];       //Var5
                if (index < GO.BtnTwoPressedActions.Count - 1)
                {
                    GameObjectData += '◙';
                }
                index++;
            }
            GameObjectData += '◘';

            //BtnThree pressed event
            index = 0;
            foreach (string[] Action in GO.BtnThreePressedActions)
            {
                GameObjectData += Action[0] + '◙'; //CommandType
                GameObjectData += Action[1] + '◙'; //EventID
                GameObjectData += Action[2] + '◙'; //Var1
                GameObjectData += Action[3] + '◙'; //Var2
                GameObjectData += Action[4] + '◙'; //Var3
                GameObjectData += Action[5] + '◙'; //Var4
                GameObjectData += Action[6];       //Var5
                if (index < GO.BtnThreePressedActions.Count - 1)
                {
                    GameObjectData += '◙';
                }
                index++;
            }
            GameObjectData += '◘';

            //BtnFour pressed event
            index = 0;
            foreach (string[] Action in GO.BtnFourPressedActions)
            {
                GameObjectData += Action[0] + '◙'; //CommandType
                GameObjectData += Action[1] + '◙'; //EventID
                GameObjectData += Action[2] + '◙'; //Var1
                GameObjectData += Action[3] + '◙'; //Var2
                GameObjectData += Action[4] + '◙'; //Var3
                GameObjectData += Action[5] + '◙'; //Var4
                GameObjectData += Action[6];       //Var5
                if (index < GO.BtnFourPressedActions.Count - 1)
                {
                    GameObjectData += '◙';
                }
                index++;
            }
            GameObjectData += '◘';

            //BtnFive pressed event
            index = 0;
            foreach (string[] Action in GO.BtnFivePressedActions)
            {
                GameObjectData += Action[0] + '◙'; //CommandType
                GameObjectData += Action[1] + '◙'; //EventID
                GameObjectData += Action[2] + '◙'; //Var1
                GameObjectData += Action[3] + '◙'; //Var2
                GameObjectData += Action[4] + '◙'; //Var3
                GameObjectData += Action[5] + '◙'; //Var4
                GameObjectData += Action[6];       //Var5
                if (index < GO.BtnFivePressedActions.Count - 1)
                {
                    GameObjectData += '◙';
                }
                index++;
            }
            GameObjectData += '◘';

            //Up released event
            index = 0;
            // Released group, in the same direction and button order as the pressed group.
            foreach (string[] Action in GO.UpReleasedActions)
            {
                GameObjectData += Action[0] + '◙'; //CommandType
                GameObjectData += Action[1] + '◙'; //EventID
                GameObjectData += Action[2] + '◙'; //Var1
                GameObjectData += Action[3] + '◙'; //Var2
                GameObjectData += Action[4] + '◙'; //Var3
                GameObjectData += Action[5] + '◙'; //Var4
                GameObjectData += Action[6];       //Var5
                if (index < GO.UpReleasedActions.Count - 1)
                {
                    GameObjectData += '◙';
                }
                index++;
            }
            GameObjectData += '◘';

            //Down released event
            index = 0;
            foreach (string[] Action in GO.DownReleasedActions)
            {
                GameObjectData += Action[0] + '◙'; //CommandType
                GameObjectData += Action[1] + '◙'; //EventID
                GameObjectData += Action[2] + '◙'; //Var1
                GameObjectData += Action[3] + '◙'; //Var2
                GameObjectData += Action[4] + '◙'; //Var3
                GameObjectData += Action[5] + '◙'; //Var4
                GameObjectData += Action[6];       //Var5
                if (index < GO.DownReleasedActions.Count - 1)
                {
                    GameObjectData += '◙';
                }
                index++;
            }
            GameObjectData += '◘';

            //Right released event
            index = 0;
            foreach (string[] Action in GO.RightReleasedActions)
            {
                GameObjectData += Action[0] + '◙'; //CommandType
                GameObjectData += Action[1] + '◙'; //EventID
                GameObjectData += Action[2] + '◙'; //Var1
                GameObjectData += Action[3] + '◙'; //Var2
                GameObjectData += Action[4] + '◙'; //Var3
                GameObjectData += Action[5] + '◙'; //Var4
                GameObjectData += Action[6];       //Var5
                if (index < GO.RightReleasedActions.Count - 1)
                {
                    GameObjectData += '◙';
                }
                index++;
            }
            GameObjectData += '◘';

            //Left released event
            index = 0;
            foreach (string[] Action in GO.LeftReleasedActions)
            {
                GameObjectData += Action[0] + '◙'; //CommandType
                GameObjectData += Action[1] + '◙'; //EventID
                GameObjectData += Action[2] + '◙'; //Var1
                GameObjectData += Action[3] + '◙'; //Var2
                GameObjectData += Action[4] + '◙'; //Var3
                GameObjectData += Action[5] + '◙'; //Var4
                GameObjectData += Action[6];       //Var5
                if (index < GO.LeftReleasedActions.Count - 1)
                {
                    GameObjectData += '◙';
                }
                index++;
            }
            GameObjectData += '◘';

            //BtnOne released event
            index = 0;
            foreach (string[] Action in GO.BtnOneReleasedActions)
            {
                GameObjectData += Action[0] + '◙'; //CommandType
                GameObjectData += Action[1] + '◙'; //EventID
                GameObjectData += Action[2] + '◙'; //Var1
                GameObjectData += Action[3] + '◙'; //Var2
                GameObjectData += Action[4] + '◙'; //Var3
                GameObjectData += Action[5] + '◙'; //Var4
                GameObjectData += Action[6];       //Var5
                if (index < GO.BtnOneReleasedActions.Count - 1)
                {
                    GameObjectData += '◙';
                }
                index++;
            }
            GameObjectData += '◘';

            //BtnTwo released event
            index = 0;
            foreach (string[] Action in GO.BtnTwoReleasedActions)
            {
                GameObjectData += Action[0] + '◙'; //CommandType
                GameObjectData += Action[1] + '◙'; //EventID
                GameObjectData += Action[2] + '◙'; //Var1
                GameObjectData += Action[3] + '◙'; //Var2
                GameObjectData += Action[4] + '◙'; //Var3
                GameObjectData += Action[5] + '◙'; //Var4
                GameObjectData += Action[6];       //Var5
                if (index < GO.BtnTwoReleasedActions.Count - 1)
                {
                    GameObjectData += '◙';
                }
                index++;
            }
            GameObjectData += '◘';

            //BtnThree released event
            index = 0;
            foreach (string[] Action in GO.BtnThreeReleasedActions)
            {
                GameObjectData += Action[0] + '◙'; //CommandType
                GameObjectData += Action[1] + '◙'; //EventID
                GameObjectData += Action[2] + '◙'; //Var1
                GameObjectData += Action[3] + '◙'; //Var2
                GameObjectData += Action[4] + '◙'; //Var3
                GameObjectData += Action[5] + '◙'; //Var4
                GameObjectData += Action[6];       //Var5
                if (index < GO.BtnThreeReleasedActions.Count - 1)
                {
                    GameObjectData += '◙';
                }
                index++;
            }
            GameObjectData += '◘';

            //BtnFour released event
            index = 0;
            foreach (string[] Action in GO.BtnFourReleasedActions)
            {
                GameObjectData += Action[0] + '◙'; //CommandType
                GameObjectData += Action[1] + '◙'; //EventID
                GameObjectData += Action[2] + '◙'; //Var1
                GameObjectData += Action[3] + '◙'; //Var2
                GameObjectData += Action[4] + '◙'; //Var3
                GameObjectData += Action[5] + '◙'; //Var4
                GameObjectData += Action[6];       //Var5
                if (index < GO.BtnFourReleasedActions.Count - 1)
                {
                    GameObjectData += '◙';
                }
                index++;
            }
            GameObjectData += '◘';

            //BtnFive released event
            index = 0;
            foreach (string[] Action in GO.BtnFiveReleasedActions)
            {
                GameObjectData += Action[0] + '◙'; //CommandType
                GameObjectData += Action[1] + '◙'; //EventID
                GameObjectData += Action[2] + '◙'; //Var1
                GameObjectData += Action[3] + '◙'; //Var2
                GameObjectData += Action[4] + '◙'; //Var3
                GameObjectData += Action[5] + '◙'; //Var4
                GameObjectData += Action[6];       //Var5
                if (index < GO.BtnFiveReleasedActions.Count - 1)
                {
                    GameObjectData += '◙';
                }
                index++;
            }
            GameObjectData += '◘';

            //Up hold event
            index = 0;
            // Hold group, in the same order again.
            foreach (string[] Action in GO.UpHoldActions)
            {
                GameObjectData += Action[0] + '◙'; //CommandType
                GameObjectData += Action[1] + '◙'; //EventID
                GameObjectData += Action[2] + '◙'; //Var1
                GameObjectData += Action[3] + '◙'; //Var2
                GameObjectData += Action[4] + '◙'; //Var3
                GameObjectData += Action[5] + '◙'; //Var4
                GameObjectData += Action[6];       //Var5
                if (index < GO.UpHoldActions.Count - 1)
                {
                    GameObjectData += '◙';
                }
                index++;
            }
            GameObjectData += '◘';

            //Down hold event
            index = 0;
            foreach (string[] Action in GO.DownHoldActions)
            {
                GameObjectData += Action[0] + '◙'; //CommandType
                GameObjectData += Action[1] + '◙'; //EventID
                GameObjectData += Action[2] + '◙'; //Var1
                GameObjectData += Action[3] + '◙'; //Var2
                GameObjectData += Action[4] + '◙'; //Var3
                GameObjectData += Action[5] + '◙'; //Var4
                GameObjectData += Action[6];       //Var5
                if (index < GO.DownHoldActions.Count - 1)
                {
                    GameObjectData += '◙';
                }
                index++;
            }
            GameObjectData += '◘';

            //Right hold event
            index = 0;
            foreach (string[] Action in GO.RightHoldActions)
            {
                GameObjectData += Action[0] + '◙'; //CommandType
                GameObjectData += Action[1] + '◙'; //EventID
                GameObjectData += Action[2] + '◙'; //Var1
                GameObjectData += Action[3] + '◙'; //Var2
                GameObjectData += Action[4] + '◙'; //Var3
                GameObjectData += Action[5] + '◙'; //Var4
                GameObjectData += Action[6];       //Var5
                if (index < GO.RightHoldActions.Count - 1)
                {
                    GameObjectData += '◙';
                }
                index++;
            }
            GameObjectData += '◘';

            //Left hold event
            index = 0;
            foreach (string[] Action in GO.LeftHoldActions)
            {
                GameObjectData += Action[0] + '◙'; //CommandType
                GameObjectData += Action[1] + '◙'; //EventID
                GameObjectData += Action[2] + '◙'; //Var1
                GameObjectData += Action[3] + '◙'; //Var2
                GameObjectData += Action[4] + '◙'; //Var3
                GameObjectData += Action[5] + '◙'; //Var4
                GameObjectData += Action[6];       //Var5
                if (index < GO.LeftHoldActions.Count - 1)
                {
                    GameObjectData += '◙';
                }
                index++;
            }
            GameObjectData += '◘';

            //BtnOne hold event
            index = 0;
            foreach (string[] Action in GO.BtnOneHoldActions)
            {
                GameObjectData += Action[0] + '◙'; //CommandType
                GameObjectData += Action[1] + '◙'; //EventID
                GameObjectData += Action[2] + '◙'; //Var1
                GameObjectData += Action[3] + '◙'; //Var2
                GameObjectData += Action[4] + '◙'; //Var3
                GameObjectData += Action[5] + '◙'; //Var4
                GameObjectData += Action[6];       //Var5
                if (index < GO.BtnOneHoldActions.Count - 1)
                {
                    GameObjectData += '◙';
                }
                index++;
            }
            GameObjectData += '◘';

            //BtnTwo hold event
            index = 0;
            foreach (string[] Action in GO.BtnTwoHoldActions)
            {
                GameObjectData += Action[0] + '◙'; //CommandType
                GameObjectData += Action[1] + '◙'; //EventID
                GameObjectData += Action[2] + '◙'; //Var1
                GameObjectData += Action[3] + '◙'; //Var2
                GameObjectData += Action[4] + '◙'; //Var3
                GameObjectData += Action[5] + '◙'; //Var4
                GameObjectData += Action[6];       //Var5
                if (index < GO.BtnTwoHoldActions.Count - 1)
                {
                    GameObjectData += '◙';
                }
                index++;
            }
            GameObjectData += '◘';

            //BtnThree hold event
            index = 0;
            foreach (string[] Action in GO.BtnThreeHoldActions)
            {
                GameObjectData += Action[0] + '◙'; //CommandType
                GameObjectData += Action[1] + '◙'; //EventID
                GameObjectData += Action[2] + '◙'; //Var1
                GameObjectData += Action[3] + '◙'; //Var2
                GameObjectData += Action[4] + '◙'; //Var3
                GameObjectData += Action[5] + '◙'; //Var4
                GameObjectData += Action[6];       //Var5
                if (index < GO.BtnThreeHoldActions.Count - 1)
                {
                    GameObjectData += '◙';
                }
                index++;
            }
            GameObjectData += '◘';

            //BtnFour hold event
            index = 0;
            foreach (string[] Action in GO.BtnFourHoldActions)
            {
                GameObjectData += Action[0] + '◙'; //CommandType
                GameObjectData += Action[1] + '◙'; //EventID
                GameObjectData += Action[2] + '◙'; //Var1
                GameObjectData += Action[3] + '◙'; //Var2
                GameObjectData += Action[4] + '◙'; //Var3
                GameObjectData += Action[5] + '◙'; //Var4
                GameObjectData += Action[6];       //Var5
                if (index < GO.BtnFourHoldActions.Count - 1)
                {
                    GameObjectData += '◙';
                }
                index++;
            }
            GameObjectData += '◘';

            //BtnFive hold event
            index = 0;
            foreach (string[] Action in GO.BtnFiveHoldActions)
            {
                GameObjectData += Action[0] + '◙'; //CommandType
                GameObjectData += Action[1] + '◙'; //EventID
                GameObjectData += Action[2] + '◙'; //Var1
                GameObjectData += Action[3] + '◙'; //Var2
                GameObjectData += Action[4] + '◙'; //Var3
                GameObjectData += Action[5] + '◙'; //Var4
                GameObjectData += Action[6];       //Var5
                if (index < GO.BtnFiveHoldActions.Count - 1)
                {
                    GameObjectData += '◙';
                }
                index++;
            }
            GameObjectData += '◘';

            //Audio finished event
            index = 0;
            // Audio finished is the 32nd and last action list: four basic events, then 27 input
            // lists, then this one.
            foreach (string[] Action in GO.AudioFinishedActions)
            {
                GameObjectData += Action[0] + '◙'; //CommandType
                GameObjectData += Action[1] + '◙'; //EventID
                GameObjectData += Action[2] + '◙'; //Var1
                GameObjectData += Action[3] + '◙'; //Var2
                GameObjectData += Action[4] + '◙'; //Var3
                GameObjectData += Action[5] + '◙'; //Var4
                GameObjectData += Action[6];       //Var5
                if (index < GO.AudioFinishedActions.Count - 1)
                {
                    GameObjectData += '◙';
                }
                index++;
            }
            GameObjectData += '◘';

            //Checks if this obj had audio added
            if (GO.SavedAudio == true)
            {
                GameObjectData += "True";
            }
            else
            {
                GameObjectData += "False";
            }

            // From here the record carries audio and listener settings, five fields each closed by
            // '◘'.
            GameObjectData += '◘';

            if (GO.SavedPositional == true)
            {
                GameObjectData += "True";
            }
            else
            {
                GameObjectData += "False";
            }

            GameObjectData += '◘';

            //Add audio file name
            GameObjectData += GO.SavedAudioName;

            // The name is written as is; a null or empty name leaves the field empty, since
            // concatenating null adds no text.
            GameObjectData += '◘';

            //Add audio file volume
            GameObjectData += GO.SavedAudioVolume;

            // The volume is written with its own ToString in the current culture.
            GameObjectData += '◘';

            //Add if object is the listener
            if (GO.IsListener == true)
            {
                GameObjectData += "True";
            }
            else
            {
                GameObjectData += "False";
            }

            GameObjectData += '◘';

            // The result ends with '◘', so splitting it on '◘' yields an empty last element.
            return GameObjectData;
        }


        /// <summary>
        /// Turns one '◙'-separated field into actions of seven tokens and adds each one under
        /// EventNumber on NewGameObject. For example, "a◙0◙1◙2◙3◙4◙5◙b◙0◙6◙7◙8◙9◙10" splits into 14
        /// tokens and gives two actions, [a,0,1,2,3,4,5] and [b,0,6,7,8,9,10]. Actions are
        /// appended, so calling it twice for the same event keeps both sets.
        /// </summary>
        public static void LoadObjectActions(GameObject NewGameObject, string UnparsedActionList, int EventNumber)
        {

            // An empty field means the event has no actions. Without this check "" would split
            // into one empty token, and reading the second token would index past the end.
            if (UnparsedActionList != "")
            {

                // Seven parallel lists each hold one column; position i across all of them is the
                // i-th action.
                List<string> CommandType = new List<string>();
                List<string> EventID = new List<string>();
                List<string> Var1 = new List<string>();
                List<string> Var2 = new List<string>();
                List<string> Var3 = new List<string>();
                List<string> Var4 = new List<string>();
                List<string> Var5 = new List<string>();

                // Splitting keeps empty tokens, so an action with blank variables still counts
                // seven tokens: "a◙◙◙◙◙◙" is one action with six empty strings.
                string[] Actions = UnparsedActionList.Split('◙');
                // The loop steps by seven and reads i through i + 6, so the token count must be a
                // multiple of seven. With 10 tokens, the second pass reads index 10 and throws
                // IndexOutOfRangeException before any action from this field reaches the object.
                for (int i = 0; i < Actions.Length; i += 7)
                {
                    CommandType.Add(Actions[i]);
                    EventID.Add(Actions[i + 1]);
                    Var1.Add(Actions[i + 2]);
                    Var2.Add(Actions[i + 3]);
                    Var3.Add(Actions[i + 4]);
                    Var4.Add(Actions[i + 5]);
                    Var5.Add(Actions[i + 6]);
                }

                //security look over
                if (ListCheckSum(new List<string>[] { CommandType, EventID, Var1, Var2, Var3, Var4, Var5 }))
                {
                    // Rebuilds each action from the columns with a new array per action, so no two
                    // actions share one array.
                    for (int i = 0; i < CommandType.Count; i++)
                    {
                        string[] Action = new string[] { CommandType[i], EventID[i], Var1[i], Var2[i], Var3[i], Var4[i], Var5[i] };
                        // EventNumber passes through unchanged; AddGameObjectAction drops a value
                        // outside 0..31 without error.
                        AddGameObjectAction(NewGameObject, Action, EventNumber);
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when every list has the same Count as the first, and false at the first
        /// mismatch; for example, counts 3,3,2 return false at the third list. It compares lengths
        /// only, never contents. An empty array throws IndexOutOfRangeException at Lists[0], and a
        /// null entry throws NullReferenceException.
        /// </summary>
        public static bool ListCheckSum(List<string>[] Lists)
        {
            int ListLength = Lists[0].Count;
            // The first list is compared with itself, which always matches.
            foreach (List<string> CList in Lists)
            {
                if (ListLength != CList.Count)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Adds one action to the list on GO chosen by EventNo. Numbers 0-3 are the four basic
        /// events, 4-12 pressed, 13-21 released, 22-30 held and 31 audio finished. Within each
        /// input group the order is Up, Down, Left, Right, then buttons One to Five. Any other
        /// number matches no branch and the action is discarded silently. The array is added by
        /// reference, so later changes to it show in the object's list.
        /// </summary>
        public static void AddGameObjectAction(GameObject GO, string[] Action, int EventNo)
        {

            //Creation event
            if (EventNo == 0)
            {
                // Each target list must already exist on GO; calling Add on a null list throws
                // NullReferenceException.
                GO.CreationActions.Add(Action);
            }

            //Destruction event
            if (EventNo == 1)
            {
                GO.DestructionActions.Add(Action);
            }

            //Periodical event
            if (EventNo == 2)
            {
                GO.PeriodicalActions.Add(Action);
            }

            //Collision event
            if (EventNo == 3)
            {
                GO.CollisionActions.Add(Action);
            }

            //Up arrow key pressed event
            if (EventNo == 4)
            {
                GO.UpPressedActions.Add(Action);
            }

            //Down arrow key pressed event
            if (EventNo == 5)
            {
                GO.DownPressedActions.Add(Action);
            }

            //Left arrow key pressed event
            if (EventNo == 6)
            {
                GO.LeftPressedActions.Add(Action);
            }

            //Right arrow key pressed event
            if (EventNo == 7)
            {
                GO.RightPressedActions.Add(Action);
            }

            //[Control] key pressed event
            if (EventNo == 8)
            {
                GO.BtnOnePressedActions.Add(Action);
            }

            //[S] key pressed event
            if (EventNo == 9)
            {
                GO.BtnTwoPressedActions.Add(Action);
            }

            //[Space] key pressed event
            if (EventNo == 10)
            {
                GO.BtnThreePressedActions.Add(Action);
            }

            //[Enter] key pressed event
            if (EventNo == 11)
            {
                GO.BtnFourPressedActions.Add(Action);
            }

            //[Shift] key pressed event
            if (EventNo == 12)
            {
                GO.BtnFivePressedActions.Add(Action);
            }

            //Up arrow key released event
            if (EventNo == 13)
            {
                GO.UpReleasedActions.Add(Action);
            }

            //Down arrow key released event
            if (EventNo == 14)
            {
                GO.DownReleasedActions.Add(Action);
            }

            //Left arrow key released event
            if (EventNo == 15)
            {
                GO.LeftReleasedActions.Add(Action);
            }

            //Right arrow key released event
            if (EventNo == 16)
            {
                GO.RightReleasedActions.Add(Action);
            }

            //[Control] key released event
            if (EventNo == 17)
            {
                GO.BtnOneReleasedActions.Add(Action);
            }

            //[S] key released event
            if (EventNo == 18)
            {
                GO.BtnTwoReleasedActions.Add(Action);
            }

            //[Space] key released event
            if (EventNo == 19)
            {
                GO.BtnThreeReleasedActions.Add(Action);
            }

            //[Enter] key released event
            if (EventNo == 20)
            {
                GO.BtnFourReleasedActions.Add(Action);
            }

            //[Shift] key released event
            if (EventNo == 21)
            {
                GO.BtnFiveReleasedActions.Add(Action);
            }

            //Up arrow key held event
            if (EventNo == 22)
            {
                GO.UpHoldActions.Add(Action);
            }

            //Down arrow key held event
            if (EventNo == 23)
            {
                GO.DownHoldActions.Add(Action);
            }

            //Left arrow key held event
            if (EventNo == 24)
            {
                GO.LeftHoldActions.Add(Action);
            }

            //Right arrow key held event
            if (EventNo == 25)
            {
                GO.RightHoldActions.Add(Action);
            }

            //[Control] key held event
            if (EventNo == 26)
            {
                GO.BtnOneHoldActions.Add(Action);
            }

            //[S] key held event
            if (EventNo == 27)
            {
                GO.BtnTwoHoldActions.Add(Action);
            }

            //[Space] key held event
            if (EventNo == 28)
            {
                GO.BtnThreeHoldActions.Add(Action);
            }

            //[Enter] key held event
            if (EventNo == 29)
            {
                GO.BtnFourHoldActions.Add(Action);
            }

            //[Shift] key held event
            if (EventNo == 30)
            {
                GO.BtnFiveHoldActions.Add(Action);
            }

            //Audio finished event
            if (EventNo == 31)
            {
                // This is the highest event number. LoadGameObject feeds fields 11 through 42 as
                // events 0 through 31, so this list is filled from field 42.
                GO.AudioFinishedActions.Add(Action);
            }

        }

        /// <summary>
        /// Returns true when the text parses as a 32-bit int under the current culture. "3.5",
        /// empty text, null, whitespace-only text and out-of-range values such as "3000000000" all
        /// return false. A number with surrounding spaces, such as " 42 ", or a leading sign is
        /// accepted.
        /// </summary>
        public static bool IsNumber(string input)
        {
            int Number;
            // The parsed value in Number is discarded; only whether parsing succeeded matters.
            if (int.TryParse(input, out Number))
            {
                return true;
            }
            else return false;
        }

        
    }
}
