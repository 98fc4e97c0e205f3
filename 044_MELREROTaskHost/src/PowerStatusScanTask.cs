/*
 * Runs a power status scan over machines deserialized from text. RunAsync loads the machines and
 * stops if none are found. RunScanAsync builds a work-item controller around a PowerStatusScan,
 * awaits it and checks its operation id to tell whether the scan started.
 */
namespace MELRERO.TaskHost
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;
    using MELRERO.BusinessObjects;
    using MELRERO.Core.Messaging;
    using MELRERO.UI.Controllers;
    using MELRERO.UI.Controllers.Configuration;
    using MELRERO.UI.Controllers.Scheduling;
    using MELRERO.UI.Controllers.Tasks;

    internal sealed class PowerStatusScanTask
    {
        private readonly string _scanName;
        private readonly string _serializedTargetMachines;

        private Guid _scanId;

        internal PowerStatusScanTask(string serializedTargetMachines, string scanName)
        {
            _serializedTargetMachines = serializedTargetMachines;
            _scanName = scanName;
        }

        internal async Task RunAsync(CancellationToken cancellationToken)
        {
            // The serialized machine list is loaded first; an empty result ends the run with an
            // informational log, not an error.
            var targetMachines = await TargetMachines.LoadAsync(_serializedTargetMachines, EventAggregator.CreateDefault(), cancellationToken).ConfigureAwait(false);
            if (targetMachines.IsEmpty)
            {
                Trace.Out().Information("No machines were found to scan.");
                return;
            }

            Trace.Out().Information("Starting power status scan.");
            await RunScanAsync(targetMachines, cancellationToken).ConfigureAwait(false);
        }

        private async Task RunScanAsync(TargetMachines targetMachines, CancellationToken cancellationToken)
        {
            var scanOptions = await ConsoleOptionsController.LoadScanOptionsAsync(cancellationToken).ConfigureAwait(false);
            var controller = await WorkItemFactory.CreatePowerStatusScanTaskAsync(new PowerStatusScan(targetMachines, _scanName), scanOptions, EventAggregator.CreateDefault(), cancellationToken).ConfigureAwait(false);
            // The run is started before the progress log and awaited afterwards, so the log
            // appears while the scan is already running.
            var task = controller.RunAsync();

            Trace.Out().Information("Started power status scan. Waiting for completion...");
            await task.ConfigureAwait(continueOnCapturedContext: false);

            // An empty operation id after completion marks a scan that never started; it is logged
            // as an error but not thrown.
            _scanId = controller.FindOperationId();

            Trace.Out().Information("Completion event received. All done.");
            if (_scanId == Guid.Empty)
            {
                Trace.Out().Error("Power status scan could not be started.");
            }
        }
    }
}
