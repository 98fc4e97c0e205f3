/*
 * Represents a workgroup as a serializable resolvable container with no state of its own.
 * Everything comes from the base, and converting back yields the resolver's ResolvableWorkgroup.
 */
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
    public sealed class ResolvableWorkgroup : ContainerResolvableEntity
    {
        internal ResolvableWorkgroup(MELRERO.Engines.MachineResolver.ContainerResolvableEntity entity)
            : base(entity)
        {
        }

        /// <summary>
        /// Uses the inherited Credential, not ContainerCredential or InventoryCredential, and
        /// supplies no port.
        /// </summary>
        public override MELRERO.Engines.MachineResolver.ResolvableEntity ToMachineResolverEntity()
        {
            return new MELRERO.Engines.MachineResolver.ResolvableWorkgroup(this.Name, this.Credential, this.ConnectionMethod, ExtendedProperty.ToPropertyBag(this.ExtendedProperties));
        }
    }
}
