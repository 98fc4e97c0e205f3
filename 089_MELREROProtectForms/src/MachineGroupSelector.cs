/*
 * Wraps a checked list of machine group summaries and raises ItemChecked when checks change,
 * whether the user clicks an item or CheckAll or UnCheckAll runs. Each population path fills the
 * list and then applies checks inside one BeginUpdate/EndUpdate pair. EndUpdate sits in finally,
 * so a failure cannot leave the list frozen. The async overloads first fetch every group summary
 * from MachineGroupController. They resume on the captured context before touching the list. When
 * populated from an operation, the operation decides which groups appear, which are checked and
 * whether the list is read-only.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using DevExpress.XtraEditors.Controls;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Machines;
using MELRERO.UI.Controllers.Scheduling;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms;

public sealed class MachineGroupSelector : STUserControl
{
    private System.ComponentModel.IContainer components;

    private STCheckedListBox clbMachineGroupSelector;

    public MachineGroupSelector()
    {
        InitializeComponent();
    }

    public event EventHandler ItemChecked;

    internal void CheckAll()
    {
        clbMachineGroupSelector.CheckAll();
        // Raises ItemChecked after the bulk change so listeners can recount.
        RepositoryCheckEditValueChanged();
    }

    internal void PopulateMachineGroups(IReadOnlyCollection<MachineGroupSummaryItem> machineGroups, IReadOnlyCollection<int> selectedMachineGroupIds)
    {
        clbMachineGroupSelector.BeginUpdate();
        try
        {
            AddMachineGroupsToView(machineGroups);
            SelectMachineGroups(selectedMachineGroupIds);
        }
        finally
        {
            clbMachineGroupSelector.EndUpdate();
        }
    }

    internal async Task PopulateMachineGroupsAsync(AgentlessOperation operation, CancellationToken cancellationToken)
    {
        var groups = await MachineGroupController.FindAllSummariesAsync(cancellationToken)
            .ConfigureAwait(true);

        clbMachineGroupSelector.BeginUpdate();
        try
        {
            AddMachineGroupsToView(groups, operation);
            SelectMachineGroups(operation);
        }
        finally
        {
            clbMachineGroupSelector.EndUpdate();
        }
    }

    internal async Task PopulateMachineGroupsAsync(ISet<int> machineGroupIds, CancellationToken cancellationToken)
    {
        var groups = await MachineGroupController.FindAllSummariesAsync(cancellationToken)
            .ConfigureAwait(true);

        clbMachineGroupSelector.BeginUpdate();
        try
        {
            AddMachineGroupsToView(groups);
            SelectMachineGroups(machineGroupIds);
        }
        finally
        {
            clbMachineGroupSelector.EndUpdate();
        }
    }

    internal IReadOnlyList<MachineGroupSummaryItem> SelectCheckedGroups()
    {
        return clbMachineGroupSelector.SelectCheckedValues<MachineGroupSummaryItem>();
    }

    internal void SelectMachineGroups(IEnumerable<int> groupIds)
    {
        // Only sets matching items to checked and never unchecks anything: with ids {3, 7}, groups
        // 3 and 7 become checked and any group already checked stays so.
        clbMachineGroupSelector.SetItemsCheckState<MachineGroupSummaryItem>(true, g => groupIds.Contains(g.Id));
    }

    internal void UnCheckAll()
    {
        clbMachineGroupSelector.UnCheckAll();
        RepositoryCheckEditValueChanged();
    }

    private void AddMachineGroupsToView(IReadOnlyCollection<MachineGroupSummaryItem> groups)
    {
        clbMachineGroupSelector.Fill(groups);
    }

    private void AddMachineGroupsToView(IReadOnlyCollection<MachineGroupSummaryItem> groups, AgentlessOperation operation)
    {
        // A DefaultOperation always offers every group.
        if (operation is DefaultOperation)
        {
            AddMachineGroupsToView(groups);
            return;
        }

        // When changes are allowed and the target already names groups, only those groups are
        // offered: with target ids {2, 5} and groups 1 to 6, just 2 and 5 are listed. In all other
        // cases every group is listed.
        if (operation.AllowMachineChanges && operation.TargetMachines.MachineGroupIds.AnyFast())
        {
            // A set gives a constant-time lookup for each group tested in the filter below.
            var restricted = operation.TargetMachines.MachineGroupIds.ToHashSet();

            AddMachineGroupsToView(groups.Where(g => restricted.Contains(g.Id)).ToArray());
            return;
        }

        AddMachineGroupsToView(groups);
    }

    private void ClbMachineGroupSelectorItemCheck(object sender, ItemCheckEventArgs e)
    {
        // User toggles are forwarded through the same path as the bulk check calls.
        RepositoryCheckEditValueChanged();
    }

    private void RepositoryCheckEditValueChanged()
    {
        ItemChecked?.Invoke(this, EventArgs.Empty);
    }

    private void SelectMachineGroups(AgentlessOperation operation)
    {
        IReadOnlyList<int> selectedGroupIds = operation.SelectMachineGroupIds();

        // Editable operation: check its groups and leave the rest unchecked but available.
        if (operation.AllowMachineChanges)
        {
            clbMachineGroupSelector.SetItemsCheckState<MachineGroupSummaryItem>(true, g => selectedGroupIds.Contains(g.Id));
            return;
        }

        // Locked operation: the list becomes read-only and shows exactly the operation's groups.
        // All of them are checked, and CheckAll also raises ItemChecked.
        clbMachineGroupSelector.ReadOnly = true;

        clbMachineGroupSelector.RemoveItems<MachineGroupSummaryItem>(g => !selectedGroupIds.Contains(g.Id));

        CheckAll();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new(typeof(MachineGroupSelector));

        clbMachineGroupSelector = new STCheckedListBox();

        ((System.ComponentModel.ISupportInitialize)(clbMachineGroupSelector)).BeginInit();
        SuspendLayout();

        clbMachineGroupSelector.CheckOnClick = true;
        resources.ApplyResources(clbMachineGroupSelector, "clbMachineGroupSelector");

        clbMachineGroupSelector.Name = "clbMachineGroupSelector";
        clbMachineGroupSelector.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;

        clbMachineGroupSelector.ItemCheck += ClbMachineGroupSelectorItemCheck;
            
        resources.ApplyResources(this, "$this");
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

        Controls.Add(clbMachineGroupSelector);

        Name = "MachineGroupSelector";
        ((System.ComponentModel.ISupportInitialize)clbMachineGroupSelector).EndInit();
        ResumeLayout(false);
    }
}
