using System.Collections.Generic;

namespace ChangeTracking.HistoryLogging
{
    public partial class ChangeSet
    {
    }

    /// <summary>
    /// Matches change sets by Name only, ignoring case, so two entries for the same property count
    /// as one in Union or Distinct.
    /// </summary>
    public class ChangeSetComparer : IEqualityComparer<ChangeSet>
    {
        #region Implementation of IEqualityComparer<in ChangeSet>

        /// <summary>
        /// Determines whether the specified objects are equal.
        /// </summary>
        /// <returns>
        /// true if the specified objects are equal; otherwise, false.
        /// </returns>
        /// <param name="x">The first object of type <paramref name="T"/> to compare.</param><param name="y">The second object of type <paramref name="T"/> to compare.</param>
        public bool Equals(ChangeSet x, ChangeSet y)
        {
            return x.Name.Equals(y.Name, System.StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Returns a hash code for the specified object.
        /// </summary>
        /// <returns>
        /// A hash code for the specified object.
        /// </returns>
        /// <param name="obj">The <see cref="T:System.Object" /> for which a hash code is to be returned.</param>
        /// <exception cref="T:System.ArgumentNullException">The type of <paramref name="obj"/> is a reference type and <paramref name="obj"/> is null.</exception>
        public int GetHashCode(ChangeSet obj)
        {
            // This hash ignores case, as Equals does, so "Name" and "name" land in the same
            // bucket and are merged.
            return System.StringComparer.InvariantCultureIgnoreCase.GetHashCode(obj.Name);
        }

        #endregion
    }
}
