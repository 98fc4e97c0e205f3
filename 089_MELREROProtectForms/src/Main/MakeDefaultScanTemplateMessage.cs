/*
 * Wraps a scan template in a Message, fixed at construction and exposed read-only via Template.
 */
using MELRERO.Core.Messaging;
using MELRERO.Data.Protect.Scans;

namespace MELRERO.Protect.Forms.Main
{
    public sealed class MakeDefaultScanTemplateMessage : Message
    {
        private readonly PatchScanTemplate _template;

        public MakeDefaultScanTemplateMessage(PatchScanTemplate template)
        {
            // Kept as given; null passes unchecked.
            _template = template;
        }

        public PatchScanTemplate Template => _template;
    }
}
