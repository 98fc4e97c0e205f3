using System.Runtime.CompilerServices;
using MELRERO.Core.Diagnostics;

namespace MELRERO.Engines.PowerShell
{    
    /// <summary>
    /// Static Trace Source used to log information about this assembly
    /// </summary>
    internal static class Trace
    {
        private static readonly TraceSource2 _source = new TraceSource2("MELRERO.Engines.PowerShell");

        /// <summary>
        /// Caller file path and line number are filled in by the compiler, so each trace entry
        /// records where it was written.
        /// </summary>
        internal static TraceInfo Out([CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0) {
            return new TraceInfo(_source, filePath, lineNumber);
        }
    }
}
