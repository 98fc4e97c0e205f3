namespace MELRERO.Data.Services.Logging
{
	/// <summary>
	/// Describes the status of an operation.
	/// </summary>
	/// <remarks>
	/// <para>This is a stable list of values for long-term consistency.</para>
	/// </remarks>
	public enum OperationStatus : int
	{
		/// <summary>
		/// The status is not specified.
		/// </summary>
		Unknown = 0,

		/// <summary>
		/// The operation is ongoing (e.g. this operation may not have a concluding <see cref="MELRERO.Data.Services.Logging.OperationLog"/> record, see <see cref="MELRERO.Data.Services.Logging.OperationLog.EndTimeUtc"/>.
		/// </summary>
		InProgress = 1,

		/// <summary>
		/// The operation successfully completed.
		/// </summary>
		Success = 2,

		/// <summary>
		/// The operation failed.
		/// </summary>
		Failed = 3,

		/// <summary>
		/// The operation completed with information (in the <see cref="MELRERO.Data.Services.Logging.OperationMessage"/> records) about the operation.
		/// </summary>
		CompletedWithInfo = 4,

		/// <summary>
		/// The operation, or service, was canceled using the management tools (e.g. the console).
		/// </summary>
		Canceled = 5,

		// The names the cloud synchronization task uses for the same values.
		Successful = Success,
		WarningsPresent = CompletedWithInfo,
		Cancelled = Canceled,
		// The names the console's forms use.
		Error = 6,
		Fail = 7,
		Pending = 8,
	}
}
