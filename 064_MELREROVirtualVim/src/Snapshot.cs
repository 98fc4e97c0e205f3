/*
 * Wraps one node of a virtual machine's snapshot tree and reads its time, name and description
 * straight from that node. The two actions resolve the node's snapshot reference through the
 * model, start the server task, and then hand the task reference to the model's WaitForTask, so
 * each call returns only after that wait.
 */
using System;
using VMware.Vim;

namespace MELRERO.Virtual.Vim
{
    public sealed class Snapshot
    {
        private readonly VirtualInventoryModel _model;
        private readonly VirtualMachineSnapshotTree _snapshotTree;

        internal Snapshot(VirtualMachineSnapshotTree snapshotTree, VirtualInventoryModel model)
        {
            _snapshotTree = snapshotTree;
            _model = model;
        }

        public DateTime CreateTime
        {
            get { return _snapshotTree.CreateTime; }
        }

        public string Description
        {
            get { return _snapshotTree.Description; }
        }

        public string Name
        {
            get { return _snapshotTree.Name; }
        }

        public void RemoveSnapshot()
        {
            // In the vSphere API these arguments mean child snapshots are kept and disks are
            // consolidated.
            ManagedObjectReference taskResult = _model.FindSnapshot(_snapshotTree.Snapshot).RemoveSnapshot_Task(false, true);
            _model.WaitForTask(taskResult);
        }

        public void RevertToSnapshot()
        {
            ManagedObjectReference taskResult = _model.FindSnapshot(_snapshotTree.Snapshot).RevertToSnapshot_Task(null, false);
            _model.WaitForTask(taskResult);
        }
    }
}
