using System.Runtime.CompilerServices;
using MELRERO.Core.Diagnostics;

namespace MELRERO.PSModule.Protect
{
	internal static class Trace
	{
		/// <summary>
		/// A single shared trace source for the whole module, named after the assembly.
		/// </summary>
		private static readonly TraceSource2 _source = new TraceSource2("MELRERO.PSModule.Protect");

		/// <summary>
		/// Creates a trace info object to trace any standardized events to the output stream.
		/// </summary>
		/// <param name="filePath">The file path to the file whose member is making the call.</param>
		/// <param name="lineNumber">The line in the source file the write is made.</param>
		/// <returns>
		/// A trace info object that can be used to write out information about certain events.
		/// </returns>
		internal static TraceInfo Out(
			[CallerFilePath] string? filePath = null,
			[CallerLineNumber] int lineNumber = default
		) => new TraceInfo(_source, filePath, lineNumber);

		internal static void Error(string format, params object[] args) => Out().Error(format, args);

		internal static void Error(System.Exception exception) => Out().Error(exception);

		internal static void Warning(string format, params object[] args) => Out().Warning(format, args);

		internal static void Warning(System.Exception exception) => Out().Warning(exception);

		internal static void Information(string format, params object[] args) => Out().Information(format, args);

		internal static void Information(System.Exception exception) => Out().Information(exception);

		internal static void Verbose(string format, params object[] args) => Out().Verbose(format, args);

		internal static void Verbose(System.Exception exception) => Out().Verbose(exception);
	}
}
