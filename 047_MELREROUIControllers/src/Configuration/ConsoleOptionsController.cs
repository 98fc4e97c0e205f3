using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Threading.Tasks;
using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.BusinessObjects.FileDownload;
using MELRERO.CatalogData;
using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.Data;
using MELRERO.Data.CatalogData;
using MELRERO.Data.Protect.Console;
using MELRERO.Data.Services.Configuration;
using MELRERO.Console.Client;
using MELRERO.Console.Client.Messaging;
using MELRERO.Services.Interfaces;
using MELRERO.UI.Controllers.Deploy;
using MELRERO.UI.Controllers.Scans;
using System.Threading;

namespace MELRERO.UI.Controllers.Configuration
{
    /// <summary>
    /// Provides logic for managing console options.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public static class ConsoleOptionsController
    {
        /// <summary>
        /// Finds the local download path.
        /// </summary>
        /// <returns>
        /// The directory to download files to.
        /// </returns>
        public static string FindLocalDownloadPath()
        {
            return PropertiesController.SelectDownloadDirectory();
        }

        /// <summary>
        /// Finds the content locale status info.
        /// </summary>
        /// <returns>
        /// A <see cref="ContentCultureInfo"/>.
        /// </returns>
        public static async Task<ContentCultureInfo> FindPatchDownloadStatusCultureAsync()
        {
            // The catalog is looked up with a null first argument, and its content culture is then
            // picked by the user's default patch language.
            var catalog = await CatalogDataController.FindWindowsPatchCatalogAsync(null, CancellationToken.None).ConfigureAwait(false);

            // Map to the user's default language, as the user should see the content status in their preferred language
            return catalog.FindContentCultureInfo(UserRegistryConfigurationSettings.DefaultPatchLanguageLcid);
        }

        /// <summary>
        /// Finds a list of supported console UI languages, using a <see cref="CultureInfo"/> for each.
        /// </summary>
        /// <returns>
        /// The cultures.
        /// </returns>
        public static IReadOnlyList<CultureInfo> FindSupportedConsoleUiCultures()
        {
            // The list is kept in the order of the language codes (de, en, es and so on) so the
            // picker shows a stable order.
            return new[]
                       {
                           // Sorting by ISO-639-1 code
                           new CultureInfo("de-DE"),
                           new CultureInfo("en-US"),
                           new CultureInfo("es-ES"),
                           new CultureInfo("fr-FR"),
                           new CultureInfo("it-IT"),
                           new CultureInfo("ja-JP"),
                           new CultureInfo("pt-BR"),
                           new CultureInfo("ru-RU"),
                           new CultureInfo("zh-CN"),
                           new CultureInfo("zh-TW")
                       };
        }

        /// <summary>
        /// Returns if the specified distribution server is an download source.
        /// </summary>
        /// <param name="downloadLocations">
        /// The <see cref="ConsoleDownloadLocations"/>.
        /// </param>
        /// <param name="serverId">
        /// The server Id.
        /// </param>
        /// <returns>
        /// True if the distribution is a download source; otherwise, false/
        /// </returns>
        public static bool IsDistributionServerADownloadSource(this ConsoleDownloadLocations downloadLocations, int serverId)
        {
            Argument.NotNull(downloadLocations, "downloadLocations");

            // A server counts as a source if either patches or definitions download from it. Its
            // id only matches when the source option is Distribution, so a stale id under another
            // option is ignored.
            if (downloadLocations.PatchesDownloadSourceOption == DownloadSourceOption.SpecificDistributionServer
                && downloadLocations.PatchesDistributionServerId == serverId)
            {
                return true;
            }

            return downloadLocations.DefinitionsDownloadSourceOption == DownloadSourceOption.SpecificDistributionServer
                   && downloadLocations.DefinitionsDistributionServerId == serverId;
        }
        
        /// <summary>
        /// Loads the deploy options.
        /// </summary>
        /// <returns>
        /// The <see cref="DeploymentOptions"/>.
        /// </returns>
        public static Task<DeploymentOptions> LoadDeploymentOptionsAsync()
        {
            return ThreadingExtensions.RunOnDefaultAsync(DeploymentOptions.FindDeploymentOptionsAsync);
        }

        /// <summary>
        /// Loads the patch download location ids.
        /// </summary>
        /// <param name="cancellationToken">
        /// The cancellation token.
        /// </param>
        /// <returns>
        /// The <see cref="ConsoleDownloadLocations"/>.
        /// </returns>
        public static Task<ConsoleDownloadLocations> LoadDownloadLocationsAsync(CancellationToken cancellationToken = default)
        {
            return ThreadingExtensions.RunOnDefaultAsync(() => ConsoleDownloadLocations.CreateAsync(cancellationToken));
        }

        /// <summary>
        /// Loads email options from the database.
        /// </summary>
        /// <returns>
        /// The <see cref="EmailSettings"/>.
        /// </returns>
        public static Task<EmailSettings> LoadEmailOptionsAsync()
        {
            return ThreadingExtensions.RunOnDefaultAsync(() => EmailManager.SelectEmailOptionsAsync(CancellationToken.None));
        }

        /// <summary>
        /// Loads scan options from the database.
        /// </summary>
        /// <param name="cancellationToken">
        /// The cancellation token.
        /// </param>
        /// <returns>
        /// The <see cref="ScanOptions"/>.
        /// </returns>
        public static async Task<ScanOptions> LoadScanOptionsAsync(CancellationToken cancellationToken)
        {
            var scanConnectionTimeOut =
                MachineRegistryConfigurationSettings.ScanConnectionTimeout;

            // Timeouts outside 1 to 299 are replaced by 5, so a zero, negative or oversized
            // registry value cannot reach the scanner. For example, 300 becomes 5, while 299 is
            // kept.
            if (scanConnectionTimeOut < 1 || scanConnectionTimeOut >= 300)
            {
                scanConnectionTimeOut = 5;
            }

            var nixScanConnectionTimeOut =
                MachineRegistryConfigurationSettings.NixScanConnectionTimeout;

            if (nixScanConnectionTimeOut < 1 || nixScanConnectionTimeOut >= 300)
            {
                nixScanConnectionTimeOut = 5;
            }

            var scanOptions = new ScanOptions
                              {
                                  BrowseListOnly = UserRegistryConfigurationSettings.BrowseListOnly,
                                  ConnectionTimeout = scanConnectionTimeOut,
                                  PatchScanResultsImportTimeout = TimeSpan.FromMinutes(PropertiesController.PatchScanResultsImportTimeoutMinutes),
                                  NixConnectionTimeout = nixScanConnectionTimeOut,
                                  UseReplacementPatches = UserRegistryConfigurationSettings.UseReplacementPatches,
                                  UseGlobalExclusion = UserRegistryConfigurationSettings.UseGlobalExclusion,
                              };

            // Verify the template still exists
            scanOptions.DefaultPatchScanTemplateId = await VerifyPatchScanTemplateAsync(UserRegistryConfigurationSettings.DefaultPatchScanTemplateId, cancellationToken).ConfigureAwait(false);

            return scanOptions;
        }
        
        /// <summary>
        /// Saves the scan options.
        /// </summary>
        /// <param name="scanOptions">
        /// The scan options.
        /// </param>
        public static void Save(ScanOptions scanOptions)
        {
            Argument.NotNull(scanOptions, "scanOptions");
            
            // Minutes are truncated toward zero when stored, so 90 seconds saves as 1 minute.
            PropertiesController.PatchScanResultsImportTimeoutMinutes = (int)scanOptions.PatchScanResultsImportTimeout.TotalMinutes;
            // Save writes the timeouts without range checks. Out-of-range values are only
            // corrected on the next load.
            MachineRegistryConfigurationSettings.NixScanConnectionTimeout = scanOptions.NixConnectionTimeout;
            MachineRegistryConfigurationSettings.ScanConnectionTimeout = scanOptions.ConnectionTimeout;
            UserRegistryConfigurationSettings.DefaultPatchScanTemplateId = scanOptions.DefaultPatchScanTemplateId;
            UserRegistryConfigurationSettings.BrowseListOnly = scanOptions.BrowseListOnly;
            UserRegistryConfigurationSettings.UseReplacementPatches = scanOptions.UseReplacementPatches;
            UserRegistryConfigurationSettings.UseGlobalExclusion = scanOptions.UseGlobalExclusion;
        }

        /// <summary>
        /// Verifies the default deploy template exists.
        /// </summary>
        /// <returns>
        /// The verified templateId, or DefaultPatchDeploymentTemplateId if specified, or standard patch deployment template Id.
        /// </returns>
        public static async Task<int> VerifyDefaultDeployTemplateAsync()
        {
            // Ids below 1, including an unset 0, are raised to 1 before the lookup.
            int candidateDefaultTemplateId =
                Math.Max(
                    1,
                    UserRegistryConfigurationSettings.DefaultPatchDeploymentTemplateId);

            // Verify the template still exists
            if (await
                DeploymentTemplatesController.FindDeployTemplateAsync(candidateDefaultTemplateId, CancellationToken.None)
                                             .ConfigureAwait(continueOnCapturedContext: false) == null)
            {
                // DefaultPatchDeploymentTemplateId no longer in the database, default to the standard patch deployment template
                var standardTemplate =
                    await DeploymentTemplatesController.FindStandardTemplateAsync(CancellationToken.None)
                                                       .ConfigureAwait(continueOnCapturedContext: false);

                // When even the standard template is missing, 1 is used without being checked. The
                // result is always written back, so the registry holds the resolved id from then
                // on.
                candidateDefaultTemplateId = standardTemplate?.Id ?? 1;
            }

            UserRegistryConfigurationSettings.DefaultPatchDeploymentTemplateId = candidateDefaultTemplateId;
            return candidateDefaultTemplateId;
        }

        /// <summary>
        /// Validates the patch scan template exists.
        /// </summary>
        /// <param name="defaultPatchScanTemplateId">
        /// Default Patch Scan Template ID setting to be verified.
        /// </param>
        /// <param name="cancellationToken">
        /// The cancellation token.
        /// </param>
        /// <returns>
        /// The verified templateId, or the default security template Id.
        /// </returns>
        public static async Task<int> VerifyPatchScanTemplateAsync(int defaultPatchScanTemplateId, CancellationToken cancellationToken)
        {
            // 1 is the security patch scan template
            int verifiedValue = 1;

            // Id 1 is returned without a database lookup.
            if (defaultPatchScanTemplateId != 1)
            {
                try
                {
                    // A lookup that returns null also keeps the fallback of 1, with no trace
                    // entry. Only ArgumentNullException is caught, so any other lookup failure
                    // reaches the caller.
                    if (await PatchScanTemplateController.FindAsync(defaultPatchScanTemplateId, cancellationToken).ConfigureAwait(continueOnCapturedContext: false) != null)
                    {
                        verifiedValue = defaultPatchScanTemplateId;
                    }
                }
                catch(ArgumentNullException)
                {
                    Trace.Error("DefaultPatchScanTemplateId no longer in the database, defaulting to security patch scan");
                }
            }

            return verifiedValue;
        }
    }
}
