/*
 * Gives the assembly one shared TraceSource2, and Out wraps it in a TraceInfo that carries the
 * caller's file path and line number.
 */
using MELRERO.Core.Diagnostics;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace MELRERO.ReportEngine
{
    internal static class Trace
    {
        private static readonly TraceSource2 _source = new TraceSource2("ST.ReportEngine");

        internal static TraceInfo Out
            (
                [CallerFilePath]
                string filePath = null,
                [CallerLineNumber]
                int lineNumber = 0
            )
        {

            return new TraceInfo(_source, filePath, lineNumber);
        }
    }
}
