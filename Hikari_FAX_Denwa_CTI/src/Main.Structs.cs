/*
 * Declares two data records for the Main form: one with the field order of the Win32
 * COPYDATASTRUCT, and one holding the fields of a RIFF WAVE file header.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;


namespace Hikari_FAX_Denwa_CTI
{
    public partial class Main : Form
    {
        private struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            /// <summary>
            /// Byte count of the buffer that lpData points to.
            /// </summary>
            public int cbData;
            public IntPtr lpData;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct WaveHeaderObj
        {
            public string riffHeader;
            public int fileSize;
            public string waveHeader;
            public string fmtChank;
            public int fmtChankSize;
            public short formatID;
            public short channel;
            public int sampleRate;
            /// <summary>
            /// In the WAVE format this equals sampleRate times blockSize, so 8000 Hz mono 16-bit
            /// audio gives 8000 × 2 = 16000.
            /// </summary>
            public int bytePerSec;
            public short blockSize;
            public short bitPerSample;
            public string dataChank;
            public int dataChankSize;
            /// <summary>
            /// This field is not part of the WAVE header layout.
            /// </summary>
            public int PlayTimeMs;
        }
    }
}
