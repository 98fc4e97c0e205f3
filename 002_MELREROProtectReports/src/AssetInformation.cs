using MELRERO.Core;

namespace MELRERO.Protect.Reports
{
    /// <summary>
    /// Provides static utility methods and constants for asset information reports.
    /// </summary>
    internal static class AssetInformation
    {
        /// <summary>
        /// Index into the dataset filled by GetDataSet: table 0 holds the hardware rows and table 1
        /// holds the console-name rows, because the console query runs second in the same script.
        /// </summary>
        internal const int ConsoleTableIndex = 1;

        /// <summary>
        /// Gets a string containing the qualified names of the criteria fields that can be selected for report filtering.
        /// </summary>
        /// <returns>A string containing the criteria field names that can be specified in a report filter, separated by comma characters.</returns>
        internal static string GetAssetFilterCriteria()
        {
            // Each of the five fields is appended with the same two flags, so none of them is
            // treated differently from the others when the report filter is built.
            ReportMetadataBuilder builder = new ReportMetadataBuilder();
            builder.AppendCriteria("consoleID", true, false);
            builder.AppendCriteria("smachName", true, false);
            builder.AppendCriteria("smachDomainName", true, false);
            builder.AppendCriteria("scanID", true, false);
            builder.AppendCriteria("scanDate", true, false);
            return builder.ToString();
        }
    }
}
