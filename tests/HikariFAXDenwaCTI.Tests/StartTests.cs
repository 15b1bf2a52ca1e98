/*
 * Starts the app as a new user and checks first-run setup: messages, data folders, the template
 * and AppData databases, the tray icon and the trial counter. After exit it checks the database
 * backup, and a second start shows the counter dropping by one. The other test launches two real
 * copies under a temporary HOME and reads the daily System log to see the second refused.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace HikariFAXDenwaCTI.Tests
{
    // プログラムの起動と終了
    public class StartTests
    {
        [Fact]
        public void NewUserStartUpgradesTheTemplateCountsTheTrialAndBacksUpOnExit()
        {
            using (AppRunner app = new AppRunner().Start())
            {
                Assert.True(app.Running);
                Assert.Contains(app.Messages, m => m.Contains("スマートコネクトのインストールが必要"));
                Assert.Contains(app.Messages, m => m.StartsWith("製品チェック|") && m.Contains("残り29回"));
                foreach (string dir in new[] { "mail/INBOX", "mail2/Sent", "mail3/INBOX.Sent", "fax/Inbox", "fax/SentItems", "db_backup", "m2f/fax" })
                {
                    Assert.True(Directory.Exists(AppRunner.DataFolder + "/" + dir), dir);
                }
                // 雛形は FAX1.0 のまま、内部DB (AppData) が FAX1.8 へアップグレードされる
                Assert.Equal("FAX1.0", Db.Scalar("SELECT VERSION FROM M_DB_VER", "hd_fax_cti.sdf"));
                Assert.Equal("FAX1.8", Db.Scalar("SELECT VERSION FROM M_DB_VER"));
                // The query only succeeds if the upgrade created mail3_rireki, and a new user has
                // no rows in it.
                Assert.Equal(0, Convert.ToInt32(Db.Scalar("SELECT COUNT(*) FROM mail3_rireki")));

                NotifyIcon icon = AppRunner.Field<NotifyIcon>(app.MainForm, "notifyIcon1");
                Assert.True(AppRunner.UI(app.MainForm, () => app.MainForm.Visible && icon.Visible && icon.ContextMenuStrip.Items.Count > 10));
                // NK holds the remaining trial count, matching the 残り29回 message.
                Assert.Equal("29", AppRunner.Settings.NK);
                app.Exit();
            }
            // Checked after the using block, once the app has exited; the backup already carries
            // the upgraded version.
            Assert.True(File.Exists(AppRunner.DataFolder + "/db_backup/hd_fax_cti.sdf"));
            Assert.Equal("FAX1.8", Db.Scalar("SELECT VERSION FROM M_DB_VER", AppRunner.DataFolder + "/db_backup/hd_fax_cti.sdf"));
            Assert.True(Directory.Exists(AppRunner.AppDataFolder + "/Logs"));

            // 次の起動では残り回数が一つ減る
            using (AppRunner app = new AppRunner().Start(newUser: false))
            {
                Assert.Contains(app.Messages, m => m.Contains("残り28回"));
            }
        }

        [Fact]
        public void SecondCopyIsRefusedWhileOneRuns()
        {
            // 利用者と同じく exe の出力フォルダから、exe と同じ名前の Mono で二つ起動する
            string bin = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../Hikari_FAX_Denwa_CTI/bin/Debug/net48"));
            string home = Path.Combine(Path.GetTempPath(), "hikari_second_" + Guid.NewGuid().ToString("N"));
            // HOME decides where the app writes, and the System log is named by the current day.
            string log = home + "/.config/AGRIMO.JP/ひかりFAX電話CTI/Logs/System_" + DateTime.Now.ToString("yyyyMMdd") + ".log";
            Process first = null, second = null;
            try
            {
                first = Launch(bin, home);
                AppRunner.WaitFor(() => ReadLog(log).Contains("インストールが必要"), 60);
                second = Launch(bin, home);
                AppRunner.WaitFor(() => ReadLog(log).Contains("すでに起動しています"), 60);
                Assert.False(first.HasExited);
            }
            finally
            {
                foreach (Process p in new[] { first, second })
                {
                    // Kills any copy still running, so a failed wait leaves no processes behind.
                    if (p != null && !p.HasExited) p.Kill();
                }
            }
        }

        private static Process Launch(string bin, string home)
        {
            // The launched file has the exe name without extension and is given the exe name as
            // its argument.
            ProcessStartInfo psi = new ProcessStartInfo(Path.Combine(bin, "Hikari_FAX_Denwa_CTI"), "Hikari_FAX_Denwa_CTI.exe")
            {
                WorkingDirectory = bin,
                UseShellExecute = false,
            };
            psi.EnvironmentVariables["HOME"] = home;
            return Process.Start(psi);
        }

        private static string ReadLog(string path)
        {
            // Returns empty until the app creates the log, so WaitFor keeps polling.
            if (!File.Exists(path)) return "";
            using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (StreamReader sr = new StreamReader(fs, Encoding.GetEncoding("shift_jis")))
            {
                return sr.ReadToEnd();
            }
        }
    }
}
