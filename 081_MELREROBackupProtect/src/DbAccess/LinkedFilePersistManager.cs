namespace MELRERO.Backup.Protect.DbAccess
{
    using MELRERO.Data.DbAccessLayer;
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using System.Threading.Tasks;

    [GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class LinkedFilePersistManager : PersistManagerBase
    {
        private const string CreateTempTableQuery = @"CREATE TABLE [#LinkedFile] ( [id] INT NOT NULL, [linkType] INT NOT NULL, [name] NVARCHAR(4000) COLLATE DATABASE_DEFAULT NOT NULL )";
        private const string UpdateFilePathQuery = @"UPDATE discoveryFilter SET discoveryFilter.[name] = migrated.[name] FROM [dbo].[DiscoveryFilter] AS discoveryFilter INNER JOIN [#LinkedFile] AS migrated ON discoveryFilter.[id] = migrated.[id] WHERE migrated.[linkType] = 1; UPDATE scanTemplates SET scanTemplates.[scantFQFile] = migrated.[name] FROM [dbo].[ScanTemplates] AS scanTemplates INNER JOIN [#LinkedFile] AS migrated ON scanTemplates.[scantID] = migrated.[id] WHERE migrated.[linkType] = 2; DROP TABLE [#LinkedFile];";
        private const string SelectWithFileReferenceTypeQuery = @"SELECT [id], 1 AS type, [name] FROM [dbo].[DiscoveryFilter] WHERE [type] IN (6, 7,8, 9,13, 15) UNION SELECT [scantID], 2 AS type, [scantFQFile] FROM [dbo].[ScanTemplates] WHERE [scantFQFile] IS NOT NULL";

        internal LinkedFilePersistManager(MELRERO.Data.DbAccessLayer.Connection connection) : base(connection)
        {
        }

        internal Task BulkInsertAsync(IEnumerable<LinkedFileAccessor> accessors, CancellationToken cancellationToken)
        {
            return base.BulkInsertAsync<LinkedFileAccessor>("[#LinkedFile]", accessors, new Action<SqlBulkCopyColumnMappingCollection>(LinkedFileAccessor.CreateBulkCopyColumnMappings), cancellationToken);
        }

        internal async Task CreateTempTableAsync(CancellationToken cancellationToken)
        {
            using (var cmd = CreateCreateTempTableCommand())
            {
                await base.ExecuteNonQueryAsync(cmd, false, cancellationToken).ConfigureAwait(false);
            }
        }

        internal async Task UpdateFilePathAsync(CancellationToken cancellationToken)
        {
            using (var cmd = CreateUpdateFilePathCommand())
            {
                await base.ExecuteNonQueryAsync(cmd, false, cancellationToken).ConfigureAwait(false);
            }
        }

        internal async Task<IList<LinkedFileAccessor>> SelectWithFileReferenceTypeAsync(CancellationToken cancellationToken)
        {
            using (var cmd = CreateSelectWithFileReferenceTypeCommand())
            {
                return await base.PopulateListAsync<LinkedFileAccessor>(cmd, cancellationToken).ConfigureAwait(false);
            }
        }

        private static SqlCommand CreateCreateTempTableCommand()
        {
            SqlCommand cmd = null;

            try
            {
                cmd = MELRERO.Data.DbAccessLayer.DbCommandFactory.Create(CreateTempTableQuery);

                cmd.CommandType = CommandType.Text;

                return cmd;
            }
            catch (Exception)
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }

                throw;
            }
        }

        private static SqlCommand CreateUpdateFilePathCommand()
        {
            SqlCommand cmd = null;

            try
            {
                cmd = MELRERO.Data.DbAccessLayer.DbCommandFactory.Create(UpdateFilePathQuery);

                cmd.CommandType = CommandType.Text;

                return cmd;
            }
            catch (Exception)
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }

                throw;
            }
        }
        private static SqlCommand CreateSelectWithFileReferenceTypeCommand()
        {
            SqlCommand cmd = null;

            try
            {
                cmd = MELRERO.Data.DbAccessLayer.DbCommandFactory.Create(SelectWithFileReferenceTypeQuery);

                cmd.CommandType = CommandType.Text;

                return cmd;
            }
            catch (Exception)
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }

                throw;
            }
        }
    }
}
