/*
 * Runs one wake-on-LAN job. The static RunAsync deserializes a WakeOnLanCommand, builds an engine
 * for it and disposes the engine when the job ends. Machines listed as missing WOL data get a
 * Failed power-state report. Machines with WOL data get a WakeOnLanInfo whose power change starts
 * on the thread pool. All these tasks go into one list and are awaited together, and completion
 * for the run id is then reported through the same RemotePowerStateExecution.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Engines.Client.Power;
using MELRERO.Engines.Serialization;
using MELRERO.Services.Interfaces.Console.Power;
using MELRERO.Engines.Workflow.Properties;

namespace MELRERO.Engines.Workflow.Power
{
    public sealed class WakeOnLanEngine : IDisposable
    {
        public static readonly Guid EngineId = new Guid("49e42f31-ec3e-460a-8b78-d17d8bbc7ab1");

        private readonly WakeOnLanCommand _command;
        private readonly Guid _runId;
        /// <summary>
        /// Filled only by the instance RunAsync, with one entry per machine across both lists. A
        /// command with no machines awaits an empty list and completes at once.
        /// </summary>
        private readonly System.Collections.Generic.List<Task> _tasks = new System.Collections.Generic.List<Task>();

        /// <summary>
        /// Not readonly, so that Dispose can null it and a second Dispose returns early.
        /// </summary>
        private RemotePowerStateExecution _remotePowerStateExecution;

        private WakeOnLanEngine(WakeOnLanCommand command, Guid runId)
        {
            _command = command;
            _runId = runId;
            _remotePowerStateExecution = new RemotePowerStateExecution(command.ReceiverUri);
        }

        /// <summary>
        /// Close underlying resources.
        /// </summary>
        public void Dispose()
        {
            if (_remotePowerStateExecution == null) return;

            _remotePowerStateExecution.Dispose();
            _remotePowerStateExecution = null;
        }

        /// <summary>
        /// Asynchronous wake up the hosts specified within the <paramref name="serializedCommand"/>.
        /// </summary>
        /// <param name="serializedCommand">The serialized command.</param>
        /// <param name="runId">An unique indentifier for this execution.</param>
        /// <param name="cancellationToken">Used to cancel the operation.</param>
        /// <returns> An awaitable task. </returns>
        [SuppressMessage("Microsoft.Usage", "CA2202:DoNotDisposeObjectsMultipleTimes", Justification = "Null checks are in place")]
        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "No not allocate but assigned object to Dispose method")]
        public static async Task RunAsync(byte[] serializedCommand, Guid runId, CancellationToken cancellationToken)
        {
            Argument.NotNull(serializedCommand, nameof(serializedCommand));

            var command = CommandSerializer.ParseMessage<WakeOnLanCommand>(serializedCommand);
            // The using block disposes the engine only after the awaited run, including its
            // completion report in the finally block, has finished.
            using (var wakeOnLanEngine = new WakeOnLanEngine(command, runId))
            {
                await wakeOnLanEngine.RunAsync(cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Notifies of the missing hardware asset scan. Attempt to WOL is not made.
        /// </summary>
        /// <param name="wakeOnLanMachine">The wake on lan machine.</param>
        /// <param name="cancellationToken">If the WOL operation should be cancelled.</param>
        /// <returns>An awaitable task.</returns>
        private Task ReportErrorAsync(WakeOnLanMachine wakeOnLanMachine, CancellationToken cancellationToken)
        {
            PowerStateMessage powerStateMessage;
            
            if(cancellationToken.IsCancellationRequested)
                return Task.CompletedTask;

            // An Unknown machine type means no hardware asset scan exists for the machine. Every
            // other type is reported as an offline hosted machine that cannot be woken over LAN.
            if (wakeOnLanMachine.MachineType == ResultEntities.MachineType.Unknown)
            {
                Trace.Out().Verbose("{0}: {1}", wakeOnLanMachine.Name, Resources.ErrorMissingHardwareAssetScan);
                powerStateMessage = new PowerStateMessage(PowerStateStatusType.Failed, _runId, wakeOnLanMachine.MachineId, Resources.ErrorMissingHardwareAssetScan);    
            }
            else
            {
                Trace.Out().Verbose("{0}: {1}", wakeOnLanMachine.Name, Resources.ErrorOfflineHostedNotWolSupported);
                powerStateMessage = new PowerStateMessage(PowerStateStatusType.Failed, _runId, wakeOnLanMachine.MachineId, Resources.ErrorOfflineHostedNotWolSupported);
            }

            // If the token is cancelled before the pool starts this delegate, the task ends
            // Canceled and no report is sent. Task.WhenAll then ends Canceled too, unless another
            // task faulted.
            return Task.Run(() => { _remotePowerStateExecution.Report(powerStateMessage); }, cancellationToken);
        }

        /// <summary>
        /// Internal execution of the WOL command.
        /// </summary>
        private async Task RunAsync(CancellationToken cancellationToken)
        {
            try
            {
                foreach (var machine in _command.MissingWakeOnLanMachines)
                {
                    _tasks.Add(ReportErrorAsync(machine, cancellationToken));
                }

                foreach (var machine in _command.WakeOnLanMachines)
                {
                    _tasks.Add(RunAsync(machine, cancellationToken));
                }

                // Waits for every task even if some fail. The await then rethrows the failure or
                // cancellation, which reaches the caller after the finally block has run.
                await Task.WhenAll(_tasks).ConfigureAwait(false);
            }
            finally
            {
                // Placed in finally so that listeners get completion for the run id on success,
                // failure or cancellation alike.
                _remotePowerStateExecution.ReportComplete(_runId);
            }
        }

        /// <summary>
        /// Wakes up a host. Specifications may include both IPv4 and IPv6 specifications.
        /// </summary>
        private Task RunAsync(WakeOnLanMachine wakeOnLanMachine, CancellationToken cancellationToken)
        {
            if(cancellationToken.IsCancellationRequested)
                return Task.CompletedTask;

            // Validation in CreateWakeOnLanInfo runs here on the calling thread. Any exception it
            // raises leaves the loop directly instead of passing through Task.WhenAll.
            var wakeOnLanInfo = WakeOnLanInfo.CreateWakeOnLanInfo(wakeOnLanMachine.Name, wakeOnLanMachine.MachineId, _runId, wakeOnLanMachine.IPAddress, wakeOnLanMachine.WakeOnLanSpecifications);

            // Each machine's power change runs as its own pool task, so machines are woken in
            // parallel while sharing one RemotePowerStateExecution.
            return Task.Run(() => { _remotePowerStateExecution.ChangeSinglePowerState(wakeOnLanInfo); }, cancellationToken);
        }
    }
}
