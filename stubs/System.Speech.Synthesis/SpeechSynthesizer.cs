// Stand-in for System.Speech's speech engine, which works on Windows only and is not in Mono.
// SpeakAsync writes a line with the text, volume and rate to standard output, and the synthesizer
// stays Speaking for as long as that text takes to say at that rate, then Ready.
namespace System.Speech.Synthesis
{
    public enum SynthesizerState
    {
        Ready,
        Speaking,
        Paused
    }

    public class Prompt
    {
    }

    public class SpeechSynthesizer : IDisposable
    {
        private DateTime SpeakingUntil = DateTime.MinValue;

        public int Volume { get; set; } = 100;

        public int Rate { get; set; }

        public SynthesizerState State
        {
            get { return DateTime.Now < SpeakingUntil ? SynthesizerState.Speaking : SynthesizerState.Ready; }
        }

        public Prompt SpeakAsync(string TextToSpeak)
        {
            Console.WriteLine("TTS: " + TextToSpeak + " (volume " + Volume + ", rate " + Rate + ")");
            // 180 words a minute at rate 0, three times as fast at 10 and a third at -10
            double WordsPerMinute = 180 * Math.Pow(3, Rate / 10.0);
            int Words = TextToSpeak.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Length;
            SpeakingUntil = DateTime.Now.AddMinutes(Words / WordsPerMinute);
            return new Prompt();
        }

        /// <summary>
        /// Ignores the prompt and ends any speech, unlike System.Speech, which cancels only that
        /// prompt.
        /// </summary>
        public void SpeakAsyncCancel(Prompt Prompt)
        {
            SpeakingUntil = DateTime.MinValue;
        }

        // Ends any speech; the stand-in holds no engine to release.
        public void Dispose()
        {
            SpeakingUntil = DateTime.MinValue;
        }
    }
}
