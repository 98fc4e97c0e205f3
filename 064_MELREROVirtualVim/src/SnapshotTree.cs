/*
 * Flattens a server snapshot tree into a SnapshotCollection. The private overload adds each node
 * of the array and then recurses into that node's ChildSnapshotList. A parent therefore comes
 * before its own children, and every Snapshot shares the same model. The names overload builds the
 * full collection first and then keeps only the snapshots whose name is in the given list.
 */
using System.Collections.Generic;
using VMware.Vim;

namespace MELRERO.Virtual.Vim
{
    public sealed class SnapshotTree
    {
        private readonly VirtualInventoryModel _model;
        private readonly VirtualMachineSnapshotTree[] _snapshotTree;

        internal SnapshotTree(VirtualMachineSnapshotTree[] snapshotTree, VirtualInventoryModel model)
        {
            _snapshotTree = snapshotTree;
            _model = model;
        }

        public SnapshotCollection GetSnapshotCollection()
        {
            SnapshotCollection snapshots = new SnapshotCollection();
            GetSnapshotCollection(snapshots);
            return snapshots;
        }

        public SnapshotCollection GetSnapshotCollection(IEnumerable<string> names)
        {
            var snapshots = GetSnapshotCollection();
            snapshots.Filter(names);
            return snapshots;
        }

        private void GetSnapshotCollection(ICollection<Snapshot> snapshots)
        {
            foreach (VirtualMachineSnapshotTree tempTree in _snapshotTree)
            {
                snapshots.Add(new Snapshot(tempTree, _model));

                // A null child list ends the recursion for that node.
                if (tempTree.ChildSnapshotList != null)
                {
                    SnapshotTree child = new SnapshotTree(tempTree.ChildSnapshotList, _model);
                    child.GetSnapshotCollection(snapshots);
                }
            }
        }
    }
}
