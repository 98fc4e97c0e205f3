/*
 * Builds TraceInfo entries on one shared TraceSource2 named "ST.Licensing.Protect", tagging each
 * entry with the calling file and line filled in at the call site.
 */
using System.Runtime.CompilerServices;
using MELRERO.Core.Diagnostics;

namespace MELRERO.Licensing.Protect
{
	internal static class Trace
	{
		internal static TraceInfo Out([CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0)
		{
			var result = new TraceInfo(_source, filePath, lineNumber);
			return result;
		}

		#region Fields

		private static readonly TraceSource2	_source = new TraceSource2("ST.Licensing.Protect");

		#endregion
	}
}
