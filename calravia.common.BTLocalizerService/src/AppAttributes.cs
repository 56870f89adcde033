using System;
using System.Windows.Forms;

namespace calravia.common.BTLocalizerService
{	
    /// <summary>
    /// Classe generale per la gestione dei parametri relativi all'applicazione.
    /// </summary>
    public class AppAttributes
    {
        #region Private Variables

        private static string _brand = "CalraVia";
        private static string _softwareFriendlyName;
        private static System.Version _ver = null;
        private static string _softwareNameWithVersion = "";
        private static string _softwareVersion;

        #endregion

        #region Public Properties

        /// <summary>
        /// La Brand della Software installation.
        /// </summary>
        public static string Brand
        {
            get { return _brand; }
            set { _brand = value; }
        }

        /// <summary>
        /// Friendly name della Software Installation, cioè SWXXX blablabla (xxxx)
        /// </summary>
        public static string SoftwareFriendlyName
        {
            get { return _softwareFriendlyName; }
            set
            {
                _softwareFriendlyName = value;
                // Rebuilt on every set so it tracks the name, which relies on the static
                // constructor having set _ver. Major 3, Minor 7 gives "BTLocalizerService_0307";
                // padding is only a minimum, so Minor 123 stays "123".
                _softwareNameWithVersion = String.Format(@"{0}_{1}{2}", _softwareFriendlyName, _ver.Major.ToString().PadLeft(2, '0'), _ver.Minor.ToString().PadLeft(2, '0'));
            }
        }

        /// <summary>
        /// Readonly - Nome Software della SwInstallation comprendente la versione del software (numero di build).
        /// </summary> 
        public static string SoftwareNameWithVersion
        {
            get { return _softwareNameWithVersion; }
        }

        /// <summary>
        /// Readonly - Versione Software della SwInstallation
        /// </summary> 
        public static string SoftwareVersion
        {
            get { return _softwareVersion; }
        }

        #endregion


        static AppAttributes()
        {
            string fileVer = System.Windows.Forms.Application.ProductVersion;
            // Throws if ProductVersion is not a plain dotted number string, which makes the whole
            // type initializer fail.
            _ver = new Version((fileVer));
            _softwareVersion = String.Format("{0}.{1}.{2}", _ver.Major, _ver.Minor, _ver.Build);
            // Set through the property, after _ver exists, so SoftwareNameWithVersion is built as
            // well.
            SoftwareFriendlyName = @"BTLocalizerService";
        }
    }
}
