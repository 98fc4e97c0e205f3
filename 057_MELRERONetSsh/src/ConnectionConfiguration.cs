/*
 * Holds the fixed settings that Scp and Sexec read when they log on: the server host name or
 * address, the SSH port and the credential. Both constructors pass through one validating
 * constructor, so every instance has a non-empty host and a non-null credential. The two-argument
 * form always uses port 22. Values are set once at construction and exposed only through read-only
 * properties.
 */
using MELRERO.Core;
using MELRERO.Core.Security;

namespace MELRERO.Net.Ssh
{
    /// <summary>
    /// Represents a class that defines the configuration settings when opening a remote connection 
    /// with <see cref="MELRERO.Net.Ssh.Sexec"/> and <see cref="MELRERO.Net.Ssh.Scp"/>.
    /// </summary>
    public sealed class ConnectionConfiguration
    {
        /// <summary>
        /// Read by Scp and Sexec each time they connect, for both the user name and the password.
        /// </summary>
        private readonly Credential _credential;
        /// <summary>
        /// Used as the logon target and in every trace message that Scp and Sexec write.
        /// </summary>
        private readonly string _hostNameOrAddress;
        /// <summary>
        /// Passed unchanged to SSHLogon; only Argument.Positive checks it, so no upper bound such
        /// as 65535 is enforced here.
        /// </summary>
        private readonly int _port;

        /// <summary>
        /// Represents the default SSH port.
        /// </summary>
        public const int DefaultPort = 22;
        
        /// <summary>
        /// Initializes a new instance with the specified host name or IP address, SSH port, user name, and password.
        /// </summary>
        /// <param name="hostNameOrAddress">The name or address to connect.</param>
        /// <param name="port">The SSH port to use.</param>
        /// <param name="credential">The credential.</param>
        /// <exception cref="System.ArgumentNullException">
        /// The <paramref name="hostNameOrAddress"/> parameter is <c>null</c>.
        /// -or-
        /// The <paramref name="credential"/> parameter is <c>null</c>.
        /// </exception>
        /// <exception cref="System.ArgumentException">
        /// The <paramref name="hostNameOrAddress"/> parameter is the empty string.
        /// </exception>
        /// <exception cref="System.ArgumentOutOfRangeException">
        /// The <paramref name="port"/> parameter is less than zero.
        /// </exception>
        public ConnectionConfiguration(string hostNameOrAddress, int port, Credential credential)
        {
            // Validation runs before any field is set, so a bad argument never leaves a partly
            // built instance. Host is checked first, then credential, then port, and that order
            // decides which exception surfaces when several arguments are bad.
            Argument.NotNullOrEmpty(hostNameOrAddress, nameof(hostNameOrAddress));
            Argument.NotNull(credential, nameof(credential));
            Argument.Positive(port, nameof(port));

            _credential = credential;
            _hostNameOrAddress = hostNameOrAddress;
            _port = port;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MELRERO.Net.Ssh.ConnectionConfiguration"/> class
        /// with the specified host name or IP address, user name, and password.
        /// </summary>
        /// <param name="hostName">The name or IP address of the SSH server to connect to.</param>
        /// <param name="credential">The user credential.</param>
        /// <exception cref="System.ArgumentNullException">
        /// The <paramref name="hostName"/> parameter is <c>null</c>.
        /// -or-
        /// The <paramref name="credential"/> parameter is <c>null</c>.
        /// </exception>
        /// <exception cref="System.ArgumentException">
        /// The <paramref name="hostName"/> parameter is the empty string.
        /// </exception>
        public ConnectionConfiguration(string hostName, Credential credential) : this(hostName, DefaultPort, credential)
        { }

        /// <summary>
        /// Gets the user credential.
        /// </summary>
        /// <value>The user credential.</value>
        public Credential Credential
        {
            get { return _credential; }
        }

        /// <summary>
        /// Gets the name or IP address of the server to connect to.
        /// </summary>
        /// <value>The name or IP address of the server to connect to.</value>
        public string HostNameOrAddress
        {
            get { return _hostNameOrAddress; }
        }

        /// <summary>
        /// Gets the SSH port to use.
        /// </summary>
        /// <value>The SSH port to use.</value>
        public int Port
        {
            get { return _port; }
        }
    }
}
