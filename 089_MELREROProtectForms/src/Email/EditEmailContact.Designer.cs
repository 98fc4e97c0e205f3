namespace MELRERO.Protect.Forms.Email
{
    sealed partial class EditEmailContact
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditEmailContact));
            btnCancel = new MELRERO.UI.UserControls.STSimpleButton();
            pnlBackground = new MELRERO.UI.UserControls.STLayoutControl();
            btnSave = new MELRERO.UI.UserControls.STSimpleButton();
            chkEmailHFAdministrator = new MELRERO.UI.UserControls.STCheckBox();
            txtName = new MELRERO.UI.UserControls.STTextBox();
            txtEmailAddress = new MELRERO.UI.UserControls.STTextBox();
            layoutControlGroup1 = new MELRERO.UI.UserControls.STLayoutControlGroup();
            layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)pnlBackground).BeginInit();
            pnlBackground.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)chkEmailHFAdministrator.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtName.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtEmailAddress.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem5).BeginInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem2).BeginInit();
            SuspendLayout();
            // 
            // btnCancel
            // 
            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.AutoWidthInLayoutControl = true;
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancel.Name = "btnCancel";
            btnCancel.StyleController = pnlBackground;
            btnCancel.Click += CancelClick;
            // 
            // pnlBackground
            // 
            pnlBackground.AllowCustomization = false;
            resources.ApplyResources(pnlBackground, "pnlBackground");
            pnlBackground.Controls.Add(btnSave);
            pnlBackground.Controls.Add(btnCancel);
            pnlBackground.Controls.Add(chkEmailHFAdministrator);
            pnlBackground.Controls.Add(txtName);
            pnlBackground.Controls.Add(txtEmailAddress);
            pnlBackground.Name = "pnlBackground";
            pnlBackground.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1151, 174, 250, 350);
            pnlBackground.Root = layoutControlGroup1;
            // 
            // btnSave
            // 
            resources.ApplyResources(btnSave, "btnSave");
            btnSave.AutoWidthInLayoutControl = true;
            btnSave.Name = "btnSave";
            btnSave.StyleController = pnlBackground;
            btnSave.Click += SaveClick;
            // 
            // chkEmailHFAdministrator
            // 
            chkEmailHFAdministrator.AutoSizeInLayoutControl = true;
            chkEmailHFAdministrator.CausesValidation = false;
            resources.ApplyResources(chkEmailHFAdministrator, "chkEmailHFAdministrator");
            chkEmailHFAdministrator.Name = "chkEmailHFAdministrator";
            chkEmailHFAdministrator.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            chkEmailHFAdministrator.Properties.Caption = resources.GetString("chkEmailHFAdministrator.Properties.Caption");
            chkEmailHFAdministrator.StyleController = pnlBackground;
            // 
            // txtName
            // 
            resources.ApplyResources(txtName, "txtName");
            txtName.MaxLength = 100;
            txtName.Name = "txtName";
            txtName.Properties.MaxLength = 100;
            txtName.StyleController = pnlBackground;
            txtName.UseSystemPasswordChar = false;
            txtName.TextChanged += InputChanged;
            // 
            // txtEmailAddress
            // 
            resources.ApplyResources(txtEmailAddress, "txtEmailAddress");
            txtEmailAddress.MaxLength = 255;
            txtEmailAddress.Name = "txtEmailAddress";
            txtEmailAddress.Properties.MaxLength = 255;
            txtEmailAddress.StyleController = pnlBackground;
            txtEmailAddress.UseSystemPasswordChar = false;
            txtEmailAddress.TextChanged += InputChanged;
            // 
            // layoutControlGroup1
            // 
            resources.ApplyResources(layoutControlGroup1, "layoutControlGroup1");
            layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            layoutControlGroup1.GroupBordersVisible = false;
            layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlItem1, layoutControlItem2, layoutControlItem3, emptySpaceItem1, layoutControlItem4, layoutControlItem5, emptySpaceItem2 });
            layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            layoutControlGroup1.Name = "Root";
            layoutControlGroup1.Size = new System.Drawing.Size(358, 128);
            layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            layoutControlItem1.Control = txtName;
            layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            layoutControlItem1.Name = "layoutControlItem1";
            layoutControlItem1.Size = new System.Drawing.Size(338, 24);
            resources.ApplyResources(layoutControlItem1, "layoutControlItem1");
            layoutControlItem1.TextSize = new System.Drawing.Size(31, 13);
            // 
            // layoutControlItem2
            // 
            layoutControlItem2.Control = txtEmailAddress;
            layoutControlItem2.Location = new System.Drawing.Point(0, 24);
            layoutControlItem2.Name = "layoutControlItem2";
            layoutControlItem2.Size = new System.Drawing.Size(338, 24);
            resources.ApplyResources(layoutControlItem2, "layoutControlItem2");
            layoutControlItem2.TextSize = new System.Drawing.Size(31, 13);
            // 
            // layoutControlItem3
            // 
            layoutControlItem3.Control = chkEmailHFAdministrator;
            layoutControlItem3.Location = new System.Drawing.Point(0, 48);
            layoutControlItem3.Name = "layoutControlItem3";
            layoutControlItem3.Size = new System.Drawing.Size(338, 23);
            layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem3.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            emptySpaceItem1.AllowHotTrack = false;
            emptySpaceItem1.Location = new System.Drawing.Point(0, 71);
            emptySpaceItem1.Name = "emptySpaceItem1";
            emptySpaceItem1.Size = new System.Drawing.Size(338, 10);
            emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem4
            // 
            layoutControlItem4.Control = btnCancel;
            layoutControlItem4.Location = new System.Drawing.Point(259, 81);
            layoutControlItem4.Name = "layoutControlItem4";
            layoutControlItem4.Size = new System.Drawing.Size(79, 27);
            layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem4.TextVisible = false;
            // 
            // layoutControlItem5
            // 
            layoutControlItem5.Control = btnSave;
            layoutControlItem5.Location = new System.Drawing.Point(180, 81);
            layoutControlItem5.Name = "layoutControlItem5";
            layoutControlItem5.Size = new System.Drawing.Size(79, 27);
            layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem5.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            emptySpaceItem2.AllowHotTrack = false;
            emptySpaceItem2.Location = new System.Drawing.Point(0, 81);
            emptySpaceItem2.Name = "emptySpaceItem2";
            emptySpaceItem2.Size = new System.Drawing.Size(180, 27);
            emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // EditEmailContact
            // 
            AcceptButton = btnSave;
            resources.ApplyResources(this, "$this");
            CancelButton = btnCancel;
            Controls.Add(pnlBackground);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "EditEmailContact";
            ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)pnlBackground).EndInit();
            pnlBackground.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)chkEmailHFAdministrator.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtName.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtEmailAddress.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup1).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem1).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem2).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem3).EndInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem1).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem4).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem5).EndInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem2).EndInit();
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion

        private UI.UserControls.STSimpleButton btnCancel;
        private UI.UserControls.STSimpleButton btnSave;
        private UI.UserControls.STCheckBox chkEmailHFAdministrator;
        private UI.UserControls.STTextBox txtEmailAddress;
        private UI.UserControls.STTextBox txtName;
        private UI.UserControls.STLayoutControl pnlBackground;
        private UI.UserControls.STLayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
    }
}
