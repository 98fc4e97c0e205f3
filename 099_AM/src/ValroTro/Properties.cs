/*
 * Holds compile-time string constants for the assembly's product and version details.
 * CompanyCopyright refers to CompanySplash, which is declared after it; C# allows that for
 * constants.
 */
namespace ValroTro
{
	internal static class Properties
	{
#region Quamenia details
		public const string ProductIdentifier = "2019.3";
		/// <summary>
		/// ProductName is joined with ProductIdentifier at compile time.
		/// </summary>
		public const string ProductName = "Quamenia Core Libraries " + ProductIdentifier;
		public const string CompanyNameShort = "Quamenia";
		public const string CompanyNameLong = "Quamenia";
		public const string CompanyCopyright = CompanySplash;
		public const string CompanySplash = "\u00A9 2019 Quamenia.";
		public const string CompanyContact = "";
		public const string CompanyTrademarks = "";
		public const string CompanyUrl = "http://www.quamenia.com/";
#endregion

#region Product versions
		public const string AssemblyVersion = "15.0.0.0";
		public const string Version = "15.0.154.0";
		/// <summary>
		/// VersionComma repeats Version with commas in place of dots.
		/// </summary>
		public const string VersionComma = "15,0,154,0";
#endregion
	}
}
