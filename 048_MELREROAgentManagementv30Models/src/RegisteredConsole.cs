using System;

namespace MELRERO.AgentManagement.v30.Models
{
    /// <summary>
    /// A registered console with its usage figures.
    /// </summary>
    public sealed class RegisteredConsole
    {
        #region Fields

        private long _currentStorageUsage;
        private ConsoleInfo _information;
        private DateTime? _lastSynchronizedOn;
        private long _maxStorageAllowed;
        private int _provisionalAgents;
        private int _registeredAgents;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Gets or sets the console's current storage usage.
        /// </summary>
        /// <value>The console's current storage usage.</value>
        public long CurrentStorageUsage
        {
            // Both storage values are longs in the same unit; the code does not check that usage
            // stays within the maximum.
            get { return _currentStorageUsage; }

            set { _currentStorageUsage = value; }
        }

        /// <summary>
        /// Gets or sets the information.
        /// </summary>
        /// <value>The information.</value>
        public ConsoleInfo Information
        {
            get { return _information; }

            set { _information = value; }
        }

        /// <summary>
        /// Gets the Last sync date (UTC time).
        /// </summary>
        /// <value>The last synchronized on.</value>
        public DateTime? LastSynchronizedOn
        {
            // Null means the console has never synchronised; the comment above gives UTC, but Kind
            // is not enforced.
            get { return _lastSynchronizedOn; }

            set { _lastSynchronizedOn = value; }
        }

        /// <summary>
        /// Gets or sets the console's maximum storage allowed.
        /// </summary>
        /// <value>The console's maximum storage allowed.</value>
        public long MaxStorageAllowed
        {
            get { return _maxStorageAllowed; }

            set { _maxStorageAllowed = value; }
        }

        /// <summary>
        /// Gets or sets the initial count.
        /// </summary>
        /// <value>The initial count.</value>
        public int ProvisionalAgents
        {
            // Counts of provisional and fully registered agents; they are not checked against each
            // other.
            get { return _provisionalAgents; }

            set { _provisionalAgents = value; }
        }

        /// <summary>
        /// Gets or sets the registered count.
        /// </summary>
        /// <value>The registered count.</value>
        public int RegisteredAgents
        {
            get { return _registeredAgents; }

            set { _registeredAgents = value; }
        }

        #endregion Properties
    }
}
