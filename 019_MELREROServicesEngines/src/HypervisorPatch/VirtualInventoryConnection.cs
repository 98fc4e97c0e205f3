/*
 * Manages the connection lifetime of a virtual inventory model. OpenAsync connects only when not
 * already connected, and Dispose disconnects only when connected. Listed connection failures are
 * logged and reported as false instead of being thrown.
 */
using System;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Virtual.Vim;

namespace MELRERO.Services.Engines.HypervisorPatch
{
    internal sealed class VirtualInventoryConnection : IDisposable
    {
        private readonly VirtualInventoryModel _model;

        internal VirtualInventoryConnection(VirtualInventoryModel model)
        {
            Argument.NotNull(model, "model");
            _model = model;
        }

        public void Dispose()
        {
            Disconnect();
        }

        internal Task<bool> OpenAsync(CancellationToken cancellationToken)
        {
            return TryConnectAsync(cancellationToken);
        }

        /// <summary>
        /// A WebException during disconnect is logged and swallowed, so Dispose does not throw for
        /// it; other exceptions propagate.
        /// </summary>
        private void Disconnect()
        {
            if (!_model.IsConnected)
            {
                return;
            }

            try
            {
                _model.Disconnect();
            }
            catch (WebException webException)
            {
                Trace.Out().Warning("Failed to disconnect.", webException.Message);
            }
        }

        private async Task<bool> TryConnectAsync(CancellationToken cancellationToken)
        {
            // Reuses an existing connection without reconnecting.
            if (_model.IsConnected)
            {
                return true;
            }

            try
            {
                await _model.ConnectAsync(cancellationToken).ConfigureAwait(false);
            }
            catch (Exception error) when (
                error is WebException ||
                error is VirtualServerConnectionException ||
                error is InvalidOperationException ||
                error is VimClientException ||
                error is OperationCanceledException)
            {
                Trace.Out().Error(error, "Could not connect to the hypervisor.");
                return false;
            }

            // Reads the state again after the call instead of assuming the connect succeeded.
            return _model.IsConnected;
        }
    }
}
