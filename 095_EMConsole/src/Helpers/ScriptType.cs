using System.Diagnostics.CodeAnalysis;

namespace EMConsole.Helpers
{
	/// <summary>
	/// Types of script supported by EM
	/// </summary>
	[SuppressMessage("Microsoft.Naming", "CA1717:OnlyFlagsEnumsShouldHavePluralNames")]
	public enum ScriptType
	{
		/// <summary>
		/// Order defines the underlying values, so insert new entries at the end only.
		/// </summary>
		PowerShell,
		VBScript,
		JScript
	}
}
