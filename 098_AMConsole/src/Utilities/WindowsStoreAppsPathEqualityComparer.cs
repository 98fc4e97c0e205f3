/*
 * Compares Windows Store app entries by Path alone, using ordinal case-insensitive rules, so
 * hashed collections treat paths that differ only in case as one entry.
 */
namespace AMConsole.Utilities
{
    using System.Collections.Generic;
    using AM;
    using System;

    public class WindowsStoreAppsPathEqualityComparer : IEqualityComparer<WindowsStoreApp>
    {
        public bool Equals(WindowsStoreApp x, WindowsStoreApp y)
        {
            // A null on either side is never equal, not even null against null; a null object
            // hashes to zero.
            if (x == null || y == null)
            {
                return false;
            }

            return x.Path.Equals(y.Path, StringComparison.OrdinalIgnoreCase);
        }

        public int GetHashCode(WindowsStoreApp obj)
        {
            if (obj == null)
            {
                return 0;
            }

            return StringComparer.OrdinalIgnoreCase.GetHashCode(obj.Path);
        }
    }
}
