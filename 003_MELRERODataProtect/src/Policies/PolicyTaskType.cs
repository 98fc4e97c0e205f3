namespace MELRERO.Data.Protect.Policies
{
	public enum PolicyTaskType
	{
		/// <summary>
		/// There is no value 2; the numbers go from Patch at 1 straight to Asset at 3.
		/// </summary>
		None = 0,
		Patch = 1,
		Asset = 3,
		Power = 4,
		LinuxPatch = 5,
		// The names the agent licensing check uses for the patch task.
		PatchApply = Patch,
		Protect = Patch,
		// The names the web API uses.
		WindowsPatch = Patch,
		LinuxUpdate = LinuxPatch,
		Update = Patch,
		// The names the console's forms use.
		CalmeRios = 6,
		NixPatchTask = 7,
		PatchTask = 8,
		PowerState = 9,
		WindowsAsset = 10,
		WindowsPower = 11,
	}
}
