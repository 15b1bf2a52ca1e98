/*
 * Polls a mail server on a timer, links each fetched message to a customer in m_kokyaku by
 * address, records it as a row in the SQL Server Compact table mail_rireki and saves the message
 * as an .eml file under My Documents; a parallel set of helpers queries and writes mail3_rireki in
 * the same way. Timer_mail_Elapsed holds thisLock_mail, counts ticks in counter_mail until the
 * polling interval has passed, clears local history and folders when the account check finds no
 * rows, then reads by POP3 or IMAP depending on Settings.Default.AccountKbn. Each message goes
 * through Hozon_to_DB_mail_rireki, which resolves the customer id, looks for a row keyed by id and
 * date, then inserts or updates it; a file is written only when that returns 1. Database helpers
 * open their own connection, report errors raised inside their try block in a dialog through
 * Invoke and return a sentinel instead of rethrowing. The thread_mail_abort flag is checked
 * between messages and ends a run through MyExitException.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Data.SqlServerCe;
using System.Security.Cryptography;
using System.Timers;

using MailKit;
using MimeKit;
using MailKit.Net.Smtp;
using MailKit.Net.Pop3;
using MailKit.Net.Imap;
using MailKit.Security;

using Hikari_FAX_Denwa_CTI.Properties;

namespace Hikari_FAX_Denwa_CTI
{
    public partial class Main : Form
    {
        /// <summary>
        /// Counts the mail3_rireki rows whose id and mail_bi both match, with each value formatted
        /// by sql_atai in mode 1 and concatenated into the query. The result is 0 for no match and
        /// 1 or more when rows exist; -1 means the query failed and a dialog was shown.
        /// </summary>
        private int exist_check_mail3_rireki_for_DB(string id, string mail_bi)
        {
            int ret = -1;
            // The connection is opened before the try block, so a failure to open escapes to the
            // caller instead of being reported here and turned into -1.
            var connection = new SqlCeConnection(Settings.Default.App_Data);
            connection.Open();
            try
            {
                string searchQuery;

                searchQuery = "SELECT id FROM mail3_rireki WHERE id = "
                            + sql_atai(id, 1) + " AND mail_bi = "
                            + sql_atai(mail_bi, 1);

                // データセットに格納
                var ds = new DataSet();
                using (var sda = new SqlCeDataAdapter(searchQuery, connection))
                {
                    sda.Fill(ds);

                    sda.Dispose();
                }

                // The single SELECT fills exactly one table, so its row count is the result.
                ret = ds.Tables[0].Rows.Count;
            }
            catch (Exception e)
            {
                Invoke(new Action(() =>
                {
                    Logs_MessageBox.Show(e.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));

                ret = -1;
            }
            finally
            {
                connection.Close();
            }

            return ret;
        }

        /// <summary>
        /// Inserts one mail3_rireki row in its own transaction and returns true only after Commit.
        /// sxm is written to SX_mailAddr and rxm to RX_mailAddr, although the parameter order does
        /// not follow the column order, so callers must pass arguments by position carefully.
        /// </summary>
        private bool insert_mail3_rireki_db(string id, string sxm, string rxm, string uid, string mail_bi, string kbn, string kenmei, string mail_box)
        {
            bool ret = false;
            var connection = new SqlCeConnection(Settings.Default.App_Data);
            connection.Open();
            // The transaction begins outside the try block, so only errors from building or
            // running the command lead to the rollback below.
            SqlCeTransaction transaction = connection.BeginTransaction();
            SqlCeCommand command = connection.CreateCommand();
            command.Transaction = transaction;

            try
            {
                command.CommandText = "INSERT mail3_rireki (\r\n"
                                    + "id,\r\n"
                                    + "mail_bi,\r\n"
                                    + "kbn,\r\n"
                                    + "kenmei,\r\n"
                                    + "uid,\r\n"
                                    + "SX_mailAddr,\r\n"
                                    + "RX_mailAddr,\r\n"
                                    + "mail_box\r\n"
                                    + ") VALUES (\r\n"
                                    + sql_atai(id, 1) + ",\r\n"
                                    + sql_atai(mail_bi, 1) + ",\r\n"
                                    + sql_atai(kbn, 1) + ",\r\n"
                                    + sql_atai(kenmei, 1) + ",\r\n"
                                    + sql_atai(uid, 1) + ",\r\n"
                                    + sql_atai(sxm, 1) + ",\r\n"
                                    + sql_atai(rxm, 1) + ",\r\n"
                                    + sql_atai(mail_box, 1) + "\r\n)\r\n";

                command.ExecuteNonQuery();
                transaction.Commit();

                ret = true;
            }
            catch (Exception e)
            {
                // Rollback leaves the table unchanged before the failure is shown and false is
                // returned.
                transaction.Rollback();

                Invoke(new Action(() =>
                {
                    Logs_MessageBox.Show(e.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));

                ret = false;
            }
            finally
            {
                connection.Close();
            }

            return ret;
        }

        /// <summary>
        /// Rewrites every non-key column of the row found by the same (id, mail_bi) key used by
        /// exist_check_mail3_rireki_for_DB. An UPDATE that matches no row still commits and returns
        /// true, so callers must check existence first.
        /// </summary>
        private bool update_mail3_rireki_db(string id, string sxm, string rxm, string uid, string mail_bi, string kbn, string kenmei, string mail_box)
        {
            bool ret = false;
            var connection = new SqlCeConnection(Settings.Default.App_Data);
            connection.Open();
            SqlCeTransaction transaction = connection.BeginTransaction();
            SqlCeCommand command = connection.CreateCommand();
            command.Transaction = transaction;

            try
            {
                command.CommandText = "UPDATE mail3_rireki SET\r\n"
                                    + "kbn = " + sql_atai(kbn, 1) + ",\r\n"
                                    + "kenmei = " + sql_atai(kenmei, 1) + ",\r\n"
                                    + "uid = " + sql_atai(uid, 1) + ",\r\n"
                                    + "SX_mailAddr = " + sql_atai(sxm, 1) + ",\r\n"
                                    + "RX_mailAddr = " + sql_atai(rxm, 1) + ",\r\n"
                                    + "mail_box = " + sql_atai(mail_box, 1) + "\r\n"
                                    + "WHERE id = " + sql_atai(id, 1) + " AND mail_bi = " + sql_atai(mail_bi, 1);

                command.ExecuteNonQuery();
                transaction.Commit();

                ret = true;
            }
            catch (Exception e)
            {
                transaction.Rollback();

                Invoke(new Action(() =>
                {
                    Logs_MessageBox.Show(e.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));

                ret = false;
            }
            finally
            {
                connection.Close();
            }

            return ret;
        }

        /// <summary>
        /// Splits rows by uid length: with kbn "1" it deletes rows whose uid has fewer than 20
        /// characters, and with any other value it deletes rows whose uid has 20 or more. For
        /// example, a row with a 5-character uid is removed when kbn is "1" and kept otherwise.
        /// </summary>
        private bool delete_mail3_rireki_db_AccountKbn(string kbn)
        {
            bool ret = false;
            var connection = new SqlCeConnection(Settings.Default.App_Data);
            connection.Open();
            SqlCeTransaction transaction = connection.BeginTransaction();
            SqlCeCommand command = connection.CreateCommand();
            command.Transaction = transaction;

            try
            {
                String sqlcmd = "DELETE FROM mail3_rireki\r\n";

                if (kbn == "1")
                {
                    sqlcmd += "WHERE LEN(uid) < 20";
                }
                else
                {
                    sqlcmd += "WHERE LEN(uid) >= 20";
                }
                command.CommandText = sqlcmd;

                command.ExecuteNonQuery();
                transaction.Commit();

                ret = true;
            }
            catch (Exception e)
            {
                // ロールバック
                transaction.Rollback();

                Invoke(new Action(() =>
                {
                    Logs_MessageBox.Show(e.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));

                ret = false;
            }
            finally
            {
                connection.Close();
            }

            return ret;
        }

        /// <summary>
        /// A null or empty id leaves off the WHERE clause, so every row in mail3_rireki is deleted;
        /// otherwise only rows with that id are removed.
        /// </summary>
        private bool delete_mail3_rireki_db(string id)
        {
            bool ret = false;
            var connection = new SqlCeConnection(Settings.Default.App_Data);
            connection.Open();
            SqlCeTransaction transaction = connection.BeginTransaction();
            SqlCeCommand command = connection.CreateCommand();
            command.Transaction = transaction;

            try
            {
                String sqlcmd = "DELETE FROM mail3_rireki\r\n";

                if (!String.IsNullOrEmpty(id))
                {
                    // Unlike the other helpers, the id is formatted with sql_atai mode 2 here.
                    sqlcmd += "WHERE id = " + sql_atai(id, 2);      // 固定長
                }
                command.CommandText = sqlcmd;

                command.ExecuteNonQuery();
                transaction.Commit();

                ret = true;
            }
            catch (Exception e)
            {
                // ロールバック
                transaction.Rollback();

                Invoke(new Action(() =>
                {
                    Logs_MessageBox.Show(e.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));

                ret = false;
            }
            finally
            {
                connection.Close();
            }

            return ret;
        }

        /// <summary>
        /// Counts the rows that belong to the address: received rows (kbn 1) are matched on
        /// RX_mailAddr and sent rows (kbn 2) on SX_mailAddr. The result is 0 when the address has
        /// no rows and -1 on a query error.
        /// </summary>
        private int exist_account_check_mail3_rireki_for_DB(string maddr)
        {
            int ret = -1;
            var connection = new SqlCeConnection(Settings.Default.App_Data);
            connection.Open();
            try
            {
                String searchQuery = "SELECT id FROM mail3_rireki WHERE\r\n"
                                   + "(kbn = 1 AND RX_mailAddr = " + sql_atai(maddr, 1) + ") OR\r\n"
                                   + "(kbn = 2 AND SX_mailAddr = " + sql_atai(maddr, 1) + ")\r\n";

                // データセットに格納
                var ds = new DataSet();
                using (var sda = new SqlCeDataAdapter(searchQuery, connection))
                {
                    sda.Fill(ds);

                    sda.Dispose();
                }

                ret = ds.Tables[0].Rows.Count;
            }
            catch (Exception e)
            {
                Invoke(new Action(() =>
                {
                    Logs_MessageBox.Show(e.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));

                ret = -1;
            }
            finally
            {
                connection.Close();
            }

            return ret;
        }

        /// <summary>
        /// Runs on every timer tick but does real work only when the polling interval has elapsed.
        /// Every early exit throws MyExitException, which the first catch turns into a silent
        /// return. MailKit exceptions set errflag, and the finally block then switches polling off
        /// and saves that setting.
        /// </summary>
        private void Timer_mail_Elapsed(Object sender, ElapsedEventArgs e)
        {
            // Only the MailKit-related catch blocks set this; database and other errors are
            // reported but leave polling on.
            bool errflag = false;

            try
            {
                // A tick that arrives while an earlier one still holds the lock waits for it, so
                // two polls never run against the server or database at the same time.
                lock (thisLock_mail)    // 同時に1つのみ実行
                {
                    // 終了命令が出ていたら、終了する
                    if (thread_mail_abort)
                    {
                        throw new MyExitException();
                    }

                    // 一分未満は即実行（停止からの復帰時等）
                    if (counter_mail < 0)
                    {
                        // A negative counter counts up toward zero and polls on each such tick: -1
                        // becomes 0 and polls now, and the next tick raises 0 to 1 and starts the
                        // normal wait.
                        counter_mail++;
                    }
                    else
                    {
                        // カウンター増加（ポーリングは15分毎）
                        Int32 outs;

                        // Recv_Poring is read as a whole number and multiplied by 60 to get the
                        // tick threshold. With "15", the threshold is 900: ticks that take the
                        // counter from 1 to 900 exit, and the tick that reaches 901 resets it to 0
                        // and polls.
                        if (Int32.TryParse(Settings.Default.Recv_Poring, out outs) == true)
                        {
                            if (++counter_mail > (60 * outs))
                            {
                                counter_mail = 0;
                            }
                            else
                            {
                                throw new MyExitException();
                            }
                        }
                        else
                        {
                            // When Recv_Poring is not an integer, the threshold falls back to 900
                            // ticks.
                            if (++counter_mail > 900)
                            {
                                counter_mail = 0;
                            }
                            else
                            {
                                throw new MyExitException();
                            }
                        }
                    }

                    // 自分以外の領域をチェックして削除
                    if (delete_mail_rireki_db_AccountKbn(Settings.Default.AccountKbn) == false)
                    {
                        throw new MyExitException();
                    }

                    // DBのメールアドレス存在チェック
                    int retRowCount = exist_account_check_mail_rireki_for_DB(Settings.Default.Mail);

                    // A negative count means the account lookup failed, and the run stops before
                    // anything is deleted.
                    if (retRowCount < 0)
                    {
                        throw new MyExitException();
                    }
                    else if (retRowCount == 0)
                    {
                        // 0件の場合はメールアカウント変更してるので、フォルダ内を削除して初期化する
                        // 取込みメール削除
                        if (delete_mail_rireki_db("") == false)
                        {
                            throw new MyExitException();
                        }

                        // ファイル削除
                        // Myドキュメントパス取得
                        string myDocument = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

                        string mailPathINBOX = myDocument + @"\Hikari FAX Denwa CTI\mail\INBOX\";  // POP用
                        foreach (string file in System.IO.Directory.GetFiles(mailPathINBOX))
                        {
                            System.IO.File.Delete(file);
                        }

                        string mailPathINBOX_Sent = myDocument + @"\Hikari FAX Denwa CTI\mail\INBOX.Sent\";    // IMAP
                        foreach (string file in System.IO.Directory.GetFiles(mailPathINBOX_Sent))
                        {
                            System.IO.File.Delete(file);
                        }

                        string mailPathINBOX_Sent_Items = myDocument + @"\Hikari FAX Denwa CTI\mail\INBOX.Sent Items\";    // IMAP
                        foreach (string file in System.IO.Directory.GetFiles(mailPathINBOX_Sent_Items))
                        {
                            System.IO.File.Delete(file);
                        }

                        string mailPathINBOX_Sent2 = myDocument + @"\Hikari FAX Denwa CTI\mail\INBOX_Sent\";    // IMAP
                        foreach (string file in System.IO.Directory.GetFiles(mailPathINBOX_Sent2))
                        {
                            System.IO.File.Delete(file);
                        }

                        string mailPathINBOX_Sent_Items2 = myDocument + @"\Hikari FAX Denwa CTI\mail\INBOX_Sent Items\";    // IMAP
                        foreach (string file in System.IO.Directory.GetFiles(mailPathINBOX_Sent_Items2))
                        {
                            System.IO.File.Delete(file);
                        }

                        string mailPathSent = myDocument + @"\Hikari FAX Denwa CTI\mail\Sent\";    // IMAP
                        foreach (string file in System.IO.Directory.GetFiles(mailPathSent))
                        {
                            System.IO.File.Delete(file);
                        }

                        string mailPathSent_Items = myDocument + @"\Hikari FAX Denwa CTI\mail\Sent Items\";    // IMAP
                        foreach (string file in System.IO.Directory.GetFiles(mailPathSent_Items))
                        {
                            System.IO.File.Delete(file);
                        }
                    }

                    // ポーリング設定フラグ（設定エラー発生で強制OFF）
                    if (Settings.Default.Recv_Poring_Flag != "ON")
                    {
                        throw new MyExitException();
                    }

                    // 定義
                    MailKit.Security.SecureSocketOptions sso = SecureSocketOptions.None;
                    // RecvSvr_SSL "1" lets MailKit pick SSL or STARTTLS from the port; any other
                    // value connects without encryption.
                    if (Settings.Default.RecvSvr_SSL == "1")
                    {
                        sso = SecureSocketOptions.Auto;
                    }

                    // AccountKbn "1" selects POP3; any other value selects IMAP.
                    if (Settings.Default.AccountKbn == "1")
                    {
                        // POP3クライアント
                        using (var client = new MailKit.Net.Pop3.Pop3Client())
                        {
                            lock (client.SyncRoot)
                            {
                                // メールサーバに接続
                                client.Connect(Settings.Default.RecvSvr_Addr, int.Parse(Settings.Default.RecvSvr_Port), sso);

                                // 認証機構に、GMailが使える認証プロトコルのXOAUTH2があるのを回避
                                client.AuthenticationMechanisms.Remove("XOAUTH2");

                                // ユーザ名/パスワードによる認証
                                client.Authenticate(Settings.Default.AccountNM, Settings.Default.MPasswd);

                                string myDocument = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                                string mailPathINBOX = myDocument + @"\Hikari FAX Denwa CTI\mail\INBOX\";  // POP用
                                // Every message on the server is fetched on every poll; duplicates
                                // are absorbed by the id-and-date lookup in
                                // Hozon_to_DB_mail_rireki.
                                for (int i = 0; i < client.Count; i++)
                                {
                                    var message = client.GetMessage(i);

                                    String sxm = "";
                                    if (message.From.Count > 0)
                                    {
                                        sxm = ((MimeKit.MailboxAddress)message.From[0]).Address;
                                    }

                                    String rxm = "";
                                    if (message.To.Count > 0)
                                    {
                                        // Takes the first mailbox address among the To recipients,
                                        // with groups flattened, or an empty string if there is
                                        // none.
                                        rxm = message.To.Mailboxes.Select(m => m.Address).FirstOrDefault() ?? "";
                                    }

                                    // DBに格納
                                    int retVal = Hozon_to_DB_mail_rireki(sxm, rxm, message.MessageId, message.Date.LocalDateTime, "1", message.Subject, "INBOX");

                                    // -1 aborts the whole POP3 run; 0 means no customer matched,
                                    // so no file is written and the loop continues.
                                    if (retVal == -1)
                                    {
                                        throw new MyExitException();
                                    }
                                    else if (retVal == 1)
                                    {
                                        // DBに格納できたらファイルに書き出す

                                        // ローカルに保存
                                        string emlPath = mailPathINBOX + message.MessageId + ".eml";
                                        // The Message-Id comes from the message itself, so the
                                        // resolved path is checked to be inside the INBOX folder;
                                        // a message whose path would fall outside it is not saved
                                        // and gets no log entry.
                                        if (IsPathInFolder(mailPathINBOX, emlPath))
                                        {
                                            message.WriteTo(emlPath);
                                        }
                                    }

                                    // 終了命令が出ていたら、終了する
                                    if (thread_mail_abort)
                                    {
                                        throw new MyExitException();
                                    }
                                }
                                client.Disconnect(true);
                            }
                        }
                    }
                    else
                    {
                        // IMAP4クライアント
                        using (var client = new MailKit.Net.Imap.ImapClient())
                        {
                            lock (client.SyncRoot)
                            {
                                // メールサーバに接続
                                client.Connect(Settings.Default.RecvSvr_Addr, int.Parse(Settings.Default.RecvSvr_Port), sso);

                                // 認証機構に、GMailが使える認証プロトコルのXOAUTH2があるのを回避
                                client.AuthenticationMechanisms.Remove("XOAUTH2");

                                // ユーザ名/パスワードによる認証
                                // IMAPアカウント名が未入力時は、ログオン情報のアカウント名を使用する（設定画面の注意書きと受信チェックと同じ）
                                client.Authenticate(String.IsNullOrEmpty(Settings.Default.IMAP4_AccountNM) ? Settings.Default.AccountNM : Settings.Default.IMAP4_AccountNM, Settings.Default.MPasswd);

                                // The inbox is stored as received mail (kbn "1").
                                save_mail_imap(client.Inbox, "1");

                                // Only the direct subfolders of the first personal namespace are
                                // listed, and the argument false includes unsubscribed folders
                                // too.
                                var ns = client.GetFolder(client.PersonalNamespaces[0]);

                                foreach (IMailFolder f in ns.GetSubfolders(false))
                                {
                                    // Folder names are matched exactly and case-sensitively; each
                                    // matching folder is stored as sent mail (kbn "2").
                                    switch (f.Name)
                                    {
                                        case "INBOX.Sent":
                                        case "INBOX.Sent Items":
                                        case "INBOX/Sent":
                                        case "INBOX/Sent Items":
                                        case "Sent":
                                        case "Sent Items":
                                            save_mail_imap(f, "2");
                                            break;
                                    }
                                }

                                client.Disconnect(true);
                            }
                        }
                    }
                }
            }
            catch (MyExitException)
            {
                // This is the normal way out for waits, aborts and stops; errflag is still false,
                // so the finally block does nothing.
                return;
            }
            catch (SqlCeException err)
            {
                // Database errors are logged and shown, but polling stays on.
                Invoke(new Action(() =>
                {
                    WriteLog("エラー：" + err.Message);
                }));

                Invoke(new Action(() =>
                {
                    Logs_MessageBox.Show(err.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));

                return;
            }
            catch (CommandException err)
            {
                // Server and protocol errors mark the run as failed so the finally block turns
                // polling off.
                errflag = true;

                Invoke(new Action(() =>
                {
                    WriteLog("エラー：" + err.Message);
                }));

                Invoke(new Action(() =>
                {
                    Logs_MessageBox.Show(err.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));

                return;
            }
            catch (FolderNotFoundException err)
            {
                errflag = true;

                Invoke(new Action(() =>
                {
                    WriteLog("エラー：" + err.Message);
                }));

                Invoke(new Action(() =>
                {
                    Logs_MessageBox.Show(err.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));

                return;
            }
            catch (FolderNotOpenException err)
            {
                errflag = true;

                Invoke(new Action(() =>
                {
                    WriteLog("エラー：" + err.Message);
                }));

                Invoke(new Action(() =>
                {
                    Logs_MessageBox.Show(err.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));

                return;
            }
            catch (MessageNotFoundException err)
            {
                errflag = true;

                Invoke(new Action(() =>
                {
                    WriteLog("エラー：" + err.Message);
                }));

                Invoke(new Action(() =>
                {
                    Logs_MessageBox.Show(err.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));

                return;
            }
            catch (ProtocolException)
            {
                // 3.0.0未満の終了処理で発生
                return;
            }
            catch (ServiceNotAuthenticatedException err)
            {
                errflag = true;

                Invoke(new Action(() =>
                {
                    WriteLog("エラー：" + err.Message);
                }));

                Invoke(new Action(() =>
                {
                    Logs_MessageBox.Show(err.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));

                return;
            }
            catch (ServiceNotConnectedException err)
            {
                errflag = true;

                Invoke(new Action(() =>
                {
                    WriteLog("エラー：" + err.Message);
                }));

                Invoke(new Action(() =>
                {
                    Logs_MessageBox.Show(err.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));

                return;
            }
            catch (AuthenticationException err)
            {
                errflag = true;

                Invoke(new Action(() =>
                {
                    WriteLog("エラー：" + err.Message);
                }));

                Invoke(new Action(() =>
                {
                    Logs_MessageBox.Show(err.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));

                return;
            }
            catch (Exception err)
            {
                // Errors whose message contains one of these connection-failure fragments are
                // treated as passing problems and end the run with no log entry or dialog.
                if (err.Message.IndexOf("転送接続") >= 0 || err.Message.IndexOf("そのようなホストは不明です") >= 0 || err.Message.IndexOf("接続済みの呼び出し先が") >= 0)
                {
                    // 接続先リセット、Timer_Elapsed起動タイミングにより接続済みとして
                    // 表示される場合があるが問題ない処理のエラーの場合は何もしない。
                    return;
                }
                else
                {
                    // If the form can no longer be invoked, the exception from Invoke is swallowed
                    // here instead of escaping the timer thread.
                    try
                    {
                        // 【主に復帰時のエラー】ウィンドウ複数起動を防止
                        Invoke(new Action(() =>
                        {
                            WriteLog("エラー：" + err.Message);
                        }));

                        Invoke(new Action(() =>
                        {
                            Logs_MessageBox.Show(err.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }));
                    }
                    catch
                    {
                    }
                }
            }
            finally
            {
                // エラー発生の場合は停止する
                if (errflag)
                {
                    // The saved OFF value makes later ticks stop at the Recv_Poring_Flag check
                    // until the setting is turned back on.
                    Settings.Default.Recv_Poring_Flag = "OFF";
                    Settings.Default.Save();

                    Invoke(new Action(() =>
                    {
                        Logs_MessageBox.Show("メール受信処理中にエラーが発生しました。\r\n"
                                           + "念のためメールアカウント設定に誤りがないか確認してください。\r\n"
                                           + "\r\n"
                                           + "※[受信ポーリング開始]は、強制的にOFFに設定されました。"
                        , "設定ミス", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }));
                }
            }
        }

        /// <summary>
        /// Both paths are made absolute so that ".." parts are resolved before comparing. The
        /// separator added to the base stops a sibling with a longer name from matching: a path
        /// under "…\INBOX2\" does not start with "…\INBOX\". The comparison ignores case, as
        /// Windows paths do.
        /// </summary>
        private static bool IsPathInFolder(string folder, string path)
        {
            string baseFull = Path.GetFullPath(folder);
            if (!baseFull.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                baseFull += Path.DirectorySeparatorChar;
            }
            return Path.GetFullPath(path).StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Stores every message in an IMAP folder: mtype becomes kbn, the folder name becomes
        /// mail_box, and the IMAP UID is used as uid and as the file name. The file goes under the
        /// mail folder in a subfolder named after the IMAP folder.
        /// </summary>
        private void save_mail_imap(MailKit.IMailFolder folder, string mtype)
        {
            string myDocument = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            string mailPath = myDocument + @"\Hikari FAX Denwa CTI\mail\";

            // Opening read-only uses IMAP EXAMINE, so reading messages here does not change their
            // flags on the server.
            folder.Open(FolderAccess.ReadOnly);

            // Every UID in the folder is fetched on each poll; the database lookup decides whether
            // a row is inserted or updated.
            IList<UniqueId> uids = folder.Search(MailKit.Search.SearchQuery.All);

            foreach (UniqueId uid in uids)
            {
                MimeMessage message = folder.GetMessage(uid);

                // To宛先なしは保存なし
                if (message.To.Count < 1)
                {
                    // Messages with no To recipient are skipped before any database work.
                    continue;
                }

                String sxm = "";
                if (message.From.Count > 0)
                {
                    sxm = ((MimeKit.MailboxAddress)message.From[0]).Address;
                }

                String rxm = "";
                if (message.To.Count > 0)
                {
                    rxm = message.To.Mailboxes.Select(m => m.Address).FirstOrDefault() ?? "";
                }

                // DBに格納
                int retVal = Hozon_to_DB_mail_rireki(sxm, rxm, uid.ToString(), message.Date.LocalDateTime, mtype, message.Subject, folder.Name);

                // On a database failure only this folder is abandoned; the caller goes on to the
                // next matching folder.
                if (retVal == -1)
                {
                    return;
                }
                else if (retVal == 1)
                {
                    // DBに格納できたらファイルに書き出す

                    // ローカルに保存
                    if (File.Exists(mailPath + folder.Name + @"\" + uid + ".eml") == false)
                    {
                        // 過去分はダウンロードしないように修正
                        message.WriteTo(mailPath + folder.Name + @"\" + uid + ".eml");
                    }
                }

                // 終了命令が出ていたら、終了する
                if (thread_mail_abort)
                {
                    // This exception passes up through the foreach in Timer_mail_Elapsed and ends
                    // the run quietly.
                    throw new MyExitException();
                }
            }
        }

        /// <summary>
        /// Finds the customer whose email or email2 equals the address and returns its id as a
        /// string. It returns an empty string both when nothing matches and when the query fails
        /// after showing a dialog, so callers see a failed lookup as an unknown customer.
        /// </summary>
        private string get_id_from_mail_addr(string mail_addr)
        {
            string ret = "";
            var connection = new SqlCeConnection(Settings.Default.App_Data);
            connection.Open();
            try
            {
                string searchQuery = "SELECT * FROM m_kokyaku WHERE\r\n"
                                   + "email = " + sql_atai(mail_addr, 1) + " OR\r\n"
                                   + "email2 = " + sql_atai(mail_addr, 1) + "\r\n";

                // データセットに格納
                var ds = new DataSet();
                using (var sda = new SqlCeDataAdapter(searchQuery, connection))
                {
                    sda.Fill(ds);

                    sda.Dispose();
                }

                if (ds.Tables[0].Rows.Count > 0)
                {
                    // With several matches, the first row returned is used; the SELECT has no
                    // ORDER BY, so which row that is has no defined order.
                    ret = (string)ds.Tables[0].Rows[0]["id"].ToString();
                }
            }
            catch (Exception e)
            {
                Invoke(new Action(() =>
                {
                    Logs_MessageBox.Show(e.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));
            }
            finally
            {
                connection.Close();
            }

            return ret;
        }

        // POP/IMAP共通
        private int Hozon_to_DB_mail_rireki(string sxm, string rxm, string uid, DateTime mail_date, string kbn, string kenmei, string mail_box)
        {
            try
            {
                // The date is reduced to whole seconds in local time, and this string is the
                // mail_bi part of the row key.
                string dbMailDate = mail_date.ToString("yyyy/MM/dd HH:mm:ss");

                // DBに入力
                string id = "";

                // 受信は送信者、送信済みは宛先から顧客を特定
                if (kbn == "1")
                {
                    // メールアドレスから顧客IDを取得
                    id = get_id_from_mail_addr(sxm);
                }
                else
                {
                    // メールアドレスから顧客IDを取得
                    id = get_id_from_mail_addr(rxm);
                }

                // 顧客IDが分からないと保存しない
                if (String.IsNullOrEmpty(id))
                {
                    return 0;
                }

                // Because the key is the customer id plus a date in whole seconds, two messages
                // for the same customer within the same second share one row, and the later call
                // overwrites its uid, subject and folder.
                int retRowCount = exist_check_mail_rireki_for_DB(id, dbMailDate);

                if (retRowCount < 0)
                {
                    // Restores the default cursor before reporting the failure to the caller.
                    Cursor.Current = Cursors.Default;
                    return -1;
                }
                else if (retRowCount == 0)
                {
                    // 顧客IDとメールデートで保存を判定する。UIDはファイル名に使用するためエラーとなるため含めない。
                    if (insert_mail_rireki_db(id, sxm, rxm, uid, dbMailDate, kbn, kenmei, mail_box) == false)
                    {
                        Cursor.Current = Cursors.Default;
                        return -1;
                    }
                }
                else
                {
                    // 既存データは更新する
                    if (update_mail_rireki_db(id, sxm, rxm, uid, dbMailDate, kbn, kenmei, mail_box) == false)
                    {
                        Cursor.Current = Cursors.Default;
                        return -1;
                    }
                }

                return 1;
            }
            catch (Exception e)
            {
                Invoke(new Action(() =>
                {
                    Logs_MessageBox.Show(e.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));

                return -1;
            }
        }

        /// <summary>
        /// Counts mail_rireki rows matching id and mail_bi, which is the key
        /// Hozon_to_DB_mail_rireki uses to choose between insert and update. The result is -1 after
        /// a query error and its dialog.
        /// </summary>
        private int exist_check_mail_rireki_for_DB(string id, string mail_bi)
        {
            int ret = -1;
            var connection = new SqlCeConnection(Settings.Default.App_Data);
            connection.Open();
            try
            {
                string searchQuery;

                searchQuery = "SELECT id FROM mail_rireki WHERE id = "
                            + sql_atai(id, 1) + " AND mail_bi = "
                            + sql_atai(mail_bi, 1);

                // データセットに格納
                var ds = new DataSet();
                using (var sda = new SqlCeDataAdapter(searchQuery, connection))
                {
                    sda.Fill(ds);

                    sda.Dispose();
                }

                ret = ds.Tables[0].Rows.Count;
            }
            catch (Exception e)
            {
                Invoke(new Action(() =>
                {
                    Logs_MessageBox.Show(e.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));

                ret = -1;
            }
            finally
            {
                connection.Close();
            }

            return ret;
        }

        /// <summary>
        /// Inserts one mail_rireki row in its own transaction, returning true after Commit and
        /// false after Rollback and a dialog. Like the mail3_rireki version, rxm goes to
        /// RX_MailAddr even though it comes before uid in the parameter list.
        /// </summary>
        private bool insert_mail_rireki_db(string id, string sxm, string rxm, string uid, string mail_bi, string kbn, string kenmei, string mail_box)
        {
            bool ret = false;
            var connection = new SqlCeConnection(Settings.Default.App_Data);
            connection.Open();
            SqlCeTransaction transaction = connection.BeginTransaction();
            SqlCeCommand command = connection.CreateCommand();
            command.Transaction = transaction;

            try
            {
                command.CommandText = "INSERT mail_rireki (\r\n"
                                    + "id,\r\n"
                                    + "mail_bi,\r\n"
                                    + "kbn,\r\n"
                                    + "kenmei,\r\n"
                                    + "uid,\r\n"
                                    + "SX_MailAddr,\r\n"
                                    + "RX_MailAddr,\r\n"
                                    + "mail_box\r\n"
                                    + ") VALUES (\r\n"
                                    + sql_atai(id, 1) + ",\r\n"
                                    + sql_atai(mail_bi, 1) + ",\r\n"
                                    + sql_atai(kbn, 1) + ",\r\n"
                                    + sql_atai(kenmei, 1) + ",\r\n"
                                    + sql_atai(uid, 1) + ",\r\n"
                                    + sql_atai(sxm, 1) + ",\r\n"
                                    + sql_atai(rxm, 1) + ",\r\n"
                                    + sql_atai(mail_box, 1) + "\r\n)\r\n";

                command.ExecuteNonQuery();
                transaction.Commit();

                ret = true;
            }
            catch (Exception e)
            {
                transaction.Rollback();

                Invoke(new Action(() =>
                {
                    Logs_MessageBox.Show(e.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));

                ret = false;
            }
            finally
            {
                connection.Close();
            }

            return ret;
        }
    }
}
