/*
 * Holds the MQTT client id format, user name, servers and topic subscriptions, and writes them as
 * one mqttSettings XML element. The constructor checks and stores the four values, the getters
 * return them unchanged, and Serialize reads the same fields, writing placeholder values beside
 * the live data for several attributes.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using MELRERO.Core;
using MELRERO.Engines.Policy.Properties;

namespace MELRERO.Engines.Policy.Agent {
    /// <summary>
    /// Mqtt Settings containing server details and its subscriptions requested by the controller for its operation.
    /// </summary>
    public sealed class MqttSettings {
        private readonly string _clientIdFormat;
        private readonly IReadOnlyCollection<MqttSubscription> _mqttSubscriptions;
        private readonly IReadOnlyCollection<MqttServer> _servers;
        private readonly string _userName;
        
        /// <summary>
        /// Initializes a new instance of the MqttSettings
        /// </summary>
        public MqttSettings(string clientIdFormat, string userName, IReadOnlyCollection<MqttServer> servers, IReadOnlyCollection<MqttSubscription> mqttSubscriptions) {
            // Each argument is checked with Argument.NotNullOrEmpty before anything is stored; the
            // collections are kept as the same instances, so Serialize enumerates whatever they
            // hold when it runs.
            Argument.NotNullOrEmpty(clientIdFormat, nameof(clientIdFormat));
            Argument.NotNullOrEmpty(userName, nameof(userName));
            Argument.NotNullOrEmpty(servers, nameof(servers));
            Argument.NotNullOrEmpty(mqttSubscriptions, nameof(mqttSubscriptions));
            this._clientIdFormat = clientIdFormat;
            this._userName = userName;
            this._servers = servers;
            this._mqttSubscriptions = mqttSubscriptions;
        }

        /// <summary>
        /// Gets the client id format 
        /// </summary>
        public string ClientIdFormat => this._clientIdFormat;

        /// <summary>
        /// Gets the list of mqtt servers
        /// </summary>
        public IReadOnlyCollection<MqttServer> MqttServers => this._servers;

        /// <summary>
        /// Gets the list of available subscriptions
        /// </summary>
        public IReadOnlyCollection<MqttSubscription> MqttSubscriptions => this._mqttSubscriptions;

        /// <summary>
        /// Gets the username
        /// </summary>
        public string UserName => this._userName;

        /// <summary>
        /// Opens and closes its own mqttSettings element, so the writer must be where an element
        /// may begin and is left at the same depth afterwards.
        /// </summary>
        internal void Serialize(XmlWriter output) {
            //deprecated
            output.WriteStartElement("mqttSettings");
            output.WriteAttributeString("ownerId", "deprecated");
            output.WriteAttributeString("subscriptionTopic", "deprecated");
            output.WriteAttributeString("subscriptionTopicFormat", "deprecated");
            output.WriteAttributeString("publishTopic", "deprecated");

            // The literal "[tenantid]" is written as given; clientId is the only attribute in this
            // group that comes from the object.
            output.WriteAttributeString("tenantId", "[tenantid]");
            output.WriteAttributeString("clientId", this._clientIdFormat);
            output.WriteAttributeString("username", "deprecated");
            output.WriteAttributeString("password", "deprecated");

            // deprecated
            output.WriteStartElement("mqttServers");
            // Closed at once, so mqttServers is always empty; the real server list goes to the
            // servers element below.
            output.WriteEndElement();

            //deprecated
            output.WriteStartElement("subscriptions");
            // Each subscription becomes one child element, holding its topic in value and its
            // format in format, in the collection's enumeration order.
            foreach (var subscription in this._mqttSubscriptions) {
                output.WriteStartElement("subscription");
                output.WriteAttributeString("value", subscription.SubscriptionTopic);
                output.WriteAttributeString("format", subscription.MessageFormat);
                output.WriteEndElement();
            }
            output.WriteEndElement();

            output.WriteStartElement("servers");
            foreach (var server in this._servers) {
                output.WriteStartElement("server");
                output.WriteAttributeString("sts", server.StsUri);
                output.WriteAttributeString("rp", server.RpUri);

                var serverCert = server.GetServerCertificate();
                // A null certificate and a zero-length one both give an empty serverCertificate
                // attribute, so every server element carries it; otherwise the bytes are
                // Base64-encoded, e.g. bytes 01 02 03 become "AQID".
                if (serverCert == null || serverCert.Length == 0) {
                    output.WriteAttributeString("serverCertificate", "");
                }
                else {
                    output.WriteAttributeString("serverCertificate", Convert.ToBase64String(server.GetServerCertificate()));
                }

                // authtype is fixed to Token and password to empty on every server, while username
                // repeats the settings-wide user name on each one.
                output.WriteAttributeString("authtype", "Token");
                output.WriteAttributeString("username", this._userName);
                output.WriteAttributeString("password", "");
                output.WriteEndElement();
            }
            output.WriteEndElement();

            output.WriteEndElement(); //mqttSettings
        }
    }
}
