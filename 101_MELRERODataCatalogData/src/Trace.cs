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

        private static readonly TraceSource2 _source = new TraceSource2(nameof(MELRERO) + "."  + nameof(Data) + ".CatalogData");

        /// <summary>
        /// Shortcuts for an entry at the given level; the entry records this file rather than the
        /// caller's, since a format with arguments cannot also take the caller's position.
        /// </summary>
        internal static void Warning(string format, params object[] args)
        {
            Out().Warning(format, args);
        }

        internal static void Information(string format, params object[] args)
        {
            Out().Information(format, args);
        }

        internal static void Verbose(string format, params object[] args)
        {
            Out().Verbose(format, args);
        }
    }
}
