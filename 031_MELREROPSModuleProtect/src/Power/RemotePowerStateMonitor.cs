/*
 * Receives power-state status callbacks for one command through a hosted service endpoint and
 * forwards each, tagged with the machine's name, to a progress callback. CreateAsync builds the
 * monitor and opens the listener, so callers only get an object that is already receiving. The
 * service behaviour keeps one instance serving concurrent calls, which the base class needs
 * because it hosts this very object. Every OnStatus call restarts the base inactivity timeout.
 */
using MELRERO.Core;
using MELRERO.Data.Protect.Machines;
using MELRERO.Services.Interfaces.Console.Power;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;

namespace MELRERO.PSModule.Protect.Power
{
    [ServiceBehavior(Namespace = "http://schemas.calvavex.com/Services/Protect/Power", ConcurrencyMode = ConcurrencyMode.Multiple, InstanceContextMode = InstanceContextMode.Single)]
    public sealed class RemotePowerStateMonitor : StatusListenerOperationMonitor, IPowerStateStatus
    {
        #region Members

        /// <summary>
        /// Maps managed machine ID to machine name using the summaries given at construction.
        /// ToDictionary throws if two summaries share an ID.
        /// </summary>
        private readonly Dictionary<int, string> _machineIdToName;
        private readonly Action<RemotePowerStateEventArgs> _onProgress;

        #endregion

        #region Constructor

        private RemotePowerStateMonitor(Guid commandId, Uri receiverUri, IReadOnlyList<MachineSummary> machineSummaries, TimeSpan operationTimeout, Action<RemotePowerStateEventArgs> onProgress)
            : base(commandId, operationTimeout, receiverUri)
        {
            _onProgress = onProgress;
            _machineIdToName = machineSummaries.ToDictionary(k => k.ManagedMachineId, n => n.MachineName);
        }

        #endregion

        #region Methods

        [SuppressMessage("Design", "CA1726:UsePreferredTerms", MessageId = "Complete", Justification = "Inherited API method signature from IPowerStateStatus")]
        public void OnComplete(Guid contextId)
        {
            // Delegates to the inherited completion, which stops the inactivity timer before
            // finishing.
            OnComplete();
        }

        /// <summary>
        ///     Handles a status message for the remote power state operation.
        /// </summary>
        /// <param name="data">Details includes the ID of the command, the ID of the machine that has successfully turned on, and an empty string.</param>
        public void OnStatus(PowerStateMessage data)
        {
            Argument.NotNull(data, nameof(data));

            // Restarting the timeout here means the operation is cancelled only after a full
            // operationTimeout passes with no status at all.
            ResetActivityTimeout();

            // A MachineId not present in the summaries makes the indexer throw
            // KeyNotFoundException before the callback runs.
            _onProgress.Invoke(new RemotePowerStateEventArgs(data, _machineIdToName[data.MachineId]));
        }

        #endregion

        internal static async Task<RemotePowerStateMonitor> CreateAsync(Guid comandId, Uri receiverUri, IReadOnlyList<MachineSummary> machineSummaries, TimeSpan operationTimeout, Action<RemotePowerStateEventArgs> onProgress)
        {
            RemotePowerStateMonitor monitor = new RemotePowerStateMonitor(comandId, receiverUri, machineSummaries, operationTimeout, onProgress);
            try
            {
                await monitor.OpenStatusListenerAsync().ConfigureAwait(false);
            }
            catch (Exception)
            {
                // If opening fails, the monitor is disposed, which releases its host and timer,
                // and the original exception is rethrown unchanged.
                monitor.Dispose();
                throw;
            }
            return monitor;
        }
    }
}
