/*
 * Holds the inputs of a database restore as read-only values. Each full data and log file path is
 * split once, at construction, into a directory and a file name without its extension, and callers
 * read those parts through the properties.
 */
using System.IO;

namespace MELRERO.Backup.Protect.DbAccess
{
    internal sealed class DbRestoreSettings
    {
        private readonly string _backupPath;

        private readonly string _databaseName;

        private readonly string _dataDirectory;

        private readonly string _dataFileName;

        private readonly string _logDirectory;

        private readonly string _logFileName;

        /// <summary>
        /// Example: a data path of D:\Data\Db.mdf gives directory D:\Data and file name Db. Any
        /// extension in the given path is dropped.
        /// </summary>
        internal DbRestoreSettings(string databaseName, string backupPath, string dataFilePath, string logFilePath)
        {
            _databaseName = databaseName;
            _backupPath = backupPath;
            _dataFileName = Path.GetFileNameWithoutExtension(dataFilePath);
            _logFileName = Path.GetFileNameWithoutExtension(logFilePath);
            _dataDirectory = Path.GetDirectoryName(dataFilePath);
            _logDirectory = Path.GetDirectoryName(logFilePath);
        }

        internal string BackupPath => _backupPath;

        internal string DatabaseName => _databaseName;

        internal string DataDirectory => _dataDirectory;

        internal string DataFileName => _dataFileName;

        internal string LogDirectory => _logDirectory;

        internal string LogFileName => _logFileName;
    }
}
