namespace AM.Dialogs
{
	using System.Drawing;
	using System.Windows.Forms;
	using DevExpress.LookAndFeel;
	using DevExpress.Utils;
	using DevExpress.XtraEditors;
	using DevExpress.XtraGrid;
	using DevExpress.XtraGrid.Columns;
	using DevExpress.XtraGrid.Views.Grid;
	using DevExpress.XtraLayout;
	
	partial class AddCustomSettingDialog
	{
		/// <summary>
		///  Gets/sets the table of the selected settings
		/// </summary>
		public System.Data.DataTable SelectedItemsTable { get; set; } = new System.Data.DataTable();

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed, otherwise false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddCustomSettingDialog));
            customSettingsGrid = new GridControl();
            customSettingsGridView = new GridView();
            nameColumn = new GridColumn();
            descriptionColumn = new GridColumn();
            okButton = new SimpleButton();
            pnlRootLayout = new LayoutControl();
            descriptionLabel = new LabelControl();
            helpButton = new AM.Controls.HelpButton();
            cancelButton = new SimpleButton();
            lcRootLayoutGroup = new LayoutControlGroup();
            lciHelpButton = new LayoutControlItem();
            lciCancelButton = new LayoutControlItem();
            lciOkButton = new LayoutControlItem();
            lciCustomSettingsGrid = new LayoutControlItem();
            lciDescriptionLabel = new LayoutControlItem();
            lcIEmptySpaceItemButtons = new EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)customSettingsGrid).BeginInit();
            ((System.ComponentModel.ISupportInitialize)customSettingsGridView).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pnlRootLayout).BeginInit();
            pnlRootLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)lcRootLayoutGroup).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lciHelpButton).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lciCancelButton).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lciOkButton).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lciCustomSettingsGrid).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lciDescriptionLabel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lcIEmptySpaceItemButtons).BeginInit();
            SuspendLayout();
            // 
            // customSettingsGrid
            // 
            resources.ApplyResources(customSettingsGrid, "customSettingsGrid");
            customSettingsGrid.MainView = customSettingsGridView;
            customSettingsGrid.Name = "customSettingsGrid";
            customSettingsGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { customSettingsGridView });
            customSettingsGrid.DoubleClick += CustomSettingsGridDoubleClick;
            // 
            // customSettingsGridView
            // 
            customSettingsGridView.Columns.AddRange(new GridColumn[] { nameColumn, descriptionColumn });
            customSettingsGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.CellFocus;
            customSettingsGridView.GridControl = customSettingsGrid;
            customSettingsGridView.Name = "customSettingsGridView";
            customSettingsGridView.OptionsBehavior.Editable = false;
            customSettingsGridView.OptionsBehavior.ReadOnly = true;
            customSettingsGridView.OptionsCustomization.AllowColumnMoving = false;
            customSettingsGridView.OptionsCustomization.AllowFilter = false;
            customSettingsGridView.OptionsCustomization.AllowGroup = false;
            customSettingsGridView.OptionsCustomization.AllowQuickHideColumns = false;
            customSettingsGridView.OptionsCustomization.AllowSort = false;
            customSettingsGridView.OptionsFilter.AllowFilterEditor = false;
            customSettingsGridView.OptionsFilter.AllowMRUFilterList = false;
            customSettingsGridView.OptionsFind.AllowFindPanel = false;
            customSettingsGridView.OptionsMenu.EnableColumnMenu = false;
            customSettingsGridView.OptionsMenu.EnableFooterMenu = false;
            customSettingsGridView.OptionsMenu.EnableGroupPanelMenu = false;
            customSettingsGridView.OptionsMenu.ShowAutoFilterRowItem = false;
            customSettingsGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            customSettingsGridView.OptionsSelection.MultiSelect = true;
            customSettingsGridView.OptionsSelection.UseIndicatorForSelection = false;
            customSettingsGridView.OptionsView.ShowGroupPanel = false;
            customSettingsGridView.OptionsView.ShowIndicator = false;
            customSettingsGridView.SortInfo.AddRange(new GridColumnSortInfo[] { new GridColumnSortInfo(nameColumn, DevExpress.Data.ColumnSortOrder.Ascending) });
            // 
            // nameColumn
            // 
            resources.ApplyResources(nameColumn, "nameColumn");
            nameColumn.FieldName = "Name";
            nameColumn.Name = "nameColumn";
            // 
            // descriptionColumn
            // 
            resources.ApplyResources(descriptionColumn, "descriptionColumn");
            descriptionColumn.FieldName = "Description";
            descriptionColumn.Name = "descriptionColumn";
            // 
            // okButton
            // 
            okButton.AutoWidthInLayoutControl = true;
            okButton.DialogResult = DialogResult.OK;
            resources.ApplyResources(okButton, "okButton");
            okButton.Name = "okButton";
            okButton.StyleController = pnlRootLayout;
            okButton.Click += OkButtonClick;
            // 
            // pnlRootLayout
            // 
            pnlRootLayout.AllowCustomization = false;
            resources.ApplyResources(pnlRootLayout, "pnlRootLayout");
            pnlRootLayout.AutoSizeMode = AutoSizeMode.GrowOnly;
            pnlRootLayout.Controls.Add(descriptionLabel);
            pnlRootLayout.Controls.Add(helpButton);
            pnlRootLayout.Controls.Add(cancelButton);
            pnlRootLayout.Controls.Add(okButton);
            pnlRootLayout.Controls.Add(customSettingsGrid);
            pnlRootLayout.Name = "pnlRootLayout";
            pnlRootLayout.Root = lcRootLayoutGroup;
            // 
            // descriptionLabel
            // 
            resources.ApplyResources(descriptionLabel, "descriptionLabel");
            descriptionLabel.CausesValidation = false;
            descriptionLabel.Name = "descriptionLabel";
            descriptionLabel.StyleController = pnlRootLayout;
            // 
            // helpButton
            // 
            resources.ApplyResources(helpButton, "helpButton");
            helpButton.Name = "helpButton";
            helpButton.StyleController = pnlRootLayout;
            helpButton.Click += AddCustomSettingDialogHelpButtonClicked;
            // 
            // cancelButton
            // 
            cancelButton.AutoWidthInLayoutControl = true;
            cancelButton.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(cancelButton, "cancelButton");
            cancelButton.Name = "cancelButton";
            cancelButton.StyleController = pnlRootLayout;
            // 
            // lcRootLayoutGroup
            // 
            lcRootLayoutGroup.EnableIndentsWithoutBorders = DefaultBoolean.True;
            lcRootLayoutGroup.GroupBordersVisible = false;
            lcRootLayoutGroup.Items.AddRange(new BaseLayoutItem[] { lciHelpButton, lciCancelButton, lciOkButton, lciCustomSettingsGrid, lciDescriptionLabel, lcIEmptySpaceItemButtons });
            lcRootLayoutGroup.Name = "lcRootLayoutGroup";
            lcRootLayoutGroup.Size = new Size(702, 530);
            resources.ApplyResources(lcRootLayoutGroup, "lcRootLayoutGroup");
            lcRootLayoutGroup.TextVisible = false;
            // 
            // lciHelpButton
            // 
            lciHelpButton.Control = helpButton;
            lciHelpButton.Location = new Point(654, 0);
            lciHelpButton.Name = "lciHelpButton";
            lciHelpButton.Size = new Size(28, 28);
            resources.ApplyResources(lciHelpButton, "lciHelpButton");
            lciHelpButton.TextSize = new Size(0, 0);
            lciHelpButton.TextVisible = false;
            // 
            // lciCancelButton
            // 
            lciCancelButton.Control = cancelButton;
            lciCancelButton.Location = new Point(603, 483);
            lciCancelButton.Name = "lciCancelButton";
            lciCancelButton.Size = new Size(79, 27);
            resources.ApplyResources(lciCancelButton, "lciCancelButton");
            lciCancelButton.TextSize = new Size(0, 0);
            lciCancelButton.TextVisible = false;
            // 
            // lciOkButton
            // 
            lciOkButton.Control = okButton;
            lciOkButton.Location = new Point(524, 483);
            lciOkButton.Name = "lciOkButton";
            lciOkButton.Size = new Size(79, 27);
            resources.ApplyResources(lciOkButton, "lciOkButton");
            lciOkButton.TextSize = new Size(0, 0);
            lciOkButton.TextVisible = false;
            // 
            // lciCustomSettingsGrid
            // 
            lciCustomSettingsGrid.Control = customSettingsGrid;
            lciCustomSettingsGrid.Location = new Point(0, 28);
            lciCustomSettingsGrid.Name = "lciCustomSettingsGrid";
            lciCustomSettingsGrid.Size = new Size(682, 455);
            resources.ApplyResources(lciCustomSettingsGrid, "lciCustomSettingsGrid");
            lciCustomSettingsGrid.TextSize = new Size(0, 0);
            lciCustomSettingsGrid.TextVisible = false;
            // 
            // lciDescriptionLabel
            // 
            lciDescriptionLabel.Control = descriptionLabel;
            lciDescriptionLabel.Location = new Point(0, 0);
            lciDescriptionLabel.Name = "lciDescriptionLabel";
            lciDescriptionLabel.Size = new Size(654, 28);
            resources.ApplyResources(lciDescriptionLabel, "lciDescriptionLabel");
            lciDescriptionLabel.TextSize = new Size(0, 0);
            lciDescriptionLabel.TextVisible = false;
            // 
            // lcIEmptySpaceItemButtons
            // 
            lcIEmptySpaceItemButtons.AllowHotTrack = false;
            lcIEmptySpaceItemButtons.Location = new Point(0, 483);
            lcIEmptySpaceItemButtons.Name = "lcIEmptySpaceItemButtons";
            lcIEmptySpaceItemButtons.Size = new Size(524, 27);
            resources.ApplyResources(lcIEmptySpaceItemButtons, "lcIEmptySpaceItemButtons");
            lcIEmptySpaceItemButtons.TextSize = new Size(0, 0);
            // 
            // AddCustomSettingDialog
            // 
            AcceptButton = okButton;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = cancelButton;
            Controls.Add(pnlRootLayout);
            Cursor = Cursors.Default;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = DialogResources.Active_AdvancedSettings_16;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "AddCustomSettingDialog";
            HelpButtonClicked += AddCustomSettingDialogHelpButtonClicked;
            Load += AddCustomSettingDialogLoad;
            ((System.ComponentModel.ISupportInitialize)customSettingsGrid).EndInit();
            ((System.ComponentModel.ISupportInitialize)customSettingsGridView).EndInit();
            ((System.ComponentModel.ISupportInitialize)pnlRootLayout).EndInit();
            pnlRootLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)lcRootLayoutGroup).EndInit();
            ((System.ComponentModel.ISupportInitialize)lciHelpButton).EndInit();
            ((System.ComponentModel.ISupportInitialize)lciCancelButton).EndInit();
            ((System.ComponentModel.ISupportInitialize)lciOkButton).EndInit();
            ((System.ComponentModel.ISupportInitialize)lciCustomSettingsGrid).EndInit();
            ((System.ComponentModel.ISupportInitialize)lciDescriptionLabel).EndInit();
            ((System.ComponentModel.ISupportInitialize)lcIEmptySpaceItemButtons).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

		#region Class Data Members

		private System.ComponentModel.IContainer components;
		private GridControl customSettingsGrid;
		private GridView customSettingsGridView;
		private SimpleButton okButton;
		private SimpleButton cancelButton;
		private GridColumn nameColumn;
		private GridColumn descriptionColumn;
		private AM.Controls.HelpButton helpButton;
		private LayoutControl pnlRootLayout;
		private LabelControl descriptionLabel;
		private LayoutControlGroup lcRootLayoutGroup;
		private LayoutControlItem lciHelpButton;
		private LayoutControlItem lciCancelButton;
		private LayoutControlItem lciOkButton;
		private LayoutControlItem lciCustomSettingsGrid;
		private LayoutControlItem lciDescriptionLabel;
		private EmptySpaceItem lcIEmptySpaceItemButtons;

		#endregion
	}
}
