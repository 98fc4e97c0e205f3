/*
 * Builds a PatchDeploySpecification from a scan-and-deploy request.
 * CreateDeploymentSpecificationAsync loads the deploy template and fails if it is absent. It then
 * builds the DeploymentInput, naming the deployment from the template or the scan. Next it gathers
 * the entries: it loads the scan and falls back to the process user's credentials when none are
 * supplied. The scan's deployment information is filtered by what the request asks to deploy,
 * sorted by bulletin and turned into entries through the Windows patch catalog. When nothing is
 * left to deploy, the caller gets null instead of a specification.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Globalization;
using System.Linq;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects.Security;
using MELRERO.Core;
using MELRERO.Data;
using MELRERO.Data.Protect.Deployments;
using MELRERO.Data.Protect.Patches;
using MELRERO.Data.Protect.Scans;
using MELRERO.Data.Services.Credentials;
using MELRERO.Data.Services.Machines;
using MELRERO.Deployment.Packaging;
using MELRERO.Deployment.Protect.Properties;

namespace MELRERO.Deployment.Protect
{
    internal static class PatchDeploySpecificationBuilder
    {
        /// <summary>
        /// The template and input are built before the entries are looked up, so a missing template
        /// throws even when there would be nothing to deploy.
        /// </summary>
        internal static async Task<PatchDeploySpecification> CreateDeploymentSpecificationAsync(ScanAndDeploySpecification scanAndDeploySpecification,
            StageSpecification stageSpecification, ExecutionSpecification executionSpecification, WindowsIdentity identity, CredentialUser credentialUser, CancellationToken cancellationToken)
        {
            var template = await RepositoryFactory.Current.CreateInstance<IPatchDeployTemplateRepository>().FindAsync(scanAndDeploySpecification.TemplateId, cancellationToken).ConfigureAwait(false);
            if (template == null)
            {
                throw new InvalidOperationException(
                        string.Format(CultureInfo.CurrentCulture, Resources.InvalidDeployTemplate_1, scanAndDeploySpecification.TemplateId));
            }
            Trace.Out().Information("Using deployment template named: {0}.", template.Name);

            // The mode is always DeployMode.Deploy here; the name is resolved first because
            // DeploymentInput.CreateAsync takes it as its first argument.
            var input = await DeploymentInput.CreateAsync(await GetDeploymentNameAsync(scanAndDeploySpecification.AssessmentId, template, cancellationToken).ConfigureAwait(false), identity,
                scanAndDeploySpecification.DeployUid, DeployMode.Deploy, executionSpecification, scanAndDeploySpecification.SourceType, stageSpecification, template, cancellationToken).ConfigureAwait(false);

            var deploymentEntries = await FindOrderedDeploymentEntriesAsync(scanAndDeploySpecification, credentialUser, cancellationToken).ConfigureAwait(false);
            // An empty result produces null rather than an empty specification, so callers must
            // check for null.
            if (deploymentEntries.Count == 0)
            {
                return null;
            }

            return await PatchDeploySpecification.CreateAsync(identity, input, deploymentEntries, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Returns an empty list, never null, when the scan is not found or it has no deployment
        /// information for the chosen scope.
        /// </summary>
        private static async Task<IReadOnlyList<PatchDeploymentEntry>> FindOrderedDeploymentEntriesAsync(ScanAndDeploySpecification scanAndDeploySpecification, CredentialUser credentialUser, CancellationToken cancellationToken)
        {
            var repository = RepositoryFactory.Current.CreateInstance<IScanRepository>();
            var scan = await repository.FindAsync(scanAndDeploySpecification.AssessmentId, cancellationToken).ConfigureAwait(false);
            if (scan == null)
            {
                Trace.Out().Warning("Invalid scan identifier: {0}.  No matching scan found.", scanAndDeploySpecification.AssessmentId);
                return Array.Empty<PatchDeploymentEntry>();
            }

            // With no credential user supplied, the credentials of the user whose SID the process
            // runs under are used for the deployment information lookup.
            if (credentialUser == null)
            {
                var userManager = UserCertificateManagerAdapter.Create();
                credentialUser = userManager.GetFor(EnvironmentExtensions.GetUserSid());
            }

            var deployInfos = await FindPatchDeploymentInformationAsync(scan.Id, credentialUser, scanAndDeploySpecification, cancellationToken).ConfigureAwait(false);
            if (deployInfos.Length == 0)
            {
                Trace.Out().Information("No patches to deploy for scan id ({0}).", scanAndDeploySpecification.AssessmentId);
                return Array.Empty<PatchDeploymentEntry>();
            }

            // The order produced by BulletinComparer constructed with false is the order the
            // entries keep all the way into OrderedDeploymentEntries.
            PatchDeploymentInformation[] orderedDeploymentsOldestFirst = deployInfos.OrderBy(f => f, new BulletinComparer(false)).ToArray();
            // The catalog is rebuilt on every call; entry creation uses it to map each patch's
            // language id to a content culture.
            var windowsPatchCatalog = await CatalogData.CatalogImportOperation.BuildWindowsPatchCatalogAsync().ConfigureAwait(false);
            return await DeploymentWorkflow.FindPatchDeploymentEntriesAsync(orderedDeploymentsOldestFirst, windowsPatchCatalog, cancellationToken).ConfigureAwait(false);
        }

        private static async Task<PatchDeploymentInformation[]> FindPatchDeploymentInformationAsync(int scanId, CredentialUser credentialUser, ScanAndDeploySpecification scanAndDeploySpecification,
            CancellationToken cancellationToken)
        {
            var repository = RepositoryFactory.Current.CreateInstance<IPatchDeploymentInformationRepository>();
            var deployInfos = await repository.FindByScanIdAsync(scanId, credentialUser, cancellationToken).ConfigureAwait(false);
            // A whole-scan request returns everything unfiltered before the scan details are
            // fetched, so that query is skipped for it.
            if (scanAndDeploySpecification.WhatIsBeingDeployed == DeployWhat.AllMissingPatchesForScan)
            {
                return deployInfos.ToArray();
            }

            // Hosted systems are keyed with their virtual machine path and virtual server name, so
            // a guest and a physical machine with the same name and domain get distinct keys;
            // ToDictionary throws if two summaries still produce the same key.
            var summaries = (await RepositoryFactory.Current.CreateInstance<IScanDetailRepository>().FindAsync(scanId, cancellationToken).ConfigureAwait(false))
                .ScanMachineSummaries.ToDictionary(i => i.MachineIsHostedSystem ? new MachineKey(i.Name, i.DomainName, new VirtualMachineKey(i.VirtualMachinePath, i.VirtualServerName)) : new MachineKey(i.Name, i.DomainName));
            switch (scanAndDeploySpecification.WhatIsBeingDeployed)
            {
                case DeployWhat.AllMissingPatchesForMachine:
                    List<PatchDeploymentInformation> patchDeploymentInformations = new List<PatchDeploymentInformation>(deployInfos.Count);
                    foreach (var machine in scanAndDeploySpecification.Machines)
                    {
                        // Requested machines that are not in this scan are skipped silently rather
                        // than treated as errors.
                        if (summaries.TryGetValue(machine.Key, out var summary))
                        {
                            patchDeploymentInformations.AddRange(deployInfos.Where(i => i.ScanMachineId == summary.Id));
                        }
                    }
                    return patchDeploymentInformations.ToArray();
                case DeployWhat.SelectedPatchesForMachine:
                    patchDeploymentInformations = new List<PatchDeploymentInformation>(scanAndDeploySpecification.Machines.SelectMany(i => i.Patches).Count());
                    foreach (var machine in scanAndDeploySpecification.Machines)
                    {
                        if (summaries.TryGetValue(machine.Key, out var summary))
                        {
                            // Requested patches without a language take the machine's operating
                            // system language, so a request for patch U with no language on a
                            // machine whose OS language is L matches deployment information for
                            // (U, L).
                            var hash = new HashSet<PatchUidCultureId>(machine.Patches.Select(i => UpdateCultureIfNull(summary, i)));
                            patchDeploymentInformations.AddRange(deployInfos.Where(i => i.ScanMachineId == summary.Id && hash.Contains(new PatchUidCultureId(i.PatchUid, i.LanguageId))));
                        }
                    }
                    return patchDeploymentInformations.ToArray();
                // Whole-scan requests have already returned above, so this case is reached only if
                // that earlier check is bypassed.
                case DeployWhat.AllMissingPatchesForScan:
                    throw new InvalidOperationException();
                case DeployWhat.ServicePack:
                    throw new NotImplementedException();
            }
            // Any other DeployWhat value yields no deployment information and therefore a null
            // specification upstream.
            return Array.Empty<PatchDeploymentInformation>();
        }

        /// <summary>
        /// A test-deploy template always gets the fixed test name; otherwise the scan's name is
        /// used, falling back to the template name when the scan is missing or unnamed.
        /// </summary>
        private static async Task<string> GetDeploymentNameAsync(Guid scanUid, PatchDeployTemplate template, CancellationToken cancellationToken)
        {
            if (template.TestDeploy)
            {
                return Resources.TestDeploy;
            }

            var repository = RepositoryFactory.Current.CreateInstance<IScanRepository>();
            var scan = await repository.FindAsync(scanUid, cancellationToken).ConfigureAwait(false);
            return string.IsNullOrEmpty(scan?.Name) ? template.Name : scan.Name;
        }

        private static PatchUidCultureId UpdateCultureIfNull(ScanMachineSummary summary, PatchUidCultureId patch)
        {
            return patch.LanguageId.HasValue ? patch : new PatchUidCultureId(patch.PatchUid, summary.OperatingSystemLanguageId);
        }
    }
}
