/*
 * Authentication levels with explicit values, from Default (0) and None (1) up to PktPrivacy (6).
 */
namespace ValroTro.Aom.BranchManagement
{
	public enum RpcAuthenticationLevel
	{
		Default = 0,
		None = 1,
		Connect = 2,
		Call = 3,
		Pkt = 4,
		PktIntegrity = 5,
		PktPrivacy = 6,
	}
}
