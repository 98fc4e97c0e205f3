/*
 * Gives the CLI one shared trace source; Out() wraps it in a TraceInfo marked with the calling
 * file and line.
 */
using MELRERO.Core.Diagnostics;
using System.Runtime.CompilerServices;

namespace MELRERO.Management.Cli
{
    internal static class Trace
    {
        #region Internal methods

        /// <summary>
        /// Both parameters are filled in by caller-info attributes at each call site, so callers
        /// pass nothing.
        /// </summary>
        internal static TraceInfo Out([CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0)
        {
            return new TraceInfo(_source, filePath, lineNumber);
        }

        #endregion Internal methods

        #region Private fields

        private static readonly TraceSource2 _source = new TraceSource2("MELRERO.Management.Cli");

        #endregion Private fields
    }
}
