/*
 * Saves, updates, acknowledges, finds and purges operation log entries and their steps in the
 * database. Each call gets a connection from the shared ConnectionDispenser and builds a new
 * persist manager on it. Synchronous writes open the connection inside a transaction created by
 * TransactionFactory and call Complete after the write. Asynchronous writes open the connection
 * with a committable transaction and call CommitAsync themselves. FindAsync and RemoveAsync open a
 * connection without a transaction, and FindAsync joins the log rows with their step rows.
 */
namespace MELRERO.Data.Services.Logging
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Security.Principal;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Transactions;
    using MELRERO.Core;
    using MELRERO.Core.Win32;
    using MELRERO.Data.Configuration;
    using MELRERO.Data.DbAccessLayer;
    using MELRERO.Data.Services.Logging.DbAccess;


    public sealed class DbOperationLogRepository : IOperationLogRepository
    {
        /// <summary>
        /// Uses the connection string from DatabaseConfiguration, so a repository made this way
        /// needs no arguments.
        /// </summary>
        public DbOperationLogRepository()
            : this(DatabaseConfiguration.ConnectionString)
        {
        }


        /// <summary>
        /// Both this constructor and the next one wrap their argument in a ConnectionDispenser, so
        /// every method gets its connections the same way whichever constructor was used.
        /// </summary>
        public DbOperationLogRepository(string connectionString)
        {
            _conn = new ConnectionDispenser(connectionString);
        }


        public DbOperationLogRepository(Connection connection)
        {
            _conn = new ConnectionDispenser(connection);
        }


        public async Task AcknowledgeItemsAsync(IReadOnlyCollection<OperationLog> itemsToAcknowledge,
                                                CancellationToken cancellationToken)
        {
            // An empty collection is rejected like a null one, so no call is made with an empty id
            // list.
            Argument.NotNullOrEmpty(itemsToAcknowledge, nameof(itemsToAcknowledge));

            // Only the Id of each item is used, and duplicate ids are passed on as they are.
            var ids = new IdCollection(from i in itemsToAcknowledge
                                       select i.Id);

            using (var tx = TransactionFactory.CreateCommittableTransaction())
            {
                using (var conn = this._conn.AcquireConnection())
                {
                    // The connection is opened with tx, so the acknowledge runs inside that
                    // transaction.
                    await conn.OpenAsync(tx, cancellationToken)
                              .ConfigureAwait(false);

                    var pm = new OperationLogPersistManager(conn);
                    await pm.AcknowledgeByIdsAsync(ids, cancellationToken)
                            .ConfigureAwait(false);

                    // CommitAsync is only reached if the acknowledge finished without an
                    // exception; an exception skips it.
                    await tx.CommitAsync().ConfigureAwait(false);
                }
            }
        }


        public void Add(OperationLog entity)
        {
            Argument.NotNull(entity, nameof(entity));

            // The connection is created and opened inside this using block, so the insert happens
            // while the transaction is active.
            using (var tx = TransactionFactory.CreateTransactionScope())
            {
                using (var conn = this._conn.AcquireConnection())
                {
                    var pm = new OperationLogPersistManager(conn);

                    conn.Open();

                    pm.InsertObject(entity.Accessor);

                    // Complete is only reached after InsertObject returns, so a failed insert
                    // never marks the transaction as successful.
                    tx.Complete();

                    // ReSharper disable once RedundantJumpStatement
                    return;
                }
            }
        }


        /// <summary>
        /// Works the same way as the OperationLog overload but uses the step persist manager.
        /// </summary>
        public void Add(OperationLogStep entity)
        {
            Argument.NotNull(entity, nameof(entity));

            using (var tx = TransactionFactory.CreateTransactionScope())
            {
                using (var conn = this._conn.AcquireConnection())
                {
                    var pm = new OperationLogStepPersistManager(conn);

                    conn.Open();

                    pm.InsertObject(entity.Accessor);

                    tx.Complete();

                    // ReSharper disable once RedundantJumpStatement
                    return;
                }
            }
        }


        public async Task AddAsync(OperationLog entity, CancellationToken cancellationToken)
        {
            Argument.NotNull(entity, nameof(entity));

            // Same steps as AcknowledgeItemsAsync: open with tx, write, then commit, all before
            // the connection and the transaction are disposed.
            using (var tx = TransactionFactory.CreateCommittableTransaction())
            {
                using (var conn = this._conn.AcquireConnection())
                {
                    await conn.OpenAsync(tx, cancellationToken)
                              .ConfigureAwait(false);
                    var pm = new OperationLogPersistManager(conn);

                    await pm.InsertObjectAsync(entity.Accessor, cancellationToken)
                            .ConfigureAwait(false);

                    await tx.CommitAsync()
                            .ConfigureAwait(false);
                }
            }
        }


        /// <summary>
        /// Works like the OperationLog overload above but writes through the step persist manager.
        /// </summary>
        public async Task AddAsync(OperationLogStep entity, CancellationToken cancellationToken)
        {
            Argument.NotNull(entity, nameof(entity));

            using (var tx = TransactionFactory.CreateCommittableTransaction())
            {
                using (var conn = this._conn.AcquireConnection())
                {
                    await conn.OpenAsync(tx, cancellationToken)
                              .ConfigureAwait(false);
                    var pm = new OperationLogStepPersistManager(conn);

                    await pm.InsertObjectAsync(entity.Accessor, cancellationToken)
                            .ConfigureAwait(false);

                    await tx.CommitAsync()
                            .ConfigureAwait(false);
                }
            }
        }


        public async Task<IReadOnlyList<OperationLog>> FindAsync(OperationLogFilters filters, CancellationToken cancellationToken)
        {
            Argument.NotNull(filters, nameof(filters));

            (IList<OperationLogAccessor> accessors, IList<OperationLogStepAccessor> stepAccessors) logs;
            // No transaction is used here because this path only reads.
            using (var conn = this._conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken)
                          .ConfigureAwait(false);


                var pm = new OperationLogPersistManager(conn);
                var maxCount = filters.MaxCount;
                // OperationType.Unknown becomes null, so the query gets no type value; any other
                // value is passed as its byte, for example a type whose value is 2 becomes
                // (byte)2.
                byte? type = filters.OperationType == OperationType.Unknown
                                 ? default(Byte?)
                                 : (byte)filters.OperationType;
                // Status is mapped the same way: OperationStatus.Unknown becomes null and any
                // other status becomes its byte value.
                byte? status = filters.Status == OperationStatus.Unknown
                                   ? default(Byte?)
                                   : (byte)filters.Status;
                // If no owner is set, the null-conditional gives null instead of a binary SID.
                var ownerSid = filters.Owner?.ToBinaryForm();
                // A single query returns two lists, the log rows and their step rows, which are
                // joined later.
                logs = await pm.SelectByTypeStatusOwnerSidStartedAsync(maxCount, type, status, ownerSid, filters.From,
                                                                       filters.To, cancellationToken)
                               .ConfigureAwait(false);
            }

            // Bind DB data.
            return OperationLog.Bind(logs.accessors, logs.stepAccessors);
        }


        /// <summary>
        /// The cutoff is not checked here; it and DeleteBatchSize go straight to
        /// DeleteHistoricalAsync, and its two counts (logs removed, steps removed) are returned
        /// unchanged.
        /// </summary>
        public async Task<(int LogEntriesRemoved, int LogStepEntriesRemoved)> RemoveAsync(DateTime cutoff,
                                                                                          CancellationToken cancellationToken)
        {
            using (var conn = this._conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken)
                          .ConfigureAwait(false);

                var pm = new OperationLogPersistManager(conn);
                return await pm.DeleteHistoricalAsync(cutoff, DeleteBatchSize, cancellationToken)
                               .ConfigureAwait(false);
            }
        }


        /// <summary>
        /// The row is located by a key built from entity.Id, and the entity's accessor supplies the
        /// new values.
        /// </summary>
        public void Update(OperationLog entity)
        {
            Argument.NotNull(entity, nameof(entity));

            using (var tx = TransactionFactory.CreateTransactionScope())
            {
                using (var conn = this._conn.AcquireConnection())
                {
                    var pm = new OperationLogPersistManager(conn);

                    conn.Open();

                    // The key comes from the entity's own Id, so an entity whose Id does not match
                    // a stored row has nothing to update.
                    pm.UpdateObject(new OperationLogKey(entity.Id), entity.Accessor);

                    tx.Complete();

                    // ReSharper disable once RedundantJumpStatement
                    return;
                }
            }
        }


        /// <summary>
        /// Works like the OperationLog update, using the step key and the step persist manager.
        /// </summary>
        public void Update(OperationLogStep entity)
        {
            Argument.NotNull(entity, nameof(entity));

            using (var tx = TransactionFactory.CreateTransactionScope())
            {
                using (var conn = this._conn.AcquireConnection())
                {
                    var pm = new OperationLogStepPersistManager(conn);

                    conn.Open();

                    pm.UpdateObject(new OperationLogStepKey(entity.Id), entity.Accessor);

                    tx.Complete();

                    // ReSharper disable once RedundantJumpStatement
                    return;
                }
            }
        }


        /// <summary>
        /// Async form of Update(OperationLog): the connection is opened with tx and CommitAsync is
        /// called only after UpdateObjectAsync finishes.
        /// </summary>
        public async Task UpdateAsync(OperationLog entity, CancellationToken cancellationToken)
        {
            Argument.NotNull(entity, nameof(entity));

            using (var tx = TransactionFactory.CreateCommittableTransaction())
            {
                using (var conn = this._conn.AcquireConnection())
                {
                    await conn.OpenAsync(tx, cancellationToken)
                              .ConfigureAwait(false);
                    var pm = new OperationLogPersistManager(conn);

                    await pm.UpdateObjectAsync(new OperationLogKey(entity.Id), entity.Accessor, cancellationToken)
                            .ConfigureAwait(false);

                    await tx.CommitAsync()
                            .ConfigureAwait(false);
                }
            }
        }


        /// <summary>
        /// Async form of the step update, using the same open, write and commit order as the other
        /// async writes.
        /// </summary>
        public async Task UpdateAsync(OperationLogStep entity, CancellationToken cancellationToken)
        {
            Argument.NotNull(entity, nameof(entity));

            using (var tx = TransactionFactory.CreateCommittableTransaction())
            {
                using (var conn = this._conn.AcquireConnection())
                {
                    await conn.OpenAsync(tx, cancellationToken)
                              .ConfigureAwait(false);
                    var pm = new OperationLogStepPersistManager(conn);

                    await pm.UpdateObjectAsync(new OperationLogStepKey(entity.Id), entity.Accessor, cancellationToken)
                            .ConfigureAwait(false);

                    await tx.CommitAsync()
                            .ConfigureAwait(false);
                }
            }
        }


        /// <summary>
        /// The batch size that RemoveAsync passes to DeleteHistoricalAsync.
        /// </summary>
        private const Int32 DeleteBatchSize = 1000;
        /// <summary>
        /// Set once by each constructor and shared by every method, and each method acquires and
        /// disposes its own connection from it.
        /// </summary>
        readonly ConnectionDispenser _conn;
    }
}
