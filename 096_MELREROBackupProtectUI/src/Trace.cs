/*
 * Holds one "MELRERO.UI" trace source; Out tags each log call with the caller's file path and line
 * number.
 */
using System.Runtime.CompilerServices;
using MELRERO.Core.Diagnostics;

namespace MELRERO.Backup.Protect.UI
{
    internal static class Trace
    {
        static readonly TraceSource2 _trace = new TraceSource2("MELRERO.UI");

        internal static TraceInfo Out([CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0)
        {
            return new TraceInfo(_trace, filePath, lineNumber);
        }

    }
}
