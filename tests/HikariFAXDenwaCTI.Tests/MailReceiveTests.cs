/*
 * Runs the application against a local dovecot server and checks that mail received for accounts 1
 * to 3 lands in that account's history table and in .eml files under that account's data folder.
 * Each test first registers customer 7 and delivers four messages to every user. It then
 * configures the accounts, either through the settings window or by writing settings directly and
 * resetting the receive counter. Finally it polls the database and folders until the expected
 * counts appear. The tests cover POP3 against IMAP mailboxes, switching an account's kind, and the
 * forced polling stop after a failed login.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Hikari_FAX_Denwa_CTI;
using MimeKit;
using Xunit;

namespace HikariFAXDenwaCTI.Tests
{
    // メール受信（アカウント1～3）
    public class MailReceiveTests
    {
        /// <summary>
        /// Registered as customer 7 in m_kokyaku by AddCustomerAndDeliver; messages from or to this
        /// address are the ones the app is expected to keep.
        /// </summary>
        private const string Customer = "kokyaku@example.net";
        /// <summary>
        /// Tables[k] and Folders[k] both belong to account k+1, so the loops index the two arrays
        /// together and rely on this matching order.
        /// </summary>
        private static readonly string[] Tables = { "mail_rireki", "mail2_rireki", "mail3_rireki" };
        private static readonly string[] Folders = { "mail", "mail2", "mail3" };

        /// <summary>
        /// Account 1 is POP3 and reads only INBOX, giving 2 rows; accounts 2 and 3 are IMAP and
        /// also read Sent, giving 3 rows each.
        /// </summary>
        [Fact]
        public void CustomerMailOfEachAccountIsStoredAndTheStrangersIsNot()
        {
            // The nested usings dispose the app first and the server last, so dovecot is still up
            // while the app shuts down.
            using (MailServer server = new MailServer())
            using (AppRunner app = new AppRunner().Start())
            {
                // Mail is delivered before any account is configured, so the first poll already
                // finds all four messages.
                AddCustomerAndDeliver(server);

                // 設定画面: アカウント1=POP3、2=IMAP（IMAPアカウント名は空）、3=IMAP（IMAPアカウント名あり）
                app.ClickMenu("設定ToolStripMenuItem");
                Settei form = AppRunner.WaitForm<Settei>();
                // The fields are filled inside AppRunner.UI, on the form's own thread.
                AppRunner.UI(form, () =>
                {
                    Set(form, "txt_sip_svr_addr", "127.0.0.1");
                    Set(form, "cmb_dijest_ninsyou", "行わない");
                    Set(form, "txt_inner_number", "0501234567");
                    Set(form, "txt_port", "5060");
                    Set(form, "txt_disp_timer", "10");
                    Set(form, "txt_cti_port", "9871");
                    // Set ignores the text for radio buttons and check boxes and always checks
                    // them, so null is enough here.
                    Set(form, "rbtn_none", null);
                    for (int n = 1; n <= 3; n++)
                    {
                        string user = "user" + n + "@example.com";
                        Set(form, "Txt_Name_" + n, "user" + n);
                        Set(form, "Txt_MailAddress_" + n, user);
                        // The kind is chosen by the combo box text, which is in full-width
                        // characters, and the port on the next lines follows the same choice.
                        Set(form, "Cmb_AccountKbn_" + n, n == 1 ? "ＰＯＰ３" : "ＩＭＡＰ");
                        Set(form, "Txt_RecvMail_SvrAddr_" + n, "127.0.0.1");
                        Set(form, "Txt_RecvMail_SvrPort_" + n, (n == 1 ? server.Pop3Port : server.ImapPort).ToString());
                        Set(form, "Txt_SendMail_SvrAddr_" + n, "127.0.0.1");
                        Set(form, "Txt_SendMail_SvrPort_" + n, "25");
                        Set(form, "txt_receive_poring_" + n, "1");
                        Set(form, "chk_receive_poring_" + n, null);
                        Set(form, "Txt_Account_" + n, user);
                        Set(form, "Txt_MPasswd_" + n, MailServer.Password);
                        // Only account 3 gets an IMAP account name, so one IMAP account is tested
                        // with the name empty and one with it filled in.
                        Set(form, "txt_imap_account_" + n, n == 3 ? user : "");
                    }
                });
                // BeginInvoke queues the OK click and returns at once, so the test thread does not
                // wait on anything modal the click may raise.
                form.BeginInvoke(new Action(() => AppRunner.Field<Button>(form, "btn_input").PerformClick()));

                // POP3 は INBOX のみ、IMAP は INBOX と送信済み（Sent）。知らない人のメールは取り込まない
                int[] expected = { 2, 3, 3 };
                // k is a per-iteration copy, so each lambda passed to WaitFor reads the index of
                // its own account.
                for (int i = 0; i < 3; i++)
                {
                    int k = i;
                    AppRunner.WaitFor(() => Count(Tables[k]) == expected[k], 60);
                    // Every INBOX holds exactly two files, the two customer messages; the
                    // stranger's message must not be saved.
                    AppRunner.WaitFor(() => Files(Folders[k], "INBOX").Length == 2);
                }
                // POP3 rows are kbn '1' in INBOX with a uid of 20 or more characters, which
                // separates them from IMAP rows, whose uids are shorter.
                Assert.Equal(2, Count("mail_rireki WHERE kbn = '1' AND mail_box = 'INBOX' AND LEN(uid) >= 20"));
                // IMAP files are named by UID: dovecot numbers the INBOX deliveries 1, 2 and 3 in
                // order, and the stranger's message (UID 3) is skipped, leaving 1.eml and 2.eml.
                Assert.Equal(new[] { "1.eml", "2.eml" }, Files("mail2", "INBOX").Select(Path.GetFileName).OrderBy(x => x));
                for (int k = 1; k < 3; k++)
                {
                    // Each IMAP account stores the reply from Sent as kbn '2', with the customer
                    // as its recipient.
                    Assert.Equal(1, Count(Tables[k] + " WHERE kbn = '2' AND mail_box = 'Sent' AND RX_MailAddr = '" + Customer + "'"));
                    Assert.Single(Files(Folders[k], "Sent"));
                }
                // The WHERE matches any row not tied to customer 7 or sent by the stranger, so a
                // count of 0 in every table means only customer mail was stored.
                Assert.All(Tables, t => Assert.Equal(0, Count(t + " WHERE id <> '7' OR SX_MailAddr = 'stranger@example.org'")));
            }
        }

        /// <summary>
        /// Starts every account as POP3 and then switches all three to IMAP; the old POP3 rows and
        /// files must go and be replaced by the IMAP ones.
        /// </summary>
        [Fact]
        public void ChangingTheAccountKindClearsTheOldRowsAndFiles()
        {
            using (MailServer server = new MailServer())
            using (AppRunner app = new AppRunner().Start())
            {
                AddCustomerAndDeliver(server);
                // Kind "1" is POP3 (see Account), so each account first gets the two INBOX
                // customer messages.
                for (int n = 1; n <= 3; n++) Account(app, server, n, "1", MailServer.Password);
                // The POP3 file paths are remembered here so their removal can be checked after
                // the switch.
                string[][] popFiles = new string[3][];
                for (int i = 0; i < 3; i++)
                {
                    int k = i;
                    AppRunner.WaitFor(() => Count(Tables[k]) == 2 && Files(Folders[k], "INBOX").Length == 2, 60);
                    popFiles[k] = Files(Folders[k], "INBOX");
                }

                // POP3 → IMAP: POP3 の行（Message-Id）とファイルを消してから IMAP で取り込み直す
                for (int n = 1; n <= 3; n++) Account(app, server, n, "2", MailServer.Password);
                for (int i = 0; i < 3; i++)
                {
                    int k = i;
                    // All three rows must have uids shorter than 20, so no POP3 row (20 or more
                    // characters) may survive, and the Sent copy must also be on disk.
                    AppRunner.WaitFor(() => Count(Tables[k]) == 3 && Count(Tables[k] + " WHERE LEN(uid) < 20") == 3 && Files(Folders[k], "Sent").Length == 1, 60);
                    Assert.Equal(new[] { "1.eml", "2.eml" }, Files(Folders[k], "INBOX").Select(Path.GetFileName).OrderBy(x => x));
                    // Each file written while the account was POP3 must have been deleted.
                    Assert.All(popFiles[k], f => Assert.False(File.Exists(f), f));
                }
            }
        }

        /// <summary>
        /// Uses the wrong password on each account in turn; the account's polling flag must become
        /// OFF and nothing may be stored.
        /// </summary>
        [Fact]
        public void WrongPasswordTurnsPollingOffWithTheMessage()
        {
            using (MailServer server = new MailServer())
            using (AppRunner app = new AppRunner().Start())
            {
                AddCustomerAndDeliver(server);
                // アカウントごとに順に（エラーと設定ミスの2つのメッセージが出る）
                string[] kinds = { "2", "1", "1" };
                for (int n = 1; n <= 3; n++)
                {
                    Account(app, server, n, kinds[n - 1], "wrong");
                    // The count must equal n because each earlier account has already produced one
                    // such message.
                    AppRunner.WaitFor(() => app.Messages.Count(m => m.StartsWith("設定ミス|") && m.Contains("強制的にOFF")) == n, 60);
                    // The settings key has no suffix for account 1, the same rule Account uses.
                    Assert.Equal("OFF", AppRunner.Settings["Recv_Poring_Flag" + (n == 1 ? "" : n.ToString())]);
                }
                // One authentication error message per account, three in all.
                Assert.Equal(3, app.Messages.Count(m => m == "エラー|Authentication failed."));
                Assert.All(Tables, t => Assert.Equal(0, Count(t)));
            }
        }

        // 顧客（メールアドレス kokyaku@example.net）を登録し、各利用者へ顧客から2通（2通目の宛先はグループ）・知らない人から1通・送信済み1通を届ける
        private static void AddCustomerAndDeliver(MailServer server)
        {
            // The id 7 used here is the one the check in the first test expects for every stored
            // row.
            Db.Execute("INSERT INTO m_kokyaku (id, name, email) VALUES (7, '山田太郎', '" + Customer + "')");
            // Dates start an hour back and step by one minute, so the four messages have distinct,
            // ordered dates.
            DateTimeOffset t = DateTimeOffset.Now.AddHours(-1);
            for (int n = 1; n <= 3; n++)
            {
                string user = "user" + n + "@example.com";
                server.Deliver(user, Mail(Customer, user, "問い合わせ1", t));
                MimeMessage grouped = Mail(Customer, user, "問い合わせ2", t.AddMinutes(1));
                grouped.To.Clear();
                // The second message's To is replaced by a group holding the user, so the
                // recipient appears only inside a group address.
                grouped.To.Add(new GroupAddress("受付", new[] { new MailboxAddress("", user) }));
                server.Deliver(user, grouped);
                server.Deliver(user, Mail("stranger@example.org", user, "宣伝", t.AddMinutes(2)));
                // The user's reply to the customer goes into the Sent folder instead of INBOX.
                server.Deliver(user, Mail(user, Customer, "回答", t.AddMinutes(3)), "Sent");
            }
        }

        /// <summary>
        /// Wraps MailServer.Mail, which stamps the current time, and overrides the date with the
        /// given one.
        /// </summary>
        private static MimeMessage Mail(string from, string to, string subject, DateTimeOffset date)
        {
            MimeMessage m = MailServer.Mail(from, to, subject, "本文");
            m.Date = date;
            return m;
        }

        // 起動後に設定を書き換え（kbn "1"=POP3、"2"=IMAP。IMAPアカウント名は空）、設定OK後と同じく受信カウンタを -1 にして次の1秒で受信させる。
        // 受信中なら終わるのを待ってから書き換える（受信中にカウンタを戻すと、その受信の後にもう一度受信する）
        private static void Account(AppRunner app, MailServer server, int n, string kbn, string password)
        {
            // The suffix is empty for account 1 and "2" or "3" otherwise, matching the settings
            // keys and the main form's field names.
            string s = n == 1 ? "" : n.ToString();
            string user = "user" + n + "@example.com";
            var st = AppRunner.Settings;
            lock (AppRunner.Field<object>(app.MainForm, "thisLock_mail" + s))
            {
                st["Mail" + s] = user;
                st["AccountKbn" + s] = kbn;
                st["RecvSvr_Addr" + s] = "127.0.0.1";
                st["RecvSvr_Port" + s] = (kbn == "1" ? server.Pop3Port : server.ImapPort).ToString();
                st["RecvSvr_SSL" + s] = "";
                st["AccountNM" + s] = user;
                st["IMAP4_AccountNM" + s] = "";
                st["MPasswd" + s] = password;
                st["Recv_Poring" + s] = "1";
                st["Recv_Poring_Flag" + s] = "ON";
                // The counter is reset last, still inside the lock, so the next receive sees the
                // complete new settings.
                typeof(Main).GetField("counter_mail" + s, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(app.MainForm, -1L);
            }
        }

        /// <summary>
        /// Check boxes and radio buttons are always checked, whatever text is passed; other
        /// controls get the text.
        /// </summary>
        private static void Set(Form form, string name, string text)
        {
            Control c = AppRunner.Field<Control>(form, name);
            if (c is CheckBox) ((CheckBox)c).Checked = true;
            else if (c is RadioButton) ((RadioButton)c).Checked = true;
            else c.Text = text;
        }

        /// <summary>
        /// The argument is a table name, optionally followed by a WHERE clause, for example
        /// "mail_rireki WHERE kbn = '1'".
        /// </summary>
        private static int Count(string tableAndWhere)
        {
            return Convert.ToInt32(Db.Scalar("SELECT COUNT(*) FROM " + tableAndWhere));
        }

        private static string[] Files(string account, string box)
        {
            string dir = Path.Combine(AppRunner.DataFolder, account, box);
            // Returns an empty array while the folder does not exist yet, so WaitFor conditions
            // can poll before the first receive.
            return Directory.Exists(dir) ? Directory.GetFiles(dir, "*.eml") : new string[0];
        }
    }
}
