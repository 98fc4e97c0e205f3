using System.Runtime.CompilerServices;

using MELRERO.Core.Diagnostics;

namespace MELRERO.AgentSupport.Api
{
	/// <summary>
	/// Hands out trace entries that carry the caller's source file and line, all written to one
	/// trace source for this assembly.
	/// </summary>
	internal static class Trace
	{
		private static readonly TraceSource2 _source = new TraceSource2("MELRERO.AgentSupport.Api");

		// Ensures that the caller can only override that value they definitely want to override.
		// To override filePath it's necessary, at least, to override lineNumber
		internal static TraceInfo Out([CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0)
		{
			return new TraceInfo(_source, filePath, lineNumber);
		}
	}
}
