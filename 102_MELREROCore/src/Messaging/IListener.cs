namespace MELRERO.Core.Messaging {

    /// <summary>
    /// A subscriber of an <see cref="IEventAggregator"/>.
    /// </summary>
    public interface IListener {

        /// <summary>
        /// Unsubscribes the listener from the aggregators it listens to.
        /// </summary>
        void StopListening();
    }

    /// <summary>
    /// A subscriber receiving messages of type <typeparamref name="TMessage"/> (and derived types).
    /// </summary>
    public interface IListener<in TMessage> : IListener
        where TMessage : Message {

        /// <summary>
        /// Called by the aggregator for each message published or sent.
        /// </summary>
        void Receive(TMessage receivedEvent);
    }
}
