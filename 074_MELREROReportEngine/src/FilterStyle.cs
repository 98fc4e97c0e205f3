namespace MELRERO.ReportEngine {
	/// <summary>
	/// Filter style options for report criteria.
	/// </summary>
	public enum FilterStyle {
		/// <summary>
		/// An unset FilterStyle is None, which is neither include nor exclude.
		/// </summary>
		None = 0,
		Include = 1,
		Exclude = 2,
		Includes = Include,
		Excludes = Exclude
	}
}
