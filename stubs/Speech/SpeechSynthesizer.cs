// スタンドイン（stand-in）: System.Speech（.NET Framework の音声合成。Mono には無い）の
// System.Speech.Synthesis.SpeechSynthesizer と PromptBuilder の代わり。
// 読み上げは Debian の espeak-ng（日本語の声 -v ja）に渡し、espeak-ng が書いた WAV を読み、
// SetOutputToWaveFile で指定された形式（サンプリング周波数・ビット数・チャンネル数）に変換して書く。
// 呼び出し側が使うメンバーだけを持つ。
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Speech.AudioFormat;

namespace System.Speech.Synthesis
{
    /// <summary>読み上げる内容</summary>
    public class PromptBuilder
    {
        internal readonly StringBuilder text = new StringBuilder();

        public void AppendText(string textToSpeak)
        {
            if (text.Length > 0) text.Append(' ');
            text.Append(textToSpeak);
        }
    }

    /// <summary>音声合成。SetOutputToWaveFile のファイルに Speak の声を順に書く</summary>
    public class SpeechSynthesizer : IDisposable
    {
        private string wavePath;
        private SpeechAudioFormatInfo format;
        private readonly List<double> samples = new List<double>();

        public void SetOutputToWaveFile(string path, SpeechAudioFormatInfo formatInfo)
        {
            wavePath = path;
            format = formatInfo;
            samples.Clear();
            WaveFile.Write(wavePath, format, samples);
        }

        /// <summary>読み上げ終わるまで待って返る</summary>
        public void Speak(PromptBuilder promptBuilder)
        {
            string tmp = Path.Combine(Path.GetTempPath(), "espeak_" + Guid.NewGuid().ToString("N") + ".wav");
            try
            {
                // Unlike System.Speech, which speaks with a voice installed on the machine and
                // chosen through the synthesizer, every prompt here goes to espeak-ng with its
                // Japanese voice, and a run that ends with a nonzero exit code raises
                // InvalidOperationException.
                var psi = new ProcessStartInfo("espeak-ng", "-v ja --stdin -w \"" + tmp + "\"");
                psi.UseShellExecute = false;
                psi.RedirectStandardInput = true;
                psi.CreateNoWindow = true;
                using (Process p = Process.Start(psi))
                {
                    byte[] bytes = new UTF8Encoding(false).GetBytes(promptBuilder.text.ToString());
                    p.StandardInput.BaseStream.Write(bytes, 0, bytes.Length);
                    p.StandardInput.Close();
                    p.WaitForExit();
                    if (p.ExitCode != 0)
                    {
                        throw new InvalidOperationException("espeak-ng が失敗しました（終了コード " + p.ExitCode + "）。");
                    }
                }

                int rate;
                List<double> voice = WaveFile.ReadMono(tmp, out rate);
                // Unlike System.Speech, which plays to the default audio device when no output has
                // been set, this stub still runs espeak-ng but then drops the voice.
                if (wavePath == null) return;   // 出力先が無ければ声は捨てる
                samples.AddRange(WaveFile.Resample(voice, rate, format.samplesPerSecond));
                WaveFile.Write(wavePath, format, samples);
            }
            finally
            {
                if (File.Exists(tmp)) File.Delete(tmp);
            }
        }

        public void Dispose()
        {
            wavePath = null;
            samples.Clear();
        }
    }

    /// <summary>PCM の WAV ファイルの読み書き</summary>
    internal static class WaveFile
    {
        /// <summary>PCM の WAV を読み、チャンネルを平均した -1..1 のサンプルにする</summary>
        internal static List<double> ReadMono(string path, out int rate)
        {
            byte[] b = File.ReadAllBytes(path);
            if (b.Length < 12 || Encoding.ASCII.GetString(b, 0, 4) != "RIFF" || Encoding.ASCII.GetString(b, 8, 4) != "WAVE")
            {
                throw new InvalidDataException("espeak-ng の出力が WAV ではありません。");
            }
            int channels = 0, bits = 0;
            rate = 0;
            var result = new List<double>();
            int pos = 12;
            while (pos + 8 <= b.Length)
            {
                string id = Encoding.ASCII.GetString(b, pos, 4);
                long size = BitConverter.ToUInt32(b, pos + 4);
                int body = pos + 8;
                if (body + size > b.Length) size = b.Length - body;
                if (id == "fmt ")
                {
                    channels = BitConverter.ToInt16(b, body + 2);
                    rate = BitConverter.ToInt32(b, body + 4);
                    bits = BitConverter.ToInt16(b, body + 14);
                }
                else if (id == "data")
                {
                    if (channels <= 0 || (bits != 8 && bits != 16))
                    {
                        throw new InvalidDataException("espeak-ng の WAV の形式を扱えません。");
                    }
                    int frame = channels * bits / 8;
                    for (long f = body; f + frame <= body + size; f += frame)
                    {
                        double sum = 0;
                        for (int c = 0; c < channels; c++)
                        {
                            if (bits == 16) sum += BitConverter.ToInt16(b, (int)f + c * 2) / 32768.0;
                            else sum += (b[f + c] - 128) / 128.0;
                        }
                        result.Add(sum / channels);
                    }
                }
                pos = body + (int)size + (int)(size & 1);
            }
            return result;
        }

        /// <summary>線形補間でサンプリング周波数を変える</summary>
        internal static List<double> Resample(List<double> src, int fromRate, int toRate)
        {
            if (fromRate == toRate || src.Count == 0) return new List<double>(src);
            long count = (long)src.Count * toRate / fromRate;
            var dst = new List<double>((int)count);
            for (long i = 0; i < count; i++)
            {
                double p = (double)i * fromRate / toRate;
                int k = (int)p;
                double t = p - k;
                double a = src[Math.Min(k, src.Count - 1)];
                double c = src[Math.Min(k + 1, src.Count - 1)];
                dst.Add(a + (c - a) * t);
            }
            return dst;
        }

        /// <summary>指定の形式で WAV を書く（どのチャンネルにも同じ声）</summary>
        internal static void Write(string path, SpeechAudioFormatInfo fmt, List<double> samples)
        {
            int channels = (int)fmt.channel;
            int bits = (int)fmt.bitsPerSample;
            int blockAlign = channels * bits / 8;
            int dataSize = samples.Count * blockAlign;
            using (var w = new BinaryWriter(new FileStream(path, FileMode.Create, FileAccess.Write)))
            {
                w.Write(Encoding.ASCII.GetBytes("RIFF"));
                w.Write(36 + dataSize);
                w.Write(Encoding.ASCII.GetBytes("WAVE"));
                w.Write(Encoding.ASCII.GetBytes("fmt "));
                w.Write(16);
                w.Write((short)1);
                w.Write((short)channels);
                w.Write(fmt.samplesPerSecond);
                w.Write(fmt.samplesPerSecond * blockAlign);
                w.Write((short)blockAlign);
                w.Write((short)bits);
                w.Write(Encoding.ASCII.GetBytes("data"));
                w.Write(dataSize);
                foreach (double s in samples)
                {
                    double v = Math.Max(-1.0, Math.Min(1.0, s));
                    for (int c = 0; c < channels; c++)
                    {
                        if (bits == 16) w.Write((short)Math.Round(v * 32767));
                        else w.Write((byte)Math.Round(v * 127 + 128));
                    }
                }
            }
        }
    }
}
