/*
 * Shows script run results in a grid by handing nearly all work to an inner grid control and its
 * main view. Event subscriptions for key and mouse input, search-control calls, data binding,
 * selection, layout loading and saving all go straight to the inner grid. Filter changes in the
 * view are raised again as this control's own ColumnFilterChanged event. Columns are bound by
 * setting their field names from PowerShellResultItem property names, and grid styling and the
 * filter hookup in OnLoad happen only when not in design mode.
 */
namespace MELRERO.Protect.Forms.SummaryViews
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    using CommonResources;

    using DevExpress.Utils;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Grid;

    using MELRERO.UI.Controllers.CalmeRios;
    using MELRERO.UI.UserControls;

    public sealed partial class ScriptResultsGridView : STUserControl, ISearchControlClient
    {
        public ScriptResultsGridView()
        {
            InitializeComponent();
        }

        public event EventHandler ColumnFilterChanged;

        public new event KeyEventHandler KeyUp
        {
            // Handlers are attached to the inner grid, not to the control, so input inside the
            // grid reaches subscribers; `new` hides the inherited event of the same name.
            add => this.gdResults.KeyUp += value;
            remove => this.gdResults.KeyUp -= value;
        }

        public new event MouseEventHandler MouseDoubleClick
        {
            add => this.gdResults.MouseDoubleClick += value;
            remove => this.gdResults.MouseDoubleClick -= value;
        }

        public new event MouseEventHandler MouseUp
        {
            add => this.gdResults.MouseUp += value;
            remove => this.gdResults.MouseUp -= value;
        }

        internal STGridView Grid => this.gdResults.MainGridView;

        /// <summary>
        /// Read from the view rather than from the bound items, so the count drops when column
        /// filters hide rows.
        /// </summary>
        internal int VisibleItemCount => this.gvResults.RowCount;

        protected override void LoadLayout()
        {
            // The layout is read from the ScriptResults entry of the layout configuration store.
            this.gdResults.LoadLayout(LayoutConfigurationStore.ScriptResults);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (!this.IsActuallyDesignMode())
            {
                this.gdResults.SetDefaultAppearance();
                this.gdResults.SetDefaultColumnValues();
                this.gdResults.BestFitColumns();

                // Subscribed only here, so ColumnFilterChanged never fires in design mode or
                // before the control loads.
                this.gvResults.ColumnFilterChanged += this.GvResultsColumnFilterChanged;
            }
        }

        protected override void SaveLayout()
        {
            this.gdResults.SaveLayout();
        }

        protected override void SetResources()
        {
            // Using nameof ties each column to a PowerShellResultItem property, so renaming a
            // property keeps the binding; note that colLastScannedGroup binds to MachineGroup.
            this.colTargetType.FieldName = nameof(PowerShellResultItem.TargetType);
            this.colScriptRunDate.FieldName = nameof(PowerShellResultItem.RunDate);
            this.colScriptRunBy.FieldName = nameof(PowerShellResultItem.RunBy);
            this.colScriptRunName.FieldName = nameof(PowerShellResultItem.RunName);
            this.colResultType.FieldName = nameof(PowerShellResultItem.ResultType);
            this.colMachine.FieldName = nameof(PowerShellResultItem.MachineName);
            this.colDomain.FieldName = nameof(PowerShellResultItem.Domain);
            this.colTemplate.FieldName = nameof(PowerShellResultItem.TemplateName);
            this.colScriptName.FieldName = nameof(PowerShellResultItem.ScriptName);
            this.colIPAddress.FieldName = nameof(PowerShellResultItem.IPAddress);
            this.colLastScannedGroup.FieldName = nameof(PowerShellResultItem.MachineGroup);
            this.colResult.FieldName = nameof(PowerShellResultItem.Result);
            this.colConsole.FieldName = nameof(PowerShellResultItem.Console);
        }

        /// <summary>
        /// Each search member casts to the grid's ISearchControlClient members, so an attached
        /// search control filters the inner grid directly.
        /// </summary>
        public void ApplyFindFilter(SearchInfoBase searchInfo)
        {
            ((ISearchControlClient)this.gdResults).ApplyFindFilter(searchInfo);
        }

        public SearchControlProviderBase CreateSearchProvider()
        {
            return ((ISearchControlClient)this.gdResults).CreateSearchProvider();
        }

        public bool IsAttachedToSearchControl => ((ISearchControlClient)this.gdResults).IsAttachedToSearchControl;

        public void SetSearchControl(ISearchControl searchControl)
        {
            ((ISearchControlClient)this.gdResults).SetSearchControl(searchControl);
        }

        internal void Bind(PowerShellResultItemFilterSet items)
        {
            // Only the filter set's ViewItems collection is bound, not the set itself.
            this.gdResults.Bind(items.ViewItems);
        }

        internal IReadOnlyCollection<PowerShellResultItem> GetSelectedResults()
        {
            // Selected rows come back as PowerShellResultItem entities keyed by
            // PowerShellRunResultKey.
            return this.gdResults.GetSelectedEntities<PowerShellRunResultKey, PowerShellResultItem>();
        }

        internal bool IsDoubleClickable(MouseEventArgs e)
        {
            return this.gdResults.IsDoubleClickable(e);
        }

        internal void RefreshDataSource()
        {
            this.gdResults.RefreshDataSource();
        }

        internal IReadOnlyList<ColumnDescriptor> SelectColumns()
        {
            return this.gdResults.SelectColumns();
        }

        internal IReadOnlyList<string> SelectVisibleColumnFieldNames()
        {
            return this.gdResults.SelectVisibleColumnFieldNames();
        }

        private void GvResultsColumnFilterChanged(object sender, EventArgs e)
        {
            // The sender passed on is the inner view, not this control, so handlers must not
            // assume the source is ScriptResultsGridView.
            this.ColumnFilterChanged?.Invoke(sender, e);
        }
    }
}
