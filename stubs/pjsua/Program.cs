//************************************************************************
//
//  スタンドイン: SIP ユーザーエージェントの子プロセス pjsua-i386-Win32_FAX.exe（機器側のプログラム）の代わり
//
//  ひかりFAX電話CTI の open_child_process（Main.ChildProcessAndTrayMenu.cs）が渡す引数を受け取り、--log-file にログを書き、
//  標準入力のコマンドを読んでログに残します。
//    q            … 終了
//    h            … 転送停止
//    x ＋ 次の行  … 次の行のアドレスへ転送
//
//  親の Process.CloseMainWindow は Mono では SIGTERM になるので、それを受けたこともログに残して終了します。
//
//  この環境では SIP サーバーへのレジスト、着信への自動応答、音声ファイルの再生、転送は行えません。
//  また、親ウィンドウへの WM_COPYDATA（PJSIP_SC_OK、PJSIP_TS_PLAYFILE_DONE など）も送れません。
//
using System;
using System.IO;
using System.Text;
using System.Threading;
using Mono.Unix;
using Mono.Unix.Native;

namespace pjsua_i386_Win32_FAX
{
    class Program
    {
        //  ログファイル（--log-file が無い場合は標準出力）
        private static TextWriter log = Console.Out;

        static int Main(string[] args)
        {
            //引数（--名前=値 または --名前）
            string log_file = "";
            StringBuilder arg_text = new StringBuilder();
            foreach (string arg in args)
            {
                if (arg.StartsWith("--log-file="))
                {
                    log_file = arg.Substring("--log-file=".Length);
                }

                if (arg_text.Length > 0) arg_text.Append(' ');
                //パスワードはログに残さない
                arg_text.Append(arg.StartsWith("--password=") ? "--password=********" : arg);
            }

            //ログファイルを開く（フォルダが無ければ作成）
            if (!string.IsNullOrEmpty(log_file))
            {
                string dir = Path.GetDirectoryName(log_file);
                if (!string.IsNullOrEmpty(dir))
                {
                    Directory.CreateDirectory(dir);
                }
                StreamWriter sw = new StreamWriter(new FileStream(log_file, FileMode.Append, FileAccess.Write, FileShare.ReadWrite), Encoding.GetEncoding("shift-jis"));
                sw.AutoFlush = true;
                log = sw;
            }

            //終了要求（SIGTERM）
            Thread term = new Thread(() =>
            {
                UnixSignal.WaitAny(new UnixSignal[] { new UnixSignal(Signum.SIGTERM) });
                WriteLog("終了要求（SIGTERM）: 終了");
                WriteLog("終了しました");
                Environment.Exit(0);
            });
            term.IsBackground = true;
            term.Start();

            WriteLog("起動しました（スタンドイン、SIPサーバーには接続しません） 引数: " + arg_text.ToString());

            //標準入力のコマンド
            string line;
            while ((line = Console.In.ReadLine()) != null)
            {
                line = line.Trim();

                if (line == "q")
                {
                    WriteLog("コマンド q: 終了");
                    break;
                }
                else if (line == "h")
                {
                    WriteLog("コマンド h: 転送停止");
                }
                else if (line == "x")
                {
                    string addr = Console.In.ReadLine();
                    WriteLog("コマンド x: 転送 転送先=" + (addr == null ? "" : addr.Trim()));
                }
                else if (line.Length > 0)
                {
                    WriteLog("コマンド " + line + ": 不明なコマンド");
                }
            }

            if (line == null)
            {
                WriteLog("標準入力が閉じられました");
            }

            WriteLog("終了しました");
            log.Flush();
            if (log != Console.Out)
            {
                log.Close();
            }
            return 0;
        }

        //ログ1行
        private static void WriteLog(string text)
        {
            lock (log)
            {
                log.WriteLine(DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss.fff") + " " + text);
            }
        }
    }
}
