using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace Oracle.SmartView.SDMExtension.Utils {
    /// <summary>
    ///   Options read from the properties file that lies next to the assembly.
    /// </summary>
    public class Options {
        #region Instance-Members and Methods + Constructor

        private const string FILE_NAME = "options.properties";
        private const string LOCALE_KEY = "locale";
        // Value meaning "use the current culture"; also returned when the file or key is missing
        private const string DEFAULT = "DEFT";
        private readonly Dictionary<string, string> _properties = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        ///   Default private constructor. Reads the properties file once.
        /// </summary>
        private Options() {
            try {
                var location = Assembly.GetExecutingAssembly().Location;
                if (string.IsNullOrEmpty(location)) {
                    return;
                }

                var path = Path.Combine(Path.GetDirectoryName(location), FILE_NAME);
                if (!File.Exists(path)) {
                    return;
                }

                // key=value lines; lines starting with '#' (or '!') are comments
                foreach (var rawLine in File.ReadAllLines(path)) {
                    var line = rawLine.Trim();
                    if (line.Length == 0 || line.StartsWith("#") || line.StartsWith("!")) {
                        continue;
                    }

                    var separator = line.IndexOf('=');
                    if (separator <= 0) {
                        continue;
                    }

                    var key = line.Substring(0, separator).Trim();
                    var value = line.Substring(separator + 1).Trim();
                    _properties[key] = value;
                }
            }
            catch (Exception) {
                // An unreadable file counts as a missing one: defaults apply.
                _properties.Clear();
            }
        }

        #endregion

        #region Getter/Setters

        /// <summary>
        ///   Returns the value stored for key, or null when the key is missing.
        /// </summary>
        public string GetProperty(string key) {
            string value;
            return _properties.TryGetValue(key, out value) ? value : null;
        }

        /// <summary>
        ///   Returns the locale option, "DEFT" when the file or key is missing or empty.
        /// </summary>
        public string getLocale() {
            var locale = GetProperty(LOCALE_KEY);
            return string.IsNullOrEmpty(locale) ? DEFAULT : locale;
        }

        #endregion

        #region Singleton

        private static Options _instance = null;

        /// <summary>
        ///   Returns the Options singleton.
        /// </summary>
        public static Options GetOptionsInstance() {
            if (_instance == null) {
                _instance = new Options();
            }

            return _instance;
        }

        #endregion
    }
}
