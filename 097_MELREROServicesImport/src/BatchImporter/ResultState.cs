namespace MELRERO.Services.Import.BatchImporter
{
	/// <summary>
	/// Lists the states tracked for a result; InitialUnknown comes first and is therefore the
	/// default value.
	/// </summary>
	public enum ResultState
	{
		InitialUnknown,
		DuplicateResult,
		Invalid,
		Processed
	}
}
