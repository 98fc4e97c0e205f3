/*
 * Stores and queries role user records, and switches the roles feature on or off, taking one
 * connection from the dispenser in each method. The writes (add, update, remove and enable) open
 * their connection inside a committable transaction and commit only after the persist or settings
 * call returns. The reads open without a transaction and wrap the returned accessors with
 * RoleUser.Bind. The roles feature flag is kept in the console's environment settings, and the
 * feature counts as enabled only when that flag is set and at least one role user row exists.
 */
namespace MELRERO.Data.Protect.Roles
{
	using System;
	using System.Collections.Generic;
	using System.Data.SqlClient;
	using System.Threading;
	using System.Threading.Tasks;
	using System.Transactions;
	using MELRERO.Core;
	using MELRERO.Core.Win32;
	using MELRERO.Data.Configuration;
	using MELRERO.Data.DbAccessLayer;
	using MELRERO.Data.Protect.Roles.DbAccess;
	using MELRERO.Data.Services.Configuration;

	/// <summary>
	/// Database role repository.
	/// </summary>
	public sealed class DbRoleRepository : IRoleRepository, IRepository
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="DbRoleRepository"/> class.
		/// </summary>
		public DbRoleRepository()
			: this(DatabaseConfiguration.ConnectionString)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DbRoleRepository"/> class.
		/// </summary>
		/// <param name="connectionString">The connection string.</param>
		public DbRoleRepository(string connectionString) => _conn = new ConnectionDispenser(connectionString);

		/// <summary>
		/// Initializes a new instance of the <see cref="DbRoleRepository"/> class.
		/// </summary>
		/// <param name="connection">The initial database connection.</param>
		public DbRoleRepository(Connection connection) => _conn = new ConnectionDispenser(connection);

		/// <inheritdoc/>
		public async Task AddAsync(RoleUser user, CancellationToken cancellationToken)
		{
			Argument.NotNull(user, nameof(user));
			// The transaction is created first and the connection is opened against it, so the
			// insert is enlisted in it; if InsertObjectAsync throws, CommitAsync is never reached.
			using (var tx = TransactionFactory.CreateCommittableTransaction())
			{
				using (var conn = _conn.AcquireConnection())
				{
					await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);
					var persist = new RoleUserPersistManager(conn);
					// InsertObjectAsync writes the new identity into user.Accessor, so afterwards
					// user.Id holds the row id instead of -1 and user.IsNew turns false.
					await persist.InsertObjectAsync(user.Accessor, cancellationToken).ConfigureAwait(false);
					await tx.CommitAsync().ConfigureAwait(false);
				}
			}
		}

		/// <inheritdoc/>
		public async Task EnableRolesAsync(Guid consoleId, bool enabled, CancellationToken cancellationToken)
		{
			using (var tx = TransactionFactory.CreateCommittableTransaction())
			{
				using (var conn = _conn.AcquireConnection())
				{
					await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);
					var repository = new DbServiceConfigurationRepository(conn);
					// When the console has no stored settings, a new EnvironmentSettings is
					// created so the flag can still be written; UpdateAsync receives whichever
					// instance results.
					var settings = await repository.FindEnvironmentSettingsAsync(consoleId, cancellationToken)
						               .ConfigureAwait(false) ??
					               new EnvironmentSettings();
					settings.ConsoleSettings.RolesEnabled = enabled;
					await repository.UpdateAsync(consoleId, settings, cancellationToken).ConfigureAwait(false);
					await tx.CommitAsync().ConfigureAwait(false);
				}
			}
		}

		/// <inheritdoc/>
		public async Task<IReadOnlyList<RoleUser>> FindAsync(CancellationToken cancellationToken)
		{
			IList<RoleUserAccessor> accessors;
			using (var conn = _conn.AcquireConnection())
			{
				await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
				var persist = new RoleUserPersistManager(conn);
				accessors = await persist.SelectAllAsync(cancellationToken).ConfigureAwait(false);
			}
			// An empty table yields an empty array rather than null.
			return RoleUser.Bind(accessors);
		}

		/// <inheritdoc/>
		public async Task<RoleUser> FindAsync(string samCompatibleUserName, CancellationToken cancellationToken)
		{
			Argument.NotNullOrEmpty(samCompatibleUserName, nameof(samCompatibleUserName));
			// The parsed account supplies the domain and user name that the select matches against
			// both columns, and each is length-checked against 256 before the query runs.
			var account = WindowsAccount.Parse(samCompatibleUserName);
			RoleUserAccessor accessor;
			using (var conn = _conn.AcquireConnection())
			{
				await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
				var persist = new RoleUserPersistManager(conn);
				accessor = await persist.SelectByDomainAndUsernameAsync(account.Domain, account.UserName, cancellationToken)
					           .ConfigureAwait(false);
			}
			// A null accessor becomes a null RoleUser, so callers get null rather than an
			// exception when no accessor comes back.
			return RoleUser.Bind(accessor);
		}

		/// <inheritdoc/>
		public async Task<bool> IsFeatureEnabledAsync(Guid consoleId, CancellationToken cancellationToken)
		{
			using (var conn = _conn.AcquireConnection())
			{
				await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
				var repository = new DbServiceConfigurationRepository(conn);
				var consoleSettings =
					await repository.FindEnvironmentSettingsAsync(consoleId, cancellationToken).ConfigureAwait(false);
				// Missing settings return false without counting rows; for example, a flag of true
				// with zero role users still returns false.
				if (consoleSettings is null || consoleSettings.ConsoleSettings.RolesEnabled is false)
					return false;
				var persist = new RoleUserPersistManager(conn);
				var count = await persist.SelectCountAsync(cancellationToken).ConfigureAwait(false);
				return count > 0;
			}
		}

		/// <inheritdoc/>
		public async Task RemoveAsync(RoleUser user, CancellationToken cancellationToken)
		{
			Argument.NotNull(user, nameof(user));
			using (var tx = TransactionFactory.CreateCommittableTransaction())
			{
				using (var conn = _conn.AcquireConnection())
				{
					await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);
					var persist = new RoleUserPersistManager(conn);
					// Only user.Id goes into the key; the delete matches on id alone, so the other
					// fields of user play no part.
					await persist.DeleteObjectAsync(new RoleUserKey(user.Id), cancellationToken).ConfigureAwait(false);
					await tx.CommitAsync().ConfigureAwait(false);
				}
			}
		}

		/// <inheritdoc/>
		public async Task UpdateAsync(RoleUser user, CancellationToken cancellationToken)
		{
			Argument.NotNull(user, nameof(user));
			using (var tx = TransactionFactory.CreateCommittableTransaction())
			{
				using (var conn = _conn.AcquireConnection())
				{
					await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);
					var persist = new RoleUserPersistManager(conn);
					// The update adds Domain, Username and Type parameters only for the fields the
					// accessor marks as modified, and the row is matched by the key built from
					// user.Id.
					await persist.UpdateObjectAsync(new RoleUserKey(user.Id), user.Accessor, cancellationToken)
						.ConfigureAwait(false);
					await tx.CommitAsync().ConfigureAwait(false);
				}
			}
		}

		/// <summary>
		/// Depending on the constructor, connections come either from the connection string or from
		/// the Connection that was passed in.
		/// </summary>
		private readonly ConnectionDispenser _conn;
	}
}
