/*
 * Turns deployment progress events into PowerStateDeployMessage updates sent through a
 * PowerStateDeployStatusClient that it creates and owns. File-level progress reports are ignored,
 * while DeploymentStatus events are mapped by EventId to Start, Success or Failed messages.
 * Machine identity for those messages is read back from the deployment context's ApplicationData
 * under the keys MachineName, MachineUid, MachineDomain and MachineIPAddress, so whoever builds
 * the context must store values of matching types under those keys. The internal Report,
 * ReportComplete and ReportResolutionComplete methods pass ready-made messages and run-level
 * signals straight to the client.
 */
namespace MELRERO.Engines.Workflow.Power
{
    using System;
    using System.Net;
    using Properties;

    using MELRERO.Deployment;
    using MELRERO.Core;
    using MELRERO.Deployment.Distribution;
    using MELRERO.Deployment.Workflow;
    using MELRERO.Services.Interfaces.Console.Power;

    /// <summary>
    /// Handles status of the safe reboot deployment.
    /// </summary>
    internal sealed class PowerStateDeployStatusHandler : IDeploymentProgress, IDisposable
    {
        /// <summary>
        /// Created in the constructor from the status URI and disposed together with this handler.
        /// </summary>
        private readonly PowerStateDeployStatusClient _statusClient;

        #region Constructors

        internal PowerStateDeployStatusHandler(Uri statusUri)
        {
            _statusClient = new PowerStateDeployStatusClient(statusUri);
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="PowerStateDeployStatusHandler"/> 
        /// and optionally releases the managed resources.
        /// </summary>
        public void Dispose()
        {
            // The client's own null check makes repeated Dispose calls on this handler harmless.
            _statusClient.Dispose();
        }

        #endregion

        #region Implementation of IProgress<in DeploymentFileStatus>

        /// <summary>
        /// Reports a progress update for a file being deployed.
        /// Not currently used for the power management deployment.
        /// </summary>
        /// <param name="value">The data representing the status update.</param>
        public void Report(DeploymentFileStatus value)
        {
        }

        #endregion

        #region Implementation of IProgress<in DeploymentStatus>

        /// <summary>
        /// Reports deployment status updates, and invokes context specific callbacks.
        /// </summary>
        /// <param name="value">The data representing the status update.</param>
        public void Report(DeploymentStatus value)
        {
            Argument.NotNull(value, "value");

            // Report deployment status updates to the status client.
            switch (value.EventId)
            {
                // Only these three event ids produce a status message; any other event falls
                // through the switch with no update sent.
                case DeploymentStatusId.PowerStateChangeStarted:
                    OnPowerStateChangeStarted(value.DeploymentContext);
                    break;
                case DeploymentStatusId.PowerStateChangeSucceeded:
                    OnPowerStateChangeSuccess(value.DeploymentContext);
                    break;
                case DeploymentStatusId.PowerStateChangeFinishedWithErrors:
                    // The event's Error is read only in the failure case.
                    OnPowerStateChangeFailed(value.DeploymentContext, value.Error);
                    break;
            }
        }

        #endregion

        internal void Report(PowerStateDeployMessage message)
        {
            // Used for messages that carry no deployment context, such as resolution failures; the
            // client logs and swallows delivery errors, so the caller continues.
            _statusClient?.OnStatus(message);
        }

        internal void ReportComplete(Guid contextId)
        {
            // Tells the receiver the whole run is over, keyed by the run's context id rather than
            // a machine id.
            _statusClient?.OnComplete(contextId);
        }

        internal void ReportResolutionComplete(Guid contextId)
        {
            _statusClient?.OnResolutionComplete(contextId);
        }

        #region Private Members

        // Status failure case.
        private void OnPowerStateChangeFailed(DeploymentContext deploymentData, Exception error)
        {
            // The exception and the machine name go to the trace log before the failure message is
            // sent.
            Trace.Out().Error(error, "Error performing power state change on '{0}'.", deploymentData.ApplicationData.SelectValue<string>("MachineName"));

            // MachineUid from ApplicationData lets the receiver match this failure to the earlier
            // messages for the same machine; a TargetMachineRegistryException is reported with a
            // resource string instead of the exception's own text.
            _statusClient?.OnStatus(new PowerStateDeployMessage(
                PowerStateDeployStatusType.Failed, 
                deploymentData.ContextId,
                deploymentData.ApplicationData.SelectValue<Guid>("MachineUid"),
                deploymentData.ApplicationData.SelectValue<string>("MachineDomain"),
                deploymentData.ApplicationData.SelectValue<string>("MachineName"),
                deploymentData.ApplicationData.SelectValue<IPAddress>("MachineIPAddress"),
                error is TargetMachineRegistryException 
                    ? Resources.RemoteRegistryNotRunning 
                    : error.Message));
        }

        private void OnPowerStateChangeStarted(DeploymentContext deploymentData)
        {
            Trace.Out().Information("Started power state change on '{0}'", deploymentData.ApplicationData.SelectValue<string>("MachineName"));

            // A Start message carries no error text, only the machine identity taken from
            // ApplicationData.
            _statusClient?.OnStatus(new PowerStateDeployMessage(
                PowerStateDeployStatusType.Start, 
                deploymentData.ContextId,
                deploymentData.ApplicationData.SelectValue<Guid>("MachineUid"),
                deploymentData.ApplicationData.SelectValue<string>("MachineDomain"),
                deploymentData.ApplicationData.SelectValue<string>("MachineName"),
                deploymentData.ApplicationData.SelectValue<IPAddress>("MachineIPAddress")));
        }

        private void OnPowerStateChangeSuccess(DeploymentContext deploymentData)
        {
            // Only the machine name is logged on success, with no surrounding text.
            Trace.Out().Information(deploymentData.ApplicationData.SelectValue<string>("MachineName"));

            // Built like the Start message, differing only in the Success status type.
            _statusClient?.OnStatus(new PowerStateDeployMessage(
                PowerStateDeployStatusType.Success, 
                deploymentData.ContextId, 
                deploymentData.ApplicationData.SelectValue<Guid>("MachineUid"),
                deploymentData.ApplicationData.SelectValue<string>("MachineDomain"),
                deploymentData.ApplicationData.SelectValue<string>("MachineName"),
                deploymentData.ApplicationData.SelectValue<IPAddress>("MachineIPAddress")));
        }

        #endregion
    }
}
