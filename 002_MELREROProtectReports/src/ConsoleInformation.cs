/*
 * Builds the queries that read console names from ConsoleIdentity and maps a console ID to its
 * name in a table that is already loaded.
 */
using System;
using System.Data;
using System.Globalization;
using MELRERO.Protect.Reports.Properties;
using MELRERO.ReportEngine;

namespace MELRERO.Protect.Reports
{
    internal static class ConsoleInformation
    {
        internal const string ConsoleNameQuery = "SELECT [consoleName] FROM [dbo].[ConsoleIdentity] WHERE @pConsoleId = [consoleID];";

        internal static string BuildConsoleNameQuery(Criteria consoleCriteria)
        {
            // The SQL statement will get all the console names if consoleCriteria is null or empty.
            var consoleFilter = consoleCriteria?.GetExpression();

            // A null criteria or an empty expression returns every console, with no WHERE clause.
            if (string.IsNullOrEmpty(consoleFilter))
            {
                return "SELECT [consoleName], [consoleID] FROM [dbo].[ConsoleIdentity]";
            }

            return string.Format(CultureInfo.InvariantCulture, "{0} WHERE {1}", "SELECT [consoleName], [consoleID] FROM [dbo].[ConsoleIdentity]", consoleFilter);
        }

        internal static string GetConsoleName(DataTable consoleTable, object rawIndex)
        {
            // The ID is converted with invariant culture, so a boxed long 7 or the string "7" both
            // match a row whose consoleID is 7; the first match wins, and no match gives
            // Resources.Unknown.
            var index = Convert.ToInt32(rawIndex, CultureInfo.InvariantCulture);

            foreach (DataRow row in consoleTable.Rows)
            {
                if (Convert.ToInt32(row["consoleID"], CultureInfo.InvariantCulture) == index)
                {
                    return row["consoleName"].ToString();
                }
            }

            return Resources.Unknown;
        }
    }
}
