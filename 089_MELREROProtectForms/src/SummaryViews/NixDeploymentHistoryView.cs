/*
 * Shows a grid of deployment history items for a date range chosen with start and finish pickers.
 * When either picker's value changes, or Return is pressed in one, the control raises
 * DateRangeChanged. The host is then expected to call CreateDeploymentHistoryViewItemsAsync with
 * the machines to query and pass the result to SetDeploymentHistoryItems, which hands the work to
 * Send and refills the bound list. The finish date is kept separately in _finishTime, moved to the
 * last second of its day, and that value, not the raw picker value, is what the query uses.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using MELRERO.BusinessObjects;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Machines;
using MELRERO.UI.Controllers.Nix;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.SummaryViews
{
    /// <inheritdoc cref="ST.UI.UserControls.STUserControl" />
    /// <summary>
    ///     Class for show deployment history grid and possibility to select period using date from-to fields
    /// </summary>
    internal sealed partial class NixDeploymentHistoryView : STUserControl
    {
        /// <summary>
        /// Bound grid data source, keyed by each item's UniqueId and refilled by SetBindingValues
        /// on every SetDeploymentHistoryItems call.
        /// </summary>
        private readonly ConcurrentFastBindingList<long, NixDeploymentHistoryViewItem> _deploymentHistoryItems =
            new ConcurrentFastBindingList<long, NixDeploymentHistoryViewItem>((p) => p.UniqueId);

        /// <summary>
        /// Finish picker's day at 23:59:59 local, or DateTime.MaxValue when the picker holds
        /// DateTime.MinValue; kept current by CheckForNullFinishDate.
        /// </summary>
        private DateTime _finishTime;

        /// <inheritdoc />
        public NixDeploymentHistoryView()
        {
            InitializeComponent();
        }

        /// <summary>
        ///     Gets the Grid control
        /// </summary>
        internal STGridView Grid => gdDeploymentHistoryItems.MainGridView;

        /// <summary>
        ///     Event firing when date range has changed
        /// </summary>
        public event EventHandler DateRangeChanged;

        /// <inheritdoc />
        public new event KeyEventHandler KeyUp
        {
            // Subscriptions go to the grid, so handlers get keys pressed inside the grid rather
            // than on the control's own surface.
            add => gdDeploymentHistoryItems.KeyUp += value;
            remove => gdDeploymentHistoryItems.KeyUp -= value;
        }

        /// <inheritdoc />
        public new event MouseEventHandler MouseUp
        {
            add => gdDeploymentHistoryItems.MouseUp += value;
            remove => gdDeploymentHistoryItems.MouseUp -= value;
        }

        /// <inheritdoc />
        protected override void LoadLayout()
        {
            // Restores the saved grid layout under this view's store key, then binds the shared
            // list; SaveLayout writes the layout back.
            gdDeploymentHistoryItems.LoadLayout(LayoutConfigurationStore.NixDeploymentHistoryViewItems);
            gdDeploymentHistoryItems.Bind(_deploymentHistoryItems, this);
        }

        /// <inheritdoc />
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // In the designer no handlers are attached and no default range is set.
            if (!this.IsActuallyDesignMode())
            {
                // The handlers are attached before the default values are set below, so assigning
                // those defaults can raise DateRangeChanged through the value-changed handlers.
                dtpStartTime.EditValueChanged += DtpDeploymentBeginDateValueChanged;
                dtpStartTime.KeyUp += DtpDeploymentBeginDateKeyUp;
                dtpFinishTime.EditValueChanged += DtpDeploymentFinishDateValueChanged;
                dtpFinishTime.KeyUp += DtpDeploymentFinishDateKeyUp;

                gdDeploymentHistoryItems.SetDefaultAppearance();
                gdDeploymentHistoryItems.SetDefaultColumnValues();
                gdDeploymentHistoryItems.RemoveBorder();

                // The default range runs from midnight one month back to 23:59:59 today; for
                // example, 14:20 on the 15th gives 00:00 on the 15th of the previous month through
                // 23:59:59 on the 15th, and AddMonths clamps day 31 to the last day of a shorter
                // month.
                DateTime currentDateTime = DateTime.Now;
                DateTime currentDateWithStartOfDay = new DateTime(
                    currentDateTime.Year, currentDateTime.Month, currentDateTime.Day, 0, 0, 0, DateTimeKind.Local);

                dtpStartTime.Value = currentDateWithStartOfDay.AddMonths(-1);
                // _finishTime is assigned first in this chain, so it already holds the end-of-day
                // value when the finish picker's change handler recomputes it.
                dtpFinishTime.Value = _finishTime = new DateTime(
                    currentDateWithStartOfDay.Year,
                    currentDateWithStartOfDay.Month,
                    currentDateWithStartOfDay.Day,
                    23,
                    59,
                    59,
                    DateTimeKind.Local);
            }
        }

        /// <inheritdoc />
        protected override void SaveLayout()
        {
            gdDeploymentHistoryItems.SaveLayout();
        }

        /// <inheritdoc />
        protected override void SetResources()
        {
            // The grid finds each value by property name, so only the string "MachineName"
            // produced by nameof matters here.
            colMachineName.FieldName = nameof(Machine.MachineName);
            colStartTime.FieldName = nameof(NixDeploymentHistoryViewItem.TimeStart);
            colFinishTime.FieldName = nameof(NixDeploymentHistoryViewItem.TimeFinish);
            colPatchName.FieldName = nameof(NixDeploymentHistoryViewItem.PatchName);
            colState.FieldName = nameof(NixDeploymentHistoryViewItem.CompletionCode);
            colErrorCode.FieldName = nameof(NixDeploymentHistoryViewItem.ErrorCode);
            colErrorNote.FieldName = nameof(NixDeploymentHistoryViewItem.ShortErrorNote);
            colErrorStep.FieldName = nameof(NixDeploymentHistoryViewItem.ErrorStep);
        }

        /// <summary>
        ///     Finds Deployment History list collection
        /// </summary>
        /// <param name="selectedMachines">Selected machines for finding</param>
        /// <returns>Deployment History list collection</returns>
        internal Task<IReadOnlyList<NixDeploymentHistoryViewItem>> CreateDeploymentHistoryViewItemsAsync(
            IReadOnlyCollection<Machine> selectedMachines)
        {
            // Both ends are widened to whole days and converted to universal time before the
            // query; the call passes CancellationToken.None, so the query cannot be cancelled from
            // here.
            return NixDeploymentHistoryController.FindAllAsync(
                selectedMachines,
                dtpStartTime.Value.ToStartOfDayUniversalTime(),
                _finishTime.ToEndOfDayUniversalTime(),
                StateEventAggregator.Default,
                CancellationToken.None);
        }

        /// <summary>
        ///     Gets selected Deployment History items
        /// </summary>
        /// <returns>Deployment History items</returns>
        internal IReadOnlyCollection<NixDeploymentHistoryViewItem> GetSelectedItems()
        {
            return gdDeploymentHistoryItems.GetSelectedEntities<long, NixDeploymentHistoryViewItem>();
        }

        /// <summary>
        ///     Sets deployment history items to the data source
        /// </summary>
        /// <param name="deploymentHistoryItems">Deployment History items</param>
        internal void SetDeploymentHistoryItems(IReadOnlyCollection<NixDeploymentHistoryViewItem> deploymentHistoryItems)
        {
            // The grid is not touched directly; the items and the internal setter are handed to
            // Send.
            Send(SetDeploymentHistoryItemsInternal, deploymentHistoryItems);
        }

        private void CheckForNullFinishDate()
        {
            // An empty finish picker reads as DateTime.MinValue and maps to DateTime.MaxValue; any
            // other value keeps only its day, so 09:30 on a day becomes 23:59:59 that same day.
            _finishTime = dtpFinishTime.Value == DateTime.MinValue
                            ? DateTime.MaxValue
                            : new DateTime(
                                dtpFinishTime.Value.Year,
                                dtpFinishTime.Value.Month,
                                dtpFinishTime.Value.Day,
                                23,
                                59,
                                59,
                                DateTimeKind.Local);
        }

        private void DtpDeploymentBeginDateKeyUp(object sender, KeyEventArgs e)
        {
            // Return raises the event even when the value has not changed, so pressing it in the
            // picker requests a refresh.
            if (e.KeyCode == Keys.Return)
            {
                OnDateRangeChanged();
            }
        }

        private void DtpDeploymentBeginDateValueChanged(object sender, EventArgs e)
        {
            OnDateRangeChanged();
        }

        private void DtpDeploymentFinishDateKeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // _finishTime must be recomputed before the event is raised, because listeners
                // query with _finishTime rather than with the picker value.
                CheckForNullFinishDate();
                OnDateRangeChanged();
            }
        }

        private void DtpDeploymentFinishDateValueChanged(object sender, EventArgs e)
        {
            CheckForNullFinishDate();
            OnDateRangeChanged();
        }

        private void GdDeploymentHistoryGridMouseUp(object sender, MouseEventArgs e)
        {
            // On mouse up over an error note link, opens a details view of the full ErrorNote with
            // each "\n" replaced by Environment.NewLine; the column itself is bound to
            // ShortErrorNote.
            gdDeploymentHistoryItems.DisplayHyperLinkDetails<NixDeploymentHistoryViewItem>(
                this, colErrorNote, e.Location, i => i.ErrorNote?.Replace("\n", Environment.NewLine),
                FormResources.AgentDeploymentErrorDetailsTitle);
        }

        private void GvNixDeploymentHistoryItemsCustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            gdDeploymentHistoryItems.CustomDrawCell(e);
        }

        private void GvNixDeploymentHistoryItemsCustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e)
        {
            gdDeploymentHistoryItems.CustomDrawGroupRow(e);
        }

        private void GvNixDeploymentHistoryItemsCustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            // Only data rows of the error note column are handled; group rows have negative
            // handles and keep their default editor.
            if ((e.Column != colErrorNote) || (e.RowHandle < 0))
            {
                return;
            }

            NixDeploymentHistoryViewItem item = gdDeploymentHistoryItems.GetItem<NixDeploymentHistoryViewItem>(e.RowHandle);
            // Rows without an ErrorNote keep the default editor, so only rows with a note show the
            // clickable link.
            if (item?.ErrorNote == null)
            {
                return;
            }

            e.RepositoryItem = linkEdit;
        }

        private void OnDateRangeChanged()
        {
            DateRangeChanged?.Invoke(this, EventArgs.Empty);
        }

        private void SetDeploymentHistoryItemsInternal(
            IReadOnlyCollection<NixDeploymentHistoryViewItem> deploymentHistoryItems)
        {
            // The default sort is applied only when no column is sorted, for example when no saved
            // layout set one: State becomes the first sort key, with start time descending after
            // it.
            if (gvDeploymentHistoryItems.SortedColumns.Count == 0)
            {
                // BeginSort() changes RowHandle in EndSort()
                // Since we're setting binding source immediately after this method, we need to rebind handles before that
                gvDeploymentHistoryItems.BeginSort();
                colStartTime.SortOrder = ColumnSortOrder.Descending;
                colState.SortIndex = 0;
                gvDeploymentHistoryItems.EndSort();
            }

            // Clears any selection left from the previous set of items before the list is
            // refilled.
            gvDeploymentHistoryItems.ClearSelection();

            SetBindingValues(gdDeploymentHistoryItems, _deploymentHistoryItems, deploymentHistoryItems);

            // After refilling, all groups are collapsed, the view scrolls to the first row and is
            // redrawn.
            gdDeploymentHistoryItems.CollapseAll();
            gvDeploymentHistoryItems.TopRowIndex = 0;
            gvDeploymentHistoryItems.Invalidate();
        }
    }
}
