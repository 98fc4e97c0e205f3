using System.Runtime.CompilerServices;
using MELRERO.Core.Diagnostics;


namespace MELRERO.Console.Client
{
    /// <summary>
    ///     Utility class that helps debugging by providing several sources for putting out trace information.
    /// </summary>
    internal static class Trace
    {
        /// <summary>
        ///     Gets the console client trace source "out".
        /// </summary>
        /// <param name="filePath">The full path of the source file that contains the caller. This is automatically provided by the compiler and must not be passed by the caller.</param>
        /// <param name="lineNumber">The line number in the source file at which the method is called. This is automatically provided by the compiler and must not be passed by the caller.</param>
        /// <returns>The trace source interface suitable for tracing errors, warnings, information messages and performance data.</returns>
        /// <remarks>
        ///     The new <see cref="TraceInfo"/> instance provides additional information, like source file and line in contrast to a conventional
        ///     <see cref="TraceSource"/>.
        /// </remarks>
        internal static TraceInfo Out([CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0)
        {
            // A new TraceInfo is created per call so that each trace line carries its own caller
            // file and line. All of them share the one static source.
            return new TraceInfo(_trace, filePath, lineNumber);
        }

        /// <summary>The trace source for the console client.</summary>
        private static readonly TraceSource2 _trace = new TraceSource2("MELRERO.Console.Client");
    }
}
