namespace MELRERO.Engines.Workflow.Power
{
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using System.Net;
    using System.Runtime.InteropServices;

    using Client.Power;
    using MELRERO.Core;
    using MELRERO.Core.Security;
    using BusinessObjects.Configuration;
    using MELRERO.Deployment;
    using MELRERO.Deployment.Distribution;
using ConnectionMethod = MELRERO.Data.Services.Machines.ConnectionMethod;

    /// <summary>
    /// Provides information about a machine that is scheduled for a power state change.
    /// </summary>
    internal sealed class ShutdownOrRestartInfo
    {
        #region Fields

        private readonly PowerStateAction _action;
        private readonly DeploymentContext _deploymentContext;
        private readonly int _machineId;
        private readonly PhysicalTarget _physicalTarget;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ShutdownOrRestartInfo"/> class.
        /// </summary>
        /// <param name="action">A <see cref="PowerStateAction"/> for the request.</param>
        /// <param name="machineName">The name of the physical machine.</param>
        /// <param name="connectionName">The name or IP address.</param>
        /// <param name="managedMachineId">The managed machine id</param>
        /// <param name="credential">The <see cref="Credential"/> for the machine.</param>
        /// <param name="deploymentId">The reference id of the deployment.</param>
        private ShutdownOrRestartInfo(PowerStateAction action, string machineName, string connectionName, int managedMachineId, Credential credential, Guid deploymentId)
        {
            // The action is fixed at construction, so one instance serves exactly one shutdown or
            // restart request.
            _action = action;
            _physicalTarget = new PhysicalTarget(connectionName, machineName, credential);
            _machineId = managedMachineId;

            // MachineName and ManagedMachineId travel in the context's property bag because
            // RemotePowerStateExecution reads them back by these exact keys when it reports
            // status; renaming a key here breaks those lookups.
            var properties = new PropertyBag();
            properties.AddOrUpdate("MachineName", machineName);
            properties.AddOrUpdate("ManagedMachineId", managedMachineId);

            // The status watch timeout is one minute for every instance, taken from the shared
            // static field.
            _deploymentContext = new DeploymentContext(deploymentId, STEnvironment.DataFilesDirectory, properties)
            {
                StatusWatchTimeout = _statusWatchTimeout
            };
        }

        #endregion

        #region Properties

        internal DeploymentContext DeploymentContext => _deploymentContext;

        #endregion

        #region Methods

        /// <summary>
        /// Performs the power state change requests.
        /// </summary>
        internal void ChangePowerState()
        {
            // NodeName comes from the connection name chosen in CreateRestartInfo, which can still
            // be empty when neither a name, an FQDN nor an IP address was supplied.
            if (string.IsNullOrEmpty(_physicalTarget.NodeName))
            {
                throw new RemotePowerStateException(string.Format(CultureInfo.CurrentCulture, Properties.Resources.NoNameOrAddressForMachine_1, _machineId));
            }

            TryChangePowerState(_physicalTarget);
        }

        /// <summary>
        /// Creates a <see cref="ShutdownOrRestartInfo"/> object.
        /// </summary>
        /// <param name="action">A <see cref="PowerStateAction"/> for the request.</param>
        /// <param name="nameOrAddress">The name or IP address of the physical machine.</param>
        /// <param name="fullyQualifiedDomainName">The fully qualified domain name of the physical machine.</param>
        /// <param name="machineId">The managed machine id.</param>
        /// <param name="credential">The <see cref="Credential"/> for the machine.</param>
        /// <param name="deploymentId">The reference id of the deployment request.</param>
        /// <param name="ipAddress">The IP address.</param>
        /// <param name="connectionMethod">The transport method the server will use to connect to the machine for status.</param>
        /// <returns>An instance of a <see cref="ShutdownOrRestartInfo"/> object.</returns>
        internal static ShutdownOrRestartInfo CreateRestartInfo(PowerStateAction action, string nameOrAddress, string fullyQualifiedDomainName, int machineId, Credential credential, Guid deploymentId, IPAddress ipAddress, ConnectionMethod connectionMethod)
        {
            // A name or an IP address must be present; an IP address is demanded only when the
            // name is empty.
            if (string.IsNullOrEmpty(nameOrAddress))
            {
                MELRERO.Core.Argument.NotNull(ipAddress, "ipAddress", Properties.Resources.ValidMachineNameOrIPAddress);
            }

            // An FQDN that is blank or whitespace falls back to the plain name or address.
            var fqdnOrIp = string.IsNullOrWhiteSpace(fullyQualifiedDomainName) ? (string.IsNullOrEmpty(nameOrAddress) ? ipAddress?.ToString() : nameOrAddress) : fullyQualifiedDomainName;
            var connectionName = connectionMethod == ConnectionMethod.Push ? fqdnOrIp : ipAddress?.ToString() ?? nameOrAddress;

            return new ShutdownOrRestartInfo(
                action,
                string.IsNullOrEmpty(nameOrAddress) ? ipAddress?.ToString() : nameOrAddress,
                connectionName,
                machineId,
                credential,
                deploymentId);
        }

        /// <summary>
        /// Shuts down the local or remote computer.
        /// </summary>
        /// <param name="physicalTarget">A <see cref="PhysicalTarget"/>.</param>
        /// <param name="restart">Whether the system restarts after shutting down.</param>
        /// <exception cref="InvalidOperationException">Thrown when the physical machine is virtual.</exception>
        /// <exception cref="Win32Exception">Thrown when Shutdown fails.</exception>
        private static void Shutdown(PhysicalTarget physicalTarget, bool restart)
        {
            // The target is opened around the native call and released when the call returns or
            // throws.
            using (physicalTarget.Open())
            {
                // A timeout of zero with force set to true means the shutdown starts at once and
                // applications are closed without waiting.
                if (!NativeMethods.InitiateSystemShutdown(
                    physicalTarget.NodeName,
                    null,
                    0,
                    true,
                    restart))
                {
                    // The native error is read straight after the failed call, before any other
                    // interop can overwrite it.
                    throw new Win32Exception(Marshal.GetLastWin32Error());
                }
            }
        }

        /// <summary>
        /// Performs the shutdown or restart request.
        /// </summary>
        /// <param name="physicalTarget">A <see cref="PhysicalTarget"/>.</param>
        private void TryChangePowerState(PhysicalTarget physicalTarget)
        {
            try
            {
                switch (_action)
                {
                    case PowerStateAction.Restart:
                        {
                            // A power action against the local machine is refused, because it
                            // would take down the process doing the work.
                            if (physicalTarget.IsLocal)
                            {
                                throw new RemotePowerStateException(Properties.Resources.PowerStateExecutionIsLocalError);
                            }

                            Shutdown(physicalTarget, true);

                            break;
                        }

                    case PowerStateAction.Shutdown:
                        {
                            if (physicalTarget.IsLocal)
                            {
                                throw new RemotePowerStateException(Properties.Resources.PowerStateExecutionIsLocalError);
                            }

                            Shutdown(physicalTarget, false);
                            
                            break;
                            
                        }

                    default:
                        {
                            // Any action other than Restart or Shutdown is rejected.
                            throw new InvalidEnumArgumentException(
                                string.Format(CultureInfo.CurrentCulture, Properties.Resources.InvalidPowerStateAction_1, _action));
                        }
                }
            }
            catch (Win32Exception ex)
            {
                throw new RemotePowerStateException(
                    string.Format(CultureInfo.CurrentCulture, Properties.Resources.PowerStateExecutionWin32Error_1, ex.Message), ex);
            }
            catch (InvalidOperationException ex)
            {
                throw new RemotePowerStateException(
                    string.Format(CultureInfo.CurrentCulture, Properties.Resources.PowerStateExecutionError_1, ex.Message), ex);
            }
            catch (VMware.Vim.VimException ex)
            {
                throw new RemotePowerStateException(
                    string.Format(CultureInfo.CurrentCulture, Properties.Resources.PowerStateExecutionError_1, ex.Message), ex);
            }
        }

        #endregion

        #region Fields

        private static readonly TimeSpan _statusWatchTimeout = TimeSpan.FromMinutes(1);

        #endregion
    }
}
