/*
 * Shows the per-machine results of a script run in a grid with a right-click export menu. Items
 * passed to SetItems are merged into a concurrent binding list keyed by each item's UniqueId, and
 * the grid is bound to that list once when the control loads at run time. Field names are assigned
 * to the columns in SetResources, not in the designer file. A right mouse release or the Apps key
 * opens the export menu, which is enabled only while rows are selected.
 */
namespace MELRERO.Protect.Forms.OperationsMonitor;

using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using MELRERO.UI.Controllers.CalmeRios;
using MELRERO.UI.UserControls;

/// <summary>Displays a view with the results of an executed script.</summary>
public sealed partial class ScriptRunStatusView : STUserControl
{
    /// <summary>
    /// Items are keyed by UniqueId, so an incoming item with a known id is matched to that key in
    /// the list.
    /// </summary>
    private readonly ConcurrentFastBindingList<Guid, ScriptRunStatusItem> _viewItems = new ConcurrentFastBindingList<Guid, ScriptRunStatusItem>(f => f.UniqueId);

    /// <summary>Initializes a new instance of the <see cref="ST.Protect.Forms.OperationsMonitor.ScriptRunStatusView"/> class.</summary>
    public ScriptRunStatusView()
    {
        this.InitializeComponent();
    }

    /// <summary>Gets the selected Script Run Status Items.</summary>
    /// <returns>A read only collection of Script Run Status Items.</returns>
    public IReadOnlyCollection<ScriptRunStatusItem> GetSelectedItems()
    {
        return this.gdStatus.GetSelectedEntities<Guid, ScriptRunStatusItem>();
    }

    /// <inheritdoc/>
    protected override void LoadLayout()
    {
        this.gdStatus.LoadLayout(LayoutConfigurationStore.ScriptRunTask);
    }
    /// <inheritdoc/>
    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
        // Binding and event hookup are skipped in the designer, so the design surface never gets
        // live data or handlers.
        if (!this.IsActuallyDesignMode())
        {
            this.gdStatus.SetDefaultAppearance();
            this.gdStatus.SetDefaultColumnValues();
            // The grid is bound to the single list held by this control, and later SetItems calls
            // update that same list.
            this.gdStatus.Bind(this._viewItems);
            this.gdStatus.MouseUp += this.GridMouseUp;
            this.gdStatus.KeyUp += this.ViewKeyUp;
        }
    }

    /// <inheritdoc/>
    protected override void SaveLayout()
    {
        this.gdStatus.SaveLayout();
    }

    /// <inheritdoc/>
    protected override void SetResources()
    {
        base.SetResources();
        this.miExportSelected.SetImage(SvgImages.Export);
        // The designer leaves FieldName unset on every column, so columns show no data until this
        // runs.
        this.SetColumnFieldNames();
    }

    internal void SetItems(IReadOnlyCollection<ScriptRunStatusItem> items)
    {
        // A null collection is replaced with an empty array before it reaches the binding update.
        this.gdStatus.SetBindingValues(this._viewItems, items ?? Array.Empty<ScriptRunStatusItem>());
    }

    private void GridMouseUp(object sender, MouseEventArgs e)
    {
        if (e.Button == MouseButtons.Right)
        {
            this.SetMachineMenuStateAndShow();
        }
    }

    private void MiExportMachinesClick(object sender, ItemClickEventArgs e)
    {
        // The export reads from the grid view, so it follows what the view currently holds.
        GridExportPresenter.ExportMachines(this, this.gvStatus, GridExportType.FilteredAuditMachines);
    }

    private void SetColumnFieldNames()
    {
        this.colMachine.FieldName = "MachineName";
        this.colDomain.FieldName = "Domain";
        this.colTimeUpdated.FieldName = "TimeUpdated";
        this.colLastScannedGroup.FieldName = "MachineGroup";
        this.colIPAddress.FieldName = "IPAddress";
        this.colStatus.FieldName = "Status";
        this.colPath.FieldName = "Path";
        this.colVmName.FieldName = "VirtualMachineName";
        this.colServerName.FieldName = "VirtualServerName";
    }

    private void SetMachineMenuStateAndShow()
    {
        var selectedItems = this.GetSelectedItems();
        // The export item is disabled when nothing is selected, but the menu still opens.
        this.miExportSelected.Enabled = selectedItems.Count > 0;

        // The popup opens at the mouse position in screen coordinates, even when the Apps key
        // opened it.
        this.cmMachines.ShowPopup(MousePosition);
    }

    private void ViewKeyUp(object sender, KeyEventArgs e)
    {
        // KeyData includes modifiers, so pressing Shift or Ctrl with the Apps key does not open
        // the menu.
        if (e.KeyData == Keys.Apps)
        {
            this.SetMachineMenuStateAndShow();
        }
    }
}
