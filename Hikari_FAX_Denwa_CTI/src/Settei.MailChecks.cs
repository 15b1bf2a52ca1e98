/*
 * Checks receive-mail account settings entered on the Settei form by connecting to the configured
 * POP3 or IMAP server, logging in and probing the mailbox, and returns true only when every step
 * succeeds. Four checkers cover the three numbered mail accounts and the mail-to-FAX receiving
 * account. Each one reads its own set of controls but follows the same path: choose the TLS mode
 * from a checkbox, open a MailKit client, authenticate without XOAUTH2, probe the mailbox, then
 * disconnect. On a recognised mail or host failure, a checker shows error dialogs and calls
 * select_gamen to bring the matching settings panel forward. select_gamen is the panel switcher:
 * it shows exactly one of thirteen panels and keeps the lst_selector list on the matching entry.
 */
namespace Hikari_FAX_Denwa_CTI
{
    using AutoUpdaterDotNET;
    using MailKit.Net.Imap;
    using MailKit.Net.Pop3;
    using MailKit.Search;
    using MailKit.Security;
    using Microsoft.Win32;
    using MimeKit;
    using System;
    using System.Collections.Generic;
    using System.Data.SqlServerCe;
    using System.Runtime.CompilerServices;
    using System.Security.Principal;
    using System.ServiceModel;
    using System.Speech.Synthesis;
    using System.Web;
    using System.Windows.Forms;


    public partial class Settei : Form
    {
        /// <summary>
        /// Tests account 1 against its live server, synchronously on the calling thread, so the
        /// form waits until the server answers or the call fails. It returns true only if connect,
        /// login, mailbox probe and disconnect all complete. Any exception leaves isOk false,
        /// because the assignment to it comes after the last network call inside the try.
        /// </summary>
        private bool inp_mail_check_1()
        {
            // isOk is the return value. isErr separately marks failures that should send the user
            // back to the mail account panel, so a failure can return false with or without that
            // navigation.
            var isOk = false;
            var isErr = false;
            // The wait cursor is put back only at the end of the method, after the finally block,
            // on both the success path and every caught-exception path.
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                // When the SSL box is unchecked, the value stays SecureSocketOptions.None, a plain
                // connection with no TLS negotiation. When it is checked, SslOnConnect starts TLS
                // as soon as the socket opens, as servers on ports 995 (POP3) or 993 (IMAP)
                // expect.
                MailKit.Security.SecureSocketOptions mkSsl = SecureSocketOptions.None;

                if (Chk_RecvMail_SSL_1.Checked == true)
                {
                    mkSsl = SecureSocketOptions.SslOnConnect;
                }

                // The combo text is compared with the full-width string ＰＯＰ３. Any other text,
                // including an empty selection or half-width "POP3", takes the IMAP branch.
                if (Cmb_AccountKbn_1.Text == "ＰＯＰ３")
                {
                    using (var client = new Pop3Client()) // using内で処理を完結する
                    {
                        lock (client.SyncRoot) // Pop3ClientはThread safeではないのでlock処理を追加
                        {

                            // int.Parse throws FormatException for a blank or non-numeric port
                            // such as "abc". The generic catch reports that exception with its raw
                            // message and does not switch panels.
                            client.Connect(this.Txt_RecvMail_SvrAddr_1.Text, int.Parse(this.Txt_RecvMail_SvrPort_1.Text), mkSsl);
                            // Removing XOAUTH2 stops MailKit from choosing OAuth2 for this login,
                            // so the password from Txt_MPasswd_1 goes through a password-based
                            // mechanism.
                            client.AuthenticationMechanisms.Remove("XOAUTH2");
                            // POP3 always logs in with the main account name; only the IMAP branch
                            // looks at the separate IMAP login field.
                            client.Authenticate(this.Txt_Account_1.Text, this.Txt_MPasswd_1.Text);

                            // When the mailbox holds at least one message, message 0 is
                            // downloaded, which checks retrieval beyond login. An empty mailbox
                            // skips this step and still counts as success.
                            if (client.Count > 0)
                            {
                                MimeMessage message = client.GetMessage(0);
                            }

                            // Disconnect(true) sends the protocol's quit command to the server
                            // before the using block disposes the client.
                            client.Disconnect(true);
                        }
                    } // using 内の処理終了
                }
                else
                {
                    using (var client = new ImapClient()) // using内で処理を完結する
                    {

                        lock (client.SyncRoot)
                        {
                            client.Connect(this.Txt_RecvMail_SvrAddr_1.Text, int.Parse(this.Txt_RecvMail_SvrPort_1.Text), mkSsl);

                            client.AuthenticationMechanisms.Remove("XOAUTH2");
                            // A non-empty IMAP login name overrides the main account name, and an
                            // empty one falls back to Txt_Account_1. Either way, the same password
                            // field is used.
                            if (this.txt_imap_account_1.Text != null && this.txt_imap_account_1.Text.Length > 0)
                            {
                                client.Authenticate(this.txt_imap_account_1.Text, this.Txt_MPasswd_1.Text);
                            }
                            else
                            {
                                client.Authenticate(this.Txt_Account_1.Text, this.Txt_MPasswd_1.Text);
                            }

                            // The IMAP probe lists the top-level subfolders of the first personal
                            // namespace, a command that needs an authenticated session to succeed.
                            var personal = client.GetFolder(client.PersonalNamespaces[0]);
                            var folders = personal.GetSubfolders(false);

                            client.Disconnect(true);
                        }
                    }
                }
                isOk = true;
            }
            catch (MailKit.CommandException ex)
            { isErr = true; }
            catch (MailKit.FolderNotFoundException ex)
            { isErr = true; }
            catch (MailKit.FolderNotOpenException ex)
            { isErr = true; }
            catch (MailKit.MessageNotFoundException ex)
            { isErr = true; }
            catch (MailKit.ProtocolException ex)
            { isErr = true; }
            catch (MailKit.ServiceNotAuthenticatedException ex)
            { isErr = true; }
            catch (MailKit.ServiceNotConnectedException ex)
            { isErr = true; }
            catch (MailKit.Security.AuthenticationException ex)
            { isErr = true; }
            catch (System.Exception ex)
            {
                // Host-name lookup failures are not MailKit exceptions, so they land here. They
                // are recognised by searching the exception message for the unknown-host text, and
                // a message worded any other way takes the else branch.
                if (ex.Message.IndexOf("そのようなホストは不明です") >= 0)
                {
                    // On this path the user sees two dialogs: this server-not-found message, then
                    // the general settings-error message from the finally block.
                    Logs_MessageBox.Show(@"受信メールサーバーが見つかりません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    isErr = true;
                }
                else
                {
                    // Any other exception, such as the FormatException from a non-numeric port,
                    // shows only its own message. isErr stays false, so the finally block neither
                    // shows the settings dialog nor switches panels.
                    Logs_MessageBox.Show(@"" + ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            finally
            {

                // isErr is set by every MailKit-specific catch and by the unknown-host case. All
                // of those paths end here with the same settings-error dialog.
                if (isErr == true)
                {
                    Logs_MessageBox.Show("メールアカウント設定に誤りがあります。\r\n設定が正しいか確認してください。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // select_gamen shows the mail account panel and hides the other twelve. The
                    // next line then sets the list selection to that same entry.
                    select_gamen(CON_MNU_MAIL_ACCOUNT);
                    this.lst_selector.SelectedItem = CON_MNU_MAIL_ACCOUNT;
                }
            }

            Cursor.Current = Cursors.Default;

            return isOk;
        }

        /// <summary>
        /// Runs the same live check as inp_mail_check_1, but every control it reads ends in _2: SSL
        /// box, account kind, server, port, account, IMAP login and password. On failure it returns
        /// the user to the same shared mail account panel, and the dialog text does not say which
        /// numbered account failed.
        /// </summary>
        private bool inp_mail_check_2()
        {
            var isOk = false;
            var isErr = false;
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                MailKit.Security.SecureSocketOptions mkSsl = SecureSocketOptions.None;

                // The TLS choice comes from account 2's own checkbox, so each account can use a
                // different mode.
                if (Chk_RecvMail_SSL_2.Checked == true)
                {
                    mkSsl = SecureSocketOptions.SslOnConnect;
                }

                // Only the exact full-width ＰＯＰ３ selects POP3 for account 2; every other combo
                // value goes to IMAP.
                if (Cmb_AccountKbn_2.Text == "ＰＯＰ３")
                {
                    using (var client = new Pop3Client()) // using内で処理を完結する
                    {
                        lock (client.SyncRoot) // Pop3ClientはThread safeではないのでlock処理を追加
                        {

                            // The server address and port come from account 2's fields. A
                            // non-numeric port fails here, before any network traffic.
                            client.Connect(this.Txt_RecvMail_SvrAddr_2.Text, int.Parse(this.Txt_RecvMail_SvrPort_2.Text), mkSsl);
                            client.AuthenticationMechanisms.Remove("XOAUTH2");
                            client.Authenticate(this.Txt_Account_2.Text, this.Txt_MPasswd_2.Text);

                            if (client.Count > 0)
                            {
                                MimeMessage message = client.GetMessage(0);
                            }

                            client.Disconnect(true);
                        }
                    } // using 内の処理終了
                }
                else
                {
                    using (var client = new ImapClient()) // using内で処理を完結する
                    {
                        lock (client.SyncRoot)
                        {
                            client.Connect(this.Txt_RecvMail_SvrAddr_2.Text, int.Parse(this.Txt_RecvMail_SvrPort_2.Text), mkSsl);
                            client.AuthenticationMechanisms.Remove("XOAUTH2");

                            // Account 2's IMAP login field takes priority when it holds text;
                            // otherwise Txt_Account_2 is used.
                            if (this.txt_imap_account_2.Text != null && this.txt_imap_account_2.Text.Length > 0)
                            {
                                client.Authenticate(this.txt_imap_account_2.Text, this.Txt_MPasswd_2.Text);
                            }
                            else
                            {
                                client.Authenticate(this.Txt_Account_2.Text, this.Txt_MPasswd_2.Text);
                            }

                            // Listing subfolders confirms that the authenticated IMAP session can
                            // run commands, not just that the login was accepted.
                            var personal = client.GetFolder(client.PersonalNamespaces[0]);
                            var folders = personal.GetSubfolders(false);

                            client.Disconnect(true);
                        }
                    }
                }
                isOk = true;
            }
            catch (MailKit.CommandException ex)
            { isErr = true; }
            catch (MailKit.FolderNotFoundException ex)
            { isErr = true; }
            catch (MailKit.FolderNotOpenException ex)
            { isErr = true; }
            catch (MailKit.MessageNotFoundException ex)
            { isErr = true; }
            catch (MailKit.ProtocolException ex)
            { isErr = true; }
            catch (MailKit.ServiceNotAuthenticatedException ex)
            { isErr = true; }
            catch (MailKit.ServiceNotConnectedException ex)
            { isErr = true; }
            catch (MailKit.Security.AuthenticationException ex)
            { isErr = true; }
            catch (System.Exception ex)
            {
                // An unknown host is the only case among the generic exceptions that also sets
                // isErr and leads to the panel switch.
                if (ex.Message.IndexOf("そのようなホストは不明です") >= 0)
                {
                    Logs_MessageBox.Show(@"受信メールサーバーが見つかりません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    isErr = true;
                }
                else
                {
                    Logs_MessageBox.Show(@"" + ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            finally
            {

                // Account 2 failures show the same dialog and panel as account 1.
                if (isErr == true)
                {
                    Logs_MessageBox.Show("メールアカウント設定に誤りがあります。\r\n設定が正しいか確認してください。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    select_gamen(CON_MNU_MAIL_ACCOUNT);
                    this.lst_selector.SelectedItem = CON_MNU_MAIL_ACCOUNT;
                }
            }

            Cursor.Current = Cursors.Default;

            return isOk;
        }

        /// <summary>
        /// Third copy of the live receive check, reading the controls that end in _3. It has the
        /// same return rule: true only when connect, login, probe and disconnect all finish without
        /// throwing.
        /// </summary>
        private bool inp_mail_check_3()
        {
            var isOk = false;
            var isErr = false;
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                MailKit.Security.SecureSocketOptions mkSsl = SecureSocketOptions.None;

                // Account 3's SSL checkbox alone decides between a plain connection and TLS on
                // connect.
                if (Chk_RecvMail_SSL_3.Checked == true)
                {
                    mkSsl = SecureSocketOptions.SslOnConnect;
                }

                // For account 3, as for the other accounts, any combo text except the full-width
                // ＰＯＰ３ uses the IMAP client.
                if (Cmb_AccountKbn_3.Text == "ＰＯＰ３")
                {
                    using (var client = new Pop3Client()) // using内で処理を完結する
                    {
                        lock (client.SyncRoot) // Pop3ClientはThread safeではないのでlock処理を追加
                        {

                            // Account 3's address and port are parsed and used here; port text
                            // such as "110" becomes 110.
                            client.Connect(this.Txt_RecvMail_SvrAddr_3.Text, int.Parse(this.Txt_RecvMail_SvrPort_3.Text), mkSsl);
                            client.AuthenticationMechanisms.Remove("XOAUTH2");
                            client.Authenticate(this.Txt_Account_3.Text, this.Txt_MPasswd_3.Text);

                            if (client.Count > 0)
                            {
                                // Downloading the first message of account 3, when one exists, is
                                // the POP3 mailbox probe.
                                MimeMessage message = client.GetMessage(0);
                            }

                            client.Disconnect(true);
                        }
                    } // using 内の処理終了
                }
                else
                {
                    using (var client = new ImapClient()) // using内で処理を完結する
                    {
                        lock (client.SyncRoot)
                        {
                            client.Connect(this.Txt_RecvMail_SvrAddr_3.Text, int.Parse(this.Txt_RecvMail_SvrPort_3.Text), mkSsl);
                            client.AuthenticationMechanisms.Remove("XOAUTH2");

                            // The IMAP login for account 3 falls back to Txt_Account_3 when the
                            // separate IMAP field is empty.
                            if (this.txt_imap_account_3.Text != null && this.txt_imap_account_3.Text.Length > 0)
                            {
                                client.Authenticate(this.txt_imap_account_3.Text, this.Txt_MPasswd_3.Text);
                            }
                            else
                            {
                                client.Authenticate(this.Txt_Account_3.Text, this.Txt_MPasswd_3.Text);
                            }

                            // As in the other checkers, the first personal namespace is used, and
                            // only its direct children are listed because recursion is false.
                            var personal = client.GetFolder(client.PersonalNamespaces[0]);
                            var folders = personal.GetSubfolders(false);

                            client.Disconnect(true);
                        }
                    }
                }
                isOk = true;
            }
            catch (MailKit.CommandException ex)
            { isErr = true; }
            catch (MailKit.FolderNotFoundException ex)
            { isErr = true; }
            catch (MailKit.FolderNotOpenException ex)
            { isErr = true; }
            catch (MailKit.MessageNotFoundException ex)
            { isErr = true; }
            catch (MailKit.ProtocolException ex)
            { isErr = true; }
            catch (MailKit.ServiceNotAuthenticatedException ex)
            { isErr = true; }
            catch (MailKit.ServiceNotConnectedException ex)
            { isErr = true; }
            catch (MailKit.Security.AuthenticationException ex)
            { isErr = true; }
            catch (System.Exception ex)
            {
                if (ex.Message.IndexOf("そのようなホストは不明です") >= 0)
                {
                    Logs_MessageBox.Show(@"受信メールサーバーが見つかりません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Marks the unknown-host case for account 3 so the finally block also shows
                    // the settings dialog and switches panels.
                    isErr = true;
                }
                else
                {
                    Logs_MessageBox.Show(@"" + ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            finally
            {

                if (isErr == true)
                {
                    // Account 3 shares the mail account panel with accounts 1 and 2, so the user
                    // is sent to the same screen.
                    Logs_MessageBox.Show("メールアカウント設定に誤りがあります。\r\n設定が正しいか確認してください。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    select_gamen(CON_MNU_MAIL_ACCOUNT);
                    this.lst_selector.SelectedItem = CON_MNU_MAIL_ACCOUNT;
                }
            }

            Cursor.Current = Cursors.Default;

            return isOk;
        }


        /// <summary>
        /// Checks the receiving account used by mail-to-FAX, reading controls prefixed m2f_. It
        /// follows the same connect, login, probe and disconnect path as the numbered checkers. On
        /// failure it sends the user to the mail-to-FAX panel and selects its tabPage1, not the
        /// mail account panel.
        /// </summary>
        private bool m2f_inp_mail_check()
        {
            var isOk = false;
            var isErr = false;
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                MailKit.Security.SecureSocketOptions mkSsl = SecureSocketOptions.None;

                // The mail-to-FAX account has its own SSL checkbox, independent of the three
                // numbered accounts.
                if (m2f_Chk_RecvMail_SSL.Checked == true)
                {
                    mkSsl = SecureSocketOptions.SslOnConnect;
                }

                // The POP3/IMAP choice for mail-to-FAX comes from m2f_Cmb_AccountKbn, using the
                // same full-width ＰＯＰ３ comparison.
                if (m2f_Cmb_AccountKbn.Text == "ＰＯＰ３")
                {
                    using (var client = new Pop3Client()) // using内で処理を完結する
                    {
                        lock (client.SyncRoot) // Pop3ClientはThread safeではないのでlock処理を追加
                        {

                            // Connects to the mail-to-FAX receive server; a bad port text throws
                            // here and reaches the generic catch.
                            client.Connect(this.m2f_Txt_RecvMail_SvrAddr.Text, int.Parse(this.m2f_Txt_RecvMail_SvrPort.Text), mkSsl);
                            client.AuthenticationMechanisms.Remove("XOAUTH2");
                            // POP3 login for mail-to-FAX uses m2f_Txt_Account with
                            // m2f_Txt_MPasswd.
                            client.Authenticate(this.m2f_Txt_Account.Text, this.m2f_Txt_MPasswd.Text);

                            if (client.Count > 0)
                            {
                                MimeMessage message = client.GetMessage(0);
                            }

                            client.Disconnect(true);
                        }
                    } // using 内の処理終了
                }
                else
                {
                    using (var client = new ImapClient()) // using内で処理を完結する
                    {

                        lock (client.SyncRoot)
                        {
                            client.Connect(this.m2f_Txt_RecvMail_SvrAddr.Text, int.Parse(this.m2f_Txt_RecvMail_SvrPort.Text), mkSsl);

                            client.AuthenticationMechanisms.Remove("XOAUTH2");
                            // A non-empty m2f_txt_imap_account replaces the account name for the
                            // IMAP login; the password field is the same in both branches.
                            if (this.m2f_txt_imap_account.Text != null && this.m2f_txt_imap_account.Text.Length > 0)
                            {
                                client.Authenticate(this.m2f_txt_imap_account.Text, this.m2f_Txt_MPasswd.Text);
                            }
                            else
                            {
                                client.Authenticate(this.m2f_Txt_Account.Text, this.m2f_Txt_MPasswd.Text);
                            }

                            // Listing subfolders of the first personal namespace is the IMAP probe
                            // for the mail-to-FAX mailbox.
                            var personal = client.GetFolder(client.PersonalNamespaces[0]);
                            var folders = personal.GetSubfolders(false);

                            client.Disconnect(true);
                        }
                    }
                }
                isOk = true;
            }
            catch (MailKit.CommandException ex)
            { isErr = true; }
            catch (MailKit.FolderNotFoundException ex)
            { isErr = true; }
            catch (MailKit.FolderNotOpenException ex)
            { isErr = true; }
            catch (MailKit.MessageNotFoundException ex)
            { isErr = true; }
            catch (MailKit.ProtocolException ex)
            { isErr = true; }
            catch (MailKit.ServiceNotAuthenticatedException ex)
            { isErr = true; }
            catch (MailKit.ServiceNotConnectedException ex)
            { isErr = true; }
            catch (MailKit.Security.AuthenticationException ex)
            { isErr = true; }
            catch (System.Exception ex)
            {
                // The unknown-host text match decides whether a generic exception also triggers
                // the panel switch back to the mail-to-FAX settings.
                if (ex.Message.IndexOf("そのようなホストは不明です") >= 0)
                {
                    Logs_MessageBox.Show(@"受信メールサーバーが見つかりません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    isErr = true;
                }
                else
                {
                    Logs_MessageBox.Show(@"" + ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            finally
            {

                if (isErr == true)
                {
                    // The dialog text here refers to the receiving mail account, which tells it
                    // apart from the dialog shown by the numbered-account checks.
                    Logs_MessageBox.Show("受信用メールアカウント設定に誤りがあります。\r\n設定が正しいか確認してください。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Brings the mail-to-FAX panel forward; select_gamen also hides every other
                    // panel.
                    select_gamen(CON_MNU_MAIL_TO_FAX);
                    this.lst_selector.SelectedItem = CON_MNU_MAIL_TO_FAX;
                    // Setting the tab after the panel switch puts the user on the first tab of the
                    // mail-to-FAX settings, where the receiving account fields are expected to be.
                    m2f_tabControl.SelectedTab = tabPage1;
                }
            }

            Cursor.Current = Cursors.Default;

            return isOk;
        }

        /// <summary>
        /// Shows the settings panel that matches a menu title and hides all the others. It also
        /// sets lst_selector to that title, or to the connection entry for an unknown title. For
        /// example, select_gamen(CON_MNU_MAIL_TO_FAX) leaves only pan_mail_to_fax visible. Because
        /// each case sets all thirteen panels explicitly, a new panel needs a Visible line in every
        /// case, including default.
        /// </summary>
        private void select_gamen(string title)
        {


            // 条件による分岐
            switch (title)
            {
                // Switching on a string requires every CON_MNU_ case label to be a constant, and
                // matching is exact and case-sensitive.
                case CON_MNU_SETSUZOKU:    // "接続設定"

                    // Each case sets the list selection first, so the list and the visible panel
                    // always point to the same entry when the switch ends.
                    this.lst_selector.SelectedItem = CON_MNU_SETSUZOKU;

                    this.pan_setsuzoku.Visible = true;
                    this.pan_jikyoku.Visible = false;
                    this.pan_status.Visible = false;
                    this.pan_popup.Visible = false;
                    this.pan_mail_account.Visible = false;
                    this.pan_tyakushin_tsuchi.Visible = false;
                    this.pan_mail_fax_tsuuchi.Visible = false;
                    this.pan_tel_kensaku.Visible = false;
                    this.pan_mail_to_fax.Visible = false;
                    this.pan_access_seigen.Visible = false;
                    this.pan_jidou_outou_tensou.Visible = false;
                    this.pan_line_fax_tsuuchi.Visible = false;
                    this.pan_mainte.Visible = false;
                    break;

                case CON_MNU_JIKYOKU:   // "自局番号"

                    this.lst_selector.SelectedItem = CON_MNU_JIKYOKU;

                    this.pan_setsuzoku.Visible = false;
                    this.pan_jikyoku.Visible = true;
                    this.pan_status.Visible = false;
                    this.pan_popup.Visible = false;
                    this.pan_mail_account.Visible = false;
                    this.pan_tyakushin_tsuchi.Visible = false;
                    this.pan_mail_fax_tsuuchi.Visible = false;
                    this.pan_tel_kensaku.Visible = false;
                    this.pan_mail_to_fax.Visible = false;
                    this.pan_access_seigen.Visible = false;
                    this.pan_jidou_outou_tensou.Visible = false;
                    this.pan_line_fax_tsuuchi.Visible = false;
                    this.pan_mainte.Visible = false;
                    break;

                case CON_MNU_STATUS:    // "ステータス"

                    this.lst_selector.SelectedItem = CON_MNU_STATUS;

                    this.pan_setsuzoku.Visible = false;
                    this.pan_jikyoku.Visible = false;
                    this.pan_status.Visible = true;
                    this.pan_popup.Visible = false;
                    this.pan_mail_account.Visible = false;
                    this.pan_tyakushin_tsuchi.Visible = false;
                    this.pan_mail_fax_tsuuchi.Visible = false;
                    this.pan_tel_kensaku.Visible = false;
                    this.pan_mail_to_fax.Visible = false;
                    this.pan_access_seigen.Visible = false;
                    this.pan_jidou_outou_tensou.Visible = false;
                    this.pan_line_fax_tsuuchi.Visible = false;
                    this.pan_mainte.Visible = false;
                    break;

                case CON_MNU_POPUP:     // "ポップアップ表示方法"

                    this.lst_selector.SelectedItem = CON_MNU_POPUP;

                    this.pan_setsuzoku.Visible = false;
                    this.pan_jikyoku.Visible = false;
                    this.pan_status.Visible = false;
                    this.pan_popup.Visible = true;
                    this.pan_mail_account.Visible = false;
                    this.pan_tyakushin_tsuchi.Visible = false;
                    this.pan_mail_fax_tsuuchi.Visible = false;
                    this.pan_tel_kensaku.Visible = false;
                    this.pan_mail_to_fax.Visible = false;
                    this.pan_access_seigen.Visible = false;
                    this.pan_jidou_outou_tensou.Visible = false;
                    this.pan_line_fax_tsuuchi.Visible = false;
                    this.pan_mainte.Visible = false;
                    break;

                // Mail account is the panel that inp_mail_check_1, inp_mail_check_2 and
                // inp_mail_check_3 return the user to after a failed check.
                case CON_MNU_MAIL_ACCOUNT:  // "メールアカウント設定"

                    this.lst_selector.SelectedItem = CON_MNU_MAIL_ACCOUNT;

                    this.pan_setsuzoku.Visible = false;
                    this.pan_jikyoku.Visible = false;
                    this.pan_status.Visible = false;
                    this.pan_popup.Visible = false;
                    this.pan_mail_account.Visible = true;
                    this.pan_tyakushin_tsuchi.Visible = false;
                    this.pan_mail_fax_tsuuchi.Visible = false;
                    this.pan_tel_kensaku.Visible = false;
                    this.pan_mail_to_fax.Visible = false;
                    this.pan_access_seigen.Visible = false;
                    this.pan_jidou_outou_tensou.Visible = false;
                    this.pan_line_fax_tsuuchi.Visible = false;
                    this.pan_mainte.Visible = false;
                    break;

                case CON_MNU_TSUCHI:    // "着信時の通知方法"

                    this.lst_selector.SelectedItem = CON_MNU_TSUCHI;

                    this.pan_setsuzoku.Visible = false;
                    this.pan_jikyoku.Visible = false;
                    this.pan_status.Visible = false;
                    this.pan_popup.Visible = false;
                    this.pan_mail_account.Visible = false;
                    this.pan_tyakushin_tsuchi.Visible = true;
                    this.pan_mail_fax_tsuuchi.Visible = false;
                    this.pan_tel_kensaku.Visible = false;
                    this.pan_mail_to_fax.Visible = false;
                    this.pan_access_seigen.Visible = false;
                    this.pan_jidou_outou_tensou.Visible = false;
                    this.pan_line_fax_tsuuchi.Visible = false;
                    this.pan_mainte.Visible = false;
                    break;

                // This case shows the mail and FAX notification panel; the LINE notification case
                // below uses a separate panel.
                case CON_MNU_MAIL_CALL:    // "着信時・FAX送受信時メール通知"

                    this.lst_selector.SelectedItem = CON_MNU_MAIL_CALL;

                    this.pan_setsuzoku.Visible = false;
                    this.pan_jikyoku.Visible = false;
                    this.pan_status.Visible = false;
                    this.pan_popup.Visible = false;
                    this.pan_mail_account.Visible = false;
                    this.pan_tyakushin_tsuchi.Visible = false;
                    this.pan_mail_fax_tsuuchi.Visible = true;
                    this.pan_tel_kensaku.Visible = false;
                    this.pan_mail_to_fax.Visible = false;
                    this.pan_access_seigen.Visible = false;
                    this.pan_jidou_outou_tensou.Visible = false;
                    this.pan_line_fax_tsuuchi.Visible = false;
                    this.pan_mainte.Visible = false;
                    break;

                case CON_MNU_LINE_CALL:    // "着信時・FAX送受信時LINE通知"

                    this.lst_selector.SelectedItem = CON_MNU_LINE_CALL;

                    this.pan_setsuzoku.Visible = false;
                    this.pan_jikyoku.Visible = false;
                    this.pan_status.Visible = false;
                    this.pan_popup.Visible = false;
                    this.pan_mail_account.Visible = false;
                    this.pan_tyakushin_tsuchi.Visible = false;
                    this.pan_mail_fax_tsuuchi.Visible = false;
                    this.pan_tel_kensaku.Visible = false;
                    this.pan_mail_to_fax.Visible = false;
                    this.pan_access_seigen.Visible = false;
                    this.pan_jidou_outou_tensou.Visible = false;
                    this.pan_line_fax_tsuuchi.Visible = true;
                    this.pan_mainte.Visible = false;
                    break;

                case CON_MNU_DENWA:     // "電話番号検索サイト"

                    this.lst_selector.SelectedItem = CON_MNU_DENWA;

                    this.pan_setsuzoku.Visible = false;
                    this.pan_jikyoku.Visible = false;
                    this.pan_status.Visible = false;
                    this.pan_popup.Visible = false;
                    this.pan_mail_account.Visible = false;
                    this.pan_tyakushin_tsuchi.Visible = false;
                    this.pan_mail_fax_tsuuchi.Visible = false;
                    this.pan_tel_kensaku.Visible = true;
                    this.pan_mail_to_fax.Visible = false;
                    this.pan_access_seigen.Visible = false;
                    this.pan_jidou_outou_tensou.Visible = false;
                    this.pan_line_fax_tsuuchi.Visible = false;
                    this.pan_mainte.Visible = false;
                    break;

                // The mail-to-FAX panel is where m2f_inp_mail_check sends the user after a failed
                // receiving-account check.
                case CON_MNU_MAIL_TO_FAX:     // "メールtoFAX設定"

                    this.lst_selector.SelectedItem = CON_MNU_MAIL_TO_FAX;

                    this.pan_setsuzoku.Visible = false;
                    this.pan_jikyoku.Visible = false;
                    this.pan_status.Visible = false;
                    this.pan_popup.Visible = false;
                    this.pan_mail_account.Visible = false;
                    this.pan_tyakushin_tsuchi.Visible = false;
                    this.pan_mail_fax_tsuuchi.Visible = false;
                    this.pan_tel_kensaku.Visible = false;
                    this.pan_mail_to_fax.Visible = true;
                    this.pan_access_seigen.Visible = false;
                    this.pan_jidou_outou_tensou.Visible = false;
                    this.pan_line_fax_tsuuchi.Visible = false;
                    this.pan_mainte.Visible = false;
                    break;

                case CON_MNU_ACCESS:     // "クライアントアクセス制限"

                    this.lst_selector.SelectedItem = CON_MNU_ACCESS;

                    this.pan_setsuzoku.Visible = false;
                    this.pan_jikyoku.Visible = false;
                    this.pan_status.Visible = false;
                    this.pan_popup.Visible = false;
                    this.pan_mail_account.Visible = false;
                    this.pan_tyakushin_tsuchi.Visible = false;
                    this.pan_mail_fax_tsuuchi.Visible = false;
                    this.pan_tel_kensaku.Visible = false;
                    this.pan_mail_to_fax.Visible = false;
                    this.pan_access_seigen.Visible = true;
                    this.pan_jidou_outou_tensou.Visible = false;
                    this.pan_line_fax_tsuuchi.Visible = false;
                    this.pan_mainte.Visible = false;
                    break;

                case CON_MNU_OUOTUTENSOU:     // "自動応答・自動転送設定"

                    this.lst_selector.SelectedItem = CON_MNU_OUOTUTENSOU;

                    this.pan_setsuzoku.Visible = false;
                    this.pan_jikyoku.Visible = false;
                    this.pan_status.Visible = false;
                    this.pan_popup.Visible = false;
                    this.pan_mail_account.Visible = false;
                    this.pan_tyakushin_tsuchi.Visible = false;
                    this.pan_mail_fax_tsuuchi.Visible = false;
                    this.pan_tel_kensaku.Visible = false;
                    this.pan_mail_to_fax.Visible = false;
                    this.pan_access_seigen.Visible = false;
                    this.pan_jidou_outou_tensou.Visible = true;
                    this.pan_line_fax_tsuuchi.Visible = false;
                    this.pan_mainte.Visible = false;
                    break;

                // The maintenance panel is the last of the thirteen, and only this case makes it
                // visible.
                case CON_MNU_MAINTE:     // "メンテナンス"

                    this.lst_selector.SelectedItem = CON_MNU_MAINTE;

                    this.pan_setsuzoku.Visible = false;
                    this.pan_jikyoku.Visible = false;
                    this.pan_status.Visible = false;
                    this.pan_popup.Visible = false;
                    this.pan_mail_account.Visible = false;
                    this.pan_tyakushin_tsuchi.Visible = false;
                    this.pan_mail_fax_tsuuchi.Visible = false;
                    this.pan_tel_kensaku.Visible = false;
                    this.pan_mail_to_fax.Visible = false;
                    this.pan_access_seigen.Visible = false;
                    this.pan_jidou_outou_tensou.Visible = false;
                    this.pan_line_fax_tsuuchi.Visible = false;
                    this.pan_mainte.Visible = true;
                    break;


                // Any title without a matching constant, including null or an empty string, falls
                // back to the connection settings panel and list entry, so exactly one panel is
                // always visible.
                default:
                    this.lst_selector.SelectedItem = CON_MNU_SETSUZOKU;

                    this.pan_setsuzoku.Visible = true;
                    this.pan_jikyoku.Visible = false;
                    this.pan_status.Visible = false;
                    this.pan_popup.Visible = false;
                    this.pan_mail_account.Visible = false;
                    this.pan_tyakushin_tsuchi.Visible = false;
                    this.pan_mail_fax_tsuuchi.Visible = false;
                    this.pan_tel_kensaku.Visible = false;
                    this.pan_mail_to_fax.Visible = false;
                    this.pan_access_seigen.Visible = false;
                    this.pan_jidou_outou_tensou.Visible = false;
                    this.pan_line_fax_tsuuchi.Visible = false;
                    this.pan_mainte.Visible = false;
                    break;
            }

        }

    }
}
