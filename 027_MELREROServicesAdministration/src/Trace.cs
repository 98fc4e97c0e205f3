/*
 * Gives this assembly one shared trace source. Out tags each entry with the caller's file path and
 * line number, which the compiler fills in.
 */
using System.Runtime.CompilerServices;
using MELRERO.Core.Diagnostics;

namespace MELRERO.Services.Administration
{
    internal static class Trace
    {
        private static readonly TraceSource2 _source = new TraceSource2("MELRERO.Services.Administration");

        #region Methods

        internal static TraceInfo Out([CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0)
        {
            return new TraceInfo(_source, filePath, lineNumber);
        }

        #endregion
    }
}
