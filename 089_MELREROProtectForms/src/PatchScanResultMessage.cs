using MELRERO.Core;

namespace MELRERO.Protect.Forms
{
    /// <summary>
    /// This message reports a completed patch scan.
    /// </summary>
    public sealed class PatchScanResultMessage : ScanResultMessage
        {
        public PatchScanResultMessage(IKeyedType<int> scanItem)
            : base(scanItem)
        {
        }

    } // End class PatchScanResultMessage    
} // End namespace MELRERO.Protect.Forms
