using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Threading;
using System.Threading.Tasks;

using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Protect.AssetInventory.Software.DbAccess
{
    [GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class SoftwareTitlePersistManager : PersistManagerBase
    {
        internal SoftwareTitlePersistManager(Connection connection)
            : base(connection)
        {
        }

        internal Task BulkInsertAsync(IEnumerable<SoftwareTitleAccessor> accessors, CancellationToken cancellationToken)
        {
            return base.BulkInsertAsync("#SoftwareTitle", accessors, SoftwareTitleAccessor.CreateBulkCopyColumnMappings, cancellationToken);
        }

        internal async Task CreateTempTableAsync(CancellationToken cancellationToken)
        {
            using (SqlCommand cmd = CreateCreateTempTableCommand())
            {
                await base.ExecuteNonQueryAsync(cmd, false, cancellationToken).ConfigureAwait(false);
            }
        }

        internal async Task<IList<SoftwareTitleAccessor>> BulkMergeAndSelectAsync(CancellationToken cancellationToken)
        {
            using (SqlCommand cmd = CreateBulkMergeAndSelectCommand())
            {
                return await base.PopulateListAsync<SoftwareTitleAccessor>(cmd, cancellationToken).ConfigureAwait(false);
            }
        }

        #region SQL

        #region CreateTempTable

        private const string CreateTempTableQuery =
@"CREATE TABLE [#SoftwareTitle]
(
    [id] INT NULL,

    [productCode] NVARCHAR(255) COLLATE DATABASE_DEFAULT NOT NULL,

    [name] NVARCHAR(255) COLLATE DATABASE_DEFAULT NOT NULL,

    [displayVersion] NVARCHAR(64) COLLATE DATABASE_DEFAULT NULL,

    [publisher] NVARCHAR(128) COLLATE DATABASE_DEFAULT NULL,

    [msiVersionNumber] INT NULL
)";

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
        #endregion // CreateTempTable

        #region BulkMergeAndSelect

        private const string BulkMergeAndSelectQuery = @"INSERT INTO [dbo].[SoftwareTitle] WITH (TABLOCKX)
(
    [productCode],

    [name],

    [displayVersion],

    [publisher],

    [msiVersionNumber]
)
SELECT candidate.[productCode],

    candidate.[name],

    candidate.[displayVersion],

    candidate.[publisher],

    candidate.[msiVersionNumber]
FROM [#SoftwareTitle] AS candidate
    LEFT OUTER JOIN [dbo].[SoftwareTitle] AS existing ON existing.[name] = candidate.[name]
        AND existing.[displayVersion] = candidate.[displayVersion]
        AND (existing.[publisher] = candidate.[publisher] OR (existing.[publisher] IS NULL AND candidate.[publisher] IS NULL))
WHERE existing.[name] IS NULL
    AND existing.[displayVersion] IS NULL
    AND existing.[publisher] IS NULL;

SELECT existing.[id],

    new.[productCode],

    new.[name],

    new.[displayVersion],

    new.[publisher],

    new.[msiVersionNumber]
FROM [dbo].[SoftwareTitle] AS existing
    INNER JOIN [#SoftwareTitle] AS new ON new.[name] = existing.[name]
        AND new.[displayVersion] = existing.[displayVersion]
        AND (new.[publisher] = existing.[publisher] OR (new.[publisher] IS NULL AND existing.[publisher] IS NULL));

DROP TABLE [#SoftwareTitle];";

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
        #endregion // BulkMergeAndSelect
        #endregion // SQL

        internal async Task<IList<SoftwareTitleAccessor>> BulkMergeAsync(ICollection<SoftwareTitleAccessor> accessors, CancellationToken cancellationToken)
        {
            await CreateTempTableAsync(cancellationToken).ConfigureAwait(false);
            await BulkInsertAsync(accessors, cancellationToken).ConfigureAwait(false);

            return await BulkMergeAndSelectAsync(cancellationToken).ConfigureAwait(false);
        }
    }
}
