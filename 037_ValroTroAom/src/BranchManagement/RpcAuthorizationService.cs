/*
 * Authorization services with explicit values; Default is -1, not zero, while None is zero.
 */
namespace ValroTro.Aom.BranchManagement
{
	public enum RpcAuthorizationService
	{
		None = 0,
		Name = 1,
		DCE = 2,
		Default = -1,
	}
}
