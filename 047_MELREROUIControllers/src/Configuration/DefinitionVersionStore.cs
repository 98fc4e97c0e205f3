/*
 * Gives version numbers from three sources. Manifest versions come from ProtectCatalog, and most
 * of those methods call ProtectCatalog.Refresh just before reading a file's Version, so the value
 * read reflects that refresh. Catalog content versions come from CatalogDataController, which
 * takes the event aggregator and cancellation token the caller passes in. Last imported versions
 * come from the ConsoleConfiguration read through FindConsoleConfigurationAsync, and they become
 * null when that read fails with a database access error.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.BusinessObjects.FileDownload;
using MELRERO.BusinessObjects.Security;
using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.Data;
using MELRERO.Data.Protect.Console;
using MELRERO.Data.Services.Machines;
using MELRERO.ServiceModel;
using MELRERO.Telemetry.Protect;
using MELRERO.UI.Controllers.Properties;
using CatalogDataController = MELRERO.CatalogData.CatalogDataController;

namespace MELRERO.UI.Controllers.Configuration
{
    public static class DefinitionVersionStore
    {
        public static Version FindAgentManifestVersion(Platform platform)
        {
            // Refresh runs first, so the installer version read on the next line comes from the
            // catalog after the refresh and not from an earlier load.
            ProtectCatalog.Refresh();
            return ProtectCatalog.GetPlatformAgentInstaller(platform).Version;
        }

        public static Task<Version> FindAssetFileVersionAsync(
            IEventAggregator eventAggregator,
            CancellationToken cancellationToken)
        {
            // Passes straight through with no refresh, and the task is returned as it is, so its
            // faults and cancellation reach the caller unchanged.
            return CatalogDataController.FindAssetInventoryFileVersionAsync(eventAggregator, cancellationToken);
        }

        public static Version FindAssetManifestVersion()
        {
            ProtectCatalog.Refresh();
            return ProtectCatalog.AssetInventoryFile.Version;
        }

        public static Version FindCentOSCatalogManifestVersion()
        {
            ProtectCatalog.Refresh();
            return ProtectCatalog.CentOSPatchDataFile.Version;
        }

        public static async Task<Version> FindCentOSPatchCatalogLastImportedVersionAsync()
        {
            // ConfigureAwait(false) lets the rest run without the caller's synchronization
            // context. A failed database read arrives here as null, and the ?. turns it into a
            // null version instead of an exception.
            var consoleConfiguration = await FindConsoleConfigurationAsync().ConfigureAwait(false);
            return consoleConfiguration?.CentOSXmlVersion;
        }

        public static async Task<Version> FindCentOSPatchCatalogVersionAsync(
            IEventAggregator eventAggregator,
            CancellationToken cancellationToken)
        {
            var centOsPatchCatalog = await CatalogDataController.FindCentOSPatchCatalogAsync(eventAggregator, cancellationToken).ConfigureAwait(false);
            return centOsPatchCatalog.ContentVersion;
        }

        /// <summary>
        /// Only DbAccessLayerException is caught; it is logged as a warning and becomes null, and
        /// any other exception reaches the caller. The read uses CancellationToken.None, so it
        /// can't be cancelled from here.
        /// </summary>
        public static async Task<ConsoleConfiguration> FindConsoleConfigurationAsync()
        {
            try
            {
                return await ConsoleController.SelectConsoleConfigurationAsync(CancellationToken.None).ConfigureAwait(false);
            }
            catch (MELRERO.Data.DbAccessLayer.DbAccessLayerException exception)
            {
                Trace.Out().Warning(exception.Message);
            }

            return null;
        }

        public static Version FindLinuxScriptsManifestVersion()
        {
            // Unlike the other manifest readers, this one reads the property without calling
            // ProtectCatalog.Refresh first, so it returns whatever the catalog last loaded.
            return ProtectCatalog.LinuxScriptsCatalogFile.Version;
        }

        public static Version FindPatchCatalogManifestVersion(Platform platform)
        {
            ProtectCatalog.Refresh();
            return ProtectCatalog.GetPatchCatalogFile(platform).Version;
        }

        public static Version FindRedHatCatalogManifestVersion()
        {
            ProtectCatalog.Refresh();
            return ProtectCatalog.RedHatPatchDataFile.Version;
        }

        public static async Task<Version> FindRedHatPatchCatalogLastImportedVersionAsync()
        {
          
            var consoleConfiguration = await FindConsoleConfigurationAsync().ConfigureAwait(false);
            return consoleConfiguration?.RedHatPatchXmlVersion;
        }

        public static async Task<Version> FindRedHatPatchCatalogVersionAsync(
            IEventAggregator eventAggregator,
            CancellationToken cancellationToken)
        {
            var redHatPatchCatalog = await CatalogDataController.FindRedHatPatchCatalogAsync(eventAggregator, cancellationToken).ConfigureAwait(false);
            return redHatPatchCatalog.ContentVersion;
        }

        public static Task<Version> FindScriptingManifestVersionAsync()
        {
            // The refresh and the read sit together in one delegate given to
            // ThreadingExtensions.Run, so both steps run inside the returned task, in the same
            // order as in the synchronous readers.
            return ThreadingExtensions.Run(() =>
            {
                ProtectCatalog.Refresh();
                return ProtectCatalog.ScriptCatalogFile.Version;
            });
        }

        public static Version FindWindowsCatalogManifestVersion()
        {
            ProtectCatalog.Refresh();
            return ProtectCatalog.WindowsPatchCatalogFile.Version;
        }

        public static async Task<Version> FindWindowsPatchCatalogLastImportedVersionAsync()
        {
            var consoleConfiguration = await FindConsoleConfigurationAsync().ConfigureAwait(false);
            return consoleConfiguration?.WindowsPatchXmlVersion;
        }

        public static Task<Version> FindWindowsPatchDataFileVersionAsync(
            IEventAggregator eventAggregator,
            CancellationToken cancellationToken)
        {
            return CatalogDataController.FindWindowsPatchCatalogFileVersionAsync(eventAggregator, cancellationToken);
        }
    }
}
