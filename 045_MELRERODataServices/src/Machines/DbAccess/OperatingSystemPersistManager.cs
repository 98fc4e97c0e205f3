#pragma warning disable 1591

namespace MELRERO.Data.Services.Machines.DbAccess
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Diagnostics.CodeAnalysis;
    using System.Threading;
    using System.Threading.Tasks;
    using MELRERO.Core;
    using MELRERO.Data.DbAccessLayer;
    using MELRERO.Data.DbAccessLayer.Exceptions;
    using Microsoft.SqlServer.Server;
    using CodeGenHelpers = MELRERO.Data.DbAccessLayer.CodeGenHelpers;


    /// <summary>
    /// Implementation of the 'OperatingSystem_CreateTempTable', 'OperatingSystem_BulkInsert', 'OperatingSystem_BulkMergeAndSelect' DBAL command set.
    /// </summary>
    [GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class OperatingSystemPersistManager : PersistManagerBase
    {
        private const String CreateTempTableQuery = @"CREATE TABLE [#OperatingSystem] ( [id] INT NOT NULL, [name] NVARCHAR(255) COLLATE DATABASE_DEFAULT NOT NULL, [servicePack] NVARCHAR(255) COLLATE DATABASE_DEFAULT NOT NULL, [ordinal] INT NULL )";
        private const String BulkMergeAndSelectQuery = @"DECLARE @osProduct AS TABLE ([id] INT NOT NULL, [name] NVARCHAR(255) NOT NULL); INSERT INTO @osProduct SELECT DISTINCT prod.[prodID] AS id, prod.[prodName] AS name FROM [dbo].[Products] AS prod WITH (TABLOCKX) INNER JOIN [#OperatingSystem] AS candidate ON candidate.[name] = prod.[prodName]; INSERT INTO [dbo].[Products] ( [prodName], [prodIsCustom] ) OUTPUT INSERTED.[prodID] AS id, INSERTED.[prodName] AS name INTO @osProduct SELECT DISTINCT candidate.[name] AS [prodName], 0 AS [prodIsCustom] FROM [#OperatingSystem] AS candidate LEFT OUTER JOIN @osProduct AS existing ON existing.[name] = candidate.[name] WHERE existing.[name] IS NULL; DECLARE @osSp AS TABLE ([id] INT NOT NULL, [name] NVARCHAR(50) NOT NULL); INSERT INTO @osSp SELECT DISTINCT sp.[spID] AS id, sp.[spName] AS name FROM [dbo].[ServicePacks] AS sp WITH (TABLOCKX) INNER JOIN [#OperatingSystem] AS candidate ON candidate.[servicePack] = sp.[spName]; INSERT INTO [dbo].[ServicePacks] ( [spName] ) OUTPUT INSERTED.[spID] AS id, INSERTED.[spName] AS spName INTO @osSp SELECT DISTINCT candidate.[servicePack] AS [spName] FROM [#OperatingSystem] AS candidate LEFT OUTER JOIN @osSp AS existing ON existing.[name] = candidate.[servicePack] WHERE existing.[name] IS NULL; DECLARE @osProductLevel AS TABLE ([id] INT NOT NULL, [prodId] INT NOT NULL, [spId] INT NOT NULL, [ordinal] INT NULL); INSERT INTO @osProductLevel SELECT DISTINCT existing.[spplID], osProd.[id] AS [prodId], osSp.[id] AS [spId], existing.[spplOrdinal] AS [ordinal] FROM [dbo].[LinkSPProduct] AS existing WITH (TABLOCKX) INNER JOIN @osProduct AS osProd ON osProd.[id] = existing.[spplProdID] INNER JOIN @osSp AS osSp ON osSp.[id] = existing.[spplspID] INNER JOIN [#OperatingSystem] AS candidate ON osSp.[name] = candidate.[servicePack] AND osProd.[name] = candidate.[name]; INSERT INTO [dbo].[LinkSPProduct] ( [spplprodID], [spplspId], [spplOrdinal] ) OUTPUT INSERTED.[spplID] AS id, INSERTED.[spplprodID] AS prodId, INSERTED.[spplspId] AS spId, INSERTED.[spplOrdinal] AS ordinal INTO @osProductLevel SELECT DISTINCT osProd.[id] AS [spplprodID], osSp.[id] AS [spplspID], candidate.[ordinal] AS [spplOrdinal] FROM [#OperatingSystem] AS candidate INNER JOIN @osProduct AS osProd ON candidate.[name] = osProd.[name] INNER JOIN @osSp AS osSp ON candidate.[servicePack] = osSp.[name] LEFT OUTER JOIN @osProductLevel AS existing ON existing.[prodId] = osProd.[id] AND existing.[spId] = osSp.[id] WHERE existing.[id] IS NULL; SELECT prodlevel.[id] AS [id], new.[name], new.[servicePack], prodlevel.[ordinal] FROM [#OperatingSystem] AS new INNER JOIN @osProduct AS prod ON new.[name] = prod.[name] INNER JOIN @osSp AS sp ON new.[servicePack] = sp.[name] LEFT OUTER JOIN @osProductLevel AS prodlevel ON prodlevel.[prodId] = prod.[id] AND prodlevel.[spId] = sp.[id]";


        // ----- Public methods -----
        internal Task BulkInsertAsync(IEnumerable<OperatingSystemAccessor> accessors, CancellationToken cancellationToken)
        {
            return base.BulkInsertAsync<OperatingSystemAccessor>("#OperatingSystem", accessors, OperatingSystemAccessor.CreateBulkCopyColumnMappings, cancellationToken);
        }


        internal async Task CreateTempTableAsync(CancellationToken cancellationToken)
        {
            using (var cmd = CreateCreateTempTableCommand())
            {
                await base.ExecuteNonQueryAsync(cmd, false, cancellationToken)
                          .ConfigureAwait(false);
            }
        }


        internal async Task<IList<OperatingSystemAccessor>> BulkMergeAndSelectAsync(CancellationToken cancellationToken)
        {
            using (var cmd = CreateBulkMergeAndSelectCommand())
            {
                return await base.PopulateListAsync<OperatingSystemAccessor>(cmd, cancellationToken)
                                 .ConfigureAwait(false);
            }
        }


        // ----- Private methods -----
        private static SqlCommand CreateCreateTempTableCommand()
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(CreateTempTableQuery);
                cmd.CommandType = CommandType.Text;
                return cmd;
            }
            catch (Exception /* ignore */)
            {
                if (cmd != null)
                    cmd.Dispose();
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
            catch (Exception /* ignore */)
            {
                if (cmd != null)
                    cmd.Dispose();
                throw;
            }
        }


        // ----- Combined command: temp table, bulk insert, merge and select -----
        internal async Task<IList<OperatingSystemAccessor>> BulkMergeAsync(IEnumerable<OperatingSystemAccessor> accessors, CancellationToken cancellationToken)
        {
            await CreateTempTableAsync(cancellationToken).ConfigureAwait(false);
            await BulkInsertAsync(accessors, cancellationToken).ConfigureAwait(false);
            return await BulkMergeAndSelectAsync(cancellationToken).ConfigureAwait(false);
        }


        // ----- Ctors -----
        internal OperatingSystemPersistManager(Connection connection) : base(connection)
        {
        }
    }
}
