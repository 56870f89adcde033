using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using System.Windows.Forms;
using BTLocalizerGUI.LocalizerWCF;

namespace calravia.common.BTLocalizer
{
    /// <summary>
    /// Lets the user choose a language package and a language among those the localizer service offers for the devices
    /// and firmware version; on OK the service saves the package's files into the unzip folder and the choice is kept.
    /// </summary>
    public class LocalizationGUILauncher : ILocalizationGUILauncher
    {
        /// <summary>
        /// The service's address: the calling program's appSetting "localizerServiceAddress".
        /// </summary>
        internal static string ServiceAddress = ConfigurationManager.AppSettings["localizerServiceAddress"] ?? "http://127.0.0.1:8731/BTLocalizerService";

        private LocalizerForm _form;
        private LPZFile _lpz;
        private SupportedLanguage _language;
        private bool _cancel;
        private OperationResult _result = new OperationResult { Success = true };

        public void ShowDialog(string brandCode, string title, int width, int height, string deviceCodes, string packageID, string languageID, string fwVersion, string unzipPath, string themeZipWorkingFolder, string GUIlanguage, string clientLogPath)
        {
            ShowDialog(brandCode, title, null, width, height, deviceCodes.Split('/').Select(c => new Device { Code = c }).ToList(), packageID, languageID, fwVersion, unzipPath, themeZipWorkingFolder, GUIlanguage, clientLogPath);
        }

        public void ShowDialog(string brandCode, string title, int width, int height, string deviceCodes, string fwVersion, string unzipPath, string themeZipWorkingFolder, string GUIlanguage, string clientLogPath)
        {
            ShowDialog(brandCode, title, width, height, deviceCodes, null, null, fwVersion, unzipPath, themeZipWorkingFolder, GUIlanguage, clientLogPath);
        }

        public void ShowDialog(string brandCode, string title, IWin32Window parentWindow, int width, int height, List<Device> devices, string fwVersion, string unzipPath, string themeZipWorkingFolder, string GUIlanguage, string clientLogPath)
        {
            ShowDialog(brandCode, title, parentWindow, width, height, devices, null, null, fwVersion, unzipPath, themeZipWorkingFolder, GUIlanguage, clientLogPath);
        }

        /// <summary>
        /// Shows the packages for the devices and firmware version (or the service's error) and waits for the user.
        /// </summary>
        public void ShowDialog(string brandCode, string title, IWin32Window parentWindow, int width, int height, List<Device> devices, string packageID, string languageID, string fwVersion, string unzipPath, string themeZipWorkingFolder, string GUIlanguage, string clientLogPath)
        {
            _lpz = null;
            _language = null;
            if (!string.IsNullOrEmpty(clientLogPath))
                BTLocalizerUtils.InitLogger(clientLogPath);
            WCFServiceClient client = new WCFServiceClient(new BasicHttpBinding(), new EndpointAddress(ServiceAddress));
            try
            {
                List<LPZFile> lpzs = Call(client, () => { client.setImmediateUpdate(true); return client.getLPZsFromDevicesANDFWVersion(devices, fwVersion); }) ?? new List<LPZFile>();
                using (_form = new LocalizerForm(title, width, height, lpzs, packageID, languageID, f => Call(client, () => client.getDefaultLanguage(f)), _result.Message))
                {
                    _cancel = _form.ShowDialog(parentWindow) != DialogResult.OK;
                    if (_cancel)
                        return;
                    _lpz = _form.SelectedLPZ;
                    _language = _form.SelectedLanguage;
                }
                _lpz.FilesForDevice = Call(client, () => client.SaveFilesInPath(_lpz, unzipPath));
                BTLocalizerUtils.WriteLog(string.Format("{0} {1}, {2}: saved in {3}", _lpz.PackageName, _lpz.Version, _language.Id, unzipPath));
            }
            finally
            {
                _form = null;
                client.Abort();
            }
        }

        /// <summary>
        /// True when the user closed the dialog without choosing.
        /// </summary>
        public bool Cancel()
        {
            return _cancel;
        }

        public bool IsBusy()
        {
            return _form != null;
        }

        public bool HasBeenSelectedLPZ()
        {
            return _lpz != null;
        }

        public void CloseForm()
        {
            if (_form != null)
                _form.Close();
        }

        public LPZFileCOM getSelectedLPZCOM()
        {
            return _lpz == null ? null : new LPZFileCOM { PackageName = _lpz.PackageName };
        }

        public SupportedLanguageCOM getSelectedLanguageCOM()
        {
            return _language == null ? null : new SupportedLanguageCOM { Id = _language.Id };
        }

        /// <summary>
        /// The default language of the selected package, when f names it (a COM package carries no version).
        /// </summary>
        public SupportedLanguageCOM getDefaultLanguageCOM(LPZFileCOM f)
        {
            SupportedLanguage l = getDefaultLanguage(_lpz != null && _lpz.PackageName == f.PackageName ? _lpz : new LPZFile { PackageName = f.PackageName });
            return l == null ? null : new SupportedLanguageCOM { Id = l.Id };
        }

        public LPZFile getSelectedLPZ()
        {
            return _lpz;
        }

        public SupportedLanguage getSelectedLanguage()
        {
            return _language;
        }

        /// <summary>
        /// The package's default language, asked of the service.
        /// </summary>
        public SupportedLanguage getDefaultLanguage(LPZFile f)
        {
            WCFServiceClient client = new WCFServiceClient(new BasicHttpBinding(), new EndpointAddress(ServiceAddress));
            try
            {
                return Call(client, () => client.getDefaultLanguage(f));
            }
            finally
            {
                client.Abort();
            }
        }

        /// <summary>
        /// The result of the last call to the service: its own, or why it could not be reached.
        /// </summary>
        public OperationResult GetResult()
        {
            return _result;
        }

        /// <summary>
        /// Runs a call to the service, then keeps its result. Under Mono a call made with the UI thread's
        /// synchronization context may never complete, so the call runs without it.
        /// </summary>
        private T Call<T>(WCFServiceClient client, Func<T> operation)
        {
            SynchronizationContext context = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(null);
            try
            {
                T value = operation();
                _result = client.GetResult();
                return value;
            }
            catch (Exception e)
            {
                BTLocalizerUtils.WriteLog(e.ToString());
                _result = new OperationResult { Success = false, Message = e.Message, StackTrace = e.StackTrace };
                return default(T);
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(context);
            }
        }
    }
}
