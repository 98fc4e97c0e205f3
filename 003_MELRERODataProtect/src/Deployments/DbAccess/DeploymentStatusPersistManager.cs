/*
 * Loads deployment status records in two ways: a filtered, count-limited listing through a stored
 * procedure, and a single lookup by GUID through an inline SQL batch. Each async method validates
 * its arguments and builds a SqlCommand with a static builder. It then passes the command to the
 * base class, which reads the rows into DeploymentStatusAccessor objects. The builders dispose a
 * half-built command if anything throws, and once a command is returned the caller's using block
 * disposes it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Protect.Deployments.DbAccess
{
    [global::System.CodeDom.Compiler.GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class DeploymentStatusPersistManager : PersistManagerBase
    {
        #region Constructors

        internal DeploymentStatusPersistManager(Connection connection)
            : base(connection)
        {
        }

        #endregion

        #region Query definitions

        private const string SelectByCreatorNameOnOrBeforeOnOrAfterAndCountQuery = "[dbo].[DeploymentStatus_SelectByCreatorNameDateTimeCount]";

        private const string SelectByUidQuery = "DECLARE @totalMachineCount INT; DECLARE @completedMachineCount INT; DECLARE @deployId INT; SELECT @deployId = [pdID] FROM [dbo].[PatchDeployments] WHERE [id] = @pUid; SET @totalMachineCount = ( SELECT COUNT (DISTINCT([machineId])) FROM [dbo].[MachineDeployment] WHERE deploymentId = @deployId ); SET @completedMachineCount = ( SELECT COUNT(DISTINCT machineDeployment.[id]) FROM [dbo].[MachineDeploymentStatus] AS machineDeploymentStatus INNER JOIN [dbo].[MachineDeployment] as machineDeployment ON machineDeploymentStatus.[machineDeploymentId] = machineDeployment.[id] WHERE machineDeployment.[deploymentId] = @deployId AND machineDeploymentStatus.[overallState] > 0 ); DECLARE @lastUpdatedOn DATETIME; SELECT @lastUpdatedOn = MAX(machineDeploymentStatus.[created]) FROM [dbo].[MachineDeploymentStatus] AS machineDeploymentStatus INNER JOIN [dbo].[MachineDeployment] as machineDeployment ON machineDeploymentStatus.[machineDeploymentId] = machineDeployment.[id] WHERE machineDeployment.[deploymentId] = @deployId; SELECT [id] AS [uid], @completedMachineCount AS [completedMachineCount], @totalMachineCount AS [expectedMachineCount], [pdUserName] AS [initiatedByUser], ISNULL(@lastUpdatedOn, [pdDateTime]) AS [lastUpdatedOn], [pdID] AS [id], [pdName] AS [name], [pdDateTime] AS [startedOn] FROM [dbo].[PatchDeployments] WHERE [pdID] = @deployId;";

        #endregion

        #region Public parameterized constructors

        internal async Task<IList<DeploymentStatusAccessor>> SelectByCreatorNameOnOrBeforeOnOrAfterAndCountAsync(int count, string creatorName, string name, DateTime? onOrAfter, DateTime? onOrBefore, int? nextIdWithOnOrBefore, CancellationToken cancellationToken)
        {
            // The numbers passed here match the NVarChar sizes given to these parameters in the
            // builder, 256 and 255.
            Validation.ValidateNullableParameter(creatorName, nameof(creatorName), 256);
            Validation.ValidateNullableParameter(name, nameof(name), 255);
            using (SqlCommand cmd = CreateSelectByCreatorNameOnOrBeforeOnOrAfterAndCountCommand(count, creatorName, name, onOrAfter, onOrBefore, nextIdWithOnOrBefore))
            {
                return await base.PopulateListAsync<DeploymentStatusAccessor>(cmd, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Returns whatever PopulateObjectAsync yields for the batch's result, which has at most
        /// one row because it filters on a single deployment ID.
        /// </summary>
        internal async Task<DeploymentStatusAccessor> SelectByUidAsync(Guid uid, CancellationToken cancellationToken)
        {
            using (SqlCommand cmd = CreateSelectByUidCommand(uid))
            {
                return await base.PopulateObjectAsync<DeploymentStatusAccessor>(cmd, cancellationToken).ConfigureAwait(false);
            }
        }

        #endregion

        #region Command building

        private static SqlCommand CreateSelectByUidCommand(Guid uid)
        {
            SqlCommand cmd = null;

            try
            {
                // 1 input
                cmd = DbCommandFactory.Create(SelectByUidQuery);

                // Text is required here because the command holds a whole multi-statement batch,
                // not a procedure name.
                cmd.CommandType = CommandType.Text;
                // This is the batch's only external parameter; every other variable is declared
                // inside the batch itself.
                cmd.Parameters.Add("@pUid", SqlDbType.UniqueIdentifier).Value = uid;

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

        private static SqlCommand CreateSelectByCreatorNameOnOrBeforeOnOrAfterAndCountCommand(int count, string creatorName, string name, DateTime? onOrAfter, DateTime? onOrBefore, int? nextIdWithOnOrBefore)
        {
            SqlCommand cmd = null;

            try
            {
                // 6 input
                cmd = DbCommandFactory.Create(SelectByCreatorNameOnOrBeforeOnOrAfterAndCountQuery);

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@pCount", SqlDbType.Int).Value = count;
                // A null string is sent as DBNull, because a parameter whose Value is null is not
                // sent at all and the procedure call would fail.
                cmd.Parameters.Add("@pCreatorName", SqlDbType.NVarChar, 256).Value = creatorName ?? (object)DBNull.Value;
                cmd.Parameters.Add("@pName", SqlDbType.NVarChar, 255).Value = name ?? (object)DBNull.Value;
                // Casting the nullable to object first makes an empty value box to null, so ?? can
                // substitute DBNull; these use DATETIME, so values are rounded to that type's
                // coarser precision.
                cmd.Parameters.Add("@pOnOrAfter", SqlDbType.DateTime).Value = (object)onOrAfter ?? DBNull.Value;
                cmd.Parameters.Add("@pOnOrBefore", SqlDbType.DateTime).Value = (object)onOrBefore ?? DBNull.Value;
                // Sent the same way as the dates: an empty value becomes DBNull, and its meaning
                // for paging is decided inside the procedure.
                cmd.Parameters.Add("@pNextIdWithOnOrBefore", SqlDbType.Int).Value = (object)nextIdWithOnOrBefore ?? DBNull.Value;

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
        #endregion
    }
}
