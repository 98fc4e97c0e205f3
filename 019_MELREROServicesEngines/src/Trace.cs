/*
 * Shares one trace source. Each Out call tags its entry with the caller's file path and line,
 * which the compiler fills in.
 */
using System.Runtime.CompilerServices;

using MELRERO.Core.Diagnostics;

namespace MELRERO.Services.Engines
{
	internal static class Trace
	{
		private static readonly TraceSource2 _source = new TraceSource2(@"ST.Services.Engines");

		internal static TraceInfo Out([CallerFilePath] string filePath = null!, [CallerLineNumber] int lineNumber = 0) => new TraceInfo(_source, filePath, lineNumber);
	}
}
