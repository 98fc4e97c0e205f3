/*
 * Hands out a new TraceInfo on each call, tied to one shared trace source and to the calling file
 * and line, which the compiler fills in.
 */
using System.Runtime.CompilerServices;
using MELRERO.Core.Diagnostics;

namespace MELRERO.Data.SchemaInstaller
{
    internal static class Trace
    {
        private static readonly TraceSource2 _source = new TraceSource2("MELRERO.Data.SchemaInstaller");

        internal static TraceInfo Out([CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0)
        {
            return new TraceInfo(_source, filePath, lineNumber);
        }
    }
}
