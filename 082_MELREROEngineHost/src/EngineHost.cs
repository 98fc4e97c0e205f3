/*
 * Runs one engine host instance. It opens a named-pipe service endpoint derived from the instance
 * id, then loops. Each pass starts a background attempt to take the next queued command and
 * collects attempts that have finished. Commands are dequeued one per pass but never awaited by
 * the loop, so several engines can run at once, each with a token linked to the host token. The
 * loop ends when the host token is cancelled, or when the idle timer reports ten minutes with
 * nothing queued or active.
 */
using System;
using System.Globalization;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Engines.Policy;
using MELRERO.Engines.Workflow.Asset;
using MELRERO.Engines.Workflow.Deployment;
using MELRERO.Engines.Workflow.HypervisorPatch;
using MELRERO.Engines.Workflow.Patch;
using MELRERO.Engines.Workflow.Power;
using MELRERO.Engines.Workflow.PowerStatus;
using MELRERO.ServiceModel;

namespace MELRERO.EngineHost
{
    using ServiceHost = System.ServiceModel.ServiceHost;

    /// <summary>
    /// Runs the process that hosts the <see cref="IEngineHost"/> service and the related background engine worker.
    /// </summary>
    internal static class EngineHost
    {
        internal static async Task RunAsync(
            Guid instanceId,
            CancellationToken cancellationToken,
            IProgress<CommandMessage> commandStatusReceiver)
        {
            var outstandingTasks = new OutstandingTasks();

            // Disposal runs in reverse order: the running event and service host are released
            // before the queue they feed, and the idle timer last.
            using (var idleDown = new IdleDownTimer(TimeSpan.FromMinutes(10)))
            using (var queue = new CommandQueue())
            using (var serviceHost = new ServiceHost(
                new EngineHostService(queue),
                CreateEndpointAddress(instanceId)))
            using (var running = new EventWaitHandle(false, EventResetMode.ManualReset, CreateRunningEventName(instanceId), out bool isNew))
            {
                Trace.Out().Information("Running event created, new: {0}.", isNew);

                // Listening starts before the running event is set, so anyone who sees the event
                // set can rely on the endpoint being open.
                await StartListeningAsync(serviceHost).ConfigureAwait(continueOnCapturedContext: false);
                running.Set();

                try
                {
                    // Checked on every pass. With an empty queue and no active command, this arms
                    // the idle timer. Only after the timer fires does it return true and end the
                    // loop.
                    while (!idleDown.ShouldShutdown(queue.HasQueuedOrActiveWork))
                    {
                        // Host cancellation ends the loop with OperationCanceledException. The
                        // exception propagates to the caller after the finally resets the running
                        // event.
                        cancellationToken.ThrowIfCancellationRequested();

                        // Started but not awaited. The task yields at once and then tries to
                        // dequeue; if the queue is already empty, it returns without doing
                        // anything.
                        outstandingTasks.Add(
                            ProcessNextCommandAsync(queue, cancellationToken, commandStatusReceiver));

                        // Only tasks that have already finished are awaited, so a long-running
                        // command never holds up the loop. Critical failures from those tasks are
                        // rethrown here.
                        await outstandingTasks.ObserveCompletedAsync().ConfigureAwait(continueOnCapturedContext: false);

                        // Returns at once while items remain queued, so the loop keeps starting
                        // attempts until the queue drains. Otherwise it waits up to 10 seconds,
                        // which bounds how late an idle shutdown is noticed.
                        if (!queue.WaitForQueuedCommand(TimeSpan.FromSeconds(10), cancellationToken))
                        {
                            Trace.Out().Verbose("No new work available, keep polling.");
                        }
                    }
                }
                finally
                {
                    // Cleared on every exit path, so anyone watching no longer sees this instance
                    // as running.
                    running.Reset();
                }
            }
        }

        private static Uri CreateEndpointAddress(Guid instanceId)
        {
            return new UriBuilder(Uri.UriSchemeNetPipe, "localhost", -1,
                string.Format(CultureInfo.InvariantCulture, "MELRERO/Console/EngineHost/CommandQueue/{0}", instanceId))
                .Uri;
        }

        /// <summary>
        /// The same instance id always gives the same name, MELRERO.EngineHost_Running_{id}, so
        /// another process can open this event by name.
        /// </summary>
        private static string CreateRunningEventName(Guid instanceId)
        {
            return string.Format(CultureInfo.InvariantCulture, "MELRERO.EngineHost_Running_{0}", instanceId);
        }

        /// <summary>
        /// Tries the engine ids in turn and runs the first match. PatchDeployEngine and
        /// PatchRescanEngine are the only engines not given the command id. An id matching none
        /// throws ArgumentException, which ProcessNextCommandAsync logs as an error without
        /// stopping the host.
        /// </summary>
        private static async Task ExecuteOperationAsync(
            QueueCommand command, CancellationToken cancellationToken)
        {
            if (command.EngineId == AgentEngineId.PowerStatusEngine)
            {
                await PowerStatusOperation.RunAsync(command.Arguments, command.Id, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
                return;
            }

            if (command.EngineId == AgentEngineId.AssetEngine)
            {
                await AssetEngine.RunAsync(command.Arguments, command.Id, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
                return;
            }

            if (command.EngineId == AgentEngineId.WindowsPatchEngine)
            {
                await PatchEngine.RunAsync(command.Arguments, command.Id, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
                return;
            }

            if (command.EngineId == AgentEngineId.WindowsPatchDeployEngine)
            {
                await PatchDeployEngine.RunAsync(command.Arguments, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
                return;
            }

            if (command.EngineId == HypervisorPatchScanEngine.EngineId)
            {
                await HypervisorPatchScanEngine.RunAsync(command.Arguments, command.Id, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
                return;
            }

            if (command.EngineId == HypervisorPatchDeployEngine.EngineId)
            {
                await HypervisorPatchDeployEngine.RunAsync(command.Arguments, command.Id, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
                return;
            }

            if (command.EngineId == PatchRescanEngine.EngineId)
            {
                await PatchRescanEngine.RunAsync(command.Arguments, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
                return;
            }

            if (command.EngineId == ShutdownRestartEngine.EngineId)
            {
                await ShutdownRestartEngine.RunAsync(command.Arguments, command.Id, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
                return;
            }

            if (command.EngineId == PowerStateDeployEngine.EngineId)
            {
                await PowerStateDeployEngine.RunAsync(command.Arguments, command.Id, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
                return;
            }

            if (command.EngineId == WakeOnLanEngine.EngineId)
            {
                await WakeOnLanEngine.RunAsync(command.Arguments, command.Id, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
                return;
            }

            if (command.EngineId == VirtualPowerEngine.EngineId)
            {
                await VirtualPowerEngine.RunAsync(command.Arguments, command.Id, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
                return;
            }

            throw new ArgumentException(
                String.Format(CultureInfo.CurrentCulture, "Engine id '{0}' is not supported", command.EngineId),
                "command");
        }

        private static async Task ProcessNextCommandAsync(CommandQueue queue,
            CancellationToken cancellationToken,
            IProgress<CommandMessage> commandStatusReceiver)
        {
            // IMPORTANT - Calling 'ConfigureAwait(continueOnCapturedContext: false);' when possible will keep the continuation (or remainder) of an async method from being queued into the calling context.
            // i.e. We are going to start an outstanding operation (a background task) and do not want to block the main task loop from doing WaitForQueuedCommand.

            await Task.Yield(); // Going to spin off an outstanding command work item into the background and get back to scheduling new work.

            // The linked source is cancelled either by the host token or by CommandQueue.Cancel
            // for this command alone. It is disposed only after the finally below has called
            // Complete.
            using (var linkedSource = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken))
            {
                // Dequeue stores this source in the Active record, which is how
                // CommandQueue.Cancel reaches this command.
                QueueCommand command = queue.Dequeue(linkedSource);

                // Null when another attempt has already taken the last item.
                if (command == null)
                    return;

                try
                {
                    if (commandStatusReceiver != null)
                        commandStatusReceiver.Report(new CommandMessage(command.Id, CommandState.Started));

                    // Completed is reported only when the engine returns normally. Cancelled or
                    // failed commands get only the Started report.
                    await ExecuteOperationAsync(command, linkedSource.Token).ConfigureAwait(continueOnCapturedContext: false);

                    if (commandStatusReceiver != null)
                        commandStatusReceiver.Report(new CommandMessage(command.Id, CommandState.Completed));
                }
                catch (OperationCanceledException)
                {
                    // Not an error
                    Trace.Out().Information("Command '{0}' canceled.", command.Id);
                }
                catch (Exception error)
                {
                    // A critical exception faults this task.
                    // OutstandingTasks.ObserveCompletedAsync then rethrows it, which ends the host
                    // loop.
                    if (error.IsCritical())
                        throw;

                    // Maintain engine runtime service availability no matter what kind of failure occurs.
                    Trace.Out().Error("Error executing command '{0}': {1}", command.Id, error);
                }
                finally
                {
                    // Always runs, so the command stops counting as active work and the idle timer
                    // can start.
                    queue.Complete(command.Id);
                }
            }
        }

        /// <summary>
        /// OpenAsync is awaited before the endpoints are traced, so the logged addresses are
        /// already accepting calls.
        /// </summary>
        private static async Task StartListeningAsync(ServiceHostBase serviceHost)
        {
            await serviceHost.OpenAsync().ConfigureAwait(continueOnCapturedContext: false);

            foreach (var endpoint in serviceHost.Description.Endpoints)
            {
                Trace.Out().Information("Listening for commands at: {0}.", endpoint.ListenUri.AbsoluteUri);
            }
        }
    }
}
