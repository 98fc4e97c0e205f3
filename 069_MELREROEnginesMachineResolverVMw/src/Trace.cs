/*
 * Gives this resolver one shared trace source; Out tags each entry with the calling file and line,
 * which the compiler fills in.
 */
namespace MELRERO.Engines.MachineResolver.VMware;

using System;
using System.Runtime.CompilerServices;

using MELRERO.Core.Diagnostics;

internal static class Trace
{
  private static readonly TraceSource2 _source = new(nameof(MELRERO) + "." + nameof(MELRERO.Engines) + ".MachineResolver." + nameof(VMware));

  internal static TraceInfo Out([CallerFilePath] String? filePath = null, [CallerLineNumber] Int32 lineNumber = 0)
  {
    return new TraceInfo(_source, filePath, lineNumber);
  }
}
