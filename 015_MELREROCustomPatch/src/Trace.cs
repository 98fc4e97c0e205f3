/*
 * Shares one trace source named ST.CustomPatch; Out pairs it with the caller's file path and line
 * number, which are filled in automatically from the call site.
 */
namespace MELRERO.CustomPatch
{
    using MELRERO.Core.Diagnostics;

    using System.Runtime.CompilerServices;

    internal static class Trace
    {
        private static readonly TraceSource2 _trace = new TraceSource2("ST.CustomPatch");

        internal static TraceInfo Out([CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0)
        {
            return new TraceInfo(_trace, filePath, lineNumber);
        }
    }
}
