/*
 * Turns groups of resolvable machines into timestamped resolution results and splits them into
 * resolved machines and errors. The static entry point resolves a managed group's discovery
 * filters and returns every result, reporting progress in batches along the way. The instance path
 * is built by CreateAsync from target machines, keeps the groups and any container errors, and
 * then runs ResolveAsync on the default scheduler. That run fills the shared _results list, which
 * the two Select helpers read afterwards. For this reason ResolveAsync must finish before those
 * helpers see its output.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.BusinessObjects.MachineResolver;
using MELRERO.BusinessObjects.Security;
using MELRERO.Core;
using MELRERO.Core.Collections.Generic;
using MELRERO.Data.Protect.Machines;
using MELRERO.Data.Services.Credentials;
using MELRERO.Deployment.Protect;
using MELRERO.Engines;
using MELRERO.Engines.MachineResolver;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.Controllers.Credentials;
using MELRERO.UI.Controllers.Properties;

namespace MELRERO.UI.Controllers.Tasks
{
    public sealed class TargetMachineResolver
    {
        private readonly CancellationToken _cancellationToken;
        /// <summary>
        /// Collects credential errors from container resolution at construction, plus every machine
        /// result that has an error after each ResolveAsync call.
        /// </summary>
        private readonly List<MachineResolutionResult> _machineErrors = new();
        private readonly List<ResolvableMachineGroup> _machineGroups = new();
        /// <summary>
        /// Cleared at the start of each instance ResolveAsync and refilled by ResolveInternalAsync.
        /// </summary>
        private readonly List<MachineResolutionResultCompleted> _results = new();

        private TargetMachineResolver(IReadOnlyCollection<ResolvableMachineGroup> resolvableEntities, IReadOnlyCollection<ContainerResolutionResult>? containerErrors, CancellationToken cancellationToken)
        {
            _cancellationToken = cancellationToken;

            if (containerErrors != null)
            {
                // Only container errors with the NoCredentialSetForFilter code become machine
                // errors; all other container codes are dropped here.
                foreach (var containerResult in containerErrors.Where(ce => ce.Code == ResolutionResultCode.NoCredentialSetForFilter))
                {
                    var discoveryFilterName = containerResult.ExtendedProperties.SelectValue<string?>("DiscoveryFilterName", null);
                    // A container error with no DiscoveryFilterName entry is skipped, because
                    // there is no name to put on the placeholder machine.
                    if (discoveryFilterName != null)
                    {
                        // The filter name is wrapped as a machine, so the error appears in the
                        // machine error list under that name.
                        _machineErrors.Add(new MachineResolutionResult(new RealMachine(discoveryFilterName, default, containerResult.ExtendedProperties), new InvalidOperationException(Resources.VirtualServerCredentialNotSet)));
                    }
                }
            }

            _machineGroups.AddRange(resolvableEntities);
        }

        /// <summary>
        /// Resolves the filters with the group's credential and the current user's certificate,
        /// then runs the synchronous Resolve on the resulting groups.
        /// </summary>
        public static async Task<IReadOnlyList<MachineResolutionResultCompleted>> ResolveAsync(ManagedGroupDetails machineGroup, IReadOnlyCollection<DiscoveryFilter> discoveryFilters, bool useBrowseList, IProgress<IEnumerable<MachineResolutionResultCompleted>>? progress, CancellationToken cancellationToken)
        {
            Argument.NotNull(machineGroup, nameof(machineGroup));
            Argument.NotNull(discoveryFilters, nameof(discoveryFilters));

            var credentialController = CredentialController.Create();
            var discoveryFilterResult = await DiscoveryFilterResolver.ResolveAsync(
                machineGroup,
                discoveryFilters,
                useBrowseList,
                machineGroup.GroupCredentials?.EnvelopedCmsUserCredential,
                credentialController.UserCertificateManagerAdapter.GetCurrent(),
                cancellationToken).ConfigureAwait(false);
            return Resolve(discoveryFilterResult.ResolvableMachineGroups, progress, cancellationToken);
        }

        /// <summary>
        /// Keeps the cancellation token it is given; ResolveInternalAsync later uses that token for
        /// the resolver loop.
        /// </summary>
        internal static async Task<TargetMachineResolver> CreateAsync(TargetMachines targetMachines, EnvelopedCmsUserCredential? defaultCredential, CancellationToken cancellationToken)
        {
            var discoveryFilterResult = await ResolvableEntitiesAdapter.ConvertAsync(targetMachines, defaultCredential, cancellationToken).ConfigureAwait(false);
            return new TargetMachineResolver(discoveryFilterResult.ResolvableMachineGroups, discoveryFilterResult.ContainerResolutionResults, cancellationToken);
        }

        /// <summary>
        /// The token passed here only cancels the scan options load and the scheduling of the work;
        /// the resolver loop itself watches the token stored at construction.
        /// </summary>
        internal async Task<TargetMachineResolverResults> ResolveAsync(bool useGlobalExclusion, CancellationToken cancellationToken)
        {
            _results.Clear();
            // With no groups nothing is resolved, but the errors gathered by the constructor are
            // still returned.
            if (_machineGroups.Count > 0)
            {
                await ThreadingExtensions.RunOnDefaultAsync(() => ResolveInternalAsync(useGlobalExclusion, cancellationToken), cancellationToken).ConfigureAwait(false);
            }

            // Error results are appended to any constructor errors, so one list reports both
            // kinds.
            _machineErrors.AddRange(SelectErrorResults());

            return new TargetMachineResolverResults(SelectSuccessfullyResolvedMachineItems(), _machineErrors);
        }

        /// <summary>
        /// Results are gathered in batches of 10, and each batch is reported before the next
        /// begins; for example, 25 results give reports of 10, 10 and 5. OfType drops any result
        /// that is not a MachineResolutionResult.
        /// </summary>
        private static IReadOnlyList<MachineResolutionResultCompleted> Resolve(IReadOnlyCollection<ResolvableMachineGroup> items, IProgress<IEnumerable<MachineResolutionResultCompleted>>? progress, CancellationToken cancellationToken)
        {
            Argument.NotNull(items, nameof(items));
            var results = new List<MachineResolutionResultCompleted>();
            using (var resolver = new Resolver(items))
            {
                try
                {
                    foreach (var resolutionResults in resolver.Resolve(cancellationToken).Batch(10))
                    {
                        var batch = resolutionResults
                            .OfType<MachineResolutionResult>()
                            .Select(resolutionResult => new MachineResolutionResultCompleted(resolutionResult, DateTime.UtcNow))
                            .ToArray();

                        results.AddRange(batch);

                        if (progress != null)
                        {
                            progress.Report(batch);
                        }
                    }
                }
                catch (OperationCanceledException)
                {
                }
            }

            return results;
        }

        private async Task ResolveInternalAsync(bool useGlobalExclusion, CancellationToken cancellationToken)
        {
            // NixConnectionTimeout is read as seconds and passed as the second timeout, next to
            // the resolver's default connection timeout.
            var scanOptions = await ConsoleOptionsController.LoadScanOptionsAsync(cancellationToken).ConfigureAwait(false);
            using (var machineResolver = new Resolver(_machineGroups, useGlobalExclusion, Resolver.DefaultConnectionTimeout, TimeSpan.FromSeconds(scanOptions.NixConnectionTimeout)))
            {
                try
                {
                    // Container results are left out, so only machine results are timestamped and
                    // stored.
                    foreach (var resolutionResult in machineResolver.Resolve(_cancellationToken).Where(resolutionResult => resolutionResult is not ContainerResolutionResult))
                    {
                        _results.Add(new MachineResolutionResultCompleted(resolutionResult as MachineResolutionResult, DateTime.UtcNow));
                    }
                }
                catch (OperationCanceledException)
                {
                    // Rethrows only when the stored token is canceled; a cancellation from any
                    // other source ends the loop quietly and keeps the results gathered so far.
                    _cancellationToken.ThrowIfCancellationRequested();
                }
            }
        }

        /// <summary>
        /// Returns the underlying result of each stored item whose Error is set.
        /// </summary>
        private MachineResolutionResult[] SelectErrorResults()
        {
            return _results.Select(result => result.Result).Where(result => result.Error != null).ToArray();
        }

        /// <summary>
        /// Returns the items with no Error, each wrapped in a MachineResolutionResultItem.
        /// </summary>
        private MachineResolutionResultItem[] SelectSuccessfullyResolvedMachineItems()
        {
            return _results.Where(result => result.Error == null).Select(s => new MachineResolutionResultItem(s)).ToArray();
        }
    }
}
