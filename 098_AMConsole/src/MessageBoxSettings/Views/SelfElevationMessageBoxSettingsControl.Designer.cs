namespace AMConsole.MessageBoxSettings.Views
{
    internal sealed class SelfElevationMessageBoxSettingsControl : DevExpress.XtraEditors.XtraUserControl
    {
        private const int MENU_ITEM_MAX_LENGTH = 100;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem lciTxtName;
        private DevExpress.XtraEditors.TextEdit txtName;
        private DevExpress.XtraLayout.LayoutControl pnlRootLayout;
        private DevExpress.XtraLayout.SimpleLabelItem lblTitle;
        private DevExpress.XtraLayout.SimpleLabelItem lblDesc;
        private CommonMessageBoxSettingsControl commonMessageBoxSettingsView;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;

        public SelfElevationMessageBoxSettingsControl()
        {
            InitializeComponent();
            lblTitle.Text = AMConsole.Properties.Resources.SelfElevationContextMenuMessageSettingsTitle;
            lblDesc.Text = AMConsole.Properties.Resources.SelfElevationContextMenuMessageSettingsDesc;
            commonMessageBoxSettingsView.Title = AMConsole.Properties.Resources.SelfElevationCommonMessageSettingsTitle;
        }

        internal void Bind(AM.MessageSettings messageSettings, MessageSettingsFields settingsFields)
        {
            txtName.DataBindings.Clear();
            txtName.DataBindings.Add("Text", messageSettings, settingsFields.FieldBindingContextMenuItem, false, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
            commonMessageBoxSettingsView.Bind(messageSettings, settingsFields);
            commonMessageBoxSettingsView.PreviewMessageType = AM.Dialogs.MessageBoxType.SelfElevation;
            commonMessageBoxSettingsView.RestoreDefaultSelfElevationContextMenu = () =>
            {
                txtName.Text = settingsFields.DefaultContextMenuText;
            };
        }

        private void txtName_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            DevExpress.XtraEditors.BaseEdit edit = sender as DevExpress.XtraEditors.BaseEdit;
            if (edit != null)
            {
                if (string.IsNullOrEmpty(edit.Text.Trim()) || edit.Text.Trim().Length > MENU_ITEM_MAX_LENGTH)
                {
                    e.Cancel = true;
                    edit.ErrorText = string.Format(System.Globalization.CultureInfo.CurrentCulture, AMConsole.Properties.Resources.MessageBoxTextError, 1, MENU_ITEM_MAX_LENGTH);
                    return;
                }

                edit.ErrorText = string.Empty;
            }
        }
        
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(SelfElevationMessageBoxSettingsControl));
            commonMessageBoxSettingsView = new CommonMessageBoxSettingsControl();
            layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            lciTxtName = new DevExpress.XtraLayout.LayoutControlItem();
            txtName = new DevExpress.XtraEditors.TextEdit();
            pnlRootLayout = new DevExpress.XtraLayout.LayoutControl();
            lblTitle = new DevExpress.XtraLayout.SimpleLabelItem();
            lblDesc = new DevExpress.XtraLayout.SimpleLabelItem();
            layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lciTxtName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pnlRootLayout)).BeginInit();
            pnlRootLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(lblTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lblDesc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem1)).BeginInit();
            SuspendLayout();
            // 
            // commonMessageBoxSettingsView
            // 
            resources.ApplyResources(commonMessageBoxSettingsView, "commonMessageBoxSettingsView");
            commonMessageBoxSettingsView.Name = "commonMessageBoxSettingsView";
            // 
            // layoutControlGroup1
            // 
            resources.ApplyResources(layoutControlGroup1, "layoutControlGroup1");
            layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            layoutControlGroup1.GroupBordersVisible = false;
            layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { lciTxtName, lblTitle, lblDesc, layoutControlItem1, emptySpaceItem1 });
            layoutControlGroup1.Name = "Root";
            layoutControlGroup1.Size = new System.Drawing.Size(491, 443);
            layoutControlGroup1.TextVisible = false;
            // 
            // lciTxtName
            // 
            lciTxtName.Control = txtName;
            lciTxtName.Location = new System.Drawing.Point(0, 29);
            lciTxtName.Name = "lciTxtName";
            lciTxtName.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            lciTxtName.Size = new System.Drawing.Size(471, 36);
            resources.ApplyResources(lciTxtName, "lciTxtName");
            lciTxtName.TextLocation = DevExpress.Utils.Locations.Top;
            lciTxtName.TextSize = new System.Drawing.Size(22, 13);
            // 
            // txtName
            // 
            resources.ApplyResources(txtName, "txtName");
            txtName.Name = "txtName";
            txtName.StyleController = pnlRootLayout;
            txtName.Validating += txtName_Validating;
            // 
            // pnlRootLayout
            // 
            pnlRootLayout.AllowCustomization = false;
            resources.ApplyResources(pnlRootLayout, "pnlRootLayout");
            pnlRootLayout.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            pnlRootLayout.Controls.Add(commonMessageBoxSettingsView);
            pnlRootLayout.Controls.Add(txtName);
            pnlRootLayout.Name = "pnlRootLayout";
            pnlRootLayout.Root = layoutControlGroup1;
            // 
            // lblTitle
            // 
            ((DevExpress.XtraLayout.LayoutControlItem)(lblTitle)).AllowHotTrack = false;
            lblTitle.Location = new System.Drawing.Point(0, 0);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new System.Drawing.Size(471, 17);
            resources.ApplyResources(lblTitle, "lblTitle");
            lblTitle.TextSize = new System.Drawing.Size(22, 13);
            // 
            // lblDesc
            // 
            ((DevExpress.XtraLayout.LayoutControlItem)(lblDesc)).AllowHotTrack = false;
            resources.ApplyResources(lblDesc, "lblDesc");
            lblDesc.Location = new System.Drawing.Point(0, 65);
            lblDesc.Name = "lblDesc";
            lblDesc.Size = new System.Drawing.Size(471, 17);
            lblDesc.TextSize = new System.Drawing.Size(22, 13);
            // 
            // layoutControlItem1
            // 
            layoutControlItem1.Control = commonMessageBoxSettingsView;
            layoutControlItem1.Location = new System.Drawing.Point(0, 82);
            layoutControlItem1.Name = "layoutControlItem1";
            layoutControlItem1.Size = new System.Drawing.Size(471, 341);
            layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem1.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            ((DevExpress.XtraLayout.LayoutControlItem)(emptySpaceItem1)).AllowHotTrack = false;
            emptySpaceItem1.Location = new System.Drawing.Point(0, 17);
            emptySpaceItem1.Name = "emptySpaceItem1";
            emptySpaceItem1.Size = new System.Drawing.Size(471, 12);
            emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // SelfElevationMessageBoxSettingsControl
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(pnlRootLayout);
            Name = "SelfElevationMessageBoxSettingsControl";
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lciTxtName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pnlRootLayout)).EndInit();
            pnlRootLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(lblTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lblDesc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem1)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
