/*
 * Immutable message that carries database maintenance settings and a flag asking for AC event
 * maintenance. The constructor rejects null settings, and both values are read-only after
 * construction.
 */
using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.Data.Services.Maintenance;

namespace MELRERO.UI.Controllers.Configuration
{
    public sealed class MaintenanceTaskMessage : Message
    {
        readonly DbMaintenanceSettings _maintenanceSettings;
        readonly bool _requestACEventMaintenance;

        public MaintenanceTaskMessage(DbMaintenanceSettings maintenanceSettings, bool requestACEventMaintenance)
        {
            Argument.NotNull(maintenanceSettings, "maintenanceSettings");

            _maintenanceSettings = maintenanceSettings;
            _requestACEventMaintenance = requestACEventMaintenance;
        }

        public DbMaintenanceSettings MaintenanceSettings { get { return _maintenanceSettings; } }

        public bool RequestACEventMaintenance { get { return _requestACEventMaintenance; } }
    }
}
