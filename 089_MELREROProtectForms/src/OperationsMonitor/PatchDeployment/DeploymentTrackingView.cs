/*
 * Shows a patch deployment as two grids, machines on top and per-patch tracker items below, with a
 * splitter between them. SetMachines and SetPatches push incoming collections into two keyed
 * binding lists, which OnLoadAsync binds to the grids. Right-click or the Apps key on either grid
 * enables that grid's popup menu items from the current selection and opens the menu at the
 * cursor. The menus export rows or cancel deployment on selected machines, and IsDone reads the
 * machine list to report whether every machine has finished or failed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

using MELRERO.Core.Collections.Generic;
using MELRERO.Protect.Forms.SummaryViews;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Deploy;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.OperationsMonitor.PatchDeployment
{
    public sealed partial class DeploymentTrackingView : STUserControl, IDone
    {
        /// <summary>
        /// Keyed by each item's UniqueId. SetMachines routes updates here, and gdMachines is bound
        /// to this list, so IsDone and the grid read the same items.
        /// </summary>
        private readonly ConcurrentFastBindingList<int, MachineDeploymentStatusItem> _machines = new ConcurrentFastBindingList<int, MachineDeploymentStatusItem>((f) => f.UniqueId);

        /// <summary>
        /// Patch counterpart keyed by a long UniqueId. It feeds gdPatches, the error export and the
        /// enabled state of that export's menu item.
        /// </summary>
        private readonly ConcurrentFastBindingList<long, TrackerItem> _patches = new ConcurrentFastBindingList<long, TrackerItem>((f) => f.UniqueId);

        public DeploymentTrackingView()
        {
            // Creates the designer fields that LoadLayout, SetResources and OnLoadAsync use.
            InitializeComponent();

            TraceVerbose = true;
        }

        protected override void LoadLayout()
        {
            // Each grid loads its own stored layout key before default appearance and column
            // values are applied. The layout panel loads last with a separate key.
            gdMachines.LoadLayout(LayoutConfigurationStore.PatchDeploymentTask);
            gdMachines.SetDefaultAppearance();
            gdMachines.SetDefaultColumnValues();
            gdMachines.RemoveBorder();

            gdPatches.LoadLayout(LayoutConfigurationStore.TrackerPatches);
            gdPatches.SetDefaultAppearance();
            gdPatches.SetDefaultColumnValues();
            gdPatches.RemoveBorder();

            pnlBackground.LoadLayout(LayoutConfigurationStore.TrackerMachinePatch);
        }

        protected override System.Threading.Tasks.Task OnLoadAsync()
        {
            // Input handlers are attached here rather than in the designer, and binding follows so
            // the grids start showing the lists' contents.
            gdPatches.KeyUp += TlDeploymentInfoKeyUp;
            gdPatches.MouseUp += TlDeploymentInfoMouseUp;

            gdMachines.KeyUp += MachinesKeyUp;
            gdMachines.MouseUp += MachinesMouseUp;

            gdMachines.Bind(_machines);
            gdPatches.Bind(_patches);

            return System.Threading.Tasks.Task.CompletedTask;
        }

        protected override void SaveLayout()
        {
            gdMachines.SaveLayout();
            pnlBackground.SaveLayout();
            gdPatches.SaveLayout();
        }

        protected override void SetResources()
        {
            miPatchesExportSelected.SetImage(SvgImages.Export);
            miExportSelectedMachines.SetImage(SvgImages.Export);

            SetColumnFieldNames();
        }

        public bool IsDone
        {
            // All returns true for an empty list, so a view with no machines reports done. With
            // three machines, one done, one failed and one still running, the result is false.
            get { return _machines.All(m => m.IsDone || m.IsFailure); }
        }

        internal void ResetScrollPositions()
        {
            // Row 0 becomes the first visible row in both grids.
            gvMachines.TopRowIndex = 0;
            gvPatches.TopRowIndex = 0;
        }

        internal void SetMachines(IReadOnlyCollection<MachineDeploymentStatusItem> machines)
        {
            // Both setters use the same SetBindingValues path, each with its own grid and list.
            SetBindingValues(gdMachines, _machines, machines);
        }

        internal void SetPatches(IReadOnlyCollection<TrackerItem> patches)
        {
            SetBindingValues(gdPatches, _patches, patches);
        }

        private IReadOnlyCollection<MachineDeploymentStatusItem> GetSelectedMachines()
        {
            // The type arguments match the key types of the two lists.
            return gdMachines.GetSelectedEntities<int, MachineDeploymentStatusItem>();
        }

        private IReadOnlyCollection<TrackerItem> GetSelectedPatches()
        {
            return gdPatches.GetSelectedEntities<long, TrackerItem>();
        }

        private void GvMachinesCustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            gdMachines.CustomDrawCell(e);
        }

        private void GvMachinesCustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e)
        {
            gdMachines.CustomDrawGroupRow(e);
        }

        private void GvPatchesCustomColumnSort(object sender, CustomColumnSortEventArgs e)
        {
            // Every patch column has SortMode Custom, so sorting any of them raises this event,
            // which goes to the static TrackerItemGrid.CustomColumnSort.
            TrackerItemGrid.CustomColumnSort(e);
        }

        private void GvPatchesCustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            gdPatches.CustomDrawCell(e);
        }

        private void GvPatchesCustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e)
        {
            gdPatches.CustomDrawGroupRow(e);
        }

        private void MachinesKeyUp(object sender, KeyEventArgs e)
        {
            // The Apps key and the right mouse button both open the same menu path.
            if (e.KeyData == Keys.Apps)
            {
                SetMachineMenuStateAndShow();
            }
        }

        private void MachinesMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                SetMachineMenuStateAndShow();
            }
        }

        private void MiExportErrorsClick(object sender, ItemClickEventArgs e)
        {
            // Uses the same Filter call as SetPatchMenuStateAndShow, so this item is enabled only
            // when the export will have rows.
            var patches = TrackerPresenter.Filter(_patches, false, true, false);

            GridExportPresenter.ExportTracker(this, gvPatches, patches);
        }

        private void MiExportMachinesClick(object sender, ItemClickEventArgs e)
        {
            GridExportPresenter.ExportMachines(this, gvMachines, GridExportType.Selected);
        }

        private void MiExportSelectedClick(object sender, ItemClickEventArgs e)
        {
            GridExportPresenter.ExportTracker(this, gvPatches, GridExportType.Selected);
        }

        private async void MiMachinesCancelDeploymentItemClick(object sender, ItemClickEventArgs e)
        {
            // Selected machines are filtered and materialized once, so the count check and the
            // work item use the same list.
            var cancellables = GetSelectedMachines().Where(m => m.IsCancellable).AsReadOnlyList();
            if (cancellables.Count == 0)
            {
                // When no selected machine is cancellable, an error is shown and no confirmation
                // is asked.
                STMessageBox.ShowError(FindForm(), FormResources.NoCancellableMachinesForDeployment, FormResources.CancelDeploymentTitle);
                return;
            }

            var btn = TaskDialogButtons.DeleteScheduledDeployment;
            var rst = STMessageBox.ShowActionCancelQuestion(this, FormResources.CancelDeploymentWarning, FormResources.CancelDeploymentTitle, btn);
            // Only Yes continues; any other dialog result leaves the deployment untouched.
            if (rst == DialogResult.Yes)
            {
                // Because of ConfigureAwait(false), the Publish call after this await may run off
                // the UI thread.
                var workItem = await WorkItemFactory.CreateCancelDeploymentTaskAsync(cancellables, StateEventAggregator.Default).ConfigureAwait(false);
                StateEventAggregator.Publish(new RunCancelDeploymentMessage(workItem));
            }
        }

        private void SetColumnFieldNames()
        {
            // Grid columns bind by these property names, so a rename on TrackerItem or
            // MachineDeploymentStatusItem needs a matching change here. The patch started and
            // finished columns read StartTime and EndTime.
            colPatchMachineName.FieldName = "MachineName";
            colPatchState.FieldName = "State";
            colPatchStatusChanged.FieldName = "StatusChanged";
            colPatchDescription.FieldName = "Description";
            colPatchDeploymentTime.FieldName = "DeploymentTime";
            colPatchIPAddress.FieldName = "IPAddress";
            colPatchScheduled.FieldName = "Scheduled";
            colPatchBulletinId.FieldName = "BulletinId";
            colPatchKB.FieldName = "KB";
            colPatchStarted.FieldName = "StartTime";
            colPatchFinished.FieldName = "EndTime";
            colPatchDomain.FieldName = "DomainName";
            colPatchErrorCode.FieldName = "ErrorCode";

            // Only colPatchState carries this STGrid tag.
            colPatchState.Tag = STGrid.UseChildCustomColumnSort;

            colMachineName.FieldName = "Name";
            colMachineIPAddress.FieldName = "IPAddress";
            colMachineTotalPatches.FieldName = "TotalPatches";
            colMachinePatchProgress.FieldName = "PatchProgress";
            colMachineStatus.FieldName = "Status";
            colMachineStartTime.FieldName = "StartTime";
            colMachineEndTime.FieldName = "EndTime";
        }

        private void SetMachineMenuStateAndShow()
        {
            var selected = GetSelectedMachines();

            // One cancellable machine in the selection enables Cancel, and the click handler then
            // sends only the cancellable ones. With two machines selected and one cancellable, the
            // item is enabled and one machine is sent.
            var isCancellable = selected.Any(m => m.IsCancellable);
            miMachinesCancelDeployment.Enabled = isCancellable;

            miExportSelectedMachines.Enabled = selected.Count > 0;

            // MousePosition is in screen coordinates, so the menu opens at the cursor even when
            // the Apps key triggered it.
            cmMachines.ShowPopup(MousePosition);
        }

        private void SetPatchMenuStateAndShow()
        {
            var selected = GetSelectedPatches();

            miPatchesExportSelected.Enabled = selected.Count > 0;

            var hasPatches = _patches != null && _patches.Count > 0;
            // Error export is enabled only when the filtered list is non-empty, matching what
            // MiExportErrorsClick exports.
            miPatchesExportErrors.Enabled = hasPatches && TrackerPresenter.Filter(_patches, false, true, false).Count > 0;

            cmPatches.ShowPopup(MousePosition);
        }

        private void TlDeploymentInfoKeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Apps)
            {
                SetPatchMenuStateAndShow();
            }
        }

        private void TlDeploymentInfoMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                SetPatchMenuStateAndShow();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // SetCanceled runs before the patch-grid handlers are detached and the components
                // are disposed.
                SetCanceled();

                gdPatches.KeyUp -= TlDeploymentInfoKeyUp;
                gdPatches.MouseUp -= TlDeploymentInfoMouseUp;

                // components owns the tooltip controller, bar manager and popup menus created with
                // it in InitializeComponent.
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }
    }
}
