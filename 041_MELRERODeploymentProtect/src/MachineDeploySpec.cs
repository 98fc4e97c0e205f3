/*
 * Describes one target machine for a deployment and the patches to install on it. A constructor
 * builds the machine key from a name and domain, optionally with a virtual server and machine
 * path, and SetPatches attaches the patch list later.
 */
using System.Collections.Generic;
using MELRERO.Data.Protect.Patches;
using MELRERO.Data.Services.Machines;
using MELRERO.Core;

namespace MELRERO.Deployment.Protect
{
    public sealed class MachineDeploySpec
    {
        private readonly MachineKey _key;
        private IReadOnlyList<PatchUidCultureId> _patches;

        public MachineDeploySpec(string name, string domain)
        {
            Argument.NotNullOrEmpty(name, nameof (name));
            Argument.NotNullOrEmpty(domain, nameof (domain));
            this._key = new MachineKey(name, domain);
        }

        public MachineDeploySpec(
            string name,
            string domain,
            string virtualServer,
            string virtualMachinePath)
        {
            Argument.NotNullOrEmpty(name, nameof (name));
            Argument.NotNullOrEmpty(domain, nameof (domain));
            Argument.NotNullOrEmpty(virtualServer, nameof (virtualServer));
            Argument.NotNullOrEmpty(virtualMachinePath, nameof (virtualMachinePath));
            // VirtualMachineKey takes the path before the server, which is the reverse of this
            // constructor's parameter order.
            this._key = new MachineKey(name, domain, new VirtualMachineKey(virtualMachinePath, virtualServer));
        }

        internal MachineKey Key
        {
            get
            {
                return this._key;
            }
        }

        internal IReadOnlyList<PatchUidCultureId> Patches
        {
            get
            {
                return this._patches;
            }
        }

        /// <summary>
        /// Patches stays null until this method is called. A null or empty list is rejected, and
        /// the list reference is kept as given, not copied.
        /// </summary>
        public void SetPatches(IReadOnlyList<PatchUidCultureId> patches)
        {
            Argument.NotNullOrEmpty<IReadOnlyList<PatchUidCultureId>>(patches, nameof (patches));
            this._patches = patches;
        }
    }
}
