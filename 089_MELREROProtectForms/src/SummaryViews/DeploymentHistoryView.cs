/*
 * Shows deployment history rows in a grid, filtered by a start and finish date range picked above
 * it. On load it wires the date pickers and sets the range to run from one month ago up to the end
 * of today. A change to either picker raises DateRangeChanged. The owner can then call
 * CreateDeploymentHistoryViewItemsAsync with the selected machines and pass the result to
 * SetDeploymentHistoryItems. Rows live in a binding list keyed by UniqueId, which LoadLayout binds
 * to the grid, and the finish bound is cached in _finishTime, which the finish picker handlers
 * recompute.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Deploy;
using MELRERO.UI.Controllers.Machines;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.SummaryViews
{
    internal sealed partial class DeploymentHistoryView
    {
        public DeploymentHistoryView()
        {
            InitializeComponent();
        }

        #region Events

        public event EventHandler DateRangeChanged;

        /// <summary>
        /// Handlers added through this event and MouseUp are attached to the inner grid, so they
        /// receive the grid's key and mouse events.
        /// </summary>
        public event KeyEventHandler KeyUp
        {
            add => gdDeploymentHistoryItems.KeyUp += value;
            remove => gdDeploymentHistoryItems.KeyUp -= value;
        }

        public event MouseEventHandler MouseUp
        {
            add => gdDeploymentHistoryItems.MouseUp += value;
            remove => gdDeploymentHistoryItems.MouseUp -= value;
        }

        #endregion

        #region Properties

        internal STGridView Grid => gdDeploymentHistoryItems.MainGridView;

        #endregion

        #region Methods

        /// <summary>
        /// The saved layout is restored before the row list is bound to the grid.
        /// </summary>
        protected override void LoadLayout()
        {
            gdDeploymentHistoryItems.LoadLayout(LayoutConfigurationStore.WindowsDeploymentHistoryViewItems);
            gdDeploymentHistoryItems.Bind<long, DeploymentHistoryViewItem>(_deploymentHistoryItems, this);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Handlers and default dates are set only at run time, not in the designer.
            if (!this.IsActuallyDesignMode())
            {
                dtpStartTime.EditValueChanged += DtpDeploymentBeginDateValueChanged;
                dtpStartTime.KeyUp += DtpDeploymentBeginDateKeyUp;
                dtpFinishTime.EditValueChanged += DtpDeploymentFinishDateValueChanged;
                dtpFinishTime.KeyUp += DtpDeploymentFinishDateKeyUp;
                gdDeploymentHistoryItems.SetDefaultAppearance();
                gdDeploymentHistoryItems.SetDefaultColumnValues();
                gdDeploymentHistoryItems.RemoveBorder();
                DateTime now = DateTime.Now;
                // Worked example: at 14:30 on 15 March, the start becomes 15 February 00:00 and
                // the finish 15 March 23:59:59. AddMonths clamps the day, so 31 March gives 28 or
                // 29 February.
                DateTime today = new DateTime(now.Year, now.Month, now.Day, 0, 0, 0, DateTimeKind.Local);
                dtpStartTime.Value = today.AddMonths(-1);
                // _finishTime is assigned here directly, so a query has a finish bound even if the
                // finish picker never raises a change.
                dtpFinishTime.Value = _finishTime = new DateTime(today.Year, today.Month, today.Day, 23, 59, 59, DateTimeKind.Local);
            }
        }

        protected override void SaveLayout()
        {
            gdDeploymentHistoryItems.SaveLayout();
        }

        protected override void SetResources()
        {
            // These names bind the columns to properties of the row items. colStartTime's designer
            // FieldName is replaced here.
            colMachineName.FieldName         = "MachineName";
            colFileName.FieldName            = "TargetPath";
            colBulletinId.FieldName          = "PatchBulletinId";
            colKb.FieldName                  = "KB";
            colProduct.FieldName             = "ProductName";
            colState.FieldName               = "DeployStatus";
            colErrorCode.FieldName           = "NativeCode";
            colStartTime.FieldName           = "TimeStart";
            colFinishTime.FieldName          = "TimeFinish";
            colDeployTime.FieldName          = "DeployTime";
            colScheduledTime.FieldName       = "ScheduledTime";
        }

        /// <summary>
        /// The start bound comes from the picker, but the finish bound comes from the cached
        /// _finishTime. Both are converted to UTC day bounds, and the query cannot be cancelled.
        /// </summary>
        internal Task<IReadOnlyList<DeploymentHistoryViewItem>> CreateDeploymentHistoryViewItemsAsync(
            IReadOnlyCollection<Machine> selectedMachines)
        {
            return DeploymentHistoryController.FindAllAsync(selectedMachines.Select(m => m.ManagedMachineId).ToArray(),
                dtpStartTime.Value.ToStartOfDayUniversalTime(), _finishTime.ToEndOfDayUniversalTime(), CancellationToken.None);
        }

        internal IReadOnlyCollection<DeploymentHistoryViewItem> GetSelectedItems()
        {
            return gdDeploymentHistoryItems.GetSelectedEntities<long, DeploymentHistoryViewItem>();
        }

        internal void SetDeploymentHistoryItems(
            IReadOnlyCollection<DeploymentHistoryViewItem> deploymentHistoryItems)
        {
            // The grid update is passed to Send with SetDeploymentHistoryItemsInternal as the
            // callback rather than being applied here.
            Send(SetDeploymentHistoryItemsInternal, deploymentHistoryItems);
        }

        private void CheckForNullFinishDate()
        {
            // An empty finish picker reads as DateTime.MinValue and is turned into
            // DateTime.MaxValue. Any other date is moved to 23:59:59 local on that day.
            _finishTime = dtpFinishTime.Value == DateTime.MinValue
                ? DateTime.MaxValue
                : new DateTime(dtpFinishTime.Value.Year, dtpFinishTime.Value.Month, dtpFinishTime.Value.Day, 23, 59, 59,
                    DateTimeKind.Local);
        }

        private void DtpDeploymentBeginDateKeyUp(object sender, KeyEventArgs e)
        {
            // Pressing Return raises DateRangeChanged again even when the date has not changed.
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
                // _finishTime is recomputed before the event is raised, so listeners that query
                // see the new bound. The start handlers need no such step because the start is
                // read from the picker itself.
                CheckForNullFinishDate();
                OnDateRangeChanged();
            }
        }

        private void DtpDeploymentFinishDateValueChanged(object sender, EventArgs e)
        {
            CheckForNullFinishDate();
            OnDateRangeChanged();
        }

        private void GvDeploymentHistoryItemsCustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            gdDeploymentHistoryItems.CustomDrawCell(e);
        }

        private void GvDeploymentHistoryItemsCustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e)
        {
            gdDeploymentHistoryItems.CustomDrawGroupRow(e);
        }

        private void OnDateRangeChanged()
        {
            DateRangeChanged?.Invoke(this, EventArgs.Empty);
        }

        private void SetDeploymentHistoryItemsInternal(
            IReadOnlyCollection<DeploymentHistoryViewItem> deploymentHistoryItems)
        {
            // Set default sorting first
            if (gvDeploymentHistoryItems.SortedColumns.Count == 0)
            {
                gvDeploymentHistoryItems.BeginSort();
                colStartTime.SortOrder = ColumnSortOrder.Descending; // Newest first
                colState.SortIndex = 0;
                gvDeploymentHistoryItems.EndSort();
            }

            // Selection is cleared before the rows are replaced. Afterwards the groups are
            // collapsed and the view is scrolled back to the first row.
            gvDeploymentHistoryItems.ClearSelection();
            SetBindingValues(gdDeploymentHistoryItems, _deploymentHistoryItems, deploymentHistoryItems);
            gdDeploymentHistoryItems.CollapseAll();
            gvDeploymentHistoryItems.TopRowIndex = 0;
            gvDeploymentHistoryItems.Invalidate();
        }

        #region components

        /// <summary>
        /// Finish bound used by the query; DateTime.MaxValue when the finish picker is empty.
        /// </summary>
        private DateTime _finishTime;

        /// <summary>
        /// Rows are keyed by UniqueId, and the grid is bound to this same list in LoadLayout.
        /// </summary>
        private readonly ConcurrentFastBindingList<long, DeploymentHistoryViewItem> _deploymentHistoryItems = 
            new ConcurrentFastBindingList<long, DeploymentHistoryViewItem>(p => p.UniqueId);

        #endregion

        #endregion
    }
}
