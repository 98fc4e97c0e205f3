/*
 * Shows credential usage items in a grouped grid hosted by this user control. SetUsages passes
 * items through SetBindingValues into a keyed binding list, and OnLoad binds that same list to the
 * grid at run time. The control's key, mouse and selection events are routed to the inner grid or
 * its view, so subscribers get the grid's own events. GetSelectedUsages reads the current
 * selection back as items. Layout is loaded from and saved to the credential-usages layout store.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using MELRERO.Core;
using MELRERO.UI.Controllers.Credentials;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.Credentials
{
    public sealed class CredentialUsageItemView : STUserControl
    {
        #region Private Fields

        // This is the binding source Attached to the grid itself.
        private readonly ConcurrentFastBindingList<Guid, CredentialUsageItem> _usages =
            new ConcurrentFastBindingList<Guid, CredentialUsageItem>(f => f.UniqueId);

        #endregion

        #region Public Events

        /// <summary>
        /// Hides the base event so handlers attach to the inner grid, which covers the whole
        /// control and would otherwise receive the key presses itself.
        /// </summary>
        public new event KeyEventHandler KeyUp
        {
            add => gdUsages.KeyUp += value;
            remove => gdUsages.KeyUp -= value;
        }

        public new event MouseEventHandler MouseDoubleClick
        {
            add => gdUsages.MouseDoubleClick += value;
            remove => gdUsages.MouseDoubleClick -= value;
        }

        public new event MouseEventHandler MouseUp
        {
            add => gdUsages.MouseUp += value;
            remove => gdUsages.MouseUp -= value;
        }

        /// <summary>
        /// Comes from the grid view rather than the grid control, because selection state lives on
        /// the view.
        /// </summary>
        public event SelectionChangedEventHandler SelectionChanged
        {
            add => gvUsages.SelectionChanged += value;
            remove => gvUsages.SelectionChanged -= value;
        }


        #endregion Public Events

        #region Internal Properties

        /// <summary>
        /// Exposes the grid's main view to callers in this assembly, which InitializeComponent sets
        /// to gvUsages.
        /// </summary>
        internal STGridView Grid => gdUsages.MainGridView;

        #endregion Internal Properties

        #region Public Constructors

        public CredentialUsageItemView()
        {
            InitializeComponent();
        }

        #endregion Public Constructors

        #region Public Methods

        public void CollapseAll()
        {
            gdUsages.CollapseAll();
        }

        public void ExpandAll()
        {
            gdUsages.ExpandAll();
        }

        public void SetUsages(IReadOnlyCollection<CredentialUsageItem> credentials)
        {
            // A null collection is rejected before the binding list is touched. An empty
            // collection passes the check.
            Argument.NotNull(credentials, nameof(credentials));
            SetBindingValues(gdUsages, _usages, credentials);
        }

        #endregion Public Methods

        #region Protected Methods

        protected override void LoadLayout()
        {
            gdUsages.LoadLayout(LayoutConfigurationStore.CredentialUsages);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // In the designer, styling and binding are skipped, so the design surface shows the
            // bare grid.
            if (IsActuallyDesignMode())
                return;

            gdUsages.SetDefaultAppearance();
            gdUsages.SetDefaultColumnValues();

            // Binding comes after the default appearance and column values are applied, so rows
            // are first drawn with those settings.
            gdUsages.Bind(_usages);
        }

        protected override void SaveLayout()
        {
            gdUsages.SaveLayout();
        }

        protected override void SetResources()
        {
            // Each column's field name comes from nameof, so renaming a CredentialUsageItem
            // property still keeps its column bound.
            colCredentialName.FieldName = nameof(CredentialUsageItem.CredentialName);
            colUsageType.FieldName = nameof(CredentialUsageItem.UsageType);
            colUsageName.FieldName = nameof(CredentialUsageItem.UsageName);
            colSharedUsage.FieldName = nameof(CredentialUsageItem.SharedUsage);
            colUsageOwner.FieldName = nameof(CredentialUsageItem.UsageOwnerName);
            colCredentialOwner.FieldName = nameof(CredentialUsageItem.CredentialOwnerName);
        }

        #endregion Protected Methods

        #region Internal Methods

        /// <summary>
        /// Returns the rows selected in the grid as usage items rather than as row handles.
        /// </summary>
        internal IReadOnlyCollection<CredentialUsageItem> GetSelectedUsages() => gdUsages.GetSelectedEntities<Guid, CredentialUsageItem>();

        #endregion Internal Methods

        #region Private Methods

        private void GvUsagesCustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            gdUsages.CustomDrawCell(e);
        }

        private void GvUsagesCustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e)
        {
            gdUsages.CustomDrawGroupRow(e);
        }

        #endregion Private Methods

        #region UI Plumbing

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // SetCanceled runs before the components and the base control are disposed.
            SetCanceled();

            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        private IContainer components;
        private CredentialUsageItemGrid gdUsages;
        private STGridView gvUsages;
        private STGridColumn colCredentialName;
        private STGridColumn colUsageType;
        private STGridColumn colUsageName;
        private STGridColumn colSharedUsage;
        private STGridColumn colUsageOwner;
        private STGridColumn colCredentialOwner;
        /// <summary>
        /// GroupCount of 1 groups rows by the first sort column, usage type. Within each group,
        /// rows are sorted by credential name.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(CredentialUsageItemView));
            this.gdUsages = new MELRERO.Protect.Forms.Credentials.CredentialUsageItemGrid();
            this.gvUsages = new MELRERO.UI.UserControls.STGridView();
            this.colUsageType = new MELRERO.UI.UserControls.STGridColumn();
            this.colUsageName = new MELRERO.UI.UserControls.STGridColumn();
            this.colUsageOwner = new MELRERO.UI.UserControls.STGridColumn();
            this.colSharedUsage = new MELRERO.UI.UserControls.STGridColumn();
            this.colCredentialName = new MELRERO.UI.UserControls.STGridColumn();
            this.colCredentialOwner = new MELRERO.UI.UserControls.STGridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gdUsages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvUsages)).BeginInit();
            this.SuspendLayout();
            // 
            // gdUsages
            // 
            resources.ApplyResources(this.gdUsages, "gdUsages");
            this.gdUsages.MainView = this.gvUsages;
            this.gdUsages.Name = "gdUsages";
            this.gdUsages.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvUsages});
            // 
            // gvUsages
            // 
            this.gvUsages.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colUsageType,
            this.colUsageName,
            this.colUsageOwner,
            this.colSharedUsage,
            this.colCredentialName,
            this.colCredentialOwner});
            this.gvUsages.GridControl = this.gdUsages;
            this.gvUsages.GroupCount = 1;
            this.gvUsages.Name = "gvUsages";
            this.gvUsages.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colUsageType, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colCredentialName, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gvUsages.CustomDrawCell += GvUsagesCustomDrawCell;
            this.gvUsages.CustomDrawGroupRow += GvUsagesCustomDrawGroupRow;
            // 
            // colUsageType
            // 
            resources.ApplyResources(this.colUsageType, "colUsageType");
            this.colUsageType.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colUsageType.ImagePadding = 3;
            this.colUsageType.Name = "colUsageType";
            this.colUsageType.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colUsageName
            // 
            resources.ApplyResources(this.colUsageName, "colUsageName");
            this.colUsageName.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colUsageName.ImagePadding = 3;
            this.colUsageName.Name = "colUsageName";
            this.colUsageName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colUsageOwner
            // 
            resources.ApplyResources(this.colUsageOwner, "colUsageOwner");
            this.colUsageOwner.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colUsageOwner.ImagePadding = 3;
            this.colUsageOwner.Name = "colUsageOwner";
            this.colUsageOwner.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colSharedUsage
            // 
            resources.ApplyResources(this.colSharedUsage, "colSharedUsage");
            this.colSharedUsage.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colSharedUsage.ImagePadding = 3;
            this.colSharedUsage.Name = "colSharedUsage";
            this.colSharedUsage.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colCredentialName
            // 
            resources.ApplyResources(this.colCredentialName, "colCredentialName");
            this.colCredentialName.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colCredentialName.ImagePadding = 3;
            this.colCredentialName.Name = "colCredentialName";
            this.colCredentialName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colCredentialOwner
            // 
            resources.ApplyResources(this.colCredentialOwner, "colCredentialOwner");
            this.colCredentialOwner.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colCredentialOwner.ImagePadding = 3;
            this.colCredentialOwner.Name = "colCredentialOwner";
            this.colCredentialOwner.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // CredentialUsageItemView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gdUsages);
            this.Name = "CredentialUsageItemView";
            ((System.ComponentModel.ISupportInitialize)(this.gdUsages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvUsages)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
