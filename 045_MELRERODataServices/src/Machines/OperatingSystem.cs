/*
 * Represents an operating system identified by name and service pack, compared case-insensitively,
 * with a database id filled in after a bulk merge. New instances start with Id -1. BulkMergeAsync
 * writes a collection through the persist manager and copies each returned id back onto the
 * matching input. It pairs returned rows with inputs using the case-insensitive equality.
 */
#region

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Services.Machines.DbAccess;

#endregion

namespace MELRERO.Data.Services.Machines
{
    [DebuggerDisplay("OS = {_accessor.Name} - {_accessor.ServicePack}")]
    [SuppressMessage("Naming", "CA1724", Justification = "Type name needs to match the emum, given use cases.")]
    public sealed class OperatingSystem : IKeyedType<OperatingSystem>, IEquatable<OperatingSystem>
    {
        public OperatingSystem(string name, string servicePack, int? ordinal = null)
        {
            // Id -1 marks an instance not yet merged; within this type only BulkMergeAsync assigns
            // a real id.
            _accessor = new()
            {
                Id = -1,
                Name = name,
                ServicePack = servicePack,
                Ordinal = ordinal,
            };
        }

        public int Id => _accessor.Id;

        public static async Task BulkMergeAsync(Connection connection, IEnumerable<OperatingSystem> osLevels, CancellationToken cancellationToken)
        {
            // ToDictionary throws when two inputs share a name and service pack, ignoring case;
            // hashing also needs both strings non-null.
            var accessorMap = osLevels.ToDictionary(osLevel => osLevel, osLevel => osLevel._accessor);

            var manager = new OperatingSystemPersistManager(connection);
            foreach(var accessor in await manager.BulkMergeAsync(accessorMap.Values, cancellationToken).ConfigureAwait(false))
            {
                // A temporary instance built from the returned name and service pack finds the
                // input entry by equality; a returned row matching no input makes the lookup
                // throw.
                var osLevel = new OperatingSystem(accessor.Name, accessor.ServicePack, null);
                accessorMap[osLevel]._data.Id = accessor.Id;
            }
        }

        #region IEquatable<OperatingSystem> Members

        public bool Equals(OperatingSystem other)
        {
            if(ReferenceEquals(this, other))
            {
                return true;
            }

            if(other == null)
            {
                return false;
            }

            // Ordinal, case-insensitive comparison on both fields; Id and Ordinal are ignored, so
            // "Windows" and "WINDOWS" with the same service pack are equal.
            return string.Equals(_accessor.Name, other._accessor.Name, StringComparison.OrdinalIgnoreCase) &&
                   string.Equals(_accessor.ServicePack, other._accessor.ServicePack, StringComparison.OrdinalIgnoreCase);
        }

        #endregion

        public override bool Equals(object obj)
        {
            return Equals(obj as OperatingSystem);
        }

        public override int GetHashCode()
        {
            // StringComparer.OrdinalIgnoreCase.GetHashCode throws on null, so Name and ServicePack
            // must both be non-null to hash.
            return StringComparer.OrdinalIgnoreCase.GetHashCode(_accessor.Name) ^ StringComparer.OrdinalIgnoreCase.GetHashCode(_accessor.ServicePack);
        }

        #region IKeyedType<OperatingSystem> Members

        /// <summary>
        /// The instance serves as its own unique key, so keyed lookups use the name and service
        /// pack equality above.
        /// </summary>
        public OperatingSystem UniqueId => this;

        #endregion

        private readonly OperatingSystemAccessor _accessor;
    }
}
