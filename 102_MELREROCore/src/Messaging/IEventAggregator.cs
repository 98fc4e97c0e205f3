namespace MELRERO.Core.Messaging {

    /// <summary>
    /// Publish/subscribe of <see cref="Message"/>s to <see cref="IListener{TMessage}"/>s.
    /// </summary>
    public interface IEventAggregator {

        /// <summary>
        /// Delivers the message asynchronously (posted to the dispatcher) to every listener of its
        /// type and returns how many listeners it was handed to.
        /// </summary>
        int Publish<TMessage>(TMessage message) where TMessage : Message;

        /// <summary>
        /// Delivers the message synchronously (sent through the dispatcher) to every listener of
        /// its type and returns how many listeners received it.
        /// </summary>
        int Send<TMessage>(TMessage message) where TMessage : Message;

        /// <summary>
        /// Subscribes the listener to messages of type <typeparamref name="TMessage"/>.
        /// </summary>
        void Subscribe<TMessage>(IListener<TMessage> listener) where TMessage : Message;

        /// <summary>
        /// Subscribes the listener to every message type of the IListener&lt;T&gt; it implements.
        /// </summary>
        void Subscribe(IListener listener);

        /// <summary>
        /// Removes the listener's subscription to messages of type <typeparamref name="TMessage"/>.
        /// </summary>
        void Unsubscribe<TMessage>(IListener<TMessage> listener) where TMessage : Message;

        /// <summary>
        /// Removes every subscription of the listener.
        /// </summary>
        void Unsubscribe(IListener listener);
    }
}
