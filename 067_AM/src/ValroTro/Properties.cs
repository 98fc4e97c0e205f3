/*
 * Collects constant product names, version strings, and the service and event log names for the
 * assembly. The product name and the agent name are both built by appending ProductIdentifier, so
 * changing it changes both. VersionComma repeats Version with commas in place of dots.
 */
using System;

namespace ValroTro
{
    internal static class Properties
    {
        #region Product Versions

        public const string ProductIdentifier = "2019.3";
        public const string AgentProductName = "Quamenia Application Control Agent " + ProductIdentifier;
        public const string ProductName = "Quamenia Application Control " + ProductIdentifier;

        public const string CompanyNameShort = "Quamenia";
        public const string CompanyNameLong = "Quamenia";
        public const string CompanyCopyright = "© 2019 Quamenia.";
        public const string CompanySplash = "© 2019 Quamenia.";
        public const string CompanyContact = "";
        public const string CompanyTrademarks = "";
        public const string CompanyUrl = "http://www.quamenia.com/";
        public const string AssemblyVersion = "12.2.0.0";
        public const string Version = "12.2.86.0";
        public const string VersionComma = "12,2,86,0";

        /// <summary>
        /// Static rather than const, because a Version object is created when the class is first
        /// used.
        /// </summary>
        public static Version VersionMajorMinor = new Version("12.2");

        #endregion

        #region Misc Strings

        public const string ACEngineServiceDescription = "Quamenia Application Control";
        public const string ACEngineServiceName = "ACEngine$Calvavex Protect Agent";

        public const string CustomEventLogName = "Quamenia AppControl";

        #endregion

    }
}
