using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using Ionic.Zip;

namespace calravia.common.utils
{
    /// <summary>File, folder, zip, image, XML and text helpers shared by the programs.</summary>
    public static class BTUtil
    {
        /// <summary>What ClearFolder removes: soloFiles the top-level files, DeleteFiles every file (folders stay),
        /// the others the whole content. The folder itself always stays.</summary>
        public enum DeleteOptions
        {
            soloFiles, DeleteFiles, Folders,
            Folder = Folders, daPulire = Folders, DeleteFilesAndSubfolders = Folders
        }

        public enum XMLSupportedEncoding { copyright_iso8859 }

        /// <summary>A file to zip and the folder it goes to inside the archive ("" for the root).</summary>
        public class MyZipEntry
        {
            public string FilePath { get; set; }
            public string FolderInZip { get; set; }

            public MyZipEntry(string filePath, string folderInZip)
            {
                FilePath = filePath;
                FolderInZip = folderInZip;
            }
        }

        #region Files and folders

        public static void CreateFolder(string path)
        {
            Directory.CreateDirectory(path);
        }

        /// <summary>Empties the folder as opt says; a missing folder is left alone.</summary>
        public static void ClearFolder(string path, DeleteOptions opt)
        {
            if (!Directory.Exists(path))
                return;
            foreach (string f in Directory.GetFiles(path, "*", opt == DeleteOptions.soloFiles ? SearchOption.TopDirectoryOnly : SearchOption.AllDirectories))
                SafeDeleteFile(f);
            if (opt == DeleteOptions.Folders)
                foreach (string d in Directory.GetDirectories(path))
                    Directory.Delete(d, true);
        }

        /// <summary>Copies the content of src into dst (created if missing), replacing files with the same name.</summary>
        public static void CopyFolder(string src, string dst)
        {
            CreateFolder(dst);
            foreach (string f in Directory.GetFiles(src))
                File.Copy(f, Path.Combine(dst, Path.GetFileName(f)), true);
            foreach (string d in Directory.GetDirectories(src))
                CopyFolder(d, Path.Combine(dst, Path.GetFileName(d)));
        }

        /// <summary>Writes the stream to the file and closes it.</summary>
        public static void Copy(Stream st, string path)
        {
            using (st)
            using (FileStream fs = File.Create(path))
                st.CopyTo(fs);
        }

        /// <summary>Deletes the file if it is there, read-only or not.</summary>
        public static void SafeDeleteFile(string path)
        {
            if (!File.Exists(path))
                return;
            File.SetAttributes(path, FileAttributes.Normal);
            File.Delete(path);
        }

        #endregion

        #region Zip (password-protected archives)

        public static void Zip(string zipPath, string pwd, List<MyZipEntry> entries)
        {
            SafeDeleteFile(zipPath);
            using (ZipFile zip = new ZipFile())
            {
                zip.Password = pwd;
                foreach (MyZipEntry e in entries.Where(x => File.Exists(x.FilePath)))
                    zip.AddFile(e.FilePath, e.FolderInZip);
                zip.Save(zipPath);
            }
        }

        public static bool ZipContainsFile(string zipPath, string pwd, string fileName)
        {
            using (ZipFile zip = ZipFile.Read(zipPath))
                return zip.EntryFileNames.Any(n => string.Equals(n, fileName, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>Extracts every file into destFolder (created if missing), with its folders or flat.</summary>
        public static void UnzipAll(string zipPath, string pwd, string destFolder, bool keepFolders = true, bool overwrite = true)
        {
            Unzip(zipPath, pwd, destFolder, null, keepFolders, overwrite);
        }

        /// <summary>Extracts the files named fileName, in any folder of the archive.</summary>
        public static void UnzipSingleFile(string zipPath, string pwd, string destFolder, string fileName, bool keepFolders, bool overwrite)
        {
            Unzip(zipPath, pwd, destFolder, fileName, keepFolders, overwrite);
        }

        private static void Unzip(string zipPath, string pwd, string destFolder, string fileName, bool keepFolders, bool overwrite)
        {
            CreateFolder(destFolder);
            using (ZipFile zip = ZipFile.Read(zipPath))
                foreach (ZipEntry e in zip.Where(x => !x.IsDirectory))
                {
                    string name = Path.GetFileName(e.FileName);
                    if (fileName != null && !string.Equals(name, fileName, StringComparison.OrdinalIgnoreCase))
                        continue;
                    string target = Path.Combine(destFolder, keepFolders ? e.FileName : name);
                    if (File.Exists(target) && !overwrite)
                        continue;
                    CreateFolder(Path.GetDirectoryName(target));
                    using (FileStream fs = File.Create(target))
                        e.ExtractWithPassword(fs, pwd);
                }
        }

        #endregion

        #region Images

        private static readonly Dictionary<string, Image> Images = new Dictionary<string, Image>();

        /// <summary>The image of the file, read into memory so the file stays free; kept until SafeDisposeImage.</summary>
        public static Image SafeLoadImage(string appName, string path)
        {
            string key = appName + "|" + Path.GetFullPath(path);
            lock (Images)
            {
                Image img;
                if (!Images.TryGetValue(key, out img))
                    Images[key] = img = ByteArrayToImg(File.ReadAllBytes(path));
                return img;
            }
        }

        public static void SafeDisposeImage(string appName, string path)
        {
            string key = appName + "|" + Path.GetFullPath(path);
            lock (Images)
            {
                Image img;
                if (Images.TryGetValue(key, out img))
                {
                    Images.Remove(key);
                    img.Dispose();
                }
            }
        }

        public static Image ByteArrayToImg(byte[] bytes)
        {
            return Image.FromStream(new MemoryStream(bytes));
        }

        #endregion

        #region XML

        public static void WriteXMLToFile(XmlDocument doc, string path, XMLSupportedEncoding encoding)
        {
            using (StreamWriter w = new StreamWriter(path, false, Encoding.GetEncoding("ISO-8859-1")))
                doc.Save(w);
        }

        /// <summary>The text of the first node that xpath selects in the file, or defaultValue.</summary>
        public static string GetStringValueFromXML(string file, string xpath, string defaultValue)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            XmlNode node = doc.SelectSingleNode(xpath);
            return node != null ? node.InnerText : defaultValue;
        }

        #endregion

        #region Values and text

        /// <summary>The element of range nearest to value (the first one on a tie).</summary>
        public static int FindInRange(int[] range, int value)
        {
            return range.OrderBy(r => Math.Abs(r - value)).First();
        }

        /// <summary>Rounds to the nearest multiple of step, an exact half going down.</summary>
        public static int RoundValue(int value, int step)
        {
            int rest = value % step;
            return rest > step / 2 ? value + step - rest : value - rest;
        }

        /// <summary>
        /// One character class for a list of Unicode ranges ("0000-007F", "0400", or classes like "[...]"),
        /// e.g. "[\u0000-\u007F\u0400-\u04FF]"; an empty list gives "".
        /// </summary>
        public static string ConvertToSingleRegExpr(List<string> ranges)
        {
            StringBuilder sb = new StringBuilder();
            foreach (string r in ranges.Select(x => x.Trim()))
                sb.Append(r.StartsWith("[") && r.EndsWith("]")
                    ? r.Substring(1, r.Length - 2)
                    : string.Join("-", r.Split('-').Select(h => "\\u" + h.Trim().PadLeft(4, '0'))));
            return sb.Length == 0 ? string.Empty : "[" + sb + "]";
        }

        /// <summary>True when every character of text is in one of the ranges; else false, with the first other one in badChar.</summary>
        public static bool DoRegExpValidation(string text, List<string> regExps, out string badChar)
        {
            badChar = string.Empty;
            string cls = ConvertToSingleRegExpr(regExps);
            if (cls.Length == 0)
                return true;
            Regex re = new Regex(cls);
            foreach (char c in text)
                if (!re.IsMatch(c.ToString()))
                {
                    badChar = c.ToString();
                    return false;
                }
            return true;
        }

        /// <summary>A language code of two or three letters ("it", "ita", "zh_CN") as a specific culture name ("it-IT").</summary>
        public static string ShortToFullLangCode(string code)
        {
            string c = code.Replace('_', '-');
            if (c.Contains("-"))
                return c;
            CultureInfo neutral = CultureInfo.GetCultures(CultureTypes.NeutralCultures).FirstOrDefault(x =>
                x.TwoLetterISOLanguageName.Equals(c, StringComparison.OrdinalIgnoreCase) ||
                x.ThreeLetterISOLanguageName.Equals(c, StringComparison.OrdinalIgnoreCase) ||
                x.ThreeLetterWindowsLanguageName.Equals(c, StringComparison.OrdinalIgnoreCase));
            return neutral == null || neutral.Name.Length == 0 ? code : CultureInfo.CreateSpecificCulture(neutral.Name).Name;
        }

        #endregion
    }
}
