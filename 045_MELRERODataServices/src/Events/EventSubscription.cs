using System.Linq;

using MELRERO.Core;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Services.Events.DbAccess;

namespace MELRERO.Data.Services.Events
{
    /// <summary>
    /// Represents a database-persisted event subscription.
    /// </summary>
    public sealed class EventSubscription
    {
        /// <summary>
        /// Provides storage for the accessor.
        /// </summary>
        private readonly EventSubscriptionAccessor _accessor;

        /// <summary>
        /// Initializes a new instance of the <see cref="EventSubscription"/> class.
        /// </summary>
        /// <param name="recipientId">The id of the Agent that will be the recipient.</param>
        /// <param name="subscriptionEntity">The subscription entity type.</param>
        /// <param name="entityId">The id of the subscription entity instance.</param>
        /// <param name="responseId">The event occurrence response id for this subscription.</param>
        public EventSubscription(int recipientId, EventSubscriptionType subscriptionEntity, object entityId, object responseId)
        {
            // Both ids are stored as objects in variant columns, so null is rejected here rather
            // than at insert time.
            Argument.NotNull(entityId, nameof(entityId));
            Argument.NotNull(responseId, nameof(responseId));

            // Id -1 marks the subscription as new; IsNew treats any id below 1 as never persisted.
            _accessor = new EventSubscriptionAccessor
            {
                Id = -1,
                RecipientId = recipientId,
                Type = (byte)subscriptionEntity,
                EntityId = entityId,
                ResponseId = responseId
            };
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EventSubscription"/> class.
        /// </summary>
        /// <param name="recipientId">The id of the Agent that will be the recipient.</param>
        /// <param name="subscriptionEntity">The subscription entity type.</param>
        public EventSubscription(int recipientId, EventSubscriptionType subscriptionEntity)
            : this(recipientId, subscriptionEntity, -1, -1)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EventSubscription"/> class.
        /// </summary>
        /// <param name="accessor">The accessor.</param>
        private EventSubscription(EventSubscriptionAccessor accessor)
        {
            _accessor = accessor;
        }

        /// <summary>
        /// Gets or sets the instance id of the subscribed entity.
        /// </summary>
        public object EntityId
        {
            get { return _accessor.EntityId; }
            set { _accessor.EntityId = value; }
        }

        /// <summary>
        /// Gets or sets the unique id of the subscription.
        /// </summary>
        public int Id
        {
            get { return _accessor.Id; }
            set { _accessor.Id = value; }
        }

        /// <summary>
        /// Gets a value indicating whether the object is dirty (has never been persisted or has unpersisted changes).
        /// </summary>
        public bool IsDirty
        {
            // A new subscription counts as dirty even when no field has been marked modified, so
            // Save always inserts it.
            get { return _accessor.IsDirty() || IsNew; }
        }

        /// <summary>
        /// Gets a value indicating whether the object is new (has never been persisted).
        /// </summary>
        public bool IsNew
        {
            // The insert writes the identity back into the accessor, so the id becomes positive
            // after a successful Save.
            get { return _accessor.Id < 1; }
        }

        /// <summary>
        /// Gets the id of the recipient.
        /// </summary>
        /// <value>The recipient id.</value>
        public int RecipientId
        {
            get { return _accessor.RecipientId; }
        }

        /// <summary>
        /// Gets the event occurrence response id for this subscription.
        /// </summary>
        public object ResponseId
        {
            get { return _accessor.ResponseId; }
        }

        /// <summary>
        /// Gets the subscription entity type.
        /// </summary>
        public EventSubscriptionType SubscriptionEntity
        {
            get { return (EventSubscriptionType)_accessor.Type; }
        }

        /// <summary>
        /// Binds the specified accessor.
        /// </summary>
        /// <param name="accessor">The accessor.</param>
        public static EventSubscription Bind(EventSubscriptionAccessor accessor)
        {
            return accessor == null ? null : new EventSubscription(accessor);
        }

        /// <summary>
        /// Deletes the event from the database.
        /// </summary>
        /// <param name="connection">The connection.</param>
        public void Delete(Connection connection)
        {
            // An unsaved subscription (id below 1) has no row, so Delete does nothing for it.
            if (_accessor.Id > 0)
            {
                var mgr = new EventSubscriptionPersistManager(connection);
                mgr.DeleteObject(new EventSubscriptionKey(_accessor.Id));
            }
        }

        /// <summary>
        /// Saves the subscription to the database.
        /// </summary>
        /// <param name="connection">The database connection.</param>
        public void Save(Connection connection)
        {
            // Save only ever inserts; an already persisted but modified subscription is inserted
            // again as a new row with a new id.
            if (IsDirty)
            {
                var mgr = new EventSubscriptionPersistManager(connection);
                mgr.InsertObject(_accessor);
            }
        }
    }
}
