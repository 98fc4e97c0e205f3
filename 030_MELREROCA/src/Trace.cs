/*
 * Out captures the caller's file path and line number at the call site and pairs them with one
 * shared "ST.CA" trace source.
 */
using System.Runtime.CompilerServices;

using MELRERO.Core.Diagnostics;

namespace MELRERO.CA
{
    internal static class Trace
    {
        internal static TraceInfo Out([CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0)
        {
            return new TraceInfo(_source, filePath, lineNumber);
        }

        private static readonly TraceSource2 _source = new TraceSource2("ST.CA");
    }
}
