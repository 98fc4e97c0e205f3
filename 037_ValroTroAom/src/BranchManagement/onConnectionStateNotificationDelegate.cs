/*
 * Connection-state handler returning a bool; LiveApplication returns false when it has no handler
 * attached.
 */
namespace ValroTro.Aom.BranchManagement
{
	public delegate bool onConnectionStateNotificationDelegate(object sender, ConnectionStateNotificationArgs args);
}
