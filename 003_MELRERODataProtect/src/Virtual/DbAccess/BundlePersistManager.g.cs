namespace MELRERO.Data.Protect.Virtual.DbAccess
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data;
    using System.Data.SqlClient;
    using System.Threading;
    using System.Threading.Tasks;
    using global::MELRERO.Data.DbAccessLayer;

    [GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class BundlePersistManager : PersistManagerBase
    {
        internal BundlePersistManager(Connection connection)
            : base(connection)
        {
        }

        private const string CreateTempTableQuery = "CREATE TABLE [#Bundle] ( [id] [int] NOT NULL, [bundleId] [nvarchar](255) COLLATE DATABASE_DEFAULT NOT NULL, [bundleVersion] [nvarchar](50) COLLATE DATABASE_DEFAULT NOT NULL, [hostDaemonRestart] [bit] NOT NULL, [maintenanceMode] [bit] NOT NULL, [name] [nvarchar](255) COLLATE DATABASE_DEFAULT NOT NULL, [platform] [nvarchar](255) COLLATE DATABASE_DEFAULT NULL, [rebootRequired] [bit] NOT NULL, [url] [nvarchar](4000) COLLATE DATABASE_DEFAULT NULL, [size] [bigint] NOT NULL, [vendor] [nvarchar](255) COLLATE DATABASE_DEFAULT NULL, )";

        internal Task BulkInsertAsync(System.Collections.Generic.IEnumerable<BundleAccessor> accessors, CancellationToken cancellationToken)
        {
            return this.BulkInsertAsync("#Bundle", accessors, BundleAccessor.CreateBulkCopyColumnMappings, cancellationToken);
        }

        internal async Task CreateTempTableAsync(CancellationToken cancellationToken)
        {
            using (var cmd = CreateCreateTempTableCommand())
            {
                await this.ExecuteNonQueryAsync(cmd, false, cancellationToken).ConfigureAwait(false);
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

        private const string BulkMergeAndSelectQuery = "UPDATE existing SET existing.[bundleVersion] = candidate.[bundleVersion], existing.[hostDaemonRestart] = candidate.[hostDaemonRestart], existing.[maintenanceMode] = candidate.[maintenanceMode], existing.[name] = candidate.[name], existing.[platform] = candidate.[platform], existing.[rebootRequired] = candidate.[rebootRequired], existing.[url] = candidate.[url], existing.[size] = candidate.[size], existing.[vendor] = candidate.[vendor] FROM [Virtual].[Bundle] AS existing INNER JOIN [#Bundle] AS candidate ON candidate.[bundleId] = existing.[bundleId]; INSERT INTO [Virtual].[Bundle] ( [bundleId], [bundleVersion], [hostDaemonRestart], [maintenanceMode], [name], [platform], [rebootRequired], [url], [size], [vendor] ) SELECT candidate.[bundleId], candidate.[bundleVersion], candidate.[hostDaemonRestart], candidate.[maintenanceMode], candidate.[name], candidate.[platform], candidate.[rebootRequired], candidate.[url], candidate.[size], candidate.[vendor] FROM [#Bundle] AS candidate LEFT OUTER JOIN [Virtual].[Bundle] AS existing ON candidate.[bundleId] = existing.[bundleId] WHERE existing.[bundleId] IS NULL; SELECT existing.[id], existing.[bundleId], existing.[bundleVersion], existing.[hostDaemonRestart], existing.[maintenanceMode], existing.[name], existing.[platform], existing.[rebootRequired], existing.[url], existing.[size], existing.[vendor] FROM [Virtual].[Bundle] AS existing INNER JOIN [#Bundle] AS new ON new.[bundleId] = existing.[bundleId]; DROP TABLE [#Bundle];";

        internal async Task<System.Collections.Generic.IList<BundleAccessor>> BulkMergeAndSelectAsync(CancellationToken cancellationToken)
        {
            using (var cmd = CreateBulkMergeAndSelectCommand())
            {
                return await this.PopulateListAsync<BundleAccessor>(cmd, cancellationToken).ConfigureAwait(false);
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
                if (cmd != null)
                {
                    cmd.Dispose();
                }

                throw;
            }
        }

        internal async Task<System.Collections.Generic.IList<BundleAccessor>> BulkMergeAndSelectAsync(System.Collections.Generic.IEnumerable<BundleAccessor> accessors, CancellationToken cancellationToken)
        {
            await this.CreateTempTableAsync(cancellationToken).ConfigureAwait(false);
            await this.BulkInsertAsync(accessors, cancellationToken).ConfigureAwait(false);
            return await this.BulkMergeAndSelectAsync(cancellationToken).ConfigureAwait(false);
        }
    }
}
