using System;
using System.Linq;
using MELRERO.Core;
using MELRERO.Core.Security;
using MELRERO.Data.Protect.Machines;
using MELRERO.Data.Protect.PowerStatus;
using MELRERO.Deployment.Protect;
using MELRERO.Engines;
using MELRERO.Engines.MachineResolver;
using MELRERO.Engines.MachineResolver.VMware;
using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.MachineResolver;

namespace MELRERO.UI.Controllers
{
    /// <summary>
    /// Represents a machine resolution result item which contains all the information related to the discovered machine.
    /// </summary>
    public sealed class MachineResolutionResultItem : UniqueObject, IEquatable<MachineResolutionResultItem>
    {
        private readonly string _errorDetails;
        private readonly DiscoveryFilterType _filterType;
        private readonly System.Net.IPAddress _ipAddress;
        private readonly bool _itemNotSupported;
        private readonly string _machineGroupName;
        private readonly string _machineName;
        private readonly string _path;
        private readonly PowerState _powerState;
        private readonly MachineResolutionResult _resolutionResult;
        private readonly DateTime _timeVerified;
        private readonly string _virtualMachineName;
        private readonly string _virtualServerName;

        /// <summary>
        /// Requires a completed resolution; the completion time is converted to local time once
        /// here so TimeVerified never converts again.
        /// </summary>
        internal MachineResolutionResultItem(MachineResolutionResultCompleted machineResolutionResult)
        {
            Argument.NotNull(machineResolutionResult, "machineResolutionResult");

            _errorDetails = machineResolutionResult.ErrorDetails;
            _resolutionResult = machineResolutionResult.Result;
            _timeVerified = machineResolutionResult.Completed.ToLocalTime();

            var machine = _resolutionResult.Machine;
            // A missing group type falls back to 0, a missing group name to an empty string, and a
            // missing filter type to -1, so these three reads never fail on absent keys.
            var machineGroupType = (ManagedGroupDefault)machine.ExtendedProperties.SelectValue("MachineGroupType", 0);
            _machineGroupName = machine.ExtendedProperties.SelectValue("MachineGroupName", string.Empty).ToMachineGroupName(machineGroupType);
            _filterType = (DiscoveryFilterType)machine.ExtendedProperties.SelectValue("DiscoveryFilterType", -1);
            _ipAddress = machine.IPAddress;
            // Workstation results are marked unsupported; this flag must be set before
            // GetPowerState runs, because that method reads it.
            _itemNotSupported = (_resolutionResult as VMwareWorkstationResolutionResult) != null;
            _powerState = GetPowerState(_resolutionResult);

            var machineName = machine.MachineName;
            System.Net.IPAddress ip;
            // When the recorded name is just an IP address and a fully qualified domain name is
            // known, the domain name is shown instead; otherwise the raw name is kept, even if it
            // is an IP.
            if (System.Net.IPAddress.TryParse(machineName, out ip)
                && !string.IsNullOrEmpty(machine.FullyQualifiedDomainName))
            {
                _machineName = machine.FullyQualifiedDomainName;
            }
            else
            {
                _machineName = machineName;
            }

            var vmwareResult = _resolutionResult as VMwareServerResolutionResult;
            if (vmwareResult != null)
            {
                _virtualMachineName = vmwareResult.HostedMachine.Name;
                _virtualServerName = vmwareResult.HostedMachine.ServerName;
                _path = vmwareResult.HostedMachine.InventoryPath;
            }
            else
            {
                var vmwareWorkstationResult = _resolutionResult as VMwareWorkstationResolutionResult;
                if (vmwareWorkstationResult != null)
                {
                    // The display name is the last segment of the VMX path, split on either slash
                    // so both separator styles work, e.g. "vms/web01/web01.vmx" gives "web01.vmx".
                    // The virtual server name stays null for workstation machines.
                    _virtualMachineName = vmwareWorkstationResult.WorkstationMachine.VmxPath.Split(new[] { '/', '\\' }).Last();
                    _path = vmwareWorkstationResult.WorkstationMachine.VmxPath;
                }
            }
        }

        internal Credential Credential
        {
            get { return _resolutionResult.Machine.Credential; }
        }

        /// <summary>
        /// Gets the machine domain.
        /// </summary>
        public string Domain
        {
            get { return Machine.DomainName; }
        }

        /// <summary>
        /// Gets the error code of the resolution.
        /// </summary>
        public int ErrorCode
        {
            get
            {
                // Unsupported items always report -1, whatever error the result holds.
                if (_itemNotSupported)
                {
                    return -1;
                }

                // NoError when there is no error, the resolution error code for a
                // ResolutionException, and -1 for any other exception type.
                return _resolutionResult.Error == null ? ResolutionErrorCode.NoError : ((_resolutionResult.Error as ResolutionException) == null ? -1 : ((ResolutionException)_resolutionResult.Error).ErrorCode);
            }
        }

        /// <summary>
        /// Gets the error details of the resolution.
        /// </summary>
        public string ErrorDetails
        {
            get { return _errorDetails; }
        }

        /// <summary>
        /// Gets the error message of the resolution.
        /// </summary>
        public string ErrorMessage
        {
            get
            {
                if (_itemNotSupported)
                {
                    return Properties.Resources.ItemNotSupported;
                }

                if (_resolutionResult.Error == null)
                {
                    return string.Empty;
                }

                var exception = _resolutionResult.Error as ResolutionException;

                // Only ResolutionException has a localized message; other exceptions show their
                // raw Message.
                return exception == null ? _resolutionResult.Error.Message : exception.ToLocalizedMessage();
            }
        }

        internal DiscoveryFilterType FilterType
        {
            get { return _filterType; }
        }

        /// <summary>
        /// Gets the IP address of the machine.
        /// Applicable for managed machines only.
        /// </summary>
        public System.Net.IPAddress IPAddress
        {
            get { return _ipAddress; }
        }

        /// <summary>
        /// Gets the resolved machine.
        /// </summary>
        public RealMachine Machine
        {
            get { return _resolutionResult.Machine; }
        }

        /// <summary>
        /// Gets the name of the managed group to which the machine belongs.
        /// </summary>
        public string MachineGroup
        {
            get { return _machineGroupName; }
        }

        /// <summary>
        /// Gets the name of the machine.
        /// </summary>
        public string MachineName
        {
            get { return _machineName; }
        }

        /// <summary>
        /// Gets the path of the machine.
        /// </summary>
        public string Path
        {
            get { return _path; }
        }

        /// <summary>
        /// Gets the platform type of the machine.
        /// </summary>
        public Platform Platform
        {
            get { return _resolutionResult.Machine?.Platform; }
        }

        /// <summary>
        /// Gets the power status of the machine.
        /// </summary>
        public string PowerStatus
        {
            get
            {
                switch (_powerState)
                {
                    case PowerState.Offline:
                        return Properties.Resources.Offline;
                    case PowerState.Online:
                        return Properties.Resources.Online;
                    default:
                        // Unknown power state and any unlisted value both show as detected with
                        // error.
                        return Properties.Resources.DetectedWithError;
                }
            }
        }

        /// <summary>
        /// Gets the power status of the machine.
        /// </summary>
        public PowerState PowerStatusValue
        {
            get { return _powerState; }
        }

        internal string PresentationName
        {
            get { return _machineName; }
        }

        /// <summary>
        /// Gets the time the machine was discovered.
        /// </summary>
        public DateTime TimeVerified
        {
            get { return _timeVerified; }
        }

        /// <summary>
        /// Gets the name of the virtual machine.
        /// Applicable for virtual machines only.
        /// </summary>
        public string VirtualMachineName
        {
            get { return _virtualMachineName; }
        }

        /// <summary>
        /// Gets the name of the virtual server which hosts the resolved machine.
        /// Applicable for virtual machines only.
        /// </summary>
        public string VirtualServerName
        {
            get { return _virtualServerName; }
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="obj">The <see cref="System.Object"/> to compare with the current instance.</param>
        /// <returns>
        /// true if the specified object is equal to the current object; otherwise, false.
        /// </returns>
        public override bool Equals(object obj)
        {
            return Equals(obj as MachineResolutionResultItem);
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object"/>.
        /// </returns>
        public override int GetHashCode()
        {
            // Hashing and equality both use only UniqueId, so they stay consistent when items are
            // used as dictionary keys.
            return UniqueId.GetHashCode();
        }

        /// <summary>
        /// Converts the machine resolution result to a string.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> that represents the machine resolution result.
        /// </returns>
        public override string ToString()
        {
            return PresentationName;
        }

        /// <summary>
        /// Determines whether the specified <see cref="MachineResolutionResultItem"/> is equal to the current object.
        /// </summary>
        /// <returns>
        /// true if the specified <see cref="MachineResolutionResultItem"/> is equal to the current object; otherwise, false.
        /// </returns>
        public bool Equals(MachineResolutionResultItem other)
        {
            if (other == null)
            {
                return false;
            }

            // This == compiles to reference equality, because the class has no operator overload.
            if (this == other)
            {
                return true;
            }

            return UniqueId.Equals(other.UniqueId);
        }

        /// <summary>
        /// Order matters: the unsupported flag wins over any error, and no error at all means the
        /// machine is online.
        /// </summary>
        private PowerState GetPowerState(ResolutionResult resolutionResult)
        {
            if (_itemNotSupported)
            {
                return PowerState.Unkown;
            }

            if (resolutionResult.Error == null)
            {
                return PowerState.Online;
            }

            var vMwareResolutionException = resolutionResult.Error as VMwareResolutionException;
            if (vMwareResolutionException != null)
            {
                // A VMware error code of 1 means offline. A VMwareResolutionException with another
                // code falls through to the ResolutionException check below.
                if (vMwareResolutionException.ErrorCode == VMwareResolutionErrorCode.VirtualMachineOffline)
                {
                    return PowerState.Offline;
                }
            }

            var resolutionException = resolutionResult.Error as ResolutionException;
            if (resolutionException != null)
            {
                // Only these three resolution error codes count as offline; every other error
                // gives Unkown.
                if (resolutionException.ErrorCode == ResolutionErrorCode.EndpointNotAvailable ||
                    resolutionException.ErrorCode == ResolutionErrorCode.NetworkProblem ||
                    resolutionException.ErrorCode == ResolutionErrorCode.SystemNotFound)
                {
                    return PowerState.Offline;
                }
            }

            return PowerState.Unkown;
        }
    }
}
