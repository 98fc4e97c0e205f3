namespace MELRERO.Protect.Reports
{
    using System;
    using System.Text;

    using MELRERO.ReportEngine;

    /// <summary>
    /// Re-useable subset of SQL that is embedded in .Net queries.
    /// </summary>
    internal static class SharedSql
    {
        /// <summary>
        /// Sql Select statement string that will retrieve the Machine Group Name and ID in Discovery Filter for each scan Id.
        /// </summary>
        /// <returns>A sql select statement as a string.</returns>
        internal static string GetMachineGroupsByScanId()
        {
            SqlBuilder builder = new SqlBuilder();

            // DISTINCT collapses repeat rows when several discovery filters link the same group to
            // machines in one scan.
            builder.Append("	SELECT DISTINCT   ");
            builder.Append("		sm.[smachScanID] AS [scangroupscanID],   ");
            builder.Append("		grp.[grpName],   ");
            builder.Append("		grp.[grpID]   ");
            builder.Append("	FROM   ");
            builder.Append("		[dbo].[ManagedGroups] AS grp   ");
            builder.Append("	INNER JOIN   ");
            builder.Append("		[dbo].[DiscoveryFilter] AS discoveryFilter ON   ");
            builder.Append("			discoveryFilter.[discoveryGroupId] = grp.[grpID]   ");
            builder.Append("	INNER JOIN   ");
            builder.Append("		[dbo].[ScanMachines] AS sm ON   ");
            builder.Append("			sm.[managedListId] = discoveryFilter.[id]   ");
            builder.Append("	WHERE   ");
            // Only groups with grpTemp = 0 are returned.
            builder.Append("		grp.[grpTemp] = 0");

            return builder.ToString();
        }

        /// <summary>
        /// Sql Select statement to count the number of new machines in a console.
        /// </summary>
        /// <param name="scanId">The scanId we are getting the report about.</param>
        /// <param name="utcScanStartTime">The date we started the scan.</param>
        /// <param name="criteriaConsole">The fields we are going to use to select 'specifiy other fields' as a criteria pattern.</param>
        /// <returns>Sql as a string</returns>
        internal static string GetNewMachinesCount(string scanId, DateTime utcScanStartTime, CriteriaBase criteriaConsole)
        {
            StringBuilder builder = new StringBuilder(2048);

            string dateString = ReportFilteringExtensions.MakeDelimitedLocaleSafeDate(utcScanStartTime);
            // Quotes are doubled so the scan ID stays one T-SQL string literal; a null ID becomes
            // an empty literal that matches no scan.
            string scanIdLiteral = "'" + (scanId ?? string.Empty).Replace("'", "''") + "'";

            builder.Append("WITH ExistingScanMachines( mmKey ) ");
            builder.Append("AS ");
            builder.Append("( ");
            builder.Append("	SELECT ");
            builder.Append("		 scanMachine.[smachmmKey]  ");
            builder.Append("	FROM  ");
            builder.Append("		[dbo].[ScanMachines] AS scanMachine ");
            builder.Append("	 INNER JOIN ");
            builder.Append("		[dbo].[Scans] AS scans ON ");
            builder.Append("			 scanMachine.[smachScanID] = scans.[ScanID]  ");
            builder.Append("	LEFT OUTER JOIN ");
            builder.Append("		[dbo].[ManagedMachines] as mm ");
            builder.Append("		 ON mm.[mmKey] = scanMachine.[smachmmKey] ");
            builder.Append("	  WHERE  ");
            // A machine counts as already known only if a successful scan of type 1 saw it and its
            // managed record was created at or before the scan start; the LEFT JOIN yields NULL
            // for mm.[created] when no record exists, so those rows fail this test.
            builder.Append("		scans.[scanType] = 1 AND scanMachine.[smachNotFoundReasonErrorNum] = 0 AND mm.[created] <= " + dateString);
            builder.Append(" ) ");

            builder.Append("SELECT ");
            builder.Append("	COUNT(*) ");
            builder.Append("FROM  ");
            builder.Append("	[dbo].[ScanMachines] AS scanMachine ");
            builder.Append("INNER JOIN ");
            builder.Append("	 [dbo].[Scans] AS scans ON ");
            builder.Append("		scanMachine.[smachScanID] = scans.[ScanID]  ");
            builder.Append("LEFT OUTER JOIN ");
            builder.Append("	ExistingScanMachines AS existing ON ");
            builder.Append("		existing.[mmKey] = scanMachine.[smachmmKey] ");
            builder.Append("	LEFT OUTER JOIN ");
            builder.Append("		[dbo].[ManagedMachines] as mm");
            builder.Append("			ON mm.[mmKey] = existing.[mmKey] ");

            if (criteriaConsole != null)
            {
                // The console join is added only with criteria, because the console expression
                // appended after WHERE refers to ConsoleIdentity columns.
                builder.Append("INNER JOIN ");
                builder.Append("	ConsoleIdentity ");
                builder.Append("		ON scans.[ScanConsoleID] = ConsoleIdentity.[consoleID]  ");
            }

            builder.Append("WHERE ");
            // Rows with no match in ExistingScanMachines are the new machines; each successful row
            // of this scan is counted, so a machine listed twice in the scan counts twice.
            builder.Append("	scans.[scanType] = 1 AND scans.[ScanID] = " + scanIdLiteral + " AND scanMachine.[smachNotFoundReasonErrorNum] = 0  AND existing.[mmKey] IS NULL");

            if (criteriaConsole != null)
            {
                builder.Append(" AND ");
                // The criteria expression is pasted into the SQL as built by the criteria object,
                // and it must come after the WHERE clause above.
                builder.Append(criteriaConsole.GetExpression("consoleID")).Append("   ");
            }


            return builder.ToString();
        }        

        /// <summary>
        /// Sql Select statement that will retrieve the Patch Group Name and ID for each scan template Id.
        /// </summary>
        /// <returns>A sql select statement as a string.</returns>
        internal static string GetPatchGroupsByScanId()
        {
            SqlBuilder builder = new SqlBuilder();

            // No WHERE clause: one row comes back per template and patch group link, so a template
            // with several groups yields several rows.
            builder.Append("	SELECT   ");
            builder.Append("		ScanTemplates.scantID,   ");
            builder.Append("		PatchGroup.pgrpName,   ");
            builder.Append("		PatchGroup.pgrpKey   ");
            builder.Append("	FROM   ");
            builder.Append("		PatchGroup INNER JOIN   ");
            builder.Append("		(   ");
            builder.Append("			ScanTemplates INNER JOIN LinkTemplatePatchGroups ON ScanTemplates.scantID = LinkTemplatePatchGroups.tpscantID   ");
            builder.Append("		) ON PatchGroup.pgrpKey = LinkTemplatePatchGroups.tppgrpID   ");

            return builder.ToString();
        }
    }
}
