/*
 * Compile-time strings for product, company and version identity.
 */
using System;

namespace ValroTro
{
    static class Properties
    {
        /// <summary>
        /// These are const, so each assembly that reads them embeds the value when it is built. A
        /// change here needs those readers rebuilt.
        /// </summary>
        public const string ProductIdentifier = "2019.3";
        public const string ProductName = "Quamenia Core Libraries 2019.3";

        public const string CompanyNameShort = "Quamenia";
        public const string CompanyNameLong = "Quamenia";
        public const string CompanyCopyright = "© 2019 Quamenia.";
        public const string CompanySplash = "© 2019 Quamenia.";
        public const string CompanyContact = "";
        public const string CompanyTrademarks = "";
        public const string CompanyUrl = "http://www.quamenia.com/";

        public const string AssemblyVersion = "15.0.0.0";
        /// <summary>
        /// VersionComma repeats Version's four parts, separated by commas. Keep the two in step
        /// when editing.
        /// </summary>
        public const string Version = "15.0.154.0";
        public const string VersionComma = "15,0,154,0";
    }
}
