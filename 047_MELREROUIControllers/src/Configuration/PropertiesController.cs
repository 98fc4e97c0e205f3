using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Globalization;
using System.IO;
using System.Reflection;
using Microsoft.Win32;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.Core;
using MELRERO.Core.Configuration;
using MELRERO.Core.Diagnostics.Configuration;
using MELRERO.UI.Controllers.Properties;
using MELRERO.UI.BrandingResources;

namespace MELRERO.UI.Controllers.Configuration
{
    /// <summary>
    /// Provides methods for getting and setting application level properties.
    /// </summary>
    public static class PropertiesController
    {
        /// <summary>
        /// Each lazy value is computed once on first use and kept for the life of the process; only
        /// the environment section below is ever rebuilt.
        /// </summary>
        private static readonly Lazy<string> _applicationPath = new(GetApplicationPath);
        
        private static readonly Lazy<string> _logFileDirectory = new(GetLogFileDirectory);

        /// <summary>
        /// Not readonly because a configuration save swaps in a fresh Lazy, so the next read picks
        /// up the saved section.
        /// </summary>
        private static Lazy<STEnvironmentSection> _stEnvironmentSection = new Lazy<STEnvironmentSection>(ReadSTEnvironmentSection);

        /// <summary>
        /// Gets the path for the application.
        /// </summary>
        public static string ApplicationPath
        {
            get { return _applicationPath.Value; }
        }

        /// <summary>
        /// Gets the ArrivalsDirectory.
        /// </summary>
        public static string ArrivalsDirectory
        {
            get
            {
                return _stEnvironmentSection.Value.ArrivalsDirectory;
            }
        }

        /// <summary>
        /// Gets or sets whether compact UI mode is on or off.
        /// </summary>
        public static bool CompactUIMode
        {
            get
            {
                // Defaults to 0 (off) when the registry value is missing; any nonzero stored value
                // reads as true.
                return Convert.ToBoolean(RegistryConfigurationSettings.FindValue(ConfigurationLevel.Local, true, "CompactUI", 0));
            }
            set
            {
                RegistryConfigurationSettings.SetValue(ConfigurationLevel.Local, true, "CompactUI", value ? 1 : 0);
            }
        }

        /// <summary>
        /// Gets or sets whether the prompt for upgrading credentials has been dismissed or not.
        /// </summary>
        public static bool CredentialsUpgradeNotificationDismissed
        {
            get
            {
                return Convert.ToBoolean(RegistryConfigurationSettings.FindValue(ConfigurationLevel.Local, true, "CredentialsUpgradeNotificationDismissed", 0));
            }

            set
            {
                RegistryConfigurationSettings.SetValue(ConfigurationLevel.Local, true, "CredentialsUpgradeNotificationDismissed", value ? 1 : 0);
            }
        }

        /// <summary>
        /// Gets the DataFilesDirectory.
        /// </summary>
        public static string DataFilesDirectory
        {
            get
            {
                return _stEnvironmentSection.Value.DataFilesDirectory;
            }
        }

        /// <summary>
        /// Gets or set whether the file size prompt should be displayed by default.
        /// </summary>
        public static bool DisplayFileSizePrompt
        {
            get
            {
                // Defaults to 1, so the prompt is shown until a user turns it off.
                return Convert.ToBoolean(RegistryConfigurationSettings.FindValue(ConfigurationLevel.Local, true, "DisplayFileSizePrompt", 1));
            }

            set
            {
                RegistryConfigurationSettings.SetValue(ConfigurationLevel.Local, true, "DisplayFileSizePrompt", value ? 1 : 0);
            }
        }

        /// <summary>
        /// Gets the file path for the help file as it is store on the logged in user's computer.
        /// </summary>
        public static string HelpFilePath
        {
            get { return Path.Combine(DataFilesDirectory, Branding.Branded.HelpFileName); }
        }

        /// <summary>
        /// Gets or sets the Help file source (local data file or server site).
        /// </summary>
        public static HelpSource HelpSource
        {
            // Defaults to 1, which is HelpSource.Web; a stored number outside the enum is cast
            // through without a check.
            get { return (HelpSource)RegistryConfigurationSettings.FindValue(ConfigurationLevel.Local, true, "HelpSource", 1); }
            set { RegistryConfigurationSettings.SetValue(ConfigurationLevel.Local, true, "HelpSource", (int)value); }
        }

        /// <summary>
        /// Gets or sets the stored PFM value.
        /// </summary>
        public static int IsHistoric
        {
            get
            {
                return RegistryConfigurationSettings.FindValue(ConfigurationLevel.Local, true, "PFM", 0);
            }

            set
            {
                RegistryConfigurationSettings.SetValue(ConfigurationLevel.Local, true, "PFM", value);
            }
        }

        /// <summary>
        /// Gets the location where the application is logging to.
        /// </summary>
        public static string LogFileDirectory
        {
            get { return _logFileDirectory.Value; }
        }

        internal static int PatchParseTimeoutWarningDayCount
        {
            get
            {
                // System level rather than Local, so the value is shared by every user of the
                // machine; defaults to 45 days.
                return RegistryConfigurationSettings.FindValue(ConfigurationLevel.System, true, "Patch Parse Timeout Warning", 45);
            }

            set
            {
                RegistryConfigurationSettings.SetValue(ConfigurationLevel.System, true, "Patch Parse Timeout Warning", value);
            }
        }

        /// <summary>
        /// Gets or sets the total time in minutes the Console is allowed to take when importing
        /// a patch scan result to normalized data model in the Console database.
        /// </summary>
        public static int PatchScanResultsImportTimeoutMinutes
        {
            get
            {
                // Defaults to 20 minutes when no system level value is stored.
                return RegistryConfigurationSettings.FindValue(ConfigurationLevel.System, true, "PatchScanResultsImportTimeout", 20);
            }
            internal set
            {
                RegistryConfigurationSettings.SetValue(ConfigurationLevel.System, true, "PatchScanResultsImportTimeout", value);
            }
        }

        /// <summary>
        /// Gets or sets the skin.
        /// </summary>
        public static SkinAlias Style
        {
            get
            {
                return (SkinAlias)RegistryConfigurationSettings.FindValue(ConfigurationLevel.Local, true, "Style", (int)Styles.Skin);
            }
            set
            {
                RegistryConfigurationSettings.SetValue(ConfigurationLevel.Local, true, "Style", (int)value);
            }
        }

        /// <summary>
        /// Gets or sets the StylePelette.
        /// </summary>
        public static string StylePalette
        {
            get
            {
                // An empty string is returned when no palette has been stored.
                return RegistryConfigurationSettings.FindValue(ConfigurationLevel.Local, true, "StylePalette", String.Empty);
            }
            set
            {
                RegistryConfigurationSettings.SetValue(ConfigurationLevel.Local, true, "StylePalette", value);
            }
        }

        /// <summary>
        /// Builds the product complete name.
        /// </summary>
        /// <returns>Text representing the compete name.</returns>
        public static string BuildProductCompleteName()
        {
            // The Government resource text is inserted between name and version only when IAVA is
            // enabled, for example "Name Government - 9.4" instead of "Name - 9.4".
            return MELRERO.Licensing.Protect.Licensing.IsIavaEnabled
                ? string.Format(CultureInfo.CurrentCulture, "{0} {1} - {2}", STEnvironment.ProductName, Resources.Government, STEnvironment.ProductVersion)
                : string.Format(CultureInfo.CurrentCulture, "{0} - {1}", STEnvironment.ProductName, STEnvironment.ProductVersion);
        }

        /// <summary>
        /// Gets the application name.
        /// </summary>
        public static string GetApplicationName()
        {
            return Branding.Branded.ProductNameBase;
        }

        internal static IReadOnlyList<string> FindTcpIPDomainSuffixSearchList()
        {
            // The registry value is a comma separated list; a missing key or value yields the
            // empty default.
            string searchList = Convert.ToString(Registry.GetValue(@"HKEY_LOCAL_MACHINE\SYSTEM\CurrentControlSet\services\Tcpip\Parameters", "SearchList", String.Empty), CultureInfo.InvariantCulture);

            // Blank or whitespace-only input gives an empty list rather than one empty entry;
            // entries are not trimmed.
            return !String.IsNullOrWhiteSpace(searchList) ? searchList.Split(',') : Array.Empty<string>();
        }

        internal static string GetModulesFolder()
        {
            // Returns null rather than combining with an empty root, so callers must handle a null
            // folder.
            if (String.IsNullOrEmpty(DataFilesDirectory))
            {
                return null;
            }

            string path = Path.Combine(DataFilesDirectory, "PowerShellModules");

            // The folder is created on demand so callers can write to the returned path at once.
            path.EnsureFolderExists();

            return path;
        }

        internal static void SaveDownloadDirectory(string path)
        {
            // The folder is created before the path is stored, so a path that cannot be created is
            // never saved.
            path.EnsureFolderExists();

            STEnvironment.PatchDirectory = path;
        }

        internal static string SelectDownloadDirectory()
        {
            string path = STEnvironment.PatchDirectory;

            path.EnsureFolderExists();

            return path;
        }

        private static void ConfigurationSaved(object sender, EventArgs e)
        {
            // Unsubscribes first; ReadSTEnvironmentSection subscribes again when the new Lazy is
            // first read, so only one handler stays attached per cached section.
            STConfigurationManager.ConfigurationSaved -= ConfigurationSaved;
            // Replacing the Lazy discards the cached section; the next property read reloads it
            // from configuration.
            _stEnvironmentSection = new Lazy<STEnvironmentSection>(ReadSTEnvironmentSection);
        }

        private static string GetApplicationPath() => Path.GetDirectoryName(new Uri(typeof(PropertiesController).Assembly.CodeBase).LocalPath);

        private static string GetLogFileDirectory() => STConfigurationManager.GetSection<STDiagnosticsSection>(ConfigurationUserLevel.None, "st/st.diagnostics").LogDirectoryExpanded;

        private static STEnvironmentSection ReadSTEnvironmentSection()
        {
            // Subscribes on every load so any later save invalidates this cached copy.
            STConfigurationManager.ConfigurationSaved += ConfigurationSaved;
            // A missing section falls back to a default instance, so callers never see null here.
            return STConfigurationManager.GetSection<STEnvironmentSection>(ConfigurationUserLevel.None, "st/environment") ?? new STEnvironmentSection();
        }
    }
}
