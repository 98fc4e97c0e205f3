/*
 * Loads stored resolution results and their scans for a set of imported records and returns them
 * as one export model. Ids come from the caller's records, one dispensed connection is opened for
 * a single select, and the two accessor lists it returns are bound into a
 * ResolutionResultExportModel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Data.Configuration;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Services.ImportExport;

namespace MELRERO.Data.Protect.Resolution
{
    public sealed class DbResolutionResultRepository : IResolutionResultRepository, IRepository
    {
        private readonly ConnectionDispenser _conn;

        public DbResolutionResultRepository()
            : this(DatabaseConfiguration.ConnectionString)
        {
        }

        public DbResolutionResultRepository(string connectionString)
        {
            _conn = new ConnectionDispenser(connectionString);
        }

        public DbResolutionResultRepository(Connection connection)
        {
            _conn = new ConnectionDispenser(connection);
        }

        public async Task<ResolutionResultExportModel> FindAsync(IEnumerable<ResultImportExport> resultImportExports, CancellationToken cancellationToken)
        {
            Argument.NotNull(resultImportExports, nameof(resultImportExports));

            // Only EntityId1 of each record is used as a key.
            var ids = new IdCollection(resultImportExports.Select(rie => rie.EntityId1));

            // With no ids, no connection is opened and the caller gets null, not an empty model.
            if (ids.Count == 0)
            {
                return null;
            }

            Tuple<IList<DbAccess.ResolutionResultAccessor>, IList<Scans.DbAccess.ScansAccessor>> result;
            // The connection is disposed before binding, so binding works only on the lists
            // already read.
            using (var conn = _conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
                var resolutionResultPersistManager = new DbAccess.ResolutionResultPersistManager(conn);
                result = await resolutionResultPersistManager.SelectByIdsAsync(ids, cancellationToken).ConfigureAwait(false);
            }

            return ResolutionResultExportModel.Bind(result.Item1, result.Item2);
        }
    }
}
