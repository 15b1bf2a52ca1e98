/*
 * Drives the app's SIP child process through the settings screen and the main form's private
 * open_child_process and close_child_process, then checks the arguments it gets and the Pjsua_*
 * logs it writes. Sip writes SIP settings into AppRunner.Settings, SetteiOk confirms the settings
 * dialog and waits for the main form's field p to hold a new Process, and Open starts a child
 * directly, returning its arguments or null and stopping it again. Read opens a log with shared
 * access, so it can read a file the child still has open.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using Hikari_FAX_Denwa_CTI;
using Xunit;

namespace HikariFAXDenwaCTI.Tests
{
    // SIP の子プロセス（pjsua-i386-Win32_FAX.exe スタンドイン）とそのログ
    public class SipChildTests
    {
        private static readonly string LogDir = AppRunner.AppDataFolder + "/Logs";

        [Fact]
        public void SettingsOkStartsAndRestartsTheChildItsLogsShowAndClearAndExitEndsIt()
        {
            using (AppRunner app = new AppRunner().Start())
            {
                Assert.Null(AppRunner.Field<Process>(app.MainForm, "p"));   // 新しいユーザーは SIP 未設定
                Sip("行う", "1");
                AppRunner.Settings.txt_onsei_mongon = "お電話ありがとうございます。";
                // Port 0 lets the OS pick an unused port; the listener is stopped at once, so the
                // number is free but nothing answers on it.
                TcpListener free = new TcpListener(IPAddress.Loopback, 0);   // 設定画面の OK がメイン画面へ入れる CTI サーバーのポート
                free.Start();
                AppRunner.UI(app.MainForm, () => AppRunner.Field<TextBox>(app.MainForm, "textBoxPortNo").Text = ((IPEndPoint)free.LocalEndpoint).Port.ToString());
                free.Stop();

                // 設定画面の OK で子プロセスを（再）起動する
                Process first = SetteiOk(app, null);
                string log1 = null;
                // Polls until exactly one Pjsua_* file exists and holds the startup line; log1
                // keeps the bare file name for later reads and list checks.
                AppRunner.WaitFor(() => (log1 = Directory.GetFiles(LogDir, "Pjsua_*").Select(Path.GetFileName).SingleOrDefault()) != null && Read(log1).Contains("起動しました"));
                string dir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\AGRIMO.JP\\ひかりFAX電話CTI\\";
                // The log holds the full command line with the password masked, and its paths are
                // in Windows ApplicationData form and unquoted, unlike the StartInfo arguments
                // checked in the other test.
                Assert.Contains("--id=sip:05011112222@127.0.0.1 --registrar=sip:127.0.0.1 --realm=* --username=user14 --password=******** --local-port=5074 --log-file="
                    + dir + "Logs\\" + log1 + " --log-level=6 --app-log-level=0 --no-tones --play-file=" + dir + "onsei_mongon.wav --auto-play --auto-answer=200", Read(log1));
                // 音声合成の WAV（16 kHz・16 ビット・モノラル）
                byte[] b = File.ReadAllBytes(AppRunner.AppDataFolder + "/onsei_mongon.wav");
                // Standard WAV header offsets: 22 is channels (1), 24 is sample rate (16000), 34
                // is bits per sample (16), 40 is data size in bytes. At 32000 bytes per second,
                // over 16000 bytes means over half a second of speech.
                Assert.True(BitConverter.ToInt16(b, 22) == 1 && BitConverter.ToInt32(b, 24) == 16000 && BitConverter.ToInt16(b, 34) == 16 && BitConverter.ToInt32(b, 40) > 16000);

                // ログ名は秒単位なので、次の秒になってから再起動する
                AppRunner.WaitFor(() => "Pjsua_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".log" != log1);
                Process second = SetteiOk(app, first);
                // The restart must end the previous child before the new one is returned, and the
                // old log records the termination request.
                Assert.True(first.HasExited);
                Assert.Contains("終了要求（SIGTERM）", Read(log1));   // Mono の CloseMainWindow
                Assert.Equal("子プロセスが再起動しました。", AppRunner.Field<NotifyIcon>(app.MainForm, "notifyIcon1").BalloonTipText);

                // 設定画面の PJSUAログ: 一覧（新しい順）、表示、クリア
                app.ClickMenu("設定ToolStripMenuItem");
                Settei settei = AppRunner.WaitForm<Settei>();
                settei.BeginInvoke(new Action(() => AppRunner.Call(settei, "btn_pjsua_log_Click", null, EventArgs.Empty)));
                Log_PJSUA viewer = AppRunner.WaitForm<Log_PJSUA>();
                ListBox list = AppRunner.Field<ListBox>(viewer, "lst_log_fname");
                string[] names = AppRunner.UI(viewer, () => list.Items.Cast<string>().ToArray());
                // There is one log per start, and newest first puts the first child's log at index
                // 1.
                Assert.Equal(2, names.Length);
                Assert.Equal(log1, names[1]);
                AppRunner.UI(viewer, () => list.SelectedItem = log1);
                Assert.Contains("終了要求（SIGTERM）", AppRunner.UI(viewer, () => AppRunner.Field<TextBox>(viewer, "txt_log").Text));
                // Posted with BeginInvoke because the handler raises a confirmation that
                // WaitMessage waits for.
                viewer.BeginInvoke(new Action(() => AppRunner.Call(viewer, "btn_disp_clear_Click", null, EventArgs.Empty)));
                app.WaitMessage("ログをクリアしてもよろしいですか？");
                // Waits until log1 is gone from both the Logs folder and the list.
                AppRunner.WaitFor(() => !File.Exists(LogDir + "/" + log1) && !AppRunner.UI(viewer, () => list.Items.Contains(log1)));
                AppRunner.UI(viewer, () => viewer.Close());
                AppRunner.UI(settei, () => AppRunner.Call(settei, "btn_cancel_Click", null, EventArgs.Empty));

                // Mono は通知バルーン（10 秒）が出ている間に終了すると止まることがあるので、消えてから終了する
                AppRunner.WaitFor(() => !AppRunner.OpenForms<Form>().Any(f => f.GetType().Name == "BalloonWindow"));
                app.Exit();
                // Exit stops the remaining child, and the absence of a forced-termination message
                // means it ended on the normal request.
                Assert.True(second.HasExited);
                Assert.DoesNotContain(app.Messages, m => m.Contains("強制終了"));
            }
        }

        [Fact]
        public void ArgumentsFollowDigestAndAutoAnswerAndTheTrialGateStartsNoChild()
        {
            using (AppRunner app = new AppRunner().Start())
            {
                // The space in the name checks that the play file path is quoted in the arguments.
                string wav = AppRunner.Home + "/my voice.wav";
                // Only the file's existence matters here, as the .none case below shows.
                File.WriteAllBytes(wav, new byte[44]);
                string head = "--id=sip:05011112222@127.0.0.1 --registrar=sip:127.0.0.1 --realm=*";
                string tail = "\" --log-level=6 --app-log-level=0 --no-tones";

                // Mode 3 with digest on passes the credentials and answers with 200 but plays no
                // file.
                Sip("行う", "3");
                string args = Open(app);
                Assert.StartsWith(head + " --username=user14 --password=pw14 --local-port=5074 --log-file=\"", args);
                Assert.EndsWith(tail + " --auto-answer=200", args);
                Sip("行わない", "9");
                args = Open(app);
                // With digest off the credential options are left out but their separating space
                // stays, giving two spaces before --local-port. Mode 9 adds no answering options.
                Assert.StartsWith(head + "  --local-port=5074 --log-file=\"", args);
                Assert.EndsWith(tail, args);
                Sip("行わない", "2");
                AppRunner.Settings.txt_onsei_wav_fname = wav;
                // Mode 2 with an existing file adds the quoted play file, auto-play and
                // auto-answer.
                Assert.EndsWith(tail + " --play-file=\"" + wav + "\" --auto-play --auto-answer=200", Open(app));
                AppRunner.Settings.txt_onsei_wav_fname = wav + ".none";   // 無いファイルなら自動応答しない
                Assert.EndsWith(tail, Open(app));

                // ダイジェスト認証でパスワードが無い、または体験版の残りが負なら起動しない
                Sip("行う", "3");
                AppRunner.Settings.passwd = "";
                Assert.Null(Open(app));
                // Sip runs again to restore the password, so only NK causes the second refusal.
                Sip("行う", "3");
                AppRunner.Settings.NK = "-1";
                Assert.Null(Open(app));
            }
        }

        // SIP の設定（新しいユーザーの起動で初期化されるので起動後に入れる）
        private static void Sip(string digest, string mode)
        {
            var s = AppRunner.Settings;
            s.sip_svr_addr = "127.0.0.1";
            s.cmb_dijest_ninsyou = digest;
            s.user_id = "user14";
            s.passwd = "pw14";
            s.inner_number = "05011112222";
            s.port = "5074";
            s.jidou_outou_select = mode;
        }

        // 設定画面を開いて OK で閉じ、disp_settei の再起動を待って新しい子プロセスを返す
        private static Process SetteiOk(AppRunner app, Process old)
        {
            app.ClickMenu("設定ToolStripMenuItem");
            Settei settei = AppRunner.WaitForm<Settei>();
            AppRunner.UI(settei, () => settei.DialogResult = DialogResult.OK);
            Process p = null;
            // Done once p is non-null and differs from old and no Settei form remains open.
            AppRunner.WaitFor(() => (p = AppRunner.Field<Process>(app.MainForm, "p")) != null && p != old && !AppRunner.OpenForms<Settei>().Any());
            return p;
        }

        // open_child_process の引数（起動しなければ null）。子プロセスは止めておく
        private static string Open(AppRunner app)
        {
            Process before = AppRunner.Field<Process>(app.MainForm, "p");
            bool started = AppRunner.UI(app.MainForm, () => (bool)AppRunner.Call(app.MainForm, "open_child_process"));
            Process p = AppRunner.Field<Process>(app.MainForm, "p");
            // The returned bool must agree with whether p was replaced.
            Assert.Equal(started, p != before);
            if (!started) return null;
            // Stopping the child right away keeps each Open call independent of the last.
            AppRunner.UI(app.MainForm, () => AppRunner.Call(app.MainForm, "close_child_process"));
            Assert.True(p.HasExited);
            return p.StartInfo.Arguments;
        }

        private static string Read(string name)
        {
            // ReadWrite and Delete sharing let the log be read while the child keeps it open and
            // while clearing deletes it. The text is Shift-JIS.
            using (FileStream fs = new FileStream(LogDir + "/" + name, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
            using (StreamReader r = new StreamReader(fs, Encoding.GetEncoding("shift-jis")))
            {
                return r.ReadToEnd();
            }
        }
    }
}
