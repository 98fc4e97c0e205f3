using System;
using System.Diagnostics;
using System.Globalization;

namespace MELRERO.Data.Protect.Emails
{
    /// <summary>
    /// A composite key made up of report/recipient.
    /// </summary>
    [DebuggerDisplay("{" + nameof(ToString) + "(),nq}")]
    internal sealed class EmailKey : IEquatable<EmailKey>
    {
        /// <summary>
        /// Two ints compared by value; neither is checked for range.
        /// </summary>
        private readonly int _recipientId;
        private readonly int _reportId;

        internal EmailKey(int recipientId, int reportId)
        {
            _reportId = reportId;
            _recipientId = recipientId;
        }

        #region Object Overrides

        /// <summary>
        /// Determines whether the specified <see cref="Object"/>, is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="Object"/> to compare with this instance.</param>
        /// <returns>
        /// <c>true</c> if the specified <see cref="Object"/> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            return Equals(obj as EmailKey);
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.
        /// </returns>
        public override int GetHashCode()
        {
            // XOR makes the hash symmetric: key 3:5 and key 5:3 both hash to 6, so swapped pairs
            // collide but still compare unequal.
            return _recipientId.GetHashCode() ^ _reportId.GetHashCode();
        }

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            // Invariant culture keeps the "recipient:report" text the same under any locale, for
            // example "12:7".
            return string.Format(CultureInfo.InvariantCulture, "{0}:{1}", _recipientId, _reportId);
        }

        #endregion

        #region IEquatable<EmailKey> Members

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>
        /// True if the current object is equal to the other parameter; otherwise, false.
        /// </returns>
        public bool Equals(EmailKey other)
        {
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            if (other == null)
            {
                return false;
            }

            return other._recipientId == _recipientId && other._reportId == _reportId;
        }

        #endregion
    }
}
