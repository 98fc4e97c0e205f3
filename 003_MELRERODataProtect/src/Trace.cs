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

        /// <summary>
        /// Shortcuts for an entry at the given level; the entry records this file rather than the
        /// caller's, since a format with arguments cannot also take the caller's position.
        /// </summary>
        internal static void Warning(String format, params Object[] args)
        {
            Out().Warning(format, args);
        }

        internal static void Information(String format, params Object[] args)
        {
            Out().Information(format, args);
        }

        internal static void Verbose(String format, params Object[] args)
        {
            Out().Verbose(format, args);
        }
    }
}
