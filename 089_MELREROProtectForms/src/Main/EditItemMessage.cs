/*
 * Carries a request to edit an item as a Message. Each constructor takes one kind of object,
 * rejects null through Argument.NotNull, stores it and records the matching NamedItem kind, so
 * receivers read ItemType to know which getter holds the payload. Paths can be assigned after
 * construction, and Properties starts as an empty bag that callers fill through its getter.
 */
using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.Data.Protect;
using MELRERO.Data.Protect.Policies;
using MELRERO.Data.Protect.ServicePacks;
using MELRERO.Data.Protect.Virtual;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Configuration;

namespace MELRERO.Protect.Forms.Main {
    internal sealed class EditItemMessage : Message {
        internal EditItemMessage(ISummary item, NamedItem itemType) {
			Argument.NotNull(item, "item");
			
			_item = item;
            _itemType = itemType;
        }

        internal EditItemMessage(ServicePackGroup servicePackGroup) {
            Argument.NotNull(servicePackGroup, "servicePackGroup");

            _servicePackGroup = servicePackGroup;
            _itemType = NamedItem.ServicePackGroup;
        }

        internal EditItemMessage(PolicyItem policy) {
            Argument.NotNull(policy, "policy");

			_policy = policy;
            _itemType = NamedItem.Policy;
		}
		
		internal EditItemMessage(Hypervisor hypervisor) {
			Argument.NotNull(hypervisor, "hypervisor");

			_hypervisor = hypervisor;
            _itemType = NamedItem.Hypervisor;
		}
		
		/// <summary>
		/// A vCenter server is recorded with the same kind as a hypervisor, so ItemType alone does
		/// not tell whether Hypervisor or VCenterServer is filled; receivers have to look at which
		/// of the two getters holds a value.
		/// </summary>
		internal EditItemMessage(VCenterServer vCenterServer) {
			Argument.NotNull(vCenterServer, "vCenterServer");

			_vCenterServer = vCenterServer;
            _itemType = NamedItem.Hypervisor;
		}
		
        internal EditItemMessage(ConfigurationListItem acConfiguration) {
            Argument.NotNull(acConfiguration, "acConfiguration");

            _acConfiguration = acConfiguration;
            _itemType = NamedItem.ACConfiguration;
        }

        internal ConfigurationListItem ACConfiguration {
            get { return _acConfiguration; }
        }
        
		internal Hypervisor Hypervisor {
			get { return _hypervisor; }
		}
		
        internal ISummary Item {
			get { return _item; }
		}

        internal NamedItem ItemType {
			get { return _itemType; }
		}
        
		internal string[] Paths {
			get { return _paths; }
			set { _paths = value; }
		}

        internal PolicyItem Policy {
            get { return _policy; }
        }

        internal PropertyBag Properties {
            get { return _properties; }
        }

        internal ServicePackGroup ServicePackGroup {
            get { return _servicePackGroup; }
        }

        /// <summary>
        /// Casts the stored summary to IKeyedType&lt;int&gt; to read its id. This only succeeds for
        /// a message built from the ISummary constructor with an item that implements that
        /// interface. Otherwise the cast fails, or the null item makes the UniqueId read throw.
        /// </summary>
        internal int SummaryId {
			get { return ((IKeyedType<int>)_item).UniqueId; }
		}
		
        internal VCenterServer VCenterServer {
            get { return _vCenterServer; }
        }


        readonly ConfigurationListItem _acConfiguration;

		readonly Hypervisor _hypervisor;

		readonly ISummary _item;

		readonly NamedItem _itemType;

        readonly PolicyItem _policy;

		/// <summary>
		/// Created together with the message, so Properties never returns null even though it has
		/// no setter.
		/// </summary>
		readonly PropertyBag _properties = new PropertyBag();
		
        readonly ServicePackGroup _servicePackGroup;

        readonly VCenterServer _vCenterServer;

        string[] _paths;
    }
}
