/*
 * Returns a TraceInfo on one shared trace source, stamped with the caller's file path and line
 * number, which the compiler fills in.
 */
using System.Runtime.CompilerServices;
using MELRERO.Core.Diagnostics;

namespace MELRERO.TaskHost
{
    internal static class Trace
    {
        private static readonly TraceSource2 _trace = new TraceSource2("MELRERO.TaskHost");

        internal static TraceInfo Out(
            [CallerFilePath] string filePath = null,
            [CallerLineNumber] int lineNumber = 0) =>
            new TraceInfo(_trace, filePath, lineNumber);
    }
}
