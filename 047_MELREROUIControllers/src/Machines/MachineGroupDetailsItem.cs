/*
 * Wraps a ManagedGroupDetails record for display and editing, passing its id, system flags,
 * creator, discovery-filter lookup and hosted virtual servers straight through. Only the name is
 * held separately. Both the constructor and the Name setter run it through ToMachineGroupName with
 * the group's SystemGroupOrder, so the stored name is always that converted form. The setter
 * writes only the local field, not the wrapped record.
 */
using System.Collections.Generic;
using MELRERO.BusinessObjects;
using MELRERO.Data.Protect.Machines;

namespace MELRERO.UI.Controllers.Machines
{
    public sealed class MachineGroupDetailsItem : UniqueObject, IUserEntity
    {
        private readonly ManagedGroupDetails _group;
        private string _name;

        #region Constructor

        internal MachineGroupDetailsItem(ManagedGroupDetails group)
        {
            _group = group;
            SetNameInternal(group.Name);
        }

        #endregion Constructor

        #region Properties

        public ManagedGroupDetails Details => _group;

        public int Id => _group.Id;

        public bool System => _group.System;

        public ManagedGroupDefault SystemGroupOrder => _group.SystemGroupOrder;

        #endregion Properties

        #region Methods

        public DiscoveryFilter FindDiscoveryFilter(int discoveryFilterId)
        {
            return _group.FindDiscoveryFilter(discoveryFilterId);
        }

        public IReadOnlyList<Data.Protect.Machines.VirtualMachines.HostedVirtualServer> SelectHostedVirtualServers()
        {
            return _group.SelectHostedVirtualServers();
        }

        #endregion Methods

        #region IUserEntity Members

        public string Name
        {
            get => _name;
            set => SetNameInternal(value);
        }

        public string Creator => _group.Creator;

        #endregion IUserEntity Members

        private void SetNameInternal(string value)
        {
            _name = value.ToMachineGroupName(_group.SystemGroupOrder);
        }
    }
}
