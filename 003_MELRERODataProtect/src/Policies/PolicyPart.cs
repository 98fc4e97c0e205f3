namespace MELRERO.Data.Protect.Policies
{
    using System;
    using System.Globalization;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Transactions;
    using MELRERO.Data.Configuration;
    using MELRERO.Data.DbAccessLayer;

    /// <summary>
    /// Abstract policy part.
    /// </summary>
    public abstract class PolicyPart : INamedEntity
    {
        /// <summary>
        /// Separates the parts of a generated name: the first 50 characters of the user's name,
        /// then the part id, then the suffix. For example, "Servers:&lt;guid&gt;:Suffix".
        /// </summary>
        private const char GeneratedPartNameDelimiter = ':';

        private bool _isDeleted;
        private bool _isNew;

        /// <summary>
        /// Initializes a new instance of the <see cref="PolicyPart"/> class.
        /// </summary>
        protected internal PolicyPart()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PolicyPart"/> class.
        /// </summary>
        /// <param name="isNew">A value indicating whether the <see cref="PolicyPart"/> if new.</param>
        protected internal PolicyPart(bool isNew)
        {
            _isNew = isNew;
        }

        /// <summary>
        /// Gets the name of the user that created this policy part.
        /// </summary>
        public abstract string CreatorName { get; set; }

        /// <summary>
        /// Gets a value indicating whether policy part is deleted.
        /// </summary>
        public bool IsDeleted => _isDeleted;

        /// <summary>
        /// Gets a value indicating whether the state of the part is dirty (unsaved changes).
        /// </summary>
        public abstract bool IsDirty { get; }

        /// <summary>
        /// Gets a value indicating whether this policy part is new (i.e. has never been saved).
        /// </summary>
        public bool IsNew
        {
            get => _isNew;
            protected set => _isNew = value;
        }

        /// <summary>
        /// Gets a value indicating whether policy part is a system part.
        /// </summary>
        /// <returns>False.</returns>
        public virtual bool IsSystem => false;

        /// <summary>
        /// Gets the policy part type.
        /// </summary>
        public abstract PolicyPartType PartType { get; }

        /// <summary>
        /// Gets the policy part identifier.
        /// </summary>
        public abstract Guid Uid { get; }

        /// <summary>
        /// Gets the policy part version identifier.
        /// </summary>
        public abstract Guid Version { get; }

        /// <inheritdoc />
        public abstract string Name { get; set; }

        /// <summary>
        /// Deletes the policy part with the specified connection and transaction. <strong>Note</strong>: Should only be called on its own as <see cref="Policy.DeleteAsync(CancellationToken)"/> will handle unattachment of all the parts.
        /// </summary>
        /// <param name="connection">The connection to be used.</param>
        /// <param name="cancellationToken">Cancellation token.</param>
        /// <returns>Awaitable task.</returns>
        public abstract Task DeleteAsync(Connection connection, CancellationToken cancellationToken);

        /// <summary>
        /// Deletes the policy part.
        /// </summary>
        /// <param name="cancellationToken">Cancellation token.</param>
        /// <returns>Awaitable task.</returns>
        public async Task DeleteAsync(CancellationToken cancellationToken = default)
        {
            // The database delete runs only once; later calls only set the flag again. If the
            // delete throws, the flag stays false and the next call tries again.
            if (!_isDeleted)
            {
                using (var transaction = TransactionFactory.CreateCommittableTransaction())
                using (var connection = new Connection(DatabaseConfiguration.ConnectionString))
                {
                    await connection.OpenAsync(transaction, cancellationToken).ConfigureAwait(false);

                    await DeleteAsync(connection, cancellationToken).ConfigureAwait(false);
                    await transaction.CommitAsync().ConfigureAwait(false);
                }
            }

            _isDeleted = true;
        }

        /// <summary>
        /// Renames and saves the policy part.
        /// </summary>
        /// <param name="newName">New name of the policy part.</param>
        public void RenameAndSave(string newName)
        {
            Name = newName;
            Save();
        }

        /// <summary>
        /// Saves the policy part.
        /// </summary>
        public void Save() => AttemptTransaction.Try(SaveInternal);

        /// <summary>
        /// Saves the policy part with given connection and transaction.
        /// </summary>
        /// <param name="connection">The connection to be used.</param>
        public abstract void Save(Connection connection);

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="obj">An object to compare with this object.</param>
        /// <returns>true if the current object is equal to the other parameter; otherwise, false.</returns>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // Two parts are equal when their Uid matches, whatever their concrete type. Dictionary
            // and list lookups in PolicyDataModel depend on this.
            if (!(obj is PolicyPart part))
            {
                return false;
            }

            return Uid == part.Uid;
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>A hash code for the current Object.</returns>
        public override int GetHashCode() => Uid.GetHashCode();

        internal static string GenerateInternalPartName(
            string userCreatedName,
            Guid partId,
            string resourceSuffix) => string.Format(CultureInfo.InvariantCulture, "{0}{3}{1}{3}{2}", userCreatedName.Substring(0, Math.Min(userCreatedName.Length, 50)), partId, resourceSuffix, GeneratedPartNameDelimiter);

        /// <summary>
        /// Uses an ambient TransactionScope. If Save(connection) throws, Complete is never called
        /// and the scope rolls back when it is disposed.
        /// </summary>
        private void SaveInternal()
        {
            using (var scope = TransactionFactory.CreateTransactionScope())
            using (var connection = new Connection(DatabaseConfiguration.ConnectionString))
            {
                connection.Open();

                Save(connection);
                scope.Complete();
            }
        }
    }
}
