using System.Runtime.CompilerServices;
using MELRERO.Core.Diagnostics;

namespace MELRERO.Data.CatalogData
{
    internal static class Trace
    {
        /// <summary>
        /// Caller file and line are filled in by the compiler at each call site, so callers pass no
        /// arguments.
        /// </summary>
        internal static TraceInfo Out([CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0)
        {
            return new TraceInfo(_source, filePath, lineNumber);
        }

        private static readonly TraceSource2 _source = new TraceSource2(nameof(ST) + "."  + nameof(Data) + ".CatalogData");
    }
}
