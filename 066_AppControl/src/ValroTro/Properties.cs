/*
 * Holds product, company, version and service naming as compile-time string constants, plus one
 * version object built at runtime. The constant values are copied into each place that uses them
 * when that code is compiled, so a change here takes effect only after those users are rebuilt.
 */
namespace ValroTro
{
	using System;

	internal static class Properties
	{
		public const string	ProductIdentifier                       = "2019.3";
		public const string AgentProductName                        = "Quamenia Application Control Agent 2019.3";
		public const string ProductName                             = "Quamenia Application Control 2019.3";
		public const string CompanyNameShort                        = "Quamenia";
		public const string CompanyNameLong                         = "Quamenia";
		public const string CompanyCopyright                        = "© 2019 Quamenia.";
		public const string CompanySplash                           = "© 2019 Quamenia.";
		public const string CompanyContact                          = "";
		public const string CompanyTrademarks                       = "";
		public const string CompanyUrl                              = "http://www.quamenia.com/";
		public const string AssemblyVersion                         = "12.2.0.0";  // Full major, minor, revision and build versions, as recognised by Windows
		/// <summary>
		/// This shares its major and minor parts with AssemblyVersion but differs in the third
		/// part, and VersionComma repeats the same four numbers, so the three strings must be kept
		/// in step by hand.
		/// </summary>
		public const string Version                                 = "12.2.86.0";
		public const string VersionComma                            = "12,2,86,0";
		public const string ACEngineServiceDescription              = "Quamenia Application Control";
		public const string ACEngineServiceName                     = "ACEngine$Calvavex Protect Agent";
		public const string CustomEventLogName                      = "Quamenia AppControl";

		/// <summary>
		/// Parsed once when the class is first used: "12.2" gives Major 12 and Minor 2, with Build
		/// and Revision left at -1 because those parts are absent.
		/// </summary>
		public static System.Version VersionMajorMinor              = new System.Version ("12.2");
	}
}
