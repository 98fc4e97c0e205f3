/*
 * Shares one trace source for this assembly and tags each trace entry with its caller's file and
 * line.
 */
using System.Runtime.CompilerServices;
using MELRERO.Core.Diagnostics;

namespace MELRERO.UI.UserControls
{   
	internal static class Trace
	{
		private static readonly TraceSource2 _trace = new TraceSource2("ST.UI.UserControls");

		/// <summary>
		/// The compiler fills both parameters from the call site, so callers pass none.
		/// </summary>
		internal static TraceInfo Out([CallerFilePath]string filePath = null, [CallerLineNumber]int lineNumber = 0)
		{
			return new TraceInfo(_trace, filePath, lineNumber);
		}
	}
}
