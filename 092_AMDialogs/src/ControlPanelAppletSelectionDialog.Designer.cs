namespace AM.Dialogs
{
    partial class ControlPanelAppletSelectionDialog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControlPanelAppletSelectionDialog));
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.ControlPanelAppletSelectionDialoglayoutControlConvertedLayout = new DevExpress.XtraLayout.LayoutControl();
            this.OSComboBoxEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.treeListComponents = new DevExpress.XtraTreeList.TreeList();
            this.treeListElementColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListTypeColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListOSColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListObjectColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.okButton = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.OSComboBoxEditItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.treeListComponentsItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.okButtonItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.cancelButtonItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.labelControl2Item = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.helpButton = new AM.Controls.HelpButton();
            this.lcHelpButton = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.ControlPanelAppletSelectionDialoglayoutControlConvertedLayout)).BeginInit();
            this.ControlPanelAppletSelectionDialoglayoutControlConvertedLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.OSComboBoxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeListComponents)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OSComboBoxEditItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeListComponentsItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.okButtonItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelButtonItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelControl2Item)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcHelpButton)).BeginInit();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.StyleController = this.ControlPanelAppletSelectionDialoglayoutControlConvertedLayout;
            // 
            // ControlPanelAppletSelectionDialoglayoutControlConvertedLayout
            // 
            this.ControlPanelAppletSelectionDialoglayoutControlConvertedLayout.Controls.Add(this.helpButton);
            this.ControlPanelAppletSelectionDialoglayoutControlConvertedLayout.Controls.Add(this.OSComboBoxEdit);
            this.ControlPanelAppletSelectionDialoglayoutControlConvertedLayout.Controls.Add(this.treeListComponents);
            this.ControlPanelAppletSelectionDialoglayoutControlConvertedLayout.Controls.Add(this.labelControl2);
            this.ControlPanelAppletSelectionDialoglayoutControlConvertedLayout.Controls.Add(this.okButton);
            this.ControlPanelAppletSelectionDialoglayoutControlConvertedLayout.Controls.Add(this.cancelButton);
            resources.ApplyResources(this.ControlPanelAppletSelectionDialoglayoutControlConvertedLayout, "ControlPanelAppletSelectionDialoglayoutControlConvertedLayout");
            this.ControlPanelAppletSelectionDialoglayoutControlConvertedLayout.Name = "ControlPanelAppletSelectionDialoglayoutControlConvertedLayout";
            this.ControlPanelAppletSelectionDialoglayoutControlConvertedLayout.Root = this.layoutControlGroup;
            // 
            // OSComboBoxEdit
            // 
            this.OSComboBoxEdit.AllowDrop = true;
            resources.ApplyResources(this.OSComboBoxEdit, "OSComboBoxEdit");
            this.OSComboBoxEdit.Name = "OSComboBoxEdit";
            this.OSComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("OSComboBoxEdit.Properties.Buttons"))))});
            this.OSComboBoxEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.OSComboBoxEdit.StyleController = this.ControlPanelAppletSelectionDialoglayoutControlConvertedLayout;
            this.OSComboBoxEdit.SelectedValueChanged += new System.EventHandler(this.OSComboBoxEdit_SelectedValueChanged);
            // 
            // treeListComponents
            // 
            resources.ApplyResources(this.treeListComponents, "treeListComponents");
            this.treeListComponents.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListElementColumn,
            this.treeListTypeColumn,
            this.treeListOSColumn,
            this.treeListObjectColumn});
            this.treeListComponents.Cursor = System.Windows.Forms.Cursors.Default;
            this.treeListComponents.KeyFieldName = "Applet";
            this.treeListComponents.Name = "treeListComponents";
            this.treeListComponents.OptionsFilter.AllowFilterEditor = false;
            this.treeListComponents.OptionsLayout.AddNewColumns = false;
            this.treeListComponents.OptionsMenu.EnableColumnMenu = false;
            this.treeListComponents.OptionsMenu.EnableFooterMenu = false;
            this.treeListComponents.OptionsMenu.ShowAutoFilterRowItem = false;
            this.treeListComponents.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.treeListComponents.OptionsSelection.MultiSelect = true;
            this.treeListComponents.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.RowFocus;
            this.treeListComponents.OptionsView.ShowCheckBoxes = true;
            this.treeListComponents.OptionsView.ShowFilterPanelMode = DevExpress.XtraTreeList.ShowFilterPanelMode.Never;
            this.treeListComponents.OptionsView.ShowHorzLines = false;
            this.treeListComponents.OptionsView.ShowIndentAsRowStyle = true;
            this.treeListComponents.OptionsView.ShowIndicator = false;
            this.treeListComponents.OptionsView.ShowVertLines = false;
            this.treeListComponents.AfterCheckNode += new DevExpress.XtraTreeList.NodeEventHandler(this.treeListComponents_AfterCheckNode);
            // 
            // treeListElementColumn
            // 
            resources.ApplyResources(this.treeListElementColumn, "treeListElementColumn");
            this.treeListElementColumn.FieldName = "Element";
            this.treeListElementColumn.Name = "treeListElementColumn";
            this.treeListElementColumn.OptionsColumn.AllowEdit = false;
            this.treeListElementColumn.OptionsColumn.ReadOnly = true;
            // 
            // treeListTypeColumn
            // 
            resources.ApplyResources(this.treeListTypeColumn, "treeListTypeColumn");
            this.treeListTypeColumn.FieldName = "ComponentType";
            this.treeListTypeColumn.Name = "treeListTypeColumn";
            this.treeListTypeColumn.OptionsColumn.AllowEdit = false;
            this.treeListTypeColumn.OptionsColumn.ReadOnly = true;
            // 
            // treeListOSColumn
            // 
            resources.ApplyResources(this.treeListOSColumn, "treeListOSColumn");
            this.treeListOSColumn.FieldName = "OSType";
            this.treeListOSColumn.Name = "treeListOSColumn";
            this.treeListOSColumn.OptionsColumn.AllowEdit = false;
            // 
            // treeListObjectColumn
            // 
            resources.ApplyResources(this.treeListObjectColumn, "treeListObjectColumn");
            this.treeListObjectColumn.FieldName = "Itself";
            this.treeListObjectColumn.Name = "treeListObjectColumn";
            this.treeListObjectColumn.OptionsColumn.AllowEdit = false;
            // 
            // labelControl2
            // 
            this.labelControl2.AllowHtmlString = true;
            this.labelControl2.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl2.Appearance.Font")));
            this.labelControl2.Appearance.Options.UseFont = true;
            this.labelControl2.Appearance.Options.UseTextOptions = true;
            this.labelControl2.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.StyleController = this.ControlPanelAppletSelectionDialoglayoutControlConvertedLayout;
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Name = "okButton";
            this.okButton.StyleController = this.ControlPanelAppletSelectionDialoglayoutControlConvertedLayout;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // layoutControlGroup
            // 
            this.layoutControlGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.layoutControlGroup.GroupBordersVisible = false;
            this.layoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.OSComboBoxEditItem,
            this.treeListComponentsItem,
            this.okButtonItem,
            this.cancelButtonItem,
            this.emptySpaceItem1,
            this.labelControl2Item,
            this.emptySpaceItem2,
            this.emptySpaceItem4,
            this.lcHelpButton});
            this.layoutControlGroup.Name = "layoutControlGroup";
            this.layoutControlGroup.OptionsItemText.TextToControlDistance = 4;
            this.layoutControlGroup.Size = new System.Drawing.Size(709, 580);
            this.layoutControlGroup.TextVisible = false;
            // 
            // OSComboBoxEditItem
            // 
            this.OSComboBoxEditItem.AllowHtmlStringInCaption = true;
            this.OSComboBoxEditItem.AppearanceItemCaption.Font = ((System.Drawing.Font)(resources.GetObject("OSComboBoxEditItem.AppearanceItemCaption.Font")));
            this.OSComboBoxEditItem.AppearanceItemCaption.Options.UseFont = true;
            this.OSComboBoxEditItem.Control = this.OSComboBoxEdit;
            this.OSComboBoxEditItem.Location = new System.Drawing.Point(0, 28);
            this.OSComboBoxEditItem.Name = "OSComboBoxEditItem";
            this.OSComboBoxEditItem.Size = new System.Drawing.Size(689, 24);
            this.OSComboBoxEditItem.Spacing = new DevExpress.XtraLayout.Utils.Padding(50, 0, 0, 0);
            resources.ApplyResources(this.OSComboBoxEditItem, "OSComboBoxEditItem");
            this.OSComboBoxEditItem.TextSize = new System.Drawing.Size(206, 15);
            // 
            // treeListComponentsItem
            // 
            this.treeListComponentsItem.Control = this.treeListComponents;
            this.treeListComponentsItem.Location = new System.Drawing.Point(0, 62);
            this.treeListComponentsItem.Name = "treeListComponentsItem";
            this.treeListComponentsItem.Size = new System.Drawing.Size(689, 449);
            this.treeListComponentsItem.TextSize = new System.Drawing.Size(0, 0);
            this.treeListComponentsItem.TextVisible = false;
            // 
            // okButtonItem
            // 
            this.okButtonItem.Control = this.okButton;
            this.okButtonItem.Location = new System.Drawing.Point(502, 534);
            this.okButtonItem.Name = "okButtonItem";
            this.okButtonItem.Size = new System.Drawing.Size(91, 26);
            this.okButtonItem.TextSize = new System.Drawing.Size(0, 0);
            this.okButtonItem.TextVisible = false;
            // 
            // cancelButtonItem
            // 
            this.cancelButtonItem.Control = this.cancelButton;
            this.cancelButtonItem.Location = new System.Drawing.Point(593, 534);
            this.cancelButtonItem.Name = "cancelButtonItem";
            this.cancelButtonItem.Size = new System.Drawing.Size(96, 26);
            this.cancelButtonItem.TextSize = new System.Drawing.Size(0, 0);
            this.cancelButtonItem.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 534);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(502, 26);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // labelControl2Item
            // 
            this.labelControl2Item.Control = this.labelControl2;
            this.labelControl2Item.Location = new System.Drawing.Point(0, 0);
            this.labelControl2Item.Name = "labelControl2Item";
            this.labelControl2Item.Size = new System.Drawing.Size(292, 28);
            this.labelControl2Item.TextSize = new System.Drawing.Size(0, 0);
            this.labelControl2Item.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.Location = new System.Drawing.Point(0, 52);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(689, 10);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem4
            // 
            this.emptySpaceItem4.AllowHotTrack = false;
            this.emptySpaceItem4.Location = new System.Drawing.Point(0, 511);
            this.emptySpaceItem4.Name = "emptySpaceItem4";
            this.emptySpaceItem4.Size = new System.Drawing.Size(689, 23);
            this.emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
            // 
            // helpButton
            // 
            resources.ApplyResources(this.helpButton, "helpButton");
            this.helpButton.Name = "helpButton";
            this.helpButton.StyleController = this.ControlPanelAppletSelectionDialoglayoutControlConvertedLayout;
            this.helpButton.Click += new System.EventHandler(this.helpButton_Click);
            // 
            // lcHelpButton
            // 
            this.lcHelpButton.Control = this.helpButton;
            this.lcHelpButton.ControlAlignment = System.Drawing.ContentAlignment.TopRight;
            this.lcHelpButton.Location = new System.Drawing.Point(292, 0);
            this.lcHelpButton.Name = "lcHelpButton";
            this.lcHelpButton.Size = new System.Drawing.Size(397, 28);
            resources.ApplyResources(this.lcHelpButton, "lcHelpButton");
            this.lcHelpButton.TextSize = new System.Drawing.Size(0, 0);
            this.lcHelpButton.TextVisible = false;
            // 
            // ControlPanelAppletSelectionDialog
            // 
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.ControlPanelAppletSelectionDialoglayoutControlConvertedLayout);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = global::AM.Dialogs.DialogResources.Active_component_16;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ControlPanelAppletSelectionDialog";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.ControlPanelAppletSelectionDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ControlPanelAppletSelectionDialoglayoutControlConvertedLayout)).EndInit();
            this.ControlPanelAppletSelectionDialoglayoutControlConvertedLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.OSComboBoxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeListComponents)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OSComboBoxEditItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeListComponentsItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.okButtonItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelButtonItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelControl2Item)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcHelpButton)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private DevExpress.XtraEditors.SimpleButton cancelButton;
        private DevExpress.XtraEditors.SimpleButton okButton;
        private DevExpress.XtraEditors.ComboBoxEdit OSComboBoxEdit;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraTreeList.TreeList treeListComponents;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListElementColumn;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListTypeColumn;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListOSColumn;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListObjectColumn;
        private DevExpress.XtraLayout.LayoutControl ControlPanelAppletSelectionDialoglayoutControlConvertedLayout;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup;
        private DevExpress.XtraLayout.LayoutControlItem OSComboBoxEditItem;
        private DevExpress.XtraLayout.LayoutControlItem treeListComponentsItem;
        private DevExpress.XtraLayout.LayoutControlItem labelControl2Item;
        private DevExpress.XtraLayout.LayoutControlItem okButtonItem;
        private DevExpress.XtraLayout.LayoutControlItem cancelButtonItem;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
        private Controls.HelpButton helpButton;
        private DevExpress.XtraLayout.LayoutControlItem lcHelpButton;
    }
}
