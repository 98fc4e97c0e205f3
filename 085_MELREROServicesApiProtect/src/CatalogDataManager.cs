/*
 * Decides whether the in-memory Windows patch catalog models must be reloaded. It compares the
 * patch XML version recorded in this console's configuration row with the ContentVersion of the
 * catalog that CatalogDataController currently holds. A reload happens when no version is recorded
 * or when the recorded version is newer than the loaded catalog. A database access error while
 * reading the configuration is logged as a warning and yields no version, so it also causes a
 * reload.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.CatalogData;
using MELRERO.Data;
using MELRERO.Data.CatalogData;
using MELRERO.Data.Configuration;
using MELRERO.Data.Protect.Console;
using Version = System.Version;

namespace MELRERO.Services.Api.Protect
{
    using DatabaseConfiguration = MELRERO.Data.Configuration.DatabaseConfiguration;
    internal static class CatalogDataManager
    {
        internal static async Task InvalidateCatalogDataIfNecessaryAsync(CancellationToken cancellationToken)
        {
            var importedWindowsPatchDataVersion =
                await FindWindowsPatchXmlVersionLastImportedVersionAsync(cancellationToken).ConfigureAwait(false);
            var catalog = await CatalogDataController.FindWindowsPatchCatalogAsync(null, cancellationToken).ConfigureAwait(false);
            // For example, recorded 2.1 against catalog 2.0 reloads, while equal versions leave
            // the catalog alone.
            if (null == importedWindowsPatchDataVersion || importedWindowsPatchDataVersion > catalog.ContentVersion)
            {
                await CatalogDataController.ReloadCatalogDataModelsAsync(cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Only DbAccessLayerException is caught here; any other exception propagates to the
        /// caller.
        /// </summary>
        private static async Task<ConsoleConfiguration> FindConsoleConfigurationAsync
            (string connectionString, CancellationToken cancellationToken)
        {
            try
            {
                using (var conn = RepositoryFactory.Current.CreateConnection(connectionString))
                {
                    await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
                    return await RepositoryFactory.Current.CreateInstance<IConsoleConfigurationRepository>(conn)
                            .FindAsync(STEnvironment.ConsoleId, cancellationToken).ConfigureAwait(false);
                }
            }
            catch (MELRERO.Data.DbAccessLayer.DbAccessLayerException er)
            {
                Trace.Out().Warning(er.Message);
            }
            return null;
        }

        private static async Task<Version> FindWindowsPatchXmlVersionLastImportedVersionAsync
            (CancellationToken cancellationToken)
        {
            var consoleConfiguration = await FindConsoleConfigurationAsync
                (DatabaseConfiguration.ConnectionString, cancellationToken).ConfigureAwait(false);
            // Null when the configuration row is absent or could not be read.
            return consoleConfiguration?.WindowsPatchXmlVersion;
        }
    }
}
