/*
 * Gives each trace call a TraceInfo tied to the shared scheduler trace source and to the caller's
 * file and line.
 */
using System.Runtime.CompilerServices;
using MELRERO.Core.Diagnostics;

namespace MELRERO.Services.Scheduler
{
	internal static class Trace
	{
		internal static TraceInfo Out([CallerFilePath] string? filePath = null, [CallerLineNumber] int lineNumber = 0)
		{
			return new TraceInfo(_source, filePath, lineNumber);
		}

		private static readonly TraceSource2 _source = new("MELRERO.Services.Scheduler");
	}
}
