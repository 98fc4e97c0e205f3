namespace MELRERO.Data.Protect.Nix
{
	public enum ActionState
	{
		/// <summary>
		/// Invalid is -1; real package states start at 0.
		/// </summary>
		Invalid = -1,
		/// <summary>
		/// Not Installed.
		/// </summary>
		NotInstalled = 0,
		/// <summary>
		/// Newly Detected/Installed.
		/// </summary>
		Installed = 1,
		/// <summary> Defines the state when an update to an existing package is installed by an update to the spkg.
		/// An example is when a successful SP exist for an RTM package.
		/// </summary>
		Updated = 2,
		/// <summary>
		/// Removed (usually remove by rpm -e).
		/// </summary>
		Removed = 3
	}
}
