using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Emails.DbAccess;

namespace MELRERO.Data.Protect.Emails
{
    /// <summary>
    /// Models a specific email subscription of a person for a given managed group.
    /// </summary>
    public sealed class ManagedGroupEmail : IEmailLink
    {
        /// <summary>
        /// The nullable columns are exposed as -1 when they are null.
        /// </summary>
        private readonly LinkEmailRecManagedGroupsAccessor _accessor;
        private bool _deleteEmailReference;

        internal ManagedGroupEmail(LinkEmailRecManagedGroupsAccessor accessor)
        {
            _accessor = accessor;
        }

        /// <summary>
        /// Creates a new instance of <see cref="ManagedGroupEmail"/>.
        /// </summary>
        public ManagedGroupEmail()
        {
            _accessor = new LinkEmailRecManagedGroupsAccessor();
            // An ID of -1 marks the link as not yet stored, so Save inserts it and Delete does
            // nothing.
            _accessor.ErecMGID = -1;
        }

        internal ManagedGroupEmail(int? recipientId, int? reportId, int? groupId)
        {
            _accessor = new LinkEmailRecManagedGroupsAccessor
            {
                ErecMGID = -1,
                ErecMGmgID = groupId,
                ErecMGemailrecID = recipientId,
                ErecMGReport = reportId
            };
        }

        /// <summary>
        /// Deletes this subscription from the database.
        /// </summary>
        public void Delete(Connection connection)
        {
            // Only stored rows, with a positive ID, are deleted; an unsaved link is skipped
            // silently.
            if (_accessor.ErecMGID > 0)
            {
                var manager = new LinkEmailRecManagedGroupsPersistManager(connection);
                manager.DeleteObject(new LinkEmailRecManagedGroupsKey(_accessor.ErecMGID));
            }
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
        /// Specifies the ID of the email recipient associated with this subscription.
        /// </summary>
        /// <value>The ID of the email recipient associated with this subscription.</value>
        public int EmailRecipientId
        {
            // Null maps to -1, the same value used for an unsaved ID.
            get { return _accessor.ErecMGemailrecID ?? -1; }
        }

        /// <summary>
        /// Gets the ID of this instance.
        /// </summary>
        /// <value>An ID.</value>
        public int Id
        {
            get { return _accessor.ErecMGID; }
            set { _accessor.ErecMGID = value; }
        }

        /// <summary>
        /// Specifies the ID of the group that this subscription belongs to.
        /// </summary>
        /// <value>The ID of the group this subscription belongs to.</value>
        public int LinkedObjectId
        {
            get { return _accessor.ErecMGmgID ?? -1; }
            set { _accessor.ErecMGmgID = value; }
        }

        /// <summary>
        /// Gets the ID of the report associated with this subscription.
        /// </summary>
        /// <value>The ID of the report associated with this subscription.</value>
        public int ReportId
        {
            get { return _accessor.ErecMGReport ?? -1; }
        }

        /// <summary>
        /// Saves this instance to the database.
        /// </summary>
        /// <param name="connection">The connection to use when saving.</param>
        public void Save(Connection connection)
        {
            // Save only inserts: an existing row (ID of 1 or more) is never updated, so changes to
            // the linked group after saving are not persisted by this method.
            if (_accessor.ErecMGID < 1)
            {
                var manager = new LinkEmailRecManagedGroupsPersistManager(connection);
                manager.InsertObject(_accessor);
            }
        }
    }
}
