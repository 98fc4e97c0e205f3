/*
 * Wraps the scan count read by AppHeuristicsAccessor in a read-only object that callers get only
 * through Bind.
 */
namespace MELRERO.Data.Protect.Summaries
{

	using MELRERO.Data.Protect.Summaries.DbAccess;
	using MELRERO.Engines;


	public sealed class AppHeuristics
	{
		#region Private Fields
		private readonly int _scanCount;
		#endregion


		#region Constructors
		private AppHeuristics(AppHeuristicsAccessor accessor)
		{
			_scanCount = accessor.ScanCount;
		}
		#endregion


		#region Properties / Public
		public int ScanCount { get { return _scanCount; } }
		#endregion


		#region Methods / Internal
		#pragma warning disable RS0050
		internal static AppHeuristics Bind(AppHeuristicsAccessor accessor)
		{
			// A null accessor yields null rather than an object, so callers must check for null.
			if (accessor == null)  return null;

			return new AppHeuristics(accessor);
		}
		#pragma warning restore RS0050
		#endregion
	}
}
