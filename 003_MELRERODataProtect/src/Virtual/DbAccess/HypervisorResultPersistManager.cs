using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Protect.Virtual.DbAccess
{
    /// <summary>
    /// Manager for the Virtual.HypervisorResult object. Handles inserting, updating, and selecting based upon a variety
    /// of criteria.
    /// </summary>
    [GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class HypervisorResultPersistManager : PersistManagerBase
    {
        #region Constants

        private const string CreateTempTableQuery = @"
            CREATE TABLE [#HypervisorResult] (
                [id] [int] NOT NULL,
                [hypervisorId] [int] NOT NULL,
                [metadataDate] [datetime] NULL,
                [resultStatus] [int] NOT NULL,
                [scanDate] [datetime] NOT NULL,
                [errorMessage] [nvarchar](MAX) COLLATE DATABASE_DEFAULT NULL
            )";

        private const string BulkMergeAndSelectQuery = @"
            UPDATE [Virtual].[HypervisorResult] WITH (TABLOCKX)
            SET [metadataDate] = candidate.[metadataDate],
                [resultStatus] = candidate.[resultStatus],
                [scanDate] = candidate.[scanDate],
                [errorMessage] = candidate.[errorMessage]
            FROM [Virtual].[HypervisorResult] AS existing
            INNER JOIN [#HypervisorResult] AS candidate ON existing.[hypervisorId] = candidate.[hypervisorId]
            WHERE candidate.[scanDate] > existing.[scanDate];

            INSERT INTO [Virtual].[HypervisorResult] WITH (TABLOCKX) (
                [hypervisorId],
                [metadataDate],
                [resultStatus],
                [scanDate],
                [errorMessage]
            )
            SELECT candidate.[hypervisorId],
                   candidate.[metadataDate],
                   candidate.[resultStatus],
                   candidate.[scanDate],
                   candidate.[errorMessage]
            FROM [#HypervisorResult] AS candidate
            LEFT OUTER JOIN [Virtual].[HypervisorResult] AS existing ON existing.[hypervisorId] = candidate.[hypervisorId]
            WHERE existing.[id] IS NULL;

            SELECT existing.[id],
                   existing.[hypervisorId],
                   existing.[metadataDate],
                   existing.[resultStatus],
                   existing.[scanDate],
                   existing.[errorMessage]
            FROM [Virtual].[HypervisorResult] AS existing
            INNER JOIN [#HypervisorResult] AS candidates ON existing.[hypervisorId] = candidates.[hypervisorId]
                AND existing.[scanDate] = candidates.[scanDate];

            DROP TABLE [#HypervisorResult];";

        private const string SelectByHypervisorIdsQuery = @"
            SELECT hypervisorResult.[id],
                   hypervisorResult.[hypervisorId],
                   hypervisorResult.[metadataDate],
                   hypervisorResult.[resultStatus],
                   hypervisorResult.[scanDate],
                   hypervisorResult.[errorMessage]
            FROM [Virtual].[HypervisorResult] AS hypervisorResult
            INNER JOIN @pids AS candidate ON candidate.[Id] = hypervisorResult.[hypervisorId];

            SELECT hypervisor.[id], hypervisor.[name], hypervisor.[port], hypervisor.[vCenterServerId], hypervisor.[ipAddress], hypervisor.[cpuCount], hypervisor.[memoryMB], hypervisor.[totalDiskSpace], hypervisor.[hypervisorVersion], hypervisor.[processorSpeed], hypervisor.[hostSystemName], hypervisor.[isInMaintenanceMode], hypervisor.[version], hypervisor.[certificateThumbprint]
            FROM [Virtual].[Hypervisor] AS hypervisor
            INNER JOIN @pids AS candidate ON candidate.[Id] = hypervisor.[id];

            SELECT DISTINCT vCenterServer.[id], vCenterServer.[name], vCenterServer.[port], vCenterServer.[version], vCenterServer.[certificateThumbprint]
            FROM [Virtual].[VCenterServer] AS vCenterServer
            INNER JOIN [Virtual].[Hypervisor] AS hypervisor ON hypervisor.[vCenterServerId] = vCenterServer.[id]
            INNER JOIN @pids AS candidate ON candidate.[Id] = hypervisor.[id];";

        #endregion

        #region Class methods

        internal async Task<IList<HypervisorResultAccessor>> BulkMergeAndSelectAsync(
            IEnumerable<HypervisorResultAccessor> accessors,
            CancellationToken cancellationToken)
        {
            await CreateTempTableAsync(cancellationToken).ConfigureAwait(false);
            await BulkInsertAsync(accessors, cancellationToken).ConfigureAwait(false);
            return await BulkMergeAndSelectAsync(cancellationToken).ConfigureAwait(false);
        }

        #endregion

        #region Constructors

        internal HypervisorResultPersistManager(Connection connection)
            : base(connection)
        {
        }

        #endregion

        #region Instance methods

        internal Task BulkInsertAsync(
            IEnumerable<HypervisorResultAccessor> accessors,
            CancellationToken cancellationToken)
        {
            return BulkInsertAsync(
                "#HypervisorResult",
                accessors,
                HypervisorResultAccessor.CreateBulkCopyColumnMappings,
                cancellationToken);
        }

        internal async Task CreateTempTableAsync(CancellationToken cancellationToken)
        {
            using var cmd = CreateCreateTempTableCommand();
            await ExecuteNonQueryAsync(cmd, false, cancellationToken).ConfigureAwait(false);
        }

        internal async Task<IList<HypervisorResultAccessor>> BulkMergeAndSelectAsync(
            CancellationToken cancellationToken)
        {
            using var cmd = CreateBulkMergeAndSelectCommand();
            return await PopulateListAsync<HypervisorResultAccessor>(cmd, cancellationToken).ConfigureAwait(false);
        }

        internal async Task<Tuple<IList<HypervisorResultAccessor>, IList<HypervisorAccessor>, IList<VCenterServerAccessor>>> SelectByHypervisorIdsAsync(
            IdCollection ids,
            CancellationToken cancellationToken)
        {
            if (ids is null)
            {
                throw new ArgumentNullException(nameof(ids));
            }

            using var cmd = CreateSelectByHypervisorIdsCommand(ids);
            return await PopulateMultipleResultListAsync<HypervisorResultAccessor, HypervisorAccessor, VCenterServerAccessor>(
                cmd,
                cancellationToken).ConfigureAwait(false);
        }

        private static SqlCommand CreateCreateTempTableCommand()
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(CreateTempTableQuery);
                cmd.CommandType = CommandType.Text;

                return cmd;
            }
            catch (Exception)
            {
                cmd?.Dispose();
                throw;
            }
        }

        private static SqlCommand CreateBulkMergeAndSelectCommand()
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(BulkMergeAndSelectQuery);
                cmd.CommandType = CommandType.Text;

                return cmd;
            }
            catch (Exception)
            {
                cmd?.Dispose();
                throw;
            }
        }

        private static SqlCommand CreateSelectByHypervisorIdsCommand(
            IdCollection ids)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(SelectByHypervisorIdsQuery);
                cmd.CommandType = CommandType.Text;

                cmd.Parameters.Add(
                    new SqlParameter(
                        "@pids",
                        SqlDbType.Structured)
                    {
                        TypeName = "[dbo].[IdSelection]",
                    }).Value = ids;

                return cmd;
            }
            catch (Exception)
            {
                cmd?.Dispose();
                throw;
            }
        }

        #endregion
    }
}
