/*
 * Carries one configuration to rename from the navigator to whichever subscriber handles renaming;
 * the item type is always AppControlConfiguration.
 */
using MELRERO.Core.Messaging;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.Main
{
    internal sealed class RenameItemMessage : Message
    {
        private readonly ConfigurationListItem _acConfiguration;
        private readonly NamedItem _itemType;

        internal RenameItemMessage(ConfigurationListItem acConfiguration)
        {
            _acConfiguration = acConfiguration;
            // Fixed here because this message is only ever built for application-control
            // configurations.
            _itemType = NamedItem.AppControlConfiguration;
        }

        internal ConfigurationListItem ACConfiguration
        {
            get { return _acConfiguration; }
        }

        internal NamedItem ItemType
        {
            get { return _itemType; }
        }
    }
}
