/*
 * Part of the settings form. It checks dotted IPv4 text and copies the values in
 * Properties.Settings.Default into the row with id '01' of the setting table in a SQL Server CE
 * database. It also enables or disables the voice and sound panels from radio buttons, picks a WAV
 * file into a text box, and shows a clicked grid row's ID and status. input_setting_for_db reads
 * only Properties.Settings.Default, not the form's controls, so new values must be stored there
 * before it is called. It builds one UPDATE string in which each value is turned into a SQL
 * literal by sql_atai.
 */
using System;
using System.CodeDom.Compiler;
using System.Data.SqlServerCe;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Web;
using System.Windows.Forms;
using MailKit;
using MailKit.Net.Imap;
using MailKit.Net.Pop3;
using MailKit.Net.Smtp;
using MailKit.Search;
using MimeKit;
using System.ServiceModel.Channels;
using Microsoft.VisualBasic;
using Newtonsoft.Json.Linq;

namespace Hikari_FAX_Denwa_CTI
{
    public partial class Settei : Form
    {
        /// <summary>
        // 入力されたIPアドレスをチェックして
        // 正規のものかどうか判別
        /// </summary>
        /// <param name="ip">入力されたIPアドレス</param>
        public bool CheckIPAddress(string ip)
        {
            int cnt = ip.Length - ip.Replace(".".ToString(), "").Length;    //.  の数

            // Exactly three dots means Split gives exactly four segments, so "1.2.3" and
            // "1.2.3.4.5" are both rejected here.
            if (cnt != 3)
            {
                // Returning false here means no segment is parsed.
                return false;
            }
            // Empty segments are kept by Split, so "1..2.3" yields an empty string, which fails
            // the parse below.
            String[] ipArray = ip.Split('.');

            // Each of the four segments must parse as an integer and lie in 0 to 255; the first
            // failure returns false.
            foreach (var _ip in ipArray)
            {
                // int.Parse throws on empty, non-numeric or out-of-range text such as "abc" or
                // "99999999999", and the catch turns that into false.
                try
                {
                    // int.Parse uses the default integer style, so text like "010" or " 7" also
                    // parses.
                    int.Parse(_ip);
                }
                catch
                {
                    // Any parse failure, including overflow, ends the check at once.
                    return false;
                }
                //IPアドレスは０から２５５の間ならＯＫ
                if (int.Parse(_ip) < 0 || int.Parse(_ip) > 255)
                {
                    // A value such as 256 or -1 parses but falls outside the octet range.
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        // 設定のUPDATE文を作成
        /// </summary>
        private bool input_setting_for_db()
        {
            // Result for the caller: true only after the UPDATE ran and the transaction committed.
            bool Kekka = false;

            // The connection string is read from the App_Data setting.
            SqlCeConnection Con = new SqlCeConnection(Properties.Settings.Default.App_Data);

            // Open and BeginTransaction sit outside the try below, so a failure there propagates
            // to the caller instead of showing the message box and returning false.
            Con.Open();

            // The whole UPDATE runs in this transaction so that it is either committed in full or
            // rolled back.
            SqlCeTransaction MyTrans = Con.BeginTransaction();     //トランザクション定義

            // The command must be tied to the transaction before execution, as the next step does;
            // SQL Server CE needs this for a command on a connection with an open transaction.
            SqlCeCommand Cmd = Con.CreateCommand();               //SQLを作成　Command文用		

            // Binds the command to the transaction opened above.
            Cmd.Transaction = MyTrans;

            // The polling value is written unquoted (mode 2), so an empty setting is turned into
            // the word NULL; sql_atai would also return null for empty text, so both paths give a
            // SQL NULL.
            string Recv_Poring_ = "";
            // A non-empty value goes into the SQL unchanged and unquoted, so its text must be
            // valid for the column.
            if (String.IsNullOrEmpty(Properties.Settings.Default.Recv_Poring))
                Recv_Poring_ = "NULL";
            else
                Recv_Poring_ = Properties.Settings.Default.Recv_Poring;

            // Holds the first polling flag as text for a mode 1 (quoted) column.
            string Recv_Poring_Flag_ = "";
            // The comparison is case-sensitive: only "ON" gives "1"; "on", null or any other text
            // gives "0". The result is stored quoted, as '1' or '0'.
            if (Properties.Settings.Default.Recv_Poring_Flag == "ON")
                Recv_Poring_Flag_ = "1";
            else
                Recv_Poring_Flag_ = "0";

            // Same empty-to-NULL handling as the first polling value, for the second account.
            string Recv_Poring2_ = "";
            // Any non-empty text is passed through unchanged and unquoted.
            if (String.IsNullOrEmpty(Properties.Settings.Default.Recv_Poring2))
                Recv_Poring2_ = "NULL";
            else
                Recv_Poring2_ = Properties.Settings.Default.Recv_Poring2;

            // Same ON-to-"1" mapping as the first flag, for the second account.
            string Recv_Poring_Flag2_ = "";
            // Only the exact text "ON" counts as on.
            if (Properties.Settings.Default.Recv_Poring_Flag2 == "ON")
                Recv_Poring_Flag2_ = "1";
            else
                Recv_Poring_Flag2_ = "0";

            // Same empty-to-NULL handling, for the third account.
            string Recv_Poring3_ = "";
            // Any non-empty text is passed through unchanged and unquoted.
            if (String.IsNullOrEmpty(Properties.Settings.Default.Recv_Poring3))
                Recv_Poring3_ = "NULL";
            else
                Recv_Poring3_ = Properties.Settings.Default.Recv_Poring3;

            // Same ON-to-"1" mapping, for the third account.
            string Recv_Poring_Flag3_ = "";
            // Only the exact text "ON" counts as on.
            if (Properties.Settings.Default.Recv_Poring_Flag3 == "ON")
                Recv_Poring_Flag3_ = "1";
            else
                Recv_Poring_Flag3_ = "0";

            // Same empty-to-NULL handling, for the m2f polling value.
            string m2f_Recv_Poring_ = "";
            // Any non-empty text is passed through unchanged and unquoted.
            if (String.IsNullOrEmpty(Properties.Settings.Default.m2f_Recv_Poring))
                m2f_Recv_Poring_ = "NULL";
            else
                m2f_Recv_Poring_ = Properties.Settings.Default.m2f_Recv_Poring;

            // Same ON-to-"1" mapping, for the m2f polling flag.
            string m2f_Recv_Poring_Flag_ = "";
            // Only the exact text "ON" counts as on.
            if (Properties.Settings.Default.m2f_Recv_Poring_Flag == "ON")
                m2f_Recv_Poring_Flag_ = "1";
            else
                m2f_Recv_Poring_Flag_ = "0";

            // Each column is set to sql_atai of a setting. Mode 1 quotes the value and doubles
            // embedded quotes, and mode 2 writes it bare; only trb_toumeido, the two saisei_kaisu
            // counts and the four polling values use mode 2. Every assignment ends with a comma
            // except the last one, Line_chk_tsuuchi_houhou, which is followed directly by WHERE.
            // The column client_access_flag takes the chk_access_seigen setting. Adding a column
            // means adding one line here with a trailing comma and keeping the last line without
            // one.
            Cmd.CommandText =
                "UPDATE setting SET" +
                "\r\nsip_svr_addr = " + sql_atai(Properties.Settings.Default.sip_svr_addr, 1) + "," +
                "\r\ncmb_dijest_ninsyou = " + sql_atai(Properties.Settings.Default.cmb_dijest_ninsyou, 1) + "," +
                "\r\nuser_id = " + sql_atai(Properties.Settings.Default.user_id, 1) + "," +
                "\r\npasswd = " + sql_atai(Properties.Settings.Default.passwd, 1) + "," +
                "\r\ninner_number = " + sql_atai(Properties.Settings.Default.inner_number, 1) + "," +
                "\r\nport = " + sql_atai(Properties.Settings.Default.port, 1) + "," +
                "\r\ntop_most = " + sql_atai(Properties.Settings.Default.top_most, 1) + "," +
                "\r\ndisp_timer = " + sql_atai(Properties.Settings.Default.disp_timer, 1) + "," +
                "\r\npc_name = " + sql_atai(Properties.Settings.Default.pc_name, 1) + "," +
                "\r\nip_addr = " + sql_atai(Properties.Settings.Default.ip_addr, 1) + "," +
                "\r\ngw_addr = " + sql_atai(Properties.Settings.Default.gw_addr, 1) + "," +
                "\r\nmac_addr = " + sql_atai(Properties.Settings.Default.mac_addr, 1) + "," +
                "\r\nlisten_port = " + sql_atai(Properties.Settings.Default.listen_port, 1) + "," +
                "\r\npopup_disp = " + sql_atai(Properties.Settings.Default.popup_disp, 1) + "," +
                "\r\ndisp_posi_normal = " + sql_atai(Properties.Settings.Default.disp_posi_normal, 1) + "," +
                "\r\ndisp_poji_mini = " + sql_atai(Properties.Settings.Default.disp_poji_mini, 1) + "," +
                "\r\npopupMini_box_argb = " + sql_atai(Properties.Settings.Default.popupMini_box_argb, 1) + "," +
                "\r\npopupMini_back_argb = " + sql_atai(Properties.Settings.Default.popupMini_back_argb, 1) + "," +
                "\r\ntrb_toumeido = " + sql_atai(Properties.Settings.Default.trb_toumeido, 2) + "," +

                "\r\nchk_no_disp_on_fax = " + sql_atai(Properties.Settings.Default.chk_no_disp_on_fax, 1) + "," +
                "\r\nToast_Title = " + sql_atai(Properties.Settings.Default.Toast_Title, 1) + "," +
                "\r\nToast_tuuchi = " + sql_atai(Properties.Settings.Default.Toast_tuuchi, 1) + "," +
                "\r\ntyakushin_dousa = " + sql_atai(Properties.Settings.Default.tyakushin_dousa, 1) + "," +
                "\r\ntou_mess = " + sql_atai(Properties.Settings.Default.tou_mess, 1) + "," +
                "\r\nmitou_mess1 = " + sql_atai(Properties.Settings.Default.mitou_mess1, 1) + "," +
                "\r\nmitou_mess2 = " + sql_atai(Properties.Settings.Default.mitou_mess2, 1) + "," +
                "\r\nwav_file = " + sql_atai(Properties.Settings.Default.wav_file, 1) + "," +
                "\r\ntou_saisei_kaisu = " + sql_atai(Properties.Settings.Default.tou_saisei_kaisu, 2) + "," + //数値は2に[']がつかない
                "\r\nmitou_saisei_kaisu = " + sql_atai(Properties.Settings.Default.mitou_saisei_kaisu, 2) + "," + //数値は2に[']がつかない
                //通知1
                "\r\nUSER_NM = " + sql_atai(Properties.Settings.Default.USER_NM, 1) + "," +
                "\r\nMail = " + sql_atai(Properties.Settings.Default.Mail, 1) + "," +
                "\r\nAccountKbn = " + sql_atai(Properties.Settings.Default.AccountKbn, 1) + "," +
                "\r\nRecvSvr_Addr = " + sql_atai(Properties.Settings.Default.RecvSvr_Addr, 1) + "," +
                "\r\nRecvSvr_Port = " + sql_atai(Properties.Settings.Default.RecvSvr_Port, 1) + "," +
                "\r\nSendSvr_Addr = " + sql_atai(Properties.Settings.Default.SendSvr_Addr, 1) + "," +
                "\r\nSendSvr_Port = " + sql_atai(Properties.Settings.Default.SendSvr_Port, 1) + "," +
                "\r\nRecvSvr_SSL = " + sql_atai(Properties.Settings.Default.RecvSvr_SSL, 1) + "," +
                "\r\nSendSvr_SSL = " + sql_atai(Properties.Settings.Default.SendSvr_SSL, 1) + "," +
                "\r\nSMTP_Auth_Houshiki = " + sql_atai(Properties.Settings.Default.SMTP_Auth_Houshiki, 1) + "," +
                "\r\nAccountNM = " + sql_atai(Properties.Settings.Default.AccountNM, 1) + "," +
                "\r\nMPasswd = " + sql_atai(Properties.Settings.Default.MPasswd, 1) + "," +
                "\r\nSMTP_Auth = " + sql_atai(Properties.Settings.Default.SMTP_Auth, 1) + "," +
                "\r\nIMAP4_AccountNM = " + sql_atai(Properties.Settings.Default.IMAP4_AccountNM, 1) + "," +
                "\r\nRecvPoring = " + sql_atai(Recv_Poring_, 2) + "," +
                "\r\nRecvPoringFlag = " + sql_atai(Recv_Poring_Flag_, 1) + "," +
                //通知2
                "\r\nUSER_NM2 = " + sql_atai(Properties.Settings.Default.USER_NM2, 1) + "," +
                "\r\nMail2 = " + sql_atai(Properties.Settings.Default.Mail2, 1) + "," +
                "\r\nAccountKbn2 = " + sql_atai(Properties.Settings.Default.AccountKbn2, 1) + "," +
                "\r\nRecvSvr_Addr2 = " + sql_atai(Properties.Settings.Default.RecvSvr_Addr2, 1) + "," +
                "\r\nRecvSvr_Port2 = " + sql_atai(Properties.Settings.Default.RecvSvr_Port2, 1) + "," +
                "\r\nSendSvr_Addr2 = " + sql_atai(Properties.Settings.Default.SendSvr_Addr2, 1) + "," +
                "\r\nSendSvr_Port2 = " + sql_atai(Properties.Settings.Default.SendSvr_Port2, 1) + "," +
                "\r\nRecvSvr_SSL2 = " + sql_atai(Properties.Settings.Default.RecvSvr_SSL2, 1) + "," +
                "\r\nSendSvr_SSL2 = " + sql_atai(Properties.Settings.Default.SendSvr_SSL2, 1) + "," +
                "\r\nSMTP_Auth_Houshiki2 = " + sql_atai(Properties.Settings.Default.SMTP_Auth_Houshiki2, 1) + "," +
                "\r\nAccountNM2 = " + sql_atai(Properties.Settings.Default.AccountNM2, 1) + "," +
                "\r\nMPasswd2 = " + sql_atai(Properties.Settings.Default.MPasswd2, 1) + "," +
                "\r\nSMTP_Auth2 = " + sql_atai(Properties.Settings.Default.SMTP_Auth2, 1) + "," +
                "\r\nIMAP4_AccountNM2 = " + sql_atai(Properties.Settings.Default.IMAP4_AccountNM2, 1) + "," +
                "\r\nRecvPoring2 = " + sql_atai(Recv_Poring2_, 2) + "," +
                "\r\nRecvPoringFlag2 = " + sql_atai(Recv_Poring_Flag2_, 1) + "," +
                //通知3
                "\r\nUSER_NM3 = " + sql_atai(Properties.Settings.Default.USER_NM3, 1) + "," +
                "\r\nMail3 = " + sql_atai(Properties.Settings.Default.Mail3, 1) + "," +
                "\r\nAccountKbn3 = " + sql_atai(Properties.Settings.Default.AccountKbn3, 1) + "," +
                "\r\nRecvSvr_Addr3 = " + sql_atai(Properties.Settings.Default.RecvSvr_Addr3, 1) + "," +
                "\r\nRecvSvr_Port3 = " + sql_atai(Properties.Settings.Default.RecvSvr_Port3, 1) + "," +
                "\r\nSendSvr_Addr3 = " + sql_atai(Properties.Settings.Default.SendSvr_Addr3, 1) + "," +
                "\r\nSendSvr_Port3 = " + sql_atai(Properties.Settings.Default.SendSvr_Port3, 1) + "," +
                "\r\nRecvSvr_SSL3 = " + sql_atai(Properties.Settings.Default.RecvSvr_SSL3, 1) + "," +
                "\r\nSendSvr_SSL3 = " + sql_atai(Properties.Settings.Default.SendSvr_SSL3, 1) + "," +
                "\r\nSMTP_Auth_Houshiki3 = " + sql_atai(Properties.Settings.Default.SMTP_Auth_Houshiki3, 1) + "," +
                "\r\nAccountNM3 = " + sql_atai(Properties.Settings.Default.AccountNM3, 1) + "," +
                "\r\nMPasswd3 = " + sql_atai(Properties.Settings.Default.MPasswd3, 1) + "," +
                "\r\nSMTP_Auth3 = " + sql_atai(Properties.Settings.Default.SMTP_Auth3, 1) + "," +
                "\r\nIMAP4_AccountNM3 = " + sql_atai(Properties.Settings.Default.IMAP4_AccountNM3, 1) + "," +
                "\r\nRecvPoring3 = " + sql_atai(Recv_Poring3_, 2) + "," +
                "\r\nRecvPoringFlag3 = " + sql_atai(Recv_Poring_Flag3_, 1) + "," +
                //受信通知
                "\r\nTsuuchi1 = " + sql_atai(Properties.Settings.Default.Tsuuchi1, 1) + "," +
                "\r\nTsuuchi2 = " + sql_atai(Properties.Settings.Default.Tsuuchi2, 1) + "," +
                "\r\nTsuuchi3 = " + sql_atai(Properties.Settings.Default.Tsuuchi3, 1) + "," +
                "\r\nTsuuchi_Maddr_1 = " + sql_atai(Properties.Settings.Default.Tsuuchi_Maddr_1, 1) + "," +
                "\r\nTsuuchi_Maddr_2 = " + sql_atai(Properties.Settings.Default.Tsuuchi_Maddr_2, 1) + "," +
                "\r\nTsuuchi_Maddr_3 = " + sql_atai(Properties.Settings.Default.Tsuuchi_Maddr_3, 1) + "," +

                "\r\nMojiCode1 = " + sql_atai(Properties.Settings.Default.MojiCode1, 1) + "," +
                "\r\nMojiCode2 = " + sql_atai(Properties.Settings.Default.MojiCode2, 1) + "," +
                "\r\nMojiCode3 = " + sql_atai(Properties.Settings.Default.MojiCode3, 1) + "," +

                "\r\nSyurui1 = " + sql_atai(Properties.Settings.Default.Syurui1, 1) + "," +
                "\r\nSyurui2 = " + sql_atai(Properties.Settings.Default.Syurui2, 1) + "," +
                "\r\nSyurui3 = " + sql_atai(Properties.Settings.Default.Syurui3, 1) + "," +
                "\r\nMail_Title = " + sql_atai(Properties.Settings.Default.Mail_Title, 1) + "," +
                "\r\nMail_Title_FAX = " + sql_atai(Properties.Settings.Default.Mail_Title_FAX, 1) + "," +
                "\r\nOshirase = " + sql_atai(Properties.Settings.Default.Oshirase, 1) + "," +
                "\r\nOshirase_FAX = " + sql_atai(Properties.Settings.Default.Oshirase_FAX, 1) + "," +
                "\r\nchk_fax_tenpu = " + sql_atai(Properties.Settings.Default.chk_fax_tenpu, 1) + "," +
                "\r\nchk_mail_tsuuchi_houhou = " + sql_atai(Properties.Settings.Default.chk_mail_tsuuchi_houhou, 1) + "," +
                //Web画面表示
                "\r\nchk_web_1 = " + sql_atai(Properties.Settings.Default.chk_web_1, 1) + "," +
                "\r\nchk_web_2 = " + sql_atai(Properties.Settings.Default.chk_web_2, 1) + "," +
                "\r\nchk_web_3 = " + sql_atai(Properties.Settings.Default.chk_web_3, 1) + "," +
                "\r\nchk_web_4 = " + sql_atai(Properties.Settings.Default.chk_web_4, 1) + "," +
                "\r\nchk_web_5 = " + sql_atai(Properties.Settings.Default.chk_web_5, 1) + "," +

                "\r\nsite_1 = " + sql_atai(Properties.Settings.Default.site_1, 1) + "," +
                "\r\nsite_2 = " + sql_atai(Properties.Settings.Default.site_2, 1) + "," +
                "\r\nsite_3 = " + sql_atai(Properties.Settings.Default.site_3, 1) + "," +
                "\r\nsite_4 = " + sql_atai(Properties.Settings.Default.site_4, 1) + "," +
                "\r\nsite_5 = " + sql_atai(Properties.Settings.Default.site_5, 1) + "," +
                "\r\nurl_str_1 = " + sql_atai(Properties.Settings.Default.url_str_1, 1) + "," +
                "\r\nurl_str_2 = " + sql_atai(Properties.Settings.Default.url_str_2, 1) + "," +
                "\r\nurl_str_3 = " + sql_atai(Properties.Settings.Default.url_str_3, 1) + "," +
                "\r\nurl_str_4 = " + sql_atai(Properties.Settings.Default.url_str_4, 1) + "," +
                "\r\nurl_str_5 = " + sql_atai(Properties.Settings.Default.url_str_5, 1) + "," +

                //Mailでの送信（FAX-ISOから送信）
                "\r\nchk_mail_to_fax = " + sql_atai(Properties.Settings.Default.chk_mail_to_fax, 1) + "," +
                "\r\nm2f_USER_NM = " + sql_atai(Properties.Settings.Default.m2f_USER_NM, 1) + "," +
                "\r\nm2f_Mail = " + sql_atai(Properties.Settings.Default.m2f_Mail, 1) + "," +
                "\r\nm2f_AccountKbn = " + sql_atai(Properties.Settings.Default.m2f_AccountKbn, 1) + "," +
                "\r\nm2f_RecvSvr_Addr = " + sql_atai(Properties.Settings.Default.m2f_RecvSvr_Addr, 1) + "," +
                "\r\nm2f_RecvSvr_Port = " + sql_atai(Properties.Settings.Default.m2f_RecvSvr_Port, 1) + "," +
                "\r\nm2f_RecvSvr_SSL = " + sql_atai(Properties.Settings.Default.m2f_RecvSvr_SSL, 1) + "," +
                "\r\nm2f_AccountNM = " + sql_atai(Properties.Settings.Default.m2f_AccountNM, 1) + "," +
                "\r\nm2f_MPasswd = " + sql_atai(Properties.Settings.Default.m2f_MPasswd, 1) + "," +
                "\r\nm2f_IMAP4_AccountNM = " + sql_atai(Properties.Settings.Default.m2f_IMAP4_AccountNM, 1) + "," +
                "\r\nm2f_RecvPoring = " + sql_atai(m2f_Recv_Poring_, 2) + "," +
                "\r\nm2f_RecvPoringFlag = " + sql_atai(m2f_Recv_Poring_Flag_, 1) + "," +
                "\r\nm2f_chk_delete_mail = " + sql_atai(Properties.Settings.Default.m2f_chk_delete_mail, 1) + "," +
                "\r\nm2f_fax_uketsuke_sel = " + sql_atai(Properties.Settings.Default.m2f_fax_uketsuke_sel, 1) + "," +
                "\r\nm2f_txt_maddr1 = " + sql_atai(Properties.Settings.Default.m2f_txt_maddr1, 1) + "," +
                "\r\nm2f_txt_maddr2 = " + sql_atai(Properties.Settings.Default.m2f_txt_maddr2, 1) + "," +
                "\r\nm2f_txt_maddr3 = " + sql_atai(Properties.Settings.Default.m2f_txt_maddr3, 1) + "," +
                "\r\nm2f_txt_maddr4 = " + sql_atai(Properties.Settings.Default.m2f_txt_maddr4, 1) + "," +
                "\r\nm2f_txt_maddr5 = " + sql_atai(Properties.Settings.Default.m2f_txt_maddr5, 1) + "," +
                "\r\nm2f_txt_maddr6 = " + sql_atai(Properties.Settings.Default.m2f_txt_maddr6, 1) + "," +
                "\r\nm2f_txt_maddr7 = " + sql_atai(Properties.Settings.Default.m2f_txt_maddr7, 1) + "," +
                "\r\nm2f_txt_maddr8 = " + sql_atai(Properties.Settings.Default.m2f_txt_maddr8, 1) + "," +
                "\r\nm2f_txt_maddr9 = " + sql_atai(Properties.Settings.Default.m2f_txt_maddr9, 1) + "," +
                "\r\nm2f_txt_maddr10 = " + sql_atai(Properties.Settings.Default.m2f_txt_maddr10, 1) + "," +
                "\r\nm2f_chk_maddr1 = " + sql_atai(Properties.Settings.Default.m2f_chk_maddr1, 1) + "," +
                "\r\nm2f_chk_maddr2 = " + sql_atai(Properties.Settings.Default.m2f_chk_maddr2, 1) + "," +
                "\r\nm2f_chk_maddr3 = " + sql_atai(Properties.Settings.Default.m2f_chk_maddr3, 1) + "," +
                "\r\nm2f_chk_maddr4 = " + sql_atai(Properties.Settings.Default.m2f_chk_maddr4, 1) + "," +
                "\r\nm2f_chk_maddr5 = " + sql_atai(Properties.Settings.Default.m2f_chk_maddr5, 1) + "," +
                "\r\nm2f_chk_maddr6 = " + sql_atai(Properties.Settings.Default.m2f_chk_maddr6, 1) + "," +
                "\r\nm2f_chk_maddr7 = " + sql_atai(Properties.Settings.Default.m2f_chk_maddr7, 1) + "," +
                "\r\nm2f_chk_maddr8 = " + sql_atai(Properties.Settings.Default.m2f_chk_maddr8, 1) + "," +
                "\r\nm2f_chk_maddr9 = " + sql_atai(Properties.Settings.Default.m2f_chk_maddr9, 1) + "," +
                "\r\nm2f_chk_maddr10 = " + sql_atai(Properties.Settings.Default.m2f_chk_maddr10, 1) + "," +
                "\r\nm2f_Cmb_MojiCode = " + sql_atai(Properties.Settings.Default.m2f_Cmb_MojiCode, 1) + "," +

                //クライントアクセス制限ページ
                "\r\nclient_access_flag = " + sql_atai(Properties.Settings.Default.chk_access_seigen, 1) + "," +
                "\r\njidou_outou_select = " + sql_atai(Properties.Settings.Default.jidou_outou_select, 1) + "," +
                "\r\ntxt_onsei_mongon = " + sql_atai(Properties.Settings.Default.txt_onsei_mongon, 1) + "," +
                "\r\ntxt_onsei_wav_fname = " + sql_atai(Properties.Settings.Default.txt_onsei_wav_fname, 1) + "," +

                "\r\nchk_jidou_tensou = " + sql_atai(Properties.Settings.Default.chk_jidou_tensou, 1) + "," +
                "\r\ntxt_tensousaki_sip_addr = " + sql_atai(Properties.Settings.Default.txt_tensousaki_sip_addr, 1) + "," +

                //LINE連携
                "\r\nLine_Tsuuchi1 = " + sql_atai(Properties.Settings.Default.Line_Tsuuchi1, 1) + "," +
                "\r\nLine_Tsuuchi2 = " + sql_atai(Properties.Settings.Default.Line_Tsuuchi2, 1) + "," +
                "\r\nLine_Tsuuchi3 = " + sql_atai(Properties.Settings.Default.Line_Tsuuchi3, 1) + "," +
                "\r\nLine_AccessToken1 = " + sql_atai(Properties.Settings.Default.Line_AccessToken1, 1) + "," +
                "\r\nLine_AccessToken2 = " + sql_atai(Properties.Settings.Default.Line_AccessToken2, 1) + "," +
                "\r\nLine_AccessToken3 = " + sql_atai(Properties.Settings.Default.Line_AccessToken3, 1) + "," +

                "\r\nLine_Syurui1 = " + sql_atai(Properties.Settings.Default.Line_Syurui1, 1) + "," +
                "\r\nLine_Syurui2 = " + sql_atai(Properties.Settings.Default.Line_Syurui2, 1) + "," +
                "\r\nLine_Syurui3 = " + sql_atai(Properties.Settings.Default.Line_Syurui3, 1) + "," +

                "\r\nLine_Title = " + sql_atai(Properties.Settings.Default.Line_Title, 1) + "," +
                "\r\nLine_Title_FAX = " + sql_atai(Properties.Settings.Default.Line_Title_FAX, 1) + "," +
                "\r\nLine_Oshirase = " + sql_atai(Properties.Settings.Default.Line_Oshirase, 1) + "," +
                "\r\nLine_Oshirase_FAX = " + sql_atai(Properties.Settings.Default.Line_Oshirase_FAX, 1) + "," +
                "\r\nLine_chk_tsuuchi_houhou = " + sql_atai(Properties.Settings.Default.Line_chk_tsuuchi_houhou, 1) + "" +
                "\r\nWHERE id = '01'\r\n";

            // Execution, commit and the result flag are grouped so that any failure in them rolls
            // back and reports.
            try
            {
                // If no row has id '01', this affects zero rows without throwing, so the method
                // still commits and returns true.
                Cmd.ExecuteNonQuery();        //UPDATE

                // Commit makes the update visible; it is reached only when ExecuteNonQuery did not
                // throw.
                MyTrans.Commit();

                // Set only after a successful commit.
                Kekka = true;
            }
            catch (Exception Exp)
            {
                // Rollback undoes any partial effect of the UPDATE before the error is shown.
                MyTrans.Rollback();
                // The exception text is shown to the user through Logs_MessageBox instead of being
                // rethrown, so callers learn of the failure only from the false result.
                Logs_MessageBox.Show(Exp.Message,
                    "エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                // Signals the failure to the caller.
                Kekka = false;
            }
            finally
            {
                // Runs on success and failure alike, so the connection opened above is closed on
                // every path through the try.
                Con.Close();
            }
            // true after a commit, false after a rollback.
            return Kekka;
        }

        /// <summary>
        /// The handler does not test Checked, so it also runs when this button is cleared; the
        /// panels end in the state set by whichever handler runs last.
        /// </summary>
        private void rbtn_onsei_CheckedChanged(object sender, EventArgs e)
        {
            // Voice choice: only the voice panel is usable.
            pan_onsei.Enabled = true;
            // The sound panel is disabled while the voice option is selected.
            pan_oto.Enabled = false;

        }

        /// <summary>
        /// Like the other two handlers, this one runs on both checking and clearing its button.
        /// </summary>
        private void rbtn_oto_CheckedChanged(object sender, EventArgs e)
        {
            // Sound choice: the voice panel is disabled.
            pan_onsei.Enabled = false;
            // Only the sound panel is usable for this choice.
            pan_oto.Enabled = true;
        }

        /// <summary>
        /// With neither option chosen, both panels are disabled.
        /// </summary>
        private void rbtn_none_CheckedChanged(object sender, EventArgs e)
        {
            // The voice panel is disabled for the none choice.
            pan_onsei.Enabled = false;
            // The sound panel is disabled for the none choice.
            pan_oto.Enabled = false;
        }

        /// <summary>
        /// Any error while showing the dialog or setting the text is shown in a message box instead
        /// of propagating.
        /// </summary>
        private void btn_wav_select_Click(object sender, EventArgs e)
        {
            try
            {
                // A new dialog is created per click and disposed on both the cancel and the
                // success path.
                OpenFileDialog dialog = new OpenFileDialog();

                // Starts with an empty file name so no name is pre-filled.
                dialog.FileName = "";           //ファイル名(デフォルトで表示されるファイル名)
                // Filter string format is "label|pattern"; only .wav files are listed.
                dialog.Filter = "WAVファイル(*.wav)|*.wav";   //[ファインの種類]に表示される選択肢
                // Title shown in the dialog's caption bar.
                dialog.Title = "音声ファイルを指定してください。"; //ダイアログボックスタイトルを指定
                // Warns when the typed path does not exist.
                dialog.CheckPathExists = true;                  //存在しないパス名、ファイル名の警告
                // Puts the process's current directory back after the dialog closes, so relative
                // paths used elsewhere are not changed by browsing.
                dialog.RestoreDirectory = true;                 //ダイアログボックスを閉じる前に，現在のディレクトリを以前のディレクトリに復元するかどうか

                // Cancel or closing the dialog leaves txt_wav_fname unchanged.
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    // Released before the early return, because the Dispose at the end is skipped.
                    dialog.Dispose();
                    // Nothing is changed on cancel.
                    return;
                }

                // The full path of the chosen file.
                String fname = dialog.FileName;

                // The path is only shown in the text box; it is not saved here.
                txt_wav_fname.Text = fname;

                // Releases the dialog on the success path.
                dialog.Dispose();
            }
            catch (Exception ex)
            {
                //エラー時の処理
                Logs_MessageBox.Show(ex.Message,
                    "エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
        /// <summary>
        ///  SQLの値を作成。
        /// </summary>
        /// <param name="atai">編集する文字</param>
        /// <param name="mode">編集ルールの区分  ' 付けるかどうか　数字が1は'を付る
        ///                    　　　　　　　  2.' 'をつけない
        ///                    　　　　　　　  3.' 'をつける
        ///                    　　　　　　　  4.日付にして' 'をつける</param>
        private string sql_atai(object atai, int mode)
        {
            // Returns the text to splice into the SQL statement after "column = ".
            string ret = "";

            // null, empty and whitespace-only values (TrimEnd leaves whitespace-only text empty)
            // all become the bare word null for every mode, so mode 2 and mode 4 also yield SQL
            // NULL for them.
            if (atai == null || String.IsNullOrEmpty(atai.ToString()) || (atai.ToString().TrimEnd().Length == 0))
            {
                // Lowercase null, written unquoted, is read by SQL as NULL.
                ret = "null";
                // Returns before the mode switch, so no quoting or date parsing is done.
                return ret;
            }

            // Modes 1, 3 and any unknown value give the same quoted form; 2 is bare text; 4 is a
            // quoted date.
            switch (mode)
            {
                // Example: O'Neil becomes 'O''Neil', since doubling a single quote keeps it inside
                // a SQL string literal.
                case 1:
                    // Quotes the text and doubles each embedded single quote.
                    ret = "'" + atai.ToString().Replace("'", "''") + "'";
                    // Ends mode 1.
                    break;
                // The value is inserted as it is, e.g. 50 becomes 50, so it must already be valid
                // SQL for the column.
                case 2:
                    // No quotes and no escaping are added.
                    ret = atai.ToString();
                    // Ends mode 2.
                    break;
                // Gives the same output as mode 1.
                case 3:
                    // Same quoting and escaping as mode 1.
                    ret = "'" + atai.ToString().Replace("'", "''") + "'";
                    // Ends mode 3.
                    break;
                // The value is parsed as a date and written back as a quoted short date.
                case 4:
                    // DateTime.Parse and ToShortDateString both use the current culture, and text
                    // that is not a date throws FormatException to the caller.
                    DateTime temp_dt = DateTime.Parse(atai.ToString());
                    // Only the date part is kept; any time in the value is dropped.
                    ret = "'" + temp_dt.ToShortDateString().ToString() + "'";
                    // Ends mode 4.
                    break;
                // Any other mode number falls back to the quoted form.
                default:
                    // Same quoting and escaping as mode 1.
                    ret = "'" + atai.ToString().Replace("'", "''") + "'";
                    // Ends the default case.
                    break;
            }
            // Always non-empty: null, a quoted literal or the raw text.
            return ret;
        }

        /// <summary>
        /// Copies the ID and status of the clicked row into two text boxes.
        /// </summary>
        private void dgv_ichiran_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Index of the clicked row in the grid.
            int rowIndex = e.RowIndex;
            // Header clicks report RowIndex -1, so they are ignored.
            if (rowIndex < 0)
            {
                // Nothing is copied for a header click.
                return;
            }

            // The cells are looked up by column name, so the grid must have columns named ID and
            // ステータス.
            if (dgv_ichiran.RowCount > 0)
            {
                //表示の更新
                txt_status_id.Text = dgv_ichiran.Rows[rowIndex].Cells["ID"].Value.ToString();
                // Copies the status cell as text into txt_status.
                txt_status.Text = dgv_ichiran.Rows[rowIndex].Cells["ステータス"].Value.ToString();
            }
        }
    }
}
