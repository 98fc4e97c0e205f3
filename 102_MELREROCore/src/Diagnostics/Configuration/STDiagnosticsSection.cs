namespace MELRERO.Core.Diagnostics.Configuration {
    using System;
    using System.Configuration;

    /// <summary>
    /// The "st/st.diagnostics" configuration section: where log files are written.
    /// </summary>
    public sealed class STDiagnosticsSection : ConfigurationSection {

        /// <summary>
        /// The log folder; may hold environment variables (%ProgramData%...). Empty means the
        /// application's own folder.
        /// </summary>
        private static readonly ConfigurationProperty _propLogDirectory = new ConfigurationProperty("logDirectory", typeof(String), String.Empty, ConfigurationPropertyOptions.None);

        /// <summary>The log folder as configured.</summary>
        public String LogDirectory {
            get { return (String)base[_propLogDirectory]; }
            set { base[_propLogDirectory] = value; }
        }

        /// <summary>
        /// The log folder with environment variables expanded; the application's folder when none
        /// is configured.
        /// </summary>
        public String LogDirectoryExpanded {
            get {
                String directory = LogDirectory;

                return String.IsNullOrWhiteSpace(directory) ? AppDomain.CurrentDomain.BaseDirectory : Environment.ExpandEnvironmentVariables(directory);
            }
        }

        protected override ConfigurationPropertyCollection Properties {
            get {
                return new ConfigurationPropertyCollection {
                    _propLogDirectory
                };
            }
        }
    }
}
