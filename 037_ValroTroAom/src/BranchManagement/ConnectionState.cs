/*
 * Connection lifecycle states; Disconnected is zero, and TearingDown ends the pipe completion
 * polling loop.
 */
namespace ValroTro.Aom.BranchManagement
{
	public enum ConnectionState
	{
		Disconnected,
		Connecting,
		Connected,
		Disconnecting,
		TearingDown,
	}
}
