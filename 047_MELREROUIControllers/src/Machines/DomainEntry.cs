/*
 * Pairs a full name with a SAM-compatible name. Equality and the hash code depend only on the full
 * name, compared ordinally and ignoring case, so the entry can act as a key in hash sets and
 * dictionaries.
 */
using System;

namespace MELRERO.UI.Controllers.Machines
{
    public sealed class DomainEntry : IEquatable<DomainEntry>
    {
        private readonly string _fullName;
        private readonly string _samCompatibleName;

        #region Constructors

        internal DomainEntry(string fullName, string samCompatibleName)
        {
            _fullName = fullName;
            _samCompatibleName = samCompatibleName;
        }

        #endregion Constructors

        #region Properties

        public string FullName => _fullName;

        public string SamCompatibleName => _samCompatibleName;

        #endregion Properties

        #region Methods

        public override bool Equals(object obj)
        {
            return Equals(obj as DomainEntry);
        }

        public override int GetHashCode()
        {
            return StringComparer.OrdinalIgnoreCase.GetHashCode(_fullName);
        }

        public bool Equals(DomainEntry other)
        {
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            if (other is null)
            {
                return false;
            }

            // SamCompatibleName plays no part here. For example, "Corp.Local" and "corp.local"
            // with different short names are equal entries.
            return string.Equals(_fullName, other._fullName, StringComparison.OrdinalIgnoreCase);
        }

        #endregion Methods
    }
}
