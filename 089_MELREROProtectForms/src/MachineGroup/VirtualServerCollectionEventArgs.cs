/*
 * Event data that hands a read-only collection of VirtualServer objects to handlers; the
 * constructor keeps the collection and Servers returns it.
 */
using System;
using System.Collections.Generic;
using MELRERO.UI.Controllers.Machines;

namespace MELRERO.Protect.Forms.MachineGroup
{
    internal sealed class VirtualServerCollectionEventArgs : EventArgs
    {
        private readonly IReadOnlyCollection<VirtualServer> _servers;

        internal VirtualServerCollectionEventArgs(IReadOnlyCollection<VirtualServer> servers)
        {
            // The reference is kept, not copied, so changes made through another reference to it
            // show through Servers.
            _servers = servers;
        }

        internal IReadOnlyCollection<VirtualServer> Servers => _servers;
    }
}
