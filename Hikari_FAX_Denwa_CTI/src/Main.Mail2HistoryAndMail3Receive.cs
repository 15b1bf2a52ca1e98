/*
 * Records customer e-mail history in a local SQL Server Compact database. On a timer, it also
 * downloads mail for a third account over POP3 or IMAP and stores the messages that match a
 * customer as .eml files under the user's Documents folder. Timer_mail3_Elapsed gates each tick
 * with counter_mail3 and the interval setting, prunes history, connects, and passes every message
 * to Hozon_to_DB_mail3_rireki, which maps an address to a customer id through m_kokyaku and
 * inserts or updates a history row keyed by that id and the formatted mail date. Every database
 * helper here opens and closes its own connection from the App_Data setting. The poll body runs
 * under thisLock_mail3, and MyExitException3 is thrown only to leave it early.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Web;
using System.Data.SqlServerCe;
using System.Timers;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.Serialization.Json;
using System.Linq;
using Newtonsoft.Json;
using System.Net.Mail;
using System.Speech.Synthesis;
using System.Web.UI;
using MimeKit;
using MailKit.Security;
using MailKit.Search;
using MailKit.Net.Imap;
using MailKit.Net.Pop3;
using MailKit.Net.Smtp;
using MailKit;
using MailKit.Net;
using MailKit.Net.Proxy;
using static System.Net.Mime.MediaTypeNames;

namespace Hikari_FAX_Denwa_CTI
{
    public partial class Main : Form
    {
        #region "*** メール送受信処理(メール2) ***"

        //メールアドレスよりID取得
        private string get_id_from_mail2_addr(string mail_addr)
        {
            // Returns the id of a customer whose email or email2 equals mail_addr. The result is
            // an empty string when no row matches or when the query fails, so a caller cannot tell
            // those two cases apart.
            string ss = "";
            using (SqlCeConnection db = new SqlCeConnection(Hikari_FAX_Denwa_CTI.Properties.Settings.Default.App_Data))
            {
                // Open sits outside the try, so a failure to open is not handled here; when called
                // from Hozon_to_DB_mail2_rireki it reaches that method's catch and becomes -1.
                db.Open();

                try
                {
                    // Both parameters carry the same address, so one query covers either column.
                    // There is no ORDER BY, so if several customers share the address, which row
                    // comes first (and whose id is returned) is not defined.
                    string S1 = "SELECT * FROM m_kokyaku WHERE" + "\r\n" +
                                "email = @email OR" + "\r\n" +
                                "email2 = @email2" + "\r\n";
                    var ds = new DataSet();
                    using (SqlCeDataAdapter adapter = new SqlCeDataAdapter(S1, db))
                    {
                        adapter.SelectCommand.Parameters.AddWithValue("@email", (object)mail_addr ?? DBNull.Value);
                        adapter.SelectCommand.Parameters.AddWithValue("@email2", (object)mail_addr ?? DBNull.Value);
                        adapter.Fill(ds);
                    }
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        ss = ds.Tables[0].Rows[0]["id"].ToString();
                    }
                }
                catch (Exception e)
                {
                    // Invoke runs the dialog on the thread that owns the form, so this works when
                    // the helper runs on a worker thread. Afterwards the method falls through and
                    // returns the empty string.
                    this.Invoke(new Action(() =>
                    {
                        Logs_MessageBox.Show(e.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }));
                }
                finally
                {
                    db.Close();
                }
            }
            return ss;
        }

        //メール受信履歴へ保存
        private int Hozon_to_DB_mail2_rireki(string sxm, string rxm, string uid, DateTime mail_date, string kbn, string kenmei, string mail_box)
        {
            try
            {
                // The formatted date is the second half of the history key. In a custom format '/'
                // is replaced by the current culture's date separator, and seconds are the finest
                // unit, so two messages from one customer within the same second share a key.
                string mbi = mail_date.ToString("yyyy/MM/dd HH:mm:ss");

                string id = "";
                // A kbn of "1" looks the customer up by sender; any other value looks them up by
                // recipient. In the mail3 poll below, "1" is used for the inbox and "2" for sent
                // folders.
                if (kbn == "1")
                {
                    id = get_id_from_mail2_addr(sxm);
                }
                else
                {
                    id = get_id_from_mail2_addr(rxm);
                }
                // An address that matches no customer, or a failed lookup, yields 0 and nothing is
                // stored.
                if (string.IsNullOrEmpty(id))
                {
                    return 0;
                }

                // exist_f is -1 on a query error, 0 when no row has this id and date, and the row
                // count otherwise, so any positive count takes the update path.
                int exist_f = exist_check_mail2_rireki_for_DB(id, mbi);
                if (exist_f < 0)
                {
                    Cursor.Current = Cursors.Default;
                    return -1;
                }
                else if (exist_f == 0)
                {
                    if (!insert_mail2_rireki_db(id, sxm, rxm, uid, mbi, kbn, kenmei, mail_box))
                    {
                        Cursor.Current = Cursors.Default;
                        return -1;
                    }
                }
                else
                {
                    if (!update_mail2_rireki_db(id, sxm, rxm, uid, mbi, kbn, kenmei, mail_box))
                    {
                        Cursor.Current = Cursors.Default;
                        return -1;
                    }
                }
                // 1 means a row now exists for this customer and date, whether it was just
                // inserted or overwritten.
                return 1;
            }
            catch (Exception e)
            {
                this.Invoke(new Action(() =>
                {
                    Logs_MessageBox.Show(e.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));
                return -1;
            }
        }

        //メール受信履歴の存在チェック
        private int exist_check_mail2_rireki_for_DB(string id, string mail_bi)
        {
            // Starting at -1 makes the catch path and an early failure report differently from a
            // genuine count of 0.
            int cnt = -1;
            using (SqlCeConnection db = new SqlCeConnection(Hikari_FAX_Denwa_CTI.Properties.Settings.Default.App_Data))
            {
                db.Open();

                try
                {
                    // Existence is decided by customer id and formatted date only; uid, subject
                    // and mailbox play no part in the match.
                    string S1 = "SELECT id FROM mail2_rireki WHERE id = @id AND mail_bi = @mail_bi";
                    var ds = new DataSet();
                    using (SqlCeDataAdapter adapter = new SqlCeDataAdapter(S1, db))
                    {
                        adapter.SelectCommand.Parameters.AddWithValue("@id", (object)id ?? DBNull.Value);
                        adapter.SelectCommand.Parameters.AddWithValue("@mail_bi", (object)mail_bi ?? DBNull.Value);
                        adapter.Fill(ds);
                    }
                    cnt = ds.Tables[0].Rows.Count;
                }
                catch (Exception e)
                {
                    this.Invoke(new Action(() =>
                    {
                        Logs_MessageBox.Show(e.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }));
                    cnt = -1;
                }
                finally
                {
                    db.Close();
                }
            }
            return cnt;
        }

        //メール受信履歴の追加
        private bool insert_mail2_rireki_db(string id, string sxm, string rxm, string uid, string mail_bi, string kbn, string kenmei, string mail_box)
        {
            bool ret = false;
            using (SqlCeConnection db = new SqlCeConnection(Hikari_FAX_Denwa_CTI.Properties.Settings.Default.App_Data))
            {
                db.Open();
                // The single INSERT runs in its own transaction, so a failure is rolled back
                // before the dialog appears. The connection is closed in finally on both paths.
                SqlCeTransaction tran = db.BeginTransaction();
                SqlCeCommand cmd = db.CreateCommand();
                cmd.Transaction = tran;

                try
                {
                    // uid is stored exactly as given. Its length is what
                    // delete_mail2_rireki_db_AccountKbn later uses to separate rows.
                    cmd.CommandText = "INSERT mail2_rireki (" + "\r\n" +
                                      "id," + "\r\n" +
                                      "mail_bi," + "\r\n" +
                                      "kbn," + "\r\n" +
                                      "kenmei," + "\r\n" +
                                      "uid," + "\r\n" +
                                      "SX_mailAddr," + "\r\n" +
                                      "RX_mailAddr," + "\r\n" +
                                      "mail_box" + "\r\n" +
                                      ") VALUES (" + "\r\n" +
                                      "@id," + "\r\n" +
                                      "@mail_bi," + "\r\n" +
                                      "@kbn," + "\r\n" +
                                      "@kenmei," + "\r\n" +
                                      "@uid," + "\r\n" +
                                      "@sxm," + "\r\n" +
                                      "@rxm," + "\r\n" +
                                      "@mail_box" + "\r\n" +
                                      ")" + "\r\n";
                    cmd.Parameters.AddWithValue("@id", (object)id ?? DBNull.Value);
                    cmd.Parameters.AddWithValue("@mail_bi", (object)mail_bi ?? DBNull.Value);
                    cmd.Parameters.AddWithValue("@kbn", (object)kbn ?? DBNull.Value);
                    cmd.Parameters.AddWithValue("@kenmei", (object)kenmei ?? DBNull.Value);
                    cmd.Parameters.AddWithValue("@uid", (object)uid ?? DBNull.Value);
                    cmd.Parameters.AddWithValue("@sxm", (object)sxm ?? DBNull.Value);
                    cmd.Parameters.AddWithValue("@rxm", (object)rxm ?? DBNull.Value);
                    cmd.Parameters.AddWithValue("@mail_box", (object)mail_box ?? DBNull.Value);
                    cmd.ExecuteNonQuery();
                    tran.Commit();
                    ret = true;
                }
                catch (Exception e)
                {
                    tran.Rollback();
                    this.Invoke(new Action(() =>
                    {
                        Logs_MessageBox.Show(e.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }));
                    ret = false;
                }
                finally
                {
                    db.Close();
                }
            }
            return ret;
        }

        //メール受信履歴の更新
        private bool update_mail2_rireki_db(string id, string sxm, string rxm, string uid, string mail_bi, string kbn, string kenmei, string mail_box)
        {
            bool ret = false;
            using (SqlCeConnection db = new SqlCeConnection(Hikari_FAX_Denwa_CTI.Properties.Settings.Default.App_Data))
            {
                db.Open();
                SqlCeTransaction tran = db.BeginTransaction();
                SqlCeCommand cmd = db.CreateCommand();
                cmd.Transaction = tran;

                try
                {
                    // Every column except the key pair id and mail_bi is overwritten. A later
                    // message with the same customer and the same second therefore replaces the
                    // earlier row's subject, uid, addresses and mailbox.
                    cmd.CommandText = "UPDATE mail2_rireki SET" + "\r\n" +
                                      "kbn = @kbn," + "\r\n" +
                                      "kenmei = @kenmei," + "\r\n" +
                                      "uid = @uid," + "\r\n" +
                                      "SX_mailAddr = @sxm," + "\r\n" +
                                      "RX_mailAddr = @rxm," + "\r\n" +
                                      "mail_box = @mail_box" + "\r\n" +
                                      "WHERE id = @id AND mail_bi = @mail_bi";
                    cmd.Parameters.AddWithValue("@kbn", (object)kbn ?? DBNull.Value);
                    cmd.Parameters.AddWithValue("@kenmei", (object)kenmei ?? DBNull.Value);
                    cmd.Parameters.AddWithValue("@uid", (object)uid ?? DBNull.Value);
                    cmd.Parameters.AddWithValue("@sxm", (object)sxm ?? DBNull.Value);
                    cmd.Parameters.AddWithValue("@rxm", (object)rxm ?? DBNull.Value);
                    cmd.Parameters.AddWithValue("@mail_box", (object)mail_box ?? DBNull.Value);
                    cmd.Parameters.AddWithValue("@id", (object)id ?? DBNull.Value);
                    cmd.Parameters.AddWithValue("@mail_bi", (object)mail_bi ?? DBNull.Value);
                    cmd.ExecuteNonQuery();
                    tran.Commit();
                    ret = true;
                }
                catch (Exception e)
                {
                    tran.Rollback();
                    this.Invoke(new Action(() =>
                    {
                        Logs_MessageBox.Show(e.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }));
                    ret = false;
                }
                finally
                {
                    db.Close();
                }
            }
            return ret;
        }

        //メール受信履歴より未設定種別を削除
        private bool delete_mail2_rireki_db_AccountKbn(string kbn)
        {
            bool ret = false;
            using (SqlCeConnection db = new SqlCeConnection(Hikari_FAX_Denwa_CTI.Properties.Settings.Default.App_Data))
            {
                db.Open();
                SqlCeTransaction tran = db.BeginTransaction();
                SqlCeCommand cmd = db.CreateCommand();
                cmd.Transaction = tran;

                try
                {
                    // Only uid length separates rows here. With kbn "1", rows whose uid is shorter
                    // than 20 characters are deleted, so a uid of "4711" (4 characters) goes while
                    // a 40-character one stays. Any other kbn deletes rows whose uid has 20 or
                    // more characters. In the mail3 poll below, POP3 rows carry the Message-Id as
                    // uid and IMAP rows carry the numeric UID text.
                    string S1 = "DELETE FROM mail2_rireki" + "\r\n";
                    if (kbn == "1")
                    {
                        S1 += "WHERE LEN(uid) < 20";
                    }
                    else
                    {
                        S1 += "WHERE LEN(uid) >= 20";
                    }
                    cmd.CommandText = S1;
                    cmd.ExecuteNonQuery();
                    tran.Commit();
                    ret = true;
                }
                catch (Exception e)
                {
                    tran.Rollback();
                    this.Invoke(new Action(() =>
                    {
                        Logs_MessageBox.Show(e.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }));
                    ret = false;
                }
                finally
                {
                    db.Close();
                }
            }
            return ret;
        }

        //メール受信履歴の削除
        private bool delete_mail2_rireki_db(string id)
        {
            bool ret = false;
            using (SqlCeConnection db = new SqlCeConnection(Hikari_FAX_Denwa_CTI.Properties.Settings.Default.App_Data))
            {
                db.Open();
                SqlCeTransaction tran = db.BeginTransaction();
                SqlCeCommand cmd = db.CreateCommand();
                cmd.Transaction = tran;

                try
                {
                    string S1 = "DELETE FROM mail2_rireki" + "\r\n";
                    // A null or empty id leaves the DELETE without a WHERE clause, so every row of
                    // mail2_rireki is removed.
                    if (!string.IsNullOrEmpty(id))
                    {
                        S1 += "WHERE id = @id";
                        cmd.Parameters.AddWithValue("@id", id);
                    }
                    cmd.CommandText = S1;
                    cmd.ExecuteNonQuery();
                    tran.Commit();
                    ret = true;
                }
                catch (Exception e)
                {
                    tran.Rollback();
                    this.Invoke(new Action(() =>
                    {
                        Logs_MessageBox.Show(e.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }));
                    ret = false;
                }
                finally
                {
                    db.Close();
                }
            }
            return ret;
        }

        //メール受信履歴の件数チェック
        private int exist_account_check_mail2_rireki_for_DB(string maddr)
        {
            int cnt = -1;
            using (SqlCeConnection db = new SqlCeConnection(Hikari_FAX_Denwa_CTI.Properties.Settings.Default.App_Data))
            {
                db.Open();

                try
                {
                    // Counts rows tied to the account address: received rows (kbn 1) whose
                    // recipient is the address, and sent rows (kbn 2) whose sender is the address.
                    // The poll below treats a count of 0 from the mail3 equivalent as a removed
                    // account.
                    string S1 = "SELECT id FROM mail2_rireki WHERE" + "\r\n" +
                                "(kbn = 1 AND RX_mailAddr = @rx_addr) OR" + "\r\n" +
                                "(kbn = 2 AND SX_mailAddr = @sx_addr)" + "\r\n";
                    var ds = new DataSet();
                    using (SqlCeDataAdapter adapter = new SqlCeDataAdapter(S1, db))
                    {
                        adapter.SelectCommand.Parameters.AddWithValue("@rx_addr", (object)maddr ?? DBNull.Value);
                        adapter.SelectCommand.Parameters.AddWithValue("@sx_addr", (object)maddr ?? DBNull.Value);
                        adapter.Fill(ds);
                    }
                    // This is the number of matching rows; the catch replaces it with -1 on a
                    // query error.
                    cnt = ds.Tables[0].Rows.Count;
                }
                catch (Exception e)
                {
                    this.Invoke(new Action(() =>
                    {
                        Logs_MessageBox.Show(e.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }));
                    cnt = -1;
                }
                finally
                {
                    db.Close();
                }
            }
            return cnt;
        }
        #endregion

        #region "*** 取説メール_メール送受信処理(メール3) ***"

        /// <summary>
        /// Timer callback for the third mail account. It does real work only when the interval
        /// counter allows. Every early exit, including "nothing to do yet", is a MyExitException3
        /// caught below. MailKit errors that point to wrong account settings set error_f, and the
        /// finally block then switches polling off.
        /// </summary>
        private void Timer_mail3_Elapsed(object sender, ElapsedEventArgs e)
        {
            bool error_f = false;
            try
            {
                // The whole tick runs under thisLock_mail3, so a tick that overlaps a slow
                // download waits for it instead of opening a second session. The abort flag is
                // checked first, so a waiting tick leaves at once after a stop request.
                lock (thisLock_mail3)
                {
                    //スレッド中断
                    if (thread_mail3_abort)
                    {
                        throw new MyExitException3();
                    }

                    // A negative counter bypasses the interval: it is stepped toward zero and this
                    // tick polls. For example, -2 polls now (becoming -1) and again on the next
                    // tick (becoming 0) before normal spacing starts.
                    if (counter_mail3 < 0)
                    {
                        counter_mail3++;
                    }
                    else
                    {
                        int cnt3;
                        // Recv_Poring3 is a minute count and is compared with minutes × 60. With
                        // "5", the counter runs from 1 to 300 without polling; the tick that takes
                        // it to 301 resets it to 0 and polls, so one cycle is 301 ticks. A
                        // non-numeric setting uses a limit of 900 instead.
                        if (int.TryParse(Hikari_FAX_Denwa_CTI.Properties.Settings.Default.Recv_Poring3, out cnt3))
                        {
                            //分を秒に変換
                            if (++counter_mail3 > (60 * cnt3))
                            {
                                counter_mail3 = 0;
                            }
                            else
                            {
                                throw new MyExitException3();
                            }
                        }
                        else
                        {
                            //15分
                            if (++counter_mail3 > 900)
                            {
                                counter_mail3 = 0;
                            }
                            else
                            {
                                throw new MyExitException3();
                            }
                        }
                    }

                    //メール受信履歴より未設定種別を削除
                    if (!delete_mail3_rireki_db_AccountKbn(Hikari_FAX_Denwa_CTI.Properties.Settings.Default.AccountKbn3))
                    {
                        throw new MyExitException3();
                    }

                    //メール受信履歴の件数チェック
                    int ress = exist_account_check_mail3_rireki_for_DB(Hikari_FAX_Denwa_CTI.Properties.Settings.Default.Mail3);
                    // A negative count means the query failed, so the tick ends before touching
                    // any files. A false result from the account-type prune just above also ends
                    // the tick.
                    if (ress < 0)
                    {
                        throw new MyExitException3();
                    }

                    //取消したメールアカウントがあったら、フォルダを一度削除する。
                    if (ress == 0)
                    {
                        // History rows are cleared first by passing an empty id, and a false
                        // result leaves the files alone. Directory.GetFiles throws if one of these
                        // folders does not exist, and that exception goes to the general catch at
                        // the end.
                        string myPath1 = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                        if (!delete_mail3_rireki_db(""))
                        {
                            throw new MyExitException3();
                        }
                        string fPath = myPath1 + "\\Hikari FAX Denwa CTI\\mail3\\" + "INBOX\\";
                        // Only files directly inside each folder are deleted; the folders
                        // themselves and any subfolders remain.
                        foreach (string f in Directory.GetFiles(fPath))
                        {
                            File.Delete(f);
                        }
                        fPath = myPath1 + "\\Hikari FAX Denwa CTI\\mail3\\" + "INBOX.Sent\\";
                        foreach (string f in Directory.GetFiles(fPath))
                        {
                            File.Delete(f);
                        }
                        fPath = myPath1 + "\\Hikari FAX Denwa CTI\\mail3\\" + "INBOX.Sent Items\\";
                        foreach (string f in Directory.GetFiles(fPath))
                        {
                            File.Delete(f);
                        }
                        fPath = myPath1 + "\\Hikari FAX Denwa CTI\\mail3\\" + "INBOX_Sent\\";
                        foreach (string f in Directory.GetFiles(fPath))
                        {
                            File.Delete(f);
                        }
                        fPath = myPath1 + "\\Hikari FAX Denwa CTI\\mail3\\" + "INBOX_Sent Items\\";
                        foreach (string f in Directory.GetFiles(fPath))
                        {
                            File.Delete(f);
                        }
                        fPath = myPath1 + "\\Hikari FAX Denwa CTI\\mail3\\" + "Sent\\";
                        foreach (string f in Directory.GetFiles(fPath))
                        {
                            File.Delete(f);
                        }
                        fPath = myPath1 + "\\Hikari FAX Denwa CTI\\mail3\\" + "Sent Items\\";
                        foreach (string f in Directory.GetFiles(fPath))
                        {
                            File.Delete(f);
                        }
                    }

                    //受信処理をするかチェック
                    if (Hikari_FAX_Denwa_CTI.Properties.Settings.Default.Recv_Poring_Flag3 != "ON")
                    {
                        // Polling can be off by the user's choice or because an earlier tick's
                        // failure set the flag to "OFF". The pruning and the wipe above still run
                        // on such ticks; only the download is skipped.
                        throw new MyExitException3();
                    }

                    // An SSL setting of "1" selects SecureSocketOptions.Auto, which lets MailKit
                    // decide between SSL and STARTTLS from the port and the server. Any other
                    // value connects without TLS.
                    SecureSocketOptions sso = SecureSocketOptions.None;
                    if (Hikari_FAX_Denwa_CTI.Properties.Settings.Default.RecvSvr_SSL3 == "1")
                    {
                        sso = SecureSocketOptions.Auto;
                    }

                    // An AccountKbn3 of "1" selects POP3 and any other value selects IMAP. The
                    // same setting drives the account-type prune at the top of the tick.
                    if (Hikari_FAX_Denwa_CTI.Properties.Settings.Default.AccountKbn3 == "1")
                    {
                        using (var client = new Pop3Client())
                        {
                            lock (client.SyncRoot)
                            {
                                /////////////////////////////////////////////
                                //                Connection
                                /////////////////////////////////////////////
                                client.Connect(Hikari_FAX_Denwa_CTI.Properties.Settings.Default.RecvSvr_Addr3, int.Parse(Hikari_FAX_Denwa_CTI.Properties.Settings.Default.RecvSvr_Port3), sso);
                                // Note: since we don't have an OAuth2 token, disable the XOAUTH2 authentication mechanism.
                                client.AuthenticationMechanisms.Remove("XOAUTH2");
                                // A non-numeric RecvSvr_Port3 makes int.Parse above throw
                                // FormatException. That reaches the general catch and leaves
                                // polling on, whereas an AuthenticationException sets error_f and
                                // turns polling off.
                                client.Authenticate(Hikari_FAX_Denwa_CTI.Properties.Settings.Default.AccountNM3, Hikari_FAX_Denwa_CTI.Properties.Settings.Default.MPasswd3);

                                /////////////////////////////////////////////
                                //「受信BOX」のフォルダ
                                /////////////////////////////////////////////
                                string myPath1 = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                                // POP3 messages are always saved into the INBOX subfolder; sent
                                // folders are read only on the IMAP path.
                                string fbox_rx = myPath1 + "\\Hikari FAX Denwa CTI\\mail3\\" + "INBOX" + "\\";

                                // Messages are fetched by index from 0 to Count-1 and are only
                                // read. Each poll walks the whole mailbox again, and because the
                                // update path also returns 1, a matching message's file is written
                                // again on every poll.
                                for (int i = 0; i < client.Count; i++)
                                {
                                    MimeMessage message = client.GetMessage(i);

                                    string sxmail = "";
                                    if (message.From.Count > 0)
                                    {
                                        sxmail = ((MailboxAddress)message.From[0]).Address;
                                    }
                                    string rxmail = "";
                                    if (message.To.Count > 0)
                                    {
                                        // The first mailbox in To is used; Mailboxes flattens any
                                        // group addresses, so a group's first member can be
                                        // chosen.
                                        rxmail = message.To.Mailboxes.Select(m => m.Address).FirstOrDefault() ?? "";
                                    }

                                    // POP3 rows use the Message-Id header as uid, "1" as direction
                                    // and "INBOX" as mailbox. The date is the Date header
                                    // converted to local time.
                                    int ress1 = Hozon_to_DB_mail3_rireki(sxmail, rxmail, message.MessageId, message.Date.LocalDateTime, "1", message.Subject, "INBOX");
                                    if (ress1 == -1)
                                    {
                                        throw new MyExitException3();
                                    }
                                    else if (ress1 == 1)
                                    {
                                        //メールボックス保存先へ保存する
                                        message.WriteTo(fbox_rx + to_mail3_file_name(message.MessageId) + ".eml");
                                    }

                                    // The abort flag is checked after each message, so a stop
                                    // request takes effect mid-mailbox. The exception skips
                                    // Disconnect and leaves closing to the using block.
                                    if (thread_mail3_abort)
                                    {
                                        throw new MyExitException3();
                                    }
                                }

                                /////////////////////////////////////////////
                                //               後処理
                                /////////////////////////////////////////////
                                //接続を切断
                                client.Disconnect(true);
                            }
                        }
                    }
                    else
                    {
                        // The IMAP path saves the inbox as received mail ("1"), then the
                        // recognised sent folders as sent mail ("2"). Each goes into a local
                        // subfolder named after the IMAP folder.
                        using (var client = new ImapClient())
                        {
                            lock (client.SyncRoot)
                            {
                                /////////////////////////////////////////////
                                //                Connection
                                /////////////////////////////////////////////
                                client.Connect(Hikari_FAX_Denwa_CTI.Properties.Settings.Default.RecvSvr_Addr3, int.Parse(Hikari_FAX_Denwa_CTI.Properties.Settings.Default.RecvSvr_Port3), sso);
                                // Note: since we don't have an OAuth2 token, disable the XOAUTH2 authentication mechanism.
                                client.AuthenticationMechanisms.Remove("XOAUTH2");
                                // IMAPアカウント名が未入力時は、ログオン情報のアカウント名を使用する（設定画面の注意書きと受信チェックと同じ）
                                client.Authenticate(string.IsNullOrEmpty(Hikari_FAX_Denwa_CTI.Properties.Settings.Default.IMAP4_AccountNM3) ? Hikari_FAX_Denwa_CTI.Properties.Settings.Default.AccountNM3 : Hikari_FAX_Denwa_CTI.Properties.Settings.Default.IMAP4_AccountNM3, Hikari_FAX_Denwa_CTI.Properties.Settings.Default.MPasswd3);

                                /////////////////////////////////////////////
                                //「受信BOX」のフォルダを取得して保存
                                /////////////////////////////////////////////
                                save_mail3_imap(client.Inbox, "1");

                                /////////////////////////////////////////////
                                //「送信BOX」の相手先フォルダを取得して保存
                                /////////////////////////////////////////////
                                IMailFolder rootFolder = client.GetFolder(client.PersonalNamespaces[0]);

                                // Only direct children of the first personal namespace are listed;
                                // subscribedOnly is false, so unsubscribed folders are included. A
                                // sent folder nested deeper is not visited.
                                var subfolders = rootFolder.GetSubfolders(false);
                                foreach (IMailFolder folder in subfolders)
                                {
                                    // Folder names are compared exactly by this case-sensitive
                                    // switch, and any folder not listed is ignored.
                                    switch (folder.Name)
                                    {
                                        case "INBOX.Sent":
                                        case "INBOX.Sent Items":
                                        case "INBOX/Sent":
                                        case "INBOX/Sent Items":
                                        case "Sent":
                                        case "Sent Items":
                                            save_mail3_imap(folder, "2");
                                            break;

                                        default:
                                            break;
                                    }
                                }

                                /////////////////////////////////////////////
                                //               後処理
                                /////////////////////////////////////////////
                                //接続を切断
                                client.Disconnect(true);
                            }
                        }
                    }
                }
            }
            catch (MyExitException3)
            {
                //何もしない
            }
            catch (SqlCeException ex)
            {
                // Database exceptions are logged and shown but leave error_f false, so polling
                // stays on and the next cycle retries. A ProtocolException further down is
                // swallowed with no message and also keeps polling on.
                this.Invoke(new Action(() =>
                {
                    WriteLog("エラー：" + ex.Message);
                }));
                this.Invoke(new Action(() =>
                {
                    Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));
            }
            catch (MailKit.CommandException ex)
            {
                // The MailKit errors caught from here down (command, folder, message,
                // authentication and connection state) set error_f. The finally block then
                // switches polling off and saves the settings.
                error_f = true;
                this.Invoke(new Action(() =>
                {
                    WriteLog("エラー：" + ex.Message);
                }));
                this.Invoke(new Action(() =>
                {
                    Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));
            }
            catch (MailKit.FolderNotFoundException ex)
            {
                error_f = true;
                this.Invoke(new Action(() =>
                {
                    WriteLog("エラー：" + ex.Message);
                }));
                this.Invoke(new Action(() =>
                {
                    Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));
            }
            catch (MailKit.FolderNotOpenException ex)
            {
                error_f = true;
                this.Invoke(new Action(() =>
                {
                    WriteLog("エラー：" + ex.Message);
                }));
                this.Invoke(new Action(() =>
                {
                    Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));
            }
            catch (MailKit.MessageNotFoundException ex)
            {
                error_f = true;
                this.Invoke(new Action(() =>
                {
                    WriteLog("エラー：" + ex.Message);
                }));
                this.Invoke(new Action(() =>
                {
                    Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));
            }
            catch (MailKit.ProtocolException)
            {
                //何もしない
            }
            catch (MailKit.ServiceNotAuthenticatedException ex)
            {
                error_f = true;
                this.Invoke(new Action(() =>
                {
                    WriteLog("エラー：" + ex.Message);
                }));
                this.Invoke(new Action(() =>
                {
                    Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));
            }
            catch (MailKit.ServiceNotConnectedException ex)
            {
                error_f = true;
                this.Invoke(new Action(() =>
                {
                    WriteLog("エラー：" + ex.Message);
                }));
                this.Invoke(new Action(() =>
                {
                    Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));
            }
            catch (MailKit.Security.AuthenticationException ex)
            {
                error_f = true;
                this.Invoke(new Action(() =>
                {
                    WriteLog("エラー：" + ex.Message);
                }));
                this.Invoke(new Action(() =>
                {
                    Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));
            }
            catch (Exception ex)
            {
                // Messages containing one of three fixed fragments are ignored silently, so those
                // errors neither log nor stop polling. The check looks only at the text of
                // ex.Message.
                if ((ex.Message.IndexOf("転送接続") > -1) ||
                    (ex.Message.IndexOf("そのようなホストは不明です") > -1) ||
                    (ex.Message.IndexOf("接続済みの呼び出し先が") > -1))
                {
                    //何もしない
                }
                else
                {
                    // Invoke itself can throw, for example once the form has been disposed. The
                    // inner catch keeps that from escaping the timer callback.
                    try
                    {
                        this.Invoke(new Action(() =>
                        {
                            WriteLog("エラー：" + ex.Message);
                        }));
                        this.Invoke(new Action(() =>
                        {
                            Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }));
                    }
                    catch
                    {
                        //何もしない
                    }
                }
            }
            finally
            {
                // This runs after every path, including MyExitException3, but only the catches
                // above that set error_f reach it with true. Saving "OFF" makes later ticks stop
                // at the flag check until polling is switched back on.
                if (error_f)
                {
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.Recv_Poring_Flag3 = "OFF";
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.Save();
                    this.Invoke(new Action(() =>
                    {
                        Logs_MessageBox.Show("メール受信処理中にエラーが発生しました。" + "\r\n" + "念のためメールアカウント設定に誤りがないか確認してください。" +
                                      "\r\n" + "\r\n" + "※[受信ポーリング開始]は、強制的にOFFに設定されました。",
                                      "設定ミス", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }));
                }
            }
        }

        private static string to_mail3_file_name(string name)
        {
            // Null or empty names are returned unchanged.
            if (string.IsNullOrEmpty(name))
            {
                return name;
            }
            // Every character reported by Path.GetInvalidFileNameChars becomes '_', so
            // "<a/b@host>" becomes "_a_b@host_".
            foreach (char c in Path.GetInvalidFileNameChars())
            {
                name = name.Replace(c, '_');
            }
            return name;
        }

        /// <summary>
        /// Downloads every message in an IMAP folder and stores those that match a customer. mtype
        /// is the direction written to the history: "1" for the inbox, "2" for sent folders.
        /// </summary>
        private void save_mail3_imap(IMailFolder folder, string mtype)
        {
            string myPath1 = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            string box_path = myPath1 + "\\Hikari FAX Denwa CTI\\mail3\\";

            // The folder is opened read-only, so fetching messages does not change their flags on
            // the server.
            folder.Open(FolderAccess.ReadOnly);
            // SearchQuery.All returns the UID of every message, so each poll fetches the whole
            // folder. Duplicate files are avoided by the history key and the File.Exists check
            // below.
            IList<UniqueId> uids = folder.Search(SearchQuery.All);
            foreach (UniqueId uid in uids)
            {
                MimeMessage message = folder.GetMessage(uid);

                // A message with no To address is skipped entirely and gets no history row.
                if (message.To.Count < 1)
                {
                    continue;
                }

                string sxmail = "";
                if (message.From.Count > 0)
                {
                    sxmail = ((MailboxAddress)message.From[0]).Address;
                }
                string rxmail = "";
                if (message.To.Count > 0)
                {
                    rxmail = message.To.Mailboxes.Select(m => m.Address).FirstOrDefault() ?? "";
                }

                // IMAP rows use the folder UID as uid; its numeric text is at most 10 digits,
                // which is under the 20-character cut used when pruning by account type.
                // folder.Name serves as both the stored mailbox and the subfolder for the file.
                int ress1 = Hozon_to_DB_mail3_rireki(sxmail, rxmail, uid.ToString(), message.Date.LocalDateTime, mtype, message.Subject, folder.Name);
                if (ress1 == -1)
                {
                    // A database failure stops only this folder; the caller moves on to the next
                    // folder. On the POP3 path, by contrast, -1 ends the tick.
                    return;
                }
                else if (ress1 == 1)
                {
                    //メールボックス保存先へ保存する
                    if (!File.Exists(box_path + folder.Name + "\\" + uid.ToString() + ".eml"))
                        message.WriteTo(box_path + folder.Name + "\\" + uid.ToString() + ".eml");
                }
                // Files already on disk are not rewritten, so an updated history row keeps the
                // first saved copy. The abort exception thrown here passes through the caller up
                // to the timer handler.
                if (thread_mail3_abort)
                {
                    throw new MyExitException3();
                }
            }
        }

        //メールアドレスよりID取得
        private string get_id_from_mail3_addr(string mail_addr)
        {
            // Same lookup as get_id_from_mail2_addr against m_kokyaku. It is reached from the
            // timer callback, which is why the dialog below goes through Invoke.
            string ss = "";
            using (SqlCeConnection db = new SqlCeConnection(Hikari_FAX_Denwa_CTI.Properties.Settings.Default.App_Data))
            {
                // Open is outside the try, so a failure to open propagates to
                // Hozon_to_DB_mail3_rireki, whose catch turns it into -1.
                db.Open();

                try
                {
                    string S1 = "SELECT * FROM m_kokyaku WHERE" + "\r\n" +
                                "email = @email OR" + "\r\n" +
                                "email2 = @email2" + "\r\n";
                    var ds = new DataSet();
                    using (SqlCeDataAdapter adapter = new SqlCeDataAdapter(S1, db))
                    {
                        adapter.SelectCommand.Parameters.AddWithValue("@email", (object)mail_addr ?? DBNull.Value);
                        adapter.SelectCommand.Parameters.AddWithValue("@email2", (object)mail_addr ?? DBNull.Value);
                        adapter.Fill(ds);
                    }
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        ss = ds.Tables[0].Rows[0]["id"].ToString();
                    }
                }
                catch (Exception e)
                {
                    // The dialog runs on the form's UI thread via Invoke. The method then returns
                    // an empty string, which Hozon_to_DB_mail3_rireki treats as "no customer"
                    // rather than as an error.
                    this.Invoke(new Action(() =>
                    {
                        Logs_MessageBox.Show(e.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }));
                }
                finally
                {
                    db.Close();
                }
            }
            return ss;
        }

        //メール受信履歴へ保存
        private int Hozon_to_DB_mail3_rireki(string sxm, string rxm, string uid, DateTime mail_date, string kbn, string kenmei, string mail_box)
        {
            try
            {
                // Same key format as the mail2 history: '/' is the culture's date separator and
                // seconds are the finest unit, so two messages from one customer in the same
                // second share a row.
                string mbi = mail_date.ToString("yyyy/MM/dd HH:mm:ss");

                string id = "";
                // In the poll, "1" comes from the inbox, where the sender is the customer, and "2"
                // from sent folders, where the recipient is the customer.
                if (kbn == "1")
                {
                    id = get_id_from_mail3_addr(sxm);
                }
                else
                {
                    id = get_id_from_mail3_addr(rxm);
                }
                // 0 means the message is stored nowhere, since the POP3 loop and save_mail3_imap
                // write a file only when the result is 1.
                if (string.IsNullOrEmpty(id))
                {
                    return 0;
                }

                // The result is branched the same way as in Hozon_to_DB_mail2_rireki: below zero
                // is treated as failure, zero leads to an insert and anything else to an update.
                int exist_f = exist_check_mail3_rireki_for_DB(id, mbi);
                if (exist_f < 0)
                {
                    Cursor.Current = Cursors.Default;
                    return -1;
                }
                else if (exist_f == 0)
                {
                    if (!insert_mail3_rireki_db(id, sxm, rxm, uid, mbi, kbn, kenmei, mail_box))
                    {
                        Cursor.Current = Cursors.Default;
                        return -1;
                    }
                }
                else
                {
                    if (!update_mail3_rireki_db(id, sxm, rxm, uid, mbi, kbn, kenmei, mail_box))
                    {
                        Cursor.Current = Cursors.Default;
                        return -1;
                    }
                }
                // 1 is returned for both insert and update. For an already known message, the POP3
                // loop therefore writes the file again, and the IMAP path skips it only because
                // the file exists.
                return 1;
            }
            catch (Exception e)
            {
                this.Invoke(new Action(() =>
                {
                    Logs_MessageBox.Show(e.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));
                return -1;
            }
        }
        #endregion
    }
}
