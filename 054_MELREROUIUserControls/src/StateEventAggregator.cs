/*
 * Holds one process-wide IEventAggregator and forwards Publish, Send, Subscribe and Unsubscribe to
 * it. InitDefault must run before any of these, otherwise _default is null and each call throws a
 * NullReferenceException. Outside design mode it demands a foreground STA thread and builds the
 * aggregator around that thread's synchronization context.
 */
using MELRERO.Core.Messaging;
using Message = MELRERO.Core.Messaging.Message;
using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

namespace MELRERO.UI.UserControls
{
    public static class StateEventAggregator
    {
        private static IEventAggregator _default;

        public static IEventAggregator Default
        {
            get { return _default; }
        }

        /// <summary>
        /// Calling this again replaces the instance, so listeners subscribed to the previous
        /// aggregator are no longer reached.
        /// </summary>
        public static void InitDefault()
        {
            if (!ControlExtensions.IsActuallyDesignMode())
            {
                if (Thread.CurrentThread.IsBackground || Thread.CurrentThread.GetApartmentState() != ApartmentState.STA)
                {
                    const string Msg = "'{0}' must be created on foreground STA thread";
                    throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, Msg, typeof(StateEventAggregator).FullName));
                }
            }

            // Constructing a Control installs the Windows Forms synchronization context on this
            // thread when none is set, so SynchronizationContext.Current is not null when the
            // Dispatcher is created.
            using (new Control())
            {
                _default = new EventAggregator(new Dispatcher(SynchronizationContext.Current));
            }
        }

        public static void Publish<TMessage>(TMessage message) where TMessage : Message
        {
            _default.Publish(message);
        }

        public static void Send<TMessage>(TMessage message) where TMessage : Message
        {
            _default.Send(message);
        }

        public static void Subscribe<TMessage>(IListener<TMessage> listener) where TMessage : Message
        {
            _default.Subscribe(listener);
        }

        public static void Subscribe(IListener listener)
        {
            _default.Subscribe(listener);
        }

        public static void Unsubscribe<TMessage>(IListener<TMessage> listener) where TMessage : Message
        {
            _default.Unsubscribe(listener);
        }

        public static void Unsubscribe(IListener listener)
        {
            _default.Unsubscribe(listener);
        }
    }
}
