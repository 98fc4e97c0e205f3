using System;
using System.Threading;
using System.Threading.Tasks;

using MELRERO.Services.Interfaces.Console.Administration;

namespace MELRERO.Console.Client.Administration {
    /// <summary>
    /// WCF proxy for the access-check service. Cancellation is done by aborting the channel,
    /// because the service operations take no token.
    /// </summary>
    internal sealed class CheckAccessClient: System.ServiceModel.ClientBase<ICheckAccess> {
        /// <summary>
        /// The endpoint name selects the binding from configuration, and the address is given at
        /// runtime.
        /// </summary>
        internal CheckAccessClient(String endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress)
            : base(endpointConfigurationName, remoteAddress) {}

		/// <exception cref="System.ServiceModel.EndpointNotFoundException">There was no endpoint listening at <paramref name="remoteAddress"/> that could accept the message.</exception>
		/// <exception cref="TimeoutException">The timeout elapsed before the operation could complete. The time allotted to this operation may have been a portion of a longer timeout.</exception>
		/// <exception cref="OperationCanceledException">The <paramref name="cancellationToken"/> was canceled.</exception>
        internal async Task<String> CheckPathAccessAsync(String path, ServiceCredential credential, CancellationToken cancellationToken) {
            // The registration is disposed after the call completes, so a cancel that arrives
            // later does not abort the channel. A cancel during the call ends it with an
            // exception.
            using (cancellationToken.Register(Abort))
                return await Channel.CheckPathAccessAsync(path, credential).ConfigureAwait(false);
        }

		/// <exception cref="System.ServiceModel.EndpointNotFoundException">There was no endpoint listening at <paramref name="remoteAddress"/> that could accept the message.</exception>
		/// <exception cref="TimeoutException">The timeout elapsed before the operation could complete. The time allotted to this operation may have been a portion of a longer timeout.</exception>
		/// <exception cref="OperationCanceledException">The <paramref name="cancellationToken"/> was canceled.</exception>
        internal async Task<CheckSmtpAccessResponse> CheckSmtpAccessAsync(CheckSmtpAccessRequest request, CancellationToken cancellationToken) {
            // Same abort-on-cancel pattern as the path check, applied to the SMTP request.
            using (cancellationToken.Register(Abort))
                return await Channel.CheckSmtpAccessAsync(request).ConfigureAwait(false);
        }
    }
}
