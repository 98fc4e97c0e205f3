/*
 * Tracks one patch download or patch deployment and turns its progress into an API operation
 * status. DownloadPatchesAsync or StartDeployAsync runs the workflow with a DeployProgress built
 * by ToDeployProgress. The workflow reports back through the two Report overloads and through
 * Receive, because the constructor subscribes this instance to its own aggregator. Each of these
 * updates the shared _patchDeploymentStatus and _latestStatusTime. ToOperationStatusAsync reads
 * that state. For a finished deployment it also reads the stored deployment record. CancelAsync
 * trips the shared token and, for deployments, asks the orchestrator to cancel the command.
 */
namespace MELRERO.Services.Api.Protect.Patch
{
    using Trace = MELRERO.Services.Api.Protect.Trace;
    using System;
    using System.Linq;
    using System.Net.Http;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Web.Http;

    using MELRERO.BusinessObjects;
    using MELRERO.BusinessObjects.FileDownload;
    using MELRERO.Console.Client;
    using MELRERO.Console.Client.Engines;
    using MELRERO.Core;
    using MELRERO.Core.Messaging;
    using MELRERO.Core.Security;
    using MELRERO.Data;
    using MELRERO.Data.Configuration;
    using MELRERO.Data.Protect.Deployments;
    using MELRERO.Data.Protect.Scans;
    using MELRERO.Data.Services.Credentials;
    using MELRERO.Deployment.Protect;
    using MELRERO.Engines.Catalog;
    using MELRERO.Services.Api.Protect.Models;

    // This type is not thread-safe and the union of concurrent invocations of the public instance methods on this type need to be aware of this.
    internal sealed class PatchDeployManager : IOperation, IListener<PatchDeploymentMessage>, IProgress<StepProgress>, IProgress<FileSetProgressEventArgs>
    {
        /// <summary>
        /// The connection string is read once, when the instance is created, and is used for the
        /// run-as credential and deployment-record lookups.
        /// </summary>
        private readonly string _connectionString = DatabaseConfiguration.ConnectionString;

        private readonly EventAggregator _aggregator;
        private readonly DateTime _created;
        private readonly CredentialUser _credentialUser;
        private readonly IOrchestrator _orchestrator;
        /// <summary>
        /// Holds the queuing state, error text and progress that the workflows update and that the
        /// status methods read.
        /// </summary>
        private readonly PatchDeploymentStatus _patchDeploymentStatus;
        private readonly ScanAndDeploySpecification _scanAndDeploySpecification;

        /// <summary>
        /// Shared by both workflows and by CancelAsync; it is null after Dispose, which is why
        /// CancelAsync uses a null-conditional call.
        /// </summary>
        private CancellationTokenSource _cts;
        /// <summary>
        /// Set by whichever workflow starts; it selects PatchDeployment or PatchDownload in
        /// reported statuses and decides whether CancelAsync also reaches the orchestrator.
        /// </summary>
        private bool _isDeployment;
        /// <summary>
        /// Refreshed on every progress event, message and workflow outcome; it is reported as the
        /// last-updated time while no deployment record is used.
        /// </summary>
        private DateTime _latestStatusTime;
        private System.Security.Principal.WindowsIdentity _windowsIdentity;

        /// <summary>
        /// Used for deployments; the three-argument constructor leaves _orchestrator null, which
        /// StartDeployAsync passes on to QueueDeploymentAsync.
        /// </summary>
        internal PatchDeployManager(System.Security.Principal.WindowsIdentity windowsIdentity, CredentialUser credentialUser, IOrchestrator orchestrator, ScanAndDeploySpecification scanAndDeploySpecification)
            : this(windowsIdentity, credentialUser, scanAndDeploySpecification)
        {
            _orchestrator = orchestrator;
            _scanAndDeploySpecification = scanAndDeploySpecification;
        }

        internal PatchDeployManager(System.Security.Principal.WindowsIdentity windowsIdentity, CredentialUser credentialUser, ScanAndDeploySpecification scanAndDeploySpecification)
        {
            // The identity is cloned so this instance owns its own copy; Dispose releases that
            // copy, not the caller's.
            _windowsIdentity = (System.Security.Principal.WindowsIdentity)windowsIdentity.Clone();
            _credentialUser = credentialUser;
            _created = DateTime.UtcNow;
            _latestStatusTime = _created;
            _scanAndDeploySpecification = scanAndDeploySpecification;

            _patchDeploymentStatus = new PatchDeploymentStatus();

            _aggregator = new EventAggregator(new Dispatcher(null));
            // Subscribing here routes PatchDeploymentMessage events published on this aggregator
            // to Receive; StopListening undoes it when a workflow ends.
            _aggregator.Subscribe<PatchDeploymentMessage>(this);
            _cts = new CancellationTokenSource();
        }

        internal Guid Id => _scanAndDeploySpecification.DeployUid;

        /// <summary>
        /// The token is cancelled before it is disposed, so work still holding it stops. The fields
        /// are nulled so a second call does nothing; after this, starting a workflow would fail at
        /// _cts.Token.
        /// </summary>
        public void Dispose()
        {
            var cts = _cts;
            if (cts != null)
            {
                cts.Cancel();
                cts.Dispose();
                _cts = null;
            }

            if (_windowsIdentity != null)
            {
                _windowsIdentity.Dispose();
                _windowsIdentity = null;
            }
        }

        public void StopListening()
        {
            _aggregator.Unsubscribe<PatchDeploymentMessage>(this);
        }

        /// <summary>
        /// Failed, Halted and DeployError messages record the message text as an error.
        /// WorkComplete records a fixed resource text through OnError. Any other operation only
        /// refreshes the timestamp.
        /// </summary>
        public void Receive(PatchDeploymentMessage receivedEvent)
        {
            Argument.NotNull(receivedEvent, nameof(receivedEvent));

            _latestStatusTime = DateTime.UtcNow;
            if (receivedEvent.Operation == DeployOperation.Failed
                || receivedEvent.Operation == DeployOperation.Halted

                // Report a deploy error to _patchDeploymentStatus
                || receivedEvent.Operation == DeployOperation.DeployError)
            {
                _patchDeploymentStatus.OnError(receivedEvent.Message);
            }
            else if (receivedEvent.Operation == DeployOperation.WorkComplete)
            {
                _patchDeploymentStatus.OnError(Properties.Resources.PatchDownloadCompletedWithErrors);
            }
        }

        /// <summary>
        /// The status is marked Canceled before the token is tripped, so a status query arriving
        /// meanwhile already reports cancellation.
        /// </summary>
        public async Task CancelAsync(ApiController apiController, Guid? runAsCredentialId, CancellationToken cancellationToken)
        {
            _patchDeploymentStatus.PatchDeploymentQueuingStatus = PatchDeploymentQueuingStatus.Canceled;

            // Notify the warehouse engine to stop downloading.
            _cts?.Cancel();

            // Notify a potential partially deployed operation to stop deploying.
            if (_isDeployment)
            {
                var isLocal = apiController.Request.IsLocal();
                // The orchestrator is resolved from the service container, not from _orchestrator,
                // because the three-argument constructor leaves that field unset.
                var orchestrator = ApiServiceComponent.GetService<IOrchestrator>();
                // Looks up the run-as credential for the calling user and the optional
                // runAsCredentialId. The cancel command then runs under that identity.
                var credential = await RunAsContext.FindRunAsCredAsync(_connectionString, (System.Security.Principal.WindowsIdentity)apiController.User.Identity, isLocal, runAsCredentialId, cancellationToken).ConfigureAwait(true);
                using (var context = RunAsContext.Create((System.Security.Principal.WindowsIdentity)apiController.User.Identity, isLocal, credential))
                {
                    await orchestrator.CancelCommandAsync(_scanAndDeploySpecification.DeployUid, context.RunAsIdentity, cancellationToken).ConfigureAwait(true);
                }
            }
        }

        /// <summary>
        /// Statuses are checked in this order: NothingToDeploy is a 0% success. Downloads, and
        /// deployments not yet Complete or Failed, use the in-memory status. Only then is the
        /// stored deployment record consulted.
        /// </summary>
        public async Task<OperationStatus> ToOperationStatusAsync(ApiController controller, CancellationToken cancellationToken)
        {
            if (_patchDeploymentStatus.PatchDeploymentQueuingStatus == PatchDeploymentQueuingStatus.NothingToDeploy)
            {
                return new OperationStatus(_isDeployment ? Operation.PatchDeployment : Operation.PatchDownload, _created, _created, OperationState.Succeeded, 0, null);
            }

            // && binds tighter than ||, so this reads !_isDeployment || (status is neither
            // Complete nor Failed). Every download takes this branch.
            if (!_isDeployment || _patchDeploymentStatus.PatchDeploymentQueuingStatus != PatchDeploymentQueuingStatus.Complete && _patchDeploymentStatus.PatchDeploymentQueuingStatus != PatchDeploymentQueuingStatus.Failed)
            {
                return CreateDownloadsScansPatchOperationStatus();
            }

            var deploymentStatus = await PatchDeploymentsController.FindInternalAsync(_connectionString, _scanAndDeploySpecification.DeployUid, cancellationToken).ConfigureAwait(true);
            if (deploymentStatus == null)
            {
                // The DeployCompletionStatus has not been inserted into the database yet. In case we stopped
                // receiving PatchDeploymentQueuingStatus events due to a runtime error we must return a failed
                // status response instead of the default successful completed response
                if (ToOperationState(_patchDeploymentStatus.PatchDeploymentQueuingStatus) == OperationState.Failed)
                {
                    return new OperationStatus(
                        Operation.PatchDeployment,
                        _created,
                        _latestStatusTime,
                        OperationState.Failed,
                        100,
                        null,
                        _patchDeploymentStatus.OperationError);
                }

                // No matches
                return null;
            }

            Uri resourceLocation = null;
            if (controller != null)
            {
                // Links to the deployment resource by its DeployUid when a controller is available
                // to build the URL; callers without a controller get no location.
                resourceLocation = new Uri(controller.Url.Link("v1.0_DeploymentsPatch_Id", new { id = _scanAndDeploySpecification.DeployUid }));
            }

            OperationState operationState;
            // A Failed queuing status overrides the record, even if the record says the deployment
            // is complete.
            if (_patchDeploymentStatus.PatchDeploymentQueuingStatus == PatchDeploymentQueuingStatus.Failed)
            {
                operationState = OperationState.Failed;
            }
            else
            {
                operationState = deploymentStatus.IsComplete ? OperationState.Succeeded : OperationState.Running;
            }

            // Percent is 100 once complete. Otherwise it is truncated from the machine counts: 3
            // of 4 machines completed gives (int)(3 * 100.0 / 4) = 75.
            return new OperationStatus(
                Operation.PatchDeployment,
                deploymentStatus.StartedOn,
                deploymentStatus.LastUpdatedOn,
                operationState,
                deploymentStatus.IsComplete ? 100 : (int)(deploymentStatus.CompletedMachineCount * 100.0 / deploymentStatus.ExpectedMachineCount),
                resourceLocation);
        }

        /// <summary>
        /// A non-OK file status is recorded with its enum value as the error code and a message
        /// built from the event; OK events only refresh the timestamp.
        /// </summary>
        public void Report(FileSetProgressEventArgs value)
        {
            Argument.NotNull(value, nameof(value));

            _latestStatusTime = DateTime.UtcNow;
            if (value.Status != FileDownloadStatusType.OK)
            {
                // Occurs when a patch file with no URL or an unavailable patch URL is passed to the catalog engine.
                _patchDeploymentStatus.OnDownloadError((int)value.Status, value.ToStatusMessage());
            }
        }

        public void Report(StepProgress value)
        {
            Argument.NotNull(value, nameof(value));

            _latestStatusTime = DateTime.UtcNow;
            // Forwards the step position and maximum, for example 3 of 12, so the status object
            // can update its percent complete.
            _patchDeploymentStatus.OnProgress(value.Value, value.Max);
        }

        /// <summary>
        /// Unlike StartDeployAsync, this always disposes the instance when it ends. Afterwards the
        /// token source and the cloned identity are gone, and a later CancelAsync only marks the
        /// status Canceled.
        /// </summary>
        internal async Task DownloadPatchesAsync(System.Security.Principal.WindowsIdentity windowsIdentity, CredentialUser credentialUser, Guid assessmentId, bool isLocal)
        {
            try
            {
                _isDeployment = false;

                _patchDeploymentStatus.PatchDeploymentQueuingStatus = PatchDeploymentQueuingStatus.Active;

                // The run-as context is built from the given identity with no stored credential,
                // not from the clone held in _windowsIdentity.
                using (var context = RunAsContext.Create(windowsIdentity, isLocal, null))
                {
                    await DeploymentWorkflow.DownloadPatchesAsync(
                        context.RunAsIdentity,
                        credentialUser,
                        assessmentId,
                        ToDeployProgress(),
                        _cts.Token).ConfigureAwait(false);
                }

                // Reached only if the workflow returns normally; any download errors reported
                // during the run stay in _patchDeploymentStatus alongside Complete.
                _latestStatusTime = DateTime.UtcNow;
                _patchDeploymentStatus.PatchDeploymentQueuingStatus = PatchDeploymentQueuingStatus.Complete;
            }
            catch (OperationCanceledException)
            {
                _latestStatusTime = DateTime.UtcNow;
                _patchDeploymentStatus.PatchDeploymentQueuingStatus = PatchDeploymentQueuingStatus.Canceled;
            }
            catch (Exception ex)
            {
                // Critical exceptions are rethrown. Any other failure becomes a Failed status
                // carrying the exception message, so a status poll can report it.
                if (ex.IsCritical())
                {
                    throw;
                }

                _latestStatusTime = DateTime.UtcNow;
                _patchDeploymentStatus.PatchDeploymentQueuingStatus = PatchDeploymentQueuingStatus.Failed;
                _patchDeploymentStatus.OnError(ex.Message);

                // log exception to file
                Trace.Out().Error(ex);
            }
            finally
            {
                // Unsubscribing first stops later aggregator messages from changing the final
                // status.
                StopListening();

                Dispose();
            }
        }

        /// <summary>
        /// Runs an immediate deployment with a default stage. The instance is not disposed
        /// afterwards, so the token and cloned identity stay available, for example for
        /// CancelAsync.
        /// </summary>
        internal async Task StartDeployAsync(bool isLocal, Credential runAsCred)
        {
            try
            {
                _isDeployment = true;

                _patchDeploymentStatus.PatchDeploymentQueuingStatus = PatchDeploymentQueuingStatus.Active;

                var stage = new StageSpecification();
                var execution = new ExecutionSpecification(DeploymentType.Immediate, null, null);

                DeploymentInput deploymentInput;
                using (var context = RunAsContext.Create(_windowsIdentity, isLocal, runAsCred))
                {
                    deploymentInput = await DeploymentWorkflow.QueueDeploymentAsync(_orchestrator, _scanAndDeploySpecification, stage, execution, ToDeployProgress(), context.RunAsIdentity, _credentialUser, _cts.Token).ConfigureAwait(false);
                }

                _latestStatusTime = DateTime.UtcNow;

                // A null input from QueueDeploymentAsync means there was nothing to deploy;
                // ToOperationStatusAsync then reports an immediate success.
                if (deploymentInput == null)
                {
                    _patchDeploymentStatus.PatchDeploymentQueuingStatus = PatchDeploymentQueuingStatus.NothingToDeploy;
                }
                else
                {
                    // A Failed status that is already set when queuing returns is kept instead of
                    // being overwritten with Complete.
                    if (_patchDeploymentStatus.PatchDeploymentQueuingStatus != PatchDeploymentQueuingStatus.Failed)
                    {
                        _patchDeploymentStatus.PatchDeploymentQueuingStatus = PatchDeploymentQueuingStatus.Complete;
                    }
                }
            }
            catch (OperationCanceledException)
            {
                _latestStatusTime = DateTime.UtcNow;
                _patchDeploymentStatus.PatchDeploymentQueuingStatus = PatchDeploymentQueuingStatus.Canceled;
            }
            catch (Exception ex)
            {
                if (ex.IsCritical())
                {
                    throw;
                }

                _latestStatusTime = DateTime.UtcNow;
                _patchDeploymentStatus.PatchDeploymentQueuingStatus = PatchDeploymentQueuingStatus.Failed;
                _patchDeploymentStatus.OnError(ex.Message);

                // log exception to file
                Trace.Out().Error(ex);
            }
            finally
            {
                StopListening();
            }
        }

        /// <summary>
        /// The aggregator carries deployment messages to Receive, and this instance receives the
        /// step and file-set progress reports.
        /// </summary>
        internal DeployProgress ToDeployProgress()
        {
            return new DeployProgress(_aggregator, this, this);
        }

        /// <summary>
        /// Failed and DownloadError statuses report no percent and carry the recorded error;
        /// DownloadError is still Running. Other states report a percent, except Canceled.
        /// </summary>
        private OperationStatus CreateDownloadsScansPatchOperationStatus()
        {
            var operationState = ToOperationState(_patchDeploymentStatus.PatchDeploymentQueuingStatus);

            if (_patchDeploymentStatus.PatchDeploymentQueuingStatus == PatchDeploymentQueuingStatus.Failed ||
                _patchDeploymentStatus.PatchDeploymentQueuingStatus == PatchDeploymentQueuingStatus.DownloadError)
            {
                return new OperationStatus(
                    Operation.PatchDownload,
                    _created,
                    _latestStatusTime,
                    operationState,
                    null,
                    null,
                    _patchDeploymentStatus.OperationError);
            }

            return new OperationStatus(Operation.PatchDownload, _created, _latestStatusTime, operationState, operationState == OperationState.Canceled ? null : PercentComplete(), null);
        }

        /// <summary>
        /// Zero is reported as null rather than 0%, so a poll before the first progress event shows
        /// no percentage.
        /// </summary>
        private int? PercentComplete()
        {
            if (_patchDeploymentStatus.PatchDeploymentQueuingStatus == PatchDeploymentQueuingStatus.Canceled || _patchDeploymentStatus.PercentComplete == 0)
            {
                // No percentage data is passed.
                return null;
            }

            return (int)_patchDeploymentStatus.PercentComplete;
        }

        /// <summary>
        /// DownloadError maps to Running because the operation continues despite a failed file.
        /// NothingToDeploy and any value not listed fall to the default and map to Failed.
        /// </summary>
        private static OperationState ToOperationState(PatchDeploymentQueuingStatus status)
        {
            switch (status)
            {
                case PatchDeploymentQueuingStatus.Canceled:
                    return OperationState.Canceled;

                case PatchDeploymentQueuingStatus.Complete:
                    return OperationState.Succeeded;

                case PatchDeploymentQueuingStatus.Failed:
                    return OperationState.Failed;

                case PatchDeploymentQueuingStatus.Active:
                case PatchDeploymentQueuingStatus.DownloadError:
                    return OperationState.Running;

                default:
                    {
                        return OperationState.Failed;
                    }
            }
        }
    }
}
