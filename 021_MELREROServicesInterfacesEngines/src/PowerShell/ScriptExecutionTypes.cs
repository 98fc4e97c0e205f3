using System;
using System.Runtime.Serialization;

namespace MELRERO.Services.Interfaces.Engines.PowerShell
{
	/// <summary>
	/// Data contract representation of the possible execution types for a given script
	/// </summary>
	[DataContract(Namespace = "http://schemas.calvavex.com/Services/Engines/PowerShell")]
	[Flags]
	public enum ScriptExecutionTypes
	{
		/// <summary>
		/// Indicates that the given script cannot be executed by any of the available execution engines
		/// </summary>
		[EnumMember]
		None = 0,
		/// <summary>
		/// Indicates that the given script can be executed using the "Console" execution engine only if it is running on the local machine (such as a workstation)
		/// </summary>
		[EnumMember]
		ConsoleOnly = 1,
		/// <summary>
		/// Indicates that the given script can be executed using the "Console" execution engine
		/// </summary>
		[EnumMember]
		Console = 2,
		/// <summary>
		/// Indicates that the given script can be executed using the localhost "Remoting" execution engine
		/// </summary>
		[EnumMember]
		ConsoleRequiringRemoting = 4,
		/// <summary>
		/// Indicates that the given script can be executed using the "Remote" execution engine
		/// </summary>
		[EnumMember]
		Remote = 8,
		/// <summary>
		/// Indicates that the given script can be executed using the "ESXServer" execution engine
		/// </summary>
		[EnumMember]
		EsxServer = 16
	}

	/// <summary>
	/// This is a plain enum, not Flags. Each script has exactly one level, and the values run
	/// upward from None = 0 to Premium = 3.
	/// </summary>
	[DataContract(Namespace = "http://schemas.calvavex.com/Services/Engines/PowerShell")]
	public enum ScriptLicenseLevel
	{
		/// <summary>
		/// None = 0 is the default a missing or unset value deserializes to.
		/// </summary>
		[EnumMember]
		None = 0,
		[EnumMember]
		Free = 1,
		[EnumMember]
		Basic = 2,
		[EnumMember]
		Premium = 3,
	}
}
