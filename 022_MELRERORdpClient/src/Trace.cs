/*
 * Creates a TraceInfo per call, bound to one shared TraceSource2 and stamped with the caller's
 * file path and line number.
 */
namespace MELRERO.RdpClient {
    using System.Runtime.CompilerServices;

    using MELRERO.Core.Diagnostics;

    internal static class Trace {
        internal static TraceInfo Out([CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0) => new(_trace, filePath, lineNumber);

        private static readonly TraceSource2 _trace = new("ST.RdpClient");
    }
}
