using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Protect.Deployments.DbAccess
{
    [GeneratedCode("DbalGenerator", "2.19.34521.0")]
    internal sealed class MachineDeploymentInformationPersistManager : PersistManagerBase
    {
        // ▼▼▼ TokenReplace:StoredProcedureConstants ▼▼▼
        private const string InsertOrUpdateIfDeployExistsQuery = "SELECT @pid = machineDeployment.[id] FROM [dbo].[MachineDeployment] AS machineDeployment INNER JOIN [dbo].[PatchDeployments] AS patchDeployment ON patchDeployment.[pdID] = machineDeployment.[deploymentId] WHERE machineDeployment.[machineId] = @pmachineId AND patchDeployment.[id] = @pdeploymentUid; IF (@pid IS NULL) BEGIN DECLARE @t TABLE(id INT); INSERT INTO [dbo].[MachineDeployment] ( [deploymentId], [machineId], [adminUsername], [adminPassword], [viUsername], [viPassword] ) OUTPUT INSERTED.[id] into @t SELECT patchDeployment.[pdID] AS [deploymentId], @pmachineId, @padminUsername, @padminPassword, @pviUsername, @pviPassword FROM [dbo].[PatchDeployments] AS patchDeployment INNER JOIN [dbo].[ScanMachines] AS scanMachine ON scanMachine.[smachID] = @pmachineId WHERE patchDeployment.[id] = @pdeploymentUid; SELECT @pid = [id] FROM @t; END ELSE BEGIN UPDATE machineDeployment SET machineDeployment.[adminUsername] = @padminUsername, machineDeployment.[adminPassword] = @padminPassword, machineDeployment.[viUsername] = @pviUsername, machineDeployment.[viPassword] = @pviPassword FROM [dbo].[MachineDeployment] AS machineDeployment WHERE MachineDeployment.[id] = @pid; END";
        private const string BulkMergeAndSelectQuery = "[dbo].[MachineDeploymentInformation_InsertAndSelect]";
        private const string BulkMergeAddInitialMachineDeploymentAndStatusAndSelectQuery = "[dbo].[MachineDeploymentInformation_AddMachineDeploymentAndStatusAndSelect]";
        private const string SelectByDocumentIdsQuery = "SELECT machineDeployment.[id], machineDeployment.[deploymentId], machineDeployment.[machineId], machineDeployment.[adminUsername], machineDeployment.[adminPassword], machineDeployment.[viUsername], machineDeployment.[viPassword], deployment.[id] AS deploymentUid FROM [dbo].[MachineDeployment] AS machineDeployment INNER JOIN [dbo].[ResultImportExport] AS importAudit ON machineDeployment.[machineId] = importAudit.[entityId1] INNER JOIN [dbo].[PatchDeployments] AS deployment ON importAudit.[entityId2] = deployment.[pdID] AND machineDeployment.[deploymentId] = deployment.[pdID] INNER JOIN @pdocumentIds AS toExport ON toExport.[Uid] = importAudit.[documentId]; SELECT candidate.[id], candidate.[machineDeploymentId], candidate.[code], candidate.[created], candidate.[message], candidate.[nativeCode], candidate.[overallState], candidate.[sequence] FROM [dbo].[MachineDeployment] AS machineDeployment INNER JOIN [dbo].[MachineDeploymentStatus] AS candidate ON candidate.[machineDeploymentId] = machineDeployment.[id] INNER JOIN [dbo].[ResultImportExport] AS importAudit ON machineDeployment.[machineId] = importAudit.[entityId1] INNER JOIN [dbo].[PatchDeployments] AS deployment ON importAudit.[entityId2] = deployment.[pdID] AND machineDeployment.[deploymentId] = deployment.[pdID] INNER JOIN @pdocumentIds AS toExport ON toExport.[Uid] = importAudit.[documentId];";
        private const string SelectByScanMachineIdsQuery = "[dbo].[MachineDeploymentInformation_SelectByScanMachineIds]";
        // ▲▲▲ TokenReplace:StoredProcedureConstants ▲▲▲
        #region Constructors

        internal MachineDeploymentInformationPersistManager(Connection connection)
            : base(connection)
        {
        }

        #endregion

        #region Properties

        #endregion

        #region Methods
        internal async Task<Int32?> InsertOrUpdateIfDeployExistsAsync ( MachineDeploymentInformationAccessor accessor, CancellationToken cancellationToken)
        {
            if (accessor == null)
            {
                throw new ArgumentNullException(nameof(accessor));
            }

            using ( SqlCommand cmd = CreateInsertOrUpdateIfDeployExistsCommand(accessor))
            {
 
                await ExecuteNonQueryAsync(cmd, false, cancellationToken).ConfigureAwait(false);
                return cmd.Parameters["@pid"].Value is DBNull ? (int?) null : (int?) cmd.Parameters["@pid"].Value;
            }
        }

        internal async Task<IList<MachineDeploymentInformationAccessor>> BulkMergeAndSelectAsync ( IEnumerable<MachineDeploymentInformationAccessor> machineDeploymentInformation, CancellationToken cancellationToken)
        {
            if (machineDeploymentInformation == null)
            {
                throw new ArgumentNullException(nameof(machineDeploymentInformation));
            }

            using ( SqlCommand cmd = CreateBulkMergeAndSelectCommand(machineDeploymentInformation))
            {
 
                return await PopulateListAsync<MachineDeploymentInformationAccessor>(cmd, cancellationToken).ConfigureAwait(false);
            }
        }

        internal async Task<IList<MachineDeploymentInformationAccessor>> BulkMergeAddInitialMachineDeploymentAndStatusAndSelectAsync ( IEnumerable<MachineDeploymentInformationAccessor> machineDeploymentInformation, Int32 code, DateTime created, CancellationToken cancellationToken)
        {
            if (machineDeploymentInformation == null)
            {
                throw new ArgumentNullException(nameof(machineDeploymentInformation));
            }

            using ( SqlCommand cmd = CreateBulkMergeAddInitialMachineDeploymentAndStatusAndSelectCommand(machineDeploymentInformation, code, created))
            {
 
                return await PopulateListAsync<MachineDeploymentInformationAccessor>(cmd, cancellationToken).ConfigureAwait(false);
            }
        }

        internal async Task<( IList<MachineDeploymentInformationAccessor>, IList<MachineDeploymentStatusAccessor>)> SelectByDocumentIdsAsync ( UidCollection documentIds, CancellationToken cancellationToken)
        {
            if (documentIds == null)
            {
                throw new ArgumentNullException(nameof(documentIds));
            }

            using ( SqlCommand cmd = CreateSelectByDocumentIdsCommand(documentIds))
            {
 
                return (await PopulateMultipleResultListAsync<MachineDeploymentInformationAccessor, MachineDeploymentStatusAccessor>(cmd, cancellationToken).ConfigureAwait(false)).ToValueTuple();
            }
        }

        internal async Task<( IList<MachineDeploymentInformationAccessor>, IList<MachineDeploymentStatusAccessor>)> SelectByScanMachineIdsAsync ( IdCollection scanMachineIds, CancellationToken cancellationToken)
        {
            if (scanMachineIds == null)
            {
                throw new ArgumentNullException(nameof(scanMachineIds));
            }

            using ( SqlCommand cmd = CreateSelectByScanMachineIdsCommand(scanMachineIds))
            {
 
                return (await PopulateMultipleResultListAsync<MachineDeploymentInformationAccessor, MachineDeploymentStatusAccessor>(cmd, cancellationToken).ConfigureAwait(false)).ToValueTuple();
            }
        }

        private static SqlCommand CreateInsertOrUpdateIfDeployExistsCommand ( MachineDeploymentInformationAccessor accessor)
        {
            // ▼▼▼ TokenReplace:InsertOrUpdateIfDeployExistsCommandText01 ▼▼▼
            SqlCommand command = null;
            try
            {
                command = DbCommandFactory.Create(InsertOrUpdateIfDeployExistsQuery);
                command.CommandType = CommandType.Text;
                command.Parameters.Add("@pid", SqlDbType.Int).Direction = ParameterDirection.Output;
                command.Parameters.Add("@pmachineId", SqlDbType.Int).Value = accessor._data.MachineId;
                command.Parameters.Add("@padminUsername", SqlDbType.NVarChar, 256).Value = (object) accessor._data.AdminUsername ?? DBNull.Value;
                command.Parameters.Add("@padminPassword", SqlDbType.VarBinary, -1).Value = (object) accessor._data.AdminPassword ?? DBNull.Value;
                command.Parameters.Add("@pviUsername", SqlDbType.NVarChar, 256).Value = (object) accessor._data.ViUsername ?? DBNull.Value;
                command.Parameters.Add("@pviPassword", SqlDbType.VarBinary, -1).Value = (object) accessor._data.ViPassword ?? DBNull.Value;
                command.Parameters.Add("@pdeploymentUid", SqlDbType.UniqueIdentifier).Value = accessor._data.DeploymentUid;
                return command;
            }
            catch (Exception)
            {
                command?.Dispose();
                throw;
            }
            // ▲▲▲ TokenReplace:InsertOrUpdateIfDeployExistsCommandText01 ▲▲▲
        }

        private static SqlCommand CreateBulkMergeAndSelectCommand ( IEnumerable<MachineDeploymentInformationAccessor> machineDeploymentInformation)
        {
            // ▼▼▼ TokenReplace:BulkMergeAndSelectCommandText01 ▼▼▼
            SqlCommand command = null;
            try
            {
                command = DbCommandFactory.Create(BulkMergeAndSelectQuery);
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Add(new SqlParameter("@pMachineDeploymentInformation", SqlDbType.Structured)
                {
                    TypeName = "[dbo].[MachineDeploymentInformation]"
                }).Value = machineDeploymentInformation.Any() ? machineDeploymentInformation.Select(acc => acc.ToSqlDataRecord()) : null;
                return command;
            }
            catch (Exception)
            {
                command?.Dispose();
                throw;
            }
            // ▲▲▲ TokenReplace:BulkMergeAndSelectCommandText01 ▲▲▲
        }

        private static SqlCommand CreateBulkMergeAddInitialMachineDeploymentAndStatusAndSelectCommand ( IEnumerable<MachineDeploymentInformationAccessor> machineDeploymentInformation, Int32 code, DateTime created)
        {
            // ▼▼▼ TokenReplace:BulkMergeAddInitialMachineDeploymentAndStatusAndSelectCommandText01 ▼▼▼
            SqlCommand command = null;
            try
            {
                command = DbCommandFactory.Create(BulkMergeAddInitialMachineDeploymentAndStatusAndSelectQuery);
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Add(new SqlParameter("@pMachineDeploymentInformation", SqlDbType.Structured)
                {
                    TypeName = "[dbo].[MachineDeploymentInformation]"
                }).Value = machineDeploymentInformation.Any() ? machineDeploymentInformation.Select(acc => acc.ToSqlDataRecord()) : null;
                command.Parameters.Add("@pCode", SqlDbType.Int).Value = code;
                command.Parameters.Add("@pCreated", SqlDbType.DateTime).Value = created;
                return command;
            }
            catch (Exception)
            {
                command?.Dispose();
                throw;
            }
            // ▲▲▲ TokenReplace:BulkMergeAddInitialMachineDeploymentAndStatusAndSelectCommandText01 ▲▲▲
        }

        private static SqlCommand CreateSelectByDocumentIdsCommand ( UidCollection documentIds)
        {
            // ▼▼▼ TokenReplace:SelectByDocumentIdsCommandText01 ▼▼▼
            SqlCommand command = null;
            try
            {
                command = DbCommandFactory.Create(SelectByDocumentIdsQuery);
                command.CommandType = CommandType.Text;
                command.Parameters.Add(new SqlParameter("@pdocumentIds", SqlDbType.Structured)
                {
                    TypeName = "[dbo].[UidSelection]"
                }).Value = documentIds;
                return command;
            }
            catch (Exception)
            {
                command?.Dispose();
                throw;
            }
            // ▲▲▲ TokenReplace:SelectByDocumentIdsCommandText01 ▲▲▲
        }

        private static SqlCommand CreateSelectByScanMachineIdsCommand ( IdCollection scanMachineIds)
        {
            // ▼▼▼ TokenReplace:SelectByScanMachineIdsCommandText01 ▼▼▼
            SqlCommand command = null;
            try
            {
                command = DbCommandFactory.Create(SelectByScanMachineIdsQuery);
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Add(new SqlParameter("@pScanMachineIds", SqlDbType.Structured)
                {
                    TypeName = "[dbo].[IdSelection]"
                }).Value = scanMachineIds;
                return command;
            }
            catch (Exception)
            {
                command?.Dispose();
                throw;
            }
            // ▲▲▲ TokenReplace:SelectByScanMachineIdsCommandText01 ▲▲▲
        }
        #endregion
    }
}
