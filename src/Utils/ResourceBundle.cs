using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Resources;

namespace Oracle.SmartView.SDMExtension.Utils {
    public class ResourceBundle {
        #region Instance-Members and Methods + Constructor

        private const string ROOT_DIR = "Oracle.SmartView.SDMExtension";
        private const string LOCALE_DIR = "locale";
        private const string FILE_NAME = "SDMBundle";
        private const string DEFAULT_FILE_NAME = "SDMBundle_en";
        // Default constant representing the value stored in the property file for locale
        private const string DEFAULT = "DEFT";
        private const string RESOURCE = "resources";
        private ResourceManager _resourceManager;

        /// <summary>
        ///   Default private constructor. Initializes the singleton instance.
        /// </summary>
        private ResourceBundle() {
            // Find out the locale from the properties file
            var locale = Options.GetOptionsInstance().getLocale();
            var dir = ROOT_DIR + "." + LOCALE_DIR;
            var fileName = "";

            // set the default locale from the current culture
            if (locale == DEFAULT) {
                locale = CultureInfo.CurrentCulture.Name;
            }

            try {
                var splitLocale = locale.Split('-');
                // A culture name without a region part, such as "de", makes splitLocale[1] throw.
                // The catch then falls back to English. For "fr-ca" the name becomes
                // "Oracle.SmartView.SDMExtension.locale.SDMBundle_fr_CA".
                fileName = dir + "." + FILE_NAME + "_" + splitLocale[0].ToLower() + "_" + splitLocale[1].ToUpper();

                // Check if the file exists, else pick up the English
                var assembly = Assembly.GetExecutingAssembly();
                var resources = assembly.GetManifestResourceNames();

                // Manifest names carry a ".resources" suffix, but ResourceManager takes the base
                // name without it, so the suffix is added only for these checks.
                if (!resources.Contains(fileName + "." + RESOURCE)) {
                    // try loading only for language without country suffix
                    fileName = dir + "." + FILE_NAME + "_" + splitLocale[0].ToLower() ;
                }

                // default to en
                if (!resources.Contains(fileName + "." + RESOURCE)) {
                    fileName = dir + "." + DEFAULT_FILE_NAME;
                }
            }
            catch (Exception) {
                fileName = dir + "." + DEFAULT_FILE_NAME;
            }

            fileName = fileName.Trim();

            // load bundle file
            {
                var assembly = Assembly.GetExecutingAssembly();
                var resources = assembly.GetManifestResourceNames();

                // If even the English bundle is missing, the neutral SDMBundle base name is used.
                if (resources.Contains(fileName + "." + RESOURCE)) {
                    _resourceManager = new ResourceManager(fileName, assembly);
                }
                else {
                    _resourceManager = new ResourceManager(dir + "." + FILE_NAME, assembly);
                }
            }
        }

        #endregion

        #region Getter/Setters

        /// <summary>
        ///   Return the value corresponding to resourcename.
        /// </summary>
        public string GetString(string resourcename) {
            // Returns null when the key is missing from this bundle and its fallbacks.
            return _resourceManager.GetString(resourcename);
        }

        #endregion

        #region Singleton

        private static ResourceBundle _instance = null;

        /// <summary>
        ///   Returns the ResourceBundle singleton.
        /// </summary>
        public static ResourceBundle GetInstance() {
            // The locale is resolved once, on first use. Later changes to the option do not affect
            // this instance.
            if (_instance == null) {
                _instance = new ResourceBundle();
            }

            return _instance;
        }

        #endregion
    }
}
