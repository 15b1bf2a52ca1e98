/*
 * Polls a POP3 or IMAP mailbox on a timer, saves accepted messages as .eml files in an INBOX
 * folder under the user's Documents folder, records each one in the m2f_rireki table of a local
 * SQL Server Compact database, and then calls m2f_mail_to_fax. Timer_m2f_Elapsed decides whether a
 * poll is due, connects, and passes each message to m2f_Hozon_to_DB_mail_rireki. That method
 * filters by sender and subject, then inserts or updates a row keyed by the message date string.
 * The shared fields are thisLock_m2f, the tick counter counter_m2f, the abort flag
 * thread_m2f_abort and p_m2f_bi. MyExitException serves as a quiet early exit, and certain
 * configuration or server errors switch polling off in the saved settings.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlServerCe;
using System.IO;
using System.Linq;
using System.Media;
using System.ServiceModel;
using System.Speech.Synthesis;
using System.Timers;
using System.Web;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.Win32;
using log4net;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using Hikari_FAX_Denwa_CTI.Properties;
using AutoUpdaterDotNET;

using MimeKit;

using MailKit.Net.Imap;
using MailKit.Net.Pop3;
using MailKit.Net.Smtp;
using MailKit;
using MailKit.Security;

namespace Hikari_FAX_Denwa_CTI
{
    public partial class Main
    {
        //メールtoFAX用メール受信処理
        private void Timer_m2f_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Only the catch blocks for configuration or server-side MailKit errors set this flag,
            // and the finally block reads it to decide whether to turn polling off.
            bool err = false;
            try
            {

                // Serializes ticks, so a tick that fires while another poll is still running waits
                // for it here instead of running a second mail session at the same time.
                lock (thisLock_m2f)
                {
                    // 中止
                    if (thread_m2f_abort) throw new MyExitException();

                    #region 起動してからの経過時間を確認

                    // A negative counter acts as a start-up delay: each tick moves it one step
                    // toward zero without polling, and only once it reaches zero does interval
                    // counting begin.
                    if (counter_m2f < 0)
                    {
                        counter_m2f++;
                    }
                    else
                    {
                        // The counter counts ticks, and the factor of 60 treats each tick as one
                        // second. With the setting "5" the limit is 300, so ticks 1 to 300 exit
                        // early and tick 301 resets the counter and polls. A setting that is not a
                        // number falls back to the 900-tick limit below.
                        if (int.TryParse(Settings.Default.m2f_Recv_Poring, out int iTime))
                        {
                            //分指定のポーリング時間のため * 60
                            if (++counter_m2f > (60 * iTime))
                            {
                                // Restarting at zero means the next poll comes a full interval
                                // after this one.
                                counter_m2f = 0;
                            }
                            else
                            {
                                // Not due yet, so the tick leaves quietly through the
                                // MyExitException catch.
                                throw new MyExitException();
                            }
                        }
                        else
                        {
                            //デフォルト15分
                            if (++counter_m2f > 900) //60 * 15
                            {
                                // Same reset as above, for the default limit of 900 ticks.
                                counter_m2f = 0;
                            }
                            else
                            {
                                throw new MyExitException();
                            }
                        }
                    }
                    #endregion

                    //メールtoFAXで自動でPOP3受信しない
                    if (Settings.Default.chk_mail_to_fax != "1") throw new MyExitException();

                    //ポーリング受信OFF
                    if (Settings.Default.m2f_Recv_Poring_Flag != "ON") throw new MyExitException();

                    //SSL接続
                    SecureSocketOptions sec = SecureSocketOptions.None;
                    // "1" selects Auto, which lets MailKit choose SSL on connect or STARTTLS based
                    // on the port and the server's capabilities. Any other value keeps a plain
                    // connection.
                    if (Settings.Default.m2f_RecvSvr_SSL == "1")
                    {
                        sec = SecureSocketOptions.Auto;
                    }

                    //POP3アカウント
                    if (Settings.Default.m2f_AccountKbn == "1")
                    {
                        // Account kind "1" selects POP3, and every other value takes the IMAP
                        // branch.
                        using (Pop3Client client = new Pop3Client())
                        {
                            //スレッドハンドルロック
                            lock (client.SyncRoot)
                            {
                                // int.Parse throws on a port that is not a number. That lands in
                                // the general catch, which shows the error but leaves polling on
                                // because err stays false.
                                client.Connect(Settings.Default.m2f_RecvSvr_Addr, int.Parse(Settings.Default.m2f_RecvSvr_Port), sec);

                                //XOAUTH認証を無効する
                                client.AuthenticationMechanisms.Remove("XOAUTH2");

                                // Bad credentials raise AuthenticationException, which is caught
                                // below and turns polling off.
                                client.Authenticate(Settings.Default.m2f_AccountNM, Settings.Default.m2f_MPasswd);

                                #region メール保存予定フォルダ名割り出し

                                // The path is built from the Documents folder and this method does
                                // not create it. If the INBOX folder is missing, WriteTo throws
                                // and the run ends in the general catch.
                                string myoffice = Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments);
                                string rootf = myoffice + "\\Hikari FAX Denwa CTI\\m2f\\";

                                string inboxf = rootf + "INBOX\\";

                                #endregion

                                #region メール登録処理

                                // POP3 messages are addressed by index 0 to Count-1. Under POP3,
                                // DeleteMessage only marks a message, and deletions take effect at
                                // QUIT, so indexes stay valid while the loop deletes.
                                for (int i = 0; i < client.Count; i++)
                                {
                                    var message = client.GetMessage(i);

                                    var sxm = "";
                                    // The sender is the address of the first From entry, or an
                                    // empty string when there is none.
                                    if (message.From.Count > 0) sxm = ((MailboxAddress)message.From[0]).Address;

                                    var rxm = "";
                                    // The recipient is the first mailbox in To, or an empty string
                                    // when To has no mailboxes.
                                    if (message.To.Count > 0) rxm = message.To.Mailboxes.Select(m => m.Address).FirstOrDefault() ?? "";

                                    //1 = 登録済みメール or 受入条件該当だが登録 or 処理終了
                                    //0 = 受入条件非該当
                                    //-1 = メール登録処理エラー
                                    int ret = m2f_Hozon_to_DB_mail_rireki(sxm, rxm, message.MessageId, message.Date.LocalDateTime, "1", message.Subject, "INBOX");
                                    // -1 ends the whole run, so later messages wait for the next
                                    // poll. 0 means the message was rejected, so it is neither
                                    // saved nor deleted.
                                    if (ret == -1)
                                    {
                                        throw new MyExitException(); //メール登録処理中にエラー
                                    }
                                    else if (ret == 1)
                                    {
                                        string emlPath = inboxf + message.MessageId + ".eml";
                                        // Checks that the resolved path sits directly in INBOX, so
                                        // an id containing separators or ".." is skipped: it is
                                        // neither saved nor deleted. Unlike the IMAP path, an
                                        // existing file with the same name is overwritten.
                                        if (m2f_is_in_folder(inboxf, emlPath))
                                        {
                                            //メールイメージを保存
                                            message.WriteTo(emlPath);
                                            //自動削除
                                            if (Settings.Default.m2f_chk_delete_mail == "1")
                                            {
                                                // Deletion happens only after the file has been
                                                // written, and it is committed only when
                                                // Disconnect(true) sends QUIT.
                                                client.DeleteMessage(i);
                                            }
                                        }
                                    }

                                    // The abort check runs between messages. Leaving here skips
                                    // Disconnect(true), so under POP3 the deletions marked so far
                                    // are not applied when the client is disposed.
                                    if (thread_m2f_abort) throw new MyExitException();
                                }
                                #endregion

                                // Sends QUIT, which makes the server apply the marked deletions.
                                client.Disconnect(true);
                            }
                        }
                    }
                    else //IMAP
                    {
                        // The IMAP path. It uses the IMAP account name when one is set and shares
                        // the POP3 password.
                        using (ImapClient client = new ImapClient())
                        {
                            //スレッドハンドルロック
                            lock (client.SyncRoot)
                            {
                                client.Connect(Settings.Default.m2f_RecvSvr_Addr, int.Parse(Settings.Default.m2f_RecvSvr_Port), sec);

                                //XOAUTH認証を無効する
                                client.AuthenticationMechanisms.Remove("XOAUTH2");

                                // The password setting is shared with POP3.
                                // IMAPアカウント名が未入力時は、ログオン情報のアカウント名を使用する（設定画面の受信チェックと同じ）
                                client.Authenticate(string.IsNullOrEmpty(Settings.Default.m2f_IMAP4_AccountNM) ? Settings.Default.m2f_AccountNM : Settings.Default.m2f_IMAP4_AccountNM, Settings.Default.m2f_MPasswd);

                                // Finds where deleted mail should go. If no trash folder is found,
                                // trush_flag stays false and m2f_save_mail_imap flags and expunges
                                // messages instead.
                                bool trush_flag = false;
                                IMailFolder trush_folder = null;
                                if (client.Capabilities.HasFlag(ImapCapabilities.SpecialUse) == true)
                                {
                                    trush_flag = true;

                                    //The Trash folder is special folder @ IMAP
                                    // https://datatracker.ietf.org/doc/html/rfc6154
                                    trush_folder = client.GetFolder(SpecialFolder.Trash);
                                    // GetFolder returns null when the server advertises
                                    // SPECIAL-USE but marks no folder as Trash.
                                    if (trush_folder == null) trush_flag = false;
                                }
                                else
                                {
                                    // Without SPECIAL-USE, only the direct subfolders of the first
                                    // personal namespace are checked. Their names are compared
                                    // case-sensitively against the three names below.
                                    IMailFolder personal = client.GetFolder(client.PersonalNamespaces[0]);
                                    foreach (var folder in personal.GetSubfolders())
                                    {
                                        switch (folder.Name) //フォルダ名で分岐は行わないだろと思うけど不安
                                        {
                                            case "Trash":
                                            case "INBOX.Trash":
                                            case "Deleted Items":
                                                trush_flag = true;
                                                trush_folder = folder;
                                                break;
                                        }
                                        // The first matching folder wins and the search stops.
                                        if (trush_flag) break;
                                    }
                                }

                                // Only the Inbox is processed, with kind "1" recorded for each
                                // message.
                                m2f_save_mail_imap(client.Inbox, "1", trush_flag, trush_folder);

                                client.Disconnect(true);
                            }
                        }
                    }

                    // A false result from the mail-to-FAX step ends the run through
                    // MyExitException, with no message box shown here.
                    if (m2f_mail_to_fax() == false) throw new MyExitException(); //メール取得中にエラー
                }
            }
            catch (MyExitException)
            {
                //処理終了
            }
            catch (SqlCeException ex)
            {
                // Database errors are logged and shown but leave err false, so polling stays on
                // and the next due tick tries again.
                Invoke(new Action(() => { WriteLog("エラー：" + ex.Message); }));
                Invoke(new Action(() => {
                    Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));
            }
            catch (MailKit.CommandException ex)
            {
                //サーバー側で異常があった場合やアプリ側の設定に異常があった場合
                err = true;
                // Invoke runs WriteLog and the dialog on the form's thread and waits until the
                // dialog is closed. The message box is the same in each catch below.
                Invoke(new Action(() => { WriteLog("エラー：" + ex.Message); }));
                Invoke(new Action(() => {
                    Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));
            }
            catch (MailKit.FolderNotFoundException ex)
            {
                //アプリ側の設定で保存用フォルダ名が違う場合
                err = true;
                // A wrong folder name in the settings ends up here and turns polling off.
                Invoke(new Action(() => { WriteLog("エラー：" + ex.Message); }));
                Invoke(new Action(() => {
                    Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));
            }
            catch (MailKit.FolderNotOpenException ex)
            {
                //ここは通らないハズ
                err = true;
                Invoke(new Action(() => { WriteLog("エラー：" + ex.Message); }));
                Invoke(new Action(() => {
                    Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));
            }
            catch (MailKit.MessageNotFoundException ex)
            {
                //アプリ側の設定でメッセージ管理用UIDが違う場合
                err = true;
                // Reached when a UID no longer matches a message. It is treated as a configuration
                // error and turns polling off.
                Invoke(new Action(() => { WriteLog("エラー：" + ex.Message); }));
                Invoke(new Action(() => {
                    Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));
            }
            catch (MailKit.ProtocolException)
            {
                //対象メールサーバーが不正なレスポンスを返してる可能性
                //大抵は[サーバーとの接続が強制的に切断されました。]になるはず
            }
            catch (MailKit.ServiceNotAuthenticatedException ex)
            {
                //アプリ側の設定で受信用サーバーアカウント情報が違う場合
                err = true;
                // Any command that needs a login and runs without one comes here. Together with
                // the catches around it, this makes seven MailKit catches that set err. A
                // ProtocolException is swallowed with err false, so the next poll simply retries.
                Invoke(new Action(() => { WriteLog("エラー：" + ex.Message); }));
                Invoke(new Action(() => {
                    Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));
            }
            catch (MailKit.ServiceNotConnectedException ex)
            {
                //ポート使用可否
                err = true;
                // Raised when a command runs without an open connection, for example when the
                // server or port cannot be used.
                Invoke(new Action(() => { WriteLog("エラー：" + ex.Message); }));
                Invoke(new Action(() => {
                    Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));
            }
            catch (MailKit.Security.AuthenticationException ex)
            {
                //アプリ側の設定で受信用サーバーアカウント情報が違う場合
                err = true;
                // Rejected credentials during Authenticate end up here and turn polling off.
                Invoke(new Action(() => { WriteLog("エラー：" + ex.Message); }));
                Invoke(new Action(() => {
                    Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));
            }
            catch (System.Exception ex)
            {
                //ネットワーク未接続 OR デバイス[xxx]
                if (ex.Message.IndexOf("転送接続") >= 0 || ex.Message.IndexOf("そのようなホストは不明です") >= 0 || ex.Message.IndexOf("接続済みの呼び出し先が") >= 0)
                {
                    //処理続行
                }
                else
                {
                    //するかどうかはわからんけど念の為
                    try
                    {
                        // Reached only when the message contains none of the three substrings
                        // checked above. Those are treated as transient network failures and
                        // skipped silently. An exception from Invoke itself, such as when the
                        // form's handle is gone, is swallowed so the timer thread keeps running.
                        Invoke(new Action(() => { WriteLog("エラー：" + ex.Message); }));
                        Invoke(new Action(() => {
                            Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }));
                    }
                    catch
                    {
                        //フリーズからの強制終了ていう話も聞いた事あるんで一応…。
                    }
                }
            }
            finally
            {
                // The finally block runs after every tick, including the early MyExitException
                // exits, but only a configuration-type error reaches this branch.
                if (err)
                {
                    // Saving the setting keeps polling off after a restart, and every later tick
                    // stops at the polling-flag check until the setting is turned back on.
                    Settings.Default.m2f_Recv_Poring_Flag = "OFF"; //強制OFF
                    Settings.Default.Save();
                    Invoke(new Action(() => {
                        Logs_MessageBox.Show("メールtoFAX用メール受信処理中にエラーが発生しました。\r\n念のためメールtoFAX設定に誤りがないか確認してください。\r\n\r\n※[受信ポーリング開始]は、強制的にOFFに設定されました。", "設定ミス", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }));
                }
            }
        }
        private static bool m2f_is_in_folder(string folder, string path)
        {
            // Trims the trailing separators so that "C:\\X\\INBOX\\" compares equal to the
            // directory part of a file path, which GetDirectoryName returns without a trailing
            // separator.
            string baseDir = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            string fileDir = Path.GetDirectoryName(Path.GetFullPath(path));
            return string.Equals(fileDir, baseDir, StringComparison.OrdinalIgnoreCase);
        }
        /// <summary>
        /// Walks every message in the folder, records it, saves the accepted ones as
        /// "&lt;UID&gt;.eml" and removes them from the server when auto-delete is on. It either
        /// moves them to the trash folder or flags and expunges them.
        /// </summary>
        private void m2f_save_mail_imap(IMailFolder folder, string mtype, bool trush_flag, IMailFolder trush_folder)
        {
            string myoffice = Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments);
            string rootf = myoffice + "\\Hikari FAX Denwa CTI\\m2f\\";
            string inboxf = rootf + "INBOX\\";


            // Read-write access is needed for MoveTo, AddFlags and Expunge below.
            folder.Open(FolderAccess.ReadWrite);

            // All UIDs are fetched once before the loop. UIDs, unlike sequence numbers, do not
            // shift when earlier messages are moved or expunged, so the list stays valid.
            IList<UniqueId> uids = folder.Search(MailKit.Search.SearchQuery.All);
            foreach (var uid in uids)
            {
                MimeMessage message = folder.GetMessage(uid);
                // Taking UTC here and calling ToLocalTime later gives the same local time as the
                // POP3 path's LocalDateTime, based on the Date header's offset.
                DateTime mail_date = message.Date.UtcDateTime;

                // Messages with no To address are skipped completely: they are not recorded, saved
                // or deleted. The POP3 path has no such check.
                if (message.To.Count < 1) continue;

                var sxm = "";
                if (message.From.Count > 0) sxm = ((MailboxAddress)message.From[0]).Address;

                var rxm = "";
                if (message.To.Count > 0) rxm = message.To.Mailboxes.Select(m => m.Address).FirstOrDefault() ?? "";

                //1 = 登録済みメール or 受入条件該当だが登録 or 処理終了
                //0 = 受入条件非該当
                //-1 = メール登録処理エラー
                int ret = m2f_Hozon_to_DB_mail_rireki(
                                            sxm,
                                            rxm,
                                            uid.ToString(),
                                            mail_date.ToLocalTime(),
                                            mtype,
                                            message.Subject,
                                            folder.Name);
                // Unlike the POP3 path, this returns instead of throwing, so the caller still
                // disconnects and goes on to run the mail-to-FAX step.
                if (ret == -1)
                {
                    return; //メール登録処理中にエラー
                }
                else if (ret == 1)
                {
                    // An existing file is kept as it is. UID 42 becomes "42.eml". The delete below
                    // still runs whether or not the file was written on this pass.
                    if (File.Exists(inboxf + uid.ToString() + ".eml") == false)
                    {
                        //メールイメージを保存
                        message.WriteTo(inboxf + uid.ToString() + ".eml");
                    }
                    //自動削除
                    if (Settings.Default.m2f_chk_delete_mail == "1")
                    {
                        // Once a message is recorded again on a later poll it returns 1 again, so
                        // with auto-delete on it is removed then, even if it was missed earlier.
                        if (trush_flag)
                        {
                            // Moving to the trash folder takes the message out of the Inbox
                            // without expunging other messages.
                            folder.MoveTo(uid, trush_folder);
                        }
                        else
                        {
                            // The silent flag avoids an unsolicited FLAGS update. Expunge removes
                            // every message in the folder marked Deleted, not only this one.
                            folder.AddFlags(uid, MessageFlags.Deleted, true);//Trashに移動できない場合は一応Deletedフラグを付けて完全消去しておく。
                            folder.Expunge();
                        }
                    }
                }

                // The abort check leaves with the folder still open. The caller's catch ends the
                // run, and disposing the client closes the connection.
                if (thread_m2f_abort) throw new MyExitException();
            }
        }
        //メールtoFAX用メール履歴DB登録
        //ret 1=登録済みメール or 受入条件該当だが登録 or 処理終了 0=受入条件非該当 -1=処理中にエラー
        private int m2f_Hozon_to_DB_mail_rireki(
                                                string sxm,
                                                string rxm,
                                                string uid,
                                                System.DateTime mail_date,
                                                string kbn,
                                                string kenmei,
                                                string mail_box)
        {
            // Defaults to 0, meaning rejected, and that value is returned unchanged on either
            // filter path.
            int ret = 0;
            try
            {
                // The row key is the mail date to the second. In a custom format, "/" and ":" are
                // replaced by the current culture's date and time separators. Two messages sent in
                // the same second share one key, so the second one updates the first one's row.
                string m2f_bi = mail_date.ToString("yyyy/MM/dd HH:mm:ss");
                // Set before any filtering, so after a loop this holds the date of the last
                // message checked, even a rejected one.
                p_m2f_bi = m2f_bi;
                //条件にあうか
                bool chk = false;
                // "1" accepts every sender. "2" accepts only a sender that exactly equals, with
                // ordinal and case-sensitive string equality, one of the ten enabled addresses.
                // Any other value rejects everything.
                if (Settings.Default.m2f_fax_uketsuke_sel == "1")
                {
                    chk = true;
                }
                else if (Settings.Default.m2f_fax_uketsuke_sel == "2")
                {
                    if (Settings.Default.m2f_chk_maddr1 == "1" && Settings.Default.m2f_txt_maddr1 == sxm)
                    {
                        chk = true;
                    }
                    else if (Settings.Default.m2f_chk_maddr2 == "1" && Settings.Default.m2f_txt_maddr2 == sxm)
                    {
                        chk = true;
                    }
                    else if (Settings.Default.m2f_chk_maddr3 == "1" && Settings.Default.m2f_txt_maddr3 == sxm)
                    {
                        chk = true;
                    }
                    else if (Settings.Default.m2f_chk_maddr4 == "1" && Settings.Default.m2f_txt_maddr4 == sxm)
                    {
                        chk = true;
                    }
                    else if (Settings.Default.m2f_chk_maddr5 == "1" && Settings.Default.m2f_txt_maddr5 == sxm)
                    {
                        chk = true;
                    }
                    else if (Settings.Default.m2f_chk_maddr6 == "1" && Settings.Default.m2f_txt_maddr6 == sxm)
                    {
                        chk = true;
                    }
                    else if (Settings.Default.m2f_chk_maddr7 == "1" && Settings.Default.m2f_txt_maddr7 == sxm)
                    {
                        chk = true;
                    }
                    else if (Settings.Default.m2f_chk_maddr8 == "1" && Settings.Default.m2f_txt_maddr8 == sxm)
                    {
                        chk = true;
                    }
                    else if (Settings.Default.m2f_chk_maddr9 == "1" && Settings.Default.m2f_txt_maddr9 == sxm)
                    {
                        chk = true;
                    }
                    else if (Settings.Default.m2f_chk_maddr10 == "1" && Settings.Default.m2f_txt_maddr10 == sxm)
                    {
                        chk = true;
                    }
                }
                // A rejected sender returns 0. Next, a null subject, or one without the marker
                // text, also returns 0, so only marked messages are recorded, saved or deleted.
                if (chk == false) return ret; //受入条件非該当

                //メールtoFAX処理済みメール判別
                if (kenmei == null || kenmei.IndexOf("■■■メールtoFAX■■■") < 0) return ret;

                //データ存在チェック
                int cnt = m2f_exist_check_mail_rireki_for_DB(m2f_bi);
                // A negative count means the lookup failed. The error has already been shown, and
                // the wait cursor is cleared before returning -1.
                if (cnt < 0)
                {
                    //メール登録処理中にエラー
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                    return -1;
                }
                else if (cnt == 0)
                {
                    //なかったので登録
                    if (m2f_insert_mail_rireki_db(
                                                  sxm,
                                                  rxm,
                                                  uid,
                                                  m2f_bi,
                                                  kbn,
                                                  kenmei,
                                                  mail_box
                                                 ) == false)
                    {
                        // The insert failed and its error has already been shown, so -1 is
                        // returned.
                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                        return -1;
                    }
                }
                else
                {
                    //あったので更新
                    if (m2f_update_mail_rireki_db(
                                                  sxm,
                                                  rxm,
                                                  uid,
                                                  m2f_bi,
                                                  kbn,
                                                  kenmei,
                                                  mail_box
                                                 ) == false)
                    {
                        // The update failed and its error has already been shown, so -1 is
                        // returned.
                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                        return -1;
                    }
                }

                // 1 is returned for both a new row and an updated row, so a message still on the
                // server is saved and deleted again on each poll.
                ret = 1;
            }
            catch (Exception ex)
            {
                // Catches anything thrown here or by the helpers outside their own try blocks,
                // such as a connection Open failure, and turns it into -1.
                Invoke(new Action(() => {
                    Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));
                ret = -1;
            }
            return ret;
        }
        //メールtoFAXメール履歴DBデータ存在確認
        private int m2f_exist_check_mail_rireki_for_DB(string m2f_bi)
        {
            // Returns the number of rows with this date key, 0 when there are none, or -1 on
            // error, which the caller treats as a failure.
            int iRet = -1;
            // Open runs before the try, so a failure to open is thrown to the caller, whose catch
            // returns -1.
            SqlCeConnection cn = new SqlCeConnection(Settings.Default.App_Data);
            cn.Open();
            try
            {
                string strSql =
                      "SELECT m2f_bi FROM m2f_rireki WHERE m2f_bi = @m2f_bi";
                DataSet ds = new DataSet();
                using (SqlCeDataAdapter da = new SqlCeDataAdapter(strSql, cn))
                {
                    // A null key would become DBNull. In SQL "= NULL" matches no rows, so the
                    // count would be 0.
                    da.SelectCommand.Parameters.AddWithValue("@m2f_bi", (object)m2f_bi ?? DBNull.Value);
                    da.Fill(ds);
                    da.Dispose();
                }
                // The adapter fills one table with the result of the SELECT, and its row count is
                // the number of matches.
                iRet = ds.Tables[0].Rows.Count;
            }
            catch (Exception ex)
            {
                Invoke(new Action(() => {
                    Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));
                iRet = -1;
            }
            finally
            {
                cn.Close();
            }
            return iRet;
        }

        //メールtoFAXメール履歴DB登録
        private bool m2f_insert_mail_rireki_db(
                                                string sxm,
                                                string rxm,
                                                string uid,
                                                string m2f_bi,
                                                string kbn,
                                                string kenmei,
                                                string mail_box
                                              )
        {
            // Each call opens its own connection and transaction. Open and BeginTransaction run
            // outside the try, so their failures reach the caller's catch instead of the rollback
            // below.
            bool bRet = false;
            SqlCeConnection cn = new SqlCeConnection(Settings.Default.App_Data);
            cn.Open();
            SqlCeTransaction dataBaseTransaction = cn.BeginTransaction();
            SqlCeCommand cmd = cn.CreateCommand();
            cmd.Transaction = dataBaseTransaction;
            try
            {
                // Parameters keep the values out of the SQL text. Null arguments are stored as
                // DBNull.
                cmd.CommandText =
                      "INSERT m2f_rireki (\r\n" +
                      "m2f_bi,\r\n" +
                      "kbn,\r\n" +
                      "kenmei,\r\n" +
                      "uid,\r\n" +
                      "SX_MailAddr,\r\n" +
                      "RX_MailAddr,\r\n" +
                      "mail_box\r\n" +
                      ") VALUES (\r\n" +
                      "@m2f_bi,\r\n" +
                      "@kbn,\r\n" +
                      "@kenmei,\r\n" +
                      "@uid,\r\n" +
                      "@sxm,\r\n" +
                      "@rxm,\r\n" +
                      "@mail_box\r\n" +
                      ")\r\n";
                cmd.Parameters.AddWithValue("@m2f_bi", (object)m2f_bi ?? DBNull.Value);
                cmd.Parameters.AddWithValue("@kbn", (object)kbn ?? DBNull.Value);
                cmd.Parameters.AddWithValue("@kenmei", (object)kenmei ?? DBNull.Value);
                cmd.Parameters.AddWithValue("@uid", (object)uid ?? DBNull.Value);
                cmd.Parameters.AddWithValue("@sxm", (object)sxm ?? DBNull.Value);
                cmd.Parameters.AddWithValue("@rxm", (object)rxm ?? DBNull.Value);
                cmd.Parameters.AddWithValue("@mail_box", (object)mail_box ?? DBNull.Value);
                cmd.ExecuteNonQuery();
                // Commits the single insert, and after that the row is visible to the next
                // existence check.
                dataBaseTransaction.Commit(); //トランザクション COMMIT
                bRet = true;
            }
            catch (Exception ex)
            {
                // Rolls back the insert and shows the error, and the caller turns false into -1.
                dataBaseTransaction.Rollback(); //トランザクション ROLLBACK
                Invoke(new Action(() => {
                    Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));
                bRet = false;
            }
            finally
            {
                cn.Close();
            }
            return bRet;
        }

        //メールtoFAXメール履歴DB更新
        private bool m2f_update_mail_rireki_db(
                                                string sxm,
                                                string rxm,
                                                string uid,
                                                string m2f_bi,
                                                string kbn,
                                                string kenmei,
                                                string mail_box
                                              )
        {
            bool bRet = false;
            SqlCeConnection cn = new SqlCeConnection(Settings.Default.App_Data);
            cn.Open();
            SqlCeTransaction dataBaseTransaction = cn.BeginTransaction();
            SqlCeCommand cmd = cn.CreateCommand();
            cmd.Transaction = dataBaseTransaction;
            try
            {
                // Updates every row with this date key, and the key itself is never changed. With
                // duplicate keys, all of them get the same values.
                cmd.CommandText =
                      "UPDATE m2f_rireki SET\r\n" +
                      "kbn = @kbn,\r\n" +
                      "kenmei = @kenmei,\r\n" +
                      "uid = @uid,\r\n" +
                      "SX_MailAddr = @sxm,\r\n" +
                      "RX_MailAddr = @rxm,\r\n" +
                      "mail_box = @mail_box\r\n" +
                      "WHERE m2f_bi = @m2f_bi";
                cmd.Parameters.AddWithValue("@kbn", (object)kbn ?? DBNull.Value);
                cmd.Parameters.AddWithValue("@kenmei", (object)kenmei ?? DBNull.Value);
                cmd.Parameters.AddWithValue("@uid", (object)uid ?? DBNull.Value);
                cmd.Parameters.AddWithValue("@sxm", (object)sxm ?? DBNull.Value);
                cmd.Parameters.AddWithValue("@rxm", (object)rxm ?? DBNull.Value);
                cmd.Parameters.AddWithValue("@mail_box", (object)mail_box ?? DBNull.Value);
                cmd.Parameters.AddWithValue("@m2f_bi", (object)m2f_bi ?? DBNull.Value);
                cmd.ExecuteNonQuery();
                // Commits the update, so the row now reflects this message.
                dataBaseTransaction.Commit(); //トランザクション COMMIT
                bRet = true;
            }
            catch (Exception ex)
            {
                // Rolls back the update and shows the error, and the caller turns false into -1.
                dataBaseTransaction.Rollback(); //トランザクション ROLLBACK
                Invoke(new Action(() => {
                    Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));
                bRet = false;
            }
            finally
            {
                cn.Close();
            }
            return bRet;
        }

        //メールtoFAXメール履歴DB削除
        private bool m2f_delete_mail_rireki_db_AccountKbn(string kbn)
        {
            // The SQL is built only from fixed text chosen by kbn, with no argument values placed
            // in it.
            bool bRet = false;
            SqlCeConnection cn = new SqlCeConnection(Settings.Default.App_Data);
            cn.Open();
            SqlCeTransaction dataBaseTransaction = cn.BeginTransaction();
            SqlCeCommand cmd = cn.CreateCommand();
            cmd.Transaction = dataBaseTransaction;
            string strSql;
            try
            {
                strSql =
                    "DELETE FROM m2f_rireki\r\n";
                // The uid column holds the Message-ID on the POP3 path and the IMAP UID on the
                // IMAP path. A UID is a 32-bit number of at most 10 digits, so "1" removes every
                // UID-style row and any Message-ID shorter than 20 characters. Any other value
                // removes the rows of 20 or more characters.
                if (kbn == "1")
                {
                    strSql = strSql + "WHERE LEN(uid) < 20";
                }
                else
                {
                    strSql = strSql + "WHERE LEN(uid) >= 20";
                }
                cmd.CommandText = strSql;
                cmd.ExecuteNonQuery();
                // Commits the delete of every matching row.
                dataBaseTransaction.Commit(); //トランザクション COMMIT
                bRet = true;
            }
            catch (Exception ex)
            {
                // Rolls back the delete and shows the error, then returns false.
                dataBaseTransaction.Rollback(); //トランザクション ROLLBACK
                Invoke(new Action(() => {
                    Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));
                bRet = false;
            }
            finally
            {
                cn.Close();
            }
            return bRet;
        }

        //メールtoFAXメール履歴DB削除
        private bool m2f_delete_mail_rireki_db(string id)
        {
            bool bRet = false;
            SqlCeConnection cn = new SqlCeConnection(Settings.Default.App_Data);
            cn.Open();
            SqlCeTransaction dataBaseTransaction = cn.BeginTransaction();
            SqlCeCommand cmd = cn.CreateCommand();
            cmd.Transaction = dataBaseTransaction;
            string strSql;
            try
            {
                strSql =
                    "DELETE FROM m2f_rireki\r\n";
                // A null or empty id leaves out the WHERE clause, so the whole table is deleted.
                if (!string.IsNullOrEmpty(id))
                {
                    strSql = strSql + "WHERE id = @id";
                    cmd.Parameters.AddWithValue("@id", id);
                }
                cmd.CommandText = strSql;
                cmd.ExecuteNonQuery();
                // Commits the delete, which is one row or the whole table depending on id.
                dataBaseTransaction.Commit(); //トランザクション COMMIT
                bRet = true;
            }
            catch (Exception ex)
            {
                // Rolls back the delete and shows the error, then returns false.
                dataBaseTransaction.Rollback(); //トランザクション ROLLBACK
                Invoke(new Action(() => {
                    Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));
                bRet = false;
            }
            finally
            {
                cn.Close();
            }
            return bRet;
        }

        //メールtoFAXメール履歴DBアカウント別データ存在確認
        private int m2f_exist_account_check_mail_rireki_for_DB(string maddr)
        {
            // Returns the number of history rows that match the address, or -1 on error.
            int iRet = -1;
            SqlCeConnection cn = new SqlCeConnection(Settings.Default.App_Data);
            cn.Open();
            try
            {
                //kbn:1はRX_MailAddr、kbn:2はSX_MailAddrで判定
                string strSql =
                    "SELECT m2f_bi FROM m2f_rireki WHERE\r\n" +
                    "(kbn = 1 AND RX_MailAddr = @maddr1) OR\r\n" +
                    "(kbn = 2 AND SX_MailAddr = @maddr2)\r\n";
                DataSet ds = new DataSet();
                using (SqlCeDataAdapter da = new SqlCeDataAdapter(strSql, cn))
                {
                    da.SelectCommand.Parameters.AddWithValue("@maddr1", (object)maddr ?? DBNull.Value);
                    da.SelectCommand.Parameters.AddWithValue("@maddr2", (object)maddr ?? DBNull.Value);
                    da.Fill(ds);
                    da.Dispose();
                }
                // The row count is the number of rows matching either condition in the WHERE
                // clause.
                iRet = ds.Tables[0].Rows.Count;
            }
            catch (Exception ex)
            {
                Invoke(new Action(() => {
                    Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));
                iRet = -1;
            }
            finally
            {
                // Runs after a success or a caught error. An Open failure before the try is thrown
                // to the caller instead.
                cn.Close();
            }
            return iRet;
        }
    }
}
