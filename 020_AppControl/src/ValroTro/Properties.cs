/*
 * Shared product constants. AppControlCapability reads the engine service name and description
 * from here for its engine metadata.
 */
namespace ValroTro
{
    using System;

    /// <summary>
    /// Common properties used by applications such as server.
    /// </summary>
    internal static class Properties
    {
        public const string ProductIdentifier = "2019.3";

        public const string AgentProductName = "Quamenia Application Control Agent 2019.3";

        public const string ProductName = "Quamenia Application Control 2019.3";

        public const string CompanyNameShort = "Quamenia";

        public const string CompanyNameLong = "Quamenia";

        public const string CompanyCopyright = "© 2019 Quamenia.";

        public const string CompanySplash = "© 2019 Quamenia.";

        public const string CompanyContact = "";

        public const string CompanyTrademarks = "";

        public const string CompanyUrl = "http://www.vendor.example/";

        public const string AssemblyVersion = "12.2.0.0";

        public const string Version = "12.2.86.0";

        /// <summary>
        /// The same four version parts as Version, written with commas instead of dots.
        /// </summary>
        public const string VersionComma = "12,2,86,0";

        public const string ACEngineServiceDescription = "Quamenia Application Control";

        public const string ACEngineServiceName = "ACEngine$Calvavex Protect Agent";

        public const string CustomEventLogName = "Quamenia AppControl";

        /// <summary>
        /// A static field rather than a const, since a Version object cannot be a compile-time
        /// constant; it holds only the major and minor parts.
        /// </summary>
        public static Version VersionMajorMinor = new Version("12.2");
    }
}
