using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.CatalogData.Nix.DbAccess
{
    [GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class LinuxPatchPlatformDefinitionSourcePersistManager : PersistManagerBase
    {
        private const string CreateTempTableQuery = @"CREATE TABLE [#LinuxPatchPlatformDefinitionSource] ( [PatchId] UNIQUEIDENTIFIER NOT NULL, [PlatformId] UNIQUEIDENTIFIER NOT NULL )";

        internal LinuxPatchPlatformDefinitionSourcePersistManager(Connection connection)
            : base(connection)
        {
        }

        internal Task BulkInsertAsync(IEnumerable<LinuxPatchPlatformDefinitionSourceAccessor> accessors, CancellationToken cancellationToken)
        {
            return this.BulkInsertAsync<LinuxPatchPlatformDefinitionSourceAccessor>("#LinuxPatchPlatformDefinitionSource", accessors, LinuxPatchPlatformDefinitionSourceAccessor.CreateBulkCopyColumnMappings, cancellationToken);
        }

        internal async Task CreateTempTableAsync(CancellationToken cancellationToken)
        {
            using (var cmd = CreateCreateTempTableCommand())
            {
                await this.ExecuteNonQueryAsync(cmd, false, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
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
                if (cmd != null)
                {
                    cmd.Dispose();
                }

                throw;
            }
        }
    }
}
