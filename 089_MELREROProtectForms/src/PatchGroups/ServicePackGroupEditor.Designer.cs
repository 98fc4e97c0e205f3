using MELRERO.Protect.Forms.Properties;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.PatchGroups
{
    partial class ServicePackGroupEditor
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ServicePackGroupEditor));
            this.spGroupItems = new ServicePackGroupItemSelector();
            this.gpPolicies = new STGroupControl();
            this.lbPolicies = new STMemoEdit();
            this.btnHelp = new STHelpButton();
            this.pnlBackground = new STLayoutControl();
            this.btnSave = new STSimpleButton();
            this.btnCancel = new STSimpleButton();
            this.navMain = new STTabControl();
            this.tpMembers = new DevExpress.XtraTab.XtraTabPage();
            this.tpUsedBy = new DevExpress.XtraTab.XtraTabPage();
            this.txtName = new STTextBox();
            this.btnCopy = new STSimpleButton();
            this.layoutControlGroup1 = new STLayoutControlGroup();
            this.lcName = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCopy = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcHelp = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcMembers = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCancel = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcSave = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)(this.gpPolicies)).BeginInit();
            this.gpPolicies.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lbPolicies.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBackground)).BeginInit();
            this.pnlBackground.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.navMain)).BeginInit();
            this.navMain.SuspendLayout();
            this.tpMembers.SuspendLayout();
            this.tpUsedBy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCopy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcHelp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcMembers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            this.SuspendLayout();
            // 
            // spGroupItems
            // 
            resources.ApplyResources(this.spGroupItems, "spGroupItems");
            this.spGroupItems.Name = "spGroupItems";
            // 
            // gpPolicies
            // 
            this.gpPolicies.Controls.Add(this.lbPolicies);
            resources.ApplyResources(this.gpPolicies, "gpPolicies");
            this.gpPolicies.Name = "gpPolicies";
            // 
            // lbPolicies
            // 
            resources.ApplyResources(this.lbPolicies, "lbPolicies");
            this.lbPolicies.Name = "lbPolicies";
            this.lbPolicies.Properties.AcceptsReturn = false;
            this.lbPolicies.Properties.ReadOnly = true;
            // 
            // btnHelp
            // 
            this.btnHelp.AllowFocus = false;
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.AutoWidthInLayoutControl = true;
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.StyleController = this.pnlBackground;
            this.btnHelp.Click += new System.EventHandler(this.BtnHelpClick);
            // 
            // pnlBackground
            // 
            this.pnlBackground.AllowCustomization = false;
            this.pnlBackground.Controls.Add(this.btnSave);
            this.pnlBackground.Controls.Add(this.btnHelp);
            this.pnlBackground.Controls.Add(this.btnCancel);
            this.pnlBackground.Controls.Add(this.navMain);
            this.pnlBackground.Controls.Add(this.txtName);
            this.pnlBackground.Controls.Add(this.btnCopy);
            resources.ApplyResources(this.pnlBackground, "pnlBackground");
            this.pnlBackground.Name = "pnlBackground";
            this.pnlBackground.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1036, 208, 250, 350);
            this.pnlBackground.Root = this.layoutControlGroup1;
            // 
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.AutoWidthInLayoutControl = true;
            this.btnSave.Name = "btnSave";
            this.btnSave.StyleController = this.pnlBackground;
            this.btnSave.Click += new System.EventHandler(this.BtnSaveClick);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.AutoWidthInLayoutControl = true;
            this.btnCancel.CausesValidation = false;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.StyleController = this.pnlBackground;
            this.btnCancel.Click += new System.EventHandler(this.BtnCancelClick);
            // 
            // navMain
            // 
            resources.ApplyResources(this.navMain, "navMain");
            this.navMain.Name = "navMain";
            this.navMain.SelectedTabPage = this.tpMembers;
            this.navMain.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tpMembers,
            this.tpUsedBy});
            // 
            // tpMembers
            // 
            this.tpMembers.Controls.Add(this.spGroupItems);
            this.tpMembers.Name = "tpMembers";
            resources.ApplyResources(this.tpMembers, "tpMembers");
            // 
            // tpUsedBy
            // 
            this.tpUsedBy.Controls.Add(this.gpPolicies);
            this.tpUsedBy.Name = "tpUsedBy";
            resources.ApplyResources(this.tpUsedBy, "tpUsedBy");
            // 
            // txtName
            // 
            resources.ApplyResources(this.txtName, "txtName");
            this.txtName.MaxLength = 200;
            this.txtName.Name = "txtName";
            this.txtName.Properties.MaxLength = 200;
            this.txtName.StyleController = this.pnlBackground;
            this.txtName.UseSystemPasswordChar = false;
            // 
            // btnCopy
            // 
            resources.ApplyResources(this.btnCopy, "btnCopy");
            this.btnCopy.AutoWidthInLayoutControl = true;
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.StyleController = this.pnlBackground;
            this.btnCopy.Click += new System.EventHandler(this.BtnCopyClick);
            // 
            // layoutControlGroup1
            // 
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcName,
            this.lcCopy,
            this.lcHelp,
            this.lcMembers,
            this.lcCancel,
            this.lcSave,
            this.emptySpaceItem2,
            this.emptySpaceItem3});
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(896, 563);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // lcName
            // 
            this.lcName.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcName.Control = this.txtName;
            resources.ApplyResources(this.lcName, "lcName");
            this.lcName.Location = new System.Drawing.Point(0, 0);
            this.lcName.Name = "lcName";
            this.lcName.Size = new System.Drawing.Size(356, 28);
            this.lcName.TextSize = new System.Drawing.Size(31, 13);
            // 
            // lcCopy
            // 
            this.lcCopy.Control = this.btnCopy;
            this.lcCopy.Location = new System.Drawing.Point(769, 0);
            this.lcCopy.Name = "lcCopy";
            this.lcCopy.Size = new System.Drawing.Size(79, 28);
            this.lcCopy.TextSize = new System.Drawing.Size(0, 0);
            this.lcCopy.TextVisible = false;
            // 
            // lcHelp
            // 
            this.lcHelp.Control = this.btnHelp;
            resources.ApplyResources(this.lcHelp, "lcHelp");
            this.lcHelp.Location = new System.Drawing.Point(848, 0);
            this.lcHelp.Name = "lcHelp";
            this.lcHelp.Size = new System.Drawing.Size(28, 28);
            this.lcHelp.TextSize = new System.Drawing.Size(0, 0);
            this.lcHelp.TextVisible = false;
            // 
            // lcMembers
            // 
            this.lcMembers.Control = this.navMain;
            this.lcMembers.Location = new System.Drawing.Point(0, 28);
            this.lcMembers.Name = "lcMembers";
            this.lcMembers.Size = new System.Drawing.Size(876, 488);
            this.lcMembers.TextSize = new System.Drawing.Size(0, 0);
            this.lcMembers.TextVisible = false;
            // 
            // lcCancel
            // 
            this.lcCancel.Control = this.btnCancel;
            this.lcCancel.Location = new System.Drawing.Point(797, 516);
            this.lcCancel.Name = "lcCancel";
            this.lcCancel.Size = new System.Drawing.Size(79, 27);
            this.lcCancel.TextSize = new System.Drawing.Size(0, 0);
            this.lcCancel.TextVisible = false;
            // 
            // lcSave
            // 
            this.lcSave.Control = this.btnSave;
            this.lcSave.Location = new System.Drawing.Point(718, 516);
            this.lcSave.Name = "lcSave";
            this.lcSave.Size = new System.Drawing.Size(79, 27);
            this.lcSave.TextSize = new System.Drawing.Size(0, 0);
            this.lcSave.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.Location = new System.Drawing.Point(0, 516);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(718, 27);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.AllowHotTrack = false;
            this.emptySpaceItem3.Location = new System.Drawing.Point(356, 0);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(413, 28);
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // ServicePackGroupEditor
            // 
            this.AcceptButton = this.btnSave;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.pnlBackground);
            this.IconOptions.ShowIcon = false;
            this.Name = "ServicePackGroupEditor";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.gpPolicies)).EndInit();
            this.gpPolicies.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lbPolicies.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBackground)).EndInit();
            this.pnlBackground.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.navMain)).EndInit();
            this.navMain.ResumeLayout(false);
            this.tpMembers.ResumeLayout(false);
            this.tpUsedBy.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCopy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcHelp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcMembers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private ServicePackGroupItemSelector spGroupItems;
        private STTextBox txtName;
        private STSimpleButton btnCancel;
        private STSimpleButton btnSave;
        private STSimpleButton btnCopy;
        private STGroupControl gpPolicies;
        private STMemoEdit lbPolicies;
        private STTabControl navMain;
        private DevExpress.XtraTab.XtraTabPage tpMembers;
        private DevExpress.XtraTab.XtraTabPage tpUsedBy;
        private STHelpButton btnHelp;
        private STLayoutControl pnlBackground;
        private STLayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem lcName;
        private DevExpress.XtraLayout.LayoutControlItem lcCopy;
        private DevExpress.XtraLayout.LayoutControlItem lcHelp;
        private DevExpress.XtraLayout.LayoutControlItem lcMembers;
        private DevExpress.XtraLayout.LayoutControlItem lcCancel;
        private DevExpress.XtraLayout.LayoutControlItem lcSave;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
    }
}
