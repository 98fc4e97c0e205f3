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
    internal sealed class BulletinPersistManager : PersistManagerBase
    {
        internal BulletinPersistManager(Connection connection)
            : base(connection)
        {
        }

        private const string CreateTempTableQuery = "CREATE TABLE [#Bulletin] ( [id] [int] NOT NULL, [category] [tinyint] NOT NULL, [description] [nvarchar](max) COLLATE DATABASE_DEFAULT NULL, [bulletinId] [nvarchar](255) COLLATE DATABASE_DEFAULT NOT NULL, [kbUrl] [nvarchar](4000) COLLATE DATABASE_DEFAULT NOT NULL, [releaseDate] [datetime] NOT NULL, [releaseType] [tinyint] NOT NULL, [replacedBy] [nvarchar](255) COLLATE DATABASE_DEFAULT NULL, [severity] [tinyint] NOT NULL, [summary] [nvarchar](max) COLLATE DATABASE_DEFAULT NULL, [urgency] [tinyint] NOT NULL, [vendor] [nvarchar](255) COLLATE DATABASE_DEFAULT NOT NULL, )";

        internal Task BulkInsertAsync(System.Collections.Generic.IEnumerable<BulletinAccessor> accessors, CancellationToken cancellationToken)
        {
            return this.BulkInsertAsync("#Bulletin", accessors, BulletinAccessor.CreateBulkCopyColumnMappings, cancellationToken);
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

        private const string BulkMergeAndSelectQuery = "UPDATE existing SET existing.[category] = candidate.[category], existing.[description] = candidate.[description], existing.[bulletinId] = candidate.[bulletinId], existing.[kbUrl] = candidate.[kbUrl], existing.[releaseDate] = candidate.[releaseDate], existing.[releaseType] = candidate.[releaseType], existing.[replacedBy] = candidate.[replacedBy], existing.[severity] = candidate.[severity], existing.[summary] = candidate.[summary], existing.[urgency] =candidate.[urgency], existing.[vendor] =candidate.[vendor] FROM [Virtual].[Bulletin] AS existing INNER JOIN [#Bulletin] AS candidate ON candidate.[bulletinId] = existing.[bulletinId]; INSERT INTO [Virtual].[Bulletin] ( [category], [description], [bulletinId], [kbUrl], [releaseDate], [releaseType], [replacedBy], [severity], [summary], [urgency], [vendor] ) SELECT candidate.[category], candidate.[description], candidate.[bulletinId], candidate.[kbUrl], candidate.[releaseDate], candidate.[releaseType], candidate.[replacedBy], candidate.[severity], candidate.[summary], candidate.[urgency], candidate.[vendor] FROM [#Bulletin] AS candidate LEFT OUTER JOIN [Virtual].[Bulletin] AS existing ON candidate.[bulletinId] = existing.[bulletinId] WHERE existing.[bulletinId] IS NULL; SELECT existing.[id], existing.[category], existing.[description], existing.[bulletinId], existing.[kbUrl], existing.[releaseDate], existing.[releaseType], existing.[replacedBy], existing.[severity], existing.[summary], existing.[urgency], existing.[vendor] FROM [Virtual].[Bulletin] AS existing INNER JOIN [#Bulletin] AS new ON new.[bulletinId] = existing.[BulletinId]; DROP TABLE [#Bulletin];";

        internal async Task<System.Collections.Generic.IList<BulletinAccessor>> BulkMergeAndSelectAsync(CancellationToken cancellationToken)
        {
            using (var cmd = CreateBulkMergeAndSelectCommand())
            {
                return await this.PopulateListAsync<BulletinAccessor>(cmd, cancellationToken).ConfigureAwait(false);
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

        internal async Task<System.Collections.Generic.IList<BulletinAccessor>> BulkMergeAndSelectAsync(System.Collections.Generic.IEnumerable<BulletinAccessor> accessors, CancellationToken cancellationToken)
        {
            await this.CreateTempTableAsync(cancellationToken).ConfigureAwait(false);
            await this.BulkInsertAsync(accessors, cancellationToken).ConfigureAwait(false);
            return await this.BulkMergeAndSelectAsync(cancellationToken).ConfigureAwait(false);
        }
    }
}
