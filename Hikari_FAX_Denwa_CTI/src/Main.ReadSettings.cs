/*
 * Copies the one settings row with id '01' from the application's SQL Server Compact database into
 * Properties.Settings.Default, then saves those settings. read_setting_from_DB opens a connection
 * from the App_Data connection string and fills a DataSet with that row. It then assigns the row's
 * columns one by one to settings of the same purpose. Most values are copied as raw strings; a few
 * flags are mapped to fixed values, and the opacity is parsed into an integer. Any code that reads
 * Properties.Settings.Default afterwards sees these values, and Save keeps them for later
 * launches.
 */
using AutoUpdaterDotNET;
using System;
using System.Data;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Net.NetworkInformation;
using System.Speech.AudioFormat;
using System.Speech.Synthesis;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Data.SqlServerCe;
using System.Media;
using log4net;
using MailKit;
using MimeKit;
using MimeKit.Text;


namespace Hikari_FAX_Denwa_CTI
{
    public partial class Main : Form
    {
        /// <summary>
        /// Returns true only when every column was read, every setting assigned and Save completed.
        /// If the query returns no row, a column is missing, or Save throws, the catch shows the
        /// exception message and the method returns false. Settings assigned before the failing
        /// line stay changed in memory. Save is never reached in that case, so those in-memory
        /// changes are not persisted by this call. Open is called before the try block, so a
        /// failure to open the connection goes to the caller: no message box appears and no false
        /// is returned.
        /// </summary>
        private bool read_setting_from_DB()
        {

            // Starts as false. It becomes true only on the last line of the try block, so any
            // exception part-way through leaves it false.
            bool result = false;
            //アプリケーションデータベースへの接続
            SqlCeConnection sqlCon;
            // The connection string comes from the App_Data setting. That setting is not among the
            // values this method overwrites, so reloading the row cannot change which database is
            // read.
            sqlCon = new SqlCeConnection(Properties.Settings.Default.App_Data);
            // The connection is opened here, outside the try, but is closed in the finally below.
            // Close therefore runs only when Open itself succeeded.
            sqlCon.Open();

            try
            {
                string sql;
                // Selects every column of the row whose id equals the string '01'. Only Rows[0] of
                // the result is read below. With no matching row, the first Rows[0] access throws
                // IndexOutOfRangeException, and the catch reports it.
                sql = "SELECT * FROM setting WHERE id = '01'";
                DataSet SettingDS = new DataSet();
                // The adapter is built from the query text and the already-open connection. Fill
                // uses that connection and leaves it open for the finally block to close.
                using (SqlCeDataAdapter adapter = new SqlCeDataAdapter(sql, sqlCon))
                {
                    // Fill puts the result into Tables[0], with one column per database column
                    // from SELECT *. Each name-based indexer below therefore depends on the
                    // table's schema. A renamed or missing column throws ArgumentException at that
                    // assignment and ends the load there.
                    adapter.Fill(SettingDS);
                    adapter.Dispose();
                }
                //DataServerのIPアドレスを取得
                Properties.Settings.Default.sip_svr_addr = SettingDS.Tables[0].Rows[0]["sip_svr_addr"].ToString();
                //ダイジェスト認証
                Properties.Settings.Default.cmb_dijest_ninsyou = SettingDS.Tables[0].Rows[0]["cmb_dijest_ninsyou"].ToString();
                //ユーザーID
                Properties.Settings.Default.user_id = SettingDS.Tables[0].Rows[0]["user_id"].ToString();
                //パスワード
                Properties.Settings.Default.passwd = SettingDS.Tables[0].Rows[0]["passwd"].ToString();
                //内線番号
                Properties.Settings.Default.inner_number = SettingDS.Tables[0].Rows[0]["inner_number"].ToString();
                //ポート番号
                Properties.Settings.Default.port = SettingDS.Tables[0].Rows[0]["port"].ToString();
                //PC名称
                Properties.Settings.Default.pc_name = SettingDS.Tables[0].Rows[0]["pc_name"].ToString();
                //IPアドレス
                Properties.Settings.Default.ip_addr = SettingDS.Tables[0].Rows[0]["ip_addr"].ToString();
                //DefaultGateWayアドレス
                Properties.Settings.Default.gw_addr = SettingDS.Tables[0].Rows[0]["gw_addr"].ToString();
                //MACアドレス
                Properties.Settings.Default.mac_addr = SettingDS.Tables[0].Rows[0]["mac_addr"].ToString();
                //Listenポート番号
                Properties.Settings.Default.listen_port = SettingDS.Tables[0].Rows[0]["listen_port"].ToString();
                //最前面
                string top_most;
                // ToString on a DBNull value gives an empty string, so a NULL top_most column
                // still reaches the comparison below as a string and takes the else branch.
                top_most = SettingDS.Tables[0].Rows[0]["top_most"].ToString();
                // The comparison is exact and case-sensitive. "ON" keeps the window-on-top setting
                // on. "on", an empty value or anything else stores "OFF", so the setting only ever
                // holds one of these two strings.
                if (top_most == "ON")
                {
                    // The database stores this flag as the literal text "ON". The mail polling
                    // flags below instead store "1" and are translated to "ON".
                    Properties.Settings.Default.top_most = "ON";
                }
                else
                {
                    // Any value other than exactly "ON" lands here. For example, "On" or " ON"
                    // with a space both become "OFF".
                    Properties.Settings.Default.top_most = "OFF";
                }
                //ポップアップ表示タイマー
                Properties.Settings.Default.disp_timer = SettingDS.Tables[0].Rows[0]["disp_timer"].ToString();

                //usersettingsページ　ここから
                //音声メッセージ　　旧　受話音声メッセージ
                Properties.Settings.Default.tou_mess = SettingDS.Tables[0].Rows[0]["tou_mess"].ToString();
                //発信音声メッセージ
                Properties.Settings.Default.mitou_mess1 = SettingDS.Tables[0].Rows[0]["mitou_mess1"].ToString();
                //割り込み音声メッセージ
                Properties.Settings.Default.mitou_mess2 = SettingDS.Tables[0].Rows[0]["mitou_mess2"].ToString();
                //wavファイル
                Properties.Settings.Default.wav_file = SettingDS.Tables[0].Rows[0]["wav_file"].ToString();
                //音声メッセージ再生回数    旧　受話音声再生回数
                Properties.Settings.Default.tou_saisei_kaisu = SettingDS.Tables[0].Rows[0]["tou_saisei_kaisu"].ToString();
                //発信音声メッセージ再生回数
                Properties.Settings.Default.mitou_saisei_kaisu = SettingDS.Tables[0].Rows[0]["mitou_saisei_kaisu"].ToString();
                //着信動作
                Properties.Settings.Default.tyakushin_dousa = SettingDS.Tables[0].Rows[0]["tyakushin_dousa"].ToString();

                //usersettingsページ　ここまで

                //emailsettingsページ　ここから
                //受信メール用　受信メールアドレス
                Properties.Settings.Default.USER_NM = SettingDS.Tables[0].Rows[0]["USER_NM"].ToString();
                //受信メール用　メールアドレス
                Properties.Settings.Default.Mail = SettingDS.Tables[0].Rows[0]["Mail"].ToString();
                //受信メール用　POP3 or IMAP4
                Properties.Settings.Default.AccountKbn = SettingDS.Tables[0].Rows[0]["AccountKbn"].ToString();
                //受信メール用　受信メールサーバ
                Properties.Settings.Default.RecvSvr_Addr = SettingDS.Tables[0].Rows[0]["RecvSvr_Addr"].ToString();
                //受信メール用　受信ポート番号
                Properties.Settings.Default.RecvSvr_Port = SettingDS.Tables[0].Rows[0]["RecvSvr_Port"].ToString();
                //受信メール用　送信メールサーバ
                Properties.Settings.Default.SendSvr_Addr = SettingDS.Tables[0].Rows[0]["SendSvr_Addr"].ToString();
                //受信メール用　送信ポート番号
                Properties.Settings.Default.SendSvr_Port = SettingDS.Tables[0].Rows[0]["SendSvr_Port"].ToString();
                //受信メール用　送受信ともにSSL通信を利用する
                Properties.Settings.Default.RecvSvr_SSL = SettingDS.Tables[0].Rows[0]["RecvSvr_SSL"].ToString();
                // The send-side SSL value comes from its own column, SendSvr_SSL, separate from
                // RecvSvr_SSL. Nothing here forces the two to agree, even though the shared
                // comment above describes one option for both directions.
                Properties.Settings.Default.SendSvr_SSL = SettingDS.Tables[0].Rows[0]["SendSvr_SSL"].ToString();
                //受信メール用　SMTP認証方式  0：認証不要　1：吐き出し要求 2：認証
                Properties.Settings.Default.SMTP_Auth_Houshiki = SettingDS.Tables[0].Rows[0]["SMTP_Auth_Houshiki"].ToString();
                //受信メール用　ユーザー名
                Properties.Settings.Default.AccountNM = SettingDS.Tables[0].Rows[0]["AccountNM"].ToString();
                //受信メール用　メールパスワード
                Properties.Settings.Default.MPasswd = SettingDS.Tables[0].Rows[0]["MPasswd"].ToString();
                //受信メール用　SMTP認証
                Properties.Settings.Default.SMTP_Auth = SettingDS.Tables[0].Rows[0]["SMTP_Auth"].ToString();
                //受信メール用　IMAPの場合ユーザー名
                Properties.Settings.Default.IMAP4_AccountNM = SettingDS.Tables[0].Rows[0]["IMAP4_AccountNM"].ToString();
                //受信メール用　自動受信の間隔（分）
                Properties.Settings.Default.Recv_Poring = SettingDS.Tables[0].Rows[0]["RecvPoring"].ToString();
                //受信メール用　起動時に自動受信を開始する flagON or OFF
                string Recv_Poring_Flag = SettingDS.Tables[0].Rows[0]["RecvPoringFlag"].ToString();
                // The database column RecvPoringFlag holds "1" when polling should start at
                // launch. Only the exact string "1" maps to "ON". "0", "true", an empty value or
                // NULL all map to "OFF".
                if (Recv_Poring_Flag == "1")
                {
                    // The setting uses "ON"/"OFF" while the database uses "1". Code that writes
                    // this row back has to do the reverse translation, or the flag is read as
                    // "OFF" on the next load.
                    Properties.Settings.Default.Recv_Poring_Flag = "ON";
                }
                else
                {
                    // This includes the NULL case, because the DBNull value was turned into an
                    // empty string before the comparison.
                    Properties.Settings.Default.Recv_Poring_Flag = "OFF";
                }
                //受信メール用　受信メールアドレス2
                Properties.Settings.Default.USER_NM2 = SettingDS.Tables[0].Rows[0]["USER_NM2"].ToString();
                //受信メール用　メールアドレス2
                Properties.Settings.Default.Mail2 = SettingDS.Tables[0].Rows[0]["Mail2"].ToString();
                //受信メール用　POP3 or IMAP4_2
                Properties.Settings.Default.AccountKbn2 = SettingDS.Tables[0].Rows[0]["AccountKbn2"].ToString();
                //受信メール用　受信メールサーバ2
                Properties.Settings.Default.RecvSvr_Addr2 = SettingDS.Tables[0].Rows[0]["RecvSvr_Addr2"].ToString();
                //受信メール用　受信ポート番号2
                Properties.Settings.Default.RecvSvr_Port2 = SettingDS.Tables[0].Rows[0]["RecvSvr_Port2"].ToString();
                //受信メール用　送信メールサーバ2
                Properties.Settings.Default.SendSvr_Addr2 = SettingDS.Tables[0].Rows[0]["SendSvr_Addr2"].ToString();
                //受信メール用　送信ポート番号2
                Properties.Settings.Default.SendSvr_Port2 = SettingDS.Tables[0].Rows[0]["SendSvr_Port2"].ToString();
                //受信メール用　送受信ともにSSL通信を利用する2
                Properties.Settings.Default.RecvSvr_SSL2 = SettingDS.Tables[0].Rows[0]["RecvSvr_SSL2"].ToString();
                // The second receiving account repeats the first account's columns with a 2
                // suffix. Its send-side SSL value is again read from its own column, independent
                // of RecvSvr_SSL2.
                Properties.Settings.Default.SendSvr_SSL2 = SettingDS.Tables[0].Rows[0]["SendSvr_SSL2"].ToString();
                //受信メール用　SMTP認証方式2  0：認証不要　1：吐き出し要求 2：認証
                Properties.Settings.Default.SMTP_Auth_Houshiki2 = SettingDS.Tables[0].Rows[0]["SMTP_Auth_Houshiki2"].ToString();
                //受信メール用　ユーザー名2
                Properties.Settings.Default.AccountNM2 = SettingDS.Tables[0].Rows[0]["AccountNM2"].ToString();
                //受信メール用　メールパスワード2
                Properties.Settings.Default.MPasswd2 = SettingDS.Tables[0].Rows[0]["MPasswd2"].ToString();
                //受信メール用　SMTP認証2
                Properties.Settings.Default.SMTP_Auth2 = SettingDS.Tables[0].Rows[0]["SMTP_Auth2"].ToString();
                //受信メール用　IMAPの場合ユーザー名2
                Properties.Settings.Default.IMAP4_AccountNM2 = SettingDS.Tables[0].Rows[0]["IMAP4_AccountNM2"].ToString();
                //受信メール用　自動受信の間隔（分）2
                Properties.Settings.Default.Recv_Poring2 = SettingDS.Tables[0].Rows[0]["RecvPoring2"].ToString();
                //受信メール用　起動時に自動受信を開始する flagON or OFF

                string Recv_Poring_Flag2 = SettingDS.Tables[0].Rows[0]["RecvPoringFlag2"].ToString();
                // Uses the same "1" to "ON", otherwise "OFF" mapping as the first account. Each
                // account's polling flag is decided separately, so account 2 can poll at launch
                // while account 1 does not.
                if (Recv_Poring_Flag2 == "1")
                {
                    // Stored in the same "ON" form as the first account's flag, so all three
                    // accounts can be checked the same way.
                    Properties.Settings.Default.Recv_Poring_Flag2 = "ON";
                }
                else
                {
                    // Any value other than exactly "1" in RecvPoringFlag2 ends here.
                    Properties.Settings.Default.Recv_Poring_Flag2 = "OFF";
                }
                //受信メール用　受信メールアドレス3
                Properties.Settings.Default.USER_NM3 = SettingDS.Tables[0].Rows[0]["USER_NM3"].ToString();
                //受信メール用　メールアドレス3
                Properties.Settings.Default.Mail3 = SettingDS.Tables[0].Rows[0]["Mail3"].ToString();
                //受信メール用　POP3 or IMAP4 3
                Properties.Settings.Default.AccountKbn3 = SettingDS.Tables[0].Rows[0]["AccountKbn3"].ToString();
                //受信メール用　受信メールサーバ3
                Properties.Settings.Default.RecvSvr_Addr3 = SettingDS.Tables[0].Rows[0]["RecvSvr_Addr3"].ToString();
                //受信メール用　受信ポート番号3
                Properties.Settings.Default.RecvSvr_Port3 = SettingDS.Tables[0].Rows[0]["RecvSvr_Port3"].ToString();
                //受信メール用　送信メールサーバ3
                Properties.Settings.Default.SendSvr_Addr3 = SettingDS.Tables[0].Rows[0]["SendSvr_Addr3"].ToString();
                //受信メール用　送信ポート番号3
                Properties.Settings.Default.SendSvr_Port3 = SettingDS.Tables[0].Rows[0]["SendSvr_Port3"].ToString();
                //受信メール用　送受信ともにSSL通信を利用する3
                Properties.Settings.Default.RecvSvr_SSL3 = SettingDS.Tables[0].Rows[0]["RecvSvr_SSL3"].ToString();
                // The third account follows the same column pattern with a 3 suffix. Its send SSL
                // setting is read from SendSvr_SSL3, independent of RecvSvr_SSL3.
                Properties.Settings.Default.SendSvr_SSL3 = SettingDS.Tables[0].Rows[0]["SendSvr_SSL3"].ToString();
                //受信メール用　SMTP認証方式3  0：認証不要　1：吐き出し要求 2：認証
                Properties.Settings.Default.SMTP_Auth_Houshiki3 = SettingDS.Tables[0].Rows[0]["SMTP_Auth_Houshiki3"].ToString();
                //受信メール用　ユーザー名3
                Properties.Settings.Default.AccountNM3 = SettingDS.Tables[0].Rows[0]["AccountNM3"].ToString();
                //受信メール用　メールパスワード3
                Properties.Settings.Default.MPasswd3 = SettingDS.Tables[0].Rows[0]["MPasswd3"].ToString();
                //受信メール用　SMTP認証3
                Properties.Settings.Default.SMTP_Auth3 = SettingDS.Tables[0].Rows[0]["SMTP_Auth3"].ToString();
                //受信メール用　IMAPの場合ユーザー名3
                Properties.Settings.Default.IMAP4_AccountNM3 = SettingDS.Tables[0].Rows[0]["IMAP4_AccountNM3"].ToString();
                //受信メール用　自動受信の間隔（分）3
                Properties.Settings.Default.Recv_Poring3 = SettingDS.Tables[0].Rows[0]["RecvPoring3"].ToString();
                //受信メール用　起動時に自動受信を開始する flagON or OFF
                string Recv_Poring_Flag3 = SettingDS.Tables[0].Rows[0]["RecvPoringFlag3"].ToString();
                // Same mapping as for accounts 1 and 2. For example, a stored "1" becomes "ON" and
                // a stored "2" becomes "OFF".
                if (Recv_Poring_Flag3 == "1")
                {
                    // Written in the same "ON" form as the other two polling flags.
                    Properties.Settings.Default.Recv_Poring_Flag3 = "ON";
                }
                else
                {
                    // Any value other than exactly "1" in RecvPoringFlag3 ends here.
                    Properties.Settings.Default.Recv_Poring_Flag3 = "OFF";
                }
                //送信メール's通知　
                Properties.Settings.Default.Tsuuchi1 = SettingDS.Tables[0].Rows[0]["Tsuuchi1"].ToString();
                // The three mail notification slots are numbered 1 to 3. The address, character
                // code and type settings below use the same suffixes, but this method only copies
                // them; it does not check that a slot with a flag set also has an address.
                Properties.Settings.Default.Tsuuchi2 = SettingDS.Tables[0].Rows[0]["Tsuuchi2"].ToString();
                Properties.Settings.Default.Tsuuchi3 = SettingDS.Tables[0].Rows[0]["Tsuuchi3"].ToString();

                //メールアドレス
                Properties.Settings.Default.Tsuuchi_Maddr_1 = SettingDS.Tables[0].Rows[0]["Tsuuchi_Maddr_1"].ToString();
                // Notification addresses are copied unchanged. The address format is not checked
                // here.
                Properties.Settings.Default.Tsuuchi_Maddr_2 = SettingDS.Tables[0].Rows[0]["Tsuuchi_Maddr_2"].ToString();
                Properties.Settings.Default.Tsuuchi_Maddr_3 = SettingDS.Tables[0].Rows[0]["Tsuuchi_Maddr_3"].ToString();

                //文字コード
                Properties.Settings.Default.MojiCode1 = SettingDS.Tables[0].Rows[0]["MojiCode1"].ToString();
                // Character code settings for slots 2 and 3 are copied unchanged, just like slot
                // 1.
                Properties.Settings.Default.MojiCode2 = SettingDS.Tables[0].Rows[0]["MojiCode2"].ToString();
                Properties.Settings.Default.MojiCode3 = SettingDS.Tables[0].Rows[0]["MojiCode3"].ToString();
                //種類
                Properties.Settings.Default.Syurui1 = SettingDS.Tables[0].Rows[0]["Syurui1"].ToString();
                // Type settings for slots 2 and 3 are copied unchanged. Like the others, each is
                // read from its own suffixed column.
                Properties.Settings.Default.Syurui2 = SettingDS.Tables[0].Rows[0]["Syurui2"].ToString();
                Properties.Settings.Default.Syurui3 = SettingDS.Tables[0].Rows[0]["Syurui3"].ToString();
                //件名　旧　件名：文言　
                Properties.Settings.Default.Mail_Title = SettingDS.Tables[0].Rows[0]["Mail_Title"].ToString();
                //お知らせ文言
                Properties.Settings.Default.Mail_Title_FAX = SettingDS.Tables[0].Rows[0]["Mail_Title_FAX"].ToString();
                //内容　旧　表示内容の選択欄その他にチェック時の文言
                Properties.Settings.Default.Oshirase = SettingDS.Tables[0].Rows[0]["Oshirase"].ToString();
                //お知らせ文言
                Properties.Settings.Default.Oshirase_FAX = SettingDS.Tables[0].Rows[0]["Oshirase_FAX"].ToString();
                //送信メール's通知　通知方法
                Properties.Settings.Default.chk_mail_tsuuchi_houhou = SettingDS.Tables[0].Rows[0]["chk_mail_tsuuchi_houhou"].ToString();
                //ファックスの場合　添付ファイルをメールに添付を行う
                Properties.Settings.Default.chk_fax_tenpu = SettingDS.Tables[0].Rows[0]["chk_fax_tenpu"].ToString();

                //メールクライアントにより自動メール送信 指定フォルダ監視
                Properties.Settings.Default.chk_web_1 = SettingDS.Tables[0].Rows[0]["chk_web_1"].ToString();
                // The five web entries are read as three parallel groups of five: the chk_web_n
                // flags, the site_n values and the url_str_n values. Each is copied as a string
                // with no parsing.
                Properties.Settings.Default.chk_web_2 = SettingDS.Tables[0].Rows[0]["chk_web_2"].ToString();
                Properties.Settings.Default.chk_web_3 = SettingDS.Tables[0].Rows[0]["chk_web_3"].ToString();
                Properties.Settings.Default.chk_web_4 = SettingDS.Tables[0].Rows[0]["chk_web_4"].ToString();
                Properties.Settings.Default.chk_web_5 = SettingDS.Tables[0].Rows[0]["chk_web_5"].ToString();
                // Site values 1 to 5 are taken one to one from columns site_1 to site_5.
                Properties.Settings.Default.site_1 = SettingDS.Tables[0].Rows[0]["site_1"].ToString();
                Properties.Settings.Default.site_2 = SettingDS.Tables[0].Rows[0]["site_2"].ToString();
                Properties.Settings.Default.site_3 = SettingDS.Tables[0].Rows[0]["site_3"].ToString();
                Properties.Settings.Default.site_4 = SettingDS.Tables[0].Rows[0]["site_4"].ToString();
                Properties.Settings.Default.site_5 = SettingDS.Tables[0].Rows[0]["site_5"].ToString();
                // URL strings 1 to 5 are copied unchanged. They are not validated or parsed as
                // URIs here.
                Properties.Settings.Default.url_str_1 = SettingDS.Tables[0].Rows[0]["url_str_1"].ToString();
                Properties.Settings.Default.url_str_2 = SettingDS.Tables[0].Rows[0]["url_str_2"].ToString();
                Properties.Settings.Default.url_str_3 = SettingDS.Tables[0].Rows[0]["url_str_3"].ToString();
                Properties.Settings.Default.url_str_4 = SettingDS.Tables[0].Rows[0]["url_str_4"].ToString();
                Properties.Settings.Default.url_str_5 = SettingDS.Tables[0].Rows[0]["url_str_5"].ToString();

                //受信FAX未読設定
                //ポップアップ表示　旧　ポップアップ画面
                Properties.Settings.Default.popup_disp = SettingDS.Tables[0].Rows[0]["popup_disp"].ToString();
                //ポップアップ表示位置　標準位置
                Properties.Settings.Default.disp_posi_normal = SettingDS.Tables[0].Rows[0]["disp_posi_normal"].ToString();
                //ポップアップ表示位置　最小化時の位置
                Properties.Settings.Default.disp_poji_mini = SettingDS.Tables[0].Rows[0]["disp_poji_mini"].ToString();
                //未読時着信動作無し設定
                Properties.Settings.Default.chk_no_disp_on_fax = SettingDS.Tables[0].Rows[0]["chk_no_disp_on_fax"].ToString();

                // Both toast text settings are copied unchanged. An empty column gives an empty
                // setting.
                Properties.Settings.Default.Toast_Title = SettingDS.Tables[0].Rows[0]["Toast_Title"].ToString();
                Properties.Settings.Default.Toast_tuuchi = SettingDS.Tables[0].Rows[0]["Toast_tuuchi"].ToString();

                //透明度設定
                int toumeido = 0;
                // Opacity is the only value here stored as an integer setting, so it is parsed.
                // For example, "80" gives 80, while "", "abc" or a NULL column all fail TryParse.
                // No range check is applied, so a stored "250" is accepted as 250.
                if (int.TryParse(SettingDS.Tables[0].Rows[0]["trb_toumeido"].ToString(), out toumeido))
                {
                    // The parsed number is used as stored.
                    Properties.Settings.Default.trb_toumeido = toumeido;
                }
                else
                {
                    // A failed parse stores 100, not the 0 that TryParse leaves in toumeido.
                    Properties.Settings.Default.trb_toumeido = 100;
                }

                //ポップアップ表示設定　色　通知枠
                Properties.Settings.Default.popupMini_box_argb = SettingDS.Tables[0].Rows[0]["popupMini_box_argb"].ToString();
                //ポップアップ表示設定　色　背景
                Properties.Settings.Default.popupMini_back_argb = SettingDS.Tables[0].Rows[0]["popupMini_back_argb"].ToString();

                //メールを受けたらFAXにする
                //メールにより自動送信送信設定
                if (SettingDS.Tables[0].Rows[0]["chk_mail_to_fax"].ToString() == "1")
                {
                    // The mail-to-FAX switch keeps the database form "1" when enabled.
                    Properties.Settings.Default.chk_mail_to_fax = "1";
                }
                else
                {
                    // Anything other than exactly "1" clears the setting to an empty string. So
                    // the setting holds only "1" or an empty string, never "0".
                    Properties.Settings.Default.chk_mail_to_fax = "";
                }
                //受信メール用　受信メールアドレス[メール-FAX]
                Properties.Settings.Default.m2f_USER_NM = SettingDS.Tables[0].Rows[0]["m2f_USER_NM"].ToString();
                //受信メール用　メールアドレス[メール-FAX]
                Properties.Settings.Default.m2f_Mail = SettingDS.Tables[0].Rows[0]["m2f_Mail"].ToString();
                //受信メール用　POP3 or IMAP4
                Properties.Settings.Default.m2f_AccountKbn = SettingDS.Tables[0].Rows[0]["m2f_AccountKbn"].ToString();
                //受信メール用　受信メールサーバ
                Properties.Settings.Default.m2f_RecvSvr_Addr = SettingDS.Tables[0].Rows[0]["m2f_RecvSvr_Addr"].ToString();
                //受信メール用　受信ポート番号
                Properties.Settings.Default.m2f_RecvSvr_Port = SettingDS.Tables[0].Rows[0]["m2f_RecvSvr_Port"].ToString();
                //受信メール用　送受信ともにSSL通信を利用する[メール-FAX]
                Properties.Settings.Default.m2f_RecvSvr_SSL = SettingDS.Tables[0].Rows[0]["m2f_RecvSvr_SSL"].ToString();
                //受信メール用　ユーザー名[メール-FAX]
                Properties.Settings.Default.m2f_AccountNM = SettingDS.Tables[0].Rows[0]["m2f_AccountNM"].ToString();
                //受信メール用　メールパスワード[メール-FAX]
                Properties.Settings.Default.m2f_MPasswd = SettingDS.Tables[0].Rows[0]["m2f_MPasswd"].ToString();
                //受信メール用　IMAPの場合ユーザー名[メール-FAX]
                Properties.Settings.Default.m2f_IMAP4_AccountNM = SettingDS.Tables[0].Rows[0]["m2f_IMAP4_AccountNM"].ToString();
                //受信メール用　自動受信の間隔（分）[メール-FAX]
                Properties.Settings.Default.m2f_Recv_Poring = SettingDS.Tables[0].Rows[0]["m2f_RecvPoring"].ToString();
                //受信メール用　起動時に自動受信を開始する flagON or OFF[メール-FAX]
                string m2f_Recv_Poring_Flag = SettingDS.Tables[0].Rows[0]["m2f_RecvPoringFlag"].ToString();
                // Polling flag for the mail-to-FAX account, using the same "1" to "ON" mapping as
                // the three receiving accounts.
                if (m2f_Recv_Poring_Flag == "1")
                {
                    // Stored as "ON", matching the other polling flags.
                    Properties.Settings.Default.m2f_Recv_Poring_Flag = "ON";
                }
                else
                {
                    // Any value other than exactly "1" in m2f_RecvPoringFlag ends here.
                    Properties.Settings.Default.m2f_Recv_Poring_Flag = "OFF";
                }
                //受信メール用　メール取得後、メールをメールサーバから削除する[メール-FAX]  0 or 1
                Properties.Settings.Default.m2f_chk_delete_mail = SettingDS.Tables[0].Rows[0]["m2f_chk_delete_mail"].ToString();
                // The FAX reception selection for mail-to-FAX is copied unchanged. The string is
                // not parsed here.
                Properties.Settings.Default.m2f_fax_uketsuke_sel = SettingDS.Tables[0].Rows[0]["m2f_fax_uketsuke_sel"].ToString();
                //メールアドレス
                Properties.Settings.Default.m2f_txt_maddr1 = SettingDS.Tables[0].Rows[0]["m2f_txt_maddr1"].ToString();
                // Ten address text fields are copied from m2f_txt_maddr1 to m2f_txt_maddr10. The
                // matching m2f_chk_maddr flags are copied further down.
                Properties.Settings.Default.m2f_txt_maddr2 = SettingDS.Tables[0].Rows[0]["m2f_txt_maddr2"].ToString();
                Properties.Settings.Default.m2f_txt_maddr3 = SettingDS.Tables[0].Rows[0]["m2f_txt_maddr3"].ToString();
                Properties.Settings.Default.m2f_txt_maddr4 = SettingDS.Tables[0].Rows[0]["m2f_txt_maddr4"].ToString();
                Properties.Settings.Default.m2f_txt_maddr5 = SettingDS.Tables[0].Rows[0]["m2f_txt_maddr5"].ToString();
                Properties.Settings.Default.m2f_txt_maddr6 = SettingDS.Tables[0].Rows[0]["m2f_txt_maddr6"].ToString();
                Properties.Settings.Default.m2f_txt_maddr7 = SettingDS.Tables[0].Rows[0]["m2f_txt_maddr7"].ToString();
                Properties.Settings.Default.m2f_txt_maddr8 = SettingDS.Tables[0].Rows[0]["m2f_txt_maddr8"].ToString();
                Properties.Settings.Default.m2f_txt_maddr9 = SettingDS.Tables[0].Rows[0]["m2f_txt_maddr9"].ToString();
                Properties.Settings.Default.m2f_txt_maddr10 = SettingDS.Tables[0].Rows[0]["m2f_txt_maddr10"].ToString();
                // Ten check flags are copied unchanged, with the same index as the address fields
                // above. This method does not enforce any link between a flag and its address.
                Properties.Settings.Default.m2f_chk_maddr1 = SettingDS.Tables[0].Rows[0]["m2f_chk_maddr1"].ToString();
                Properties.Settings.Default.m2f_chk_maddr2 = SettingDS.Tables[0].Rows[0]["m2f_chk_maddr2"].ToString();
                Properties.Settings.Default.m2f_chk_maddr3 = SettingDS.Tables[0].Rows[0]["m2f_chk_maddr3"].ToString();
                Properties.Settings.Default.m2f_chk_maddr4 = SettingDS.Tables[0].Rows[0]["m2f_chk_maddr4"].ToString();
                Properties.Settings.Default.m2f_chk_maddr5 = SettingDS.Tables[0].Rows[0]["m2f_chk_maddr5"].ToString();
                Properties.Settings.Default.m2f_chk_maddr6 = SettingDS.Tables[0].Rows[0]["m2f_chk_maddr6"].ToString();
                Properties.Settings.Default.m2f_chk_maddr7 = SettingDS.Tables[0].Rows[0]["m2f_chk_maddr7"].ToString();
                Properties.Settings.Default.m2f_chk_maddr8 = SettingDS.Tables[0].Rows[0]["m2f_chk_maddr8"].ToString();
                Properties.Settings.Default.m2f_chk_maddr9 = SettingDS.Tables[0].Rows[0]["m2f_chk_maddr9"].ToString();
                Properties.Settings.Default.m2f_chk_maddr10 = SettingDS.Tables[0].Rows[0]["m2f_chk_maddr10"].ToString();
                //文字コード
                Properties.Settings.Default.m2f_Cmb_MojiCode = SettingDS.Tables[0].Rows[0]["m2f_Cmb_MojiCode"].ToString();
                //emailsettingsページ　ここまで

                //アクセス制限
                //アクセス制限を利用する
                string chk_access_seigen;
                // The database column is client_access_flag, while the setting is named
                // chk_access_seigen. Renaming either one breaks this mapping.
                chk_access_seigen = SettingDS.Tables[0].Rows[0]["client_access_flag"].ToString();
                // Only the exact string "1" turns access restriction on.
                if (chk_access_seigen == "1")
                {
                    // When enabled, the database form "1" is kept.
                    Properties.Settings.Default.chk_access_seigen = "1";
                }
                else
                {
                    // Any other value, including NULL, stores an empty string, the same as the
                    // mail-to-FAX switch.
                    Properties.Settings.Default.chk_access_seigen = "";
                }

                //24h時間外処理
                Properties.Settings.Default.jidou_outou_select = SettingDS.Tables[0].Rows[0]["jidou_outou_select"].ToString();
                // The voice message text, WAV file name, forwarding flag and forwarding SIP
                // address are all copied as strings. None of them is checked here, for example
                // whether the file exists or the address is valid.
                Properties.Settings.Default.txt_onsei_mongon = SettingDS.Tables[0].Rows[0]["txt_onsei_mongon"].ToString();
                Properties.Settings.Default.txt_onsei_wav_fname = SettingDS.Tables[0].Rows[0]["txt_onsei_wav_fname"].ToString();
                Properties.Settings.Default.chk_jidou_tensou = SettingDS.Tables[0].Rows[0]["chk_jidou_tensou"].ToString();
                Properties.Settings.Default.txt_tensousaki_sip_addr = SettingDS.Tables[0].Rows[0]["txt_tensousaki_sip_addr"].ToString();

                //Line通知情報
                //送信メール's通知　
                Properties.Settings.Default.Line_Tsuuchi1 = SettingDS.Tables[0].Rows[0]["Line_Tsuuchi1"].ToString();
                // Notification flags for Line_ slots 2 and 3, copied like slot 1.
                Properties.Settings.Default.Line_Tsuuchi2 = SettingDS.Tables[0].Rows[0]["Line_Tsuuchi2"].ToString();
                Properties.Settings.Default.Line_Tsuuchi3 = SettingDS.Tables[0].Rows[0]["Line_Tsuuchi3"].ToString();
                //アクセストークン
                Properties.Settings.Default.Line_AccessToken1 = SettingDS.Tables[0].Rows[0]["Line_AccessToken1"].ToString();
                // Access tokens for slots 2 and 3 are copied unchanged, each from its own column.
                Properties.Settings.Default.Line_AccessToken2 = SettingDS.Tables[0].Rows[0]["Line_AccessToken2"].ToString();
                Properties.Settings.Default.Line_AccessToken3 = SettingDS.Tables[0].Rows[0]["Line_AccessToken3"].ToString();
                //種類
                Properties.Settings.Default.Line_Syurui1 = SettingDS.Tables[0].Rows[0]["Line_Syurui1"].ToString();
                // Type settings for the Line_ slots 2 and 3 are copied unchanged.
                Properties.Settings.Default.Line_Syurui2 = SettingDS.Tables[0].Rows[0]["Line_Syurui2"].ToString();
                Properties.Settings.Default.Line_Syurui3 = SettingDS.Tables[0].Rows[0]["Line_Syurui3"].ToString();
                //Line送信タイトル
                Properties.Settings.Default.Line_Title = SettingDS.Tables[0].Rows[0]["Line_Title"].ToString();
                // The FAX title is read from its own column, separate from Line_Title.
                Properties.Settings.Default.Line_Title_FAX = SettingDS.Tables[0].Rows[0]["Line_Title_FAX"].ToString();

                //お知らせ文言
                Properties.Settings.Default.Line_Oshirase = SettingDS.Tables[0].Rows[0]["Line_Oshirase"].ToString();
                // The FAX notice text is read from its own column, separate from Line_Oshirase.
                Properties.Settings.Default.Line_Oshirase_FAX = SettingDS.Tables[0].Rows[0]["Line_Oshirase_FAX"].ToString();
                //通信方法
                Properties.Settings.Default.Line_chk_tsuuchi_houhou = SettingDS.Tables[0].Rows[0]["Line_chk_tsuuchi_houhou"].ToString();

                //次回起動のために保存
                Properties.Settings.Default.Save();
                // Reached only when every assignment above and Save succeeded, so true means the
                // whole row was loaded and saved.
                result = true;
            }
            catch (Exception ex)
            {
                // The exception message is shown with the title "エラー" and a Stop icon. The method
                // then carries on to return false and does not rethrow.
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                // Marks failure even if most settings were already assigned before the failing
                // line.
                result = false;
            }
            finally
            {
                // Runs after success or failure, so the connection opened above is closed either
                // way.
                sqlCon.Close();
            }

            // The caller receives true after a full load and save, and false after any exception
            // that was caught.
            return result;
        }
    }
}
