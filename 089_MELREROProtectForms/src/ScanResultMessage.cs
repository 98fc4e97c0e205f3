/*
 * Base message holding a keyed scan item, shared by the patch and power status scan result
 * messages; only subclasses can build it, and they must pass a non-null item.
 */
using MELRERO.Core;
using MELRERO.Core.Messaging;

namespace MELRERO.Protect.Forms
{
    public class ScanResultMessage : Message
    {
        private readonly IKeyedType<int> _scanItem;

        protected ScanResultMessage(IKeyedType<int> scanItem)
        {
            Argument.NotNull(scanItem, "scanItem");

            _scanItem = scanItem;
        }

        public IKeyedType<int> Scan
        {
            get { return _scanItem; }
        }

    } // End class ScanResultMessage      
} // End namespace MELRERO.Protect.Forms
