/*
 * Performs single power-state changes and turns each outcome into a status message for a
 * VirtualPowerStatusClient built from the given URI. Changes run on the thread pool through
 * StartExecutePowerStateChangeAsync, and each one reports success or failure when it finishes.
 * Separate entry points report cancellation or failure for a specification that never got a
 * machine, plus the final completion notice. After Dispose, every reporting method silently does
 * nothing, because the client reference is null.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Deployment;
using MELRERO.Engines.Client.Power;
using MELRERO.Engines.Workflow.Properties;
using MELRERO.Services.Interfaces.Console.Power;
using VMware.Vim;
using Task = System.Threading.Tasks.Task;

namespace MELRERO.Engines.Workflow.Power
{
    internal sealed class VirtualPowerStateExecution : IDisposable
    {
        internal VirtualPowerStateExecution(Uri statusUri)
        {
            _statusClient = new VirtualPowerStatusClient(statusUri);
        }

        public void Dispose()
        {
            if (_statusClient == null)
                return;

            _statusClient.Dispose();
            // Clearing the reference turns later _statusClient?. calls into no-ops instead of
            // calls on a disposed client.
            _statusClient = null;
        }

        internal void OnPowerStateChangeCancelled(Guid contextId, VirtualPowerSpecification spec)
        {
            // The machine name is the last path segment, split on either slash style; for example
            // "Datacenter/vm\Web01" gives "Web01". No address is known at this point, so null is
            // sent for it.
            var machineName = spec.InventoryPath.Split(@"/\".ToCharArray()).Last();

            _statusClient?.OnStatus(new VirtualPowerMessage(
                VirtualPowerStatusType.Canceled,
                contextId,
                spec.MachineUid,
                machineName,
                null));
        }

        internal void OnPowerStateChangeFailed(Guid contextId, VirtualPowerSpecification spec, Exception error)
        {
            Trace.Out().Error(error, "Error performing power state change on '{0}'.", spec.InventoryPath);

            var machineName = spec.InventoryPath.Split(@"/\".ToCharArray()).Last();

            _statusClient?.OnStatus(new VirtualPowerMessage(
                VirtualPowerStatusType.Failed,
                contextId,
                spec.MachineUid,
                machineName,
                null,
                error.Message));
        }

        /// <summary>
        /// Tells the receiver that the whole run identified by contextId is finished.
        /// </summary>
        internal void OnPowerTaskComplete(Guid contextId)
        {
            _statusClient?.OnComplete(contextId);
        }

        /// <summary>
        /// Runs the change on the thread pool without a cancellation token; the returned task
        /// finishes only after the status has been sent.
        /// </summary>
        internal Task StartExecutePowerStateChangeAsync(VirtualPowerStateInfo request)
        {
            return Task.Run(() => ChangeSinglePowerState(request));
        }

        private void ChangeSinglePowerState(VirtualPowerStateInfo request)
        {
            try
            {
                // Only Shutdown and PowerOn are handled. Any other action throws
                // InvalidEnumArgumentException, which falls to the last catch and is reported as a
                // failure unless IsCritical says otherwise.
                switch (request.Action)
                {
                    case PowerStateAction.Shutdown:
                        // Wait blocks this pool thread until the guest shutdown task ends; a fault
                        // surfaces as an AggregateException and is handled by the general catch.
                        request.VirtualMachine.ShutdownGuestAsync().Wait();
                        break;

                    case PowerStateAction.PowerOn:
                        request.VirtualMachine.PowerOn();
                        break;

                    default:
                        throw new System.ComponentModel.InvalidEnumArgumentException(
                            String.Format(CultureInfo.CurrentCulture, Resources.InvalidPowerStateAction_1,
                                request.Action));
                }
                // Success is sent only when the action call returned without throwing.
                OnPowerStateChangeSuccess(request);
            }
            catch (InvalidOperationException ex)
            {
                OnPowerStateChangeFailed(request, ex);
            }
            catch (VimException ex)
            {
                OnPowerStateChangeFailed(request, ex);
            }
            catch (Exception ex)
            {
                // Critical exceptions are rethrown and fault the task returned by
                // StartExecutePowerStateChangeAsync, so no status is sent for them.
                if (ex.IsCritical())
                    throw;
                OnPowerStateChangeFailed(request, ex);
            }
        }

        private void OnPowerStateChangeFailed(VirtualPowerStateInfo virtualPowerStateInfo, Exception error)
        {
            Trace.Out().Error(error, "Error performing power state change on '{0}'.",
                virtualPowerStateInfo.VirtualMachine.Name);

            // A TargetMachineRegistryException is reported with a fixed resource text instead of
            // its own message; every other error sends its Message.
            _statusClient?.OnStatus(new VirtualPowerMessage(
                VirtualPowerStatusType.Failed,
                virtualPowerStateInfo.DeploymentId,
                virtualPowerStateInfo.MachineUid,
                virtualPowerStateInfo.VirtualMachine.Name,
                virtualPowerStateInfo.IPAddress,
                error is TargetMachineRegistryException
                    ? Resources.RemoteRegistryNotRunning
                    : error.Message));
        }

        private void OnPowerStateChangeSuccess(VirtualPowerStateInfo virtualPowerStateInfo)
        {
            Trace.Out().Information(virtualPowerStateInfo.VirtualMachine.Name);

            _statusClient?.OnStatus(new VirtualPowerMessage(
                VirtualPowerStatusType.Success,
                virtualPowerStateInfo.DeploymentId,
                virtualPowerStateInfo.MachineUid,
                virtualPowerStateInfo.VirtualMachine.Name,
                virtualPowerStateInfo.IPAddress));
        }

        private VirtualPowerStatusClient _statusClient;
    }
}
