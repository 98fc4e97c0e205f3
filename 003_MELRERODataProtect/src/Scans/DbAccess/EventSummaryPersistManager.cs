namespace MELRERO.Data.Protect.Scans.DbAccess
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Threading;
    using System.Threading.Tasks;
    using MELRERO.Data.DbAccessLayer;

    /// <summary>
    /// Definition of the EventSummary Persist Manager.
    /// </summary>
    [GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class EventSummaryPersistManager : PersistManagerBase
    {
        /// <summary>
        /// A query to select agentless scans and deployments for a specific user.
        /// </summary>
        private const string SelectAllAgentlessScansAndDeploymentsByUserQuery = @"WITH ScanStatistics AS
( SELECT
	scan.[ScanID] AS ScanId,
	COUNT(sm.[smachID]) AS MachineCount,
	MAX(exportAudit.[exportDate]) AS ExportedOn,
	SUM(CASE WHEN(exportAudit.[exportDate] IS NULL) THEN 1 ELSE 0 END) AS RollupIncompleteCount,
	SUM(CASE WHEN sm.[isAgent] = 0 THEN 0 ELSE 1 END) AS IsAgent
    FROM [dbo].[ScanMachines] AS sm INNER JOIN [dbo].[Scans] AS scan ON scan.[ScanID] = sm.[smachScanID]
    LEFT OUTER JOIN [dbo].[ResultImportExport] AS exportAudit ON exportAudit.[entityId1] = sm.[smachID]
    WHERE (exportAudit.[documentType] = 1 AND scan.[scanType] = 1) 
		OR (exportAudit.[documentType] = 10 AND scan.[scanType] = 4)
    GROUP BY scan.[ScanID] ),

DeployStatistics AS
( SELECT
	pd.[pdID] AS DeployId,
	pd.[sourceType] as SourceType,
	COUNT(DISTINCT sm.[smachID]) AS MachineCount,
	MAX(exportAudit.[exportDate]) AS ExportedOn,
	SUM(CASE WHEN(exportAudit.[exportDate] IS NULL) THEN 1 ELSE 0 END) AS RollupIncompletePatchCount
    FROM [dbo].[PatchDeployments] AS pd
    LEFT OUTER JOIN [dbo].[LinkDeploymentScanItems] AS ldsi ON ldsi.[dsilpdID] = pd.[pdID]
    LEFT OUTER JOIN [dbo].[ScanItems] AS si ON si.[itemID] = ldsi.[dsilitemID]
    LEFT OUTER JOIN [dbo].[ScanMachines] AS sm ON sm.[smachID] = si.[itemMachineID]
    LEFT OUTER JOIN [dbo].[Scans] AS scans ON scans.[ScanID] = sm.[smachScanID]
    LEFT OUTER JOIN [dbo].[ResultImportExport] AS exportAudit ON exportAudit.[entityId1] = sm.[smachID] AND exportAudit.[entityId2] = pd.[pdID]
	WHERE exportAudit.[documentType] = 2
    GROUP BY pd.[pdID], pd.[sourceType] ) 

SELECT
	0 As ItemType, -- Scan
	scan.[scanType] AS ApplicationType,
	scan.[ScanID],
	scan.[ScanDate],
	scan.[ScanUser],
	scan.[ScanName],
	scan.[sourceType] as SourceType,
	ISNULL(stat.[MachineCount], 0),
	stat.[ExportedOn],
	CONVERT(BIT, CASE WHEN ISNULL(stat.[RollupIncompleteCount], 1) > 0 THEN 0 ELSE 1 END) AS IsExportComplete
FROM [dbo].[Scans] AS scan
    LEFT OUTER JOIN ScanStatistics AS stat ON stat.[ScanId] = scan.[ScanID]
WHERE ISNULL(scan.[ScanUser], N'') = COALESCE(@pUserName, scan.[ScanUser], N'')
	AND ISNULL(stat.[IsAgent], 0) = 0
	AND scan.[ScanDate] >= @pEarliestTime
	AND scan.[sourceType] IS NOT NULL
	AND scan.[scanType] IN (1, 4) -- Vulenrabibility, SCAP

UNION

-- Deployments
SELECT
	1 AS ItemType, -- Deployment
	CAST(1 AS TINYINT), -- Vulnerability
	pd.[pdID],
	pd.[pdDateTime] as ScanDate,
	pd.[pdUserName],
	pd.[pdName] AS ScanName,
	stat.[SourceType],
	ISNULL(stat.[MachineCount], 0),
	stat.[ExportedOn],
	CONVERT(BIT, CASE WHEN ISNULL(stat.[RollupIncompletePatchCount], 1) > 0 THEN 0 ELSE 1 END) AS IsExportComplete
FROM [dbo].[PatchDeployments] AS pd
    LEFT OUTER JOIN DeployStatistics AS stat ON stat.[DeployId] = pd.[pdID]
WHERE pd.[sourceType] <> 2 -- Not Upgrade
	AND pd.[pdDateTime] >= @pEarliestTime
	AND stat.[sourceType] IS NOT NULL
	AND ISNULL(pd.[pdUserName], N'') = COALESCE(@pUserName, pd.[pdUserName], N'')
";

        /// <summary>
        /// A stored procedure to select scans and deployments for a specific user.
        /// </summary>
        private const string SelectAllScansAndDeploymentsByUserQuery = @"[dbo].[EventSummary_SelectAllScansAndDeploymentsByUser]";

        /// <summary>
        /// A query to select a scan with a specific ID.
        /// </summary>
        private const string SelectSingleScanEventSummaryQuery = @"WITH ScanStatistics AS
( SELECT
    scan.[ScanID] AS ScanId,
    COUNT(sm.[smachID]) AS MachineCount,
    MAX(exportAudit.[exportDate]) AS ExportedOn,
    SUM(CASE WHEN(exportAudit.[exportDate] IS NULL) THEN 1 ELSE 0 END) AS RollupIncompleteCount
    FROM [dbo].[ScanMachines] AS sm INNER JOIN [dbo].[Scans] AS scan ON scan.[ScanID] = sm.[smachScanID]
    LEFT OUTER JOIN [dbo].[ResultImportExport] AS exportAudit ON exportAudit.[entityId1] = sm.[smachID]    
	WHERE (exportAudit.[documentType] = 1 AND scan.[scanType] = 1) 
		OR (exportAudit.[documentType] = 3 AND scan.[scanType] = 2)
		OR (exportAudit.[documentType] = 6 AND scan.[scanType] = 3)
		OR (exportAudit.[documentType] = 10 AND scan.[scanType] = 4)
		OR (exportAudit.[documentType] = 11 AND scan.[scanType] = 8)
		OR (exportAudit.[documentType] = 13 AND scan.[scanType] = 9)
    GROUP BY scan.[ScanID] )    

SELECT
    0 As ItemType, -- Scan
    scan.[scanType] As ApplicationType,
    scan.[ScanID],
    scan.[ScanDate],
    scan.[ScanUser],
    scan.[ScanName],
    scan.[sourceType] AS SourceType, 
    ISNULL(stat.MachineCount, 0),
    stat.ExportedOn,
    CONVERT(BIT, CASE WHEN ISNULL(stat.[RollupIncompleteCount], 1) > 0 THEN 0 ELSE 1 END) AS IsExportComplete
FROM [dbo].[Scans] AS scan
    LEFT OUTER JOIN ScanStatistics AS stat ON stat.[ScanId] = scan.[ScanID]
WHERE scan.[ScanID] = @pScanID";

        /// <summary>
        /// A query to select a deployment with a specific ID.
        /// </summary>
        private const string SelectSingleDeploymentEventSummaryQuery = @"WITH DeployStatistics AS
( SELECT
    pd.[pdID] AS DeployId,
    scans.[sourceType] as SourceType,
    COUNT(DISTINCT sm.[smachID]) AS MachineCount,
    MAX(exportAudit.[exportDate]) AS ExportedOn,
    SUM(CASE WHEN(exportAudit.[exportDate] IS NULL) THEN 1 ELSE 0 END) AS RollupIncompletePatchCount
    FROM [dbo].[PatchDeployments] AS pd
    LEFT OUTER JOIN [dbo].[LinkDeploymentScanItems] AS ldsi ON ldsi.[dsilpdID] = pd.[pdID]
    LEFT OUTER JOIN [dbo].[ScanItems] AS si ON si.[itemID] = ldsi.[dsilitemID]
    LEFT OUTER JOIN [dbo].[ScanMachines] AS sm ON sm.[smachID] = si.[itemMachineID]
    LEFT OUTER JOIN [dbo].[Scans] AS scans ON scans.[ScanID] = sm.[smachScanID]
    LEFT OUTER JOIN [dbo].[ResultImportExport] AS exportAudit ON exportAudit.[entityId1] = sm.[smachID] AND exportAudit.[entityId2] = pd.[pdID]	
	WHERE exportAudit.[documentType] = 2 -- Remediate
    GROUP BY pd.[pdID], scans.[sourceType] )

SELECT
    1 AS ItemType, -- Deployment
    CAST(1 AS TINYINT), -- Vulnerability
    pd.[pdID],
    pd.[pdDateTime] AS ScanDate,
    pd.[pdUserName],
    pd.[pdName] AS ScanName,
	stat.[sourceType] as SourceType, 
    ISNULL(stat.[MachineCount], 0),
    stat.[ExportedOn],
    CONVERT(BIT, CASE WHEN ISNULL(stat.[RollupIncompletePatchCount], 1) > 0 THEN 0 ELSE 1 END) AS IsExportComplete
FROM [dbo].[PatchDeployments] AS pd
    LEFT OUTER JOIN DeployStatistics AS stat ON stat.[DeployId] = pd.[pdID]
WHERE pd.[pdID] = @ppdID";

        /// <summary>
        /// Initializes a new instance of the <see cref="EventSummaryPersistManager"/> class.
        /// </summary>
        /// <param name="connection">The database connection object to be used by all data access methods within this instance.</param>
        internal EventSummaryPersistManager(Connection connection)
            : base(connection)
        {
        }

        /// <summary>
        /// Asynchronously selects agentless scans and deployments by the user.
        /// </summary>
        /// <param name="userName">A user name.</param>
        /// <param name="earliestTime">The earliest execution time.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>A task which produces a list of EventSummaryAccessor.</returns>
        internal async Task<IList<EventSummaryAccessor>> SelectAllAgentlessScansAndDeploymentsByUserAsync(string userName, DateTime earliestTime, CancellationToken cancellationToken)
        {
            Validation.ValidateNullableParameter(userName, "userName", 256);

            using (var cmd = CreateSelectAllAgentlessScansAndDeploymentsByUserCommand(userName, earliestTime))
            {
                return await base.PopulateListAsync<EventSummaryAccessor>(cmd, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Asynchronously selects scans and deployments by the user.
        /// </summary>
        /// <param name="userName">A user name.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>A task which produces a list of EventSummaryAccessor.</returns>
        internal async Task<IList<EventSummaryAccessor>> SelectAllScansAndDeploymentsByUserAsync(string userName, CancellationToken cancellationToken)
        {
            Validation.ValidateNullableParameter(userName, "userName", 256);

            using (var cmd = CreateSelectAllScansAndDeploymentsByUserCommand(userName))
            {
                return await base.PopulateListAsync<EventSummaryAccessor>(cmd, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Asynchronously selects the scan with a specific id.
        /// </summary>
        /// <param name="scanID">A scan id.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>A task which produces an EventSummaryAccessor.</returns>
        internal async Task<EventSummaryAccessor> SelectSingleScanEventSummaryAsync(int scanID, CancellationToken cancellationToken)
        {
            using (var cmd = CreateSelectSingleScanEventSummaryCommand(scanID))
            {
                return await base.PopulateObjectAsync<EventSummaryAccessor>(cmd, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Asynchronously selects the deployment with a specific id.
        /// </summary>
        /// <param name="pdID">A deployment id.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>A task which produces an EventSummaryAccessor.</returns>
        internal async Task<EventSummaryAccessor> SelectSingleDeploymentEventSummaryAsync(int pdID, CancellationToken cancellationToken)
        {
            using (var cmd = CreateSelectSingleDeploymentEventSummaryCommand(pdID))
            {
                return await base.PopulateObjectAsync<EventSummaryAccessor>(cmd, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Creates the command for use in the SelectSingleScanEventSummaryAsync method.
        /// </summary>
        /// <param name="scanID">A scan id.</param>
        /// <returns>The constructed SqlCommand.</returns>
        private static SqlCommand CreateSelectSingleScanEventSummaryCommand(int scanID)
        {
            SqlCommand cmd = null;

            try
            {
                cmd = DbCommandFactory.Create(SelectSingleScanEventSummaryQuery);

                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Add("@pScanID", SqlDbType.Int).Value = scanID;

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

        /// <summary>
        /// Creates the command for use in the SelectSingleDeploymentEventSummaryAsync method.
        /// </summary>
        /// <param name="pdID">A deployment id.</param>
        /// <returns>The constructed SqlCommand.</returns>
        private static SqlCommand CreateSelectSingleDeploymentEventSummaryCommand(int pdID)
        {
            SqlCommand cmd = null;

            try
            {
                cmd = DbCommandFactory.Create(SelectSingleDeploymentEventSummaryQuery);

                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Add("@ppdID", SqlDbType.Int).Value = pdID;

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

        /// <summary>
        /// Creates the command for use in the SelectAllAgentlessScansAndDeploymentsByUserAsync method.
        /// </summary>
        /// <param name="userName">A user name.</param>
        /// <param name="earliestTime">The earliest execution time.</param>
        /// <returns>The constructed SqlCommand.</returns>
        private static SqlCommand CreateSelectAllAgentlessScansAndDeploymentsByUserCommand(string userName, DateTime earliestTime)
        {
            SqlCommand cmd = null;

            try
            {
                cmd = DbCommandFactory.Create(SelectAllAgentlessScansAndDeploymentsByUserQuery);

                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Add("@pUserName", SqlDbType.NVarChar, 256).Value = userName ?? (object)DBNull.Value;
                cmd.Parameters.Add("@pEarliestTime", SqlDbType.DateTime).Value = earliestTime;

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

        /// <summary>
        /// Creates the command for use in the SelectAllScansAndDeploymentsByUserAsync method.
        /// </summary>
        /// <param name="userName">A user name.</param>
        /// <returns>The constructed SqlCommand.</returns>
        private static SqlCommand CreateSelectAllScansAndDeploymentsByUserCommand(string userName)
        {
            SqlCommand cmd = null;

            try
            {
                cmd = DbCommandFactory.Create(SelectAllScansAndDeploymentsByUserQuery);

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@pUserName", SqlDbType.NVarChar, 256).Value = userName ?? (object)DBNull.Value;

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
    }
}
