/*
 * Each instance holds one row from either the missing-patches-by-severity query or the top-ten
 * missing patches query. Each constructor fills only its own query's fields, and the Bind
 * overloads turn accessor sequences into arrays.
 */
using System.Collections.Generic;
using System.Linq;


namespace MELRERO.Data.Protect.Summaries
{

	using MELRERO.Data.Protect.Summaries.DbAccess;
	using MELRERO.Engines.Policy.Capabilities.Patch;


	public sealed class PatchStatistics
	{
		#region Private Fields
		private readonly string _bulletin;
		private readonly int _missingCount;
		private readonly int _severity;
		#endregion


		#region Constructors
		private PatchStatistics(MissingPatchesBySeverityAccessor accessor)
		{
			_missingCount = accessor.MissingPatches;
			_severity = accessor.Severity;
		}
		/// <summary>
		/// Severity is not set here, so Severity on these objects casts 0 to PatchSeverity.
		/// </summary>
		private PatchStatistics(Top10MissingPatchesAccessor accessor)
		{
			_missingCount = accessor.MissingOccurrences;
			_bulletin = accessor.NotificationName;
		}
		#endregion


		#region Properties / Public
		public string BulletinId { get { return _bulletin; } }
		public int MissingCount { get { return _missingCount; } }
		/// <summary>
		/// The stored int is cast with no range check, so values that match no PatchSeverity member
		/// pass through unchanged.
		/// </summary>
		public PatchSeverity Severity { get { return (PatchSeverity)_severity; } }
		#endregion


		#region Methods / Internal
		#pragma warning disable RS0050
		internal static PatchStatistics[] Bind(IEnumerable<MissingPatchesBySeverityAccessor> accessors)
		{
			// An empty input gives an empty array, and the order follows the rows.
			var result = accessors
				.Select(
					acc => {
						return new PatchStatistics(acc);
					})
				.ToArray();
			return result;
		}
		internal static PatchStatistics[] Bind(IEnumerable<Top10MissingPatchesAccessor> accessors)
		{
			var result = accessors
				.Select(
					acc => {
						return new PatchStatistics(acc);
					})
				.ToArray();
			return result;
		}
		#pragma warning restore RS0050
		#endregion
	}
}
