/*
 * Routes the database configuration tool's diagnostics through one TraceSource2 named after the
 * tool, each entry wrapped in a TraceInfo carrying a source file and line. The shorthand helpers
 * call Out from inside this class, so the compiler fills in this file and the helper's own line;
 * calling Trace.Out() directly records the caller's location instead.
 */
using System;
using System.Runtime.CompilerServices;
using MELRERO.Core.Diagnostics;

namespace MELRERO.DatabaseConfiguration
{
    /// <summary>
    /// Single trace source for the database configuration tool; every entry carries the calling
    /// file and line.
    /// </summary>
    internal static class Trace
    {
        private static readonly TraceSource2 _trace = new TraceSource2("MELRERO.DatabaseConfiguration");

        internal static TraceInfo Out([CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0) =>
            new TraceInfo(_trace, filePath, lineNumber);

        internal static void Critical(Exception exception) => Out().Critical(exception);

        internal static void Error(Exception exception) => Out().Error(exception);

        internal static void Error(Exception exception, string format, params object[] args) => Out().Error(exception, format, args);

        internal static void Error(string format, params object[] args) => Out().Error(format, args);

        internal static void Warning(string format, params object[] args) => Out().Warning(format, args);

        internal static void Information(string format, params object[] args) => Out().Information(format, args);

        /// <summary>
        /// The operation name defaults to the calling member's name, filled in where Operation is
        /// called.
        /// </summary>
        internal static IDisposable Operation([CallerMemberName] string operationName = null) => Out().Operation(operationName);
    }
}
