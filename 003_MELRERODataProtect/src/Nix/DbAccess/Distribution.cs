using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace MELRERO.Data.Protect.Nix.DbAccess
{
    /// <summary>
    /// Provides access to data for Nix.Distribution.
    /// </summary>
    public sealed class Distribution
    {
        /// <summary>
        /// The wrapper only reads through this accessor and exposes no setters.
        /// </summary>
        private readonly DistributionAccessor _accessor;

        private Distribution(DistributionAccessor accessor) 
        {
            this._accessor = accessor;
        }

        /// <summary>
        /// Gets the variable-length string for Description
        /// </summary>
        public string Description
        {
            get
            {
                return _accessor.Description;
            }
        }

        /// <summary>
        /// Gets the smallint for Id
        /// </summary>
        public Int16 Id
        {
            get
            {
                // Throws InvalidOperationException if the accessor's Id was never loaded.
                return _accessor.Id;
            }
        }

        /// <summary>
        /// Gets the variable-length string for Value
        /// </summary>
        public string Value
        {
            get
            {
                return _accessor.Value;
            }
        }

        /// <summary>
        /// Materializes with ToArray so each accessor is wrapped once, not on every enumeration. A
        /// null sequence throws; an empty one yields an empty list.
        /// </summary>
        internal static IReadOnlyList<Distribution> Bind(IEnumerable<DistributionAccessor> accessors)
        {
            return accessors.Select(accessor =>
            {
                return new Distribution(accessor);
            }).ToArray();
        }
    }
}
