/*
 * Looks up the current install status of a batch of push-install packages in a single query.
 * SelectStatusesByUidsAsync passes the UID collection as a table-valued parameter. The query joins
 * those ids to push-install rows and, where present, the matching agent rows. Each result row is
 * bound into an AgentInstallStatusAccessor that carries machine name, chosen status and package
 * id.
 */
using System.Data;
using System.Data.SqlClient;
using System.Threading.Tasks;
using MELRERO.Data.DbAccessLayer;
using System;
using System.Threading;

namespace MELRERO.Data.Services.Agents.DbAccess
{
    [global::System.CodeDom.Compiler.GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class AgentInstallStatusPersistManager : PersistManagerBase
    {
        #region Inline SQL

        /// <summary>
        /// The agent's status wins when it is higher than the push status and the agent row changed
        /// after the push row was created. Otherwise the agent's status is used when the agent row
        /// is at least as recent as the push row's lastModified, and the push status is used when
        /// it is not. Example: push status 22, agent status 27 modified after the push was created,
        /// gives 27. With no agent row, the agent side counts as status 0 and the 1900 base date,
        /// so push status is returned unless the push lastModified is no later than that date.
        /// </summary>
        private const string SelectStatusesByUidsQuery = "SELECT push.[machineName], CASE WHEN (ISNULL(agent.[status], 0) > push.[status]) AND (ISNULL(agent.[lastModified], CONVERT(DATETIME,0)) > push.[created]) THEN agent.[status] ELSE CASE WHEN (ISNULL(agent.[lastModified], CONVERT(DATETIME,0)) >= push.[lastModified]) THEN ISNULL(agent.[status], push.[status]) ELSE push.[status] END END AS [status], push.[cookie] AS [installPackage] FROM [dbo].[AgentPushInstall] AS push INNER JOIN @puids AS pushIdSelection ON push.[cookie] = pushIdSelection.[Uid] LEFT OUTER JOIN [dbo].[Agent] AS agent ON push.[machineId] = agent.[machineId];";

        #endregion

        /// <summary>
        /// Initializes a new instance of the AgentInstallStatusPersistManager class.
        /// </summary>
        internal AgentInstallStatusPersistManager(Connection connection) : base(connection) {}

        /// <summary>
        /// Executes the "SelectStatusesByUids" operation against the database.
        /// The operation is executed in a async manner.
        /// </summary>
        /// <param name="uids">The UID collection.</param>
        /// <returns>A list of matching <c>AgentInstallStatusAccessor</c> instances.</returns>
        internal async Task<global::System.Collections.Generic.IList<AgentInstallStatusAccessor>> SelectStatusesByUidsAsync(UidCollection uids, CancellationToken cancellationToken)
        {
            if (uids == null)
            {
                throw new ArgumentNullException("uids");
            }
            using (SqlCommand cmd = CreateSelectStatusesByUidsCommand(uids))
            {
                return await PopulateListAsync<AgentInstallStatusAccessor>(cmd, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
            }
        }

        /// <summary>
        /// Creates a configured instance of the ICommand interface.
        /// </summary>
        /// <param name="uids">The UID collection.</param>
        /// <returns>A newly created IDbCommand object.</returns>
        private static SqlCommand CreateSelectStatusesByUidsCommand(UidCollection uids)
        {
            SqlCommand c = null;
            try
            {
                c = DbCommandFactory.Create(SelectStatusesByUidsQuery);
                c.CommandType = global::System.Data.CommandType.Text;
                // The TypeName must name the database table type, and its Uid column is what the
                // query joins on.
                c.Parameters.Add(new SqlParameter("@puids", SqlDbType.Structured) { TypeName = "[dbo].[UidSelection]" }).Value = (object)uids;
                return c;
            }
            catch (global::System.Exception)
            {
                // Disposes a partly configured command before rethrowing, since the caller never
                // receives it.
                if (c != null)
                {
                    c.Dispose();
                }
                throw;
            }
        }
    }
}
