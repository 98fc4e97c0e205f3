/*
 * Event data that carries one newly created temporary discovery filter, read-only after
 * construction.
 */
using System;

namespace MELRERO.Protect.Forms.MachineGroup
{
    internal sealed class NewDiscoveryFilterEventArgs : EventArgs
    {
        private readonly TemporaryDiscoveryFilter _newFilter;

        internal NewDiscoveryFilterEventArgs(TemporaryDiscoveryFilter filter)
        {
            _newFilter = filter;
        }

        internal TemporaryDiscoveryFilter NewFilter => _newFilter;
    }
}
