/*
 * Holds the user's view options as a configuration element whose attributes are read and written
 * through the base class indexer. Each option is a static ConfigurationProperty that gives the
 * attribute name, the type, the default and whether the attribute is required. The Properties
 * override hands the base class all of these descriptors, and each public property casts the
 * indexer result to its type. Only the two day counts clamp what they store; every other setter
 * passes its value through unchanged.
 */
using System;
using System.Configuration;

namespace MELRERO.UI.Controllers.Configuration
{
    public sealed class ViewOptionsElement : ConfigurationElement
    {
        #region Configuration properties
        /// <summary>
        /// Arguments are attribute name, type, default, converter, validator and options; no
        /// converter or validator is given. IsRequired means the attribute must be present in the
        /// file for the element to load.
        /// </summary>
        private static readonly ConfigurationProperty _autoCloseRefreshFiles = new ConfigurationProperty(
            "autoCloseRefreshFiles",
            typeof(bool),
            true,
            null,
            null,
            ConfigurationPropertyOptions.IsRequired);

        /// <summary>
        /// Optional, default 14; the setter keeps assigned values within 1 to 180, but the getter
        /// returns whatever was read from the file.
        /// </summary>
        private static readonly ConfigurationProperty _daysInRecentErrors = new ConfigurationProperty(
            "daysInRecentErrors",
            typeof(int),
            14,
            null,
            null,
            ConfigurationPropertyOptions.None);

        /// <summary>
        /// The attribute is named daysInRecentScans although the field and property use Events, so
        /// the file must use this spelling; required, default 200.
        /// </summary>
        private static readonly ConfigurationProperty _daysInRecentEvents = new ConfigurationProperty(
            "daysInRecentScans",
            typeof(int),
            200,
            null,
            null,
            ConfigurationPropertyOptions.IsRequired);

        /// <summary>
        /// Optional, default 1; its setter has no bounds, so zero or negative values are stored as
        /// given.
        /// </summary>
        private static readonly ConfigurationProperty _eventHistoryPreviousDays = new ConfigurationProperty(
            "eventHistoryPreviousDays",
            typeof(int),
            1,
            null,
            null,
            ConfigurationPropertyOptions.None);

        /// <summary>
        /// Optional boolean, false unless the file sets it.
        /// </summary>
        private static readonly ConfigurationProperty _ignoreBrowserOpenWarning = new ConfigurationProperty(
            "ignoreBrowserOpenWarning",
            typeof(bool),
            false,
            null,
            null,
            ConfigurationPropertyOptions.None);

        /// <summary>
        /// Required string whose declared default is empty; the setter stores the value as given.
        /// </summary>
        private static readonly ConfigurationProperty _lastRole = new ConfigurationProperty(
            "lastRole",
            typeof(string),
            string.Empty,
            null,
            null,
            ConfigurationPropertyOptions.IsRequired);

        /// <summary>
        /// Optional, defaulting to NamedItem.Home; the navigator descriptor below uses the same
        /// type with Results.
        /// </summary>
        private static readonly ConfigurationProperty _mainPanelDefault = new ConfigurationProperty(
            "mainPanelDefault",
            typeof(NamedItem),
            NamedItem.Home,
            null,
            null,
            ConfigurationPropertyOptions.None);

        private static readonly ConfigurationProperty _multipleConsolePolicySyncWarning = new ConfigurationProperty(
            "multipleConsolePolicySyncWarning",
            typeof(bool),
            true,
            null,
            null,
            ConfigurationPropertyOptions.None);

        /// <summary>
        /// Required boolean, default false.
        /// </summary>
        private static readonly ConfigurationProperty _myScansOnly = new ConfigurationProperty(
            "myScansOnly",
            typeof(bool),
            false,
            null,
            null,
            ConfigurationPropertyOptions.IsRequired);

        private static readonly ConfigurationProperty _navigatorDefault = new ConfigurationProperty(
            "navigatorDefault",
            typeof(NamedItem),
            NamedItem.Results,
            null,
            null,
            ConfigurationPropertyOptions.None);

        /// <summary>
        /// Both this descriptor and the RDP credential one default to Breadcrumb.MachineCredential;
        /// RDP machine access defaults to MachineName.
        /// </summary>
        private static readonly ConfigurationProperty _powershellMachineCredential = new ConfigurationProperty(
            "powershellMachineCredential",
            typeof(Breadcrumb),
            Breadcrumb.MachineCredential,
            null,
            null,
            ConfigurationPropertyOptions.None);

        private static readonly ConfigurationProperty _powershellTrustedHosts = new ConfigurationProperty(
            "powershellTrustedHosts",
            typeof(bool),
            true,
            null,
            null,
            ConfigurationPropertyOptions.None);

        private static readonly ConfigurationProperty _rdpConnectAsAdmin = new ConfigurationProperty(
            "rdpConnectAsAdmin",
            typeof(bool),
            false,
            null,
            null,
            ConfigurationPropertyOptions.None);

        private static readonly ConfigurationProperty _rdpCredential = new ConfigurationProperty(
            "rdpCredential",
            typeof(Breadcrumb),
            Breadcrumb.MachineCredential,
            null,
            null,
            ConfigurationPropertyOptions.None);

        private static readonly ConfigurationProperty _rdpMachineAccess = new ConfigurationProperty(
            "rdpMachineAccess",
            typeof(Breadcrumb),
            Breadcrumb.MachineName,
            null,
            null,
            ConfigurationPropertyOptions.None);

        /// <summary>
        /// Optional, default 6; neither this setter nor the retry delay setter bounds its value.
        /// </summary>
        private static readonly ConfigurationProperty _rdpRetryCount = new ConfigurationProperty(
            "rdpRetryCount",
            typeof(int),
            6,
            null,
            null,
            ConfigurationPropertyOptions.None);

        /// <summary>
        /// Optional, default 10, stored in whole seconds as an int.
        /// </summary>
        private static readonly ConfigurationProperty _rdpRetryDelaySeconds = new ConfigurationProperty(
            "rdpRetryDelaySeconds",
            typeof(int),
            10,
            null,
            null,
            ConfigurationPropertyOptions.None);

        /// <summary>
        /// The default is a fixed instant marked as UTC; the property exposes it as DateTime?,
        /// which unboxes the stored DateTime.
        /// </summary>
        private static readonly ConfigurationProperty _recentContentTimestamp = new ConfigurationProperty(
            "recentContentTimestamp",
            typeof(DateTime),
            new DateTime(2015, 10, 13, 13, 13, 13, DateTimeKind.Utc),
            null,
            null,
            ConfigurationPropertyOptions.None);

        private static readonly ConfigurationProperty _refreshNavigator = new ConfigurationProperty(
            "refreshNavigator",
            typeof(bool),
            true,
            null,
            null,
            ConfigurationPropertyOptions.None);

        private static readonly ConfigurationProperty _scheduledDeploymentWarning = new ConfigurationProperty(
            "scheduledDeploymentWarning",
            typeof(bool),
            true,
            null,
            null,
            ConfigurationPropertyOptions.None);

        /// <summary>
        /// Required, default 30 days; the TimeSpan constructor arguments are days, hours, minutes,
        /// seconds and milliseconds.
        /// </summary>
        private static readonly ConfigurationProperty _scriptResultsCutoff = new ConfigurationProperty(
            "scriptResultsCutoff",
            typeof(TimeSpan),
            new TimeSpan(30, 0, 0, 0, 0),
            null,
            null,
            ConfigurationPropertyOptions.IsRequired);

        private static readonly ConfigurationProperty _showLatestHypervisorPatches = new ConfigurationProperty(
            "showLatestHypervisorPatches",
            typeof(bool),
            true,
            null,
            null,
            ConfigurationPropertyOptions.None);

        /// <summary>
        /// The attribute name showNewsfeedColumn is exposed through the ShowNewsfeed property;
        /// required, default true.
        /// </summary>
        private static readonly ConfigurationProperty _showNewsfeedColumn = new ConfigurationProperty(
            "showNewsfeedColumn",
            typeof(bool),
            true,
            null,
            null,
            ConfigurationPropertyOptions.IsRequired);

        /// <summary>
        /// Optional boolean, default false.
        /// </summary>
        private static readonly ConfigurationProperty _sortByIavaId = new ConfigurationProperty(
            "sortByIavaId",
            typeof(bool),
            false,
            null,
            null,
            ConfigurationPropertyOptions.None);

        private static readonly ConfigurationProperty _userTracing = new ConfigurationProperty(
            "userTracing",
            typeof(bool),
            true,
            null,
            null,
            ConfigurationPropertyOptions.None);
        #endregion

        #region Properties
        /// <summary>
        /// Each property below reads and writes through the base class indexer keyed by its
        /// descriptor, so a property name does not have to match its attribute name.
        /// </summary>
        public bool AutoCloseRefreshFiles
        {
            get { return (bool)this[_autoCloseRefreshFiles]; }
            set { this[_autoCloseRefreshFiles] = value; }
        }

        public int DaysInRecentErrors
        {
            get { return (int)this[_daysInRecentErrors]; }
            // Example: assigning 0 stores 1, and assigning 365 stores 180.
            set { this[_daysInRecentErrors] = Math.Min(Math.Max(1, value), 180); }
        }

        public int DaysInRecentEvents
        {
            get { return (int)this[_daysInRecentEvents]; }
            // Example: assigning -5 stores 1, and assigning 20000 stores 10000.
            set { this[_daysInRecentEvents] = Math.Min(Math.Max(1, value), 10000); }
        }

        public NamedItem DefaultMainPanel
        {
            get { return (NamedItem)this[_mainPanelDefault]; }
            set { this[_mainPanelDefault] = value; }
        }

        public NamedItem DefaultNavigatorPanel
        {
            get { return (NamedItem)this[_navigatorDefault]; }
            set { this[_navigatorDefault] = value; }
        }

        public int EventHistoryPreviousDays
        {
            get { return (int)this[_eventHistoryPreviousDays]; }
            // Stored without bounds, unlike the two day counts above.
            set { this[_eventHistoryPreviousDays] = value; }
        }

        public bool IgnoreBrowserOpenWarning
        {
            get { return (bool)this[_ignoreBrowserOpenWarning]; }
            set { this[_ignoreBrowserOpenWarning] = value; }
        }

        public string LastRole
        {
            get { return (string)this[_lastRole]; }
            set { this[_lastRole] = value; }
        }

        public bool MultipleConsolePolicySyncWarning
        {
            get { return (bool)this[_multipleConsolePolicySyncWarning]; }
            set { this[_multipleConsolePolicySyncWarning] = value; }
        }

        public bool MyScansOnly
        {
            get { return (bool)this[_myScansOnly]; }
            set { this[_myScansOnly] = value; }
        }

        public Breadcrumb PowerShellMachineCredential
        {
            get { return (Breadcrumb)this[_powershellMachineCredential]; }
            set { this[_powershellMachineCredential] = value; }
        }

        public bool PowerShellTrustedHosts
        {
            get { return (bool)this[_powershellTrustedHosts]; }
            set { this[_powershellTrustedHosts] = value; }
        }

        public bool RdpConnectAsAdmin
        {
            get { return (bool)this[_rdpConnectAsAdmin]; }
            set { this[_rdpConnectAsAdmin] = value; }
        }

        public Breadcrumb RdpMachineAccess
        {
            get { return (Breadcrumb)this[_rdpMachineAccess]; }
            set { this[_rdpMachineAccess] = value; }
        }

        public Breadcrumb RdpMachineCredential
        {
            get { return (Breadcrumb)this[_rdpCredential]; }
            set { this[_rdpCredential] = value; }
        }

        public int RdpRetryCount
        {
            get { return (int)this[_rdpRetryCount]; }
            set { this[_rdpRetryCount] = value; }
        }

        public int RdpRetryDelaySeconds
        {
            get { return (int)this[_rdpRetryDelaySeconds]; }
            set { this[_rdpRetryDelaySeconds] = value; }
        }

        public DateTime? RecentContentTimestamp
        {
            // The cast to DateTime? succeeds on the boxed DateTime the indexer returns.
            get { return (DateTime?)this[_recentContentTimestamp]; }
            set { this[_recentContentTimestamp] = value; }
        }

        public bool ScheduledDeploymentWarning
        {
            get { return (bool)this[_scheduledDeploymentWarning]; }
            set { this[_scheduledDeploymentWarning] = value; }
        }

        public TimeSpan ScriptResultsCutoff
        {
            get { return (TimeSpan)this[_scriptResultsCutoff]; }
            // Stored as given, so a zero or negative span is kept.
            set { this[_scriptResultsCutoff] = value; }
        }

        public bool ShowLatestHypervisorPatchBulletins
        {
            get { return (bool)this[_showLatestHypervisorPatches]; }
            set { this[_showLatestHypervisorPatches] = value; }
        }

        public bool ShowNewsfeed
        {
            get { return (bool)this[_showNewsfeedColumn]; }
            set { this[_showNewsfeedColumn] = value; }
        }

        public bool SortByIavaId
        {
            get { return (bool)this[_sortByIavaId]; }
            set { this[_sortByIavaId] = value; }
        }

        /// <summary>
        /// A new collection is built on each call and lists every descriptor declared above. The
        /// base class uses it to decide which attributes the element reads and writes, so a
        /// descriptor left out here would not be read from or written to the file.
        /// </summary>
        protected override ConfigurationPropertyCollection Properties
        {
            get
            {
                return new ConfigurationPropertyCollection
                           {
                               _lastRole,
                               _userTracing,
                               _autoCloseRefreshFiles,
                               _myScansOnly,
                               _daysInRecentEvents,
                               _daysInRecentErrors,
                               _navigatorDefault,
                               _mainPanelDefault,
                               _refreshNavigator,
                               _ignoreBrowserOpenWarning,
                               _showNewsfeedColumn,
                               _recentContentTimestamp,
                               _scheduledDeploymentWarning,
                               _scriptResultsCutoff,
                               _rdpConnectAsAdmin,
                               _rdpMachineAccess,
                               _rdpCredential,
                               _rdpRetryCount,
                               _rdpRetryDelaySeconds,
                               _powershellMachineCredential,
                               _powershellTrustedHosts,
                               _eventHistoryPreviousDays,
                               _sortByIavaId,
                               _multipleConsolePolicySyncWarning,
                               _showLatestHypervisorPatches
                           };
            }
        }
        #endregion
    }
}
