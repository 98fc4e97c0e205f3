namespace MELRERO.Core.Net {
    using System;
    using System.Net;
    using System.Security;
    using MELRERO.Core.Security;
    using MELRERO.Core.Win32;

    /// <summary>
    /// The credential for the web proxy, or none (<see cref="Empty"/>: the logged-on user's
    /// network credentials are used).
    /// </summary>
    public sealed class ProxyCredentials {
        /// <summary>No stored credential.</summary>
        public static readonly ProxyCredentials Empty = new ProxyCredentials();

        private readonly Credential _credential;

        private ProxyCredentials() {
        }

        /// <summary>Creates proxy credentials from a stored credential.</summary>
        public ProxyCredentials(Credential credential) {
            Argument.NotNull(credential, "credential");
            _credential = credential;
        }

        /// <summary>
        /// Sets the process-wide proxy (<see cref="WebRequest.DefaultWebProxy"/>) to the system
        /// proxy with these credentials; empty credentials give the logged-on user's, and null
        /// returns to the system proxy with no credentials.
        /// </summary>
        public static void InitGlobalProxy(ProxyCredentials proxyCredentials) {
            IWebProxy proxy = WebRequest.GetSystemWebProxy();
            if (proxyCredentials == null) {
                proxy.Credentials = null;
            }
            else if (proxyCredentials.IsEmpty()) {
                proxy.Credentials = CredentialCache.DefaultNetworkCredentials;
            }
            else {
                proxy.Credentials = proxyCredentials.ToCrackedCredentials();
            }

            WebRequest.DefaultWebProxy = proxy;
        }

        /// <summary>Returns whether no credential is held.</summary>
        public Boolean IsEmpty() {
            return _credential == null;
        }

        /// <summary>
        /// Returns the credential with the user name split into user and domain (DOMAIN\user or
        /// user@domain); a name that does not parse is kept whole.
        /// </summary>
        public NetworkCredential ToCrackedCredentials() {
            ThrowIfEmpty();

            WindowsAccount account;
            if (!WindowsAccount.TryParse(_credential.UserName, out account)) {
                return ToUncrackedCredentials();
            }

            using (SecureString password = _credential.Password.FromSecureData()) {
                return new NetworkCredential(account.UserName, password, account.Domain ?? String.Empty);
            }
        }

        /// <summary>Returns the credential with the user name as stored, no domain.</summary>
        public NetworkCredential ToUncrackedCredentials() {
            ThrowIfEmpty();

            using (SecureString password = _credential.Password.FromSecureData()) {
                return new NetworkCredential(_credential.UserName, password);
            }
        }

        private void ThrowIfEmpty() {
            if (_credential == null) {
                throw new InvalidOperationException("The proxy credentials are empty.");
            }
        }
    }
}
