/*
 * Runs a CalmeRios operation described by a Base64-encoded, XML-serialized run state. RunAsync
 * decodes and deserializes the state, then RunScanAsync picks an ad hoc or template-based
 * operation and wraps it in a work-item controller. The controller runs to completion, and its
 * operation id shows whether the run actually started.
 */
namespace MELRERO.TaskHost
{
    using System;
    using System.IO;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Xml;
    using System.Xml.Serialization;
    using MELRERO.BusinessObjects;
    using MELRERO.Core.Messaging;
    using MELRERO.UI.Controllers;
    using MELRERO.UI.Controllers.Configuration;
    using MELRERO.UI.Controllers.Scheduling;
    using MELRERO.UI.Controllers.Tasks;

    internal sealed class CalmeRioTask
    {
        private readonly string _scanName;
        private readonly string _serializedRunState;

        private Guid _scanId;

        internal CalmeRioTask(string serializedRunState, string scanName)
        {
            _serializedRunState = serializedRunState;
            // The stored name is the caller's name made file-system safe, with a timestamp added.
            _scanName = FileUtilities.CreateFileSystemSafeNameWithTimestamp(scanName);
        }

        internal async Task RunAsync(CancellationToken cancellationToken)
        {
            CalmeRioRunState runInput;
            // Invalid Base64 makes Convert.FromBase64String throw FormatException before any scan
            // work starts; the stream is read-only because it is only deserialized.
            using (var ms = new MemoryStream(Convert.FromBase64String(_serializedRunState), writable: false))
            {
                using (var reader = XmlReader.Create(ms))
                {
                    var serializer = new XmlSerializer(typeof(CalmeRioRunState));
                    runInput = (CalmeRioRunState)serializer.Deserialize(reader);
                }
            }

            Trace.Out().Information("Starting CalmeRios run.");
            await RunScanAsync(runInput, cancellationToken).ConfigureAwait(false);
        }

        private async Task RunScanAsync(CalmeRioRunState runInput, CancellationToken cancellationToken)
        {
            var targetMachines = runInput.TargetMachines;
            // A null or empty machine set ends the run with an informational log, not an error.
            if (targetMachines == null || targetMachines.IsEmpty)
            {
                Trace.Out().Information("No machines were found to scan.");
                return;
            }

            AgentlessOperation agentlessOperation;
            // A template id of zero or less selects the ad hoc script operation built from the run
            // state itself; a positive id runs the stored template with that id.
            if (runInput.TemplateId <= 0)
            {
                agentlessOperation = new ITAdHocScriptTask(targetMachines, _scanName, runInput, false);
            }
            else
            {
                agentlessOperation = new CalmeRioTemplateTask(targetMachines, _scanName, runInput.TemplateId);
            }

            var scanOptions = await ConsoleOptionsController.LoadScanOptionsAsync(cancellationToken).ConfigureAwait(false);
            var controller = await WorkItemFactory.CreateCalmeRioTaskAsync(agentlessOperation, scanOptions, EventAggregator.CreateDefault(), runInput, cancellationToken).ConfigureAwait(false);
            // Work-item errors go to a handler that only logs them, so they do not stop the await
            // below.
            controller.BindWorkItemError(WorkItemControllerWorkItemError);
            var task = controller.RunAsync();

            Trace.Out().Information("Started CalmeRios run. Waiting for completion...");
            await task.ConfigureAwait(continueOnCapturedContext: false);

            // The operation id is read only after the run finishes; an empty id is how a run that
            // never started is detected, and it is logged rather than thrown.
            _scanId = controller.FindOperationId();

            Trace.Out().Information("Completion event received. All done.");
            if (_scanId == Guid.Empty)
            {
                Trace.Out().Error("CalmeRios run could not be started.");
            }
        }

        private static void WorkItemControllerWorkItemError(WorkItem sender, Exception e)
        {
            Trace.Out().Error(e);
        }
    }
}
