/*
 * Runs schema discovery for the workflow generator on a background worker as soon as the
 * controller is built, then serves workflow text and compiled JSON from that generator. The
 * worker's work handler initializes and starts the generator. Its completion handler stores any
 * error on the generator and then signals a manual-reset event. Each generate call first rethrows
 * a stored discovery error, then checks the event without blocking and throws if discovery has not
 * finished, so callers that must wait should call WaitForDiscovery first. Save compiles workflow
 * text to JSON and turns any compile errors into one exception.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AM.EcaWorkflowGenerator.Events;
using AM.EcaWorkflowGenerator.Exceptions;
using AM.EcaWorkflowGenerator.Workflow;
using ValroTro.Aom.Generic;
using ParseLibrary.Utilities;
using Action = UEM.Action;
using Branch = UEM.Branch;

namespace AM.EcaWorkflowGenerator
{
    public class AMExpressionBuilderWorkflowController : DisposableObject
    {
        private SXSDiscoveryBackgroundWorker _bgWorker = new SXSDiscoveryBackgroundWorker();
        /// <summary>
        /// Stays null when the constructor gets no paths, and the generator then searches only the
        /// workspace directories.
        /// </summary>
        private readonly IEnumerable<DirectoryInfo> schemaDiscoverPaths;
        private WorkflowGenerator _ecaWorkflowGenerator = new WorkflowGenerator();
        private readonly SchemaDiscoveryEvent _schemaDiscoveryEvent = new SchemaDiscoveryEvent();

        public AMExpressionBuilderWorkflowController(IEnumerable<DirectoryInfo> paths = null)
        {
            if (paths != null)
            {
                schemaDiscoverPaths = paths;
            }

            _bgWorker.DoWork += StartEcaWorkflowGenerator;
            _bgWorker.RunWorkerCompleted += RunWorkerCompleted;
            // Discovery begins here, so workspace directories set through InitializeWorkingPaths
            // must already be in place before construction.
            _bgWorker.Start();
        }

        /// <summary>
        /// Sets the process-wide workspace directories that the generator's Init reads when
        /// discovery runs on the worker.
        /// </summary>
        public static void InitializeWorkingPaths(IEnumerable<string> paths)
        {
            WorkspaceDirectories.SetRuntimeWorkspaceDirectories(paths);
        }

        //milliseconds = 0 to test without waiting
        public bool WaitForDiscovery(int milliseconds)
        {
            // The event stays signalled once set, so after discovery ends, whether it succeeded or
            // failed, every call returns true at once; a timeout returns false.
            return _schemaDiscoveryEvent.Get.WaitOne(milliseconds);
        }

        public string GenerateFixedWorkflow(bool containsBrowserControls, bool containsElevatedWebhosts, int engKeyHiveId)
        {
            // Checked before readiness because a failed discovery also signals the event.
            if (_ecaWorkflowGenerator.Exception != null)
                throw new SideBySideSchemaDiscoveryException(_ecaWorkflowGenerator.Exception.ToString());

            if (!WaitForDiscovery(0))
                throw new SideBySideSchemaDiscoveryException("Workflow generator not ready yet. Please try again.");

            // The first argument arrives in the generator as its URL-redirection flag, which
            // drives both the cascade and the browser-extension switches.
            return _ecaWorkflowGenerator.GenerateFixedWorkflow(containsBrowserControls, containsElevatedWebhosts, engKeyHiveId);
        }
        
        public string GenerateEcaWorkflow(string customRuleName, string uemConfigXml)
        {
            if (_ecaWorkflowGenerator.Exception != null)
                throw new SideBySideSchemaDiscoveryException(_ecaWorkflowGenerator.Exception.ToString());

            if (!WaitForDiscovery(0))
                throw new SideBySideSchemaDiscoveryException("Workflow generator not ready yet. Please try again.");

            var node = Branch.ManufactureInstance();
            // Parsing sits outside the try below, so XML errors reach the caller unwrapped.
            node.ParseXml(uemConfigXml);

            try
            {
                var actionBaseCollection = node.Actions;
                // Generation runs only when the first enabled top-level item is an Action; a null
                // list, an empty list or a different first enabled item yields the empty string.
                if (actionBaseCollection != null && actionBaseCollection.FirstOrDefault(action => action.Enabled) is Action)
                {
                    return _ecaWorkflowGenerator.GenerateWorkflow(actionBaseCollection, customRuleName);
                }
            }
            catch (Exception ex)
            {
                // Only the message is kept, so an error such as a condition without exactly one
                // child surfaces with its text but not its original type.
                throw new WorkflowGenerationException(ex.Message);
            }
            return string.Empty;
        }

        public string Save(string workflow)
        {
            if (_ecaWorkflowGenerator == null)
            {
                throw new ArgumentNullException("Workflow generator null.");
            }

            List<string> errorList;

            // OnSave also puts error text in place of JSON when errors exist, but here any error
            // becomes an exception instead, listing every error rather than only the first five.
            var json = _ecaWorkflowGenerator.OnSave(workflow, out errorList);

            if (errorList.Any())
            {
                var errorMessage = string.Empty;

                errorList.ForEach(error => { errorMessage += (error + Environment.NewLine); });

                errorMessage = ("Workflow save errors: " + Environment.NewLine) + errorMessage;

                throw new WorkflowGenerationException(errorMessage);
            }

            return json;
        }

        private void StartEcaWorkflowGenerator(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Runs on the worker thread: the constructor's paths are appended to the workspace
            // directories, then Start discovers schemas and builds the condition list and task
            // upgrader.
            _ecaWorkflowGenerator.Init(schemaDiscoverPaths);
            this._ecaWorkflowGenerator.Start();
        }

        private void RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // The error is stored before the event is set, so a caller that sees discovery
            // finished also finds the failure.
            if (e.Error != null)
                _ecaWorkflowGenerator.Exception = e.Error;

            this._schemaDiscoveryEvent.Set();
        }

        protected override void DisposeManaged()
        {
            try
            {
                // Handlers are detached first, so a completion raised during disposal no longer
                // reaches the generator or the event.
                _bgWorker.DoWork -= StartEcaWorkflowGenerator;
                _bgWorker.RunWorkerCompleted -= RunWorkerCompleted;

                if (_bgWorker != null)
                    DisposeObject(ref _bgWorker);

                if (_ecaWorkflowGenerator != null)
                    DisposeObject(ref _ecaWorkflowGenerator);

                _schemaDiscoveryEvent?.Dispose();
            }
            finally
            {
                base.DisposeManaged();
            }
        }

        /// <summary>
        /// File names for the fixed and rule workflows, each in a JSON form and an English-text
        /// form.
        /// </summary>
        public static string FixedJsonWorkflowFileName
        {
            get { return "fixed-workflow.json"; }
        }

        public static string FixedEnglishWorkflowFileName
        {
            get { return "fixed-englishWorkflow.txt"; }
        }

        public static string RuleJsonWorkflowFileName
        {
            get { return "rule-workflow.json"; }
        }

        public static string RuleEnglishWorkflowFileName
        {
            get { return "rule-englishWorkflow.txt"; }
        }
    }
}
