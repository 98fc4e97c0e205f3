namespace MELRERO.Protect.Forms
{
	partial class AffectedMachineGridView
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			base.SetCanceled();
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AffectedMachineGridView));
            this.ttc = new DevExpress.Utils.DefaultToolTipController(this.components);
            this.gdMachines = new MELRERO.Protect.Forms.MachineGrid();
            this.gvMachines = new MELRERO.UI.UserControls.STGridView();
            this.colDomain = new MELRERO.UI.UserControls.STGridColumn();
            this.colMachine = new MELRERO.UI.UserControls.STGridColumn();
            this.colIPAddress = new MELRERO.UI.UserControls.STGridColumn();
            this.colAgentState = new MELRERO.UI.UserControls.STGridColumn();
            this.colAgentVersion = new MELRERO.UI.UserControls.STGridColumn();
            this.colAssignedAgentPolicy = new MELRERO.UI.UserControls.STGridColumn();
            this.colReportedAgentPolicy = new MELRERO.UI.UserControls.STGridColumn();
            this.colAgentUsingLatestPolicyVersion = new MELRERO.UI.UserControls.STGridColumn();
            this.colOperatingSystem = new MELRERO.UI.UserControls.STGridColumn();
            this.colOSEoLDate = new MELRERO.UI.UserControls.STGridColumn();
            this.colLastAgentCheckin = new MELRERO.UI.UserControls.STGridColumn();
            this.colLanguage = new MELRERO.UI.UserControls.STGridColumn();
            this.colMachineCriticality = new MELRERO.UI.UserControls.STGridColumn();
            this.colSourceQuery = new MELRERO.UI.UserControls.STGridColumn();
            this.colSourceKb = new MELRERO.UI.UserControls.STGridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gdMachines)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMachines)).BeginInit();
            this.SuspendLayout();
            // 
            // gdMachines
            // 
            resources.ApplyResources(this.gdMachines, "gdMachines");
            this.gdMachines.MainView = this.gvMachines;
            this.gdMachines.Name = "gdMachines";
            this.gdMachines.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvMachines});
            // 
            // gvMachines
            // 
            this.gvMachines.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDomain,
            this.colMachine,
            this.colIPAddress,
            this.colAgentState,
            this.colAgentVersion,
            this.colAssignedAgentPolicy,
            this.colReportedAgentPolicy,
            this.colAgentUsingLatestPolicyVersion,
            this.colOperatingSystem,
            this.colOSEoLDate,
            this.colLastAgentCheckin,
            this.colLanguage,
            this.colMachineCriticality,
            this.colSourceQuery,
            this.colSourceKb});
            this.gvMachines.GridControl = this.gdMachines;
            this.gvMachines.Name = "gvMachines";
            this.gvMachines.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.GvMachinesCustomDrawCell);
            // 
            // colDomain
            // 
            resources.ApplyResources(this.colDomain, "colDomain");
            this.colDomain.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.Value;
            this.colDomain.Name = "colDomain";
            this.colDomain.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colMachine
            // 
            resources.ApplyResources(this.colMachine, "colMachine");
            this.colMachine.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.Value;
            this.colMachine.Name = "colMachine";
            this.colMachine.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colIPAddress
            // 
            resources.ApplyResources(this.colIPAddress, "colIPAddress");
            this.colIPAddress.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.Value;
            this.colIPAddress.Name = "colIPAddress";
            this.colIPAddress.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colAgentState
            // 
            resources.ApplyResources(this.colAgentState, "colAgentState");
            this.colAgentState.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.Value;
            this.colAgentState.Name = "colAgentState";
            this.colAgentState.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colAgentVersion
            // 
            resources.ApplyResources(this.colAgentVersion, "colAgentVersion");
            this.colAgentVersion.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.Value;
            this.colAgentVersion.Name = "colAgentVersion";
            this.colAgentVersion.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colAssignedAgentPolicy
            // 
            resources.ApplyResources(this.colAssignedAgentPolicy, "colAssignedAgentPolicy");
            this.colAssignedAgentPolicy.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.Value;
            this.colAssignedAgentPolicy.Name = "colAssignedAgentPolicy";
            this.colAssignedAgentPolicy.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colReportedAgentPolicy
            // 
            resources.ApplyResources(this.colReportedAgentPolicy, "colReportedAgentPolicy");
            this.colReportedAgentPolicy.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.Value;
            this.colReportedAgentPolicy.Name = "colReportedAgentPolicy";
            this.colReportedAgentPolicy.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colAgentUsingLatestPolicyVersion
            // 
            resources.ApplyResources(this.colAgentUsingLatestPolicyVersion, "colAgentUsingLatestPolicyVersion");
            this.colAgentUsingLatestPolicyVersion.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.Value;
            this.colAgentUsingLatestPolicyVersion.Name = "colAgentUsingLatestPolicyVersion";
            this.colAgentUsingLatestPolicyVersion.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colOperatingSystem
            // 
            resources.ApplyResources(this.colOperatingSystem, "colOperatingSystem");
            this.colOperatingSystem.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.Value;
            this.colOperatingSystem.Name = "colOperatingSystem";
            this.colOperatingSystem.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colOSEoLDate
            // 
            resources.ApplyResources(this.colOSEoLDate, "colOSEoLDate");
            this.colOSEoLDate.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.Value;
            this.colOSEoLDate.Name = "colOSEoLDate";
            this.colOSEoLDate.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colLastAgentCheckin
            // 
            resources.ApplyResources(this.colLastAgentCheckin, "colLastAgentCheckin");
            this.colLastAgentCheckin.DisplayFormat.FormatString = "G";
            this.colLastAgentCheckin.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colLastAgentCheckin.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.Value;
            this.colLastAgentCheckin.Name = "colLastAgentCheckin";
            this.colLastAgentCheckin.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colLanguage
            // 
            resources.ApplyResources(this.colLanguage, "colLanguage");
            this.colLanguage.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.Value;
            this.colLanguage.Name = "colLanguage";
            this.colLanguage.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colMachineCriticality
            // 
            resources.ApplyResources(this.colMachineCriticality, "colMachineCriticality");
            this.colMachineCriticality.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.Value;
            this.colMachineCriticality.Name = "colMachineCriticality";
            this.colMachineCriticality.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colSourceQuery
            // 
            resources.ApplyResources(this.colSourceQuery, "colSourceQuery");
            this.colSourceQuery.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.Value;
            this.colSourceQuery.Name = "colSourceQuery";
            this.colSourceQuery.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colSourceKb
            // 
            resources.ApplyResources(this.colSourceKb, "colSourceKb");
            this.colSourceKb.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.Value;
            this.colSourceKb.Name = "colSourceKb";
            this.colSourceKb.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // AffectedMachineGridView
            // 
            this.ttc.SetAllowHtmlText(this, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("$this.AllowHtmlText"))));
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.gdMachines);
            this.Name = "AffectedMachineGridView";
            ((System.ComponentModel.ISupportInitialize)(this.gdMachines)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMachines)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion

		private DevExpress.Utils.DefaultToolTipController ttc;
		private MachineGrid gdMachines;
		private MELRERO.UI.UserControls.STGridView gvMachines;
		private MELRERO.UI.UserControls.STGridColumn colDomain;
		private MELRERO.UI.UserControls.STGridColumn colMachine;
		private MELRERO.UI.UserControls.STGridColumn colIPAddress;
		private MELRERO.UI.UserControls.STGridColumn colAgentState;
		private MELRERO.UI.UserControls.STGridColumn colAgentVersion;
		private MELRERO.UI.UserControls.STGridColumn colAssignedAgentPolicy;
		private MELRERO.UI.UserControls.STGridColumn colReportedAgentPolicy;
		private MELRERO.UI.UserControls.STGridColumn colOperatingSystem;
		private MELRERO.UI.UserControls.STGridColumn colOSEoLDate;
		private MELRERO.UI.UserControls.STGridColumn colLastAgentCheckin;
		private MELRERO.UI.UserControls.STGridColumn colLanguage;
		private MELRERO.UI.UserControls.STGridColumn colMachineCriticality;
		private MELRERO.UI.UserControls.STGridColumn colSourceQuery;
		private MELRERO.UI.UserControls.STGridColumn colSourceKb;
		private MELRERO.UI.UserControls.STGridColumn colAgentUsingLatestPolicyVersion;
	}
}
