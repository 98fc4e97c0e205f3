using MELRERO.Core;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Machines.VirtualMachines.DbAccess;
using MELRERO.Data.Services.Machines;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.Data.Protect.Machines.VirtualMachines
{
    /// <summary>
    /// Represents a model for a virtual machine.
    /// </summary>
    /// <remarks>
    /// <para>
    /// This model manages the associations between virtual machines and their hosts.
    /// </para>
    /// </remarks>
    public sealed class VirtualMachineModel : IEquatable<VirtualMachineModel>, IKeyedType<VirtualMachineKey>
    {
        private readonly VirtualMachineAccessor _accessor;
        private readonly VirtualMachineKey _key;

        private VirtualServerModel _virtualServer;


        /// <summary>
        /// Initializes a new instance of the <see cref="VirtualMachineModel"/> class for a hosted
        /// virtual machine.
        /// </summary>
        /// <param name="path">The full path in the inventory tree for the virtual machine.</param>
        /// <param name="virtualServerResult">The <see cref="VirtualServerModel"/> to bind the
        /// virtual machine to.</param>
        public VirtualMachineModel(string path, VirtualServerModel virtualServerResult)
            : this(path)
        {
            Argument.NotNull(virtualServerResult, nameof(virtualServerResult));

            _virtualServer = virtualServerResult;
            // The key is built from the accessor path after this(path) has run, so it carries the
            // server's case-insensitive name key rather than its database id.
            _key = new VirtualMachineKey(_accessor.Path, _virtualServer.UniqueId);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VirtualMachineModel"/> class for a 
        /// workstation virtual machine.
        /// </summary>
        /// <param name="path">The full path in the inventory tree for the virtual machine.</param>
        public VirtualMachineModel(string path)
        {
            Argument.NotNull(path, nameof(path));

            _accessor = new VirtualMachineAccessor
            {
                Id = -1,
                Path = path,
                VirtualServerId = null
            };

            // Workstation machines key on the path with no server, so two workstation machines
            // with the same path compare equal.
            _key = new VirtualMachineKey(_accessor.Path, null);
        }

        private VirtualMachineModel(VirtualMachineAccessor accessor, VirtualServerModel virtualServerResult)
        {
            Argument.NotNull(accessor, nameof(accessor));
            Argument.NotNull(virtualServerResult, nameof(virtualServerResult));

            _accessor = accessor;
            _virtualServer = virtualServerResult;
            // The null check above means the null-conditional here always yields the server's key.
            _key = new VirtualMachineKey(_accessor.Path, _virtualServer?.UniqueId);
        }

        private VirtualMachineModel(VirtualMachineAccessor accessor)
        {
            Argument.NotNull(accessor, nameof(accessor));

            _accessor = accessor;
            _key = new VirtualMachineKey(_accessor.Path, null);
        }

        /// <summary>
        /// Gets the unique id for the virtual machine.
        /// </summary>
        public int Id => _accessor.Id;

        /// <summary>
        /// Gets a value indicating whether this instance is a hosted virtual machine.
        /// </summary>
        public bool IsHostedVirtualMachine => _virtualServer != null;

        /// <summary>
        /// Gets a value indicating whether this instance is a workstation virtual machine.
        /// </summary>
        public bool IsWorkstationVirtualMachine => _virtualServer == null;

        /// <summary>
        /// Gets the name of the virtual machine.
        /// </summary>
        public string Name => _accessor.Path.Split(new[] { '/', '\\' }).Last();

        /// <summary>
        /// Gets the full path in the inventory tree for the virtual machine.
        /// </summary>
        public string Path => _accessor.Path;

        /// <summary>
        /// Gets the <see cref="VirtualServerModel"/> to bind the virtual machine to.
        /// </summary>
        /// <remarks>
        /// <para>
        /// If this is a hosted virtual machine then this will be a resolved <see 
        /// cref="VirtualServerModel"/> instance. Otherwise, if this is a workstation virtual 
        /// machine then this will be <c>null</c>.
        /// </para>
        /// </remarks>
        public VirtualServerModel VirtualServer
        {
            get { return _virtualServer; }
            internal set { _virtualServer = value; }
        }

        /// <summary>
        /// Determines whether this instance and another virtual machine model are equal.
        /// </summary>
        /// <param name="obj">The virtual machine model to compare with this instance.</param>
        /// <returns><c>true</c> if the virtual machine model is equal to this instance; otherwise,
        /// <c>false</c>.</returns>
        public override bool Equals(object obj) =>
            Equals(obj as VirtualMachineModel);

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>The hash code for this instance.</returns>
        public override int GetHashCode() =>
            _key.GetHashCode();

        /// <summary>
        /// Gets the unique id.
        /// </summary>
        /// <value>The unique id.</value>
        public VirtualMachineKey UniqueId =>
            _key;

        /// <summary>
        /// Determines whether this instance and another virtual machine model are equal.
        /// </summary>
        /// <param name="other">The <see cref="VirtualMachineModel"/> model to compare with this instance.</param>
        /// <returns><c>true</c> if the virtual machine model is equal to this instance; otherwise,
        /// <c>false</c>.</returns>
        public bool Equals(VirtualMachineModel other)
        {
            if (other == null)
                return false;

            if (ReferenceEquals(this, other))
                return true;

            // Equality depends on the key alone (path plus server key), never on Id, so an unsaved
            // model with Id -1 still matches its saved row.
            return _key.Equals(other._key);
        }

        internal static VirtualMachineModel Bind(VirtualMachineAccessor virtualMachineAccessor, VirtualServerAccessor virtualServerAccessor)
        {
            // When VirtualServerId has no value the server accessor is ignored, so it can be null
            // for workstation machines.
            if (!virtualMachineAccessor.VirtualServerId.HasValue)
                return new VirtualMachineModel(virtualMachineAccessor);

            return new VirtualMachineModel(virtualMachineAccessor, new VirtualServerModel(virtualServerAccessor));
        }

        internal static VirtualMachineModel[] Bind(IList<VirtualMachineAccessor> virtualMachineAccessors, IList<VirtualServerAccessor> virtualServerAccessors)
        {
            // Distinct collapses servers whose names differ only by case; ToDictionary then throws
            // if two distinct names share an Id.
            var virtualServerDictionary = virtualServerAccessors
                .Select(accessor => new VirtualServerModel(accessor))
                .Distinct()
                .ToDictionary(key => key.Id);

            return
                virtualMachineAccessors
                    .Select(vm => vm.VirtualServerId.HasValue ?
                        new VirtualMachineModel(vm, virtualServerDictionary[vm.VirtualServerId.Value]) :
                        new VirtualMachineModel(vm)
                    )
                    .ToArray();
        }

        internal static async Task BulkMergeAsync(Connection connection, ICollection<VirtualMachineModel> virtualMachineResults, CancellationToken cancellationToken)
        {
            // Throws on duplicate keys, so the collection must not hold two models with the same
            // path and server name.
            var accessorMap = virtualMachineResults
                .ToDictionary(
                    result => result.UniqueId,
                    result => result.PrepareForInsert());

            // Servers must already be merged so their Ids are real; two distinct servers still at
            // Id -1 would make ToDictionary throw.
            var virtualServerDictionary = virtualMachineResults
                .Where(vm => vm.VirtualServer != null)
                .Select(vs => vs.VirtualServer)
                .Distinct()
                .ToDictionary(id => id.Id);

            var virtualMachinePersistManager = new VirtualMachinePersistManager(connection);

            var accessors = await virtualMachinePersistManager.BulkMergeAndSelectAsync(accessorMap.Values, cancellationToken)
                .ConfigureAwait(false);

            foreach (var accessor in accessors)
            {
                // The model is rebuilt only to get the key that indexes accessorMap; the rebuilt
                // instance is then dropped.
                var model = !accessor.VirtualServerId.HasValue ?
                    new VirtualMachineModel(accessor) :
                    new VirtualMachineModel(accessor, virtualServerDictionary[accessor.VirtualServerId.Value]);

                // Writes the database id back into the caller's accessor, so the original models
                // report the saved Id.
                accessorMap[model.UniqueId]._data.Id = accessor.Id;
            }
        }

        private VirtualMachineAccessor PrepareForInsert()
        {
            // Copies the server's current Id at save time, so the server must be saved first or
            // the row gets -1.
            _accessor.VirtualServerId = _virtualServer?.Id;
            return _accessor;
        }
    }
}
