/*
 * Holds one shared trace source and hands out TraceInfo objects stamped with the caller's file
 * path and line, which the compiler fills in through the caller-info attributes.
 */
using System;
using System.Runtime.CompilerServices;
using MELRERO.Core.Diagnostics;

namespace MELRERO.Protect
{
    internal static class Trace
    {
        #region Private Static Variables

        private static readonly TraceSource2 _trace = new TraceSource2(@"MELRERO.Protect");

        #endregion

        #region Internal Static Methods

        internal static TraceInfo Out([CallerFilePath] String filePath = null, [CallerLineNumber] Int32 lineNumber = 0)
        {
            return new TraceInfo(_trace, filePath, lineNumber);
        }

        #endregion
    }
}
