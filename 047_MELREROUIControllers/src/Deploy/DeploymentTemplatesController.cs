using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.MachineResolver;
using MELRERO.BusinessObjects.Scans;
using MELRERO.Core;
using MELRERO.Core.Collections.Generic;
using MELRERO.Core.Messaging;
using MELRERO.Data;
using MELRERO.Data.Protect.Deployments;
using MELRERO.Data.Protect.Machines;
using MELRERO.Data.Protect.Policies;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.Controllers.Sorters;

namespace MELRERO.UI.Controllers.Deploy
{
    /// <summary>
    /// Supplies patch deployment templates from repositories.
    /// </summary>
    public static class DeploymentTemplatesController
    {
        /// <summary>
        /// Asynchronously finds all deployment templates.
        /// </summary>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>The deployment templates.</returns>
        public static Task<IReadOnlyList<PatchDeploymentTemplateItem>> FindAllPatchDeploymentTemplateItemsAsync(
            CancellationToken cancellationToken = default)
        {
            // The result is the same as FindPatchDeploymentTemplateItemsAsync; both list only
            // templates whose creator matches the configured name for created items.
            return ThreadingExtensions.RunOnDefaultAsync(() =>
                FindInternalAsync(Configuration.Protect.UserNameForCreatedItems, cancellationToken));
        }

        /// <summary>
        /// Finds the deploy template asynchronous.
        /// </summary>
        /// <param name="deploymentTemplateId">The deployment template identifier.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>
        /// The deploy template.
        /// </returns>
        public static Task<PatchDeployTemplate> FindDeployTemplateAsync(int deploymentTemplateId, CancellationToken cancellationToken = default)
        {
            // Runs the repository lookup on the default scheduler so the caller's context is not
            // blocked; a missing id yields whatever the repository returns, which
            // StagedDeploymentAsync treats as possibly null.
            return ThreadingExtensions.RunOnDefaultAsync(() =>
                RepositoryFactory.Current.CreateInstance<IPatchDeployTemplateRepository>()
                    .FindAsync(deploymentTemplateId, cancellationToken));
        }

        /// <summary>
        /// Asynchronously finds the deployment templates.
        /// </summary>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>The deployment templates.</returns>
        public static Task<IReadOnlyList<PatchDeploymentTemplateItem>> FindPatchDeploymentTemplateItemsAsync(
            CancellationToken cancellationToken)
        {
            // Same query as FindAllPatchDeploymentTemplateItemsAsync; a change to the creator
            // filter here should be matched there.
            return ThreadingExtensions.RunOnDefaultAsync(() =>
                FindInternalAsync(Configuration.Protect.UserNameForCreatedItems, cancellationToken));
        }

        /// <summary>
        /// Finds policies related to a deployment template.
        /// </summary>
        /// <param name="templateId">The template identifier.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>Related policies.</returns>
        public static Task<IReadOnlyList<Policy>> FindRelatedPoliciesAsync(
            int templateId,
            CancellationToken cancellationToken = default)
        {
            // Policies come from the repository as-is; no ordering or filtering is applied here.
            return ThreadingExtensions.RunOnDefaultAsync(() => RepositoryFactory.Current
                .CreateInstance<IPatchDeployTemplateRepository>()
                .FindRelatedPoliciesAsync(templateId, cancellationToken));
        }

        /// <summary>
        /// Determines whether the deployment template is allowed to use deployment servers.
        /// </summary>
        /// <param name="deployTemplate">The deployment template.</param>
        /// <param name="distributionServersExist">if set to <c>true</c> [distribution servers exist].</param>
        /// <returns>
        ///   <c>true</c> if the deployment template is allowed to use deployment servers; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsDeploymentTemplateDistributionServerConfigurationValue(
            PatchDeployTemplate deployTemplate, bool distributionServersExist)
        {
            // A null template throws rather than being reported as an invalid configuration.
            Argument.NotNull(deployTemplate, "deployTemplate");

            // Distribution servers are not being used so configuration is valid.
            if (!deployTemplate.UseDistributionServers)
            {
                // Without distribution servers the other server flags are irrelevant, so they are
                // not checked.
                return true;
            }

            // If the template uses Vendor Sites or
            // at least one distribution server exist for use then configuration is valid.
            if (deployTemplate.UseVendorSite || distributionServersExist)
            {
                // A vendor site is a download source of its own, so the presence of distribution
                // servers does not matter in that case.
                return true;
            }

            // if a specific distribution server is also used and that server is known,
            // then the configuration is valid.
            return deployTemplate.UseSpecificDistributionServer && deployTemplate.DefaultRelayId.HasValue;
        }

        /// <summary>
        /// Finds the asynchronous.
        /// </summary>
        /// <param name="deployTemplateId">The deploy template identifier.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>The deployment template.</returns>
        internal static Task<PatchDeployTemplate> FindAsync(int deployTemplateId, CancellationToken cancellationToken)
        {
            // Same lookup as FindDeployTemplateAsync, exposed only inside the assembly.
            return ThreadingExtensions.RunOnDefaultAsync(() =>
                RepositoryFactory.Current.CreateInstance<IPatchDeployTemplateRepository>()
                    .FindAsync(deployTemplateId, cancellationToken));
        }

        /// <summary>
        /// Finds the all standard template asynchronous.
        /// </summary>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>The template.</returns>
        internal static async Task<PatchDeploymentTemplateItem> FindStandardTemplateAsync(CancellationToken cancellationToken)
        {
            // Loads the full creator-filtered list, so a standard template from another creator is
            // not found here.
            var templates = await FindAllPatchDeploymentTemplateItemsAsync(cancellationToken).ConfigureAwait(false);
            // Matches the localized standard name ignoring case; returns null when no template has
            // that name, and the first one when several do.
            return
                templates.Where(s =>
                    string.Equals(s.Name, DataLocalizedResources.WindowsStandardDeployTemplateName,
                        StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
        }

        /// <summary>
        /// Finds the patch deployment templates.
        /// </summary>
        /// <param name="user">The user.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>The patch deployment templates.</returns>
        private static async Task<IReadOnlyList<PatchDeploymentTemplateItem>> FindInternalAsync(
            string user, CancellationToken cancellationToken)
        {
            // Only templates created by the given user name are returned.
            IReadOnlyList<PatchDeployTemplate> summaries = await RepositoryFactory.Current.CreateInstance<IPatchDeployTemplateRepository>()
                .FindByCreatorAsync(user, cancellationToken)
                .ConfigureAwait(false);

            // System templates come first because true sorts above false when descending, then by
            // name; for example system "B", user "A", system "A" comes out as system "A", system
            // "B", user "A" before SortEntities is applied.
            IReadOnlyList<PatchDeploymentTemplateItem> result =
                summaries.OrderByDescending(t => t.IsSystem).ThenBy(t => t.Name)
                    .Select(t => new PatchDeploymentTemplateItem(t))
                    .SortEntities();

            return result;
        }
    }

    /// <summary>
    /// Helper class to simplify testing.
    /// </summary>
    /// <remarks>
    /// Tests can use <see cref="M:CreateResolvableEntityResultAsync(ICollection&lt;Int32&gt;, IEventAggregator, CancellationToken)"/> without knowing how the method works internally.
    /// </remarks>
    internal static class ResolvableEntityResultCreator
    {
        /// <summary>
        /// Creates the result to be used in the later deployment process.
        /// </summary>
        /// <param name="uniqueScanMachineIds">The unique scan machine ids.</param>
        /// <param name="eventAggregator">The event aggregator.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>Result to be used in the later deployment process.</returns>
        internal static async Task<DiscoveryFilterResult> CreateResolvableEntityResultAsync(
            ICollection<int> uniqueScanMachineIds,
            IEventAggregator eventAggregator,
            CancellationToken cancellationToken)
        {
            // Started without awaiting so it overlaps with the credential lookup below.
            Task<MELRERO.UI.Controllers.Tasks.TargetMachines> findTargetMachines =
                GetTargetMachinesAsync(uniqueScanMachineIds, eventAggregator, cancellationToken);

            // The default credential does not depend on the machines, so it can be fetched at the
            // same time.
            Task<MELRERO.Data.Services.Credentials.EnvelopedCmsUserCredential> findDefaultCredential =
                Credentials.CredentialController.Create().FindDefaultCredentialAsync(cancellationToken);

            // Find target machines and default credentials in parallel.
            await Task.WhenAll(new Task[] { findTargetMachines, findDefaultCredential })
                .ConfigureAwait(false);

            // Result is read only after WhenAll, so it does not block; a failure in either lookup
            // surfaces from WhenAll before this point.
            DiscoveryFilterResult result = await MELRERO.UI.Controllers.Tasks.ResolvableEntitiesAdapter.ConvertAsync(
                    findTargetMachines.Result,
                    findDefaultCredential.Result,
                    cancellationToken)
                .ConfigureAwait(false);

            return result;
        }

        /// <summary>
        /// Gets the TargetMachines asynchronous.
        /// </summary>
        /// <param name="scanMachineIds">The Scan machine ids.</param>
        /// <param name="eventAggregator">The event aggregator.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>The deployment Target machines.</returns>
        private static async Task<MELRERO.UI.Controllers.Tasks.TargetMachines> GetTargetMachinesAsync(
            ICollection<int> scanMachineIds, IEventAggregator eventAggregator, CancellationToken cancellationToken)
        {
            // An empty id set skips the repository and catalog queries and gives an empty target
            // set.
            if (scanMachineIds.Count == 0)
            {
                return new MELRERO.UI.Controllers.Tasks.TargetMachines();
            }
            // Summaries are looked up with the current user's certificate context.
            IMachineSummaryRepository scanMachineSummaryRepository = RepositoryFactory.Current.CreateInstance<IMachineSummaryRepository>();
            MELRERO.BusinessObjects.Security.IUserCertificateManagerAdapter certificateManagerAdapter = MELRERO.BusinessObjects.Security.UserCertificateManagerAdapter.Create();
            IReadOnlyList<MachineSummaryModel> scanMachineSummaries = await scanMachineSummaryRepository
                    .FindSummaryModelAsync(scanMachineIds, certificateManagerAdapter.GetCurrent(), cancellationToken)
                    .ConfigureAwait(false);
            // The Linux catalog is loaded once and shared by every machine built below.
            Data.CatalogData.Nix.NixPatchCatalog linuxPatchCatalog = await CatalogData.CatalogDataController
                .FindLinuxPatchCatalogAsync(eventAggregator, cancellationToken)
                .ConfigureAwait(false);

            // Machines are built with no detected patches; only the summaries and the catalog feed
            // the deployment.
            return new MELRERO.UI.Controllers.Tasks.TargetMachines(
                scanMachineSummaries
                    .Select(model =>
                        Machines.Machine.Create(
                            model.ScanMachineSummary,
                            Array.Empty<Patches.DetectedPatchDetailComposite>(),
                            model.MachineSummary,
                            linuxPatchCatalog))
                    .AsReadOnlyCollection()
            );
        }
    }
}
