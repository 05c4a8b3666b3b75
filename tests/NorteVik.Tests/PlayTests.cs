/*
 * Runs whole games through TestGame, one fact per feature. Each test writes object files with
 * Game.Object, starts them with Game.Play, lets the form's loop run with Pump or PumpUntil, and
 * reads the results back through Local, Get and Debug_Data. Creation actions are expected to be
 * done by the time Play returns. Timed behaviour (periodical events, waits, sounds, speech and
 * keys) is checked only after pumping for a set number of milliseconds. Most tests dispose the
 * game through using; the last disposes it by hand so it can inspect what closing leaves behind.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using OpenTK.Audio.OpenAL;
using Xunit;
using static NorteVik.Tests.TestGame;

namespace NorteVik.Tests
{
    public class PlayTests
    {
        /// <summary>
        /// Reads the playback position, in samples, of the OpenAL source on the object's current
        /// channel. The object must hold a channel, because an object with ChannelID -1 would index
        /// outside AudioChannels.
        /// </summary>
        static int SampleOffset(string Object)
        {
            int Offset;
            AL.GetSource(Debug_Data.AudioChannels[Get(Object).ChannelID], ALGetSourcei.SampleOffset, out Offset);
            return Offset;
        }

        /// <summary>
        /// Reads the state of the source on the object's channel, with the same precondition as
        /// SampleOffset.
        /// </summary>
        static ALSourceState State(string Object)
        {
            return AL.GetSourceState(Debug_Data.AudioChannels[Get(Object).ChannelID]);
        }

        /// <summary>
        /// Counts the cycle-start markers in the debug log. Comparing the count before and after a
        /// pump shows whether the main loop ran in between.
        /// </summary>
        static int LoopCycles()
        {
            return Debug_Data.Debug_Log.Count(Line => Line == "--Main Loop Cycle Start--");
        }

        [Fact]
        public void PlayLoadsTheGameRunsCreationAndStartsTheLoop()
        {
            using (TestGame Game = new TestGame())
            {
                Game.Play();
                Assert.Equal("0", Debug_Data.GetVarVal("Score"));
                Assert.Equal("1", Debug_Data.GetVarVal("Level"));
                Assert.Equal(new[] { "Player", "Wall" }, Debug_Data.GameObjects.Select(GO => GO.Name));
                Assert.Equal("5", Local("Player", "Hp"));
                Assert.Equal(10, Get("Wall").X);
                Assert.Contains("Tone", Debug_Data.LoadedSounds);
                foreach (string Read in new[] { "GlobalData.dat", "InitObject.txt", "Player.txt", "Wall.txt" })
                {
                    // Opening each file the game read with FileShare.None throws if any handle to
                    // it is still open, so this proves loading released every file.
                    new FileStream(Path.Combine(Game.Folder, Read), FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();
                }
                // At least one new loop cycle must be logged over 300 ms of pumping.
                int Before = LoopCycles();
                Pump(300);
                Assert.True(LoopCycles() > Before);
                // A second Play while the game runs must only raise this one message box.
                Assert.Equal(new[] { "Game Already Playing" }, ClickingOK(Game.Play));
            }
        }

        [Fact]
        public void KeysFirePressedHeldAndReleasedActions()
        {
            using (TestGame Game = new TestGame())
            {
                // Hero has three key events, and each one raises its own counter, so the number of
                // times each fired can be read back.
                Game.Object("Hero.txt", 0, "0", "Pressed" + A + "0" + A + "Held" + A + "0" + A + "Released" + A + "0", new Dictionary<int, string[]>
                {
                    { RightPressed, new[] { Act("17", "Pressed", "1") } },
                    { RightHeld, new[] { Act("17", "Held", "1") } },
                    { RightReleased, new[] { Act("17", "Released", "1") } }
                });
                Game.Play("Hero.txt");
                Pump(100);
                // While d is held for 500 ms, Pressed must fire once, Held at least twice and
                // Released not yet.
                Key("keydown", "d");
                Pump(500);
                Assert.Equal("1", Local("Hero", "Pressed"));
                Assert.Equal("0", Local("Hero", "Released"));
                Assert.True(int.Parse(Local("Hero", "Held")) >= 2);
                // After release, Released fires once and Pressed does not fire again.
                Key("keyup", "d");
                Pump(300);
                Assert.Equal("1", Local("Hero", "Pressed"));
                Assert.Equal("1", Local("Hero", "Released"));
            }
        }

        [Fact]
        public void HoldingPPausesTheGameAndEveryPlayingChannelUntilReleased()
        {
            using (TestGame Game = new TestGame())
            {
                // Creation loads tone.ogg, creates eight Rocks and runs more actions. Afterwards
                // the first eight channels are expected to play and the ninth to be stopped.
                Game.Object("Hero.txt", 0, "0", "Steps" + A + "0", new Dictionary<int, string[]>
                {
                    { Creation, new[] { Act("38", "Tone", "tone.ogg") }.Concat(Enumerable.Repeat(Act("10", "Rock.txt"), 8))
                        .Concat(new[] { Act("36", "Tone"), Act("37"), Act("45", "", "", "", "", "", "Rock"), Act("46", "", "", "", "", "", "Rock") }).ToArray() },
                    { RightPressed, new[] { Act("17", "Steps", "1") } }
                });
                Game.Object("Rock.txt", 5, "0", "Hp" + A + "1", new Dictionary<int, string[]>
                {
                    { Creation, new[] { Act("36", "Tone") } }
                });
                Game.Play("Hero.txt");
                // Snapshot of the states of the first nine channels, in channel order.
                Func<ALSourceState[]> States = () => Enumerable.Range(0, 9).Select(i => AL.GetSourceState(Debug_Data.AudioChannels[i])).ToArray();
                ALSourceState[] Playing = Enumerable.Repeat(ALSourceState.Playing, 8).Concat(new[] { ALSourceState.Stopped }).ToArray();
                Assert.Equal(Playing, States());
                ALSourceState[] WhilePaused = null;
                bool Resumed = false;
                bool Stuck = false;
                // Holding p is expected to keep the Pump call below from returning. So this second
                // thread samples the paused states, releases p, and two seconds later records
                // whether that Pump has returned.
                Thread Player = new Thread(() =>
                {
                    Thread.Sleep(600);
                    WhilePaused = States();
                    Key("keyup", "p");
                    Thread.Sleep(2000);
                    Stuck = !Resumed;
                    // Clears the form's pause flag directly, after Stuck has been recorded.
                    Form_DebugMode.Btn_PauseState = false;
                });
                Player.Start();
                Key("keydown", "p");
                Pump(100);
                // Resumed is set only once Pump has returned, so Stuck shows whether release let
                // the main thread go within two seconds.
                Resumed = true;
                // After release, every channel that was playing must play again, and the ninth
                // stays stopped.
                Assert.Equal(Playing, States());
                Player.Join();
                // While p was held, only the playing channels paused; the stopped one was left
                // stopped.
                Assert.Equal(Enumerable.Repeat(ALSourceState.Paused, 8).Concat(new[] { ALSourceState.Stopped }).ToArray(), WhilePaused);
                Assert.False(Stuck);
                // A key press after the pause must still reach Hero, so input was not left
                // blocked.
                Key("keydown", "d");
                Pump(200);
                Key("keyup", "d");
                Pump(100);
                Assert.Equal("1", Local("Hero", "Steps"));
            }
        }

        [Fact]
        public void MaxDistanceReachesAllSixteenChannels()
        {
            using (TestGame Game = new TestGame())
            {
                // Creation sets the values that the asserts below read back: a maximum distance of
                // 75.5 and a direction of 0.5.
                Game.Object("Hero.txt", 0, "0", "Hp" + A + "1", new Dictionary<int, string[]>
                {
                    { Creation, new[] { Act("62", "", "75.5"), Act("63", "0.5", "0", "-1") } }
                });
                CultureInfo Culture = Thread.CurrentThread.CurrentCulture;
                // German culture uses a comma as its decimal separator, so culture-sensitive
                // parsing would misread "75.5" and "0.5". Running Play under de-DE checks that the
                // values are read the same anyway. The finally block restores the culture so later
                // code on this thread is unaffected.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                try
                {
                    Game.Play("Hero.txt");
                }
                finally
                {
                    Thread.CurrentThread.CurrentCulture = Culture;
                }
                // All sixteen channels must carry the distance, not only the ones in use.
                Assert.Equal(16, Debug_Data.AudioChannels.Length);
                Assert.All(Debug_Data.AudioChannels, Channel =>
                {
                    float Max;
                    AL.GetSource(Channel, ALSourcef.MaxDistance, out Max);
                    Assert.Equal(75.5f, Max);
                });
                Assert.Equal(0.5f, Debug_Data.DirectionX);
            }
        }

        [Fact]
        public void PeriodicalActionsRunEveryDelay()
        {
            using (TestGame Game = new TestGame())
            {
                // Hero's delay is 0.1 s, so one second of pumping gives about ten Periodical runs.
                // The range 5 to 11 leaves room for timer jitter.
                Game.Object("Hero.txt", 0, "0.1", "Ticks" + A + "0", new Dictionary<int, string[]>
                {
                    { Periodical, new[] { Act("17", "Ticks", "1") } }
                });
                Game.Play("Hero.txt");
                Pump(1000);
                int Ticks = int.Parse(Local("Hero", "Ticks"));
                Assert.InRange(Ticks, 5, 11);
            }
        }

        [Fact]
        public void OverlappingObjectsCollideAndTrueActsOnTheOther()
        {
            using (TestGame Game = new TestGame())
            {
                // The Collision action carrying "True" is expected to act on the other object
                // rather than on Hero. So only Rock, which overlaps Hero, gets Hit set, while Far
                // keeps 0.
                Game.Object("Hero.txt", 0, "0", "Bumps" + A + "0", new Dictionary<int, string[]>
                {
                    { Creation, new[] { Act("10", "Rock.txt"), Act("10", "Far.txt") } },
                    { Collision, new[] { Act("16", "Hit", "1", "", "", "", "True"), Act("17", "Bumps", "1") } }
                });
                Game.Object("Rock.txt", 2, "0", "Hit" + A + "0", new Dictionary<int, string[]>());
                Game.Object("Far.txt", 5, "0", "Hit" + A + "0", new Dictionary<int, string[]>());
                Game.Play("Hero.txt");
                Pump(200);
                Assert.Equal("1", Local("Rock", "Hit"));
                Assert.Equal("0", Local("Far", "Hit"));
                // Bumps is checked only for being nonzero, since a collision can fire on more than
                // one loop cycle.
                Assert.NotEqual("0", Local("Hero", "Bumps"));
            }
        }

        [Fact]
        public void WaitHoldsTheRestOfTheEventUntilItsTimeIsUp()
        {
            using (TestGame Game = new TestGame())
            {
                // Play returns once the first step is done. The rest of Creation waits 0.5 s, so
                // Step is still 1 at 250 ms and must reach 2 within a further second.
                Game.Object("Hero.txt", 0, "0", "Step" + A + "0", new Dictionary<int, string[]>
                {
                    { Creation, new[] { Act("16", "Step", "1"), Act("42", "", "0.5"), Act("16", "Step", "2") } }
                });
                Game.Play("Hero.txt");
                Assert.Equal("1", Local("Hero", "Step"));
                Pump(250);
                Assert.Equal("1", Local("Hero", "Step"));
                Assert.True(PumpUntil(() => Local("Hero", "Step") == "2", 1000));
            }
        }

        [Fact]
        public void VariablesFollowTheirArithmetic()
        {
            using (TestGame Game = new TestGame())
            {
                // The expected values follow from running these actions in order on N, Name and
                // the global variables Score and Level.
                Game.Object("Hero.txt", 0, "0", "N" + A + "2" + A + "Name" + A + "Bo", new Dictionary<int, string[]>
                {
                    { Creation, new[] { Act("17", "N", "3"), Act("19", "N", "4"), Act("18", "N", "6"), Act("20", "N", "7"),
                        Act("17", "Name", "b"), Act("22", "Score", "5"), Act("24", "Score", "N"), Act("16", "N", "Level"),
                        Act("26", "R", "1", "3"), Act("21", "Level", ""), Act("22", "Level", "Name") } }
                });
                Game.Play("Hero.txt");
                Assert.Equal("1", Local("Hero", "N"));
                Assert.Equal("Bob", Local("Hero", "Name"));
                Assert.Equal("10", Debug_Data.GetVarVal("Score"));
                Assert.Equal("Bob", Debug_Data.GetVarVal("Level"));
            }
        }

        [Fact]
        public void RandomVariablesAdjustNumbersAndTextBetweenTheirBounds()
        {
            using (TestGame Game = new TestGame())
            {
                // Each random action is given equal lower and upper bounds, so its result is fixed
                // and can be asserted exactly.
                Game.Object("Hero.txt", 0, "0", "Q" + A + "10" + A + "Lo" + A + "3" + A + "Hi" + A + "3" + A + "Name" + A + "ab" + A + "Keep" + A + "10", new Dictionary<int, string[]>
                {
                    { Creation, new[] { Act("27", "Q", "3", "3"), Act("29", "Q", "Lo", "Hi"), Act("27", "Name", "2", "2"),
                        Act("34", "Level", "Lo", "Hi"), Act("32", "Level", "2", "2"), Act("26", "Keep", "Nope", "3") } }
                });
                Game.Play("Hero.txt");
                Assert.Equal("39", Local("Hero", "Q"));
                // Keep must stay at 10 because "Nope" is not a number.
                Assert.Equal("10", Local("Hero", "Keep"));
                Assert.Equal("ab2", Local("Hero", "Name"));
                Assert.Equal("5", Debug_Data.GetVarVal("Level"));
            }
        }

        [Fact]
        public void ConditionsSkipUpToTheirEndWhenFalse()
        {
            using (TestGame Game = new TestGame())
            {
                // Every condition's body runs up to its matching end marker only when the
                // condition holds.
                Game.Object("Hero.txt", 0, "0", "N" + A + "2" + A + "Met" + A + "no" + A + "Unmet" + A + "no" + A + "After" + A + "no" + A + "Blank" + A + A + "Word" + A + "ab", new Dictionary<int, string[]>
                {
                    { Creation, new[] {
                        Act("43", "L", "N", "==", "C", "2"), Act("16", "Met", "yes"), Act("44"),
                        Act("43", "L", "N", "==", "G", "Level"), Act("16", "Unmet", "yes"), Act("44"),
                        Act("16", "After", "yes"), Act("43", "L", "Blank", "==", "C", ""), Act("16", "Blank", "yes"), Act("44"),
                        Act("43", "L", "Word", ">=", "C", "ab"), Act("16", "Word", "at least ab"), Act("44"),
                        Act("43", "L", "Word", ">", "C", "b"), Act("16", "Word", "after b"), Act("44") } }
                });
                Game.Play("Hero.txt");
                Assert.Equal("yes", Local("Hero", "Met"));
                // Level is 1, not 2, so this condition is false and its body is skipped, while the
                // action after its end still runs.
                Assert.Equal("no", Local("Hero", "Unmet"));
                Assert.Equal("yes", Local("Hero", "After"));
                // Blank's empty value equals the empty constant, so this body runs.
                Assert.Equal("yes", Local("Hero", "Blank"));
                // The first Word check holds, since "ab" >= "ab", and sets Word to "at least ab".
                // The next check compares that new value with "b", which sorts after it, so Word
                // is left as it is.
                Assert.Equal("at least ab", Local("Hero", "Word"));
            }
        }

        [Fact]
        public void LoopsRunOverObjectsAndLocalAndGlobalCounts()
        {
            using (TestGame Game = new TestGame())
            {
                // Times is a global variable; its value of 3 comes from GlobalData.dat, which is
                // written before Play reads it.
                File.WriteAllText(Path.Combine(Game.Folder, "GlobalData.dat"), "Times" + A + "3");
                Game.Object("Hero.txt", 0, "0", "Seen" + A + "0" + A + "Count" + A + "0" + A + "Reps" + A + "2", new Dictionary<int, string[]>
                {
                    { Creation, new[] { Act("10", "Rock.txt"),
                        Act("52", "", "0"), Act("17", "Seen", "1", "", "", "", "LoopGO"), Act("53"),
                        Act("52", "Reps", "1"), Act("17", "Count", "1"), Act("53"),
                        Act("52", "Times", "2"), Act("17", "Count", "1"), Act("53") } }
                });
                Game.Object("Rock.txt", 5, "0", "Seen" + A + "0", new Dictionary<int, string[]>());
                Game.Play("Hero.txt");
                // Each object ends with Seen 1, so the object loop ran its body once per object
                // and acted on the object being looped over.
                Assert.Equal("1", Local("Hero", "Seen"));
                Assert.Equal("1", Local("Rock", "Seen"));
                // Count reaches 5: the local Reps gives 2 repetitions and the global Times gives
                // 3.
                Assert.Equal("5", Local("Hero", "Count"));
            }
        }

        [Fact]
        public void DestroyRunsDestructionAndClearKeepsOnlyItsObject()
        {
            using (TestGame Game = new TestGame())
            {
                // The second creation names the variable Next, which holds Far.txt. That is why
                // Far appears where a second Rock might be expected.
                Game.Object("Hero.txt", 0, "0", "Hp" + A + "1" + A + "Next" + A + "Far.txt", new Dictionary<int, string[]>
                {
                    { Creation, new[] { Act("10", "Rock.txt"), Act("10", "Rock.txt", "Next"), Act("10", "Wall.txt"), Act("11", "", "", "", "", "", "Rock") } },
                    { RightPressed, new[] { Act("41") } }
                });
                Game.Object("Rock.txt", 5, "0", "Hp" + A + "1", new Dictionary<int, string[]>
                {
                    { Destruction, new[] { Act("21", "Score", "99") } }
                });
                Game.Object("Far.txt", 9, "0", "", new Dictionary<int, string[]>());
                Game.Play("Hero.txt");
                // Rock is gone and its Destruction event has run, which leaves Score at 99.
                Assert.Equal(new[] { "Hero", "Far", "Wall" }, Debug_Data.GameObjects.Select(GO => GO.Name));
                Assert.Equal("99", Debug_Data.GetVarVal("Score"));
                // Hero's RightPressed action must remove every other object, Far and Wall
                // included.
                Get("Hero").OnRightPressed();
                Assert.Equal(new[] { "Hero" }, Debug_Data.GameObjects.Select(GO => GO.Name));
            }
        }

        [Fact]
        public void ASoundLoadsPlaysAndRunsAudioFinishedWhenItEnds()
        {
            using (TestGame Game = new TestGame())
            {
                Game.Object("Hero.txt", 0, "0", "Done" + A + "no" + A + "Up" + A + "0.5" + A + "Down" + A + "0.25", new Dictionary<int, string[]>
                {
                    { Creation, new[] { Act("38", "Tone", "tone.ogg"), Act("36", "Tone", "0.5"), Act("49", "", "Up"), Act("50", "", "Down") } },
                    { AudioFinished, new[] { Act("16", "Done", "yes") } },
                    { RightPressed, new[] { Act("39", "Tone") } }
                });
                Game.Play("Hero.txt");
                int Buffer = (int)Debug_Data.GetSoundObject("Tone");
                int Size, Frequency;
                AL.GetBuffer(Buffer, ALGetBufferi.Size, out Size);
                AL.GetBuffer(Buffer, ALGetBufferi.Frequency, out Frequency);
                // Size is in bytes, so it holds 33075 16-bit samples. Because 33075 is odd the
                // buffer cannot be stereo, so it is mono: 33075 / 22050 = 1.5 s of sound.
                Assert.Equal(22050, Frequency);
                Assert.Equal(33075 * 2, Size);
                Assert.Equal(ALSourceState.Playing, State("Hero"));
                float Gain;
                AL.GetSource(Debug_Data.AudioChannels[Get("Hero").ChannelID], ALSourcef.Gain, out Gain);
                Assert.Equal(0.75f, Gain);
                // At 500 ms the 1.5 s sound is still playing, so AudioFinished must not have fired
                // yet.
                Pump(500);
                Assert.Equal("no", Local("Hero", "Done"));
                // AudioFinished must fire within a further 3 s, and the object must then give up
                // its channel.
                Assert.True(PumpUntil(() => Local("Hero", "Done") == "yes", 3000));
                Assert.Equal(-1, Get("Hero").ChannelID);
                Get("Hero").OnRightPressed();
                // Hero's RightPressed action must leave Tone's buffer deleted in OpenAL.
                Assert.False(AL.IsBuffer(Buffer));
            }
        }

        [Fact]
        public void TwoObjectsPlayOnTwoChannelsWithoutRewindingEachOther()
        {
            using (TestGame Game = new TestGame())
            {
                Game.Object("Hero.txt", 0, "0", "Hp" + A + "1", new Dictionary<int, string[]>
                {
                    { Creation, new[] { Act("38", "Tone", "tone.ogg"), Act("36", "Tone") } },
                    { RightPressed, new[] { Act("10", "Rock.txt") } }
                });
                Game.Object("Rock.txt", 5, "0", "Hp" + A + "1", new Dictionary<int, string[]>
                {
                    { Creation, new[] { Act("57", "Tone") } }
                });
                Game.Play("Hero.txt");
                Pump(500);
                Get("Hero").OnRightPressed();
                // Hero keeps channel 0 and Rock is given channel 1.
                Assert.Equal(0, Get("Hero").ChannelID);
                Assert.Equal(1, Get("Rock").ChannelID);
                // 22050 / 4 samples is a quarter second. After 500 ms Hero is past that point, so
                // Rock starting Tone on channel 1 did not rewind Hero's source.
                Assert.True(SampleOffset("Hero") > 22050 / 4);
                // Rewinding by hand brings the offset under a quarter second, which shows the
                // check above would catch a rewind.
                Debug_Data.SetAudioSourcePosition(Get("Hero").ChannelID, 0);
                Assert.True(SampleOffset("Hero") < 22050 / 4);
            }
        }

        [Fact]
        public void SpeechIsSpokenOnItsOwnThreadAndStops()
        {
            // Console output is captured because the SpeechSynthesizer used here writes each
            // spoken text to standard output.
            TextWriter Out = Console.Out;
            StringWriter Spoken = new StringWriter();
            Console.SetOut(Spoken);
            try
            {
                using (TestGame Game = new TestGame())
                {
                    // This text is fifty words. At rate 0 the SpeechSynthesizer shown counts 180
                    // words a minute, so it stays Speaking for about 16.7 s, far past the 300 ms
                    // pump below.
                    string Text = string.Join(" ", Enumerable.Repeat("a long sentence to say", 10));
                    Game.Object("Hero.txt", 0, "0", "Hp" + A + "1", new Dictionary<int, string[]>
                    {
                        { Creation, new[] { Act("48", "", "80"), Act("47", "", "220"), Act("12", Text, "3"), Act("13", "", "3") } },
                        { RightPressed, new[] { Act("61", "", "3") } }
                    });
                    Game.Play("Hero.txt");
                    // Speech runs on slot 3. The test waits until that slot is busy and not
                    // flagged to stop.
                    Assert.True(PumpUntil(() => Debug_Data.TTS_Busy[3] && !Debug_Data.TTS_Stop[3], 2000));
                    // The written line must show the text together with the volume and rate the
                    // game passed to the synthesizer.
                    Assert.Contains("TTS: " + Text + " (volume 40, rate 0)", Spoken.ToString());
                    Pump(300);
                    Assert.True(Debug_Data.TTS_Busy[3]);
                    // Hero's RightPressed action must end the speech on slot 3 within one second.
                    Get("Hero").OnRightPressed();
                    Assert.True(PumpUntil(() => !Debug_Data.TTS_Busy[3], 1000));
                }
            }
            finally
            {
                Console.SetOut(Out);
            }
        }

        [Fact]
        public void AFaultInTheLoopWritesTheDebugLog()
        {
            using (TestGame Game = new TestGame())
            {
                // Every 0.05 s, Periodical runs an action given "fast", which is not a number. The
                // loop is expected to catch the resulting FormatException, write Debug_Log.txt
                // into the game folder and show a single message box.
                Game.Object("Hero.txt", 0, "0.05", "Hp" + A + "1", new Dictionary<int, string[]>
                {
                    { Periodical, new[] { Act("47", "", "fast") } }
                });
                Game.Play("Hero.txt");
                List<string> Boxes = ClickingOK(() => PumpUntil(() => File.Exists(Path.Combine(Game.Folder, "Debug_Log.txt")), 2000));
                Assert.Equal(new[] { "Game Fault: Debug Log File written in " + Game.Folder }, Boxes);
                string Log = File.ReadAllText(Path.Combine(Game.Folder, "Debug_Log.txt"));
                Assert.Contains("--ERROR--", Log);
                Assert.Contains("FormatException", Log);
            }
        }

        [Fact]
        public void ClosingTheWindowStopsTheLoopAndEveryChannel()
        {
            // The game is not in a using block, because the assertions below must run after
            // Dispose.
            TestGame Game = new TestGame();
            Game.Object("Hero.txt", 0, "0", "Hp" + A + "1", new Dictionary<int, string[]>
            {
                { Creation, new[] { Act("38", "Tone", "tone.ogg"), Act("36", "Tone") } }
            });
            Game.Play("Hero.txt");
            Pump(100);
            // The channel's source id is read before Dispose, since afterwards no object remains
            // to look it up through.
            uint Channel = Debug_Data.AudioChannels[Get("Hero").ChannelID];
            Game.Dispose();
            int Before = LoopCycles();
            Pump(200);
            // Closing must set the kill flag, disable timer1, clear GamePlaying and the object
            // list, and stop the channel's source.
            Assert.True(Form_DebugMode.KillMainThreadFlag);
            Assert.False(Game.Field<System.Windows.Forms.Timer>("timer1").Enabled);
            Assert.False(Form_DebugMode.GamePlaying);
            Assert.Empty(Debug_Data.GameObjects);
            Assert.Equal(ALSourceState.Stopped, AL.GetSourceState(Channel));
            // Equal counts before and after 200 ms of pumping show that no loop cycle ran once the
            // window closed.
            Assert.Equal(Before, LoopCycles());
        }
    }
}
