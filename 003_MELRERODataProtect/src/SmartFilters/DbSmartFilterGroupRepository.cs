using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Transactions;
using MELRERO.Data.Protect.SmartFilters.DbAccess;
using MELRERO.Core;
using MELRERO.Data.Configuration;
using MELRERO.Data.Protect.SmartFilters;
using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Protect.SmartFilters
{
	/// <summary>
	/// Represents a repository for SmartFilterGroup.
	/// </summary>
	public sealed class DbSmartFilterGroupRepository : ISmartFilterGroupRepository
	{
		private readonly ConnectionDispenser _conn;

		/// <summary>
		/// Initializes a new instance of the <see cref="DbSmartFilterGroupRepository"/> class.
		/// </summary>
		public DbSmartFilterGroupRepository()
			: this(DatabaseConfiguration.ConnectionString)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DbSmartFilterGroupRepository" /> class.
		/// </summary>
		/// <param name="connectionString">The connection string.</param>
		public DbSmartFilterGroupRepository(string connectionString)
		{
			_conn = new ConnectionDispenser(connectionString);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DbSmartFilterGroupRepository" /> class.
		/// </summary>
		/// <param name="existingConnection">The existing connection.</param>
		public DbSmartFilterGroupRepository(Connection existingConnection)
		{
			_conn = new ConnectionDispenser(existingConnection);
		}

        /// <summary>
        /// Gets all smart filter groups.
        /// </summary>
        /// <param name="groupType">The group type.</param>
        /// <param name="cancellationToken">An object used for cancellation.</param>
        /// <returns>A read-only list of <see cref="SmartFilterGroup" /> objects.</returns>
		public async Task<IReadOnlyList<SmartFilterGroup>> FindAsync(GroupType groupType, CancellationToken cancellationToken)
		{
			Tuple<IList<SmartFilterGroupAccessor>, IList<SmartFilterRuleAccessor>> groupsAccessor;

            using (Connection conn = _conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);

                SmartFilterGroupPersistManager pm = new SmartFilterGroupPersistManager(conn);
                groupsAccessor = await pm.SelectAllFiltersByTypeAsync((int)groupType, cancellationToken).ConfigureAwait(false);
            }

			// Group Ids are the table key, so ToDictionary will not see duplicates.
			var groups = groupsAccessor.Item1.ToDictionary(group => group.Id, group => new SmartFilterGroup(group));

			// move the filter rule list to each of the groups.
			foreach (var filter in groupsAccessor.Item2)
			{
				SmartFilterGroup group;
				// The second query joins rules to groups of the same type, so every rule should
				// find its group. Any that do not are skipped.
				if (groups.TryGetValue(filter.SmartFilterId, out group))
				{
					group.AddFilter(new SmartFilterRule(filter));
				}
			}

			// Dictionary order is not guaranteed, so callers should not rely on the order of the
			// returned groups.
			return groups.Values.ToArray();
		}

        /// <summary>
        /// Removes the smart filter group.
        /// </summary>
        /// <param name="smartFilterGroup">The smart filter group.</param>
        /// <param name="cancellationToken">An object used for cancellation.</param>
        /// <returns>A task representing the operation.</returns>
        public async Task RemoveAsync(SmartFilterGroup smartFilterGroup, CancellationToken cancellationToken)
		{
			Argument.NotNull(smartFilterGroup, "smartFilterGroup");

			using (CommittableTransaction tx = TransactionFactory.CreateCommittableTransaction())
			{
			    using (Connection connection = _conn.AcquireConnection())
			    {
			        connection.Open(tx);

			        SmartFilterRulePersistManager pmSmartFilterRule = new SmartFilterRulePersistManager(connection);
                    // Only rules with a positive Id exist in the database. The HashSet removes
                    // duplicates between current rules and queued rules, and an empty set skips
                    // the delete call.
                    var filterIdsToDelete =
                            new HashSet<int>(
                                smartFilterGroup.Filters.Cast<SmartFilterRule>().Where(rule => rule.Id > 0).Select(
                                    rule => rule.Id));
                        // add any filters flagged to be deleted to the same collection.
                        filterIdsToDelete.UnionWith(
                            smartFilterGroup.FiltersToDelete.Cast<SmartFilterRule>().Where(rule => rule.Id > 0).Select(
                                rule => rule.Id));
                        if (filterIdsToDelete.Count > 0)
                        {
                            // Rule rows are deleted before the group row because each rule points
                            // at its group through smartFilterId.
                            await pmSmartFilterRule.DeleteAsync(new IdCollection(filterIdsToDelete), cancellationToken).ConfigureAwait(false);
                        }

                        SmartFilterGroupPersistManager pmGroup = new SmartFilterGroupPersistManager(connection);
                        await pmGroup.DeleteObjectAsync(new SmartFilterGroupKey(smartFilterGroup.Accessor.Id), cancellationToken).ConfigureAwait(false);
						// If Commit is never reached, for example through cancellation or an
						// exception, disposing the transaction rolls back both deletes.
						tx.Commit();
					}
				}
			}

        /// <summary>
        /// Updates the smart filter group.
        /// </summary>
        /// <param name="smartFilterGroup">The smart filter group.</param>
        /// <param name="cancellationToken">An object used for cancellation.</param>
        /// <returns>A task representing the operation.</returns>
        public async Task UpdateAsync(SmartFilterGroup smartFilterGroup, CancellationToken cancellationToken)
		{
			Argument.NotNull(smartFilterGroup, "smartFilterGroup");

			using (CommittableTransaction tx = TransactionFactory.CreateCommittableTransaction())
			{
				using (Connection connection = _conn.AcquireConnection())
				{
                    connection.Open(tx);

					// update the group first.
					SmartFilterGroupPersistManager groupManager = new SmartFilterGroupPersistManager(connection);
					SmartFilterGroupAccessor groupAccessor = smartFilterGroup.Accessor;
					// The group must exist first so it has an Id before its rules are linked to
					// it. Insert fills Id and Version back into the accessor.
					if (groupAccessor.Id < 0)
					{
                        await groupManager.InsertObjectAsync(groupAccessor, cancellationToken).ConfigureAwait(false);
					}
					else
					{
						// Unchanged stored groups are skipped. The update sends Version as a
						// row-version check.
						if (groupAccessor.IsDirty())
						{
                            await groupManager.UpdateObjectAsync(new SmartFilterGroupKey(groupAccessor.Id), groupAccessor, cancellationToken).ConfigureAwait(false);
						}
					}

					// update any rules next.
					SmartFilterRulePersistManager ruleManager = new SmartFilterRulePersistManager(connection);
					// The cast throws if a rule is some other ISmartFilterRule implementation.
					foreach (SmartFilterRule rule in smartFilterGroup.Filters.Cast<SmartFilterRule>())
					{
						// After an insert this is the new identity, so new rules are linked to the
						// new group.
						rule.SmartFilterId = smartFilterGroup.Id;

						SmartFilterRuleAccessor ruleAccessor = rule.Accessor;
						if (ruleAccessor.Id < 0)
						{
                            await ruleManager.InsertObjectAsync(ruleAccessor, cancellationToken).ConfigureAwait(false);
							continue;
						}

						// only update if value(s) have been modified
						if (ruleAccessor.IsFieldModified() || ruleAccessor.IsSearchOperatorModified() ||
							ruleAccessor.IsSearchTextModified())
						{
                            await ruleManager.UpdateObjectAsync(new SmartFilterRuleKey(ruleAccessor.Id), ruleAccessor, cancellationToken).ConfigureAwait(false);
						}
					}

					// finally, delete any rules flagged to be deleted.
					IdCollection filterIdsToDelete =
						new IdCollection(
							smartFilterGroup.FiltersToDelete.Cast<SmartFilterRule>().Where(rule => rule.Id > 0).Select(
								rule => rule.Id));
					if (filterIdsToDelete.Count > 0)
					{
                        await ruleManager.DeleteAsync(filterIdsToDelete, cancellationToken).ConfigureAwait(false);
					}

					// The delete queue is cleared only after every command has succeeded, just
					// before commit. If commit then fails, the queue is already empty, so a retry
					// will not delete those rules again.
					smartFilterGroup.ClearFiltersToDelete();

					tx.Commit();
				}
			}
		}
	}
}
