namespace MELRERO.Core.Configuration {
    using System;
    using System.Collections.Generic;
    using System.Configuration;

    /// <summary>
    /// Opens the exe configuration once per user level and keeps it, so that sections read from it
    /// can be changed and saved together. Saving writes every opened configuration, forgets them
    /// (the next read opens the files again) and raises <see cref="ConfigurationSaved"/>.
    /// </summary>
    public static class STConfigurationManager {

        private static readonly Object _lock = new Object();
        private static readonly Dictionary<ConfigurationUserLevel, System.Configuration.Configuration> _configurations = new Dictionary<ConfigurationUserLevel, System.Configuration.Configuration>();

        /// <summary>
        /// Raised after <see cref="SaveConfiguration"/> has written the configurations.
        /// </summary>
        public static event EventHandler ConfigurationSaved;

        /// <summary>
        /// Returns the section of the exe configuration opened for the level, as
        /// <typeparamref name="T"/>; null when the section is absent or of another type.
        /// </summary>
        public static T GetSection<T>(ConfigurationUserLevel userLevel, String sectionName)
            where T : ConfigurationSection {
            Argument.NotNullOrEmpty(sectionName, nameof(sectionName));

            lock (_lock) {
                return GetConfiguration(userLevel).GetSection(sectionName) as T;
            }
        }

        /// <summary>
        /// The path of the configuration file for the level.
        /// </summary>
        public static String GetFilePath(ConfigurationUserLevel userLevel) {
            lock (_lock) {
                return GetConfiguration(userLevel).FilePath;
            }
        }

        /// <summary>
        /// Saves the changes of every opened configuration, then raises
        /// <see cref="ConfigurationSaved"/>.
        /// </summary>
        public static void SaveConfiguration() {
            lock (_lock) {
                try {
                    foreach (var configuration in _configurations.Values) {
                        configuration.Save(ConfigurationSaveMode.Modified);
                    }
                }
                finally {
                    _configurations.Clear();
                }
            }

            ConfigurationManager.RefreshSection("st");
            ConfigurationSaved?.Invoke(null, EventArgs.Empty);
        }

        private static System.Configuration.Configuration GetConfiguration(ConfigurationUserLevel userLevel) {
            System.Configuration.Configuration configuration;

            if (!_configurations.TryGetValue(userLevel, out configuration)) {
                configuration = ConfigurationManager.OpenExeConfiguration(userLevel);
                _configurations.Add(userLevel, configuration);
            }

            return configuration;
        }
    }
}
