/*
 * Pairs a server name with an optional VirtualInventoryResolver, both fixed at construction. The
 * name-only constructor leaves the resolver null, so callers must allow ResolvedServer to be null.
 */
using MELRERO.Data.Services.Machines;
using System;

namespace MELRERO.UI.Controllers.Machines
{
    internal sealed class VirtualServerResolved
    {
        private readonly VirtualInventoryResolver _resolvedServer;

        private readonly String _serverName;

        internal VirtualInventoryResolver ResolvedServer => _resolvedServer;

        internal String ServerName => _serverName;

        internal VirtualServerResolved(String serverName)
            : this(serverName, null)
        {
        }

        internal VirtualServerResolved(String serverName, VirtualInventoryResolver resolvedServer)
        {
            _serverName = serverName;
            _resolvedServer = resolvedServer;
        }
    }
}
