/*
 * Wakes the machines listed in a scheduled task's argument. RunAsync parses the id list, looks the
 * machines up, then runs a power wake-on-LAN work item over their summaries and awaits it. Callers
 * await RunAsync once, then dispose the object to release the linked cancellation source that
 * RunAsync creates.
 */
namespace MELRERO.TaskHost
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;
    using MELRERO.Core.Messaging;
    using MELRERO.UI.Controllers;
    using MELRERO.UI.Controllers.Machines;
    using MELRERO.UI.Controllers.Scheduling;

    /// <summary>
    /// Wakes the machines named by a scheduled wake-on-LAN task and waits for the work item to
    /// complete.
    /// </summary>
    internal sealed class WakeOnLanTask : IDisposable
    {
        private readonly string _serializedTargetMachines;

        private CancellationTokenSource _cancellation;

        internal WakeOnLanTask(string serializedTargetMachines)
        {
            _serializedTargetMachines = serializedTargetMachines;
        }

        internal async Task RunAsync(CancellationToken cancellationToken)
        {
            // The task argument is the list of managed machine ids the scheduler wrote.
            var managedMachineIds = new HashSet<int>(ScheduleConsoleTask.ReadWakeOnLanInput(_serializedTargetMachines));
            // The linked source stops the lookup when the caller's token is cancelled; the work
            // item's RunAsync is started without a token.
            _cancellation = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);

            var eventAggregator = EventAggregator.CreateDefault();
            var machines = await MachineController.FindMachinesAsync(managedMachineIds, eventAggregator, _cancellation.Token).ConfigureAwait(false);
            // When no machines are found, no work item is created and the run ends after a trace
            // message.
            if (machines.Count == 0)
            {
                Trace.Out().Information("No machines were found to wake.");
                return;
            }

            Trace.Out().Information("Starting wake-on-LAN for {0} machine(s).", machines.Count);
            var controller = WorkItemFactory.CreatePowerWakeOnLanTask(machines.ToMachineSummaries(), eventAggregator);
            await controller.RunAsync().ConfigureAwait(false);
            Trace.Out().Information("Wake-on-LAN completed.");
        }

        public void Dispose()
        {
            // The null check covers disposal without a run, and clearing the field makes a second
            // Dispose do nothing.
            _cancellation?.Dispose();
            _cancellation = null;
        }
    }
}
