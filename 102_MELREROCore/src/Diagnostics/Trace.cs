namespace MELRERO.Core.Diagnostics {
    using System;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Trace entry point of the core library (source "ST.Core"), also used by code that names
    /// MELRERO.Core.Diagnostics.Trace.
    /// </summary>
    public static class Trace {

        internal static readonly TraceSource2 Source = new TraceSource2("ST.Core");

        /// <summary>
        /// The compiler fills in the caller's file and line.
        /// </summary>
        public static TraceInfo Out([CallerFilePath] String filePath = null, [CallerLineNumber] Int32 lineNumber = 0) {
            return new TraceInfo(Source, filePath, lineNumber);
        }
    }
}
