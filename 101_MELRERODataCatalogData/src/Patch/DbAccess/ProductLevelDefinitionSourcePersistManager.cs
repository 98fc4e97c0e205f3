using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.CatalogData.Patch.DbAccess
{
    [GeneratedCode("DbalGenerator", "2.19.34467.0")]
	[SuppressMessage("Upgrade to .NET CSharp v9 Code Review", "IDE0001:Simplify name")]
	[SuppressMessage("Upgrade to .NET CSharp v9 Code Review", "IDE0007:Use implicit type")]
	internal sealed class ProductLevelDefinitionSourcePersistManager : PersistManagerBase
    {
        internal ProductLevelDefinitionSourcePersistManager(Connection connection) : base(connection)
        {
        }

        internal Task BulkInsertAsync(IEnumerable<ProductLevelDefinitionSourceAccessor> accessors, CancellationToken cancellationToken)
        {
            return base.BulkInsertAsync("#ProductLevelDefinitionSource", accessors, ProductLevelDefinitionSourceAccessor.CreateBulkCopyColumnMappings, cancellationToken);
        }

        private const string CreateTempTableQuery = "CREATE TABLE [#ProductLevelDefinitionSource] ( [endOfLife] DATETIME NULL, [productName] NVARCHAR(255) COLLATE DATABASE_DEFAULT NOT NULL, [isCustom] BIT NOT NULL, [productUid] UNIQUEIDENTIFIER NOT NULL, [levelUid] UNIQUEIDENTIFIER NOT NULL, [servicePackName] NVARCHAR(50) COLLATE DATABASE_DEFAULT NOT NULL, [ordinal] INT NULL, [lastRevisedOn] DATETIME NULL )";

        internal async Task CreateTempTableAsync(CancellationToken cancellationToken)
        {
            using (SqlCommand cmd = CreateCreateTempTableCommand())
            {
                await base.ExecuteNonQueryAsync(cmd, false, cancellationToken).ConfigureAwait(false);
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
            catch(Exception)
            {
                cmd?.Dispose();
                
                throw;
            }
        }
    }
}
