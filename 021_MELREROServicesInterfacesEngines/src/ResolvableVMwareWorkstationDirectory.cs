/*
 * Represents a directory of VMware workstation machines as a serializable resolvable container. It
 * holds the directory path copied from the resolver's entity and rebuilds that entity on demand.
 */
using System.Runtime.Serialization;

using MELRERO.Core;
using MELRERO.Core.Security;
using MELRERO.Engines.MachineResolver;
using MELRERO.Data.Services.Machines;

namespace MELRERO.Services.Interfaces.Engines
{
    [DataContract(Namespace = "http://schemas.calvavex.com/Services/Engines")]
    public sealed class ResolvableVMwareWorkstationDirectory : ContainerResolvableEntity
    {
        [DataMember]
        private readonly string _directory;

        internal ResolvableVMwareWorkstationDirectory(MELRERO.Engines.MachineResolver.VMware.ResolvableVMwareWorkstationDirectory workstationDirectory)
            : base(workstationDirectory)
        {
            Argument.NotNull(workstationDirectory, "workstationDirectory");

            this._directory = workstationDirectory.Directory;
        }

        public string Directory
        {
            get
            {
                return this._directory;
            }
        }

        /// <summary>
        /// Unlike the server variant, this passes ContainerCredential and no port. The argument
        /// order is name, directory, connection method, credential, properties.
        /// </summary>
        public override MELRERO.Engines.MachineResolver.ResolvableEntity ToMachineResolverEntity()
        {
            return new MELRERO.Engines.MachineResolver.VMware.ResolvableVMwareWorkstationDirectory(
                this.Name,
                this.Directory,
                this.ConnectionMethod,
                this.ContainerCredential,
                ExtendedProperty.ToPropertyBag(this.ExtendedProperties));
        }
    }
}
