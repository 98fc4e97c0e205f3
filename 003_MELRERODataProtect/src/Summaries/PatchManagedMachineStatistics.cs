/*
 * Per-OS counts of agent-assessed, agentless-assessed and unmanaged machines. They are built
 * either from one PatchPlatformStatisticsAccessor row or as an all-zero Empty value.
 */
namespace MELRERO.Data.Protect.Summaries
{

	using MELRERO.Data.Protect.Summaries.DbAccess;
	using MELRERO.Engines;


	public sealed class PatchManagedMachineStatistics
	{
		#region Private Fields
		private readonly int _agentCount;
		private readonly int _agentlessCount;
		private readonly int _unmanagedCount;
		#endregion


		#region Constructors
		private PatchManagedMachineStatistics(int agentCount, int agentlessCount, int unmanagedCount)
		{
			_agentCount = agentCount;
			_agentlessCount = agentlessCount;
			_unmanagedCount = unmanagedCount;
		}
		#endregion


		#region Properties / Public
		public int AgentCount { get { return _agentCount; } }
		public int AgentlessCount { get { return _agentlessCount; } }
		public int UnmanagedCount { get { return _unmanagedCount; } }
		#endregion


		#region Methods / Internal
		#pragma warning disable RS0050
		internal static PatchManagedMachineStatistics Bind(PatchPlatformStatisticsAccessor accessor)
		{
			// Accessor properties are read by name, so the row's column order, which puts
			// agentless first, does not change the mapping. The arguments are positional, in the
			// order agent, agentless, unmanaged.
			return new PatchManagedMachineStatistics(
				accessor.AgentPatchAssessmentCount,
				accessor.AgentlessPatchAssessmentCount,
				accessor.UnmanagedCount
				);
		}

		internal static PatchManagedMachineStatistics Empty()
		{
			// Returns a new zero instance on each call, for OS types that have no row.
			return new PatchManagedMachineStatistics(0, 0, 0);
		}
		#pragma warning restore RS0050
		#endregion
	}
}
