/*
 * Gives the assembly one shared trace source; each Out call wraps it with the caller's file path
 * and line number, which the caller-info attributes supply.
 */
namespace MELRERO.Services.Deployment
{
    using System.Runtime.CompilerServices;
    using MELRERO.Core.Diagnostics;

    /// <summary>
    /// Provides the trace source for this assembly.
    /// </summary>
    internal static class Trace
    {
        private static readonly TraceSource2 _source = new TraceSource2("MELRERO.Services.Deployment");

        internal static TraceInfo Out([CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0)
        {
            return new TraceInfo(_source, filePath, lineNumber);
        }
    }
}
