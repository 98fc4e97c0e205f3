/*
 * Shows credential usage items in a grid that starts grouped and sorted by usage type. The items
 * live in one keyed list that the grid binds to when the control loads. Callers change the rows
 * only through SetUsages and read the chosen ones through GetSelectedUsages. Input events, cell
 * and group-row drawing, and layout saving and loading are all passed on to the inner grid
 * control.
 */
namespace MELRERO.Protect.Forms.Credentials
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using DevExpress.Data;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using MELRERO.Core;
    using MELRERO.UI.Controllers.Credentials;
    using MELRERO.UI.UserControls;

    public sealed partial class UsageItemView : STUserControl
    {
        /// <summary>
        /// Keyed on each item's UniqueId; this one instance stays bound to the grid, so new data
        /// changes its contents rather than swapping the list.
        /// </summary>
        private readonly ConcurrentFastBindingList<Guid, CredentialUsageItem> _usages =
            new ConcurrentFastBindingList<Guid, CredentialUsageItem>(f => f.UniqueId);

        public UsageItemView()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Handlers are attached straight to the inner grid, so they fire for input on the grid and
        /// receive the grid as sender.
        /// </summary>
        internal event KeyEventHandler KeyUp
        {
            add => gdUsages.KeyUp += value;
            remove => gdUsages.KeyUp -= value;
        }

        internal event MouseEventHandler MouseDoubleClick
        {
            add => gdUsages.MouseDoubleClick += value;
            remove => gdUsages.MouseDoubleClick -= value;
        }

        internal event MouseEventHandler MouseUp
        {
            add => gdUsages.MouseUp += value;
            remove => gdUsages.MouseUp -= value;
        }

        internal event SelectionChangedEventHandler SelectionChanged
        {
            add => gvUsages.SelectionChanged += value;
            remove => gvUsages.SelectionChanged -= value;
        }

        internal STGridView Grid => gdUsages.MainGridView;

        protected override void LoadLayout()
        {
            gdUsages.LoadLayout(LayoutConfigurationStore.CopyUsages);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // In the designer the setup and data binding below are skipped and only the base load
            // runs.
            if (IsActuallyDesignMode())
                return;
            gdUsages.SetDefaultAppearance();
            gdUsages.SetDefaultColumnValues();
            gdUsages.Bind(_usages);
        }

        protected override void SaveLayout()
        {
            gdUsages.SaveLayout();
        }

        protected override void SetResources()
        {
            // Column bindings use nameof, so renaming a CredentialUsageItem property keeps these
            // field names in step.
            colUsageType.FieldName = nameof(CredentialUsageItem.UsageType);
            colUsageName.FieldName = nameof(CredentialUsageItem.UsageName);
            colUsageOwner.FieldName = nameof(CredentialUsageItem.UsageOwnerName);
        }

        internal void CollapseAll()
        {
            gdUsages.CollapseAll();
        }

        internal void ExpandAll()
        {
            gdUsages.ExpandAll();
        }

        internal IReadOnlyCollection<CredentialUsageItem> GetSelectedUsages()
        {
            return gdUsages.GetSelectedEntities<Guid, CredentialUsageItem>();
        }

        internal void NoGrouping()
        {
            // A GroupIndex of -1 takes the type column out of grouping, leaving a flat sorted
            // list.
            colUsageType.GroupIndex = -1;
        }

        internal void SetUsages(IReadOnlyCollection<CredentialUsageItem> usages)
        {
            Argument.NotNull(usages, nameof(usages));
            _usages.Replace(usages, true);
        }

        private void gvUsages_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            // The grid control does the actual drawing for both handlers.
            gdUsages.CustomDrawCell(e);
        }

        private void gvUsages_CustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e)
        {
            gdUsages.CustomDrawGroupRow(e);
        }
    }
}
