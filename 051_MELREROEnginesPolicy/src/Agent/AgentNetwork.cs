using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using MELRERO.Core;
using MELRERO.Engines.Policy.Properties;

namespace MELRERO.Engines.Policy.Agent
{
    /// <summary>
    /// Represents the network agent policy.
    /// </summary>
    public sealed class AgentNetwork
    {
        private readonly TimeSpan _checkInInterval;
        private readonly TimeSpan _checkInRandomizationWindow;
        private readonly TimeSpan _checkInTimeOfDay;
        private readonly int _listeningPort;
        private readonly string _proxyCredentialId;
        private readonly RelyingParty[] _resultReceivers;
        private readonly RelyingParty[] _supportServers;
        private readonly UpdateSource _updateSource;

        /// <summary>
        /// Initializes an instance of the AgentNetwork policy.
        /// </summary>
        /// <param name="supportServers">The list of servers from which to attempt to retrieve client support information, including updates, update related requests, and chain ability discovery.</param>
        /// <param name="resultReceivers">The list of servers to which the client should upload update state reports.</param>
        /// <param name="updateSource">Specifies whether to use a distribution server when locating updates.</param>
        /// <param name="listeningPort">Zero if the client is not to listen for refresh requests, a positive integer for the TCP port the client should listen on for refresh requests.</param>
        /// <param name="checkInInterval">The interval between checking for updates. Must be at least one minute.</param>
        /// <param name="checkInRandomizationWindow">The randomization window used to vary the execution time for checking for updates in order to avoid network congestion.</param>
        /// <param name="proxyCredentialId">The id of the SecureConnectivityInfo credential to use when connecting for certain operations. null if credentials should not be isolated.</param>
        public AgentNetwork(IEnumerable<RelyingParty> supportServers, IEnumerable<RelyingParty> resultReceivers, UpdateSource updateSource,
            int listeningPort, TimeSpan checkInInterval, TimeSpan checkInRandomizationWindow, string proxyCredentialId) :
            this(supportServers, resultReceivers, updateSource, listeningPort, checkInInterval, TimeSpan.Zero, checkInRandomizationWindow, proxyCredentialId)
        { }

        /// <summary>
        /// Initializes an instance of the AgentNetwork policy.
        /// </summary>
        /// <param name="supportServers">The list of servers from which to attempt to retrieve client support information, including updates, update related requests, and chain ability discovery.</param>
        /// <param name="resultReceivers">The list of servers to which the client should upload update state reports.</param>
        /// <param name="updateSource">Specifies whether to use a distribution server when locating updates.</param>
        /// <param name="listeningPort">Zero if the client is not to listen for refresh requests, a positive integer for the TCP port the client should listen on for refresh requests.</param>
        /// <param name="checkInInterval">The interval between checking for updates. Must be at least one minute.</param>
        /// <param name="checkInTimeOfDay">The time of day after the client checks in for first daily update check.</param>
        /// <param name="checkInRandomizationWindow">The randomization window used to vary the execution time for checking for updates in order to avoid network congestion.</param>
        /// <param name="proxyCredentialId">The id of the SecureConnectivityInfo credential to use when connecting for certain operations. null if credentials should not be isolated.</param>
        public AgentNetwork(IEnumerable<RelyingParty> supportServers,
            IEnumerable<RelyingParty> resultReceivers, UpdateSource updateSource,
            int listeningPort, TimeSpan checkInInterval, TimeSpan checkInTimeOfDay, TimeSpan checkInRandomizationWindow, string proxyCredentialId)
        {
            // Both server lists must be non-empty. The proxy credential id may be null.
            Argument.NotNullOrEmpty(supportServers, "supportServers");
            Argument.NotNullOrEmpty(resultReceivers, "resultReceivers");
            Argument.NotNull(updateSource, "updateSource");

            // The valid range is 0 to 65535, and 0 means the agent does not listen.
            if (listeningPort < 0 || listeningPort > 65535)
                throw new ArgumentOutOfRangeException("listeningPort", listeningPort, Resources.InvalidListeningPort);
            // Both the check-in interval and the randomization window must be at least one minute.
            // The time of day is not checked.
            if (checkInInterval < TimeSpan.FromMinutes(1))
                throw new ArgumentException(Resources.MustBeOneMinute, "checkInInterval");
            if (checkInRandomizationWindow < TimeSpan.FromMinutes(1))
                throw new ArgumentException(Resources.MustBeOneMinute, "checkInRandomizationWindow");

            _supportServers = supportServers.ToArray();
            _resultReceivers = resultReceivers.ToArray();

            _updateSource = updateSource;

            _listeningPort = listeningPort;

            _checkInInterval = checkInInterval;
            _checkInRandomizationWindow = checkInRandomizationWindow;
            _proxyCredentialId = proxyCredentialId;
            _checkInTimeOfDay = checkInTimeOfDay;
        }

        /// <summary>
        /// Gets the list of servers to which the client should upload update state reports.
        /// </summary>
        public IReadOnlyList<RelyingParty> AgentResultReceivers
        {
            get { return _resultReceivers; }
        }

        /// <summary>
        /// Gets the list of servers from which to attempt to retrieve client support information including, updates, update related requests, and chain ability discovery.
        /// </summary>
        public IReadOnlyList<RelyingParty> AgentSupportServers
        {
            get { return _supportServers; }
        }

        /// <summary>
        /// Gets the interval of time between client checks for updates.
        /// </summary>
        public TimeSpan CheckInInterval
        {
            get { return _checkInInterval; }
        }

        /// <summary>
        /// Gets the randomization window within which to vary the execution time for checking for updates.
        /// </summary>
        public TimeSpan CheckInRandomizationWindow
        {
            get { return _checkInRandomizationWindow; }
        }

        /// <summary>
        /// Gets the time of day entry for a time trigger checkin
        /// </summary>
        public TimeSpan CheckInTimeOfDay
        {
            get { return _checkInTimeOfDay; }
        }

        /// <summary>
        /// Gets the port the client should listen on for refresh requests. Indicates that the client should not listen for refresh requests when Zero.
        /// </summary>
        public int ListeningPort
        {
            get { return _listeningPort; }
        }

        /// <summary>
        /// Gets the id of the SecureConnectivityInfo credential to use when connecting for certain operations.
        /// </summary>
        public string ProxyCredentialId
        {
            get { return _proxyCredentialId; }
        }

        /// <summary>
        /// Gets whether to use a distribution server when locating updates.
        /// </summary>
        public UpdateSource UpdateSource
        {
            get { return _updateSource; }
        }

        /// <summary>
        /// Serializes the network policy item to the given <see cref="XmlWriter"/>.
        /// </summary>
        internal void Serialize(XmlWriter output)
        {
            // These are attributes of the enclosing element, so they must be written before any
            // child element is started.
            output.WriteAttributeString("isListening", XmlConvert.ToString((_listeningPort != 0)));
            output.WriteAttributeString("listeningPort", XmlConvert.ToString(_listeningPort));

            output.WriteStartElement("fileTransferSettings");
            // The retry waits are fixed values, written the same way for every policy.
            output.WriteAttributeString("minRetryWait", "30");
            output.WriteAttributeString("maxRetryWait", "1800");
            output.WriteStartElement("servers");
            for (int i = 0; i < _resultReceivers.Length; ++i)
            {
                output.WriteStartElement("uri");
                output.WriteAttributeString("ordinal", XmlConvert.ToString(i));
                output.WriteAttributeString("sts", _resultReceivers[i].TokenServiceUri.ToString());
                output.WriteAttributeString("rp", _resultReceivers[i].RelyingPartyUri.ToString());
                var uri = new UriBuilder(_resultReceivers[i].RelyingPartyUri.Scheme, _resultReceivers[i].RelyingPartyUri.Host, _resultReceivers[i].RelyingPartyUri.Port);
                output.WriteString(uri.Uri.ToString());
                output.WriteEndElement();
            }
            output.WriteEndElement();
            output.WriteEndElement();

            output.WriteStartElement("agentSupportSettings");
            // The support servers follow the same pattern but are not wrapped in
            // fileTransferSettings.
            for (int i = 0; i < _supportServers.Length; ++i)
            {
                output.WriteStartElement("uri");
                output.WriteAttributeString("ordinal", XmlConvert.ToString(i));
                output.WriteAttributeString("sts", _supportServers[i].TokenServiceUri.ToString());
                output.WriteAttributeString("rp", _supportServers[i].RelyingPartyUri.ToString());
                var uri = new UriBuilder(_supportServers[i].RelyingPartyUri.Scheme, _supportServers[i].RelyingPartyUri.Host, _supportServers[i].RelyingPartyUri.Port);
                output.WriteString(uri.Uri.ToString());
                output.WriteEndElement();
            }
            output.WriteEndElement();

            // The update source writes its own element last and decides whether to include the
            // proxy credential id.
            _updateSource.Serialize(_proxyCredentialId, output);
        }
    }
}
