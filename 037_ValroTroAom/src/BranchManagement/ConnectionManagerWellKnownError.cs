/*
 * Named error conditions for a connection manager; None comes first and is therefore zero.
 */
namespace ValroTro.Aom.BranchManagement
{
	public enum ConnectionManagerWellKnownError
	{
		None,
		LiveApplicationStateChange,
		LiveApplicationNotReachable,
		LiveApplicationNotConnected,
		LiveApplicationShuttingDown,
		LiveApplicationInvalidXml,
	}
}
