/*
 * Reads deployment tracking data from the database through one inline SQL query and three stored
 * procedures. Each method builds its SqlCommand with a private Create...Command helper, disposes
 * it through a using block, and hands it to a base-class populate call. The single-result read
 * comes back as one list. The stored-procedure reads return a tuple with one list per result set,
 * typed in the order of the generic arguments. The only state is the connection given to the base
 * constructor, and every command helper follows the same create, set type, bind parameters,
 * dispose-on-failure pattern.
 */
#pragma warning disable 1591

namespace MELRERO.Data.Protect.Deployments.DbAccess {
    
    
    /// <summary>
    /// There are no comments for DeploymentTrackingInfoPersistManager in the schema.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DbalGenerator", "2.19.34467.0")]
    internal sealed class DeploymentTrackingInfoPersistManager : global::MELRERO.Data.DbAccessLayer.PersistManagerBase {
        
        private const string SelectByPatchDeploymentIdQuery = "SELECT" +
            " ldsi.[dsilID]" +
            ", ldsi.[dsilDeployStatus]" +
            ", ldsi.[dsilTargetPath]" +
            ", ldsi.[dsilScheduledTime]" +
            ", ldsi.[dsilStatusTime]" +
            ", ldsi.[nativeCode]" +
            ", pd.[pdID]" +
            ", pd.[id]" +
            ", pd.[pdInstallType]" +
            ", pd.[pdDateTime]" +
            ", sm.[smachID]" +
            ", sm.[smachName]" +
            ", sm.[smachDomainName]" +
            ", sm.[ipAddress]" +
            ", sm.[smachMachineType]" +
            ", p.[patchQNumbers]" +
            ", p.[patchType]" +
            ", p.[patchLevel]" +
            ", p.[patchBulletinID]" +
            ", lpp.[patchUid]" +
            ", detectedProduct.[prodName]" +
            ", detectedServicePack.[spName]" +
            ", deployedServicePack.[spName] AS deployedSpName" +
            ", pd.[isUninstall]" +
            ", ldsi.[installStart]" +
            ", ldsi.[installEnd]" +
            ", ldsi.[overallState]" +
            ", ldsi.[sequence]" +
            ", detectedPatch.[itemInstanceName] AS instance" +
            " FROM [dbo].[LinkPatchProduct] AS lpp" +
            " INNER JOIN" +
            " [dbo].[ScanItems] AS detectedPatch" +
            " ON lpp.[pspplID] = detectedPatch.[itempspplID]" +
            " INNER JOIN" +
            " [dbo].[LinkDeploymentScanItems] AS ldsi" +
            " ON detectedPatch.itemID = ldsi.[dsilitemID]" +
            " INNER JOIN" +
            " [dbo].[PatchDeployments] AS pd" +
            " ON pd.[pdID] = ldsi.[dsilpdID]" +
            " INNER JOIN" +
            " [dbo].[ScanMachines] AS sm" +
            " ON sm.[smachID] = detectedPatch.[itemMachineID]" +
            " INNER JOIN" +
            " [dbo].[Patches] AS p" +
            " ON p.[patchID] = lpp.[pspplpatchID]" +
            " INNER JOIN" +
            " [dbo].[LinkSPProduct] AS detectedProductLevel" +
            " ON detectedProductLevel.[spplID] = detectedPatch.[itemspplID]" +
            " INNER JOIN" +
            " [dbo].[Products] AS detectedProduct" +
            " ON detectedProduct.[prodID] = detectedProductLevel.[spplprodID]" +
            " INNER JOIN" +
            " [dbo].[ServicePacks] AS detectedServicePack" +
            " ON detectedServicePack.[spID] = detectedProductLevel.[spplspID]" +
            " LEFT OUTER JOIN" +
            " [dbo].[LinkPatchProduct] AS deployedLinkPatchProduct" +
            " ON deployedLinkPatchProduct.[pspplID] = ldsi.[dsilSPDeployed]" +
            " LEFT OUTER JOIN" +
            " [dbo].[LinkSPProduct] AS deployedProductLevel" +
            " ON deployedProductLevel.[spplID] = deployedLinkPatchProduct.[pspplspplID]" +
            " LEFT OUTER JOIN" +
            " [dbo].[ServicePacks] AS deployedServicePack" +
            " ON deployedServicePack.[spID] = deployedProductLevel.[spplspID]" +
            " WHERE" +
            " pd.[pdID] = @pdID";
        
        /// <summary>
        /// These constants hold stored procedure names rather than SQL text. The matching command
        /// helpers set CommandType.StoredProcedure so the names are executed as procedures.
        /// </summary>
        private const string SelectByUidStatusAgeRangeAndCountQuery = "[dbo].[DeploymentTrackingInfoModel_SelectByUidStatusOnOrAfterDateTimeAndCount]";
        
        /// <summary>
        /// There are no comments for SelectDeploymentTrackingModelNonAgentByMaxAgeQuery in the schema.
        /// </summary>
        private const string SelectDeploymentTrackingModelNonAgentByMaxAgeQuery = "[dbo].[DeploymentTrackingInfoModel_SelectNonAgentByMaxAge]";
        
        private const string SelectAndUpdateRescanModelAfterDeployCutoffQuery = "[dbo].[DeployRescanModel_SelectAndUpdatePendingRescanStates]";
        
        /// <summary>
        /// Initializes an instance of DeploymentTrackingInfoPersistManager.
        /// Callers must dispose this instance when they are done using it.
        /// </summary>
        /// <param name="connection">Database connection.</param>
        internal DeploymentTrackingInfoPersistManager(global::MELRERO.Data.DbAccessLayer.Connection connection) : 
                base(connection) {
        }
        
        /// <summary>
        /// There are no comments for SelectByPatchDeploymentIdQuery in the schema.
        /// </summary>        
        internal async global::System.Threading.Tasks.Task<global::System.Collections.Generic.IList<DeploymentTrackingInfoAccessor>> SelectByPatchDeploymentIdAsync(int dID, global::System.Threading.CancellationToken cancellationToken) {
            // dID is bound to @pdID, the deployment id the query filters on.
            using (global::System.Data.SqlClient.SqlCommand cmd = CreateSelectByPatchDeploymentIdCommand(dID)) {
                return await PopulateListAsync<DeploymentTrackingInfoAccessor>(cmd, cancellationToken).ConfigureAwait(false);
            }
        }
        
        /// <summary>
        /// The tuple's Item1 to Item4 hold the lists for MachineDeploymentKeyAccessor,
        /// MachineDeploymentStatusAccessor, DeploymentTrackingInfoAccessor and
        /// DeploymentTargetAccessor, in that order, matching the type arguments passed to
        /// PopulateMultipleResultListAsync.
        /// </summary>
        internal 
        async
        global::System.Threading.Tasks.Task<global::System.Tuple<global::System.Collections.Generic.IList<MachineDeploymentKeyAccessor>, global::System.Collections.Generic.IList<MachineDeploymentStatusAccessor>, global::System.Collections.Generic.IList<DeploymentTrackingInfoAccessor>, global::System.Collections.Generic.IList<global::MELRERO.Data.Protect.Machines.DbAccess.DeploymentTargetAccessor>>>
        SelectByUidStatusAgeRangeAndCountAsync(global::System.Guid uid, global::MELRERO.Data.DbAccessLayer.IdCollection executingStatuses, global::System.Nullable<global::System.DateTime> onOrAfter, global::System.Nullable<int> prevLastMachineId, int maxMachineCount, bool includeMostRecentStatus, global::System.Threading.CancellationToken cancellationToken) 
        {
            // Only executingStatuses is null-checked, since it becomes a table-valued parameter.
            // The nullable date and machine id may be null and are sent as SQL NULL.
            if (executingStatuses == null) throw new global::System.ArgumentNullException("executingStatuses");
            using (global::System.Data.SqlClient.SqlCommand cmd = CreateSelectByUidStatusAgeRangeAndCountCommand(uid, executingStatuses, onOrAfter, prevLastMachineId, maxMachineCount, includeMostRecentStatus)) {
                // The command is disposed when the using block ends, after all four result sets
                // have been read.
                return await PopulateMultipleResultListAsync<MachineDeploymentKeyAccessor, MachineDeploymentStatusAccessor, DeploymentTrackingInfoAccessor, global::MELRERO.Data.Protect.Machines.DbAccess.DeploymentTargetAccessor>(cmd, cancellationToken).ConfigureAwait(false);
            }
        }    
        /// <summary>
        /// There are no comments for SelectDeploymentTrackingModelNonAgentByMaxAgeQuery in the schema.
        /// </summary>        
        internal 
        async
        global::System.Threading.Tasks.Task<global::System.Tuple<global::System.Collections.Generic.IList<MachineDeploymentKeyAccessor>, global::System.Collections.Generic.IList<MachineDeploymentStatusAccessor>, global::System.Collections.Generic.IList<DeploymentTrackingInfoAccessor>, global::System.Collections.Generic.IList<global::MELRERO.Data.Protect.Machines.DbAccess.DeploymentTargetAccessor>>>
        SelectDeploymentTrackingModelNonAgentByMaxAgeAsync(global::System.DateTime maxAge, global::System.Threading.CancellationToken cancellationToken) 
        {
            using (global::System.Data.SqlClient.SqlCommand cmd = CreateSelectDeploymentTrackingModelNonAgentByMaxAgeCommand(maxAge)) {
                // Returns the same four-list shape as the method above. Only the command differs,
                // with a single @pMaxAge parameter.
                return await PopulateMultipleResultListAsync<MachineDeploymentKeyAccessor, MachineDeploymentStatusAccessor, DeploymentTrackingInfoAccessor, global::MELRERO.Data.Protect.Machines.DbAccess.DeploymentTargetAccessor>(cmd, cancellationToken).ConfigureAwait(false);
            }
        }    
        
        /// <summary>
        /// Returns two lists from the result sets of one stored procedure call: tracking info
        /// first, machine deployment information second.
        /// </summary>
        internal 
        async
        global::System.Threading.Tasks.Task<global::System.Tuple<global::System.Collections.Generic.IList<DeploymentTrackingInfoAccessor>, global::System.Collections.Generic.IList<MachineDeploymentInformationAccessor>>>
        SelectAndUpdateRescanModelAfterDeployCutoffAsync(
            int count,
            global::System.DateTime cutoffDate,
            global::System.Guid consoleUid,
            global::System.DateTime rescanDate, 
            global::System.Threading.CancellationToken cancellationToken)
        {
            using (global::System.Data.SqlClient.SqlCommand cmd = CreateSelectAndUpdateRescanModelAfterDeployCutoffCommand(count, cutoffDate, consoleUid, rescanDate)) {
                return await PopulateMultipleResultListAsync<DeploymentTrackingInfoAccessor, MachineDeploymentInformationAccessor>(cmd, cancellationToken).ConfigureAwait(false);
            }
        }
        
        #region Dbal Code
        /// <summary>
        /// Builds a text command from the inline query, with the deployment id as its only
        /// parameter.
        /// </summary>
        private static global::System.Data.SqlClient.SqlCommand CreateSelectByPatchDeploymentIdCommand(int dID) {
            global::System.Data.SqlClient.SqlCommand result = null;
            try {
                result = global::MELRERO.Data.DbAccessLayer.DbCommandFactory.Create(SelectByPatchDeploymentIdQuery);
                result.CommandType = global::System.Data.CommandType.Text;
                result.Parameters.Add("@pdID", global::System.Data.SqlDbType.Int).Value = dID;
                return result;
            }
            catch (global::System.Exception) {
                // Disposes the command only if setup failed after creation, then rethrows with the
                // original stack. The same guard appears in every helper below.
                if (result != null) result.Dispose();
                throw;
            }
        }
        
        /// <summary>
        /// Builds the stored-procedure command with six parameters, one per method argument, each
        /// bound with an explicit SQL type.
        /// </summary>
        private static 
        global::System.Data.SqlClient.SqlCommand 
        CreateSelectByUidStatusAgeRangeAndCountCommand(global::System.Guid uid, global::MELRERO.Data.DbAccessLayer.IdCollection executingStatuses, global::System.Nullable<global::System.DateTime> onOrAfter, global::System.Nullable<int> prevLastMachineId, int maxMachineCount, bool includeMostRecentStatus) 
        {
            global::System.Data.SqlClient.SqlCommand result = null;
            try {
                result = global::MELRERO.Data.DbAccessLayer.DbCommandFactory.Create(SelectByUidStatusAgeRangeAndCountQuery);
                result.CommandType = global::System.Data.CommandType.StoredProcedure;
                result.Parameters.Add("@pUid", global::System.Data.SqlDbType.UniqueIdentifier).Value = uid;
                // Sent as a table-valued parameter of the database type [dbo].[IdSelection].
                // SqlClient accepts a DataTable, a DbDataReader or an IEnumerable<SqlDataRecord>
                // as the value of a Structured parameter, so IdCollection has to be one of those.
                result.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@pExecutingStatuses", global::System.Data.SqlDbType.Structured) { TypeName = "[dbo].[IdSelection]" }).Value = executingStatuses;
                // A null Value on a SqlParameter makes SqlClient leave the parameter out, so
                // missing values are mapped to DBNull.Value to send SQL NULL instead. The object
                // cast gives both branches of the conditional one type. For example, a null
                // onOrAfter sends NULL and a set date sends that date.
                result.Parameters.Add("@pOnOrAfter", global::System.Data.SqlDbType.DateTime).Value = (onOrAfter != null) ? (object)onOrAfter.Value : global::System.DBNull.Value;
                // The machine id uses the same mapping: null sends NULL and 42 sends 42.
                result.Parameters.Add("@pPrevLastMachineId", global::System.Data.SqlDbType.Int).Value = (prevLastMachineId != null) ? (object)prevLastMachineId.Value : global::System.DBNull.Value;
                // maxMachineCount is a plain int and is sent as given; this code puts no lower or
                // upper bound on it.
                result.Parameters.Add("@pMaxMachineCount", global::System.Data.SqlDbType.Int).Value = maxMachineCount;
                // Bound as a bit, so true sends 1 and false sends 0.
                result.Parameters.Add("@pIncludeMostRecentStatus", global::System.Data.SqlDbType.Bit).Value = includeMostRecentStatus;
                return result;
            }
            catch (global::System.Exception) {
                if (result != null) result.Dispose();
                throw;
            }
        }
        
        private static global::System.Data.SqlClient.SqlCommand CreateSelectDeploymentTrackingModelNonAgentByMaxAgeCommand(global::System.DateTime maxAge) {
            global::System.Data.SqlClient.SqlCommand result = null;
            try {
                // Unlike the text query above, this command carries only a procedure name, so any
                // filtering on maxAge happens inside the procedure.
                result = global::MELRERO.Data.DbAccessLayer.DbCommandFactory.Create(SelectDeploymentTrackingModelNonAgentByMaxAgeQuery);
                result.CommandType = global::System.Data.CommandType.StoredProcedure;
                // SqlDbType.DateTime cannot hold DateTime.MinValue, so a default-valued maxAge
                // causes an error when the command runs rather than here.
                result.Parameters.Add("@pMaxAge", global::System.Data.SqlDbType.DateTime).Value = maxAge;
                return result;
            }
            catch (global::System.Exception) {
                if (result != null) result.Dispose();
                throw;
            }
        }
        
        private static global::System.Data.SqlClient.SqlCommand CreateSelectAndUpdateRescanModelAfterDeployCutoffCommand(int count, global::System.DateTime cutoffDate, global::System.Guid consoleUid, global::System.DateTime rescanDate) {
            global::System.Data.SqlClient.SqlCommand result = null;
            try {
                // All four parameters are required values and none is mapped to DBNull. The two
                // dates are subject to the same SqlDbType.DateTime range as @pMaxAge.
                result = global::MELRERO.Data.DbAccessLayer.DbCommandFactory.Create(SelectAndUpdateRescanModelAfterDeployCutoffQuery);
                result.CommandType = global::System.Data.CommandType.StoredProcedure;
                result.Parameters.Add("@pCount", global::System.Data.SqlDbType.Int).Value = count;
                result.Parameters.Add("@pCutoffDate", global::System.Data.SqlDbType.DateTime).Value = cutoffDate;
                result.Parameters.Add("@pConsoleUid", global::System.Data.SqlDbType.UniqueIdentifier).Value = consoleUid;
                result.Parameters.Add("@pRescanDate", global::System.Data.SqlDbType.DateTime).Value = rescanDate;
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
