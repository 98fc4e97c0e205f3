/*
 * Gives one view of a machine's agent install progress, built from a console deployment status,
 * from a repository AgentInstallStatus, or from explicit values. Each path turns its source state
 * into an InstallState, and HasFailed, HasSucceeded and IsComplete read only that state. The
 * repository path picks a localized error message from the mapped state, while the console path
 * copies its messages and error details as given.
 */
using System;
using System.Diagnostics;

using MELRERO.Core;
using MELRERO.Data.Services.Agents;
using MELRERO.Deployment.Protect.Properties;
using MELRERO.Services.Interfaces.Console.Deployment;

namespace MELRERO.Deployment.Protect.Agent
{
    [DebuggerDisplay("Name = {ResolvableMachineName}, InstallState = {InstallState}")]
    public sealed class MonitoredAgentInstallStatus
    {
        #region Constructors

        public MonitoredAgentInstallStatus(MachineDeploymentStatus deploymentStatus)
        {
            Argument.NotNull(deploymentStatus, "deploymentStatus");
            // The cast maps by numeric value, so each MachineDeploymentState member must keep the
            // same number as its InstallState counterpart.
            _installState = MapDeploymentState(deploymentStatus.DeploymentState);
            _machineName = deploymentStatus.MachineName;
            _installPackageCookie = deploymentStatus.MachineId;
            _detailedErrorMessage = deploymentStatus.UserErrorMessage;
            _errorDetails = deploymentStatus.ErrorDetails;
        }

        /// <summary>
        /// AgentStatusMonitor calls this with a machine name that falls back to the status's own
        /// name. ErrorDetails stays null on this path.
        /// </summary>
        internal MonitoredAgentInstallStatus(AgentInstallStatus status, String machineName, Guid installPackageCookie)
        {
            Argument.NotNull(status, "status");
            _installState = MapAgentStatus(status.State);
            _machineName = machineName;
            _installPackageCookie = installPackageCookie;
            // The message comes from the mapped state. For example, a RegistrationTimeout row maps
            // to RegistrationFailed and gets Resources.AgentInstallRegistrationFailed, while
            // Succeeded gets an empty string.
            _detailedErrorMessage = MapError(_installState);
        }

        public MonitoredAgentInstallStatus(Guid installPackageCookie, String machineName, InstallState status,
            String errorMessage)
        {
            // Here both name and message must be non-empty, unlike the other constructors, which
            // accept whatever their source holds.
            Argument.NotNullOrEmpty(machineName, "machineName");
            Argument.NotNullOrEmpty(errorMessage, "errorMessage");

            _installPackageCookie = installPackageCookie;
            _machineName = machineName;
            _installState = status;
            _detailedErrorMessage = errorMessage;
        }

        #endregion

        #region Properties

        public String DetailedErrorMessage
        {
            get { return _detailedErrorMessage; }
        }

        public String ErrorDetails
        {
            get { return _errorDetails; }
        }

        public Boolean HasFailed
        {
            get
            {
                // MapAgentStatus never produces ResolutionError or InvalidAmbiguousName, so those
                // arrive only through the other two constructors. Invalid counts as neither failed
                // nor succeeded, so IsComplete stays false for it.
                switch (_installState)
                {
                    case InstallState.DeployFailed:
                    case InstallState.RegistrationFailed:
                    case InstallState.CheckInFailed:
                    case InstallState.ResolutionError:
                    case InstallState.InvalidAmbiguousName:
                        return true;

                    default:
                        return false;
                }
            }
        }

        public Boolean HasSucceeded
        {
            get { return _installState == InstallState.Succeeded; }
        }

        public Guid InstallPackageCookie
        {
            get { return _installPackageCookie; }
        }

        public InstallState InstallState
        {
            get { return _installState; }
        }

        public Boolean IsComplete
        {
            get { return HasFailed || HasSucceeded; }
        }

        public String ResolvableMachineName
        {
            get { return _machineName; }
        }

        #endregion

        #region Fields

        public const Int32 TotalSteps = 7;
        private readonly String _detailedErrorMessage;
        private readonly String _errorDetails;
        private readonly Guid _installPackageCookie;
        private readonly InstallState _installState;
        private readonly String _machineName;

        #endregion

        #region Private methods

        /// <summary>
        /// Collapses the repository's states onto fewer values. Both registration outcomes become
        /// RegistrationFailed, both check-in failures become CheckInFailed, and any unlisted state
        /// becomes Invalid.
        /// </summary>
        private static InstallState MapAgentStatus(AgentInstallState state)
        {
            switch (state)
            {
                case AgentInstallState.AwaitingDeployment:
                    return InstallState.Starting;

                case AgentInstallState.DeployedAwaitingContact:
                    return InstallState.WaitingRegistration;

                case AgentInstallState.DeployError:
                    return InstallState.DeployFailed;

                case AgentInstallState.RegistrationTimeout:
                case AgentInstallState.RegistrationFailed:
                    return InstallState.RegistrationFailed;

                case AgentInstallState.RegisteredAwaitingCheckIn:
                    return InstallState.WaitingCheckIn;

                case AgentInstallState.InitialCheckInTimeout:
                case AgentInstallState.PolicyUpdateFailed:
                    return InstallState.CheckInFailed;

                case AgentInstallState.Installed:
                    return InstallState.Succeeded;

                default:
                    return InstallState.Invalid;
            }
        }

        private static InstallState MapDeploymentState(MachineDeploymentState state)
        {
            return (InstallState)state;
        }

        /// <summary>
        /// Covers only error-like states; Starting, WaitingRegistration, WaitingCheckIn, Succeeded
        /// and ResolutionError all fall through to an empty string.
        /// </summary>
        private static String MapError(InstallState installState)
        {
            switch (installState)
            {
                case InstallState.Invalid:
                    return Resources.Invalid;
                case InstallState.InvalidAmbiguousName:
                    return Resources.AmbiguousMachineName;
                case InstallState.RegistrationFailed:
                    return Resources.AgentInstallRegistrationFailed;
                case InstallState.CheckInFailed:
                    return Resources.CheckinFailed;
                case InstallState.DeployFailed:
                    return Resources.DeploymentFailed;
            }
            return String.Empty;
        }

        #endregion
    }
}
