using System.Runtime.CompilerServices;
using MELRERO.Core.Diagnostics;

namespace MELRERO.Services.Messaging
{
    internal static class Trace
    {
        /// <summary>
        /// Caller file and line are filled in by the compiler, so call sites pass no arguments.
        /// </summary>
        internal static TraceInfo Out([CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0)
        {
            return new TraceInfo(_trace, filePath, lineNumber);
        }

        /// <summary>
        /// One shared trace source for the whole messaging assembly.
        /// </summary>
        private static readonly TraceSource2 _trace = new TraceSource2("MELRERO.Services.Messaging");
    }
}
