using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core.Diagnostics;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Virtual.DbAccess;

namespace MELRERO.Data.Protect.Virtual
{
    /// <summary>
    /// Defines a virtual image bundle.
    /// </summary>
    public sealed class Bundle: IEquatable<Bundle>
    {
        private readonly BundleAccessor _accessor;

        /// <summary>
        /// Gets or sets the bundle identifier.
        /// </summary>
        /// <value>
        /// The bundle identifier.
        /// </value>
        public String BundleId
        {
            get { return _accessor.BundleId; }
            set { _accessor.BundleId = value; }
        }

        /// <summary>
        /// Gets or sets the bundle version.
        /// </summary>
        /// <value>
        /// The bundle version.
        /// </value>
        public String BundleVersion
        {
            get { return _accessor.BundleVersion; }
            set { _accessor.BundleVersion = value; }
        }

        /// <summary>
        /// Gets or sets the host daemon restart.
        /// </summary>
        /// <value>
        /// The host daemon restart.
        /// </value>
        public Boolean HostDaemonRestart
        {
            get { return _accessor.HostDaemonRestart; }
            set { _accessor.HostDaemonRestart = value; }
        }

        /// <summary>
        /// Gets the identifier.
        /// </summary>
        /// <value>
        /// The identifier.
        /// </value>
        public Int32 Id
        {
            get { return _accessor.Id; }
        }

        /// <summary>
        /// Gets or sets the maintenance mode.
        /// </summary>
        /// <value>
        /// The maintenance mode.
        /// </value>
        public Boolean MaintenanceMode
        {
            get { return _accessor.MaintenanceMode; }
            set { _accessor.MaintenanceMode = value; }
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public String Name
        {
            get { return _accessor.Name; }
            set { _accessor.Name = value; }
        }

        /// <summary>
        /// Gets or sets the platform.
        /// </summary>
        /// <value>
        /// The platform.
        /// </value>
        public String Platform
        {
            get { return _accessor.Platform; }
            set { _accessor.Platform = value; }
        }

        /// <summary>
        /// Gets or sets the reboot required.
        /// </summary>
        /// <value>
        /// The reboot required.
        /// </value>
        public Boolean RebootRequired
        {
            get { return _accessor.RebootRequired; }
            set { _accessor.RebootRequired = value; }
        }

        /// <summary>
        /// Gets or sets the size.
        /// </summary>
        /// <value>
        /// The size.
        /// </value>
        public Int64 Size
        {
            get { return _accessor.Size; }
            set { _accessor.Size = value; }
        }

        /// <summary>
        /// Gets or sets the URL.
        /// </summary>
        /// <value>
        /// The URL.
        /// </value>
        public Uri Url
        {
            // Null or empty storage reads back as null, matching the setter, which stores null for
            // a null Uri.
            get { return String.IsNullOrEmpty(_accessor.Url) ? null : new Uri(_accessor.Url, UriKind.Relative); }
            set { _accessor.Url = value != null ? value.ToString() : null; }
        }

        /// <summary>
        /// Gets or sets the vendor.
        /// </summary>
        /// <value>
        /// The vendor.
        /// </value>
        public String Vendor
        {
            get { return _accessor.Vendor; }
            set { _accessor.Vendor = value; }
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="obj">The object to compare with the current object. </param>
        public override Boolean Equals(Object obj)
        {
            return Equals(obj as Bundle);
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        public override Int32 GetHashCode()
        {
            // Hashes with the same case-insensitive comparer that Equals uses; a null BundleId
            // makes this throw.
            return StringComparer.OrdinalIgnoreCase.GetHashCode(_accessor.BundleId);
        }

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        public Boolean Equals(Bundle other)
        {
            // This is reference equality, because == is not overloaded.
            if (this == other)
            {
                return true;
            }

            if (other == null)
            {
                return false;
            }

            // Identity is the BundleId string ignoring case, not Id, Name or BundleVersion.
            return String.Equals(_accessor.BundleId, other._accessor.BundleId, StringComparison.OrdinalIgnoreCase);
        }

        internal static Bundle[] Bind(IList<BundleAccessor> accessors)
        {
            return accessors.Select(accessor => new Bundle(accessor)).ToArray();
        }

        /// <summary>
        /// BundleIds must be unique under ordinal comparison, or ToDictionary throws; ids that
        /// differ only in case are not collapsed.
        /// </summary>
        internal static async Task BulkMergeAsync(Connection connection, IEnumerable<Bundle> bundles, CancellationToken cancellationToken)
        {
            // Values are the accessors the Bundle objects wrap, so assigning Id below updates the
            // caller's Bundles in place.
            var bundleMap = bundles.ToDictionary(a => a.BundleId, b => b._accessor);
            var manager = new BundlePersistManager(connection);
            foreach (BundleAccessor accessor in await manager.BulkMergeAndSelectAsync(bundleMap.Values, cancellationToken).ConfigureAwait(false))
            {
                // A returned BundleId whose case differs from the input throws
                // KeyNotFoundException.
                bundleMap[accessor.BundleId].Id = accessor.Id;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Bundle"/> class.
        /// </summary>
        public Bundle()
        {
            // -1 marks a bundle with no database row until BulkMergeAsync assigns its Id.
            _accessor = new BundleAccessor
            {
                Id = -1
            };
        }

        private Bundle(BundleAccessor accessor)
        {
            _accessor = accessor;
        }
    }
}
