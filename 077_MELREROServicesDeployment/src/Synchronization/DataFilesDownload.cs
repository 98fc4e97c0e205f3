/*
 * Runs the data-file download and then publishes a catalog-data-changed message. It then loads the
 * environment settings and downloads and synchronizes patch files only when the console settings
 * enable automatic patch download. It returns 0 on both paths.
 */
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects.Configuration;

namespace MELRERO.Services.Deployment.Synchronization {
    public static class DataFilesDownload {
        public static async Task<int> RunAsync(CancellationToken cancellationToken) {
            await DataFilesDownloadTask.RunAsync(cancellationToken).ConfigureAwait(false);
            DeploymentServiceComponent.PublishCatalogDataChangedMessage();

            var environment = await STEnvironment.LoadEnvironmentSettingsAsync(cancellationToken).ConfigureAwait(false);
            if(!environment.ConsoleSettings.AutoDownloadPatches) {
                return 0;
            }

            await PatchFiles.DownloadAndSynchronizeAsync(cancellationToken).ConfigureAwait(false);
            return 0;
        }
    }
}
