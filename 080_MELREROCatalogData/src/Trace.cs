/*
 * Gives this assembly one shared trace source and tags each log call with the caller's file and
 * line.
 */
namespace MELRERO.CatalogData
{
    using Core.Diagnostics;
    using System;
    using System.Runtime.CompilerServices;

    internal static class Trace
    {
        private static readonly TraceSource2 _source = new TraceSource2("MELRERO.CatalogData");

        /// <summary>
        /// Callers should pass no arguments, so the compiler supplies their own file path and line
        /// number.
        /// </summary>
        internal static TraceInfo Out([CallerFilePath] String filePath = null, [CallerLineNumber] Int32 lineNumber = 0)
        {
            return new TraceInfo(_source, filePath, lineNumber);
        }
    }
}
