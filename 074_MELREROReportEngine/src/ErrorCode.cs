namespace MELRERO.ReportEngine {
	public enum ErrorCode {
		/// <summary>
		/// None is 0, the enum default, so an unset code means no error.
		/// </summary>
		None = 0,
		UndefinedError = 1,
		AssemblyNotFound = 2,
		ReportLoadError = 3,
		ExportError = 4,
		DisplayError = 5,
		RunReportError = 6,
		NotLicensedForReport = 7,
		FileNotFound = 8,
		InvalidOptions = 9,
		UserCanceled = 10,
		// The names the console forms use for the same codes.
		Success = None,
		Successfull = None,
		Canceled = UserCanceled,
		UserCancelled = UserCanceled,
		LicenseFailed = NotLicensedForReport,
		UnexpectedError = UndefinedError
	}
}
