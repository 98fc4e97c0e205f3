/*
 * Pairs an MQTT topic with a message format and rejects a format whose '#' wildcard is misplaced;
 * after construction both strings are read-only.
 */
using System;
using MELRERO.Core;
using MELRERO.Engines.Policy.Properties;

namespace MELRERO.Engines.Policy.Agent {
    /// <summary>
    /// Mqtt Subscription
    /// </summary>
    public sealed class MqttSubscription {
        private readonly string _subscriptionTopic;
        private readonly string _messageFormat;

        /// <summary>
        /// Initializes an instance of MqttSubscription.
        /// </summary>
        /// <param name="subscriptionTopic">Mqtt topic for the subscription</param>
        /// <param name="messageFormat">Presentation format of the topic</param>
        public MqttSubscription(string subscriptionTopic, string messageFormat) {
            // Both strings are checked first, so the wildcard rule below only sees a format that
            // passed Argument.NotNullOrEmpty.
            Argument.NotNullOrEmpty(subscriptionTopic, nameof(subscriptionTopic));
            Argument.NotNullOrEmpty(messageFormat, nameof(messageFormat));
            this._subscriptionTopic = subscriptionTopic;
            this._messageFormat = messageFormat;
            if (messageFormat != null) {
                // Only the first '#' is examined: at index 0 it is rejected, and anywhere else it
                // must be the last character and follow a '/'. For "a/b/#" the index is 4, the
                // length is 5 and the preceding character is '/', so it passes; "a/b#" and "a/#/x"
                // throw.
                int wildCardPosition = messageFormat.IndexOf('#');
                if (wildCardPosition == 0) {
                    throw new ArgumentException(Resources.InvalidTopicFilterStart, nameof(subscriptionTopic));
                }
                else if (wildCardPosition > 0) {
                    if (wildCardPosition != messageFormat.Length -1 || messageFormat[wildCardPosition - 1] != '/') {
                        throw new ArgumentException(Resources.InvalidTopicTilter, nameof(subscriptionTopic));
                    }
                }
            }
            this._subscriptionTopic = subscriptionTopic;
            this._messageFormat = messageFormat;
        }

        /// <summary>
        /// Gets the subscription format
        /// </summary>
        public string MessageFormat => this._messageFormat;

        /// <summary>
        /// Gets the subscription topic
        /// </summary>
        public string SubscriptionTopic => this._subscriptionTopic;
    }
}
