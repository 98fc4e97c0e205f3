/*
 * Gives each caller a trace entry point bound to one shared trace source and tagged with the
 * caller's file path and line number.
 */
using System.Runtime.CompilerServices;
using MELRERO.Core.Diagnostics;

namespace MELRERO.Agent.Client.Protect
{
	internal static class Trace
	{
		private static readonly TraceSource2 _source = new TraceSource2("MELRERO.Agent.Client.Protect");

		internal static TraceInfo Out([CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0)
		{
			return new TraceInfo(_source, filePath, lineNumber);
		}
	}
}
