/*
 * Runs a stored script against a set of target machines through a remote scan orchestrator. It
 * also receives the orchestrator's per-machine callbacks by hosting itself as a WCF service.
 * RunAsync picks the script, either through a template or directly. RunInternalAsync then resolves
 * the machines, builds and serializes the engine input, opens the status listener, dispatches the
 * run and blocks on _doneEvent until OnComplete, Dispose or cancellation releases it. The listener
 * is opened before dispatch so that early callbacks have a receiver. _lock keeps InternalCancel
 * and Dispose from using the dispatcher proxy at the same time.
 */
#region Namespace Imports
using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.BusinessObjects.MachineResolver;
using MELRERO.BusinessObjects.Scans;
using MELRERO.Console.Client.Results;
using MELRERO.Core;
using MELRERO.Core.Diagnostics;
using MELRERO.Data;
using MELRERO.Data.Protect.Console;
using MELRERO.Data.Services.Credentials;
using MELRERO.Engines.MachineResolver;
using MELRERO.Engines.Policy;
using MELRERO.Engines.ResultEntities;
using MELRERO.Engines.Serialization;
using MELRERO.Licensing.Protect;
using MELRERO.ServiceModel;
using MELRERO.Services.Interfaces.Engines;
using MELRERO.Services.Interfaces.Engines.PowerShell;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.Controllers.CalmeRios;
using MELRERO.UI.Controllers.Properties;
using MELRERO.UI.Controllers.Scheduling;
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Security.Cryptography;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading;
using System.Threading.Tasks;
using Argument = MELRERO.Core.Argument;
using ThreadingExtensions = MELRERO.BusinessObjects.ThreadingExtensions;
using ResolutionResult = MELRERO.Services.Interfaces.Engines.ResolutionResult;
using ResolvableMachineGroup = MELRERO.Services.Interfaces.Engines.ResolvableMachineGroup;
#endregion

namespace MELRERO.UI.Controllers.Tasks
{
    using Licensing = MELRERO.Licensing.Protect.Licensing;
    /// <summary>
    /// Single instance mode is what lets StartListenerAsync pass this very object to ServiceHost,
    /// which WCF requires for a singleton service instance.
    /// </summary>
    [ServiceBehavior(
        Namespace = "http://schemas.calvavex.com/Services/Engines/PowerShell",
        InstanceContextMode = InstanceContextMode.Single)]
    public sealed class WorkItemCalmeRio
        : WorkItem, IPowerShellMachineStatus
    {
        /// <summary>
        /// Named endpoint configuration that the channel factory looks up in the application
        /// configuration; only the address is supplied in code.
        /// </summary>
        private const string EndpointConfigurationName = "ScanOrchestratorService";

        private readonly EnvelopedCmsUserCredential _defaultCredentials;
        private readonly Uri _powerShellStatusListenerUri;
        private readonly string _runName;
        private readonly ScanOptions _scanOptions;
        private readonly TargetMachines _targetMachines;
        /// <summary>
        /// Created once by ConnectToMachineTaskDispatcher and released in Dispose.
        /// </summary>
        private ChannelFactory<IScanOrchestrator> _channelFactory;
        /// <summary>
        /// Guarded by _lock wherever it is used or disposed, because Cancel may run concurrently
        /// with Dispose.
        /// </summary>
        private IScanOrchestrator _machineTaskDispatcher;
        /// <summary>
        /// RunAsync replaces this with a state built from the template when TemplateId is positive,
        /// so later reads see the template's values.
        /// </summary>
        private CalmeRioRunState _runState;
        /// <summary>
        /// Set in RunInternalAsync before machines are resolved, so the resolution-error submission
        /// and any remote cancel use it.
        /// </summary>
        private Guid _runUid;
        private System.ServiceModel.ServiceHost _statusListener;

        private readonly object _lock = new object();
        /// <summary>
        /// Signalled by OnComplete or Dispose. RunInternalAsync waits on it after dispatching, so
        /// the run ends only when the orchestrator reports completion.
        /// </summary>
        private ManualResetEventSlim _doneEvent = new ManualResetEventSlim(false);

        /// <summary>
        /// The work item name gains the script name as a suffix. For example, ScriptName "Audit"
        /// gives "workItem.run.calmeRios.Audit", while a null state or empty name gives
        /// "workItem.run.calmeRios".
        /// </summary>
        public WorkItemCalmeRio(
            TargetMachines targetMachines,
            ScanOptions scanOptions,
            EnvelopedCmsUserCredential defaultCredentials,
            string runName,
            CalmeRioRunState runState)
            : base(runState == null || string.IsNullOrEmpty(runState.ScriptName) ?
                  "workItem.run.calmeRios" :
                  string.Format(CultureInfo.InvariantCulture, "workItem.run.calmeRios.{0}", runState.ScriptName))
        {
            _targetMachines = targetMachines;
            _scanOptions = scanOptions;
            _defaultCredentials = defaultCredentials;
            _runName = runName;
            _runState = runState;

            // Computed once so that the address sent to the engine as MachineStatusUri and the
            // address the listener opens on are identical.
            _powerShellStatusListenerUri = STEnvironment.BuildPowerShellStatusReceiverUri();
        }

        private async Task<ScriptEngineInput> BuildScriptEngineInputAsync(CancellationToken cancellationToken)
        {
            // Looks up the script by _runState.ScriptUid, so it must run after RunAsync has
            // replaced the state for template runs.
            var script = await CalmeRioController.FindAsync(_runState.ScriptUid, cancellationToken)
                .ConfigureAwait(false);

            var eInput = new ScriptEngineInput();
            eInput.ScriptVersion = script.Version.ToString();
            eInput.RawScript = script.RawScript;

            var runInformationData = new RunInformationData();
  
            runInformationData.RunId = 1;
            runInformationData.RunName = _runName;
            runInformationData.BaseOutputDirectory = STEnvironment.CalmeRiosOutputDirectory;
            runInformationData.MaxThreads = _runState.MaxThreads;
            runInformationData.ExecutionType = (MELRERO.Services.Interfaces.Engines.PowerShell.ScriptExecutionTypes)_runState.ExecutionType;
            runInformationData.RunOutputFile = "runoutput.txt";
            runInformationData.RunErrorFile = "runerror.txt";
            runInformationData.GlobalFunctions = await CalmeRioController.FindGlobalFunctionsAsync(cancellationToken)
                .ConfigureAwait(false);
            runInformationData.Parameters = _runState.Parameters;
            runInformationData.TemplateName = _runState.TemplateName;

            // Exactly one of the two port fields is filled and the other is left empty. For
            // example, SSL with port 1234 gives HttpsPorts "1234" and HttpPorts "".
            if (_runState.RemotingUseSsl)
            {
                runInformationData.RemotingHttpPorts = string.Empty;
                runInformationData.RemotingHttpsPorts = _runState.RemotingPort.ToString(CultureInfo.InvariantCulture);
            }
            else
            {
                runInformationData.RemotingHttpPorts = _runState.RemotingPort.ToString(CultureInfo.InvariantCulture);
                runInformationData.RemotingHttpsPorts = string.Empty;
            }

            runInformationData.ProtectVersion = STEnvironment.ProductVersion.ToString();
            // Unless the level is exactly All, the ActivityTracing bits are masked off. Verbose
            // plus ActivityTracing therefore becomes plain Verbose, while All passes through
            // unchanged.
            runInformationData.UITraceLevel = TracingLevelController.UISourceLevels == System.Diagnostics.SourceLevels.All ?
                (int)TracingLevelController.UISourceLevels : ((int)TracingLevelController.UISourceLevels &
                      (int)~System.Diagnostics.SourceLevels.ActivityTracing);

            runInformationData.ServicesTraceLevel = TracingLevelController.ServicesSourceLevels == System.Diagnostics.SourceLevels.All ?
                (int)TracingLevelController.ServicesSourceLevels : ((int)TracingLevelController.ServicesSourceLevels &
                      (int)~System.Diagnostics.SourceLevels.ActivityTracing);

            runInformationData.DataFilesPath = STEnvironment.DataFilesDirectory;

            eInput.RunInformationData = runInformationData;
            // The seat count comes from the licensed maximum host count.
            eInput.SeatCount = Licensing.ScanMaximumHosts;
            eInput.IsPrivilegedRun = false;
            eInput.MachineStatusUri = _powerShellStatusListenerUri;

            // Uses CancellationToken.None, so this lookup cannot be cancelled by the run's token.
            var consoleIdentity = await RepositoryFactory.Current.CreateInstance<IConsoleIdentityRepository>()
                .FindAsync(STEnvironment.ConsoleId, CancellationToken.None).ConfigureAwait(false);
            eInput.CallerSite = SiteCreator.CreateFromLocalConsole(consoleIdentity).Uri.ToString();

            return eInput;
        }

        /// <summary>
        /// After the base cancel, InternalCancel is handed to ThreadingExtensions.Run with
        /// CancellationToken.None, so an already-cancelled token cannot stop the remote cancel.
        /// </summary>
        protected override void Cancel()
        {
            base.Cancel();
            ThreadingExtensions.Run(InternalCancel, CancellationToken.None);
        }

        /// <summary>
        /// Returns early if the factory already exists, so the channel is built once per work item.
        /// </summary>
        private void ConnectToMachineTaskDispatcher()
        {
            if (_channelFactory != null)
            {
                return;
            }

            var address = new EndpointAddress(STEnvironment.ScanOrchestratorUri);
            _channelFactory = new ChannelFactory<IScanOrchestrator>(EndpointConfigurationName, address);
            _machineTaskDispatcher = _channelFactory.CreateChannel();
        }

        /// <summary>
        /// Returns null when cancellation is seen, which RunInternalAsync treats as a signal to
        /// stop. Container resolution errors are submitted before returning, and their count is
        /// later passed to the orchestrator.
        /// </summary>
        private async Task<DiscoveryFilterResult> FlattenMachinesAsync(CancellationToken cancellationToken)
        {
            if (cancellationToken.IsCancellationRequested)
            {
                Cancel();
                return null;
            }

            var resolvableEntityResult = await ResolvableEntitiesAdapter
                .ConvertAsync(_targetMachines, _defaultCredentials, cancellationToken)
                .ConfigureAwait(false);

            if (resolvableEntityResult.ContainerResolutionResults.Count > 0)
            {
                if (cancellationToken.IsCancellationRequested)
                {
                    Cancel();
                    return null;
                }

                await SubmitResolutionErrorsAsync(resolvableEntityResult, cancellationToken).ConfigureAwait(false);
            }

            return resolvableEntityResult;
        }

        /// <summary>
        /// Does nothing if no dispatcher was ever connected. Communication and timeout failures are
        /// traced rather than thrown, so cancelling never fails the caller.
        /// </summary>
        private void InternalCancel()
        {
            lock (_lock)
            {
                if (_machineTaskDispatcher != null)
                {
                    try
                    {
                        _machineTaskDispatcher.Cancel(_runUid);
                    }
                    catch (CommunicationException communicationException)
                    {
                        Trace.Out().Error(communicationException, "{0}", Resources.ScriptRunServiceIsNotRunning);
                    }
                    catch (TimeoutException timeoutException)
                    {
                        Trace.Out().Error(timeoutException, "{0}", Resources.ScriptRunServiceIsNotRunning);
                    }
                }
            }
        }

        /// <summary>
        /// Called through the status listener; releases the wait in RunInternalAsync. The null
        /// check covers the case where Dispose has already cleared the event.
        /// </summary>
        public void OnComplete()
        {
            _doneEvent?.Set();
        }

        /// <summary>
        /// Forwards only the exception from the resolution result; a null result sends a null
        /// exception.
        /// </summary>
        public void OnResolutionResult(Guid runUid, StatusMachine machine, ResolutionResult result)
        {
            Argument.NotNull(machine, "machine");
            EventAggregator?.Send<ResolutionResultMessage>(new ResolutionResultMessage(runUid, machine, result?.Exception));
        }

        public void OnStatus(Guid runUid, StatusMachine machine, ScriptStatusMessage data)
        {
            Argument.NotNull(machine, "machine");
            Argument.NotNull(data, "data");

            EventAggregator?.Send(new ScriptTaskStatusMessage(runUid, machine, data));
        }

        /// <summary>
        /// The listener is closed first so no further callbacks arrive. Then the done event is set
        /// to release a waiting run before it is disposed, and after that the proxy and factory are
        /// released.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (_statusListener != null)
            {
                ((IDisposable)_statusListener).Dispose();
                _statusListener = null;
            }

            if (_doneEvent != null)
            {
                // Setting the event before disposing it wakes any thread still blocked in
                // RunInternalAsync.
                _doneEvent.Set();
                _doneEvent.Dispose();
                _doneEvent = null;
            }

            lock (_lock)
            {
                if (_machineTaskDispatcher != null)
                {
                    try
                    {
                        ((IDisposable)_machineTaskDispatcher).Dispose();
                    }
                    catch (CommunicationException communicationException)
                    {
                        Trace.Out().Warning("{0}", communicationException);
                    }
                    catch (TimeoutException timeoutException)
                    {
                        Trace.Out().Warning("{0}", timeoutException);
                    }
                    finally
                    {
                        // Cleared in finally even on failure, so a later InternalCancel skips the
                        // dead proxy.
                        _machineTaskDispatcher = null;
                    }
                }
            }

            // Only CommunicationException is caught here; any other failure from closing the
            // factory propagates.
            if (_channelFactory != null)
            {
                try
                {
                    ((IDisposable)_channelFactory).Dispose();
                }
                catch (CommunicationException communicationException)
                {
                    Trace.Out().Warning("{0}", communicationException);
                }

                _channelFactory = null;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Registers the token, resolves the script and run state, then runs and reports Completed.
        /// A missing template or script becomes a UserViewableException, and orchestrator faults,
        /// communication errors and timeouts are mapped to user-facing messages.
        /// </summary>
        public override async Task<ActionResult> RunAsync(PropertyBag state, CancellationToken cancellationToken)
        {
            Argument.NotNull(state, "state");

            Register(cancellationToken);

            if (cancellationToken.IsCancellationRequested)
            {
                Cancel();
                return Result = ActionResult.Canceled;
            }

            using (Trace.Out().Operation("RunAsync"))
            {
                try
                {
                    var script = default(CalmeRioItem);
                    // A positive TemplateId means the run is driven by a template, which supplies
                    // the script, threads, execution type and parameters.
                    if (_runState.TemplateId > 0)
                    {
                        var template = await CalmeRioTemplateController.FindAsync(_runState.TemplateId, cancellationToken)
                           .ConfigureAwait(false);

                        if (template == null)
                        {
                            throw new UserViewableException(Resources.CalmeRioTemplateCannotBeFound);
                        }

                        script = await CalmeRioController.FindAsync(template.ScriptId, cancellationToken)
                           .ConfigureAwait(false);
                        if (script == null)
                        {
                            throw new UserViewableException(Resources.CalmeRioTemplateCannotBeFound);
                        }

                        var settings = await EnvironmentSettingsController.CreateAsync(cancellationToken)
                           .ConfigureAwait(false);

                        // The object initializer runs after the constructor, so RemotingUseSsl and
                        // RemotingPort end up with the template's values, not the environment
                        // settings passed positionally. BuildScriptEngineInputAsync reads these
                        // values.
                        _runState = new CalmeRioRunState(
                            script.ScriptUid,
                            template.MaximumThreadCount,
                            template.ExecutionType,
                            template.Parameters,
                            settings.PowerShellUseSsl,
                            settings.PowerShellPort,
                            EventAggregator
                        )
                        {
                            TemplateId = template.Id,
                            TemplateName = template.Name,
                            RemotingUseSsl = template.UseSsl,
                            RemotingPort = template.Port
                        };
                    }
                    else
                    {
                        script = await CalmeRioController.FindAsync(_runState.ScriptUid, cancellationToken)
                           .ConfigureAwait(false);
                        if (script == null)
                        {
                            throw new UserViewableException(Resources.CalmeRioTemplateCannotBeFound);
                        }
                    }

                    // Defaults to Guid.Empty when the property bag holds no controller id.
                    var controllerId = state.SelectValue(ControllerId, Guid.Empty);
                    await RunInternalAsync(state, controllerId, script, cancellationToken).ConfigureAwait(false);

                    return Result = ActionResult.Completed;
                }
                catch (FaultException<Services.Interfaces.Engines.EngineFault> faultException)
                {
                    Trace.Out().Error(faultException);
                    throw new UserViewableException(string.Format(CultureInfo.CurrentCulture, Resources.CalmeRioRunFailedX, faultException.Detail.Description), false);
                }
                catch (CommunicationException communicationException)
                {
                    Trace.Out().Error(communicationException, "{0}", Resources.ScriptRunServiceIsNotRunning);
                    throw new UserViewableException(Resources.ScriptRunServiceIsNotRunning, false);
                }
                catch (TimeoutException timeoutException)
                {
                    Trace.Out().Error(timeoutException, "{0}", Resources.ScriptRunServiceIsNotRunning);
                    throw new UserViewableException(Resources.ScriptRunServiceIsNotRunning, false);
                }
            }
        }

        /// <summary>
        /// The usage count is incremented before the try, so the finally decrement pairs with it.
        /// If the increment itself throws, no decrement happens.
        /// </summary>
        private async Task RunInternalAsync(
            PropertyBag state,
            Guid controllerId,
            CalmeRioItem script,
            CancellationToken cancellationToken)
        {
            await CalmeRioController.IncrementUsageCountAsync(_runState.ScriptUid, cancellationToken).ConfigureAwait(false);

            try
            {
                // Read with the same key and default as controllerId in RunAsync, so both hold the
                // same value.
                _runUid = state.SelectValue(ControllerId, Guid.Empty);
                SetOperationId(state, _runUid);

                EventAggregator?.Send(new OperationIdMessage(controllerId, _runUid, script.Name));
                var discoveryFilterResult = await FlattenMachinesAsync(cancellationToken).ConfigureAwait(false);
                // A null result means cancellation was observed during resolution; the finally
                // block still decrements the usage count.
                if (discoveryFilterResult == null)
                {
                    return;
                }

                var engineInput = await BuildScriptEngineInputAsync(cancellationToken).ConfigureAwait(false);
                // Connecting after the input is built means no channel is created when resolution
                // or script lookup fails.
                ConnectToMachineTaskDispatcher();
                // Both payloads are serialized with the LocalMachine data protection scope, so
                // they can be unprotected by processes on the same machine.
                var serializedMachineGroups = CommandSerializer.Serialize(
                    ResolvableMachineGroup.ConvertResolvableMachineGroups(discoveryFilterResult.ResolvableMachineGroups),
                    DataProtectionScope.LocalMachine);

                var engineData = CommandSerializer.Serialize(
                    engineInput,
                    DataProtectionScope.LocalMachine);

                // Must precede the dispatch so callbacks sent as soon as the orchestrator starts
                // have a listening endpoint.
                await StartListenerAsync().ConfigureAwait(false);

                await _machineTaskDispatcher.RunAsync(
                    _runUid,
                    serializedMachineGroups,
                    _scanOptions.UseGlobalExclusion,
                    engineData,
                    discoveryFilterResult.ContainerResolutionResults.Count).ConfigureAwait(false);

                // Blocks the thread synchronously until the event is set or the token is
                // cancelled. The swallowed cancellation lets the method return normally, so
                // RunAsync still reports Completed.
                if (_doneEvent != null)
                {
                    try
                    {
                        _doneEvent.Wait(cancellationToken);
                    }
                    catch (OperationCanceledException)
                    {
                        //Swallow
                    }
                }
            }
            finally
            {
                //Not async so we can run sync in case the script is removed before the method completes
                CalmeRioController.DecrementUsageCountAsync(_runState.ScriptUid, CancellationToken.None).Wait();
            }
        }

        /// <summary>
        /// Sends the resolution failures to the local result sink, tagged as container resolution
        /// errors from the PowerShell engine under the current run name and id.
        /// </summary>
        private Task SubmitResolutionErrorsAsync(
            DiscoveryFilterResult result,
            CancellationToken cancellationToken)
        {
            return new ContainerResolutionResultClient(ResultSink.CreateLocal())
                .SubmitAsync(
                    _runName,
                    _runUid,
                    ResultType.ContainerResolutionError,
                    AgentEngineId.PowerShellEngine,
                    STEnvironment.ProductVersion,
                    result.ContainerResolutionResults,
                    cancellationToken);
        }

        /// <summary>
        /// Hosts this instance at the same URI given to the engine. The host is kept in
        /// _statusListener so Dispose can close it.
        /// </summary>
        private Task StartListenerAsync()
        {
            _statusListener = new System.ServiceModel.ServiceHost(this, _powerShellStatusListenerUri);
            return _statusListener.OpenAsync();
        }
    }
}
