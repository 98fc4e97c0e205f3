/*
 * Declares storage for three kinds of data: console configuration, download file locations and
 * database maintenance settings. Each has a read and an UpdateAsync overload, chosen by argument
 * type.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Console.DbAccess;
using MELRERO.Data.Services.Maintenance;

namespace MELRERO.Data.Protect.Console
{
    public interface IConsoleConfigurationRepository : IRepository
    {
        Task<ConsoleConfiguration> FindAsync(Guid consoleId, CancellationToken cancellationToken);
        Task<IReadOnlyList<DownloadFileLocation>> FindDownloadFileLocationAsync(CancellationToken cancellationToken);
        Task UpdateAsync(IEnumerable<DownloadFileLocation> locations, CancellationToken cancellationToken);
        Task<DbMaintenanceSettings> FindDatabaseMaintenanceSettingsAsync(CancellationToken cancellationToken);
        Task UpdateAsync(DbMaintenanceSettings settings, CancellationToken cancellationToken);
        /// <summary>
        /// Takes the license thumbprint as raw bytes and an optional additional console uid, and
        /// returns a list rather than the single record that FindAsync gives for one console id.
        /// </summary>
        Task<IReadOnlyList<ConsoleConfiguration>> FindForUpdateAsync(byte[] licenseThumbprint, Guid? additionalConsoleUid, CancellationToken cancellationToken);
        Task UpdateAsync(ConsoleConfiguration consoleConfiguration, CancellationToken cancellationToken);
    }
}
