/*
 * Hands callers a TraceInfo tied to one shared trace source, with the calling file and line filled
 * in at each call site.
 */
using MELRERO.Core.Diagnostics;

namespace MELRERO.Data.Services
{
	internal static class Trace
	{
		private static readonly TraceSource2 _source = new TraceSource2("ST.Data.Services");

		internal static TraceInfo Out
		([System.Runtime.CompilerServices.CallerFilePath] string filePath = null,
		 [System.Runtime.CompilerServices.CallerLineNumber] int lineNumber = 0)
		{
			return new TraceInfo(_source, filePath, lineNumber);
		}
	}
}
