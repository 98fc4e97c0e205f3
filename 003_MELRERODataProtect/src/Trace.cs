namespace MELRERO.Data.Protect
{
    using System;
    using System.Runtime.CompilerServices;
    using MELRERO.Core.Diagnostics;

    /// <summary>
    /// Every call to Out records the caller's file and line, so trace entries show where they came
    /// from.
    /// </summary>
    internal static class Trace
    {
        /// <summary>
        /// One shared source for this assembly, so all its entries share one trace name.
        /// </summary>
        private static readonly TraceSource2 _source = new TraceSource2("MELRERO.Data.Protect");

        internal static TraceInfo Out([CallerFilePath] String filePath = null, [CallerLineNumber] Int32 lineNumber = 0)
        {
            return new TraceInfo(_source, filePath, lineNumber);
        }
    }
}
