using System;
using System.Diagnostics;
using System.Linq;
using System.Collections.Generic;
using MELRERO.Core;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Emails.DbAccess;

namespace MELRERO.Data.Protect.Emails
{
    /// <summary>
    /// Representation of a distinct person in the email recipient table.
    /// </summary>
    [DebuggerDisplay("{Name}")]
    public sealed class EmailRecipient : IKeyedType<int>, IEquatable<EmailRecipient>
    {
        /// <summary>
        /// All state lives in the accessor; the properties read and write it directly.
        /// </summary>
        private readonly EmailRecipientAccessor _accessor;
        private bool _pendingDelete;
        private bool _pendingInsert;
        private bool _pendingUpdate;

        /// <summary>
        /// Creates a new instance of <see cref="EmailRecipient"/> for
        /// the given recipient name and email address.
        /// </summary>
        /// <param name="recipientName">The name of the recipient.</param>
        /// <param name="isAdmin">Whether the specified recipient is an administrator.</param>
        /// <param name="emailAddress">The email address to associate with the recipient.</param>
        /// <param name="isGroup">Indicates whether the specified recipient represents a group.</param>
        public EmailRecipient(string recipientName, bool isAdmin, string emailAddress, bool isGroup)
        {
            Argument.NotNullOrEmpty(recipientName, nameof(recipientName));

            _accessor = new EmailRecipientAccessor
            {
                EmailrecID = -1,
                EmailrecName = recipientName,
                EmailrecIsGroup = isGroup,
                EmailrecIsHFAdmin = isAdmin,
                EmailrecAddress = emailAddress,
                EmailrecReserved = (int)EmailRecordReserved.None
            };

            // An ID of -1 marks an unsaved recipient; Save inserts it while the ID is negative.
            _pendingInsert = true;
        }

        /// <summary>
        /// Used when binding rows from the database, so no pending flags are set.
        /// </summary>
        internal EmailRecipient(EmailRecipientAccessor accessor)
        {
            _accessor = accessor;
        }

        /// <summary>
        /// Gets or sets the email address.
        /// </summary>
        /// <value>The email address.</value>
        public string EmailAddress
        {
            get { return _accessor.EmailrecAddress; }
            set
            {
                // A negative ID means an unsaved row, so edits keep it as an insert instead of an
                // update.
                if (Id < 0)
                {
                    _pendingInsert = true;
                }
                else
                {
                    _pendingUpdate = true;
                }

                _accessor.EmailrecAddress = value;
            }
        }

        /// <summary>
        /// Gets the type of email record (system only, system protected,
        /// system hidden, etc.).
        /// </summary>
        public EmailRecordReserved EmailRecordReserved
        {
            get { return (EmailRecordReserved)_accessor.EmailrecReserved; }
        }

        /// <summary>
        /// Gets the identifier.
        /// </summary>
        /// <value>The identifier.</value>
        public int Id
        {
            get { return _accessor.EmailrecID; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the account is an administrator.
        /// </summary>
        /// <value><c>true</c> if the account is an administrator; otherwise, <c>false</c>.</value>
        public bool IsAdmin
        {
            get { return _accessor.EmailrecIsHFAdmin; }
            set
            {
                if (Id < 0)
                {
                    _pendingInsert = true;
                }
                else
                {
                    _pendingUpdate = true;
                }

                _accessor.EmailrecIsHFAdmin = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="EmailRecipient"/> is a group.
        /// </summary>
        /// <value><c>true</c> if this instance is a group; otherwise, <c>false</c>.</value>
        public bool IsGroup
        {
            get { return _accessor.EmailrecIsGroup; }
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="EmailRecipient"/> is an element of the system.
        /// </summary>
        /// <value><c>true</c> if this instance is an element of the system; otherwise, <c>false</c>.</value>
        public bool IsSystem
        {
            get { return EmailRecordReserved != EmailRecordReserved.None; }
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            get { return _accessor.EmailrecName; }
            set
            {
                Argument.NotNullOrEmpty(value, nameof(value));

                // This test uses greater than zero while the other setters use less than zero, so
                // an ID of zero is marked as an insert here.
                if (Id > 0)
                {
                    _pendingUpdate = true;
                }
                else
                {
                    _pendingInsert = true;
                }

                _accessor.EmailrecName = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [pending delete].
        /// </summary>
        /// <value><c>true</c> if [pending delete]; otherwise, <c>false</c>.</value>
        public bool PendingDelete
        {
            get { return _pendingDelete; }
            set { _pendingDelete = value; }
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="EmailRecipient"/> is created.
        /// </summary>
        /// <value><c>true</c> if created; otherwise, <c>false</c>.</value>
        public bool PendingInsert
        {
            get { return _pendingInsert; }
            internal set { _pendingInsert = value; }
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="EmailRecipient"/> has changed.
        /// </summary>
        /// <value><c>true</c> if changed; otherwise, <c>false</c>.</value>
        public bool PendingUpdate
        {
            get { return _pendingUpdate; }
        }

        /// <summary>
        /// Determines whether the specified <see cref="Object" />, is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="Object" /> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="Object" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            return Equals(obj as EmailRecipient);
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.
        /// </returns>
        public override int GetHashCode()
        {
            // Hash and equality use only the ID. All unsaved recipients share -1, so they compare
            // equal to each other and collapse into one entry in a set.
            return UniqueId.GetHashCode();
        }

        #region IEquatable<EmailRecipient> Members

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>
        /// True if the current object is equal to the other parameter; otherwise, false.
        /// </returns>
        public bool Equals(EmailRecipient other)
        {
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            if (other == null)
            {
                return false;
            }

            return UniqueId == other.UniqueId;
        }

        #endregion

        /// <summary>
        /// The same value as Id; equality is based on it.
        /// </summary>
        public int UniqueId
        {
            get { return _accessor.EmailrecID; }
        }

        internal static List<EmailRecipient> Bind(IList<EmailRecipientAccessor> accessors)
        {
            return accessors.Select(acc => new EmailRecipient(acc)).ToList();
        }

        internal void Delete(Connection connection)
        {
            var manager = new EmailRecipientPersistManager(connection);
            manager.DeleteById(_accessor.EmailrecID);
        }

        internal void Save(Connection connection)
        {
            var manager = new EmailRecipientPersistManager(connection);

            // A negative ID inserts and any other value updates; only the matching pending flag is
            // cleared.
            if (_accessor.EmailrecID < 0)
            {
                manager.InsertObject(_accessor);
                _pendingInsert = false;
            }
            else
            {
                manager.UpdateObject(new EmailRecipientKey(_accessor.EmailrecID), _accessor);
                _pendingUpdate = false;
            }
        }
    }
}
