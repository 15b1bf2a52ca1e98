/*
 * Handles the settings form's register button. It asks for an OK/Cancel confirmation, runs the
 * form-wide value check inp_check, then runs a receive test for each mail account whose polling
 * box is ticked: account 1, 2, 3, then the mail-to-FAX account, stopping at the first test that
 * fails. Only after every gate passes does it copy the controls into Properties.Settings.Default,
 * persist them with Save and call input_setting_for_db, whose result picks the message shown. On
 * success the listening port is also copied into the owning Main form, and the dialog closes with
 * DialogResult.OK; an exception is instead shown in a message box and the form stays open.
 */
using System;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Data.SqlServerCe;
using log4net;
using MailKit;
using System.Security.Cryptography.X509Certificates;

namespace Hikari_FAX_Denwa_CTI
{
    /// <summary>
    /// 初期設定画面クラス
    /// </summary>
    public partial class Settei : Form
    {
        /// <summary>
        /// 入力された値で値チェックを実行する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_input_Click(object sender, EventArgs e)
        {
            // Everything from the first prompt to Close sits in one try. An exception from a check
            // method, a settings assignment, Save, the database write or the owner cast lands in
            // the catch below, where DialogResult is never set, so the user can correct values and
            // press the button again.
            try
            {
                //登録してよいか確認を取る
                if (Logs_MessageBox.Show("設定を登録してもよろしいですか？", "確認",
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                {
                    // Cancel leaves both the in-memory settings and the stored ones untouched,
                    // because no assignment has run yet.
                    return;
                }

                //値チェックに引っかかったらリターン
                if (!inp_check())
                {
                    // inp_check runs only after the user confirms. When it returns false the
                    // method ends here, before any receive test or setting write, so a rejected
                    // form changes nothing; any message about the failing field is left to
                    // inp_check itself.
                    return;
                }

                //確認を促して入力されたメール設定1で受信できるかチェックする
                if (chk_receive_poring_1.Checked)
                {
                    // The notice has only an OK button, so it cannot stop the test. The only way
                    // to skip the receive test is to untick the polling box before pressing
                    // register, as the message text says.
                    Logs_MessageBox.Show("入力したメール１アカウント設定で\r\n" +
                        "メールが正しく受信できるかチェックを行います。\r\n\r\n" +
                        "チェックが不要の場合は、受信ポーリング開始のチェックを外してください。", "確認",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    // The receive test uses the values currently typed in the account 1 controls,
                    // since nothing has been saved yet. A false result ends the method with
                    // settings unchanged, and accounts 2, 3 and mail-to-FAX are then not tested.
                    if (!inp_mail_check_1())
                    {
                        // Returning here also leaves the cursor as it was, because the wait cursor
                        // is set only after every test passes.
                        return;
                    }
                }

                //確認を促して入力されたメール設定2で受信できるかチェックする
                if (chk_receive_poring_2.Checked)
                {
                    // Reached only when account 1 passed its test or had polling off; the same
                    // notice-then-test pattern repeats for account 2.
                    Logs_MessageBox.Show("入力したメール２アカウント設定で\r\n" +
                        "メールが正しく受信できるかチェックを行います。\r\n\r\n" +
                        "チェックが不要の場合は、受信ポーリング開始のチェックを外してください。", "確認",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    // A failure on account 2 stops the whole registration even though account 1
                    // already passed; the account 1 test runs again on the next press.
                    if (!inp_mail_check_2())
                    {
                        // Nothing has been written at this point, so the earlier successful test
                        // leaves no trace in the settings.
                        return;
                    }
                }

                //確認を促して入力されたメール設定3で受信できるかチェックする
                if (chk_receive_poring_3.Checked)
                {
                    // Same gate for account 3, reached only when accounts 1 and 2 passed or were
                    // skipped.
                    Logs_MessageBox.Show("入力したメール３アカウント設定で\r\n" +
                        "メールが正しく受信できるかチェックを行います。\r\n\r\n" +
                        "チェックが不要の場合は、受信ポーリング開始のチェックを外してください。", "確認",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    // A false result returns before any save, exactly as for the first two
                    // accounts.
                    if (!inp_mail_check_3())
                    {
                        // Returning here still skips the mail-to-FAX test below.
                        return;
                    }
                }

                //確認を促して入力されたメールtoFAX設定1で受信できるかチェックする
                if (m2f_chk_receive_poring.Checked)
                {
                    // The mail-to-FAX account is tested last, and only when its own polling box is
                    // ticked; its receive values are the m2f_ controls saved further down.
                    Logs_MessageBox.Show("入力したメールtoFAX設定の受信用メールアカウント設定で\r\nメールが正しく受信できるかチェックを行います。\r\n\r\n" +
                        "チェックが不要の場合は、受信ポーリング開始のチェックを外してください。", "確認",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    // This is the last gate. Once it passes, the method goes on to write every
                    // setting without further questions.
                    if (!m2f_inp_mail_check())
                    {
                        // No setting has been assigned yet, so a failure on this account also
                        // leaves the accounts that passed unsaved.
                        return;
                    }
                }

                //マウスカーソルを砂時計にしておく
                Cursor.Current = Cursors.WaitCursor;
                //SIPサーバーアドレス
                Properties.Settings.Default.sip_svr_addr = this.txt_sip_svr_addr.Text;
                //認証方式
                Properties.Settings.Default.cmb_dijest_ninsyou = this.cmb_dijest_ninsyou.Text;
                //ユーザID
                Properties.Settings.Default.user_id = this.txt_user_id.Text;
                //内線番号
                Properties.Settings.Default.inner_number = this.txt_inner_number.Text;
                //パスワード
                Properties.Settings.Default.passwd = this.txt_passwd.Text;
                //ポート番号
                Properties.Settings.Default.port = this.txt_port.Text;
                //ポップアップ非表示までの時間
                Properties.Settings.Default.disp_timer = this.txt_disp_timer.Text;
                //着信時メッセージ１
                Properties.Settings.Default.tou_mess = this.txt_tou_mongon1.Text;
                //着信時リピート回数
                Properties.Settings.Default.tou_saisei_kaisu = this.txt_tou_saisei_kaisu.Text;
                //不在着信時メッセージ１
                Properties.Settings.Default.mitou_mess1 = this.txt_mitou_mongon1.Text;
                //不在着信時メッセージ２
                Properties.Settings.Default.mitou_mess2 = this.txt_mitou_mongon2.Text;
                //不在着信時リピート回数
                Properties.Settings.Default.mitou_saisei_kaisu = this.txt_mitou_saisei_kaisu.Text;
                //着信時に流れるファイル
                Properties.Settings.Default.wav_file = this.txt_wav_fname.Text;

                //着信動作の保存
                if (this.rbtn_onsei.Checked.Equals(true))
                    Properties.Settings.Default.tyakushin_dousa = "1";
                else if (this.rbtn_oto.Checked.Equals(true))
                    Properties.Settings.Default.tyakushin_dousa = "2";
                else if (this.rbtn_none.Checked.Equals(true))
                    Properties.Settings.Default.tyakushin_dousa = "3";
                else
                    Properties.Settings.Default.tyakushin_dousa = "1";

                ////受信ポーリングだけをしたい場合を考慮してIMAP4_1のアカウント名は必ず保存しておく
                Properties.Settings.Default.IMAP4_AccountNM = this.txt_imap_account_1.Text;

                //受信ポーリングの間隔
                Properties.Settings.Default.Recv_Poring = this.txt_receive_poring_1.Text;

                //受信ポーリングを有効にするかを保存
                if (this.chk_receive_poring_1.Checked.Equals(true))
                    Properties.Settings.Default.Recv_Poring_Flag = "ON";
                else
                    Properties.Settings.Default.Recv_Poring_Flag = "OFF";

                //ユーザー名を保存
                Properties.Settings.Default.USER_NM = this.Txt_Name_1.Text;
                //メールアドレスを保存
                Properties.Settings.Default.Mail = this.Txt_MailAddress_1.Text;

                //アカウント区分の保存
                if (this.Cmb_AccountKbn_1.Text == "ＰＯＰ３")
                    Properties.Settings.Default.AccountKbn = "1";
                else if (this.Cmb_AccountKbn_1.Text == "ＩＭＡＰ")
                    Properties.Settings.Default.AccountKbn = "2";
                else
                    Properties.Settings.Default.AccountKbn = "";

                //受信メールサーバアドレスを保存
                Properties.Settings.Default.RecvSvr_Addr = this.Txt_RecvMail_SvrAddr_1.Text;
                //受信メールサーバポートを保存
                Properties.Settings.Default.RecvSvr_Port = this.Txt_RecvMail_SvrPort_1.Text;
                //送信メールサーバアドレスを保存
                Properties.Settings.Default.SendSvr_Addr = this.Txt_SendMail_SvrAddr_1.Text;
                //送信メールサーバポートを保存
                Properties.Settings.Default.SendSvr_Port = this.Txt_SendMail_SvrPort_1.Text;

                //受信メールサーバＳＳＬを保存
                if (this.Chk_RecvMail_SSL_1.Checked.Equals(true))
                    Properties.Settings.Default.RecvSvr_SSL = "1";
                else
                    Properties.Settings.Default.RecvSvr_SSL = "";

                //送信メールサーバＳＳＬを保存
                if (this.Chk_SendMail_SSL_1.Checked.Equals(true))
                    Properties.Settings.Default.SendSvr_SSL = "1";
                else
                    Properties.Settings.Default.SendSvr_SSL = "";

                //ＳＭＴＰ認証有無を保存
                if (this.Chk_SMTP_1.Checked.Equals(true))
                    Properties.Settings.Default.SMTP_Auth = "1";
                else
                    Properties.Settings.Default.SMTP_Auth = "";

                //ＳＭＴＰ認証方式を保存
                Properties.Settings.Default.SMTP_Auth_Houshiki = this.cmb_ninsyo_houshiki_1.Text;
                //アカウント名を保存
                Properties.Settings.Default.AccountNM = this.Txt_Account_1.Text;
                //パスワードを保存
                Properties.Settings.Default.MPasswd = this.Txt_MPasswd_1.Text;

                //受信ポーリングだけをしたい場合を考慮してIMAP4_2のアカウント名は必ず保存しておく
                Properties.Settings.Default.IMAP4_AccountNM2 = this.txt_imap_account_2.Text;

                //受信ポーリングの間隔
                Properties.Settings.Default.Recv_Poring2 = this.txt_receive_poring_2.Text;

                //受信ポーリングを有効にするかを保存
                if (this.chk_receive_poring_2.Checked.Equals(true))
                    Properties.Settings.Default.Recv_Poring_Flag2 = "ON";
                else
                    Properties.Settings.Default.Recv_Poring_Flag2 = "OFF";

                //ユーザー名を保存
                Properties.Settings.Default.USER_NM2 = this.Txt_Name_2.Text;
                //メールアドレスを保存
                Properties.Settings.Default.Mail2 = this.Txt_MailAddress_2.Text;

                //アカウント区分の保存
                if (this.Cmb_AccountKbn_2.Text == "ＰＯＰ３")
                    Properties.Settings.Default.AccountKbn2 = "1";
                else if (this.Cmb_AccountKbn_2.Text == "ＩＭＡＰ")
                    Properties.Settings.Default.AccountKbn2 = "2";
                else
                    Properties.Settings.Default.AccountKbn2 = "";

                //受信メールサーバアドレスを保存
                Properties.Settings.Default.RecvSvr_Addr2 = this.Txt_RecvMail_SvrAddr_2.Text;
                //受信メールサーバポートを保存
                Properties.Settings.Default.RecvSvr_Port2 = this.Txt_RecvMail_SvrPort_2.Text;
                //送信メールサーバアドレスを保存
                Properties.Settings.Default.SendSvr_Addr2 = this.Txt_SendMail_SvrAddr_2.Text;
                //送信メールサーバポートを保存
                Properties.Settings.Default.SendSvr_Port2 = this.Txt_SendMail_SvrPort_2.Text;

                //受信メールサーバＳＳＬを保存
                if (this.Chk_RecvMail_SSL_2.Checked.Equals(true))
                    Properties.Settings.Default.RecvSvr_SSL2 = "1";
                else
                    Properties.Settings.Default.RecvSvr_SSL2 = "";

                //送信メールサーバＳＳＬを保存
                if (this.Chk_SendMail_SSL_2.Checked.Equals(true))
                    Properties.Settings.Default.SendSvr_SSL2 = "1";
                else
                    Properties.Settings.Default.SendSvr_SSL2 = "";

                //ＳＭＴＰ認証有無を保存
                if (this.Chk_SMTP_2.Checked.Equals(true))
                    Properties.Settings.Default.SMTP_Auth2 = "1";
                else
                    Properties.Settings.Default.SMTP_Auth2 = "";

                //ＳＭＴＰ認証方式を保存
                Properties.Settings.Default.SMTP_Auth_Houshiki2 = this.cmb_ninsyo_houshiki_2.Text;
                //アカウント名を保存
                Properties.Settings.Default.AccountNM2 = this.Txt_Account_2.Text;
                //パスワードを保存
                Properties.Settings.Default.MPasswd2 = this.Txt_MPasswd_2.Text;

                //受信ポーリングだけをしたい場合を考慮してIMAP4_3のアカウント名は必ず保存しておく
                Properties.Settings.Default.IMAP4_AccountNM3 = this.txt_imap_account_3.Text;

                //受信ポーリングの間隔
                Properties.Settings.Default.Recv_Poring3 = this.txt_receive_poring_3.Text;

                //受信ポーリングを有効にするかを保存
                if (this.chk_receive_poring_3.Checked.Equals(true))
                    Properties.Settings.Default.Recv_Poring_Flag3 = "ON";
                else
                    Properties.Settings.Default.Recv_Poring_Flag3 = "OFF";

                //ユーザー名を保存
                Properties.Settings.Default.USER_NM3 = this.Txt_Name_3.Text;
                //メールアドレスを保存
                Properties.Settings.Default.Mail3 = this.Txt_MailAddress_3.Text;

                //アカウント区分の保存
                if (this.Cmb_AccountKbn_3.Text == "ＰＯＰ３")
                    Properties.Settings.Default.AccountKbn3 = "1";
                else if (this.Cmb_AccountKbn_3.Text == "ＩＭＡＰ")
                    Properties.Settings.Default.AccountKbn3 = "2";
                else
                    Properties.Settings.Default.AccountKbn3 = "";

                //受信メールサーバアドレスを保存
                Properties.Settings.Default.RecvSvr_Addr3 = this.Txt_RecvMail_SvrAddr_3.Text;
                //受信メールサーバポートを保存
                Properties.Settings.Default.RecvSvr_Port3 = this.Txt_RecvMail_SvrPort_3.Text;
                //送信メールサーバアドレスを保存
                Properties.Settings.Default.SendSvr_Addr3 = this.Txt_SendMail_SvrAddr_3.Text;
                //送信メールサーバポートを保存
                Properties.Settings.Default.SendSvr_Port3 = this.Txt_SendMail_SvrPort_3.Text;

                //受信メールサーバＳＳＬを保存
                if (this.Chk_RecvMail_SSL_3.Checked.Equals(true))
                    Properties.Settings.Default.RecvSvr_SSL3 = "1";
                else
                    Properties.Settings.Default.RecvSvr_SSL3 = "";

                //送信メールサーバＳＳＬを保存
                if (this.Chk_SendMail_SSL_3.Checked.Equals(true))
                    Properties.Settings.Default.SendSvr_SSL3 = "1";
                else
                    Properties.Settings.Default.SendSvr_SSL3 = "";

                //ＳＭＴＰ認証有無を保存
                if (this.Chk_SMTP_3.Checked.Equals(true))
                    Properties.Settings.Default.SMTP_Auth3 = "1";
                else
                    Properties.Settings.Default.SMTP_Auth3 = "";

                //ＳＭＴＰ認証方式を保存
                Properties.Settings.Default.SMTP_Auth_Houshiki3 = this.cmb_ninsyo_houshiki_3.Text;
                //アカウント名を保存
                Properties.Settings.Default.AccountNM3 = this.Txt_Account_3.Text;
                //パスワードを保存
                Properties.Settings.Default.MPasswd3 = this.Txt_MPasswd_3.Text;

                //メール通知有無
                if (this.chk_mail_1.Checked == true)
                    Properties.Settings.Default.Tsuuchi1 = "1";
                else
                    Properties.Settings.Default.Tsuuchi1 = "";
                //メール通知有無
                if (this.chk_mail_2.Checked == true)
                    Properties.Settings.Default.Tsuuchi2 = "1";
                else
                    Properties.Settings.Default.Tsuuchi2 = "";
                //メール通知有無
                if (this.chk_mail_3.Checked == true)
                    Properties.Settings.Default.Tsuuchi3 = "1";
                else
                    Properties.Settings.Default.Tsuuchi3 = "";

                // The three notification addresses are stored as the raw text of their boxes.
                // Whatever a box holds, including an empty string, is what gets saved.
                Properties.Settings.Default.Tsuuchi_Maddr_1 = this.Txt_tsuuchisakiMailAddr_1.Text;
                Properties.Settings.Default.Tsuuchi_Maddr_2 = this.Txt_tsuuchisakiMailAddr_2.Text;
                Properties.Settings.Default.Tsuuchi_Maddr_3 = this.Txt_tsuuchisakiMailAddr_3.Text;
                // Each account's character-code choice is saved as the combo box text; no mapping
                // to an encoding happens here.
                Properties.Settings.Default.MojiCode1 = this.Cmb_MojiCode_1.Text;
                Properties.Settings.Default.MojiCode2 = this.Cmb_MojiCode_2.Text;
                Properties.Settings.Default.MojiCode3 = this.Cmb_MojiCode_3.Text;
                // The type choices are likewise stored as the visible combo text, not as an index
                // or code.
                Properties.Settings.Default.Syurui1 = this.Cmb_Syurui_1.Text;
                Properties.Settings.Default.Syurui2 = this.Cmb_Syurui_2.Text;
                Properties.Settings.Default.Syurui3 = this.Cmb_Syurui_3.Text;

                // Subject used for ordinary mail notifications, stored exactly as typed.
                Properties.Settings.Default.Mail_Title = this.txt_mail_title.Text;

                // Separate subject for FAX-related notifications, saved alongside the ordinary
                // one.
                Properties.Settings.Default.Mail_Title_FAX = this.txt_fax_title.Text;

                // Scope becomes "1" only when the all button is on and the customer button is off,
                // and "2" for the reverse. If both or neither are on the stored value is "", not a
                // fallback to "1" as some groups below use.
                if (this.rbtn_tsuuchi_all.Checked.Equals(true) && this.rbtn_tsuuchi_kokyaku.Checked.Equals(false))
                    Properties.Settings.Default.Oshirase = "1";
                else if (this.rbtn_tsuuchi_all.Checked.Equals(false) && this.rbtn_tsuuchi_kokyaku.Checked.Equals(true))
                    Properties.Settings.Default.Oshirase = "2";
                else
                    Properties.Settings.Default.Oshirase = "";

                // FAX scope needs exactly one of the three buttons on: TXRX alone gives "1", RX
                // alone "2", TX alone "3". Any other combination, for example none on, stores "".
                if (this.rbtn_tsuuchi_fax_TXRX.Checked.Equals(true) && this.rbtn_tsuuchi_fax_RX.Checked.Equals(false) && this.rbtn_tsuuchi_fax_TX.Checked.Equals(false))
                    Properties.Settings.Default.Oshirase_FAX = "1";
                else if (this.rbtn_tsuuchi_fax_TXRX.Checked.Equals(false) && this.rbtn_tsuuchi_fax_RX.Checked.Equals(true) && this.rbtn_tsuuchi_fax_TX.Checked.Equals(false))
                    Properties.Settings.Default.Oshirase_FAX = "2";
                else if (this.rbtn_tsuuchi_fax_TXRX.Checked.Equals(false) && this.rbtn_tsuuchi_fax_RX.Checked.Equals(false) && this.rbtn_tsuuchi_fax_TX.Checked.Equals(true))
                    Properties.Settings.Default.Oshirase_FAX = "3";
                else
                    Properties.Settings.Default.Oshirase_FAX = "";

                // Attachment flag uses "1" for on and "" for off, the encoding used by most
                // checkboxes in this method; only the polling flags use "ON"/"OFF".
                if (this.chk_fax_tenpu.Checked.Equals(true))
                    Properties.Settings.Default.chk_fax_tenpu = "1";
                else
                    Properties.Settings.Default.chk_fax_tenpu = "";

                // Notification method is "1" for the kitei button, "2" for customize, and "" when
                // neither is on.
                if (this.rbtn_kitei.Checked.Equals(true))
                    Properties.Settings.Default.chk_mail_tsuuchi_houhou = "1";
                else if (this.rbtn_customize.Checked.Equals(true))
                    Properties.Settings.Default.chk_mail_tsuuchi_houhou = "2";
                else
                    Properties.Settings.Default.chk_mail_tsuuchi_houhou = "";

                // The five web flags are mapped independently, so any number can be on at once.
                // Flag n pairs with the site name and URL of the same number saved below.
                if (this.chk_web_1.Checked.Equals(true))
                    Properties.Settings.Default.chk_web_1 = "1";
                else
                    Properties.Settings.Default.chk_web_1 = "";

                if (this.chk_web_2.Checked.Equals(true))
                    Properties.Settings.Default.chk_web_2 = "1";
                else
                    Properties.Settings.Default.chk_web_2 = "";

                if (this.chk_web_3.Checked.Equals(true))
                    Properties.Settings.Default.chk_web_3 = "1";
                else
                    Properties.Settings.Default.chk_web_3 = "";

                if (this.chk_web_4.Checked.Equals(true))
                    Properties.Settings.Default.chk_web_4 = "1";
                else
                    Properties.Settings.Default.chk_web_4 = "";

                if (this.chk_web_5.Checked.Equals(true))
                    Properties.Settings.Default.chk_web_5 = "1";
                else
                    Properties.Settings.Default.chk_web_5 = "";

                // Site names are saved as typed even when the matching web flag is off, so the
                // text is kept while its flag is cleared.
                Properties.Settings.Default.site_1 = this.txt_site_1.Text;
                Properties.Settings.Default.site_2 = this.txt_site_2.Text;
                Properties.Settings.Default.site_3 = this.txt_site_3.Text;
                Properties.Settings.Default.site_4 = this.txt_site_4.Text;
                Properties.Settings.Default.site_5 = this.txt_site_5.Text;

                // URLs are saved verbatim next to the site name with the same number; no format
                // conversion is applied here.
                Properties.Settings.Default.url_str_1 = this.txt_url_1.Text;
                Properties.Settings.Default.url_str_2 = this.txt_url_2.Text;
                Properties.Settings.Default.url_str_3 = this.txt_url_3.Text;
                Properties.Settings.Default.url_str_4 = this.txt_url_4.Text;
                Properties.Settings.Default.url_str_5 = this.txt_url_5.Text;

                // This port text is the value copied into Main's textBoxPortNo after a successful
                // database write. It is saved as a string with no numeric conversion.
                Properties.Settings.Default.listen_port = this.txt_cti_port.Text;

                // Popup style is "1" for rbtn_normal_size, "2" for rbtn_mini_size, "3" for
                // rbtn_no_disp and "4" for rbtn_toast. With none of the four on it falls back to
                // "1" rather than "".
                if (this.rbtn_normal_size.Checked.Equals(true))
                    Properties.Settings.Default.popup_disp = "1";
                else if (this.rbtn_mini_size.Checked.Equals(true))
                    Properties.Settings.Default.popup_disp = "2";
                else if (this.rbtn_no_disp.Checked.Equals(true))
                    Properties.Settings.Default.popup_disp = "3";
                else if (this.rbtn_toast.Checked.Equals(true))
                    Properties.Settings.Default.popup_disp = "4";
                else
                    Properties.Settings.Default.popup_disp = "1";

                // Toast style has only two values: "1" when rbtn_toast_kitei is on and "2" in
                // every other case, including when no button in the group is on.
                if (this.rbtn_toast_kitei.Checked.Equals(true))
                    Properties.Settings.Default.Toast_tuuchi = "1";
                else
                    Properties.Settings.Default.Toast_tuuchi = "2";

                // Toast title is stored as typed.
                Properties.Settings.Default.Toast_Title = this.txt_toast_title.Text;

                // "1" when the no-display-on-FAX box is ticked, otherwise "".
                if (this.chk_no_disp_on_fax.Checked.Equals(true))
                    Properties.Settings.Default.chk_no_disp_on_fax = "1";
                else
                    Properties.Settings.Default.chk_no_disp_on_fax = "";

                // The track bar's Value is multiplied by 10 before saving, so a slider at 7 stores
                // 70. This is the only value in the method assigned as a number; every other
                // setting here receives a string.
                Properties.Settings.Default.trb_toumeido = this.trb_toumeido.Value * 10;

                // Normal-popup position codes are "0" for rbtn_normal_C, "1" for _RB, "2" for _RT,
                // "3" for _LT and "4" for _LB. No selection falls back to "0", the same code as
                // the C button.
                if (this.rbtn_normal_C.Checked.Equals(true))
                    Properties.Settings.Default.disp_posi_normal = "0";
                else if (this.rbtn_normal_RB.Checked.Equals(true))
                    Properties.Settings.Default.disp_posi_normal = "1";
                else if (this.rbtn_normal_RT.Checked.Equals(true))
                    Properties.Settings.Default.disp_posi_normal = "2";
                else if (this.rbtn_normal_LT.Checked.Equals(true))
                    Properties.Settings.Default.disp_posi_normal = "3";
                else if (this.rbtn_normal_LB.Checked.Equals(true))
                    Properties.Settings.Default.disp_posi_normal = "4";
                else
                    Properties.Settings.Default.disp_posi_normal = "0";

                // Mini-popup position uses six codes in the order CT, CB, RB, RT, LT, LB, so the
                // same letters map to different numbers than above (RB is "1" for normal but "2"
                // here). No selection falls back to "0"; the setting name disp_poji_mini must be
                // kept as spelled.
                if (this.rbtn_mini_CT.Checked.Equals(true))
                    Properties.Settings.Default.disp_poji_mini = "0";
                else if (this.rbtn_mini_CB.Checked.Equals(true))
                    Properties.Settings.Default.disp_poji_mini = "1";
                else if (this.rbtn_mini_RB.Checked.Equals(true))
                    Properties.Settings.Default.disp_poji_mini = "2";
                else if (this.rbtn_mini_RT.Checked.Equals(true))
                    Properties.Settings.Default.disp_poji_mini = "3";
                else if (this.rbtn_mini_LT.Checked.Equals(true))
                    Properties.Settings.Default.disp_poji_mini = "4";
                else if (this.rbtn_mini_LB.Checked.Equals(true))
                    Properties.Settings.Default.disp_poji_mini = "5";
                else
                    Properties.Settings.Default.disp_poji_mini = "0";

                // Both colours come from the BackColor of a text box used as a swatch, including
                // the foreground one. Each is saved as the decimal string of Color.ToArgb, a
                // signed int, so opaque white (ARGB FFFFFFFF) is stored as "-1".
                Properties.Settings.Default.popupMini_box_argb = this.txt_foreColor.BackColor.ToArgb().ToString();
                // Background colour uses the same ToArgb-to-string encoding, so both values must
                // be parsed back as signed ints.
                Properties.Settings.Default.popupMini_back_argb = this.txt_backColor.BackColor.ToArgb().ToString();

                // Mail-to-FAX feature flag, "1" when ticked and "" otherwise.
                if (this.chk_mail_to_fax.Checked.Equals(true))
                    Properties.Settings.Default.chk_mail_to_fax = "1";
                else
                    Properties.Settings.Default.chk_mail_to_fax = "";

                // From here the m2f_ controls are saved the same way as accounts 1 to 3, but only
                // the receive side (server, port, SSL, account, password). No send server or SMTP
                // values are stored for this account.
                Properties.Settings.Default.m2f_IMAP4_AccountNM = this.m2f_txt_imap_account.Text;


                //受信ポーリングの間隔
                Properties.Settings.Default.m2f_Recv_Poring = this.m2f_txt_receive_poring.Text;

                //受信ポーリングを有効にするかを保存
                if (this.m2f_chk_receive_poring.Checked.Equals(true))
                    Properties.Settings.Default.m2f_Recv_Poring_Flag = "ON";
                else
                    Properties.Settings.Default.m2f_Recv_Poring_Flag = "OFF";

                //ユーザー名を保存
                Properties.Settings.Default.m2f_USER_NM = this.m2f_Txt_Name.Text;
                //メールアドレスを保存
                Properties.Settings.Default.m2f_Mail = this.m2f_Txt_MailAddress.Text;

                //アカウント区分の保存
                if (this.m2f_Cmb_AccountKbn.Text == "ＰＯＰ３")
                    Properties.Settings.Default.m2f_AccountKbn = "1";
                else if (this.m2f_Cmb_AccountKbn.Text == "ＩＭＡＰ")
                    Properties.Settings.Default.m2f_AccountKbn = "2";
                else
                    Properties.Settings.Default.m2f_AccountKbn = "";

                //受信メールサーバアドレスを保存
                Properties.Settings.Default.m2f_RecvSvr_Addr = this.m2f_Txt_RecvMail_SvrAddr.Text;
                //受信メールサーバポートを保存
                Properties.Settings.Default.m2f_RecvSvr_Port = this.m2f_Txt_RecvMail_SvrPort.Text;

                //受信メールサーバＳＳＬを保存
                if (this.m2f_Chk_RecvMail_SSL.Checked.Equals(true))
                    Properties.Settings.Default.m2f_RecvSvr_SSL = "1";
                else
                    Properties.Settings.Default.m2f_RecvSvr_SSL = "";

                // Account name is stored as typed.
                Properties.Settings.Default.m2f_AccountNM = this.m2f_Txt_Account.Text;
                // Password is stored exactly as entered, the same way as the three other accounts'
                // passwords.
                Properties.Settings.Default.m2f_MPasswd = this.m2f_Txt_MPasswd.Text;

                // Delete-mail flag is "1" when ticked and "" otherwise.
                if (this.m2f_chk_delete_mail.Checked.Equals(true))
                {
                    Properties.Settings.Default.m2f_chk_delete_mail = "1";
                }
                else
                {
                    Properties.Settings.Default.m2f_chk_delete_mail = "";
                }

                // Acceptance choice has no empty case: "1" when m2f_rbtn_all is on and "2"
                // whenever it is off, whichever other button is selected.
                if (this.m2f_rbtn_all.Checked == true)
                {
                    Properties.Settings.Default.m2f_fax_uketsuke_sel = "1";
                }
                else
                {
                    Properties.Settings.Default.m2f_fax_uketsuke_sel = "2";
                }

                // Ten address flags, each "1" or "". Flag n pairs with m2f_txt_maddrn saved below.
                if (this.m2f_chk_maddr1.Checked.Equals(true))
                    Properties.Settings.Default.m2f_chk_maddr1 = "1";
                else
                    Properties.Settings.Default.m2f_chk_maddr1 = "";
                if (this.m2f_chk_maddr2.Checked.Equals(true))
                    Properties.Settings.Default.m2f_chk_maddr2 = "1";
                else
                    Properties.Settings.Default.m2f_chk_maddr2 = "";
                if (this.m2f_chk_maddr3.Checked.Equals(true))
                    Properties.Settings.Default.m2f_chk_maddr3 = "1";
                else
                    Properties.Settings.Default.m2f_chk_maddr3 = "";
                if (this.m2f_chk_maddr4.Checked.Equals(true))
                    Properties.Settings.Default.m2f_chk_maddr4 = "1";
                else
                    Properties.Settings.Default.m2f_chk_maddr4 = "";
                if (this.m2f_chk_maddr5.Checked.Equals(true))
                    Properties.Settings.Default.m2f_chk_maddr5 = "1";
                else
                    Properties.Settings.Default.m2f_chk_maddr5 = "";

                // Flags six to ten follow the same "1"/"" rule as one to five.
                if (this.m2f_chk_maddr6.Checked.Equals(true))
                    Properties.Settings.Default.m2f_chk_maddr6 = "1";
                else
                    Properties.Settings.Default.m2f_chk_maddr6 = "";
                if (this.m2f_chk_maddr7.Checked.Equals(true))
                    Properties.Settings.Default.m2f_chk_maddr7 = "1";
                else
                    Properties.Settings.Default.m2f_chk_maddr7 = "";
                if (this.m2f_chk_maddr8.Checked.Equals(true))
                    Properties.Settings.Default.m2f_chk_maddr8 = "1";
                else
                    Properties.Settings.Default.m2f_chk_maddr8 = "";
                if (this.m2f_chk_maddr9.Checked.Equals(true))
                    Properties.Settings.Default.m2f_chk_maddr9 = "1";
                else
                    Properties.Settings.Default.m2f_chk_maddr9 = "";
                if (this.m2f_chk_maddr10.Checked.Equals(true))
                    Properties.Settings.Default.m2f_chk_maddr10 = "1";
                else
                    Properties.Settings.Default.m2f_chk_maddr10 = "";

                // Address texts one to ten are stored as typed whatever their flags, so an address
                // is kept while its flag is off.
                Properties.Settings.Default.m2f_txt_maddr1 = this.m2f_txt_maddr1.Text;
                Properties.Settings.Default.m2f_txt_maddr2 = this.m2f_txt_maddr2.Text;
                Properties.Settings.Default.m2f_txt_maddr3 = this.m2f_txt_maddr3.Text;
                Properties.Settings.Default.m2f_txt_maddr4 = this.m2f_txt_maddr4.Text;
                Properties.Settings.Default.m2f_txt_maddr5 = this.m2f_txt_maddr5.Text;

                // Addresses six to ten are saved the same way as one to five.
                Properties.Settings.Default.m2f_txt_maddr6 = this.m2f_txt_maddr6.Text;
                Properties.Settings.Default.m2f_txt_maddr7 = this.m2f_txt_maddr7.Text;
                Properties.Settings.Default.m2f_txt_maddr8 = this.m2f_txt_maddr8.Text;
                Properties.Settings.Default.m2f_txt_maddr9 = this.m2f_txt_maddr9.Text;
                Properties.Settings.Default.m2f_txt_maddr10 = this.m2f_txt_maddr10.Text;

                // Mail-to-FAX character code is saved as the combo text.
                Properties.Settings.Default.m2f_Cmb_MojiCode = this.m2f_Cmb_MojiCode.Text;


                // Access-restriction flag, "1" or "".
                if (this.chk_access_seigen.Checked.Equals(true))
                    Properties.Settings.Default.chk_access_seigen = "1";
                else
                    Properties.Settings.Default.chk_access_seigen = "";

                // Auto-answer codes are "1" for rbtn_onsei_gousei, "2" for rbtn_onsei_file, "3"
                // for rbtn_muon_outou and "9" for rbtn_outou_nashi, leaving 4 to 8 unused here.
                // With no button on, "" is stored.
                if (rbtn_onsei_gousei.Checked == true)
                {
                    Properties.Settings.Default.jidou_outou_select = "1";
                }
                else if (rbtn_onsei_file.Checked == true)
                {
                    Properties.Settings.Default.jidou_outou_select = "2";
                }
                else if (rbtn_muon_outou.Checked == true)
                {
                    Properties.Settings.Default.jidou_outou_select = "3";
                }
                else if (rbtn_outou_nashi.Checked == true)
                {
                    Properties.Settings.Default.jidou_outou_select = "9";
                }
                else
                {
                    Properties.Settings.Default.jidou_outou_select = "";
                }

                // Auto-transfer flag, "1" when ticked, otherwise "".
                if (this.chk_jidou_tensou.Checked.Equals(true))
                {
                    Properties.Settings.Default.chk_jidou_tensou = "1";
                }
                else
                {
                    Properties.Settings.Default.chk_jidou_tensou = "";
                }

                // The message text, WAV file name and transfer SIP address are saved as typed
                // whichever auto-answer option is chosen, so switching options does not clear
                // them.
                Properties.Settings.Default.txt_onsei_mongon = this.txt_onsei_mongon.Text;
                Properties.Settings.Default.txt_onsei_wav_fname = this.txt_onsei_wav_fname.Text;
                Properties.Settings.Default.txt_tensousaki_sip_addr = this.txt_tensousaki_sip_addr.Text;


                //■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■
                //
                //  LINE
                //
                //■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■

                //LINE通知有無
                if (this.chk_line_1.Checked == true)
                    Properties.Settings.Default.Line_Tsuuchi1 = "1";
                else
                    Properties.Settings.Default.Line_Tsuuchi1 = "";
                //LINE通知有無
                if (this.chk_line_2.Checked == true)
                    Properties.Settings.Default.Line_Tsuuchi2 = "1";
                else
                    Properties.Settings.Default.Line_Tsuuchi2 = "";
                //LINE通知有無
                if (this.chk_line_3.Checked == true)
                    Properties.Settings.Default.Line_Tsuuchi3 = "1";
                else
                    Properties.Settings.Default.Line_Tsuuchi3 = "";

                // The three access tokens are saved exactly as entered, one per notification slot
                // that the flags above switch on or off.
                Properties.Settings.Default.Line_AccessToken1 = this.txt_line_access_token_1.Text;
                Properties.Settings.Default.Line_AccessToken2 = this.txt_line_access_token_2.Text;
                Properties.Settings.Default.Line_AccessToken3 = this.txt_line_access_token_3.Text;

                // Type choices for the three slots are saved as combo text.
                Properties.Settings.Default.Line_Syurui1 = this.cmb_line_syurui_1.Text;
                Properties.Settings.Default.Line_Syurui2 = this.cmb_line_syurui_2.Text;
                Properties.Settings.Default.Line_Syurui3 = this.cmb_line_syurui_3.Text;

                //LINEメッセージタイトルを保存
                Properties.Settings.Default.Line_Title = this.txt_line_title.Text;

                //LINE通知FAXタイトルを保存
                Properties.Settings.Default.Line_Title_FAX = this.txt_line_fax_title.Text;


                //通知範囲（全て）
                if (this.rbtn_line_tsuuchi_all.Checked.Equals(true) && this.rbtn_line_tsuuchi_kokyaku.Checked.Equals(false))
                    Properties.Settings.Default.Line_Oshirase = "1";
                else if (this.rbtn_line_tsuuchi_all.Checked.Equals(false) && this.rbtn_line_tsuuchi_kokyaku.Checked.Equals(true))
                    Properties.Settings.Default.Line_Oshirase = "2";
                else
                    Properties.Settings.Default.Line_Oshirase = "";

                //LING通知FAX範囲（送信受信）
                if (this.rbtn_line_tsuuchi_fax_TXRX.Checked.Equals(true) && this.rbtn_line_tsuuchi_fax_RX.Checked.Equals(false) && this.rbtn_line_tsuuchi_fax_TX.Checked.Equals(false))
                    Properties.Settings.Default.Line_Oshirase_FAX = "1";
                else if (this.rbtn_line_tsuuchi_fax_TXRX.Checked.Equals(false) && this.rbtn_line_tsuuchi_fax_RX.Checked.Equals(true) && this.rbtn_line_tsuuchi_fax_TX.Checked.Equals(false))
                    Properties.Settings.Default.Line_Oshirase_FAX = "2";
                else if (this.rbtn_line_tsuuchi_fax_TXRX.Checked.Equals(false) && this.rbtn_line_tsuuchi_fax_RX.Checked.Equals(false) && this.rbtn_line_tsuuchi_fax_TX.Checked.Equals(true))
                    Properties.Settings.Default.Line_Oshirase_FAX = "3";
                else
                    Properties.Settings.Default.Line_Oshirase_FAX = "";


                //LINE通知方法（通知内容を定型にする or ファイルを添付する）
                if (this.rbtn_line_kitei.Checked.Equals(true))
                    Properties.Settings.Default.Line_chk_tsuuchi_houhou = "1";
                else if (this.rbtn_line_customize.Checked.Equals(true))
                    Properties.Settings.Default.Line_chk_tsuuchi_houhou = "2";
                else
                    Properties.Settings.Default.Line_chk_tsuuchi_houhou = "";

                // Save writes the whole settings object to disk once, after every assignment. If
                // an exception is thrown before this line, the assigned values stay changed in
                // memory for the running process but are not persisted. Because Save runs before
                // input_setting_for_db, a failed database write still leaves the new settings on
                // disk.
                Properties.Settings.Default.Save();
                // The bool from input_setting_for_db only chooses between the success and failure
                // messages. On success, Owner is cast to Main to update its port box, so the form
                // must be shown with a Main owner; otherwise the cast throws and the catch shows
                // the exception after the settings are already saved.
                if (input_setting_for_db())
                {
                    //「設定を登録しました。」のメッセージを表示して
                    Logs_MessageBox.Show("設定を登録しました。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Information);


                    //Mainフォームにポート番号を反映しておく
                    ((Hikari_FAX_Denwa_CTI.Main)this.Owner).textBoxPortNo.Text = Properties.Settings.Default.listen_port;
                }
                else
                {
                    //失敗したときは少し情報を記載して
                    Logs_MessageBox.Show("設定の登録に失敗しました。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                //マウスカーソルを元に戻しておく
                Cursor.Current = Cursors.Default;

                //終了時にＯＫを返して抜ける
                this.DialogResult = DialogResult.OK;
                // DialogResult.OK is set and the form closed after both the success and the
                // failure message. The caller's dialog result therefore does not show whether the
                // database write worked.
                this.Close();
            }
            catch (Exception ex)
            {
                //メッセージを表示しておく
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // The cursor is reset here because the normal reset above is skipped when an
                // exception is thrown. DialogResult stays unset, so the form remains open.
                Cursor.Current = Cursors.Default;
            }
        }
    }
}
