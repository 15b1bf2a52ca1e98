/*
 * Drives the mail-to-FAX feature of a running app end to end. Mails are delivered to a test mail
 * server, and Poll writes the receiving-account settings and rewinds the main form's m2f counter
 * so that the next tick fetches them. Sent then waits until m2f_rireki shows the job as 送信完了.
 * FaxMail builds each mail as a tag-line text part plus the fixed PDF attachment, dated a given
 * number of minutes back so that no two mails share a key. The checks cover history columns, the
 * TIFF stored per fax_id, what is left on the mail server and the JSON pushed to a connected TCP
 * client; the last test uses the FAX send screen instead of mail.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Hikari_FAX_Denwa_CTI;
using MimeKit;
using Xunit;

namespace HikariFAXDenwaCTI.Tests
{
    // メールtoFAX（m2f タイマー）と FAX送信画面
    public class MailToFaxTests
    {
        /// <summary>
        /// Both the mailbox every test delivers into and the login account name that Poll stores.
        /// </summary>
        private const string To = "user1@example.com";
        /// <summary>
        /// Default subject of FaxMail; in the third test a mail from an allowed sender whose
        /// subject lacks this mark is not sent and stays on the server.
        /// </summary>
        private const string Mark = "注文 ■■■メールtoFAX■■■";
        private static readonly Encoding Sjis = Encoding.GetEncoding("shift_jis");
        /// <summary>
        /// Minimal PDF bytes used as the mail attachment and as the document on the send screen;
        /// the first test compares the saved order.pdf with them byte for byte.
        /// </summary>
        private static readonly byte[] Pdf = Encoding.ASCII.GetBytes("%PDF-1.4\n1 0 obj << /Type /Page >> endobj\n%%EOF\n");

        [Fact]
        public void TaggedMailIsFaxedRecordedMovedToTrashAndPushedToClients()
        {
            using (MailServer mail = new MailServer())
            using (AppRunner app = new AppRunner().Start())
            {
                Main main = app.MainForm;
                int port = MailServer.FreePort();
                AppRunner.UI(main, () =>
                {
                    AppRunner.Field<TextBox>(main, "textBoxPortNo").Text = port.ToString();
                    AppRunner.Field<Button>(main, "butStart").PerformClick();
                });
                using (TcpClient client = new TcpClient("127.0.0.1", port))
                {
                    // Waits until the server lists this connection, so the push that follows the
                    // send has a receiver on the stream read below.
                    AppRunner.WaitFor(() => AppRunner.UI(main, () => AppRunner.Field<ListBox>(main, "listBoxClient").Items.Count == 1));
                    // Three tag lines in UTF-8: the FAX number, the cover subject and the document
                    // file name, which must match the name FaxMail gives the attachment.
                    mail.Deliver(To, FaxMail("user2@example.com", 1, "[受信者::FAX番号]0311112222\r\n[送付状::件名]ご注文の件\r\n[文書::ファイル名]order.pdf"));
                    // IMAP アカウント名は空（設定画面の受信チェックと同じくログオン情報のアカウント名を使う）、文字コードは既定のまま
                    Poll(main, mail, "2", "1", null);

                    DataRow row = Sent("0311112222");
                    string faxId = (string)row["fax_id"];
                    Assert.Equal("ご注文の件", row["fax_kenmei"]);
                    Assert.Equal("user2@example.com", row["SX_MailAddr"]);
                    // The converted fax is stored under m2f/fax, named by the fax_id in the
                    // history row, and the attachment itself is saved into the app data folder
                    // under its own file name.
                    Assert.True(File.Exists(AppRunner.DataFolder + "/m2f/fax/" + faxId + ".tiff"));
                    Assert.Equal(Pdf, File.ReadAllBytes(AppRunner.AppDataFolder + "/order.pdf"));
                    // Poll turns on delete-after-send; over IMAP the mail is expected to end up in
                    // the Trash folder, not left in the inbox.
                    Assert.Equal(0, mail.Count(To));
                    Assert.Equal(1, mail.Count(To, "Trash"));
                    // Blocks until the pushed text contains the completed status; the push must
                    // carry the M2F_JSON_DATA_START marker and the same fax_id as the row.
                    string pushed = ReadUntil(client.GetStream(), "\"status\": \"送信完了\"");
                    Assert.Contains("[M2F_JSON_DATA_START]{  \"データ\": [", pushed);
                    Assert.Contains("\"fax_id\": \"" + faxId + "\"", pushed);
                }
                // Any message the app showed with the エラー| prefix fails the test.
                Assert.DoesNotContain(app.Messages, m => m.StartsWith("エラー|"));
            }
        }

        /// <summary>
        /// Four mails, oldest first: HTML only, a full tag set, a second job and one naming a
        /// document that is not attached; all but the HTML one are Shift_JIS and are polled with
        /// that code chosen.
        /// </summary>
        [Fact]
        public void TagsAreReadInTheChosenCodeEachMailGetsItsOwnJobAndAMissingDocumentFailsOnce()
        {
            using (MailServer mail = new MailServer())
            using (AppRunner app = new AppRunner().Start())
            {
                // 本文が HTML だけのメール（テキストの本文が無い）
                MimeMessage html = MailServer.Mail("user2@example.com", To, Mark, "");
                html.Date = DateTimeOffset.Now.AddMinutes(-4);
                html.Body = new TextPart("html") { Text = "<p>[受信者::FAX番号]0344445555</p>" };
                mail.Deliver(To, html);
                mail.Deliver(To, FaxMail("user2@example.com", 3, string.Join("\r\n",
                    "[受信者::名前]山田商店", "[受信者::FAX番号]0311112222", "  [送信者::名前]佐藤", "[送信者::FAX番号]0399998888",
                    "[送信者::会社名]テスト株式会社", @"[送信者::住所]東京都\r\n千代田区", "[送付状::テンプレート名]お知らせ",
                    @"[送付状::メモ]至急\r\nご確認を", "[送付状::件名]ご注文の件", "[文書::名前]注文書", "[文書::ファイル名]order.pdf",
                    "[優先度]低", "ほかの行は読み飛ばす"), "shift_jis"));
                mail.Deliver(To, FaxMail("user2@example.com", 2, "[受信者::FAX番号]0322223333\r\n[文書::ファイル名]order.pdf", "shift_jis"));
                mail.Deliver(To, FaxMail("user2@example.com", 1, "[受信者::FAX番号]0333334444\r\n[文書::ファイル名]none.pdf", "shift_jis"));
                Poll(app.MainForm, mail, "2", "1", "shift_jis");

                DataRow row = Sent("0311112222");
                Assert.Equal(new object[] { "山田商店", "佐藤", "0399998888", "注文書", "ご注文の件", "低" },
                             new[] { "RX_FAX_Name", "SX_FAX_Name", "SX_FAX_No", "doc_name", "fax_kenmei", "priority" }.Select(c => row[c]));
                string info = Environment.GetEnvironmentVariable("HIKARI_FAX_DIR") + "/SentItems/" + row["fax_id"] + ".info";
                AppRunner.WaitFor(() => File.Exists(info));
                // Each line of the .info file is split at its first '=', so a value may itself
                // contain '='; a repeated key would make ToDictionary throw.
                Dictionary<string, string> job = File.ReadAllLines(info)
                                                     .ToDictionary(l => l.Substring(0, l.IndexOf('=')), l => l.Substring(l.IndexOf('=') + 1));
                // 本文の \r\n は改行になる（スタンドインの情報ファイルには改行が \r\n と書かれる）
                Assert.Equal(new[] { "テスト株式会社", @"東京都\r\n千代田区", "fyi", @"至急\r\nご確認を" },
                             new[] { "SenderCompany", "SenderStreetAddress", "CoverPage", "Note" }.Select(k => job[k]));

                // 続けて送った二通目は自分の行にジョブが書かれ、一通目の行を上書きしない
                Assert.NotEqual(row["fax_id"], Sent("0322223333")["fax_id"]);
                // 添付の無い文書と HTML だけのメールは送れず、失敗として記録される（fax_id が埋まり、次の受信で再送しない）
                DataRow[] failed = Db.Rows("SELECT * FROM m2f_rireki WHERE RX_FAX_No IS NULL").Rows.Cast<DataRow>().ToArray();
                // Exactly two failures, the HTML-only mail and the one naming none.pdf, each with
                // no RX_FAX_No and the placeholder fax_id.
                Assert.Equal(2, failed.Length);
                Assert.All(failed, f => Assert.Equal(new object[] { "---------------", "送信失敗", "失敗" }, new[] { "fax_id", "status", "ext_status_code" }.Select(c => f[c])));
            }
        }

        /// <summary>
        /// POP3 (kind "1"), acceptance "2" and UTF-8: of three mails, only the one from the ticked
        /// third address that also carries the mark is sent; the fourth address is filled in but
        /// not ticked.
        /// </summary>
        [Fact]
        public void OnlyTickedAllowedSendersWithTheMarkAreFaxedAndDeletedFromThePop3Server()
        {
            using (MailServer mail = new MailServer())
            using (AppRunner app = new AppRunner().Start())
            {
                AppRunner.Settings.m2f_chk_maddr3 = "1";
                AppRunner.Settings.m2f_txt_maddr3 = "user2@example.com";
                AppRunner.Settings.m2f_txt_maddr4 = "user3@example.com";
                mail.Deliver(To, FaxMail("user3@example.com", 3, "[受信者::FAX番号]0300000003\r\n[文書::ファイル名]order.pdf"));
                mail.Deliver(To, FaxMail("user2@example.com", 2, "[受信者::FAX番号]0300000002\r\n[文書::ファイル名]order.pdf", subject: "注文"));
                mail.Deliver(To, FaxMail("user2@example.com", 1, "[受信者::FAX番号]0311112222\r\n[文書::ファイル名]order.pdf"));
                Poll(app.MainForm, mail, "1", "2", "utf-8");

                Assert.Equal("user2@example.com", Sent("0311112222")["SX_MailAddr"]);
                // One history row in total, so the two refused mails are not recorded as failures
                // either.
                Assert.Equal(1, Convert.ToInt32(Db.Scalar("SELECT COUNT(*) FROM m2f_rireki")));
                // The faxed mail is deleted from the POP3 server, while the two refused mails
                // remain.
                Assert.Equal(2, mail.Count(To));
            }
        }

        [Fact]
        public void FaxSendScreenSubmitsTheChosenDocumentAndRecordsTheJob()
        {
            using (AppRunner app = new AppRunner().Start())
            {
                string doc = AppRunner.Home + "/見積書.pdf";
                File.WriteAllBytes(doc, Pdf);
                // The menu is clicked only after the main form's fxs field is set, the same wait
                // Poll uses.
                AppRunner.WaitFor(() => AppRunner.Field<object>(app.MainForm, "fxs") != null);
                app.ClickMenu("toolStripMenuItem8");
                m2f_FAX_Send form = AppRunner.WaitForm<m2f_FAX_Send>();
                // A first send with an empty FAX number must be refused with the prompt to enter
                // one.
                AppRunner.UI(form, () => AppRunner.Field<Button>(form, "btn_soushin").PerformClick());
                app.WaitMessage("送信先FAX番号を入力してください。");
                AppRunner.UI(form, () =>
                {
                    AppRunner.Field<TextBox>(form, "txt_rx_fax_number").Text = "0355556666";
                    AppRunner.Field<TextBox>(form, "txt_rx_name").Text = "鈴木商店";
                    AppRunner.Field<TextBox>(form, "txt_kenmei").Text = "お見積り";
                    AppRunner.Field<TextBox>(form, "txt_bunsyo_fpath").Text = doc;
                    AppRunner.Field<Button>(form, "btn_soushin").PerformClick();
                });
                app.WaitMessage("FAXの送信を受け付けました。");

                DataRow row = Sent("0355556666");
                Assert.Equal(new object[] { "鈴木商店", "お見積り", "見積書.pdf" }, new[] { "RX_FAX_Name", "fax_kenmei", "doc_name" }.Select(c => row[c]));
                Assert.True(File.Exists(AppRunner.DataFolder + "/m2f/fax/" + row["fax_id"] + ".tiff"));
            }
        }

        // 設定画面で OK したときと同じく m2f の受信アカウントを設定し、カウンタを戻して次の秒に受信させる
        private static void Poll(Main main, MailServer mail, string accountKbn, string uketsuke, string code)
        {
            // The values go straight into the live Properties.Settings object the app reads, not
            // through the settings screen.
            Hikari_FAX_Denwa_CTI.Properties.Settings s = AppRunner.Settings;
            s.m2f_AccountKbn = accountKbn;
            s.m2f_RecvSvr_Addr = "127.0.0.1";
            // Kind "1" selects the POP3 port of the test server; any other value selects the IMAP
            // port.
            s.m2f_RecvSvr_Port = (accountKbn == "1" ? mail.Pop3Port : mail.ImapPort).ToString();
            s.m2f_AccountNM = To;
            s.m2f_MPasswd = MailServer.Password;
            s.m2f_fax_uketsuke_sel = uketsuke;
            // null keeps whatever character code is already stored.
            if (code != null) s.m2f_Cmb_MojiCode = code;
            s.m2f_chk_delete_mail = "1";
            s.m2f_Recv_Poring_Flag = "ON";
            s.chk_mail_to_fax = "1";
            AppRunner.WaitFor(() => AppRunner.Field<object>(main, "fxs") != null);
            // counter_m2f is private, so it is set through reflection, as the long -1.
            typeof(Main).GetField("counter_m2f", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(main, -1L);
        }

        private static MimeMessage FaxMail(string from, int minutesAgo, string body, string charset = "utf-8", string subject = Mark)
        {
            MimeMessage m = MailServer.Mail(from, To, subject, "");
            // m2f_rireki のキーはメールの日時（秒まで）なので一通ずつずらす
            m.Date = DateTimeOffset.Now.AddMinutes(-minutesAgo);
            TextPart text = new TextPart("plain");
            // SetText encodes the body in the given charset and declares that charset on the part.
            text.SetText(charset, body);
            // multipart/mixed with the tag text first, then the base64 PDF named order.pdf; a body
            // naming another file, such as none.pdf, has no matching attachment.
            m.Body = new Multipart("mixed")
            {
                text,
                new MimePart("application", "pdf") { Content = new MimeContent(new MemoryStream(Pdf)), ContentTransferEncoding = ContentEncoding.Base64, FileName = "order.pdf" },
            };
            return m;
        }

        // 送信完了まで待って m2f_rireki の行を返す
        private static DataRow Sent(string faxNo)
        {
            // The number is pasted into the SQL text; callers pass only fixed digit strings.
            string sql = "SELECT * FROM m2f_rireki WHERE RX_FAX_No = '" + faxNo + "'";
            // Waits, with 60 as WaitFor's limit, until any row for the number reaches 送信完了, then
            // returns the first row for that number.
            AppRunner.WaitFor(() => Db.Rows(sql).Rows.Cast<DataRow>().Any(r => "送信完了".Equals(r["status"])), 60);
            return Db.Rows(sql).Rows[0];
        }

        private static string ReadUntil(NetworkStream stream, string part)
        {
            MemoryStream got = new MemoryStream();
            byte[] buf = new byte[8192];
            // Each Read waits at most 30 000 ms; a longer silence raises an IOException and fails
            // the test.
            stream.ReadTimeout = 30000;
            int n;
            // The whole buffer is decoded again after each read, so a Shift_JIS character split
            // across two reads matches only once both halves have arrived; the loop also ends when
            // Read returns 0 at end of stream.
            while (!Sjis.GetString(got.ToArray()).Contains(part) && (n = stream.Read(buf, 0, buf.Length)) > 0)
            {
                got.Write(buf, 0, n);
            }
            // Returns everything received, whether or not part was found.
            return Sjis.GetString(got.ToArray());
        }
    }
}
