/*
 * Loads a per-machine summary for one deployment. A parameterized text query groups the
 * deployment's linked scan items by scan machine, and PopulateListAsync turns each result row into
 * a DeployMachineSummaryAccessor.
 */
#pragma warning disable 1591

namespace MELRERO.Data.Protect.Deployments.DbAccess {
    
    /// <summary>
    /// There are no comments for DeployMachineSummaryPersistManager in the schema.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DbalGenerator", "2.19.34467.0")]
    internal sealed class DeployMachineSummaryPersistManager : global::MELRERO.Data.DbAccessLayer.PersistManagerBase {
        
        /// <summary>
        /// The WHERE test on sm.[smachmmKey] drops rows whose outer joins found no machine, so only
        /// machines appear. COUNT(si.[itemMachineID]) counts the linked items per machine; for
        /// example, three linked scan items on one machine give totalPatches 3.
        /// DeployMachineSummaryAccessor reads these columns by position 0 to 7, so the select order
        /// must stay as it is.
        /// </summary>
        private const string SelectByDeploymentIdQuery = "SELECT" +
            " sm.[smachID]" +
            ", sm.[smachmmKey]" +
            ", sm.[smachDomainName]" +
            ", sm.[smachName]" +
            ", sm.[ipAddress]" +
            ", sm.[smachMachineType]" +
            ", COUNT(si.[itemMachineID]) AS totalPatches" +
            ", ldsi.[dsilpdID]" +
            " FROM" +
            " [dbo].[LinkDeploymentScanItems] AS ldsi" +
            " LEFT OUTER JOIN" +
            " [dbo].[ScanItems] AS si" +
            " ON ldsi.[dsilitemID] = si.[itemID]" +
            " LEFT OUTER JOIN" +
            " [dbo].[ScanMachines] AS sm" +
            " ON si.[itemMachineID] = sm.[smachID]" +
            " WHERE" +
            " ldsi.[dsilpdID] = @pdsilpdID" +
            " AND sm.[smachmmKey] IS NOT NULL" +
            " GROUP BY" +
            " sm.[smachID], sm.[smachmmKey], sm.[ipAddress], sm.[smachName], sm.[smachDomainName], sm.[smachMachineType], ldsi.[dsilpdID]";
        
        /// <summary>
        /// Initializes an instance of DeployMachineSummaryPersistManager.
        /// Callers must dispose this instance when they are done using it.
        /// </summary>
        /// <param name="connection">Database connection.</param>
        internal DeployMachineSummaryPersistManager(global::MELRERO.Data.DbAccessLayer.Connection connection) : 
                base(connection) {
        }
        
        internal async global::System.Threading.Tasks.Task<global::System.Collections.Generic.IList<DeployMachineSummaryAccessor>> SelectByDeploymentIdAsync(int dsilpdID, global::System.Threading.CancellationToken cancellationToken) {
            using (global::System.Data.SqlClient.SqlCommand cmd = CreateSelectByDeploymentIdCommand(dsilpdID)) {
                // The command is disposed when the using block ends, after the list has been
                // filled.
                return await PopulateListAsync<DeployMachineSummaryAccessor>(cmd, cancellationToken).ConfigureAwait(false);
            }
        }

        #region Dbal Code
        private static global::System.Data.SqlClient.SqlCommand CreateSelectByDeploymentIdCommand(int dsilpdID) {
            global::System.Data.SqlClient.SqlCommand result = null;
            try {
                // If anything after creation throws, the catch disposes the half-built command and
                // rethrows the original exception. On success the caller owns the command and must
                // dispose it.
                result = global::MELRERO.Data.DbAccessLayer.DbCommandFactory.Create(SelectByDeploymentIdQuery);
                result.CommandType = global::System.Data.CommandType.Text;
                // The deployment id is bound to @pdsilpdID as an Int parameter rather than
                // concatenated into the SQL text.
                result.Parameters.Add("@pdsilpdID", global::System.Data.SqlDbType.Int).Value = dsilpdID;
                return result;
            }
            catch (global::System.Exception) {
                if (result != null) result.Dispose();
                throw;
            }
        }
        #endregion
    }
}

#pragma warning restore 1591
