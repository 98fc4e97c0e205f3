/*
 * Licence states with pinned numeric values; renumbering changes their integer form.
 */
namespace MELRERO.Licensing.Protect
{
	public enum PatchLicense
	{
		Unregistered	= 0,
		Expired			= 1,
		Protect			= 6,
		ProtectPlus		= 8,
	}
}
