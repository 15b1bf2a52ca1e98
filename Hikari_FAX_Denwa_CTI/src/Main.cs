/*
 * Part of the main form that reacts to events from the Windows FAX service (FAXCOMEXLib). When a
 * sent or received fax is archived, the code stores a history row, copies the fax image as a TIFF
 * into a folder under Documents, posts the fax data through FAX_data_send_by_json, and then sends
 * mail and LINE notifications if the settings ask for them. When an archived fax is removed, the
 * history row with that message id is deleted. Every log write and message box goes through
 * Invoke, so it runs on the form's UI thread. send_fax_mail builds the subject and body from a
 * built-in layout or from the templates in pKenmei and pHonbun, then sends up to three SMTP
 * messages.
 */
using System;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Speech.Synthesis;
using System.Diagnostics;
using System.Net.Mail;
using System.Timers;
using MailKit;
using MailKit.Net.Pop3;
using MailKit.Net.Imap;
using MailKit.Search;
using MimeKit;
using System.Media;
using System.Data.SqlServerCe;
using System.Web;
using System.Security.Cryptography;

namespace Hikari_FAX_Denwa_CTI
{
    public partial class Main : Form
    {
        #region 変数宣言

        /// <summary>
        /// Subject template for the user-edited notification. send_fax_mail reads it only after
        /// get_fax_info returns true, then replaces its {{…}} placeholders with values from the
        /// fax.
        /// </summary>
        private string pKenmei = "";
        /// <summary>
        /// Body template, filled in the same way as pKenmei. Its line breaks get &lt;BR&gt; when
        /// pSendMode is "1".
        /// </summary>
        private string pHonbun = "";
        /// <summary>
        /// Body format flag read by send_fax_mail: "1" sends HTML, and any other value sends plain
        /// text. The built-in layout sets it to "2", and the field keeps that value for later
        /// calls.
        /// </summary>
        private string pSendMode = "";

        private System.Timers.Timer timer_fax;//FAXを受け取るタイマーを作成
        private System.Timers.Timer timer_m2f;//m2fを受け取るタイマーを作成
        private System.Timers.Timer timer_mail2;//メールDBにデータを格納するタイマーを作成
        private System.Timers.Timer timer_mail3;//メール転送を行うタイマーを作成
        private System.Timers.Timer timer_mail;//メールを受け取るタイマーを作成

        private Process p;

        private Kokyaku f;
        private Settei fs;
        private License fl;
        private TyakushinRireki ft;
        private MailRireki fm;
        private FaxRireki fx;
        private m2f_Rireki fm2f;
        private Wizrad_CSV fie;
        private Wizrad_DB fdb;
        private m2f_FAX_Send fm2ff;
        public PopSocket fps;
        public WCF_Connect fwcf;
        private InputSvrConnect fisc;

        /// <summary>
        /// Win32 message id of WM_COPYDATA (0x4A).
        /// </summary>
        const int WM_COPYDATA = 74;

        private const string AesIV = "YOUR_AES_IV_HERE";
        private const string AesKey = "YOUR_AES_KEY_16B";

        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 設定ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem 終了ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 最前面に表示ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem 顧客情報登録ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ライセンス登録ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 着信履歴ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.ToolStripMenuItem メール履歴表示ToolStripMenuItem;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox3;
        public System.Windows.Forms.TextBox textBoxPortNo;
        public System.Windows.Forms.Button butStop;
        public System.Windows.Forms.Button butStart;
        public System.Windows.Forms.PictureBox picIndicator;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Panel panel1;
        public System.Windows.Forms.Button butClsRead;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Button butClsWrite;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Label labelLog;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Label labelRead;
        public System.Windows.Forms.TextBox textBoxRead;
        private System.Windows.Forms.Panel panel4;
        public System.Windows.Forms.Button butSend;
        public System.Windows.Forms.TextBox textBoxLog;
        private System.Windows.Forms.Panel panel3;
        public System.Windows.Forms.Button butClsLog;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.ListBox listBoxClient;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.TextBox textBoxWrite;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem ライセンス購入toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem7;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem8;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem9;
        private System.Timers.Timer timer_wcf;

        #endregion

        #region データ受信

        /// <summary>
        /// Only reports the shutdown: first in the log, then in a modal stop box. Invoke is
        /// synchronous, so this handler does not return until the box is closed.
        /// </summary>
        private void Fxs_OnServerShutDown(FAXCOMEXLib.FaxServer pFaxServer)
        {
            Invoke(new Action(() =>
            {
                WriteLog("エラー：FAXサーバーがシャットダウンしました。");
            }));
            Invoke(new Action(() =>
            {
                Logs_MessageBox.Show("FAXサーバーがシャットダウンしました。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }));
        }

        /// <summary>
        /// Runs when a sent fax leaves the outgoing archive. The history row keyed by that message
        /// id is deleted, and only a failed delete is reported.
        /// </summary>
        private void Fxs_OnOutgoingMessageRemoved(FAXCOMEXLib.FaxServer pFaxServer, string bstrMessageId)
        {
            if (!delete_fax_rireki_db(bstrMessageId))
            {
                Invoke(new Action(() =>
                {
                    WriteLog("エラー：ＦＡＸ送信履歴データの削除処理に失敗しました。");
                }));
                Invoke(new Action(() =>
                {
                    Logs_MessageBox.Show("ＦＡＸ送信履歴データの削除処理に失敗しました。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }));
            }
        }

        /// <summary>
        /// Runs when a sent fax is added to the outgoing archive. The steps run in a fixed order:
        /// history row, TIFF copy, JSON post, mail, then LINE. Any failure throws, skips every
        /// later step and ends in the single catch below.
        /// </summary>
        private void Fxs_OnOutgoingMessageAdded(FAXCOMEXLib.FaxServer pFaxServer, string bstrMessageId)
        {
            try
            {
                // The Personal special folder is the user's Documents folder. Sent images go into
                // its SentItems subfolder, named <fax_id>.tiff.
                string appPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                string tiffPath = appPath + @"\Hikari FAX Denwa CTI\fax\SentItems\";

                FAXCOMEXLib.IFaxOutgoingMessage objFaxOutgoingMessage = pFaxServer.Folders.OutgoingArchive.GetMessage(bstrMessageId);

                // The transmission end time serves as both the fax date (in_time) and tran_end,
                // and both use the same format.
                string in_time = objFaxOutgoingMessage.TransmissionEnd.ToString("yyyy/MM/dd HH:mm:ss");
                // Direction code "2" marks a sent fax and "1" a received one. send_fax_mail uses
                // this code to pick which numbers and which wording to use.
                string kbn = "2";
                string kenmei = objFaxOutgoingMessage.Subject;
                string fax_id = objFaxOutgoingMessage.Id;
                string sx_fax_no = objFaxOutgoingMessage.Sender.FaxNumber;
                string rx_fax_no = objFaxOutgoingMessage.Recipient.FaxNumber;
                int pages = (int)objFaxOutgoingMessage.Pages;
                int size = objFaxOutgoingMessage.Size;
                string device_name = objFaxOutgoingMessage.DeviceName;
                string tran_start = objFaxOutgoingMessage.TransmissionStart.ToString("yyyy/MM/dd HH:mm:ss");
                string tran_end = objFaxOutgoingMessage.TransmissionEnd.ToString("yyyy/MM/dd HH:mm:ss");

                // A return of -1 means the store failed. The value 1 is also tested below: with
                // Oshirase "2", a notification goes out only when the store returned exactly 1.
                int ret = Hozon_to_DB_fax_rireki(in_time, kbn, kenmei, fax_id, sx_fax_no, rx_fax_no, pages, size, device_name, tran_start, tran_end);	    // FAX送受信履歴にデータを格納する
                if (ret == -1)
                {
                    // MyExitException is used only to jump to the catch block, which reports the
                    // failure.
                    throw new MyExitException();
                }
                else
                {
                    // The image is copied only after the history row is stored, so a failed store
                    // copies no TIFF for this fax.
                    objFaxOutgoingMessage.CopyTiff(tiffPath + fax_id + ".tiff");
                    // FAX_data_send_by_json gets only the time, direction and id, and its result
                    // is not used. The notification steps follow unless it throws.
                    FAX_data_send_by_json(in_time, kbn, fax_id);
                    // Mail is sent when Oshirase is "1", or when it is "2" and the store returned
                    // 1. Any other value skips mail.
                    if (Hikari_FAX_Denwa_CTI.Properties.Settings.Default.Oshirase == "1" || (Hikari_FAX_Denwa_CTI.Properties.Settings.Default.Oshirase == "2" && ret == 1))     // FAX送受信通知を行う
                    {
                        // Oshirase_FAX "1" covers both directions and "3" covers sent faxes only.
                        // The received handler accepts "1" and "2", so "2" means received faxes
                        // only.
                        if (Hikari_FAX_Denwa_CTI.Properties.Settings.Default.Oshirase_FAX == "1" || Hikari_FAX_Denwa_CTI.Properties.Settings.Default.Oshirase_FAX == "3")
                        {
                            // The outgoing message is passed so its TIFF can be attached. The
                            // incoming argument is null, matching kbn "2".
                            if (!send_fax_mail(in_time, kbn, kenmei, fax_id, sx_fax_no, rx_fax_no, pages, size, device_name, tran_start, tran_end, null, objFaxOutgoingMessage))
                            {
                                throw new MyExitException();
                            }
                        }
                    }
                    // LINE uses the same two-level rule with its own Line_Oshirase settings. It is
                    // reached only if the mail step did not throw.
                    if (Hikari_FAX_Denwa_CTI.Properties.Settings.Default.Line_Oshirase == "1" || (Hikari_FAX_Denwa_CTI.Properties.Settings.Default.Line_Oshirase == "2" && ret == 1))     // FAX送受信通知を行う
                    {
                        // Same direction codes as Oshirase_FAX: "1" for both directions, "3" for
                        // sent faxes only.
                        if (Hikari_FAX_Denwa_CTI.Properties.Settings.Default.Line_Oshirase_FAX == "1" || Hikari_FAX_Denwa_CTI.Properties.Settings.Default.Line_Oshirase_FAX == "3")
                        {
                            if (!send_fax_line(in_time, kbn, kenmei, fax_id, sx_fax_no, rx_fax_no, pages, size, device_name, tran_start, tran_end, null, objFaxOutgoingMessage))
                            {
                                throw new MyExitException();
                            }
                        }
                    }
                }
            }
            catch
            {
                // Every failure in the steps above ends here, including exceptions thrown by the
                // FAX objects. The log line is written before the stop box is shown.
                Invoke(new Action(() =>
                {
                    WriteLog("エラー：ＦＡＸ送信履歴データの追加処理に失敗しました。");
                }));
                Invoke(new Action(() =>
                {
                    Logs_MessageBox.Show("ＦＡＸ送信履歴データの追加処理に失敗しました。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }));
            }
        }

        /// <summary>
        /// Incoming counterpart of the outgoing removal handler. Both delete through
        /// delete_fax_rireki_db by message id.
        /// </summary>
        private void Fxs_OnIncomingMessageRemoved(FAXCOMEXLib.FaxServer pFaxServer, string bstrMessageId)
        {
            if (!delete_fax_rireki_db(bstrMessageId))
            {
                Invoke(new Action(() =>
                {
                    WriteLog("エラー：ＦＡＸ受信履歴データの削除処理に失敗しました。");
                }));
                Invoke(new Action(() =>
                {
                    Logs_MessageBox.Show("ＦＡＸ受信履歴データの削除処理に失敗しました。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }));
            }
        }

        /// <summary>
        /// Runs when a received fax is archived. The order matches the outgoing handler, with three
        /// differences: the direction is "1", the image goes to the Inbox folder, and the message
        /// supplies no subject or own number.
        /// </summary>
        private void Fxs_OnIncomingMessageAdded(FAXCOMEXLib.FaxServer pFaxServer, string bstrMessageId)
        {
            try
            {
                string appPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                string tiffPath = appPath + @"\Hikari FAX Denwa CTI\fax\Inbox\";

                FAXCOMEXLib.IFaxIncomingMessage objFaxIncomingMessage = pFaxServer.Folders.IncomingArchive.GetMessage(bstrMessageId);

                string in_time = objFaxIncomingMessage.TransmissionEnd.ToString("yyyy/MM/dd HH:mm:ss");
                string kbn = "1";
                // A received fax has no subject or own fax number here, so both start empty.
                // send_fax_mail may fill in the own number from the call history.
                string kenmei = "";
                string fax_id = objFaxIncomingMessage.Id;
                // CallerId may be empty. In that case send_fax_mail looks up the sender number by
                // the fax time.
                string sx_fax_no = objFaxIncomingMessage.CallerId;
                string rx_fax_no = "";
                int pages = objFaxIncomingMessage.Pages;
                int size = objFaxIncomingMessage.Size;
                string device_name = objFaxIncomingMessage.DeviceName;
                string tran_start = objFaxIncomingMessage.TransmissionStart.ToString("yyyy/MM/dd HH:mm:ss");
                string tran_end = objFaxIncomingMessage.TransmissionEnd.ToString("yyyy/MM/dd HH:mm:ss");

                int ret = Hozon_to_DB_fax_rireki(in_time, kbn, kenmei, fax_id, sx_fax_no, rx_fax_no, pages, size, device_name, tran_start, tran_end);     // FAX送受信履歴にデータを格納する
                if (ret == -1)
                {
                    throw new MyExitException();
                }
                else
                {
                    objFaxIncomingMessage.CopyTiff(tiffPath + fax_id + ".tiff");
                    FAX_data_send_by_json(in_time, kbn, fax_id);
                    if (Hikari_FAX_Denwa_CTI.Properties.Settings.Default.Oshirase == "1" || (Hikari_FAX_Denwa_CTI.Properties.Settings.Default.Oshirase == "2" && ret == 1))     // FAX送受信時メール通知を行う
                    {
                        // Oshirase_FAX "1" or "2" enables mail for received faxes.
                        if (Hikari_FAX_Denwa_CTI.Properties.Settings.Default.Oshirase_FAX == "1" || Hikari_FAX_Denwa_CTI.Properties.Settings.Default.Oshirase_FAX == "2")
                        {
                            // The incoming message is passed and the outgoing one is null,
                            // matching kbn "1" in send_fax_mail's attachment step.
                            if (!send_fax_mail(in_time, kbn, kenmei, fax_id, sx_fax_no, rx_fax_no, pages, size, device_name, tran_start, tran_end, objFaxIncomingMessage, null))
                            {
                                throw new MyExitException();
                            }
                        }
                    }
                    if (Hikari_FAX_Denwa_CTI.Properties.Settings.Default.Line_Oshirase == "1" || (Hikari_FAX_Denwa_CTI.Properties.Settings.Default.Line_Oshirase == "2" && ret == 1))     // FAX送受信時LINE通知を行う
                    {
                        if (Hikari_FAX_Denwa_CTI.Properties.Settings.Default.Line_Oshirase_FAX == "1" || Hikari_FAX_Denwa_CTI.Properties.Settings.Default.Line_Oshirase_FAX == "2")
                        {
                            if (!send_fax_line(in_time, kbn, kenmei, fax_id, sx_fax_no, rx_fax_no, pages, size, device_name, tran_start, tran_end, objFaxIncomingMessage, null))
                            {
                                throw new MyExitException();
                            }
                        }
                    }
                }
            }
            catch
            {
                Invoke(new Action(() =>
                {
                    WriteLog("エラー：ＦＡＸ受信履歴データの追加処理に失敗しました。");
                }));
                Invoke(new Action(() =>
                {
                    Logs_MessageBox.Show("ＦＡＸ受信履歴データの追加処理に失敗しました。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }));
            }
        }

        /// <summary>
        /// Sends the notification mail to up to three configured addresses. Returns true on
        /// success, or false after showing its own error box; callers treat false as a failure.
        /// Exactly one of ifim and ifom is non-null, chosen by kbn, and it is read only when a TIFF
        /// attachment is enabled. If fax_bi does not parse as a date, no mail is built or sent, yet
        /// the method still returns true.
        /// </summary>
        bool send_fax_mail(string fax_bi, string kbn, string kenmei, string fax_id, string sx_fax_no, string rx_fax_no, int pages, int size, string device_name,
                            string tran_start, string tran_end, FAXCOMEXLib.IFaxIncomingMessage ifim, FAXCOMEXLib.IFaxOutgoingMessage ifom)
        {
            Cursor.Current = Cursors.WaitCursor;   //カーソル砂時計

            try
            {
                string kokyaku_id = "";
                string kokyaku_kaisha_mei = "";
                string kokyaku_tantousyamei = "";

                // For a received fax the customer is looked up by the sender's number; for a sent
                // fax, by the recipient's number.
                if (kbn == "1")     // 受信
                {
                    if (string.IsNullOrEmpty(sx_fax_no))     // 自動受信モード時、送信FAX番号取得
                    {
                        string dt = "";
                        string rx_no = "";
                        // The sender number, the call time dt and the own number rx_no come from
                        // get_fax_no_from_tyakusin_rireki, keyed by the fax time. These parameters
                        // are local copies, so the caller's variables do not change.
                        sx_fax_no = get_fax_no_from_tyakusin_rireki(fax_bi, ref dt, ref rx_no);
                        // The own number is filled in only when none was passed. The received
                        // handler always passes an empty one.
                        if (string.IsNullOrEmpty(rx_fax_no))
                        {
                            rx_fax_no = rx_no;
                        }
                        // 1899/12/30 00:00:00 is what a zero COM date formats to. It is treated as
                        // a missing start time and replaced by the call-history time.
                        if (string.IsNullOrEmpty(tran_start) || tran_start == "1899/12/30 00:00:00")
                        {
                            tran_start = dt;
                        }
                    }
                    // The company name and the person in charge come back through the ref
                    // arguments.
                    kokyaku_id = get_id_from_fax_no(sx_fax_no, ref kokyaku_kaisha_mei, ref kokyaku_tantousyamei);
                }
                else
                {
                    kokyaku_id = get_id_from_fax_no(rx_fax_no, ref kokyaku_kaisha_mei, ref kokyaku_tantousyamei);
                }

                DateTime tmp_datetime;
                if (DateTime.TryParse(fax_bi, out tmp_datetime))
                {
                    // If either the id or the company name is empty, all three customer fields
                    // become 未登録. A partial match therefore still prints as unregistered.
                    if (string.IsNullOrEmpty(kokyaku_id) || string.IsNullOrEmpty(kokyaku_kaisha_mei))
                    {
                        kokyaku_id = "未登録";
                        kokyaku_kaisha_mei = "未登録";
                        kokyaku_tantousyamei = "未登録";
                    }

                    // Each enabled site adds two lines: "▽" plus its name, then its URL template
                    // with %caller_id% replaced by the other party's number. For example, a
                    // template ending in ?tel=%caller_id% on a fax received from 0312345678 gives
                    // ?tel=0312345678.
                    string kensakusaito = "";
                    if (Hikari_FAX_Denwa_CTI.Properties.Settings.Default.chk_web_1 == "1")
                    {
                        kensakusaito += "▽" + Hikari_FAX_Denwa_CTI.Properties.Settings.Default.site_1 + "\r\n";
                        kensakusaito += Hikari_FAX_Denwa_CTI.Properties.Settings.Default.url_str_1.Replace("%caller_id%", kbn == "1" ? sx_fax_no : rx_fax_no) + "\r\n";
                    }
                    if (Hikari_FAX_Denwa_CTI.Properties.Settings.Default.chk_web_2 == "1")
                    {
                        kensakusaito += "▽" + Hikari_FAX_Denwa_CTI.Properties.Settings.Default.site_2 + "\r\n";
                        kensakusaito += Hikari_FAX_Denwa_CTI.Properties.Settings.Default.url_str_2.Replace("%caller_id%", kbn == "1" ? sx_fax_no : rx_fax_no) + "\r\n";
                    }
                    if (Hikari_FAX_Denwa_CTI.Properties.Settings.Default.chk_web_3 == "1")
                    {
                        kensakusaito += "▽" + Hikari_FAX_Denwa_CTI.Properties.Settings.Default.site_3 + "\r\n";
                        kensakusaito += Hikari_FAX_Denwa_CTI.Properties.Settings.Default.url_str_3.Replace("%caller_id%", kbn == "1" ? sx_fax_no : rx_fax_no) + "\r\n";
                    }
                    if (Hikari_FAX_Denwa_CTI.Properties.Settings.Default.chk_web_4 == "1")
                    {
                        kensakusaito += "▽" + Hikari_FAX_Denwa_CTI.Properties.Settings.Default.site_4 + "\r\n";
                        kensakusaito += Hikari_FAX_Denwa_CTI.Properties.Settings.Default.url_str_4.Replace("%caller_id%", kbn == "1" ? sx_fax_no : rx_fax_no) + "\r\n";
                    }
                    if (Hikari_FAX_Denwa_CTI.Properties.Settings.Default.chk_web_5 == "1")
                    {
                        kensakusaito += "▽" + Hikari_FAX_Denwa_CTI.Properties.Settings.Default.site_5 + "\r\n";
                        kensakusaito += Hikari_FAX_Denwa_CTI.Properties.Settings.Default.url_str_5.Replace("%caller_id%", kbn == "1" ? sx_fax_no : rx_fax_no) + "\r\n";
                    }

                    string midasi = "";
                    string honbun = "";
                    if (Hikari_FAX_Denwa_CTI.Properties.Settings.Default.chk_mail_tsuuchi_houhou == "1")     // メール通知方法に組み込み件名・本文を使用
                    {
                        midasi = Hikari_FAX_Denwa_CTI.Properties.Settings.Default.Mail_Title_FAX;
                        pSendMode = "2";    // 組み込み本文はテキスト（テンプレートのHTMLモードを引き継がない）
                        // The built-in body always shows the other party as FAX番号 and the own line
                        // as 自局FAX番号, swapping sx_fax_no and rx_fax_no by direction.
                        honbun = "★ひかりFAX電話CTI　ＦＡＸ送受信通知★\r\n";
                        honbun += "\r\n";
                        honbun += "FAX日時    ：" + tmp_datetime.ToString("yyyy年MM月dd日 HH時mm分ss秒") + "\r\n";
                        honbun += "\r\n";
                        honbun += "FAX番号    ：" + (kbn == "1" ? sx_fax_no : rx_fax_no) + "\r\n";
                        honbun += "送受信区分 ：" + (kbn == "1" ? "受信" : "送信") + "\r\n";
                        honbun += "件名       ：" + kenmei + "\r\n";
                        honbun += "ページ数   ：" + pages.ToString() + "\r\n";
                        honbun += "顧客ID     ：" + kokyaku_id + "\r\n";
                        honbun += "会社名     ：" + kokyaku_kaisha_mei + "\r\n";
                        honbun += "担当者名   ：" + kokyaku_tantousyamei + "\r\n";
                        honbun += "\r\n";
                        honbun += "自局FAX番号：" + (kbn == "1" ? rx_fax_no : sx_fax_no) + "\r\n";

                        if (kbn == "1")     // 受信の場合は検索
                        {
                            // An empty block means no site is enabled, and then the heading is
                            // left out too.
                            if (!string.IsNullOrEmpty(kensakusaito))
                            {
                                honbun += "\r\n";
                                honbun += "電話番号検索サイト：\r\n";
                                honbun += kensakusaito;
                            }
                        }
                    }
                    else     // メール通知方法に組み込み件名・本文を使用が非チェック時は、件名・本文を編集 
                    {
                        // get_fax_info must succeed before pKenmei and pHonbun are read. On
                        // failure the cursor is reset and false is returned without an error box
                        // here; the callers then throw and report the failure.
                        if (!get_fax_info())    // 件名・本文取得
                        {
                            Cursor.Current = Cursors.Default;   // カーソルを矢印に戻す
                            return false;
                        }

                        // String.Replace replaces every occurrence, and any placeholder not listed
                        // stays in the text. The subject gets the same fifteen substitutions as
                        // the body, including the multi-line search-site block.
                        midasi = pKenmei;
                        midasi = midasi.Replace("{{FAX日時}}", tmp_datetime.ToString("yyyy年MM月dd日 HH時mm分ss秒"));
                        midasi = midasi.Replace("{{FAX番号}}", kbn == "1" ? sx_fax_no : rx_fax_no);
                        midasi = midasi.Replace("{{顧客ID}}", kokyaku_id);
                        midasi = midasi.Replace("{{会社名}}", kokyaku_kaisha_mei);
                        midasi = midasi.Replace("{{担当者名}}", kokyaku_tantousyamei);
                        midasi = midasi.Replace("{{自局FAX番号}}", kbn == "1" ? rx_fax_no : sx_fax_no);
                        midasi = midasi.Replace("{{送受信区分}}", kbn == "1" ? "受信" : "送信");
                        midasi = midasi.Replace("{{件名}}", kenmei);
                        midasi = midasi.Replace("{{ページ数}}", pages.ToString());
                        midasi = midasi.Replace("{{FAXID}}", fax_id);
                        midasi = midasi.Replace("{{サイズ}}", size.ToString());
                        midasi = midasi.Replace("{{通信デバイス名}}", device_name);
                        midasi = midasi.Replace("{{通信開始日時}}", tran_start);
                        midasi = midasi.Replace("{{通信終了日時}}", tran_end);
                        midasi = midasi.Replace("{{電話番号検索サイトのリンク}}", kensakusaito);

                        // For an auto-received fax, tran_start here may already be the
                        // call-history time set above.
                        honbun = pHonbun;
                        honbun = honbun.Replace("{{FAX日時}}", tmp_datetime.ToString("yyyy年MM月dd日 HH時mm分ss秒"));
                        honbun = honbun.Replace("{{FAX番号}}", kbn == "1" ? sx_fax_no : rx_fax_no);
                        honbun = honbun.Replace("{{顧客ID}}", kokyaku_id);
                        honbun = honbun.Replace("{{会社名}}", kokyaku_kaisha_mei);
                        honbun = honbun.Replace("{{担当者名}}", kokyaku_tantousyamei);
                        honbun = honbun.Replace("{{自局FAX番号}}", kbn == "1" ? rx_fax_no : sx_fax_no);
                        honbun = honbun.Replace("{{送受信区分}}", kbn == "1" ? "受信" : "送信");
                        honbun = honbun.Replace("{{件名}}", kenmei);
                        honbun = honbun.Replace("{{ページ数}}", pages.ToString());
                        honbun = honbun.Replace("{{FAXID}}", fax_id);
                        honbun = honbun.Replace("{{サイズ}}", size.ToString());
                        honbun = honbun.Replace("{{通信デバイス名}}", device_name);
                        honbun = honbun.Replace("{{通信開始日時}}", tran_start);
                        honbun = honbun.Replace("{{通信終了日時}}", tran_end);
                        honbun = honbun.Replace("{{電話番号検索サイトのリンク}}", kensakusaito);
                    }

                    // The callback is set on the static ServicePointManager, so it stays in effect
                    // for every later TLS connection made by this process.
                    ServicePointManager.ServerCertificateValidationCallback = new System.Net.Security.RemoteCertificateValidationCallback(OnRemoteCertificateValidationCallback);

                    System.Net.Mail.SmtpClient objSmtp = new System.Net.Mail.SmtpClient();

                    objSmtp.Host = Hikari_FAX_Denwa_CTI.Properties.Settings.Default.SendSvr_Addr;
                    // int.Parse throws on a non-numeric port setting. The outer catch turns that
                    // into the mail error box and a false return.
                    objSmtp.Port = int.Parse(Hikari_FAX_Denwa_CTI.Properties.Settings.Default.SendSvr_Port);


                    if (Hikari_FAX_Denwa_CTI.Properties.Settings.Default.SMTP_Auth == "1")   // SMTP-AUTHチェックが入ってる場合アカウント,パスワード設定
                    {
                        objSmtp.Credentials = new System.Net.NetworkCredential(Hikari_FAX_Denwa_CTI.Properties.Settings.Default.AccountNM,
                                                                                Hikari_FAX_Denwa_CTI.Properties.Settings.Default.MPasswd);
                    }

                    if (Hikari_FAX_Denwa_CTI.Properties.Settings.Default.SendSvr_SSL == "1")    // SSLチェックが入ってる場合はtrue
                    {
                        objSmtp.EnableSsl = true;
                    }
                    else
                    {
                        objSmtp.EnableSsl = false;
                    }

                    // One message per notification slot. All three are created up front so the
                    // finally block can dispose each one, whether or not it was sent.
                    MailMessage objMailMessage1 = new MailMessage();
                    MailMessage objMailMessage2 = new MailMessage();
                    MailMessage objMailMessage3 = new MailMessage();
                    try
                    {

                    // Only the body is converted: for example "A\r\nB" becomes "A<BR>\r\nB". The
                    // subject is left as it is, and the search-site URLs in the body get <BR> like
                    // any other line.
                    if (pSendMode == "1")    // HTMLモードチェックが入ってる場合改行箇所に<BR>を入れる
                    {
                        objMailMessage1.IsBodyHtml = true;
                        objMailMessage2.IsBodyHtml = true;
                        objMailMessage3.IsBodyHtml = true;
                        honbun = honbun.Replace("\r\n", "<BR>\r\n");
                    }
                    else
                    {
                        objMailMessage1.IsBodyHtml = false;
                        objMailMessage2.IsBodyHtml = false;
                        objMailMessage3.IsBodyHtml = false;
                    }

                    if (Hikari_FAX_Denwa_CTI.Properties.Settings.Default.chk_fax_tenpu == "1")   // ＦＡＸを添付する場合
                    {
                        // A single temporary file under the roaming AppData folder is reused for
                        // every notification. Deleting it first means a copy left by an earlier
                        // fax cannot be attached if this copy produces no file.
                        string appPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                        string tmpFile = appPath + @"\AGRIMO.JP\ひかりFAX電話CTI\tenpu_fax.tiff";

                        // File.Delete does not throw when the file is absent, but it does throw if
                        // the file is still open. That is why the messages holding it are disposed
                        // in the finally block.
                        File.Delete(tmpFile);
                        // kbn decides whether ifim or ifom is read, so the non-null argument must
                        // match the direction.
                        if (kbn == "1")
                        {
                            ifim.CopyTiff(tmpFile);
                        }
                        else
                        {
                            ifom.CopyTiff(tmpFile);
                        }
                        if (File.Exists(tmpFile))
                        {
                            // The same file is attached to all three messages, even those that
                            // will not be sent.
                            objMailMessage1.Attachments.Add(new System.Net.Mail.Attachment(tmpFile));
                            objMailMessage2.Attachments.Add(new System.Net.Mail.Attachment(tmpFile));
                            objMailMessage3.Attachments.Add(new System.Net.Mail.Attachment(tmpFile));
                        }
                    }

                    // Slot 1 sends only when Tsuuchi1 is "1" and its type is FAXのみ or 両方; any
                    // other type skips the slot. Slots 2 and 3 follow the same rule with their own
                    // settings.
                    if (Hikari_FAX_Denwa_CTI.Properties.Settings.Default.Tsuuchi1 == "1" && (Hikari_FAX_Denwa_CTI.Properties.Settings.Default.Syurui1 == "FAXのみ" || Hikari_FAX_Denwa_CTI.Properties.Settings.Default.Syurui1 == "両方"))
                    {
                        // MojiCode1 must be an encoding name that Encoding.GetEncoding knows.
                        // Otherwise it throws, and the whole method fails with the error box.
                        objMailMessage1.BodyEncoding = Encoding.GetEncoding(Hikari_FAX_Denwa_CTI.Properties.Settings.Default.MojiCode1);
                        objMailMessage1.SubjectEncoding = Encoding.GetEncoding(Hikari_FAX_Denwa_CTI.Properties.Settings.Default.MojiCode1);
                        objMailMessage1.HeadersEncoding = Encoding.GetEncoding(Hikari_FAX_Denwa_CTI.Properties.Settings.Default.MojiCode1);
                        objMailMessage1.Priority = System.Net.Mail.MailPriority.Normal; //優先順位
                        objMailMessage1.Subject = midasi;
                        objMailMessage1.Body = honbun;
                        objMailMessage1.From = new System.Net.Mail.MailAddress(
                                                Hikari_FAX_Denwa_CTI.Properties.Settings.Default.Mail,
                                                Hikari_FAX_Denwa_CTI.Properties.Settings.Default.USER_NM); //FROM（差出人     
                        objMailMessage1.To.Add(new System.Net.Mail.MailAddress(
                                                Hikari_FAX_Denwa_CTI.Properties.Settings.Default.Tsuuchi_Maddr_1)); //TO（宛先）                        
                        // A failed send throws here, so later slots are not tried.
                        objSmtp.Send(objMailMessage1);

                    }
                    if (Hikari_FAX_Denwa_CTI.Properties.Settings.Default.Tsuuchi2 == "1" && (Hikari_FAX_Denwa_CTI.Properties.Settings.Default.Syurui2 == "FAXのみ" || Hikari_FAX_Denwa_CTI.Properties.Settings.Default.Syurui2 == "両方"))
                    {
                        objMailMessage2.BodyEncoding = Encoding.GetEncoding(Hikari_FAX_Denwa_CTI.Properties.Settings.Default.MojiCode2);
                        objMailMessage2.SubjectEncoding = Encoding.GetEncoding(Hikari_FAX_Denwa_CTI.Properties.Settings.Default.MojiCode2);
                        objMailMessage2.HeadersEncoding = Encoding.GetEncoding(Hikari_FAX_Denwa_CTI.Properties.Settings.Default.MojiCode2);
                        objMailMessage2.Priority = System.Net.Mail.MailPriority.Normal; //優先順位                 
                        objMailMessage2.Subject = midasi;
                        objMailMessage2.Body = honbun;
                        objMailMessage2.From = new System.Net.Mail.MailAddress(
                                                Hikari_FAX_Denwa_CTI.Properties.Settings.Default.Mail,
                                                Hikari_FAX_Denwa_CTI.Properties.Settings.Default.USER_NM); //FROM（差出人                
                        objMailMessage2.To.Add(new System.Net.Mail.MailAddress(
                                                Hikari_FAX_Denwa_CTI.Properties.Settings.Default.Tsuuchi_Maddr_2)); //TO（宛先）                        
                        // Same encoding rule and failure path as slot 1, using MojiCode2 and
                        // Tsuuchi_Maddr_2.
                        objSmtp.Send(objMailMessage2);

                    }
                    if (Hikari_FAX_Denwa_CTI.Properties.Settings.Default.Tsuuchi3 == "1" && (Hikari_FAX_Denwa_CTI.Properties.Settings.Default.Syurui3 == "FAXのみ" || Hikari_FAX_Denwa_CTI.Properties.Settings.Default.Syurui3 == "両方"))
                    {
                        objMailMessage3.BodyEncoding = Encoding.GetEncoding(Hikari_FAX_Denwa_CTI.Properties.Settings.Default.MojiCode3);
                        objMailMessage3.SubjectEncoding = Encoding.GetEncoding(Hikari_FAX_Denwa_CTI.Properties.Settings.Default.MojiCode3);
                        objMailMessage3.HeadersEncoding = Encoding.GetEncoding(Hikari_FAX_Denwa_CTI.Properties.Settings.Default.MojiCode3);
                        objMailMessage3.Priority = System.Net.Mail.MailPriority.Normal; //優先順位                  
                        objMailMessage3.Subject = midasi;
                        objMailMessage3.Body = honbun;
                        objMailMessage3.From = new System.Net.Mail.MailAddress(
                                                Hikari_FAX_Denwa_CTI.Properties.Settings.Default.Mail,
                                                Hikari_FAX_Denwa_CTI.Properties.Settings.Default.USER_NM); //FROM（差出人        
                        objMailMessage3.To.Add(new System.Net.Mail.MailAddress(
                                                Hikari_FAX_Denwa_CTI.Properties.Settings.Default.Tsuuchi_Maddr_3)); //TO（宛先）                                
                        // Last slot. After this send, the finally block releases the messages and
                        // the SMTP client.
                        objSmtp.Send(objMailMessage3);

                    }
                    }
                    finally
                    {
                        // Disposing the messages closes the attachment streams, so the next call
                        // can delete the temporary TIFF.
                        objMailMessage1.Dispose();           //添付ファイル開放用
                        objMailMessage2.Dispose();
                        objMailMessage3.Dispose();
                        objSmtp.Dispose();                   //添付ファイル開放用
                    }
                }

                // Also reached when fax_bi did not parse, in which case nothing was sent.
                Cursor.Current = Cursors.Default;   //カーソルを矢印に戻す
                return true;
            }
            catch
            {
                // Any exception from the lookup, template filling, attachment or SMTP steps ends
                // here. The box is shown on the UI thread and false is returned; the caller then
                // throws and shows its own failure message as well.
                Invoke(new Action(() =>
                {
                    Logs_MessageBox.Show("メール送信処理に失敗しました。\r\nメールアカウント設定または着信時・FAX送受信時メール通知を確認してください。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }));
                Cursor.Current = Cursors.Default;   //カーソルを矢印に戻す
                return false;
            }
        }
        #endregion
    }
}
