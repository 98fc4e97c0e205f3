/*
 * Polls the agent install repository on a timer and reports install status changes for the
 * machines registered through AddFilter. The first AddFilter call starts a PollingTask. Each tick
 * first marks overdue installs as timed out; then, if any filter remains, it reads statuses for
 * the filtered install cookies and reports those still tracked. Succeeded installs are dropped
 * after being reported once, while other states are reported again on later ticks. Dispose stops
 * the timer and detaches the sink.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Transactions;

using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.Core.Collections.Generic;
using MELRERO.Data;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Services.Agents;

namespace MELRERO.Deployment.Protect.Agent
{
    public sealed class AgentStatusMonitor : IDisposable
    {
        #region Constructors

        public AgentStatusMonitor(IProgress<IReadOnlyCollection<MonitoredAgentInstallStatus>> agentInstallStatusProgress,
            TimeSpan pollingInterval, TimeSpan registrationTimeout, TimeSpan checkInTimeout)
        {
            // Maps install cookie to resolvable machine name. It is concurrent because AddFilter
            // callers and the polling callback can touch it at the same time.
            _installCookieFilters = new ConcurrentDictionary<Guid, String>();
            _pollingInterval = pollingInterval;
            _registrationTimeout = registrationTimeout;
            _checkInTimeout = checkInTimeout;
            _agentInstallStatusProgress = agentInstallStatusProgress;
        }

        #endregion

        #region Public methods

        public void AddFilter(Guid installCookie, String resolvableMachineName)
        {
            Argument.NotNullOrEmpty(resolvableMachineName, "resolvableMachineName");
            // Adding an existing cookie overwrites its machine name. The filter is stored even
            // when polling is already running.
            _installCookieFilters[installCookie] = resolvableMachineName;
            if (_isPollingStarted)
                return;

            // Checked again under the lock so that two racing first calls create only one
            // PollingTask. The first tick comes one polling interval after creation.
            lock (_pollingTimerGuard)
            {
                if (_isPollingStarted)
                    return;

                _pollingTask?.Dispose();

                _pollingTask = new PollingTask(PollingEventAsync, _pollingInterval, _pollingInterval);
                _isPollingStarted = true;
            }
        }

        public void Dispose()
        {
            lock (_pollingTimerGuard)
            {
                if (_pollingTask == null)
                {
                    return;
                }

                _pollingTask.Dispose();
                _pollingTask = null;
                // After Dispose, _isPollingStarted stays true, so later AddFilter calls store
                // filters without starting a new timer.
                _agentInstallStatusProgress = null;
            }
        }

        #endregion

        #region Private methods

        private async Task FilterAndNotifyChangesAsync()
        {
            // Works on a snapshot of the cookies; a cookie added after this point is looked up on
            // the next tick.
            IReadOnlyCollection<Guid> lookupKeys = _installCookieFilters.Keys.AsReadOnlyCollection();
            IReadOnlyList<AgentInstallStatus> statuses;
            try
            {
                var repository = RepositoryFactory.Current.CreateInstance<IAgentPushInstallRepository>();
                statuses = await repository.FindStatusesAsync(lookupKeys,
                    CancellationToken.None).ConfigureAwait(false);
            }
            catch (DbAccessLayerException ex)
            {
                Trace.Out().Error(ex);
                return;
            }

            // No matching rows means nothing is reported, not even an empty collection.
            if (statuses.Count == 0)
            {
                return;
            }

            var result = new List<MonitoredAgentInstallStatus>();
            foreach (AgentInstallStatus status in statuses)
            {
                String resolvableMachineName;
                // Skips statuses whose cookie was removed between the snapshot and now.
                if (_installCookieFilters.TryGetValue(status.InstallPackage, out resolvableMachineName) == false)
                    continue;

                var monitoredStatus = new MonitoredAgentInstallStatus(status,
                    String.IsNullOrEmpty(resolvableMachineName) ? status.MachineName : resolvableMachineName,
                    status.InstallPackage);

                String machineName;
                // A succeeded install is removed so it is not looked up again, but it is still
                // added to this tick's report; a failed remove only logs a warning.
                if (monitoredStatus.HasSucceeded &&
                    !_installCookieFilters.TryRemove(status.InstallPackage, out machineName))
                {
                    Trace.Out().Warning("Didn't remove '{0}'", status.InstallPackage);
                }

                result.Add(monitoredStatus);
            }

            if (result.Count > 0)
            {
                _agentInstallStatusProgress.Report(result);
            }
        }

        private async Task PollingEventAsync(CancellationToken cancellationToken)
        {
            try
            {
                var now = DateTime.UtcNow;
                var repository = RepositoryFactory.Current.CreateInstance<IAgentPushInstallRepository>();
                // Each cutoff is now minus a timeout, paired with a waiting state and its timeout
                // state. With a ten-minute registration timeout, DeployedAwaitingContact goes with
                // RegistrationTimeout at now minus ten minutes, and RegisteredAwaitingCheckIn goes
                // with InitialCheckInTimeout using the check-in timeout. This runs on every tick,
                // even when no filters are held.
                await repository.UpdateTimeoutsAsync(now - _registrationTimeout, AgentInstallState.DeployedAwaitingContact,
                    AgentInstallState.RegistrationTimeout, now - _checkInTimeout, AgentInstallState.RegisteredAwaitingCheckIn,
                    AgentInstallState.InitialCheckInTimeout, now, cancellationToken).ConfigureAwait(false);
                if (_installCookieFilters.IsEmpty)
                {
                    return;
                }
                await FilterAndNotifyChangesAsync().ConfigureAwait(false);
            }
            catch (DbAccessLayerException ex)
            {
                Trace.Out().Error(ex);
            }
            catch (TransactionException ex)
            {
                Trace.Out().Error(ex);
            }
            catch (TimeoutException ex)
            {
                Trace.Out().Error(ex);
            }
        }

        #endregion

        #region Private fields

        private readonly TimeSpan _checkInTimeout;
        private readonly ConcurrentDictionary<Guid, String> _installCookieFilters;
        private readonly TimeSpan _pollingInterval;

        private readonly TimeSpan _registrationTimeout;
        private IProgress<IReadOnlyCollection<MonitoredAgentInstallStatus>> _agentInstallStatusProgress;

        private readonly Object _pollingTimerGuard = new Object();
        private Boolean _isPollingStarted;
        private PollingTask _pollingTask;

        #endregion
    }
}
