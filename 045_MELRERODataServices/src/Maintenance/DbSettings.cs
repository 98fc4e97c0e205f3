/*
 * Holds the database backup and index-rebuild options that DbMaintenanceSettings loads and saves.
 * BackupPath never holds null, because both its initializer and its setter turn null into an empty
 * string.
 */
namespace MELRERO.Data.Services.Maintenance
{
    public sealed class DbSettings
    {
        public bool BackupDatabase
        {
            get { return _backupDatabase; }
            set { _backupDatabase = value; }
        }

        public string BackupPath
        {
            get { return _backupPath; }
            set { _backupPath = value ?? string.Empty; }
        }

        public bool RebuildIndexes
        {
            get { return _rebuildIndexes; }
            set { _rebuildIndexes = value; }
        }

        private bool _backupDatabase;
        private string _backupPath = string.Empty;
        private bool _rebuildIndexes;
    }
}
