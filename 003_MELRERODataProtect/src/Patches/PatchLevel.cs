using System;
namespace MELRERO.Data.Protect.Patches
{
	public enum PatchLevel
	{
		Undefined	= -1,
		Hotfix		= 0,
		ServicePack	= 1,
		/// <summary>
		/// Kept so stored value 2 still maps to a member; None is 3, after it.
		/// </summary>
		[Obsolete( "Deprecated in 9.3." )]
		Spyware		= 2,
		None = 3,
		// The names the reports use.
		Installed = 4,
		Missing = 5,
		Normal = 6,
		Patch = 7,
		Product = 8,
		Service = 9,
		// The names the reports use.
		Valid = 10,
	}
}
