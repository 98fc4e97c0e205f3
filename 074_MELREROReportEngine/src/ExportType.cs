namespace MELRERO.ReportEngine {
	/// <summary>
	/// Lists report export types.
	/// </summary>
	public enum ExportType {
		/// <summary>
		/// Pdf is 0, so an unset ExportType means PDF.
		/// </summary>
		Pdf = 0,
		Xls = 1,
		Tsv = 2,
		Csv = 3,
		Xml = 4,
		// The name the report export dialog uses for the spreadsheet format.
		Excel = Xls,
	}
}
