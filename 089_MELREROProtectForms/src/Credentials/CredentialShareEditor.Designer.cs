using MELRERO.UI.UserControls;
namespace MELRERO.Protect.Forms.Credentials {
	partial class CredentialShareEditor {
		private CredentialShareItemGrid gdSharedUsers;
		private STGridView gvSharedUsers;
		private STGridColumn colUserName;
		private STGridColumn colIsShared;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repoSharedCheck;
		private STLayoutControl lcRoot;
		private STLayoutControlGroup grpRoot;
		private STSimpleButton btnSave;
		private STSimpleButton btnCancel;
		private DevExpress.XtraLayout.LayoutControlItem lcBtnSave;
		private DevExpress.XtraLayout.LayoutControlItem lcBtnCancel;
		private DevExpress.XtraLayout.LayoutControlItem lcGdSharedUsers;
		private STCheckBox chkBackgroundServices;
		private DevExpress.XtraLayout.LayoutControlItem lcChkBackgroundServices;
		private STLinkLabel lnkSecurityImplications;
		private DevExpress.XtraLayout.LayoutControlItem lcLnkSecurityImplications;
		private STHelpButton btnHelp;
		private DevExpress.XtraLayout.LayoutControlItem lcBtnHelp;
		private DevExpress.XtraEditors.CheckEdit chkPropagateUsages;
		private DevExpress.XtraLayout.LayoutControlItem lcChkPropagateUsages;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;

		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CredentialShareEditor));
			gdSharedUsers = new CredentialShareItemGrid();
			gvSharedUsers = new STGridView();
			colIsShared = new STGridColumn();
			repoSharedCheck = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			colUserName = new STGridColumn();
			lcRoot = new STLayoutControl();
			btnHelp = new STHelpButton();
			lnkSecurityImplications = new STLinkLabel();
			chkBackgroundServices = new STCheckBox();
			btnCancel = new STSimpleButton();
			btnSave = new STSimpleButton();
			chkPropagateUsages = new DevExpress.XtraEditors.CheckEdit();
			grpRoot = new STLayoutControlGroup();
			lcBtnSave = new DevExpress.XtraLayout.LayoutControlItem();
			lcGdSharedUsers = new DevExpress.XtraLayout.LayoutControlItem();
			lcBtnCancel = new DevExpress.XtraLayout.LayoutControlItem();
			lcChkBackgroundServices = new DevExpress.XtraLayout.LayoutControlItem();
			lcLnkSecurityImplications = new DevExpress.XtraLayout.LayoutControlItem();
			lcBtnHelp = new DevExpress.XtraLayout.LayoutControlItem();
			lcChkPropagateUsages = new DevExpress.XtraLayout.LayoutControlItem();
			emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
			((System.ComponentModel.ISupportInitialize)gdSharedUsers).BeginInit();
			((System.ComponentModel.ISupportInitialize)gvSharedUsers).BeginInit();
			((System.ComponentModel.ISupportInitialize)repoSharedCheck).BeginInit();
			((System.ComponentModel.ISupportInitialize)lcRoot).BeginInit();
			lcRoot.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)lnkSecurityImplications.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)chkBackgroundServices.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)chkPropagateUsages.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)grpRoot).BeginInit();
			((System.ComponentModel.ISupportInitialize)lcBtnSave).BeginInit();
			((System.ComponentModel.ISupportInitialize)lcGdSharedUsers).BeginInit();
			((System.ComponentModel.ISupportInitialize)lcBtnCancel).BeginInit();
			((System.ComponentModel.ISupportInitialize)lcChkBackgroundServices).BeginInit();
			((System.ComponentModel.ISupportInitialize)lcLnkSecurityImplications).BeginInit();
			((System.ComponentModel.ISupportInitialize)lcBtnHelp).BeginInit();
			((System.ComponentModel.ISupportInitialize)lcChkPropagateUsages).BeginInit();
			((System.ComponentModel.ISupportInitialize)emptySpaceItem1).BeginInit();
			SuspendLayout();
			// 
			// gdSharedUsers
			// 
			resources.ApplyResources(gdSharedUsers, "gdSharedUsers");
			gdSharedUsers.MainView = gvSharedUsers;
			gdSharedUsers.Name = "gdSharedUsers";
			gdSharedUsers.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { repoSharedCheck });
			gdSharedUsers.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gvSharedUsers });
			// 
			// gvSharedUsers
			// 
			gvSharedUsers.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { colIsShared, colUserName });
			gvSharedUsers.GridControl = gdSharedUsers;
			gvSharedUsers.Name = "gvSharedUsers";
			gvSharedUsers.OptionsView.ColumnAutoWidth = false;
			gvSharedUsers.OptionsView.ShowGroupPanel = false;
			gvSharedUsers.OptionsView.ShowIndicator = false;
			// 
			// colIsShared
			// 
			resources.ApplyResources(colIsShared, "colIsShared");
			colIsShared.ColumnEdit = repoSharedCheck;
			colIsShared.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
			colIsShared.ImagePadding = 3;
			colIsShared.Name = "colIsShared";
			colIsShared.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
			// 
			// repoSharedCheck
			// 
			resources.ApplyResources(repoSharedCheck, "repoSharedCheck");
			repoSharedCheck.Name = "repoSharedCheck";
			repoSharedCheck.CheckedChanged += RepoSharedCheckChanged;
			// 
			// colUserName
			// 
			resources.ApplyResources(colUserName, "colUserName");
			colUserName.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
			colUserName.ImagePadding = 3;
			colUserName.Name = "colUserName";
			colUserName.OptionsColumn.AllowEdit = false;
			colUserName.OptionsColumn.ReadOnly = true;
			colUserName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
			// 
			// lcRoot
			// 
			lcRoot.AllowCustomization = false;
			lcRoot.Controls.Add(btnHelp);
			lcRoot.Controls.Add(lnkSecurityImplications);
			lcRoot.Controls.Add(chkBackgroundServices);
			lcRoot.Controls.Add(gdSharedUsers);
			lcRoot.Controls.Add(btnCancel);
			lcRoot.Controls.Add(btnSave);
			lcRoot.Controls.Add(chkPropagateUsages);
			resources.ApplyResources(lcRoot, "lcRoot");
			lcRoot.Name = "lcRoot";
			lcRoot.Root = grpRoot;
			// 
			// btnHelp
			// 
			btnHelp.AllowFocus = false;
			resources.ApplyResources(btnHelp, "btnHelp");
			btnHelp.Name = "btnHelp";
			btnHelp.StyleController = lcRoot;
			btnHelp.Click += BtnHelpClick;
			// 
			// lnkSecurityImplications
			// 
			resources.ApplyResources(lnkSecurityImplications, "lnkSecurityImplications");
			lnkSecurityImplications.Name = "lnkSecurityImplications";
			lnkSecurityImplications.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
			lnkSecurityImplications.Properties.Appearance.Options.UseBackColor = true;
			lnkSecurityImplications.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			lnkSecurityImplications.Properties.ReadOnly = true;
			lnkSecurityImplications.StyleController = lcRoot;
			lnkSecurityImplications.OpenLink += LnkSecurityImplicationsClick;
			// 
			// chkBackgroundServices
			// 
			chkBackgroundServices.AutoSizeInLayoutControl = true;
			resources.ApplyResources(chkBackgroundServices, "chkBackgroundServices");
			chkBackgroundServices.Name = "chkBackgroundServices";
			chkBackgroundServices.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
			chkBackgroundServices.Properties.Caption = resources.GetString("chkBackgroundServices.Properties.Caption");
			chkBackgroundServices.StyleController = lcRoot;
			// 
			// btnCancel
			// 
			btnCancel.AutoWidthInLayoutControl = true;
			btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(btnCancel, "btnCancel");
			btnCancel.Name = "btnCancel";
			btnCancel.StyleController = lcRoot;
			btnCancel.Click += BtnCancelClick;
			// 
			// btnSave
			// 
			btnSave.AutoWidthInLayoutControl = true;
			resources.ApplyResources(btnSave, "btnSave");
			btnSave.Name = "btnSave";
			btnSave.StyleController = lcRoot;
			btnSave.Click += BtnSaveClick;
			// 
			// chkPropagateUsages
			// 
			chkPropagateUsages.AutoSizeInLayoutControl = true;
			resources.ApplyResources(chkPropagateUsages, "chkPropagateUsages");
			chkPropagateUsages.Name = "chkPropagateUsages";
			chkPropagateUsages.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
			chkPropagateUsages.Properties.Caption = resources.GetString("chkPropagateUsages.Properties.Caption");
			chkPropagateUsages.StyleController = lcRoot;
			// 
			// grpRoot
			// 
			resources.ApplyResources(grpRoot, "grpRoot");
			grpRoot.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			grpRoot.GroupBordersVisible = false;
			grpRoot.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { lcBtnSave, lcGdSharedUsers, lcBtnCancel, lcChkBackgroundServices, lcLnkSecurityImplications, lcBtnHelp, lcChkPropagateUsages, emptySpaceItem1 });
			grpRoot.Name = "grpRoot";
			grpRoot.Size = new System.Drawing.Size(548, 308);
			grpRoot.TextVisible = false;
			// 
			// lcBtnSave
			// 
			lcBtnSave.Control = btnCancel;
			lcBtnSave.Location = new System.Drawing.Point(449, 261);
			lcBtnSave.Name = "lcBtnSave";
			lcBtnSave.Size = new System.Drawing.Size(79, 27);
			lcBtnSave.TextSize = new System.Drawing.Size(0, 0);
			lcBtnSave.TextVisible = false;
			// 
			// lcGdSharedUsers
			// 
			lcGdSharedUsers.Control = gdSharedUsers;
			lcGdSharedUsers.Location = new System.Drawing.Point(0, 28);
			lcGdSharedUsers.Name = "lcGdSharedUsers";
			lcGdSharedUsers.Size = new System.Drawing.Size(528, 233);
			lcGdSharedUsers.TextSize = new System.Drawing.Size(0, 0);
			lcGdSharedUsers.TextVisible = false;
			// 
			// lcBtnCancel
			// 
			lcBtnCancel.Control = btnSave;
			lcBtnCancel.Location = new System.Drawing.Point(370, 261);
			lcBtnCancel.Name = "lcBtnCancel";
			lcBtnCancel.Size = new System.Drawing.Size(79, 27);
			lcBtnCancel.TextSize = new System.Drawing.Size(0, 0);
			lcBtnCancel.TextVisible = false;
			// 
			// lcChkBackgroundServices
			// 
			lcChkBackgroundServices.Control = chkBackgroundServices;
			lcChkBackgroundServices.Location = new System.Drawing.Point(0, 0);
			lcChkBackgroundServices.Name = "lcChkBackgroundServices";
			lcChkBackgroundServices.Size = new System.Drawing.Size(177, 28);
			lcChkBackgroundServices.TextSize = new System.Drawing.Size(0, 0);
			lcChkBackgroundServices.TextVisible = false;
			// 
			// lcLnkSecurityImplications
			// 
			lcLnkSecurityImplications.Control = lnkSecurityImplications;
			lcLnkSecurityImplications.Location = new System.Drawing.Point(177, 0);
			lcLnkSecurityImplications.Name = "lcLnkSecurityImplications";
			lcLnkSecurityImplications.Size = new System.Drawing.Size(323, 28);
			lcLnkSecurityImplications.TextSize = new System.Drawing.Size(0, 0);
			lcLnkSecurityImplications.TextVisible = false;
			// 
			// lcBtnHelp
			// 
			lcBtnHelp.Control = btnHelp;
			lcBtnHelp.Location = new System.Drawing.Point(500, 0);
			lcBtnHelp.Name = "lcBtnHelp";
			lcBtnHelp.Size = new System.Drawing.Size(28, 28);
			lcBtnHelp.TextSize = new System.Drawing.Size(0, 0);
			lcBtnHelp.TextVisible = false;
			// 
			// lcChkPropagateUsages
			// 
			lcChkPropagateUsages.Control = chkPropagateUsages;
			lcChkPropagateUsages.Location = new System.Drawing.Point(0, 261);
			lcChkPropagateUsages.Name = "lcChkPropagateUsages";
			lcChkPropagateUsages.Size = new System.Drawing.Size(174, 27);
			lcChkPropagateUsages.TextSize = new System.Drawing.Size(0, 0);
			lcChkPropagateUsages.TextVisible = false;
			// 
			// emptySpaceItem1
			// 
			emptySpaceItem1.AllowHotTrack = false;
			emptySpaceItem1.Location = new System.Drawing.Point(174, 261);
			emptySpaceItem1.Name = "emptySpaceItem1";
			emptySpaceItem1.Size = new System.Drawing.Size(196, 27);
			emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
			// 
			// CredentialShareEditor
			// 
			resources.ApplyResources(this, "$this");
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			CancelButton = btnCancel;
			Controls.Add(lcRoot);
			IconOptions.ShowIcon = false;
			MinimizeBox = false;
			Name = "CredentialShareEditor";
			ShowInTaskbar = false;
			((System.ComponentModel.ISupportInitialize)gdSharedUsers).EndInit();
			((System.ComponentModel.ISupportInitialize)gvSharedUsers).EndInit();
			((System.ComponentModel.ISupportInitialize)repoSharedCheck).EndInit();
			((System.ComponentModel.ISupportInitialize)lcRoot).EndInit();
			lcRoot.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)lnkSecurityImplications.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)chkBackgroundServices.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)chkPropagateUsages.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)grpRoot).EndInit();
			((System.ComponentModel.ISupportInitialize)lcBtnSave).EndInit();
			((System.ComponentModel.ISupportInitialize)lcGdSharedUsers).EndInit();
			((System.ComponentModel.ISupportInitialize)lcBtnCancel).EndInit();
			((System.ComponentModel.ISupportInitialize)lcChkBackgroundServices).EndInit();
			((System.ComponentModel.ISupportInitialize)lcLnkSecurityImplications).EndInit();
			((System.ComponentModel.ISupportInitialize)lcBtnHelp).EndInit();
			((System.ComponentModel.ISupportInitialize)lcChkPropagateUsages).EndInit();
			((System.ComponentModel.ISupportInitialize)emptySpaceItem1).EndInit();
			ResumeLayout(false);
		}

		#endregion

	}
}
