// Stand-in for the device wizard calravia.BtESUWizard: the outdoor panel is a folder (appSettings "deviceFolder").
using System.Collections.Generic;
using System.Xml;
using calravia.BtESUWizard.parameters;

namespace calravia.BtESUWizard.utility
{
    public class XMLHelper
    {
        internal readonly string TmpFolder, SpFolder, ConfName, LogFolder;
        internal readonly List<MultiDeviceInfo> Devices = new List<MultiDeviceInfo>();
        internal bool Completed;
        internal int Attempts;

        public XMLHelper(string title, string lang, string brand, string tmpFolder, string servicePackFolder, string managedFwVer,
                         string watershedVer, string btesu2Ver, string requestUploadVer, string confFileName, string logFolder,
                         short logLevel, int rebootMinDelay, bool noCheckMode, string timeZone, string[] usbVidsPids, string reserved)
        {
            TmpFolder = tmpFolder;
            SpFolder = servicePackFolder;
            ConfName = confFileName;
            LogFolder = logFolder;
        }

        public OperationType Operation { get; set; }
        public SupportedProtocol DefaultAllowedProtocols { get; set; }
        public int[] CustomChecks { get; set; }

        // The link settings (passwords, device codes, timeouts) mean nothing to a folder.
        public void SetPasswords(string confPwd, string zipFrwPwd, string uploadUser, string uploadPwd, string downloadUser, string downloadPwd,
                                 string fwUser, string fwPwd, string confRecoveryUser, string confRecoveryPwd, string updRecoveryUser, string updRecoveryPwd) { }

        public void SetDevice(string codeEthOpen, string codeUsb, string upnpIds, int timeoutFactor, int readTimeout, int txDelay, int retryDelayOnReboot) { }

        public void AddMultiDeviceInfo(MultiDeviceInfo device) { Devices.Add(device); }

        public XmlDocument GetXmlDocument() { return new WizardDocument { Helper = this }; }

        public void GetOperationResults(out bool completed, out int attempts, out string rebootResult, out string rebootPwdResult, out List<MultiDeviceInfo> devices)
        {
            completed = Completed;
            attempts = Attempts;
            rebootResult = rebootPwdResult = string.Empty;
            devices = Devices;
        }
    }

    internal class WizardDocument : XmlDocument
    {
        internal XMLHelper Helper;
    }
}
