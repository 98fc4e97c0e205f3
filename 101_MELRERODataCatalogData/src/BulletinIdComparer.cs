/*
 * Two bulletins are equal when their BulletinId strings match ordinally, ignoring case.
 * GetHashCode uses the same case-insensitive comparer, so equal bulletins get equal hashes.
 */
using System;
using System.Collections.Generic;
using MELRERO.Core;
using MELRERO.Data.CatalogData.Assessment;

namespace MELRERO.Data.CatalogData
{
    internal sealed class BulletinIdComparer : IEqualityComparer<Bulletin>
    {
        public bool Equals(Bulletin x, Bulletin y)
        {
            if (ReferenceEquals(x, y))
            {
                return true;
            }

            // Two nulls already returned true above, so here exactly one side is null.
            if (x == null || y == null)
            {
                return false;
            }

            return string.Equals(x.BulletinId, y.BulletinId, StringComparison.OrdinalIgnoreCase);
        }

        public int GetHashCode(Bulletin obj)
        {
            Argument.NotNull(obj, nameof(obj));

            return StringComparer.OrdinalIgnoreCase.GetHashCode(obj.BulletinId);
        }
    }
}
