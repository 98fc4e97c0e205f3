/*
 * Runs a recurring background pass that sends deployment completion emails and queues patch
 * rescans for tracked deployments. A one-shot timer fires 30 seconds after Start, or after the
 * previous pass ends, so passes never overlap. Each pass first sends the completion email if email
 * settings are enabled. It then pulls rescan models in batches of up to 100 until a batch comes
 * back empty. Non-test deployments are queued as rescan commands grouped by deployment, and test
 * deployments get a fixed completion status. Shutdown stops the timer, cancels the shared token
 * and waits for the running pass to signal `_done`.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.BusinessObjects.Scans;
using MELRERO.Console.Client.Engines;
using MELRERO.Core;
using MELRERO.Data;
using MELRERO.Data.Protect.Deployments;
using MELRERO.Data.Services.Configuration;
using MELRERO.Engines.Client.Patch;
using MELRERO.Engines.ResultEntities.Patch;
using MELRERO.Engines.Workflow.Deployment;
using MELRERO.Engines.Workflow.Patch;
using MELRERO.Licensing.Protect;
using MELRERO.Services.Interfaces.Console.Messaging;

namespace MELRERO.Services.Deployment.Tracker
{
    internal sealed class RescanDispatcher : IDisposable
    {
        private const int Count = 100;

        private readonly CancellationTokenSource _cts;
        /// <summary>
        /// Starts signalled so that Shutdown returns at once when no pass has run yet. It is reset
        /// while a pass runs and set again when the pass ends.
        /// </summary>
        private readonly ManualResetEventSlim _done;
        /// <summary>
        /// Guards timer changes and cancellation together. A pass that ends during Shutdown
        /// therefore sees the cancellation and cannot re-arm the timer after it was stopped.
        /// </summary>
        private readonly object _lock;
        private readonly Timer _timer;
        internal RescanDispatcher()
        {
            _lock = new object();
            // No due time is given here, so nothing fires until Start arms the timer.
            _timer = new Timer(OnTimerExpired);
            _done = new ManualResetEventSlim(true);
            _cts = new CancellationTokenSource();
        }

        public void Dispose()
        {
            // Waits up to 15 seconds for a running pass before the wait handle, timer and token
            // source are released.
            Shutdown(TimeSpan.FromSeconds(15));
            _done.Dispose();
            _timer.Dispose();
            _cts.Dispose();
        }

        internal void Shutdown(TimeSpan timeout)
        {
            lock (_lock)
            {
                _timer.Change(-1, -1);
                _cts.Cancel();
            }
            // Runs outside the lock, because the ending pass needs the lock in ChangeTimer before
            // it sets `_done`.
            _done.Wait(timeout);
        }
        internal void Start()
        {
            ChangeTimer();
        }

        private void ChangeTimer()
        {
            lock (_lock)
            {
                // Once Shutdown has cancelled, the timer is never armed again.
                if (_cts.IsCancellationRequested)
                    return;
                // The infinite period makes each arming fire only once. The next pass is scheduled
                // from OnTimerExpired's finally block.
                _timer.Change(TimeSpan.FromSeconds(30), System.Threading.Timeout.InfiniteTimeSpan);
            }
        }

        private async Task FindAndSendCompletionEmailAsync()
        {
            if (!(await IsEnabledAsync().ConfigureAwait(false)))
                return;
            // Only deployments newer than 30 days before now are considered. The call returns the
            // deployment ids that are passed on to the email service.
            var deployments = await RepositoryFactory.Current.CreateInstance<IPatchDeploymentRepository>().UpdateCompletedEmailStateAsync(STEnvironment.ConsoleId, DateTime.UtcNow.AddDays(-30), _cts.Token).ConfigureAwait(false);
            if (deployments.Count == 0)
            {
                Trace.Out().Verbose("Email configured; no deployments found.");
                return;
            }
            await SendCompletionEmailAsync(deployments).ConfigureAwait(false);
        }

        private static async Task<Boolean> IsEnabledAsync()
        {
            var settings = await RepositoryFactory.Current.CreateInstance<IServiceConfigurationRepository>().FindEmailSettingsAsync(STEnvironment.ConsoleId, CancellationToken.None).ConfigureAwait(false);
            // Null settings or a disabled flag both count as not enabled.
            return settings?.Enabled == true;
        }

        private static Boolean IsTestDeployment(DeploymentRescanModel model)
        {
            IReadOnlyList<DeploymentTrackingInfo> deploymentTrackingInfoList = model.DeploymentTrackingInfoList;
            // Only a model with exactly one tracking entry can be a test deployment. Models with
            // zero or several entries return false.
            if (deploymentTrackingInfoList.Count == 1)
            {
                Guid? patchUid = deploymentTrackingInfoList[0].PatchUid;
                Guid testDeployPatchUid = MELRERO.Data.CatalogData.WindowsPatchCatalog.TestDeployPatchUid;
                // A missing PatchUid means the entry is not a test deployment.
                if (!patchUid.HasValue)
                    return false;
                Guid valueOrDefault = patchUid.GetValueOrDefault();
                return !patchUid.HasValue || valueOrDefault == testDeployPatchUid;
            }
            else
                return false;
        }

        /// <summary>
        /// Any exception escaping an async void method would not reach a caller, so every
        /// non-critical failure is logged here instead.
        /// </summary>
        private async void OnTimerExpired(object state)
        {
            try
            {
                _done.Reset();
                await FindAndSendCompletionEmailAsync().ConfigureAwait(continueOnCapturedContext: false);
                IDeploymentTrackingInfoRepository repository = RepositoryFactory.Current.CreateInstance<IDeploymentTrackingInfoRepository>();
                while (true)
                {
                    // Asks for at most 100 models from the last 45 days. The loop ends only when a
                    // call returns none.
                    IReadOnlyList<DeploymentRescanModel> models = await repository.MarkRescanModelStartedAsync(STEnvironment.ConsoleId, 100, DateTime.UtcNow.AddDays(-45.0), DateTime.UtcNow, _cts.Token).ConfigureAwait(continueOnCapturedContext: false);
                    if (models.Count <= 0)
                        break;
                    // Rescan commands are built only when the batch holds at least one non-test
                    // model.
                    if (models.Where(m => !IsTestDeployment(m)).Any())
                    {
                        // Models are grouped by the DeploymentId of their first tracking entry, so
                        // one command is created per deployment.
                        IEnumerable<IGrouping<int, DeploymentRescanModel>> grouping = from deployment in models
                                                                                      group deployment by deployment.DeploymentTrackingInfoList.First().DeploymentId;
                        foreach (IGrouping<int, DeploymentRescanModel> item in grouping)
                        {
                            // Licence limits are read anew for each group.
                            PatchScannerLicenseInfo license = new PatchScannerLicenseInfo(Licensing.Protect.Licensing.IsContentSubscriptionExpired, Licensing.Protect.Licensing.ScanMaximumHosts, Licensing.Protect.Licensing.MaxServers);
                            PatchRescanCommand command = await PatchRescanCommandAdapter.CreateCommandAsync(item.ToArray(), license, _cts.Token).ConfigureAwait(continueOnCapturedContext: false);
                            _cts.Token.ThrowIfCancellationRequested();
                            // The handle returned by the enqueue is disposed right away. The pass
                            // therefore only queues the command and does not wait for the rescan.
                            using (await Orchestrator.EnqueueCommandAsync<PatchRescanCommand>(Guid.NewGuid(), PatchRescanEngine.EngineId, command, _cts.Token).ConfigureAwait(continueOnCapturedContext: false))
                            {
                            }
                        }
                    }
                    foreach (DeploymentRescanModel testModel in models.Where(IsTestDeployment))
                    {
                        await SendTestDeployCompleteStatusAsync(testModel.DeploymentTrackingInfoList[0], _cts.Token).ConfigureAwait(continueOnCapturedContext: false);
                    }
                }
            }
            catch (OperationCanceledException)
            {
                Trace.Out().Information("Canceled.");
            }
            catch (Exception ex)
            {
                // Critical exceptions are rethrown. All others are logged so the timer is still
                // re-armed.
                if (ex.IsCritical())
                    throw;
                Trace.Out().Error(ex);
            }
            finally
            {
                // The nested finally makes sure `_done` is set even if re-arming the timer throws.
                try
                {
                    ChangeTimer();
                }
                finally
                {
                    _done.Set();
                }
            }
        }

        private static async Task SendCompletionEmailAsync(IEnumerable<Int32> deploymentIds)
        {
            // The host-provided service is used when there is one. Otherwise a WCF channel is
            // opened.
            IResultsNotification service = TrackerComponent.GetService<IResultsNotification>();
            if (service != null)
            {
                await service.DeploymentCompleteAsync(deploymentIds).ConfigureAwait(false);
                Trace.Out().Verbose("Email sent.");
                return;
            }
            try
            {
                // Uses the endpoint configuration named "ResultsNotificationService" at the
                // configured URI. Only CommunicationException is caught. Any other error reaches
                // the catch in OnTimerExpired.
                using (ChannelFactory<IResultsNotification> factory = new ChannelFactory<IResultsNotification>("ResultsNotificationService", new EndpointAddress(STEnvironment.ResultsNotificationServiceUri)))
                {
                    service = factory.CreateChannel();
                    await service.DeploymentCompleteAsync(deploymentIds).ConfigureAwait(false);
                    Trace.Out().Verbose("Email sent.");
                    ((ICommunicationObject)service).Close();
                }
            }
            catch (CommunicationException ex)
            {
                Trace.Out().Error(ex);
            }
            finally
            {
                ((IDisposable)service)?.Dispose();
            }
        }

        private static Task SendTestDeployCompleteStatusAsync(DeploymentTrackingInfo patchDeploy, CancellationToken cancellationToken)
        {
            Trace.Out().Verbose("Test deployment completed for '{0}', machine '{1}'.", patchDeploy.DeploymentId, patchDeploy.MachineId);
            // Reports the test deployment with fixed status values and the current UTC time
            // instead of running a rescan.
            PatchDeploymentStatus patchStatus = new PatchDeploymentStatus((Byte)1, (Int16)32000, 8, DateTime.UtcNow);
            return StatusClient.SubmitBatchAsync(new RescanStatus(patchDeploy.Uid, patchDeploy.MachineId, (Byte)1, 99, (Int16)32000, DateTime.UtcNow, new PatchDeploymentStatus[1] { patchStatus }), cancellationToken);
        }
    }
}
