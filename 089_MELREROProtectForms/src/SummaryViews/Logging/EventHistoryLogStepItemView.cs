/*
 * Shows the steps of one event history log item in a read-only grid. SetSteps gives each step a
 * dotted label built from its parent's label and its own sequence, fills the keyed list _steps and
 * binds it. SetResources assigns each column's field name, and the grid type handles drawing,
 * custom sorting and saving the layout.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Logging;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.SummaryViews.Logging {
    public sealed class EventHistoryLogStepItemView : STUserControl {
        private System.ComponentModel.IContainer components;
        private EventHistoryLogStepItemGrid gdSteps;
        private STGridView gvSteps;
        private STGridColumn colStep;
        private STGridColumn colName;
        private STGridColumn colStatus;
        private STGridColumn colSummary;
        private STGridColumn colStarted;
        private STGridColumn colEnded;

        /// <summary>
        /// Keyed by UniqueId and reused across calls; SetSteps clears it before refilling.
        /// </summary>
        private readonly ConcurrentFastBindingList<int, EventHistoryLogStepItem> _steps =
            new ConcurrentFastBindingList<int, EventHistoryLogStepItem>(f => f.UniqueId, new List<EventHistoryLogStepItem>());

        public EventHistoryLogStepItemView() {
            InitializeComponent();
        }

        /// <summary>
        /// Handlers are attached to the inner grid, so subscribers get the grid's mouse events, not
        /// this control's.
        /// </summary>
        public event MouseEventHandler MouseUp {
            add { this.gdSteps.MouseUp += value; }
            remove { this.gdSteps.MouseUp -= value; }
        }

        internal STGridView Grid => this.gdSteps.MainGridView;

        public System.Collections.Generic.IReadOnlyCollection<MELRERO.UI.Controllers.Logging.EventHistoryLogStepItem> GetSelectedOperations() {
            return this.gdSteps.GetSelectedEntities<int, EventHistoryLogStepItem>();
        }

        protected override void LoadLayout() {
            this.gdSteps.LoadLayout(MELRERO.Protect.Forms.LayoutConfigurationStore.EventHistoryLogSteps);
        }

        protected override void OnLoad(System.EventArgs e) {
            base.OnLoad(e);
            // Appearance and column defaults are set only at run time, never in the designer.
            if (!IsActuallyDesignMode()) {
                this.gdSteps.SetDefaultAppearance();
                this.gdSteps.SetDefaultColumnValues();
            }
        }

        protected override void SaveLayout() {
            this.gdSteps.SaveLayout();
        }

        protected override void SetResources() {
            this.colStep.FieldName = nameof(EventHistoryLogStepItem.Step);
            this.colName.FieldName = nameof(EventHistoryLogStepItem.Name);
            this.colStatus.FieldName = nameof(EventHistoryLogStepItem.Status);
            this.colSummary.FieldName = nameof(EventHistoryLogStepItem.Summary);
            this.colStarted.FieldName = nameof(EventHistoryLogStepItem.Started);
            this.colEnded.FieldName = nameof(EventHistoryLogStepItem.Ended);
            this.colStep.Tag = STGrid.UseChildCustomColumnSort;
        }

        internal void BestFit() {
            this.gdSteps.MainGridView.BestFitColumns(true);
        }

        internal void SetSteps(EventHistoryLogItem source) {
            // A null or empty source unbinds the grid but leaves _steps as it was.
            if (source == null || source.Steps.IsEmpty()) {
                this.gdSteps.Bind(null);
                return;
            }

            this._steps.Clear();

            // LINQ sorts a null ParentId before any value, so top-level steps get their labels
            // before children read them.
            foreach (var step in source.Steps.OrderBy(s => s.ParentId).ThenBy(s => s.Sequence).ThenBy(s => s.Id)) {
                if (step.ParentId.HasValue) {
                    var parentId = step.ParentId.Value;
                    // First throws if the parent id is not among the source steps. Example: a
                    // parent labelled "2" and a child with Sequence 3 give "2.3".
                    var step1 = source.Steps.First(s => s.Id == parentId).Step;
                    step.Step = string.Format(NumberFormatInfo.CurrentInfo, "{0}.{1}", step1, step.Sequence);
                } else {
                    step.Step = step.Sequence.ToString(NumberFormatInfo.CurrentInfo);
                }

                this._steps.Add(step);
            }

            // Custom sort mode makes the grid raise CustomColumnSort, which GvStepCustomColumnSort
            // passes on, so labels are not compared as plain text.
            this.colStep.OptionsColumn.AllowSort = DefaultBoolean.True;
            this.colStep.SortOrder = ColumnSortOrder.Ascending;
            this.colStep.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;

            this.gdSteps.BindWithBestFit(this._steps);
        }

        /// <summary>
        /// The static grid helper decides the comparison result for the step column.
        /// </summary>
        private void GvStepCustomColumnSort(object sender, CustomColumnSortEventArgs e) {
            EventHistoryLogStepItemGrid.CustomColumnSort(e);
        }

        private void GvStepsCustomDrawCell(object sender, RowCellCustomDrawEventArgs e) {
            this.gdSteps.CustomDrawCell(e);
        }

        private void GvStepsCustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e) {
            this.gdSteps.CustomDrawGroupRow(e);
        }

        /// <summary>
        /// Disposes the designer container, then the base control.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && this.components != null) {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// All six columns are read-only, cannot take focus, be grouped or be moved, and use custom
        /// sorting. Started and Ended use the "G" date-time format. Field names are assigned later
        /// in SetResources.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EventHistoryLogStepItemView));
            this.gdSteps = new EventHistoryLogStepItemGrid();
            this.gvSteps = new STGridView();
            this.colStep = new STGridColumn();
            this.colName = new STGridColumn();
            this.colStatus = new STGridColumn();
            this.colSummary = new STGridColumn();
            this.colStarted = new STGridColumn();
            this.colEnded = new STGridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gdSteps)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSteps)).BeginInit();
            this.SuspendLayout();
            // 
            // gdSteps
            // 
            resources.ApplyResources(this.gdSteps, "gdSteps");
            this.gdSteps.MainView = this.gvSteps;
            this.gdSteps.Name = "gdSteps";
            this.gdSteps.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvSteps});
            // 
            // gvSteps
            // 
            this.gvSteps.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colStep,
            this.colName,
            this.colStatus,
            this.colSummary,
            this.colStarted,
            this.colEnded});
            this.gvSteps.GridControl = this.gdSteps;
            this.gvSteps.Name = "gvSteps";
            this.gvSteps.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colStep, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gvSteps.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.GvStepsCustomDrawCell);
            this.gvSteps.CustomDrawGroupRow += new DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler(this.GvStepsCustomDrawGroupRow);
            this.gvSteps.CustomColumnSort += new CustomColumnSortEventHandler(this.GvStepCustomColumnSort);
            // 
            // colStep
            // 
            resources.ApplyResources(this.colStep, "colStep");
            this.colStep.Name = "colStep";
            this.colStep.OptionsColumn.AllowEdit = false;
            this.colStep.OptionsColumn.AllowFocus = false;
            this.colStep.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colStep.OptionsColumn.AllowMove = false;
            this.colStep.OptionsColumn.AllowSort = DefaultBoolean.True;
            this.colStep.OptionsColumn.ReadOnly = true;
            this.colStep.OptionsColumn.ShowInCustomizationForm = false;
            this.colStep.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colName
            // 
            resources.ApplyResources(this.colName, "colName");
            this.colName.Name = "colName";
            this.colName.OptionsColumn.AllowEdit = false;
            this.colName.OptionsColumn.AllowFocus = false;
            this.colName.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colName.OptionsColumn.AllowMove = false;
            this.colName.OptionsColumn.AllowSort = DefaultBoolean.True;
            this.colName.OptionsColumn.ReadOnly = true;
            this.colName.OptionsColumn.ShowInCustomizationForm = false;
            this.colName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colStatus
            // 
            resources.ApplyResources(this.colStatus, "colStatus");
            this.colStatus.Name = "colStatus";
            this.colStatus.OptionsColumn.AllowEdit = false;
            this.colStatus.OptionsColumn.AllowFocus = false;
            this.colStatus.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colStatus.OptionsColumn.AllowMove = false;
            this.colStatus.OptionsColumn.AllowSort = DefaultBoolean.True;
            this.colStatus.OptionsColumn.ReadOnly = true;
            this.colStatus.OptionsColumn.ShowInCustomizationForm = false;
            this.colStatus.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colSummary
            // 
            resources.ApplyResources(this.colSummary, "colSummary");
            this.colSummary.Name = "colSummary";
            this.colSummary.OptionsColumn.AllowEdit = false;
            this.colSummary.OptionsColumn.AllowFocus = false;
            this.colSummary.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colSummary.OptionsColumn.AllowMove = false;
            this.colSummary.OptionsColumn.AllowSort = DefaultBoolean.True;
            this.colSummary.OptionsColumn.ReadOnly = true;
            this.colSummary.OptionsColumn.ShowInCustomizationForm = false;
            this.colSummary.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colStarted
            // 
            resources.ApplyResources(this.colStarted, "colStarted");
            this.colStarted.DisplayFormat.FormatString = "G";
            this.colStarted.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colStarted.Name = "colStarted";
            this.colStarted.OptionsColumn.AllowEdit = false;
            this.colStarted.OptionsColumn.AllowFocus = false;
            this.colStarted.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colStarted.OptionsColumn.AllowMove = false;
            this.colStarted.OptionsColumn.AllowSort = DefaultBoolean.True;
            this.colStarted.OptionsColumn.ReadOnly = true;
            this.colStarted.OptionsColumn.ShowInCustomizationForm = false;
            this.colStarted.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colEnded
            // 
            resources.ApplyResources(this.colEnded, "colEnded");
            this.colEnded.DisplayFormat.FormatString = "G";
            this.colEnded.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colEnded.Name = "colEnded";
            this.colEnded.OptionsColumn.AllowEdit = false;
            this.colEnded.OptionsColumn.AllowFocus = false;
            this.colEnded.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colEnded.OptionsColumn.AllowMove = false;
            this.colEnded.OptionsColumn.AllowSort = DefaultBoolean.True;
            this.colEnded.OptionsColumn.ReadOnly = true;
            this.colEnded.OptionsColumn.ShowInCustomizationForm = false;
            this.colEnded.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // EventHistoryLogStepItemView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gdSteps);
            this.Name = "EventHistoryLogStepItemView";
            ((System.ComponentModel.ISupportInitialize)(this.gdSteps)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSteps)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
