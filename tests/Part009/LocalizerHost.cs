using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using calravia.common.BTLocalizer;
using calravia.common.BTLocalizerService;

namespace calravia.Tests
{
    /// <summary>
    /// The localizer service hosted here on a free port of 127.0.0.1 for the packages in a folder, with the shipped
    /// sample package gl01 (firmware 02, devices 349140/349141; languages en, it, fr, de) put there; the launcher points at it.
    /// </summary>
    internal static class LocalizerHost
    {
        public static ServiceHost Start(string packages)
        {
            ZipFile.CreateFromDirectory(SamplePackage(), Path.Combine(packages, "gl01.lpz"));
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            LocalizationGUILauncher.ServiceAddress = "http://127.0.0.1:" + ((IPEndPoint)l.LocalEndpoint).Port + "/BTLocalizerService";
            l.Stop();
            return LocalizerService.Start(LocalizationGUILauncher.ServiceAddress, packages);
        }

        private static string SamplePackage([CallerFilePath] string here = null)
        {
            return Path.Combine(Path.GetDirectoryName(here), "..", "..", "calravia.common.BTLocalizerService", "packages", "gl01");
        }
    }
}
