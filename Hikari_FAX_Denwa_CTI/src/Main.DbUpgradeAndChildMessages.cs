/*
 * Upgrades the local SQL Server CE database schema step by step, starting from the version stored
 * in M_DB_VER, and handles WM_COPYDATA status strings sent to this form. Each status string
 * becomes an error dialog, a saved line ON/OFF setting, or a transfer command written to the
 * StandardInput of p. db_upgrade opens its own connection and reads the version row. It then runs,
 * inside one transaction, every cumulative DDL block whose condition names that version, and
 * finally stamps the new version. WndProc decodes each message as ASCII and dispatches on its
 * prefix. Two of those prefixes call the transfer helpers, which share one settings gate and write
 * short newline-terminated commands.
 */
using System;
using System.IO;
using System.Text;
using System.Reflection;
using System.Data;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.ServiceModel;
using System.Threading;
using System.Timers;
using Newtonsoft.Json;
using System.Media;
using Microsoft.Win32;
using log4net;
using log4net.Config;

using System.Data.SqlServerCe;		//  SQL Server CE用
using Microsoft.VisualBasic;		//  2018/02/28 Add.

using System.Runtime.Serialization;         //  ファイル保存用に追加

using AutoUpdaterDotNET;        //    2019/11/12 Add. = Autoupdater.NETを使用して、自動アップデートに対応。 
using System.Net;                   //    2019/11/12 Add.
using System.IO.Compression;        //    /

namespace Hikari_FAX_Denwa_CTI
{
    //=============================================================================
    //
    //  クラス名    Class Main
    //  機能概要    ＦＡＸメイン画面クラス
    //  作成日付    2013/06/19
    //  更新日付    2019/11/12
    //  更新内容    AutoUpdater.NETを使用して、自動アップデートに対応。
    //

    public partial class Main : Form
    {
        //************************************************************************
        //
        // DB upgrade
        //
        private bool db_upgrade()
        {
            // Open is called before the try, so if the connection cannot be opened the exception
            // leaves db_upgrade directly: it is not shown in the message box and the finally block
            // does not close anything.
            SqlCeConnection cn = new SqlCeConnection(Properties.Settings.Default.App_Data);
            cn.Open();

            // Stays false only when the outer catch fires; see the assignment after the upgrade
            // block for what true actually means.
            bool retval = false;

            try
            {
                //  DBバージョンを取得
                String sql = "SELECT VERSION FROM M_DB_VER WHERE ID = '01'";

                DataSet ds = new DataSet();

                using (SqlCeDataAdapter da = new SqlCeDataAdapter(sql, cn))
                {
                    // Fills a single table holding at most the row whose ID is '01'; a missing
                    // M_DB_VER table throws here and is caught by the outer catch, so the method
                    // returns false.
                    da.Fill(ds);
                    
                    da.Dispose();
                }

                //  DB内の該当レコード配置場所取得
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // If no row with ID '01' exists, the whole upgrade is skipped and the method
                    // still returns true. A null VERSION becomes an empty string through ToString,
                    // which matches none of the branches below, so the transaction commits with
                    // nothing in it.
                    string db_version = ds.Tables[0].Rows[0]["VERSION"].ToString();

                    // Begin Add 2019/03/13 for 設定変更
                    // Transaction処理
                    SqlCeTransaction tran = cn.BeginTransaction();

                    // Create command object and set transaction.
                    SqlCeCommand cm = cn.CreateCommand();
                    // Every statement below reuses this one command, so all of them run under the
                    // same transaction and any exception sends the whole sequence to the single
                    // Rollback in the inner catch.
                    cm.Transaction = tran;

                    // Modify DDL
                    try
                    {
                        // The blocks are cumulative and run top to bottom: each one lists every
                        // version older than the change it makes. For example, "FAX1.0" runs every
                        // block, while "FAX1.5" skips the first two and runs the LINE block, the
                        // extra-mail block and the id column. "FAX1.7" runs only the id column,
                        // and "FAX1.8" runs nothing.
                        if (db_version == "FAX1.0")
                        {
                            // Changes the existing inner_number column to nullable nvarchar(20);
                            // only the oldest schema needs this.
                            cm.CommandText = @"ALTER TABLE [setting] ALTER COLUMN [inner_number] nvarchar(20)  NULL ;";                 // 内線番号
                            cm.ExecuteNonQuery();
                        }

                        // ALTER TABLE ADD raises an error if the column already exists, which is
                        // why each block lists only the versions that predate it. A block added
                        // later must also name every older version, or databases at those versions
                        // would skip it.
                        if (db_version == "FAX1.4" || db_version == "FAX1.0")
                        {
                            cm.CommandText = @"ALTER TABLE [setting] ADD [jidou_outou_select] nvarchar(1)  NULL ;";                   // 取り次ぎモード
                            cm.ExecuteNonQuery();

                            cm.CommandText = @"ALTER TABLE [setting] ADD [txt_onsei_mongon] nvarchar(1000)  NULL ;";                  // 誘導音声文言入力
                            cm.ExecuteNonQuery();

                            cm.CommandText = @"ALTER TABLE [setting] ADD [txt_onsei_wav_fname] nvarchar(255)  NULL ;";                  // 音声ファイル名          
                            cm.ExecuteNonQuery();

                            cm.CommandText = @"ALTER TABLE [setting] ADD [chk_jidou_tensou] nvarchar(1)  NULL ;";                       // 自動転送機能を使用する
                            cm.ExecuteNonQuery();

                            cm.CommandText = @"ALTER TABLE [setting] ADD [txt_tensousaki_sip_addr] nvarchar(100)  NULL ;";              // 転送先内線番号
                            cm.ExecuteNonQuery();
                        }

                        // Begin Add 2021/11/16  for (ISDN-FAX対応)
                        if (db_version == "FAX1.5" || db_version == "FAX1.4" ||db_version == "FAX1.0")
                        {
                            // Three numbered sets of LINE columns (notify flag, token, kind) are
                            // added side by side, all nullable, so existing setting rows simply
                            // hold NULL in them.
                            cm.CommandText = @"ALTER TABLE [setting] ADD [Line_Tsuuchi1] nvarchar(1)  NULL ;";                           // LINE通知設定
                            cm.ExecuteNonQuery();

                            cm.CommandText = @"ALTER TABLE [setting] ADD [Line_Tsuuchi2] nvarchar(1)  NULL ;";                           
                            cm.ExecuteNonQuery();

                            cm.CommandText = @"ALTER TABLE [setting] ADD [Line_Tsuuchi3] nvarchar(1)  NULL ;";
                            cm.ExecuteNonQuery();

                            cm.CommandText = @"ALTER TABLE [setting] ADD [Line_AccessToken1] nvarchar(60)  NULL ;";                      // LINEアクセストークン
                            cm.ExecuteNonQuery();

                            cm.CommandText = @"ALTER TABLE [setting] ADD [Line_AccessToken2] nvarchar(60)  NULL ;";                   
                            cm.ExecuteNonQuery();

                            cm.CommandText = @"ALTER TABLE [setting] ADD [Line_AccessToken3] nvarchar(60)  NULL ;";
                            cm.ExecuteNonQuery();

                            cm.CommandText = @"ALTER TABLE [setting] ADD [Line_Syurui1] nvarchar(20)  NULL ;";                           // LINE種類
                            cm.ExecuteNonQuery();

                            cm.CommandText = @"ALTER TABLE [setting] ADD [Line_Syurui2] nvarchar(20)  NULL ;";                          
                            cm.ExecuteNonQuery();

                            cm.CommandText = @"ALTER TABLE [setting] ADD [Line_Syurui3] nvarchar(20)  NULL ;";
                            cm.ExecuteNonQuery();

                            cm.CommandText = @"ALTER TABLE [setting] ADD [Line_Title] nvarchar(255)  NULL ;";                            // 件名
                            cm.ExecuteNonQuery();

                            cm.CommandText = @"ALTER TABLE [setting] ADD [Line_Title_FAX] nvarchar(255)  NULL ;";                        // 件名_FAX
                            cm.ExecuteNonQuery();

                            cm.CommandText = @"ALTER TABLE [setting] ADD [Line_Oshirase] nvarchar(1)  NULL ;";                           // 通知先アカウント
                            cm.ExecuteNonQuery();

                            cm.CommandText = @"ALTER TABLE [setting] ADD [Line_Oshirase_FAX] nvarchar(1)  NULL ;";                        
                            cm.ExecuteNonQuery();

                            cm.CommandText = @"ALTER TABLE [setting] ADD [Line_chk_tsuuchi_houhou] nvarchar(1)  NULL ;";                  // LINE通知初期選択       
                            cm.ExecuteNonQuery();

                            cm.CommandText = @"ALTER TABLE [setting] ADD [chk_tyakushin_line] nvarchar(1)  NULL ;";                       // LINE受信        
                            cm.ExecuteNonQuery();

                            // 送信文書設定(LINE)
                            cm.CommandText = @"CREATE TABLE M_SOUSHIN_BUNSHO_LINE(
BUNSHO_ID    nvarchar(2)    NOT NULL,
Kenmei    nvarchar(4000),
Honbun    nvarchar(4000),
Ins_Date    DateTime,
Upd_Date    DateTime,
CONSTRAINT pk_M_SOUSHIN_BUNSHO_LINE PRIMARY KEY(BUNSHO_ID)
);
";
                            cm.ExecuteNonQuery();

                            cm.CommandText = @"CREATE TABLE M_SOUSHIN_BUNSHO_FAX_LINE(
BUNSHO_ID    nvarchar(2)    NOT NULL,
Kenmei    nvarchar(4000),
Honbun    nvarchar(4000),
Ins_Date    DateTime,
Upd_Date    DateTime,
CONSTRAINT pk_M_SOUSHIN_BUNSHO_FAX_LINE PRIMARY KEY(BUNSHO_ID)
);
";
                            cm.ExecuteNonQuery();

                            // クエリn読み込みーファイル
                            StreamReader qry = new StreamReader("insert_data.sql",  System.Text.Encoding.GetEncoding("Shift_JIS"));

                            // The script name is relative, so it resolves against the process's
                            // current working directory. If the file is missing, the constructor
                            // throws, which rolls back every statement already run in this
                            // transaction. The file is decoded as Shift_JIS.
                            string day = null;
                            string strSQL = "";

                            // バッチ処理 インサート文読み込み
                            do
                            {
                                // ReadLine returns null at end of file; that null both ends the
                                // do-while and is kept out of the batch text.
                                day = qry.ReadLine();

                                // nullではない時に読み込みが終わる
                                // null値だった場合にデータベースで適用されない為
                                if (day != null)
                                {
                                    // Only a line that is exactly "GO" or "go" ends a batch. "Go"
                                    // or " GO" becomes part of the SQL text instead. For example,
                                    // the lines "INSERT ...", "VALUES (...)" and "GO" execute
                                    // "INSERT ...\r\nVALUES (...)\r\n" as one command.
                                    if (day == "GO" || day == "go")
                                    {
                                        // Two GO lines in a row leave strSQL empty, so no empty
                                        // command is sent.
                                        if (!string.IsNullOrEmpty(strSQL))
                                        {
                                            cm.CommandText =  strSQL;
                                            cm.ExecuteNonQuery();
                                        }

                                        strSQL = "";
                                    }
                                    else
                                    {
                                        // Lines are rejoined with CRLF so that a multi-line
                                        // statement keeps its line breaks when sent as one
                                        // command.
                                        strSQL += day + "\r\n";
                                    }
                                }
                            }
                            while (day != null);

                            // Any text after the last GO line is still in strSQL when the loop
                            // ends and is never executed.
                            qry.Close();
                        }
                        // End   Add 2021/11/16 for (ISDN-FAX対応)



                        // Begin Add 2021/11/16 for (ISDN-FAX対応)
                        if (db_version == "FAX1.6" || db_version == "FAX1.5" || db_version == "FAX1.4" || db_version == "FAX1.0")
                        {
                            // Adds a second mail address column to the customer table, nullable so
                            // existing rows are left untouched.
                            cm.CommandText = @"ALTER TABLE [m_kokyaku] ADD [email2] nvarchar(255)  NULL ;";
                            cm.ExecuteNonQuery();

                            // The history table is keyed on the pair id plus mail_bi, so the same
                            // id may appear once per mail_bi value.
                            cm.CommandText = @"CREATE TABLE[mail2_rireki] (
  [id] nvarchar(10)  NOT NULL
, [mail_bi] nvarchar(100)  NOT NULL
, [kbn] nvarchar(1)  NULL
, [kenmei] nvarchar(100)  NULL
, [uid] nvarchar(100)  NULL
, [SX_MailAddr] nvarchar(60)  NULL
, [RX_MailAddr] nvarchar(60)  NULL
, [mail_box] nvarchar(100)  NULL
, CONSTRAINT[pk_mail2_rireki] PRIMARY KEY([id], [mail_bi])
);
";
                            cm.ExecuteNonQuery();

                            // Same layout and composite key as mail2_rireki, one table per extra
                            // mail account.
                            cm.CommandText = @"CREATE TABLE[mail3_rireki] (
   [id] nvarchar(10)  NOT NULL
 , [mail_bi] nvarchar(100)  NOT NULL
 , [kbn] nvarchar(1)  NULL
 , [kenmei] nvarchar(100)  NULL
 , [uid] nvarchar(100)  NULL
 , [SX_MailAddr] nvarchar(60)  NULL
 , [RX_MailAddr] nvarchar(60)  NULL
 , [mail_box] nvarchar(100)  NULL
, CONSTRAINT[pk_mail3_rireki] PRIMARY KEY([id], [mail_bi])
);
";
                            cm.ExecuteNonQuery();

                            // 設定項目
                            // 追加
                            cm.CommandText = @"ALTER TABLE [setting] ADD [USER_NM2] nvarchar(40)  NULL ;";                  // ユーザー名２
                            // This run and the one starting at USER_NM3 add matching column sets
                            // for the second and third mail accounts; the suffix 2 or 3 is the
                            // only difference between them.
                            cm.ExecuteNonQuery();

                            cm.CommandText = @"ALTER TABLE [setting] ADD [Mail2] nvarchar(60)  NULL ;";                      // メールアドレス２
                            cm.ExecuteNonQuery();

                            cm.CommandText = @"ALTER TABLE [setting] ADD [AccountKbn2] nvarchar(1)  NULL ;";                 // アカウント種類
                            cm.ExecuteNonQuery();

                            cm.CommandText = @"ALTER TABLE [setting] ADD [RecvSvr_Addr2] nvarchar(60)  NULL ;";              // 受信サーバ
                            cm.ExecuteNonQuery();

                            cm.CommandText = @"ALTER TABLE [setting] ADD [RecvSvr_Port2] nvarchar(10)  NULL ;";              // 受信ポート
                            cm.ExecuteNonQuery();

                            cm.CommandText = @"ALTER TABLE [setting] ADD [SendSvr_Addr2] nvarchar(60)  NULL ;";              // 送信サーバ
                            cm.ExecuteNonQuery();

                            cm.CommandText = @"ALTER TABLE [setting] ADD [SendSvr_Port2] nvarchar(10)  NULL ;";              // 送信ポート
                            cm.ExecuteNonQuery();

                            cm.CommandText = @"ALTER TABLE [setting] ADD [RecvSvr_SSL2] nvarchar(1)  NULL ;";                // 受信SSL
                            cm.ExecuteNonQuery();

                            cm.CommandText = @"ALTER TABLE [setting] ADD [SendSvr_SSL2] nvarchar(1)  NULL ;";                // 送信SSL
                            cm.ExecuteNonQuery();

                            cm.CommandText = @"ALTER TABLE [setting] ADD [SMTP_Auth_Houshiki2] nvarchar(50)  NULL ;";        // 送信認証方式
                            cm.ExecuteNonQuery();

                            cm.CommandText = @"ALTER TABLE [setting] ADD [AccountNM2] nvarchar(40)  NULL ;";                 // アカウント名
                            cm.ExecuteNonQuery();

                            cm.CommandText = @"ALTER TABLE [setting] ADD [MPasswd2] nvarchar(20)  NULL ;";                   // パスワード
                            cm.ExecuteNonQuery();

                            cm.CommandText = @"ALTER TABLE [setting] ADD [SMTP_Auth2] nvarchar(1)  NULL ;";                  // SMTP認証文章の送受信サーバが異なる場合自動的にセット。
                            cm.ExecuteNonQuery();

                            cm.CommandText = @"ALTER TABLE [setting] ADD [IMAP4_AccountNM2] nvarchar(40)  NULL ;";          // IMAPアカウント
                            cm.ExecuteNonQuery();

                            // The only non-string column in these sets: polling is stored as
                            // smallint, while the flags and ports stay as nvarchar.
                            cm.CommandText = @"ALTER TABLE [setting] ADD [RecvPoring2] smallint NULL ;";                     // 受信ポーリング
                            cm.ExecuteNonQuery();

                            cm.CommandText = @"ALTER TABLE [setting] ADD [RecvPoringFlag2] nvarchar(1)  NULL ;";             // 耳リング機能
                            cm.ExecuteNonQuery();

                            cm.CommandText = @"ALTER TABLE [setting] ADD [USER_NM3] nvarchar(40)  NULL ;";                  // ユーザー名３
                            cm.ExecuteNonQuery();

                            cm.CommandText = @"ALTER TABLE [setting] ADD [Mail3] nvarchar(60)  NULL ;";                      // メールアドレス３
                            cm.ExecuteNonQuery();

                            cm.CommandText = @"ALTER TABLE [setting] ADD [AccountKbn3] nvarchar(1)  NULL ;";                 // アカウント種類
                            cm.ExecuteNonQuery();

                            cm.CommandText = @"ALTER TABLE [setting] ADD [RecvSvr_Addr3] nvarchar(60)  NULL ;";              // 受信サーバ
                            cm.ExecuteNonQuery();

                            cm.CommandText = @"ALTER TABLE [setting] ADD [RecvSvr_Port3] nvarchar(10)  NULL ;";              // 受信ポート
                            cm.ExecuteNonQuery();

                            cm.CommandText = @"ALTER TABLE [setting] ADD [SendSvr_Addr3] nvarchar(60)  NULL ;";              // 送信サーバ
                            cm.ExecuteNonQuery();

                            cm.CommandText = @"ALTER TABLE [setting] ADD [SendSvr_Port3] nvarchar(10)  NULL ;";              // 送信ポート
                            cm.ExecuteNonQuery();

                            cm.CommandText = @"ALTER TABLE [setting] ADD [RecvSvr_SSL3] nvarchar(1)  NULL ;";                // 受信SSL
                            cm.ExecuteNonQuery();

                            cm.CommandText = @"ALTER TABLE [setting] ADD [SendSvr_SSL3] nvarchar(1)  NULL ;";                // 送信SSL
                            cm.ExecuteNonQuery();

                            cm.CommandText = @"ALTER TABLE [setting] ADD [SMTP_Auth_Houshiki3] nvarchar(50)  NULL ;";        // 送信認証方式
                            cm.ExecuteNonQuery();

                            cm.CommandText = @"ALTER TABLE [setting] ADD [AccountNM3] nvarchar(40)  NULL ;";                 // アカウント名
                            cm.ExecuteNonQuery();

                            cm.CommandText = @"ALTER TABLE [setting] ADD [MPasswd3] nvarchar(20)  NULL ;";                   // パスワード
                            cm.ExecuteNonQuery();

                            cm.CommandText = @"ALTER TABLE [setting] ADD [SMTP_Auth3] nvarchar(1)  NULL ;";                   // SMTP認証文章の送受信サーバが異なる場合自動的にセット。
                            cm.ExecuteNonQuery();

                            cm.CommandText = @"ALTER TABLE [setting] ADD [IMAP4_AccountNM3] nvarchar(40)  NULL ;";           // IMAPアカウント
                            cm.ExecuteNonQuery();

                            cm.CommandText = @"ALTER TABLE [setting] ADD [RecvPoring3] smallint NULL ;";                     // 受信ポーリング
                            cm.ExecuteNonQuery();

                            cm.CommandText = @"ALTER TABLE [setting] ADD [RecvPoringFlag3] nvarchar(1)  NULL ;";             // 耳リング機能
                            cm.ExecuteNonQuery();

                            // クエリn読み込みーファイル
                            StreamReader qry = new StreamReader("insert_data_v1_7.sql",  System.Text.Encoding.GetEncoding("Shift_JIS"));

                            // Same GO-separated batch format and Shift_JIS decoding as the earlier
                            // script, with the same treatment of a missing file and of text after
                            // the last GO.
                            string day = null;
                            string strSQL = "";

                            // バッチ処理 インサート文読み込み
                            do
                            {
                                day = qry.ReadLine();

                                // nullではない時に読み込みが終わる
                                // null値だった場合にデータベースで適用されない為
                                if (day != null)
                                {
                                    if (day == "GO" || day == "go")
                                    {
                                        if (!string.IsNullOrEmpty(strSQL))
                                        {
                                            cm.CommandText = strSQL;
                                            cm.ExecuteNonQuery();
                                        }

                                        strSQL = "";
                                    }
                                    else
                                    {
                                        strSQL += day + "\r\n";
                                    }
                                }
                            }
                            while (day != null);

                            qry.Close();
                        }
                        // End   Add 2021/11/16 for (ISDN-FAX対応)

                        // Begin Add 2022/07/28 for (メール重複処理対応)
                        if (db_version == "FAX1.7" || db_version == "FAX1.6" || db_version == "FAX1.5" || db_version == "FAX1.4" || db_version == "FAX1.0")
                        {
                            // Adds a nullable numeric id column; rows already in tyakushin_rireki
                            // get NULL because no default is given.
                            cm.CommandText = @"ALTER TABLE [tyakushin_rireki] ADD [id] numeric(10,0);";
                            cm.ExecuteNonQuery();
                        }
                        // End   Add 2022/07/28 for (メール重複処理対応)

                        // Begin Add 2019/03/13 for 設定変更
                        //  DB接続バージョンの登録
                        if (db_version == "FAX1.0")
                        {
                            // The version stamps chain inside the same transaction, so only the
                            // last one is visible after the commit. For example, "FAX1.4" matches
                            // the 1.5, 1.6, 1.7 and 1.8 updates in turn and ends as "FAX1.8". A
                            // commit failure rolls the stamps back together with the DDL.
                            cm.CommandText = "UPDATE M_DB_VER SET VERSION = 'FAX1.4' WHERE ID = '01'";
                            cm.ExecuteNonQuery();
                        }
                        // ISDN対応バージョンへのバージョン情報更新
                        if (db_version == "FAX1.4" || db_version == "FAX1.0")
                        {
                            cm.CommandText = "UPDATE M_DB_VER SET VERSION = 'FAX1.5' WHERE ID = '01'";
                            cm.ExecuteNonQuery();
                        }
                        if (db_version == "FAX1.5" || db_version == "FAX1.4" ||db_version == "FAX1.0")
                        {
                            cm.CommandText = "UPDATE M_DB_VER SET VERSION = 'FAX1.6' WHERE ID = '01'";
                            cm.ExecuteNonQuery();
                        }
                        // マルチチャネルバージョンへのバージョン情報更新
                        if (db_version == "FAX1.6" || db_version == "FAX1.5" ||db_version == "FAX1.4" ||db_version == "FAX1.0")
                        {
                            cm.CommandText = "UPDATE M_DB_VER SET VERSION = 'FAX1.7' WHERE ID = '01'";
                            cm.ExecuteNonQuery();
                        }
                        // 複数メール設定追加バージョンへのバージョン情報更新
                        if (db_version == "FAX1.7" || db_version == "FAX1.6" || db_version ==  "FAX1.5" || db_version == "FAX1.4" || db_version == "FAX1.0")
                        {
                            // Every upgradable version ends here, so after one successful run the
                            // stored value is "FAX1.8", which matches no block on the next start.
                            cm.CommandText = "UPDATE M_DB_VER SET VERSION = 'FAX1.8' WHERE ID = '01'";
                            cm.ExecuteNonQuery();
                        }
                        // End   Add 2019/03/13 for 設定変更

                        // Commit tran.
                        tran.Commit();

                        // データベース更新画面を表示する
                        if (db_version == "FAX1.7" || db_version == "FAX1.6" || db_version == "FAX1.5" || db_version == "FAX1.4" || db_version == "FAX1.0")
                        {
                            // Shown only after a successful commit and only for versions that were
                            // actually upgraded, modally with this form as owner. A database
                            // already at "FAX1.8" sees no dialog.
                            Main_Upgrade_DB_UpdateForm fmda = new Main_Upgrade_DB_UpdateForm();
                            fmda.ShowDialog(this);
                            fmda.Close();
                            fmda.Dispose();
                            fmda = null;               
                        }

                    }
                    catch (Exception ex)
                    {
                        // Rollback tran.
                        tran.Rollback();
                        // After the rollback the exception is swallowed, control falls through to
                        // the outer block, and the method still returns true.
                        Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                }

                // Reached after a rollback as well, so true means the version row could be read,
                // not that the upgrade succeeded.
                retval = true;

            }
            catch (Exception ex)
            {
                // Catches failures outside the transaction, such as reading M_DB_VER, and leaves
                // retval false.
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);                
            }
            finally
            {
                // cn is always assigned before the try, so this branch always runs and closes and
                // disposes the connection for every path that entered the try.
                if (cn != null)
                {
                    cn.Close();

                    cn.Dispose();
                }
            }
            return retval;
        }




        //************************************************************************
        //
        // WndProc
        // 子プロセスから送信されたメッセージを受け取る
        //
        protected override void WndProc(ref Message m)
        {
            try
            {
                // Only WM_COPYDATA is inspected; every other message goes straight to
                // base.WndProc.
                if (m.Msg == WM_COPYDATA)
                {
                    // メッセージ値が正しい場合のみ処理
                    COPYDATASTRUCT cds = new COPYDATASTRUCT();
                    // lParam points to a COPYDATASTRUCT owned by the sender; the struct and its
                    // buffer are valid only while this message is being processed, which is why
                    // the bytes are copied out immediately.
                    cds = (COPYDATASTRUCT)m.GetLParam(typeof(COPYDATASTRUCT));

                    // 取得メッセージの文字数が1文字以上か
                    if (cds.cbData > 0)
                    {
                        byte[] data = new byte[cds.cbData];
                        // Copies exactly cbData bytes from lpData into managed memory. A zero
                        // length skips all dispatching but still marks the message as handled
                        // below.
                        Marshal.Copy(cds.lpData, data, 0, cds.cbData);

                        // ASCII decoding turns any byte above 127 into '?'. Matching is by prefix,
                        // so trailing text after a status code is ignored; for example
                        // "PJSIP_SC_OK 200" selects the registration-complete branch.
                        string dataStr = Encoding.ASCII.GetString(data);

                        // 認証失敗関連
                        if (dataStr.StartsWith("PJSIP_SC_UNAUTHORIZED"))
                        {
                            // Each error branch shows a dialog, sets the line setting to OFF and
                            // calls Save, so the OFF state survives a restart.
                            Logs_MessageBox.Show("SIPサーバーのダイジェスト認証が失敗しました。\r\nユーザーIDまたはパスワードを確認してください。\r\n\r\n※ダイジェスト認証が必要なのに「行わない」に設定されている可能性もあります。", "ひかりFAX電話CTI　設定エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);

                            Properties.Settings.Default.line = "OFF";
                            Properties.Settings.Default.Save();
                        }
                        // 端末認証半拒否
                        else if (dataStr.StartsWith("PJSIP_SC_FORBIDDEN"))
                        {
                            Logs_MessageBox.Show("内線電話番号が拒否されました。\r\n内線電話番号に間違いが無いか確認してください。", "ひかりFAX電話CTI　設定エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);

                            Properties.Settings.Default.line = "OFF";
                            Properties.Settings.Default.Save();
                        }
                        // サーバーなし
                        else if (dataStr.StartsWith("PJSIP_SC_NOT_FOUND"))
                        {
                            Logs_MessageBox.Show("SIPサーバーが見つかりません。\r\nネットワーク環境に問題が無いか確認してください。", "ひかりFAX電話CTI　設定エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);

                            Properties.Settings.Default.line = "OFF";
                            Properties.Settings.Default.Save();
                        }
                        // タイムアウト
                        else if (dataStr.StartsWith("PJSIP_SC_REQUEST_TIMEOUT"))
                        {
                            Logs_MessageBox.Show("SIPサーバーへのレジスト処理でタイムアウトしました。\r\nSIPサーバーアドレスに間違いが無いか確認してください。", "ひかりFAX電話CTI　設定エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            
                            Properties.Settings.Default.line = "OFF";
                            Properties.Settings.Default.Save();
                        }
                        // 試行中
                        else if (dataStr.StartsWith("PJSIP_SC_TRYING"))
                        {
                            // Trying is treated as not yet registered: the line is set OFF with no
                            // dialog, and only a later OK message sets it back to ON.
                            Properties.Settings.Default.line = "OFF";
                            Properties.Settings.Default.Save();
                        }
                        // 登録完了
                        else if (dataStr.StartsWith("PJSIP_SC_OK"))
                        {
                            // The only branch that sets the line ON; it is persisted immediately
                            // like the OFF cases.
                            Properties.Settings.Default.line = "ON";
                            Properties.Settings.Default.Save();
                        }
                        //  2013/07/18 ポート競合メッセージを追加
                        //  起動エラー : もう一つ起動しようとしました。
                        else if (dataStr.StartsWith("PJSIP_BIND_ERROR"))
                        {
                            // Raised when the local port cannot be bound; handled like the other
                            // errors, with a dialog and the line set OFF.
                            Logs_MessageBox.Show("既に別のひかり電話ＣＴＩが起動しているため、\r\nSIPサーバーへのレジスト処理に失敗しました。", "ひかりFAX電話CTI　起動エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);

                            Properties.Settings.Default.line = "OFF";
                            Properties.Settings.Default.Save();
                        }
                        else if (dataStr.StartsWith("PJSIP_TS503_SERVICE_UNAVAILABLE"))
                        {

                            //////////////////////////////////////////
                            // 自動転送処理
                            // 転送停止状態に変更

                            if (!stop_transfer_for_child_process())
                            {
                                // The helper returns false only when the NK check fails or an
                                // exception occurred. In the exception case the user sees that
                                // error first and then this message.
                                Logs_MessageBox.Show("SIP自動転送処理に失敗しました。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }

                        }
                        else if (dataStr.StartsWith("PJSIP_TS_PLAYFILE_DONE"))
                        {
                            //////////////////////////////////////////
                            // 自動転送処理
                            // メッセージ再生終了通知受付け後に内線転送

                            if (!inner_transfer_for_child_process())
                            {
                                // Same failure rule as the stop-transfer case; true, including the
                                // "nothing to do" cases, produces no message.
                                Logs_MessageBox.Show("SIP自動転送処理に失敗しました。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                    }

                    // Returning non-zero tells the sender the message was handled. It is set for
                    // every WM_COPYDATA, including empty data and unrecognised prefixes.
                    m.Result = new IntPtr(1);

                }

                // Runs after the custom handling for all messages, including WM_COPYDATA. If an
                // exception is thrown earlier, this call is skipped for that message.
                base.WndProc(ref m);
            }
            catch (Exception ex)
            {
                // Any exception from decoding or from the helpers is shown here rather than
                // escaping the window procedure.
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //************************************************************************
        //
        // ひかり電話CTIテスト通信
        // 子プロセスに送信
        //
        bool stop_transfer_for_child_process()
        {
            // Acts only when jidou_outou_select is non-empty and not "9" and chk_jidou_tensou is
            // "1". For example, a select value of "1" with chk "1" and address "201" proceeds,
            // while a select value of "9" returns true at the bottom without sending anything.
            try
            {
                // 「取次ぎしない」選択    または   何も選択されて無い 場合  または  転送機能チェックボックスチェック無し  
                if (Properties.Settings.Default.jidou_outou_select != "9" && !string.IsNullOrEmpty(Properties.Settings.Default.jidou_outou_select) && Properties.Settings.Default.chk_jidou_tensou == "1")
                {
                    // 内線番号が空の場合は処理をしない
                    if (string.IsNullOrEmpty(Properties.Settings.Default.txt_tensousaki_sip_addr))
                    {
                        // An empty forwarding address counts as success, so the caller shows no
                        // failure message.
                        return true;
                    }
                    else
                    {

                        // プロセスがあるかのチェック
                        if (p == null)
                            return true;

                        // プロセス終了のチェック
                        if (p.HasExited == true)
                            return true;

                        // ひかりの転送なし設定は飛ばす
                        // もし他に判定方針が出てきたら 改修する
                        if (Properties.Settings.Default.TM != "LD+FAX")
                        {
                            // NKにfaxトーン言語コードが入るその値がFax[0-9][0-9]なら送る
                            if (int.Parse(Properties.Settings.Default.NK) >= 0)
                            {
                            }
                            else
                            {
                                // Applies only when TM is not "LD+FAX". NK "5" passes the check,
                                // NK "-1" returns false, and a non-numeric NK makes int.Parse
                                // throw, which is caught below and also returns false.
                                return false;
                            }
                        }

                        // プロセス側がメッセージ受信可能かのチェック
                        if (p.Responding == true)
                        {
                            // 転送メッセージ送信
                            StreamWriter sr = p.StandardInput;

                            // Sends the single-letter command "h" followed by a newline so that a
                            // line-based reader on the other side receives one complete command.
                            sr.Write("h");
                            sr.Write("\n");

                        }
                        // Also true when Responding is false and nothing was written, so a skipped
                        // send is not reported as a failure.
                        return true;
                    }
                }

                return true;

            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Shows the exception text and returns false, which makes WndProc show its own
                // failure message as well.
                return false;
            }

        }

        /// <summary>
        /// Uses the same gate, p checks and NK rule as stop_transfer_for_child_process, but sends
        /// the inner-transfer command after the playback-done message.
        /// </summary>
        bool inner_transfer_for_child_process()
        {
            try
            {
                // 「取次ぎしない」選択    または   何も選択されて無い 場合  または  転送機能チェックボックスチェック無し  
                if (Properties.Settings.Default.jidou_outou_select != "9" && !string.IsNullOrEmpty(Properties.Settings.Default.jidou_outou_select) && Properties.Settings.Default.chk_jidou_tensou == "1")
                {
                    // 内線番号が空の場合は処理をしない
                    if (string.IsNullOrEmpty(Properties.Settings.Default.txt_tensousaki_sip_addr))
                    {
                        return true;
                    }
                    else
                    {

                        // プロセスがあるかのチェック
                        if (p == null)
                            return true;

                        // プロセス終了のチェック
                        if (p.HasExited == true)
                            return true;

                        // ひかりの転送なし設定は飛ばす
                        // もし他に判定方針が出てきたら 改修する
                        if (Properties.Settings.Default.TM != "LD+FAX")
                        {
                            // NKにfaxトーン言語コードが入るその値がFax[0-9][0-9]なら送る
                            if (int.Parse(Properties.Settings.Default.NK) >= 0)
                            {
                            }
                            else
                            {
                                return false;
                            }
                        }

                        // プロセス側がメッセージ受信可能かのチェック
                        if (p.Responding == true)
                        {
                            // 転送メッセージ送信
                            StreamWriter sr = p.StandardInput;
                            // The command is two newline-terminated lines, "x" and then the
                            // forwarding address. The order matters because the address line is
                            // only meaningful after the command letter.
                            sr.Write("x");

                            sr.Write("\n");
                            // The address is written exactly as stored in the settings; the
                            // earlier check guarantees it is non-empty.
                            sr.Write(Properties.Settings.Default.txt_tensousaki_sip_addr);
                            sr.Write("\n");

                        }

                        return true;
                    }
                }

                return true;

            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

        }

      
        //************************************************************************
        //
        //  Global variable
        //  2013/07/01
        //
        private long counter_fax = -1;
        /// <summary>
        /// The counters start at -1 and the abort flags at false; each counter and flag pair is
        /// kept per channel (fax, m2f, mail, mail2, mail3) and none of them is shared between
        /// channels.
        /// </summary>
        private bool thread_fax_abort = false;

        private long counter_m2f = -1;
        private bool thread_m2f_abort = false;
        private String p_m2f_bi = "";

        private long counter_mail2 = -1;
        private bool thread_mail2_abort = false;

        private long counter_mail3 = -1;
        private bool thread_mail3_abort = false;

        private long counter_mail = -1;
        private bool thread_mail_abort = false;

        /// <summary>
        /// MethodBase.GetCurrentMethod inside a field initializer resolves to a member of Main, so
        /// the logger is named after the Main class.
        /// </summary>
        private ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        FAXCOMEXLib.FaxDocument fxd = null;

        //  Public変数
        private int nokori = 0;

        /// <summary>
        /// Encodings are created once per form and exposed publicly so that conversions between
        /// UTF-16 and Shift-JIS reuse the same instances.
        /// </summary>
        public Encoding ecUni = Encoding.GetEncoding("utf-16");
        public Encoding ecSjis = Encoding.GetEncoding("shift-jis");
        
        /// <summary>
        /// Starts as null and stays null until a listener is assigned.
        /// </summary>
        private System.Net.Sockets.TcpListener Listener = null;

        private Thread threadServer = null;
        /// <summary>
        /// Starts as an empty list rather than null, so it can be enumerated or appended to without
        /// a null check.
        /// </summary>
        private List<ClientHandler> lstClientHandler = new List<ClientHandler>();

        /// <summary>
        /// Container for designer-created components; starts as null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        //************************************************************************
        //
        // with system process for WCF
        //
        private  bool thread_wcf_abort = false;

        /// <summary>
        /// Field initializers, including the logger and the encodings, run before this body. The
        /// controls built by InitializeComponent are therefore created after those fields already
        /// exist.
        /// </summary>
        public Main()
        {
            InitializeComponent();
        }
        
    }
}
