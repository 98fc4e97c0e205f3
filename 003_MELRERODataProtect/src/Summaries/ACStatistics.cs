/*
 * Holds the machine count and configuration-enabled count for application control, copied once
 * from an ACStatisticsAccessor row. The constructor is private, so instances come only from the
 * internal Bind factory.
 */
namespace MELRERO.Data.Protect.Summaries
{
	using MELRERO.Data.Protect.Summaries.DbAccess;
	using MELRERO.Engines;


	public sealed class ACStatistics
	{
		#region Private Fields
		private readonly int _configurationEnabledCount;
		private readonly int _machineCount;
		#endregion


		#region Constructors
		private ACStatistics(
			int			machineCount,
			int			configurationEnabledCount
			)
		{
			_machineCount = machineCount;
			_configurationEnabledCount = configurationEnabledCount;
		}
		#endregion


		#region Properties / Public
		public int ConfigurationEnabledCount { get { return _configurationEnabledCount; } }
		public int MachineCount { get { return _machineCount; } }
		#endregion


		#region Methods / Internal
		#pragma warning disable RS0050
		/// <summary>
		/// Reads both counts straight off the accessor, so the accessor must be non-null and
		/// already filled by its reader.
		/// </summary>
		internal static ACStatistics Bind(ACStatisticsAccessor accessor)
		{
			return new ACStatistics(
				machineCount: accessor.MachineCount,
				configurationEnabledCount: accessor.ConfigurationEnabledCount
				);
		}
		#pragma warning restore RS0050
		#endregion
	}
}
