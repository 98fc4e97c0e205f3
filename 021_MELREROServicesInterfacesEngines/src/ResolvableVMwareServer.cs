/*
 * Represents a VMware server as a serializable resolvable container and converts to and from the
 * resolver's own ResolvableVMwareServer. The internal constructor copies the server's IP and MAC
 * address on top of what the base takes. ToMachineResolverEntity rebuilds the resolver object from
 * these plus the inherited name, inventory credential, connection method, port and extended
 * properties.
 */
using System.Net;
using System.Net.NetworkInformation;
using System.Runtime.Serialization;

using MELRERO.Core;
using MELRERO.Core.Security;
using MELRERO.Engines.MachineResolver;
using MELRERO.Engines.MachineResolver.VMware;
using MELRERO.Services.Interfaces.Engines.PowerShell;
using MELRERO.Data.Services.Machines;

namespace MELRERO.Services.Interfaces.Engines
{
    [DataContract(Namespace = "http://schemas.calvavex.com/Services/Engines")]
    [KnownType(typeof(Credential))]
    public sealed class ResolvableVMwareServer : ContainerResolvableEntity
    {
        /// <summary>
        /// Readonly fields can still be data members, because the data contract serializer sets
        /// them directly when reading.
        /// </summary>
        [DataMember]
        private readonly IPAddress _ipAddress;

        [DataMember]
        private readonly PhysicalAddress _macAddress;

        internal ResolvableVMwareServer(MELRERO.Engines.MachineResolver.VMware.ResolvableVMwareServer vmwareServer)
            : base(vmwareServer)
        {
            Argument.NotNull(vmwareServer, "vmwareServer");

            this._ipAddress = vmwareServer.IPAddress;
            this._macAddress = vmwareServer.MacAddress;
        }

        public IPAddress IPAddress
        {
            get
            {
                return this._ipAddress;
            }
        }

        public PhysicalAddress MacAddress
        {
            get
            {
                return this._macAddress;
            }
        }

        /// <summary>
        /// Each call creates a new resolver object, converting ExtendedProperties back into a
        /// PropertyBag along the way.
        /// </summary>
        public override MELRERO.Engines.MachineResolver.ResolvableEntity ToMachineResolverEntity()
        {
            return new MELRERO.Engines.MachineResolver.VMware.ResolvableVMwareServer(
                this.Name,
                this.IPAddress,
                this.MacAddress,
                this.InventoryCredential,
                this.ConnectionMethod,
                this.ConnectionPort,
                ExtendedProperty.ToPropertyBag(this.ExtendedProperties));
        }
    }
}
