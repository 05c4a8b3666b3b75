using System;
using System.Collections.Generic;
using NVorbis;
using OpenTK.Audio.OpenAL;

namespace NorteVik
{
    /// <summary>
    /// Helpers that move decoded audio into OpenAL; calls need a current OpenAL context.
    /// </summary>
    class ALUtilities
    {
        /// <summary>
        /// Decode an Ogg Vorbis file into a new OpenAL buffer.
        /// </summary>
        /// <param name="FilePath">Path of the Ogg Vorbis file.</param>
        /// <returns>OpenAL buffer holding the file as 16-bit PCM, mono or stereo as the file is.</returns>
        public static uint BufferFromOgg(string FilePath)
        {
            List<short> Samples = new List<short>();
            int Channels;
            int SampleRate;
            using (VorbisReader Reader = new VorbisReader(FilePath))
            {
                Channels = Reader.Channels;
                SampleRate = Reader.SampleRate;
                // Sized as 4096 frames, so each read holds whole frames of interleaved samples:
                // 8192 floats for stereo.
                float[] Block = new float[4096 * Channels];
                int Read;
                while ((Read = Reader.ReadSamples(Block, 0, Block.Length)) > 0)
                {
                    for (int i = 0; i < Read; i++)
                    {
                        // Clamping first keeps the cast within short range; 0.5 becomes 16383, and
                        // anything past ±1 becomes ±32767.
                        Samples.Add((short)(Math.Max(-1f, Math.Min(1f, Block[i])) * short.MaxValue));
                    }
                }
            }
            short[] Pcm = Samples.ToArray();
            uint Buffer;
            AL.GenBuffer(out Buffer);
            // Mono16 for one channel, otherwise Stereo16; the size is in bytes, two per sample.
            AL.BufferData((int)Buffer, Channels == 1 ? ALFormat.Mono16 : ALFormat.Stereo16, Pcm, Pcm.Length * sizeof(short), SampleRate);
            return Buffer;
        }
    }
}
