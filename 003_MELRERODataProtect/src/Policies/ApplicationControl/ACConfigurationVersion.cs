using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Data.Protect.Policies.ApplicationControl.DbAccess;
using MELRERO.Data.Services;

namespace MELRERO.Data.Protect.Policies.ApplicationControl
{
	/// <summary>
	/// A version of AC configuration.
	/// </summary>
	public sealed class ACConfigurationVersion
	{
		private readonly ACConfigurationVersionAccessor _accessor;

		/// <summary>
		/// Max length of <see cref="Comment" /> in characters.
		/// </summary>
		public const int MaxCommentLength = 255;

		/// <summary>
		/// Max length of <see cref="Description" /> in characters.
		/// </summary>
		public const int MaxDescriptionLength = 255;

		/// <summary>
		/// Initializes a new instance of the <see cref="ACConfigurationVersion"/> class.
		/// </summary>
		/// <param name="acConfigurationId">The AC configuration id.</param>
		/// <param name="comment">The comment for this version.</param>
		/// <param name="schemaVersion">Version of the PCL schema supported by this version.</param>
		/// <param name="isCollectEventsEnabled">if set to <c>true</c> events will be collected for this version.</param>
		public ACConfigurationVersion(Guid acConfigurationId, string comment, Version schemaVersion,
			bool isCollectEventsEnabled)
		{
			Argument.NotNull(comment, "comment");
			Argument.NotNull(schemaVersion, "schemaVersion");
			// Id and ConfigurationVersion start at -1 to mark a version that has not been stored
			// yet; the persist manager decides between insert and update from this accessor.
			_accessor = new ACConfigurationVersionAccessor
			{
				Id = -1,
				ConfigurationVersion = -1,
				Comment = comment,
				SchemaVersion = schemaVersion.ToString(),
				IsEventCollectionEnabled = isCollectEventsEnabled,
				ACConfigurationId = acConfigurationId
			};
		}

		/// <summary>
		/// Wraps an accessor loaded from the database without copying it, so changes made through
		/// this object write straight to that accessor.
		/// </summary>
		internal ACConfigurationVersion(ACConfigurationVersionAccessor accessor)
		{
			_accessor = accessor;
		}

		internal ACConfigurationVersionAccessor Accessor
		{
			get { return _accessor; }
		}

		/// <summary>
		/// Gets the AC configuration id.
		/// </summary>
		public Guid ACConfigurationId
		{
			get { return _accessor.ACConfigurationId; }
		}

		/// <summary>
		/// Gets or sets the comment for this version.
		/// </summary>
		public string Comment
		{
			get { return _accessor.Comment; }
			set { _accessor.Comment = value; }
		}

		/// <summary>
		/// Gets the configuration version within the parent AC configuration.
		/// </summary>
		public int ConfigurationVersion
		{
			get { return _accessor.ConfigurationVersion; }
		}

		/// <summary>
		/// Gets or sets the description of the configuration.
		/// </summary>
		public string Description
		{
			get { return _accessor.Description; }
			set { _accessor.Description = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating if event collection is enabled for this version of the AC configuration.
		/// </summary>
		public bool EventCollection
		{
			get { return _accessor.IsEventCollectionEnabled; }
			set { _accessor.IsEventCollectionEnabled = value; }
		}

		/// <summary>
		/// Gets the identifier of the version.
		/// </summary>
		public int Id
		{
			get { return _accessor.Id; }
		}

		/// <summary>
		/// Gets or sets the last modified time.
		/// </summary>
		public DateTime LastModifiedTime
		{
			get { return _accessor.LastModifiedTime; }
			set { _accessor.LastModifiedTime = value; }
		}

		/// <summary>
		/// Gets or sets the last modified user.
		/// </summary>
		public string LastModifiedUser
		{
			get { return _accessor.LastModifiedUser; }
			set { _accessor.LastModifiedUser = value; }
		}

		/// <summary>
		/// Gets the blob for the version.
		/// </summary>
		/// <returns>The blob corresponding to this version.</returns>
		public byte[] GetBlob()
		{
			return _accessor.Blob;
		}

		/// <summary>
		/// Sets the blob for the version.
		/// </summary>
		/// <param name="blob">The blob corresponding to this version.</param>
		public void SetBlob(byte[] blob)
		{
			// The array reference is stored as given, so later changes to the caller's array show
			// up in the version.
			_accessor.Blob = blob;
		}

		internal static ACConfigurationVersion Bind(ACConfigurationVersionAccessor accessor)
		{
			// Null passes through, so a lookup that finds nothing returns null instead of
			// throwing.
			if (ReferenceEquals(accessor, null)) return null;
			return new ACConfigurationVersion(accessor);
		}

		internal static ACConfigurationVersion[] Bind(
			IEnumerable<ACConfigurationVersionAccessor> accessors)
		{
			// Unlike the single-accessor overload, this does not skip null elements; every
			// accessor becomes a version.
			return
				accessors.Select((accessor) => { return new ACConfigurationVersion(accessor); }).ToArray();
		}
	}

	/// <summary>
	/// Interface for repository defining queries on ACConfigurationVersion table.
	/// </summary>
	public interface IACConfigurationVersionRepository : IRepository
	{
		/// <summary>
		/// Adds the or update AC configuration version asynchronously.
		/// </summary>
		/// <param name="version">The new version of an AC configuration.</param>
		/// <param name="cancellationToken"> The token which can be used by caller to request cancellation.</param>
		/// <returns><c>Task</c> which contains information about update configuration version.</returns>
		/// <exception cref="NotFoundException">Specified configuration version does not exist.</exception>
		/// <exception cref="StaleDataException">Specified configuration version is out dated.</exception>
		Task AddOrUpdateAsync(ACConfigurationVersion version, CancellationToken cancellationToken);

		/// <summary>
		/// Deletes the specified versions asynchonously
		/// </summary>
		/// <param name="acVersionIds">The unique identifiers.</param>
		/// <param name="cancellationToken"> The token which can be used by caller to request cancellation.</param>
		Task DeleteAsync(IReadOnlyList<int> acVersionIds, CancellationToken cancellationToken);

		/// <summary>
		/// Finds all versions by ac configuration identifier asynchronously.
		/// </summary>
		/// <param name="acConfigurationId">The AC configuration identifier.</param>
		/// <param name="cancellationToken"> The token which can be used by caller to request cancellation.</param>
		/// <returns>Returns all the configuration versions corresponding to this AC configuration.</returns>
		/// <exception cref="NotFoundException">Specified AC configuration does not exist.</exception>
		Task<IReadOnlyList<ACConfigurationVersion>> FindAllVersionsByACConfigurationIdAsync(
			Guid acConfigurationId, CancellationToken cancellationToken);

		/// <summary>
		/// Finds AC configuration version by AC configuration version id asynchonously
		/// </summary>
		/// <param name="acConfigurationVersionId">The AC configuration version id.</param>
		/// <param name="cancellationToken">
		/// The token which can be used by caller to request cancellaton.
		/// </param>
		/// <returns>It returns queried AC configuration version else returns null.</returns>
		/// <exception cref="NotFoundException">
		/// Specified AC configuration version does not exist.
		/// </exception>
		Task<ACConfigurationVersion> FindAsync(int acConfigurationVersionId, CancellationToken cancellationToken);
	}

	/// <summary>
	/// An implementation of <see cref="IACConfigurationVersionRepository"/> that is backed by a database.
	/// </summary>
	public sealed class DbACConfigurationVersionRepository : IACConfigurationVersionRepository
	{
		private readonly DbAccessLayer.ConnectionDispenser _conn;

		/// <summary>
		/// Initializes a new instance of the
		/// <see cref="DbACConfigurationVersionRepository" /> class.
		/// </summary>
		public DbACConfigurationVersionRepository()
			: this(Configuration.DatabaseConfiguration.ConnectionString)
		{
		}

		/// <summary>
		/// Initializes a new instance of the
		/// <see cref="DbACConfigurationVersionRepository" /> class.
		/// </summary>
		/// <param name="connectionString">
		/// The connection string to the protect database
		/// </param>
		public DbACConfigurationVersionRepository(string connectionString)
		{
			_conn = new DbAccessLayer.ConnectionDispenser(connectionString);
		}

		/// <summary>
		/// Initializes a new instance of the
		/// <see cref="DbACConfigurationVersionRepository" /> class.
		/// </summary>
		/// <param name="existingConnection">
		/// An object of an existing open connection to use in running commands.
		/// </param>
		public DbACConfigurationVersionRepository(DbAccessLayer.Connection existingConnection)
		{
			_conn = new DbAccessLayer.ConnectionDispenser(existingConnection);
		}

		/// <inheritdoc/>
		public async Task AddOrUpdateAsync(ACConfigurationVersion version, CancellationToken cancellationToken)
		{
			Argument.NotNull(version, "version");
			// LastModifiedUser must be set before saving; a null value is reported under the
			// "version" argument name.
			Argument.NotNull(version.LastModifiedUser, "version");
			// When the connection is already enlisted in an ambient transaction, no local
			// transaction is created and the caller owns the commit; otherwise this method commits
			// only after every check has passed.
			using (var connection = _conn.AcquireConnection())
			using (var tx = connection.Enlisted ? null : TransactionFactory.CreateCommittableTransaction())
			{
				await connection.OpenAsync(tx, cancellationToken)
					.ConfigureAwait(continueOnCapturedContext: false);
				var persistManager = new ACConfigurationVersionPersistManager(connection);

				// Item2 and Item3 of the result are checked in that order, so a row that is both
				// stale and missing surfaces as StaleDataException; an exception here leaves tx
				// uncommitted, and disposing it rolls the write back.
				var result = await persistManager.InsertOrUpdateAsync(version.Accessor, cancellationToken)
					.ConfigureAwait(false);
				if (result.Item2)
				{
					throw new StaleDataException();
				}
				if(result.Item3)
				{
					throw new NotFoundException();
				}
				// tx is null when the connection was enlisted, so committing is left to the outer
				// transaction.
				if (tx != null)
				{
					await tx.CommitAsync().ConfigureAwait(false);
				}
			}
		}

		/// <inheritdoc/>
		public async Task DeleteAsync(IReadOnlyList<int> acVersionIds, CancellationToken cancellationToken)
		{
			Argument.NotNull(acVersionIds, "acVersionIds");
			// The ids are wrapped before the emptiness check, so an empty list returns without
			// opening a connection or starting a transaction.
			var versionIds = new DbAccessLayer.IdCollection(acVersionIds);
			if (versionIds.Count == 0)
			{
				return;
			}

			using (var connection = _conn.AcquireConnection())
			using (var tx = connection.Enlisted ? null : TransactionFactory.CreateCommittableTransaction())
			{
				await connection.OpenAsync(tx, cancellationToken).ConfigureAwait(false);
				var persistManager = new ACConfigurationVersionPersistManager(connection);
				await persistManager.DeleteAsync(versionIds, cancellationToken).ConfigureAwait(false);

				if (tx != null)
				{
					await tx.CommitAsync().ConfigureAwait(false);
				}
			}
		}

		/// <inheritdoc/>
		public async Task<IReadOnlyList<ACConfigurationVersion>> FindAllVersionsByACConfigurationIdAsync(
			Guid acConfigurationId, CancellationToken cancellationToken)
		{
			IList<ACConfigurationVersionAccessor> accessors;
			using (var conn = _conn.AcquireConnection())
			{
				await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
				var persistManager = new ACConfigurationVersionPersistManager(conn);
				accessors = await persistManager.SelectAllVersionsByACConfigurationIdAsync(
					acConfigurationId, cancellationToken).ConfigureAwait(false);
			}

			// An AC configuration with no versions yields an empty array.
			return ACConfigurationVersion.Bind(accessors);
		}

		/// <inheritdoc/>
		public async Task<ACConfigurationVersion> FindAsync(int acConfigurationVersionId,
			CancellationToken cancellationToken)
		{
			// Zero and negative ids are rejected before any database work, which also excludes the
			// -1 of an unsaved version.
			Argument.Positive(acConfigurationVersionId, "acConfigurationVersionId");
			ACConfigurationVersionAccessor accessor;
			using (var conn = _conn.AcquireConnection())
			{
				await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
				var persistManager = new ACConfigurationVersionPersistManager(conn);
				accessor = await persistManager.SelectObjectAsync(
					new ACConfigurationVersionKey(acConfigurationVersionId), cancellationToken)
						.ConfigureAwait(false);
			}

			// A missing row gives a null accessor, which Bind turns into a null result.
			return ACConfigurationVersion.Bind(accessor);
		}
	}
}
