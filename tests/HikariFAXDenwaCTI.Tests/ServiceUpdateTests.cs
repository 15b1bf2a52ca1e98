/*
 * Calls the service-update program's entry point in this process with different argument lists.
 * HIKARI_SERVICE_DIR points it at a temporary directory where each service's state is a
 * <name>.status file. The tests seed these files and read them back to see which services were
 * started or stopped. The constructor and Dispose create and remove the directory and the
 * process-wide variable around each test.
 */
using System;
using System.IO;
using System.Reflection;
using Xunit;

namespace HikariFAXDenwaCTI.Tests
{
    // サービスの起動・停止 (Hikari_FAX_Denwa_CTI_ServiceUpdate の Main をそのまま呼ぶ)
    public class ServiceUpdateTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "svc_" + Guid.NewGuid().ToString("N"));

        public ServiceUpdateTests()
        {
            Directory.CreateDirectory(dir);
            // The variable is read by the program under test; because it is process-wide, Dispose
            // clears it again.
            Environment.SetEnvironmentVariable("HIKARI_SERVICE_DIR", dir);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("HIKARI_SERVICE_DIR", null);
            Directory.Delete(dir, true);
        }

        private static void Run(params string[] args)
        {
            // The assembly is loaded by name and its Main is invoked directly; the args array is
            // wrapped in object[] as the single string[] parameter.
            Assembly exe = Assembly.Load("Hikari_FAX_Denwa_CTI_ServiceUpdate");
            exe.EntryPoint.Invoke(null, new object[] { args });
        }

        private string State(string name)
        {
            string f = Path.Combine(dir, name + ".status");
            // A missing file gives null, which the second test uses to show that no state was
            // written.
            return File.Exists(f) ? File.ReadAllText(f) : null;
        }

        [Fact]
        public void OffStopsAndOnStartsTheNamedService()
        {
            File.WriteAllText(Path.Combine(dir, "SmartConnectService_FAX.status"), "Running");
            File.WriteAllText(Path.Combine(dir, "SmartConnectService.status"), "Stopped");

            Run("SmartConnectService_FAX", "OFF");
            Assert.Equal("Stopped", State("SmartConnectService_FAX"));
            // Lower-case "on" is accepted the same as "ON".
            Run("SmartConnectService_FAX", "on");
            Assert.Equal("Running", State("SmartConnectService_FAX"));
            Run("SmartConnectService", "ON");
            Assert.Equal("Running", State("SmartConnectService"));
            // 既に動いているサービスに ON は何もしない
            Run("SmartConnectService", "ON");
            Assert.Equal("Running", State("SmartConnectService"));
        }

        [Fact]
        public void WrongNameMissingArgumentOrMissingServiceChangeNothing()
        {
            File.WriteAllText(Path.Combine(dir, "OtherService.status"), "Running");
            File.WriteAllText(Path.Combine(dir, "SmartConnectService_FAX.status"), "Running");

            // The four calls cover a name the program does not handle, a missing ON/OFF argument,
            // no arguments at all, and a service that has no status file.
            Run("OtherService", "OFF");
            Run("SmartConnectService_FAX");
            Run();
            Run("SmartConnectService", "ON");   // 登録の無いサービス: 例外は握りつぶされる

            Assert.Equal("Running", State("OtherService"));
            Assert.Equal("Running", State("SmartConnectService_FAX"));
            // No status file may be created for the service that was never registered.
            Assert.Null(State("SmartConnectService"));
        }
    }
}
