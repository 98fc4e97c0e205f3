using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Threading;
using System.Threading.Tasks;

using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Scans.DbAccess;

namespace MELRERO.Data.Protect.Resolution.DbAccess
{
    [System.CodeDom.Compiler.GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class ResolutionResultPersistManager : PersistManagerBase
    {
        private const string CreateTempTableQuery = @"CREATE TABLE [#ResolutionResult] ( [id] [int] NULL, [uid] [uniqueidentifier] NOT NULL, [code] [int] NOT NULL, [created] [datetime] NOT NULL, [discoveryFilterName] [nvarchar](4000) COLLATE DATABASE_DEFAULT NOT NULL, [discoveryFilterType] [int] NOT NULL, [machineGroupName] [nvarchar](255) COLLATE DATABASE_DEFAULT NULL, [message] [nvarchar](MAX) COLLATE DATABASE_DEFAULT NULL, [nativeCode] [int] NULL, [scanId] [int] NOT NULL )";
        private const string BulkInsertAndSelectQuery = @"INSERT INTO [dbo].[ResolutionResult] ( [uid], [code], [created], [discoveryFilterName], [discoveryFilterType], [machineGroupName], [message], [nativeCode], [scanId] ) OUTPUT INSERTED.[id], INSERTED.[uid], INSERTED.[code], INSERTED.[created], INSERTED.[discoveryFilterName], INSERTED.[discoveryFilterType], INSERTED.[machineGroupName], INSERTED.[message], INSERTED.[nativeCode], INSERTED.[scanId] SELECT candidate.[uid], candidate.[code], candidate.[created], candidate.[discoveryFilterName], candidate.[discoveryFilterType], candidate.[machineGroupName], candidate.[message], candidate.[nativeCode], candidate.[scanId] FROM [#ResolutionResult] AS candidate; DROP TABLE [#ResolutionResult];";
        private const string SelectByIdsQuery = @"SELECT rr.[id], rr.[uid], rr.[code], rr.[created], rr.[discoveryFilterName], rr.[discoveryFilterType], rr.[machineGroupName], rr.[message], rr.[nativeCode], rr.[scanId] FROM [dbo].[ResolutionResult] AS rr INNER JOIN @pids AS candidates ON rr.[id] = candidates.[Id]; SELECT DISTINCT scan.[ScanID], scan.[ScanDate], scan.[ScanXMLVersion], scan.[ScanXMLDate], scan.[ScanUser], scan.[ScanScannerVersion], scan.[ScanName], scan.[ScanfavKey], scan.[ScanTemplateID], scan.[scanType], scan.[ScanConsoleID], scan.[ScanGuid], scan.[AssetScanTemplateId], scan.[receivedResultCount], scan.[expectedResultTotal], scan.[receivedResolutionResultCount], scan.[expectedResolutionResultTotal], scan.[userSid], scan.[sourceType], scan.[started] FROM [dbo].[Scans] AS scan INNER JOIN [dbo].[ResolutionResult] AS rr ON scan.[ScanID] = rr.[scanId] INNER JOIN @pids AS candidates ON rr.[id] = candidates.[Id];";

        internal ResolutionResultPersistManager(Connection connection)
            : base(connection)
        {
        }

        internal Task BulkInsertAsync(IEnumerable<ResolutionResultAccessor> accessors, CancellationToken cancellationToken)
        {
            return base.BulkInsertAsync("[#ResolutionResult]", accessors, ResolutionResultAccessor.CreateBulkCopyColumnMappings, cancellationToken);
        }

        internal async Task CreateTempTableAsync(CancellationToken cancellationToken)
        {
            using (SqlCommand cmd = CreateCreateTempTableCommand())
            {
                await this.ExecuteNonQueryAsync(cmd, false, cancellationToken).ConfigureAwait(false);
            }
        }

        internal async Task<IList<ResolutionResultAccessor>> BulkInsertAndSelectAsync(CancellationToken cancellationToken)
        {
            using (SqlCommand cmd = CreateBulkInsertAndSelectCommand())
            {
                return await this.PopulateListAsync<ResolutionResultAccessor>(cmd, cancellationToken).ConfigureAwait(false);
            }
        }

        internal async Task<Tuple<IList<ResolutionResultAccessor>, IList<ScansAccessor>>> SelectByIdsAsync(IdCollection ids, CancellationToken cancellationToken)
        {
            if (ids == null)
            {
                throw new ArgumentNullException("ids");
            }

            using (SqlCommand cmd = CreateSelectByIdsCommand(ids))
            {
                return await this.PopulateMultipleResultListAsync<ResolutionResultAccessor, ScansAccessor>(cmd, cancellationToken).ConfigureAwait(false);
            }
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

        private static SqlCommand CreateBulkInsertAndSelectCommand()
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(BulkInsertAndSelectQuery);
                cmd.CommandType = CommandType.Text;

                return cmd;
            }
            catch (Exception)
            {
                cmd?.Dispose();
                throw;
            }
        }

        private static SqlCommand CreateSelectByIdsCommand(IdCollection ids)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(SelectByIdsQuery);
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Add(
                        new SqlParameter("@pids", SqlDbType.Structured)
                        {
                            TypeName = "[dbo].[IdSelection]"
                        })
                    .Value = ids;

                return cmd;
            }
            catch (Exception)
            {
                cmd?.Dispose();
                throw;
            }
        }
        internal async Task BulkMergeAsync(IDictionary<Guid, ResolutionResultAccessor> candidateDefinitions, CancellationToken cancellationToken)
        {
            // Create temp table.
            await this.CreateTempTableAsync(cancellationToken).ConfigureAwait(false);

            // Insert discovery.
            await this.BulkInsertAsync(candidateDefinitions.Values, cancellationToken).ConfigureAwait(false);

            // Retrieve ids from discovery.
            IList<ResolutionResultAccessor> accessors = await this.BulkInsertAndSelectAsync(cancellationToken).ConfigureAwait(false);

            // Replay the discovery ids.
            foreach (ResolutionResultAccessor resolutionResultAccessor in accessors)
            {
                candidateDefinitions[resolutionResultAccessor.Uid]._data.Id = resolutionResultAccessor.Id;
            }
        }
    }
}
