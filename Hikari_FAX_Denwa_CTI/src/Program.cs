/*
 * Starts the desktop application and makes sure its environment is ready before the main form
 * opens. Main allows only one running process, migrates user settings, creates the document data
 * folders, and stores a database connection string in the settings. It then calls install_check,
 * which fills the static fields from the registry. Those fields decide whether the companion
 * package is installed fresh or updated, and get_msi_version supplies the version from the bundled
 * .msi for comparison. After the main form closes, Main backs up the database and clears temporary
 * files. If the settings file cannot be loaded, Main sets it aside and restarts.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using System.Diagnostics;
using Microsoft.Win32;
using System.Configuration;
using System.Threading;

namespace Hikari_FAX_Denwa_CTI
{
    /// <summary>
    /// Entry point class. Its static fields are written only by install_check and read afterwards
    /// by Main, so install_check must run before any branch that tests them.
    /// </summary>
    static class Program
    {
        // スマートコネクトのインストール確認
        static bool pelmenix_smart_connect = false;
        /// <summary>
        /// Registry subkey name (the product code) of the matched install entry; Main passes it to
        /// msiexec /x to uninstall before updating.
        /// </summary>
        static String sms_guid = "";
        /// <summary>
        /// DisplayVersion text of the matched install entry; Main parses it with System.Version and
        /// compares it with the bundled .msi version.
        /// </summary>
        static String sms_version = "";

        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Any exception not handled by the inner try blocks lands in the catch at the end of
            // Main, which also handles a corrupt settings file.
            try
            {
                // ログ出力
                log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
                log.Debug("ひかりFAX電話CTIが起動しました。");

                // 多重起動防止（少し待ってから判定する）
                bool is_boot = false;
                // Up to five checks 200 ms apart, about one second in all, so a previous instance
                // that is still shutting down (for example during Application.Restart) is not
                // counted as a duplicate. The test counts processes with the same name as this
                // one, including itself, so more than one means another copy is running.
                for (int i = 0; i < 5; i++)
                {
                    // 多重起動なら0.2秒後に判定し直す
                    if (Process.GetProcessesByName(Process.GetCurrentProcess().ProcessName).Length > 1)
                    {
                        Thread.Sleep(200);
                    }
                    else
                    {
                        is_boot = true;
                        break;
                    }
                }
                // is_boot stays false only if all five checks saw another process; the app then
                // warns and exits without touching settings or folders.
                if (!is_boot)
                {
                    Logs_MessageBox.Show("すでに起動しています。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // アップグレード判定
                if (Hikari_FAX_Denwa_CTI.Properties.Settings.Default.IsUpgrated == false)
                {
                    // Upgrade pulls user settings from the previous installed version. The
                    // IsUpgrated flag stops this from repeating, and it is persisted by the Save
                    // call further down.
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.Upgrade();
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.IsUpgrated = true;
                }

                // プログラムデータフォルダの作成
                String folder_My_Document = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                // CreateDirectory does nothing for folders that already exist, so this block is
                // repeated on every start. Any failure aborts startup, because other parts of the
                // program expect these folders.
                try
                {
                    // データ保存フォルダ
                    System.IO.Directory.CreateDirectory(folder_My_Document + @"\Hikari FAX Denwa CTI");                                            // データ保存フォルダ
                    // 画像データ保存フォルダ
                    System.IO.Directory.CreateDirectory(folder_My_Document + @"\Hikari FAX Denwa CTI\picture");
                    // 画像データ保存フォルダ
                    System.IO.Directory.CreateDirectory(folder_My_Document + @"\Hikari FAX Denwa CTI\tegaki");
                    // 画像圧縮テンポラリーフォルダ
                    System.IO.Directory.CreateDirectory(folder_My_Document + @"\Hikari FAX Denwa CTI\gazoutemp");
                    // メール受信、送信データフォルダ
                    System.IO.Directory.CreateDirectory(folder_My_Document + @"\Hikari FAX Denwa CTI\mail");                                       // メールアドレスのフォルダ
                    // Each of mail, mail2 and mail3 gets the same seven subfolders, so every
                    // account folder has a matching layout.
                    System.IO.Directory.CreateDirectory(folder_My_Document + @"\Hikari FAX Denwa CTI\mail\INBOX");
                    System.IO.Directory.CreateDirectory(folder_My_Document + @"\Hikari FAX Denwa CTI\mail\INBOX.Sent");
                    System.IO.Directory.CreateDirectory(folder_My_Document + @"\Hikari FAX Denwa CTI\mail\INBOX.Sent Items");
                    System.IO.Directory.CreateDirectory(folder_My_Document + @"\Hikari FAX Denwa CTI\mail\INBOX_Sent");
                    System.IO.Directory.CreateDirectory(folder_My_Document + @"\Hikari FAX Denwa CTI\mail\INBOX_Sent Items");
                    System.IO.Directory.CreateDirectory(folder_My_Document + @"\Hikari FAX Denwa CTI\mail\Sent");
                    System.IO.Directory.CreateDirectory(folder_My_Document + @"\Hikari FAX Denwa CTI\mail\Sent Items");
                    // メール受信、送信データフォルダ
                    System.IO.Directory.CreateDirectory(folder_My_Document + @"\Hikari FAX Denwa CTI\mail2");                                      // メールアドレスのフォルダ
                    System.IO.Directory.CreateDirectory(folder_My_Document + @"\Hikari FAX Denwa CTI\mail2\INBOX");
                    System.IO.Directory.CreateDirectory(folder_My_Document + @"\Hikari FAX Denwa CTI\mail2\INBOX.Sent");
                    System.IO.Directory.CreateDirectory(folder_My_Document + @"\Hikari FAX Denwa CTI\mail2\INBOX.Sent Items");
                    System.IO.Directory.CreateDirectory(folder_My_Document + @"\Hikari FAX Denwa CTI\mail2\INBOX_Sent");
                    System.IO.Directory.CreateDirectory(folder_My_Document + @"\Hikari FAX Denwa CTI\mail2\INBOX_Sent Items");
                    System.IO.Directory.CreateDirectory(folder_My_Document + @"\Hikari FAX Denwa CTI\mail2\Sent");
                    System.IO.Directory.CreateDirectory(folder_My_Document + @"\Hikari FAX Denwa CTI\mail2\Sent Items");
                    // メール受信、送信データフォルダ
                    System.IO.Directory.CreateDirectory(folder_My_Document + @"\Hikari FAX Denwa CTI\mail3");                                      // メールアドレスのフォルダ
                    System.IO.Directory.CreateDirectory(folder_My_Document + @"\Hikari FAX Denwa CTI\mail3\INBOX");
                    System.IO.Directory.CreateDirectory(folder_My_Document + @"\Hikari FAX Denwa CTI\mail3\INBOX.Sent");
                    System.IO.Directory.CreateDirectory(folder_My_Document + @"\Hikari FAX Denwa CTI\mail3\INBOX.Sent Items");
                    System.IO.Directory.CreateDirectory(folder_My_Document + @"\Hikari FAX Denwa CTI\mail3\INBOX_Sent");
                    System.IO.Directory.CreateDirectory(folder_My_Document + @"\Hikari FAX Denwa CTI\mail3\INBOX_Sent Items");
                    System.IO.Directory.CreateDirectory(folder_My_Document + @"\Hikari FAX Denwa CTI\mail3\Sent");
                    System.IO.Directory.CreateDirectory(folder_My_Document + @"\Hikari FAX Denwa CTI\mail3\Sent Items");
                    // FAX受信、送信データフォルダ
                    System.IO.Directory.CreateDirectory(folder_My_Document + @"\Hikari FAX Denwa CTI\fax");                                       // 受信側のフォルダ
                    System.IO.Directory.CreateDirectory(folder_My_Document + @"\Hikari FAX Denwa CTI\fax\Inbox");
                    System.IO.Directory.CreateDirectory(folder_My_Document + @"\Hikari FAX Denwa CTI\fax\SentItems");
                    // データベースバックアップフォルダ
                    System.IO.Directory.CreateDirectory(folder_My_Document + @"\Hikari FAX Denwa CTI\db_backup");
                    // PDF出力フォルダ
                    System.IO.Directory.CreateDirectory(folder_My_Document + @"\Hikari FAX Denwa CTI\pdf");
                    // M2Fメール受信、送信データフォルダ
                    System.IO.Directory.CreateDirectory(folder_My_Document + @"\Hikari FAX Denwa CTI\m2f");                                       // 受信側のフォルダ
                    System.IO.Directory.CreateDirectory(folder_My_Document + @"\Hikari FAX Denwa CTI\m2f\INBOX");
                    System.IO.Directory.CreateDirectory(folder_My_Document + @"\Hikari FAX Denwa CTI\m2f\fax");
                }
                catch (Exception)
                {
                    // Startup stops here, so none of the later settings writes or installer steps
                    // run.
                    Logs_MessageBox.Show("データフォルダが作成できませんでした。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                // アプリケーションデータフォルダの取得（AppDataフォルダは、最初はC:ドライブがデフォルトだけど、変更することもできるのであくまでも参考値）
                String folder_Apllication_Data = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\AGRIMO.JP\ひかりFAX電話CTI" + @"\hd_fax_cti.sdf";
                // A database file in AppData takes priority. Otherwise the built-in connection
                // string is used. The AppData path may differ from the C: default, so it is always
                // rebuilt here.
                // 初回起動時は、カレントフォルダ（exe の横）の雛形データベースをアプリケーションデータフォルダへコピーして使う
                String template_db = @".\hd_fax_cti.sdf";
                // The template is looked up relative to the current working directory, not
                // Application.StartupPath. The copy happens only when no AppData database exists
                // yet, so an existing user database is never overwritten.
                if (!System.IO.File.Exists(folder_Apllication_Data) && System.IO.File.Exists(template_db))
                {
                    System.IO.Directory.CreateDirectory(System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\AGRIMO.JP\ひかりFAX電話CTI");
                    System.IO.File.Copy(template_db, folder_Apllication_Data);
                }
                // App_Data is written on every start. A database whose AppData location changes is
                // picked up on the next launch, and a missing one falls back to the compiled
                // connection string.
                if (System.IO.File.Exists(folder_Apllication_Data))
                {
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.App_Data = "Data Source=" + folder_Apllication_Data;
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.Save();
                }
                else
                {
                    // Fallback: the connection string built into the settings is used when no
                    // database file exists in AppData and no template was copied.
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.App_Data = Hikari_FAX_Denwa_CTI.Properties.Settings.Default.hd_ctiConnectionString;
                    Hikari_FAX_Denwa_CTI.Properties.Settings.Default.Save();
                }

                // カレントディレクトリの取得
                String str_currentPath = Application.StartupPath;

                // スマートコネクトのチェック
                if (!install_check())
                {
                    return;
                }
                // pelmenix_smart_connect is true only if install_check found an uninstall entry
                // with the expected display name.
                if (pelmenix_smart_connect == false)
                {
                    if (Logs_MessageBox.Show("ひかりFAX電話CTIスマートコネクトのインストールが必要です。\r\n　　自動でインストールする場合は　「はい」\r\n　　手動でインストールする場合は　「いいえ」\r\nを選択してください。", "追加インストールの確認", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    {
                        // ひかりCTIスマートコネクトのインストーラ起動
                        try
                        {
                            // msiexec /qb runs the bundled package with a basic progress UI.
                            // WaitForExit blocks until setup ends, so the main form opens only
                            // afterwards. The result is not checked: only a failure to start
                            // msiexec shows the error.
                            Process smart_connect_installer = Process.Start("msiexec", "/qb /i \"" + str_currentPath + "\\SmartConnect_FAX.msi\"");
                            smart_connect_installer.WaitForExit();
                        }
                        catch
                        {
                            Logs_MessageBox.Show("ひかりFAX電話CTIスマートコネクトのインストールに失敗しました。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return;
                        }
                    }
                }
                else
                {
                    // Both versions start at 0.0.0 so that the update message still has values to
                    // show if parsing fails partway through.
                    System.Version ver = new System.Version("0.0.0");
                    System.Version sms_ver = new System.Version("0.0.0");
                    String msi_ver = get_msi_version(str_currentPath + "\\SmartConnect_FAX.msi");

                    // バージョンチェック
                    bool bln_ver = false;
                    try
                    {
                        // System.Version parses dotted numbers. For example, msi "1.2.0" and
                        // installed "1.1.5" compare as greater, so an update is offered. If either
                        // string cannot be parsed, the empty catch keeps bln_ver false and startup
                        // goes on without asking.
                        ver = new System.Version(msi_ver);
                        sms_ver = new System.Version(sms_version);
                        if (ver > sms_ver)
                        {
                            bln_ver = true;
                        }
                    }
                    catch
                    {
                    }
                    // Only a strictly newer bundled version triggers the prompt. An equal or older
                    // one skips it, and answering No also goes straight on to the main form.
                    if (bln_ver == true)
                    {
                        if (Logs_MessageBox.Show("ひかりFAX電話CTIスマートコネクトのアップデートが必要です。\r\n\r\n　　利用可能な新しいバージョン　　　　　" + ver + "\r\n　　現在インストールされているバージョン　　" + sms_ver + "\r\n\r\n　　今すぐアップデートする場合は　　「はい」\r\n　　後でアップデートする場合は　　 「いいえ」\r\n\r\n　　を選択してください。", "追加アップデートの確認", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                        {
                            // サービスのアップデートとひかりCTIスマートコネクトのアプデートインストーラ起動
                            try
                            {
                                string service_update_path = Path.Combine(Application.StartupPath, "Hikari_FAX_Denwa_CTI_ServiceUpdate.exe");
                                if (!File.Exists(service_update_path))
                                {
                                    // When the helper is not next to the exe, this relative path
                                    // points to a Debug build output folder.
                                    string debug_service_update_path = @"\..\..\..\Hikari_FAX_Denwa_CTI_ServiceUpdate\bin\Debug";
                                    service_update_path = Path.Combine(Application.StartupPath + debug_service_update_path, "Hikari_FAX_Denwa_CTI_ServiceUpdate.exe");
                                }
                                // The helper is started with arguments to switch the service off,
                                // but it is not waited on. The uninstall of the old product then
                                // follows by its registry product code, and only after that the
                                // new .msi is installed.
                                Process.Start(service_update_path, "SmartConnectService_FAX OFF");
                                // sms_guid comes from install_check. The uninstall must finish
                                // (WaitForExit) before the install starts, so the two msiexec runs
                                // do not overlap.
                                Process sms_uninstaller = Process.Start("msiexec", "/qb /x " + sms_guid);
                                sms_uninstaller.WaitForExit();
                                Process sms_installer = Process.Start("msiexec", "/qb /i \"" + str_currentPath + "\\SmartConnect_FAX.msi\"");
                                sms_installer.WaitForExit();
                            }
                            catch
                            {
                                Logs_MessageBox.Show("ひかりFAX電話CTIスマートコネクトのアップデートに失敗しました。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                return;
                            }
                        }
                    }
                }
                
                // main form
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                // Run blocks until the main form closes. The backup and cleanup below run only
                // after the user exits normally.
                Application.Run(new Hikari_FAX_Denwa_CTI.Main());

                // データベースのバックアップ
                if (System.IO.File.Exists(folder_Apllication_Data))
                {
                    // Copy with overwrite true keeps just one backup, replaced at every clean
                    // exit.
                    System.IO.File.Copy(folder_Apllication_Data, folder_My_Document + @"\Hikari FAX Denwa CTI\db_backup\hd_fax_cti.sdf", true);
                }

                // テンポラリファイル削除
                var files = System.IO.Directory.EnumerateFiles(System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\AGRIMO.JP\ひかりFAX電話CTI", "*", System.IO.SearchOption.AllDirectories);
                foreach (string fname in files)
                {
                    // Keeps the database and anything under a Logs folder and deletes the rest.
                    // For example, "...\Logs\app.log" and "...\hd_fax_cti.sdf" stay, while
                    // "...\temp\a.png" is removed. Slashes are normalized first so the \Logs test
                    // matches either separator.
                    if (fname.IndexOf("hd_fax_cti.sdf") < 0 && fname.Replace('/', '\\').IndexOf(@"\Logs") < 0)
                    {
                        System.IO.File.Delete(fname);
                    }
                }

                // ログ出力
                log.Debug("ひかりFAX電話CTIが終了しました。");
            }
            catch (Exception e)
            {
                Logs_MessageBox.Show(e.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                // Matches the localized message text of the configuration initialization error
                // exactly. Any other exception only shows its message and ends Main.
                if (e.Message == "構成システムを初期化できませんでした。")
                {
                    Logs_MessageBox.Show("何らかの原因で設定ファイルが壊れたようです。\r\n自動復旧を試みますので、システムは一旦再起動します。\r\n\r\n次回システム起動時に内部データベースより強制リストアを行います。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // PerUserRoamingAndLocal returns the per-user settings file, which is where
                    // the values saved above live.
                    System.Configuration.Configuration conf = System.Configuration.ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal);
                    if (System.IO.File.Exists(conf.FilePath))
                    {
                        if (System.IO.File.Exists(conf.FilePath + ".old"))
                        {
                            System.IO.File.Delete(conf.FilePath + ".old");
                        }
                        // Any earlier .old copy is deleted first, because File.Move fails if the
                        // target exists. Renaming rather than deleting lets settings start from
                        // defaults while keeping the broken file.
                        System.IO.File.Move(conf.FilePath, conf.FilePath + ".old");
                    }
                    // Restart launches a new process. The wait loop at the top of Main keeps that
                    // new process from being rejected as a duplicate while this one exits.
                    Application.Restart();
                }
            }
        }

        // スマートコネクトのインストール確認
        static bool install_check()
        {
            try
            {
                // On a 64-bit OS both the native Uninstall key and the Wow6432Node copy are read
                // through the 64-bit view, so both 64-bit and 32-bit installs are seen. On a
                // 32-bit OS only the single native key exists.
                if (Environment.Is64BitOperatingSystem == true)
                {
                    // 64bit
                    // ひかりスマートコネクトのチェック
                    RegistryKey view_64bit_machine = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
                    string SubKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";
                    // Opened read-only. OpenSubKey returns null for a missing key, which the null
                    // check handles.
                    RegistryKey key = view_64bit_machine.OpenSubKey(SubKey, false);
                    // SubKeyが無い場合はnullを返す
                    if (key != null)
                    {
                        // サブキーを取得中
                        foreach (string str in key.GetSubKeyNames())
                        {
                            // Entries with no DisplayName fall back to their subkey name, so the
                            // name is never null when passed to is_ignored_app.
                            string DisplayName = null;
                            RegistryKey regkey = view_64bit_machine.OpenSubKey(SubKey + @"\" + str, false);
                            if (regkey.GetValue("DisplayName") != null)
                                DisplayName = regkey.GetValue("DisplayName").ToString();
                            else
                                DisplayName = str;
                            // Skipped entries are never matched. The filter runs before the name
                            // comparison.
                            if (is_ignored_app(str, DisplayName))
                                continue;

                            // Every match overwrites the three static fields, so if several
                            // entries share the name, the last one enumerated wins. A match with
                            // no DisplayVersion value makes ToString throw, and the catch below
                            // then returns false.
                            switch (DisplayName)
                            {
                                case "ひかりFAX電話CTIスマートコネクト":
                                    {
                                        pelmenix_smart_connect = true;
                                        sms_guid = str;
                                        sms_version = regkey.GetValue("DisplayVersion").ToString();
                                        break;
                                    }
                            }
                        }
                    }
                    // 32bit
                    // ひかりスマートコネクトのチェック
                    string SubKey2 = @"SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Uninstall";
                    // The same scan as above, repeated on the 32-bit registry branch.
                    RegistryKey key2 = view_64bit_machine.OpenSubKey(SubKey2, false);
                    // SubKeyが無い場合はnullを返す
                    if (key2 != null)
                    {
                        // サブキーを取得中
                        foreach (string str in key2.GetSubKeyNames())
                        {
                            string DisplayName = null;
                            RegistryKey regkey = view_64bit_machine.OpenSubKey(SubKey2 + @"\" + str, false);
                            if (regkey.GetValue("DisplayName") != null)
                                DisplayName = regkey.GetValue("DisplayName").ToString();
                            else
                                DisplayName = str;
                            if (is_ignored_app(str, DisplayName))
                                continue;

                            switch (DisplayName)
                            {
                                case "ひかりFAX電話CTIスマートコネクト":
                                    {
                                        pelmenix_smart_connect = true;
                                        sms_guid = str;
                                        sms_version = regkey.GetValue("DisplayVersion").ToString();
                                        break;
                                    }
                            }
                        }
                    }
                }
                else
                {
                    // 32bit
                    // ひかりスマートコネクトのチェック
                    string SubKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";
                    // On a 32-bit OS the default registry view is already the native one, so no
                    // explicit view is opened.
                    RegistryKey key = Registry.LocalMachine.OpenSubKey(SubKey, false);
                    // SubKeyが無い場合はnullを返す
                    if (key != null)
                    {
                        // サブキーを取得中
                        foreach (string str in key.GetSubKeyNames())
                        {
                            string DisplayName = null;
                            RegistryKey regkey = Registry.LocalMachine.OpenSubKey(SubKey + @"\" + str, false);
                            if (regkey.GetValue("DisplayName") != null)
                                DisplayName = regkey.GetValue("DisplayName").ToString();
                            else
                                DisplayName = str;
                            if (is_ignored_app(str, DisplayName))
                                continue;

                            switch (DisplayName)
                            {
                                case "ひかりFAX電話CTIスマートコネクト":
                                    {
                                        pelmenix_smart_connect = true;
                                        sms_guid = str;
                                        sms_version = regkey.GetValue("DisplayVersion").ToString();
                                        break;
                                    }
                            }
                        }
                    }
                }
                // true means the scan finished, whether or not a match was found. The found state
                // is in pelmenix_smart_connect.
                return true;
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                // false makes Main return at once, so the app does not start after a registry
                // error.
                return false;
            }
        }

        /// <summary>
        /// Filters uninstall entries: subkey names starting with "KB" and display names fully
        /// wrapped in braces, such as a bare product code left as the name, are skipped.
        /// </summary>
        private static bool is_ignored_app(string subKey, string appName)
        {
            if (subKey.StartsWith("KB")) return true;
            // Because DisplayName falls back to the subkey name, this catches entries with no
            // DisplayName whose key is a braced code.
            if (appName.StartsWith("{") && appName.EndsWith("}")) return true;
            return false;
        }

        // Microsoft Windows Installerのバージョン取得
        static String get_msi_version(String msi_fpath)
        {
            // Creates the Windows Installer automation object through COM by its ProgID, so no
            // direct reference to msi.dll is needed.
            Type installerType = Type.GetTypeFromProgID("WindowsInstaller.Installer");
            WindowsInstaller.Installer installer = (WindowsInstaller.Installer)Activator.CreateInstance(installerType);

            // Open mode 0 opens the package database read-only, so reading the version never
            // changes the .msi file.
            WindowsInstaller.Database database = installer.OpenDatabase(msi_fpath, 0);

            // Reads ProductVersion from the package Property table, the same value msiexec
            // compares during install.
            WindowsInstaller.View view = database.OpenView("SELECT `Value` FROM `Property` WHERE `Property`='ProductVersion'");
            WindowsInstaller.Record record = null;
            view.Execute(record);
            record = view.Fetch();
            // Record fields are 1-based, so index 1 is the Value column. A missing file or
            // property surfaces as an exception caught by the outer handler in Main.
            return record[1].ToString();
        }
    } // class
} // namespace
