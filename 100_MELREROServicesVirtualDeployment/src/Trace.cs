using System.Runtime.CompilerServices;
using MELRERO.Core.Diagnostics;

namespace MELRERO.Services.VirtualDeployment
{
	internal static class Trace
	{
		/// <remarks>
		/// Use this method to cause the filePath and lineNumber to
		/// be populated correctly.
		/// </remarks>
		internal static TraceInfo Out(
			[CallerFilePath] string filePath = null,
			[CallerLineNumber] int lineNumber = 0)
		{
			return new TraceInfo(_source, filePath, lineNumber);
		}

		private static readonly TraceSource2 _source = new TraceSource2("MELRERO.Services.VirtualDeployment");
	}
}
