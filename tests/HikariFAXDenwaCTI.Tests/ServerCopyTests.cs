/*
 * Runs a full copy between two instances. The in-process app acts as the server, holding known
 * rows, a setting and files, alongside the SmartConnectService_FAX connector started with mono. A
 * copy of the build output, with a renamed exe and its own HOME and HIKARI_FAX_DIR, runs as the
 * copying side. Xdotool, Click and Log let the test drive that process: they find windows by
 * title, send keys and clicks, and read progress from its Shift_JIS log files. After the copy the
 * test compares the client's database, user.config and files with the server's, then checks the
 * message for an address where nothing listens; the finally block kills the three processes and
 * deletes the temporary root.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using Hikari_FAX_Denwa_CTI;
using Xunit;

namespace HikariFAXDenwaCTI.Tests
{
    // 別のCTIサーバーのデータをコピーする（トレイメニュー「CTIサーバー間データコピー」）。
    // CTIサーバーはテストの中で起動したプログラム。コピーする側は出力フォルダのコピー（別の exe 名、
    // 別の HOME）を別プロセスで起動し、X の操作（xdotool、トレイは trayer）で使う。コピーが終わると
    // Close と Application.Restart になるので、テストの中では動かせない（Mono ではメッセージループが戻らない）。
    public class ServerCopyTests
    {
        [Fact]
        public void CopiesTheServersTablesFilesAndSettingsAndNamesAWrongAddress()
        {
            // A fresh folder for each run holds the client's bin and home; the finally block
            // deletes it.
            string root = Path.Combine(Path.GetTempPath(), "hikari_copy_" + Guid.NewGuid().ToString("N"));
            string bin = root + "/bin", home = root + "/home", data = home + "/Hikari FAX Denwa CTI";
            // The client's settings folder under its own HOME; the test reads its Logs folder and
            // reads and writes its hd_fax_cti.sdf directly.
            string appData = home + "/.config/AGRIMO.JP/ひかりFAX電話CTI";
            int port = MailServer.FreePort();
            Process connector = null, tray = null, client = null;
            try
            {
                using (AppRunner app = new AppRunner().Start())
                {
                    // CTIサーバー: メイン画面でポート番号を入れて Start、顧客・着信履歴・設定・ファイル
                    AppRunner.UI(app.MainForm, () =>
                    {
                        AppRunner.Field<TextBox>(app.MainForm, "textBoxPortNo").Text = port.ToString();
                        AppRunner.Field<Button>(app.MainForm, "butStart").PerformClick();
                    });
                    Db.Execute("INSERT INTO m_kokyaku (id, name, tel1) VALUES (1, '山田太郎', '0312345678')");
                    Db.Execute("INSERT INTO tyakushin_rireki (taiou_bi, tel_no, jikyoku_tel_no, youto, id) VALUES ('2026/12/01 10:00:00', '0312345678', '0500000001', '着信', 1)");
                    Db.Execute("UPDATE setting SET txt_onsei_mongon = 'サーバーの応答文' WHERE id = '01'");
                    // A 5000-byte fax file with a fixed modification time; the copy must reproduce
                    // both the bytes and the time.
                    string fax = AppRunner.DataFolder + "/fax/Inbox/0312345678_1.tif";
                    File.WriteAllBytes(fax, Enumerable.Range(0, 5000).Select(i => (byte)i).ToArray());
                    File.SetLastWriteTime(fax, new DateTime(2026, 12, 1, 10, 0, 0));
                    // コピーする側にまだ無いフォルダのファイル
                    Directory.CreateDirectory(AppRunner.DataFolder + "/picture/new");
                    File.WriteAllText(AppRunner.DataFolder + "/picture/new/a.jpg", "new");
                    // The connector exe is looked for in two build locations relative to the test
                    // output; First throws if neither exists.
                    string sc = new[] { "../../SmartConnectService_FAX/debug", "../../../../../stubs/SmartConnectService_FAX/bin/Debug/net48" }
                        .Select(d => Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, d, "SmartConnectService_FAX.exe"))).First(File.Exists);
                    // The connector listens on port 55315 and points at the local host, with the
                    // same HOME as the server app.
                    connector = Launch("mono", "\"" + sc + "\" 55315 127.0.0.1", AppRunner.Home, AppRunner.Home);
                    // Both the CTI port and the connector port must have active TCP listeners
                    // before the client starts.
                    AppRunner.WaitFor(() => Listening(port) && Listening(55315));

                    // コピーする側: 新しいユーザーとして起動し、自分の顧客とファイルを持つ
                    Directory.CreateDirectory(bin);
                    foreach (string f in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory))
                    {
                        // Every file of the test output is copied, and only the main exe's name
                        // changes.
                        File.Copy(f, bin + "/" + Path.GetFileName(f).Replace("Hikari_FAX_Denwa_CTI.exe", "HikariCopyCli.exe"));
                    }
                    // The client is run through this copy of mono-sgen named HikariCopyCli, with
                    // the renamed exe as its argument.
                    File.Copy("/usr/bin/mono-sgen", bin + "/HikariCopyCli");
                    // trayer gives the client's icon a 100×24 pixel tray at the top right; the
                    // mouse position 1266,12 used below points into it.
                    tray = Launch("trayer", "--edge top --align right --widthtype pixel --width 100 --heighttype pixel --height 24", bin, home);
                    client = Launch(bin + "/HikariCopyCli", "HikariCopyCli.exe", bin, home);
                    // A new user's startup dialogs are answered in order, each once the log shows
                    // it: No to the installation prompt, OK to the trial notice with 29 uses left,
                    // then a wait for the automatic upgrade to finish.
                    AppRunner.WaitFor(() => Log(appData).Contains("インストールが必要"), 60);
                    Click("No");
                    AppRunner.WaitFor(() => Log(appData).Contains("残り29回"), 60);
                    Click("OK");
                    AppRunner.WaitFor(() => Log(appData).Contains("自動アップグレード処理　エンド"), 60);
                    // A local customer and a local picture that the copy must replace: afterwards
                    // only the server's customer is listed and local.jpg is gone.
                    Db.Execute("INSERT INTO m_kokyaku (id, name, tel1) VALUES (9, 'ローカル顧客', '0111111111')", appData + "/hd_fax_cti.sdf");
                    File.WriteAllText(data + "/picture/local.jpg", "x");

                    // トレイアイコンのメニュー12番目「CTIサーバー間データコピー」、接続先を入れて OK、確認も OK
                    Xdotool("mousemove 1266 12 click 3 key Down Down Down Down Down Down Down Down Down Down Down Down Return");
                    // The connection dialog counts as open once a visible window titled exactly OK
                    // exists.
                    AppRunner.WaitFor(() => Xdotool("search --onlyvisible --name ^OK$") != "");
                    Xdotool("type 127.0.0.1");
                    // Two Tabs move the focus from the address field to the port field.
                    Xdotool("key Tab Tab");
                    Xdotool("type " + port);
                    Xdotool("key Return");
                    AppRunner.WaitFor(() => Log(appData).Contains("指定したCTIサーバーの全てのデータ"));
                    Click("OK");
                    // The wait ends on success or on the first [エラー] log entry, with 120 as the
                    // limit, so a failure is reported by the next assert without waiting out the
                    // whole time.
                    AppRunner.WaitFor(() => Log(appData).Contains("全てのデータのコピーが完了しました") || Log(appData).Contains("[エラー]"), 120);
                    Assert.DoesNotContain("[エラー]", Log(appData));

                    Assert.Equal("山田太郎", string.Join(",", Db.Rows("SELECT name FROM m_kokyaku", appData + "/hd_fax_cti.sdf").Rows.Cast<System.Data.DataRow>().Select(r => r[0])));
                    Assert.Equal("0312345678", Db.Scalar("SELECT tel_no FROM tyakushin_rireki", appData + "/hd_fax_cti.sdf"));
                    // Single requires exactly one user.config under the client's .local/share, and
                    // the server's answer text must be in it.
                    Assert.Contains("<value>サーバーの応答文</value>", File.ReadAllText(Directory.GetFiles(home + "/.local/share", "user.config", SearchOption.AllDirectories).Single()));
                    Assert.Equal(File.ReadAllBytes(fax), File.ReadAllBytes(data + "/fax/Inbox/0312345678_1.tif"));
                    Assert.Equal(new DateTime(2026, 12, 1, 10, 0, 0), File.GetLastWriteTime(data + "/fax/Inbox/0312345678_1.tif"));
                    Assert.False(File.Exists(data + "/picture/local.jpg"));
                    Assert.Equal("new", File.ReadAllText(data + "/picture/new/a.jpg"));
                    Assert.DoesNotContain(app.Messages, m => m.StartsWith("エラー|"));

                    // 間違った接続先（何も待ち受けていないポート）ではサーバーへ接続できない旨を出す
                    app.ClickMenu("toolStripMenuItem9");
                    InputSvrConnect isc = AppRunner.WaitForm<InputSvrConnect>();
                    AppRunner.UI(isc, () =>
                    {
                        AppRunner.Field<TextBox>(isc, "txt_ip_addr").Text = "127.0.0.1";
                        AppRunner.Field<TextBox>(isc, "txt_cti_port").Text = MailServer.FreePort().ToString();
                        AppRunner.Field<Button>(isc, "btn_ok").PerformClick();
                    });
                    app.WaitMessage("CTIサーバーへ接続できなかったため、サーバー間データコピー処理は失敗しました。");
                    AppRunner.WaitFor(() => AppRunner.Field<PopSocket>(app.MainForm, "fps") == null);   // メニューの処理が終わるまで
                }
            }
            finally
            {
                foreach (Process p in new[] { client, tray, connector })
                {
                    // Processes are killed in reverse order of start and awaited, so that none
                    // still holds files under root when it is deleted.
                    if (p != null && !p.HasExited) { p.Kill(); p.WaitForExit(); }
                }
                if (Directory.Exists(root)) Directory.Delete(root, true);
            }
        }

        private static Process Launch(string file, string args, string dir, string home)
        {
            // Output is redirected, and HOME and HIKARI_FAX_DIR point each process at its own
            // data.
            ProcessStartInfo psi = new ProcessStartInfo(file, args) { WorkingDirectory = dir, UseShellExecute = false, RedirectStandardOutput = true };
            psi.EnvironmentVariables["HOME"] = home;
            psi.EnvironmentVariables["HIKARI_FAX_DIR"] = home + "/faxdevice";
            return Process.Start(psi);
        }

        // 別プロセスのボタンを名前で探してクリックする
        private static void Click(string name)
        {
            string w = "";
            // Anchored title search; when several windows match, the last id in xdotool's output
            // is clicked 5 px inside its corner, and the mouse then goes back over the tray.
            AppRunner.WaitFor(() => (w = Xdotool("search --onlyvisible --name ^" + name + "$")) != "");
            Xdotool("mousemove --window " + w.Split('\n').Last() + " 5 5 click 1 mousemove 1266 12");
        }

        private static string Xdotool(string args)
        {
            // Runs xdotool to completion and returns its trimmed output, which is empty when a
            // search finds no window.
            using (Process p = Process.Start(new ProcessStartInfo("xdotool", args) { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                string output = p.StandardOutput.ReadToEnd().Trim();
                p.WaitForExit();
                return output;
            }
        }

        // 別プロセスのログ（Shift_JIS）
        private static string Log(string appData)
        {
            StringBuilder text = new StringBuilder();
            // A missing Logs folder gives an empty string; FileShare.ReadWrite lets the test read
            // files the client still has open for writing.
            foreach (string f in Directory.Exists(appData + "/Logs") ? Directory.GetFiles(appData + "/Logs") : new string[0])
            {
                using (StreamReader sr = new StreamReader(new FileStream(f, FileMode.Open, FileAccess.Read, FileShare.ReadWrite), Encoding.GetEncoding("shift_jis")))
                {
                    text.Append(sr.ReadToEnd());
                }
            }
            return text.ToString();
        }

        private static bool Listening(int port)
        {
            // True when any local TCP listener, on any address, uses the port.
            return IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpListeners().Any(e => e.Port == port);
        }
    }
}
