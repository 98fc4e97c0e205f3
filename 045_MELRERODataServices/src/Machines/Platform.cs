using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using MELRERO.Core;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Services.Machines.DbAccess;
using MELRERO.Data.Services.Properties;
using MELRERO.Engines;

namespace MELRERO.Data.Services.Machines
{
    /// <summary>Represents an operating-system platform.</summary>
    public sealed class Platform : IEquatable<Platform>
    {
        #region Factory methods

        /// <summary>Initializes a new instance of the <see cref="Platform"/> class.</summary>
        /// <param name="osType">
        /// The <see cref="OSType"/> identifying the operating-system type.
        /// </param>
        /// <param name="architecture">
        /// The <see cref="Architecture"/> specifying the operating-system CPU architecture.
        /// </param>
        public Platform(OSType osType, Architecture architecture) :
            this(osType, architecture, null, null) { }

        /// <summary>Initializes a new instance of the <see cref="Platform"/> class.</summary>
        /// <param name="osType">
        /// The <see cref="OSType"/> identifying the operating-system type.
        /// </param>
        /// <param name="architecture">
        /// The <see cref="Architecture"/> specifying the operating-system CPU architecture.
        /// </param>
        /// <param name="distribution">
        /// The operating-system distribution, if the specified <paramref name="osType"/> is a
        /// flavor of Linux.
        /// </param>
        /// <param name="platformVersion">The operating-system version number.</param>
        public Platform(OSType osType, Architecture architecture, string distribution,
            string platformVersion)
        {
            // The 100-character limit applies to each string; null and empty are allowed and are
            // stored as passed.
            if (!string.IsNullOrEmpty(distribution) && distribution.Length > 100)
                throw new ArgumentOutOfRangeException(nameof(distribution), distribution, Resources.StringTooLong);
            if (!string.IsNullOrEmpty(platformVersion) && platformVersion.Length > 100)
                throw new ArgumentOutOfRangeException(nameof(platformVersion), platformVersion, Resources.StringTooLong);

            // An Id of -1 marks a platform that has not been saved yet; InsertAndSelectAsync
            // assigns the real id.
            _accessor = new PlatformAccessor
            {
                Id = -1,
                OSType = (byte)osType,
                Architecture = (byte)architecture,
                Distribution = distribution,
                PlatformVersion = platformVersion
            };
        }

        /// <summary>
        /// Wraps an accessor loaded from the database, keeping its stored Id.
        /// </summary>
        private Platform(PlatformAccessor accessor)
        {
            _accessor = accessor;
        }

        #endregion

		#region Properties

        /// <summary>Gets the operating-system architecture.</summary>
        /// <returns>The CPU architecture.</returns>
        public Architecture Architecture
        {
            get { return (Architecture)_accessor.Architecture; }
        }

        /// <summary>
        /// Gets the operating-system distribution, if the <see cref="OSType"/> property
        /// returns <see cref="ST.Engines.OSType.Linux"/>.
        /// </summary>
        /// <returns>The operating-system distribution, or <c>null</c>.</returns>
        public string Distribution
        {
            get { return _accessor.Distribution; }
        }

        /// <summary>Gets the identifier of the <see cref="Platform"/>.</summary>
        /// <returns>The identifier.</returns>
        public int Id
        {
            get { return _accessor.Id; }
        }

        /// <summary>Gets the operating-system type.</summary>
        /// <returns>The <see cref="ST.Engines.OSType"/>.</returns>
        public OSType OSType
        {
            get { return (OSType)_accessor.OSType; }
        }

        /// <summary>Gets the operating-system version number.</summary>
        /// <returns>The version number, or <c>null</c>.</returns>
        public string PlatformVersion
        {
            get { return _accessor.PlatformVersion; }
        }

        #endregion

        #region Non-public methods

        /// <summary>
        /// Wraps every accessor in the list in a Platform, keeping the list order.
        /// </summary>
        internal static Platform[] Bind(IList<PlatformAccessor> platformAccessors)
        {
            return platformAccessors.Select(Bind).ToArray();
        }

        internal static Platform Bind(PlatformAccessor platformAccessor)
        {
            return new Platform(platformAccessor);
        }

        #endregion

        #region Methods

        /// <summary>Inserts the specified <see cref="Platform"/> instances in the database, updating their respective <see cref="Id"/> properties.</summary>
        /// <param name="connection">The database connection to use.</param>
        /// <param name="platforms">
        /// The <see cref="Platform"/> instances to insert, whose respective <see cref="Id"/>
        /// properties will be updated (for each of the inserted instances).
        /// </param>
        /// <param name="cancellationToken">A token to cancel the operation.</param>
        /// <returns>A task that represents the asynchronous operation.</returns>
        public static async Task InsertAndSelectAsync(Connection connection, IReadOnlyCollection<Platform> platforms,
            CancellationToken cancellationToken)
        {
            Argument.NotNull(platforms, nameof(platforms));

            // Equal platforms are sent only once, so duplicates in the input produce a single row.
            var distinct = platforms.Distinct().ToArray();
            var persistManager = new PlatformPersistManager(connection);
            var bound = Bind(await persistManager.InsertAndSelectAsync(
                distinct.Select(acc => acc._accessor), cancellationToken).ConfigureAwait(false));
            // The key is a Platform compared by value, so each input item, including duplicates,
            // finds the bound copy that has its database id.
            var map = bound.ToDictionary(item => item);

            // Every input item receives an id, including duplicates removed before the insert; a
            // returned set lacking an item makes the indexer throw KeyNotFoundException.
            foreach (var item in platforms)
                item._accessor.Id = map[item].Id;
        }

        #endregion

        #region System.Object overrides

        /// <inheritdoc/>
        public override bool Equals(object obj)
        {
            return Equals(obj as Platform);
        }

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            int result;
            unchecked
            {
            // Strings are hashed case-insensitively to agree with Equals, so "Ubuntu" and "ubuntu"
            // give the same hash. Id is left out because equality ignores it.
            result = _accessor.OSType.GetHashCode()
                ^ _accessor.Architecture
                ^ (_accessor.Distribution != null
                    ? StringComparer.OrdinalIgnoreCase.GetHashCode(_accessor.Distribution) : 0)
                ^ (_accessor.PlatformVersion != null
                    ? StringComparer.OrdinalIgnoreCase.GetHashCode(_accessor.PlatformVersion) : 0);
            }
            return result;
        }
        
        #endregion

        #region IEquatable<Platform> Members
        
        /// <inheritdoc/>
        public bool Equals(Platform other)
        {
            // With no == overload on Platform, this is a reference comparison and does not recurse
            // into Equals.
            if (this == other)
                return true;

            if (other == null)
                return false;

            // Equality ignores Id, so a platform not yet saved equals its saved counterpart;
            // InsertAndSelectAsync depends on this.
            return _accessor.OSType == other._accessor.OSType
                && _accessor.Architecture == other._accessor.Architecture
                && IsDistributionEqual(other)
                && IsPlatformVersionsEqual(other);
        }

        #endregion
        #region Non-public methods

        private bool IsDistributionEqual(Platform other)
        {
            // A null string and an empty string count as different values here.
            return string.Equals(_accessor.Distribution, other._accessor.Distribution, StringComparison.OrdinalIgnoreCase);
        }

        private bool IsPlatformVersionsEqual(Platform other)
        {
            return string.Equals(_accessor.PlatformVersion, other._accessor.PlatformVersion, StringComparison.OrdinalIgnoreCase);
        }

		#endregion
		#region Private fields

		private readonly PlatformAccessor _accessor;
		#endregion
    }

    /// <summary>Represents the unique identity of a virtual machine.</summary>
    public sealed class VirtualMachineKey : IEquatable<VirtualMachineKey>
    {
        /// <summary>
        /// Identifies a virtual machine by its path and an optional virtual-server key, compared
        /// without regard to case.
        /// </summary>
        public VirtualMachineKey(string path, string virtualServerKey)
        {
            Argument.NotNullOrEmpty(path, nameof(path));

            // Both parts are stored in upper case so that Equals and GetHashCode can use ordinal
            // comparison and still ignore case.
            _path = path.ToUpperInvariant();
            _virtualServerKey = virtualServerKey?.ToUpperInvariant();
        }

        #region System.IEquatable<VirtualMachineKey> Implementation

        /// <inheritdoc/>
        public bool Equals(VirtualMachineKey other)
        {
            if (other == null) return false;
            if (ReferenceEquals(this, other)) return true;

            if (!string.Equals(_path, other._path, StringComparison.Ordinal)) return false;
            // A null server key equals only another null key; a null key and an empty key are not
            // equal.
            if (_virtualServerKey == null && other._virtualServerKey == null) return true;

            return string.Equals(_virtualServerKey, other._virtualServerKey, StringComparison.Ordinal);
        }

        #endregion

        #region Methods overriding System.Object

        /// <inheritdoc/>
        public override bool Equals(object obj)
        {
            return Equals(obj as VirtualMachineKey);
        }

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            // A null server key contributes nothing, so the hash equals that of the path alone.
            int hashCode = _path.GetHashCode();
            if (_virtualServerKey != null)
                hashCode ^= _virtualServerKey.GetHashCode();

            return hashCode;
        }

        #endregion

        #region Fields

        private readonly string _path;
        private readonly string _virtualServerKey;

        #endregion
    }
}
