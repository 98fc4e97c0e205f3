namespace Common.Auditing
{
	// The schema enumerations of Common.Auditing; the numbers are the ones the schema
	// (CommonAuditingSchemaHelper) and the *Helpers classes list as allowed values.

	/// <summary>The event log that audit events are written to.</summary>
	public enum LocalEventLogTarget
	{
		Application = 0,
		Product = 1,
	}

	/// <summary>The format of the local audit log file.</summary>
	public enum LogFileFormatType
	{
		Csv = 0,
		Xml = 1,
	}

	/// <summary>The severity of an audit event, with the event log's entry type numbers.</summary>
	public enum Severity
	{
		Error = 1,
		Warning = 2,
		Information = 4,
	}

	/// <summary>The type of an event parameter's value.</summary>
	public enum DataType
	{
		String = 0,
		Integer = 1,
		DateTime = 2,
	}
}
