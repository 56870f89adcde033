using System;
using System.Runtime.InteropServices;
using BTLocalizerGUI.LocalizerWCF;
using System.Collections.Generic;
using System.Windows.Forms;
namespace calravia.common.BTLocalizer
{
#region interfaces
    /// <summary>
    /// COM interface 
    /// </summary>
    [Guid("9352FCC4-2DE9-424f-AD2E-2538021F2521")]
    public interface ILocalizationGUILauncher
    {
        /// <summary>
        /// COM Methods
        /// </summary>
        /// <param name="brandCode"></param>
        /// <param name="title"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="deviceCodes"></param>
        /// <param name="packageID"></param>
        /// <param name="languageID"></param>
        /// <param name="unzipPath"></param>
        /// <param name="themeZipWorkingFolder"></param>
        /// <param name="GUIlanguage"></param>
        void ShowDialog(string brandCode, string title, int width, int height, string deviceCodes, string packageID, string languageID, string fwVersion, string unzipPath, string themeZipWorkingFolder, string GUIlanguage, string clientLogPath);

        /// <summary>
        /// Same as the full overload but without package and language preselection.
        /// </summary>
        void ShowDialog(string brandCode, string title, int width, int height, string deviceCodes, string fwVersion, string unzipPath, string themeZipWorkingFolder, string GUIlanguage, string clientLogPath);

        //NON COM METHODS
        [ComVisible(false)]
        void ShowDialog(string brandCode, string title, IWin32Window parentWindow, int width, int height, List<Device> devices, string packageID, string languageID, string fwVersion, string unzipPath, string themeZipWorkingFolder, string GUIlanguage, string clientLogPath);
        /// <summary>
        /// Overloads with ComVisible(false) take a parent window and a Device list, types that are
        /// not exposed to COM, so only .NET callers can use them.
        /// </summary>
        [ComVisible(false)]
        void ShowDialog(string brandCode, string title, IWin32Window parentWindow, int width, int height, List<Device> devices, string fwVersion, string unzipPath, string themeZipWorkingFolder, string GUIlanguage, string clientLogPath);


        /// <summary>
        /// Cancel the called thread
        /// </summary>
        /// <returns></returns>
        bool Cancel();
        /// <summary>
        /// Return the availability
        /// </summary>
        /// <returns></returns>
        bool IsBusy();
        /// <summary>
        /// If the thread has been aborted return false
        /// </summary>
        /// <returns></returns>
        bool HasBeenSelectedLPZ();

        /// <summary>
        /// Abort the called thread if it is running
        /// </summary>
        void CloseForm();

        /// <summary>
        /// Retrieve the selected LPZ in the GUI
        /// </summary>
        /// <returns></returns>
        LPZFileCOM getSelectedLPZCOM();

        /// <summary>
        /// Retrieve the selected language in the GUI
        /// </summary>
        /// <returns></returns>
        SupportedLanguageCOM getSelectedLanguageCOM();

        /// <summary>
        /// Retrieve the default language for the given LPZFile
        /// </summary>
        /// <returns></returns>
        SupportedLanguageCOM getDefaultLanguageCOM(LPZFileCOM f);

        /// <summary>
        /// Retrieve the selected LPZ in the GUI
        /// </summary>
        /// <returns></returns>
        [ComVisible(false)]
        LPZFile getSelectedLPZ();

        /// <summary>
        /// Retrieve the selected language in the GUI
        /// </summary>
        /// <returns></returns>
        [ComVisible(false)]
        SupportedLanguage getSelectedLanguage();

        /// <summary>
        /// Retrieve the default language for the given LPZFile
        /// </summary>
        /// <returns></returns>
        [ComVisible(false)]
        SupportedLanguage getDefaultLanguage(LPZFile f);

        /// <summary>
        /// Retrieve the last result of the operation
        /// </summary>
        /// <returns></returns>
        [ComVisible(false)]
        OperationResult GetResult();
    }
    #endregion
}
