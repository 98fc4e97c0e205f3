/*
 * Supplies per-call trace writers for this assembly, all sharing one TraceSource2 named
 * ST.Security and tagged with the caller's file and line.
 */
using System.Runtime.CompilerServices;

using MELRERO.Core.Diagnostics;

namespace MELRERO.Security;
internal static class Trace
{
    #region Fields

    private static readonly TraceSource2 _source = new TraceSource2("ST.Security");

    #endregion

    #region Methods

    internal static TraceInfo Out([CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0) => new(_source, filePath, lineNumber);

    #endregion
}
