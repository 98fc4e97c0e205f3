/*
 * Hands activation code one shared trace source, wrapped with each caller's file and line.
 */
using System.Runtime.CompilerServices;
using MELRERO.Core.Diagnostics;

namespace MELRERO.Activation
{
    internal static class Trace
    {
        /// <summary>
        /// The compiler fills both arguments at each call site unless the caller passes them
        /// explicitly.
        /// </summary>
        internal static TraceInfo Out(
            [CallerFilePath] string filePath = null,
            [CallerLineNumber] int lineNumber = 0)
        {
            return new TraceInfo(_trace, filePath, lineNumber);
        }

        static readonly TraceSource2 _trace = new TraceSource2("MELRERO.Activation");
    }
}
