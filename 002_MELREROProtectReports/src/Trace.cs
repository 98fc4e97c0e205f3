/*
 * Holds one trace source for this assembly. Out passes the compiler-filled caller file and line to
 * a TraceInfo, and Error formats messages through Out.
 */
using System.Runtime.CompilerServices;
using MELRERO.Core.Diagnostics;

namespace MELRERO.Protect.Reports
{
    static class Trace
    {
        private static readonly TraceSource2 _trace = new TraceSource2("ST.Protect.Reports");

        internal static TraceInfo Out([CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0)
            => new TraceInfo(_trace, filePath, lineNumber);

        internal static void Error(string format, params object[] args) => Out().Error(format, args);
    }
}
