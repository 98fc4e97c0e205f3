/*
 * Holds four counts of missing patches, one per risk band, copied from a single
 * MissingPatchesByAgeRangeAccessor row through Bind.
 */
namespace MELRERO.Data.Protect.Summaries
{

	using MELRERO.Data.Protect.Summaries.DbAccess;
	using MELRERO.Engines;


	public sealed class MissingPatchesByAgeRange
	{
		#region Private Fields
		private readonly int _criticalRiskCount;
		private readonly int _highRiskCount;
		/// <summary>
		/// Named "increased" here, while the accessor property is IncreasingRiskCount, and Bind
		/// maps one onto the other.
		/// </summary>
		private readonly int _increasedRiskCount;
		private readonly int _risingRiskCount;
		#endregion


		#region Constructors
		private MissingPatchesByAgeRange(
			int			risingRiskCount,
			int			increasedRiskCount,
			int			highRiskCount,
			int			criticalRiskCount
			)
		{
			_risingRiskCount = risingRiskCount;
			_increasedRiskCount = increasedRiskCount;
			_highRiskCount = highRiskCount;
			_criticalRiskCount = criticalRiskCount;
		}
		#endregion


		#region Properties / Public
		public int CriticalRiskCount { get { return _criticalRiskCount; } }
		public int HighRiskCount { get { return _highRiskCount; } }
		public int IncreasedRiskCount { get { return _increasedRiskCount; } }
		public int RisingRiskCount { get { return _risingRiskCount; } }
		#endregion


		#region Methods / Internal
		#pragma warning disable RS0050
		internal static MissingPatchesByAgeRange Bind(MissingPatchesByAgeRangeAccessor accessor)
		{
			// Named arguments tie each accessor count to its band. All four parameters are int, so
			// swapping them by position would still compile. The accessor must be non-null.
			return new MissingPatchesByAgeRange(
				risingRiskCount: accessor.RisingRiskCount,
				increasedRiskCount: accessor.IncreasingRiskCount,
				highRiskCount: accessor.HighRiskCount,
				criticalRiskCount: accessor.CriticalRiskCount
				);
		}
		#pragma warning restore RS0050
		#endregion
	}
}
