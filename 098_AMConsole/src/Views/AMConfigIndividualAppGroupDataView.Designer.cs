namespace AMConsole.Views
{
	partial class AMConfigIndividualAppGroupDataView 
	{
		private System.ComponentModel.IContainer components = null;
		private RuleItemGridControl gridControl;
		private GridViewCustomized mainView;
		private DevExpress.Utils.ToolTipController toolTipController;
		private UIFramework.ViewBanner.Views.V10ViewBanner viewBanner;
		private DevExpress.XtraLayout.LayoutControl AMConfigIndividualAppGroupDataViewlayoutControl1ConvertedLayout;
		private DevExpress.XtraLayout.LayoutControlGroup lcGroupMain;
		private DevExpress.XtraLayout.LayoutControlItem gridControlitem;
		private DevExpress.XtraLayout.LayoutControlItem V10ViewBanneritem;
		private DevExpress.XtraEditors.TextEdit textEditDescription;
		private DevExpress.XtraLayout.LayoutControlItem lcItemTextEdit;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AMConfigIndividualAppGroupDataView));
			this.gridControl = new AMConsole.Views.RuleItemGridControl();
			this.mainView = new AMConsole.Views.GridViewCustomized();
			this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
			this.viewBanner = new UIFramework.ViewBanner.Views.V10ViewBanner();
			this.AMConfigIndividualAppGroupDataViewlayoutControl1ConvertedLayout = new DevExpress.XtraLayout.LayoutControl();
			this.textEditDescription = new DevExpress.XtraEditors.TextEdit();
			this.lcGroupMain = new DevExpress.XtraLayout.LayoutControlGroup();
			this.gridControlitem = new DevExpress.XtraLayout.LayoutControlItem();
			this.V10ViewBanneritem = new DevExpress.XtraLayout.LayoutControlItem();
			this.lcItemTextEdit = new DevExpress.XtraLayout.LayoutControlItem();
			((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mainView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.AMConfigIndividualAppGroupDataViewlayoutControl1ConvertedLayout)).BeginInit();
			this.AMConfigIndividualAppGroupDataViewlayoutControl1ConvertedLayout.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.textEditDescription.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcGroupMain)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridControlitem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.V10ViewBanneritem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcItemTextEdit)).BeginInit();
			this.SuspendLayout();
			// 
			// gridControl
			// 
			this.gridControl.AllowDrop = true;
			resources.ApplyResources(this.gridControl, "gridControl");
			this.gridControl.MainView = this.mainView;
			this.gridControl.Name = "gridControl";
			this.gridControl.ToolTipController = this.toolTipController;
			this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.mainView});
			this.gridControl.DragDrop += new System.Windows.Forms.DragEventHandler(this.gridControl_DragDrop);
			this.gridControl.DragEnter += new System.Windows.Forms.DragEventHandler(this.gridControl_DragEnter);
			// 
			// mainView
			// 
			this.mainView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
			this.mainView.GridControl = this.gridControl;
			this.mainView.Name = "mainView";
			this.mainView.OptionsBehavior.AutoExpandAllGroups = true;
			this.mainView.OptionsCustomization.AllowGroup = false;
			this.mainView.OptionsNavigation.AutoFocusNewRow = true;
			this.mainView.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.mainView.OptionsSelection.MultiSelect = true;
			this.mainView.OptionsView.ShowGroupPanel = false;
			this.mainView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
			this.mainView.OptionsView.ShowIndicator = false;
			this.mainView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
			// 
			// toolTipController
			// 
			this.toolTipController.AutoPopDelay = 30000;
			this.toolTipController.InitialDelay = 1000;
			// 
			// viewBanner
			// 
			this.viewBanner.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("viewBanner.Appearance.BackColor")));
			resources.ApplyResources(this.viewBanner, "viewBanner");
			this.viewBanner.Name = "viewBanner";
			// 
			// AMConfigIndividualAppGroupDataViewlayoutControl1ConvertedLayout
			// 
			this.AMConfigIndividualAppGroupDataViewlayoutControl1ConvertedLayout.AllowCustomization = false;
			this.AMConfigIndividualAppGroupDataViewlayoutControl1ConvertedLayout.Controls.Add(this.textEditDescription);
			this.AMConfigIndividualAppGroupDataViewlayoutControl1ConvertedLayout.Controls.Add(this.gridControl);
			this.AMConfigIndividualAppGroupDataViewlayoutControl1ConvertedLayout.Controls.Add(this.viewBanner);
			resources.ApplyResources(this.AMConfigIndividualAppGroupDataViewlayoutControl1ConvertedLayout, "AMConfigIndividualAppGroupDataViewlayoutControl1ConvertedLayout");
			this.AMConfigIndividualAppGroupDataViewlayoutControl1ConvertedLayout.Name = "AMConfigIndividualAppGroupDataViewlayoutControl1ConvertedLayout";
			this.AMConfigIndividualAppGroupDataViewlayoutControl1ConvertedLayout.Root = this.lcGroupMain;
			// 
			// textEditDescription
			// 
			resources.ApplyResources(this.textEditDescription, "textEditDescription");
			this.textEditDescription.Name = "textEditDescription";
			this.textEditDescription.StyleController = this.AMConfigIndividualAppGroupDataViewlayoutControl1ConvertedLayout;
			this.textEditDescription.Validating += new System.ComponentModel.CancelEventHandler(this.textEditDescription_Validating);
			// 
			// lcGroupMain
			// 
			this.lcGroupMain.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			this.lcGroupMain.GroupBordersVisible = false;
			this.lcGroupMain.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.gridControlitem,
            this.V10ViewBanneritem,
            this.lcItemTextEdit});
			this.lcGroupMain.Name = "lcGroupMain";
			this.lcGroupMain.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.lcGroupMain.Size = new System.Drawing.Size(575, 471);
			resources.ApplyResources(this.lcGroupMain, "lcGroupMain");
			this.lcGroupMain.TextVisible = false;
			// 
			// gridControlitem
			// 
			this.gridControlitem.Control = this.gridControl;
			this.gridControlitem.Location = new System.Drawing.Point(0, 113);
			this.gridControlitem.Name = "gridControlitem";
			this.gridControlitem.Size = new System.Drawing.Size(575, 358);
			resources.ApplyResources(this.gridControlitem, "gridControlitem");
			this.gridControlitem.TextSize = new System.Drawing.Size(0, 0);
			this.gridControlitem.TextVisible = false;
			// 
			// V10ViewBanneritem
			// 
			this.V10ViewBanneritem.Control = this.viewBanner;
			this.V10ViewBanneritem.Location = new System.Drawing.Point(0, 0);
			this.V10ViewBanneritem.Name = "V10ViewBanneritem";
			this.V10ViewBanneritem.Size = new System.Drawing.Size(575, 83);
			this.V10ViewBanneritem.TextSize = new System.Drawing.Size(0, 0);
			this.V10ViewBanneritem.TextVisible = false;
			// 
			// lcItemTextEdit
			// 
			this.lcItemTextEdit.Control = this.textEditDescription;
			this.lcItemTextEdit.Location = new System.Drawing.Point(0, 83);
			this.lcItemTextEdit.Name = "lcItemTextEdit";
			this.lcItemTextEdit.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
			this.lcItemTextEdit.Size = new System.Drawing.Size(575, 30);
			this.lcItemTextEdit.Spacing = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
			resources.ApplyResources(this.lcItemTextEdit, "lcItemTextEdit");
			this.lcItemTextEdit.TextSize = new System.Drawing.Size(57, 13);
			// 
			// AMConfigIndividualAppGroupDataView
			// 
			resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.AMConfigIndividualAppGroupDataViewlayoutControl1ConvertedLayout);
			this.Name = "AMConfigIndividualAppGroupDataView";
			((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mainView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.AMConfigIndividualAppGroupDataViewlayoutControl1ConvertedLayout)).EndInit();
			this.AMConfigIndividualAppGroupDataViewlayoutControl1ConvertedLayout.ResumeLayout(false);
			this.AMConfigIndividualAppGroupDataViewlayoutControl1ConvertedLayout.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.textEditDescription.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcGroupMain)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridControlitem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.V10ViewBanneritem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcItemTextEdit)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
