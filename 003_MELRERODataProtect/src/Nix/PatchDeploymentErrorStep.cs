namespace MELRERO.Data.Protect.Nix
{
	/// <summary>
	/// Step in which the error occurred.
	/// </summary>
	public enum PatchDeploymentErrorStep
	{
		/// <summary>
		/// The numbers do not follow run order: Install is 2 and comes after PostInstall at 1.
		/// </summary>
		Invalid = -1,
		Preinstall = 0,
		PostInstall = 1,
		Install = 2
	}
}
