/*
 * Runs one asset scan from either a saved favorite or a template id plus a serialized machine
 * list, then waits for it and emails the results. The favorite path reads machine groups and the
 * template id from the favorite repository; the direct path loads the machines from the serialized
 * text. Both paths confirm that the template exists before RunInternalAsync builds and enqueues
 * the scan command. RunInternalAsync assigns the _scanId field, and the later wait and email steps
 * read it, so RunAsync must call them in that order.
 */
namespace MELRERO.TaskHost
{
    using System;
    using System.Globalization;
    using System.Threading;
    using System.Threading.Tasks;
    using MELRERO.BusinessObjects.Configuration;
    using MELRERO.BusinessObjects.Scans;
    using MELRERO.Core.Messaging;
    using MELRERO.Data;
    using MELRERO.Data.Protect.Favorites;
    using MELRERO.Data.Protect.Policies;
    using MELRERO.Data.Protect.Scans;
    using MELRERO.Engines;
    using MELRERO.Engines.Client;
    using MELRERO.Engines.Policy;
    using MELRERO.UI.Controllers.Configuration;
    using MELRERO.UI.Controllers.Scans;
    using MELRERO.UI.Controllers.Tasks;
    using MELRERO.Console.Client;
    using MELRERO.Console.Client.Engines;
    using MELRERO.Console.Client.Messaging;

    internal sealed class AssetScan
    {
        /// <summary>
        /// Positive values select the favorite path in RunAsync; the template-and-machines
        /// constructor stores -1 so that path is skipped.
        /// </summary>
        private readonly int _favoriteId;
        private readonly string _scanName;
        private readonly string _serializedTargetMachines;

        /// <summary>
        /// Stays Guid.Empty until RunInternalAsync assigns a fresh id; the wait and email steps
        /// check it to decide whether a scan exists.
        /// </summary>
        private Guid _scanId;
        /// <summary>
        /// Set by the constructor for direct runs, or overwritten with the favorite's stored
        /// template id on the favorite path.
        /// </summary>
        private int _scanTemplateId;
        private TargetMachines _targetMachines;

        internal AssetScan(int favoriteId, string scanName)
        {
            _favoriteId = favoriteId;
            _scanName = scanName;
            Trace.Out().Verbose("Asset scan name: {0}", _scanName);
        }

        /// <summary>
        /// Chains to the favorite constructor with -1 so that RunAsync takes the
        /// serialized-machines branch.
        /// </summary>
        internal AssetScan(int scanTemplateId, string serializedTargetMachines, string scanName) : this(-1, scanName)
        {
            _scanTemplateId = scanTemplateId;
            _serializedTargetMachines = serializedTargetMachines;
            Trace.Out().Verbose("Asset scan args: {0}", serializedTargetMachines);
        }

        internal async Task RunAsync(CancellationToken cancellationToken)
        {
            if (_favoriteId > 0)
            {
                Trace.Out().Verbose("Loading favorite by id '{0}'.", _favoriteId);
                var repository = RepositoryFactory.Current.CreateInstance<IFavoriteRepository>();
                var favoriteSummary = await repository.FindSummaryAsync(_favoriteId, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
                // A missing summary short-circuits to null, so a deleted favorite and a summary
                // without details both end in the same early return.
                var favorite = favoriteSummary == null ? null : await favoriteSummary.FindFavoriteDetailsAsync(cancellationToken).ConfigureAwait(false);
                if (favorite == null)
                {
                    Trace.Out().Error("Favorite with id '{0}' no longer exists. Quitting.", _favoriteId);
                    return;
                }

                if (favorite.FavoriteType != FavoriteType.AssetScan)
                {
                    Trace.Out().Error("Favorite with id '{0}' isn't an asset scan template favorite. Quitting.", _favoriteId);
                    return;
                }

                // The favorite path targets machine groups by id rather than a serialized machine
                // list.
                var machineGroupIds = await repository.FindMachineGroupIdsAsync(_favoriteId, cancellationToken).ConfigureAwait(false);
                _targetMachines = new TargetMachines(machineGroupIds);

                var templateId = await repository.FindScanTemplateIdAsync(_favoriteId, cancellationToken).ConfigureAwait(false);
                _scanTemplateId = templateId;
            }
            else
            {
                // Direct runs need both a machine list and a template id; the machine list is
                // loaded before the template id is checked, so an id below 1 still costs a load.
                if (string.IsNullOrEmpty(_serializedTargetMachines))
                {
                    Trace.Out().Error("No machines specified for asset scan. Quitting.");
                    return;
                }

                _targetMachines = await TargetMachines.LoadAsync(_serializedTargetMachines, EventAggregator.CreateDefault(), cancellationToken).ConfigureAwait(false);
                if (_scanTemplateId < 1)
                {
                    Trace.Out().Error("No scan template specified for asset scan. Quitting.");
                    return;
                }
            }

            // Both paths meet here; a template id that resolves to nothing is thrown to the
            // caller, unlike the earlier guards, which only log and return.
            if (await RepositoryFactory.Current.CreateInstance<IAssetScanTemplateRepository>().FindAsync(_scanTemplateId, cancellationToken).ConfigureAwait(false) == null)
            {
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, "Scan template not found {0}.", _scanTemplateId));
            }

            await RunInternalAsync(cancellationToken).ConfigureAwait(false);
            await WaitForScanResultsToImportAsync().ConfigureAwait(false);
            await SendEmailAsync(cancellationToken).ConfigureAwait(false);
        }

        private async Task RunInternalAsync(CancellationToken cancellationToken)
        {
            var machines = await ResolvableEntitiesAdapter.ConvertAsync(_targetMachines, cancellationToken).ConfigureAwait(false);
            var command = await AssetScanCommandAdapter.CreateAssetScanCommandAsync(_scanName, SourceType.TaskScheculer, machines, _scanTemplateId, UserRegistryConfigurationSettings.UseGlobalExclusion, cancellationToken).ConfigureAwait(false);
            // Checked after the command is built and before a scan id is generated, so a cancelled
            // run never enqueues a command.
            cancellationToken.ThrowIfCancellationRequested();

            _scanId = Guid.NewGuid();
            // The value returned by the enqueue call is disposed only after
            // WaitForScanToCompleteAsync returns, so it stays alive for the whole scan.
            using (await Orchestrator.EnqueueCommandAsync(_scanId, AgentEngineId.AssetEngine, command, cancellationToken).ConfigureAwait(false))
            {
                await ScanItemsController.WaitForScanToCompleteAsync(_scanId, TimeSpan.FromSeconds(5), resolverProgress: null, cancellationToken: cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
            }
        }

        private async Task SendEmailAsync(CancellationToken cancellationToken)
        {
            if (_scanId == Guid.Empty)
            {
                return;
            }

            // Only ConsoleClientException is caught and logged, so a mail failure does not fail
            // the task; any other exception still reaches the caller.
            try
            {
                await EmailManager.SendScanResultsEmailAsync(_scanId, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
            }
            catch (ConsoleClientException ex)
            {
                Trace.Out().Error(ex);
            }
        }

        private async Task WaitForScanResultsToImportAsync()
        {
            if (_scanId == Guid.Empty)
            {
                Trace.Out().Verbose("Scan never started, not waiting for completion.");
                return;
            }

            Trace.Out().Verbose("Waiting for scan complete event.");
            // Passes CancellationToken.None, so this wait runs even after the task's token is
            // cancelled; a false result is logged as a timeout rather than thrown.
            if (await ScanItemsController.WaitForScanToCompleteAsync(_scanId, TimeSpan.FromSeconds(5), resolverProgress: null, cancellationToken: CancellationToken.None).ConfigureAwait(continueOnCapturedContext: false))
            {
                Trace.Out().Verbose("Received scan complete event.");
            }
            else
            {
                Trace.Out().Warning("Timed out waiting for scan completion event.");
            }
        }
    }
}
