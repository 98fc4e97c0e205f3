/*
 * Groups one EntitySettings per data category under getter-only properties, so callers change
 * limits on the returned objects rather than replacing them. Its constructor gives AC events a
 * different starting point from the rest: an entity limit of 1,000,000 that is enabled, while the
 * other categories keep 100 and disabled.
 */
namespace MELRERO.Data.Services.Maintenance
{
    public sealed class HistoricalDataSettings
    {
        /// <summary>
        /// Internal, and used by DbMaintenanceSettings both as the load fallback and as the save
        /// check for the AC events entity limit.
        /// </summary>
        internal const int DefaultACEventsToKeep = 1000000;

        public HistoricalDataSettings()
        {
            ACEvents.EntitiesToKeep = DefaultACEventsToKeep;
            ACEvents.EntitiesToKeepEnabled = true;
        }

        public EntitySettings ACEvents
        {
            get { return _acEvents; }
        }

        public EntitySettings AssetScan
        {
            get { return _assetScan; }
        }

        public EntitySettings HypervisorScan
        {
            get { return _hypervisorScan; }
        }

        public EntitySettings OperationLog
        {
            get { return _operationLog; }
        }

        public EntitySettings PatchScan
        {
            get { return _patchScan; }
        }

        public EntitySettings PowerShell
        {
            get { return _powerShell; }
        }

        private readonly EntitySettings _acEvents = new EntitySettings();
        private readonly EntitySettings _assetScan = new EntitySettings();
        private readonly EntitySettings _hypervisorScan = new EntitySettings();
        private readonly EntitySettings _operationLog = new EntitySettings();
        private readonly EntitySettings _patchScan = new EntitySettings();
        private readonly EntitySettings _powerShell = new EntitySettings();
    }
}
