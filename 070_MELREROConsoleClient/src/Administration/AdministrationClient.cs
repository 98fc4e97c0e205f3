using System;
using System.Security;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.Services.Interfaces.Console.Administration;

namespace MELRERO.Console.Client.Administration {
    /// <summary>
    /// WCF proxy for the administration service. The operations take no cancellation token, so each
    /// wrapper aborts the channel when its token is canceled.
    /// </summary>
    internal sealed class AdministrationClient: ClientBase<IAdministration>
    {
        /// <summary>
        /// The binding and behaviors come from the named endpoint in configuration, while the
        /// address is supplied at runtime.
        /// </summary>
        internal AdministrationClient(String endpointConfigurationName, EndpointAddress remoteAddress)
            : base(endpointConfigurationName, remoteAddress) {}

        /// <exception cref="EndpointNotFoundException">There was no endpoint listening at <paramref name="remoteAddress"/> that could accept the message.</exception>
		/// <exception cref="TimeoutException">The timeout elapsed before the operation could complete. The time allotted to this operation may have been a portion of a longer timeout.</exception>
        /// <exception cref="OperationCanceledException">The <paramref name="cancellationToken"/> was canceled.</exception>
        internal async Task StartCatalogDataChangedAsync(CancellationToken cancellationToken) {
            // Aborting the channel ends the pending call with an exception. Disposing the
            // registration once the await finishes stops a later cancel from aborting a client
            // that has already finished.
            using (cancellationToken.Register(Abort))
                await Channel.StartCatalogDataChangedAsync().ConfigureAwait(false);
        }

        /// <exception cref="EndpointNotFoundException">There was no endpoint listening at <paramref name="remoteAddress"/> that could accept the message.</exception>
		/// <exception cref="TimeoutException">The timeout elapsed before the operation could complete. The time allotted to this operation may have been a portion of a longer timeout.</exception>
        /// <exception cref="OperationCanceledException">The <paramref name="cancellationToken"/> was canceled.</exception>
        internal async Task StartConfigurationChangedAsync(CancellationToken cancellationToken) {
            // Same cancel-by-abort pattern as the catalog-data signal above.
            using (cancellationToken.Register(Abort))
                await Channel.StartConfigurationChangedAsync().ConfigureAwait(false);
        }
    }
}
