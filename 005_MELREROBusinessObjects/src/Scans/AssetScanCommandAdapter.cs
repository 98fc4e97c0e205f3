/*
 * Builds an asset scan command from several lookups made one after another. It reads the asset
 * scan template named by templateId, builds the common scan options through
 * CommonScanOptionsAdapter, and reads the console configuration for the configured console id,
 * then adds a fixed asset inventory path. The template supplies the category ids, its name and its
 * hardware and software flags. The console configuration supplies only the admin-share setting.
 */
using System.Threading;
using System.Threading.Tasks;
using System.Linq;

using MELRERO.BusinessObjects.FileDownload;
using MELRERO.BusinessObjects.MachineResolver;
using MELRERO.Core;
using MELRERO.Data;
using MELRERO.Data.Protect.Console;
using MELRERO.Data.Protect.Scans;
using MELRERO.Engines;
using MELRERO.Engines.Client;

using STConfiguration = MELRERO.BusinessObjects.Configuration.STEnvironment;

namespace MELRERO.BusinessObjects.Scans
{
    public static class AssetScanCommandAdapter
    {
        public static async Task<AssetScanCommand> CreateAssetScanCommandAsync(
            string name,
            SourceType source,
            DiscoveryFilterResult discoveryFilterResult,
            int templateId,
            bool useGlobalExclusion,
            CancellationToken cancellationToken)
        {
            // Only null is rejected here. An empty name passes this check and is rejected later in
            // CommonScanOptionsAdapter.CreateCommonOptionsAsync, after the template has already
            // been read.
            Argument.NotNull(name, "name");
            Argument.NotNull(discoveryFilterResult, "discoveryFilterResult");

            AssetScanTemplate assetScanTemplateDetail = await RepositoryFactory.Current
            .CreateInstance<IAssetScanTemplateRepository>()
            .FindAsync(templateId, cancellationToken)
            .ConfigureAwait(false);

            // Flattens the template's category links into their asset category ids, kept in link
            // order; a template with no links yields an empty array.
            int[] categoryIdList = assetScanTemplateDetail
                                        .CategoryLinks
                                        .Select(category => category.AssetCategoryId)
                                        .ToArray();

            CommonScanOptions commonOptions = await CommonScanOptionsAdapter.CreateCommonOptionsAsync(
                    name,
                    source,
                    discoveryFilterResult,
                    useGlobalExclusion,
                    cancellationToken)
                .ConfigureAwait(false);

            ConsoleConfiguration consoleConfiguration = await RepositoryFactory.Current
                .CreateInstance<IConsoleConfigurationRepository>()
                .FindAsync(STConfiguration.ConsoleId, cancellationToken)
                .ConfigureAwait(false);

            return new AssetScanCommand(
                commonOptions,
                categoryIdList,
                consoleConfiguration.CreateAdminShare,
                assetScanTemplateDetail.Name,
                assetScanTemplateDetail.ScanAllHardware,
                assetScanTemplateDetail.ScanSoftwareAssets,
                templateId,
                ProtectCatalog.AssetInventoryDpdPath);
        }
    }
}
