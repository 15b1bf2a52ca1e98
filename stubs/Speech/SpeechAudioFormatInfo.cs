// スタンドイン（stand-in）: System.Speech（.NET Framework の音声合成。Mono には無い）の
// System.Speech.AudioFormat の音声形式（SpeechAudioFormatInfo と 2 つの列挙型）の代わり。
// SpeechSynthesizer.SetOutputToWaveFile が書く WAV の形式を表す。呼び出し側が使うメンバーだけを持つ。
namespace System.Speech.AudioFormat
{
    public enum AudioBitsPerSample
    {
        Eight = 8,
        Sixteen = 16,
    }

    public enum AudioChannel
    {
        Mono = 1,
        Stereo = 2,
    }

    public class SpeechAudioFormatInfo
    {
        /// <summary>
        /// Unlike System.Speech, the values are internal fields here, not public properties.
        /// </summary>
        internal readonly int samplesPerSecond;
        internal readonly AudioBitsPerSample bitsPerSample;
        internal readonly AudioChannel channel;

        public SpeechAudioFormatInfo(int samplesPerSecond, AudioBitsPerSample bitsPerSample, AudioChannel channel)
        {
            this.samplesPerSecond = samplesPerSecond;
            this.bitsPerSample = bitsPerSample;
            this.channel = channel;
        }
    }
}
