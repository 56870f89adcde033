using System;
using System.Configuration;
using System.IO;
using System.ServiceModel;
using System.Threading;

namespace calravia.common.BTLocalizerService
{
    /// <summary>
    /// Starts the localizer service with the address and the packages folder of App.config; Enter (or the end of the process) stops it.
    /// </summary>
    static class Program
    {
        static void Main()
        {
            string address = ConfigurationManager.AppSettings["address"];
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["packagesFolder"]);
            using (ServiceHost host = LocalizerService.Start(address, folder))
            {
                Console.WriteLine("{0} {1} ({2}) listening on {3}, packages in {4}", AppAttributes.SoftwareFriendlyName, AppAttributes.SoftwareVersion, AppAttributes.Brand, address, folder);
                if (Console.ReadLine() == null)
                    Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
