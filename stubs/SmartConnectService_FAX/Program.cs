// スタンドイン（stand-in）: ひかりFAX電話CTIスマートコネクトの Windows サービス (SmartConnectService_FAX) の代わり。
// サービスの代わりにコンソールで WCF サービスをホストする。
//   SmartConnectService_FAX.exe [ポート番号 (既定 55315)] [待ち受けアドレス (既定 127.0.0.1)]
// http://<アドレス>:<ポート>/SmartConnectService_FAX_Library.SmartConnectService_FAXLibrary で
// BasicHttpBinding（ストリーム転送）を待ち受け、プロセスが終わるまで動き続ける。
// GetStream には Windows 形式（「\」区切り）のパスが来るので、プログラムと同じく MONO_IOMAP=all で動かす。
using System;
using System.ServiceModel;
using System.Threading;

namespace SmartConnectService_FAX_Library
{
    /// <summary>
    /// Opens a streamed BasicHttpBinding host for the service at a URL built from optional port and
    /// address arguments, then sleeps forever to keep it open.
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            string port = args.Length > 0 ? args[0] : "55315";
            string addr = args.Length > 1 ? args[1] : "127.0.0.1";

            BasicHttpBinding binding = new BasicHttpBinding();
            binding.MaxReceivedMessageSize = int.MaxValue;
            binding.TransferMode = TransferMode.Streamed;

            ServiceHost host = new ServiceHost(typeof(SmartConnectService_FAXLibrary),
                new Uri("http://" + addr + ":" + port + "/SmartConnectService_FAX_Library.SmartConnectService_FAXLibrary"));
            host.AddServiceEndpoint(typeof(ISmartConnectService_FAXLibrary), binding, "");
            host.Open();
            Console.WriteLine("待ち受け開始: " + host.BaseAddresses[0]);

            Thread.Sleep(Timeout.Infinite);
        }
    }
}
