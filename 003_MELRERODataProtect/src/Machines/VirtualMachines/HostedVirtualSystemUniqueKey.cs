using System;

namespace MELRERO.Data.Protect.Machines.VirtualMachines
{
    /// <summary>
    /// Defines the unique key for a virtual operating system model.
    /// </summary>
    internal sealed class HostedVirtualSystemUniqueKey : IEquatable<HostedVirtualSystemUniqueKey>
    {
        private readonly string _inventoryPath;
        private readonly string _serverName;
        private readonly Guid _uuid;

        /// <summary>
        /// Initializes a new instance of the <see cref="HostedVirtualSystemUniqueKey"/> class.
        /// </summary>
        /// <param name="uuid">The uuid.</param>
        /// <param name="inventoryPath">The inventory path.</param>
        /// <param name="serverName">Name of the server.</param>
        internal HostedVirtualSystemUniqueKey(Guid uuid, string inventoryPath, string serverName)
        {
            // Uuid and server name always take part in equality; the inventory path matches only
            // if present on both sides.
            _uuid = uuid;
            _inventoryPath = inventoryPath;
            _serverName = serverName;
        }

        /// <summary>
        /// Determines whether this instance and another specific unique key object are equal.
        /// </summary>
        /// <param name="obj">The virtual operating system model to compare with this instance.</param>
        /// <returns><c>true</c> if the unique key is equal to this instance; 
        /// otherwise, <c>false</c>.</returns>
        public override bool Equals(object obj) =>
            Equals(obj as HostedVirtualSystemUniqueKey);

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>The hash code for this instance.</returns>
        public override int GetHashCode() =>
            _uuid.GetHashCode() ^ StringComparer.OrdinalIgnoreCase.GetHashCode(_serverName);

        /// <summary>
        /// Determines whether this instance and another specific unique key object are equal.
        /// </summary>
        /// <param name="other">The unique key object to compare with this instance.</param>
        /// <returns><c>true</c> if the unique key is equal to this instance; 
        /// otherwise, <c>false</c>.</returns>
        public bool Equals(HostedVirtualSystemUniqueKey other)
        {
            if (other == null)
                return false;

            if (ReferenceEquals(this, other))
                return true;

            // An empty or null path on either side counts as a match, so a key with no path equals
            // a key with any path for the same uuid and server. This relation is not transitive.
            var inventoryPathEquals =
                string.IsNullOrEmpty(_inventoryPath) ||
                string.IsNullOrEmpty(other._inventoryPath) ||
                string.Equals(_inventoryPath, other._inventoryPath, StringComparison.OrdinalIgnoreCase);

            return _uuid == other._uuid &&
                inventoryPathEquals &&
                string.Equals(_serverName, other._serverName, StringComparison.OrdinalIgnoreCase);
        }
    }
}
