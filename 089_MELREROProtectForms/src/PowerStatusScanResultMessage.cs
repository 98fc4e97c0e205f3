/*
 * A scan result message that adds nothing to the keyed scan item held by its base class.
 */
using MELRERO.Core;

namespace MELRERO.Protect.Forms
{
    public sealed class PowerStatusScanResultMessage : ScanResultMessage
        {
        public PowerStatusScanResultMessage(IKeyedType<int> scanItem)
            : base(scanItem)
        {
        }

    } // End class PowerStatusScanResultMessage    
} // End namespace MELRERO.Protect.Forms
