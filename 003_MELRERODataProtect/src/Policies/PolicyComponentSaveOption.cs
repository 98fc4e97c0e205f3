namespace MELRERO.Data.Protect.Policies
{
	/// <summary>
	/// What saving an item that agent policies use does to those policies.
	/// </summary>
	public enum PolicyComponentSaveOption
	{
		None,
		Cancel,
		SaveAndUpdatePolicy,
		SaveAndUpdatePolicyAndAgents,
		SyncPolicyAndSendCheckIn
	}
}
