/*
 * Wraps the resolved virtual inventory connection from a VirtualServerResolved and turns it into
 * hosts, hosted virtual images, and Hypervisor or VCenterServer objects. The constructor keeps the
 * resolver and its host list only when one was resolved; otherwise Connected is false. Dispose
 * releases the resolver and nulls the field. ThrowIfDisposed tests that same null field, so a
 * result that never connected throws ObjectDisposedException from the guarded members just as a
 * disposed one does. Hosted images are fetched once and cached for later calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.Virtual;
using MELRERO.Core;
using MELRERO.Data.Protect.Virtual;
using MELRERO.Data.Services.Credentials;
using MELRERO.Virtual.Vim;

namespace MELRERO.UI.Controllers.Machines
{
    public sealed class FindVirtualInventoryResult : IDisposable
    {
        private readonly IReadOnlyCollection<HostSystem> _hosts;
        private IReadOnlyCollection<VirtualImage> _hostedItems;
        private VirtualInventoryResolver _server;

        #region Constructor

        internal FindVirtualInventoryResult(VirtualServerResolved server)
        {
            Argument.NotNull(server, nameof(server));

            if (server.ResolvedServer != null)
            {
                _server = server.ResolvedServer;
                _hosts = server.ResolvedServer.Hosts;
            }
        }

        #endregion Constructor

        #region Properties

        public bool Connected => _server != null;

        public VirtualInventoryResolver Server
        {
            get
            {
                ThrowIfDisposed();
                return _server;
            }
        }

        internal EnvelopedCmsUserCredential UserCredential
        {
            get
            {
                ThrowIfDisposed();
                return _server.UserCredential;
            }
        }

        #endregion Properties

        #region IDisposable Members

        public void Dispose()
        {
            if (_server != null)
            {
                _server.Dispose();
                _server = null;
            }
        }

        #endregion IDisposable Members

        #region Methods

        internal HostSystem FindHost(string hypervisorName)
        {
            // Matches hosts by InventoryServerName, ignoring case, and returns null when none
            // matches. There is no ThrowIfDisposed call, because the host list is kept after
            // Dispose.
            return _hosts.FirstOrDefault(esxHost => string.Equals(esxHost.InventoryServerName, hypervisorName, StringComparison.OrdinalIgnoreCase));
        }

        internal async Task<IReadOnlyCollection<VirtualImage>> FindHostedItemsAsync()
        {
            // The cached list is returned as is, even when it is the empty array stored for a
            // missing connection. Dispose does not clear this cache.
            if (_hostedItems != null)
            {
                return _hostedItems;
            }

            IReadOnlyList<VirtualImage> hostedItems;
            if (_server == null)
            {
                hostedItems = Array.Empty<VirtualImage>();
            }
            else
            {
                hostedItems = await _server.FindVirtualImagesAsync(CancellationToken.None).ConfigureAwait(false);
            }

            _hostedItems = hostedItems;
            return _hostedItems;
        }

        internal Hypervisor[] SelectHypervisors(VCenterServer vCenter)
        {
            return _hosts.Select(host => host.ToHypervisor(vCenter))
                .ToArray();
        }

        internal Hypervisor ToHypervisor()
        {
            ThrowIfDisposed();
            VirtualInventoryModel inventoryModel = _server.InventoryModel;
            // The inventory server name fills both name arguments, and Port comes from the
            // inventory's web service port.
            return new Hypervisor(inventoryModel.ServerName, inventoryModel.ServerName, _server.GetCertificateThumbprint()) {Port = inventoryModel.WebServicePort};
        }

        internal VCenterServer ToVCenter()
        {
            ThrowIfDisposed();
            VirtualInventoryModel inventoryModel = _server.InventoryModel;
            return new VCenterServer(inventoryModel.ServerName, inventoryModel.WebServicePort, _server.GetCertificateThumbprint());
        }

        private void ThrowIfDisposed()
        {
            if (_server == null)
            {
                throw new ObjectDisposedException(nameof(_server));
            }
        }

        #endregion Methods
    }
}
