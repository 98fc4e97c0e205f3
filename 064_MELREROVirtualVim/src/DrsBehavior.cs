using VMware.Vim;

namespace MELRERO.Virtual.Vim
{
	/// <summary>
	/// Specifies the DRS automation behavior.
	/// </summary>
	public enum DrsBehavior { None, FullyAutomated, Manual, PartiallyAutomated }
}
