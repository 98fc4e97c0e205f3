/*
 * Gives this namespace one shared trace source and hands out trace entries tagged with the calling
 * file and line.
 */
using MELRERO.Core.Diagnostics;

namespace MELRERO.BusinessObjects {
	/// <summary>
	/// Provides tracing services for the MELRERO.BusinessObjects namespace.
	/// </summary>
	internal static class Trace {

		private static readonly TraceSource2 _source =
			new TraceSource2("MELRERO.BusinessObjects");

		/// <summary>
		/// The compiler fills both parameters at each call site, so callers normally pass nothing.
		/// </summary>
		internal static TraceInfo Out(
			[System.Runtime.CompilerServices.CallerFilePath]
			string filePath = null,
			[System.Runtime.CompilerServices.CallerLineNumber]
			int lineNumber = 0
		) => new TraceInfo(_source, filePath, lineNumber);

	}

}
