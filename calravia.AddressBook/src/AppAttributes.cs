/*
 * Holds application-wide constants and builds a short version string once, when the class is first
 * used.
 */
using System;
using System.Windows.Forms;

namespace calravia.AddressBook
{
    public class AppAttributes
    {
        public const string SoftwareName = "AddressbookManager";
        public const string defaultPwd = "<export-password>";
        public const string ZipExtension = "zip";

        public static string SoftwareVersion;
        static AppAttributes()
        {
            Version version = new Version(Application.ProductVersion);
            SoftwareVersion = string.Format("{0}.{1}.{2}",version.Major,version.Minor,version.Build);
        }
    }
}
