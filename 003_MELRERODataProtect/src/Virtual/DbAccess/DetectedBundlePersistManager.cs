using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Protect.Virtual.DbAccess
{
    /// <summary>
    /// Manager for the Virtual.DetectedBundle object. Handles inserting, updating, and selecting based upon a variety
    /// of criteria.
    /// </summary>
    [GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class DetectedBundlePersistManager : PersistManagerBase
    {
        #region Constants

        private const string CreateTempTableQuery = @"
            CREATE TABLE [#DetectedBundle] (
                [id] INT NOT NULL,
                [name] NVARCHAR(256) COLLATE DATABASE_DEFAULT NOT NULL,
                [detectedBulletinId] INT NOT NULL,
                [installedBundleId] INT NULL,
                [newestBundleId] INT NOT NULL,
                [requiredBundleState] TINYINT NOT NULL,
                [requiredBundleId] INT NOT NULL
            )";

        private const string BulkMergeAndSelectQuery = @"
            UPDATE [Virtual].[DetectedBundle]
            SET [name] = candidate.[name],
                [detectedBulletinId] = candidate.[detectedBulletinId],
                [installedBundleId] = candidate.[installedBundleId],
                [newestBundleId] = candidate.[newestBundleId],
                [requiredBundleState] = candidate.[requiredBundleState],
                [requiredBundleId] = candidate.[requiredBundleId]
            FROM [Virtual].[DetectedBundle] AS existing
            INNER JOIN [#DetectedBundle] AS candidate ON existing.[detectedBulletinId] = candidate.[detectedBulletinId]
                AND existing.[name] = candidate.[name];

            INSERT INTO [Virtual].[DetectedBundle] (
                [name],
                [detectedBulletinId],
                [installedBundleId],
                [newestBundleId],
                [requiredBundleState],
                [requiredBundleId]
            )
            SELECT candidate.[name],
                   candidate.[detectedBulletinId],
                   candidate.[installedBundleId],
                   candidate.[newestBundleId],
                   candidate.[requiredBundleState],
                   candidate.[requiredBundleId]
            FROM [#DetectedBundle] AS candidate
            LEFT OUTER JOIN [Virtual].[DetectedBundle] AS existing ON existing.[detectedBulletinId] = candidate.[detectedBulletinId]
                AND existing.[name] = candidate.[name]
            WHERE existing.[id] IS NULL;

            WITH ExistingBulletinDeployment([detectedBundleId])
            AS (
                SELECT detectedBundle.[id] AS [detectedBundleId]
                FROM [Virtual].[BulletinDeployment] AS bulletinDeployment
                INNER JOIN [virtual].[Bulletin] AS bulletin ON bulletin.[id] = bulletinDeployment.[bulletinId]
                INNER JOIN [Virtual].[DetectedBulletin] AS detectedBulletin ON detectedBulletin.[bulletinId] = bulletinDeployment.[bulletinId]
                INNER JOIN [Virtual].[DetectedBundle] AS detectedBundle ON detectedBundle.[detectedBulletinId] = detectedBulletin.[id]
            )
            DELETE deleteCandidate
            FROM [Virtual].[DetectedBundle] AS deleteCandidate
            INNER JOIN [Virtual].[DetectedBulletin] AS detectedBulletin ON deleteCandidate.[detectedBulletinId] = detectedBulletin.[id]
            INNER JOIN @pids AS hypervisorResultCandidates ON detectedBulletin.[hypervisorResultId] = hypervisorResultCandidates.[Id]
            LEFT OUTER JOIN [#DetectedBundle] AS candidate ON deleteCandidate.[detectedBulletinId] = candidate.[detectedBulletinId]
                AND deleteCandidate.[name] = candidate.[name]
            LEFT OUTER JOIN ExistingBulletinDeployment AS existing ON existing.[detectedBundleId] = deleteCandidate.[id]
            WHERE candidate.[id] IS NULL
                AND existing.[detectedBundleId] IS NULL;

            DELETE deleteCandidate
            FROM [Virtual].[DetectedBulletin] AS deleteCandidate
            LEFT OUTER JOIN [Virtual].[DetectedBundle] AS existingDetectedBundle ON deleteCandidate.[id] = existingDetectedBundle.[detectedBulletinId]
            WHERE existingDetectedBundle.[id] IS NULL;

            DELETE deleteCandidate
            FROM [Virtual].[Bundle] AS deleteCandidate
            LEFT OUTER JOIN [Virtual].[DetectedBundle] AS existingDetectedBundle ON deleteCandidate.[id] = existingDetectedBundle.[installedBundleId]
                OR deleteCandidate.[id] = existingDetectedBundle.[requiredBundleId]
                OR deleteCandidate.[id] = existingDetectedBundle.[newestBundleId]
            WHERE existingDetectedBundle.[installedBundleId] IS NULL
                AND existingDetectedBundle.[requiredBundleId] IS NULL
                AND existingDetectedBundle.[newestBundleId] IS NULL;

            DELETE deleteCandidate
            FROM [Virtual].[Bulletin] AS deleteCandidate
            LEFT OUTER JOIN [Virtual].[DetectedBulletin] AS existingDetectedBulletin ON deleteCandidate.[id] = existingDetectedBulletin.[bulletinId]
            WHERE existingDetectedBulletin.[Id] IS NULL;

            DROP TABLE [#DetectedBundle];";

        private const string SelectByHypervisorIdsQuery = @"
            SELECT detectedBundle.[id],
                   detectedBundle.[name],
                   detectedBundle.[detectedBulletinId],
                   detectedBundle.[installedBundleId],
                   detectedBundle.[newestBundleId],
                   detectedBundle.[requiredBundleState],
                   detectedBundle.[requiredBundleId]
            FROM [Virtual].[DetectedBundle] AS detectedBundle
            INNER JOIN [Virtual].[DetectedBulletin] AS detectedBulletin ON detectedBundle.[detectedBulletinId] = detectedBulletin.[id]
            INNER JOIN [Virtual].[HypervisorResult] AS hypervisorResult ON detectedBulletin.[hypervisorResultId] = hypervisorResult.[id]
            INNER JOIN @pids AS candidate ON candidate.[Id] = hypervisorResult.[hypervisorId];

            SELECT bundle.[id], bundle.[bundleId], bundle.[bundleVersion], bundle.[hostDaemonRestart], bundle.[maintenanceMode], bundle.[name], bundle.[platform], bundle.[rebootRequired], bundle.[url], bundle.[size], bundle.[vendor]
            FROM [Virtual].[Bundle] AS bundle
            INNER JOIN [Virtual].[DetectedBundle] AS detectedBundle ON bundle.[id] = detectedBundle.[installedBundleId]
                OR bundle.[id] = detectedBundle.[newestBundleId]
                OR bundle.[id] = detectedBundle.[requiredBundleId]
            INNER JOIN [Virtual].[DetectedBulletin] AS detectedBulletin ON detectedBundle.[detectedBulletinId] = detectedBulletin.[id]
            INNER JOIN [Virtual].[HypervisorResult] AS hypervisorResult ON detectedBulletin.[hypervisorResultId] = hypervisorResult.[id]
            INNER JOIN @pids AS candidate ON candidate.[Id] = hypervisorResult.[hypervisorId];";

        #endregion

        #region Constructors

        internal DetectedBundlePersistManager(Connection connection)
            : base(connection)
        {
        }

        #endregion

        #region Instance methods

        internal Task BulkInsertAsync(
            IEnumerable<DetectedBundleAccessor> accessors,
            CancellationToken cancellationToken)
        {
            return BulkInsertAsync(
                "#DetectedBundle",
                accessors,
                DetectedBundleAccessor.CreateBulkCopyColumnMappings,
                cancellationToken);
        }

        internal async Task CreateTempTableAsync(CancellationToken cancellationToken)
        {
            using var cmd = CreateCreateTempTableCommand();
            await ExecuteNonQueryAsync(cmd, false, cancellationToken).ConfigureAwait(false);
        }

        internal async Task<IList<DetectedBundleAccessor>> BulkMergeAndSelectAsync(
            IdCollection ids,
            CancellationToken cancellationToken)
        {
            if (ids is null)
            {
                throw new ArgumentNullException(nameof(ids));
            }

            using var cmd = CreateBulkMergeAndSelectCommand(ids);
            return await PopulateListAsync<DetectedBundleAccessor>(cmd, cancellationToken).ConfigureAwait(false);
        }

        internal async Task<Tuple<IList<DetectedBundleAccessor>, IList<BundleAccessor>>> SelectByHypervisorIdsAsync(
            IdCollection ids,
            CancellationToken cancellationToken)
        {
            if (ids is null)
            {
                throw new ArgumentNullException(nameof(ids));
            }

            using var cmd = CreateSelectByHypervisorIdsCommand(ids);
            return await PopulateMultipleResultListAsync<DetectedBundleAccessor, BundleAccessor>(
                    cmd,
                    cancellationToken)
                .ConfigureAwait(false);
        }

        #endregion

        #region Class methods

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

        private static SqlCommand CreateBulkMergeAndSelectCommand(
            IdCollection ids)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(BulkMergeAndSelectQuery);
                cmd.CommandType = CommandType.Text;

                cmd.Parameters.Add(
                    new SqlParameter(
                        "@pids",
                        SqlDbType.Structured)
                    {
                        TypeName = "[dbo].[IdSelection]",
                    }).Value = ids;

                return cmd;
            }
            catch (Exception)
            {
                cmd?.Dispose();
                throw;
            }
        }

        private static SqlCommand CreateSelectByHypervisorIdsCommand(
            IdCollection ids)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(SelectByHypervisorIdsQuery);
                cmd.CommandType = CommandType.Text;

                cmd.Parameters.Add(
                    new SqlParameter(
                        "@pids",
                        SqlDbType.Structured)
                    {
                        TypeName = "[dbo].[IdSelection]",
                    }).Value = ids;

                return cmd;
            }
            catch (Exception)
            {
                cmd?.Dispose();
                throw;
            }
        }

        internal async Task<IList<DetectedBundleAccessor>> BulkMergeAsync(
            IdCollection referenceHypervisorResults,
            IEnumerable<DetectedBundleAccessor> accessors,
            CancellationToken cancellationToken)
        {
            Argument.NotNull(referenceHypervisorResults, nameof(referenceHypervisorResults));

            await CreateTempTableAsync(cancellationToken).ConfigureAwait(false);
            await BulkInsertAsync(accessors, cancellationToken).ConfigureAwait(false);
            return await BulkMergeAndSelectAsync(referenceHypervisorResults, cancellationToken).ConfigureAwait(false);
        }

        #endregion
    }
}
