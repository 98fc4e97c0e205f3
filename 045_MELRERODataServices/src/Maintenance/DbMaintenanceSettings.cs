/*
 * Holds a console's database maintenance options (backup, index rebuild and per-category retention
 * of historical data) and converts them to and from a PropertyBag. Loading reads each key with a
 * fallback equal to that setting's default. ToPropertyBag mostly writes a key only when its value
 * differs from that default, so a value left at its default is stored as an absent key. The nested
 * DbSettings, HistoricalDataSettings and SchedulingSettings objects are created once per instance
 * and exposed by reference, so callers edit them in place. Enabled, ACMaintenanceEnabled and both
 * scheduling settings are not part of the property bag round trip here.
 */
using System;

using MELRERO.Core;
using MELRERO.Data.Services.Properties;

namespace MELRERO.Data.Services.Maintenance
{
    public sealed class DbMaintenanceSettings
    {
        /// <summary>
        /// Every instance, including one loaded from a property bag, passes through this
        /// constructor, so the console id check and the AC events run time always apply.
        /// </summary>
        public DbMaintenanceSettings(Guid consoleId)
        {
            // The id is checked before it is stored; _consoleId is readonly and has no setter, so
            // it cannot change after construction.
            Argument.NotEmpty(consoleId, nameof(consoleId));

            _consoleId = consoleId;

            // Replaces the 23:00 default from the SchedulingSettings field initializer with 03:00
            // for the AC events schedule only; the general _schedulingSettings keeps 23:00.
            _acEventsSchedulingSettings.TimeToRun = SchedulingSettings.DefaultACEventMaintenanceTimeToRun;
        }

        /// <summary>
        /// Rebuilds settings saved by ToPropertyBag. The chained constructor runs first, so an
        /// invalid consoleId is rejected before properties is checked for null.
        /// </summary>
        public DbMaintenanceSettings(PropertyBag properties, Guid consoleId) :
            this(consoleId)
        {
            Argument.NotNull(properties, nameof(properties));

            // Each SelectValue call passes as its second argument the same default that
            // ToPropertyBag compares against, so a key left out on save reads back as that
            // default; for example, a PatchScan DaysToKeep of 90 is not written, and loading
            // supplies 90 again.
            _databaseMaintenanceSettings.BackupDatabase =
                properties.SelectValue<bool>(DbBackupDatabase, false);

            // Should SelectValue yield null here, the DbSettings setter stores an empty string
            // instead.
            _databaseMaintenanceSettings.BackupPath =
                properties.SelectValue(DbBackupPath, string.Empty);

            _databaseMaintenanceSettings.RebuildIndexes =
                properties.SelectValue<bool>(DbRebuildIndexes, false);

            _historicalDataCleanupSettings.ACEvents.DaysToKeep =
                properties.SelectValue(HistoricalACEventsDaysToKeep, EntitySettings.DefaultDaysToKeep);

            _historicalDataCleanupSettings.ACEvents.DaysToKeepEnabled =
                properties.SelectValue<bool>(HistoricalACEventsDaysToKeepEnabled, false);

            // AC events use their own entity default, 1,000,000 from HistoricalDataSettings,
            // instead of EntitySettings.DefaultEntitiesToKeep (100), and the key name
            // MaxEventsToKeep rather than EntitiesToKeep.
            _historicalDataCleanupSettings.ACEvents.EntitiesToKeep =
                properties.SelectValue(HistoricalACEventsMaxEventsToKeep, HistoricalDataSettings.DefaultACEventsToKeep);

            // The fallback here is true, matching the HistoricalDataSettings constructor, which
            // enables the AC events entity limit; every other Enabled flag in this constructor
            // falls back to false.
            _historicalDataCleanupSettings.ACEvents.EntitiesToKeepEnabled =
                properties.SelectValue(HistoricalACEventsMaxEventsToKeepEnabled, true);

            _historicalDataCleanupSettings.AssetScan.DaysToKeep =
                properties.SelectValue(HistoricalAssetScanDaysToKeep, EntitySettings.DefaultDaysToKeep);

            _historicalDataCleanupSettings.AssetScan.DaysToKeepEnabled =
                properties.SelectValue<bool>(HistoricalAssetScanDaysToKeepEnabled, false);

            _historicalDataCleanupSettings.AssetScan.EntitiesToKeep =
                properties.SelectValue(HistoricalAssetScanEntitiesToKeep, EntitySettings.DefaultEntitiesToKeep);

            _historicalDataCleanupSettings.AssetScan.EntitiesToKeepEnabled =
                properties.SelectValue<bool>(HistoricalAssetScanEntitiesToKeepEnabled, false);

            // HypervisorScan and OperationLog load only their day limit; their EntitiesToKeep and
            // EntitiesToKeepEnabled stay at the EntitySettings defaults of 100 and false.
            _historicalDataCleanupSettings.HypervisorScan.DaysToKeep =
                properties.SelectValue(HistoricalHypervisorScanDaysToKeep, EntitySettings.DefaultDaysToKeep);

            _historicalDataCleanupSettings.HypervisorScan.DaysToKeepEnabled =
                properties.SelectValue<bool>(HistoricalHypervisorScanDaysToKeepEnabled, false);

            _historicalDataCleanupSettings.OperationLog.DaysToKeep =
                properties.SelectValue(HistoricalOperationLogDaysToKeep, EntitySettings.DefaultDaysToKeep);

            _historicalDataCleanupSettings.OperationLog.DaysToKeepEnabled =
                properties.SelectValue<bool>(HistoricalOperationLogDaysToKeepEnabled, false);

            _historicalDataCleanupSettings.PatchScan.DaysToKeep =
                properties.SelectValue(HistoricalPatchScanDaysToKeep, EntitySettings.DefaultDaysToKeep);

            _historicalDataCleanupSettings.PatchScan.DaysToKeepEnabled =
                properties.SelectValue<bool>(HistoricalPatchScanDaysToKeepEnabled, false);

            _historicalDataCleanupSettings.PatchScan.EntitiesToKeep =
                properties.SelectValue(HistoricalPatchScanEntitiesToKeep, EntitySettings.DefaultEntitiesToKeep);

            _historicalDataCleanupSettings.PatchScan.EntitiesToKeepEnabled =
                properties.SelectValue<bool>(HistoricalPatchScanEntitiesToKeepEnabled, false);

            _historicalDataCleanupSettings.PowerShell.DaysToKeep =
                properties.SelectValue(HistoricalPowerShellDaysToKeep, EntitySettings.DefaultDaysToKeep);

            _historicalDataCleanupSettings.PowerShell.DaysToKeepEnabled =
                properties.SelectValue<bool>(HistoricalPowerShellDaysToKeepEnabled, false);

            _historicalDataCleanupSettings.PowerShell.EntitiesToKeep =
                properties.SelectValue(HistoricalPowerShellEntitiesToKeep, EntitySettings.DefaultEntitiesToKeep);

            _historicalDataCleanupSettings.PowerShell.EntitiesToKeepEnabled =
                properties.SelectValue<bool>(HistoricalPowerShellEntitiesToKeepEnabled, false);

            _acEventsSchedulingSettings.TimeToRun = SchedulingSettings.DefaultACEventMaintenanceTimeToRun;
        }

        /// <summary>
        /// Returns the same instance on each call; AC events scheduling is changed by setting its
        /// members, and its TimeToRun starts at 03:00.
        /// </summary>
        public SchedulingSettings ACEventsSchedulingSettings
        {
            get { return _acEventsSchedulingSettings; }
        }

        /// <summary>
        /// Auto-property that starts false and is neither read nor written by the property bag
        /// methods.
        /// </summary>
        public bool ACMaintenanceEnabled { get; set; }

        public Guid ConsoleId
        {
            get { return _consoleId; }
        }

        /// <summary>
        /// The returned object is the live one, so changes made to it are picked up by the next
        /// ToPropertyBag call.
        /// </summary>
        public DbSettings DatabaseMaintenanceSettings
        {
            get { return _databaseMaintenanceSettings; }
        }

        /// <summary>
        /// Starts false and, like ACMaintenanceEnabled, is not included in ToPropertyBag output.
        /// </summary>
        public bool Enabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }

        public HistoricalDataSettings HistoricalDataCleanupSettings
        {
            get { return _historicalDataCleanupSettings; }
        }

        /// <summary>
        /// The general maintenance schedule, separate from ACEventsSchedulingSettings, keeping the
        /// SchedulingSettings defaults of Sunday at 23:00.
        /// </summary>
        public SchedulingSettings SchedulingSettings
        {
            get { return _schedulingSettings; }
        }

        /// <summary>
        /// Builds a fresh bag from the current state on each call, and ConsoleId is not written to
        /// it. The database options appear only when set: BackupDatabase and RebuildIndexes as
        /// true, and BackupPath when it is non-empty.
        /// </summary>
        public PropertyBag ToPropertyBag()
        {
            var properties = new PropertyBag();

            // No need to save default values in the database
            if (_databaseMaintenanceSettings.BackupDatabase)
            {
                properties.AddOrUpdate(DbBackupDatabase, true);
            }
            // BackupPath is never null because of the DbSettings setter, so this check only skips
            // the empty default.
            if (!string.IsNullOrEmpty(_databaseMaintenanceSettings.BackupPath))
            {
                properties.AddOrUpdate(DbBackupPath, _databaseMaintenanceSettings.BackupPath);
            }
            if (_databaseMaintenanceSettings.RebuildIndexes)
            {
                properties.AddOrUpdate(DbRebuildIndexes, true);
            }

            // The helpers write disjoint keys into the same bag, so their order does not change
            // the result.
            ACEventsToPropertyBag(properties);
            AssetScanToPropertyBag(properties);
            HypervisorScanToPropertyBag(properties);
            OperationLogToPropertyBag(properties);
            PatchScanToPropertyBag(properties);
            PowerShellToPropertyBag(properties);

            return properties;
        }

        /// <summary>
        /// AC events differ from the other categories: both Enabled flags are written
        /// unconditionally rather than only when true, and the entity limit is compared with
        /// 1,000,000 rather than 100.
        /// </summary>
        private void ACEventsToPropertyBag(PropertyBag properties)
        {
            if (_historicalDataCleanupSettings.ACEvents.DaysToKeep != EntitySettings.DefaultDaysToKeep)
            {
                properties.AddOrUpdate(HistoricalACEventsDaysToKeep, _historicalDataCleanupSettings.ACEvents.DaysToKeep);
            }

            // Written even when false; since the load fallback for this key is also false, an
            // absent key and a stored false read back the same.
            properties.AddOrUpdate(HistoricalACEventsDaysToKeepEnabled, _historicalDataCleanupSettings.ACEvents.DaysToKeepEnabled);

            // For example, the default 1,000,000 is left out, while a limit of 500,000 is written
            // under Historical.ACEvents.MaxEventsToKeep.
            if (_historicalDataCleanupSettings.ACEvents.EntitiesToKeep != HistoricalDataSettings.DefaultACEventsToKeep)
            {
                properties.AddOrUpdate(HistoricalACEventsMaxEventsToKeep, _historicalDataCleanupSettings.ACEvents.EntitiesToKeep);
            }

            // Written even when false, and this is what records a disabled entity limit: loading
            // falls back to true when the key is absent, so a stored false is the only way to read
            // back false.
            properties.AddOrUpdate(HistoricalACEventsMaxEventsToKeepEnabled, _historicalDataCleanupSettings.ACEvents.EntitiesToKeepEnabled);
        }

        /// <summary>
        /// Writes only values that differ from the defaults: a limit other than 90 days or 100
        /// entities, and a flag only when true, because false is the load fallback for each.
        /// </summary>
        private void AssetScanToPropertyBag(PropertyBag properties)
        {
            if (_historicalDataCleanupSettings.AssetScan.DaysToKeep != EntitySettings.DefaultDaysToKeep)
            {
                properties.AddOrUpdate(HistoricalAssetScanDaysToKeep, _historicalDataCleanupSettings.AssetScan.DaysToKeep);
            }
            if (_historicalDataCleanupSettings.AssetScan.DaysToKeepEnabled)
            {
                properties.AddOrUpdate(HistoricalAssetScanDaysToKeepEnabled, true);
            }

            if (_historicalDataCleanupSettings.AssetScan.EntitiesToKeep != EntitySettings.DefaultEntitiesToKeep)
            {
                properties.AddOrUpdate(HistoricalAssetScanEntitiesToKeep, _historicalDataCleanupSettings.AssetScan.EntitiesToKeep);
            }
            if (_historicalDataCleanupSettings.AssetScan.EntitiesToKeepEnabled)
            {
                properties.AddOrUpdate(HistoricalAssetScanEntitiesToKeepEnabled, true);
            }
        }

        /// <summary>
        /// Only the day limit and its flag are saved for hypervisor scans, matching what the
        /// loading constructor reads.
        /// </summary>
        private void HypervisorScanToPropertyBag(PropertyBag properties)
        {
            if (_historicalDataCleanupSettings.HypervisorScan.DaysToKeep != EntitySettings.DefaultDaysToKeep)
            {
                properties.AddOrUpdate(HistoricalHypervisorScanDaysToKeep, _historicalDataCleanupSettings.HypervisorScan.DaysToKeep);
            }
            if (_historicalDataCleanupSettings.HypervisorScan.DaysToKeepEnabled)
            {
                properties.AddOrUpdate(HistoricalHypervisorScanDaysToKeepEnabled, true);
            }
        }

        /// <summary>
        /// Same pattern as HypervisorScanToPropertyBag: the day limit when it is not 90, and the
        /// flag only when true.
        /// </summary>
        private void OperationLogToPropertyBag(PropertyBag properties)
        {
            if (_historicalDataCleanupSettings.OperationLog.DaysToKeep != EntitySettings.DefaultDaysToKeep)
            {
                properties.AddOrUpdate(HistoricalOperationLogDaysToKeep, _historicalDataCleanupSettings.OperationLog.DaysToKeep);
            }
            if (_historicalDataCleanupSettings.OperationLog.DaysToKeepEnabled)
            {
                properties.AddOrUpdate(HistoricalOperationLogDaysToKeepEnabled, true);
            }
        }

        /// <summary>
        /// Same four checks as AssetScanToPropertyBag, against 90 days and 100 entities.
        /// </summary>
        private void PatchScanToPropertyBag(PropertyBag properties)
        {
            if (_historicalDataCleanupSettings.PatchScan.DaysToKeep != EntitySettings.DefaultDaysToKeep)
            {
                properties.AddOrUpdate(HistoricalPatchScanDaysToKeep, _historicalDataCleanupSettings.PatchScan.DaysToKeep);
            }
            if (_historicalDataCleanupSettings.PatchScan.DaysToKeepEnabled)
            {
                properties.AddOrUpdate(HistoricalPatchScanDaysToKeepEnabled, true);
            }

            if (_historicalDataCleanupSettings.PatchScan.EntitiesToKeep != EntitySettings.DefaultEntitiesToKeep)
            {
                properties.AddOrUpdate(HistoricalPatchScanEntitiesToKeep, _historicalDataCleanupSettings.PatchScan.EntitiesToKeep);
            }
            if (_historicalDataCleanupSettings.PatchScan.EntitiesToKeepEnabled)
            {
                properties.AddOrUpdate(HistoricalPatchScanEntitiesToKeepEnabled, true);
            }
        }

        /// <summary>
        /// Mirrors PatchScanToPropertyBag for the PowerShell category.
        /// </summary>
        private void PowerShellToPropertyBag(PropertyBag properties)
        {
            if (_historicalDataCleanupSettings.PowerShell.DaysToKeep != EntitySettings.DefaultDaysToKeep)
            {
                properties.AddOrUpdate(HistoricalPowerShellDaysToKeep, _historicalDataCleanupSettings.PowerShell.DaysToKeep);
            }
            if (_historicalDataCleanupSettings.PowerShell.DaysToKeepEnabled)
            {
                properties.AddOrUpdate(HistoricalPowerShellDaysToKeepEnabled, true);
            }

            if (_historicalDataCleanupSettings.PowerShell.EntitiesToKeep != EntitySettings.DefaultEntitiesToKeep)
            {
                properties.AddOrUpdate(HistoricalPowerShellEntitiesToKeep, _historicalDataCleanupSettings.PowerShell.EntitiesToKeep);
            }
            if (_historicalDataCleanupSettings.PowerShell.EntitiesToKeepEnabled)
            {
                properties.AddOrUpdate(HistoricalPowerShellEntitiesToKeepEnabled, true);
            }
        }

        #region Property bag keys

        /// <summary>
        /// These strings are the stored key names. Changing one leaves values saved under the old
        /// name unread, because loading looks them up by these constants.
        /// </summary>
        private const string DbBackupDatabase = "Db.BackupDatabase";
        private const string DbBackupPath = "Db.BackupPath";
        private const string DbRebuildIndexes = "Db.RebuildIndexes";

        private const string HistoricalACEventsDaysToKeep = "Historical.ACEvents.DaysToKeep";
        private const string HistoricalACEventsDaysToKeepEnabled = "Historical.ACEvents.DaysToKeepEnabled";
        /// <summary>
        /// Named MaxEventsToKeep although it holds ACEvents.EntitiesToKeep; the other categories
        /// use EntitiesToKeep.
        /// </summary>
        private const string HistoricalACEventsMaxEventsToKeep = "Historical.ACEvents.MaxEventsToKeep";
        private const string HistoricalACEventsMaxEventsToKeepEnabled = "Historical.ACEvents.MaxEventsToKeepEnabled";

        private const string HistoricalAssetScanDaysToKeep = "Historical.AssetScan.DaysToKeep";
        private const string HistoricalAssetScanDaysToKeepEnabled = "Historical.AssetScan.DaysToKeepEnabled";
        private const string HistoricalAssetScanEntitiesToKeep = "Historical.AssetScan.EntitiesToKeep";
        private const string HistoricalAssetScanEntitiesToKeepEnabled = "Historical.AssetScan.EntitiesToKeepEnabled";

        private const string HistoricalHypervisorScanDaysToKeep = "Historical.HypervisorScan.DaysToKeep";
        private const string HistoricalHypervisorScanDaysToKeepEnabled = "Historical.HypervisorScan.DaysToKeepEnabled";

        private const string HistoricalOperationLogDaysToKeep = "Historical.OperationLog.DaysToKeep";
        private const string HistoricalOperationLogDaysToKeepEnabled = "Historical.OperationLog.DaysToKeepEnabled";

        private const string HistoricalPatchScanDaysToKeep = "Historical.PatchScan.DaysToKeep";
        private const string HistoricalPatchScanDaysToKeepEnabled = "Historical.PatchScan.DaysToKeepEnabled";
        private const string HistoricalPatchScanEntitiesToKeep = "Historical.PatchScan.EntitiesToKeep";
        private const string HistoricalPatchScanEntitiesToKeepEnabled = "Historical.PatchScan.EntitiesToKeepEnabled";

        private const string HistoricalPowerShellDaysToKeep = "Historical.PowerShell.DaysToKeep";
        private const string HistoricalPowerShellDaysToKeepEnabled = "Historical.PowerShell.DaysToKeepEnabled";
        private const string HistoricalPowerShellEntitiesToKeep = "Historical.PowerShell.EntitiesToKeep";
        private const string HistoricalPowerShellEntitiesToKeepEnabled = "Historical.PowerShell.EntitiesToKeepEnabled";

        #endregion

        private readonly Guid _consoleId;
        private bool _enabled;
        /// <summary>
        /// Created here with the 23:00 default, then set to 03:00 by the constructor.
        /// </summary>
        private readonly SchedulingSettings _acEventsSchedulingSettings = new SchedulingSettings();
        private readonly DbSettings _databaseMaintenanceSettings = new DbSettings();
        private readonly HistoricalDataSettings _historicalDataCleanupSettings = new HistoricalDataSettings();
        private readonly SchedulingSettings _schedulingSettings = new SchedulingSettings();
    }
}
