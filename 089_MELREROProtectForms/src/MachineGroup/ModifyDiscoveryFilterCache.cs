/*
 * Bundles the member whose discovery filter is being edited with two callbacks, so they can be
 * passed as one value. One callback sets the edit button's text and the other shows or hides the
 * cancel button. All three are set once in the constructor, have no null checks, and are never
 * changed afterwards.
 */
namespace MELRERO.Protect.Forms.MachineGroup
{
    using System;
    using MELRERO.UI.Controllers.Machines;

    internal sealed class ModifyDiscoveryFilterCache
    {
        private readonly Action<string> _editButtonTextAction;
        private readonly ManagedGroupMember _filterUnderEdit;
        private readonly Action<bool> _setCancelButtonVisibility;

        internal ModifyDiscoveryFilterCache(ManagedGroupMember filterUnderEdit, Action<string> editButtonTextAction, Action<bool> setCancelButtonVisibility)
        {
            _filterUnderEdit = filterUnderEdit;
            _editButtonTextAction = editButtonTextAction;
            _setCancelButtonVisibility = setCancelButtonVisibility;
        }

        internal Action<string> EditButtonTextAction => _editButtonTextAction;

        internal ManagedGroupMember FilterUnderEdit => _filterUnderEdit;

        internal Action<bool> SetCancelButtonVisibility => _setCancelButtonVisibility;
    }
}
