/*
 * Builds the virtual machine inventory from either a list of virtual servers or a virtual
 * infrastructure, then saves the results and publishes a refresh of the virtual inventory. Each
 * constructor fills one source, the server list or the infrastructure with an empty server list,
 * and RunAsync takes the server list when it is non-empty. The server-list path keeps only servers
 * whose credential is found in the credential store and resolves them concurrently, while the
 * infrastructure path resolves vCenter servers and then unmanaged hypervisors one at a time. Both
 * paths advance a shared thread-safe counter that drives StepProgress reports, and both dispose
 * the non-null results in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.Data.Protect.Virtual;
using MELRERO.Data.Services.Credentials;
using MELRERO.Licensing.Protect;
using MELRERO.UI.Controllers.Credentials;
using MELRERO.UI.Controllers.Machines;
using MELRERO.UI.Controllers.Properties;

namespace MELRERO.UI.Controllers.Tasks
{
    internal sealed class WorkItemScanVirtualInventory : WorkItem
    {
        private readonly VirtualInfrastructure? _infrastructure;
        private readonly IProgress<StepProgress>? _progressChanged;
        private readonly IReadOnlyCollection<VirtualServer> _servers;
        private readonly int _tasksCount;
        /// <summary>
        /// Shared by all resolution work, which on the server-list path runs as concurrent tasks.
        /// </summary>
        private readonly ThreadSafeCounter _tasksCompleted = new ThreadSafeCounter();

        internal WorkItemScanVirtualInventory(IReadOnlyCollection<VirtualServer> servers, IProgress<StepProgress>? progressChanged) : base("workItem.scan.virtualInventory")
        {
            Argument.NotNull(servers, nameof(servers));

            _servers = servers;
            // Two steps per server: one when it is resolved and one when its virtual machines are
            // looked up or its connection fails; three servers give a total of 6.
            _tasksCount = _servers.Count * 2;
            _progressChanged = progressChanged;
        }

        internal WorkItemScanVirtualInventory(VirtualInfrastructure infrastructure, IProgress<StepProgress>? progressChanged) : base("workItem.scan.virtualInventory")
        {
            Argument.NotNull(infrastructure, nameof(infrastructure));

            // The empty server list is what routes RunAsync to the infrastructure path.
            _servers = Array.Empty<VirtualServer>();
            _infrastructure = infrastructure;
            _tasksCount = _infrastructure.ConnectableEndPointCount * 2;
            _progressChanged = progressChanged;
        }

        public override async Task<ActionResult> RunAsync(PropertyBag state, CancellationToken cancellationToken)
        {
            Argument.NotNull(state, nameof(state));
            Register(cancellationToken);

            var eventAggregator = EventAggregator;

            // With no servers and no connectable endpoint there is nothing to scan, so the task
            // completes without reporting progress.
            if (_servers.IsEmpty() && (_infrastructure == null || _infrastructure.ConnectableEndPointCount == 0))
            {
                return Result = ActionResult.Completed;
            }

            // A non-empty server list takes priority; otherwise the earlier check guarantees
            // _infrastructure is set with at least one endpoint, which the ! below relies on.
            if (!_servers.IsEmpty())
            {
                await RunUsingLegacyVirtualServersAsync(eventAggregator, cancellationToken).ConfigureAwait(false);
            }
            else if (_infrastructure!.ConnectableEndPointCount > 0)
            {
                await RunUsingInfrastructureAsync(eventAggregator, cancellationToken).ConfigureAwait(false);
            }
            // Completed is set after either path returns, including when a path called Cancel() or
            // caught a cancellation.
            return Result = ActionResult.Completed;
        }

        /// <summary>
        /// Returns the servers whose credential Uid matches a credential returned by FindAsync;
        /// servers without credentials are dropped. For servers A with Uid 1, B with Uid 2 and C
        /// without credentials, a store holding only Uid 1 yields just A.
        /// </summary>
        private async Task<IReadOnlyList<VirtualServer>> FindServersWithValidCredentialsAsync(CancellationToken cancellationToken)
        {
            ICredentialController credentialController = CredentialController.Create();

            // get all unique guids from the vms
            var credIds = _servers.Where(i => i.HasCredentials).Select(i => i.UserCredential.Uid).ToArray();

            IReadOnlyList<EnvelopedCmsUserCredential> persistedCredentials = await credentialController.FindAsync(credIds, cancellationToken).ConfigureAwait(false);

            var persistedCredentialsHashSet = persistedCredentials.Select(i => i.Uid).ToHashSet();

            var persistedServers = _servers.Where(server => server.HasCredentials && persistedCredentialsHashSet.Contains(server.UserCredential.Uid)).ToArray();

            return persistedServers;
        }

        /// <summary>
        /// Null-safe on the argument: a missing resolved wrapper or a missing server counts as
        /// invalid.
        /// </summary>
        private static bool IsValid(VirtualServerResolved resolvedServer) =>
            resolvedServer?.ResolvedServer != null && resolvedServer.ResolvedServer.IsValidServerInput();

        /// <summary>
        /// Each report pairs the current counter value with the fixed total; without a progress
        /// sink nothing happens.
        /// </summary>
        private void Report(string message) => _progressChanged?.Report(new StepProgress(_tasksCompleted.Value, _tasksCount, message));

        // While the servers are being resolved, they're being displayed automatically in the user interface as they get de-duplicated.
        private Task<FindVirtualInventoryResult>[] ResolveAndFindHostedVirtualMachinesAsync(IReadOnlyCollection<VirtualServer> resolvableServersWithCredentials, IEventAggregator eventAggregator, CancellationToken cancellationToken)
            => resolvableServersWithCredentials.Select(server => ResolveMachineInternalAsync(server, eventAggregator, cancellationToken)).ToArray();

        /// <summary>
        /// Resolves endpoints one after another, awaiting each resolution and its virtual machine
        /// lookup before the next one starts.
        /// </summary>
        private async Task<FindVirtualInventoryResult[]> ResolveAndFindHostedVirtualMachinesAsync(VirtualInfrastructure infrastructure, IEventAggregator eventAggregator, CancellationToken cancellationToken)
        {
            var allMachines = new List<FindVirtualInventoryResult>();

            foreach (VCenterFacade vCenterFacade in infrastructure.VCenterServers)
            {
                VirtualServerResolved resolved = await VirtualServerController.ResolveVCenterServerAsync(vCenterFacade, eventAggregator, cancellationToken).ConfigureAwait(false);

                // The resolved server is disposed once its virtual machines are found; using
                // accepts a null ResolvedServer and simply skips disposal.
                using (resolved.ResolvedServer)
                {
                    TrackAndReportVirtualServerResolved(resolved);
                    allMachines.Add(await ResolveVirtualMachinesAsync(resolved).ConfigureAwait(false));
                }
            }

            // Unmanaged hypervisors are handled only after all vCenter servers, with the same
            // resolve, count and dispose steps.
            foreach (HypervisorFacade hypervisor in infrastructure.SelectUnmanagedHypervisors())
            {
                VirtualServerResolved resolved = await VirtualServerController.ResolveHypervisorAsync(hypervisor, eventAggregator, cancellationToken).ConfigureAwait(false);

                using (resolved.ResolvedServer)
                {
                    TrackAndReportVirtualServerResolved(resolved);
                    allMachines.Add(await ResolveVirtualMachinesAsync(resolved).ConfigureAwait(false));
                }
            }

            return allMachines.ToArray();
        }

        /// <summary>
        /// Each call is one concurrent task on the server-list path; resolution counts the first
        /// step, and ResolveVirtualMachinesAsync counts the second.
        /// </summary>
        private async Task<FindVirtualInventoryResult> ResolveMachineInternalAsync(VirtualServer server, IEventAggregator eventAggregator, CancellationToken cancellationToken)
        {
            VirtualServerResolved resolved = await VirtualServerController.ResolveVirtualServerAsync(server, eventAggregator, cancellationToken).ConfigureAwait(false);

            TrackAndReportVirtualServerResolved(resolved);

            return await ResolveVirtualMachinesAsync(resolved).ConfigureAwait(false);
        }

        private async Task<FindVirtualInventoryResult> ResolveVirtualMachinesAsync(VirtualServerResolved result)
        {
            // A server that could not be connected still takes its second step and reports a
            // connection failure; its null result is filtered out by the callers before saving.
            if (result.ResolvedServer == null)
            {
                _tasksCompleted.Increment();
                Report(string.Format(CultureInfo.CurrentCulture, Resources.ConnectionToXFailed_1, result.ServerName));
                return null!;
            }

            Report(string.Format(CultureInfo.CurrentCulture, Resources.RetrievingX, result.ServerName));

            var inventory = VirtualServerController.CreateResult(result);

            // The second step is counted once the result object exists and before the hosted items
            // are fetched, so the next report already includes it.
            _tasksCompleted.Increment();

            var hostedItems = await inventory.FindHostedItemsAsync().ConfigureAwait(false);

            Report(string.Format(CultureInfo.CurrentCulture, Resources.FoundXVMsOnY, hostedItems.Count, result.ServerName));

            return inventory;
        }

        private async Task RunUsingInfrastructureAsync(IEventAggregator eventAggregator, CancellationToken cancellationToken)
        {
            Report(Resources.RetrievingInventoryDots);

            // Cancellation is checked once, before any endpoint is resolved.
            if (cancellationToken.IsCancellationRequested)
            {
                Cancel();
                return;
            }

            FindVirtualInventoryResult[]? results = null;

            try
            {
                FindVirtualInventoryResult[] result = await ResolveAndFindHostedVirtualMachinesAsync(_infrastructure!, eventAggregator, cancellationToken).ConfigureAwait(false);

                // Null entries come from servers that failed to connect.
                results = result.Where(item => item != null).ToArray();

                await SaveAndPublishAsync(results).ConfigureAwait(false);
            }
            catch (OperationCanceledException)
            {
                // User canceled
                Trace.Out().Verbose("Operation canceled");
            }
            finally
            {
                // Results are disposed whether saving succeeded, threw or was canceled; if
                // resolution itself threw, results is still null and nothing is disposed.
                // Exceptions other than OperationCanceledException leave the method after this
                // block.
                if (results != null)
                {
                    foreach (FindVirtualInventoryResult item in results)
                    {
                        item.Dispose();
                    }
                }
            }
        }

        private async Task RunUsingLegacyVirtualServersAsync(IEventAggregator eventAggregator, CancellationToken cancellationToken)
        {
            Report(Resources.RetrievingInventoryDots);

            // wait for this before continuing on
            var credentials = await FindServersWithValidCredentialsAsync(cancellationToken).ConfigureAwait(false);

            // we don't need to await this, it'll signal the user interface when it is done
            Task<FindVirtualInventoryResult>[] virtualMachines = ResolveAndFindHostedVirtualMachinesAsync(credentials, eventAggregator, cancellationToken);

            // The resolution tasks are already running when this check happens; on cancellation
            // the method returns without awaiting them, and their results are neither saved nor
            // disposed here.
            if (cancellationToken.IsCancellationRequested)
            {
                Cancel();
                return;
            }

            // await this so that we can save them out when they're returned
            FindVirtualInventoryResult[]? results = null!;
            try
            {
                // Task.WhenAll waits for every server task and rethrows a failure once all have
                // finished; a canceled task surfaces as an OperationCanceledException, which is
                // caught below.
                FindVirtualInventoryResult[] result = await Task.WhenAll(virtualMachines).ConfigureAwait(false);

                results = result.Where(item => item != null).ToArray();

                await SaveAndPublishAsync(results).ConfigureAwait(false);
            }
            catch (OperationCanceledException)
            {
                // User canceled
                Trace.Out().Verbose("Operation canceled");
            }
            finally
            {
                if (results != null)
                {
                    // Assigning variable it's not possible to use 'using' statetment
                    foreach (FindVirtualInventoryResult item in results)
                    {
                        item.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// The refresh message is published only after SaveAsync finishes, and is skipped when
        /// EventAggregator is null.
        /// </summary>
        private async Task SaveAndPublishAsync(ICollection<FindVirtualInventoryResult> results)
        {
            await VirtualServerController.SaveAsync(results).ConfigureAwait(false);
            EventAggregator?.Publish(new RefreshItemsMessage(NamedItem.VirtualInventory));
        }

        /// <summary>
        /// Counts the resolution step even for a failed server, so success and failure advance
        /// progress equally.
        /// </summary>
        private void TrackAndReportVirtualServerResolved(VirtualServerResolved resolved)
        {
            _tasksCompleted.Increment();

            bool isValid = IsValid(resolved);

            Report(string.Format(CultureInfo.CurrentCulture, isValid ? Resources.XRefreshed : Resources.XFailed, resolved.ServerName));
        }
    }
}
