/*
 * Routes this assembly's diagnostics to one trace source named MELRERO.UI.Controllers. Out builds
 * a TraceInfo tagged with a file path and line, and each level helper forwards a format message or
 * an exception through it.
 */
using System.Runtime.CompilerServices;
using MELRERO.Core.Diagnostics;

namespace MELRERO.UI.Controllers
{
    internal static class Trace
    {
        private static readonly TraceSource2 _trace = new TraceSource2("MELRERO.UI.Controllers");

        internal static TraceInfo Out([CallerFilePath] string? filePath = null, [CallerLineNumber] int lineNumber = 0) =>
            new TraceInfo(_trace, filePath, lineNumber);

        /// <summary>
        /// These helpers call Out() from inside this class, so the compiler records this file's
        /// path and line, not the caller's. Call Out() directly to record the caller's location.
        /// </summary>
        internal static void Error(string format, params object[] args) => Out().Error(format, args);

        internal static void Error(System.Exception exception) => Out().Error(exception);

        internal static void Warning(string format, params object[] args) => Out().Warning(format, args);

        internal static void Warning(System.Exception exception) => Out().Warning(exception);

        internal static void Information(string format, params object[] args) => Out().Information(format, args);

        internal static void Information(System.Exception exception) => Out().Information(exception);

        internal static void Verbose(string format, params object[] args) => Out().Verbose(format, args);

        internal static void Verbose(System.Exception exception) => Out().Verbose(exception);
    }
}
