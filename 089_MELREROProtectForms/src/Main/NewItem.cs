namespace MELRERO.Protect.Forms.Main
{
	/// <summary>
	/// The kind of item a <see cref="CreateNewItemMessage"/> asks to create.
	/// </summary>
	public enum NewItem
	{
		AgentPolicy,
		AgentlessOperation,
		AppControlConfiguration,
		AssetScanTemplate,
		CalmeRioTemplate,
		DeploymentTemplate,
		Favorite,
		MachineGroup,
		NixPatchDeploymentConfiguration,
		NixPatchGroup,
		NixPatchScanConfiguration,
		PatchGroup,
		PatchScanTemplate,
		PowerStateTemplate,
		ServicePackGroup,
		VirtualServer
	}
}
