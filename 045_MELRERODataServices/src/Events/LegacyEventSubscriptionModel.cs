using System.Collections.Generic;

using MELRERO.Core;
using MELRERO.Data.Services.Events.DbAccess;

namespace MELRERO.Data.Services.Events
{
    /// <summary>
    /// Represents a set of event subscriptions for an operation.
    /// </summary>
    public sealed class LegacyEventSubscriptionModel
    {
        private readonly int _operationId;
        private readonly LegacyEventSubscription[] _subscriptions;

        internal LegacyEventSubscriptionModel(int operationId, IEnumerable<LegacyEventSubscriptionAccessor> subscriptions)
        {
            _operationId = operationId;
            // Bound immediately; an empty sequence gives an empty, non-null Subscriptions list.
            _subscriptions = LegacyEventSubscription.Bind(subscriptions);
        }

        /// <summary>
        /// Gets the operation id.
        /// </summary>
        /// <value>The operation id.</value>
        public int OperationId
        {
            get { return _operationId; }
        }

        /// <summary>
        /// Gets the subscriptions.
        /// </summary>
        /// <value>The subscriptions.</value>
        public IReadOnlyList<LegacyEventSubscription> Subscriptions
        {
            get { return _subscriptions; }
        }
    }
}
