/*
 * Creates a TraceInfo on one shared trace source for each call, carrying the caller's file path
 * and line number supplied by the compiler.
 */
using System;
using System.Runtime.CompilerServices;
using MELRERO.Core.Diagnostics;

namespace MELRERO.ServiceHost {
    internal static class Trace {

        private static readonly TraceSource2 _source = new TraceSource2("MELRERO.ServiceHost");

        internal static TraceInfo Out([CallerFilePath] String filePath = null, [CallerLineNumber] Int32 lineNumber = 0) {
            return new TraceInfo(_source, filePath, lineNumber);
        }
    }
}
