using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Transactions;
using MELRERO.Core;
using MELRERO.Core.Diagnostics;
using MELRERO.Data.Configuration;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Services.DbAccess;

namespace MELRERO.Data.Services
{
	/// <summary>
	/// A simple repository of property collections with database as backing store.
	/// </summary>
	public sealed class DbPropertyCollectionRepository : IPropertyCollectionRepository
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="DbPropertyCollectionRepository"/> class.
		/// </summary>
		/// <param name="connectionString">
		/// The connection string to the property collection database.
		/// </param>
		/// <exception cref="ArgumentNullException">
		/// Parameter <paramref name="connectionString"/> is a null reference.
		/// </exception>
		/// <exception cref="ArgumentException">
		/// Parameter <paramref name="connectionString"/> is an empty string.
		/// </exception>
		public DbPropertyCollectionRepository(string connectionString)
		{
			_conn = new ConnectionDispenser(connectionString);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DbPropertyCollectionRepository"/> class.
		/// </summary>
		/// <remarks>
		/// This constructor uses the connection string provided by the <see cref="DatabaseConfiguration.ConnectionString"/> property.
		/// </remarks>
		/// <exception cref="InvalidOperationException">
		/// Value of property <see cref="DatabaseConfiguration.ConnectionString"/> is a null reference or an empty string.
		/// </exception>
		public DbPropertyCollectionRepository() : this(DatabaseConfiguration.ConnectionString)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DbPropertyCollectionRepository"/> class.
		/// </summary>
		/// <param name="connection">
		/// A connection to the property collection database that should be reused by this instance.
		/// </param>
		/// <exception cref="ArgumentNullException">
		/// Parameter <paramref name="connection"/> is a null reference.
		/// </exception>
		public DbPropertyCollectionRepository(Connection connection)
		{
			_conn = new ConnectionDispenser(connection);
		}

		#region IPropertyCollectionRepository implementation

		/// <summary>
		/// Finds the <see cref="PropertyCollection"/>, identified by <paramref name="collectionId"/>.
		/// </summary>
		/// <param name="collectionId">
		/// The ID of the <see cref="PropertyCollection"/> to find.
		/// </param>
		/// <param name="cancellationToken">Specifies the <see cref="CancellationToken"/> that propagates notifications that the operation should be canceled.</param>
		/// <returns>
		/// An enumeration of <see cref="PropertyCollection"/>s that share the specified <paramref name="collectionId"/>.
		/// </returns>
		public async Task<IReadOnlyList<PropertyCollection>> FindAsync(Guid collectionId, CancellationToken cancellationToken)
		{
			IList<PropertyCollectionAccessor> accessors;
			// The connection is disposed before grouping, so all rows are read into the list
			// first.
			using (Connection conn = _conn.AcquireConnection())
			{
				await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
				var pm = new PropertyCollectionPersistManager(conn);
				accessors = await pm.SelectByCollectionIdAsync(collectionId, cancellationToken).ConfigureAwait(false);
			}
			// One collection per group ID; groups are never empty, so Bind never returns null
			// here, and no rows gives an empty array.
			return accessors.GroupBy(acc => acc.GroupId).Select(PropertyCollection.Bind).ToArray();
		}

		/// <summary>
		///  Finds the <see cref="PropertyCollection"/>, identified by the pair of <paramref name="groupId"/> and
		/// <paramref name="collectionId"/>.
		/// </summary>
		/// <param name="groupId">
		/// The ID of the group to which the <see cref="PropertyCollection"/> belongs.
		/// </param>
		/// <param name="collectionId">
		/// The ID of the <see cref="PropertyCollection"/> to find.
		/// </param>
		/// <param name="cancellationToken">Specifies the <see cref="CancellationToken"/> that propagates notifications that the operation should be canceled.</param>
		/// <returns>
		/// A <see cref="PropertyCollection"/>, or <see langword="null"/> if no collection could be found.
		/// </returns>
		public async Task<PropertyCollection> FindAsync
		(Guid groupId, Guid collectionId, CancellationToken cancellationToken)
		{
			IList<PropertyCollectionAccessor> accessors;
			using (Connection conn = _conn.AcquireConnection())
			{
				await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
				var pm = new PropertyCollectionPersistManager(conn);
				accessors = await pm.SelectByGroupIdCollectionIdAsync(groupId, collectionId, cancellationToken).ConfigureAwait(false);
			}
			// Returns null when no rows match.
			return PropertyCollection.Bind(accessors);
		}

		/// <summary>
		/// Replaces the specified <see cref="PropertyCollection"/> in the database.
		/// </summary>
		/// <param name="entity">
		/// The collection to update.
		/// </param>
		/// <param name="cancellationToken">Specifies the <see cref="CancellationToken"/> that propagates notifications that the operation should be canceled.</param>
		public async Task ReplaceAsync(PropertyCollection entity, CancellationToken cancellationToken)
		{
			Argument.NotNull(entity, "entity");
			// If the connection already belongs to an ambient transaction, no own transaction is
			// made and the outer one decides the commit.
			using (Connection conn = _conn.AcquireConnection())
			using (CommittableTransaction tx = conn.Enlisted
				                                   ? null
				                                   : TransactionFactory.CreateCommittableTransaction())
			{
				// The transaction is passed on open so the replace runs inside it.
				await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);
				var pm = new PropertyCollectionPersistManager(conn);
				await pm.ReplaceByGroupIdCollectionIdAsync(entity.GroupId, true, entity.CollectionId,
				              new NCharSqlVariantCollection(entity.Properties.Select
					                                            (prop => IdPair.Create(prop.Key, prop.Value))), cancellationToken)
				        .ConfigureAwait(false);
				// Without a commit, disposing the transaction rolls back the replace.
				if (tx != null)
					await tx.CommitAsync().ConfigureAwait(false);
			}
		}

		/// <summary>
		/// Runs on a connection the caller has opened and owns, with no transaction of its own; it
		/// passes false where ReplaceAsync passes true.
		/// </summary>
		internal static Task UpdateAsync(Connection connection, PropertyCollection entity, CancellationToken cancellationToken)
		{
			var pm = new PropertyCollectionPersistManager(connection);
			return pm.ReplaceByGroupIdCollectionIdAsync(entity.GroupId, false, entity.CollectionId,
			                              new NCharSqlVariantCollection(entity.Properties.Select
				                                                            (prop => IdPair.Create(prop.Key, prop.Value))), cancellationToken);
		}

		#endregion

		#region Instance fileds

		private readonly ConnectionDispenser _conn;

		#endregion
	}
}
