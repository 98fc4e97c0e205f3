/*
 * Compile-time constants describing the product: identifiers, names, legal text, contact fields
 * and version strings in dotted and comma-separated forms. VersionMajorMinor is a static field
 * parsed from its string once, when the class is initialized.
 */
namespace ValroTro
{
    static class Properties
    {
        public const string ProductIdentifier = "2019.3";
        public const string ProductName = "Quamenia EcaEngine 2019.3";
        public const string CompanyNameShort = "Quamenia";
        public const string CompanyNameLong = "Quamenia";
        public const string CompanyCopyright = "© 2019 Quamenia.";
        public const string CompanySplash = "© 2019 Quamenia.";
        public const string CompanyContact = "";
        public const string CompanyTrademarks = "";
        public const string CompanyUrl = "http://www.quamenia.com/";
        public const string AssemblyVersion = "14.1.0.0";
        public const string Version = "14.1.663.0";
        public const string VersionComma = "14,1,663,0";

        public static System.Version VersionMajorMinor = new System.Version("14.1");
    }
}
