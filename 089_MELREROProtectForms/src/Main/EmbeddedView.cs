namespace MELRERO.Protect.Forms.Main
{
	/// <summary>
	/// The view the main form currently shows in its content area.
	/// </summary>
	internal enum EmbeddedView
	{
		Main,
		Charts,
		Esx,
		EventHistory,
		Machines,
		PatchScan,
		PowerStatusScan,
		ScriptResults,
		VCenter
	}
}
