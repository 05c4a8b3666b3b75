using System;
using System.Collections.Generic;
using System.IO;
using System.Speech.Synthesis;
using System.Windows.Forms;
using System.Diagnostics;
using System.Runtime.CompilerServices;

//Sonus modules import
using OpenTK.Audio;
using OpenTK.Audio.OpenAL;
using NAudio.Wave;
using NAudio.Vorbis;
using static NorteVik.Debug_MainClasses;
using static NorteVik.Debug_GlobalFunctions;

namespace NorteVik
{
    /// <summary>
    /// Shared static state for the debug runtime: OpenAL sources and buffers, loaded sounds, scene
    /// objects, global variables and TTS settings. AC is created by the static initializers, which
    /// run before any of these fields is first read.
    /// </summary>
    class Debug_Data
    {
        /// <summary>
        /// Debug Log which collects all script run data sent with the output script action.
        /// </summary>
        public static List<string> Debug_Log = new List<string>();
        /// <summary>
        /// Whether or not an Audio Channel is in use.
        /// </summary>
        public static bool[] Channels = new bool[16];
        //Object deep/shallow copying flag
        public static bool ShallowCopying = false;
        public static bool AssigningChannel = false;
        /// <summary>
        /// Audio channel 1.
        /// </summary>
        public static uint AudioChannel1 = 0;
        /// <summary>
        /// Audio buffer 1.
        /// </summary>
        public static uint AudioBuffer1 = 0;
        /// <summary>
        /// Audio Source 1.
        /// </summary>
        public static VorbisWaveReader AudioSource1;
        /// <summary>
        /// Channel 1 Stopped EventHandler
        /// </summary>
        public static EventHandler<StoppedEventArgs> Channel1StoppedHandler;
        /// <summary>
        /// Audio channel 2.
        /// </summary>
        public static uint AudioChannel2 = 1;
        /// <summary>
        /// Audio buffer 2.
        /// </summary>
        public static uint AudioBuffer2 = 1;
        /// <summary>
        /// Audio Source 2
        /// </summary>
        public static VorbisWaveReader AudioSource2;
        /// <summary>
        /// Channel 2 Stopped EventHandler
        /// </summary>
        public static EventHandler<StoppedEventArgs> Channel2StoppedHandler;
        /// <summary>
        /// Audio channel 3.
        /// </summary>
        public static uint AudioChannel3 = 3-1;
        /// <summary>
        /// Audio buffer 3.
        /// </summary>
        public static uint AudioBuffer3 = 2;
        /// <summary>
        /// Audio Source 3
        /// </summary>
        public static VorbisWaveReader AudioSource3;
        /// <summary>
        /// Channel 3 Stopped EventHandler
        /// </summary>
        public static EventHandler<StoppedEventArgs> Channel3StoppedHandler;
        /// <summary>
        /// Audio channel 4.
        /// </summary>
        public static uint AudioChannel4 = 4 - 1;
        /// <summary>
        /// Audio buffer 4.
        /// </summary>
        public static uint AudioBuffer4 = 3;
        /// <summary>
        /// Audio Source 4
        /// </summary>
        public static VorbisWaveReader AudioSource4;
        /// <summary>
        /// Channel 4 Stopped EventHandler
        /// </summary>
        public static EventHandler<StoppedEventArgs> Channel4StoppedHandler;
        /// <summary>
        /// Audio channel 5.
        /// </summary>
        public static uint AudioChannel5 = 5 - 1;
        /// <summary>
        /// Audio buffer 5.
        /// </summary>
        public static uint AudioBuffer5 = 4;
        /// <summary>
        /// Audio Source 5
        /// </summary>
        public static VorbisWaveReader AudioSource5;
        /// <summary>
        /// Channel 5 Stopped EventHandler
        /// </summary>
        public static EventHandler<StoppedEventArgs> Channel5StoppedHandler;
        /// <summary>
        /// Audio channel 6.
        /// </summary>
        public static uint AudioChannel6 = 6 - 1;
        /// <summary>
        /// Audio buffer 6.
        /// </summary>
        public static uint AudioBuffer6 = 5;
        /// <summary>
        /// Audio Source 6
        /// </summary>
        public static VorbisWaveReader AudioSource6;
        /// <summary>
        /// Channel 6 Stopped EventHandler
        /// </summary>
        public static EventHandler<StoppedEventArgs> Channel6StoppedHandler;
        /// <summary>
        /// Audio channel 7.
        /// </summary>
        public static uint AudioChannel7 = 7 - 1;
        /// <summary>
        /// Audio buffer 7.
        /// </summary>
        public static uint AudioBuffer7 = 6;
        /// <summary>
        /// Audio Source 7
        /// </summary>
        public static VorbisWaveReader AudioSource7;
        /// <summary>
        /// Channel 7 Stopped EventHandler
        /// </summary>
        public static EventHandler<StoppedEventArgs> Channel7StoppedHandler;
        /// <summary>
        /// Audio channel 8.
        /// </summary>
        public static uint AudioChannel8 = 8 - 1;
        /// <summary>
        /// Audio buffer 8.
        /// </summary>
        public static uint AudioBuffer8 = 7;
        /// <summary>
        /// Audio Source 8
        /// </summary>
        public static VorbisWaveReader AudioSource8;
        /// <summary>
        /// Channel 8 Stopped EventHandler
        /// </summary>
        public static EventHandler<StoppedEventArgs> Channel8StoppedHandler;
        /// <summary>
        /// Audio channel 9.
        /// </summary>
        public static uint AudioChannel9 = 9 - 1;
        /// <summary>
        /// Audio buffer 9.
        /// </summary>
        public static uint AudioBuffer9 = 8;
        /// <summary>
        /// Audio Source 9
        /// </summary>
        public static VorbisWaveReader AudioSource9;
        /// <summary>
        /// Channel 9 Stopped EventHandler
        /// </summary>
        public static EventHandler<StoppedEventArgs> Channel9StoppedHandler;
        /// <summary>
        /// Audio channel 10.
        /// </summary>
        public static uint AudioChannel10 = 10 - 1;
        /// <summary>
        /// Audio buffer 10.
        /// </summary>
        public static uint AudioBuffer10 = 9;
        /// <summary>
        /// Audio Source 10
        /// </summary>
        public static VorbisWaveReader AudioSource10;
        /// <summary>
        /// Channel 10 Stopped EventHandler
        /// </summary>
        public static EventHandler<StoppedEventArgs> Channel10StoppedHandler;
        /// <summary>
        /// Audio channel 11.
        /// </summary>
        public static uint AudioChannel11 = 11 - 1;
        /// <summary>
        /// Audio buffer 11.
        /// </summary>
        public static uint AudioBuffer11 = 10;
        /// <summary>
        /// Audio Source 11
        /// </summary>
        public static VorbisWaveReader AudioSource11;
        /// <summary>
        /// Channel 11 Stopped EventHandler
        /// </summary>
        public static EventHandler<StoppedEventArgs> Channel11StoppedHandler;
        /// <summary>
        /// Audio channel 12.
        /// </summary>
        public static uint AudioChannel12 = 12 - 1;
        /// <summary>
        /// Audio buffer 12.
        /// </summary>
        public static uint AudioBuffer12 = 11;
        /// <summary>
        /// Audio Source 12
        /// </summary>
        public static VorbisWaveReader AudioSource12;
        /// <summary>
        /// Channel 12 Stopped EventHandler
        /// </summary>
        public static EventHandler<StoppedEventArgs> Channel12StoppedHandler;
        /// <summary>
        /// Audio channel 13.
        /// </summary>
        public static uint AudioChannel13 = 13 - 1;
        /// <summary>
        /// Audio buffer 13.
        /// </summary>
        public static uint AudioBuffer13 = 12;
        /// <summary>
        /// Audio Source 13
        /// </summary>
        public static VorbisWaveReader AudioSource13;
        /// <summary>
        /// Channel 13 Stopped EventHandler
        /// </summary>
        public static EventHandler<StoppedEventArgs> Channel13StoppedHandler;
        /// <summary>
        /// Audio channel 14.
        /// </summary>
        public static uint AudioChannel14 = 14 - 1;
        /// <summary>
        /// Audio buffer 14.
        /// </summary>
        public static uint AudioBuffer14 = 13;
        /// <summary>
        /// Audio Source 14
        /// </summary>
        public static VorbisWaveReader AudioSource14;
        /// <summary>
        /// Channel 14 Stopped EventHandler
        /// </summary>
        public static EventHandler<StoppedEventArgs> Channel14StoppedHandler;
        /// <summary>
        /// Audio channel 15.
        /// </summary>
        public static uint AudioChannel15 = 15 - 1;
        /// <summary>
        /// Audio buffer 15.
        /// </summary>
        public static uint AudioBuffer15 = 14;
        /// <summary>
        /// Audio Source 15
        /// </summary>
        public static VorbisWaveReader AudioSource15;
        /// <summary>
        /// Channel 15 Stopped EventHandler
        /// </summary>
        public static EventHandler<StoppedEventArgs> Channel15StoppedHandler;
        /// <summary>
        /// Audio channel 16.
        /// </summary>
        public static uint AudioChannel16 = 16 - 1;
        /// <summary>
        /// Audio buffer 16.
        /// </summary>
        public static uint AudioBuffer16 = 15;
        /// <summary>
        /// Audio Source 16
        /// </summary>
        public static VorbisWaveReader AudioSource16;
        /// <summary>
        /// Channel 16 Stopped EventHandler
        /// </summary>
        public static EventHandler<StoppedEventArgs> Channel16StoppedHandler;

        /// <summary>
        /// Collection of audio channels
        /// </summary>
        public static uint[] AudioChannels = { AudioChannel1,AudioChannel2, AudioChannel3, AudioChannel4, AudioChannel5, AudioChannel6,
            AudioChannel7, AudioChannel8, AudioChannel9, AudioChannel10, AudioChannel11, AudioChannel12, AudioChannel13, AudioChannel14,
            AudioChannel15, AudioChannel16};
        /// <summary>
        /// Collection of NAudio EventHandlers
        /// </summary>
        public static EventHandler<StoppedEventArgs>[] PlaybackStoppedHandlers = { Channel1StoppedHandler, Channel2StoppedHandler,
            Channel3StoppedHandler, Channel4StoppedHandler, Channel5StoppedHandler, Channel6StoppedHandler, Channel7StoppedHandler,
            Channel8StoppedHandler, Channel9StoppedHandler, Channel10StoppedHandler, Channel11StoppedHandler, Channel12StoppedHandler,
            Channel13StoppedHandler, Channel14StoppedHandler, Channel15StoppedHandler, Channel16StoppedHandler};

        /// <summary>
        /// Key-pair list containing all global variables and their respective names.
        /// </summary>
        public static List<string[]> GlobalVariables = new List<string[]>();
        /// <summary>
        /// Main list of all scene objects within the current scene.
        /// </summary>
        public static List<GameObject> GameObjects = new List<GameObject>();
        /// <summary>
        /// All sound objects currently in memory.
        /// </summary>
        public static List<String> LoadedSounds = new List<String>();
        /// <summary>
        /// Despite the name, holds OpenAL buffer names from BufferFromOgg; index i belongs to
        /// LoadedSounds[i].
        /// </summary>
        public static List<uint> LoadedSoundPaths = new List<uint>();
        /// <summary>
        /// File names relative to the game's Audio folder, aligned by index with LoadedSounds;
        /// SaveGame writes these so LoadGame can rebuild the buffers.
        /// </summary>
        public static List<String> SavedSoundPaths = new List<String>();

        /// <summary>
        /// Global flag for tts speaking.
        /// </summary>
        public static bool TTSHold = false;
        /// <summary>
        /// Dedicated TTS ID for input console, enums tracked by ID instead of a flort
        /// </summary>
        public static int TTSRunID = 0;
        /// <summary>
        /// Track the most recent TTS command running using an ID
        /// </summary>
        public static int TTSLastID = 0;
        /// <summary>
        /// Global TTS volume, mirror of Enumerated Lists but by value
        /// </summary>
        public static int TTSVolume = 50;
        /// <summary>
        /// Global TTS Word/Character rate, mirror of Enumerated Lists but by value
        /// </summary>
        public static int TTSWordRate = 175;
        /// <summary>
        /// Arrays for TTS Strings
        /// </summary>
        public static string[] TTS = new string[100];
        /// <summary>
        /// Vol for TTS 0-99
        /// </summary>
        public static int[] TTS_Vol = new int[100];
        /// <summary>
        /// WPM for TTS 0-99
        /// </summary>
        public static int[] TTS_WW = new int[100];
        /// <summary>
        /// Stop flag for TTS 0-99, an safety lock
        /// </summary>
        public static bool[] TTS_Stop = new bool[100];
        /// <summary>
        /// Busy flag, used to wait until TTS is done
        /// </summary>
        public static bool[] TTS_Busy = new bool[100];
        public static string TTS0 = "";
        /// <summary>
        /// Vol for TTS 0
        /// </summary>
        public static int TTS0_Vol = 0;
        /// <summary>
        /// WPM for TTS 0
        /// </summary>
        public static int TTS0_WW = 0;
        public static string TTS1 = "";
        /// <summary>
        /// Vol for TTS 1
        /// </summary>
        public static int TTS1_Vol = 0;
        /// <summary>
        /// WPM for TTS 1
        /// </summary>
        public static int TTS1_WW = 0;
        public static string TTS2 = "";
        /// <summary>
        /// Vol for TTS 2
        /// </summary>
        public static int TTS2_Vol = 0;
        /// <summary>
        /// WPM for TTS 2
        /// </summary>
        public static int TTS2_WW = 0;
        public static string TTS3 = "";
        /// <summary>
        /// Vol for TTS 3
        /// </summary>
        public static int TTS3_Vol = 0;
        /// <summary>
        /// WPM for TTS 3
        /// </summary>
        public static int TTS3_WW = 0;
        public static string TTS4 = "";
        /// <summary>
        /// Vol for TTS 4
        /// </summary>
        public static int TTS4_Vol = 0;
        /// <summary>
        /// WPM for TTS 4
        /// </summary>
        public static int TTS4_WW = 0;
        public static string TTS5 = "";
        /// <summary>
        /// Vol for TTS 5
        /// </summary>
        public static int TTS5_Vol = 0;
        /// <summary>
        /// WPM for TTS 5
        /// </summary>
        public static int TTS5_WW = 0;
        public static string TTS6 = "";
        /// <summary>
        /// Vol for TTS 6
        /// </summary>
        public static int TTS6_Vol = 0;
        /// <summary>
        /// WPM for TTS 6
        /// </summary>
        public static int TTS6_WW = 0;
        public static string TTS7 = "";
        /// <summary>
        /// Vol for TTS 7
        /// </summary>
        public static int TTS7_Vol = 0;
        /// <summary>
        /// WPM for TTS 7
        /// </summary>
        public static int TTS7_WW = 0;
        public static string TTS8 = "";
        /// <summary>
        /// Vol for TTS 8
        /// </summary>
        public static int TTS8_Vol = 0;
        /// <summary>
        /// WPM for TTS 8
        /// </summary>
        public static int TTS8_WW = 0;
        public static string TTS9 = "";
        /// <summary>
        /// Vol for TTS 9
        /// </summary>
        public static int TTS9_Vol = 0;
        /// <summary>
        /// WPM for TTS 9
        /// </summary>
        public static int TTS9_WW = 0;
        public static string TTS10 = "";
        /// <summary>
        /// Vol for TTS 10
        /// </summary>
        public static int TTS10_Vol = 0;
        /// <summary>
        /// WPM for TTS 10
        /// </summary>
        public static int TTS10_WW = 0;
        public static string TTS11 = "";
        /// <summary>
        /// Vol for TTS 11
        /// </summary>
        public static int TTS11_Vol = 0;
        /// <summary>
        /// WPM for TTS 11
        /// </summary>
        public static int TTS11_WW = 0;
        public static string TTS12 = "";
        /// <summary>
        /// Vol for TTS 12
        /// </summary>
        public static int TTS12_Vol = 0;
        /// <summary>
        /// WPM for TTS 12
        /// </summary>
        public static int TTS12_WW = 0;
        public static string TTS13 = "";
        /// <summary>
        /// Vol for TTS 13
        /// </summary>
        public static int TTS13_Vol = 0;
        /// <summary>
        /// WPM for TTS 13
        /// </summary>
        public static int TTS13_WW = 0;
        public static string TTS14 = "";
        /// <summary>
        /// Vol for TTS 14
        /// </summary>
        public static int TTS14_Vol = 0;
        /// <summary>
        /// WPM for TTS 14
        /// </summary>
        public static int TTS14_WW = 0;
        public static string TTS15 = "";
        /// <summary>
        /// Vol for TTS 15
        /// </summary>
        public static int TTS15_Vol = 0;
        /// <summary>
        /// WPM for TTS 15
        /// </summary>
        public static int TTS15_WW = 0;
        public static string TTS16 = "";
        /// <summary>
        /// Vol for TTS 16
        /// </summary>
        public static int TTS16_Vol = 0;
        /// <summary>
        /// WPM for TTS 16
        /// </summary>
        public static int TTS16_WW = 0;
        public static string TTS17 = "";
        /// <summary>
        /// Vol for TTS 17
        /// </summary>
        public static int TTS17_Vol = 0;
        /// <summary>
        /// WPM for TTS 17
        /// </summary>
        public static int TTS17_WW = 0;
        public static string TTS18 = "";
        /// <summary>
        /// Vol for TTS 18
        /// </summary>
        public static int TTS18_Vol = 0;
        /// <summary>
        /// WPM for TTS 18
        /// </summary>
        public static int TTS18_WW = 0;
        public static string TTS19 = "";
        /// <summary>
        /// Vol for TTS 19
        /// </summary>
        public static int TTS19_Vol = 0;
        /// <summary>
        /// WPM for TTS 19
        /// </summary>
        public static int TTS19_WW = 0;

        /// <summary>
        /// Debug Global Unique Object Indentifiers
        /// </summary>
        public static int ObjectIDs;

        //OpenAL controls for environment, default global masters
        /// <summary>
        /// Global rolloff factor
        /// </summary>
        public static float GlobalRolloffFactor = 1f;
        /// <summary>
        /// Global refrence distance
        /// </summary>
        public static float GlobalRefDistance = 10f;
        /// <summary>
        /// Global maximum refrence distance
        /// </summary>
        public static float GlobalRefMaxDistance = 100f;
        /// <summary>
        /// Listener X direction
        /// </summary>
        public static float DirectionX = 0;
        /// <summary>
        /// Listener Y direction
        /// </summary>
        public static float DirectionY = 0;
        /// <summary>
        /// Listener Z direction
        /// </summary>
        public static float DirectionZ = 0;

        //Slow down switch
        public static bool HoldChannelCheck = false;
        ///Input timer IDs
        public static int PressRuns = 0;
        public static int UpPressRuns = 0;
        public static int DownPressRuns = 0;
        public static int LeftPressRuns = 0;
        public static int RightPressRuns = 0;
        public static int Btn1PressRuns = 0;
        public static int Btn2PressRuns = 0;
        public static int Btn3PressRuns = 0;
        public static int Btn4PressRuns = 0;
        public static int Btn5PressRuns = 0;
        /// <summary>
        /// Busy flag for channel 1
        /// </summary>
        public static bool AudioChannel1Playing = false;
        /// <summary>
        /// Busy flag for channel 2
        /// </summary>
        public static bool AudioChannel2Playing = false;
        /// <summary>
        /// Busy flag for channel 3
        /// </summary>
        public static bool AudioChannel3Playing = false;
        /// <summary>
        /// Busy flag for channel 4
        /// </summary>
        public static bool AudioChannel4Playing = false;
        /// <summary>
        /// Busy flag for channel 5
        /// </summary>
        public static bool AudioChannel5Playing = false;
        /// <summary>
        /// Busy flag for channel 6
        /// </summary>
        public static bool AudioChannel6Playing = false;
        /// <summary>
        /// Busy flag for channel 7
        /// </summary>
        public static bool AudioChannel7Playing = false;
        /// <summary>
        /// Busy flag for channel 8
        /// </summary>
        public static bool AudioChannel8Playing = false;
        /// <summary>
        /// Busy flag for channel 9
        /// </summary>
        public static bool AudioChannel9Playing = false;
        /// <summary>
        /// Busy flag for channel 10
        /// </summary>
        public static bool AudioChannel10Playing = false;
        /// <summary>
        /// Busy flag for channel 11
        /// </summary>
        public static bool AudioChannel11Playing = false;
        /// <summary>
        /// Busy flag for channel 12
        /// </summary>
        public static bool AudioChannel12Playing = false;
        /// <summary>
        /// Busy flag for channel 13
        /// </summary>
        public static bool AudioChannel13Playing = false;
        /// <summary>
        /// Busy flag for channel 14
        /// </summary>
        public static bool AudioChannel14Playing = false;
        /// <summary>
        /// Busy flag for channel 15
        /// </summary>
        public static bool AudioChannel15Playing = false;
        /// <summary>
        /// Busy flag for channel 16
        /// </summary>
        public static bool AudioChannel16Playing = false;

        //OpenAL ----------------------------------------------
        public static AudioContext AC = new AudioContext();
        //-----------------------------------------------------

        /// <summary>
        /// Initiate OpenAL.
        /// </summary>
        public static void Init()
        {
            //Assign sources to OpenAL channels
            AL.GenSource(out AudioChannels[0]);
            // Each out argument stores the new source name in the array slot itself; the
            // AudioChannelN fields were copied into the array at initialization and keep their old
            // values.
            AL.GenSource(out AudioChannels[1]);
            AL.GenSource(out AudioChannels[2]);
            AL.GenSource(out AudioChannels[3]);
            AL.GenSource(out AudioChannels[4]);
            AL.GenSource(out AudioChannels[5]);
            AL.GenSource(out AudioChannels[6]);
            AL.GenSource(out AudioChannels[7]);
            AL.GenSource(out AudioChannels[8]);
            AL.GenSource(out AudioChannels[9]);
            AL.GenSource(out AudioChannels[10]);
            AL.GenSource(out AudioChannels[11]);
            AL.GenSource(out AudioChannels[12]);
            AL.GenSource(out AudioChannels[13]);
            AL.GenSource(out AudioChannels[14]);
            AL.GenSource(out AudioChannels[15]);

            // These AudioBufferN buffers are separate from the per-sound buffers BufferFromOgg
            // creates, which are the ones SetAudioSource attaches to channels.
            AL.GenBuffer(out AudioBuffer1);
            AL.GenBuffer(out AudioBuffer2);
            AL.GenBuffer(out AudioBuffer3);
            AL.GenBuffer(out AudioBuffer4);
            AL.GenBuffer(out AudioBuffer5);
            AL.GenBuffer(out AudioBuffer6);
            AL.GenBuffer(out AudioBuffer7);
            AL.GenBuffer(out AudioBuffer8);
            AL.GenBuffer(out AudioBuffer9);
            AL.GenBuffer(out AudioBuffer10);
            AL.GenBuffer(out AudioBuffer11);
            AL.GenBuffer(out AudioBuffer12);
            AL.GenBuffer(out AudioBuffer13);
            AL.GenBuffer(out AudioBuffer14);
            AL.GenBuffer(out AudioBuffer15);
        }

        /// <summary>
        /// Sets an audio channel's buffer from a loaded sound.
        /// </summary>
        /// <param name="Index">Audio channel ID.</param>
        /// <param name="Source">Loaded sound name.</param>
        public static void SetAudioSource(int Index, String Source)
        {
            try
            {
                // Index must be 0-15; an out-of-range index throws and ends up in the message box.
                // An unknown sound name passes 999 from GetSoundObject as the buffer.
                AL.Source(AudioChannels[Index], ALSourcei.Buffer, (int)GetSoundObject(Source));
            }
            catch (Exception)
            { MessageBox.Show("Error: failed to set audio source " + Source); }
        }

        /// <summary>
        /// Pos is a sample offset, not seconds or bytes: 2 s into a 44100 Hz sound is 88200. Index
        /// must be 0-15.
        /// </summary>
        public static void SetAudioSourcePosition(int Index, int Pos)
        {
            AL.Source(AudioChannels[Index], ALSourcei.SampleOffset, Pos);
        }

        /// <summary>
        /// Search for and return a global variable's value.
        /// </summary>
        /// <param name="VariableName">Variable name to search for.</param>
        /// <returns>Contents of variable, or "Null" on fail.</returns>
        public static String GetVarVal(String VariableName)
        {
            // Linear search; with duplicate names the earliest entry wins.
            for (int i = 0; i < GlobalVariables.Count; i++)
            {
                if (GlobalVariables[i][0] == VariableName)
                {
                    return GlobalVariables[i][1];
                }
            }
            // The literal "Null" can also be a stored value, so a caller cannot tell it from a
            // missing variable.
            return "Null";
        }

        /// <summary>
        /// Search for and return a local variable's value.
        /// </summary>
        /// <param name="VariableName">Variable name to search for.</param>
        /// <returns>Contents of variable, or "Null" on fail.</returns>
        public static String GetLocalVarVal(GameObject GO, String VariableName)
        {
            // Same lookup over the object's own variables; GO must not be null.
            for (int i = 0; i < GO.LocalVariables.Count; i++)
            {
                if (GO.LocalVariables[i][0] == VariableName)
                {
                    return GO.LocalVariables[i][1];
                }
            }
            return "Null";
        }

        /// <summary>
        /// Get an OpenAL buffer from a loaded sound.
        /// </summary>
        /// <param name="SoundName">Sound name to search for.</param>
        /// <returns>OpenAL buffer, or 999 on fail.</returns>
        public static uint GetSoundObject(String SoundName)
        {
            // LoadedSounds and LoadedSoundPaths are parallel lists; a match at i returns the
            // buffer at the same i.
            for(int i = 0;i< LoadedSounds.Count;i++)
            {
                if(LoadedSounds[i] == SoundName)
                {
                    return LoadedSoundPaths[i];
                }
            }
            // 999 marks a missing sound; SetAudioSource passes it on as a buffer name.
            return 999;
        }

        /// <summary>
        /// Get a scene object from the current GameObjects list.
        /// </summary>
        /// <param name="GOName">Scene object name to search for, case sensitive.</param>
        /// <returns>Game Object on success, null on failure.</returns>
        public static GameObject GetGameObject(String GOName)
        {
            // First object with an exact, case-sensitive name match; later objects with the same
            // name are never returned.
            foreach (GameObject GO in GameObjects)
            {
                if (GO.Name == GOName)
                {
                    return GO;
                }
            }
            return null;
        }

        /// <summary>
        /// Writes twelve fields to SAVEGAME.csv, each followed by '•', in the order LoadGame reads
        /// them by position: objects, ObjectIDs, globals, sounds, TTS volume, TTS rate, then six
        /// environment floats.
        /// </summary>
        public static void SaveGame()
        {
            String SS = "";
            // Iterates a reference copy of GameObjects, so this loop does not throw if the main
            // list changes meanwhile.
            List<GameObject> GOL = CreateShallowGOList();

            foreach (GameObject GO in GOL)
            {
                // Records whether audio is running so LoadGame can restart it for this object.
                GO.SavedAudio = GO.AudioRunning;
                SS += Debug_GlobalFunctions.OutputGOForSave(GO);
            }

            String ObjID = ObjectIDs.ToString();

            //Save variables
            String SaveVarString = "";
            int PrintCount = 0;
            for (int i = 0; i < GlobalVariables.Count; i++)
            {
                String VarName = GlobalVariables[i][0];
                String VarValue = GlobalVariables[i][1];
                // Names and values alternate with '◙': two variables give "a◙1◙b◙2". A name or
                // value containing '◙' or '•' shifts every later pair on load.
                SaveVarString += VarName + "◙" + VarValue;
                // PrintCount always equals i here; the check puts '◙' between entries but not
                // after the last.
                if (PrintCount < GlobalVariables.Count - 1)
                {
                    SaveVarString += "◙";
                }
                PrintCount++;
            }

            //Save Audio Resources
            String SaveSounds = "";
            PrintCount = 0;
            for (int i = 0; i < SavedSoundPaths.Count; i++)
            {
                // Pairs each sound name with its relative path; LoadAudioFile and UnloadAudioFile
                // keep both lists in step.
                SaveSounds += LoadedSounds[i] + "◙" + SavedSoundPaths[i];
                if (PrintCount < SavedSoundPaths.Count - 1)
                {
                    SaveSounds += "◙";
                }
                PrintCount++;
            }

            //Save Volumes
            String SaveTTSVol = TTSVolume.ToString();
            //Save WPM
            String SaveTTSWW = TTSWordRate.ToString();
            //Save Environment
            String opglobalrolloffFactor = GlobalRolloffFactor.ToString();
            // The six environment floats use the current culture, as do the matching Single.Parse
            // calls in LoadGame, so a save reads back only under a culture with the same decimal
            // separator.
            String opglobalrefDistance = GlobalRefDistance.ToString();
            String opglobalrefMaxDistance = GlobalRefMaxDistance.ToString();
            String opglobaldirectionX = DirectionX.ToString();
            String opglobaldirectionY = DirectionY.ToString();
            String opglobaldirectionZ = DirectionZ.ToString();

            // Array order is the file format; LoadGame maps fields by position, so inserting or
            // reordering here needs the same change to its BreakAt checks.
            String[] lines = {
                 SS,
                 ObjID,
                 SaveVarString,
                 SaveSounds,
                 SaveTTSVol,
                 SaveTTSWW,
                 opglobalrolloffFactor,
                 opglobalrefDistance,
                 opglobalrefMaxDistance,
                 opglobaldirectionX,
                 opglobaldirectionY,
                 opglobaldirectionZ};

            // Overwrites any previous save.
            using (StreamWriter outputFile = new StreamWriter(Data.DebugSaveDirectory + "/SAVEGAME.csv"))
            {
                foreach (String line in lines)
                {
                    // Every field, the last included, is followed by '•', so splitting on load
                    // yields a thirteenth, empty piece.
                    outputFile.Write(line + "•");
                }
            }
        }

        /// <summary>
        /// Replaces the running scene, globals and sounds with SAVEGAME.csv, then restarts saved
        /// audio. Everything is cleared before the file is opened, so a missing or malformed file
        /// leaves an empty scene.
        /// </summary>
        public static void LoadGame()
        {
            GlobalVariables.Clear();
            // Clears the game objects and also frees their Channels.
            ClearAllObjects(null);

            // ClearAllObjects runs before UnloadAllAudio: it stops each object's channel, and
            // DeleteSoundBuffer only detaches buffers from channels that are neither playing nor
            // paused.
            ObjectIDs = 0;
            //Clear audio object dictionaries
            UnloadAllAudio();

            StreamReader File = new StreamReader(Data.DebugSaveDirectory + "/SAVEGAME.csv");
            String[] Lines = File.ReadToEnd().Split('\u2022');
            int BreakAt = 0;
            // BreakAt is the field position; the empty piece after the final '•' matches no
            // branch.
            foreach (String Before in Lines)
            {
                if (BreakAt == 0)
                {
                    // Trim removes brackets and quotes at the ends only.
                    string L = Before.Trim('[', ']', '\'');
                    char[] charSeparators = new char[] { '♥' };
                    // Objects are separated by '♥'; dropping empty entries makes an empty first
                    // field load no objects.
                    String[] Scene = L.Split(charSeparators, StringSplitOptions.RemoveEmptyEntries);
                    foreach (String IndLines in Scene)
                    {
                        // Fields within an object are separated by '◘'; indices up to 48 are read,
                        // so a shorter record throws IndexOutOfRangeException.
                        String[] ND2 = IndLines.Split('◘');

                        GameObject NewLoadedGO = new GameObject();

                        // Int32.Parse throws FormatException on a non-integer field, which aborts
                        // the rest of the load.
                        NewLoadedGO.ID = Int32.Parse(ND2[0]);
                        NewLoadedGO.Name = ND2[1];
                        NewLoadedGO.X = Int32.Parse(ND2[2]);
                        NewLoadedGO.Y = Int32.Parse(ND2[3]);
                        NewLoadedGO.Z = Int32.Parse(ND2[4]);
                        NewLoadedGO.BX = Int32.Parse(ND2[5]);
                        NewLoadedGO.BY = Int32.Parse(ND2[6]);
                        NewLoadedGO.BZ = Int32.Parse(ND2[7]);
                        // Delay alone is parsed with the invariant culture; the environment floats
                        // further down use the current culture.
                        NewLoadedGO.Delay = Single.Parse(ND2[8], System.Globalization.CultureInfo.InvariantCulture);
                        // Either capitalisation loads as true here; the other flags below accept
                        // only "True".
                        if (ND2[9] == "true" || ND2[9] == "True")
                        { NewLoadedGO.HasRunCreation = true; }
                        else { NewLoadedGO.HasRunCreation = false; }
                        // "True" maps to AudioLoops -1, anything else to 0.
                        if (ND2[10] == "True") { NewLoadedGO.AudioLoops = -1; }
                        else { NewLoadedGO.AudioLoops = 0; }
                        //Variable search
                        List<String> Vars = new List<String>();
                        List<String> VarVals = new List<String>();
                        // Local variables are name◙value pairs; a single piece, such as an empty
                        // field, adds none. The field must split into an even number of pieces.
                        String[] Vars2 = ND2[11].Split('◙');
                        if (Vars2.Length > 1)
                        {
                            for (int i = 0; i < Vars2.Length; i = i + 2)
                            {
                                Vars.Add(Vars2[i]);
                                VarVals.Add(Vars2[i + 1]);
                            }
                        }
                        if (Vars.Count == VarVals.Count)
                        {
                            for (int i = 0; i < Vars.Count; i++)
                            {
                                String VarName = Vars[i];
                                String VarValue = VarVals[i];

                                String[] Create = { VarName, VarValue };
                                NewLoadedGO.LocalVariables.Add(Create);
                            }
                        }
                        else { System.Windows.Forms.MessageBox.Show("Error: Variable inconsitency"); }

                        // Fields 12 to 43 hold the 32 action lists for indices 0-31; each index
                        // must get the field the save wrote that list to, so the pairing below is
                        // part of the format.
                        Debug_GlobalFunctions.LoadObjectActions(NewLoadedGO, ND2[12], 0);
                        Debug_GlobalFunctions.LoadObjectActions(NewLoadedGO, ND2[13], 1);
                        Debug_GlobalFunctions.LoadObjectActions(NewLoadedGO, ND2[14], 2);
                        Debug_GlobalFunctions.LoadObjectActions(NewLoadedGO, ND2[15], 3);
                        Debug_GlobalFunctions.LoadObjectActions(NewLoadedGO, ND2[16], 4);
                        Debug_GlobalFunctions.LoadObjectActions(NewLoadedGO, ND2[17], 5);
                        Debug_GlobalFunctions.LoadObjectActions(NewLoadedGO, ND2[19], 6);
                        Debug_GlobalFunctions.LoadObjectActions(NewLoadedGO, ND2[18], 7);
                        Debug_GlobalFunctions.LoadObjectActions(NewLoadedGO, ND2[20], 8);
                        Debug_GlobalFunctions.LoadObjectActions(NewLoadedGO, ND2[21], 9);
                        Debug_GlobalFunctions.LoadObjectActions(NewLoadedGO, ND2[22], 10);
                        Debug_GlobalFunctions.LoadObjectActions(NewLoadedGO, ND2[23], 11);
                        Debug_GlobalFunctions.LoadObjectActions(NewLoadedGO, ND2[24], 12);
                        Debug_GlobalFunctions.LoadObjectActions(NewLoadedGO, ND2[25], 13);
                        Debug_GlobalFunctions.LoadObjectActions(NewLoadedGO, ND2[26], 14);
                        Debug_GlobalFunctions.LoadObjectActions(NewLoadedGO, ND2[28], 15);
                        Debug_GlobalFunctions.LoadObjectActions(NewLoadedGO, ND2[27], 16);
                        Debug_GlobalFunctions.LoadObjectActions(NewLoadedGO, ND2[29], 17);
                        Debug_GlobalFunctions.LoadObjectActions(NewLoadedGO, ND2[30], 18);
                        Debug_GlobalFunctions.LoadObjectActions(NewLoadedGO, ND2[31], 19);
                        Debug_GlobalFunctions.LoadObjectActions(NewLoadedGO, ND2[32], 20);
                        Debug_GlobalFunctions.LoadObjectActions(NewLoadedGO, ND2[33], 21);
                        Debug_GlobalFunctions.LoadObjectActions(NewLoadedGO, ND2[34], 22);
                        Debug_GlobalFunctions.LoadObjectActions(NewLoadedGO, ND2[35], 23);
                        Debug_GlobalFunctions.LoadObjectActions(NewLoadedGO, ND2[37], 24);
                        Debug_GlobalFunctions.LoadObjectActions(NewLoadedGO, ND2[36], 25);
                        Debug_GlobalFunctions.LoadObjectActions(NewLoadedGO, ND2[38], 26);
                        Debug_GlobalFunctions.LoadObjectActions(NewLoadedGO, ND2[39], 27);
                        Debug_GlobalFunctions.LoadObjectActions(NewLoadedGO, ND2[40], 28);
                        Debug_GlobalFunctions.LoadObjectActions(NewLoadedGO, ND2[41], 29);
                        Debug_GlobalFunctions.LoadObjectActions(NewLoadedGO, ND2[42], 30);
                        Debug_GlobalFunctions.LoadObjectActions(NewLoadedGO, ND2[43], 31);

                        //Load Audio/positional functions
                        if (ND2[44] == "True") { NewLoadedGO.SavedAudio = true; }
                        else { NewLoadedGO.SavedAudio = false; }

                        // SavedPositional picks which action restarts the sound once loading ends.
                        if (ND2[45] == "True") { NewLoadedGO.SavedPositional = true; }
                        else { NewLoadedGO.SavedPositional = false; }
                        NewLoadedGO.SavedAudioName = ND2[46];
                        NewLoadedGO.SavedAudioVolume = ND2[47];
                        if (ND2[48] == "True") { NewLoadedGO.IsListener = true; }
                        else { NewLoadedGO.IsListener = false; }

                        // No audio object is restored; playback is restarted through PerformAction
                        // after all fields are read.
                        NewLoadedGO.Audio = null;
                        GameObjects.Add(NewLoadedGO);
                    }
                }
                if (BreakAt == 1)
                {
                    string L = Before.Trim('[', ']', '\'');
                    // Replaces the 0 set at the start of LoadGame with the saved ObjectIDs value.
                    ObjectIDs = Int32.Parse(L);
                }
                if (BreakAt == 2)
                {//Search for and create global variables
                    List<String> Vars = new List<String>();
                    List<String> VarVals = new List<String>();
                    // Global variables use the same name◙value pairs; an empty field splits into
                    // one piece and adds none.
                    String[] Vars2 = Before.Split('◙');
                    if (Vars2.Length > 1)
                    {
                        for (int i = 0; i < Vars2.Length; i = i + 2)
                        {
                            Vars.Add(Vars2[i]);
                            VarVals.Add(Vars2[i + 1]);
                        }
                        if (Vars.Count == VarVals.Count)
                        {
                            for (int i = 0; i < Vars.Count; i++)
                            {
                                String VarName = Vars[i];
                                String VarValue = VarVals[i];

                                String[] Create = { VarName, VarValue };
                                GlobalVariables.Add(Create);
                            }
                        }
                    }
                }
                if (BreakAt == 3)
                {
                    // Sounds are name◙file pairs, the file relative to the Audio folder.
                    String[] Vars2 = Before.Split('◙');
                    if (Vars2.Length > 1)
                    {
                        for (int i = 0; i < Vars2.Length; i = i + 2)
                        {
                            // The relative name goes in as Path so the next SaveGame writes it
                            // unchanged.
                            LoadAudioFile(Vars2[i], Data.GameDirectory + "/Audio/" + Vars2[i + 1], Vars2[i + 1]);
                        }
                    }
                }
                if (BreakAt == 4)
                {
                    string L = Before.Trim('[', ']', '\'');
                    // Int32.Parse throws on an empty or non-numeric field.
                    TTSVolume = Int32.Parse(L);
                }
                if (BreakAt == 5)
                {
                    string L = Before.Trim('[', ']', '\'');
                    TTSWordRate = Int32.Parse(L);
                }
                //Config loading
                if (BreakAt == 6)
                {
                    string L = Before.Trim('[', ']', '\'');
                    // Current-culture parse, matching the ToString in SaveGame.
                    GlobalRolloffFactor = Single.Parse(L);
                }
                if (BreakAt == 7)
                {
                    string L = Before.Trim('[', ']', '\'');
                    GlobalRefDistance = Single.Parse(L);
                }
                if (BreakAt == 8)
                {
                    string L = Before.Trim('[', ']', '\'');
                    GlobalRefMaxDistance = Single.Parse(L);
                }
                if (BreakAt == 9)
                {
                    string L = Before.Trim('[', ']', '\'');
                    DirectionX = Single.Parse(L);
                }
                if (BreakAt == 10)
                {
                    string L = Before.Trim('[', ']', '\'');
                    DirectionY = Single.Parse(L);
                }
                if (BreakAt == 11)
                {
                    string L = Before.Trim('[', ']', '\'');
                    DirectionZ = Single.Parse(L);
                }
                BreakAt++;
            }

            File.Close();

            // Runs after the whole file is read, because the sounds in field 3 are loaded after
            // the objects in field 0 and must exist before playback starts.
            foreach (GameObject GO in GameObjects)
            {
                if (GO.SavedAudio)
                {
                    if (GO.SavedPositional)
                    {
                        // Six-element action input: action code, sound name, volume, then three
                        // empty arguments. "57" is used for positional audio, "36" otherwise.
                        String[] Input = { "57", GO.SavedAudioName, GO.SavedAudioVolume, "", "", "" };
                        GO.PerformAction(GO, Input, "");
                    }
                    else
                    {
                        String[] Input = { "36", GO.SavedAudioName, GO.SavedAudioVolume, "", "", "" };
                        GO.PerformAction(GO, Input, "");
                    }
                }
            }
        }

        /// <summary>
        /// Name is the lookup key, SO the full path decoded now, Path the relative name kept for
        /// saving. Unloading an existing Name first keeps one entry per name.
        /// </summary>
        public static void LoadAudioFile(String Name, String SO, String Path)
        {
            //Unload sound if it already exists.
            UnloadAudioFile(Name);
            // The three lists are appended together so index i describes the same sound in each.
            LoadedSounds.Add(Name);
            LoadedSoundPaths.Add(ALUtilities.BufferFromOgg(SO));
            SavedSoundPaths.Add(Path);
        }

        public static void UnloadAudioFile(String Name)
        {
            // The index is taken before Remove; both act on the first match, so Find points at the
            // entry just removed.
            int Find = LoadedSounds.IndexOf(Name);
            LoadedSounds.Remove(Name);
            // An unknown name changes nothing.
            if (Find != -1)
            {
                DeleteSoundBuffer(LoadedSoundPaths[Find]);
                LoadedSoundPaths.RemoveAt(Find);
                SavedSoundPaths.RemoveAt(Find);
            }
        }

        public static void UnloadAllAudio()
        {
            LoadedSounds.Clear();
            // Each buffer goes through DeleteSoundBuffer so idle channels release it before
            // deletion.
            LoadedSoundPaths.ForEach(DeleteSoundBuffer);
            LoadedSoundPaths.Clear();
            SavedSoundPaths.Clear();
        }

        /// <summary>
        /// Deletes a sound's OpenAL buffer, first taking it off each channel that holds it and no longer plays.
        /// </summary>
        /// <param name="Buffer">OpenAL buffer.</param>
        static void DeleteSoundBuffer(uint Buffer)
        {
            // OpenAL will not delete a buffer still attached to a source, so idle sources are
            // detached first; a playing or paused source keeps the buffer attached.
            foreach (uint Channel in AudioChannels)
            {
                int ChannelBuffer;
                AL.GetSource(Channel, ALGetSourcei.Buffer, out ChannelBuffer);
                if (ChannelBuffer == Buffer && AL.GetSourceState(Channel) != ALSourceState.Playing && AL.GetSourceState(Channel) != ALSourceState.Paused)
                {
                    // Buffer 0 is OpenAL's null buffer; setting it detaches the sound.
                    AL.Source(Channel, ALSourcei.Buffer, 0);
                }
            }
            AL.DeleteBuffer(ref Buffer);
        }

        /// <summary>
        /// Removes every object except ExceptionGO, matched by ID; null removes all. Objects
        /// holding a channel have it stopped and released first.
        /// </summary>
        public static void ClearAllObjects(GameObject ExceptionGO)
        {
            List<GameObject> GarbageCollection = new List<GameObject>();

            foreach (GameObject GO in GameObjects)
            {
                // -1 matches no object while IDs stay non-negative.
                int ExceptionGOID = -1;
                if (ExceptionGO != null)
                {
                    ExceptionGOID = ExceptionGO.ID;
                }
                if (GO.ID != ExceptionGOID)
                {
                    // ChannelID -1 means the object holds no channel.
                    if (GO.ChannelID != -1)
                    {
                        AL.SourceStop(Debug_Data.AudioChannels[GO.ChannelID]);
                        // Gain goes back to 1 so the next sound on this channel starts at full
                        // volume.
                        AL.Source(Debug_Data.AudioChannels[GO.ChannelID], ALSourcef.Gain, 1);
                        Debug_GlobalFunctions.SetAudioChannelState(GO.ChannelID, false);
                        GO.AudioRunning = false;
                        GO.KillEndPlayThread = true;
                    }
                    GO.ChannelID = -1;
                    GO.EndLoopThreadFlag = true;
                    // Removal is deferred: removing from GameObjects inside the foreach would
                    // throw InvalidOperationException.
                    GarbageCollection.Add(GO);
                }
            }

            foreach (GameObject GO in GarbageCollection)
            {
                GameObjects.Remove(GO);
            }
        }

        /// <summary>
        /// Appends name/value pairs from GlobalData.dat to GlobalVariables without clearing; with
        /// duplicate names GetVarVal returns the earlier entry.
        /// </summary>
        public static void LoadInVariables()
        {
            //Add enumerable files -----------------------------

            StreamReader VarIn = new StreamReader(System.IO.File.OpenRead(Data.GameDirectory + "/GlobalData.dat"));
            // Entries are separated by '◘', and name and value by '◙'.
            string[] MultiPiece = VarIn.ReadToEnd().Split('◘');
            VarIn.Close();

            // An empty file splits into one empty string, which this check skips.
            if (MultiPiece.Length != 0 && MultiPiece[0] != "")
            {
                for (int i = 0; i < MultiPiece.Length; i++)
                {
                    // An entry without '◙' throws IndexOutOfRangeException.
                    GlobalVariables.Add(new string[2] { MultiPiece[i].Split('◙')[0], MultiPiece[i].Split('◙')[1] });
                }
            }
        }

        /// <summary>
        /// Copies references, not objects: changes made through the returned list's items show in
        /// GameObjects. ShallowCopying is true while the copy runs.
        /// </summary>
        public static List<GameObject> CreateShallowGOList()
        {
            ShallowCopying = true;
            List<GameObject> dup = new List<GameObject>();
            // List enumeration throws InvalidOperationException if GameObjects changes during the
            // copy; the catch starts a fresh copy.
            try
            {
                foreach (GameObject GO in GameObjects)
                {
                    dup.Add(GO);
                }
            }
            catch (Exception)
            {
                dup = CreateShallowGOList();
            }
            ShallowCopying = false;
            return dup;
        }
    }
}
