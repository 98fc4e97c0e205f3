namespace MELRERO.ReportEngine
{
    using System;
    using System.Globalization;
    using System.Xml.XPath;

    /// <summary>
    /// Report Engine utility for common fiddling with filter application inputs.
    /// </summary>
    public static class ReportFilteringExtensions
    {
        /// <summary>
        /// Gets a quoted, "safe" representation of the DateTime, for use in sql commands.
        /// </summary>
        public static string MakeDelimitedLocaleSafeDate(this DateTime dateTime)
            => DelimitDate(dateTime.ToString("yyyy-MM-ddTHH:mm:ss", DateTimeFormatInfo.InvariantInfo));

        /// <summary>Returns the value of the current node as a Boolean.</summary>
        /// <returns>The value of the item.</returns>
        internal static bool GetNodeBoolean(IXPathNavigable xmlNode) => xmlNode != null && xmlNode.CreateNavigator().ValueAsBoolean;
       
        /// <summary>Returns the value of the current node as a string.</summary>
        /// <returns>A string representing the value of the current node. If the current node is an element, its value includes the concatenation of values of all its descendants. Note that element values do not include attributes or namespace declarations.</returns>
        internal static string GetNodeInnerText(IXPathNavigable xmlNode) => xmlNode == null ? null : xmlNode.CreateNavigator().Value;

        /// <summary>Returns the value of the current node as a 32-bit signed integer.</summary>
        /// <returns>The value of the current element of the XPath.</returns>
        internal static int GetNodeInt32(IXPathNavigable xmlNode) => xmlNode == null ? 0 : xmlNode.CreateNavigator().ValueAsInt;

        /// <summary>
        /// The string is parsed with invariant culture and then reformatted. For example,
        /// "03/04/2020 13:05" becomes '2020-03-04T13:05:00'.
        /// </summary>
        internal static string MakeDelimitedLocaleSafeDate(this string dateTime) => MakeDelimitedLocaleSafeDate(DateTime.Parse(dateTime, DateTimeFormatInfo.InvariantInfo));

        /// <summary>
        /// The date is wrapped in single quotes for use as a SQL literal. The input is always the
        /// fixed numeric format above, so it contains no quote characters.
        /// </summary>
        private static string DelimitDate(string date) => string.Format(CultureInfo.InvariantCulture, "'{0}'", date);
    }
}
