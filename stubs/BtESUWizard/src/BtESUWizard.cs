// Stand-in for the device wizard calravia.BtESUWizard: the outdoor panel is a folder (appSettings "deviceFolder").
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using calravia.BtESUWizard.parameters;
using calravia.BtESUWizard.utility;

namespace calravia.BtESUWizard
{
    public class DeviceInfo
    {
        public string FwVer { get; set; }
        public string PicVersion { get; set; }
    }

    // Runs the operation at once; the outcome goes to GetOperationResults, the log folder and a message box.
    public class BtESUWizard
    {
        public void RunEmbedded(IWin32Window parent, string title, XmlDocument doc)
        {
            XMLHelper h = ((WizardDocument)doc).Helper;
            string device = ConfigurationManager.AppSettings["deviceFolder"];
            if (string.IsNullOrEmpty(device))
                device = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "CalraVia", "device");
            string error;
            try
            {
                Directory.CreateDirectory(device);
                error = Run(h, device);
            }
            catch (Exception e)
            {
                error = e.Message;
            }
            h.Completed = error == null;
            h.Attempts = 1;
            try
            {
                File.AppendAllText(Path.Combine(h.LogFolder, "BtESUWizard.log"), $"{DateTime.Now:s} {h.Operation} {device}: {error ?? "completed"}\r\n");
            }
            catch (Exception) { }
            // As the wizard's own window would, the outcome is shown to the parent window.
            string shown = title + ": " + (error ?? "completed");
            if (error == null && h.Operation == OperationType.DEVICE_INFO)
                shown += $"\r\nFirmware {h.Devices[0].DevInfo.FwVer}, PIC {h.Devices[0].DevInfo.PicVersion}";
            MessageBox.Show(parent, shown, title, MessageBoxButtons.OK, error == null ? MessageBoxIcon.Information : MessageBoxIcon.Error);
        }

        // null when done, else what went wrong.
        static string Run(XMLHelper h, string device)
        {
            if (h.Devices.Count == 0)
                h.Devices.Add(new MultiDeviceInfo(0));
            foreach (MultiDeviceInfo d in h.Devices)
                switch (h.Operation)
                {
                    case OperationType.DOWNLOAD:
                        foreach (BTFileInfo f in d.Tx)
                            File.Copy(Path.Combine(f.Folder, f.Name), Path.Combine(device, f.IsExtra ? ExtraFileManager.FileName(f.ExtraXmlInfo.Dir) : f.Name), true);
                        break;
                    case OperationType.UPDATE_FIRMWARE:
                        string fw = Directory.Exists(h.SpFolder) ? Directory.GetFiles(h.SpFolder, "*.fwz").OrderByDescending(File.GetLastWriteTime).FirstOrDefault() : null;
                        if (fw == null)
                            return "no firmware package (*.fwz) in " + h.SpFolder;
                        File.Copy(fw, Path.Combine(device, Path.GetFileName(fw)), true);
                        break;
                    case OperationType.DEVICE_INFO:
                        using (Stream s = File.OpenRead(Path.Combine(device, "deviceinfo.xml")))
                            d.DevInfo = (DeviceInfo)new XmlSerializer(typeof(DeviceInfo)).Deserialize(s);
                        break;
                    default:
                        string error = Receive(h, d, device);
                        if (error != null)
                            return error;
                        break;
                }
            return null;
        }

        // UPLOAD: conf.zip into the tmp folder, the restore files (if asked) into the restore folder; both
        // operations: the device's extras that have a receive rule into the tmp folder, listed in FileListRx.
        static string Receive(XMLHelper h, MultiDeviceInfo d, string device)
        {
            Directory.CreateDirectory(h.TmpFolder);
            if (h.Operation == OperationType.UPLOAD)
            {
                string conf = Path.Combine(device, h.ConfName);
                if (!File.Exists(conf))
                    return "no " + conf;
                File.Copy(conf, Path.Combine(h.TmpFolder, h.ConfName), true);
                string restore = Path.Combine(device, "restore");
                if (d.RxConf && d.RestoreFolder != null && Directory.Exists(restore))
                    foreach (string f in Directory.GetFiles(restore))
                    {
                        Directory.CreateDirectory(d.RestoreFolder);
                        File.Copy(f, Path.Combine(d.RestoreFolder, Path.GetFileName(f)), true);
                    }
            }
            foreach (string f in Directory.GetFiles(device))
            {
                ExtraXmlInfo info = ExtraFileManager.ReadInfo(f);
                if (info == null || !d.RulesRx.ContainsKey(info.Dir))
                    continue;
                File.Copy(f, Path.Combine(h.TmpFolder, Path.GetFileName(f)), true);
                BTFileInfo fi = d.FileListRx.Find(r => r.ExtraXmlInfo != null && r.ExtraXmlInfo.Dir == info.Dir);
                if (fi == null)
                    d.FileListRx.Add(fi = new BTFileInfo());
                fi.Folder = h.TmpFolder;
                fi.Name = Path.GetFileName(f);
                fi.Pwd = MultiDeviceInfo.KnownExtraPwd;
                fi.IsExtra = true;
                fi.ExtraXmlInfo = info;
            }
            if (h.Operation == OperationType.Receive && d.FileListRx.Exists(r => !r.IsExtra))
                return "a requested extra file is not on the device";
            return null;
        }
    }
}
