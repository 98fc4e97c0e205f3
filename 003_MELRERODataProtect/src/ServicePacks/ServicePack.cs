/*
 * Wraps one service pack row and defines equality by name alone, compared ordinally and ignoring
 * case, so the Id plays no part. BulkMergeAsync relies on that equality: it sends the packs to the
 * database in one batch, then copies the ids that come back onto the matching in-memory packs.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.ServicePacks.DbAccess;

namespace MELRERO.Data.Protect.ServicePacks
{
    public sealed class ServicePack : IEquatable<ServicePack>
    {
        private readonly ServicePacksAccessor _accessor;

        public int Id
        {
            get { return _accessor.SpID; }
        }

        public string Name
        {
            get { return _accessor.SpName; }
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as ServicePack);
        }

        public override int GetHashCode()
        {
            // The hash matches Equals because both use the same case-insensitive comparison of the
            // name, so "SP1" and "sp1" hash alike and compare equal.
            return StringComparer.OrdinalIgnoreCase.GetHashCode(_accessor.SpName);
        }

        public bool Equals(ServicePack other)
        {
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            if (other == null)
            {
                return false;
            }

            return string.Equals(_accessor.SpName, other._accessor.SpName, StringComparison.OrdinalIgnoreCase);
        }

        private static ServicePack Bind(ServicePacksAccessor accessor)
        {
            return new ServicePack(accessor);
        }

        internal ServicePack(string name)
        {
            // A pack created from a name alone has SpID -1 until BulkMergeAsync writes the
            // database id into its accessor.
            this._accessor = new ServicePacksAccessor
            {
                SpID = -1,
                SpName = name
            };
        }

        private ServicePack(ServicePacksAccessor accessor)
        {
            _accessor = accessor;
        }

        internal static async Task BulkMergeAsync(
            Connection connection,
            ICollection<ServicePack> servicePacks,
            CancellationToken cancellationToken)
        {
            if (servicePacks.Count == 0)
            {
                return;
            }

            // The keys use name equality, so two packs whose names differ only by case make
            // ToDictionary throw ArgumentException.
            var accessorMap = servicePacks.ToDictionary(sp => sp, sp => sp._accessor);
            var pm = new ServicePacksPersistManager(connection);

            foreach (var accessor in await pm.BulkMergeAndSelectAsync(accessorMap.Values, cancellationToken).ConfigureAwait(false))
            {
                // Each returned row is wrapped in a temporary ServicePack only to find, by name,
                // the original pack's accessor, and the id is copied into it. A returned name with
                // no match in the map throws KeyNotFoundException.
                accessorMap[Bind(accessor)]._data.SpID = accessor.SpID;
            }
        }

        internal static ServicePack[] Bind(IEnumerable<ServicePacksAccessor> accessors)
        {
            return accessors.Select(accessor => new ServicePack(accessor)).ToArray();
        }
    }
}
