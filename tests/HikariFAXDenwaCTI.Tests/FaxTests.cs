/*
 * Tests the program's fax handling through a FAXCOMEXLib FaxServer whose archive events follow
 * files written under the folder named by HIKARI_FAX_DIR. ReceiveAndSend drops a TIFF into
 * Incoming for each of two receptions, then submits one fax, and collects the three message IDs
 * from the events in that order. Session starts the program as a new user with one customer and
 * the mail and LINE templates, points notice mail at an in-process SMTP sink that parses each DATA
 * body into a MimeMessage, and connects one CTI client whose received bytes form the pushed text.
 * The tests check the fax_rireki rows, the TIFF copies, the pushed JSON and the mails; Notices
 * calls the form's private added-message handlers again, so each setting can be checked message by
 * message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using FAXCOMEXLib;
using Hikari_FAX_Denwa_CTI;
using MimeKit;
using Xunit;

namespace HikariFAXDenwaCTI.Tests
{
    // FAX の受信・送信と、その通知（FAX サービスのスタンドイン経由）
    public class FaxTests
    {
        /// <summary>
        /// Known is the digits-only form of the customer's fax 03-1111-2222; Unknown matches no
        /// customer.
        /// </summary>
        private const string Known = "0311112222", Unknown = "0399998888";
        /// <summary>
        /// Notices compares the form's pKenmei with this subject to tell whether the LINE template
        /// was read.
        /// </summary>
        private const string LineTemplate = "LINE {{会社名}}";
        private static readonly string FaxDir = Environment.GetEnvironmentVariable("HIKARI_FAX_DIR");
        // 1 ページの TIFF（項目の無い IFD が一つ）
        private static readonly byte[] Tiff = { 0x49, 0x49, 42, 0, 8, 0, 0, 0, 0, 0, 0, 0, 0, 0 };

        [Fact]
        public void ReceivedAndSentFaxesAreStoredPushedMailedAndGoWithTheirMessage()
        {
            using (Session s = new Session())
            {
                // Scope "1" with direction "1" and attachments on, so each of the three faxes must
                // produce one mail.
                s.Notify("1", "1");
                AppRunner.Settings.chk_fax_tenpu = "1";
                string[] ids = ReceiveAndSend();
                AppRunner.WaitFor(() => s.MailCount == 3);

                // One row per fax_id in event order: a reception from Known gets customer id 1,
                // the one from Unknown gets -99999, and the sent fax (kbn 2) goes from 0355556666
                // to Known with the subject 見積書.
                DataRow[] rows = ids.Select(id => Rows().Single(r => r["fax_id"].ToString() == id)).ToArray();
                Assert.Equal(new[] { "1|1|" + Known + "|", "-99999|1|" + Unknown + "|", "1|2|0355556666|" + Known + "|見積書" },
                             rows.Select(r => r["id"] + "|" + r["kbn"] + "|" + r["SX_FAX_No"] + "|" + r["RX_FAX_No"] + (r["kbn"].ToString() == "2" ? "|" + r["kenmei"] : "")));
                string pushed = s.Pushed;
                foreach (DataRow r in rows)
                {
                    string folder = r["kbn"].ToString() == "1" ? "Inbox" : "SentItems";
                    // Each fax is copied under the data folder, to fax/Inbox when kbn is 1 and
                    // fax/SentItems otherwise, as <fax_id>.tiff with the same bytes.
                    Assert.Equal(Tiff, File.ReadAllBytes(AppRunner.DataFolder + "/fax/" + folder + "/" + r["fax_id"] + ".tiff"));
                    Assert.Contains("[FAX_JSON_DATA_START]{  \"データ\": [    {      \"id\": \"" + r["id"] + "\",      \"fax_bi\": \"" + r["fax_bi"] + "\",      \"kbn\": \"" + r["kbn"] + "\",", pushed);
                    Assert.Contains("\"fax_id\": \"" + r["fax_id"] + "\"", pushed);
                }
                // Splitting on the end marker gives one more part than there are markers, as
                // "a[E]b[E]c[E]" gives 4, so exactly three blocks were pushed.
                Assert.Equal(3, pushed.Split(new[] { "[FAX_JSON_DATA_END]" }, StringSplitOptions.None).Length - 1);
                Assert.All(s.Mails, m => Assert.Equal("FAX通知", m.Subject));
                Assert.All(s.Mails, m => Assert.Equal(Tiff, Bytes(m.Attachments.Single())));
                Assert.Contains(s.Mails, m => m.TextBody.Contains("FAX番号    ：" + Known + "\n送受信区分 ：送信\n件名       ：見積書"));

                // 受信トレイからメッセージを消すと履歴の行も消える
                foreach (string f in Directory.GetFiles(FaxDir + "/Inbox", ids[1] + ".*")) File.Delete(f);
                AppRunner.WaitFor(() => Rows().Length == 2);
                Assert.DoesNotContain(Rows(), r => r["fax_id"].ToString() == ids[1]);
                Assert.DoesNotContain(s.App.Messages, m => m.StartsWith("エラー|"));
            }
        }

        // 通知するかどうか: すべて/顧客登録済のみ × 送受信/受信のみ/送信のみ。LINE も同じ設定で判断し、
        // LINE はテンプレート（M_SOUSHIN_BUNSHO_FAX_LINE）を読んだかで見る（トークンが無いので送らない）
        [Fact]
        public void MailAndLineNoticesFollowTheScopeAndDirectionSettings()
        {
            // The faxes exist before the program starts, so none of them raises a live notice;
            // Notices then feeds each one in by hand.
            string[] ids = ReceiveAndSend();
            using (Session s = new Session())
            {
                AppRunner.Settings.Line_chk_tsuuchi_houhou = "2";
                // Keys are scope/direction; the three marks are for the reception from Known, the
                // reception from Unknown and the sent fax. For "2/1", customers only in both
                // directions, Unknown gets nothing; an empty scope ("/1") gives no notice at all.
                var expected = new Dictionary<string, string>
                {
                    { "1/1", "ML ML ML" }, { "1/2", "ML ML --" }, { "1/3", "-- -- ML" }, { "2/1", "ML -- ML" }, { "/1", "-- -- --" },
                };
                foreach (var c in expected)
                {
                    string[] set = c.Key.Split('/');
                    s.Notify(set[0], set[1]);
                    // The key is put on both sides, so a failure shows which combination failed.
                    Assert.Equal(c.Key + " " + c.Value, c.Key + " " + string.Join(" ", ids.Select((id, i) => s.Notices(id, i == 2))));
                }
                Assert.DoesNotContain(s.App.Messages, m => m.StartsWith("エラー|"));
            }
        }

        // メールの件名・本文: 組み込みの定型 / M_SOUSHIN_BUNSHO_FAX のテンプレート（HTML）、FAX の添付
        [Fact]
        public void NoticeMailIsTheFixedFormOrTheTemplateWithTheFaxAttachedWhenAsked()
        {
            string[] ids = ReceiveAndSend();
            using (Session s = new Session())
            {
                s.Notify("1", "1");
                // An empty LINE scope, as in the "/1" case, leaves only mail.
                AppRunner.Settings.Line_Oshirase = "";
                AppRunner.Settings.chk_fax_tenpu = "1";
                // Method "1" is the fixed form: plain text only, with the customer's fields filled
                // in.
                MimeMessage m = s.Mail(ids[0], false, "1");
                Assert.Equal("FAX通知", m.Subject);
                Assert.Null(m.HtmlBody);
                Assert.Contains("FAX番号    ：" + Known + "\n送受信区分 ：受信\n件名       ：\nページ数   ：1\n顧客ID     ：1\n会社名     ：山田商事\n担当者名   ：山田太郎\n", m.TextBody);
                Assert.Equal(Tiff, Bytes(m.Attachments.Single()));

                AppRunner.Settings.chk_fax_tenpu = "";
                // Method "2" uses the template: 【{{送受信区分}}】{{会社名}} becomes 【送信】山田商事, and the
                // body's CRLF turns into "<BR>" plus a newline in the HTML.
                m = s.Mail(ids[2], true, "2");
                Assert.Equal("【送信】山田商事", m.Subject);
                Assert.Equal("FAX番号=" + Known + "<BR>\nFAXID=" + ids[2], m.HtmlBody.Trim());
                // With chk_fax_tenpu empty, nothing is attached.
                Assert.Empty(m.Attachments);

                // 定型に戻すと、前のテンプレートの HTML モードは引き継がない
                m = s.Mail(ids[1], false, "1");
                Assert.Null(m.HtmlBody);
                // A sender who is not a customer shows 未登録 in the customer fields.
                Assert.Contains("顧客ID     ：未登録\n会社名     ：未登録\n", m.TextBody);
                Assert.DoesNotContain(s.App.Messages, x => x.StartsWith("エラー|"));
            }
        }

        /// <summary>
        /// 顧客と未登録の番号から 1 通ずつ受信し、顧客へ 1 通送る（送信は WFS.exe と同じく自分の FaxServer から）。
        /// 受信 2 通と送信の ID を返す
        /// </summary>
        private static string[] ReceiveAndSend()
        {
            List<string> ids = new List<string>();
            FaxServer server = new FaxServer();
            server.Connect("");
            // The IDs are added from event callbacks on another thread, so the list is locked.
            server.OnIncomingMessageAdded += (fs, id) => { lock (ids) ids.Add(id); };
            server.OnOutgoingMessageAdded += (fs, id) => { lock (ids) ids.Add(id); };
            server.ListenToServerEvents(FAX_SERVER_EVENTS_TYPE_ENUM.fsetIN_ARCHIVE | FAX_SERVER_EVENTS_TYPE_ENUM.fsetOUT_ARCHIVE);
            foreach (string no in new[] { Known, Unknown })
            {
                // The file is written to .tmp first and then moved, so it appears in Incoming
                // complete; its name begins with the sender number, which shows up as SX_FAX_No.
                File.WriteAllBytes(FaxDir + "/.tmp", Tiff);
                File.Move(FaxDir + "/.tmp", FaxDir + "/Incoming/" + no + "_x.tif");
                // Receptions go one at a time, so the IDs arrive as Known and then Unknown.
                int n = ids.Count + 1;
                AppRunner.WaitFor(() => ids.Count == n);
            }
            File.WriteAllBytes(FaxDir + "/page.tif", Tiff);
            FaxDocument doc = new FaxDocument { Body = FaxDir + "/page.tif", Subject = "見積書" };
            doc.Recipients.Add(Known);
            doc.Sender.FaxNumber = "0355556666";
            doc.ConnectedSubmit(server);
            AppRunner.WaitFor(() => ids.Count == 3);
            server.Disconnect();
            return ids.ToArray();
        }

        private static DataRow[] Rows()
        {
            return Db.Rows("SELECT * FROM fax_rireki").Rows.Cast<DataRow>().ToArray();
        }

        private static byte[] Bytes(MimeEntity attachment)
        {
            MemoryStream ms = new MemoryStream();
            ((MimePart)attachment).Content.DecodeTo(ms);
            return ms.ToArray();
        }

        /// <summary>
        /// 新しいユーザーでプログラムを起動し、顧客（FAX 03-1111-2222）と通知テンプレートを登録、CTI サーバーを
        /// 開始してクライアントを一つつなぎ、通知メールの送り先を 127.0.0.1 の SMTP 受け口にする
        /// </summary>
        private sealed class Session : IDisposable
        {
            /// <summary>
            /// Started in the field initializer, before the constructor body, so Setup finds
            /// MainForm already loaded.
            /// </summary>
            public readonly AppRunner App = new AppRunner().Start();
            private readonly TcpListener smtp = new TcpListener(IPAddress.Loopback, 0);
            private readonly List<MimeMessage> mails = new List<MimeMessage>();
            private readonly List<byte> pushed = new List<byte>();
            private TcpClient cti;

            public Session()
            {
                try
                {
                    Setup();
                }
                catch
                {
                    // A failing Setup must not leave the program running for the next test.
                    Dispose();
                    throw;
                }
            }

            private void Setup()
            {
                // The customer's fax keeps its hyphens, while the received number Known has none.
                Db.Execute("INSERT INTO m_kokyaku (id, name, corp_name, fax) VALUES (1, '山田太郎', '山田商事', '03-1111-2222')");
                Db.Execute("INSERT INTO M_SOUSHIN_BUNSHO_FAX (BUNSHO_ID, Kenmei, Honbun, Send_Mode) VALUES ('01', '【{{送受信区分}}】{{会社名}}', 'FAX番号={{FAX番号}}\r\nFAXID={{FAXID}}', '1')");
                Db.Execute("INSERT INTO M_SOUSHIN_BUNSHO_FAX_LINE (BUNSHO_ID, Kenmei, Honbun) VALUES ('01', '" + LineTemplate + "', '{{FAX番号}}')");
                smtp.Start();
                // The sink listens on a port the system chose, and its port number goes into the
                // mail settings below.
                new Thread(ServeSmtp) { IsBackground = true }.Start();
                var st = AppRunner.Settings;
                st.SendSvr_Addr = "127.0.0.1";
                st.SendSvr_Port = ((IPEndPoint)smtp.LocalEndpoint).Port.ToString();
                st.Mail = "cti@example.com";
                st.USER_NM = "CTI";
                st.Tsuuchi1 = "1";
                st.Syurui1 = "FAXのみ";
                st.Tsuuchi_Maddr_1 = "boss@example.com";
                st.MojiCode1 = "utf-8";
                st.Mail_Title_FAX = "FAX通知";
                st.chk_mail_tsuuchi_houhou = "1";

                // Port 0 picks a free port for the CTI server, which is then released and typed
                // into the form.
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                int port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                AppRunner.UI(App.MainForm, () =>
                {
                    AppRunner.Field<TextBox>(App.MainForm, "textBoxPortNo").Text = port.ToString();
                    AppRunner.Field<Button>(App.MainForm, "butStart").PerformClick();
                });
                AppRunner.WaitFor(() => { try { cti = new TcpClient("127.0.0.1", port); return true; } catch (SocketException) { return false; } });
                new Thread(ReadCti) { IsBackground = true }.Start();
                AppRunner.WaitFor(() => AppRunner.UI(App.MainForm, () => AppRunner.Field<ListBox>(App.MainForm, "listBoxClient").Items.Count) == 1);
                // Waits until the form holds its FaxServer in fxs, which Notices passes to the
                // handlers.
                AppRunner.WaitFor(() => AppRunner.Field<FaxServer>(App.MainForm, "fxs") != null);
            }

            public int MailCount { get { lock (mails) return mails.Count; } }
            public MimeMessage[] Mails { get { lock (mails) return mails.ToArray(); } }
            public string Pushed { get { lock (pushed) return Encoding.GetEncoding("shift_jis").GetString(pushed.ToArray()); } }

            /// <summary>メールと LINE の通知範囲（すべて/顧客登録済のみ、送受信/受信/送信）</summary>
            public void Notify(string scope, string direction)
            {
                AppRunner.Settings.Oshirase = AppRunner.Settings.Line_Oshirase = scope;
                AppRunner.Settings.Oshirase_FAX = AppRunner.Settings.Line_Oshirase_FAX = direction;
            }

            /// <summary>そのメッセージの追加イベントをプログラムに渡し直し、出た通知を "ML"（メール/LINE）で返す</summary>
            public string Notices(string id, bool sent)
            {
                // pKenmei is cleared first, so a value left by an earlier call cannot count as a
                // LINE notice.
                FieldInfo kenmei = typeof(Main).GetField("pKenmei", BindingFlags.Instance | BindingFlags.NonPublic);
                kenmei.SetValue(App.MainForm, "");
                int before = MailCount;
                AppRunner.Call(App.MainForm, sent ? "Fxs_OnOutgoingMessageAdded" : "Fxs_OnIncomingMessageAdded", AppRunner.Field<FaxServer>(App.MainForm, "fxs"), id);
                // The sink records a mail before it answers 250 to the data, so a send that has
                // returned is already counted here.
                return (MailCount > before ? "M" : "-") + ((string)kenmei.GetValue(App.MainForm) == LineTemplate ? "L" : "-");
            }

            /// <summary>メール通知方法（"1" 定型、"2" テンプレート）でそのメッセージの通知メールを 1 通出させる</summary>
            public MimeMessage Mail(string id, bool sent, string houhou)
            {
                AppRunner.Settings.chk_mail_tsuuchi_houhou = houhou;
                // Fails unless a mail was sent; the last mail received is the one for this
                // message.
                Assert.StartsWith("M", Notices(id, sent));
                return Mails.Last();
            }

            public void Dispose()
            {
                // The program exits first; stopping the listener then makes AcceptTcpClient throw,
                // which ends ServeSmtp.
                App.Exit();
                if (cti != null) cti.Close();
                smtp.Stop();
            }

            private void ReadCti()
            {
                byte[] buf = new byte[65536];
                int n;
                try
                {
                    while ((n = cti.GetStream().Read(buf, 0, buf.Length)) > 0)
                    {
                        lock (pushed) pushed.AddRange(buf.Take(n));
                    }
                }
                catch (Exception)
                {
                    // 切断
                }
            }

            // SMTP の受け口: 1 接続ずつ、DATA の中身を MimeMessage にして貯める
            private void ServeSmtp()
            {
                // Latin-1 (code page 28591) maps each byte to one character and back, so 8-bit
                // bytes reach MimeMessage.Load unchanged.
                Encoding latin1 = Encoding.GetEncoding(28591);
                try
                {
                    while (true)
                    {
                        using (TcpClient c = smtp.AcceptTcpClient())
                        {
                            StreamReader r = new StreamReader(c.GetStream(), latin1);
                            StreamWriter w = new StreamWriter(c.GetStream(), latin1) { AutoFlush = true, NewLine = "\r\n" };
                            w.WriteLine("220 sink");
                            string line;
                            while ((line = r.ReadLine()) != null && !line.ToUpperInvariant().StartsWith("QUIT"))
                            {
                                // Every command except DATA gets 250; QUIT or a closed connection
                                // ends the session with 221.
                                if (line.ToUpperInvariant() != "DATA")
                                {
                                    w.WriteLine("250 ok");
                                    continue;
                                }
                                w.WriteLine("354 go");
                                StringBuilder sb = new StringBuilder();
                                while ((line = r.ReadLine()) != ".")
                                {
                                    // A lone "." ends the data, and a leading dot is stripped from
                                    // the other lines.
                                    sb.Append(line.StartsWith(".") ? line.Substring(1) : line).Append("\r\n");
                                }
                                lock (mails) mails.Add(MimeMessage.Load(new MemoryStream(latin1.GetBytes(sb.ToString()))));
                                w.WriteLine("250 ok");
                            }
                            w.WriteLine("221 bye");
                        }
                    }
                }
                catch (Exception)
                {
                    // 受け口を閉じた
                }
            }
        }
    }
}
