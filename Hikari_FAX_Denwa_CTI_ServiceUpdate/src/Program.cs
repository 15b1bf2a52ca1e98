/*
 * Switches one of two named Windows services on or off: args[0] names the service, and args[1] is
 * ON or OFF in any letter case.
 */
using System;
using System.ServiceProcess;
using System.IO.Compression;

namespace Hikari_FAX_Denwa_CTI_ServiceUpdate
{
    class Program
    {
        static void Main(string[] args)
        {
            try
            {
                // Any other name, or a missing argument, ends the program quietly through the
                // empty catch.
                if (args[0] == "SmartConnectService_FAX" || args[0] == "SmartConnectService")
                {
                    using (ServiceController sc = new ServiceController(args[0]))
                    {
                        sc.Refresh();
                        // Pending states match neither branch, so nothing happens.
                        if (sc.Status == ServiceControllerStatus.Running && args[1].ToUpper() == "OFF")
                        {
                            sc.Stop();
                        }
                        else if (sc.Status == ServiceControllerStatus.Stopped && args[1].ToUpper() == "ON")
                        {
                            sc.Start();
                        }
                    }
                }
            }
            catch
            { 
            }
        }
    }
}
