/*
 * One read-only shape is shared by four query results: agent versus agentless totals, OS
 * distribution, most vulnerable machines and recent patch scans. Each private constructor copies
 * only the columns of its own accessor and leaves the other fields at 0 or null. A property is
 * therefore meaningful only for the query that produced the object. Instances come from the
 * internal Bind overloads.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace MELRERO.Data.Protect.Summaries
{

	using MELRERO.Data.Protect.Summaries.DbAccess;


	public sealed class MachineStatistics
	{
		#region Private Fields
		private readonly int _agentCount;
		private readonly int _agentlessCount;
		private readonly string _machineName, _os,_productLevel;
		private readonly int _occurrences, _missingPatchCount, _missingServicePackCount, _foundPatchCount;
		/// <summary>
		/// Nullable because only the patch-scan constructor sets it, so objects from the other
		/// queries report null.
		/// </summary>
		private readonly DateTime? _scanDate;
		#endregion


		#region Constructors
		private MachineStatistics(AgentVsAgentlessAccessor accessor)
		{
			_agentCount = accessor.AgentCount;
			_agentlessCount = accessor.AgentlessCount;
		}
		/// <summary>
		/// The accessor's OSType column is not copied. Only the name and the product level are
		/// kept, and the product level may be null.
		/// </summary>
		private MachineStatistics(OSDistributionAccessor accessor)
		{
			_occurrences = accessor.Occurrences;
			_os = accessor.Name;
			_productLevel = accessor.ProductLevel;
		}
		private MachineStatistics(Top10VulnerableMachinesAccessor accessor)
		{
			_machineName = accessor.SmachName;
			_missingPatchCount = accessor.MissingPatches;
			_missingServicePackCount = accessor.MissingServicePacks;
		}
		private MachineStatistics(PatchTrendAccessor accessor)
		{
			_missingPatchCount = accessor.MissingPatchCount;
			_missingServicePackCount = accessor.MissingServicePackCount;
			_foundPatchCount = accessor.InstalledPatchCount;
			_scanDate = accessor.AssessedOn;
		}
		#endregion


		#region Properties / Public
		public int AgentCount { get { return _agentCount; } }
		public int AgentlessCount { get { return _agentlessCount; } }
		public int FoundPatchCount	{ get{ return _foundPatchCount; } }
		public string MachineName { get { return _machineName; } }
		public int MissingPatchCount { get { return _missingPatchCount; } }
		public int MissingServicePackCount { get { return _missingServicePackCount; } }
		public int Occurrences { get { return _occurrences; } }
		public string OSName { get { return _os; } }
		public string ProductLevel { get { return _productLevel; } }
		public DateTime? ScanDate { get{ return _scanDate; } }
		#endregion


		#region Methods / Internal
		#pragma warning disable RS0050
		internal static MachineStatistics Bind(AgentVsAgentlessAccessor accessor)
		{
			// A null accessor gives null rather than an object with zero counts.
			if (accessor == null)  return null;

			return new MachineStatistics(accessor);
		}
		internal static MachineStatistics[] Bind(IEnumerable<OSDistributionAccessor> accessors)
		{
			// ToArray runs every constructor right away. An empty input gives an empty array, and
			// a null one makes Select throw ArgumentNullException.
			var result = accessors
				.Select(
					accessor => {
						return new MachineStatistics(accessor);
					})
				.ToArray();
			return result;
		}
		internal static MachineStatistics[] Bind(IEnumerable<Top10VulnerableMachinesAccessor> accessors)
		{
			var result = accessors
				.Select(
					accessor => {
						return new MachineStatistics(accessor);
					})
				.ToArray();
			return result;
		}
		internal static MachineStatistics[] Bind(IEnumerable<PatchTrendAccessor> accessors)
		{
			// The array keeps the order of the rows returned by the query.
			var result = accessors
				.Select(
					accessor => {
						return new MachineStatistics(accessor);
					})
				.ToArray();
			return result;
		}
		#pragma warning restore RS0050
		#endregion
	}
}
