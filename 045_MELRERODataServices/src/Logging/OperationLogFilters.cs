using System.Security.Principal;

namespace MELRERO.Data.Services.Logging
{
    /// <summary>
    /// Represents filters for <see cref="OperationLog"/> queries.
    /// </summary>
    public sealed class OperationLogFilters
    {
        /// <summary>
        /// Null means no lower time bound; every field keeps its type's default until set.
        /// </summary>
        private System.DateTime? _from;
        /// <summary>
        /// Stays 0 until set, because the setter accepts only positive values and the field itself
        /// starts at 0.
        /// </summary>
        private int _maxCount;
        /// <summary>
        /// Null leaves the owner unset.
        /// </summary>
        private System.Security.Principal.SecurityIdentifier _owner;
        private OperationStatus _status;
        private System.DateTime? _to;
        private OperationType _type;

        /// <summary>
        /// Gets or sets the limit value of the time range to restrict returned operation logs to.
        /// </summary>
        /// <value>
        /// The start time of operation logs that can be returned. <see langword="null"/> indicates that no lower
        /// (in-past) limit is used.
        /// </value>
        public System.DateTime? From { get { return _from; } set { _from = value; } }

        /// <summary>
        /// Gets or sets the maximum number of operation logs to fetch.
        /// </summary>
        /// <value>The maximum number of operation logs to fetch.</value>
        /// <exception cref="System.ArgumentOutOfRangeException"><paramref name="value"/> is negative.</exception>
        public int MaxCount
        {
            get { return _maxCount; }
            set
            {
                // Rejects zero as well as negatives, so a filter can never be set explicitly to
                // fetch nothing.
                Core.Argument.Positive(value, nameof(value));
                _maxCount = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating the type of the operations whose logs can be returned.
        /// </summary>
        /// <value>An <see cref="OperationType"/> value representing the type of the operations whose logs can be returned.</value>
        public OperationType OperationType { get { return _type; } set { _type = value; } }

        /// <summary>
        /// Gets or sets the SID of the owner of the operation logs that can be returned.
        /// </summary>
        /// <value>The SID of the owner of the operation logs that can be returned.</value>
        public System.Security.Principal.SecurityIdentifier Owner { get { return _owner; } set { _owner = value; } }

        /// <summary>
        /// Gets or sets a value indicating the status of the operations whose logs can be returned.
        /// </summary>
        /// <value>
        /// An <see cref="OperationStatus"/> value representing the status of the operations whose logs can be returned.
        /// </value>
        public OperationStatus Status { get { return _status; } set { _status = value; } }

        /// <summary>
        /// Gets or sets the limit value of the time range to restrict returned operation logs to.
        /// </summary>
        /// <value>
        /// The end time of operation logs that can be returned. <see langword="null"/> indicates that no upper
        /// (latest) limit is used.
        /// </value>
        public System.DateTime? To { get { return _to; } set { _to = value; } }
    }
}
