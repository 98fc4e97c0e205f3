using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Protect.AssetInventory.Device.DbAccess
{
    [GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class AssetValueSelectionPersistManager
        :
        PersistManagerBase
    {
        private const string CreateTempTableQuery = @"CREATE TABLE [#AssetValueSelection] ( [id] INT NOT NULL, [assetValueCommonUid] UNIQUEIDENTIFIER NOT NULL, [scanMachineId] INT NOT NULL, [assetDefinitionId] INT NOT NULL, [instance] SMALLINT NOT NULL, [value] SQL_VARIANT NULL, [assetValueCommonId] INT NULL )";


        internal AssetValueSelectionPersistManager(Connection connection) : base(connection)
        {
        }

        internal Task BulkInsertAsync(
            IEnumerable<AssetValueSelectionAccessor> accessors,
            System.Threading.CancellationToken cancellationToken
            )
        {
            return BulkInsertAsync(
                @"#AssetValueSelection",
                accessors,
                AssetValueSelectionAccessor.CreateBulkCopyColumnMappings,
                cancellationToken
                );
        }

        internal async Task CreateTempTableAsync(
            System.Threading.CancellationToken cancellationToken
            )
        {
            using(var cmd = CreateCreateTempTableCommand())
            {
                await ExecuteNonQueryAsync(
                    cmd,
                    false,
                    cancellationToken
                    ).ConfigureAwait(false);
            }
        }

        private static SqlCommand CreateCreateTempTableCommand()
        {
            SqlCommand command = null;

            try
            {
                command = DbCommandFactory.Create(
                    CreateTempTableQuery
                    );

                command.CommandType = CommandType.Text;
                
                return command;
            }
            catch(Exception)
            {
                if(command != null)
                {
                    command.Dispose();
                }

                throw;
            }
        }

        internal static async Task BulkInsertAsync(
            Connection connection,
            IEnumerable<AssetValueSelectionAccessor> accessors,
            System.Threading.CancellationToken cancellationToken
            )
        {
            var mgr = new AssetValueSelectionPersistManager(
                connection
                );

            await mgr.CreateTempTableAsync(
                cancellationToken
                ).ConfigureAwait(false);

            await mgr.BulkInsertAsync(
                accessors, 
                cancellationToken
                ).ConfigureAwait(false);
        }
    }
}
