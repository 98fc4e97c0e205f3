/*
 * Gives this assembly one named trace source and helpers that log through it. Out uses compiler
 * attributes to capture the caller's file path and line number and wraps them with the source in a
 * TraceInfo. Each shorthand calls Out itself, so the location recorded for those calls is this
 * file rather than their caller's.
 */
namespace MELRERO.Services.Agent.Protect
{
    internal static class Trace
    {
        /// <summary>
        /// Shared by every TraceInfo this class creates.
        /// </summary>
        static readonly MELRERO.Core.Diagnostics.TraceSource2 _source = new Core.Diagnostics.TraceSource2("ST.Services.Agent.Protect");
        internal static Core.Diagnostics.TraceInfo Out([System.Runtime.CompilerServices.CallerFilePath] string filePath = null, [System.Runtime.CompilerServices.CallerLineNumber] int lineNumber = 0)
        {
            return new Core.Diagnostics.TraceInfo(_source, filePath, lineNumber);
        }

        // The store and synchronizer classes write through these shorthands; each goes to Out().
        internal static void Error(string format, params object[] args) { Out().Error(format, args); }
        internal static void Error(System.Exception exception) { Out().Error(exception); }
        internal static void Error(System.Exception exception, string format, params object[] args) { Out().Error(exception, format, args); }
        internal static void ErrorFormat(string format, params object[] args) { Out().Error(format, args); }
        internal static void Warning(string format, params object[] args) { Out().Warning(format, args); }
        internal static void WarningFormat(string format, params object[] args) { Out().Warning(format, args); }
        internal static void InformationFormat(string format, params object[] args) { Out().Information(format, args); }
        internal static void VerboseFormat(string format, params object[] args) { Out().Verbose(format, args); }
    }
}
