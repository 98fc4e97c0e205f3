/*
 * Backs up and restores the SQL Server database through a BackupPackage. Backup reads a profile of
 * the configured server and database and serializes it into the package. Only when the server is
 * local does it also run a SQL backup into a temporary folder and store the .bak file next to an
 * XML part that records its byte size. Restore reads that profile back. For a remote source it
 * only rewrites the connection configuration. For a local source it checks version and Express
 * size limits, extracts the .bak file and restores it under a lock taken through master. It then
 * renames the console and runs the schema installer.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.IO.Packaging;
using System.ServiceProcess;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using MELRERO.Backup.Protect.DbAccess;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.Core;
using MELRERO.Core.Xml;
using MELRERO.Data;
using MELRERO.Data.Configuration;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.SchemaInstaller;

namespace MELRERO.Backup.Protect
{
    using DatabaseConfiguration = MELRERO.Data.Configuration.DatabaseConfiguration;

    internal static class Database
    {
        /// <summary>
        /// The size part must be written alongside the backup part, because ExtractBackupFile reads
        /// it first to size its progress.
        /// </summary>
        private const string DatabaseBackupPart = "protect/database/backup.bak";
        private const string DatabaseBackupSizeInfoPart = "protect/database/backupSize.xml";

        #region Internal Methods

        internal static async Task<DatabaseProfile> BackupAsync(BackupPackage package, CancellationToken cancellationToken, IProgress<OperationStepState> progress)
        {
            Trace.Out().Information("Starting backup of the database.");
            var profile = await FindProfileAsync(cancellationToken).ConfigureAwait(false);

            // The profile is written even for a remote server, because RestoreAsync needs its
            // connection strings to reconfigure.
            DbRestoreProfile.Serialize(package, profile);

            if (profile.IsLocal)
                await CreateLocalBackupAsync(package, profile, cancellationToken, progress).ConfigureAwait(false);

            Trace.Out().Information("FInished backup of the database.");
            return profile;
        }

        internal static async Task<DbRestoreProfile> RestoreAsync(BackupPackage package, CancellationToken cancellationToken, IProgress<OperationStepState> progress)
        {
            Trace.Out().Information("Starting restore of the database.");

            var targetProfile = await FindProfileAsync(cancellationToken).ConfigureAwait(false);
            Trace.Out().Verbose("Currently configured SQL Server: '{0}\\{1}', database: '{2}'.", targetProfile.ServerName, targetProfile.InstanceName, targetProfile.DatabaseName);

            var toRestore = DbRestoreProfile.DeSerialize(package);

            // A remote source copies no data; only its timeout and connection strings become the
            // local configuration.
            if (!toRestore.IsLocal)
            {
                Trace.Out().Verbose("Restoring a configuration to a remote SQL Server: '{0}', database: '{1}'.", GetDataSource(toRestore.UserConnectionString), targetProfile.DatabaseName);
                DatabaseConfiguration.SetConfiguration(toRestore.Timeout, toRestore.UserConnectionString, toRestore.ServiceConnectionString);
                return toRestore;
            }

            // Only Major and Minor are compared. For example, target 14.0 and source 14.1 is
            // rejected, while target 15.0 and source 14.5 is allowed.
            if (targetProfile.SqlVersion.Major < toRestore.SqlVersion.Major || (targetProfile.SqlVersion.Major == toRestore.SqlVersion.Major && targetProfile.SqlVersion.Minor < toRestore.SqlVersion.Minor))
            {
                Trace.Out().Error("Incompatible SQL versions. Source version: {0}, target version: {1}.", toRestore.SqlVersion, targetProfile.SqlVersion);
                throw new BackupException(Properties.Resources.IncompatibleSqlVersionForBackup);
            }

            if (targetProfile.IsExpressEdition)
            {
                // These are limits in KB: 4096000 KB is 4000 MB, and 10240000 KB is 10000 MB.
                const long MaxDbSizeInKb4 = 4096000;
                const long MaxDbSizeInKb10 = 10240000;

                // Because && binds tighter than ||, the 4096000 KB limit applies only to 2005, and
                // the 10240000 KB limit applies to every Express edition. For example, 5000000 KB
                // fails on 2005 but passes on a later Express.
                if (targetProfile.Is2005 && toRestore.SizeInKb > MaxDbSizeInKb4 || toRestore.SizeInKb > MaxDbSizeInKb10)
                {
                    Trace.Out().Error("The data file size is too large to restore on SQL express. SQL version: {0}, data size: {1} KB", targetProfile.SqlVersion, toRestore.SizeInKb);
                    throw new BackupException(Properties.Resources.DatabaseToLargeForSqlExpress);
                }
            }

            // The temporary folder is disposed when this block ends, after the restore has
            // finished or failed.
            using (var tempRestoreFolder = DbBackupFolder.Create(targetProfile.SqlServiceName))
            {
                var backupFileName = ExtractBackupFile(package, tempRestoreFolder, progress);

                var settings = new DbRestoreSettings(targetProfile.DatabaseName, backupFileName, targetProfile.DataPath, targetProfile.LogPath);

                // Lock, restore and unlock run in this order, so the database is locked only while
                // SQL Server overwrites it.
                try
                {
                    await AquireLockAsync(targetProfile.DatabaseName, cancellationToken).ConfigureAwait(false);
                    await SqlRestoreAsync(settings, cancellationToken, progress).ConfigureAwait(false);
                    await RelaseLockAsync(targetProfile.DatabaseName).ConfigureAwait(false);
                }
                catch (Exception)
                {
                    // On any failure the lock is released synchronously before the original
                    // exception is rethrown, so the database is not left locked by this path.
                    using (var releaseTask = RelaseLockAsync(targetProfile.DatabaseName))
                        releaseTask.Wait();
                    throw;
                }
            }

            // The console row identified by the backup's ConsoleId is given this machine's NetBIOS
            // name.
            await SetConsoleNameAsync(toRestore.ConsoleId, EnvironmentExtensions.GetComputerName(ComputerNameFormat.NetBios), cancellationToken).ConfigureAwait(false);

            // The schema update runs on the configured target database after the restored data is
            // in place.
            await UpdateDatabaseAsync(targetProfile, cancellationToken, progress).ConfigureAwait(false);

            Trace.Out().Information("Finished restore of the database.");
            return toRestore;
        }

        #endregion Internal Methods

        #region Helper Methods

        /// <summary>
        /// Writes a single element, for example sizeInBytes="1048576", which gives the extraction
        /// step its progress total.
        /// </summary>
        private static void AddBackupSizeInfo(BackupPackage package, FileInfo fileInfo)
        {
            using (var partStream = package.AddPart(DatabaseBackupSizeInfoPart, CompressionOption.Normal))
            using (var xw = XmlWriter.Create(partStream))
            {
                xw.WriteStartDocument();
                xw.WriteStartElement("backup");
                xw.WriteAttributeString("sizeInBytes", XmlConvert.ToString(fileInfo.Length));
                xw.WriteEndElement();
                xw.WriteEndDocument();
            }
        }

        /// <summary>
        /// Connects to master rather than the target, because the target database is the one being
        /// locked. DbAccessLayerException is rewrapped as BackupException with the database name.
        /// </summary>
        private static async Task AquireLockAsync(string targetDatabase, CancellationToken cancellationToken)
        {
            var connectionString = GetBackupConnectionString();

            using (var connection = new Connection(connectionString))
            {
                await connection.OpenAsync(cancellationToken).ConfigureAwait(false);

                var persistManager = new DatabasePersistManager(connection);

                try
                {
                    await persistManager.LockAsync(targetDatabase, cancellationToken).ConfigureAwait(false);

                    // We clear all pools so the open queries are killed.
                    SqlConnection.ClearAllPools();
                }
                catch (DbAccessLayerException e)
                {
                    throw new BackupException(string.Format(CultureInfo.CurrentCulture, Properties.Resources.FailedToLockDatabase_1, targetDatabase), e);
                }
            }
        }

        /// <summary>
        /// Progress is split so that the SQL backup covers 0 to 60 and copying it into the package
        /// covers 60 to 100.
        /// </summary>
        private static async Task CreateLocalBackupAsync(BackupPackage package, DatabaseProfile profile, CancellationToken cancellationToken, IProgress<OperationStepState> progress)
        {
            using (var tempBackupFolder = DbBackupFolder.Create(profile.SqlServiceName))
            {
                var backupProgress = new PercentageProgressRouter(progress, OperationStep.Database, Properties.Resources.CreatingSqlBakcup, 60, 0);

                var tempFilePath = await SqlBackupAsync(profile, tempBackupFolder.FolderPath, cancellationToken, backupProgress).ConfigureAwait(false);

                backupProgress.Report(100);

                // The flag that asks SQL Server for backup compression also turns off package
                // compression, so the data is compressed at most once.
                var compression = profile.IsCompressionAvailable ? CompressionOption.NotCompressed : CompressionOption.Normal;

                var addPartProgress = new PercentageProgressRouter(progress, OperationStep.Database, Properties.Resources.AddingSqlBackuptoContainer, 40, 60);

                var fi = new FileInfo(tempFilePath);
                // The size part is added before the backup part, and the size is taken from the
                // finished temporary file.
                AddBackupSizeInfo(package, fi);

                using (var destStream = package.AddPart(DatabaseBackupPart, compression))
                using (var fs = fi.OpenRead())
                using (PollingStreamProgress.Monitor(fs, fi.Length, addPartProgress))
                    fs.CopyTo(destStream);

                addPartProgress.Report(100);
            }
        }

        /// <summary>
        /// Reads the recorded size first, then copies the backup part to backup.bak in the
        /// temporary folder. This reports progress from 0 to 40.
        /// </summary>
        private static string ExtractBackupFile(BackupPackage package, DbBackupFolder tempRestoreFolder, IProgress<OperationStepState> progress)
        {
            long fileSize;
            using (var partStream = package.GetPart(DatabaseBackupSizeInfoPart))
            using (var xr = XmlReader.Create(partStream))
            {
                // MoveToContent skips the XML declaration, so the root element must be the backup
                // element.
                if (xr.MoveToContent() != XmlNodeType.Element || xr.Name != "backup")
                    throw new BackupException(string.Format(CultureInfo.CurrentCulture, Properties.Resources.InvalidPart_1, DatabaseBackupSizeInfoPart));

                fileSize = xr.GetAttributeAsInt64("sizeInBytes");
            }

            var backupProgress = new PercentageProgressRouter(progress, OperationStep.Database, Properties.Resources.ExtractingDatabaseFromContainer, 40, 0);

            var backupFilePath = Path.Combine(tempRestoreFolder.FolderPath, "backup.bak");

            using (var restoreFileStream = File.Create(backupFilePath))
            using (PollingStreamProgress.Monitor(restoreFileStream, fileSize, backupProgress))
            using (var partStream = package.GetPart(DatabaseBackupPart))
                partStream.CopyTo(restoreFileStream);

            progress.Report(OperationStepState.Progess(OperationStep.Database, Properties.Resources.CompletedExtractingDatabase, 40));
            return backupFilePath;
        }

        /// <summary>
        /// Reads the server profile and the database size over one connection, and
        /// DatabaseProfile.Bind combines them.
        /// </summary>
        private static async Task<DatabaseProfile> FindProfileAsync(CancellationToken cancellationToken)
        {
            ServerProfileAccessor profile;
            long dbSize;

            using (var connection = new Connection(DatabaseConfiguration.ConnectionString))
            {
                await connection.OpenAsync(cancellationToken).ConfigureAwait(false);

                var spMgr = new ServerProfilePersistManager(connection);
                profile = await spMgr.SelectAsync(cancellationToken).ConfigureAwait(false);

                var dbMgr = new DatabasePersistManager(connection);

                dbSize = await dbMgr.SelectSizeAsync(cancellationToken).ConfigureAwait(false);
            }

            return DatabaseProfile.Bind(profile, dbSize);
        }

        private static string GetBackupConnectionString()
        {
            // Keeps the configured server and credentials, but connects to master so backup,
            // restore and lock commands do not run inside the target database.
            var connectionString = new SqlConnectionStringBuilder(DatabaseConfiguration.ConnectionString)
            {
                InitialCatalog = "master"
            };

            return connectionString.ConnectionString;
        }

        private static string GetDataSource(string connectionString)
        {
            var connectionStringBuilder = new SqlConnectionStringBuilder(connectionString);
            return connectionStringBuilder.DataSource;
        }

        private static async Task<Version> GetSchemaVersionAsync(string connectionString, CancellationToken cancellationToken)
        {
            string version;

            using (var connection = new Connection(connectionString))
            {
                await connection.OpenAsync(cancellationToken).ConfigureAwait(false);
                var persistManager = new DatabasePersistManager(connection);

                version = await persistManager.SelectSchemaVersionAsync(cancellationToken).ConfigureAwait(false);
            }

            // Version.Parse throws if the stored string is not a dotted version, for example if it
            // is empty.
            return Version.Parse(version);
        }

        /// <summary>
        /// Takes no cancellation token, so an unlock is never cancelled, and a
        /// DbAccessLayerException is only logged so the caller's own exception is not replaced.
        /// </summary>
        private static async Task RelaseLockAsync(string targetDatabase)
        {
            var connectionString = GetBackupConnectionString();

            using (var connection = new Connection(connectionString))
            {
                await connection.OpenAsync().ConfigureAwait(false);

                var persistManager = new DatabasePersistManager(connection);

                try
                {
                    await persistManager.UnlockAsync(targetDatabase, CancellationToken.None).ConfigureAwait(false);
                }
                catch (DbAccessLayerException)
                {
                    Trace.Out().Error("Failed to release lock on database, {0}. The database may be left in single user mode.", targetDatabase);
                }
            }
        }

        private static async Task SetConsoleNameAsync(Guid consoleId, string machineName, CancellationToken cancellationToken)
        {
            using (var connection = new Connection(DatabaseConfiguration.ConnectionString))
            {
                await connection.OpenAsync(cancellationToken).ConfigureAwait(false);
                var persistManager = new DatabasePersistManager(connection);
                await persistManager.UpdateConsoleNameAsync(consoleId, machineName, cancellationToken).ConfigureAwait(false);
            }
        }

        private static async Task<string> SqlBackupAsync(DbRestoreProfile profile, string backupFolder, CancellationToken cancellationToken, IProgress<int> progress)
        {
            // For example, a database named Main is backed up to Main.bak in the temporary folder.
            var backupFileName = string.Format(CultureInfo.InvariantCulture, "{0}.bak", profile.DatabaseName);
            var backupFilePath = Path.Combine(backupFolder, backupFileName);

            var progressHandler = new ProgressHandler(progress);

            using (var connection = new Connection(GetBackupConnectionString()))
            {
                await connection.OpenAsync(cancellationToken).ConfigureAwait(false);

                var persistManager = new DatabasePersistManager(connection);
                try
                {
                    persistManager.Progress += progressHandler.OnProgress;
                    await persistManager.BackupAsync(backupFilePath, profile.IsCompressionAvailable, cancellationToken).ConfigureAwait(false);
                }
                finally
                {
                    // The handler is detached even when the backup throws.
                    persistManager.Progress -= progressHandler.OnProgress;
                }
            }

            // Reports a final 100 after the backup completes, in case SQL Server's last progress
            // event was below it.
            progressHandler.OnProgress(progressHandler, new GenericEventArgs<int>(100));

            return backupFilePath;
        }

        private static async Task SqlRestoreAsync(DbRestoreSettings settings, CancellationToken cancellationToken, IProgress<OperationStepState> progress)
        {
            using (var connection = new Connection(GetBackupConnectionString()))
            {
                await connection.OpenAsync(cancellationToken).ConfigureAwait(false);

                // The restore takes the 40 to 60 slice of the Database step, following extraction
                // at 0 to 40.
                var restoreDbProgress = new PercentageProgressRouter(progress, OperationStep.Database, Properties.Resources.RestoringSqlBackup, 20, 40);

                var progressHandler = new ProgressHandler(restoreDbProgress);

                var persistManager = new DatabasePersistManager(connection);

                try
                {
                    persistManager.Progress += progressHandler.OnProgress;
                    await persistManager.RestoreAsync(settings, cancellationToken).ConfigureAwait(false);
                }
                finally
                {
                    persistManager.Progress -= progressHandler.OnProgress;
                }

                // Forces the slice to its end once the restore has returned.
                progressHandler.OnProgress(progressHandler, GenericEventArgs.Create(100));
            }
        }

        private static async Task UpdateDatabaseAsync(DbRestoreProfile profile, CancellationToken cancellationToken, IProgress<OperationStepState> progress)
        {
            // The version is read from the restored database using the configured connection
            // string, so it is the backup's schema version.
            var backupSchemaVersion = await GetSchemaVersionAsync(profile.UserConnectionString, cancellationToken).ConfigureAwait(false);

            var connectionStringBuilder = new SqlConnectionStringBuilder(profile.UserConnectionString);

            // An older schema gets InstallType.Update, and an equal or newer one gets Link.
            var connectionConfig = new InstallerConfiguration(connectionStringBuilder.ConnectionString, connectionStringBuilder.InitialCatalog, backupSchemaVersion, backupSchemaVersion < DatabaseInstaller.SchemaVersion ? InstallType.Update : InstallType.Link)
            {
                TerminateConnections = true,
                ServiceConnectionString = profile.ServiceConnectionString
            };

            connectionConfig.ConsoleId = profile.ConsoleId;
            connectionConfig.HostName = EnvironmentExtensions.GetComputerName(ComputerNameFormat.NetBios);

            // The schema update takes the last slice, 60 to 100.
            var databaseUpdateProgress = new DatabaseInstallerProgressHandler(progress, OperationStep.Database, Properties.Resources.UpdatingDatabase, 40, 60);
            var databaseInstaller = new DatabaseInstaller(connectionConfig);

            try
            {
                // TotalStepsChanged is attached first, because OnInstallProgress ignores events
                // until a total is known.
                databaseInstaller.TotalStepsChanged += databaseUpdateProgress.OnTotalStepsChanged;
                databaseInstaller.InstallProgress += databaseUpdateProgress.OnInstallProgress;
                await databaseInstaller.InstallAsync(cancellationToken).ConfigureAwait(false);
            }
            finally
            {
                databaseInstaller.InstallProgress -= databaseUpdateProgress.OnInstallProgress;
                databaseInstaller.TotalStepsChanged -= databaseUpdateProgress.OnTotalStepsChanged;
            }

            databaseUpdateProgress.Complete();
        }
        #endregion Helper Methods

        /// <summary>
        /// Maps the installer's step events into a fixed slice of the step's percentage. It reports
        /// only increases and stays below 100 until Complete is called.
        /// </summary>
        private sealed class DatabaseInstallerProgressHandler
        {
            private readonly IProgress<OperationStepState> _aggregageProgress;
            private readonly int _alreadyCompleted;
            private readonly string _message;
            private readonly int _relativeCost;
            private readonly OperationStep _step;

            /// <summary>
            /// _currentProgress holds the last value reported, and _databaseUpdateTotalSteps stays
            /// 0 until the installer announces a total.
            /// </summary>
            private double _currentProgress;
            private int _databaseUpdateTotalSteps;

            internal DatabaseInstallerProgressHandler(IProgress<OperationStepState> aggregateProgress, OperationStep step, string message, int relativeCost, int alreadyCompleted)
            {
                _aggregageProgress = aggregateProgress;
                _message = message;
                _relativeCost = relativeCost;
                _step = step;
                _alreadyCompleted = alreadyCompleted;
            }

            internal void Complete()
            {
                // Reports the end of the slice, for example 40 + 60 = 100.
                _aggregageProgress.Report(OperationStepState.Progess(_step, _message, _relativeCost + _alreadyCompleted));
            }

            internal void OnInstallProgress(object sender, GenericEventArgs<int> e)
            {
                // Skipping while the total is 0 avoids dividing by zero.
                if (_databaseUpdateTotalSteps == 0)
                    return;

                // For example, cost 40, offset 60 and 10 total steps: step 5 gives 40*5/10+60 =
                // 80, and step 10 gives 100, which is capped at 99.
                var current = (int)Math.Min(99, (_relativeCost * e.Item) / (double)_databaseUpdateTotalSteps + _alreadyCompleted);

                // Values that are not higher than the last report are dropped, so progress never
                // moves backwards.
                if (current <= _currentProgress)
                    return;

                _currentProgress = current;

                _aggregageProgress.Report(OperationStepState.Progess(_step, _message, current));
            }

            internal void OnTotalStepsChanged(object sender, GenericEventArgs<int> e)
            {
                _databaseUpdateTotalSteps = e.Item;
            }
        }

        /// <summary>
        /// Forwards each event's Item unchanged to an IProgress&lt;int&gt;, which lets database
        /// events drive the percentage routers.
        /// </summary>
        private sealed class ProgressHandler
        {
            private readonly IProgress<int> _onProgress;

            internal ProgressHandler(IProgress<int> onProgress)
            {
                _onProgress = onProgress;
            }

            internal void OnProgress(object sender, GenericEventArgs<int> e)
            {
                _onProgress.Report(e.Item);
            }
        }
    }
}
