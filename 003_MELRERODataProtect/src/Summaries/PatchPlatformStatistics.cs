/*
 * Combines platform patch-assessment rows, one per OS type, into a lookup of
 * PatchManagedMachineStatistics plus two totals. Bind computes the totals once. Lookups for OS
 * types missing from the rows fall back to an all-zero entry.
 */
using System.Collections.Generic;
using System.Linq;


namespace MELRERO.Data.Protect.Summaries
{

	using MELRERO.Data.Protect.Summaries.DbAccess;
	using MELRERO.Engines;


	public sealed class PatchPlatformStatistics
	{
		#region Private Fields
		private readonly IReadOnlyDictionary<OSType, PatchManagedMachineStatistics> _statsByOsType;
		private readonly int _totalMachineCount;
		private readonly int _totalWithRecentPatchAssessmentCount;
		#endregion


		#region Constructors
		private PatchPlatformStatistics(
			IReadOnlyDictionary<OSType, PatchManagedMachineStatistics> statsByOs,
			int totalMachineCount,
			int totalWithRecentPatchAssessmentCount
			)
		{
			_statsByOsType = statsByOs;
			_totalMachineCount = totalMachineCount;
			_totalWithRecentPatchAssessmentCount = totalWithRecentPatchAssessmentCount;
		}
		#endregion


		#region Properties / Public
		public int RecentPatchAssessmentCount { get { return _totalWithRecentPatchAssessmentCount; } }
		public int TotalMachineCount { get { return _totalMachineCount; } }
		#endregion


		#region Methods / Public
		public PatchManagedMachineStatistics FindPatchMachineStatistics(OSType type)
		{
			// A missing key is not an error, and the method returns zero counts rather than null.
			if (!_statsByOsType.TryGetValue(type, out PatchManagedMachineStatistics stats))
			{
				return PatchManagedMachineStatistics.Empty();
			}

			return stats;
		}
		#endregion


		#region Methods / Internal
		#pragma warning disable RS0050
		internal static PatchPlatformStatistics Bind(IList<PatchPlatformStatisticsAccessor> accessors)
		{
			// ToDictionary throws ArgumentException if two rows share an OS type. Example: rows
			// (agent 3, agentless 2, unmanaged 5) and (1, 0, 4) give TotalMachineCount 15 and
			// RecentPatchAssessmentCount 6, because the recent total leaves out unmanaged
			// machines.
			return new PatchPlatformStatistics(
				statsByOs:			accessors.ToDictionary(accessor => (OSType)accessor.OSType,PatchManagedMachineStatistics.Bind),
				totalMachineCount:	accessors.Sum(accessor => accessor.AgentlessPatchAssessmentCount + accessor.AgentPatchAssessmentCount + accessor.UnmanagedCount),
				totalWithRecentPatchAssessmentCount: accessors.Sum(accessor => accessor.AgentlessPatchAssessmentCount + accessor.AgentPatchAssessmentCount)
				);
		}
		#pragma warning restore RS0050
		#endregion
	}
}
