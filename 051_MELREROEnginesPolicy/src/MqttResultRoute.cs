using System;
using System.Xml;
using MELRERO.Core;

namespace MELRERO.Engines.Policy
{
    /// <summary>MQTT route</summary>
    public sealed class MqttResultRoute : ResultRoute
    {
        private readonly string _topic;
        private readonly TimeSpan _ttl;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="documentType">type of document to send via MQTT.</param>
        /// <param name="topic">name of the topic to publish results.</param>
        /// <param name="ttl">time-to-live span for the results</param>
        public MqttResultRoute(Guid documentType, string topic, TimeSpan ttl)
            : base(documentType)
        {
            // An empty topic is rejected. ttl is not range-checked.
            Argument.NotNullOrEmpty(topic, "topic");

            _topic = topic;
            _ttl = ttl;
        }

        /// <summary>
        /// Constructor with default time-to-live.
        /// </summary>
        /// <param name="documentType">type of document to send via MQTT.</param>
        /// <param name="topic">name of the topic to publish results.</param>
        public MqttResultRoute(Guid documentType, string topic)
            : base(documentType)
        {
            Argument.NotNullOrEmpty(topic, "topic");

            _topic = topic;
            // With no ttl given, TimeSpan.MaxValue is used, so results never expire.
            _ttl = TimeSpan.MaxValue;
        }

        /// <summary>
        /// Gets the topic.
        /// </summary>
        public string Topic
        {
            get { return _topic; }
        }

        /// <summary>
        /// Gets the ttl.
        /// </summary>
        public TimeSpan Ttl
        {
            get { return _ttl; }
        }

        /// <summary>
        /// Writes a ResultRoute to XML.
        /// </summary>
        /// <param name="writer">the xml writer</param>
        internal override void WriteXml(XmlWriter writer)
        {
            writer.WriteAttributeString("documentId", XmlConvert.ToString(DocumentType));
            writer.WriteAttributeString("type", "Mqtt");
            writer.WriteAttributeString("topic", _topic);
            // The ttl is written in XML duration form, which FromXmlReader parses with
            // XmlConvert.ToTimeSpan.
            writer.WriteAttributeString("ttl", XmlConvert.ToString(_ttl));
        }
    }
}
