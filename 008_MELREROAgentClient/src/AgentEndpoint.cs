using MELRERO.Agent.Common;
using MELRERO.Core;

namespace MELRERO.Agent.Client
{
    /// <summary>
    ///     Represents an <see cref="AgentIdentity">agent's</see> network endpoint.
    /// </summary>
    public sealed class AgentEndpoint
    {
        /// <summary>
        /// All fields are set once in the constructor and never change.
        /// </summary>
        private readonly AgentIdentity _agentId;
        private readonly string _host;
        private readonly int _port;

        /// <summary>
        ///     Instantiates a new instance of the <see cref="AgentEndpoint" /> class.
        /// </summary>
        /// <param name="host">
        ///     The name or IP address of the <see cref="AgentEndpoint">agent's</see> host.
        /// </param>
        /// <param name="port">
        ///     The <see cref="int">port</see> to communicate on the agent.
        /// </param>
        /// <param name="agentId">
        ///     The <see cref="AgentIdentity">ID</see> of the agent.
        /// </param>
        public AgentEndpoint(string host, int port, AgentIdentity agentId)
        {
            // An empty or null host is rejected here, because the HTTPS URI built from it needs a
            // host name. The port and agentId are not checked.
            Argument.NotNullOrEmpty(host, nameof(host));
            _host = host;
            _port = port;
            _agentId = agentId;
        }

        /// <summary>
        ///     Gets the <see cref="AgentIdentity">ID</see> of the agent.
        /// </summary>
        public AgentIdentity AgentId => _agentId;

        /// <summary>
        ///     Gets the <see cref="string">name</see> or IP address of the host.
        /// </summary>
        public string Host => _host;

        /// <summary>
        ///     Gets the port the agent is listening on.
        /// </summary>
        public int Port => _port;
    }
}
