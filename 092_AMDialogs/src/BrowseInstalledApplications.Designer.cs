namespace AM.Dialogs
{
	partial class BrowseInstalledApplications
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
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BrowseInstalledApplications));
			this.installedApplicationsList = new DevExpress.XtraGrid.GridControl();
			this.gridViewInstalledApplications = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.applicationNameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.publisherColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.versionColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
			this.pnlDialogLayout = new DevExpress.XtraLayout.LayoutControl();
			this.connectedToControl = new DevExpress.XtraEditors.LabelControl();
			this.connectedToLabel = new DevExpress.XtraEditors.LabelControl();
			this.descriptionLabel = new DevExpress.XtraEditors.LabelControl();
			this.browseHeadingLabel = new DevExpress.XtraEditors.LabelControl();
			this.connectButton = new DevExpress.XtraEditors.SimpleButton();
			this.myComputerButton = new DevExpress.XtraEditors.SimpleButton();
			this.okButton = new DevExpress.XtraEditors.SimpleButton();
			this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
			this.lcConnectButton = new DevExpress.XtraLayout.LayoutControlItem();
			this.lcMyComputerButton = new DevExpress.XtraLayout.LayoutControlItem();
			this.lcOkButton = new DevExpress.XtraLayout.LayoutControlItem();
			this.lcCancelButton = new DevExpress.XtraLayout.LayoutControlItem();
			this.lcInstalledApplicationsList = new DevExpress.XtraLayout.LayoutControlItem();
			this.lcBrowseHeadingLabel = new DevExpress.XtraLayout.LayoutControlItem();
			this.lcDescriptionLabel = new DevExpress.XtraLayout.LayoutControlItem();
			this.lcConnectedToLabel = new DevExpress.XtraLayout.LayoutControlItem();
			this.lcConnectedToControl = new DevExpress.XtraLayout.LayoutControlItem();
			this.lcEmptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.helpButton = new AM.Controls.HelpButton();
			this.lcHelpButton = new DevExpress.XtraLayout.LayoutControlItem();
			((System.ComponentModel.ISupportInitialize)(this.installedApplicationsList)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewInstalledApplications)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlDialogLayout)).BeginInit();
			this.pnlDialogLayout.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcConnectButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcMyComputerButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcOkButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcCancelButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcInstalledApplicationsList)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcBrowseHeadingLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcDescriptionLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcConnectedToLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcConnectedToControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcEmptySpaceItem1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcHelpButton)).BeginInit();
			this.SuspendLayout();
			// 
			// installedApplicationsList
			// 
			resources.ApplyResources(this.installedApplicationsList, "installedApplicationsList");
			this.installedApplicationsList.MainView = this.gridViewInstalledApplications;
			this.installedApplicationsList.Name = "installedApplicationsList";
			this.installedApplicationsList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.gridViewInstalledApplications});
			this.installedApplicationsList.DoubleClick += new System.EventHandler(this.installedApplicationsList_DoubleClick);
			// 
			// gridViewInstalledApplications
			// 
			this.gridViewInstalledApplications.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.applicationNameColumn,
			this.publisherColumn,
			this.versionColumn});
			this.gridViewInstalledApplications.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
			this.gridViewInstalledApplications.GridControl = this.installedApplicationsList;
			this.gridViewInstalledApplications.Name = "gridViewInstalledApplications";
			this.gridViewInstalledApplications.OptionsBehavior.Editable = false;
			this.gridViewInstalledApplications.OptionsBehavior.ReadOnly = true;
			this.gridViewInstalledApplications.OptionsCustomization.AllowColumnMoving = false;
			this.gridViewInstalledApplications.OptionsCustomization.AllowFilter = false;
			this.gridViewInstalledApplications.OptionsCustomization.AllowGroup = false;
			this.gridViewInstalledApplications.OptionsCustomization.AllowQuickHideColumns = false;
			this.gridViewInstalledApplications.OptionsFilter.AllowFilterEditor = false;
			this.gridViewInstalledApplications.OptionsFilter.AllowMRUFilterList = false;
			this.gridViewInstalledApplications.OptionsFind.AllowFindPanel = false;
			this.gridViewInstalledApplications.OptionsMenu.EnableColumnMenu = false;
			this.gridViewInstalledApplications.OptionsMenu.EnableFooterMenu = false;
			this.gridViewInstalledApplications.OptionsMenu.EnableGroupPanelMenu = false;
			this.gridViewInstalledApplications.OptionsMenu.ShowAutoFilterRowItem = false;
			this.gridViewInstalledApplications.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.gridViewInstalledApplications.OptionsSelection.MultiSelect = true;
			this.gridViewInstalledApplications.OptionsSelection.UseIndicatorForSelection = false;
			this.gridViewInstalledApplications.OptionsView.ShowGroupPanel = false;
			this.gridViewInstalledApplications.OptionsView.ShowIndicator = false;
			this.gridViewInstalledApplications.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
			new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.applicationNameColumn, DevExpress.Data.ColumnSortOrder.Ascending)});
			// 
			// applicationNameColumn
			// 
			resources.ApplyResources(this.applicationNameColumn, "applicationNameColumn");
			this.applicationNameColumn.FieldName = "ApplicationName";
			this.applicationNameColumn.Name = "applicationNameColumn";
			// 
			// publisherColumn
			// 
			resources.ApplyResources(this.publisherColumn, "publisherColumn");
			this.publisherColumn.FieldName = "Publisher";
			this.publisherColumn.Name = "publisherColumn";
			// 
			// versionColumn
			// 
			resources.ApplyResources(this.versionColumn, "versionColumn");
			this.versionColumn.FieldName = "Version";
			this.versionColumn.Name = "versionColumn";
			// 
			// cancelButton
			// 
			this.cancelButton.AutoWidthInLayoutControl = true;
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.cancelButton, "cancelButton");
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.StyleController = this.pnlDialogLayout;
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// pnlDialogLayout
			// 
			this.pnlDialogLayout.AllowCustomization = false;
			resources.ApplyResources(this.pnlDialogLayout, "pnlDialogLayout");
			this.pnlDialogLayout.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
			this.pnlDialogLayout.Controls.Add(this.helpButton);
			this.pnlDialogLayout.Controls.Add(this.connectedToControl);
			this.pnlDialogLayout.Controls.Add(this.connectedToLabel);
			this.pnlDialogLayout.Controls.Add(this.descriptionLabel);
			this.pnlDialogLayout.Controls.Add(this.browseHeadingLabel);
			this.pnlDialogLayout.Controls.Add(this.connectButton);
			this.pnlDialogLayout.Controls.Add(this.myComputerButton);
			this.pnlDialogLayout.Controls.Add(this.okButton);
			this.pnlDialogLayout.Controls.Add(this.cancelButton);
			this.pnlDialogLayout.Controls.Add(this.installedApplicationsList);
			this.pnlDialogLayout.Name = "pnlDialogLayout";
			this.pnlDialogLayout.Root = this.layoutControlGroup1;
			// 
			// connectedToControl
			// 
			resources.ApplyResources(this.connectedToControl, "connectedToControl");
			this.connectedToControl.Name = "connectedToControl";
			this.connectedToControl.StyleController = this.pnlDialogLayout;
			// 
			// connectedToLabel
			// 
			this.connectedToLabel.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("connectedToLabel.Appearance.Font")));
			this.connectedToLabel.Appearance.Options.UseFont = true;
			resources.ApplyResources(this.connectedToLabel, "connectedToLabel");
			this.connectedToLabel.Name = "connectedToLabel";
			this.connectedToLabel.StyleController = this.pnlDialogLayout;
			// 
			// descriptionLabel
			// 
			resources.ApplyResources(this.descriptionLabel, "descriptionLabel");
			this.descriptionLabel.Name = "descriptionLabel";
			this.descriptionLabel.StyleController = this.pnlDialogLayout;
			// 
			// browseHeadingLabel
			// 
			this.browseHeadingLabel.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("browseHeadingLabel.Appearance.Font")));
			this.browseHeadingLabel.Appearance.Options.UseFont = true;
			resources.ApplyResources(this.browseHeadingLabel, "browseHeadingLabel");
			this.browseHeadingLabel.Name = "browseHeadingLabel";
			this.browseHeadingLabel.StyleController = this.pnlDialogLayout;
			// 
			// connectButton
			// 
			this.connectButton.AutoWidthInLayoutControl = true;
			resources.ApplyResources(this.connectButton, "connectButton");
			this.connectButton.Name = "connectButton";
			this.connectButton.StyleController = this.pnlDialogLayout;
			this.connectButton.Click += new System.EventHandler(this.connectButton_Click);
			// 
			// myComputerButton
			// 
			this.myComputerButton.AutoWidthInLayoutControl = true;
			resources.ApplyResources(this.myComputerButton, "myComputerButton");
			this.myComputerButton.Name = "myComputerButton";
			this.myComputerButton.StyleController = this.pnlDialogLayout;
			this.myComputerButton.Click += new System.EventHandler(this.myComputerButton_Click);
			// 
			// okButton
			// 
			this.okButton.AutoWidthInLayoutControl = true;
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources(this.okButton, "okButton");
			this.okButton.Name = "okButton";
			this.okButton.StyleController = this.pnlDialogLayout;
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// layoutControlGroup1
			// 
			this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			this.layoutControlGroup1.GroupBordersVisible = false;
			this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
			this.lcConnectButton,
			this.lcMyComputerButton,
			this.lcOkButton,
			this.lcCancelButton,
			this.lcInstalledApplicationsList,
			this.lcBrowseHeadingLabel,
			this.lcDescriptionLabel,
			this.lcConnectedToLabel,
			this.lcConnectedToControl,
			this.lcEmptySpaceItem1,
			this.lcHelpButton});
			this.layoutControlGroup1.Name = "layoutControlGroup1";
			this.layoutControlGroup1.Size = new System.Drawing.Size(609, 521);
			resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
			this.layoutControlGroup1.TextVisible = false;
			// 
			// lcConnectButton
			// 
			this.lcConnectButton.Control = this.connectButton;
			this.lcConnectButton.Location = new System.Drawing.Point(79, 474);
			this.lcConnectButton.Name = "lcConnectButton";
			this.lcConnectButton.Size = new System.Drawing.Size(79, 27);
			resources.ApplyResources(this.lcConnectButton, "lcConnectButton");
			this.lcConnectButton.TextSize = new System.Drawing.Size(0, 0);
			this.lcConnectButton.TextVisible = false;
			// 
			// lcMyComputerButton
			// 
			this.lcMyComputerButton.Control = this.myComputerButton;
			this.lcMyComputerButton.Location = new System.Drawing.Point(0, 474);
			this.lcMyComputerButton.Name = "lcMyComputerButton";
			this.lcMyComputerButton.Size = new System.Drawing.Size(79, 27);
			resources.ApplyResources(this.lcMyComputerButton, "lcMyComputerButton");
			this.lcMyComputerButton.TextSize = new System.Drawing.Size(0, 0);
			this.lcMyComputerButton.TextVisible = false;
			// 
			// lcOkButton
			// 
			this.lcOkButton.Control = this.okButton;
			this.lcOkButton.Location = new System.Drawing.Point(431, 474);
			this.lcOkButton.Name = "lcOkButton";
			this.lcOkButton.Size = new System.Drawing.Size(79, 27);
			resources.ApplyResources(this.lcOkButton, "lcOkButton");
			this.lcOkButton.TextSize = new System.Drawing.Size(0, 0);
			this.lcOkButton.TextVisible = false;
			// 
			// lcCancelButton
			// 
			this.lcCancelButton.Control = this.cancelButton;
			this.lcCancelButton.Location = new System.Drawing.Point(510, 474);
			this.lcCancelButton.Name = "lcCancelButton";
			this.lcCancelButton.Size = new System.Drawing.Size(79, 27);
			resources.ApplyResources(this.lcCancelButton, "lcCancelButton");
			this.lcCancelButton.TextSize = new System.Drawing.Size(0, 0);
			this.lcCancelButton.TextVisible = false;
			// 
			// lcInstalledApplicationsList
			// 
			this.lcInstalledApplicationsList.Control = this.installedApplicationsList;
			this.lcInstalledApplicationsList.Location = new System.Drawing.Point(0, 104);
			this.lcInstalledApplicationsList.Name = "lcInstalledApplicationsList";
			this.lcInstalledApplicationsList.Size = new System.Drawing.Size(589, 370);
			resources.ApplyResources(this.lcInstalledApplicationsList, "lcInstalledApplicationsList");
			this.lcInstalledApplicationsList.TextSize = new System.Drawing.Size(0, 0);
			this.lcInstalledApplicationsList.TextVisible = false;
			// 
			// lcBrowseHeadingLabel
			// 
			this.lcBrowseHeadingLabel.Control = this.browseHeadingLabel;
			this.lcBrowseHeadingLabel.Location = new System.Drawing.Point(0, 0);
			this.lcBrowseHeadingLabel.Name = "lcBrowseHeadingLabel";
			this.lcBrowseHeadingLabel.Size = new System.Drawing.Size(166, 28);
			resources.ApplyResources(this.lcBrowseHeadingLabel, "lcBrowseHeadingLabel");
			this.lcBrowseHeadingLabel.TextSize = new System.Drawing.Size(0, 0);
			this.lcBrowseHeadingLabel.TextVisible = false;
			// 
			// lcDescriptionLabel
			// 
			this.lcDescriptionLabel.Control = this.descriptionLabel;
			this.lcDescriptionLabel.Location = new System.Drawing.Point(0, 28);
			this.lcDescriptionLabel.Name = "lcDescriptionLabel";
			this.lcDescriptionLabel.Size = new System.Drawing.Size(589, 35);
			this.lcDescriptionLabel.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 5, 0);
			resources.ApplyResources(this.lcDescriptionLabel, "lcDescriptionLabel");
			this.lcDescriptionLabel.TextSize = new System.Drawing.Size(0, 0);
			this.lcDescriptionLabel.TextVisible = false;
			// 
			// lcConnectedToLabel
			// 
			this.lcConnectedToLabel.Control = this.connectedToLabel;
			this.lcConnectedToLabel.Location = new System.Drawing.Point(0, 63);
			this.lcConnectedToLabel.Name = "lcConnectedToLabel";
			this.lcConnectedToLabel.Size = new System.Drawing.Size(589, 24);
			this.lcConnectedToLabel.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 5, 0);
			resources.ApplyResources(this.lcConnectedToLabel, "lcConnectedToLabel");
			this.lcConnectedToLabel.TextSize = new System.Drawing.Size(0, 0);
			this.lcConnectedToLabel.TextVisible = false;
			// 
			// lcConnectedToControl
			// 
			this.lcConnectedToControl.Control = this.connectedToControl;
			this.lcConnectedToControl.Location = new System.Drawing.Point(0, 87);
			this.lcConnectedToControl.Name = "lcConnectedToControl";
			this.lcConnectedToControl.Size = new System.Drawing.Size(589, 17);
			this.lcConnectedToControl.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
			resources.ApplyResources(this.lcConnectedToControl, "lcConnectedToControl");
			this.lcConnectedToControl.TextSize = new System.Drawing.Size(0, 0);
			this.lcConnectedToControl.TextVisible = false;
			// 
			// lcEmptySpaceItem1
			// 
			this.lcEmptySpaceItem1.AllowHotTrack = false;
			this.lcEmptySpaceItem1.Location = new System.Drawing.Point(158, 474);
			this.lcEmptySpaceItem1.Name = "lcEmptySpaceItem1";
			this.lcEmptySpaceItem1.Size = new System.Drawing.Size(273, 27);
			resources.ApplyResources(this.lcEmptySpaceItem1, "lcEmptySpaceItem1");
			this.lcEmptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
			// 
			// helpButton
			// 
			resources.ApplyResources(this.helpButton, "helpButton");
			this.helpButton.Name = "helpButton";
			this.helpButton.StyleController = this.pnlDialogLayout;
			this.helpButton.Click += new System.EventHandler(this.helpButton_Click);
			// 
			// lcHelpButton
			// 
			this.lcHelpButton.Control = this.helpButton;
			this.lcHelpButton.ControlAlignment = System.Drawing.ContentAlignment.TopRight;
			this.lcHelpButton.Location = new System.Drawing.Point(166, 0);
			this.lcHelpButton.Name = "lcHelpButton";
			this.lcHelpButton.Size = new System.Drawing.Size(423, 28);
			resources.ApplyResources(this.lcHelpButton, "lcHelpButton");
			this.lcHelpButton.TextSize = new System.Drawing.Size(0, 0);
			this.lcHelpButton.TextVisible = false;
			// 
			// BrowseInstalledApplications
			// 
			this.AcceptButton = this.okButton;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.Controls.Add(this.pnlDialogLayout);
			this.Icon = DialogResources.Active_uninstall_control_16;
			this.MinimizeBox = false;
			this.Name = "BrowseInstalledApplications";
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.BrowseInstalledApplications_Load);
			((System.ComponentModel.ISupportInitialize)(this.installedApplicationsList)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewInstalledApplications)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlDialogLayout)).EndInit();
			this.pnlDialogLayout.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcConnectButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcMyComputerButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcOkButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcCancelButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcInstalledApplicationsList)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcBrowseHeadingLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcDescriptionLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcConnectedToLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcConnectedToControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcEmptySpaceItem1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcHelpButton)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private DevExpress.XtraGrid.GridControl installedApplicationsList;
		private DevExpress.XtraGrid.Views.Grid.GridView gridViewInstalledApplications;
		private DevExpress.XtraGrid.Columns.GridColumn applicationNameColumn;
		private DevExpress.XtraGrid.Columns.GridColumn publisherColumn;
		private DevExpress.XtraGrid.Columns.GridColumn versionColumn;
		private DevExpress.XtraEditors.SimpleButton cancelButton;
		private DevExpress.XtraEditors.SimpleButton okButton;
		private DevExpress.XtraEditors.SimpleButton myComputerButton;
		private DevExpress.XtraEditors.SimpleButton connectButton;
		private DevExpress.XtraLayout.LayoutControl pnlDialogLayout;
		private DevExpress.XtraEditors.LabelControl connectedToControl;
		private DevExpress.XtraEditors.LabelControl connectedToLabel;
		private DevExpress.XtraEditors.LabelControl descriptionLabel;
		private DevExpress.XtraEditors.LabelControl browseHeadingLabel;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
		private DevExpress.XtraLayout.LayoutControlItem lcConnectButton;
		private DevExpress.XtraLayout.LayoutControlItem lcMyComputerButton;
		private DevExpress.XtraLayout.LayoutControlItem lcOkButton;
		private DevExpress.XtraLayout.LayoutControlItem lcCancelButton;
		private DevExpress.XtraLayout.LayoutControlItem lcInstalledApplicationsList;
		private DevExpress.XtraLayout.LayoutControlItem lcBrowseHeadingLabel;
		private DevExpress.XtraLayout.LayoutControlItem lcDescriptionLabel;
		private DevExpress.XtraLayout.LayoutControlItem lcConnectedToLabel;
		private DevExpress.XtraLayout.LayoutControlItem lcConnectedToControl;
		private DevExpress.XtraLayout.EmptySpaceItem lcEmptySpaceItem1;
		private AM.Controls.HelpButton helpButton;
		private DevExpress.XtraLayout.LayoutControlItem lcHelpButton;
	}
}
