namespace MELRERO.Core.Tracing {
    using System;
    using System.Runtime.CompilerServices;
    using MELRERO.Core.Diagnostics;

    /// <summary>
    /// Trace entry point for code that names MELRERO.Core.Tracing.Logger; writes to the core
    /// library's source like <see cref="Diagnostics.Trace"/>.
    /// </summary>
    public static class Logger {

        /// <summary>
        /// The compiler fills in the caller's file and line.
        /// </summary>
        public static TraceInfo Out([CallerFilePath] String filePath = null, [CallerLineNumber] Int32 lineNumber = 0) {
            return new TraceInfo(Diagnostics.Trace.Source, filePath, lineNumber);
        }
    }
}
