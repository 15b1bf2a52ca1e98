// スタンドイン（stand-in）: Windows のサービスマネージャー (System.ServiceProcess.ServiceController) の代わり。
// Windows サービスはここでは動かないため、各サービスの状態をフォルダー内の小さなファイル
// (<サービス名>.status、中身は Running または Stopped) に持つ。フォルダーは環境変数
// HIKARI_SERVICE_DIR、無ければ %AppData%\HikariServiceStandIn。ファイルの無いサービスは存在しない
// （本物と同じく Status で InvalidOperationException）。
using System.IO;

namespace System.ServiceProcess
{
    public enum ServiceControllerStatus
    {
        Stopped = 1,
        StartPending = 2,
        StopPending = 3,
        Running = 4,
        ContinuePending = 5,
        PausePending = 6,
        Paused = 7,
    }

    public class ServiceController : IDisposable
    {
        private readonly string serviceName;
        private ServiceControllerStatus? status;

        public ServiceController(string name)
        {
            serviceName = name;
        }

        public static string StateFolder
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable("HIKARI_SERVICE_DIR");
                if (string.IsNullOrEmpty(dir))
                {
                    dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "HikariServiceStandIn");
                }
                return dir;
            }
        }

        private string StateFile
        {
            get { return Path.Combine(StateFolder, serviceName + ".status"); }
        }

        public ServiceControllerStatus Status
        {
            get
            {
                if (status == null)
                {
                    Refresh();
                }
                if (status == null)
                {
                    throw new InvalidOperationException("Service " + serviceName + " was not found on computer '.'.");
                }
                return status.Value;
            }
        }

        public void Refresh()
        {
            status = null;
            if (File.Exists(StateFile))
            {
                status = (ServiceControllerStatus)Enum.Parse(typeof(ServiceControllerStatus), File.ReadAllText(StateFile).Trim());
            }
        }

        public void Start()
        {
            // Unlike the Windows service manager, the new state is written at once with no pending
            // state in between, and starting a running service or stopping a stopped one raises no
            // error here.
            SetStatus(ServiceControllerStatus.Running);
        }

        public void Stop()
        {
            SetStatus(ServiceControllerStatus.Stopped);
        }

        private void SetStatus(ServiceControllerStatus next)
        {
            // 存在を確かめてから状態を書く
            ServiceControllerStatus current = Status;
            File.WriteAllText(StateFile, next.ToString());
            status = next;
        }

        public void Dispose()
        {
        }
    }
}
