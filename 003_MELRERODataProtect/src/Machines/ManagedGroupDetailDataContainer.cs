/*
 * Indexes the discovery filters, email-group links, event subscriptions and hosted virtual systems
 * loaded for managed groups, so that per-group and per-filter lookups run without rescanning the
 * lists. The constructor builds every lookup eagerly from the lists it receives. Subscriptions are
 * keyed by MachineGroupEventSubscriptionKey, a tuple of entity id and subscription type, so
 * accessors with equal pairs fall into the same group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MELRERO.Data.Protect.Emails.DbAccess;
using MELRERO.Data.Protect.Machines.DbAccess;
using MELRERO.Data.Protect.Machines.VirtualMachines.DbAccess;
using MELRERO.Data.Services.Events;
using MELRERO.Data.Services.Events.DbAccess;

namespace MELRERO.Data.Protect.Machines
{
	/// <summary>
	/// Because it inherits from Tuple, the key has structural equality and hashing over both
	/// values, which lets it serve as a lookup key.
	/// </summary>
	internal sealed class MachineGroupEventSubscriptionKey : Tuple<int, EventSubscriptionType>
	{
		internal MachineGroupEventSubscriptionKey( int entityId, EventSubscriptionType type ) : base( entityId, type )
		{
		}

		internal static MachineGroupEventSubscriptionKey Create( EventSubscriptionAccessor accessor )
		{
			// When EntityId does not yield an int, as with null, the key uses -1; for example,
			// EntityId 42 gives the key (42, type).
			var entityId = accessor.EntityId as int?;
			return new MachineGroupEventSubscriptionKey( entityId ?? -1, (EventSubscriptionType)accessor.Type );
		}
	}

	internal sealed class ManagedGroupDetailDataContainer
	{
		private readonly IReadOnlyList<int> _discoverFilterId;
		private readonly ILookup<int, DiscoveryFilterAccessor> _discoveryFiltersByGroupId;
		private readonly ILookup<int, LinkEmailRecManagedGroupsAccessor> _emailGroupsByGroupId;
		private readonly ILookup<MachineGroupEventSubscriptionKey, EventSubscriptionAccessor> _eventSubscriptionsByKey;
		private readonly IList<HostedVirtualSystemAccessor> _virtualSystems;
		private readonly ILookup<int, HostedVirtualSystemAccessor> _virtualSystemsByFilterId;

		internal ManagedGroupDetailDataContainer(
			IList<DiscoveryFilterAccessor> discoveryFilters,
			IList<LinkEmailRecManagedGroupsAccessor> emailGroups,
			IList<EventSubscriptionAccessor> childEmails,
			IList<HostedVirtualSystemAccessor> virtualSystems )
		{
			// The filter ids are copied in input order, before grouping.
			_discoverFilterId = discoveryFilters.Select( filterAccessor => filterAccessor.Id ).ToArray();
			_discoveryFiltersByGroupId = discoveryFilters.ToLookup( filter => filter.DiscoveryGroupId );
			// Email links with a null ErecMGmgID are grouped under -1.
			_emailGroupsByGroupId = emailGroups.ToLookup( email => email.ErecMGmgID ?? -1 );
			_eventSubscriptionsByKey = childEmails.ToLookup( MachineGroupEventSubscriptionKey.Create );
			// Virtual systems without a ManagedListId are left out of this lookup but stay in
			// VirtualSystems.
			_virtualSystemsByFilterId = virtualSystems.Where( system => system.ManagedListId.HasValue ).ToLookup( system => system.ManagedListId.Value );
			_virtualSystems = virtualSystems;
		}

		internal IReadOnlyList<int> DiscoverFilterIds => _discoverFilterId;
		internal ILookup<MachineGroupEventSubscriptionKey, EventSubscriptionAccessor> EventSubscriptionsByKey => _eventSubscriptionsByKey;
		internal IEnumerable<HostedVirtualSystemAccessor> VirtualSystems => _virtualSystems;
		internal ILookup<int, HostedVirtualSystemAccessor> VirtualSystemsByFilterId => _virtualSystemsByFilterId;

		internal IReadOnlyList<DiscoveryFilterAccessor> FindDiscoveryFilters( int groupId )
		{
			// The lookup indexer returns an empty sequence for an unknown key, so an unknown group
			// gives an empty array, not an exception; each call copies into a new array.
			return _discoveryFiltersByGroupId[ groupId ].ToArray();
		}

		internal IReadOnlyList<LinkEmailRecManagedGroupsAccessor> FindEmailGroups( int groupId )
		{
			return _emailGroupsByGroupId[ groupId ].ToArray();
		}
	}
}
