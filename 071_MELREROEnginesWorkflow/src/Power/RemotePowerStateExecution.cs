namespace MELRERO.Engines.Workflow.Power
{
    using System;

    using MELRERO.Core;
    using Deployment;
    using MELRERO.Deployment;
    using MELRERO.Deployment.Distribution;
    using Services.Interfaces.Console.Power;
    using Trace = MELRERO.Engines.Workflow.Trace;

    /// <summary>
    /// Provides an isolated worker application domain that performs power state changes.
    /// Communicates status messages to a server using the WCF proxy <see cref="PowerStateStatusClient"/>.
    /// </summary>
    /// <remarks>
    /// Callers should create this object, handle any exceptions, and dispose immediately when the operation is complete.
    /// </remarks>
    internal sealed class RemotePowerStateExecution : IDeploymentProgress, IDisposable
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="RemotePowerStateExecution"/> class.
        /// </summary>
        /// <param name="statusUri">A <see cref="Uri"/> of the server to communicate progress back to.</param>
        internal RemotePowerStateExecution(Uri statusUri)
        {
            // The status client's lifetime matches this object's and it is disposed with it.
            _statusClient = new PowerStateStatusClient(statusUri);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Releases resources owned by the <see cref="RemotePowerStateExecution"/> object.
        /// </summary>
        public void Dispose()
        {
            _statusClient.Dispose();
        }

        #region IDeploymentProgress Members

        /// <summary>
        /// Reports access to deployment data.
        /// This method is not implemented.
        /// </summary>
        /// <param name="value">A <see cref="DeploymentFileStatus"/> message.</param>
        public void Report(DeploymentFileStatus value)
        {
            // This is not implemented for power state execution
        }

        /// <summary>
        /// Reports an executing state of the deployment.
        /// </summary>
        /// <param name="value">A <see cref="DeploymentStatus"/> message.</param>
        public void Report(DeploymentStatus value)
        {
            MELRERO.Core.Argument.NotNull(value, "value");

            // Event ids other than the three power-state ones are ignored.
            switch (value.EventId)
            {
                case DeploymentStatusId.PowerStateChangeStart:
                    OnPowerStateChangeStarted(value.DeploymentContext);
                    break;

                case DeploymentStatusId.PowerStateChangeSuccess:
                    OnPowerStateChangeSuccess(value.DeploymentContext);
                    break;

                case DeploymentStatusId.PowerStateChangeFailed:
                    OnPowerStateChangeFailed(value.DeploymentContext, value.Error);
                    break;
            }
        }

        #endregion

        /// <summary>
        /// Requests a shutdown or restart of a physical machine.
        /// </summary>
        /// <param name="request">A <see cref="ShutdownOrRestartInfo"/> request object.</param>
        internal void ChangeSinglePowerState(ShutdownOrRestartInfo request)
        {
            try
            {
                request.ChangePowerState();
                // Success is reported only when ChangePowerState returns without throwing.
                OnPowerStateChangeSuccess(request.DeploymentContext);
            }
            catch (Exception ex)
            {
                // Critical exceptions are rethrown. Every other exception becomes a failure status
                // for this machine, so one machine's failure never ends the whole run.
                if (ex.IsCritical())
                {
                    throw;
                }

                OnPowerStateChangeFailed(request.DeploymentContext, ex);
            }
        }

        /// <summary>
        /// Requests a power on of a physical machine.
        /// </summary>
        /// <param name="request">A <see cref="WakeOnLanInfo"/> request object.</param>
        internal void ChangeSinglePowerState(WakeOnLanInfo request)
        {
            try
            {
                request.ChangePowerState();
                OnPowerStateChangeSuccess(request.DeploymentContext);
            }
            catch (Exception ex)
            {
                if (ex.IsCritical())
                {
                    throw;
                }

                OnPowerStateChangeFailed(request.DeploymentContext, ex);
            }
        }

        internal void Report(PowerStateMessage message)
        {
            _statusClient?.OnStatus(message);
        }
        /// <summary>
        /// Sent once, after all machine tasks have been awaited, so the console can close the run.
        /// </summary>
        internal void ReportComplete(Guid contextId)
        {
            _statusClient?.OnComplete(contextId);
        }

        private void OnPowerStateChangeFailed(DeploymentContext deploymentData, Exception error)
        {
            Trace.Out().Error(error, "Error performing power state change on '{0}'.", deploymentData.ApplicationData.SelectValue<string>("MachineName"));

            // A registry exception on the target is replaced by a fixed resource message; every
            // other error sends its own message.
            _statusClient?.OnStatus(new PowerStateMessage(PowerStateStatusType.Failed, deploymentData.ContextId, deploymentData.ApplicationData.SelectValue<int>("ManagedMachineId"),
                (error is TargetMachineRegistryException) ? MELRERO.Engines.Workflow.Properties.Resources.RemoteRegistryNotRunning : error.Message));
        }

        private void OnPowerStateChangeStarted(DeploymentContext deploymentData)
        {
            Trace.Out().Information("Started power state change on '{0}'", deploymentData.ApplicationData.SelectValue<string>("MachineName"));

            _statusClient?.OnStatus(new PowerStateMessage(PowerStateStatusType.Start, deploymentData.ContextId, deploymentData.ApplicationData.SelectValue<int>("ManagedMachineId")));
        }

        private void OnPowerStateChangeSuccess(DeploymentContext deploymentData)
        {
            Trace.Out().Information(deploymentData.ApplicationData.SelectValue<string>("MachineName"));

            _statusClient?.OnStatus(new PowerStateMessage(PowerStateStatusType.Success, deploymentData.ContextId, deploymentData.ApplicationData.SelectValue<int>("ManagedMachineId")));
        }

        #endregion

        #region Fields

        private readonly PowerStateStatusClient _statusClient;

        #endregion
    }
}
