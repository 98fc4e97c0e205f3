/*
 * Gives each call site a TraceInfo bound to one shared trace source named after this namespace,
 * with the caller's file path and line number filled in by the compiler.
 */
using MELRERO.Core;
using MELRERO.Core.Diagnostics;

namespace MELRERO.Backup.Protect.Cli
{
    internal static class Trace
    {
        private static readonly TraceSource2 _source = new TraceSource2("MELRERO.Backup.Protect.Cli");

        internal static TraceInfo Out
        (
            [System.Runtime.CompilerServices.CallerFilePath] string filePath = null,
            [System.Runtime.CompilerServices.CallerLineNumber] int lineNumber = 0
        )
        {
            return new TraceInfo(_source, filePath, lineNumber);
        }
    }
}
