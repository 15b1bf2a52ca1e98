/*
 * init_Form copies the stored application settings into the controls of each page and fixes which
 * controls are enabled. It then calls select_status_from_DB, select_gaisen_from_DB and
 * select_ca_from_DB and opens the first page. The remaining handlers enable or disable dependent
 * controls as options change, and open log files and the message customization dialogs. They also
 * maintain m_client_access through a fixed chain: ID check, existence check, confirmation,
 * parameterized write and list reload. The m_gaisen helpers write the txt_gaisen_ fields in their
 * own transactions. A BackgroundWorker runs the call-history conversion, and FormClosing refuses
 * to close the dialog while it is busy.
 */
using System;
using System.ComponentModel;
using System.Data.SqlServerCe;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Hikari_FAX_Denwa_CTI
{
    public partial class Settei : Form
    {
        #region 画面選択リストの項目

        /// <summary>
        /// These are page names in the form select_gamen receives: init_Form passes
        /// CON_MNU_SETSUZOKU, and a lst_selector selection passes the item's display text.
        /// </summary>
        private const string CON_MNU_SETSUZOKU = "接続設定";
        private const string CON_MNU_JIKYOKU = "自局番号";
        private const string CON_MNU_STATUS = "ステータス";
        private const string CON_MNU_POPUP = "ポップアップ表示方法";
        private const string CON_MNU_MAIL_ACCOUNT = "メールアカウント設定";
        private const string CON_MNU_TSUCHI = "着信時の通知方法";
        private const string CON_MNU_MAIL_CALL = "着信時・FAX送受信時メール通知";
        private const string CON_MNU_LINE_CALL = "着信時・FAX送受信時LINE通知";
        private const string CON_MNU_DENWA = "電話番号検索サイト";
        private const string CON_MNU_MAIL_TO_FAX = "メールtoFAX設定";
        private const string CON_MNU_ACCESS = "クライアントアクセス制限";
        private const string CON_MNU_OUOTUTENSOU = "自動応答・自動転送設定";
        private const string CON_MNU_MAINTE = "メンテナンス";

        #endregion

        #region 画面初期化

        /// <summary>
        /// 保存されている設定を画面に表示する（btn_input_Click の逆）
        /// </summary>
        private bool init_Form()
        {
            // Stays false unless every step, up to showing the first page, completes. Any
            // exception is shown in a message box and also yields false.
            bool ret = false;

            try
            {
                //■接続設定
                this.txt_sip_svr_addr.Text = Properties.Settings.Default.sip_svr_addr;
                // set_cmb selects the item whose text equals the stored value and leaves the combo
                // unselected when none matches.
                set_cmb(this.cmb_dijest_ninsyou, Properties.Settings.Default.cmb_dijest_ninsyou);
                this.txt_user_id.Text = Properties.Settings.Default.user_id;
                this.txt_inner_number.Text = Properties.Settings.Default.inner_number;
                this.txt_passwd.Text = Properties.Settings.Default.passwd;
                this.txt_port.Text = Properties.Settings.Default.port;
                this.txt_disp_timer.Text = Properties.Settings.Default.disp_timer;

                //ＣＴＩサーバー機能
                this.txt_cti_svr_addr.Text = Properties.Settings.Default.ip_addr;
                this.txt_mac_addr.Text = Properties.Settings.Default.mac_addr;
                this.txt_cti_port.Text = Properties.Settings.Default.listen_port;

                //■着信時の通知方法
                this.txt_tou_mongon1.Text = Properties.Settings.Default.tou_mess;
                this.txt_tou_saisei_kaisu.Text = Properties.Settings.Default.tou_saisei_kaisu;
                this.txt_mitou_mongon1.Text = Properties.Settings.Default.mitou_mess1;
                this.txt_mitou_mongon2.Text = Properties.Settings.Default.mitou_mess2;
                this.txt_mitou_saisei_kaisu.Text = Properties.Settings.Default.mitou_saisei_kaisu;
                this.txt_wav_fname.Text = Properties.Settings.Default.wav_file;

                // "2" selects rbtn_oto and "3" selects rbtn_none. Any other value, including an
                // empty one, falls back to rbtn_onsei.
                if (Properties.Settings.Default.tyakushin_dousa == "2")
                    this.rbtn_oto.Checked = true;
                else if (Properties.Settings.Default.tyakushin_dousa == "3")
                    this.rbtn_none.Checked = true;
                else
                    this.rbtn_onsei.Checked = true;

                //■メールアカウント設定１
                this.txt_imap_account_1.Text = Properties.Settings.Default.IMAP4_AccountNM;
                this.txt_receive_poring_1.Text = Properties.Settings.Default.Recv_Poring;
                // The comparison is exact and case-sensitive, so "on" or an empty value leaves the
                // box unchecked.
                this.chk_receive_poring_1.Checked = (Properties.Settings.Default.Recv_Poring_Flag == "ON");
                this.Txt_Name_1.Text = Properties.Settings.Default.USER_NM;
                this.Txt_MailAddress_1.Text = Properties.Settings.Default.Mail;
                // The stored account type is a code, not the combo text, so set_account_kbn
                // translates it before selecting.
                set_account_kbn(this.Cmb_AccountKbn_1, Properties.Settings.Default.AccountKbn);
                this.Txt_RecvMail_SvrAddr_1.Text = Properties.Settings.Default.RecvSvr_Addr;
                this.Txt_RecvMail_SvrPort_1.Text = Properties.Settings.Default.RecvSvr_Port;
                this.Txt_SendMail_SvrAddr_1.Text = Properties.Settings.Default.SendSvr_Addr;
                this.Txt_SendMail_SvrPort_1.Text = Properties.Settings.Default.SendSvr_Port;
                // Only "1" checks the box; any other stored text leaves it unchecked.
                this.Chk_RecvMail_SSL_1.Checked = (Properties.Settings.Default.RecvSvr_SSL == "1");
                this.Chk_SendMail_SSL_1.Checked = (Properties.Settings.Default.SendSvr_SSL == "1");
                this.Chk_SMTP_1.Checked = (Properties.Settings.Default.SMTP_Auth == "1");
                set_cmb(this.cmb_ninsyo_houshiki_1, Properties.Settings.Default.SMTP_Auth_Houshiki);
                this.Txt_Account_1.Text = Properties.Settings.Default.AccountNM;
                this.Txt_MPasswd_1.Text = Properties.Settings.Default.MPasswd;

                //■メールアカウント設定２
                this.txt_imap_account_2.Text = Properties.Settings.Default.IMAP4_AccountNM2;
                this.txt_receive_poring_2.Text = Properties.Settings.Default.Recv_Poring2;
                this.chk_receive_poring_2.Checked = (Properties.Settings.Default.Recv_Poring_Flag2 == "ON");
                this.Txt_Name_2.Text = Properties.Settings.Default.USER_NM2;
                this.Txt_MailAddress_2.Text = Properties.Settings.Default.Mail2;
                set_account_kbn(this.Cmb_AccountKbn_2, Properties.Settings.Default.AccountKbn2);
                this.Txt_RecvMail_SvrAddr_2.Text = Properties.Settings.Default.RecvSvr_Addr2;
                this.Txt_RecvMail_SvrPort_2.Text = Properties.Settings.Default.RecvSvr_Port2;
                this.Txt_SendMail_SvrAddr_2.Text = Properties.Settings.Default.SendSvr_Addr2;
                this.Txt_SendMail_SvrPort_2.Text = Properties.Settings.Default.SendSvr_Port2;
                this.Chk_RecvMail_SSL_2.Checked = (Properties.Settings.Default.RecvSvr_SSL2 == "1");
                this.Chk_SendMail_SSL_2.Checked = (Properties.Settings.Default.SendSvr_SSL2 == "1");
                this.Chk_SMTP_2.Checked = (Properties.Settings.Default.SMTP_Auth2 == "1");
                set_cmb(this.cmb_ninsyo_houshiki_2, Properties.Settings.Default.SMTP_Auth_Houshiki2);
                this.Txt_Account_2.Text = Properties.Settings.Default.AccountNM2;
                this.Txt_MPasswd_2.Text = Properties.Settings.Default.MPasswd2;

                //■メールアカウント設定３
                this.txt_imap_account_3.Text = Properties.Settings.Default.IMAP4_AccountNM3;
                this.txt_receive_poring_3.Text = Properties.Settings.Default.Recv_Poring3;
                this.chk_receive_poring_3.Checked = (Properties.Settings.Default.Recv_Poring_Flag3 == "ON");
                this.Txt_Name_3.Text = Properties.Settings.Default.USER_NM3;
                this.Txt_MailAddress_3.Text = Properties.Settings.Default.Mail3;
                set_account_kbn(this.Cmb_AccountKbn_3, Properties.Settings.Default.AccountKbn3);
                this.Txt_RecvMail_SvrAddr_3.Text = Properties.Settings.Default.RecvSvr_Addr3;
                this.Txt_RecvMail_SvrPort_3.Text = Properties.Settings.Default.RecvSvr_Port3;
                this.Txt_SendMail_SvrAddr_3.Text = Properties.Settings.Default.SendSvr_Addr3;
                this.Txt_SendMail_SvrPort_3.Text = Properties.Settings.Default.SendSvr_Port3;
                this.Chk_RecvMail_SSL_3.Checked = (Properties.Settings.Default.RecvSvr_SSL3 == "1");
                this.Chk_SendMail_SSL_3.Checked = (Properties.Settings.Default.SendSvr_SSL3 == "1");
                this.Chk_SMTP_3.Checked = (Properties.Settings.Default.SMTP_Auth3 == "1");
                set_cmb(this.cmb_ninsyo_houshiki_3, Properties.Settings.Default.SMTP_Auth_Houshiki3);
                this.Txt_Account_3.Text = Properties.Settings.Default.AccountNM3;
                this.Txt_MPasswd_3.Text = Properties.Settings.Default.MPasswd3;

                //■着信時・FAX送受信時メール通知
                this.chk_mail_1.Checked = (Properties.Settings.Default.Tsuuchi1 == "1");
                this.chk_mail_2.Checked = (Properties.Settings.Default.Tsuuchi2 == "1");
                this.chk_mail_3.Checked = (Properties.Settings.Default.Tsuuchi3 == "1");
                this.Txt_tsuuchisakiMailAddr_1.Text = Properties.Settings.Default.Tsuuchi_Maddr_1;
                this.Txt_tsuuchisakiMailAddr_2.Text = Properties.Settings.Default.Tsuuchi_Maddr_2;
                this.Txt_tsuuchisakiMailAddr_3.Text = Properties.Settings.Default.Tsuuchi_Maddr_3;
                set_cmb(this.Cmb_MojiCode_1, Properties.Settings.Default.MojiCode1);
                set_cmb(this.Cmb_MojiCode_2, Properties.Settings.Default.MojiCode2);
                set_cmb(this.Cmb_MojiCode_3, Properties.Settings.Default.MojiCode3);
                set_cmb(this.Cmb_Syurui_1, Properties.Settings.Default.Syurui1);
                set_cmb(this.Cmb_Syurui_2, Properties.Settings.Default.Syurui2);
                set_cmb(this.Cmb_Syurui_3, Properties.Settings.Default.Syurui3);
                this.txt_mail_title.Text = Properties.Settings.Default.Mail_Title;
                this.txt_fax_title.Text = Properties.Settings.Default.Mail_Title_FAX;

                //通知範囲
                if (Properties.Settings.Default.Oshirase == "1")
                    this.rbtn_tsuuchi_all.Checked = true;
                else if (Properties.Settings.Default.Oshirase == "2")
                    this.rbtn_tsuuchi_kokyaku.Checked = true;

                //FAX通知範囲
                if (Properties.Settings.Default.Oshirase_FAX == "1")
                    this.rbtn_tsuuchi_fax_TXRX.Checked = true;
                else if (Properties.Settings.Default.Oshirase_FAX == "2")
                    this.rbtn_tsuuchi_fax_RX.Checked = true;
                else if (Properties.Settings.Default.Oshirase_FAX == "3")
                    this.rbtn_tsuuchi_fax_TX.Checked = true;

                this.chk_fax_tenpu.Checked = (Properties.Settings.Default.chk_fax_tenpu == "1");

                //通知方法
                if (Properties.Settings.Default.chk_mail_tsuuchi_houhou == "1")
                    this.rbtn_kitei.Checked = true;
                else if (Properties.Settings.Default.chk_mail_tsuuchi_houhou == "2")
                    this.rbtn_customize.Checked = true;

                //■電話番号検索サイト
                this.chk_web_1.Checked = (Properties.Settings.Default.chk_web_1 == "1");
                this.chk_web_2.Checked = (Properties.Settings.Default.chk_web_2 == "1");
                this.chk_web_3.Checked = (Properties.Settings.Default.chk_web_3 == "1");
                this.chk_web_4.Checked = (Properties.Settings.Default.chk_web_4 == "1");
                this.chk_web_5.Checked = (Properties.Settings.Default.chk_web_5 == "1");
                this.txt_site_1.Text = Properties.Settings.Default.site_1;
                this.txt_site_2.Text = Properties.Settings.Default.site_2;
                this.txt_site_3.Text = Properties.Settings.Default.site_3;
                this.txt_site_4.Text = Properties.Settings.Default.site_4;
                this.txt_site_5.Text = Properties.Settings.Default.site_5;
                this.txt_url_1.Text = Properties.Settings.Default.url_str_1;
                this.txt_url_2.Text = Properties.Settings.Default.url_str_2;
                this.txt_url_3.Text = Properties.Settings.Default.url_str_3;
                this.txt_url_4.Text = Properties.Settings.Default.url_str_4;
                this.txt_url_5.Text = Properties.Settings.Default.url_str_5;

                //■ポップアップ表示方法
                if (Properties.Settings.Default.popup_disp == "2")
                    this.rbtn_mini_size.Checked = true;
                else if (Properties.Settings.Default.popup_disp == "3")
                    this.rbtn_no_disp.Checked = true;
                else if (Properties.Settings.Default.popup_disp == "4")
                    this.rbtn_toast.Checked = true;
                else
                    this.rbtn_normal_size.Checked = true;

                if (Properties.Settings.Default.Toast_tuuchi == "2")
                    this.rbtn_toast_customize.Checked = true;
                else
                    this.rbtn_toast_kitei.Checked = true;

                this.txt_toast_title.Text = Properties.Settings.Default.Toast_Title;
                this.chk_no_disp_on_fax.Checked = (Properties.Settings.Default.chk_no_disp_on_fax == "1");

                //透明度（保存値はトラックバーの値の１０倍）
                int toumeido = Properties.Settings.Default.trb_toumeido / 10;
                if (toumeido < this.trb_toumeido.Minimum) toumeido = this.trb_toumeido.Minimum;
                if (toumeido > this.trb_toumeido.Maximum) toumeido = this.trb_toumeido.Maximum;
                this.trb_toumeido.Value = toumeido;

                //通常サイズの表示位置
                if (Properties.Settings.Default.disp_posi_normal == "1")
                    this.rbtn_normal_RB.Checked = true;
                else if (Properties.Settings.Default.disp_posi_normal == "2")
                    this.rbtn_normal_RT.Checked = true;
                else if (Properties.Settings.Default.disp_posi_normal == "3")
                    this.rbtn_normal_LT.Checked = true;
                else if (Properties.Settings.Default.disp_posi_normal == "4")
                    this.rbtn_normal_LB.Checked = true;
                else
                    this.rbtn_normal_C.Checked = true;

                //ミニサイズの表示位置
                if (Properties.Settings.Default.disp_poji_mini == "1")
                    this.rbtn_mini_CB.Checked = true;
                else if (Properties.Settings.Default.disp_poji_mini == "2")
                    this.rbtn_mini_RB.Checked = true;
                else if (Properties.Settings.Default.disp_poji_mini == "3")
                    this.rbtn_mini_RT.Checked = true;
                else if (Properties.Settings.Default.disp_poji_mini == "4")
                    this.rbtn_mini_LT.Checked = true;
                else if (Properties.Settings.Default.disp_poji_mini == "5")
                    this.rbtn_mini_LB.Checked = true;
                else
                    this.rbtn_mini_CT.Checked = true;

                //ミニサイズの表示色（未設定時は画面の既定色のまま）
                int argb;
                // int.TryParse fails on an empty or non-numeric value, and the designer color then
                // stays. A packed ARGB integer is negative whenever the alpha byte is above 127,
                // and TryParse accepts that sign.
                if (int.TryParse(Properties.Settings.Default.popupMini_box_argb, out argb))
                    this.txt_foreColor.BackColor = Color.FromArgb(argb);
                if (int.TryParse(Properties.Settings.Default.popupMini_back_argb, out argb))
                    this.txt_backColor.BackColor = Color.FromArgb(argb);

                //■メールtoFAX設定
                this.chk_mail_to_fax.Checked = (Properties.Settings.Default.chk_mail_to_fax == "1");
                this.m2f_txt_imap_account.Text = Properties.Settings.Default.m2f_IMAP4_AccountNM;
                this.m2f_txt_receive_poring.Text = Properties.Settings.Default.m2f_Recv_Poring;
                this.m2f_chk_receive_poring.Checked = (Properties.Settings.Default.m2f_Recv_Poring_Flag == "ON");
                this.m2f_Txt_Name.Text = Properties.Settings.Default.m2f_USER_NM;
                this.m2f_Txt_MailAddress.Text = Properties.Settings.Default.m2f_Mail;
                set_account_kbn(this.m2f_Cmb_AccountKbn, Properties.Settings.Default.m2f_AccountKbn);
                this.m2f_Txt_RecvMail_SvrAddr.Text = Properties.Settings.Default.m2f_RecvSvr_Addr;
                this.m2f_Txt_RecvMail_SvrPort.Text = Properties.Settings.Default.m2f_RecvSvr_Port;
                this.m2f_Chk_RecvMail_SSL.Checked = (Properties.Settings.Default.m2f_RecvSvr_SSL == "1");
                this.m2f_Txt_Account.Text = Properties.Settings.Default.m2f_AccountNM;
                this.m2f_Txt_MPasswd.Text = Properties.Settings.Default.m2f_MPasswd;
                this.m2f_chk_delete_mail.Checked = (Properties.Settings.Default.m2f_chk_delete_mail == "1");

                // "2" selects m2f_rbtn_tokutei_nomi; anything else selects m2f_rbtn_all.
                if (Properties.Settings.Default.m2f_fax_uketsuke_sel == "2")
                    this.m2f_rbtn_tokutei_nomi.Checked = true;
                else
                    this.m2f_rbtn_all.Checked = true;

                this.m2f_chk_maddr1.Checked = (Properties.Settings.Default.m2f_chk_maddr1 == "1");
                this.m2f_chk_maddr2.Checked = (Properties.Settings.Default.m2f_chk_maddr2 == "1");
                this.m2f_chk_maddr3.Checked = (Properties.Settings.Default.m2f_chk_maddr3 == "1");
                this.m2f_chk_maddr4.Checked = (Properties.Settings.Default.m2f_chk_maddr4 == "1");
                this.m2f_chk_maddr5.Checked = (Properties.Settings.Default.m2f_chk_maddr5 == "1");
                this.m2f_chk_maddr6.Checked = (Properties.Settings.Default.m2f_chk_maddr6 == "1");
                this.m2f_chk_maddr7.Checked = (Properties.Settings.Default.m2f_chk_maddr7 == "1");
                this.m2f_chk_maddr8.Checked = (Properties.Settings.Default.m2f_chk_maddr8 == "1");
                this.m2f_chk_maddr9.Checked = (Properties.Settings.Default.m2f_chk_maddr9 == "1");
                this.m2f_chk_maddr10.Checked = (Properties.Settings.Default.m2f_chk_maddr10 == "1");
                this.m2f_txt_maddr1.Text = Properties.Settings.Default.m2f_txt_maddr1;
                this.m2f_txt_maddr2.Text = Properties.Settings.Default.m2f_txt_maddr2;
                this.m2f_txt_maddr3.Text = Properties.Settings.Default.m2f_txt_maddr3;
                this.m2f_txt_maddr4.Text = Properties.Settings.Default.m2f_txt_maddr4;
                this.m2f_txt_maddr5.Text = Properties.Settings.Default.m2f_txt_maddr5;
                this.m2f_txt_maddr6.Text = Properties.Settings.Default.m2f_txt_maddr6;
                this.m2f_txt_maddr7.Text = Properties.Settings.Default.m2f_txt_maddr7;
                this.m2f_txt_maddr8.Text = Properties.Settings.Default.m2f_txt_maddr8;
                this.m2f_txt_maddr9.Text = Properties.Settings.Default.m2f_txt_maddr9;
                this.m2f_txt_maddr10.Text = Properties.Settings.Default.m2f_txt_maddr10;
                set_cmb(this.m2f_Cmb_MojiCode, Properties.Settings.Default.m2f_Cmb_MojiCode);

                //■クライアントアクセス制限
                this.chk_access_seigen.Checked = (Properties.Settings.Default.chk_access_seigen == "1");

                //■自動応答・自動転送設定
                if (Properties.Settings.Default.jidou_outou_select == "1")
                    this.rbtn_onsei_gousei.Checked = true;
                else if (Properties.Settings.Default.jidou_outou_select == "2")
                    this.rbtn_onsei_file.Checked = true;
                else if (Properties.Settings.Default.jidou_outou_select == "3")
                    this.rbtn_muon_outou.Checked = true;
                else if (Properties.Settings.Default.jidou_outou_select == "9")
                    this.rbtn_outou_nashi.Checked = true;

                this.chk_jidou_tensou.Checked = (Properties.Settings.Default.chk_jidou_tensou == "1");
                this.txt_onsei_mongon.Text = Properties.Settings.Default.txt_onsei_mongon;
                this.txt_onsei_wav_fname.Text = Properties.Settings.Default.txt_onsei_wav_fname;
                this.txt_tensousaki_sip_addr.Text = Properties.Settings.Default.txt_tensousaki_sip_addr;

                //■着信時・FAX送受信時LINE通知
                this.chk_line_1.Checked = (Properties.Settings.Default.Line_Tsuuchi1 == "1");
                this.chk_line_2.Checked = (Properties.Settings.Default.Line_Tsuuchi2 == "1");
                this.chk_line_3.Checked = (Properties.Settings.Default.Line_Tsuuchi3 == "1");
                this.txt_line_access_token_1.Text = Properties.Settings.Default.Line_AccessToken1;
                this.txt_line_access_token_2.Text = Properties.Settings.Default.Line_AccessToken2;
                this.txt_line_access_token_3.Text = Properties.Settings.Default.Line_AccessToken3;
                set_cmb(this.cmb_line_syurui_1, Properties.Settings.Default.Line_Syurui1);
                set_cmb(this.cmb_line_syurui_2, Properties.Settings.Default.Line_Syurui2);
                set_cmb(this.cmb_line_syurui_3, Properties.Settings.Default.Line_Syurui3);
                this.txt_line_title.Text = Properties.Settings.Default.Line_Title;
                this.txt_line_fax_title.Text = Properties.Settings.Default.Line_Title_FAX;

                // Same codes and the same no-fallback rule as the mail notification groups above.
                if (Properties.Settings.Default.Line_Oshirase == "1")
                    this.rbtn_line_tsuuchi_all.Checked = true;
                else if (Properties.Settings.Default.Line_Oshirase == "2")
                    this.rbtn_line_tsuuchi_kokyaku.Checked = true;

                if (Properties.Settings.Default.Line_Oshirase_FAX == "1")
                    this.rbtn_line_tsuuchi_fax_TXRX.Checked = true;
                else if (Properties.Settings.Default.Line_Oshirase_FAX == "2")
                    this.rbtn_line_tsuuchi_fax_RX.Checked = true;
                else if (Properties.Settings.Default.Line_Oshirase_FAX == "3")
                    this.rbtn_line_tsuuchi_fax_TX.Checked = true;

                if (Properties.Settings.Default.Line_chk_tsuuchi_houhou == "1")
                    this.rbtn_line_kitei.Checked = true;
                else if (Properties.Settings.Default.Line_chk_tsuuchi_houhou == "2")
                    this.rbtn_line_customize.Checked = true;

                //■入力可否の状態を値に合わせる（値が変わらずイベントが起きない項目もあるため）
                set_dijest_enabled();
                // Each call reads the combo box that was just set above, so these lines must stay
                // after the value assignments.
                set_imap_enabled(this.Cmb_AccountKbn_1, this.lbl_imap_account_1, this.txt_imap_account_1, this.lbl_imap_tyuuigaki_1);
                set_imap_enabled(this.Cmb_AccountKbn_2, this.lbl_imap_account_2, this.txt_imap_account_2, this.lbl_imap_tyuuigaki_2);
                set_imap_enabled(this.Cmb_AccountKbn_3, this.lbl_imap_account_3, this.txt_imap_account_3, this.lbl_imap_tyuuigaki_3);
                set_imap_enabled(this.m2f_Cmb_AccountKbn, this.m2f_lbl_imap_account, this.m2f_txt_imap_account, this.m2f_lbl_imap_tyuuigaki);
                set_toast_enabled();
                // The mail customize buttons follow rbtn_customize here because rbtn_kitei_Click
                // and rbtn_customize_Click react to user action, not to Checked being set in code.
                this.btn_customize.Enabled = this.rbtn_customize.Checked;
                this.btn_customize_fax.Enabled = this.rbtn_customize.Checked;
                this.btn_line_customize.Enabled = this.rbtn_line_customize.Checked;
                this.btn_line_customize_fax.Enabled = this.rbtn_line_customize.Checked;
                this.m2f_tabControl.Enabled = this.chk_mail_to_fax.Checked;
                // The m2f radio buttons are also wired through Click handlers, so this state is
                // likewise set by hand.
                this.m2f_grp_uketsuke_kanou.Enabled = this.m2f_rbtn_tokutei_nomi.Checked;
                this.client_access_pan.Enabled = this.chk_access_seigen.Checked;
                set_jidou_outou_enabled();

                //■一覧
                if (!select_status_from_DB())
                {
                    return false;
                }
                if (!select_gaisen_from_DB())
                {
                    return false;
                }
                if (!select_ca_from_DB())
                {
                    return false;
                }

                //■最初のページを表示
                this.tabControl1.SelectedIndex = 0;
                // Both tab controls are reset to their first tab before select_gamen shows the
                // connection page.
                this.m2f_tabControl.SelectedIndex = 0;
                select_gamen(CON_MNU_SETSUZOKU);

                ret = true;
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// コンボボックスを保存値と同じ項目に合わせる（無ければ未選択）
        /// </summary>
        private void set_cmb(ComboBox cmb, string atai)
        {
            // Items.IndexOf returns -1 when nothing matches, and SelectedIndex = -1 clears the
            // selection. Null is mapped to "" first, so a missing setting also ends unselected
            // unless the combo holds an empty item.
            cmb.SelectedIndex = cmb.Items.IndexOf(atai ?? "");
        }

        /// <summary>
        /// アカウント区分（"1"：ＰＯＰ３、"2"：ＩＭＡＰ）をコンボボックスに表示
        /// </summary>
        private void set_account_kbn(ComboBox cmb, string kbn)
        {
            // The combo's items must read exactly "ＰＯＰ３" and "ＩＭＡＰ" in full-width characters.
            // set_imap_enabled tests the same "ＩＭＡＰ" text. Any other code clears the selection.
            if (kbn == "1")
                set_cmb(cmb, "ＰＯＰ３");
            else if (kbn == "2")
                set_cmb(cmb, "ＩＭＡＰ");
            else
                cmb.SelectedIndex = -1;
        }

        #endregion

        #region 画面選択

        private void lst_selector_DrawItem(object sender, DrawItemEventArgs e)
        {
            // DrawItem can be raised with Index -1 when there is no item to draw.
            if (e.Index < 0)
            {
                return;
            }

            //背景を描画
            e.DrawBackground();

            //項目名を上下中央に描画
            using (StringFormat sf = new StringFormat())
            using (SolidBrush brush = new SolidBrush(e.ForeColor))
            {
                // Only the vertical alignment is set; horizontally the text starts at the left
                // edge of e.Bounds.
                sf.LineAlignment = StringAlignment.Center;
                e.Graphics.DrawString(this.lst_selector.Items[e.Index].ToString(), e.Font, brush, e.Bounds, sf);
            }

            //フォーカス枠を描画
            e.DrawFocusRectangle();
        }

        private void lst_selector_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedItem is null when the selection is cleared, which also raises this event.
            if (this.lst_selector.SelectedItem == null)
            {
                return;
            }

            //選択された画面を表示
            select_gamen(this.lst_selector.SelectedItem.ToString());
        }

        #endregion

        #region 画面の終了

        //キャンセルボタン押下時の処理（保存せずに閉じる）
        private void btn_cancel_Click(object sender, EventArgs e)
        {
            // Setting DialogResult before Close makes the caller's ShowDialog return Cancel. Close
            // still passes through Settei_FormClosing, which can refuse during a conversion.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void Settei_FormClosing(object sender, FormClosingEventArgs e)
        {
            //コンバート中は閉じない
            if (this.backgroundWorker1.IsBusy)
            {
                Logs_MessageBox.Show("着信履歴のコンバート中のため、画面を閉じることができません。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                e.Cancel = true;
                return;
            }

            //状態表示の更新を止める
            this.timer1.Stop();
        }

        #endregion

        #region 接続設定

        //状態表示の更新
        private void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                //ＣＴＩサーバーの稼働状態（Main画面の状態表示が緑の時は稼働中。モーダル表示中は停止ボタンが押せない扱いになるため）
                Main fmain = this.Owner as Main;
                if (fmain != null && fmain.picIndicator.BackColor == Color.LightGreen)
                {
                    this.txt_kadou_jyoutai.Text = "稼働中";
                }
                else
                {
                    this.txt_kadou_jyoutai.Text = "停止中";
                }

                //接続中のクライアント数
                this.txt_client_count.Text = Properties.Settings.Default.client_count;

                //SIPサーバーへの登録状態
                if (Properties.Settings.Default.line == "ON")
                {
                    this.tssl_online.Text = "オンライン";
                }
                else
                {
                    this.tssl_online.Text = "オフライン";
                }
            }
            catch (Exception ex)
            {
                // The timer is stopped before the message box, so the same error is not raised
                // again on each tick while the box is open.
                this.timer1.Stop();
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void cmb_dijest_ninsyou_SelectedIndexChanged(object sender, EventArgs e)
        {
            set_dijest_enabled();
        }

        /// <summary>
        /// ダイジェスト認証を「行う」時だけユーザーIDとパスワードを入力可能にする
        /// </summary>
        private void set_dijest_enabled()
        {
            // Only the exact text "行う" enables the four controls; an empty or different selection
            // disables them.
            bool jikkou = (this.cmb_dijest_ninsyou.Text == "行う");

            this.lbl_user_id.Enabled = jikkou;
            this.txt_user_id.Enabled = jikkou;
            this.lbl_passwd.Enabled = jikkou;
            this.txt_passwd.Enabled = jikkou;
        }

        #endregion

        #region ログ表示

        private void btn_pjsua_log_Click(object sender, EventArgs e)
        {
            try
            {
                Log_PJSUA frm = new Log_PJSUA();
                frm.ShowDialog(this);
                // A form shown with ShowDialog is hidden, not disposed, when it closes, so it is
                // disposed here.
                frm.Dispose();
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btn_system_log_Click(object sender, EventArgs e)
        {
            disp_log_file("System_");
        }

        private void btn_data_log_Click(object sender, EventArgs e)
        {
            disp_log_file("Data_");
        }

        private void btn_trace_log_Click(object sender, EventArgs e)
        {
            disp_log_file("Trace_");
        }

        /// <summary>
        /// log4net が書くログフォルダから、指定の名前（System_ など）で始まる最新の日付のログファイルを開く
        /// </summary>
        private void disp_log_file(string log_head)
        {
            try
            {
                // The Logs folder sits under the roaming application data directory, inside the
                // application's own subfolders.
                string sPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "AGRIMO.JP", "ひかりFAX電話CTI", "Logs");

                //ファイル名は System_yyyyMMdd.log などなので、名前の降順で最新のものを選ぶ
                string fname = null;
                if (Directory.Exists(sPath))
                {
                    // GetFiles matches names such as "System_*.log". The descending text sort puts
                    // the newest stamp first only because the stamp is fixed-width. FirstOrDefault
                    // gives null when nothing matches.
                    fname = Directory.GetFiles(sPath, log_head + "*.log")
                                     .OrderByDescending(f => f)
                                     .FirstOrDefault();
                }

                // Covers both a missing folder, where fname is never assigned, and a folder with
                // no matching file.
                if (string.IsNullOrEmpty(fname))
                {
                    Logs_MessageBox.Show("ログファイルがありません。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // The file is passed to Process.Start by path; a failure such as no associated
                // program falls into the catch below.
                Process.Start(fname);
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region ポップアップ表示方法

        private void rbtn_toast_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires on the radio button that turns off as well as the one that
            // turns on, so all three radios route to the same recomputation.
            set_toast_enabled();
        }

        private void rbtn_toast_kitei_CheckedChanged(object sender, EventArgs e)
        {
            set_toast_enabled();
        }

        private void rbtn_toast_customize_CheckedChanged(object sender, EventArgs e)
        {
            set_toast_enabled();
        }

        /// <summary>
        /// トースト通知を選んだ時だけトーストの設定を、カスタマイズを選んだ時だけカスタマイズボタンを入力可能にする
        /// </summary>
        private void set_toast_enabled()
        {
            // panel1 follows rbtn_toast, while btn_toast_customize follows rbtn_toast_customize on
            // its own.
            this.panel1.Enabled = this.rbtn_toast.Checked;
            this.btn_toast_customize.Enabled = this.rbtn_toast_customize.Checked;
        }

        private void btn_toast_customize_Click(object sender, EventArgs e)
        {
            // The toast, mail and Line_ customizations share message_customize and differ only in
            // the table name passed here.
            disp_message_customize("M_SOUSHIN_BUNSHO_TOAST");
        }

        //BOX色選択
        private void btn_foreColor_Click(object sender, EventArgs e)
        {
            select_color(this.txt_foreColor);
        }

        //背景色選択
        private void btn_backColor_Click(object sender, EventArgs e)
        {
            select_color(this.txt_backColor);
        }

        /// <summary>
        /// 色を選んでテキストボックスの背景色にする（OK時にこの色が保存される）
        /// </summary>
        private void select_color(TextBox txt)
        {
            try
            {
                ColorDialog cd = new ColorDialog();
                // The dialog opens on the current color; Cancel leaves the text box unchanged.
                cd.Color = txt.BackColor;

                if (cd.ShowDialog(this) == DialogResult.OK)
                {
                    txt.BackColor = cd.Color;
                }

                // The dialog is disposed once it has closed.
                cd.Dispose();
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //サンプル表示（選んだ色と透明度でミニサイズ表示の見本を出す）
        private void btn_sampleColor_Click(object sender, EventArgs e)
        {
            try
            {
                Form frm = new Form();
                frm.Text = "サンプル表示";
                frm.FormBorderStyle = FormBorderStyle.FixedToolWindow;
                frm.StartPosition = FormStartPosition.CenterParent;
                frm.ShowInTaskbar = false;
                frm.ClientSize = new Size(240, 60);
                frm.BackColor = this.txt_backColor.BackColor;
                // The TrackBar value becomes an opacity through division by 10.0, so Value 8 gives
                // 0.8. The floating-point divisor keeps the fraction that integer division would
                // drop.
                frm.Opacity = this.trb_toumeido.Value / 10.0;

                TextBox txt = new TextBox();
                txt.ReadOnly = true;
                txt.TabStop = false;
                // The sample pairs the two picked colors the same way: the box color on the text
                // box and the background color on the form.
                txt.BackColor = this.txt_foreColor.BackColor;
                txt.Location = new Point(12, 20);
                txt.Width = 216;
                txt.Text = "サンプル";
                frm.Controls.Add(txt);

                frm.ShowDialog(this);
                // Disposing the form also disposes the text box added to its Controls.
                frm.Dispose();
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region メールアカウント設定

        private void Cmb_AccountKbn_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each account page has its own handler, and each passes that page's controls to the
            // shared set_imap_enabled.
            set_imap_enabled(this.Cmb_AccountKbn_1, this.lbl_imap_account_1, this.txt_imap_account_1, this.lbl_imap_tyuuigaki_1);
        }

        private void Cmb_AccountKbn2_SelectedIndexChanged(object sender, EventArgs e)
        {
            set_imap_enabled(this.Cmb_AccountKbn_2, this.lbl_imap_account_2, this.txt_imap_account_2, this.lbl_imap_tyuuigaki_2);
        }

        private void Cmb_AccountKbn3_SelectedIndexChanged(object sender, EventArgs e)
        {
            set_imap_enabled(this.Cmb_AccountKbn_3, this.lbl_imap_account_3, this.txt_imap_account_3, this.lbl_imap_tyuuigaki_3);
        }

        /// <summary>
        /// ＩＭＡＰの時だけIMAPアカウント名を入力可能にする
        /// </summary>
        private void set_imap_enabled(ComboBox cmb, Label lbl, TextBox txt, Label lbl_tyuui)
        {
            // Any other text, including an empty selection or "ＰＯＰ３", disables the three controls.
            bool imap = (cmb.Text == "ＩＭＡＰ");

            lbl.Enabled = imap;
            txt.Enabled = imap;
            lbl_tyuui.Enabled = imap;
        }

        #endregion

        #region 着信時・FAX送受信時メール通知

        private void rbtn_kitei_Click(object sender, EventArgs e)
        {
            // Click fires on user action only, so init_Form sets these buttons itself from
            // rbtn_customize.
            this.btn_customize.Enabled = false;
            this.btn_customize_fax.Enabled = false;
        }

        private void rbtn_customize_Click(object sender, EventArgs e)
        {
            this.btn_customize.Enabled = true;
            this.btn_customize_fax.Enabled = true;
        }

        //着信時メッセージのカスタマイズ
        private void btn_customize_Click(object sender, EventArgs e)
        {
            disp_message_customize("M_SOUSHIN_BUNSHO");
        }

        //FAX送受信時メッセージのカスタマイズ
        private void btn_customize_fax_Click(object sender, EventArgs e)
        {
            try
            {
                // FAX message customization uses a separate form that takes no table name.
                message_customize_fax frm = new message_customize_fax();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 着信時の通知文（メール・LINE・トースト）のカスタマイズ画面を表示
        /// </summary>
        private void disp_message_customize(string table_name)
        {
            try
            {
                // Shared by three callers that differ only in the table name they pass.
                message_customize frm = new message_customize(table_name);
                frm.ShowDialog(this);
                frm.Dispose();
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region 着信時・FAX送受信時LINE通知

        private void rbtn_line_kitei_CheckedChanged(object sender, EventArgs e)
        {
            // Both handlers compute the same result from rbtn_line_customize, so whichever radio
            // raises CheckedChanged, the two buttons end up consistent.
            this.btn_line_customize.Enabled = this.rbtn_line_customize.Checked;
            this.btn_line_customize_fax.Enabled = this.rbtn_line_customize.Checked;
        }

        private void rbtn_line_customize_CheckedChanged(object sender, EventArgs e)
        {
            this.btn_line_customize.Enabled = this.rbtn_line_customize.Checked;
            this.btn_line_customize_fax.Enabled = this.rbtn_line_customize.Checked;
        }

        //着信時LINEメッセージのカスタマイズ
        private void btn_line_customize_Click(object sender, EventArgs e)
        {
            disp_message_customize("M_SOUSHIN_BUNSHO_LINE");
        }

        //FAX送受信時LINEメッセージのカスタマイズ
        private void btn_line_customize_fax_Click(object sender, EventArgs e)
        {
            try
            {
                message_customize_fax_line frm = new message_customize_fax_line();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region メールtoFAX設定

        private void chk_mail_to_fax_CheckedChanged(object sender, EventArgs e)
        {
            // The whole m2f tab control is disabled while the feature is off, which greys out the
            // pages inside it.
            this.m2f_tabControl.Enabled = this.chk_mail_to_fax.Checked;
        }

        private void m2f_rbtn_all_Click(object sender, EventArgs e)
        {
            // These are Click handlers, so init_Form sets the group's Enabled state itself after
            // loading.
            this.m2f_grp_uketsuke_kanou.Enabled = false;
        }

        private void m2f_rbtn_tokutei_nomi_Click(object sender, EventArgs e)
        {
            this.m2f_grp_uketsuke_kanou.Enabled = true;
        }

        private void m2f_Cmb_AccountKbn_SelectedIndexChanged(object sender, EventArgs e)
        {
            set_imap_enabled(this.m2f_Cmb_AccountKbn, this.m2f_lbl_imap_account, this.m2f_txt_imap_account, this.m2f_lbl_imap_tyuuigaki);
        }

        #endregion

        #region 自動応答・自動転送設定

        private void rbtn_onsei_gousei_CheckedChanged(object sender, EventArgs e)
        {
            set_jidou_outou_enabled();
        }

        private void rbtn_onsei_file_CheckedChanged(object sender, EventArgs e)
        {
            set_jidou_outou_enabled();
        }

        private void rbtn_muon_outou_CheckedChanged(object sender, EventArgs e)
        {
            set_jidou_outou_enabled();
        }

        private void rbtn_outou_nashi_CheckedChanged(object sender, EventArgs e)
        {
            set_jidou_outou_enabled();
        }

        private void chk_jidou_tensou_CheckedChanged(object sender, EventArgs e)
        {
            set_jidou_outou_enabled();
        }

        /// <summary>
        /// 選んだ自動応答の方法に合わせて入力可否を切り替える。
        /// 自動応答する時だけ、応答後の自動転送を選べる。
        /// </summary>
        private void set_jidou_outou_enabled()
        {
            this.txt_onsei_mongon.Enabled = this.rbtn_onsei_gousei.Checked;
            this.pan_onsei_file.Enabled = this.rbtn_onsei_file.Checked;

            // outou is true for the three answering modes and false when rbtn_outou_nashi is
            // chosen or nothing is selected.
            bool outou = this.rbtn_onsei_gousei.Checked || this.rbtn_onsei_file.Checked || this.rbtn_muon_outou.Checked;
            this.chk_jidou_tensou.Enabled = outou;

            // Example: with rbtn_outou_nashi chosen and chk_jidou_tensou still ticked, outou and
            // tensou are false. The checkbox keeps its tick, but it and the address field are
            // disabled.
            bool tensou = outou && this.chk_jidou_tensou.Checked;
            this.lbl_tensousaki_sip_addr.Enabled = tensou;
            this.txt_tensousaki_sip_addr.Enabled = tensou;
        }

        private void btn_onsei_wav_select_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog dialog = new OpenFileDialog();

                dialog.FileName = "";           //ファイル名(デフォルトで表示されるファイル名)
                dialog.Filter = "WAVファイル(*.wav)|*.wav";   //[ファインの種類]に表示される選択肢
                dialog.Title = "音声ファイルを指定してください。"; //ダイアログボックスタイトルを指定
                dialog.CheckPathExists = true;                  //存在しないパス名、ファイル名の警告
                // RestoreDirectory puts the process's current directory back after browsing, so
                // relative paths used elsewhere are unaffected.
                dialog.RestoreDirectory = true;

                // Cancelling disposes the dialog and keeps the previous file name.
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    dialog.Dispose();
                    return;
                }

                txt_onsei_wav_fname.Text = dialog.FileName;

                dialog.Dispose();
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region クライアントアクセス制限

        private void chk_access_seigen_CheckedChanged(object sender, EventArgs e)
        {
            this.client_access_pan.Enabled = this.chk_access_seigen.Checked;
        }

        //グリッドクリック時処理
        private void dgv_ca_ichiran_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            int index = e.RowIndex;

            //ヘッダ行なら処理を抜ける
            if (index < 0)
            {
                // RowIndex is -1 for the column header row.
                return;
            }

            if (dgv_ca_ichiran.RowCount > 0)
            {
                // Cells[name] needs grid columns with exactly these names. A DBNull value becomes
                // an empty string through ToString.
                txt_ca_id.Text = dgv_ca_ichiran.Rows[index].Cells["ID"].Value.ToString();
                txt_ca_ip_addr.Text = dgv_ca_ichiran.Rows[index].Cells["IPアドレス"].Value.ToString();
                txt_ca_mac_addr.Text = dgv_ca_ichiran.Rows[index].Cells["MACアドレス"].Value.ToString();
                txt_ca_passwd.Text = dgv_ca_ichiran.Rows[index].Cells["本パスワード"].Value.ToString();
            }
        }

        //新規ボタン押下時の処理
        private void btn_ca_new_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                //項目初期化
                txt_ca_id.Text = "";
                txt_ca_ip_addr.Text = "";
                txt_ca_mac_addr.Text = "";
                txt_ca_passwd.Text = "";

                //ID新規算出
                if (!select_ca_id_max_from_DB())
                {
                    Cursor.Current = Cursors.Default;
                    return;
                }

                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Cursor.Current = Cursors.Default;
            }
        }

        //DBから最大ID検索
        private bool select_ca_id_max_from_DB()
        {
            bool ret = false;
            // Open sits outside the try, so a failure to open goes to the caller's catch instead
            // of the message box below, and the finally does not run for it.
            SqlCeConnection sqlConnection = new SqlCeConnection(Properties.Settings.Default.App_Data);
            sqlConnection.Open();

            try
            {
                // max(id) + 1 is the number after the highest ID, so IDs 1, 2 and 5 give 6 and
                // gaps are not reused. On an empty table max is NULL, so the sum is NULL too.
                string sql_str = "SELECT max(id) + 1 FROM m_client_access";

                var dataSet = new System.Data.DataSet();
                using (var da = new SqlCeDataAdapter(sql_str, sqlConnection))
                {
                    da.Fill(dataSet);
                    da.Dispose();
                }

                //空のテーブルは１から
                if (!string.IsNullOrEmpty(dataSet.Tables[0].Rows[0][0].ToString()))
                {
                    txt_ca_id.Text = dataSet.Tables[0].Rows[0][0].ToString();
                }
                else
                {
                    txt_ca_id.Text = "1";
                }

                ret = true;
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ret = false;
            }
            finally
            {
                sqlConnection.Close();
            }

            return ret;
        }

        //登録更新処理
        private void btn_ca_insert_Click(object sender, EventArgs e)
        {
            try
            {
                // Checks run in this order: ID, IP presence, IP format, existence. Each failure
                // restores the cursor and returns.
                Cursor.Current = Cursors.WaitCursor;

                //入力チェック---------------------------------
                if (!ca_id_check("登録"))
                {
                    Cursor.Current = Cursors.Default;
                    return;
                }

                //未入力
                if (string.IsNullOrEmpty(txt_ca_ip_addr.Text.Trim()))
                {
                    Logs_MessageBox.Show("IPアドレスが未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txt_ca_ip_addr.Focus();
                    Cursor.Current = Cursors.Default;
                    return;
                }

                //IPアドレスの形式
                if (!CheckIPAddress(txt_ca_ip_addr.Text.Trim()))
                {
                    Logs_MessageBox.Show("IPアドレスが正しくありません。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txt_ca_ip_addr.Focus();
                    Cursor.Current = Cursors.Default;
                    return;
                }

                //DB存在チェック
                int ExistCheck = exist_check_ca_for_DB(txt_ca_id.Text);
                if (ExistCheck < 0)
                {
                    Cursor.Current = Cursors.Default;
                    return;
                }

                //変更確認
                DialogResult ret;
                if (ExistCheck > 0)
                {
                    ret = Logs_MessageBox.Show("このIDは既に登録済みです。更新しますか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                }
                else
                {
                    ret = Logs_MessageBox.Show("このクライアントアクセス制限を登録しますか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                }
                if (ret != DialogResult.OK)
                {
                    Cursor.Current = Cursors.Default;
                    return;
                }

                //----------------------------------------------

                //DBに存在しない場合は新規登録、存在したら更新
                string sql_str;
                // No matching rows gives an INSERT; an existing row gives an UPDATE of that ID.
                if (ExistCheck == 0)
                {
                    sql_str = "INSERT INTO m_client_access (id, ip_addr, mac_addr, passwd) VALUES (@id, @ip_addr, @mac_addr, @passwd)";
                }
                else
                {
                    sql_str = "UPDATE m_client_access SET ip_addr = @ip_addr, mac_addr = @mac_addr, passwd = @passwd WHERE id = @id";
                }
                // true binds all four parameters, which both statements use.
                if (!execute_ca_db(sql_str, true))
                {
                    Cursor.Current = Cursors.Default;
                    return;
                }

                //再度リスト表示
                if (!select_ca_from_DB())
                {
                    Cursor.Current = Cursors.Default;
                    return;
                }

                if (ExistCheck == 0)
                {
                    Logs_MessageBox.Show("登録しました。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    Logs_MessageBox.Show("更新しました。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Cursor.Current = Cursors.Default;
            }
        }

        //削除ボタン押下時処理
        private void btn_ca_delete_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                //入力チェック---------------------------------
                if (!ca_id_check("削除"))
                {
                    Cursor.Current = Cursors.Default;
                    return;
                }

                //削除確認
                DialogResult ret = Logs_MessageBox.Show("このクライアントアクセス制限を削除しますか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                // Existence is checked only after the user confirms.
                if (ret == DialogResult.OK)
                {
                    //存在チェック
                    int ExistCheck = exist_check_ca_for_DB(txt_ca_id.Text);
                    if (ExistCheck < 0)
                    {
                        Cursor.Current = Cursors.Default;
                        return;
                    }
                    if (ExistCheck == 0)
                    {
                        Logs_MessageBox.Show("IDが存在しません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txt_ca_id.Focus();
                        Cursor.Current = Cursors.Default;
                        return;
                    }

                    //削除
                    if (!execute_ca_db("DELETE FROM m_client_access WHERE id = @id", false))
                    {
                        Cursor.Current = Cursors.Default;
                        return;
                    }

                    //項目初期化
                    txt_ca_id.Text = "";
                    txt_ca_ip_addr.Text = "";
                    txt_ca_mac_addr.Text = "";
                    txt_ca_passwd.Text = "";

                    //再度リスト表示
                    if (!select_ca_from_DB())
                    {
                        Cursor.Current = Cursors.Default;
                        return;
                    }

                    Logs_MessageBox.Show("削除しました。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// クライアントアクセス制限のIDの入力チェック（未入力・数値・マイナス）
        /// </summary>
        private bool ca_id_check(string syori)
        {
            //未入力
            if (string.IsNullOrEmpty(txt_ca_id.Text.Trim()))
            {
                Logs_MessageBox.Show("IDが未入力のため、" + syori + "できません。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txt_ca_id.Focus();
                return false;
            }

            //数値かどうか
            if (!Validation.IsNumeric(txt_ca_id.Text.Trim()))
            {
                Logs_MessageBox.Show("IDが数値ではありません。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txt_ca_id.Focus();
                return false;
            }

            // Zero passes and only negative values are refused. long.Parse accepts values larger
            // than int, which the later int.Parse calls do not.
            if (long.Parse(txt_ca_id.Text.Trim()) < 0)
            {
                Logs_MessageBox.Show("IDにマイナス値は使用できません。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txt_ca_id.Focus();
                return false;
            }

            return true;
        }

        //DB存在チェック
        private int exist_check_ca_for_DB(string id)
        {
            // -1 はエラー（表示済み）、それ以外は該当行数
            int ret_cnt = -1;

            SqlCeConnection sqlConnection = new SqlCeConnection(Properties.Settings.Default.App_Data);
            // Open sits outside the try, so a connection failure goes to the caller instead of
            // returning -1.
            sqlConnection.Open();

            try
            {
                string sql_str = "SELECT id FROM m_client_access WHERE id = @id";

                var dataSet = new System.Data.DataSet();
                using (var da = new SqlCeDataAdapter(sql_str, sqlConnection))
                {
                    // Parsed as int, so a non-numeric or out-of-range ID throws and takes the -1
                    // path.
                    da.SelectCommand.Parameters.AddWithValue("@id", int.Parse(id.Trim()));
                    da.Fill(dataSet);
                    da.Dispose();
                }
                ret_cnt = dataSet.Tables[0].Rows.Count;
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ret_cnt = -1;
            }
            finally
            {
                sqlConnection.Close();
            }

            return ret_cnt;
        }

        /// <summary>
        /// m_client_access への登録・更新・削除を実行（値は入力欄からパラメータで渡す）
        /// </summary>
        private bool execute_ca_db(string sql_str, bool atai_ari)
        {
            bool ret = false;
            SqlCeConnection sqlConnection = new SqlCeConnection(Properties.Settings.Default.App_Data);
            sqlConnection.Open();
            // The statement runs in a transaction that is committed on success and rolled back on
            // any exception before the error is shown.
            SqlCeTransaction sqlTrans = sqlConnection.BeginTransaction();
            SqlCeCommand cmd = sqlConnection.CreateCommand();
            cmd.Transaction = sqlTrans;
            try
            {
                cmd.CommandText = sql_str;
                // @id is bound for every statement. atai_ari adds the other three, which only
                // INSERT and UPDATE reference.
                cmd.Parameters.AddWithValue("@id", int.Parse(txt_ca_id.Text.Trim()));
                if (atai_ari)
                {
                    cmd.Parameters.AddWithValue("@ip_addr", txt_ca_ip_addr.Text.Trim());
                    // Only the IP address is trimmed; the MAC address and password are stored as
                    // typed.
                    cmd.Parameters.AddWithValue("@mac_addr", txt_ca_mac_addr.Text);
                    cmd.Parameters.AddWithValue("@passwd", txt_ca_passwd.Text);
                }

                cmd.ExecuteNonQuery();
                sqlTrans.Commit();
                ret = true;
            }
            catch (Exception ex)
            {
                sqlTrans.Rollback();
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ret = false;
            }
            finally
            {
                // Closing in finally covers both the committed and the rolled-back path.
                sqlConnection.Close();
            }

            return ret;
        }

        #endregion

        #region 自局番号

        //新規登録処理
        private bool insert_gaisen_db()
        {
            bool ret = false;
            SqlCeConnection sqlConnection = new SqlCeConnection(Properties.Settings.Default.App_Data);
            sqlConnection.Open();
            SqlCeTransaction sqlTrans = sqlConnection.BeginTransaction();
            SqlCeCommand cmd = sqlConnection.CreateCommand();
            cmd.Transaction = sqlTrans;
            try
            {
                // The "\r\n" joins only spread the SQL text over lines; they do not change the
                // statement.
                cmd.CommandText = "INSERT INTO m_gaisen (" + "\r\n" +
                                  "id," + "\r\n" +
                                  "gaisen_tel," + "\r\n" +
                                  "youto," + "\r\n" +
                                  "daihyou_tel" + "\r\n" +
                                  ") VALUES (" + "\r\n" +
                                  "@id," + "\r\n" +
                                  "@gaisen_tel," + "\r\n" +
                                  "@youto," + "\r\n" +
                                  "@daihyou_tel" + "\r\n" +
                                  ")" + "\r\n";
                // A non-integer txt_gaisen_id makes int.Parse throw inside the try, so the
                // transaction is rolled back and false is returned.
                cmd.Parameters.AddWithValue("@id", int.Parse(txt_gaisen_id.Text.Trim()));
                cmd.Parameters.AddWithValue("@gaisen_tel", txt_gaisen_tel.Text);
                cmd.Parameters.AddWithValue("@youto", txt_gaisen_youto.Text);
                cmd.Parameters.AddWithValue("@daihyou_tel", txt_gaisen_daihyou_tel.Text);

                cmd.ExecuteNonQuery();
                sqlTrans.Commit();
                ret = true;
            }
            catch (Exception ex)
            {
                sqlTrans.Rollback();
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ret = false;
            }
            finally
            {
                sqlConnection.Close();
            }

            return ret;
        }

        //更新処理
        private bool update_gaisen_db()
        {
            bool ret = false;
            SqlCeConnection sqlConnection = new SqlCeConnection(Properties.Settings.Default.App_Data);
            sqlConnection.Open();
            SqlCeTransaction sqlTrans = sqlConnection.BeginTransaction();
            SqlCeCommand cmd = sqlConnection.CreateCommand();
            cmd.Transaction = sqlTrans;
            try
            {
                cmd.CommandText = "UPDATE m_gaisen SET" + "\r\n" +
                                  "gaisen_tel = @gaisen_tel," + "\r\n" +
                                  "youto = @youto," + "\r\n" +
                                  "daihyou_tel = @daihyou_tel" + "\r\n" +
                                  "WHERE id = @id" + "\r\n";
                // Parameters are bound by name, so adding @id last does not have to follow its
                // place in the SQL text.
                cmd.Parameters.AddWithValue("@gaisen_tel", txt_gaisen_tel.Text);
                cmd.Parameters.AddWithValue("@youto", txt_gaisen_youto.Text);
                cmd.Parameters.AddWithValue("@daihyou_tel", txt_gaisen_daihyou_tel.Text);
                cmd.Parameters.AddWithValue("@id", int.Parse(txt_gaisen_id.Text.Trim()));

                cmd.ExecuteNonQuery();
                sqlTrans.Commit();
                ret = true;
            }
            catch (Exception ex)
            {
                sqlTrans.Rollback();
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ret = false;
            }
            finally
            {
                sqlConnection.Close();
            }

            return ret;
        }

        #endregion

        #region メンテナンス

        //旧着信履歴データ ⇒ 新着信履歴データ コンバート
        private void btn_tyakureki_convert_Click(object sender, EventArgs e)
        {
            try
            {
                // RunWorkerAsync throws InvalidOperationException while the worker is busy, so a
                // second start is simply ignored here.
                if (this.backgroundWorker1.IsBusy)
                {
                    return;
                }

                if (Logs_MessageBox.Show("旧着信履歴データを新着信履歴データにコンバートしますか？", "確認",
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                {
                    return;
                }

                // The button stays disabled until the final Invoke in DoWork re-enables it.
                this.btn_tyakureki_convert.Enabled = false;
                // The current caption is passed in so that DoWork can restore it after the
                // progress text has replaced it.
                this.backgroundWorker1.RunWorkerAsync(this.btn_tyakureki_convert.Text);
            }
            catch (Exception ex)
            {
                this.btn_tyakureki_convert.Enabled = true;
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // DoWork runs on a thread-pool thread, so every control access below goes through
            // BeginInvoke or Invoke.
            string btn_text = (string)e.Argument;
            int kensu = 0;
            string kekka;
            MessageBoxIcon icon;

            try
            {
                //tyakushin_rireki.id を m_kokyaku から電話番号で埋める（進捗はボタンに表示）
                kensu = Main_Upgrade_DB_UpdateForm.convert_tyakushin_rireki((done, total) =>
                {
                    this.BeginInvoke((MethodInvoker)delegate
                    {
                        this.btn_tyakureki_convert.Text = "コンバート中…　" + done.ToString() + " / " + total.ToString();
                    });
                });

                kekka = "着信履歴のコンバートが完了しました。（" + kensu.ToString() + "件）";
                icon = MessageBoxIcon.Information;
            }
            catch (Exception ex)
            {
                kekka = "着信履歴のコンバートに失敗しました。\r\n" + ex.Message;
                icon = MessageBoxIcon.Error;
            }

            //画面に結果を表示
            this.Invoke((MethodInvoker)delegate
            {
                this.btn_tyakureki_convert.Text = btn_text;
                this.btn_tyakureki_convert.Enabled = true;
                // The caption follows the icon: the error caption after a failure, the
                // confirmation caption otherwise.
                Logs_MessageBox.Show(kekka, icon == MessageBoxIcon.Error ? "エラー" : "確認", MessageBoxButtons.OK, icon);
            });
        }

        #endregion
    }
}
