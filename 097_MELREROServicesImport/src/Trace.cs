/*
 * Gives the import service one shared trace source; each Out call pairs it with the calling file
 * path and line number, filled in by the caller-info attributes.
 */
using System.Runtime.CompilerServices;
using MELRERO.Core.Diagnostics;

// ReSharper disable CheckNamespace

namespace MELRERO.Services.Import
{
	internal static class Trace
	{
		private static readonly TraceSource2 _source = new TraceSource2("ST.Services.Import");

		internal static TraceInfo Out([System.Runtime.CompilerServices.CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0)
		{
			return new TraceInfo(_source, filePath, lineNumber);
		}
	}
}
