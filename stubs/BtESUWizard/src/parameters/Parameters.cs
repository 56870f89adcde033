// Stand-in for the device wizard calravia.BtESUWizard: the outdoor panel is a folder (appSettings "deviceFolder").
using System;

namespace calravia.BtESUWizard.parameters
{
    public enum OperationType { DEVICE_INFO, DOWNLOAD, UPLOAD, UPDATE_FIRMWARE, Receive }

    [Flags]
    public enum SupportedProtocol { SIP = 1, OPEN = 2 }

    public class ExtraFileRule
    {
        public enum RxActionVal { Receive_Accept_Always }
        public enum TxActionVal { Always_Check }
    }
}
