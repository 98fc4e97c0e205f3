namespace MELRERO.Data.Protect.Deployments.DbAccess
{
    #region

    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Threading;
    using System.Threading.Tasks;
    using MELRERO.Data.DbAccessLayer;

    #endregion

    #region PersistManager

    /// <summary>
    /// Generated to provide access to the following query statements.
    /// <see cref="SelectBySourceTypesUserName"/>.
    /// </summary>
    [GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class PatchDeployEventSummaryPersistManager
        : PersistManagerBase
    {
        #region SelectBySourceTypesUserName

        /// <summary>
        /// Provides access to the <c>SelectBySourceTypesUserName()</c> query.
        /// </summary>
        /// <remarks>
        /// <code>
        /// SELECT deploy.[pdID] AS id,
        ///        deploy.[pdUserName] AS initiatedBy,
        ///        deploy.[sourceType],
        ///        deploy.[pdDateTime] AS startedOn,
        ///        deploy.[pdName] AS templateName,
        ///        deploy.[id] AS uid,
        ///        COUNT(machineDeploy.[machineId]) AS machineCount
        /// FROM   [dbo].[PatchDeployments] AS deploy
        ///        INNER JOIN @pSourceTypes AS sourceType
        ///            ON deploy.[sourceType] = sourceType.[Id]
        ///        LEFT OUTER JOIN [dbo].[MachineDeployment] AS machineDeploy
        ///            ON machineDeploy.[deploymentId] = deploy.[pdID]
        /// WHERE  ( @pUserName IS NULL
        ///          OR deploy.[pdUserName] = @pUserName )
        ///        AND deploy.[pdDateTime] >= @pOccurredOnAfter
        /// GROUP BY
        ///        deploy.[pdID],
        ///        deploy.[pdDateTime],
        ///        deploy.[pdUserName],
        ///        deploy.[pdName],
        ///        deploy.[pdConsoleID],
        ///        deploy.[id],
        ///        deploy.[sourceType]
        /// </code>
        /// </remarks>
        private const string SelectBySourceTypesUserNameQuery = "SELECT deploy.[pdID] AS id, deploy.[pdUserName] AS initiatedBy, deploy.[sourceType], deploy.[pdDateTime] AS startedOn, deploy.[pdName] AS templateName, deploy.[id] AS uid, COUNT(machineDeploy.[machineId]) AS machineCount FROM [dbo].[PatchDeployments] AS deploy INNER JOIN @pSourceTypes AS sourceType ON deploy.[sourceType] = sourceType.[Id] LEFT OUTER JOIN [dbo].[MachineDeployment] AS machineDeploy ON machineDeploy.[deploymentId] = deploy.[pdID] WHERE ( @pUserName IS NULL OR deploy.[pdUserName] = @pUserName ) AND deploy.[pdDateTime] >= @pOccurredOnAfter GROUP BY deploy.[pdID], deploy.[pdDateTime], deploy.[pdUserName], deploy.[pdName], deploy.[pdConsoleID], deploy.[id], deploy.[sourceType]";
        #endregion

        #region Ctor

        /// <summary>
        /// Initialise a new instance of <c>PatchDeployEventSummaryPersistManager</c>.
        /// </summary>
        /// <param name="connection">An <c>Connection</c> model.</param>
        internal PatchDeployEventSummaryPersistManager(
            Connection connection)
            : base(connection)
        {
        }

        #endregion

        #region SelectBySourceTypesUserName

        /// <summary>
        /// For more details on how this query statement is used,
        /// see <see cref="SelectBySourceTypesUserNameQuery">SelectBySourceTypesUserName query</see>.
        /// </summary>
        /// <remarks>
        /// Synchronous methods for this query are not available.
        /// </remarks>
        /// <exception cref="ArgumentNullException">Thrown
        /// when any parameter has an unexpected <c>null</c> value.</exception>
        /// <exception cref="ArgumentException">Thrown when the value length of supplied
        /// <c>NVARCHAR</c> parameters exceeds their maximum specified value.</exception>
        /// <param name="cancellationToken">
        /// A cancellation token to observe while waiting for the task to complete. When the value of token is
        /// <c>None</c>, the token is not used to request/observe cancellation.
        /// </param>
        /// <returns>
        /// An awaitable object (i.e. <c>Task</c>).
        /// </returns>
        internal async Task<IList<PatchDeployEventSummaryAccessor>> SelectBySourceTypesUserNameAsync(DateTime occurredOnAfter, IdCollection sourceTypes, String userName, CancellationToken cancellationToken)
        {
            if (sourceTypes == null)
            {
                throw new ArgumentNullException("sourceTypes");
            }
            Validation.ValidateNullableParameter<String>(userName, "userName", 256);
            using (SqlCommand cmd = CreateSelectBySourceTypesUserNameCommand(occurredOnAfter, sourceTypes, userName))
            {
                return await base.PopulateListAsync<PatchDeployEventSummaryAccessor>(cmd, cancellationToken).
                    ConfigureAwait(continueOnCapturedContext: false);
            }
        }

        private static SqlCommand CreateSelectBySourceTypesUserNameCommand(DateTime occurredOnAfter, IdCollection sourceTypes, String userName)
        {
            SqlCommand command = null;
            try
            {
                command = DbCommandFactory.Create(SelectBySourceTypesUserNameQuery);
                command.CommandType = CommandType.Text;
                command.Parameters.Add("@pOccurredOnAfter", SqlDbType.DateTime).Value = occurredOnAfter;
                command.Parameters.Add(new SqlParameter("@pSourceTypes", SqlDbType.Structured) { TypeName = "[dbo].[IdSelection]" }).Value = sourceTypes;
                command.Parameters.Add("@pUserName", SqlDbType.NVarChar, 256).Value = (userName == null ? (object)DBNull.Value : userName);
                return command;
            }
            catch (Exception)
            {
                // Dispose of the SqlCommand instance if we encounter an exception before returning.
                if (command != null)
                {
                    command.Dispose();
                }
                throw;
            }
        }
        #endregion
    }

    #endregion
}
