// スタンドイン（stand-in）: AutoUpdater.NET（自動アップデートのライブラリ。ここでは手に入らない）の
// AutoUpdaterDotNET.AutoUpdater の代わり。呼び出し側が使う Start だけを持つ。
// Start は指定の URL から更新情報の XML（<item><version>…</version><url>…</url></item>）を裏で読み、
// その版がこのプログラム（エントリーアセンブリ）の版より新しければダウンロードするかを尋ね、
// 「はい」ならダウンロード先の URL を開く。サーバーにつながらないとき、XML が正しくないときは何も言わない。
using System;
using System.Diagnostics;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

namespace AutoUpdaterDotNET
{
    public static class AutoUpdater
    {
        public static void Start(string appCast)
        {
            // 尋ねるダイアログは呼び出した（画面の）スレッドで出す
            SynchronizationContext ui = SynchronizationContext.Current;
            Version current = (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName().Version;
            var t = new Thread(() => Check(appCast, current, ui));
            t.IsBackground = true;
            t.Start();
        }

        private static void Check(string appCast, Version current, SynchronizationContext ui)
        {
            Version latest;
            string downloadUrl;
            try
            {
                string xml;
                using (var client = new WebClient())
                {
                    client.Encoding = Encoding.UTF8;
                    xml = client.DownloadString(appCast);
                }
                var doc = new XmlDocument();
                doc.LoadXml(xml);
                XmlNode item = doc.SelectSingleNode("//item");
                latest = new Version(item.SelectSingleNode("version").InnerText.Trim());
                downloadUrl = item.SelectSingleNode("url").InnerText.Trim();
            }
            catch (Exception)
            {
                return;   // つながらない、または更新情報が読めない: 何も言わない
            }
            if (latest <= current) return;

            SendOrPostCallback ask = _ =>
            {
                // AutoUpdater.NET itself shows its own update window, then downloads the update
                // file and starts it; this stub only asks yes or no and passes the URL to the
                // shell.
                DialogResult r = MessageBox.Show(
                    "新しいバージョン " + latest + " があります（お使いのバージョンは " + current + " です）。\r\n今すぐダウンロードしますか？",
                    "アップデート", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                if (r == DialogResult.Yes)
                {
                    try
                    {
                        Process.Start(downloadUrl);
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("ダウンロード先を開けませんでした。\r\n" + downloadUrl, "アップデート", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            };
            if (ui != null) ui.Post(ask, null);
            else ask(null);
        }
    }
}
