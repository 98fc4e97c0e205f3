using System;

namespace MELRERO.Engines.Policy.Agent
{
    /// <summary>
    /// Represents a distribution server configuration used as part of the <see cref="AgentConfiguration"/> policy.
    /// </summary>
    public sealed class DistributionServer : IEquatable<DistributionServer>
    {
        private readonly string _name;
        private readonly bool _requiresAuthentication;
        private readonly Uri _server;
        private readonly int _serverId;

        /// <summary>
        /// Creates an AgentDistributionServer.
        /// </summary>
        /// <param name="serverId">An unique id for this server.</param>
        /// <param name="name">An informal name for the server.</param>
        /// <param name="server">The URI of the distribution server.</param>
        /// <param name="requiresAuthentication">True if this server requires authentication to access files.</param>
        public DistributionServer(int serverId, string name, Uri server, bool requiresAuthentication)
        {
            // No argument is checked here. A null name or server only fails later, when the source
            // is serialized.
            _serverId = serverId;
            _name = name;
            _server = server;
            _requiresAuthentication = requiresAuthentication;
        }

        /// <summary>
        /// Gets the id of the distribution server. All update source policy items must reference a valid server's id.
        /// </summary>
        public int ServerId
        {
            get { return _serverId; }
        }

        /// <summary>
        /// Gets the informal name of this server.
        /// </summary>
        public string Name
        {
            get { return _name; }
        }

        /// <summary>
        /// Gets whether this server requires authentication to access files.
        /// </summary>
        public bool RequiresAuthentication
        {
            get { return _requiresAuthentication; }
        }

        /// <summary>
        /// Gets the URI of the distribution server.
        /// </summary>
        public Uri Server
        {
            get { return _server; }
        }

        /// <inheritdoc />
        public bool Equals(DistributionServer other)
        {
            if (other == this) return true;
            if (other != null) return _serverId.Equals(other._serverId);
            return false;
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            return Equals(obj as DistributionServer);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            return _serverId.GetHashCode();
        }
    }
}
