using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Threading.Tasks;
using System.Transactions;
using MELRERO.Core;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Properties;

namespace MELRERO.Data.Protect.Virtual.DbAccess
{
    [System.CodeDom.Compiler.GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class BulletinDeploymentPersistManager : PersistManagerBase
    {
        private const string BulkMergeQuery = "UPDATE [Virtual].[BulletinDeployment] SET [bulletinId] = candidate.[bulletinId], [hypervisorId] = candidate.[hypervisorId], [installDate] = candidate.[installDate], [userName] = candidate.[userName] FROM [Virtual].[BulletinDeployment] AS existing INNER JOIN [#BulletinDeployment] AS candidate ON existing.[bulletinId] = candidate.[bulletinId] AND existing.[hypervisorId] = candidate.[hypervisorId] WHERE candidate.[installDate] > existing.[installDate]; INSERT INTO [Virtual].[BulletinDeployment] ( [bulletinId], [hypervisorId], [installDate], [userName] ) SELECT candidate.[bulletinId], candidate.[hypervisorId], candidate.[installDate], candidate.[userName] FROM [#BulletinDeployment] AS candidate LEFT OUTER JOIN [Virtual].[BulletinDeployment] AS existing ON existing.[bulletinId] = candidate.[bulletinId] AND existing.[hypervisorId] = candidate.[hypervisorId] WHERE existing.[bulletinId] IS NULL; DROP TABLE [#BulletinDeployment];";

        private const string CreateTempTableQuery = "CREATE TABLE [#BulletinDeployment] ( [bulletinId] INT NOT NULL, [hypervisorId] INT NOT NULL, [installDate] DATETIME NOT NULL, [userName] NVARCHAR(255) COLLATE DATABASE_DEFAULT NOT NULL )";

        internal BulletinDeploymentPersistManager(Connection connection)
            : base(connection)
        {
        }

        internal Task BulkInsertAsync(IEnumerable<BulletinDeploymentAccessor> accessors, System.Threading.CancellationToken cancellationToken)
        {
            return BulkInsertAsync("#BulletinDeployment", accessors, BulletinDeploymentAccessor.CreateBulkCopyColumnMappings, cancellationToken);
        }

        internal async Task BulkMergeAsync(System.Threading.CancellationToken cancellationToken)
        {
            using (SqlCommand cmd = CreateBulkMergeCommand())
            {
                await ExecuteNonQueryAsync(cmd, false, cancellationToken).ConfigureAwait(false);
            }

        }

        internal async Task CreateTempTableAsync(System.Threading.CancellationToken cancellationToken)
        {
            using (SqlCommand cmd = CreateCreateTempTableCommand())
            {
                await ExecuteNonQueryAsync(cmd, false, cancellationToken).ConfigureAwait(false);
            }

        }

        private static SqlCommand CreateBulkMergeCommand()
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(BulkMergeQuery);
                cmd.CommandType = CommandType.Text;
                return cmd;
            }
            catch (Exception)
            {
                cmd?.Dispose();
                throw;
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

        internal async Task BulkMergeAsync(IEnumerable<BulletinDeploymentAccessor> accessors, System.Threading.CancellationToken cancellationToken)
        {
            await CreateTempTableAsync(cancellationToken).ConfigureAwait(false);
            await BulkInsertAsync(accessors, cancellationToken).ConfigureAwait(false);
            await BulkMergeAsync(cancellationToken).ConfigureAwait(false);
        }
    }
}
