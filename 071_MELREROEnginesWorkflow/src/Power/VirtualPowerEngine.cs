/*
 * Runs one virtual-machine power command end to end using the VMware.Vim client library. The
 * static RunAsync deserializes the command and builds an engine that owns a
 * VirtualPowerStateExecution. That object starts each power change and reports per-machine status
 * to the command's receiver. The private RunAsync connects to the inventory server and then walks
 * every specification: it looks up the machine and starts its change, or reports the machine as
 * cancelled or failed. Any status work still running is awaited before a final completion notice
 * is sent, and the engine is disposed last.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using System.Threading.Tasks;
using JetBrains.Annotations;
using MELRERO.Core;
using MELRERO.Engines.Client.Power;
using MELRERO.Engines.Serialization;
using MELRERO.Virtual.Vim;
using VMware.Vim;
using Task = System.Threading.Tasks.Task;

namespace MELRERO.Engines.Workflow.Power
{
    public sealed class VirtualPowerEngine : IDisposable
    {
        public static readonly Guid EngineId = new Guid(0x7FA605F3, 0xEAC4, 0x455F, 0x82, 0x6D, 0x34, 0x4D, 0xC6, 0x3A,
            0x6F, 0x3C);

        /// <summary>
        /// Entry point: the engine is created inside a using block, so its status client is
        /// disposed only after the run's awaited work, including the completion notice, has
        /// finished or thrown.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0",
            Justification = "Null checks are done by the serializer.")]
        public static async Task RunAsync(byte[] serializedCommand, Guid runId, CancellationToken cancellationToken)
        {
            Argument.NotNull(serializedCommand, "serializedCommand");

            var command = CommandSerializer.ParseMessage<VirtualPowerCommand>(serializedCommand);
            using (var engine = new VirtualPowerEngine(command, runId))
                await engine.RunAsync(cancellationToken).ConfigureAwait(false);
        }

        public void Dispose()
        {
            // Dispose can be called repeatedly; the field is nulled after the first call so later
            // calls return early.
            if (_virtualPowerStateExecution == null)
                return;

            _virtualPowerStateExecution.Dispose();
            _virtualPowerStateExecution = null;
        }

        private VirtualPowerEngine(VirtualPowerCommand command, Guid runId)
        {
            _command = command;
            _runId = runId;
            // The engine owns this execution object and releases it in Dispose.
            _virtualPowerStateExecution = new VirtualPowerStateExecution(command.ReceiverUri);
        }

        /// <summary>
        /// Reports every specification in the command as cancelled, whether or not it was already
        /// processed. It is reached when cancellation escapes the connection or the per-spec loop.
        /// </summary>
        private void HandleCancel()
        {
            foreach (VirtualPowerSpecification spec in _command.VirtualPowerSpecifications)
            {
                // Notifications are queued in _tasks rather than awaited here; the finally block
                // in RunAsync waits for them before sending completion.
                _tasks.Add(Task.Run(() => _virtualPowerStateExecution.OnPowerStateChangeCancelled(_runId, spec)));
            }

        }

        /// <summary>
        /// Marks every specification as failed with the same exception, queuing the reports in
        /// _tasks like HandleCancel.
        /// </summary>
        private void HandleConnectionError(Exception ex)
        {
            foreach (var spec in _command.VirtualPowerSpecifications)
            {
                _tasks.Add(Task.Run(() => _virtualPowerStateExecution.OnPowerStateChangeFailed(_runId, spec, ex)));
            }
        }

        private async Task RunAsync(CancellationToken cancellationToken)
        {
            try
            {
                // The inventory connection lives only for the per-spec loop and is disposed before
                // any catch or finally below runs.
                using (var model = new VirtualInventoryModel(_command.InventoryServerName, _command.GetCertificateThumbprint(), _command.ServerCredential, _command.Port))
                {
                    await model.ConnectAsync(cancellationToken).ConfigureAwait(false);
                    await RunAsync(model, cancellationToken).ConfigureAwait(false);
                }
            }
            catch (VirtualServerConnectionException ex)
            {
                // Connection and client errors are logged and turned into per-machine failures,
                // then swallowed, so the caller sees a normal finish.
                Trace.Out().Error(ex);
                HandleConnectionError(ex);
            }
            catch (VimClientException ex)
            {
                Trace.Out().Error(ex);
                HandleConnectionError(ex);
            }
            catch (OperationCanceledException)
            {
                Trace.Out().Information("Operation canceled");

                HandleCancel();
            }
            catch (Exception ex)
            {
                // Unexpected errors are reported per machine (OnPowerStateChangeFailed logs each
                // one) and rethrown; the finally block still runs first.
                HandleConnectionError(ex);
                throw;
            }
            finally
            {
                // Waiting here makes sure every per-machine status reaches the receiver before the
                // completion notice.
                await Task.WhenAll(_tasks).ConfigureAwait(false);
                Trace.Out().Information("Complete");

                _virtualPowerStateExecution.OnPowerTaskComplete(_runId);
            }
        }

        /// <summary>
        /// Processes specifications in order. After cancellation is requested, the remaining specs
        /// are reported cancelled instead of started, while changes already started keep running.
        /// Each spec's failure is reported on its own so the loop can go on, except for unexpected
        /// exceptions, which end the loop.
        /// </summary>
        private async Task RunAsync(VirtualInventoryModel model, CancellationToken cancellationToken)
        {
            var tasks = new List<Task>();

            try
            {
                foreach (VirtualPowerSpecification spec in _command.VirtualPowerSpecifications)
                {
                    if (cancellationToken.IsCancellationRequested)
                    {
                        // CancellationToken.None is passed because a cancelled token would stop
                        // Task.Run from ever starting the notification.
                        tasks.Add(Task.Run(() => _virtualPowerStateExecution.OnPowerStateChangeCancelled(_runId, spec), CancellationToken.None));
                        continue;
                    }

                    try
                    {
                        // Lookup happens inside the try, so a machine that cannot be found only
                        // fails its own spec.
                        var request = VirtualPowerStateInfo.CreatePowerOnInfo(model.FindVmByInventoryPath(spec.InventoryPath), spec.MachineUid, _runId, _command.Action);
                        tasks.Add(_virtualPowerStateExecution.StartExecutePowerStateChangeAsync(request));
                    }
                    catch (VimClientException ex)
                    {
                        Trace.Out().Error(ex);
                        tasks.Add(Task.Run(() => _virtualPowerStateExecution.OnPowerStateChangeFailed(_runId, spec, ex), CancellationToken.None));
                    }
                    catch (OperationCanceledException)
                    {
                        Trace.Out().Information("Operation cancelled");

                        tasks.Add(Task.Run(() => _virtualPowerStateExecution.OnPowerStateChangeCancelled(_runId, spec), CancellationToken.None));
                    }
                    catch (Exception ex)
                    {
                        tasks.Add(Task.Run(() => _virtualPowerStateExecution.OnPowerStateChangeFailed(_runId, spec, ex), CancellationToken.None));
                        // Rethrowing ends the loop; later specs get no status from this method and
                        // the exception reaches the outer RunAsync.
                        throw;
                    }
                }
            }
            finally
            {
                // Runs even when the loop throws, so started changes and queued notifications
                // finish before the caller disposes the inventory model.
                await Task.WhenAll(tasks).ConfigureAwait(false);
            }
        }

        private readonly VirtualPowerCommand _command;
        private readonly Guid _runId;
        /// <summary>
        /// Not readonly because Dispose clears it.
        /// </summary>
        private VirtualPowerStateExecution _virtualPowerStateExecution;
        /// <summary>
        /// Collects notification tasks queued by HandleCancel and HandleConnectionError; awaited
        /// once in RunAsync's finally block.
        /// </summary>
        private readonly List<Task> _tasks = new List<Task>();
    }
}
