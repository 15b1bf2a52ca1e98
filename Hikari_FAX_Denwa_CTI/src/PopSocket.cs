/*
 * Keeps one TCP connection to the CTI server named by the svr_copy_ip_addr and svr_copy_cti_port
 * settings. The connection is opened on Load or by butStart and closed by butStop or when the form
 * closes. ClientStart starts a background thread that reads raw bytes, decodes them as Shift_JIS
 * and hands each chunk to the UI thread with Invoke. There ReadText appends the chunk to
 * receive_text and removes complete marker-delimited JSON blocks and CRLF-terminated lines. A
 * finished SQL or file-list block is stored in receive_jsondata before the owning Main form's fwcf
 * callback runs. CloseClient nulls networkStream, and the reader thread compares its own captured
 * stream with that field to tell a server disconnect from a local close.
 */
using System;
using System.Drawing;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace Hikari_FAX_Denwa_CTI
{
    // **************************************************************
    // クラス：CTIサーバーへ接続するTCPクライアント（サーバー間データコピー用）
    // **************************************************************
    public partial class PopSocket : Form
    {
        // 受信テキストのデリゲート（スレッドからフォームへのデータ渡し用）
        delegate void dlgReadText(string text);

        /// <summary>
        /// Set by ClientStart and set back to null by CloseClient or by a failed connect.
        /// </summary>
        private TcpClient tcpClient;
        /// <summary>
        /// SendStringData treats a null networkStream as "not connected".
        /// </summary>
        private NetworkStream networkStream;
        /// <summary>
        /// Only a reference: CloseClient drops it without waiting. The thread ends by itself when
        /// its Read returns 0 or throws.
        /// </summary>
        private Thread threadClient;

        /// <summary>
        /// Used for sending (GetBytes) and for receiving (GetDecoder), so both directions use the
        /// same code page.
        /// </summary>
        Encoding ecSjis = Encoding.GetEncoding("shift-jis"); // SJIS

        // 受信途中のテキスト
        private string receive_text = "";

        // 受信したJSONデータ（開始～終了マーカーの間）
        public string receive_jsondata = "";

        public PopSocket()
        {
            InitializeComponent();
        }

        // 表示時にCTIサーバーへ接続する
        private void PopSocket_Load(object sender, EventArgs e)
        {
            StartSock();
        }

        private void PopSocket_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing the stream makes the reader thread's blocked Read throw, so the thread
            // leaves through its empty catch without posting a disconnect.
            CloseClient();
        }

        private void butStart_Click(object sender, EventArgs e)
        {
            StartSock();
        }

        private void butStop_Click(object sender, EventArgs e)
        {
            CloseClient();

            butStart.Enabled = true;
            butStop.Enabled = false;
        }

        private void butSend_Click(object sender, EventArgs e)
        {
            SendStringData();
        }

        /// <summary>
        /// The buttons switch only on success. On failure ClientStart has already logged the error
        /// and painted the indicator Navy.
        /// </summary>
        public void StartSock()
        {
            // CTIサーバーへの接続
            if (ClientStart() == true)
            {
                butStart.Enabled = false;
                butStop.Enabled = true;
                picIndicator.BackColor = Color.LightGreen;
            }
        }

        // CTIサーバーへ接続
        private bool ClientStart()
        {
            try
            {
                string ip_addr = Properties.Settings.Default.svr_copy_ip_addr;
                // A non-numeric port makes int.Parse throw, and the catch below logs it as a
                // connection error.
                int port = int.Parse(Properties.Settings.Default.svr_copy_cti_port);

                tcpClient = new TcpClient();
                // Connect blocks the UI thread until the connection succeeds or fails.
                tcpClient.Connect(ip_addr, port);
                networkStream = tcpClient.GetStream();
                // Cleared so that partial text left from an earlier connection is not joined to
                // the new stream's first chunk.
                receive_text = "";

                // 受信スレッドの開始
                threadClient = new Thread(new ThreadStart(ClientRead));
                threadClient.IsBackground = true;
                threadClient.Start();

                WriteLog("CTIサーバー（" + ip_addr + ":" + port.ToString() + "）に接続しました。");

                return true;
            }
            catch (Exception ex)
            {
                WriteLog("接続エラー:" + ex.Message);
                // The half-built client is closed and dropped, so the next StartSock starts from
                // nothing.
                if (tcpClient != null)
                {
                    tcpClient.Close();
                    tcpClient = null;
                }
                networkStream = null;
                picIndicator.BackColor = Color.Navy;

                return false;
            }
        }

        // 受信スレッド
        private void ClientRead()
        {
            // 2バイト文字が途中で切れても正しく変換する
            Decoder decoder = ecSjis.GetDecoder();
            byte[] buffer = new byte[4096];
            // Captured once. The disconnect handler compares it with the field, because by then
            // Stop or a new connection may have replaced networkStream.
            NetworkStream stream = networkStream;

            try
            {
                while (true)
                {
                    int bytesRead = stream.Read(buffer, 0, buffer.Length);
                    // Read returns 0 when the server closes the connection in an orderly way, and
                    // that ends the loop.
                    if (bytesRead <= 0)
                    {
                        break;
                    }

                    char[] chars = new char[bytesRead + 1];
                    // The decoder keeps a lead byte that ends one read and joins it with the first
                    // byte of the next read. A two-byte character split at the 4096-byte edge
                    // therefore still comes out as one character.
                    int charCount = decoder.GetChars(buffer, 0, bytesRead, chars, 0);

                    // Invoke waits for ReadText to finish, so chunks are processed in arrival
                    // order. If the form is gone, the call throws into the catch below.
                    this.Invoke(new dlgReadText(ReadText), new object[] { new string(chars, 0, charCount) });
                }

                // サーバーから切断された
                this.BeginInvoke((Action)(() =>
                {
                    // Skipped when networkStream was already closed or replaced. This keeps the
                    // end of an old connection from closing a newer one or logging twice.
                    if (networkStream == stream)
                    {
                        WriteLog("CTIサーバーから切断されました。");
                        CloseClient();
                        butStart.Enabled = true;
                        butStop.Enabled = false;
                    }
                }));
            }
            catch (Exception)
            {
                // 切断（Stop/画面を閉じた場合）
            }
        }

        // 受信テキストの処理（サーバーからの返信は「\r\n」で終わる。JSONは開始～終了マーカーの間）
        private void ReadText(string text)
        {
            // New text joins the leftover tail. The loop removes one complete unit per pass and
            // stops at the first incomplete one, which waits for the next chunk.
            receive_text += text;

            while (receive_text.Length > 0)
            {
                // Markers are recognised only at the very start of the buffer, so any text before
                // a marker is consumed first by the line branch.
                if (receive_text.StartsWith("[SQL_JSON_DATA_START]"))
                {
                    // SQL問合せ結果（JSON）
                    int pos = receive_text.IndexOf("[SQL_JSON_DATA_END]");
                    if (pos < 0)
                    {
                        break;  // 終了マーカーが届くまで待つ
                    }
                    // Example: "[SQL_JSON_DATA_START]{}[SQL_JSON_DATA_END]" has a 21-character
                    // start marker and pos 23. Substring(21, 2) gives "{}", and the text after the
                    // end marker stays in receive_text.
                    receive_jsondata = receive_text.Substring("[SQL_JSON_DATA_START]".Length, pos - "[SQL_JSON_DATA_START]".Length);
                    receive_text = receive_text.Substring(pos + "[SQL_JSON_DATA_END]".Length);
                    WriteLog("SQL問合せ結果を受信しました。");

                    // The owner must be a Main form. A null or different owner makes this cast
                    // throw, and the exception reaches the reader thread through Invoke and ends
                    // it in its catch.
                    if (((Main)Owner).fwcf != null)
                    {
                        ((Main)Owner).fwcf.sql_query_callback();
                    }
                }
                else if (receive_text.StartsWith("[JSON_DATA_START]"))
                {
                    // CTIサーバーのファイル一覧（JSON）
                    int pos = receive_text.IndexOf("[JSON_DATA_END]");
                    if (pos < 0)
                    {
                        break;  // 終了マーカーが届くまで待つ
                    }
                    // This start marker is 17 characters long, so the JSON runs from index 17 up
                    // to pos.
                    receive_jsondata = receive_text.Substring("[JSON_DATA_START]".Length, pos - "[JSON_DATA_START]".Length);
                    receive_text = receive_text.Substring(pos + "[JSON_DATA_END]".Length);
                    WriteLog("ファイル一覧を受信しました。");

                    if (((Main)Owner).fwcf != null)
                    {
                        ((Main)Owner).fwcf.chk_cti_folder_callback();
                    }
                }
                else if (receive_text.StartsWith("[FAX_JSON_DATA_START]"))
                {
                    // FAX履歴の通知は使わない
                    int pos = receive_text.IndexOf("[FAX_JSON_DATA_END]");
                    if (pos < 0)
                    {
                        break;
                    }
                    // The FAX history block is dropped whole and receive_jsondata is left
                    // unchanged.
                    receive_text = receive_text.Substring(pos + "[FAX_JSON_DATA_END]".Length);
                }
                else if (receive_text.StartsWith("[M2F_JSON_DATA_START]"))
                {
                    // メールtoFAX履歴の通知は使わない
                    int pos = receive_text.IndexOf("[M2F_JSON_DATA_END]");
                    if (pos < 0)
                    {
                        break;
                    }
                    receive_text = receive_text.Substring(pos + "[M2F_JSON_DATA_END]".Length);
                }
                else
                {
                    // 1行分
                    int pos = receive_text.IndexOf("\r\n");
                    if (pos < 0)
                    {
                        break;  // 行の終わりが届くまで待つ
                    }
                    string line = receive_text.Substring(0, pos);
                    // pos + 2 skips the two characters of "\r\n".
                    receive_text = receive_text.Substring(pos + 2);

                    // 処理結果を表示する（転送された着信通知などは使わない）
                    if (line.StartsWith("[SQL_RESULT]") || line.StartsWith("[CHK_CTI_FOLDER_RESULT]"))
                    {
                        textBoxRead.AppendText(line + "\r\n");
                    }
                }
            }
        }

        // 送信テキストをShift_JISで送る
        public void SendStringData()
        {
            if (networkStream == null)
            {
                WriteLog("CTIサーバーに接続されていません。");
                return;
            }

            try
            {
                //Unicodeの文字列をShift_JISのbyte配列に変換
                byte[] bytes = ecSjis.GetBytes(textBoxWrite.Text);
                // Runs on the UI thread. A broken connection shows up as an exception, which is
                // logged below.
                networkStream.Write(bytes, 0, bytes.Length);

                WriteLog("送信しました：" + textBoxWrite.Text);
            }
            catch (Exception ex)
            {
                WriteLog("送信エラー:" + ex.Message);
            }
        }

        // CTIサーバーとの接続を切る
        private void CloseClient()
        {
            if (networkStream != null)
            {
                // Closing the stream is what wakes the reader thread's blocked Read with an
                // exception.
                networkStream.Close();
                networkStream = null;
            }
            if (tcpClient != null)
            {
                tcpClient.Close();
                tcpClient = null;

                // Logged only when a client existed, so a second call, such as Stop followed by
                // closing the form, writes nothing more.
                WriteLog("CTIサーバーとの接続を切断しました。");
            }
            // The thread is not joined; it finishes by itself once its Read fails.
            threadClient = null;

            picIndicator.BackColor = Color.Navy;
        }

        // ログ文書記入
        public void WriteLog(string strlog)
        {
            textBoxLog.AppendText(System.DateTime.Now.ToString() + "  " + strlog + "\r\n");
        }
    }
}
