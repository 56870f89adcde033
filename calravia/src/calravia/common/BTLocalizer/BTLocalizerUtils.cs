/*
 * Static helpers shared by the localizer code: an opt-in file logger, a joiner for Unicode range
 * lists, an import of the Win32 SetForegroundWindow call, and a process-wide resource manager that
 * AppFolderManager reads for localized error text.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;


using System.Windows.Forms;

namespace calravia.common.BTLocalizer
{
    class BTLocalizerUtils
    {
        private static calravia.common.Logging.Logger _logger;
        private static bool _logEnabled = false;
        private static calravia.common.ResManager.TxtResourceManager _rm;

        #region Public functions

        [DllImport("User32")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);
        
        public static void WriteLog(string s)
        {
        
            // Logging stays off until InitLogger has run, so messages written earlier are dropped
            // instead of reaching a null logger.
            if (!_logEnabled)
                return;

           _logger.Log(s);            
        }


        public static void InitLogger(string logFolder)
        {
            _logger = new calravia.common.Logging.Logger(logFolder, "BTLocalizerGUI", 1);
            _logEnabled = true;
        }
        
        public static string getUnicodeRangeDescription(List<String> uranges)
        {
            string rangesToString = string.Empty;
            foreach (string s in uranges)
            {
                // The colon is only added once text has accumulated, e.g. ["A","B","C"] gives
                // "A:B:C", ["","X"] gives "X" and an empty list gives an empty string.
                if (string.Compare(rangesToString, string.Empty) == 0)
                    rangesToString += s;
                else
                    rangesToString += ":" + s;
            }
            return rangesToString;
        }

        #endregion

        #region Private functions
        #endregion

        /// <summary>
        /// resource manager
        /// </summary>
        /// 
        public static calravia.common.ResManager.TxtResourceManager RM
        {
            get { return _rm; }
            set { _rm = value; }
        }
    }
}
