/*
 * Impersonation levels with explicit values, from Default (0) up to Delegate (4).
 */
namespace ValroTro.Aom.BranchManagement
{
	public enum RpcImpersonationLevel
	{
		Default = 0,
		Anonymous = 1,
		Identify = 2,
		Impersonate = 3,
		Delegate = 4,
	}
}
