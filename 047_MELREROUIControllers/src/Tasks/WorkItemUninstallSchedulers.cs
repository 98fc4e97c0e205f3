/*
 * Removes the scheduler from each machine in a fixed list, one machine at a time, as a cancellable
 * work item that reports step progress. RunAsync picks a console configuration once, then walks
 * the machines from last to first, reporting progress and awaiting UninstallSchedulerAsync for
 * each. That helper resolves the connection method, address and credential, builds a scheduler
 * client and asks it to uninstall. A failure on one machine does not stop the loop; it is added to
 * a shared bag of messages. After the loop the collected messages are published together as one
 * error message, and cancellation is checked between steps so the item can stop early with a
 * Canceled result.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.Core;
using MELRERO.Core.Collections.Generic;
using MELRERO.Core.Diagnostics;
using MELRERO.Data.Protect.Console;
using MELRERO.Data.Protect.Machines;
using MELRERO.Data.Services.Configuration;
using MELRERO.Data.Services.Credentials;
using MELRERO.Data.Services.Machines;
using MELRERO.Deployment.Protect.Scheduling;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.Controllers.Credentials;
using MELRERO.UI.Controllers.Machines;
using Machine = MELRERO.UI.Controllers.Machines.Machine;
using MELRERO.UI.Controllers.Properties;

namespace MELRERO.UI.Controllers.Tasks
{
    /// <summary>
    /// Uninstalls schedulers on multiple target machines as a work item.
    /// </summary>
    public sealed class WorkItemUninstallSchedulers : WorkItem
    {
        /// <summary>
        /// Holds one formatted message per failed machine, whether the failure came from a returned
        /// error or a thrown exception; a ConcurrentBag does not enumerate in insertion order, so
        /// the published messages need not follow machine order.
        /// </summary>
        private readonly ConcurrentBag<string> _errors = new ConcurrentBag<string>();
        private readonly IReadOnlyList<Machine> _machines;

        private readonly IProgress<StepProgress> _progressChanged;

        /// <summary>
        /// Initialise a new instance.
        /// </summary>
        /// <param name="machines">The collection of machines to uninstall schedulers from.</param>
        /// <param name="progressChanged">The progress monitor for reporting work item progress.</param>
        public WorkItemUninstallSchedulers(IReadOnlyCollection<Machine> machines, IProgress<StepProgress> progressChanged)
            : base(string.Format(CultureInfo.InvariantCulture, "workItem.delete.schedulers.count.{0}", machines.Count))
        {
            Argument.NotNull(machines, "machines");
            Argument.NotNull(progressChanged, "progressChanged");

            _progressChanged = progressChanged;
            // Kept as an indexed list so RunAsync can walk it by position from the end.
            _machines = machines.AsReadOnlyList();
        }

        /// <inheritdoc />
        public override async Task<ActionResult> RunAsync(PropertyBag state, CancellationToken cancellationToken)
        {
            Argument.NotNull(state, "state");

            Register(cancellationToken);
            // Checked before any work so that an already cancelled token gives Canceled without
            // loading the console configuration or contacting any machine.
            if (cancellationToken.IsCancellationRequested)
            {
                Cancel();
                Result = ActionResult.Canceled;
                return Result;
            }

            // Get the best console configuration.
            var defaultConsoleConfig = await ConsoleController.SelectConsoleConfigurationAsync(cancellationToken).ConfigureAwait(false);

            // Run for each selected machine. Go backwards because the decision to consider 
            // an action complete is based on the first item in the collection completing.
            for (var i = _machines.Count - 1; i > -1; i--)
            {
                // Grab the machine for diagnostic purposes and for the scheduler constructor.
                var machine = _machines[i];

                // Report on and description of this work item.
                var progressText = string.Format(CultureInfo.CurrentCulture, Resources.ConnectingTo_1, machine.MachineName);
                // Counts up as i counts down: with three machines, i = 2, 1, 0 gives steps 1, 2
                // and 3 of 3. The subtraction is done in long and then narrowed to int for
                // StepProgress.
                var progressSteps = (long)_machines.Count - i;
                _progressChanged.Report(new StepProgress((int)progressSteps, _machines.Count, progressText));

                // UninstallSchedulerAsync handles only a single machine at a time.
                await UninstallSchedulerAsync(machine, defaultConsoleConfig, cancellationToken).ConfigureAwait(false);

                // Also picks up a cancellation that UninstallSchedulerAsync noticed and returned
                // from, so the remaining machines are skipped.
                if (cancellationToken.IsCancellationRequested)
                {
                    Cancel();
                    Result = ActionResult.Canceled;
                    return Result;
                }
            }

            // Publish all errors. We don't want individual message boxes for potentially many machines.
            if (!_errors.IsEmpty)
                EventAggregator?.Publish(new ErrorMessage(_errors));

            // Reached after every machine was attempted, and it replaces whatever Result the last
            // helper call set. It is Completed even when some machines failed, because their
            // failures are carried in the published error message instead.
            Result = ActionResult.Completed;
            return Result;
        }

        /// <summary>
        /// Handles one machine and never throws to its caller: every outcome becomes a Result value
        /// and, on failure, also an entry in _errors.
        /// </summary>
        private async Task UninstallSchedulerAsync(Machine machine, ConsoleConfiguration defaultConsoleConfig, CancellationToken cancellationToken)
        {
            try
            {
                // Prepare a scheduler client for communicating with the machine.
                var machineDetails = await MachineController.FindDetailsAsync(machine.ManagedMachineId, cancellationToken).ConfigureAwait(false);
                // A machine without an IP address is given IPAddress.None, so the details item
                // always has an address.
                var targetMachine = new ManagedMachineDetailsItem(machineDetails, machine.IPAddress ?? IPAddress.None);

                var connectionMethod = targetMachine.Details.ConnectionMethod;
                // When the machine's details name no connection method, the method from the
                // console settings in the loaded environment is used instead.
                if (targetMachine.Details.ConnectionMethod == ConnectionMethod.None)
                {
                    var environment = await STEnvironment.LoadEnvironmentSettingsAsync(cancellationToken).ConfigureAwait(false);
                    connectionMethod = environment.ConsoleSettings.ConnectionMethod;
                }
                // SSH connects by machine name; any other method prefers the IP address text and
                // falls back to the name only when no address is known.
                var resolvedMachineName = connectionMethod == ConnectionMethod.SSH ? machine.MachineName : (machine.IPAddress?.ToString() ?? machine.MachineName);

                // Checked between each awaited step so that a cancellation stops before the next
                // remote call; the caller then sees the token and ends the loop.
                if (cancellationToken.IsCancellationRequested)
                {
                    Cancel();
                    Result = ActionResult.Canceled;
                    return;
                }
                var credential = await CredentialController.Create().FindMachineCredentialAsync(targetMachine.Id, cancellationToken).ConfigureAwait(false);

                if (cancellationToken.IsCancellationRequested)
                {
                    Cancel();
                    Result = ActionResult.Canceled;
                    return;
                }
                var schedulerClient = new STSchedulerClient(targetMachine, resolvedMachineName, defaultConsoleConfig.SchedulerPort, credential, EventAggregator);

                // Wait for the execution to finish uninstalling
                if (cancellationToken.IsCancellationRequested)
                {
                    Cancel();
                    Result = ActionResult.Canceled;
                    return;
                }
                // A null result means the scheduler was removed; otherwise the returned error's
                // message is put into the user-facing text.
                var error = await schedulerClient.UninstallSchedulerAsync(cancellationToken).ConfigureAwait(false);
                if (error == null)
                {
                    // No errors were returned.
                    Trace.Out().Information("Uninstalled scheduler on machine '{0}'.", machine.MachineName);
                    Result = ActionResult.Completed;
                }
                else
                {
                    var errorMessage = string.Format(CultureInfo.CurrentCulture, Resources.SchedulerUninstallFailed_2, machine.MachineName, error.Message);
                    _errors.Add(errorMessage);
                    Trace.Out().Warning(errorMessage);
                    Result = ActionResult.Failed;
                }
            }
            catch (Exception ex)
            {
                // Catches every exception, including an OperationCanceledException thrown by an
                // awaited call, so one failing machine is recorded as Failed and the loop moves
                // on. The exception object itself is formatted into the message, so its full text
                // appears there.
                var errorMessage = string.Format(CultureInfo.CurrentCulture, Resources.SchedulerUninstallFailed_2, machine.MachineName, ex);
                _errors.Add(errorMessage);
                Trace.Out().Warning(errorMessage);
                Result = ActionResult.Failed;
            }
        }
    }
}
