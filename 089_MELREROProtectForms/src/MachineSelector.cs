/*
 * Lets the user choose protection targets in one of three exclusive views, each brought to the
 * front while the others are hidden. The views are a checked list of machines, a text list of
 * unscanned machines, and the nested group selector. PopulateMachinesAsync picks the view from
 * what the operation already holds. A set of checked machines is kept in step with the list's
 * ItemCheck events under a lock. The target properties combine that set with the checked groups
 * and unscanned machines. Every population path and every check change ends by raising
 * SelectedItemsCountChanged with the current total.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Machines;
using MELRERO.UI.Controllers.Scheduling;
using MELRERO.UI.Controllers.Tasks;
using MELRERO.UI.UserControls;
using static System.Windows.Forms.CheckState;

namespace MELRERO.Protect.Forms;

public sealed class MachineSelector : STUserControl
{
    /// <summary>
    /// Machines currently checked in clbMachines. Rebuilt by PopulateManagedMachines and kept
    /// current by ClbMachinesItemCheck.
    /// </summary>
    private readonly HashSet<Machine> _selectedMachines = [];

    /// <summary>
    /// Guards _selectedMachines and _unscannedMachines while the target properties read them.
    /// </summary>
    private readonly object _stateGuard = new();

    /// <summary>
    /// Null until PopulateUnscannedMachines runs; the count treats null as zero.
    /// </summary>
    private IReadOnlyList<UnscannedMachine> _unscannedMachines;

    private System.ComponentModel.IContainer components;

    private STCheckedListBox clbMachines;

    private MachineGroupSelector uxMachineGroupSelector;

    private STMemoEdit txtUnscannedMachines;

    private STSimpleButton btnCheckAll;

    private STSimpleButton btnUncheckAll;

    private STLayoutControl pnlButtons;

    private STLayoutControlGroup Root;

    private LayoutControlItem lcBtnCheckAll;

    private LayoutControlItem lcBtnUncheckAll;

    private EmptySpaceItem emptySpaceItem1;

    public MachineSelector()
    {
        InitializeComponent();

        // Wired after InitializeComponent, because the controls are created there.
        uxMachineGroupSelector.ItemChecked += UxManagedGroupSelectorItemChecked;
        clbMachines.ItemCheck += ClbMachinesItemCheck;
    }

    internal event EventHandler<GenericEventArgs<int>> SelectedItemsCountChanged;

    internal TargetMachines SelectedMachines
    {
        get
        {
            lock (_stateGuard)
            {
                // Builds a new TargetMachines from the checked group ids, the checked machines and
                // the unscanned machines.
                return new TargetMachines(
                    uxMachineGroupSelector.SelectCheckedGroups().Select(mg => mg.Id).ToArray(),
                    _selectedMachines,
                    _unscannedMachines);
            }
        }
    }

    internal int SelectedMachineTargetCount
    {
        get
        {
            lock (_stateGuard)
            {
                // Each checked group counts as one target, whatever its size. Two groups, three
                // machines and no unscanned list give 5.
                return uxMachineGroupSelector.SelectCheckedGroups().Count + _selectedMachines.Count + (_unscannedMachines?.Count ?? 0);
            }
        }
    }

    internal void CheckAll()
    {
        // Visibility chooses the list that receives the bulk check. In the unscanned view neither
        // list is visible, so nothing changes.
        if (clbMachines.Visible)
        {
            clbMachines.CheckAll();
        }
        else
        {
            if (uxMachineGroupSelector.Visible)
            {
                uxMachineGroupSelector.CheckAll();
            }
        }
    }

    internal Task PopulateMachineGroupsAsync(ISet<int> machineGroupIds)
    {
        Argument.NotNull(machineGroupIds, nameof(machineGroupIds));

        uxMachineGroupSelector.BringToFront();
        clbMachines.Hide();
        txtUnscannedMachines.Hide();

        return PopulateMachineGroupsInternalAsync(machineGroupIds);
    }

    internal Task PopulateMachinesAsync(AgentlessOperation operation)
    {
        Argument.NotNull(operation, nameof(operation));

        // The bulk check buttons are shown only when the operation lets the user change machines.
        lcBtnCheckAll.SetVisibility(operation.AllowMachineChanges);
        lcBtnUncheckAll.SetVisibility(operation.AllowMachineChanges);

        // Explicit machines take priority, then unscanned machines, then groups. Only the group
        // path is asynchronous; the others return a completed task.
        if (operation.Machines.Count > 0)
        {
            clbMachines.BringToFront();
            uxMachineGroupSelector.Hide();
            txtUnscannedMachines.Hide();
            PopulateManagedMachines(operation);
        }
        else
        {
            if (operation.UnscannedMachines.Count > 0)
            {
                txtUnscannedMachines.BringToFront();
                clbMachines.Hide();
                uxMachineGroupSelector.Hide();
                PopulateUnscannedMachines(operation);
            }
            else
            {
                uxMachineGroupSelector.BringToFront();
                clbMachines.Hide();
                txtUnscannedMachines.Hide();
                return PopulateMachineGroupsAsync(operation);
            }
        }
        return Task.CompletedTask;
    }

    internal void UncheckAll()
    {
        if (clbMachines.Visible)
        {
            clbMachines.UnCheckAll();
        }
        else
        {
            if (uxMachineGroupSelector.Visible)
            {
                uxMachineGroupSelector.UnCheckAll();
            }
        }
    }

    internal void UpdateMachines(AgentlessOperation operation)
    {
        Argument.NotNull(operation, nameof(operation));

        // Only binds into the operation's existing TargetMachines and removes nothing. Unscanned
        // machines are not bound here.
        foreach (var group in uxMachineGroupSelector.SelectCheckedGroups())
        {
            operation.TargetMachines.BindMachineGroup(group.Id);
        }

        foreach (var machine in clbMachines.SelectCheckedValues<Machine>())
        {
            operation.TargetMachines.BindMachine(machine);
        }
    }

    private void BtnCheckAllClick(object sender, EventArgs e)
    {
        CheckAll();
    }

    private void BtnUncheckAllClick(object sender, EventArgs e)
    {
        UncheckAll();
    }

    private void ClbMachinesItemCheck(object sender, ItemCheckEventArgs e)
    {
        // Rows whose item is not a Machine are ignored.
        if (clbMachines.ItemAt<Machine>(e.Index) is not { } machine)
        {
            return;
        }

        lock (_stateGuard)
        {
            // e.State is the state the item is changing to.
            if (e.State == Checked)
            {
                _selectedMachines.Add(machine);
            }
            else
            {
                _selectedMachines.Remove(machine);
            }
        }

        // Raised after the lock is released; the count property takes the lock again itself.
        OnSelectedItemsCountChanged();
    }

    private void OnSelectedItemsCountChanged()
    {
        SelectedItemsCountChanged?.Invoke(this, GenericEventArgs.Create(SelectedMachineTargetCount));
    }

    private async Task PopulateMachineGroupsAsync(AgentlessOperation operation)
    {
        // Resumes on the captured context so the event below is raised there.
        await uxMachineGroupSelector.PopulateMachineGroupsAsync(operation, CancellationToken.None)
            .ConfigureAwait(true);

        OnSelectedItemsCountChanged();
    }

    private async Task PopulateMachineGroupsInternalAsync(ISet<int> machineGroupIds)
    {
        await uxMachineGroupSelector.PopulateMachineGroupsAsync(machineGroupIds, CancellationToken.None)
            .ConfigureAwait(true);

        OnSelectedItemsCountChanged();
    }

    private void PopulateManagedMachines(AgentlessOperation operation)
    {
        lock (_stateGuard)
        {
            _selectedMachines.Clear();
        }

        clbMachines.BeginUpdate();
        // The handler is detached while the list is rebuilt, so the set is filled here directly
        // rather than once per added item.
        clbMachines.ItemCheck -= ClbMachinesItemCheck;
        clbMachines.Items.Clear();

        // Items are added in machine-name order using LogicalStringComparer.
        foreach (var machine in operation.Machines.OrderBy(m => m.MachineName, LogicalStringComparer.Default))
        {
            clbMachines.Items.Add(machine, Checked);
            _selectedMachines.Add(machine);
        }

        clbMachines.EndUpdate();
        clbMachines.ItemCheck += ClbMachinesItemCheck;
        // When changes are not allowed the list is disabled, so every machine stays checked.
        clbMachines.Enabled = operation.AllowMachineChanges;

        OnSelectedItemsCountChanged();
    }

    private void PopulateUnscannedMachines(AgentlessOperation operation)
    {
        // Kept so these machines count as targets and appear in SelectedMachines.
        _unscannedMachines = operation.UnscannedMachines;
        txtUnscannedMachines.Clear();

        // One name per line, sorted the same way as the machine list.
        txtUnscannedMachines.Text = operation.UnscannedMachines
            .Select(um => um.MachineName)
            .OrderBy(n => n, LogicalStringComparer.Default)
            .JoinNonNull(Environment.NewLine);

        OnSelectedItemsCountChanged();
    }

    private void UxManagedGroupSelectorItemChecked(object sender, EventArgs e)
    {
        OnSelectedItemsCountChanged();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            // Detaches the handler that the constructor attached.
            clbMachines.ItemCheck -= ClbMachinesItemCheck;
        }

        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new(typeof(MachineSelector));
        clbMachines = new STCheckedListBox();
        txtUnscannedMachines = new STMemoEdit();
        btnUncheckAll = new STSimpleButton();
        pnlButtons = new STLayoutControl();
        btnCheckAll = new STSimpleButton();
        Root = new STLayoutControlGroup();
        lcBtnCheckAll = new LayoutControlItem();
        lcBtnUncheckAll = new LayoutControlItem();
        emptySpaceItem1 = new EmptySpaceItem();
        uxMachineGroupSelector = new MachineGroupSelector();

        ((System.ComponentModel.ISupportInitialize)clbMachines).BeginInit();
        ((System.ComponentModel.ISupportInitialize)txtUnscannedMachines.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)pnlButtons).BeginInit();
        pnlButtons.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)Root).BeginInit();
        ((System.ComponentModel.ISupportInitialize)lcBtnCheckAll).BeginInit();
        ((System.ComponentModel.ISupportInitialize)lcBtnUncheckAll).BeginInit();
        ((System.ComponentModel.ISupportInitialize)emptySpaceItem1).BeginInit();
        SuspendLayout();

        clbMachines.CheckOnClick = true;
        resources.ApplyResources(clbMachines, "clbMachines");
        clbMachines.Name = "clbMachines";
        clbMachines.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;

        resources.ApplyResources(txtUnscannedMachines, "txtUnscannedMachines");
        txtUnscannedMachines.Name = "txtUnscannedMachines";

        btnUncheckAll.AutoWidthInLayoutControl = true;
        resources.ApplyResources(btnUncheckAll, "btnUncheckAll");
        btnUncheckAll.Name = "btnUncheckAll";
        btnUncheckAll.StyleController = pnlButtons;
        btnUncheckAll.Click += BtnUncheckAllClick;

        pnlButtons.AllowCustomization = false;
        resources.ApplyResources(pnlButtons, "pnlButtons");
        pnlButtons.Controls.Add(btnUncheckAll);
        pnlButtons.Controls.Add(btnCheckAll);
        pnlButtons.Name = "pnlButtons";
        pnlButtons.Root = Root;

        btnCheckAll.AutoWidthInLayoutControl = true;
        resources.ApplyResources(btnCheckAll, "btnCheckAll");
        btnCheckAll.Name = "btnCheckAll";
        btnCheckAll.StyleController = pnlButtons;
        btnCheckAll.Click += BtnCheckAllClick;

        resources.ApplyResources(Root, "Root");
        Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
        Root.GroupBordersVisible = false;
        Root.Items.AddRange([lcBtnCheckAll, lcBtnUncheckAll, emptySpaceItem1]);
        Root.Name = "Root";
        Root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
        Root.Size = new System.Drawing.Size(299, 27);
        Root.TextVisible = false;

        lcBtnCheckAll.Control = btnCheckAll;
        lcBtnCheckAll.Location = new System.Drawing.Point(141, 0);
        lcBtnCheckAll.Name = "lcBtnCheckAll";
        lcBtnCheckAll.Size = new System.Drawing.Size(79, 27);
        lcBtnCheckAll.TextSize = new System.Drawing.Size(0, 0);
        lcBtnCheckAll.TextVisible = false;

        lcBtnUncheckAll.Control = btnUncheckAll;
        lcBtnUncheckAll.Location = new System.Drawing.Point(220, 0);
        lcBtnUncheckAll.Name = "lcBtnUncheckAll";
        lcBtnUncheckAll.Size = new System.Drawing.Size(79, 27);
        lcBtnUncheckAll.TextSize = new System.Drawing.Size(0, 0);
        lcBtnUncheckAll.TextVisible = false;

        emptySpaceItem1.AllowHotTrack = false;
        emptySpaceItem1.Location = new System.Drawing.Point(0, 0);
        emptySpaceItem1.Name = "emptySpaceItem1";
        emptySpaceItem1.Size = new System.Drawing.Size(141, 27);
        emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);

        resources.ApplyResources(uxMachineGroupSelector, "uxMachineGroupSelector");
        uxMachineGroupSelector.Name = "uxMachineGroupSelector";
        resources.ApplyResources(this, "$this");
        Controls.Add(uxMachineGroupSelector);
        Controls.Add(clbMachines);
        Controls.Add(txtUnscannedMachines);
        Controls.Add(pnlButtons);
        Name = "MachineSelector";

        ((System.ComponentModel.ISupportInitialize)clbMachines).EndInit();
        ((System.ComponentModel.ISupportInitialize)txtUnscannedMachines.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)pnlButtons).EndInit();
        pnlButtons.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)Root).EndInit();
        ((System.ComponentModel.ISupportInitialize)lcBtnCheckAll).EndInit();
        ((System.ComponentModel.ISupportInitialize)lcBtnUncheckAll).EndInit();
        ((System.ComponentModel.ISupportInitialize)emptySpaceItem1).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }
}
