using MELRERO.Core;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Services.Events;
using MELRERO.Data.Services.Events.DbAccess;

namespace MELRERO.Data.Protect.Emails
{
    /// <summary>
    /// Models a specific email subscription of a person for a given add/remove software rule.
    /// </summary>
    internal sealed class EmailSubscription : IEmailLink
    {
        /// <summary>
        /// Saving, deleting and IDs are all delegated to the event subscription.
        /// </summary>
        private readonly EventSubscription _subscription;
        private bool _deleteEmailReference;

        internal EmailSubscription(EventSubscription subscription)
        {
            _subscription = subscription;
        }

        /// <summary>
        /// The event subscription takes the entity before the report, unlike this constructor's
        /// argument order.
        /// </summary>
        internal EmailSubscription(int recipientId, int reportId, int entityId, EventSubscriptionType subscriptionType)
        {
            _subscription = new EventSubscription(recipientId, subscriptionType, entityId, reportId);
        }

        /// <summary>
        /// Deletes this subscription from the database.
        /// </summary>
        public void Delete(Connection connection)
        {
            _subscription.Delete(connection);
        }

        /// <summary>
        /// Gets a value indicating whether [delete email reference].
        /// </summary>
        /// <value><c>true</c> if [delete email reference]; otherwise, <c>false</c>.</value>
        public bool DeleteEmailReference
        {
            get { return _deleteEmailReference; }
            set { _deleteEmailReference = value; }
        }

        /// <summary>
        /// Gets the ID of the email recipient associated with this subscription.
        /// </summary>
        /// <value>The ID of the email recipient associated with this subscription.</value>
        public int EmailRecipientId
        {
            get { return _subscription.RecipientId; }
        }

        /// <summary>
        /// Gets the ID of this instance.
        /// </summary>
        /// <value>An ID.</value>
        public int Id
        {
            get { return _subscription.Id; }
        }

        /// <summary>
        /// Specifies the ID of the object that this subscription belongs to.
        /// </summary>
        /// <value>The ID of the object this subscription belongs to.</value>
        public int LinkedObjectId
        {
            // A value that is not a boxed int, including null, reads as -1.
            get { return _subscription.EntityId as int? ?? -1; }
            set { _subscription.EntityId = value; }
        }

        /// <summary>
        /// Gets the ID of the report associated with this subscription.
        /// </summary>
        /// <value>The ID of the report associated with this subscription.</value>
        public int ReportId
        {
            // The report ID comes from the subscription's response ID; anything not a boxed int
            // reads as -1.
            get { return _subscription.ResponseId as int? ?? -1; }
        }

        /// <summary>
        /// Saves the subscription to the database.
        /// </summary>
        /// <param name="connection">The connection to use when saving.</param>
        public void Save(Connection connection)
        {
            _subscription.Save(connection);
        }

        internal static EmailSubscription Bind(EventSubscriptionAccessor link)
        {
            return new EmailSubscription(EventSubscription.Bind(link));
        }
    }
}
