namespace MELRERO.Services.Agent.Protect
{
    internal static class Trace
    {
        /// <summary>
        /// One shared source for every trace message written by this namespace.
        /// </summary>
        static readonly MELRERO.Core.Diagnostics.TraceSource2 _source = new Core.Diagnostics.TraceSource2("ST.Services.Agent.Protect");
        internal static Core.Diagnostics.TraceInfo Out([System.Runtime.CompilerServices.CallerFilePath] string filePath = null, [System.Runtime.CompilerServices.CallerLineNumber] int lineNumber = 0)
        {
            // Caller file and line are captured by the compiler so each message records where it
            // was written.
            return new Core.Diagnostics.TraceInfo(_source, filePath, lineNumber);
        }
    }
}
