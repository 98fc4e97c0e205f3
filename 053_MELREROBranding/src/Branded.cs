/*
 * Holds fixed product-branding values as constants and static read-only fields, and builds longer
 * display names from them each time they are read. The agent and console-service names both build
 * on ProductNameBase, which joins ProductBrand and ProductNameUnlicensedWithoutBrand, so changing
 * either field changes every derived name. SnapshotNames puts the current snapshot name first,
 * followed by two older ones.
 */
using System;
using System.Globalization;

namespace MELRERO.Branding
{
    public static class Branded
    {
        /// <summary>
        /// As a const, this value is copied into calling code when it is compiled; it is also the
        /// first entry of SnapshotNames.
        /// </summary>
        public const string CurrentSnapshotName = "STPatch";

        /// <summary>
        /// Private, so other code sees this name only through SnapshotNames.
        /// </summary>
        private const string LegacyProtectPatchSnapshotName = "Protect Patch";

        private const string LegacyCalvavexPatchSnapshotName = "Calvavex Patch";

        /// <summary>
        /// Three entries: the current name first, then the two older names.
        /// </summary>
        public static readonly string[] SnapshotNames = new[]
        {
            CurrentSnapshotName,
            LegacyProtectPatchSnapshotName,
            LegacyCalvavexPatchSnapshotName
        };

        public static readonly string CopyrightCompanyName = "Quamenia";
        public static readonly string DefaultDatabaseName = "SecurityControls";
        public static readonly string HelpFileName = "ISeCHelp.chm";
        public static readonly Uri ManualActivationUri = new Uri("https://license.calvavex.example/offlineactivation");
        public static readonly Uri PatentsUri = new Uri("https://www.quamenia.example/patents");
        public static readonly string ProductBrand = "Quamenia";
        public static readonly string ProductNameUnlicensedWithoutBrand = "Security Controls";
        public static readonly string ProductSite = "www.quamenia.example";
        /// <summary>
        /// A fixed Guid built from its integer, short and byte parts, not parsed from a string.
        /// </summary>
        public static readonly Guid ProductUpgradeCode = new Guid(0xf6ff5f7bu, 0xb283, 0x4388, 0xb3, 0x58, 0x6b, 0x93, 0xf0, 0xf7, 0xd4, 0x1a);
        public static readonly Uri TechSupportUrl = new Uri("https://www.quamenia.example/support/contact");
        public static readonly string UpdateLicenseEmailAddress = "renew@quamenia.example";

        /// <summary>
        /// Derived names are computed on each read from ProductNameBase, e.g. "Quamenia Security
        /// Controls Agent".
        /// </summary>
        public static string AgentProductName => string.Format(CultureInfo.InvariantCulture, "{0} Agent", ProductNameBase);
        /// <summary>
        /// Like AgentProductName, a new string is formatted on every read, with " Console Service"
        /// appended.
        /// </summary>
        public static string ConsoleServiceDisplayName => string.Format(CultureInfo.InvariantCulture, "{0} Console Service", ProductNameBase);
        /// <summary>
        /// Invariant culture keeps composed names identical on every machine locale; this gives
        /// "Quamenia Security Controls".
        /// </summary>
        public static string ProductNameBase => string.Format(CultureInfo.InvariantCulture, "{0} {1}", ProductBrand, ProductNameUnlicensedWithoutBrand);
    }
}
