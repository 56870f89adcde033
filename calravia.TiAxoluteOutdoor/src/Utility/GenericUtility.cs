using System;
using System.Windows.Forms;
using calravia.BTTemplate;
using calravia.common.Exceptions;
using calravia.common.Logging;
using calravia.common.ResManager;
using calravia.TiAxoluteOutdoor.Managers;

namespace calravia.TiAxoluteOutdoor.Utility
{
    /// <summary>
    /// Program-wide settings set at start (Program): texts, GUI language, theme, log, and the
    /// error report shown to the user.
    /// </summary>
    public static class GenericUtility
    {
        public static TxtResourceManager RM;
        /// <summary>GUI language code (also handed to the address book and the device wizard).</summary>
        public static string Lang = "en";
        public static BTThemeParser ThemeParser;
        /// <summary>Log level of the device wizard.</summary>
        public static int BTEsuLog;
        /// <summary>Device wizard without its device checks.</summary>
        public static bool NoCheckMode;

        public static void Log(string format, params object[] args)
        {
            if (AppHelper.MyLogger != null)
                AppHelper.MyLogger.Log(args.Length == 0 ? format : string.Format(format, args));
        }

        public static void LogException(string where, Exception e)
        {
            if (AppHelper.MyLogger != null)
                AppHelper.MyLogger.LogException(where, e);
        }

        /// <summary>Logs the exception and shows its text (ErrorCodes) to the user.</summary>
        public static void ManageException(Exception e, string where)
        {
            LogException(where, e);
            MessageBox.Show(ErrorManager.GetErrorMessage(e, RM, typeof(ErrorCodes)), RM.GetString("error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

    /// <summary>The program's single controller and managers, reachable from the forms, nodes and pages.</summary>
    public static class AppHelper
    {
        public static AppController Controller;
        public static ProjectFileManager PrjManager;
        public static TreeViewManager TreeManager;
        public static StatusbarManager StatusBarManager;
        public static Logger MyLogger;
    }
}
