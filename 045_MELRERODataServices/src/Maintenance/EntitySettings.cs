/*
 * Holds per-category retention limits: a day count and an entity count, each with its own on/off
 * flag. New instances start at 90 days and 100 entities with both flags off;
 * HistoricalDataSettings overrides the entity values for AC events.
 */
namespace MELRERO.Data.Services.Maintenance
{
    public sealed class EntitySettings
    {
        /// <summary>
        /// DbMaintenanceSettings uses these as load fallbacks and save checks.
        /// </summary>
        public const int DefaultDaysToKeep = 90;
        public const int DefaultEntitiesToKeep = 100;

        public int DaysToKeep
        {
            get { return _daysToKeep; }
            set { _daysToKeep = value; }
        }

        public bool DaysToKeepEnabled
        {
            get { return _daysToKeepEnabled; }
            set { _daysToKeepEnabled = value; }
        }

        public int EntitiesToKeep
        {
            get { return _entitiesToKeep; }
            set { _entitiesToKeep = value; }
        }

        public bool EntitiesToKeepEnabled
        {
            get { return _entitiesToKeepEnabled; }
            set { _entitiesToKeepEnabled = value; }
        }

        /// <summary>
        /// The setters accept any int, including zero or negative values, because no range check is
        /// made here.
        /// </summary>
        private int _daysToKeep = DefaultDaysToKeep;
        private bool _daysToKeepEnabled;
        private int _entitiesToKeep = DefaultEntitiesToKeep;
        private bool _entitiesToKeepEnabled;
    }
}
