namespace MELRERO.ReportEngine {
	/// <summary>
	/// Members after None take 1, 2, 3 in order, so insert new ones only at the end.
	/// </summary>
	public enum ReportCategory {
		None = 0,
		Machine,
		WindowsPatch,
		WindowsAsset,
		Power,
		Patch,
		WindowsPatchIava
	}
}
