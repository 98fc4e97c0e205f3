/*
 * Runs one virtual-inventory discovery and save in the background and exposes it as an operation
 * that callers poll. The constructor clones the caller's Windows identity and marks the run
 * Running. Start hands FindAndSaveAsync to the thread pool, which works inside a run-as context
 * built from that clone, drives a VirtualInventoryUpdater, records the resulting status, error and
 * server id, and finally disposes the instance. ToOperationStatusAsync turns these fields into an
 * OperationStatus, with a link to the saved vCenter or hypervisor only after success. CancelAsync
 * signals the shared token source.
 */
using System;
using System.Net.Http;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;
using MELRERO.BusinessObjects.Security;
using MELRERO.BusinessObjects.Virtual;
using MELRERO.Data;
using MELRERO.Data.Protect.Virtual;
using MELRERO.Data.Services.Credentials;
using MELRERO.Services.Api.Protect.Models;
using MELRERO.Virtual.Vim;

namespace MELRERO.Services.Api.Protect.Virtual
{
    internal sealed class VirtualManager : IDisposable, IOperation
    {
        private readonly DateTime _created;
        private readonly Guid _id;

        private CancellationTokenSource _cts;
        /// <summary>
        /// Stays default(DateTime) until the run ends, so a running operation reports that value as
        /// its end time.
        /// </summary>
        private DateTime _ended;
        /// <summary>
        /// This field and _errorMessage are set only when the run fails, and are reported through
        /// OperationError.
        /// </summary>
        private int _errorCode;
        private string _errorMessage;
        /// <summary>
        /// Written by the background run and read by status queries; it changes from Running only
        /// inside FindAndSaveAsync.
        /// </summary>
        private VirtualInventoryStatus _status;
        private int? _virtualManagementServerId;
        private VirtualManagementServerType _virtualManagementServerType;
        private WindowsIdentity _windowsIdentity;

        internal VirtualManager(WindowsIdentity windowsIdentity)
        {
            _cts = new CancellationTokenSource();
            _created = DateTime.UtcNow;
            // Every instance gets its own Guid, so Id tells two runs apart.
            _id = Guid.NewGuid();
            _status = VirtualInventoryStatus.Running;
            // The clone belongs to this instance and is disposed in Dispose, independent of the
            // caller's identity object.
            _windowsIdentity = (WindowsIdentity)windowsIdentity.Clone();
        }

        internal Guid Id => _id;

        internal VirtualInventoryStatus Status => _status;

        internal int? VirtualManagementServerId => _virtualManagementServerId;

        internal VirtualManagementServerType VirtualManagementServerType => _virtualManagementServerType;

        public void Dispose()
        {
            // The source is cancelled before it is disposed, so a save still waiting on its token
            // stops. Nulling both fields makes a second call do nothing.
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

        public Task CancelAsync(ApiController apiController, Guid? runAsCredentialId, CancellationToken cancellationToken)
        {
            // The arguments are ignored, and after Dispose the field is null so the call does
            // nothing. Only SaveAsync receives the token, so discovery itself is not interrupted
            // by it.
            _cts?.Cancel();

            return Task.CompletedTask;
        }

        public Task<OperationStatus> ToOperationStatusAsync(ApiController controller, CancellationToken cancellation)
        {
            // Only a failed run carries an OperationError with the recorded code and message.
            if (_status == VirtualInventoryStatus.Failed)
            {
                return Task.FromResult(new OperationStatus(Operation.Virtual,
                    _created,
                    _ended,
                    ToOperationState(_status),
                    default(int?),
                    controller == null ? null : CreateVirtualInventoryLocationUri(controller, this),
                    new OperationError(_errorCode, _errorMessage)));
            }

            return Task.FromResult(new OperationStatus(Operation.Virtual,
                _created,
                _ended,
                ToOperationState(_status),
                default(int?),
                controller == null ? null : CreateVirtualInventoryLocationUri(controller, this)));
        }

        internal void Start(string connectionString, string name, byte[] certificateThumbprint, int port, EnvelopedCmsUserCredential userCredential, CredentialUser credentialUser, bool isLocal)
        {
            // Fire-and-forget: the caller returns at once and learns the outcome only by polling
            // status. Faults of any other exception type are reported as Failed.
            Task.Run(() => FindAndSaveAsync(connectionString, name, certificateThumbprint, port, userCredential, credentialUser, isLocal));
        }

        private static Uri CreateVirtualInventoryLocationUri(ApiController controller, VirtualManager state)
        {
            // No link while the run is still going, after failure or cancellation, or when no
            // server id was stored.
            if (controller == null || state.Status != VirtualInventoryStatus.Succeeded || !state.VirtualManagementServerId.HasValue) return null;

            switch (state.VirtualManagementServerType)
            {
                case VirtualManagementServerType.VirtualCenter:
                    return new Uri(controller.Url.Link("v1.0_VCenters_Id", new { id = state.VirtualManagementServerId.Value }));
                case VirtualManagementServerType.Hypervisor:
                    return new Uri(controller.Url.Link("v1.0_Hypervisors_Id", new { id = state.VirtualManagementServerId.Value }));
            }

            // Reached for VirtualManagementServerType.Unknown, as when the server type was neither
            // ESX nor vCenter.
            return null;
        }

        private async Task FindAndSaveAsync(string connectionString, string name, byte[] certificateThumbprint, int port, EnvelopedCmsUserCredential userCredential, CredentialUser credentialUser, bool isLocal)
        {
            try
            {
                // The resolver connects with the credential converted for the run-as identity;
                // both are disposed before the status is set to Succeeded.
                using (var context = RunAsContext.Create(_windowsIdentity, isLocal, null))
                using (var resolver = new VirtualInventoryResolver(name, certificateThumbprint, port, userCredential.ToCredential(context.RunAsIdentity)))
                {
                    var updater = new VirtualInventoryUpdater(connectionString, userCredential, resolver);
                    try
                    {
                        await updater.FindVirtualImagesAsync(resolver).ConfigureAwait(false);
                        await updater.SaveAsync(_windowsIdentity, credentialUser, _cts.Token).ConfigureAwait(false);
                    }
                    finally
                    {
                        // Runs even when discovery or save throws, so type and id reflect whatever
                        // the updater reached; the location link still requires Succeeded.
                        _virtualManagementServerType = updater.VirtualServerType.ToVirtualManagementServerType();
                        _virtualManagementServerId = updater.VirtualManagementServerId;
                    }
                }

                _status = VirtualInventoryStatus.Succeeded;
            }
            catch (OperationCanceledException)
            {
                // Caught before the general handler, so a cancelled save is reported as Canceled
                // with no error code or message.
                _status = VirtualInventoryStatus.Canceled;
            }
            catch (VirtualServerConnectionException e)
            {
                Trace.Out().Error(e);

                _status = VirtualInventoryStatus.Failed;
                // This exception type supplies its own ErrorCode; the other handlers use HResult.
                _errorCode = e.ErrorCode;
                _errorMessage = e.Message;
            }
            catch (CryptographicException e)
            {
                Trace.Out().Error(e);

                _status = VirtualInventoryStatus.Failed;
                _errorCode = e.HResult;
                _errorMessage = e.Message;
            }
            catch (Exception e)
            {
                Trace.Out().Error(e);

                _status = VirtualInventoryStatus.Failed;
                _errorCode = e.HResult;
                _errorMessage = e.Message;
            }
            finally
            {
                // The end time is recorded before Dispose. Status queries still work afterwards
                // because they read only plain fields.
                _ended = DateTime.UtcNow;

                // The instance disposes itself when the run ends, which releases the token source
                // and the cloned identity.
                Dispose();
            }
        }

        private static OperationState ToOperationState(VirtualInventoryStatus status)
        {
            switch (status)
            {
                case VirtualInventoryStatus.Canceled: return OperationState.Canceled;
                case VirtualInventoryStatus.Failed: return OperationState.Failed;
                case VirtualInventoryStatus.Running: return OperationState.Running;
                case VirtualInventoryStatus.Succeeded: return OperationState.Succeeded;
            }

            // Any status outside the four known values is reported as Failed.
            return OperationState.Failed;
        }
    }

    internal static class VirtualServerTypeExtensions
    {
        /// <summary>
        /// Maps the two VMware types to their management-server types; any other value becomes
        /// Unknown, which yields no location link.
        /// </summary>
        internal static VirtualManagementServerType ToVirtualManagementServerType(this VirtualServerType serverType)
        {
            switch (serverType)
            {
                case VirtualServerType.VMwareVirtualCenter: return VirtualManagementServerType.VirtualCenter;
                case VirtualServerType.VMwareEsx: return VirtualManagementServerType.Hypervisor;
            }

            return VirtualManagementServerType.Unknown;
        }
    }
}
