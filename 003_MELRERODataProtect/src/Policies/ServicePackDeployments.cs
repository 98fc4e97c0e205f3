/*
 * Byte-sized bit flags for service pack deployment options, one bit per option, with None when all
 * are clear.
 */
using System;

namespace MELRERO.Data.Protect.Policies
{
    [Flags]
    internal enum ServicePackDeployments : byte
    {
        None = 0,
        Enabled = 1 << 0,
        LimitDeploy = 1 << 1,
        AllUseLatest = 1 << 2,
        UseGroup = 1 << 3
    }
}
