/*
 * Builds report filter metadata as XML text. Each Append call adds one FilterItem element to a
 * shared buffer, and ToString wraps everything appended so far in ReportMetadata and FilterItems
 * elements, so it can be called again as more items accumulate.
 */
using System.Globalization;
using System.Text;

namespace MELRERO.Protect.Reports
{
    internal sealed class ReportMetadataBuilder
    {
        private readonly StringBuilder _stringBuilder = new StringBuilder();
        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "<ReportMetadata><FilterItems>{0}</FilterItems></ReportMetadata>", _stringBuilder);
        }
        internal void AppendCriteria(string dsName, bool dsAllowFilter = true, bool dsRequiredSort = false)
        {
            // With every default, AppendCriteria("Name") writes dsAllowFilter='1'
            // dsRequiredSort='0' dsRequiredSortType='ASC'.
            AppendCriteria(dsName, dsAllowFilter, dsRequiredSort, "ASC");
        }
        internal void AppendCriteria(string dsName, bool dsAllowFilter, bool dsRequiredSort, string dsRequiredSortType)
        {
            // Booleans become '1' or '0'. The name and sort type are placed into the attribute
            // text exactly as passed.
            _stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "<FilterItem dsName='{0}' dsAllowFilter='{1}' dsRequiredSort='{2}' dsRequiredSortType='{3}' />", dsName, dsAllowFilter ? "1" : "0", dsRequiredSort ? "1" : "0", dsRequiredSortType);
        }
        internal void AppendNonAggregateCriteria(string dsName, bool dsAllowFilter = true)
        {
            // This element has no sort attributes and always carries
            // allowFilterInViewCurrentStatus='false'.
            _stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "<FilterItem dsName='{0}' dsAllowFilter='{1}' allowFilterInViewCurrentStatus='false' />", dsName, dsAllowFilter ? "1" : "0");
        }
    }
}
