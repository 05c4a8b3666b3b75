/*
 * Saves a running game with Btn1, changes its state, loads it back with Btn2 and checks that
 * everything returns to the saved values: objects, IDs, variables, sounds, speech and 3D audio
 * settings, and the playing channel. It then checks that movement still works and that a second
 * save again lists the sound. Perform runs single actions straight on an object. Settings changes
 * a fixed group of values in one call, so the state at saving and the state after the later
 * changes differ in every field.
 */
using System.IO;
using System.Linq;
using OpenTK.Audio.OpenAL;
using Xunit;
using static NorteVik.Debug_MainClasses;
using static NorteVik.Tests.TestGame;

namespace NorteVik.Tests
{
    public class SaveLoadTests
    {
        /// <summary>
        /// Runs one action directly on the object, passing the object itself as the first argument
        /// and Creation as the event name.
        /// </summary>
        static void Perform(string Action, string Object = "Player")
        {
            GameObject Target = Get(Object);
            Target.PerformAction(Target, Action.Split(A[0]), "Creation");
        }

        /// <summary>
        /// Applies score, Hp, speech volume, speech rate, rolloff, reference distance, maximum
        /// distance and direction, in that order. Each value is a string, as the actions take them.
        /// </summary>
        static void Settings(string Score, string Hp, string Volume, string Rate, string Rolloff, string Reference, string Max, string Direction)
        {
            Perform(Act("21", "Score", Score));
            Perform(Act("16", "Hp", Hp));
            Perform(Act("48", "", Volume));
            Perform(Act("47", "", Rate));
            Perform(Act("58", "", Rolloff));
            Perform(Act("59", "", Reference));
            Perform(Act("62", "", Max));
            Perform(Act("63", Direction, "0", "0"));
        }

        [Fact]
        public void ASavedGameLoadsBackAsItWasSavedAndSavesAgain()
        {
            using (TestGame Game = new TestGame())
            {
                Game.Play();
                Get("Player").OnRightPressed();
                Settings("4", "7", "80", "220", "2", "5", "50", "1");
                Perform(Act("57", "Tone", "0.5"));
                Perform(Act("36", "Tone"), "Wall");
                // Wall's sound must finish before the save, so the save holds Wall without a
                // channel, as asserted after loading.
                Assert.True(PumpUntil(() => Get("Wall").ChannelID == -1, 3000));
                Get("Player").OnBtn1Pressed();

                // Everything from here to Btn2 changes state after the save: Player moves twice,
                // every setting differs and a second Wall exists. Loading must undo all of it.
                Get("Player").OnRightPressed();
                Get("Player").OnRightPressed();
                Settings("0", "1", "10", "100", "1", "10", "100", "0");
                Perform(Act("10", "Wall.txt"));
                uint Before = Debug_Data.GetSoundObject("Tone");
                Get("Player").OnBtn2Pressed();
                // The old buffer is deleted; OpenAL may hand its id to the reloaded Tone
                Assert.True(Debug_Data.GetSoundObject("Tone") == Before || !AL.IsBuffer(Before));

                Assert.Equal(new[] { "Player", "Wall" }, Debug_Data.GameObjects.Select(GO => GO.Name));
                Assert.Equal(new[] { 0, 1 }, Debug_Data.GameObjects.Select(GO => GO.ID));
                // ObjectIDs of 2 shows that the ID counter is restored as well, not left at the
                // count reached with the extra Wall.
                Assert.Equal(2, Debug_Data.ObjectIDs);
                Assert.Equal(3, Get("Player").X);
                Assert.Equal("7", Local("Player", "Hp"));
                Assert.Equal("1", Local("Wall", "Solid"));
                Assert.Equal("4", Debug_Data.GetVarVal("Score"));
                Assert.Equal("1", Debug_Data.GetVarVal("Level"));
                Assert.Equal(new[] { "Tone" }, Debug_Data.LoadedSounds);
                Assert.Equal(new[] { "tone.ogg" }, Debug_Data.SavedSoundPaths);
                Assert.NotEqual(999u, Debug_Data.GetSoundObject("Tone"));
                Assert.Equal(80, Debug_Data.TTSVolume);
                Assert.Equal(220, Debug_Data.TTSWordRate);
                Assert.Equal(2f, Debug_Data.GlobalRolloffFactor);
                Assert.Equal(5f, Debug_Data.GlobalRefDistance);
                Assert.Equal(50f, Debug_Data.GlobalRefMaxDistance);
                Assert.Equal(1f, Debug_Data.DirectionX);
                Assert.Equal(-1, Get("Wall").ChannelID);
                uint Channel = Debug_Data.AudioChannels[Get("Player").ChannelID];
                bool Relative;
                float X, Y, Z, Gain;
                AL.GetSource(Channel, ALSourceb.SourceRelative, out Relative);
                AL.GetSource(Channel, ALSource3f.Position, out X, out Y, out Z);
                AL.GetSource(Channel, ALSourcef.Gain, out Gain);
                Assert.Equal(ALSourceState.Playing, AL.GetSourceState(Channel));
                Assert.False(Relative);
                // Player's source plays in world space at its X of 3, with the gain of 0.5 it had
                // when saved.
                Assert.Equal(new[] { 3f, 0f, 0f, 0.5f }, new[] { X, Y, Z, Gain });

                // After loading, each move still shifts X by exactly one step.
                Get("Player").OnRightPressed();
                Assert.Equal(4, Get("Player").X);
                Get("Player").OnLeftPressed();
                Assert.Equal(3, Get("Player").X);

                Get("Player").OnBtn1Pressed();
                string Saved = File.ReadAllText(Path.Combine(Game.Folder, "SAVEGAME.csv"));
                // The second save must again list Tone with its file path.
                Assert.Contains("•Tone" + A + "tone.ogg•", Saved);
            }
        }
    }
}
