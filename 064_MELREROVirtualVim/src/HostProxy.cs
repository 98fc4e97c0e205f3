namespace MELRERO.Virtual.Vim
{
    using MELRERO.Core.Security;

    /// <summary>
    ///     Defines a proxy server to use for performing host operations against.
    /// </summary>
    public sealed class HostProxy
    {
        #region Non-Public Members

        private readonly string           _proxyServer;
        /// <summary>
        /// May be null when the proxy needs no authentication.
        /// </summary>
        private readonly Credential       _credential;
        /// <summary>
        /// Stored as given; no range check is applied to the port.
        /// </summary>
        private readonly int              _port;

        #endregion

        #region Constructors

        /// <summary>
        ///     Initializes an instance of <see cref="HostProxy"/> with the specified <paramref name="proxyServer" />.
        /// </summary>
        /// <param name="proxyServer">
        ///     The URI of a proxy that must be used for applicable host operations.
        /// </param>
        /// <param name="credential">
        ///     Credential to use for authentication against the proxy or <see langword="null"/> if not necessary.
        /// </param>
        /// <param name="port">
        ///     Port to use for connecting to the proxy server.
        /// </param>
        public HostProxy(string proxyServer, Credential credential, int port)
        {
            // No values are validated here; BuildOperationSpec uses them as they are.
            _proxyServer = proxyServer;
            _credential = credential;
            _port = port;
        }

        #endregion

        #region Properties

        /// <summary>
        ///     Gets the hostname and portion of the URI referencing the proxy server.
        /// </summary>
        public string ProxyServer
        {
            get
            {
                return _proxyServer;
            }
        }

        /// <summary>
        ///     Gets the credential used for authentication against the proxy server.
        /// </summary>
        public Credential Credential
        {
            get
            {
                return _credential;
            }
        }

        /// <summary>
        ///     Gets the port to use for connecting to the proxy server.
        /// </summary>
        public int Port
        {
            get
            {
                return _port;
            }
        }

        #endregion
    }
}
