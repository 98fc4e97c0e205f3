using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using MELRERO.Deployment.Protect.Agent;
using MELRERO.Services.Interfaces.Console.Deployment;

namespace MELRERO.Services.Api.Protect.Models.Agent
{
    /// <summary>
    /// Provides the 'current' status a submitted agent deployment
    /// </summary>
    public sealed class AgentStatus
    {
        /// <summary>
        /// The identifier
        /// </summary>
        private readonly Guid _id;

        /// <summary>
        /// The name
        /// </summary>
        private readonly string _name;

        /// <summary>
        /// The agent install status
        /// </summary>
        private AgentInstallStatus _agentInstallStatus;

        /// <summary>
        /// The error
        /// </summary>
        private OperationError _error;

        /// <summary>
        /// The percent complete
        /// </summary>
        private int? _percentComplete;

        /// <summary>
        /// The status time
        /// </summary>
        private DateTime _statusTime;

        /// <summary>
        /// Prevents a default instance of the <see cref="AgentStatus" /> class from being created.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="name">The name.</param>
        /// <param name="agentInstallStatus">The agent install status.</param>
        /// <param name="error">The error.</param>
        private AgentStatus(Guid id, string name, AgentInstallStatus agentInstallStatus, OperationError error)
        {
            _name = name;
            _id = id;
            _agentInstallStatus = agentInstallStatus;
            _error = error;
            // The percentage is always derived from the install status and never supplied
            // directly, so the two cannot disagree; Starting gives 0.
            _percentComplete = ToPercentComplete(_agentInstallStatus);
            // Status time is stamped in UTC at creation and again on every status change, so it
            // records when this object last changed, not when the remote machine reported.
            _statusTime = DateTime.UtcNow;
        }

        /// <summary>
        /// Gets the error.
        /// </summary>
        /// <value>
        /// The error.
        /// </value>
        public OperationError Error => _error;

        /// <summary>
        /// Gets the identifier.
        /// </summary>
        /// <value>
        /// The identifier.
        /// </value>
        internal Guid Id => _id;

        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name => _name;

        /// <summary>
        /// Gets the percent complete.
        /// </summary>
        /// <value>
        /// The percent complete.
        /// </value>
        public int? PercentComplete => _percentComplete;

        /// <summary>
        /// Gets the status.
        /// </summary>
        /// <value>
        /// The status.
        /// </value>
        [JsonConverter(typeof(StringEnumConverter))]
        public AgentInstallStatus Status => _agentInstallStatus;

        /// <summary>
        /// Gets the status time.
        /// </summary>
        /// <value>
        /// The status time.
        /// </value>
        public DateTime StatusTime => _statusTime;

        /// <summary>
        /// Creates an error status.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="name">The name.</param>
        /// <param name="agentInstallStatus">The status.</param>
        /// <param name="operationError">The error.</param>
        /// <returns></returns>
        internal static AgentStatus CreateErrorStatus(Guid id, string name, AgentInstallStatus agentInstallStatus, OperationError operationError)
        {
            // An error status goes through the same constructor, so its percent complete still
            // comes from the given status; for example DeployFailed gives 100.
            return new(id, name, agentInstallStatus, operationError);
        }

        /// <summary>
        /// Creates the starting status.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="name">The name.</param>
        /// <returns></returns>
        internal static AgentStatus CreateStartingStatus(Guid id, string name)
        {
            // A new status always begins at Starting with no error and 0 percent.
            return new(id, name, AgentInstallStatus.Starting, null);
        }

        /// <summary>
        /// Sets the status.
        /// </summary>
        /// <param name="agentInstallStatus">The agent status.</param>
        /// <param name="operationError">The error.</param>
        internal void SetOperationStatus(AgentInstallStatus agentInstallStatus, OperationError operationError)
        {
            // All four fields are replaced together; passing a null error clears any earlier
            // error, so a later success hides an earlier failure.
            _agentInstallStatus = agentInstallStatus;
            _percentComplete = ToPercentComplete(agentInstallStatus);
            _statusTime = DateTime.UtcNow;
            _error = operationError;
        }

        /// <summary>
        /// Sets the status and clears any earlier error.
        /// </summary>
        /// <param name="agentInstallStatus">The agent status.</param>
        internal void SetOperationStatus(AgentInstallStatus agentInstallStatus)
        {
            SetOperationStatus(agentInstallStatus, (OperationError)null);
        }

        /// <summary>
        /// Sets the status.
        /// </summary>
        /// <param name="agentInstallStatus">The agent status.</param>
        /// <param name="exception">The <see cref="Exception" />.</param>
        internal void SetOperationStatus(AgentInstallStatus agentInstallStatus, Exception exception)
        {
            // Only the exception message is kept; the type, stack trace and inner exceptions are
            // dropped. A null exception yields no error.
            SetOperationStatus(agentInstallStatus, exception is null ? null : new OperationError(exception.Message));
        }

        /// <summary>
        /// Converts from monitored to AgentInstallStatus.
        /// </summary>
        /// <param name="monitoredAgentInstallStatus">The status.</param>
        /// <returns></returns>
        internal static AgentInstallStatus ToAgentInstallStatus(MonitoredAgentInstallStatus monitoredAgentInstallStatus)
        {
            // Each monitored install state maps one to one onto an install status; AmbiguousName
            // and InstallFailed are renamed to InvalidAmbiguousName and DeployFailed.
            switch (monitoredAgentInstallStatus.InstallState)
            {
                case InstallState.Starting:
                    return AgentInstallStatus.Starting;
                case InstallState.CheckingConfiguration:
                    return AgentInstallStatus.CheckingConfiguration;
                case InstallState.CopyingFiles:
                    return AgentInstallStatus.CopyingFiles;
                case InstallState.Installing:
                    return AgentInstallStatus.Installing;
                case InstallState.WaitingRegistration:
                    return AgentInstallStatus.WaitingRegistration;
                case InstallState.InstallFailed:
                    return AgentInstallStatus.DeployFailed;
                case InstallState.AmbiguousName:
                    return AgentInstallStatus.InvalidAmbiguousName;
                case InstallState.RegistrationFailed:
                    return AgentInstallStatus.RegistrationFailed;
                case InstallState.WaitingCheckIn:
                    return AgentInstallStatus.WaitingCheckIn;
                case InstallState.CheckInFailed:
                    return AgentInstallStatus.CheckInFailed;
                case InstallState.Success:
                    return AgentInstallStatus.Succeeded;
                case InstallState.ResolutionError:
                    return AgentInstallStatus.ResolutionError;
                default:
                {
                    // An unmapped install state is only traced at verbose level and becomes
                    // Invalid, which ToPercentComplete does not list and so reports as 0.
                    Trace.Out().Verbose("{0} : unknown {1} : Machine '{2}'", nameof(monitoredAgentInstallStatus.InstallState), monitoredAgentInstallStatus.InstallState, monitoredAgentInstallStatus.ResolvableMachineName);
                    return AgentInstallStatus.Invalid;
                }
            }
        }

        /// <summary>
        /// update machine deployment status
        /// </summary>
        /// <param name="machineDeploymentState"></param>
        internal void UpdateMachine(MachineDeploymentState machineDeploymentState)
        {
            // Updating without an exception clears any stored error.
            SetOperationStatus(machineDeploymentState, null);
        }

        /// <summary>
        /// update machine deployment status with exception
        /// </summary>
        /// <param name="machineDeploymentState"></param>
        /// <param name="error"></param>
        internal void UpdateMachine(MachineDeploymentState machineDeploymentState, Exception error)
        {
            SetOperationStatus(machineDeploymentState, error);
        }

        /// <summary>
        /// update machine agent install status; clears any stored error
        /// </summary>
        /// <param name="agentInstallStatus"></param>
        internal void UpdateMachine(AgentInstallStatus agentInstallStatus)
        {
            SetOperationStatus(agentInstallStatus, (OperationError)null);
        }

        /// <summary>
        /// update machine agent install status
        /// </summary>
        /// <param name="agentInstallStatus"></param>
        /// <param name="error"></param>
        internal void UpdateMachine(AgentInstallStatus agentInstallStatus, Exception error)
        {
            SetOperationStatus(agentInstallStatus, error);
        }

        /// <summary>
        /// Sets the status.
        /// </summary>
        /// <param name="machineDeploymentState">State of the machine deployment.</param>
        /// <param name="exception">The exception.</param>
        private void SetOperationStatus(MachineDeploymentState machineDeploymentState, Exception exception)
        {
            SetOperationStatus(ToAgentInstallStatus(machineDeploymentState), exception);
        }

        /// <summary>
        /// To the status.
        /// </summary>
        /// <param name="machineDeploymentState">State of the machine deployment.</param>
        /// <returns></returns>
        private static AgentInstallStatus ToAgentInstallStatus(MachineDeploymentState machineDeploymentState)
        {
            // The machine deployment states map onto the early install steps only; no machine
            // state leads to WaitingRegistration or WaitingCheckIn.
            switch (machineDeploymentState)
            {
                case MachineDeploymentState.NotStarted:
                    return AgentInstallStatus.Starting;
                case MachineDeploymentState.Initializing:
                    return AgentInstallStatus.CheckingConfiguration;
                case MachineDeploymentState.CopyingFiles:
                    return AgentInstallStatus.CopyingFiles;
                case MachineDeploymentState.VerifyingInstallationState:
                    return AgentInstallStatus.Installing;
                case MachineDeploymentState.Complete:
                    return AgentInstallStatus.Succeeded;
                case MachineDeploymentState.Errored:
                    return AgentInstallStatus.DeployFailed;
                default:
                {
                    // Unlike the monitored mapping, an unknown machine state is treated as a
                    // failure, giving DeployFailed and so 100 percent.
                    Trace.Out().Verbose("{0} : unknown {1}", nameof(machineDeploymentState), machineDeploymentState);
                    return AgentInstallStatus.DeployFailed;
                }
            }
        }

        /// <summary>
        /// Converts to a percentage equivalent from a install agent status
        /// </summary>
        /// <param name="agentInstallStatus">The agent install status.</param>
        /// <returns></returns>
        private static int ToPercentComplete(AgentInstallStatus agentInstallStatus)
        {
            // The steps rise in order 0, 10, 20, 40, 60, 80, 100, so a status moving forward never
            // lowers the percentage.
            switch (agentInstallStatus)
            {
                case AgentInstallStatus.Starting:
                    return 0;
                case AgentInstallStatus.CheckingConfiguration:
                    return 10;
                case AgentInstallStatus.CopyingFiles:
                    return 20;
                case AgentInstallStatus.Installing:
                    return 40;
                case AgentInstallStatus.WaitingRegistration:
                    return 60;
                case AgentInstallStatus.WaitingCheckIn:
                    return 80;
                case AgentInstallStatus.Succeeded:
                    return 100;
                // Every failed, canceled or invalid-name outcome counts as finished at 100, so 100
                // percent alone does not mean success; Status tells them apart.
                case AgentInstallStatus.DeployFailed:
                case AgentInstallStatus.InvalidAmbiguousName:
                case AgentInstallStatus.RegistrationFailed:
                case AgentInstallStatus.CheckInFailed:
                case AgentInstallStatus.ResolutionError:
                case AgentInstallStatus.Canceled:
                    return 100;
                default:
                {
                    // Statuses not listed, such as Invalid, are traced and reported as 0 percent.
                    Trace.Out().Verbose("Invalid {0} : {1}", nameof(agentInstallStatus), agentInstallStatus);
                    return 0;
                }
            }
        }
    }
}
