/*
 * Exposes a virtual machine's runtime info, reporting missing memory figures as 0 and leaving
 * BootTime nullable.
 */
using MELRERO.Core;
using VMware.Vim;

namespace MELRERO.Virtual.Vim
{
    public sealed class VirtualRuntime
    {
        private readonly VirtualMachineRuntimeInfo _runtimeInfo;

        internal VirtualRuntime(VirtualMachineRuntimeInfo runtimeInfo)
        {
            Argument.NotNull(runtimeInfo, "runtimeInfo");

            _runtimeInfo = runtimeInfo;
        }

        public System.DateTime? BootTime
        {
            get { return _runtimeInfo.BootTime; }
        }

        public int MaxMemoryUsage
        {
            get { return _runtimeInfo.MaxMemoryUsage ?? 0; }
        }

        public long MemoryOverhead
        {
            get { return _runtimeInfo.MemoryOverhead ?? 0; }
        }

        /// <summary>
        /// The power state is flattened to an integer: poweredOn is 1, suspended is 2, and every
        /// other state, including poweredOff, is 0.
        /// </summary>
        public int PowerState
        {
            get
            {
                switch (_runtimeInfo.PowerState)
                {
                    case VirtualMachinePowerState.poweredOn:
                        return 1;
                    case VirtualMachinePowerState.suspended:
                        return 2;
                    default:
                        return 0;
                }
            }
        }
    }
}
