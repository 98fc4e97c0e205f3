/*
 * Gives callers a trace handle on the shared ST.Host source, filled through caller-info attributes
 * with the calling file path and line.
 */
namespace MELRERO.Host
{
    using System.Runtime.CompilerServices;
    using MELRERO.Core.Diagnostics;

    static class Trace
    {
        static readonly TraceSource2 _source = new TraceSource2("ST.Host");

        internal static TraceInfo Out([CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0)
        {
            return new TraceInfo(_source, filePath, lineNumber);
        }
    }
}
