// Stand-in for System.Speech.Synthesis (Windows text-to-speech), which Mono does not ship.
// It keeps the calls that ElvoTia makes and speaks nothing: there is no speech engine here.
namespace System.Speech.Synthesis
{
    public sealed class SpeechSynthesizer : IDisposable
    {
        public void SetOutputToDefaultAudioDevice() { }

        public void SpeakAsync(string textToSpeak) { }

        public void Dispose() { }
    }
}

namespace System.Speech.Synthesis.TtsEngine
{
    // ElvoTia names this namespace only in a using; the enum gives the namespace a type.
    public enum SpeakOutputFormat { WaveFormat = 0, Text = 1 }
}
