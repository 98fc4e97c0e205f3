/*
 * A list of Snapshot objects with helpers that trim it by name, by age or by count. The two Remove
 * overloads delete each chosen snapshot on the server before dropping it from the list. Filter
 * only drops entries locally, and RemoveAllFromServer deletes on the server but leaves the list as
 * it is.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using MELRERO.Core;

namespace MELRERO.Virtual.Vim
{
    public sealed class SnapshotCollection : Collection<Snapshot>
    {
        public void Filter(IEnumerable<string> names)
        {
            // Walking backwards keeps RemoveAt from shifting entries that have not been visited
            // yet.
            for (int ii = Count - 1; ii >= 0; ii--)
            {
                if (!names.Contains(Items[ii].Name))
                {
                    RemoveAt(ii);
                }
            }
        }

        public int Remove(DateTime minCreateTime)
        {
            int removed = 0;
            for (int ii = Count - 1; ii >= 0; ii--)
            {
                // The comparison is inclusive, so a snapshot created exactly at minCreateTime is
                // removed too.
                if (Items[ii].CreateTime <= minCreateTime)
                {
                    Items[ii].RemoveSnapshot();
                    RemoveAt(ii);
                    removed++;
                }
            }

            return removed;
        }

        public int Remove(int maxCount)
        {
            Argument.Nonnegative(maxCount, "maxCount");

            // After sorting oldest first, index 0 is always the oldest. For example, five
            // snapshots with maxCount 2 lose their three oldest.
            Sort();
            int removed = 0;
            while (Count > maxCount)
            {
                Items[0].RemoveSnapshot();
                RemoveItem(0);
                removed++;
            }

            return removed;
        }

        public void RemoveAllFromServer()
        {
            foreach (Snapshot snapshot in Items)
            {
                snapshot.RemoveSnapshot();
            }
        }

        public void Sort()
        {
            (Items as List<Snapshot>)?.Sort(Compare);
        }

        private static int Compare(Snapshot x, Snapshot y)
        {
            if (ReferenceEquals(x, y))
            {
                return 0;
            }

            if (x == null)
            {
                return -1;
            }

            if (y == null)
            {
                return 1;
            }

            return x.CreateTime.CompareTo(y.CreateTime);
        }
    }
}
