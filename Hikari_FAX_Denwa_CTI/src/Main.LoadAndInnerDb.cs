/*
 * Runs the main form's startup sequence and the helpers it calls, with Settings.Default as the
 * state that most steps change and Save. Main_Load deducts a trial launch from NK, then restores
 * or upgrades the SQL Server Compact database file when a leftover .old settings file or a pending
 * flag asks for it. It can also replace that database with a template and rebuild the data folders
 * under My Documents, and it resets settings when the database's setting row is empty. It then
 * stores host name, addresses and MAC, stores the listening setup, presses Start, launches the
 * child process, starts six polling timers and passes an AES-encrypted device string to the
 * auto-updater. The order is strict: a false result from db_upgrade on the restore or normal path,
 * or from read_setting_from_DB, get_computer_info or input_cti_setting_for_db, returns early, so
 * no timer starts and no update check runs.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Text;
using System.Security.Cryptography;
using System.Net.Mail;
using System.Net.Mime;
using System.ServiceModel;
using System.ServiceModel.Configuration;
using System.Configuration;
using System.Data;
using System.Data.SqlServerCe;
using System.Speech.Synthesis;
using System.Web;
using Hikari_FAX_Denwa_CTI.Properties;


namespace Hikari_FAX_Denwa_CTI
{
    public partial class Main : Form
    {
        /// <summary>
        /// The outer try covers every step, so any exception (for example int.Parse on a
        /// non-numeric NK) shows its message and ends startup at that point, skipping the timers
        /// and the update check.
        /// </summary>
        private void Main_Load(object sender, EventArgs e)
        {
            try
            {
                // 体験版の場合は、起動回数をカウントし、超えている場合は機能制限を通知する
                if (Properties.Settings.Default.TM != "LD+FAX")
                {
                    // Any TM other than the literal tested above takes this branch: the license
                    // menu items become visible and one launch is deducted from NK on each start.
                    this.ライセンス登録ToolStripMenuItem.Visible = true;
                    this.ライセンス購入toolStripMenuItem5.Visible = true;

                    // Worked values: NK "3" becomes 2, is saved as "2" and the message shows 2
                    // launches left. NK "0" becomes -1, so the limit warning appears. NK already
                    // "-1" becomes -2 but is written back as "-1", so the stored count never drops
                    // below -1 and later NK < 0 checks keep seeing the limit.
                    nokori = int.Parse(Properties.Settings.Default.NK);
                    nokori--;
                    if (nokori < 0)
                    {
                        // Saving at once keeps the deduction even if a later step returns early or
                        // throws.
                        Properties.Settings.Default.NK = "-1";
                        Properties.Settings.Default.Save();
                        Logs_MessageBox.Show("体験版モードでの起動制限回数に達しました。\r\n以後は、一部機能に制限がかかります。\r\n\r\n" +
                                                "ライセンス登録されますと、機能制限が解除されます。",
                                                "製品チェック",MessageBoxButtons.OK,MessageBoxIcon.Warning);
                    }
                    else
                    {
                        Properties.Settings.Default.NK = nokori.ToString();
                        Properties.Settings.Default.Save();
                        Logs_MessageBox.Show("ライセンス登録されるまでは、体験版モードとなります。\r\n" +
                                                "　　　　　　（残り" + nokori.ToString() + "回　起動できます。）",
                                                "製品チェック", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    // In the licensed branch NK is neither read nor changed.
                    this.ライセンス登録ToolStripMenuItem.Visible = false;
                    this.ライセンス購入toolStripMenuItem5.Visible = false;
                }


                // 内部DBのリストアを行う
                // 先ず、バックアップファイルが存在すれば　

                Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal);

                // 旧バージョンの設定ファイルがバージョンアップ時にバックアップされているか否かを見る
                if (File.Exists(config.FilePath + ".old"))
                {
                    // 存在した場合は、リストア処理を行う
                    Settings.Default.InnorDB_Restore = "ON";

                    // 内部DBもバックアップしておく
                    string app_data = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + "\\AGRIMO.JP\\ひかりFAX電話CTI\\hd_fax_cti.sdf";
                    // A .old copy of the per-user settings file triggers a restore. The live
                    // database is copied to hd_fax_cti.sdf.old, overwriting any earlier copy, and
                    // that path becomes the restore source. If the database file is absent,
                    // InnorDB_Restore_FPash keeps its earlier value, and InnerDB_Restore returns
                    // false anyway because it also requires the live file.
                    if (File.Exists(app_data))
                    {
                        File.Copy(app_data,
                                    app_data + ".old", true);
                        // ファイル名を退避
                        Settings.Default.InnorDB_Restore_FPash = app_data + ".old";
                    }
                    
                }

                // 内部DBのリストア処理
                if (Settings.Default.InnorDB_Restore == "ON"){
                    // The flag is ON either from the check just above (held in memory only) or
                    // from a value saved earlier. The order is: copy the saved file back, upgrade
                    // the schema, reload stored settings, then apply the IDBR_ values. The returns
                    // on upgrade or reload failure skip the flag reset and the .old deletion
                    // below, so the same restore runs again on the next launch.
                    if (InnerDB_Restore(Settings.Default.InnorDB_Restore_FPash))
                    {
                        //リストアが完了したらDBのアップグレードを行う
                        if (!db_upgrade())
                        {
                            Logs_MessageBox.Show("内部データベースのアップグレード処理に失敗しました。",
                                                    "確認", MessageBoxButtons.OK, MessageBoxIcon.Information);

                            return;
                        }

                        //内部に記録されている設定を取得し、デフォルトファイル内容も更新しておく
                        if (!read_setting_from_DB())
                        {
                            Cursor.Current = Cursors.Default;
                            return;
                        }

                        // SIPサーバー設定は予め参照しておいた値で
                        if (!string.IsNullOrEmpty(Settings.Default.IDBR_sip_svr_addr))
                        {
                            // Each IDBR_ value replaces its counterpart only when non-empty; an
                            // empty one leaves what read_setting_from_DB put in Settings. Example:
                            // IDBR_port "5062" with port "5060" gives port "5062"; IDBR_port ""
                            // keeps "5060".
                            Settings.Default.sip_svr_addr = Settings.Default.IDBR_sip_svr_addr;
                        }

                        if (!string.IsNullOrEmpty(Settings.Default.IDBR_user_id))
                        {
                            Settings.Default.user_id = Settings.Default.IDBR_user_id;
                        }

                        if (!string.IsNullOrEmpty(Settings.Default.IDBR_passwd))
                        {
                            Settings.Default.passwd = Settings.Default.IDBR_passwd;
                        }

                        if (!string.IsNullOrEmpty(Settings.Default.IDBR_port))
                        {
                            Settings.Default.port = Settings.Default.IDBR_port;
                        }

                        if (!string.IsNullOrEmpty(Settings.Default.IDBR_inner_number))
                        {
                            Settings.Default.inner_number = Settings.Default.IDBR_inner_number;
                        }

                        if (!string.IsNullOrEmpty(Settings.Default.IDBR_dijest_ninsyou))
                        {
                            Settings.Default.cmb_dijest_ninsyou = Settings.Default.IDBR_dijest_ninsyou;
                        }

                        // One Save persists all six overrides together.
                        Settings.Default.Save();

                        Logs_MessageBox.Show("内部データベースがリストアされました。",
                                                "確認", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    }
                    else
                    {
                        // After a failed restore the code still falls through to the flag reset,
                        // so a failed restore is not retried.
                        Logs_MessageBox.Show("内部データベースのリストアに失敗しました。",
                                                "確認", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }

                    // Runs after success and after a failed copy alike, so each restore request is
                    // attempted once.
                    Settings.Default.InnorDB_Restore = "OFF";
                    Settings.Default.InnorDB_Restore_FPash = "";
                    Settings.Default.Save();

                    // 旧バージョンの設定ファイルを削除する
                    if (File.Exists(config.FilePath + ".old"))
                    {
                        // Deleting the settings .old file stops the check at the top from
                        // requesting a restore on the next launch. The database .old copy is
                        // deleted only inside this branch, so it is removed only while the
                        // settings .old file still exists.
                        File.Delete(config.FilePath + ".old");
                        // 内部DBの退避ファイルも削除する
                        string app_data = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + "\\AGRIMO.JP\\ひかりFAX電話CTI\\hd_fax_cti.sdf";
                        if (File.Exists(app_data + ".old"))
                        {
                            File.Delete(app_data + ".old");
                        }
                    }


                }
                else
                {
                    // Without a pending restore the schema upgrade runs on every launch, and a
                    // failure stops startup before the timers start.
                    if (!db_upgrade())
                    {
                        Logs_MessageBox.Show("内部データベースのアップグレード処理に失敗しました。",
                                                "確認", MessageBoxButtons.OK, MessageBoxIcon.Information);

                        return;
                    }

                }
            


                //初期化ボタンが押下されたとき
                if (Properties.Settings.Default.InnorDB_Syokika == "ON"){
                    // 内部DBの初期化
                    if (InnerDB_Clear())
                    {
                        // 雛形で置き換えたDBは、この起動の中でもアップグレードしておく
                        db_upgrade();

                        // Shown after the template copy whatever db_upgrade returned.
                        Logs_MessageBox.Show("内部データベースが初期化されました。",
                                                "確認", MessageBoxButtons.OK, MessageBoxIcon.Information);

                        // マイドキュメントフォルダ取得
                        string MyDocPash = System.Environment.GetFolderPath(
                                                    System.Environment.SpecialFolder.Personal);
                        // 各データ格納フォルダを削除する
                        try
                        {
                            // 対象フォルダの削除
                            System.IO.Directory.Delete(
                                    MyDocPash + "\\Hikari FAX Denwa CTI", true);
                            // The recursive Delete removes the whole data tree, including stored
                            // mail, fax and backup files. If the folder does not exist, Delete
                            // throws, the catch reports failure, and none of the folders below is
                            // created.
                            System.IO.Directory.CreateDirectory(
                                    MyDocPash + "\\Hikari FAX Denwa CTI");
                            System.IO.Directory.CreateDirectory(
                                    MyDocPash + "\\Hikari FAX Denwa CTI\\picture");

                            System.IO.Directory.CreateDirectory(
                                    MyDocPash + "\\Hikari FAX Denwa CTI\\tegaki");

                            System.IO.Directory.CreateDirectory(
                                    MyDocPash + "\\Hikari FAX Denwa CTI\\gazoutemp");

                            // The mail, mail2 and mail3 roots each get the same seven mailbox
                            // subfolders, covering dotted, underscored and plain spellings of the
                            // inbox and sent-items names.
                            System.IO.Directory.CreateDirectory(
                                    MyDocPash + "\\Hikari FAX Denwa CTI\\mail");
                            System.IO.Directory.CreateDirectory(
                                    MyDocPash + "\\Hikari FAX Denwa CTI\\mail\\INBOX");
                            System.IO.Directory.CreateDirectory(
                                    MyDocPash + "\\Hikari FAX Denwa CTI\\mail\\INBOX.Sent");
                            System.IO.Directory.CreateDirectory(
                                    MyDocPash + "\\Hikari FAX Denwa CTI\\mail\\INBOX.Sent Items");
                            System.IO.Directory.CreateDirectory(
                                    MyDocPash + "\\Hikari FAX Denwa CTI\\mail\\INBOX_Sent");
                            System.IO.Directory.CreateDirectory(
                                    MyDocPash + "\\Hikari FAX Denwa CTI\\mail\\INBOX_Sent Items");
                            System.IO.Directory.CreateDirectory(
                                    MyDocPash + "\\Hikari FAX Denwa CTI\\mail\\Sent");
                            System.IO.Directory.CreateDirectory(
                                    MyDocPash + "\\Hikari FAX Denwa CTI\\mail\\Sent Items");


                            System.IO.Directory.CreateDirectory(
                                    MyDocPash + "\\Hikari FAX Denwa CTI\\mail2");
                            System.IO.Directory.CreateDirectory(
                                    MyDocPash + "\\Hikari FAX Denwa CTI\\mail2\\INBOX");
                            System.IO.Directory.CreateDirectory(
                                    MyDocPash + "\\Hikari FAX Denwa CTI\\mail2\\INBOX.Sent");
                            System.IO.Directory.CreateDirectory(
                                    MyDocPash + "\\Hikari FAX Denwa CTI\\mail2\\INBOX.Sent Items");
                            System.IO.Directory.CreateDirectory(
                                    MyDocPash + "\\Hikari FAX Denwa CTI\\mail2\\INBOX_Sent");
                            System.IO.Directory.CreateDirectory(
                                    MyDocPash + "\\Hikari FAX Denwa CTI\\mail2\\INBOX_Sent Items");
                            System.IO.Directory.CreateDirectory(
                                    MyDocPash + "\\Hikari FAX Denwa CTI\\mail2\\Sent");
                            System.IO.Directory.CreateDirectory(
                                    MyDocPash + "\\Hikari FAX Denwa CTI\\mail2\\Sent Items");


                            System.IO.Directory.CreateDirectory(
                                    MyDocPash + "\\Hikari FAX Denwa CTI\\mail3");
                            System.IO.Directory.CreateDirectory(
                                    MyDocPash + "\\Hikari FAX Denwa CTI\\mail3\\INBOX");
                            System.IO.Directory.CreateDirectory(
                                    MyDocPash + "\\Hikari FAX Denwa CTI\\mail3\\INBOX.Sent");
                            System.IO.Directory.CreateDirectory(
                                    MyDocPash + "\\Hikari FAX Denwa CTI\\mail3\\INBOX.Sent Items");
                            System.IO.Directory.CreateDirectory(
                                    MyDocPash + "\\Hikari FAX Denwa CTI\\mail3\\INBOX_Sent");
                            System.IO.Directory.CreateDirectory(
                                    MyDocPash + "\\Hikari FAX Denwa CTI\\mail3\\INBOX_Sent Items");
                            System.IO.Directory.CreateDirectory(
                                    MyDocPash + "\\Hikari FAX Denwa CTI\\mail3\\Sent");
                            System.IO.Directory.CreateDirectory(
                                    MyDocPash + "\\Hikari FAX Denwa CTI\\mail3\\Sent Items");

                            
                            // CreateDirectory also creates missing parents and does nothing for
                            // folders that already exist.
                            System.IO.Directory.CreateDirectory(
                                    MyDocPash + "\\Hikari FAX Denwa CTI\\fax");
                            System.IO.Directory.CreateDirectory(
                                    MyDocPash + "\\Hikari FAX Denwa CTI\\fax\\Inbox");
                            System.IO.Directory.CreateDirectory(
                                    MyDocPash + "\\Hikari FAX Denwa CTI\\fax\\SentItems");

                            System.IO.Directory.CreateDirectory(
                                    MyDocPash + "\\Hikari FAX Denwa CTI\\db_backup");

                            System.IO.Directory.CreateDirectory(
                                    MyDocPash + "\\Hikari FAX Denwa CTI\\pdf");


                            System.IO.Directory.CreateDirectory(
                                    MyDocPash + "\\Hikari FAX Denwa CTI\\m2f");
                            System.IO.Directory.CreateDirectory(
                                    MyDocPash + "\\Hikari FAX Denwa CTI\\m2f\\INBOX");
                            System.IO.Directory.CreateDirectory(
                                    MyDocPash + "\\Hikari FAX Denwa CTI\\m2f\\fax");
                        }
                        catch
                        {
                            // An exception partway leaves the folders created before it in place,
                            // so the tree can be partly rebuilt.
                            Logs_MessageBox.Show("データフォルダの再作成に失敗しました。",
                                                    "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                    }
                    else
                    {
                        Logs_MessageBox.Show("内部データベースの初期化に失敗しました。",
                                                "確認", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }

                    // The flag is cleared whether the clear succeeded or failed, so each request
                    // to initialise is attempted once.
                    Properties.Settings.Default.InnorDB_Syokika = "OFF";
                    Properties.Settings.Default.Save();
                }

                logger.Debug("内部データベースが初期化状態かチェックし、初期化状態の時は設定値を初期化する。");
                // 内部DBの状態が初期化状態であれば、設定ファイルも初期化する
                if (Check_InnerDB_is_Cleared() == true)
                {
                    // Check_InnerDB_is_Cleared is true only when row '01' exists with every tested
                    // column empty. Reset returns all settings to their defaults, so these four
                    // values are read first and written back. That way the connection string in
                    // App_Data, TM, the trial count in NK and IsUpgrated survive the reset.
                    string _App_Data = Properties.Settings.Default.App_Data;
                    string _TM = Properties.Settings.Default.TM;
                    string _NK = Properties.Settings.Default.NK;
                    bool _IsUpgrated = Properties.Settings.Default.IsUpgrated;

                    Properties.Settings.Default.Reset();

                    Properties.Settings.Default.App_Data = _App_Data;
                    Properties.Settings.Default.TM = _TM;
                    Properties.Settings.Default.NK = _NK;
                    Properties.Settings.Default.IsUpgrated = _IsUpgrated;

                    Properties.Settings.Default.Save();
                }


                // These handlers are attached only after the database steps, so an early return
                // above leaves them unattached.
                Application.ApplicationExit += new EventHandler(this.OnApplicationExit);
                Microsoft.Win32.SystemEvents.PowerModeChanged += new Microsoft.Win32.PowerModeChangedEventHandler(this.SystemEvents_PowerModeChanged);


                // Each early return below sets the cursor back to Default before leaving.
                Cursor.Current = Cursors.WaitCursor;

                //待ち受けポート番号を初期化しておく
                textBoxPortNo.Text = Settings.Default.listen_port;



                //pc情報の変更は、常に取得処理を実行したいので、ON-OFFに関わらず処理する
                logger.Debug("コンピュータ名、IPアドレス、MACアドレスを取得する");
                //コンピュータ名、IPアドレス、MACアドレスを取得する
                if (!get_computer_info())
                {
                    // get_computer_info also stores the MAC address that the device string at the
                    // end of startup reads from Settings.
                    Logs_MessageBox.Show("ＰＣ機器情報の取得に失敗しました。",
                                            "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    Cursor.Current = Cursors.Default;
                    return;
                }

                logger.Debug("CTIサーバー機能設定を内部データベースへ登録する");
                //----------待ち受け設定登録---------------
                if (!input_cti_setting_for_db())
                {
                    // Runs after get_computer_info, so the values it just saved to Settings are
                    // already available.
                    Logs_MessageBox.Show("CTIサーバー機能設定を内部データベースへ登録する処理に失敗しました。",
                                            "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    Cursor.Current = Cursors.Default;
                    return;
                }
                //----------待ち受け設定登録---------------

                //チェックボックスの初期化
                if (Settings.Default.top_most == "ON")
                {
                    // Only the exact value "ON" checks the item; empty or any other value unchecks
                    // it.
                    最前面に表示ToolStripMenuItem.Checked = true;
                }
                else
                {
                    最前面に表示ToolStripMenuItem.Checked = false;
                }


                //ポート番号が設定されている場合はスタートボタンを押下する
                logger.Debug("Startボタンをクリック");
                // Start is pressed in code, with the load event's own sender and args, only when a
                // listen port is stored.
                if (!string.IsNullOrEmpty(Properties.Settings.Default.listen_port))
                {
                    butStart_Click(sender, e);
                }


                logger.Debug("子プロセスの起動処理 スタート");
                //子プロセスの起動処理
                if(open_child_process() && !butStart.Enabled)
                {
                    // The && evaluates open_child_process first, so it runs on every launch. The
                    // startup balloon appears only when it returns true and butStart is disabled
                    // at that moment; otherwise the else branch asks for setup. Only the title
                    // depends on TM here.
                    if (Properties.Settings.Default.TM == "LD+FAX")
                    {
                        notifyIcon1.BalloonTipTitle = "ひかりFAX電話CTI";
                    }
                    else
                    {
                        notifyIcon1.BalloonTipTitle = "ひかりFAX電話CTI（体験版）";
                    }
                    notifyIcon1.BalloonTipText = "システムが起動しました。";
                    notifyIcon1.BalloonTipIcon = ToolTipIcon.Info;

                    // The success balloon gets a 1000 ms timeout, the setup or error balloons
                    // 10000 ms.
                    notifyIcon1.ShowBalloonTip(1000);
                    
                }
                else
                {
                    if (Properties.Settings.Default.TM == "LD+FAX")
                    {
                        notifyIcon1.BalloonTipTitle = "ひかりFAX電話CTI";
                        notifyIcon1.BalloonTipText = "システムが起動しました。\n初期設定を行ってください。";
                        notifyIcon1.BalloonTipIcon = ToolTipIcon.Info;
                    }
                    else
                    {
                        notifyIcon1.BalloonTipTitle = "ひかりFAX電話CTI（体験版）";

                        // NK is parsed only in the trial branch. After the countdown above it is
                        // at least -1, so a negative value means the launch limit was reached.
                        if (int.Parse(Properties.Settings.Default.NK) < 0)
                        {
                            notifyIcon1.BalloonTipText = "子プロセスの再起動に失敗しました。\n（理由：体験版モード終了）";
                            notifyIcon1.BalloonTipIcon = ToolTipIcon.Error;
                        }
                        else
                        {
                            notifyIcon1.BalloonTipText = "システムが起動しました。\n初期設定を行ってください。";
                            notifyIcon1.BalloonTipIcon = ToolTipIcon.Info;
                        }

                    }
                    notifyIcon1.ShowBalloonTip(10000);
                }
                logger.Debug("子プロセスの起動処理 エンド");

                //起動時にタイマー処理を起動する
                thread_mail_abort = false;
                // All six abort flags are cleared before any timer starts, so the first Elapsed
                // call of each timer already sees false.
                thread_mail2_abort = false;
                thread_mail3_abort = false;
                thread_fax_abort = false;
                thread_m2f_abort = false;
                thread_wcf_abort = false;

                // System.Timers.Timer raises Elapsed on thread-pool threads, not on the UI thread,
                // and repeats every Interval until stopped. Each handler that touches controls has
                // to marshal to the UI thread.
                timer_mail = new System.Timers.Timer();
                timer_mail.Interval = 1000;
                timer_mail.Elapsed += new System.Timers.ElapsedEventHandler(Timer_mail_Elapsed);
                timer_mail.Start();

                timer_mail2 = new System.Timers.Timer();
                timer_mail2.Interval = 1000;
                timer_mail2.Elapsed += new System.Timers.ElapsedEventHandler(Timer_mail2_Elapsed);
                timer_mail2.Start();

                timer_mail3 = new System.Timers.Timer();
                timer_mail3.Interval = 1000;
                timer_mail3.Elapsed += new System.Timers.ElapsedEventHandler(Timer_mail3_Elapsed);
                timer_mail3.Start();

                timer_fax = new System.Timers.Timer();
                timer_fax.Interval = 1000;
                timer_fax.Elapsed += new System.Timers.ElapsedEventHandler(Timer_fax_Elapsed);
                timer_fax.Start();

                timer_m2f = new System.Timers.Timer();
                timer_m2f.Interval = 1000;
                timer_m2f.Elapsed += new System.Timers.ElapsedEventHandler(Timer_m2f_Elapsed);
                timer_m2f.Start();

                timer_wcf = new System.Timers.Timer();
                // The wcf timer polls every 5000 ms; the other five use 1000 ms.
                timer_wcf.Interval = 5000;
                timer_wcf.Elapsed += new System.Timers.ElapsedEventHandler(Timer_wcf_Elapsed);
                timer_wcf.Start();

                // The cursor is restored before the device string is built and the update check
                // runs.
                Cursor.Current = Cursors.Default;


                /////////////　機器情報取得  //////////////////////////////////////////////////////////
                logger.Debug("機器情報取得");
                // Stays empty if building the string throws, so the update feed address is then
                // used with no query part.
                string kiki_info = "";
                try
                {
                    // Six fields are joined with commas: MAC, OS version, "32" or "64", product
                    // version, TM and an empty identification field, so the plain text always ends
                    // with a comma.
                    string mac = Properties.Settings.Default.mac_addr;      // マックアドレス
                    OperatingSystem os = Environment.OSVersion;
                    string osver = os.Version.ToString();               // OS Version
                    string osver_64 = "32";
                    if (Environment.Is64BitOperatingSystem)
                    {
                        osver_64 = "64";                               // OS 64bit or 32bit
                    }
                    string appver = System.Windows.Forms.Application.ProductVersion.ToString();       // アプリケーション バージョン
                    string appusetpl = Properties.Settings.Default.TM;   // 使用テンプレート
                    string identification = "";                             // フラグごとに識別記号を隔てれば、用途に応じてフラグを立てることができる
                    // Encrypt returns "" on its own failure, which makes kiki_info just "?"; only
                    // an exception elsewhere in this block leaves it "".
                    string temp = Encrypt(mac + "," + osver + "," + osver_64 + "," + appver + "," + appusetpl + "," + identification);

                    string plain = Decrypt(temp);
                    String[] arry = plain.Split(',');

                    // アップデート用のｱﾄﾞﾚｽ後ろに付加する
                    kiki_info = "?" + temp;
                }
                catch
                {
                    kiki_info = "";
                }



                // AutoUpdater.Start receives the fixed update-feed address with kiki_info appended
                // as its query string.
                logger.Debug("自動アップグレード処理　スタート");
                //自動アップグレード
                AutoUpdaterDotNET.AutoUpdater.Start("http://updates.example/update_sw/Hikari_FAX_Denwa_CTI/autoupdate.xml" + kiki_info );
                logger.Debug("自動アップグレード処理　エンド");


            }
            catch (System.Exception ex)
            {
                // Reports any exception from the steps above and ends startup with the default
                // cursor.
                Logs_MessageBox.Show(ex.Message,
                                        "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                Cursor.Current = Cursors.Default;
                return;
            }
            return;

        }

        // 機器情報データの暗号化
        private string Encrypt(string text)
        {
            // Encodes text as UTF-16 (two bytes per character) and AES-encrypts it in CBC mode
            // with PKCS7 padding under the AesKey and AesIV fields, returning Base64. Example: a
            // 10-character string gives 20 bytes, is padded to 32 and becomes 44 Base64
            // characters. AesIV must encode to 16 UTF-8 bytes and AesKey to a valid AES key
            // length; otherwise the setter throws.
            try
            {
                // AesCryptoServiceProviderオブジェクトを作成
                AesCryptoServiceProvider aes = new AesCryptoServiceProvider();

                // ブロックサイズ
                aes.BlockSize = 128;
                // 鍵のサイズ
                aes.KeySize = 128;
                // 初期化ベクタ
                aes.IV = Encoding.UTF8.GetBytes(AesIV);
                // 共通鍵
                aes.Key = Encoding.UTF8.GetBytes(AesKey);
                // 暗号利用モード
                aes.Mode = CipherMode.CBC;
                // パディングモード
                aes.Padding = PaddingMode.PKCS7;

                // 文字列をバイト型配列に変換する
                byte[] src = Encoding.Unicode.GetBytes(text);

                // 対称暗号化オブジェクトの作成
                using (ICryptoTransform encrypt = aes.CreateEncryptor())
                {
                    // バイト型配列を暗号化する
                    byte[] dest = encrypt.TransformFinalBlock(src, 0, src.Length);
                    // バイト型配列を文字列に変換して返す
                    return Convert.ToBase64String(dest);
                }
            }
            catch
            {
                // Any failure, including a bad key or IV length, yields an empty string rather
                // than an exception.
                return "";
            }

        }


        //機器情報データの復号化
        private string Decrypt(string text)
        {
            // Reverses Encrypt, so it must use the same key, IV, mode, padding and UTF-16
            // encoding. Invalid Base64, or data that was not encrypted under this key (which
            // usually shows up as a padding error), lands in the catch and returns "".
            try
            {
                // AesCryptoServiceProviderオブジェクトを作成
                AesCryptoServiceProvider aes = new AesCryptoServiceProvider();

                // ブロックサイズ
                aes.BlockSize = 128;
                // 鍵のサイズ
                aes.KeySize = 128;
                // 初期化ベクタ
                aes.IV = Encoding.UTF8.GetBytes(AesIV);
                // 共通鍵
                aes.Key = Encoding.UTF8.GetBytes(AesKey);
                // 暗号利用モード
                aes.Mode = CipherMode.CBC;
                // パディングモード
                aes.Padding = PaddingMode.PKCS7;

                // 文字列をバイト型配列へ変換する
                byte[] src = Convert.FromBase64String(text);

                // 対称暗号化オブジェクトの作成
                using (ICryptoTransform decrypt = aes.CreateDecryptor())
                {
                    byte[] dest = decrypt.TransformFinalBlock(src, 0, src.Length);
                    // Encoding.Unicode matches the encoding Encrypt used; any other encoding would
                    // return garbled text.
                    return Encoding.Unicode.GetString(dest);
                }
            }
            catch
            {
                return "";
            }
        }


        /// <summary>
        /// 内部DBの設定値が初期化状態かどうかを参照する
        /// </summary>
        /// <returns>初期化状態の場合はtrue</returns>
        private Boolean Check_InnerDB_is_Cleared()
        {
            // Returns true only when the setting row with id '01' exists and every column tested
            // below is empty. DBNull.ToString() gives "", so a NULL column counts as empty.
            Boolean chk = false;

            // App_Data holds the connection string. Open is outside the try, so a failure to open
            // reaches Main_Load's outer catch instead of the local one.
            SqlCeConnection conn = new SqlCeConnection(Settings.Default.App_Data);
            conn.Open();

            try
            {
                string sqll = "SELECT * FROM setting WHERE id = '01'";
                DataSet tbl = new DataSet();
                using (SqlCeDataAdapter da = new SqlCeDataAdapter(sqll, conn))
                {
                    da.Fill(tbl);
                    da.Dispose();
                }
                // Fill has already copied the row into the DataSet, so the connection is closed
                // before the column checks.
                conn.Close();

                //データーはあるみたい
                if (tbl.Tables[0].Rows.Count > 0)
                {
                    //データベースの値が初期化状態化どうかチェックして返す
                    if (!String.IsNullOrEmpty(tbl.Tables[0].Rows[0]["sip_svr_addr"].ToString()))
                        return chk;
                    // The first non-empty column returns false at once. A column missing from the
                    // table throws ArgumentException, which the catch below turns into false.
                    if (!String.IsNullOrEmpty(tbl.Tables[0].Rows[0]["user_id"].ToString()))
                        return chk;
                    if (!String.IsNullOrEmpty(tbl.Tables[0].Rows[0]["passwd"].ToString()))
                        return chk;
                    if (!String.IsNullOrEmpty(tbl.Tables[0].Rows[0]["chk_auto_douki"].ToString()))
                        return chk;
                    if (!String.IsNullOrEmpty(tbl.Tables[0].Rows[0]["cmb_douki_kokyaku"].ToString()))
                        return chk;
                    if (!String.IsNullOrEmpty(tbl.Tables[0].Rows[0]["cmb_douki_tyakushin"].ToString()))
                        return chk;
                    if (!String.IsNullOrEmpty(tbl.Tables[0].Rows[0]["cmb_douki_fax"].ToString()))
                        return chk;
                    if (!String.IsNullOrEmpty(tbl.Tables[0].Rows[0]["cmb_douki_settei"].ToString()))
                        return chk;
                    if (!String.IsNullOrEmpty(tbl.Tables[0].Rows[0]["disp_timer"].ToString()))
                        return chk;
                    if (!String.IsNullOrEmpty(tbl.Tables[0].Rows[0]["tou_mess"].ToString()))
                        return chk;
                    if (!String.IsNullOrEmpty(tbl.Tables[0].Rows[0]["mitou_mess1"].ToString()))
                        return chk;
                    if (!String.IsNullOrEmpty(tbl.Tables[0].Rows[0]["mitou_mess2"].ToString()))
                        return chk;

                    if (!String.IsNullOrEmpty(tbl.Tables[0].Rows[0]["USER_NM"].ToString()))
                        return chk;
                    if (!String.IsNullOrEmpty(tbl.Tables[0].Rows[0]["Mail"].ToString()))
                        return chk;
                    if (!String.IsNullOrEmpty(tbl.Tables[0].Rows[0]["AccountKbn"].ToString()))
                        return chk;
                    if (!String.IsNullOrEmpty(tbl.Tables[0].Rows[0]["Tsuuchi1"].ToString()))
                        return chk;
                    if (!String.IsNullOrEmpty(tbl.Tables[0].Rows[0]["Tsuuchi_Maddr_1"].ToString()))
                        return chk;
                    if (!String.IsNullOrEmpty(tbl.Tables[0].Rows[0]["MojiCode1"].ToString()))
                        return chk;
                    if (!String.IsNullOrEmpty(tbl.Tables[0].Rows[0]["chk_web_1"].ToString()))
                        return chk;
                    if (!String.IsNullOrEmpty(tbl.Tables[0].Rows[0]["site_1"].ToString()))
                        return chk;
                    if (!String.IsNullOrEmpty(tbl.Tables[0].Rows[0]["url_str_1"].ToString()))
                        return chk;
                    if (!String.IsNullOrEmpty(tbl.Tables[0].Rows[0]["chk_prog1"].ToString()))
                        return chk;
                    if (!String.IsNullOrEmpty(tbl.Tables[0].Rows[0]["cmb_prog_jikyoku1"].ToString()))
                        return chk;
                    if (!String.IsNullOrEmpty(tbl.Tables[0].Rows[0]["txt_prog_path1"].ToString()))
                        return chk;
                    if (!String.IsNullOrEmpty(tbl.Tables[0].Rows[0]["chk_brow1"].ToString()))
                        return chk;
                    if (!String.IsNullOrEmpty(tbl.Tables[0].Rows[0]["cmb_brow_jikyoku1"].ToString()))
                        return chk;
                    if (!String.IsNullOrEmpty(tbl.Tables[0].Rows[0]["txt_brow_url1"].ToString()))
                        return chk;



                    // Reached only when every tested column is empty; a missing row skips this and
                    // returns false.
                    chk = true;
                }
            }
            catch (System.Exception ex) 
            {
                // An error is shown and false is returned, so Main_Load then leaves the settings
                // untouched.
                Logs_MessageBox.Show(ex.Message,
                                        "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }


            return chk;
        }

        
        //端末毎の情報を取得
        private Boolean get_computer_info()
        {
            // Returns false only when an exception is caught; finding no usable adapter still
            // returns true and saves empty strings.
            Boolean chk = false;

            Boolean _ip_get = false;
            string _computer_name = "";
            string _ip_addr = "";
            string _gw_addr = "";
            string _mac_addr = "";


            try
            {


                _computer_name = System.Net.Dns.GetHostName();

                //ネットワークインターフェイスを取得
                NetworkInterface[] adapters = NetworkInterface.GetAllNetworkInterfaces();
                // Examines adapters in the order the system lists them and stops at the first one
                // that is up, is not loopback or tunnel, is not named like the Npcap loopback
                // adapter, and has an IPv4 address outside 169.254.
                foreach (NetworkInterface adapter in adapters)
                {
                    //稼働中かをチェック 
                    if (adapter.OperationalStatus == OperationalStatus.Up &&
                        //仮想ネットワークを除く
                            adapter.NetworkInterfaceType != NetworkInterfaceType.Loopback &&
                            adapter.NetworkInterfaceType != NetworkInterfaceType.Tunnel &&
                            adapter.Name.IndexOf("Npcap Loopback Adapter") < 0
                        )
                    {
                        //IPインターフェイスのプロパティを取得
                        IPInterfaceProperties ip = adapter.GetIPProperties();
                        //ユニキャストIPアドレス情報のコレクションを取得
                        UnicastIPAddressInformationCollection uniAddrColl =
                            ip.UnicastAddresses;

                        foreach (UnicastIPAddressInformation uniAddr in uniAddrColl)
                        {
                            _ip_addr = uniAddr.Address.ToString();
                            if ((uniAddr.Address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                                && (!_ip_addr.StartsWith("169.254.")))
                            {
                                _ip_get = true;
                                break;
                            }
                        }

                        //ゲートウエイ情報を取得
                        GatewayIPAddressInformationCollection gwinfo = ip.GatewayAddresses;
                        foreach (GatewayIPAddressInformation gw in gwinfo)
                        {
                            // Only the first gateway is taken. An adapter with no gateway keeps
                            // the value from an earlier adapter.
                            _gw_addr = gw.Address.ToString();
                            break;
                        }

                        //物理アドレスを取得
                        PhysicalAddress pa = adapter.GetPhysicalAddress();
                        // PhysicalAddress.ToString gives hex digits with no separators. The stored
                        // MAC belongs to the last adapter examined, which need not be the one
                        // whose IP was saved when none qualifies.
                        _mac_addr = pa.ToString();


                        //IPが取得できた
                        if (_ip_get)
                            break;
                    }
                }

                //設定に書き込む
                Settings.Default.pc_name = _computer_name;
                // Saves the values together, overwriting any earlier ones even with empty strings.
                Settings.Default.ip_addr = _ip_addr;
                Settings.Default.gw_addr = _gw_addr;
                Settings.Default.mac_addr = _mac_addr;
                Settings.Default.Save();

                chk = true;

            }
            catch (System.Exception ex)
            {
                Logs_MessageBox.Show(ex.Message,
                                        "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            return chk;
        }

        //内部DB初期化処理
        private Boolean InnerDB_Clear()
        {
            // Copies the template database over the live file and returns true. When the live file
            // does not exist it copies nothing and returns false.
            Boolean bln = false;

            try
            {
                string app_data = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + "\\AGRIMO.JP\\ひかりFAX電話CTI\\hd_fax_cti.sdf";
                if (File.Exists(app_data))
                {
                    // The relative template path resolves against the process's current working
                    // directory, which is not necessarily the executable's folder.
                    File.Copy(".\\hd_fax_cti.sdf",
                                app_data, true);

                    bln = true;
                }

            }
            catch (System.Exception ex) 
            {
                // Copy errors, such as a missing template or a locked database file, are shown and
                // give false.
                Logs_MessageBox.Show(ex.Message,
                                        "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            return bln;
        }


        //内部DBリストア処理
        private Boolean InnerDB_Restore(string restore_pash)
        {
            // Returns true only when restore_pash is non-empty, the live database exists and the
            // restore source exists; the source then overwrites the live file.
            Boolean bln = false;

            try
            {


                // A null path passes this test, but File.Exists(null) returns false, so null also
                // ends with false.
                if (restore_pash != ""){

                    //アプリケーションデータアドレス
                    string app_data = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + "\\AGRIMO.JP\\ひかりFAX電話CTI\\hd_fax_cti.sdf";

                    if (File.Exists(app_data)){
                        if (File.Exists(restore_pash))
                        {
                            // Overwrites the live database in place, so it must not be open
                            // elsewhere; otherwise Copy throws and the catch returns false.
                            File.Copy(restore_pash,
                                        app_data, true);

                            bln = true;
                        }
                    }
                }



            }
            catch (System.Exception ex)
            {
                Logs_MessageBox.Show(ex.Message,
                                        "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            return bln;
        }

    }

}
