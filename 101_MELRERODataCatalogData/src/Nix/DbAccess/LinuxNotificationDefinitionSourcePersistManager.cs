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
    internal sealed class LinuxNotificationDefinitionSourcePersistManager : PersistManagerBase
    {
        private const string CreateTempTableQuery = @"CREATE TABLE [#LinuxNotificationDefinitionSource] ( [NotificationId] UNIQUEIDENTIFIER NOT NULL, [Name] NVARCHAR(255) COLLATE DATABASE_DEFAULT NOT NULL, [Posted] DATETIME2, [Revised] DATETIME2 NULL, [Updated] DATETIME2 NOT NULL )";

        internal LinuxNotificationDefinitionSourcePersistManager(Connection connection)
            : base(connection)
        {
        }

        internal Task BulkInsertAsync(IEnumerable<LinuxNotificationDefinitionSourceAccessor> accessors, CancellationToken cancellationToken)
        {
            return this.BulkInsertAsync<LinuxNotificationDefinitionSourceAccessor>("#LinuxNotificationDefinitionSource", accessors, LinuxNotificationDefinitionSourceAccessor.CreateBulkCopyColumnMappings, cancellationToken);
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
