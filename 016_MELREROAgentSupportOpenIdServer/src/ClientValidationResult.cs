using System;
using MELRERO.AgentSupport.OpenIdServer.Properties;
using MELRERO.Core;

 
namespace MELRERO.AgentSupport.OpenIdServer
{
    /// <summary>
    /// Defines the result of sign-in validation
    /// </summary>
    public sealed class ClientValidationResult
    {
        private readonly Client _client;
        private readonly ClientValidationStatus _status;

        /// <summary>
        /// Initialize class instance
        /// </summary>
        /// <param name="client">Information about the OpenId Connect client</param>
        /// <exception cref="ArgumentNullException"><paramref name="client"/> is <see langword="null"/></exception>
        public ClientValidationResult(Client client)
        {
            // On this path the status stays at its default, NoError, so callers can rely on Client
            // being set whenever Status is NoError.
            Argument.NotNull(client, nameof(client));

            _client = client;
        }

        /// <summary>
        /// Initialize class instance
        /// </summary>
        /// <param name="status">Validation status</param>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="status"/> value is <see cref="ClientValidationStatus.NoError"/></exception>
        public ClientValidationResult(ClientValidationStatus status)
        {
            // A failure result must name a reason, so NoError is rejected here; a successful
            // result is only built through the other constructor, which also sets a client.
            if (status == ClientValidationStatus.NoError)
            {
                throw new ArgumentOutOfRangeException(nameof(status), Resources.StatusMustBeSpecified);
            }

            // Client stays null for failure results; callers must check Status before reading it.
            _status = status;
        }

        /// <summary>
        /// Information about the OpenId Connect client
        /// </summary>
        public Client Client
        {
            get { return _client; }
        }

        /// <summary>
        /// Validation status
        /// </summary>
        public ClientValidationStatus Status
        {
            get { return _status; }
        }
    }
}
