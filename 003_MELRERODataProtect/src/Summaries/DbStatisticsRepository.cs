/*
 * Serves the summary statistics behind IStatisticsRepository by running one stored procedure per
 * query and turning the rows into public model objects. Each Find method follows the same steps:
 * acquire a connection from the shared ConnectionDispenser, open it, hand it to a new persist
 * manager, await the read, and pass the accessor or accessor list to the model type's static Bind.
 * The dispenser is the only state kept between calls, while each connection and persist manager
 * lives for one call. Every await uses ConfigureAwait(false), so continuations do not resume on
 * the caller's synchronization context.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;


namespace MELRERO.Data.Protect.Summaries
{
	using MELRERO.Core;
	using MELRERO.Data.Configuration;
	using MELRERO.Data.DbAccessLayer;
	using MELRERO.Data.Protect.Summaries.DbAccess;
#pragma warning disable RS0050
	using MELRERO.Engines;
#pragma warning restore RS0050

	/// <summary>
	/// Represents a read-only, database-backed repository providing access to summary statistics.
	/// </summary>
	public sealed class DbStatisticsRepository
		: IStatisticsRepository
	{
		#region Private Fields
		/// <summary>
		/// Set once by a constructor and used by every Find call, and each call disposes the
		/// connection it acquires through its using block.
		/// </summary>
		private readonly ConnectionDispenser _conn;
		#endregion


		public async Task<MachineStatistics> FindAgentVersusAgentlessAsync(CancellationToken cancellationToken)
		{
			// The connection must be open before the persist manager runs its command, and the
			// using block disposes it even if opening or reading throws.
			using (var conn = _conn.AcquireConnection())
			{
				await conn
					.OpenAsync(cancellationToken)
					.ConfigureAwait(continueOnCapturedContext: false);

				var pm = new AgentVsAgentlessPersistManager(conn);
				var accessor = await pm.SelectAsync(cancellationToken)
					.ConfigureAwait(continueOnCapturedContext: false);

				// Bound inside the using block. MachineStatistics.Bind copies both counts at once
				// and returns null for a null accessor.
				return MachineStatistics.Bind(accessor);
			}
		}

		public async Task<AppHeuristics> FindAppHeuristicsAsync(CancellationToken cancellationToken)
		{
			using (var conn = _conn.AcquireConnection())
			{
				await conn
					.OpenAsync(cancellationToken)
					.ConfigureAwait(continueOnCapturedContext: false);

				var pm = new AppHeuristicsPersistManager(conn);
				var accessor = await pm.SelectAsync(cancellationToken)
					.ConfigureAwait(continueOnCapturedContext: false);

				return AppHeuristics.Bind(accessor);
			}
		}

		public async Task<ACStatistics> FindApplicationControlAsync(OSType osType, CancellationToken cancellationToken)
		{
			using (var conn = _conn.AcquireConnection())
			{
				await conn
					.OpenAsync(cancellationToken)
					.ConfigureAwait(continueOnCapturedContext: false);

				var pm = new ACStatisticsPersistManager(conn);
				// OSType is narrowed to a byte to match the stored procedure's TinyInt parameter.
				var result = await pm.SelectByOSTypeAsync((byte)osType, cancellationToken)
					.ConfigureAwait(continueOnCapturedContext: false);

				return ACStatistics.Bind(result);
			}
		}

		public async Task<MissingPatchesByAgeRange> FindMissingPatchesByAgeRangeAsync(CancellationToken cancellationToken)
		{
			using (var conn = _conn.AcquireConnection())
			{
				await conn
					.OpenAsync(cancellationToken)
					.ConfigureAwait(continueOnCapturedContext: false);

				var pm = new MissingPatchesByAgeRangePersistManager(conn);
				var accessor = await pm.SelectAsync(cancellationToken)
					.ConfigureAwait(continueOnCapturedContext: false);

				return MissingPatchesByAgeRange.Bind(accessor);
			}
		}

		public async Task<IReadOnlyList<PatchStatistics>> FindMissingPatchesBySeverityAsync(CancellationToken cancellationToken)
		{
			// Declared outside the using block so binding happens after the connection is
			// disposed. The accessors already hold their copied values, so binding needs no open
			// connection.
			IList<MissingPatchesBySeverityAccessor> accessors;

			using (var conn = _conn.AcquireConnection())
			{
				await conn
					.OpenAsync(cancellationToken)
					.ConfigureAwait(continueOnCapturedContext: false);

				var pm = new MissingPatchesBySeverityPersistManager(conn);
				accessors = await pm.SelectAllAsync(cancellationToken)
						.ConfigureAwait(continueOnCapturedContext: false);
			}

			// Each severity row becomes one PatchStatistics, with BulletinId left null.
			return PatchStatistics.Bind(accessors);
		}

		public async Task<IReadOnlyList<MachineStatistics>> FindOSDistributionAsync(CancellationToken cancellationToken)
		{
			IList<OSDistributionAccessor> accessors;

			using (var conn = _conn.AcquireConnection())
			{
				await conn
					.OpenAsync(cancellationToken)
					.ConfigureAwait(continueOnCapturedContext: false);

				var pm = new OSDistributionPersistManager(conn);
				accessors = await pm.SelectAllAsync(cancellationToken)
						.ConfigureAwait(continueOnCapturedContext: false);
			}

			return MachineStatistics.Bind(accessors);
		}

		public async Task<PatchPlatformStatistics> FindPatchPlatformsAsync(DateTime maxPatchAssessmentAge, CancellationToken cancellationToken)
		{
			IList<PatchPlatformStatisticsAccessor> accessors;

			using (var conn = _conn.AcquireConnection())
			{
				await conn
					.OpenAsync(cancellationToken)
					.ConfigureAwait(continueOnCapturedContext: false);

				var pm = new PatchPlatformStatisticsPersistManager(conn);
				// The DateTime cut-off is passed to the persist manager unchanged.
				accessors = await pm.SelectByAgeAsync(maxPatchAssessmentAge, cancellationToken)
						.ConfigureAwait(continueOnCapturedContext: false);
			}

			// Totals are summed over all returned OS rows, and the per-OS entries are keyed by
			// OSType.
			return PatchPlatformStatistics.Bind(accessors);
		}

		/// <summary>
		/// The persist manager sends a null machineName or domainName as SQL NULL. Non-null values
		/// go out as NVarChar parameters of size 15 and 256.
		/// </summary>
		public async Task<IReadOnlyList<MachineStatistics>> FindTenMostRecentPatchScanResultsAsync(string machineName, string domainName, CancellationToken cancellationToken)
		{
			IList<PatchTrendAccessor> accessors;

			using (var conn = _conn.AcquireConnection())
			{
				await conn
					.OpenAsync(cancellationToken)
					.ConfigureAwait(continueOnCapturedContext: false);

				var pm = new PatchTrendPersistManager(conn);
				accessors = await pm.SelectTenMostRecentPatchScanResultsAsync(machineName, domainName, cancellationToken)
					.ConfigureAwait(continueOnCapturedContext: false);
			}

			// Each scan row becomes a MachineStatistics with the patch counts and ScanDate set and
			// MachineName left null.
			return MachineStatistics.Bind(accessors);
		}

		public async Task<IReadOnlyList<PatchStatistics>> FindTop10MissingPatchesAsync(CancellationToken cancellationToken)
		{
			IList<Top10MissingPatchesAccessor> accessors;

			using (var conn = _conn.AcquireConnection())
			{
				await conn
					.OpenAsync(cancellationToken)
					.ConfigureAwait(continueOnCapturedContext: false);

				var pm = new Top10MissingPatchesPersistManager(conn);
				accessors = await pm.SelectAllAsync(cancellationToken)
						.ConfigureAwait(continueOnCapturedContext: false);
			}

			// Top-ten rows carry BulletinId and MissingCount, and their severity field stays 0.
			return PatchStatistics.Bind(accessors);
		}

		public async Task<IReadOnlyList<MachineStatistics>> FindTop10VulnerableMachinesAsync(CancellationToken cancellationToken)
		{
			IList<Top10VulnerableMachinesAccessor> accessors;

			using (var conn = _conn.AcquireConnection())
			{
				await conn
					.OpenAsync(cancellationToken)
					.ConfigureAwait(continueOnCapturedContext: false);

				var pm = new Top10VulnerableMachinesPersistManager(conn);
				accessors = await pm.SelectAllAsync(cancellationToken)
						.ConfigureAwait(continueOnCapturedContext: false);
			}

			// Each machine row fills MachineName, MissingPatchCount and MissingServicePackCount,
			// and the other properties keep their defaults.
			return MachineStatistics.Bind(accessors);
		}

		#region Constructors
		/// <summary>
		/// Initializes <see cref="DbStatisticsRepository"/>.
		/// </summary>
		public DbStatisticsRepository()
			: this(DatabaseConfiguration.ConnectionString)
		{
		}

		/// <summary>
		/// Initializes <see cref="DbStatisticsRepository"/>.
		/// </summary>
		/// <param name="connectionString">Connection string used to connect to the database.</param>
		public DbStatisticsRepository(string connectionString)
		{
			// Builds the dispenser from a connection string. The parameterless constructor
			// supplies DatabaseConfiguration.ConnectionString here.
			_conn = new ConnectionDispenser(connectionString);
		}

		/// <summary>
		/// Initializes <see cref="DbStatisticsRepository"/>.
		/// </summary>
		/// <param name="existingConnection">An existing connection to use.</param>
		public DbStatisticsRepository(Connection existingConnection)
		{
			// Every Find call acquires its connection through this dispenser, which here is built
			// around the caller's Connection.
			_conn = new ConnectionDispenser(existingConnection);
		}
		#endregion
	}
}
