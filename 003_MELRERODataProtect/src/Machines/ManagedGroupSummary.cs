using System.Collections.Generic;
using System.Linq;
using MELRERO.Core;
using MELRERO.Data.Protect.Machines.DbAccess;

namespace MELRERO.Data.Protect.Machines
{
	/// <summary>
	/// A very lightweight instance of a <see cref="AbstractManagedGroup"/>. Use this for ALL list based displays.
	/// </summary>
	public sealed class ManagedGroupSummary : IKeyedType<int>, ISummary, IUserCreated
	{
		/// <summary>
		/// Maximum allowed length for a group description.
		/// </summary>
		public const int MaxDescriptionLength = 255;
		/// <summary>
		/// Maximum allowed length for a group name.
		/// </summary>
		public const int MaxNameLength = 255;
		/// <summary>
		/// Maximum allowed length for a group path.
		/// </summary>
		public const int MaxPathLength = 500;

		/// <summary>
		/// Every property reads straight through to this accessor, so the summary never holds
		/// values of its own.
		/// </summary>
		private readonly ManagedGroupsAccessor _accessor;

		/// <summary>
		/// Private so instances come only from Bind, which maps null accessors to null.
		/// </summary>
		private ManagedGroupSummary( ManagedGroupsAccessor accessor )
		{
			_accessor = accessor;
		}

		internal ManagedGroupsAccessor Accessor => _accessor;

		/// <summary>
		/// The group's description (not guaranteed to be unique).
		/// </summary>
		public string Description => _accessor.GrpDescription;

		/// <summary>
		/// The unique identifier of the managed group.
		/// </summary>
		public int Id => _accessor.GrpID;

		/// <summary>
		/// The full path of the group up to and including itself.
		/// </summary>
		/// <remarks>
		/// There should be no trailing slash.
		/// </remarks>
		public string Path => _accessor.Path;

		/// <summary>
		/// The server filter type to apply to this group.
		/// </summary>
		/// <remarks>
		/// This value is inherited from parent objects.
		/// </remarks>
		public ServerFilterTypes ServerFilter => (ServerFilterTypes)_accessor.GrpServerFilter;

		/// <summary>
		/// Indicates whether the group is considered a native STAgentSystem group.
		/// </summary>
		public bool System => _accessor.GrpSystem;

		/// <summary>
		/// The default location of this group in the machine tree for machines that have not been assigned to a group.
		/// This value is only valid for instances of <see cref="StandardGroup"/> for which <see cref="System" /> is <c>true</c>.
		/// </summary>
		public ManagedGroupDefault SystemGroupOrder => (ManagedGroupDefault)_accessor.GrpSystemGrpOrder.GetValueOrDefault();

		/// <summary>
		/// Indicates whether the group is considered to be temporary.
		/// </summary>
		/// <remarks>
		/// Temporary groups will be deleted when <see cref="Machines.IManagedGroupRepository"/> is asked to
		/// purge temporary groups.
		/// </remarks>
		public bool Temp => _accessor.GrpTemp;

		/// <inheritdoc/>
		public override int GetHashCode() => _accessor.GrpName?.GetHashCode() ?? 0;

		/// <inheritdoc/>
		public override string ToString() => _accessor.GrpName;

		/// <inheritdoc />
		public int UniqueId => _accessor.GrpID;

		/// <inheritdoc />
		public string Name => _accessor.GrpName;

		/// <inheritdoc />
		public SummaryType SummaryType => SummaryType.MachineGroup;

		/// <inheritdoc />
		public string Creator => _accessor.GrpCreatorName;

		#region Internal

		/// <summary>
		/// Each accessor gets its own summary, in order; an empty list gives an empty array.
		/// </summary>
		internal static ManagedGroupSummary[] Bind( IList<ManagedGroupsAccessor> accessorList ) => accessorList.Select( accesor => new ManagedGroupSummary( accesor ) ).ToArray();

		internal static ManagedGroupSummary Bind( ManagedGroupsAccessor accessor ) => accessor != null ? new ManagedGroupSummary( accessor ) : null;

		#endregion
	}
}
