/*
 * Builds a hypervisor patch deploy command, queues it with the orchestrator, and then waits until
 * the engine reports that it has finished. The engine reports through a WCF service host that
 * exposes this same instance as the IHypervisorPatchStatus receiver. While RunAsync waits, the
 * engine calls OnStatus and OnComplete on that host. OnStatus wraps each message, records errors
 * and process begin and end events as operation log steps under one top-level step, and sends the
 * wrapped message to the event aggregator. OnComplete sets the event that releases RunAsync, which
 * then closes the log as successful unless SetError has already failed it.
 * HypervisorPatchOperationStatusMessage turns engine status codes into display text.
 */
using MELRERO.UI.Controllers.Virtual;
using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.Security;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.BusinessObjects.Scans;
using MELRERO.Core;
using MELRERO.Core.Diagnostics;
using MELRERO.Core.Messaging;
using MELRERO.Core.Security;
using MELRERO.Data.Protect.Virtual;
using MELRERO.Data.Services;
using MELRERO.Data.Services.Credentials;
using MELRERO.Data.Services.Logging;
using MELRERO.Engines.Client;
using MELRERO.Engines.Workflow.HypervisorPatch;
using MELRERO.ServiceModel;
using MELRERO.Services.Interfaces.Console;
using MELRERO.Services.Interfaces.Engines.HypervisorPatch;
using MELRERO.UI.Controllers.Credentials;
using MELRERO.UI.Controllers.Machines;
using MELRERO.UI.Controllers.Patches;
using MELRERO.UI.Controllers.Properties;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.UI.Controllers.Tasks
{
    /// <summary>
    /// WCF needs InstanceContextMode.Single when a ServiceHost is built around an existing object,
    /// as RunAsync does with this. ConcurrencyMode.Multiple lets status callbacks arrive on several
    /// threads at the same time.
    /// </summary>
    [ServiceBehavior(Namespace = "http://schemas.vendor.example/Services/Protect/HypervisorPatch", ConcurrencyMode = ConcurrencyMode.Multiple, InstanceContextMode = InstanceContextMode.Single)]
    public sealed class WorkItemDeployHypervisorPatch : WorkItem, IHypervisorPatchStatus
    {
        private readonly ICollection<DetectedHypervisorBulletinItem> _bulletins;
        /// <summary>
        /// Passed to the deploy command as the allMissing flag, next to the list of selected
        /// bulletin names.
        /// </summary>
        private readonly bool _bulletinsMissing;
        private readonly HypervisorBulletinDeploymentOptions _deployOptions;
        private readonly ICollection<Hypervisor> _hypervisors;
        private readonly VirtualInventoryResolver _inventoryServer;
        private readonly OperationLogTracker _logTracker;
        private readonly bool _restorePowerState;
        /// <summary>
        /// The step opened by the latest ProcessBegin message. It is closed by ProcessEnd, SetError
        /// or SetCompleteAsync. Only one is tracked, so a second ProcessBegin replaces the
        /// reference to the first.
        /// </summary>
        private OperationLogStep _currentStep;
        /// <summary>
        /// Created only after the status host is open. Until then it is null, and OnComplete and
        /// Dispose have nothing to set.
        /// </summary>
        private ManualResetEventSlim _doneEvent;
        /// <summary>
        /// Set by SetError so that SetCompleteAsync does not mark an already failed log as
        /// successful.
        /// </summary>
        private bool _failed;
        /// <summary>
        /// Parent of every step that UpdateLogTracker adds; its name holds the hypervisor host and
        /// the inventory server.
        /// </summary>
        private OperationLogStep _topLevelServer;

        public WorkItemDeployHypervisorPatch(VirtualInventoryResolver inventoryServer, ICollection<Hypervisor> hypervisors,
            ICollection<DetectedHypervisorBulletinItem> bulletins, bool allMissing, bool restorePowerState,
            HypervisorBulletinDeploymentOptions deployOptions)
            : base("workItem.deploy.hypervisorPatch")
        {
            Argument.NotNull(inventoryServer, nameof(inventoryServer));
            Argument.NotNull(hypervisors, nameof(hypervisors));
            Argument.NotNull(bulletins, nameof(bulletins));

            _inventoryServer = inventoryServer;
            _hypervisors = hypervisors;
            _bulletins = bulletins;
            _bulletinsMissing = allMissing;
            _restorePowerState = restorePowerState;
            _deployOptions = deployOptions;
            // Created once here, so every run of this work item writes into the same operation
            // log.
            _logTracker = OperationLogTracker.Create(Resources.HypervisorBulletinDeploy, OperationType.HypervisorPatchDeploy);
        }

        protected override void Dispose(bool disposing)
        {
            // Setting the event before disposing it releases a RunAsync call still blocked in
            // Wait.
            _doneEvent?.Set();
            _doneEvent?.Dispose();
            _doneEvent = null;

            base.Dispose(disposing);
        }

        public override async Task<ActionResult> RunAsync(PropertyBag state, CancellationToken cancellationToken)
        {
            Argument.NotNull(state, "state");

            Register(cancellationToken);
            // A token that is already canceled returns Failed before any command, log step or
            // status host is created.
            if (cancellationToken.IsCancellationRequested)
            {
                Cancel();
                return Result = ActionResult.Failed;
            }

            using (Trace.Out().Operation(nameof(RunAsync)))
            {
                Exception exc = null;
                try
                {
                    // Falls back to Guid.Empty when the state has no ControllerId. The same id
                    // later keys the orchestrator queue entry.
                    var operationId = state.SelectValue("ControllerId", Guid.Empty);
                    SetOperationId(state, operationId);

                    // Open a receiver to receive data from the engine
                    var receiverUri = STEnvironment.BuildHypervisorPatchStatusReceiverUri();

                    // Build the deploy command
                    var controller = CredentialController.Create();
                    // The command carries the inventory server connection details, the credential
                    // converted with the current user certificate, the hypervisors, the options
                    // and the bulletin names. It also carries receiverUri, so the engine knows
                    // where to send its status callbacks.
                    var command = await HypervisorScanAndDeployAdapter.CreateDeployCommandAsync(_inventoryServer.Name, _inventoryServer.WebServicePort, _inventoryServer.UserCredential?.ToCredential(controller.UserCertificateManagerAdapter.GetCurrent()),
                        _inventoryServer.GetCertificateThumbprint(), _hypervisors, _restorePowerState, _deployOptions, _bulletinsMissing, _bulletins.Select(bulletin => bulletin.BulletinName).ToArray(),
                        receiverUri, cancellationToken).ConfigureAwait(false);

                    if (cancellationToken.IsCancellationRequested)
                    {
                        if (_logTracker != null)
                        {
                            await _logTracker.CompleteAsync(OperationStatus.Canceled, Resources.Canceled).ConfigureAwait(false);
                        }

                        Cancel();
                    }

                    // Gather info for logging
                    if (_logTracker != null)
                    {
                        // Only the first hypervisor's host name goes into the step name. With an
                        // empty collection it is null, which string.Format writes as an empty
                        // string.
                        var hostName = _hypervisors.Select(hv => hv.HostSystemName).FirstOrDefault();
                        var stepName = string.Format(CultureInfo.CurrentCulture, Resources.HypervisorAndServer, hostName, _inventoryServer.Name);
                        _topLevelServer = await _logTracker.AddStepAsync(stepName.Chop(100)).ConfigureAwait(false);
                    }

                    // Open a channel to listen for status
                    using (var host = new System.ServiceModel.ServiceHost(this, receiverUri))
                    {
                        // The host is opened before the command is enqueued, so the receiver is
                        // listening before the engine can report anything.
                        await host.OpenAsync().ConfigureAwait(false);
                        _doneEvent = new ManualResetEventSlim();

                        // Add to the orchestrator queue
                        using (var queueState = await OrchestratorController.EnqueueCommandAsync(operationId, HypervisorPatchDeployEngine.EngineId, command, cancellationToken).ConfigureAwait(false))
                        {
                            try
                            {
                                // Blocks this thread synchronously until OnComplete or Dispose
                                // sets the event. Cancellation throws OperationCanceledException
                                // instead.
                                _doneEvent?.Wait(cancellationToken);
                            }
                            catch (OperationCanceledException)
                            {
                                // On cancellation the top-level step and the log are both marked
                                // canceled. The method then returns Failed directly and skips
                                // SetCompleteAsync.
                                if (_logTracker != null)
                                {
                                    _topLevelServer.SetCanceled(Resources.Canceled);
                                    await _logTracker.CompleteAsync(OperationStatus.Canceled, Resources.Canceled).ConfigureAwait(false);
                                }

                                Cancel();
                                return Result = ActionResult.Failed;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The exception is held rather than rethrown here, so that SetCompleteAsync
                    // below runs first.
                    exc = ex;
                }

                // Runs on success and on failure, so the log steps are always
                // closed before any captured exception is rethrown.
                await SetCompleteAsync().ConfigureAwait(false);
                if (exc != null)
                {
                    // Rethrowing through ExceptionDispatchInfo keeps the original stack trace of
                    // the captured exception.
                    System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(exc).Throw();
                }

                return Result = ActionResult.Completed;
            }
        }

        /// <summary>
        /// Engine callback for the end of the run. It releases the Wait in RunAsync.
        /// </summary>
        public void OnComplete() => _doneEvent?.Set();

        /// <summary>
        /// Engine callback for each status update. Error messages change the log only for the
        /// UnableToRetrieveHypervisorConfiguration code. Other messages go to the log tracker
        /// unless their code is None or Finished.
        /// </summary>
        public void OnStatus(HypervisorPatchStatusMessage data)
        {
            Argument.NotNull(data, "data");

            var msg = new HypervisorPatchOperationStatusMessage(data);

            if (msg.StatusType == HypervisorPatchStatusTypeDto.ErrorMessage)
            {
                if (msg.StatusCode == Engines.HypervisorPatch.Data.HypervisorOperationStatusCode.UnableToRetrieveHypervisorConfiguration)
                {
                    SetError(Resources.UnableToRetrieveHypervisorConfigurationFromTheServer);
                }
            }
            else if (msg.StatusCode != Engines.HypervisorPatch.Data.HypervisorOperationStatusCode.None && msg.StatusCode != Engines.HypervisorPatch.Data.HypervisorOperationStatusCode.Finished)
            {
                UpdateLogTracker(msg);
            }

            // Every message, whether logged or not, is sent to the event aggregator when one is
            // present.
            EventAggregator?.Send(msg);
        }

        /// <summary>
        /// Marks any open process step and the top-level step as successful. Does nothing once
        /// SetError has already completed the log.
        /// </summary>
        private async Task SetCompleteAsync()
        {
            if (_logTracker == null || _failed)
            {
                return;
            }

            // A process step that never received its ProcessEnd message is closed here as
            // successful.
            if (_currentStep != null)
            {
                _currentStep.SetSuccess(null);
                await _logTracker.UpdateAsync(_currentStep).ConfigureAwait(false);
                _currentStep = null;
            }

            _topLevelServer.SetSuccess(null);
            await _logTracker.UpdateAsync(_topLevelServer).ConfigureAwait(false);
            await _logTracker.CompleteAsync().ConfigureAwait(false);
        }

        /// <summary>
        /// Fails the open process step and the top-level step, then completes the whole log as
        /// Failed. It uses the synchronous tracker calls because it runs inside the OnStatus
        /// callback.
        /// </summary>
        private void SetError(string errorMessage)
        {
            if (_logTracker == null)
            {
                return;
            }

            if (_currentStep != null)
            {
                // Step text goes through Chop(255), while the full errorMessage is passed to
                // Complete below.
                _currentStep.SetFailed(errorMessage.Chop(255));
                _logTracker.Update(_currentStep);
                _currentStep = null;
            }

            _topLevelServer.SetFailed(errorMessage.Chop(255));
            _logTracker.Update(_topLevelServer);
            _logTracker.Complete(OperationStatus.Failed, errorMessage);
            // From here on SetCompleteAsync returns at once, so the failure stays in the log.
            _failed = true;
        }

        /// <summary>
        /// Turns one engine status message into log steps under _topLevelServer, according to its
        /// StatusType. Status types other than Activity, ProcessBegin and ProcessEnd add nothing.
        /// </summary>
        private void UpdateLogTracker(HypervisorPatchOperationStatusMessage message)
        {
            // After cancellation, messages are only traced, so no steps are added to a log that is
            // already completed as canceled.
            if (_logTracker == null || Canceled)
            {
                Trace.Out().Verbose("Not log tracking: host: '{0}', status code: '{1}', status type '{2}'",
                    message.HostName, message.StatusCode, message.StatusType);
                return;
            }

            switch (message.StatusType)
            {
                case HypervisorPatchStatusTypeDto.Activity:
                    // Activity messages become steps that finish at once. An Error level gives a
                    // failed step. A Success level gives a successful step with
                    // CompletedSuccessfully text, and any other level gives one with Informational
                    // text.
                    if (message.MessageLevel == HypervisorPatchMessageLevelDto.Error)
                    {
                        _logTracker.AddFailedStep(message.StatusMessage.Chop(100), Resources.Failed, _topLevelServer);
                    }
                    else
                    {
                        var activityStep = _logTracker.AddStep(message.StatusMessage.Chop(100), _topLevelServer);
                        activityStep.SetSuccess(message.MessageLevel == HypervisorPatchMessageLevelDto.Success ? Resources.CompletedSuccessfully : Resources.Informational);
                        _logTracker.Update(activityStep);
                    }
                    break;
                case HypervisorPatchStatusTypeDto.ProcessBegin:
                    // Opens a step that stays in progress until a ProcessEnd message or the end of
                    // the run closes it.
                    _currentStep = _logTracker.AddStep(message.StatusMessage.Chop(100), _topLevelServer);
                    break;
                case HypervisorPatchStatusTypeDto.ProcessEnd:
                    // A ProcessEnd with no open step is ignored. Otherwise the step ends as failed
                    // or successful, depending on the message level, with the message text as its
                    // result.
                    if (_currentStep != null)
                    {
                        if (message.MessageLevel == HypervisorPatchMessageLevelDto.Error)
                        {
                            _currentStep.SetFailed(message.StatusMessage.Chop(255));
                        }
                        else
                        {
                            _currentStep.SetSuccess(message.StatusMessage.Chop(255));
                        }

                        _logTracker.Update(_currentStep);
                        _currentStep = null;
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Event aggregator message that wraps one engine status DTO and exposes its fields, including
    /// a display text built from the status code.
    /// </summary>
    public sealed class HypervisorPatchOperationStatusMessage : Message
    {
        private readonly HypervisorPatchStatusMessage _data;

        internal HypervisorPatchOperationStatusMessage(HypervisorPatchStatusMessage data)
        {
            Argument.NotNull(data, "data");

            _data = data;
        }

        public string HostName => _data.HostName;
        public HypervisorPatchMessageLevelDto MessageLevel => _data.MessageLevel;
        public Guid RunId => _data.RunId;
        /// <summary>
        /// An enum cast works by underlying value, so the DTO status code and the engine enum must
        /// have the same numbers.
        /// </summary>
        public Engines.HypervisorPatch.Data.HypervisorOperationStatusCode StatusCode => (Engines.HypervisorPatch.Data.HypervisorOperationStatusCode)_data.StatusCode;

        public string StatusMessage
        {
            // Known codes map to resource text. ConnectingTo, ScanErrors and NamedBulletin insert
            // the host name or the DTO message into a format. For example, ConnectingTo with
            // HostName "esx01" formats StatusConnectingTo_1 with "esx01".
            get
            {
                switch (StatusCode)
                {
                    case Engines.HypervisorPatch.Data.HypervisorOperationStatusCode.UnableToRetrieveHypervisorConfiguration:
                        return Resources.UnableToRetrieveHypervisorConfigurationFromTheServer;
                    case Engines.HypervisorPatch.Data.HypervisorOperationStatusCode.Error:
                        return _data.Message;
                    case Engines.HypervisorPatch.Data.HypervisorOperationStatusCode.Canceling:
                        return Resources.StatusCanceling;
                    case Engines.HypervisorPatch.Data.HypervisorOperationStatusCode.ErrorHypervisorConfiguration:
                        return Resources.StatusErrorHypervisorConfiguration;
                    case Engines.HypervisorPatch.Data.HypervisorOperationStatusCode.ConnectingTo:
                        return string.Format(CultureInfo.CurrentCulture, Resources.StatusConnectingTo_1, _data.HostName);
                    case Engines.HypervisorPatch.Data.HypervisorOperationStatusCode.GatheringHostInformation:
                        return Resources.StatusGatheringHostInformation;
                    case Engines.HypervisorPatch.Data.HypervisorOperationStatusCode.StartingPatchScan:
                        return Resources.StatusStartingPatchScan;
                    case Engines.HypervisorPatch.Data.HypervisorOperationStatusCode.ScanErrors:
                        return string.Format(CultureInfo.CurrentCulture, Resources.StatusErrors_1, _data.Message);
                    case Engines.HypervisorPatch.Data.HypervisorOperationStatusCode.AllBulletins:
                        return Resources.AllAvailableBulletins;
                    case Engines.HypervisorPatch.Data.HypervisorOperationStatusCode.NamedBulletin:
                        return string.Format(CultureInfo.CurrentCulture, Resources.SelectedBulletin_1, _data.Message);
                    case Engines.HypervisorPatch.Data.HypervisorOperationStatusCode.CheckInstallationCriteria:
                        return Resources.CheckingInstallationCriteria;
                    case Engines.HypervisorPatch.Data.HypervisorOperationStatusCode.StageBulletins:
                        return Resources.StagingBulletins;
                    case Engines.HypervisorPatch.Data.HypervisorOperationStatusCode.CompleteWithoutErrors:
                        return Resources.PatchScanCompletedSuccessfully;
                    case Engines.HypervisorPatch.Data.HypervisorOperationStatusCode.InstallingBulletins:
                        return Resources.InstallingBulletins;
                    case Engines.HypervisorPatch.Data.HypervisorOperationStatusCode.DeploymentCompletedSuccessfully:
                        return Resources.CompletedSuccessfully;
                    case Engines.HypervisorPatch.Data.HypervisorOperationStatusCode.Failed:
                        return Resources.Failed;
                    case Engines.HypervisorPatch.Data.HypervisorOperationStatusCode.AttachingDepots:
                    case Engines.HypervisorPatch.Data.HypervisorOperationStatusCode.PatchScanResults:
                    // Error, AttachingDepots, PatchScanResults and any code not listed here return
                    // the raw DTO message.
                    default:
                        return _data.Message;
                }
            }
        }

        public HypervisorPatchStatusTypeDto StatusType => _data.StatusType;
    }
}
