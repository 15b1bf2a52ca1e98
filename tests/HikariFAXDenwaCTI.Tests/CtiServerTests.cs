/*
 * End-to-end tests of the program's CTI server: each test starts the program as a new user, types
 * a free loopback port into the main form and clicks its start button, then talks to the server
 * through Peer clients in Shift-JIS. Each Peer finds the ClientHandler made for its connection
 * through the form's private lstClientHandler list and collects everything it receives on a
 * background thread; Ask empties that buffer after each reply, so replies do not mix. The tests
 * cover the bracketed commands (queries answered as JSON or counts, non-queries sent whole or in
 * pieces, file listings, the document path), the relaying of call notices, the form's send and
 * clear buttons, and stopping the server. Data is seeded and checked directly through Db, in the
 * live database or in the backup copy.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Hikari_FAX_Denwa_CTI;
using Newtonsoft.Json;
using Xunit;

namespace HikariFAXDenwaCTI.Tests
{
    // クライアントPC向けの CTI サーバー（メイン画面の Start/Stop、ClientHandler の文字プロトコル）
    public class CtiServerTests
    {
        /// <summary>
        /// Used in both directions; each full-width character such as 'あ' takes two bytes on the
        /// wire.
        /// </summary>
        private static readonly Encoding Sjis = Encoding.GetEncoding("shift_jis");
        /// <summary>
        /// A complete call notice with date, caller and own number; the third test shows that a
        /// notice without the own-number part is not relayed.
        /// </summary>
        private const string Notice = "日時:2026/12/13 10:00:00 着信:0312345678 自局:0398765432";

        [Fact]
        public void TwoClientsQueryTheDbGetTheBackupListAndTheRelayedNoticeUntilStop()
        {
            using (AppRunner app = new AppRunner().Start())
            {
                Main main = app.MainForm;
                Db.Execute("INSERT INTO m_status (id, status) VALUES (1, '対応中')");
                Db.Execute("INSERT INTO m_status (id, status) VALUES (2, '完了')");
                // The rows are inserted before the server starts, and the statements below read
                // and change them.
                int port = StartServer(main);
                // c1 connects first, so its handler is lstClientHandler[0] and its entry is the
                // first in listBoxClient, which the Send step below selects.
                using (Peer c1 = new Peer(main, port), c2 = new Peer(main, port))
                {
                    // The end marker is passed as the end text because the reply holds two CRLFs;
                    // with the default end, Ask could return after the first line if the rest
                    // arrived later.
                    Assert.Equal("[SQL_RESULT]OK\r\n[SQL_JSON_DATA_START]{  \"データ\": [    {      \"id\": 1,      \"status\": \"対応中\"    },"
                                 + "    {      \"id\": 2,      \"status\": \"完了\"    }  ]}[SQL_JSON_DATA_END]\r\n",
                                 c1.Ask("[SQL_QUERY]SELECT id, status FROM m_status ORDER BY id", "[SQL_JSON_DATA_END]\r\n"));
                    // Without JSON only the row count comes back, here 2.
                    Assert.Equal("[SQL_RESULT]2\r\n", c1.Ask("[SQL_QUERY_NO_JSON]SELECT * FROM m_status"));
                    // A non-query answers with the number of affected rows, here both rows.
                    Assert.Equal("[SQL_RESULT](2 件処理されました)\r\n", c1.Ask("[SQL_NON_QUERY]UPDATE m_status SET status = '保留'"));
                    // The trailing space keeps '分割' and WHERE apart once the pieces are joined;
                    // WaitPiece holds back the last piece until the first has reached the
                    // handler's buffer.
                    c1.Send("[SQL_NON_QUERY_START]UPDATE m_status SET status = '分割' ");
                    c1.WaitPiece("'分割' ");
                    // The end mark completes "UPDATE m_status SET status = '分割' WHERE id = 1", so
                    // only row 1 changes and the count is 1.
                    Assert.Equal("[SQL_RESULT](1 件処理されました)\r\n", c1.Ask("WHERE id = 1[SQL_NON_QUERY_END]"));
                    Assert.Equal("分割", Db.Scalar("SELECT status FROM m_status WHERE id = 1"));
                    string error = c1.Ask("[SQL_NON_QUERY]UPDATE no_such_table SET x = 1");
                    // Errors also come back as a [SQL_RESULT] line, carrying the database message,
                    // which names the table.
                    Assert.True(error.StartsWith("[SQL_RESULT]") && error.Contains("no_such_table"), error);
                    Assert.Equal("[MY_DOCUMENT_PATH]" + AppRunner.Home + "\r\n", c1.Ask("[CHK_MY_DOCUMENT_PATH]"));

                    // バックアップDBを内部DBから作り直し、データフォルダのファイル一覧を JSON で返す
                    string backup = AppRunner.DataFolder + "/db_backup/hd_fax_cti.sdf";
                    // Asking for the listing also rebuilds the backup, so the listed file must
                    // have the backup's current length and already hold the earlier update.
                    DataTable files = FileList(c1.Ask("[CHK_CTI_FOLDER_ALL]"));
                    Assert.Contains(files.Rows.Cast<DataRow>(), r => (string)r["path"] == backup && (long)r["length"] == new FileInfo(backup).Length);
                    Assert.Equal("分割", Db.Scalar("SELECT status FROM m_status WHERE id = 1", backup));
                    Assert.DoesNotContain(app.Messages, m => m.StartsWith("エラー|"));

                    // 着信通知は他のクライアントへそのまま転送される
                    c1.Send(Notice);
                    c2.WaitText(Notice + "\r\n");
                    Assert.Contains(Notice, AppRunner.UI(main, () => Get<TextBox>(main, "textBoxRead").Text));

                    // メイン画面の Send: 選んだクライアントだけへ送る
                    AppRunner.UI(main, () =>
                    {
                        Get<TextBox>(main, "textBoxWrite").Text = "お知らせです";
                        ListBox list = Get<ListBox>(main, "listBoxClient");
                        list.ClearSelected();
                        list.SetSelected(0, true);
                        Get<Button>(main, "butSend").PerformClick();
                    });
                    // c1's buffer was emptied by its last Ask and it got no copy of its own
                    // notice, so it holds exactly the text with no CRLF added; c2 never called
                    // Ask, so it still holds only the notice.
                    c1.WaitText("お知らせです");
                    Assert.Equal("お知らせです", c1.Text);
                    Assert.Equal(Notice + "\r\n", c2.Text);

                    // Peer.Dispose waits until the handler leaves lstClientHandler, after which
                    // the list box must be down to c1.
                    c2.Dispose();
                    Assert.Equal(1, AppRunner.UI(main, () => Get<ListBox>(main, "listBoxClient").Items.Count));

                    string[] boxes = { "textBoxRead", "textBoxWrite", "textBoxLog" };
                    // Each box is first checked to be non-empty, so the clear check cannot pass on
                    // boxes that were empty anyway.
                    Assert.All(boxes, b => Assert.NotEqual("", AppRunner.UI(main, () => Get<TextBox>(main, b).Text)));
                    AppRunner.UI(main, () =>
                    {
                        foreach (string b in new[] { "butClsRead", "butClsWrite", "butClsLog" }) Get<Button>(main, b).PerformClick();
                    });
                    Assert.All(boxes, b => Assert.Equal("", AppRunner.UI(main, () => Get<TextBox>(main, b).Text)));

                    AppRunner.UI(main, () => Get<Button>(main, "butStop").PerformClick());
                    // After Stop nothing listens on the port, so a fresh connection is refused.
                    Assert.Throws<SocketException>(() => new TcpClient("127.0.0.1", port));
                    Assert.True(AppRunner.UI(main, () => Get<Button>(main, "butStart").Enabled));
                }
            }
        }

        [Fact]
        public void StatementInPiecesRunsWhenTheEndMarkArrivesAndFailuresAnswerWithTheirText()
        {
            using (AppRunner app = new AppRunner().Start())
            {
                Db.Execute("INSERT INTO m_status (id, status) VALUES (1, '対応中')");
                using (Peer c = new Peer(app.MainForm, StartServer(app.MainForm)))
                {
                    // 開始と終了の印が一度に届く
                    Assert.Equal("[SQL_RESULT](1 件処理されました)\r\n", c.Ask("[SQL_NON_QUERY_START]UPDATE m_status SET status = '一括' WHERE id = 1[SQL_NON_QUERY_END]"));
                    Assert.Equal("一括", Db.Scalar("SELECT status FROM m_status WHERE id = 1"));

                    // 印の無い途中の断片はつなぐだけで、返事はない
                    c.Send("[SQL_NON_QUERY_START]UPDATE m_status ");
                    c.WaitPiece("UPDATE m_status ");
                    c.Send("SET status = '三分割' ");
                    c.WaitPiece("'三分割' ");
                    Assert.Equal("[SQL_RESULT](1 件処理されました)\r\n", c.Ask("WHERE id = 1[SQL_NON_QUERY_END]"));
                    Assert.Equal("三分割", Db.Scalar("SELECT status FROM m_status WHERE id = 1"));

                    // 256バイトずつの読み込みの境目に2バイト文字がかかっても、文はそのまま届く
                    string longStatus = new string('あ', 120);
                    Assert.Equal("[SQL_RESULT](1 件処理されました)\r\n", c.Ask("[SQL_NON_QUERY_START]UPDATE m_status SET status = '" + longStatus + "' WHERE id = 1[SQL_NON_QUERY_END]"));
                    Assert.Equal(longStatus, Db.Scalar("SELECT status FROM m_status WHERE id = 1"));

                    // A query with no rows answers NO_DATA rather than empty JSON.
                    Assert.Equal("[SQL_RESULT]NO_DATA\r\n", c.Ask("[SQL_QUERY]SELECT * FROM m_status WHERE id = 99"));
                    foreach (string command in new[] { "[SQL_QUERY]", "[SQL_QUERY_NO_JSON]" })
                    {
                        string reply = c.Ask(command + "SELECT * FROM no_such_table");
                        // Query errors come back with the message text and no JSON marker.
                        Assert.True(reply.StartsWith("[SQL_RESULT]") && reply.Contains("no_such_table") && !reply.Contains("JSON"), reply);
                    }
                }
            }
        }

        [Fact]
        public void OnlyAFullCallNoticeIsRelayedAndNotBackToItsSender()
        {
            using (AppRunner app = new AppRunner().Start())
            {
                int port = StartServer(app.MainForm);
                using (Peer c1 = new Peer(app.MainForm, port))
                using (Peer c2 = new Peer(app.MainForm, port))
                using (Peer c3 = new Peer(app.MainForm, port))
                {
                    // A notice without the own-number part; WaitPiece finds it in the buffer the
                    // non-query pieces use, so it has been handled before the full notice is sent.
                    c1.Send("日時:2026/12/13 10:00:00 着信:0312345678");
                    c1.WaitPiece("0312345678");
                    c1.Send(Notice);
                    c2.WaitText(Notice + "\r\n");
                    c3.WaitText(Notice + "\r\n");
                    // c2 holds exactly one notice, so the partial one was not relayed.
                    Assert.Equal(Notice + "\r\n", c2.Text);
                    // c1's whole buffer is just this reply, so no copy of its own notice came back
                    // to it.
                    Assert.Equal("[MY_DOCUMENT_PATH]" + AppRunner.Home + "\r\n", c1.Ask("[CHK_MY_DOCUMENT_PATH]"));
                }
            }
        }

        [Fact]
        public void FolderCheckCopiesEveryTableIntoTheBackupWithTheRowVersion()
        {
            using (AppRunner app = new AppRunner().Start())
            {
                // A customer row, a mail history row and a 10-byte mail file ("Subject: x") under
                // the data folder.
                Db.Execute("INSERT INTO m_kokyaku (id, name, tel1) VALUES (1, '山田太郎', '0312345678')");
                Db.Execute("INSERT INTO mail2_rireki (id, mail_bi, kenmei) VALUES ('1', '2026/12/13 10:00:00', 'メール2')");
                Directory.CreateDirectory(AppRunner.DataFolder + "/mail2/INBOX");
                File.WriteAllText(AppRunner.DataFolder + "/mail2/INBOX/1.eml", "Subject: x");
                string backup = AppRunner.DataFolder + "/db_backup/hd_fax_cti.sdf";
                using (Peer c = new Peer(app.MainForm, StartServer(app.MainForm)))
                {
                    DataTable files = FileList(c.Ask("[CHK_CTI_FOLDER_ALL]"));
                    // The full listing includes the files under mail2, with their byte lengths.
                    Assert.Contains(files.Rows.Cast<DataRow>(), r => (string)r["path"] == AppRunner.DataFolder + "/mail2/INBOX/1.eml" && (long)r["length"] == 10);
                    // 旧クライアント向けの一覧にはメールのフォルダを含めない
                    files = FileList(c.Ask("[CHK_CTI_FOLDER]"));
                    Assert.Contains(files.Rows.Cast<DataRow>(), r => (string)r["path"] == backup);
                    Assert.DoesNotContain(files.Rows.Cast<DataRow>(), r => ((string)r["path"]).Contains("/mail2/"));
                }
                Assert.DoesNotContain(app.Messages, m => m.StartsWith("エラー|"));
                // Rows of mail2_rireki are copied into the backup too.
                Assert.Equal("メール2", Db.Scalar("SELECT kenmei FROM mail2_rireki", backup));
                // 顧客の rowver は バックアップの rownum へ（コピー元で変更を見分けるため）
                Assert.Equal((byte[])Db.Scalar("SELECT rowver FROM m_kokyaku"), (byte[])Db.Scalar("SELECT rownum FROM m_kokyaku", backup));
            }
        }

        // ポート番号を入れて Start を押す
        private static int StartServer(Main main)
        {
            // Binding port 0 lets the system choose a free port, which is read and released before
            // it is typed into the form.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            AppRunner.UI(main, () =>
            {
                Get<TextBox>(main, "textBoxPortNo").Text = port.ToString();
                Get<Button>(main, "butStart").PerformClick();
            });
            return port;
        }

        private static T Get<T>(Main main, string name)
        {
            return AppRunner.Field<T>(main, name);
        }

        private static DataTable FileList(string reply)
        {
            Assert.StartsWith("[JSON_DATA_START]", reply);
            // 17 is the length of "[JSON_DATA_START]"; the JSON runs up to the end marker.
            string json = reply.Substring(17, reply.IndexOf("[JSON_DATA_END]") - 17);
            // The "データ" array of the JSON object becomes the table of that name.
            return JsonConvert.DeserializeObject<DataSet>(json).Tables["データ"];
        }

        // Shift-JIS で送受信する TCP クライアント
        private sealed class Peer : IDisposable
        {
            private readonly Main main;
            private readonly ClientHandler handler;
            private readonly MemoryStream got = new MemoryStream();
            private TcpClient tcp;

            public Peer(Main main, int port)
            {
                this.main = main;
                // The handler count is taken before connecting; the connect is retried until the
                // server accepts, then both the list and the list box must hold one more entry,
                // and the new handler is taken from index count.
                List<ClientHandler> handlers = AppRunner.Field<List<ClientHandler>>(main, "lstClientHandler");
                int count = AppRunner.UI(main, () => handlers.Count);
                AppRunner.WaitFor(() =>
                {
                    try { tcp = new TcpClient("127.0.0.1", port); return true; }
                    catch (SocketException) { return false; }
                });
                AppRunner.WaitFor(() => AppRunner.UI(main, () => handlers.Count == count + 1 && Get<ListBox>(main, "listBoxClient").Items.Count == count + 1));
                handler = AppRunner.UI(main, () => handlers[count]);
                // Reads until the server closes (a read of 0 bytes) or Close makes the stream
                // throw; every chunk goes into got under its lock.
                new Thread(() =>
                {
                    byte[] buf = new byte[4096];
                    int n;
                    try
                    {
                        while ((n = tcp.GetStream().Read(buf, 0, buf.Length)) > 0)
                        {
                            lock (got) got.Write(buf, 0, n);
                        }
                    }
                    catch (IOException) { }
                    catch (ObjectDisposedException) { }
                }) { IsBackground = true }.Start();
            }

            public string Text
            {
                // Decodes the whole buffer each time, so it shows every byte received since the
                // last Ask.
                get { lock (got) return Sjis.GetString(got.ToArray()); }
            }

            public void Send(string text)
            {
                byte[] bytes = Sjis.GetBytes(text);
                tcp.GetStream().Write(bytes, 0, bytes.Length);
            }

            public void WaitText(string end)
            {
                // Polls Text every 100 ms until it ends with end, for up to 30 seconds.
                AppRunner.WaitFor(() => Text.EndsWith(end));
            }

            // 断片がサーバー側でつながれるまで待つ（断片ごとに別のタスクで処理されるため）
            public void WaitPiece(string piece)
            {
                AppRunner.WaitFor(() => handler.receive_sql_non_query.EndsWith(piece));
            }

            // 送って、end で終わる返事を待ち、それまでに受けた文字を返す
            public string Ask(string text, string end = "\r\n")
            {
                Send(text);
                WaitText(end);
                // Bytes that arrive after WaitText succeeds but before the lock is taken belong to
                // the returned reply and are cleared along with it.
                lock (got)
                {
                    string reply = Sjis.GetString(got.ToArray());
                    got.SetLength(0);
                    return reply;
                }
            }

            public void Dispose()
            {
                // Closing makes the server drop this handler; the wait returns once it has left
                // lstClientHandler, so later counts no longer include this client.
                tcp.Close();
                List<ClientHandler> handlers = AppRunner.Field<List<ClientHandler>>(main, "lstClientHandler");
                AppRunner.WaitFor(() => !AppRunner.UI(main, () => handlers.Contains(handler)));
            }
        }
    }
}
