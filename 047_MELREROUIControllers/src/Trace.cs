using System.Runtime.CompilerServices;
using MELRERO.Core.Diagnostics;

namespace MELRERO.UI.Controllers
{
    internal static class Trace
    {
        private static readonly TraceSource2 _trace = new TraceSource2("MELRERO.UI.Controllers");

        /// <summary>
        /// Caller file and line are filled in by the compiler, so callers should not pass them
        /// explicitly.
        /// </summary>
        internal static TraceInfo Out([CallerFilePath] string? filePath = null, [CallerLineNumber] int lineNumber = 0) =>
            new TraceInfo(_trace, filePath, lineNumber);
    }
}
