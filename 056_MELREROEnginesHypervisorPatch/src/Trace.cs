/*
 * Hands out TraceInfo objects that share one trace source and carry the calling file and line.
 */
using System.Runtime.CompilerServices;
using MELRERO.Core.Diagnostics;

namespace MELRERO.Engines.HypervisorPatch
{
    internal static class Trace
    {
        private static readonly TraceSource2 _source = new TraceSource2("MELRERO.Engines.HypervisorPatch");

        /// <summary>
        /// Callers should omit both arguments so the compiler fills in their own location.
        /// </summary>
        internal static TraceInfo Out([CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0)
        {
            return new TraceInfo(_source, filePath, lineNumber);
        }
    }
}
