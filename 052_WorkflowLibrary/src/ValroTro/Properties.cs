/*
 * Keeps product, company and version strings as compile-time constants, whose values are built
 * into the code that uses them. Only VersionMajorMinor is a static field, built by parsing a
 * major.minor string when the class is first initialised.
 */
using System;

namespace ValroTro {
  internal static class Properties {
    public const string ProductIdentifier = "2019.3";
    public const string ProductName = "Quamenia EcaEngine 2019.3";
    public const string CompanyNameShort = "Quamenia";
    public const string CompanyNameLong = "Quamenia";
    public const string CompanyCopyright = "© 2019 Quamenia.";
    public const string CompanySplash = "© 2019 Quamenia.";
    public const string CompanyContact = "";
    public const string CompanyTrademarks = "";
    public const string CompanyUrl = "http://www.quamenia.example/";
    public const string AssemblyVersion = "14.1.0.0";
    public const string Version = "14.1.663.0";
    public const string VersionComma = "14,1,663,0";
    /// <summary>
    /// Declared static rather than const because a System.Version object cannot be a compile-time
    /// constant.
    /// </summary>
    public static System.Version VersionMajorMinor = new System.Version("14.1");
  }
}
