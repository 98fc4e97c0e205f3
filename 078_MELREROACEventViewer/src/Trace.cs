/*
 * Gives each caller a TraceInfo bound to one shared trace source, with the compiler filling in the
 * calling file and line.
 */
using MELRERO.Core.Diagnostics;
using System.Runtime.CompilerServices;
using MELRERO.Core;

namespace MELRERO.AC.EventViewer
{
    internal static class Trace
	{
		static readonly TraceSource2 _trace = new TraceSource2("ST.AC.EventViewer");

		internal static TraceInfo Out([CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0)
		{
			return new TraceInfo(_trace, filePath, lineNumber);
		}
	}
}
