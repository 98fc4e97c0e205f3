/*
 * Exposes the console's per-user UI settings as static properties over one lazily loaded
 * STUISection. The first property access runs ReadUIConfigurationSection, which loads the
 * "st/st.ui" section at the PerUserRoamingAndLocal level through STConfigurationManager, or uses a
 * new STUISection when none comes back. Each getter and setter reads or writes a value on one of
 * the section's child elements, so changes sit in that object until SavePerUserRoamingAndLocal
 * asks for a save. After a save, the ConfigurationSaved handler installs a fresh Lazy, so the next
 * access reloads the section.
 */
namespace MELRERO.UI.Controllers.Configuration
{
    using global::MELRERO.Core.Configuration;
    using global::MELRERO.Data.Protect;
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Configuration;
    using System.Drawing;
    using System.Globalization;
    using System.Linq;

    /// <summary>
    /// All members are static and share the single _uiSection field, so every caller in the process
    /// sees and changes the same loaded section.
    /// </summary>
    public static class Protect
    {
        /// <summary>
        /// Each get builds a new HashSet from the stored collection, so adding or removing nodes on
        /// the returned set changes nothing until the set is assigned back through the setter; the
        /// same holds for every other CollapsedNodes property in this class.
        /// </summary>
        public static ISet<string> AssetPowerAndCalmeRioTemplateCollapsedNodes
        {
            get { return ConvertToSet(_uiSection.Value.NavigatorOptions.AssetPowerAndCalmeRioTemplateCollapsedNodes); }
            // Assigning replaces the whole stored collection; assigning null stores an empty one,
            // so a later get returns an empty set rather than null.
            set { _uiSection.Value.NavigatorOptions.AssetPowerAndCalmeRioTemplateCollapsedNodes = ConvertToTabDelimitedStringCollection(value); }
        }

        public static bool AutoCloseRefreshFiles
        {
            get { return _uiSection.Value.ViewOptions.AutoCloseRefreshFiles; }
            set { _uiSection.Value.ViewOptions.AutoCloseRefreshFiles = value; }
        }

        public static int DaysInRecentErrors
        {
            get { return _uiSection.Value.ViewOptions.DaysInRecentErrors; }
            set { _uiSection.Value.ViewOptions.DaysInRecentErrors = value; }
        }

        public static int DaysInRecentEvents
        {
            get { return _uiSection.Value.ViewOptions.DaysInRecentEvents; }
            set { _uiSection.Value.ViewOptions.DaysInRecentEvents = value; }
        }

        public static NamedItem DefaultMainPanel
        {
            get { return _uiSection.Value.ViewOptions.DefaultMainPanel; }
            set { _uiSection.Value.ViewOptions.DefaultMainPanel = value; }
        }

        public static NamedItem DefaultNavigatorPanel
        {
            get { return _uiSection.Value.ViewOptions.DefaultNavigatorPanel; }
            set { _uiSection.Value.ViewOptions.DefaultNavigatorPanel = value; }
        }

        /// <summary>
        /// Internal, unlike most settings here, so only code in this assembly can read or toggle
        /// this console value.
        /// </summary>
        internal static bool DiagnosticScansEnabled
        {
            get { return _uiSection.Value.Console.DiagnosticScansEnabled; }
            set { _uiSection.Value.Console.DiagnosticScansEnabled = value; }
        }

        public static int EventHistoryPreviousDays
        {
            get { return _uiSection.Value.ViewOptions.EventHistoryPreviousDays; }
            set { _uiSection.Value.ViewOptions.EventHistoryPreviousDays = value; }
        }

        public static bool IgnoreBrowserOpenWarning
        {
            get { return _uiSection.Value.ViewOptions.IgnoreBrowserOpenWarning; }
            set { _uiSection.Value.ViewOptions.IgnoreBrowserOpenWarning = value; }
        }

        public static string LastRole
        {
            get { return _uiSection.Value.ViewOptions.LastRole; }
            set { _uiSection.Value.ViewOptions.LastRole = value; }
        }

        public static ISet<string> MachineGroupCollapsedNodes
        {
            get { return ConvertToSet(_uiSection.Value.NavigatorOptions.MachineGroupCollapsedNodes); }
            set { _uiSection.Value.NavigatorOptions.MachineGroupCollapsedNodes = ConvertToTabDelimitedStringCollection(value); }
        }

        /// <summary>
        /// Rectangle is a struct, so the getter hands back a copy; changing its X, Y, Width or
        /// Height does not update the setting unless the changed value is assigned back.
        /// </summary>
        public static Rectangle MainFormRestoreBounds
        {
            get { return _uiSection.Value.Console.RestoreBounds; }
            set { _uiSection.Value.Console.RestoreBounds = value; }
        }

        /// <summary>
        /// Stored as FormWindowViewState, whose values match FormWindowState.
        /// </summary>
        public static System.Windows.Forms.FormWindowState MainFormWindowState
        {
            get { return (System.Windows.Forms.FormWindowState)_uiSection.Value.Console.WindowState; }
            set { _uiSection.Value.Console.WindowState = (FormWindowViewState)value; }
        }

        public static bool MultipleConsolePolicySyncWarning
        {
            get { return _uiSection.Value.ViewOptions.MultipleConsolePolicySyncWarning; }
            set { _uiSection.Value.ViewOptions.MultipleConsolePolicySyncWarning = value; }
        }

        /// <summary>
        /// Backed by the MyScansOnly view option; UserNameForCreatedItems depends on it.
        /// </summary>
        public static bool MyItemsOnly
        {
            get { return _uiSection.Value.ViewOptions.MyScansOnly; }
            set { _uiSection.Value.ViewOptions.MyScansOnly = value; }
        }

        public static ISet<string> NixPatchDeployConfigurationCollapsedNodes
        {
            get { return ConvertToSet(_uiSection.Value.NavigatorOptions.NixPatchDeployConfigurationCollapsedNodes); }
            set { _uiSection.Value.NavigatorOptions.NixPatchDeployConfigurationCollapsedNodes = ConvertToTabDelimitedStringCollection(value); }
        }

        public static ISet<string> NixPatchGroupCollapsedNodes
        {
            get { return ConvertToSet(_uiSection.Value.NavigatorOptions.NixPatchGroupCollapsedNodes); }
            set { _uiSection.Value.NavigatorOptions.NixPatchGroupCollapsedNodes = ConvertToTabDelimitedStringCollection(value); }
        }

        public static ISet<string> NixPatchScanConfigurationCollapsedNodes
        {
            get { return ConvertToSet(_uiSection.Value.NavigatorOptions.NixPatchScanConfigurationCollapsedNodes); }
            set { _uiSection.Value.NavigatorOptions.NixPatchScanConfigurationCollapsedNodes = ConvertToTabDelimitedStringCollection(value); }
        }

        public static Rectangle NixPatchViewRestoreBounds
        {
            get { return _uiSection.Value.Console.NixPatchViewRestoreBounds; }
            set { _uiSection.Value.Console.NixPatchViewRestoreBounds = value; }
        }

        public static Rectangle OperationsMonitorRestoreBounds
        {
            get { return _uiSection.Value.Console.OperationsMonitorRestoreBounds; }
            set { _uiSection.Value.Console.OperationsMonitorRestoreBounds = value; }
        }

        public static ISet<string> PatchDeployTemplateCollapsedNodes
        {
            get { return ConvertToSet(_uiSection.Value.NavigatorOptions.PatchDeployTemplateCollapsedNodes); }
            set { _uiSection.Value.NavigatorOptions.PatchDeployTemplateCollapsedNodes = ConvertToTabDelimitedStringCollection(value); }
        }

        public static ISet<string> PatchGroupCollapsedNodes
        {
            get { return ConvertToSet(_uiSection.Value.NavigatorOptions.PatchGroupCollapsedNodes); }
            set { _uiSection.Value.NavigatorOptions.PatchGroupCollapsedNodes = ConvertToTabDelimitedStringCollection(value); }
        }

        public static ISet<string> PatchScanTemplateCollapsedNodes
        {
            get { return ConvertToSet(_uiSection.Value.NavigatorOptions.PatchScanTemplateCollapsedNodes); }
            set { _uiSection.Value.NavigatorOptions.PatchScanTemplateCollapsedNodes = ConvertToTabDelimitedStringCollection(value); }
        }

        public static Rectangle PatchViewRestoreBounds
        {
            get { return _uiSection.Value.Console.PatchViewRestoreBounds; }
            set { _uiSection.Value.Console.PatchViewRestoreBounds = value; }
        }

        public static bool PatchViewShowServicePacks
        {
            get { return _uiSection.Value.Console.PatchViewShowServicePacks; }
            set { _uiSection.Value.Console.PatchViewShowServicePacks = value; }
        }

        public static Breadcrumb PowerShellMachineCredential
        {
            get { return _uiSection.Value.ViewOptions.PowerShellMachineCredential; }
            set { _uiSection.Value.ViewOptions.PowerShellMachineCredential = value; }
        }

        public static bool PowerShellTrustedHosts
        {
            get { return _uiSection.Value.ViewOptions.PowerShellTrustedHosts; }
            set { _uiSection.Value.ViewOptions.PowerShellTrustedHosts = value; }
        }

        public static bool RdpConnectAsAdmin
        {
            get { return _uiSection.Value.ViewOptions.RdpConnectAsAdmin; }
            set { _uiSection.Value.ViewOptions.RdpConnectAsAdmin = value; }
        }

        public static Breadcrumb RdpMachineAccess
        {
            get { return _uiSection.Value.ViewOptions.RdpMachineAccess; }
            set { _uiSection.Value.ViewOptions.RdpMachineAccess = value; }
        }

        public static Breadcrumb RdpMachineCredential
        {
            get { return _uiSection.Value.ViewOptions.RdpMachineCredential; }
            set { _uiSection.Value.ViewOptions.RdpMachineCredential = value; }
        }

        public static int RdpRetryCount
        {
            get { return _uiSection.Value.ViewOptions.RdpRetryCount; }
            set { _uiSection.Value.ViewOptions.RdpRetryCount = value; }
        }

        public static int RdpRetryDelaySeconds
        {
            get { return _uiSection.Value.ViewOptions.RdpRetryDelaySeconds; }
            set { _uiSection.Value.ViewOptions.RdpRetryDelaySeconds = value; }
        }

        public static DateTime? RecentContentTimestamp
        {
            get { return _uiSection.Value.ViewOptions.RecentContentTimestamp; }
            set { _uiSection.Value.ViewOptions.RecentContentTimestamp = value; }
        }

        public static bool ScheduledDeploymentWarning
        {
            get { return _uiSection.Value.ViewOptions.ScheduledDeploymentWarning; }
            set { _uiSection.Value.ViewOptions.ScheduledDeploymentWarning = value; }
        }

        public static TimeSpan ScriptResultsCutoff
        {
            get { return _uiSection.Value.ViewOptions.ScriptResultsCutoff; }
            set { _uiSection.Value.ViewOptions.ScriptResultsCutoff = value; }
        }

        public static bool ShowLatestHypervisorPatchBulletins
        {
            get { return _uiSection.Value.ViewOptions.ShowLatestHypervisorPatchBulletins; }
            set { _uiSection.Value.ViewOptions.ShowLatestHypervisorPatchBulletins = value; }
        }

        public static bool ShowMissingProductLevelItems
        {
            get { return _uiSection.Value.Console.ShowMissingProductLevelItems; }
            set { _uiSection.Value.Console.ShowMissingProductLevelItems = value; }
        }

        public static bool ShowNewsfeed
        {
            get { return _uiSection.Value.ViewOptions.ShowNewsfeed; }
            set { _uiSection.Value.ViewOptions.ShowNewsfeed = value; }
        }

        public static bool ShowPatchInformationalItems
        {
            get { return _uiSection.Value.Console.ShowPatchInformationalItems; }
            set { _uiSection.Value.Console.ShowPatchInformationalItems = value; }
        }

        public static bool SortByIavaId
        {
            get { return _uiSection.Value.ViewOptions.SortByIavaId; }
            set { _uiSection.Value.ViewOptions.SortByIavaId = value; }
        }

        /// <summary>
        /// Each get returns a fresh list, so to change the stored ids a caller must assign a
        /// complete new list.
        /// </summary>
        public static IReadOnlyList<int> SuppressedEndOfLifeMessageIds
        {
            get
            {
                CommaDelimitedStringCollection strings = _uiSection.Value.TaskbarNotification.SuppressedEndOfLifeMessageIds;
                List<int> suppressedEndOfLifeMessageIds = new List<int>();
                // A null stored collection gives an empty list rather than null.
                if (strings != null)
                {
                    // Each entry is parsed with the invariant culture, so stored entries "12" and
                    // "40" give [12, 40] in that order on any machine locale; a non-numeric entry
                    // makes Convert.ToInt32 throw FormatException and the whole get fails.
                    suppressedEndOfLifeMessageIds.AddRange(strings.Cast<string>().Select(s => Convert.ToInt32(s, NumberFormatInfo.InvariantInfo)));
                }
                return suppressedEndOfLifeMessageIds;
            }
            set
            {
                CommaDelimitedStringCollection suppressed = new CommaDelimitedStringCollection();
                // Null is stored as an empty collection; duplicate ids are kept as separate
                // entries in the order given.
                if (value != null)
                {
                    foreach (int i in value)
                    {
                        // Invariant formatting matches the invariant parsing in the getter, so
                        // values such as -5 round-trip whatever the current culture is.
                        suppressed.Add(i.ToString(NumberFormatInfo.InvariantInfo));
                    }
                }
                // The new collection replaces the old one outright; nothing from the previous
                // value is merged in.
                _uiSection.Value.TaskbarNotification.SuppressedEndOfLifeMessageIds = suppressed;
            }
        }

        public static TimeSpan TaskbarNotificationDigestInterval
        {
            get { return _uiSection.Value.TaskbarNotification.EventDigestInterval; }
            set { _uiSection.Value.TaskbarNotification.EventDigestInterval = value; }
        }

        public static DateTime TimeOfLastVMServerAutoRefresh
        {
            get { return _uiSection.Value.Console.TimeOfLastVMServerAutoRefresh; }
            set { _uiSection.Value.Console.TimeOfLastVMServerAutoRefresh = value; }
        }

        public static int TrackerLastViewedDeploymentId
        {
            get { return _uiSection.Value.TrackerOptions.LastViewedDeploymentId; }
            set { _uiSection.Value.TrackerOptions.LastViewedDeploymentId = value; }
        }

        public static bool TrackerShowDone
        {
            get { return _uiSection.Value.TrackerOptions.ShowDone; }
            set { _uiSection.Value.TrackerOptions.ShowDone = value; }
        }

        public static bool TrackerShowFailed
        {
            get { return _uiSection.Value.TrackerOptions.ShowFailed; }
            set { _uiSection.Value.TrackerOptions.ShowFailed = value; }
        }

        public static bool TrackerShowInProgress
        {
            get { return _uiSection.Value.TrackerOptions.ShowInProgress; }
            set { _uiSection.Value.TrackerOptions.ShowInProgress = value; }
        }

        public static TimeSpan TrackerUpdateInterval
        {
            get { return _uiSection.Value.TrackerOptions.UpdateInterval; }
            set { _uiSection.Value.TrackerOptions.UpdateInterval = value; }
        }

        public static bool TrackerViewByDaysChecked
        {
            get { return _uiSection.Value.TrackerOptions.ViewByDaysChecked; }
            set { _uiSection.Value.TrackerOptions.ViewByDaysChecked = value; }
        }

        public static int TrackerVisibleDays
        {
            get { return _uiSection.Value.TrackerOptions.VisibleDays; }
            set { _uiSection.Value.TrackerOptions.VisibleDays = value; }
        }

        public static string UserNameForCreatedItems
        {
            get
            {
                // With MyItemsOnly false this returns null; only when it is true does the creator
                // name from LegacyContext come back.
                return MyItemsOnly ? LegacyContext.CreatorName : null;
            }
        }

        /// <summary>
        /// Serves as the Lazy factory, so it normally runs once per loaded section. Each call adds
        /// one ConfigurationSaved subscription, and the handler removes one when it runs.
        /// </summary>
        public static STUISection ReadUIConfigurationSection()
        {
            STConfigurationManager.ConfigurationSaved += ConfigurationSaved;
            // When GetSection returns null, a new, unloaded STUISection is used instead, so the
            // Value read by every property above is never null.
            return STConfigurationManager.GetSection<STUISection>(ConfigurationUserLevel.PerUserRoamingAndLocal, "st/st.ui") ?? new STUISection();
        }

        /// <summary>
        /// Setters in this class only change the loaded section object; this call is the step that
        /// asks STConfigurationManager to write the configuration.
        /// </summary>
        public static void SavePerUserRoamingAndLocal()
        {
            STConfigurationManager.SaveConfiguration();
        }

        private static void ConfigurationSaved(object sender, EventArgs e)
        {
            // Unsubscribing first means the handler runs once per subscription; the next
            // ReadUIConfigurationSection call subscribes again.
            STConfigurationManager.ConfigurationSaved -= ConfigurationSaved;
            // The old section object is dropped, and the reload waits until a property is next
            // read or written, so a save with no later access causes no read.
            _uiSection = new Lazy<STUISection>(ReadUIConfigurationSection);
        }

        /// <summary>
        /// The stored text of a collapsed-node set uses TabDelimitedStringCollection's separator. A
        /// null set is stored as an empty collection.
        /// </summary>
        private static TabDelimitedStringCollection ConvertToTabDelimitedStringCollection(ISet<string> value)
        {
            TabDelimitedStringCollection strings = new TabDelimitedStringCollection();
            if (value != null)
            {
                // HashSet enumeration order is not defined, so the stored order of paths can
                // differ between saves of the same set.
                foreach (string path in value)
                {
                    strings.Add(path);
                }
            }
            return strings;
        }

        /// <summary>
        /// A null collection gives an empty set rather than null.
        /// </summary>
        private static ISet<string> ConvertToSet(StringCollection strings)
        {
            // The default string comparer matches ordinally and case-sensitively, so "Node" and
            // "node" stay distinct, while duplicate entries collapse to one and stored order is
            // lost.
            HashSet<string> set = new HashSet<string>();
            if (strings != null)
            {
                foreach (string s in strings)
                {
                    set.Add(s);
                }
            }
            return set;
        }

        /// <summary>
        /// Lazy built from a factory alone creates its value once, even when several threads touch
        /// it first. ConfigurationSaved reassigns this field after each save, so it cannot be
        /// readonly.
        /// </summary>
        private static Lazy<STUISection> _uiSection = new Lazy<STUISection>(ReadUIConfigurationSection);
    }
}
