/*
 * Builds the SQL for the patch charts by appending AND clauses for scan, console, bulletin and
 * Q-number criteria, in that order, to a named query resource, then runs it and turns its first
 * row into pie chart data. Each clause begins with AND, so the base text must end where further
 * conditions can follow, and it must use the aliases scan, console, patch and, for the machine
 * variant, sm. The status chart also returns the raw counts in a PatchInstallStatistics.
 */
using System;
using System.Data.SqlClient;
using System.Globalization;
using System.Windows.Forms.DataVisualization.Charting;
using MELRERO.Data.Configuration;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Protect.Reports.Properties;
using MELRERO.ReportEngine;

namespace MELRERO.Protect.Reports
{
    using DatabaseConfiguration = MELRERO.Data.Configuration.DatabaseConfiguration;
    internal static class PatchCharting
    {
        internal static string ApplyChartCriteriaFilters(string queryBase, CriteriaBase criteriaScanId, CriteriaBase criteriaConsole,
                                                         CriteriaBase criteriaQNumber, CriteriaBase criteriaBulletin)
        {
            return AddCommonChartFilters(queryBase, criteriaScanId, criteriaConsole, criteriaQNumber, criteriaBulletin).ToString();
        }

        internal static string ApplyMachineSpecificChartFilters(string queryBase, int scanMachineId, CriteriaBase criteriaScanId, CriteriaBase criteriaConsole,
                                                                CriteriaBase criteriaQNumber, CriteriaBase criteriaBulletin)
        {
            var query = AddCommonChartFilters(queryBase, criteriaScanId, criteriaConsole, criteriaQNumber, criteriaBulletin);
            // The machine ID is formatted straight into the text with invariant culture, so 42
            // becomes AND sm.[smachID] = 42, placed after all the common filters.
            query.AppendLine(string.Format(CultureInfo.InvariantCulture, "AND sm.[smachID] = {0}", scanMachineId));
            return query.ToString();
        }

        internal static string BuildScanConsoleFilter(CriteriaBase criteriaScanId, CriteriaBase criteriaConsole)
        {
            // Returns an empty string when both criteria are null; 64 is only the builder's
            // starting capacity.
            var query = new System.Text.StringBuilder(64);
            BuildScanConsoleFilterInternal(criteriaScanId, criteriaConsole, query);
            return query.ToString();
        }

        internal static ChartConfig GetSeverityStatusChart(bool isAggregate, CriteriaBase criteriaScanId, CriteriaBase criteriaConsole,
                                                           CriteriaBase criteriaQNumber, CriteriaBase criteriaBulletin)
        {
            // Setup...
            var series = new ChartConfig(Resources.SeverityStatus.GetStringWithColon(), ChartType.Pie) { DisplayZeroValues = false };
            // The aggregate flag only selects which query resource is loaded; the filters and the
            // columns read afterwards are the same for both.
            var queryStats = ApplyChartCriteriaFilters(QueryResourceManager.GetQueryResource(isAggregate ? "Queries.WindowsPatchSeverityCountsAggregate.sql" : "Queries.WindowsPatchSeverityCounts.sql"), criteriaScanId, criteriaConsole, criteriaQNumber, criteriaBulletin);

            using (var connection = new SqlConnection(DatabaseConfiguration.ConnectionString))
            using (var command = new SqlCommand(queryStats, connection))
            {
                // A CommandTimeout of 0 means the command waits without a time limit.
                command.CommandTimeout = 0;
                Connection.Open(connection);

                using (var dr = command.ExecuteReader())
                {
                    // Get the first row.
                    if (!dr.Read()) throw new InvalidOperationException(Resources.NoData);

                    // Only the first row is read and later rows are ignored. Each label is the
                    // severity text from GetStringWithColon followed by the count, and the color
                    // names given are among those SetBackgroundSecondaryCompliment pairs with
                    // lighter partners.
                    var critical = dr["MSCritical"].GetFieldValue();
                    var important = dr["MSImportant"].GetFieldValue();
                    var moderate = dr["MSModerate"].GetFieldValue();
                    var low = dr["MSLow"].GetFieldValue();
                    var notRated = dr["MSNotRated"].GetFieldValue();

                    var statusSeries = new StSeries();
                    statusSeries.Add(Resources.SeverityCritical.GetStringWithColon(1) + critical, critical, "DarkRed");
                    statusSeries.Add(Resources.SeverityImportant.GetStringWithColon(1) + important, important, "DarkOrange");
                    statusSeries.Add(Resources.SeverityModerate.GetStringWithColon(1) + moderate, moderate, "Yellow");
                    statusSeries.Add(Resources.SeverityLow.GetStringWithColon(1) + low, low, "DarkGray");
                    statusSeries.Add(Resources.SeverityNotRated.GetStringWithColon(1) + notRated, notRated, "Gainsboro");
                    // The single series holds all five slices, and slices with a zero count are
                    // hidden because DisplayZeroValues is false.
                    series.SeriesCollection.Add(statusSeries);
                }
            }
            return series;
        }

        internal static Tuple<ChartConfig, PatchInstallStatistics> GetWindowsPatchStatusChart(bool isAggregate, CriteriaBase criteriaScanId,
                                                                                              CriteriaBase criteriaConsole, CriteriaBase criteriaQNumber,
                                                                                              CriteriaBase criteriaBulletin)
        {
            // Setup...
            var series = new ChartConfig(Resources.PatchStatusChart.GetStringWithColon(), ChartType.Pie) { DisplayZeroValues = false };
            var queryStats = ApplyChartCriteriaFilters(QueryResourceManager.GetQueryResource(isAggregate ? "Queries.PatchScanCountsAggregate.sql" : "Queries.PatchScanCounts.sql"), criteriaScanId, criteriaConsole, criteriaQNumber, criteriaBulletin);

            // Assigned only inside the reader block; an empty result throws first, so it is never
            // returned unset.
            PatchInstallStatistics installStatistics;

            using (var connection = new SqlConnection(DatabaseConfiguration.ConnectionString))
            {
                // Here the connection is opened before the command is built, while the severity
                // chart builds the command first; both open it before ExecuteReader.
                Connection.Open(connection);

                using (var command = new SqlCommand(queryStats, connection))
                {
                    command.CommandTimeout = 0;

                    using (var dr = command.ExecuteReader())
                    {
                        if (!dr.Read()) throw new InvalidOperationException(Resources.NoData);

                        var patchMissing = dr["PatchMissing"].GetFieldValue();
                        // The ServicePackMissing column feeds the product-level count, both in the
                        // statistics and in the chart.
                        var productLevelMissing = dr["ServicePackMissing"].GetFieldValue();
                        var patchFound = dr["PatchFound"].GetFieldValue();
                        var patchInstalled = dr["PatchInstalled"].GetFieldValue();

                        // The constructor takes missing, product-level missing, found and
                        // installed in that order, so swapping arguments would mislabel the counts
                        // without any error.
                        installStatistics = new PatchInstallStatistics(patchMissing, productLevelMissing, patchFound, patchInstalled);

                        // Create series...
                        var statusSeries = new StSeries();
                        statusSeries.Add(Resources.ItemPatchMissing.GetStringWithColon(1) + patchMissing, patchMissing, "DarkRed");
                        statusSeries.Add(Resources.ItemProductLevelMissing.GetStringWithColon(1) + productLevelMissing, productLevelMissing, "DarkOrange");
                        statusSeries.Add(Resources.ItemPatchFound.GetStringWithColon(1) + patchFound, patchFound, "ForestGreen");
                        statusSeries.Add(Resources.ItemPatchInstalled_Short.GetStringWithColon(1) + patchInstalled, patchInstalled, "DarkGreen");
                        series.SeriesCollection.Add(statusSeries);
                    }
                }
            }
            // Returns the chart configuration and the statistics together as one tuple.
            return Tuple.Create(series, installStatistics);
        }

        // Used locally only.
        private static System.Text.StringBuilder AddCommonChartFilters(string queryBase, CriteriaBase criteriaScanId, CriteriaBase criteriaConsole,
                                                                       CriteriaBase criteriaQNumber, CriteriaBase criteriaBulletin)
        {
            // Copies the base text, then adds the scan and console clauses, then the bulletin and
            // Q-number clauses; each null criteria is skipped, so with all four null the base text
            // comes back unchanged.
            var queryBuilder = new System.Text.StringBuilder(queryBase);
            BuildScanConsoleFilterInternal(criteriaScanId, criteriaConsole, queryBuilder);
            // Bulletin filters (criteria used by charts)
            if (criteriaBulletin != null)
            {
                // GetExpression receives the column the criteria should test, here the patch
                // bulletin column.
                queryBuilder.AppendLine(string.Format(CultureInfo.InvariantCulture, "AND {0}", criteriaBulletin.GetExpression("patch.[patchBulletinID]")));
            }
            // QNumber filters (criteria used by charts)
            if (criteriaQNumber != null)
            {
                queryBuilder.AppendLine(string.Format(CultureInfo.InvariantCulture, "AND {0}", criteriaQNumber.GetExpression("patch.[patchQNumbers]")));
            }
            return queryBuilder;
        }

        private static void BuildScanConsoleFilterInternal(CriteriaBase criteriaScanId, CriteriaBase criteriaConsole, System.Text.StringBuilder query)
        {
            if (criteriaScanId != null)
            {
                // The blank line separates the first appended clause from the base text even when
                // that text does not end with a line break.
                query.AppendLine();
                query.AppendLine(string.Format(CultureInfo.InvariantCulture, "AND {0}", criteriaScanId.GetExpression("scan.[ScanID]")));
            }

            if (criteriaConsole != null)
            {
                query.AppendLine(string.Format(CultureInfo.InvariantCulture, "AND {0}", criteriaConsole.GetExpression("console.[consoleID]")));
            }
        }
    }

    /// <summary>
    /// Immutable counts from one row of the patch status query, returned alongside the chart
    /// configuration by GetWindowsPatchStatusChart.
    /// </summary>
    internal sealed class PatchInstallStatistics
    {
        private readonly int _found;
        private readonly int _installed;
        private readonly int _missing;
        private readonly int _productLevelMissing;

        internal PatchInstallStatistics(int missing, int productLevelMissing, int found, int installed)
        {
            _missing = missing;
            _productLevelMissing = productLevelMissing;
            _found = found;
            _installed = installed;
        }

        internal int Found
        {
            get { return _found; }
        }

        internal int Installed
        {
            get { return _installed; }
        }

        internal int Missing
        {
            get { return _missing; }
        }

        internal int ProductLevelMissing
        {
            get { return _productLevelMissing; }
        }
    }
}
