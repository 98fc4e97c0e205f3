namespace MELRERO.ReportEngine {
	/// <summary>
	///     Enumerates search-indexed field types as string, text, integer,
	///     single, date, or boolean.
	/// </summary>
	public enum SearchIndexType {
		/// <summary>
		/// Values are explicit, so reordering members keeps each type's number.
		/// </summary>
		String = 0,
		Text = 1,
		Integer = 2,
		Single = 3,
		Date = 4,
		Boolean = 5
	}
}
