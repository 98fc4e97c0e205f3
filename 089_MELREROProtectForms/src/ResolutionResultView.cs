/*
 * A user control that shows machine resolution results in a DevExpress grid. Bind passes a
 * BindingList of MachineResolutionResultItem to the grid. SetResources maps each column to an item
 * property, and layout loading and saving are delegated to the grid. Rows that have error details
 * get a hyperlink editor in the error message column. A mouse-up is passed to
 * DisplayHyperLinkDetails together with a selector that formats those details. The default sort
 * set in InitializeComponent is time verified descending, then machine and domain ascending.
 */
using System;
using System.ComponentModel;

using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System.Windows.Forms;

using MELRERO.Core;

using MELRERO.Protect.Forms.OperationsMonitor;

using MELRERO.UI.Controllers;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms
{
    public sealed class ResolutionResultView
        : STUserControl
    {
        public ResolutionResultView()
        {
            InitializeComponent();
        }

        public STGridView Grid
            => gdMachines.MainGridView;

        protected override void LoadLayout()
        {
            gdMachines.LoadLayout(LayoutConfigurationStore.TestExistence);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Returning here in the designer keeps runtime appearance and column defaults out of
            // design time.
            if (IsActuallyDesignMode())
            {
                return;
            }

            gdMachines.SetDefaultAppearance();

            // An empty ignore list means no column is left out of the default column values.
            var ignoreColumns = Array.Empty<GridColumn>();
            gdMachines.SetDefaultColumnValues(ignoreColumns);
        }

        protected override void SaveLayout()
        {
            gdMachines.SaveLayout();
        }

        protected override void SetResources()
        {
            SetColumnFieldNames();
        }

        internal void Bind(BindingList<MachineResolutionResultItem> dataSource)
        {
            gdMachines.Bind(dataSource);
        }

        // ---- GRID EVENTS ----

        private void GvMachinesCustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            gdMachines.CustomDrawCell(e);
        }

        private void GvMachinesCustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e)
        {
            gdMachines.CustomDrawGroupRow(e);
        }

        private void GvMachinesCustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            // Negative row handles belong to group rows and other non-data rows, so only real data
            // rows in the error message column are considered.
            if (e.Column != colErrorMessage || e.RowHandle < 0)
            {
                return;
            }

            var item = gdMachines.GetItem<MachineResolutionResultItem>(e.RowHandle);

            // A missing item or missing details keeps the column's default editor, so a link
            // appears only where there is something to open.
            if (item?.ErrorDetails == null)
            {
                return;
            }
            // The editor is chosen per cell rather than per column, which lets rows in the same
            // column differ.
            e.RepositoryItem = linkEdit;
        }

        private void GvMachinesMouseUp(object sender, MouseEventArgs e)
        {
            Func<MachineResolutionResultItem, string> selector =
                item => item.ErrorDetails?.Replace("\n", Environment.NewLine);

            gdMachines.DisplayHyperLinkDetails(this, colErrorMessage, e.Location, selector, FormResources.AgentDeploymentErrorDetailsTitle);
        }

        // ---- COLUMNS ----

        private void SetColumnFieldNames()
        {
            // nameof ties each field name to a property of MachineResolutionResultItem, so
            // renaming a property breaks the build instead of silently leaving the column empty.
            colPowerStatus.FieldName = nameof(MachineResolutionResultItem.PowerStatus);
            colMachine.FieldName = nameof(MachineResolutionResultItem.MachineName);
            colDomain.FieldName = nameof(MachineResolutionResultItem.Domain);
            colTimeVerified.FieldName = nameof(MachineResolutionResultItem.TimeVerified);
            colMachineGroup.FieldName = nameof(MachineResolutionResultItem.MachineGroup);
            colIPAddress.FieldName = nameof(MachineResolutionResultItem.IPAddress);
            colErrorMessage.FieldName = nameof(MachineResolutionResultItem.ErrorMessage);
            colPath.FieldName = nameof(MachineResolutionResultItem.Path);
            colVmName.FieldName = nameof(MachineResolutionResultItem.VirtualMachineName);
            colServerName.FieldName = nameof(MachineResolutionResultItem.VirtualServerName);
        }

        // ---- DESIGNER ----

        // Required designer variable.
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed.</param>
        protected override void Dispose(bool disposing)
        {
            // The container holds the tooltip controller created in InitializeComponent and is
            // disposed only on an explicit Dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ResolutionResultView));
            this.ttc = new DevExpress.Utils.DefaultToolTipController(this.components);
            this.gdMachines = new MELRERO.Protect.Forms.OperationsMonitor.MachineResolutionResultItemGrid();
            this.gvMachines = new MELRERO.UI.UserControls.STGridView();
            this.colPowerStatus = new MELRERO.UI.UserControls.STGridColumn();
            this.colMachine = new MELRERO.UI.UserControls.STGridColumn();
            this.colDomain = new MELRERO.UI.UserControls.STGridColumn();
            this.colTimeVerified = new MELRERO.UI.UserControls.STGridColumn();
            this.colMachineGroup = new MELRERO.UI.UserControls.STGridColumn();
            this.colIPAddress = new MELRERO.UI.UserControls.STGridColumn();
            this.colErrorMessage = new MELRERO.UI.UserControls.STGridColumn();
            this.colPath = new MELRERO.UI.UserControls.STGridColumn();
            this.colVmName = new MELRERO.UI.UserControls.STGridColumn();
            this.colServerName = new MELRERO.UI.UserControls.STGridColumn();
            this.linkEdit = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
            ((System.ComponentModel.ISupportInitialize)(this.gdMachines)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMachines)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.linkEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // gdMachines
            // 
            resources.ApplyResources(this.gdMachines, "gdMachines");
            this.gdMachines.MainView = this.gvMachines;
            this.gdMachines.Name = "gdMachines";
            this.gdMachines.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.linkEdit});
            this.gdMachines.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvMachines});
            // 
            // gvMachines
            // 
            this.gvMachines.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colPowerStatus,
            this.colMachine,
            this.colDomain,
            this.colTimeVerified,
            this.colMachineGroup,
            this.colIPAddress,
            this.colErrorMessage,
            this.colPath,
            this.colVmName,
            this.colServerName});
            this.gvMachines.GridControl = this.gdMachines;
            this.gvMachines.Name = "gvMachines";
            this.gvMachines.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colTimeVerified, DevExpress.Data.ColumnSortOrder.Descending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colMachine, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colDomain, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gvMachines.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.GvMachinesCustomDrawCell);
            this.gvMachines.CustomDrawGroupRow += new DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler(this.GvMachinesCustomDrawGroupRow);
            this.gvMachines.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.GvMachinesCustomRowCellEdit);
            this.gvMachines.MouseUp += new System.Windows.Forms.MouseEventHandler(this.GvMachinesMouseUp);
            // 
            // colPowerStatus
            // 
            resources.ApplyResources(this.colPowerStatus, "colPowerStatus");
            this.colPowerStatus.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.Value;
            this.colPowerStatus.Name = "colPowerStatus";
            this.colPowerStatus.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            // 
            // colMachine
            // 
            resources.ApplyResources(this.colMachine, "colMachine");
            this.colMachine.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.Value;
            this.colMachine.Name = "colMachine";
            this.colMachine.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            // 
            // colDomain
            // 
            resources.ApplyResources(this.colDomain, "colDomain");
            this.colDomain.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.Value;
            this.colDomain.Name = "colDomain";
            this.colDomain.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            // 
            // colTimeVerified
            // 
            resources.ApplyResources(this.colTimeVerified, "colTimeVerified");
            this.colTimeVerified.DisplayFormat.FormatString = "G";
            this.colTimeVerified.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colTimeVerified.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.Value;
            this.colTimeVerified.Name = "colTimeVerified";
            this.colTimeVerified.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            // 
            // colMachineGroup
            // 
            resources.ApplyResources(this.colMachineGroup, "colMachineGroup");
            this.colMachineGroup.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.Value;
            this.colMachineGroup.Name = "colMachineGroup";
            this.colMachineGroup.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            // 
            // colIPAddress
            // 
            resources.ApplyResources(this.colIPAddress, "colIPAddress");
            this.colIPAddress.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.Value;
            this.colIPAddress.Name = "colIPAddress";
            this.colIPAddress.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            // 
            // colErrorMessage
            // 
            resources.ApplyResources(this.colErrorMessage, "colErrorMessage");
            this.colErrorMessage.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.Value;
            this.colErrorMessage.Name = "colErrorMessage";
            this.colErrorMessage.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            // 
            // colPath
            // 
            resources.ApplyResources(this.colPath, "colPath");
            this.colPath.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.Value;
            this.colPath.Name = "colPath";
            this.colPath.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            // 
            // colVmName
            // 
            resources.ApplyResources(this.colVmName, "colVmName");
            this.colVmName.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.Value;
            this.colVmName.Name = "colVmName";
            this.colVmName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            // 
            // colServerName
            // 
            resources.ApplyResources(this.colServerName, "colServerName");
            this.colServerName.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.Value;
            this.colServerName.Name = "colServerName";
            this.colServerName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            // 
            // linkEdit
            // 
            resources.ApplyResources(this.linkEdit, "linkEdit");
            this.linkEdit.Name = "linkEdit";
            this.linkEdit.ReadOnly = true;
            this.linkEdit.SingleClick = true;
            // 
            // ResolutionResultView
            // 
            this.ttc.SetAllowHtmlText(this, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("$this.AllowHtmlText"))));
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gdMachines);
            this.Name = "ResolutionResultView";
            ((System.ComponentModel.ISupportInitialize)(this.gdMachines)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMachines)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.linkEdit)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.Utils.DefaultToolTipController ttc;
        private MELRERO.Protect.Forms.OperationsMonitor.MachineResolutionResultItemGrid gdMachines;
        private STGridView gvMachines;

        private STGridColumn colPowerStatus;
        private STGridColumn colMachine;
        private STGridColumn colDomain;
        private STGridColumn colTimeVerified;
        private STGridColumn colMachineGroup;
        private STGridColumn colIPAddress;
        private STGridColumn colErrorMessage;
        private STGridColumn colPath;
        private STGridColumn colVmName;
        private STGridColumn colServerName;
        /// <summary>
        /// Read-only and single-click as set in InitializeComponent. It is never bound to
        /// colErrorMessage directly, only handed out per cell by GvMachinesCustomRowCellEdit.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit linkEdit;
    }
}
