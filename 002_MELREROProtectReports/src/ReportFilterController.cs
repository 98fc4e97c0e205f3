using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using MELRERO.Core;
using MELRERO.Data;
using MELRERO.Data.Configuration;
using MELRERO.Data.Protect.Scans;
using MELRERO.ReportEngine;

namespace MELRERO.Protect.Reports
{
    using DatabaseConfiguration = MELRERO.Data.Configuration.DatabaseConfiguration;
    /// <summary>
    /// This class contains methods used in populating the dropdowns on the UI.
    /// </summary>
    internal static class ReportFilterController
    {
        #region Methods
        /// <summary>
        /// This method is used to find the assessments in the Database.
        /// </summary>
        /// <param name="scanType">
        /// Used to determine what type of scan we want to query on.
        /// </param>
        /// <returns>
        /// Returns a list of KeyPairValue. The type of Key is and int and the Value is the Assessment name.
        /// </returns>
        internal static List<KeyValuePairInt> FindAssessments(ScanType? scanType)
        {
            List<KeyValuePairInt> assessments = new List<KeyValuePairInt>();

            using (SqlConnection connection = new SqlConnection(DatabaseConfiguration.ConnectionString))
            {
                using (SqlCommand command = new SqlCommand(
                    @"SELECT
                    scan.[ScanID] AS id,
                    scan.[ScanDate] AS dateValue,
                    scan.[ScanName],
                    fav.[favName],
                    scan.[ScanUser]
                FROM
                    [dbo].[Scans] AS scan
                LEFT OUTER JOIN
                    [dbo].[Favorites] AS fav ON
                        fav.[favKey] = scan.[ScanfavKey]
                WHERE
                    scan.[ScanType] = @pScanType OR
                    @pScanType IS NULL
                ORDER BY 
                    scan.[ScanDate] DESC", connection))
                {
                    MELRERO.Data.DbAccessLayer.Connection.Open(connection);

                    SqlParameter parameter = new SqlParameter("@pScanType", System.Data.SqlDbType.Int);
                    // A null scan type is sent as DBNull, which makes "@pScanType IS NULL" true,
                    // so every scan type is returned. Any other value matches only that exact
                    // type.
                    parameter.Value = scanType.HasValue ? scanType.Value : (object)DBNull.Value;

                    command.Parameters.AddRange(new[] { parameter });

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        // Loop through the records being read back and add them to the list of strings
                        // that will be returned back to the calling function.
                        while (reader.Read())
                        {
                            // A NULL column adds nothing, so there is no stray separator; each
                            // present part carries its own trailing ", " so the parts join without
                            // gaps.
                            string scanName = reader["ScanName"] == DBNull.Value ? string.Empty : string.Format(CultureInfo.CurrentCulture, "{0}, ", reader["ScanName"]);
                            string favName = reader["favName"] == DBNull.Value ? string.Empty : string.Format(CultureInfo.CurrentCulture, "{0}, ", reader["favName"]);

                            string dateValue = string.Empty;
                            // The reader column is looked up as "DateValue" while the query
                            // aliases it "dateValue"; this works only because SqlDataReader falls
                            // back to a case-insensitive name match.
                            if (reader["DateValue"] != DBNull.Value)
                            {
                                // The stored date is treated as UTC and turned into local time
                                // before display, so the shown value depends on the machine's time
                                // zone.
                                DateTime dt = ((DateTime)reader["DateValue"]).ToLocalTime();

                                // The "G" format uses the current culture's short date and long
                                // time, so the text differs between cultures.
                                dateValue = string.Format(CultureInfo.CurrentCulture, "{0:G}, ", dt);
                            }

                            // Example: a scan with date, name and user but no favorite reads
                            // "date, name, user". If ScanUser is NULL but earlier parts exist, the
                            // text ends with a trailing ", ".
                            string displayName = string.Format(CultureInfo.CurrentCulture, "{0}{1}{2}{3}", dateValue, scanName, favName, reader["ScanUser"] != DBNull.Value ? reader["ScanUser"] : string.Empty);

                            // The key is ScanID, so duplicate display texts still map to distinct
                            // scans. Rows come newest first because of the ORDER BY.
                            assessments.Add(new KeyValuePairInt((int)reader["id"], displayName));
                        }
                    }
                }
            }

            return assessments;
        }

        /// <summary>
        /// This method is used to find the bulletins in the Database.
        /// </summary>
        /// <param name="reportType">
        /// The type of report the method is being called for.
        /// </param>
        /// <returns>
        /// Returns a list of KeyPairValue. The type of Key is a string and the Value is the Bulletin name.
        /// </returns>
        internal static List<KeyValuePairString> FindBulletins(ReportCategory reportType)
        {
            List<KeyValuePairString> bulletins = new List<KeyValuePairString>();

            using (SqlConnection connection = new SqlConnection(DatabaseConfiguration.ConnectionString))
            {
                using (SqlCommand command = new SqlCommand(
                    @"SELECT DISTINCT [patchBulletinID] AS [name], [patchBulletinTitle] AS title FROM [dbo].[Patches] WHERE [patchLevel] = 0 ORDER BY [patchBulletinID] ASC", connection))
                {
                    MELRERO.Data.DbAccessLayer.Connection.Open(connection);

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // The cast throws if patchBulletinID is NULL, so every level-0 patch
                            // row must have a bulletin ID.
                            string name = (string)reader["name"];

                            string displayName;
                            // Only these three report types show the title next to the ID; all
                            // others show the bare ID. The key is always the bare ID either way.
                            switch (reportType)
                            {
                                case ReportCategory.BulletinStatus:
                                case ReportCategory.BulletinPatch:
                                case ReportCategory.ServicePackDeploymentDetail:
                                    displayName = String.Format(CultureInfo.CurrentCulture, "{0}: {1}", name, reader["title"]);
                                    break;
                                default:
                                    displayName = name;
                                    break;
                            }

                            bulletins.Add(new KeyValuePairString(name, displayName));
                        }
                    }
                }
            }

            return bulletins;
        }

        /// <summary>
        /// This method is used to find the deployments in the Database.
        /// </summary>
        /// <returns>
        /// Returns a list of KeyPairValue. The type of Key is and int and the Value is the Deployment name.
        /// </returns>
        internal static List<KeyValuePairInt> FindDeployments()
        {
            List<KeyValuePairInt> assessments = new List<KeyValuePairInt>();

            using (SqlConnection connection = new SqlConnection(DatabaseConfiguration.ConnectionString))
            {
                using (SqlCommand command = new SqlCommand(
                    @"SELECT
                    [pdID] AS id,
                    [pdDateTime] AS DateValue,
                    [pdUserName] AS displayName
                FROM
                    [dbo].[PatchDeployments]
                ORDER BY
                    [pdDateTime] DESC", connection))
                {
                    MELRERO.Data.DbAccessLayer.Connection.Open(connection);

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        // Loop through the records being read back and add them to the list of strings
                        // that will be returned back to the calling function.
                        while (reader.Read())
                        {
                            // Unlike scans, a NULL date or user name throws here instead of being
                            // skipped. ToString() without a format uses the current culture.
                            assessments.Add(new KeyValuePairInt(
                                (int)reader["id"],
                                 ((DateTime)reader["DateValue"]).ToLocalTime().ToString() + ", " + (string)reader["displayName"]));
                        }
                    }
                }
            }

            return assessments;
        }

        /// <summary>
        /// This method returns the products in the system.
        /// </summary>
        /// <param name="key">
        /// This value is used to determine if we want just the products or if we want the products on a service pack level.
        /// A key of 0 means just products, a key of 1 means service pack and product.
        /// </param>
        /// <returns>
        /// Returns an array of products.
        /// </returns>
        internal static KeyValuePairInt[] FindProducts(int key)
        {
            // Any key other than 0 picks the service-pack query, so its ids are spplID values from
            // LinkSPProduct, not prodID values. Callers must read the id according to the key they
            // passed.
            string commandText = key == 0 ?
                "SELECT [prodID] AS id, [prodName] AS displayName FROM [dbo].[Products] ORDER BY [prodName] ASC" :
                @"SELECT
                        prodLevel.[spplID] AS id,
                        prod.[prodName] + ' ' + sp.[spName] AS displayName
                    FROM
                        [dbo].[LinkSPProduct] AS prodLevel
                    INNER JOIN
                        [dbo].[ServicePacks] AS sp ON
                            sp.[spID] = prodLevel.[spplspID]
                    INNER JOIN
                        [dbo].[Products] AS prod ON
                            prod.[prodID] = prodLevel.spplprodID
                    ORDER BY
                        prod.[prodName] ASC,
                        sp.[spName] ASC";

            List<KeyValuePairInt> products = new List<KeyValuePairInt>();

            using (SqlConnection connection = new SqlConnection(DatabaseConfiguration.ConnectionString))
            {
                using (SqlCommand command = new SqlCommand(commandText, connection))
                {
                    MELRERO.Data.DbAccessLayer.Connection.Open(connection);

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            products.Add(new KeyValuePairInt((int)reader["id"], (string)reader["displayName"]));
                        }
                    }
                }
            }

            return products.ToArray();
        }

        /// <summary>
        /// This method is used to find the domain names we have in the database.
        /// </summary>
        /// <returns>
        /// Returns an array of StringListItem objects.
        /// </returns>
        internal static StringListItem[] FindScanDomainNames()
        {
            List<StringListItem> domainNames = new List<StringListItem>();

            using (SqlConnection connection = new SqlConnection(DatabaseConfiguration.ConnectionString))
            {
                // Empty and NULL domain names are left out, so every returned item has a usable
                // name.
                using (SqlCommand command = new SqlCommand("SELECT DISTINCT [smachDomainName] AS [name] FROM [dbo].[ScanMachines] WHERE [smachDomainName] <> '' AND [smachDomainName] IS NOT NULL ORDER BY [smachDomainName] ASC", connection))
                {
                    MELRERO.Data.DbAccessLayer.Connection.Open(connection);

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            domainNames.Add(new StringListItem((string)reader["name"]));
                        }
                    }
                }
            }

            // The result is sorted again with the logical comparer so numbered names order
            // naturally, e.g. "DOM2" before "DOM10", where the SQL ORDER BY would put "DOM10"
            // first.
            return domainNames.OrderBy(s => s.KeyAsString, LogicalStringComparer.Default).ToArray();
        }

        /// <summary>
        /// This method is used to find the machine names we have in the database based on the filter criteria.
        /// </summary>
        /// <param name="key">The filter criteria we have selected.</param>
        /// <returns>
        /// Returns an array of StringListItem objects.
        /// </returns>
        internal static StringListItem[] FindScanMachineNames(int key)
        {
            string queryClause = string.Empty;

            // 0 means no filter, 1 means machines with no not-found error (0 or NULL), and 2 means
            // machines with one. Any other key falls through with no clause, which behaves like 0.
            switch (key)
            {
                case 0:
                    break;
                case 1:
                    queryClause = " WHERE [smachNotFoundReasonErrorNum] = 0 OR [smachNotFoundReasonErrorNum] IS NULL";
                    break;
                case 2:
                    queryClause = " WHERE [smachNotFoundReasonErrorNum] IS NOT NULL AND [smachNotFoundReasonErrorNum] <> 0 ";
                    break;
            }

            // Only the fixed clauses above are put into the text, so no caller input reaches the
            // SQL string.
            string commandText = string.Format(CultureInfo.InvariantCulture, "SELECT DISTINCT [smachName] AS DisplayName FROM [dbo].[ScanMachines] {0} ORDER BY [smachName]", queryClause);

            List<StringListItem> machines = new List<StringListItem>();

            using (SqlConnection connection = new SqlConnection(DatabaseConfiguration.ConnectionString))
            {
                using (SqlCommand command = new SqlCommand(commandText, connection))
                {
                    MELRERO.Data.DbAccessLayer.Connection.Open(connection);

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            machines.Add(new StringListItem((string)reader["DisplayName"]));
                        }
                    }
                }
            }

            // The same logical re-sort as for domain names; the SQL ORDER BY only decides the
            // order the rows are read.
            return machines.OrderBy(s => s.KeyAsString, LogicalStringComparer.Default).ToArray();
        }

        /// <summary>
        /// This method is used to find the user names based on the report we are running.
        /// </summary>
        /// <param name="isAssessment">True if we are running an assessment report.</param>
        /// <param name="scanType">The scan type we are filtering on.</param>
        /// <returns>
        /// Returns a list of the user names based on what type of report we are running.
        /// </returns>
        internal static System.Collections.Generic.List<StringListItem> FindUserNames(bool isAssessment, ScanType? scanType)
        {
            // The assessment query filters on @pScanType; the deployment query ignores it. The
            // parameter is still added because SqlCommand accepts parameters the text does not
            // use.
            string commandText = isAssessment ?
                @"SELECT
                        DISTINCT [ScanUser] AS displayName
                    FROM
                        [dbo].[Scans]
                    WHERE
                        [ScanUser] IS NOT NULL AND
                        (
                            [ScanType] = @pScanType OR
                            @pScanType IS NULL
                        )" :
                @"SELECT
                        DISTINCT [pdUserName] AS displayName
                    FROM
                        [dbo].[PatchDeployments]
                    WHERE
                        [pdUserName] IS NOT NULL";

            List<StringListItem> userNames = new List<StringListItem>();

            using (SqlConnection connection = new SqlConnection(DatabaseConfiguration.ConnectionString))
            {
                using (SqlCommand command = new SqlCommand(commandText, connection))
                {
                    MELRERO.Data.DbAccessLayer.Connection.Open(connection);

                    SqlParameter parameter = new SqlParameter("@pScanType", System.Data.SqlDbType.Int);
                    parameter.Value = scanType.HasValue ? scanType.Value : (object)DBNull.Value;

                    command.Parameters.AddRange(new[] { parameter });

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            userNames.Add(new StringListItem((string)reader["displayName"]));
                        }
                    }
                }
            }

            // Neither query has an ORDER BY, so the order of the names is not guaranteed.
            return userNames;
        }

        /// <summary>
        /// Get the names of the consoles in the database.
        /// </summary>
        /// <returns>
        /// A list of KeypairValue pairs.
        /// </returns>
        internal static List<KeyValuePairInt> GetConsoleNames()
        {
            List<KeyValuePairInt> consoleList = new List<KeyValuePairInt>();

            using (SqlConnection connection = new SqlConnection(DatabaseConfiguration.ConnectionString))
            {
                // No ORDER BY, so consoles come back in whatever order the server returns them.
                using (SqlCommand command = new SqlCommand("SELECT [consoleID] AS id, [consoleName] AS displayName FROM [dbo].[ConsoleIdentity]", connection))
                {
                    MELRERO.Data.DbAccessLayer.Connection.Open(connection);

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            consoleList.Add(new KeyValuePairInt((int)reader["id"], (string)reader["displayName"]));
                        }
                    }
                }
            }

            return consoleList;
        }

        /// <summary>
        /// Returns all of the machine names from the database.
        /// </summary>
        /// <returns>
        /// Returns a list of KeyValue pairs containing the names of the machines in the database.
        /// </returns>
        internal static List<KeyValuePairInt> GetMachineNames()
        {
            List<KeyValuePairInt> machines = new List<KeyValuePairInt>();

            using (SqlConnection connection = new SqlConnection(DatabaseConfiguration.ConnectionString))
            {
                using (SqlCommand command = new SqlCommand(
                    "SELECT DISTINCT [mmKey], [mmName] FROM [dbo].[ManagedMachines] ORDER BY [mmName] ASC", connection))
                {
                    MELRERO.Data.DbAccessLayer.Connection.Open(connection);

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            machines.Add(new KeyValuePairInt((int)reader["mmKey"], (string)reader["mmName"]));
                        }
                    }
                }
            }

            return machines;
        }

        /// <summary>
        /// Query the database for the operating systems.
        /// </summary>
        /// <returns>
        /// Returns a list of KeyValue pairs of operating systems and IDs.
        /// </returns>
        internal static List<KeyValuePairInt> GetOperatingSystems()
        {
            List<KeyValuePairInt> operatingSystems = new List<KeyValuePairInt>();

            // DISTINCT collapses machines that share an OS level, giving one entry per mmOSID.
            // Machines whose mmOSID has no matching product and service pack are dropped by the
            // inner joins.
            string sql = @"
                    SELECT DISTINCT
                        machine.[mmOSID] As id,
                        prod.[ProdName] + ' ' + sp.[spName] As displayName
                    FROM 
                        [dbo].[ManagedMachines] AS machine
                    INNER JOIN
                        [dbo].[LinkSPProduct] AS prodLevel ON
                            prodLevel.[spplID] = machine.[mmOSID]
                    INNER JOIN 
                        [dbo].[Products] AS prod ON
                            prod.[prodID] = prodLevel.[spplprodID]
                    INNER JOIN
                        [dbo].[ServicePacks] AS sp ON
                            sp.[spID] = prodLevel.[spplspID]
                    ORDER BY 
                        prod.[prodName] + ' ' + sp.[spName] ASC";

            using (SqlConnection connection = new SqlConnection(DatabaseConfiguration.ConnectionString))
            {
                using (SqlCommand command = new SqlCommand(sql, connection))
                {
                    MELRERO.Data.DbAccessLayer.Connection.Open(connection);

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            operatingSystems.Add(new KeyValuePairInt((int)reader["id"], (string)reader["displayName"]));
                        }
                    }
                }
            }

            return operatingSystems;
        }

        /// <summary>
        /// Returns all of the Q Numbers in the database.
        /// </summary>
        /// <returns>
        /// Returns an array if KeyValuePairString objects with the Q Numbers and Titles loaded into the structure.
        /// </returns>
        internal static KeyValuePairString[] GetQNumbers()
        {
            List<KeyValuePairString> qNumbers = new List<KeyValuePairString>();

            using (SqlConnection connection = new SqlConnection(DatabaseConfiguration.ConnectionString))
            {
                using (SqlCommand command = new SqlCommand("SELECT DISTINCT [patchQNumbers] AS qNumber, [patchBulletinTitle] AS title FROM [dbo].[Patches] WHERE [patchLevel] = 0 ORDER BY [patchQNumbers] ASC", connection))
                {
                    MELRERO.Data.DbAccessLayer.Connection.Open(connection);

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // The cast throws if a level-0 patch has no Q number. As with
                            // bulletins, differing titles for the same Q number give duplicate
                            // keys.
                            string qNumber = (string)reader["qNumber"];

                            qNumbers.Add(new KeyValuePairString(qNumber, String.Format(CultureInfo.CurrentCulture, "{0}: {1}", qNumber, reader["title"])));
                        }
                    }
                }
            }

            return qNumbers.ToArray();
        }

        /// <summary>
        /// Returns all of the service packs in the database.
        /// </summary>
        /// <returns>
        /// Returns a list of KeyValuePair items.
        /// </returns>
        internal static List<KeyValuePairInt> GetServicePacks()
        {
            List<KeyValuePairInt> servicePacks = new List<KeyValuePairInt>();

            using (SqlConnection connection = new SqlConnection(DatabaseConfiguration.ConnectionString))
            {
                using (SqlCommand command = new SqlCommand("SELECT [spID] AS id, [spName] AS [name] FROM [dbo].[ServicePacks] ORDER BY [spName] ASC", connection))
                {
                    MELRERO.Data.DbAccessLayer.Connection.Open(connection);

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            servicePacks.Add(new KeyValuePairInt((int)reader["id"], (string)reader["name"]));
                        }
                    }
                }
            }

            return servicePacks;
        }
        #endregion Methods
    }
}
