using System;

namespace ValroTro
{
	/// <summary>
	/// A class containing strongly typed properties that are used in templates for code and scripting generation based on the object model.
	/// </summary>
	/// <remarks>
	/// <para>Scripts and templates reference these properties with the syntax $(PropertyName).</para>
	/// <para>References to these properties are redirected in the current context by the Code Generator classes.</para>
	/// </remarks>
	internal static class Properties
	{
		/// <summary>
		/// ProductName ends with ProductIdentifier, so change the two together.
		/// </summary>
		public const string ProductIdentifier			= "2019.3";
		public const string ProductName				= "Quamenia Core AOM 2019.3";
		public const string CompanyNameShort			= "Quamenia";
		public const string CompanyNameLong				= "Quamenia";
		public const string CompanyCopyright			= "© 2019 Quamenia.";
		public const string CompanySplash				= "© 2019 Quamenia.";
		public const string CompanyContact				= "";
		public const string CompanyTrademarks			= "";
		public const string CompanyUrl					= "http://www.quamenia.com/";
		
		public const string AssemblyVersion				= "15.0.0.0";
		public const string Version						= "15.0.94.0";
		/// <summary>
		/// The same numbers as Version with commas instead of dots, the form native version
		/// resources use. Keep the two in step.
		/// </summary>
		public const string VersionComma				= "15,0,94,0";
		
	}
}
