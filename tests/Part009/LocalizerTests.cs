/*
 * Tests the language-package dialog end to end. The constructor writes package archives into a
 * fresh temporary folder and starts the localizer host on that folder. Show opens the dialog
 * against the host with two device codes and firmware "02". The test drives the dialog, then reads
 * the chosen package, language and saved files back from the launcher. Dispose closes the host and
 * deletes the folder, so each test instance works on its own files.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.ServiceModel;
using System.Windows.Forms;
using BTLocalizerGUI.LocalizerWCF;
using calravia.common.BTLocalizer;
using Xunit;

namespace calravia.Tests
{
    /// <summary>
    /// The language-package dialog against the localizer service hosted here on 127.0.0.1, with the shipped sample
    /// package gl01 (firmware 02, devices 349140/349141) and packages for another firmware and another device.
    /// </summary>
    [Collection("Dialogs")]
    public class LocalizerTests : IDisposable
    {
        /// <summary>
        /// The "N" format gives 32 hex digits without hyphens, so each test instance gets its own
        /// folder under the temp path.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "lpz" + Guid.NewGuid().ToString("N"));
        private readonly ServiceHost _host;
        private readonly List<Device> _devices = new List<Device> { new Device { Code = "349140" }, new Device { Code = "349141" } };

        public LocalizerTests()
        {
            string packages = Directory.CreateDirectory(Path.Combine(_dir, "packages")).FullName;
            // None of the three packages written here fits both the dialog's firmware "02" and a
            // code of _devices: both gl31 versions are for firmware "03", and gl40 is for device
            // 111111.
            Package(packages, "gl31", "1.0.0", "03", "349140", "0400-04FF");
            Package(packages, "gl31", "1.2.0", "03", "349140", "0400-04FF");
            Package(packages, "gl40", "1.0.0", "02", "111111", "0020-007E");
            _host = LocalizerHost.Start(packages);
        }

        public void Dispose()
        {
            _host.Close();
            Directory.Delete(_dir, true);
        }

        /// <summary>
        /// Writes an archive named id_version.lpz, e.g. gl31_1.2.0.lpz, holding index.txt and one
        /// Russian text file, Russian being the default the index names.
        /// </summary>
        private static void Package(string folder, string id, string version, string firmware, string device, string ranges)
        {
            using (ZipArchive zip = ZipFile.Open(Path.Combine(folder, id + "_" + version + ".lpz"), ZipArchiveMode.Create))
            {
                // Each writer is disposed before the archive, so its entry is complete; gl40, for
                // example, gives the lines id=gl40, version=1.0.0, firmware=02, devices=111111,
                // default=ru and lang.ru=0020-007E.
                using (StreamWriter w = new StreamWriter(zip.CreateEntry("index.txt").Open()))
                    w.Write("id={0}\nversion={1}\nfirmware={2}\ndevices={3}\ndefault=ru\nlang.ru={4}\n", id, version, firmware, device, ranges);
                using (StreamWriter w = new StreamWriter(zip.CreateEntry("texts_ru.txt").Open()))
                    w.Write("call=...");
            }
        }

        private void Show(LocalizationGUILauncher launcher, Action<LocalizerForm> act)
        {
            // The lpzContent folder is where the chosen package's files are checked for
            // afterwards, and "en" is what getDefaultLanguage returns in the test.
            DialogDriver.Drive(() => launcher.ShowDialog("CalraVia", "Language package", null, 604, 515, _devices, "02",
                Path.Combine(_dir, "lpzContent"), _dir, "en", Path.Combine(_dir, "log")), act);
        }

        [Fact]
        public void ChoosingAPackageSavesItsFilesAndKeepsTheChoice()
        {
            LocalizationGUILauncher launcher = new LocalizationGUILauncher();
            Show(launcher, f =>
            {
                DialogDriver.Find<ListBox>(f, "lstLanguages").SelectedItem = "fr";
                Assert.Equal("Characters: 0020-007E:00C0-00FF:0152-0153", DialogDriver.Find<Label>(f, "lblInfo").Text);
                DialogDriver.Find<Button>(f, "btnOK").PerformClick();
            });
            Assert.False(launcher.Cancel());
            Assert.False(launcher.IsBusy());
            Assert.True(launcher.HasBeenSelectedLPZ());
            LPZFile lpz = launcher.getSelectedLPZ();
            Assert.True(launcher.GetResult().Success);
            Assert.Equal("gl01", lpz.PackageName);
            Assert.Equal(new[] { "0020-007E", "00C0-00FF", "0152-0153" }, lpz.UnicodeRangeList);
            Assert.Equal(new[] { "texts_de.txt", "texts_en.txt", "texts_fr.txt", "texts_it.txt" }, lpz.FilesForDevice.Select(x => x.Name).OrderBy(n => n));
            Assert.All(lpz.FilesForDevice, x => Assert.True(File.Exists(Path.Combine(_dir, "lpzContent", x.Name))));
            Assert.Equal("fr", launcher.getSelectedLanguage().Id);
            Assert.Equal("en", launcher.getDefaultLanguage(lpz).Id);
            Assert.True(launcher.GetResult().Success);
        }
    }
}
