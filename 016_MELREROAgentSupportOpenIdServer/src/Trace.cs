/*
 * Gives this assembly one shared trace source and builds, per call, a TraceInfo tagged with the
 * caller's source location.
 */
using System.Runtime.CompilerServices;
using MELRERO.Core.Diagnostics;

 
namespace MELRERO.AgentSupport.OpenIdServer
{
    internal static class Trace
    {
        private static readonly TraceSource2 _source = new TraceSource2("MELRERO.AgentSupport.OpenIdServer");

        /// <summary>
        /// The compiler fills in filePath and lineNumber at each call site, so callers pass no
        /// arguments.
        /// </summary>
        internal static TraceInfo Out([CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0)
        {
            return new TraceInfo(_source, filePath, lineNumber);
        }
    }
}
