// Stand-in for the device wizard calravia.BtESUWizard: the outdoor panel is a folder (appSettings "deviceFolder").
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Ionic.Zip;
using calravia.BtESUWizard.parameters;

namespace calravia.BtESUWizard
{
    public class ExtraXmlInfo
    {
        public string Id, Dir, Name, Type, Ver, SwName, SwVer;
    }

    public class BTFileInfo
    {
        public BTFileInfo() { }

        public BTFileInfo(string folder, string name, string pwd, bool isExtra)
        {
            Folder = folder;
            Name = name;
            Pwd = pwd;
            IsExtra = isExtra;
        }

        public string Folder { get; set; }
        public string Name { get; set; }
        public string Pwd { get; set; }
        public bool IsExtra { get; set; }
        public ExtraXmlInfo ExtraXmlInfo { get; set; }

        public void CreateExtraXMLFileInfo(string tmpFolder)
        {
            ExtraXmlInfo = ExtraFileManager.ReadInfo(Path.Combine(Folder, Name));
            IsExtra = ExtraXmlInfo != null;
        }
    }

    // An extra file is a zip: its descriptor "extra.xml" (ExtraXmlInfo, no password) and the source folder
    // under "<Dir>/", with the password.
    public static class ExtraFileManager
    {
        const string Descriptor = "extra.xml";
        static readonly XmlSerializer Serializer = new XmlSerializer(typeof(ExtraXmlInfo));

        internal static string FileName(string dir) { return "extra_" + dir + ".zip"; }

        public static string BuildExtraFile(string srcFolder, string systemFolder, string tmpFolder, string pwd, ExtraXmlInfo info)
        {
            string path = Path.Combine(tmpFolder, FileName(info.Dir));
            MemoryStream xml = new MemoryStream();
            Serializer.Serialize(xml, info);
            using (ZipFile zip = new ZipFile())
            {
                zip.AddEntry(Descriptor, xml.ToArray());
                zip.Password = pwd;
                zip.AddDirectory(srcFolder, info.Dir);
                zip.Save(path);
            }
            return path;
        }

        // null when the file is not an extra file.
        internal static ExtraXmlInfo ReadInfo(string path)
        {
            try
            {
                using (ZipFile zip = ZipFile.Read(path))
                using (Stream s = zip[Descriptor]?.OpenReader())
                    return s == null ? null : (ExtraXmlInfo)Serializer.Deserialize(s);
            }
            catch (Exception)
            {
                return null;
            }
        }
    }

    public class MultiDeviceInfo
    {
        // Received extras carry the extra password last registered with SetCfgRestoreFiles.
        internal static string KnownExtraPwd;
        internal readonly List<BTFileInfo> Tx = new List<BTFileInfo>();
        internal readonly Dictionary<string, ExtraFileRule.RxActionVal> RulesRx = new Dictionary<string, ExtraFileRule.RxActionVal>();
        internal bool RxConf;
        internal string RestoreFolder;
        readonly List<BTFileInfo> _restore = new List<BTFileInfo>();

        public MultiDeviceInfo(int id) { Id = id; }

        public int Id { get; }
        public List<BTFileInfo> FileListRx { get; set; } = new List<BTFileInfo>();
        public DeviceInfo DevInfo { get; set; }

        public void ResetRxFileList()
        {
            FileListRx.Clear();
            RulesRx.Clear();
            RxConf = false;
        }

        public void SetCfgFileRxConf() { RxConf = true; }

        public void SetCfgFileRx(BTFileInfo fi, ExtraFileRule.RxActionVal action, string dir)
        {
            FileListRx.Add(fi);
            RulesRx[dir] = action;
        }

        public void AddRuleRx(int dir, ExtraFileRule.RxActionVal action) { RulesRx[dir.ToString()] = action; }

        // Registers the files of the restore folder (extras with extraPwd, the others with confPwd); with
        // txList the send list starts again from them.
        public void SetCfgRestoreFiles(string folder, string extraPwd, string confPwd, bool txList)
        {
            RestoreFolder = folder;
            KnownExtraPwd = extraPwd;
            _restore.Clear();
            if (Directory.Exists(folder))
                foreach (string f in Directory.GetFiles(folder))
                {
                    ExtraXmlInfo info = ExtraFileManager.ReadInfo(f);
                    _restore.Add(new BTFileInfo(folder, Path.GetFileName(f), info != null ? extraPwd : confPwd, info != null) { ExtraXmlInfo = info });
                }
            if (txList)
            {
                Tx.Clear();
                Tx.AddRange(_restore);
            }
        }

        public BTFileInfo GetCfgRestoreFile(string dir) { return _restore.Find(f => f.IsExtra && f.ExtraXmlInfo.Dir == dir); }

        public void SetCfgFileTx(BTFileInfo fi, ExtraFileRule.TxActionVal action) { PutTx(fi, f => !f.IsExtra && f.Name == fi.Name); }

        public void SetCfgFileTx(BTFileInfo fi, ExtraFileRule.TxActionVal action, bool replace, string dir)
        {
            PutTx(fi, f => replace && f.IsExtra && f.ExtraXmlInfo.Dir == dir);
        }

        void PutTx(BTFileInfo fi, Predicate<BTFileInfo> same)
        {
            int i = Tx.FindIndex(same);
            if (i < 0)
                Tx.Add(fi);
            else
                Tx[i] = fi;
        }

        // Moves the received files into folder (or its subFolder).
        public void UpdateRxFilesFolder(string folder, string subFolder)
        {
            string dest = Path.Combine(folder, subFolder ?? string.Empty);
            foreach (BTFileInfo f in FileListRx)
                if (f.Folder != null && f.Folder != dest)
                {
                    Directory.CreateDirectory(dest);
                    File.Copy(Path.Combine(f.Folder, f.Name), Path.Combine(dest, f.Name), true);
                    File.Delete(Path.Combine(f.Folder, f.Name));
                    f.Folder = dest;
                }
        }
    }
}
