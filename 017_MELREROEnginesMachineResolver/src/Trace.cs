/*
 * Gives each trace call a TraceInfo for the shared MachineResolver source, tagged with the
 * caller's file path and source position through caller-info attributes.
 */
using System.Runtime.CompilerServices;
using MELRERO.Core.Diagnostics;

namespace MELRERO.Engines.MachineResolver
{
    internal static class Trace
    {
        internal static TraceInfo Out([CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0)
        {
            return new TraceInfo(_source, filePath, lineNumber);
        }

        private static readonly TraceSource2 _source = new TraceSource2("MELRERO.Engines.MachineResolver");
    }
}
