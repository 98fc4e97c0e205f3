/*
 * Captures a read-only snapshot of a machine's identity for status callbacks: names, domain,
 * address and extended properties. For a machine hosted on a VMware server it also holds the
 * inventory path, server and virtual machine name. It can be built from a real machine plus an
 * optional hosted virtual machine, or from a resolution result whose subtype decides whether the
 * virtual fields are filled. All fields are readonly and exposed only through getters, so an
 * instance never changes after construction.
 */
using System;
using System.Net;

using MELRERO.Core;
using MELRERO.Engines;
using MELRERO.Engines.MachineResolver.VMware;

namespace MELRERO.Services.Interfaces.Engines.PowerShell
{
    /// <summary>
    /// This class uses runtime serialization rather than a data contract, so every field is written
    /// when an instance is serialized.
    /// </summary>
    [Serializable]
    public sealed class StatusMachine
    {
        private readonly string _domainName;
        private readonly PropertyBag _extendedProperties;
        private readonly string _fullyQualifiedDomainName;
        private readonly string _inventoryPath;
        private readonly IPAddress _ipAddress;
        private readonly string _machineName;
        private readonly string _virtualServerName;
        private readonly string _virtualMachineName;

        /// <summary>
        /// realMachine must not be null. virtualMachine may be null, in which case the
        /// null-conditional reads leave the three virtual fields null.
        /// </summary>
        public StatusMachine(RealMachine realMachine, VMwareHostedMachine virtualMachine)
        {
            Argument.NotNull(realMachine, "realMachine");

            this._domainName = realMachine.DomainName;
            this._extendedProperties = realMachine.ExtendedProperties;
            this._fullyQualifiedDomainName = realMachine.FullyQualifiedDomainName;
            this._ipAddress = realMachine.IPAddress;
            this._machineName = realMachine.MachineName;
            this._inventoryPath = virtualMachine?.InventoryPath;
            this._virtualServerName = virtualMachine?.ServerName;
            this._virtualMachineName = virtualMachine?.Name;
        }

        public StatusMachine(MachineResolutionResult result)
        {
            Argument.NotNull(result, "result");

            // Precondition: result.Machine must be set, since every identity field is read from
            // it.
            this._domainName = result.Machine.DomainName;
            this._extendedProperties = result.Machine.ExtendedProperties;
            this._fullyQualifiedDomainName = result.Machine.FullyQualifiedDomainName;
            this._ipAddress = result.Machine.IPAddress;
            this._machineName = result.Machine.MachineName;

            // Only a VMwareServerResolutionResult fills the virtual fields. Any other
            // MachineResolutionResult leaves InventoryPath, VirtualServerName and
            // VirtualMachineName null, the same as the first constructor given a null
            // virtualMachine.
            if (result is VMwareServerResolutionResult vmwareResult)
            {
                this._inventoryPath = vmwareResult.HostedMachine.InventoryPath;
                this._virtualServerName = vmwareResult.HostedMachine.ServerName;
                this._virtualMachineName = vmwareResult.HostedMachine.Name;
            }
        }

        public string DomainName
        {
            get
            {
                return this._domainName;
            }
        }

        public PropertyBag ExtendedProperties
        {
            get
            {
                return this._extendedProperties;
            }
        }

        public string FullyQualifiedDomainName
        {
            get
            {
                return this._fullyQualifiedDomainName;
            }
        }

        public string InventoryPath
        {
            get
            {
                return this._inventoryPath;
            }
        }

        public IPAddress IPAddress
        {
            get
            {
                return this._ipAddress;
            }
        }

        public string MachineName
        {
            get
            {
                return this._machineName;
            }
        }

        public string VirtualServerName
        {
            get
            {
                return this._virtualServerName;
            }
        }

        public string VirtualMachineName
        {
            get
            {
                return this._virtualMachineName;
            }
        }
    }
}
