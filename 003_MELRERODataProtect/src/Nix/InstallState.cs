namespace MELRERO.Data.Protect.Nix
{
	public enum InstallState
	{
		/// <summary>
		/// Invalid is -1; 0 means the state has not been determined yet.
		/// </summary>
		Invalid = -1,
		Undetermined = 0,
		DoesNotApply = 1,
		Missing = 2,
		NotMissing = 3,
		Installed = 4,
		NoNotificationsForProduct = 5,
		Note = 6,
		Error = 7,
		Failed,
		NotApplicable,
		PatchMissing,
		Superseded,
		Informational,
		// The names the reports use.
		GreenEffectiveEntitled = 13,
		GreenPatchInstalled = 14,
		NotSpecified = 15,
		OrangeActionableAttention = 16,
		RedPatchMissing = 17,
		YellowActionableInformational = 18,
		YellowInformational = 19,
		// The state the deployment import gives a patch that was selected for deployment.
		Selected = 20,
	}
}
