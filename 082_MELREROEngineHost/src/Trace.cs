/*
 * Gives this assembly one shared trace source named MELRERO.EngineHost. Each Out() call wraps that
 * source in a new TraceInfo tagged with the file and position where Out() was called.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using MELRERO.Core.Diagnostics;

namespace MELRERO.EngineHost
{
    internal static class Trace
    {
        private static readonly TraceSource2 _trace = new TraceSource2("MELRERO.EngineHost");

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", 
            Justification = "Trace parameters.")]
        internal static TraceInfo Out([CallerFilePath]string filePath = null, [CallerLineNumber]int lineNumber = 0)
        {
            return new TraceInfo(_trace, filePath, lineNumber);
        }
    }
}
