/*
 * Holds the name, port and enveloped credential for a virtual server connection.
 */
namespace MELRERO.Protect.Forms.MachineGroup
{
    using MELRERO.Data.Services.Credentials;

    internal sealed class VirtualServerSettings
    {
        private const int DefaultPort = 443;

        private int _port;
        private EnvelopedCmsUserCredential _serverCredential;
        private string _serverName;

        /// <summary>
        /// Uses port 443 when none is given.
        /// </summary>
        internal VirtualServerSettings(string serverName)
            : this(serverName, DefaultPort)
        {
        }

        internal VirtualServerSettings(string serverName, int port)
        {
            _serverName = serverName;
            // Ports outside 1 to 65535 fall back to 443. For example, 0 or 70000 becomes 443,
            // while 8443 is kept.
            _port = (port < 1) || (port > 65535) ? DefaultPort : port;
        }

        internal VirtualServerSettings(string serverName, int port, EnvelopedCmsUserCredential serverCredential)
            : this(serverName, port)
        {
            _serverCredential = serverCredential;
        }

        internal int Port
        {
            get => _port;
            // The setter has no range check, so only the constructors enforce the 1 to 65535 rule.
            set => _port = value;
        }

        internal EnvelopedCmsUserCredential ServerCredential
        {
            get => _serverCredential;
            set => _serverCredential = value;
        }

        internal string ServerName
        {
            get => _serverName;
            set => _serverName = value;
        }
    }
}
