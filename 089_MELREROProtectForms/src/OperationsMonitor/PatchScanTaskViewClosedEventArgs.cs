/*
 * Carries the scan detail of a closed patch scan task view to event handlers; the scan is set once
 * at construction.
 */
using System;
using MELRERO.Data.Protect.Scans;

namespace MELRERO.Protect.Forms.OperationsMonitor
{
  internal sealed class PatchScanTaskViewClosedEventArgs : EventArgs
  {
    private readonly ScanDetail _scan;

    internal PatchScanTaskViewClosedEventArgs(ScanDetail scanDetail)
    {
      _scan = scanDetail;
    }

    internal ScanDetail Scan
    {
      get { return _scan; }
    }
  }
}
