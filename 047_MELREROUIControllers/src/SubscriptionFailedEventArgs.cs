/*
 * Event data naming the Service whose subscription failed, passed to handlers.
 */
using System;

namespace MELRERO.UI.Controllers
{
    public sealed class SubscriptionFailedEventArgs : EventArgs
    {
        public SubscriptionFailedEventArgs(Service service) => Service = service;

        public Service Service { get; }
    }
}
