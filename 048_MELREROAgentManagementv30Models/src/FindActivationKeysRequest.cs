using System;

namespace MELRERO.AgentManagement.v30.Models
{
    /// <summary>
    /// Filter for looking up activation keys.
    /// </summary>
    public sealed class FindActivationKeysRequest
    {
        #region Fields

        private DateTime? _notBeforeRangeEnd;
        private DateTime? _notBeforeRangeStart;
        /// <summary>
        /// Starts as true, so a new request applies the "valid only" filter unless the caller
        /// clears it.
        /// </summary>
        private bool _validOnly = true;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Gets or sets the not before range end.
        /// </summary>
        /// <value>The not before range end.</value>
        public DateTime? NotBeforeRangeEnd
        {
            // Null leaves that end of the NotBefore range open.
            get { return _notBeforeRangeEnd; }

            set { _notBeforeRangeEnd = value; }
        }

        /// <summary>
        /// Gets or sets the not before range start.
        /// </summary>
        /// <value>The not before range start.</value>
        public DateTime? NotBeforeRangeStart
        {
            get { return _notBeforeRangeStart; }

            set { _notBeforeRangeStart = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [valid only].
        /// </summary>
        /// <value><c>true</c> if [valid only]; otherwise, <c>false</c>.</value>
        public bool ValidOnly
        {
            get { return _validOnly; }

            set { _validOnly = value; }
        }

        #endregion Properties
    }
}
