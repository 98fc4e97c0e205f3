/*
 * Carries a request to copy an item as a Message. It holds one of three payloads: a summary item,
 * a policy or a configuration list item. The NamedItem kind says which one was given, and the
 * other payload fields are left at their default.
 */
using MELRERO.Core.Messaging;
using MELRERO.Data.Protect;
using MELRERO.Data.Protect.Policies;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Configuration;

namespace MELRERO.Protect.Forms.Main {
    internal sealed class CopyItemMessage : Message {
        /// <summary>
        /// Chains to the kind-only constructor first, so the kind is set before the item is stored.
        /// No null check is made here, unlike the edit message.
        /// </summary>
        internal CopyItemMessage(ISummary item, NamedItem itemType) : this(itemType) {
            _item = item;
        }
        
        internal CopyItemMessage(NamedItem itemType) {
			_itemType = itemType;
		}

        internal CopyItemMessage(Policy policy) {
            _policy = policy;
            _itemType = NamedItem.Policy;
        }

        internal CopyItemMessage(ConfigurationListItem acConfiguration) {
            _acConfiguration = acConfiguration;
            _itemType = NamedItem.ACConfiguration;
        }

		internal ISummary Item {
			get { return _item; }
		}

		internal NamedItem ItemType {
			get { return _itemType; }
		}

        internal Policy Policy {
            get { return _policy; }
        }

        internal ConfigurationListItem ACConfiguration {
            get { return _acConfiguration; }
        }


		readonly ISummary _item;

		readonly NamedItem _itemType;

        readonly Policy _policy;

        readonly ConfigurationListItem _acConfiguration;
    }
}
