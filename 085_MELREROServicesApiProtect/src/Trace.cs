/*
 * Shares one trace source for this assembly and pairs it with the caller's file and line in a new
 * TraceInfo.
 */
using System.Runtime.CompilerServices;
using MELRERO.Core.Diagnostics;

namespace MELRERO.Services.Api.Protect
{
  internal static class Trace
  {
    /// <summary>
    /// Created once and shared by every TraceInfo.
    /// </summary>
    private static readonly TraceSource2 _source = new TraceSource2("MELRERO.Services.Api.Protect");

    /// <summary>
    /// The compiler fills filePath and lineNumber from the call site.
    /// </summary>
    internal static TraceInfo Out([CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0)
    {
      return new TraceInfo(_source, filePath, lineNumber);
    }

    /// <summary>
    /// Overload for callers that give the line number themselves.
    /// </summary>
    internal static TraceInfo Out(int lineNumber, [CallerFilePath] string filePath = null)
    {
      return new TraceInfo(_source, filePath, lineNumber);
    }
  }
}
