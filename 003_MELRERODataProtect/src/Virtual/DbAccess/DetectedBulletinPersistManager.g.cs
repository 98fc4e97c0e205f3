namespace MELRERO.Data.Protect.Virtual.DbAccess
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Diagnostics.CodeAnalysis;
    using System.Threading;
    using System.Threading.Tasks;
    using DbAccessLayer;

    /// <summary>
    /// Provides methods to store and retrieve data to and from the DetectedBulletin Table.
    /// </summary>
    [GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed partial class DetectedBulletinPersistManager : PersistManagerBase
    {
        private const string CreateTempTableQuery = @"CREATE TABLE [#DetectedBulletin] ( [id] [int] NOT NULL, [hypervisorResultId] [int] NOT NULL, [bulletinId] [int] NOT NULL, [isInstalled] [bit] NOT NULL, [isReplaced] [bit] NOT NULL )";

       private const string BulkMergeAndSelectQuery = @"UPDATE [Virtual].[DetectedBulletin] SET [isInstalled] = candidate.[isInstalled], [isReplaced] = candidate.[isReplaced] FROM [Virtual].[DetectedBulletin] AS existing INNER JOIN [#DetectedBulletin] AS candidate ON existing.[hypervisorResultId] = candidate.[hypervisorResultId] AND existing.[bulletinId] = candidate.[bulletinId]; INSERT INTO [Virtual].[DetectedBulletin] ( [hypervisorResultId], [bulletinId], [isInstalled], [isReplaced] ) SELECT candidate.[hypervisorResultId], candidate.[bulletinId], candidate.[isInstalled], candidate.[isReplaced] FROM [#DetectedBulletin] AS candidate LEFT OUTER JOIN [Virtual].[DetectedBulletin] AS existing ON existing.[hypervisorResultId] = candidate.[hypervisorResultId] AND existing.[bulletinId] = candidate.[bulletinId] WHERE existing.[id] IS NULL; SELECT existing.[id], existing.[hypervisorResultId], existing.[bulletinId], existing.[isInstalled], existing.[isReplaced] FROM [Virtual].[DetectedBulletin] AS existing INNER JOIN [#DetectedBulletin] AS candidate ON existing.[hypervisorResultId] = candidate.[hypervisorResultId] AND existing.[bulletinId] = candidate.[bulletinId]; DROP TABLE [#DetectedBulletin];";

       private const string SelectByHypervisorIdsQuery = @"SELECT detectedBulletin.[id], detectedBulletin.[hypervisorResultId], detectedBulletin.[bulletinId], detectedBulletin.[isInstalled], detectedBulletin.[isReplaced] FROM [Virtual].[DetectedBulletin] AS detectedBulletin INNER JOIN [Virtual].[HypervisorResult] AS hypervisorResult ON detectedBulletin.[hypervisorResultId] = hypervisorResult.[id] INNER JOIN @pids AS candidate ON candidate.[Id] = hypervisorResult.[hypervisorId]; SELECT bulletin.[id], bulletin.[category], bulletin.[description], bulletin.[bulletinId], bulletin.[kbUrl], bulletin.[releaseDate], bulletin.[releaseType], bulletin.[replacedBy], bulletin.[severity], bulletin.[summary], bulletin.[urgency], bulletin.[vendor] FROM [Virtual].[Bulletin] AS bulletin INNER JOIN [Virtual].[DetectedBulletin] AS detectedBulletin ON bulletin.[id] = detectedBulletin.[bulletinId] INNER JOIN [Virtual].[HypervisorResult] AS hypervisorResult ON detectedBulletin.[hypervisorResultId] = hypervisorResult.[id] INNER JOIN @pids AS candidate ON candidate.[Id] = hypervisorResult.[hypervisorId]; SELECT bulletinDeployment.[bulletinId], bulletinDeployment.[hypervisorId], bulletinDeployment.[installDate], bulletinDeployment.[userName] FROM [Virtual].[BulletinDeployment] AS bulletinDeployment INNER JOIN [Virtual].[Bulletin] AS bulletin ON bulletin.[id] = bulletinDeployment.[bulletinId] INNER JOIN [Virtual].[DetectedBulletin] AS detectedBulletin ON bulletin.[id] = detectedBulletin.[bulletinId] INNER JOIN [Virtual].[HypervisorResult] AS hypervisorResult ON detectedBulletin.[hypervisorResultId] = hypervisorResult.[id] AND bulletinDeployment.[hypervisorId] = hypervisorResult.[hypervisorId] INNER JOIN @pids AS candidate ON candidate.[Id] = hypervisorResult.[hypervisorId] WHERE detectedBulletin.[isInstalled] = 1;";

        internal DetectedBulletinPersistManager(Connection connection)
            : base(connection)
        {
        }

        internal Task BulkInsertAsync(IEnumerable<DetectedBulletinAccessor> accessors, CancellationToken cancellationToken)
        {
           return BulkInsertAsync("#DetectedBulletin", accessors, DetectedBulletinAccessor.CreateBulkCopyColumnMappings, cancellationToken);
        }

        internal async Task CreateTempTableAsync(CancellationToken cancellationToken)
        {
           using (SqlCommand cmd = CreateCreateTempTableCommand())
           {
              await ExecuteNonQueryAsync(cmd, false, cancellationToken).ConfigureAwait(false);
           }
        }

        internal async Task<IList<DetectedBulletinAccessor>> BulkMergeAndSelectAsync(CancellationToken cancellationToken)
        {
           using (SqlCommand cmd = CreateBulkMergeAndSelectCommand())
           {
              return await PopulateListAsync<DetectedBulletinAccessor>(cmd, cancellationToken).ConfigureAwait(false);
           }
        }

        internal async Task<Tuple<IList<DetectedBulletinAccessor>, IList<BulletinAccessor>, IList<BulletinDeploymentAccessor>>> SelectByHypervisorIdsAsync(IdCollection ids, CancellationToken cancellationToken)
        {
           if (ids == null)
              throw new ArgumentNullException("ids");

           using (SqlCommand cmd = CreateSelectByHypervisorIdsCommand(ids))
           {
              return await PopulateMultipleResultListAsync<DetectedBulletinAccessor, BulletinAccessor, BulletinDeploymentAccessor>(cmd, cancellationToken).ConfigureAwait(false);
           }
        }


      private static SqlCommand CreateCreateTempTableCommand()
      {
         SqlCommand cmd = null;
         try
         {
            cmd = DbCommandFactory.Create(CreateTempTableQuery);
            // Set query type
            cmd.CommandType = CommandType.Text;
            return cmd;
         }
         catch (Exception)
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
            // Set query type
            cmd.CommandType = CommandType.Text;
            return cmd;
         }
         catch (Exception)
         {
            if (cmd != null)
               cmd.Dispose();

            throw;
         }
      }


      private static SqlCommand CreateSelectByHypervisorIdsCommand(IdCollection ids)
      {
         SqlCommand cmd = null;
         try
         {
            cmd = DbCommandFactory.Create(SelectByHypervisorIdsQuery);
            // Set query type
            cmd.CommandType = CommandType.Text;
            cmd.Parameters.Add(new SqlParameter("@pids", SqlDbType.Structured) { TypeName = "[dbo].[IdSelection]" }).Value = ids;
            return cmd;
         }
         catch (Exception)
         {
            if (cmd != null)
               cmd.Dispose();

            throw;
         }
      }
   }
}
