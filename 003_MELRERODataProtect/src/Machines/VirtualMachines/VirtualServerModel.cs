using MELRERO.Core;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Machines.VirtualMachines.DbAccess;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.Data.Protect.Machines.VirtualMachines
{
    /// <summary>
    /// Model of a host server; identity is its name compared without regard to case, and port and
    /// Id are ignored.
    /// </summary>
    public sealed class VirtualServerModel : IEquatable<VirtualServerModel>, IKeyedType<string>
    {
        private readonly VirtualServerAccessor _accessor;

        /// <summary>
        /// Initializes a new instance of the <see cref="VirtualServerModel"/> class.
        /// </summary>
        /// <param name="name">The name of the virtual server.</param>
        /// <param name="port">The port used to connect to the virtual server.</param>
        public VirtualServerModel(string name, int port)
        {
            // Id -1 marks a server not yet saved; BulkMergeAsync replaces it with the database id.
            _accessor = new VirtualServerAccessor
            {
                Id = -1,
                Name = name,
                Port = port
            };
        }

        internal VirtualServerModel(VirtualServerAccessor accessor)
        {
            Argument.NotNull(accessor, nameof(accessor));
            _accessor = accessor;
        }

        /// <summary>
        /// Gets the unique id for the virtual server.
        /// </summary>
        public int Id => _accessor.Id;

        /// <summary>
        /// Gets the name of the virtual server.
        /// </summary>
        public string Name => _accessor.Name;

        /// <summary>
        /// Gets the port used to connect to the virtual server.
        /// </summary>
        public int Port => _accessor.Port;

        /// <summary>
        /// Determines whether this instance and another virtual server datum are equal.
        /// </summary>
        /// <param name="obj">The virtual server model to compare with this instance.</param>
        /// <returns><c>true</c> if the other virtual server is equal to this instance; 
        /// otherwise, <c>false</c>.</returns>
        public override bool Equals(object obj) =>
            Equals(obj as VirtualServerModel);

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>The hash code for this instance.</returns>
        public override int GetHashCode() =>
            UniqueId.GetHashCode();

        /// <summary>
        /// Determines whether this instance and another specific virtual server datum are equal.
        /// </summary>
        /// <param name="other">The virtual server to compare with this instance.</param>
        /// <returns><c>true</c> if the other virtual server is equal to this instance; 
        /// otherwise, <c>false</c>.</returns>
        public bool Equals(VirtualServerModel other)
        {
            if (other == null)
                return false;

            if (ReferenceEquals(this, other))
                return true;

            // Matches the case-insensitive comparison UniqueId relies on, so equal servers always
            // hash alike.
            return string.Equals(_accessor.Name, other._accessor.Name, StringComparison.OrdinalIgnoreCase);
        }

        public string UniqueId =>
            _accessor.Name.ToUpperInvariant();

        internal static async Task BulkMergeAsync(Connection connection, IEnumerable<VirtualServerModel> virtualServerResults, CancellationToken cancellationToken)
        {
            // Keys by model, so two input servers whose names differ only by case make
            // ToDictionary throw.
            var accessorMap = virtualServerResults
                .ToDictionary(result => result, result => result._accessor);

            var virtualServerPersistManager = new VirtualServerPersistManager(connection);

            var accessors = await virtualServerPersistManager.InsertOrUpdateAndSelectAsync(accessorMap.Values, cancellationToken)
                .ConfigureAwait(false);

            foreach (var accessor in accessors)
            {
                // A throwaway model compares by name only, so it finds the caller's entry without
                // knowing its Id.
                var model = new VirtualServerModel(accessor.Name, accessor.Port);
                // Setting the id on the shared accessor updates the caller's model in place.
                accessorMap[model]._data.Id = accessor.Id;
            }
        }
    }
}
