/*
 * Carries a NamedItem value as a message payload; it is set once at construction and read back
 * through Items.
 */
using MELRERO.Core.Messaging;
using MELRERO.UI.Controllers;

namespace MELRERO.Protect.Forms.Main
{
    public sealed class ImportItemMessage : Message
    {
        public ImportItemMessage(NamedItem items)
        {
            _items = items;
        }

        public NamedItem Items => _items;

        private readonly NamedItem _items;
    }
}
