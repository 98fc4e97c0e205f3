/*
 * Authentication services with explicit values; Default is -1, not zero, while None is zero.
 */
namespace ValroTro.Aom.BranchManagement
{
	public enum RpcAuthenticationService
	{
		None = 0,
		WinNT = 10,
		GssKerberos = 16,
		Default = -1,
	}
}
