/*
 * Hands out TraceInfo objects that pair one shared trace source with the caller's file path and
 * line number, which the compiler fills in at each call site.
 */
using System.Runtime.CompilerServices;
using MELRERO.Core.Diagnostics;

namespace MELRERO.CustomPatch.Data
{
    internal static class Trace
    {
        internal static TraceInfo Out(
            [CallerFilePath] string filePath = null,
            [CallerLineNumber] int lineNumber = 0)
        {
            return new TraceInfo(_source, filePath, lineNumber);
        }

        private static readonly TraceSource2 _source = new TraceSource2(
            "ST.CustomPatch.Data");
    }
}
