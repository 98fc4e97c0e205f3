namespace MELRERO.Core.Messaging {
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Keeps subscriptions (listener, message type) and hands each message to every listener
    /// subscribed to its type or a base type of it, through the dispatcher. A listener is
    /// subscribed to one type at most once.
    /// </summary>
    public sealed class EventAggregator : IEventAggregator {

        private readonly Dispatcher _dispatcher;
        private readonly Object _lock = new Object();
        private readonly List<Subscription> _subscriptions = new List<Subscription>();

        /// <summary>
        /// Creates the aggregator delivering through the given dispatcher.
        /// </summary>
        public EventAggregator(Dispatcher dispatcher) {
            Argument.NotNull(dispatcher, nameof(dispatcher));

            _dispatcher = dispatcher;
        }

        /// <summary>
        /// Creates an aggregator over <see cref="Dispatcher.CreateDefault"/>: where the caller has
        /// no synchronization context (a service), messages are delivered on the publishing thread.
        /// </summary>
        public static IEventAggregator CreateDefault() {
            return new EventAggregator(Dispatcher.CreateDefault());
        }

        /// <inheritdoc/>
        public int Publish<TMessage>(TMessage message) where TMessage : Message {
            Argument.NotNull(message, nameof(message));

            var targets = GetTargets(message.GetType());

            foreach (var target in targets) {
                var subscription = target;
                _dispatcher.Post(() => subscription.Deliver(message));
            }

            return targets.Length;
        }

        /// <inheritdoc/>
        public int Send<TMessage>(TMessage message) where TMessage : Message {
            Argument.NotNull(message, nameof(message));

            var targets = GetTargets(message.GetType());

            if (targets.Length != 0) {
                _dispatcher.Send(() => {
                    foreach (var subscription in targets) {
                        subscription.Deliver(message);
                    }
                });
            }

            return targets.Length;
        }

        /// <inheritdoc/>
        public void Subscribe<TMessage>(IListener<TMessage> listener) where TMessage : Message {
            Argument.NotNull(listener, nameof(listener));

            Add(listener, typeof(TMessage));
        }

        /// <inheritdoc/>
        public void Subscribe(IListener listener) {
            Argument.NotNull(listener, nameof(listener));

            foreach (var messageType in GetMessageTypes(listener)) {
                Add(listener, messageType);
            }
        }

        /// <inheritdoc/>
        public void Unsubscribe<TMessage>(IListener<TMessage> listener) where TMessage : Message {
            Argument.NotNull(listener, nameof(listener));

            lock (_lock) {
                _subscriptions.RemoveAll(subscription => ReferenceEquals(subscription.Listener, listener) && subscription.MessageType == typeof(TMessage));
            }
        }

        /// <inheritdoc/>
        public void Unsubscribe(IListener listener) {
            Argument.NotNull(listener, nameof(listener));

            lock (_lock) {
                _subscriptions.RemoveAll(subscription => ReferenceEquals(subscription.Listener, listener));
            }
        }

        private static IEnumerable<Type> GetMessageTypes(IListener listener) {
            return listener.GetType()
                           .GetInterfaces()
                           .Where(type => type.IsGenericType && type.GetGenericTypeDefinition() == typeof(IListener<>))
                           .Select(type => type.GetGenericArguments()[0]);
        }

        private void Add(IListener listener, Type messageType) {
            lock (_lock) {
                if (!_subscriptions.Any(subscription => ReferenceEquals(subscription.Listener, listener) && subscription.MessageType == messageType)) {
                    _subscriptions.Add(new Subscription(listener, messageType));
                }
            }
        }

        private Subscription[] GetTargets(Type messageType) {
            lock (_lock) {
                return _subscriptions.Where(subscription => subscription.MessageType.IsAssignableFrom(messageType)).ToArray();
            }
        }

        /// <summary>
        /// One listener subscribed to one message type; delivery calls
        /// IListener&lt;MessageType&gt;.Receive, so a listener implementing several IListener&lt;T&gt;
        /// gets the call meant for that type.
        /// </summary>
        private sealed class Subscription {

            internal Subscription(IListener listener, Type messageType) {
                Listener = listener;
                MessageType = messageType;
            }

            internal IListener Listener { get; }

            internal Type MessageType { get; }

            internal void Deliver(Message message) {
                var listenerType = typeof(IListener<>).MakeGenericType(MessageType);

                try {
                    listenerType.GetMethod("Receive").Invoke(Listener, new Object[] { message });
                }
                catch (System.Reflection.TargetInvocationException ex) when (ex.InnerException != null) {
                    System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                }
            }
        }
    }
}
