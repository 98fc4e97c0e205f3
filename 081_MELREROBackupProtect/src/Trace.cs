/*
 * Creates a trace entry for this library's single trace source, tagged with the caller's file path
 * and line, which the caller-info attributes fill in when those arguments are left out.
 */
using MELRERO.Core.Diagnostics;

namespace MELRERO.Backup.Protect {
	/// <summary>
	/// Provides tracing services for the MELRERO.Backup.Protect namespace.
	/// </summary>
	internal static class Trace {

		private static readonly TraceSource2 _source =
			new TraceSource2("MELRERO.Backup.Protect");

		internal static TraceInfo Out(
			[System.Runtime.CompilerServices.CallerFilePath]
			string? filePath = null,
			[System.Runtime.CompilerServices.CallerLineNumber]
			int lineNumber = 0
		) => new TraceInfo(_source, filePath, lineNumber);

	}

}
