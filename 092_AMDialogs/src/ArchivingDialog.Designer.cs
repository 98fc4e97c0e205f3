using System;
using DevExpress.LookAndFeel;
using System.Drawing;
using System.Windows.Forms;
using AM.Language;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using AM.Controls;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace AM.Dialogs
{
	/// <summary>
	/// Dialog that handles properties relating to the archiving setup of the launching application.
	/// </summary>
	public partial class ArchivingDialog: DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

        #region Windows Form Designer generated code
		/// <summary>
		/// This method is required for Windows Form Designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AM.Dialogs.ArchivingDialog));
            this.okButton = new DevExpress.XtraEditors.SimpleButton();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.checkUseArchiving = new DevExpress.XtraEditors.CheckEdit();
            this.archivingTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.globalPropertiesTab = new DevExpress.XtraTab.XtraTabPage();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.txtUserLimit = new DevExpress.XtraEditors.TextEdit();
            this.txtTotalLimit = new DevExpress.XtraEditors.TextEdit();
            this.lblUserLimitPrefix = new DevExpress.XtraEditors.LabelControl();
            this.lblTotalLimitSuffix = new DevExpress.XtraEditors.LabelControl();
            this.lblTotalLimitPrefix = new DevExpress.XtraEditors.LabelControl();
            this.checkUseAnonymousArchiving = new DevExpress.XtraEditors.CheckEdit();
            this.checkDontArchiveIfAlreadyExists = new DevExpress.XtraEditors.CheckEdit();
            this.checkDontArchiveAdminOwnedFiles = new DevExpress.XtraEditors.CheckEdit();
            this.fileOptionsTab = new DevExpress.XtraTab.XtraTabPage();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.textMaximumArchiveFileSize = new DevExpress.XtraEditors.TextEdit();
            this.checkOverwriteOldFilesWhenArchiveFull = new DevExpress.XtraEditors.CheckEdit();
            this.checkApplyFileSizeLimit = new DevExpress.XtraEditors.CheckEdit();
            this.archiveFoldersTab = new DevExpress.XtraTab.XtraTabPage();
            this.driveLabel = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.addButton = new DevExpress.XtraEditors.SimpleButton();
            this.moveDownButton = new DevExpress.XtraEditors.SimpleButton();
            this.moveUpButton = new DevExpress.XtraEditors.SimpleButton();
            this.deleteButton = new DevExpress.XtraEditors.SimpleButton();
            this.foldersGridControl = new DevExpress.XtraGrid.GridControl();
            this.mainView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.folderNameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.folderImages = new System.Windows.Forms.ImageList(this.components);
            this.browseButton = new DevExpress.XtraEditors.SimpleButton();
            this.folderPickerDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.errorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            this.fileNameLabel = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.checkUseArchiving.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.archivingTabControl)).BeginInit();
            this.archivingTabControl.SuspendLayout();
            this.globalPropertiesTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserLimit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalLimit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkUseAnonymousArchiving.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkDontArchiveIfAlreadyExists.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkDontArchiveAdminOwnedFiles.Properties)).BeginInit();
            this.fileOptionsTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textMaximumArchiveFileSize.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkOverwriteOldFilesWhenArchiveFull.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkApplyFileSizeLimit.Properties)).BeginInit();
            this.archiveFoldersTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.foldersGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.CausesValidation = false;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Name = "cancelButton";
            // 
            // checkUseArchiving
            // 
            resources.ApplyResources(this.checkUseArchiving, "checkUseArchiving");
            this.checkUseArchiving.Name = "checkUseArchiving";
            this.checkUseArchiving.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.checkUseArchiving.Properties.Caption = resources.GetString("checkUseArchiving.Properties.Caption");
            this.checkUseArchiving.CheckedChanged += new System.EventHandler(this.checkUseArchiving_CheckedChanged);
            // 
            // archivingTabControl
            // 
            resources.ApplyResources(this.archivingTabControl, "archivingTabControl");
            this.archivingTabControl.Name = "archivingTabControl";
            this.archivingTabControl.SelectedTabPage = this.globalPropertiesTab;
            this.archivingTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {this.globalPropertiesTab,
        this.fileOptionsTab,
        this.archiveFoldersTab});
            // 
            // globalPropertiesTab
            // 
            this.globalPropertiesTab.Controls.Add(this.labelControl7);
            this.globalPropertiesTab.Controls.Add(this.labelControl6);
            this.globalPropertiesTab.Controls.Add(this.labelControl5);
            this.globalPropertiesTab.Controls.Add(this.labelControl4);
            this.globalPropertiesTab.Controls.Add(this.txtUserLimit);
            this.globalPropertiesTab.Controls.Add(this.txtTotalLimit);
            this.globalPropertiesTab.Controls.Add(this.lblUserLimitPrefix);
            this.globalPropertiesTab.Controls.Add(this.lblTotalLimitSuffix);
            this.globalPropertiesTab.Controls.Add(this.lblTotalLimitPrefix);
            this.globalPropertiesTab.Controls.Add(this.checkUseAnonymousArchiving);
            this.globalPropertiesTab.Controls.Add(this.checkDontArchiveIfAlreadyExists);
            this.globalPropertiesTab.Controls.Add(this.checkDontArchiveAdminOwnedFiles);
            this.globalPropertiesTab.Name = "globalPropertiesTab";
            resources.ApplyResources(this.globalPropertiesTab, "globalPropertiesTab");
            // 
            // labelControl7
            // 
            this.labelControl7.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl7.Appearance.Font")));
            this.labelControl7.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.labelControl7, "labelControl7");
            this.labelControl7.Name = "labelControl7";
            // 
            // labelControl6
            // 
            this.labelControl6.AllowHtmlString = true;
            resources.ApplyResources(this.labelControl6, "labelControl6");
            this.labelControl6.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl6.Appearance.Font")));
            this.labelControl6.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("labelControl6.Appearance.ForeColor")));
            this.labelControl6.Appearance.Options.UseFont = true;
            this.labelControl6.Appearance.Options.UseForeColor = true;
            this.labelControl6.Name = "labelControl6";
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl5.Appearance.Font")));
            this.labelControl5.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.labelControl5, "labelControl5");
            this.labelControl5.Name = "labelControl5";
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl4.Appearance.Font")));
            this.labelControl4.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.labelControl4, "labelControl4");
            this.labelControl4.Name = "labelControl4";
            // 
            // txtUserLimit
            // 
            resources.ApplyResources(this.txtUserLimit, "txtUserLimit");
            this.txtUserLimit.Name = "txtUserLimit";
            this.txtUserLimit.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("txtUserLimit.Properties.Appearance.Font")));
            this.txtUserLimit.Properties.Appearance.Options.UseFont = true;
            this.txtUserLimit.Properties.ValidateOnEnterKey = true;
            this.txtUserLimit.Validating += new System.ComponentModel.CancelEventHandler(this.userLimit_Validating);
            // 
            // txtTotalLimit
            // 
            resources.ApplyResources(this.txtTotalLimit, "txtTotalLimit");
            this.txtTotalLimit.Name = "txtTotalLimit";
            this.txtTotalLimit.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("txtTotalLimit.Properties.Appearance.Font")));
            this.txtTotalLimit.Properties.Appearance.Options.UseFont = true;
            this.txtTotalLimit.Properties.ValidateOnEnterKey = true;
            this.txtTotalLimit.Validating += new System.ComponentModel.CancelEventHandler(this.totalLimit_Validating);
            // 
            // lblUserLimitPrefix
            // 
            this.lblUserLimitPrefix.AllowHtmlString = true;
            this.lblUserLimitPrefix.Appearance.Options.UseTextOptions = true;
            this.lblUserLimitPrefix.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            resources.ApplyResources(this.lblUserLimitPrefix, "lblUserLimitPrefix");
            this.lblUserLimitPrefix.Name = "lblUserLimitPrefix";
            // 
            // lblTotalLimitSuffix
            // 
            this.lblTotalLimitSuffix.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lblTotalLimitSuffix.Appearance.Font")));
            this.lblTotalLimitSuffix.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.lblTotalLimitSuffix, "lblTotalLimitSuffix");
            this.lblTotalLimitSuffix.Name = "lblTotalLimitSuffix";
            // 
            // lblTotalLimitPrefix
            // 
            this.lblTotalLimitPrefix.AllowHtmlString = true;
            this.lblTotalLimitPrefix.Appearance.Options.UseTextOptions = true;
            this.lblTotalLimitPrefix.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            resources.ApplyResources(this.lblTotalLimitPrefix, "lblTotalLimitPrefix");
            this.lblTotalLimitPrefix.Name = "lblTotalLimitPrefix";
            // 
            // checkUseAnonymousArchiving
            // 
            resources.ApplyResources(this.checkUseAnonymousArchiving, "checkUseAnonymousArchiving");
            this.checkUseAnonymousArchiving.Name = "checkUseAnonymousArchiving";
            this.checkUseAnonymousArchiving.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.checkUseAnonymousArchiving.Properties.Caption = resources.GetString("checkUseAnonymousArchiving.Properties.Caption");
            // 
            // checkDontArchiveIfAlreadyExists
            // 
            resources.ApplyResources(this.checkDontArchiveIfAlreadyExists, "checkDontArchiveIfAlreadyExists");
            this.checkDontArchiveIfAlreadyExists.Name = "checkDontArchiveIfAlreadyExists";
            this.checkDontArchiveIfAlreadyExists.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.checkDontArchiveIfAlreadyExists.Properties.Caption = resources.GetString("checkDontArchiveIfAlreadyExists.Properties.Caption");
            // 
            // checkDontArchiveAdminOwnedFiles
            // 
            resources.ApplyResources(this.checkDontArchiveAdminOwnedFiles, "checkDontArchiveAdminOwnedFiles");
            this.checkDontArchiveAdminOwnedFiles.Name = "checkDontArchiveAdminOwnedFiles";
            this.checkDontArchiveAdminOwnedFiles.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.checkDontArchiveAdminOwnedFiles.Properties.Caption = resources.GetString("checkDontArchiveAdminOwnedFiles.Properties.Caption");
            // 
            // fileOptionsTab
            // 
            this.fileOptionsTab.Controls.Add(this.labelControl2);
            this.fileOptionsTab.Controls.Add(this.labelControl3);
            this.fileOptionsTab.Controls.Add(this.textMaximumArchiveFileSize);
            this.fileOptionsTab.Controls.Add(this.checkOverwriteOldFilesWhenArchiveFull);
            this.fileOptionsTab.Controls.Add(this.checkApplyFileSizeLimit);
            this.fileOptionsTab.Name = "fileOptionsTab";
            resources.ApplyResources(this.fileOptionsTab, "fileOptionsTab");
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl2.Appearance.Font")));
            this.labelControl2.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl3.Appearance.Font")));
            this.labelControl3.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.labelControl3, "labelControl3");
            this.labelControl3.Name = "labelControl3";
            // 
            // textMaximumArchiveFileSize
            // 
            resources.ApplyResources(this.textMaximumArchiveFileSize, "textMaximumArchiveFileSize");
            this.textMaximumArchiveFileSize.Name = "textMaximumArchiveFileSize";
            this.textMaximumArchiveFileSize.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("textMaximumArchiveFileSize.Properties.Appearance.Font")));
            this.textMaximumArchiveFileSize.Properties.Appearance.Options.UseFont = true;
            this.textMaximumArchiveFileSize.Validating += new System.ComponentModel.CancelEventHandler(this.textMaximumArchiveFileSize_Validating);
            // 
            // checkOverwriteOldFilesWhenArchiveFull
            // 
            resources.ApplyResources(this.checkOverwriteOldFilesWhenArchiveFull, "checkOverwriteOldFilesWhenArchiveFull");
            this.checkOverwriteOldFilesWhenArchiveFull.Name = "checkOverwriteOldFilesWhenArchiveFull";
            this.checkOverwriteOldFilesWhenArchiveFull.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.checkOverwriteOldFilesWhenArchiveFull.Properties.Caption = resources.GetString("checkOverwriteOldFilesWhenArchiveFull.Properties.Caption");
            // 
            // checkApplyFileSizeLimit
            // 
            resources.ApplyResources(this.checkApplyFileSizeLimit, "checkApplyFileSizeLimit");
            this.checkApplyFileSizeLimit.Name = "checkApplyFileSizeLimit";
            this.checkApplyFileSizeLimit.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.checkApplyFileSizeLimit.Properties.Caption = resources.GetString("checkApplyFileSizeLimit.Properties.Caption");
            this.checkApplyFileSizeLimit.CheckedChanged += new System.EventHandler(this.checkApplyFileSizeLimit_CheckedChanged);
            // 
            // archiveFoldersTab
            // 
            this.archiveFoldersTab.Controls.Add(this.driveLabel);
            this.archiveFoldersTab.Controls.Add(this.labelControl1);
            this.archiveFoldersTab.Controls.Add(this.addButton);
            this.archiveFoldersTab.Controls.Add(this.moveDownButton);
            this.archiveFoldersTab.Controls.Add(this.moveUpButton);
            this.archiveFoldersTab.Controls.Add(this.deleteButton);
            this.archiveFoldersTab.Controls.Add(this.foldersGridControl);
            this.archiveFoldersTab.Controls.Add(this.browseButton);
            this.archiveFoldersTab.Name = "archiveFoldersTab";
            resources.ApplyResources(this.archiveFoldersTab, "archiveFoldersTab");
            // 
            // driveLabel
            // 
            this.driveLabel.AllowHtmlString = true;
            resources.ApplyResources(this.driveLabel, "driveLabel");
            this.driveLabel.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("driveLabel.Appearance.Font")));
            this.driveLabel.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("driveLabel.Appearance.ForeColor")));
            this.driveLabel.Appearance.Options.UseFont = true;
            this.driveLabel.Appearance.Options.UseForeColor = true;
            this.driveLabel.Appearance.Options.UseTextOptions = true;
            this.driveLabel.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
            this.driveLabel.Name = "driveLabel";
            // 
            // labelControl1
            // 
            this.labelControl1.AllowHtmlString = true;
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl1.Appearance.Font")));
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Name = "labelControl1";
            // 
            // addButton
            // 
            resources.ApplyResources(this.addButton, "addButton");
            this.addButton.Name = "addButton";
            this.addButton.Click += new System.EventHandler(this.addButton_Click);
            // 
            // moveDownButton
            // 
            this.moveDownButton.ImageOptions.Image = global::AM.Dialogs.DialogResources.Active_arrow_down;
            resources.ApplyResources(this.moveDownButton, "moveDownButton");
            this.moveDownButton.Name = "moveDownButton";
            this.moveDownButton.Click += new System.EventHandler(this.moveDownButton_Click);
            // 
            // moveUpButton
            // 
            this.moveUpButton.ImageOptions.Image = global::AM.Dialogs.DialogResources.Active_arrow_up;
            resources.ApplyResources(this.moveUpButton, "moveUpButton");
            this.moveUpButton.Name = "moveUpButton";
            this.moveUpButton.Click += new System.EventHandler(this.moveUpButton_Click);
            // 
            // deleteButton
            // 
            resources.ApplyResources(this.deleteButton, "deleteButton");
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.Click += new System.EventHandler(this.deleteButton_Click);
            // 
            // foldersGridControl
            // 
            resources.ApplyResources(this.foldersGridControl, "foldersGridControl");
            this.foldersGridControl.MainView = this.mainView;
            this.foldersGridControl.Name = "foldersGridControl";
            this.foldersGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
        this.mainView});
            // 
            // mainView
            // 
            this.mainView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.mainView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
        this.folderNameColumn});
            this.mainView.GridControl = this.foldersGridControl;
            this.mainView.Images = this.folderImages;
            this.mainView.Name = "mainView";
            resources.ApplyResources(this.mainView, "mainView");
            this.mainView.OptionsBehavior.FocusLeaveOnTab = true;
            this.mainView.OptionsNavigation.AutoFocusNewRow = true;
            this.mainView.OptionsView.ShowGroupPanel = false;
            this.mainView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.mainView.OptionsView.ShowIndicator = false;
            this.mainView.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.mainView_CellValueChanged);
            this.mainView.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.mainView_ValidateRow);
            // 
            // folderNameColumn
            // 
            resources.ApplyResources(this.folderNameColumn, "folderNameColumn");
            this.folderNameColumn.FieldName = "Path";
            this.folderNameColumn.Name = "folderNameColumn";
            this.folderNameColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.folderNameColumn.OptionsFilter.AllowFilter = false;
            // 
            // folderImages
            // 
            this.folderImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("folderImages.ImageStream")));
            this.folderImages.TransparentColor = System.Drawing.Color.Transparent;
            this.folderImages.Images.SetKeyName(0, "virtualize_16.png");
            // 
            // browseButton
            // 
            resources.ApplyResources(this.browseButton, "browseButton");
            this.browseButton.Name = "browseButton";
            this.browseButton.Click += new System.EventHandler(this.browseButton_Click);
            // 
            // folderPickerDialog
            // 
            resources.ApplyResources(this.folderPickerDialog, "folderPickerDialog");
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // fileNameLabel
            // 
            this.fileNameLabel.AllowHtmlString = true;
            this.fileNameLabel.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("fileNameLabel.Appearance.Font")));
            this.fileNameLabel.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.fileNameLabel, "fileNameLabel");
            this.fileNameLabel.Name = "fileNameLabel";
            // 
            // ArchivingDialog
            // 
            this.AcceptButton = this.okButton;
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ArchivingDialog.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.fileNameLabel);
            this.Controls.Add(this.archivingTabControl);
            this.Controls.Add(this.checkUseArchiving);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.Icon = global::AM.Dialogs.DialogResources.Active_archiving_16;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ArchivingDialog";
            this.ShowInTaskbar = false;
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.ArchivingDialog_HelpButtonClicked);
            this.Load += new System.EventHandler(this.ArchivingDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.checkUseArchiving.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.archivingTabControl)).EndInit();
            this.archivingTabControl.ResumeLayout(false);
            this.globalPropertiesTab.ResumeLayout(false);
            this.globalPropertiesTab.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserLimit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalLimit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkUseAnonymousArchiving.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkDontArchiveIfAlreadyExists.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkDontArchiveAdminOwnedFiles.Properties)).EndInit();
            this.fileOptionsTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.textMaximumArchiveFileSize.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkOverwriteOldFilesWhenArchiveFull.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkApplyFileSizeLimit.Properties)).EndInit();
            this.archiveFoldersTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.foldersGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
        }
		#endregion
        
        private DevExpress.XtraEditors.SimpleButton okButton;
        private DevExpress.XtraEditors.SimpleButton cancelButton;
        private DevExpress.XtraEditors.CheckEdit checkUseArchiving;
        private DevExpress.XtraTab.XtraTabControl archivingTabControl;
        private DevExpress.XtraTab.XtraTabPage globalPropertiesTab;
        private DevExpress.XtraTab.XtraTabPage fileOptionsTab;
        private DevExpress.XtraTab.XtraTabPage archiveFoldersTab;
        private DevExpress.XtraEditors.LabelControl lblTotalLimitSuffix;
        private DevExpress.XtraEditors.LabelControl lblTotalLimitPrefix;
        private DevExpress.XtraEditors.CheckEdit checkUseAnonymousArchiving;
        private DevExpress.XtraEditors.CheckEdit checkDontArchiveIfAlreadyExists;
        private DevExpress.XtraEditors.CheckEdit checkDontArchiveAdminOwnedFiles;
        private DevExpress.XtraEditors.TextEdit txtUserLimit;
        private DevExpress.XtraEditors.TextEdit txtTotalLimit;
        private DevExpress.XtraEditors.LabelControl lblUserLimitPrefix;
        private DevExpress.XtraEditors.TextEdit textMaximumArchiveFileSize;
        private DevExpress.XtraEditors.CheckEdit checkOverwriteOldFilesWhenArchiveFull;
        private DevExpress.XtraEditors.CheckEdit checkApplyFileSizeLimit;
		private ImageList folderImages;
		private SimpleButton browseButton;
		private FolderBrowserDialog folderPickerDialog;
		private GridControl foldersGridControl;
		private GridView mainView;
		private GridColumn folderNameColumn;
        private SimpleButton deleteButton;
        private SimpleButton moveDownButton;
        private SimpleButton moveUpButton;
        private DXErrorProvider errorProvider;
        private SimpleButton addButton;
        private LabelControl fileNameLabel;
        private LabelControl labelControl1;
        private LabelControl driveLabel;
        private LabelControl labelControl3;
        private LabelControl labelControl6;
        private LabelControl labelControl5;
        private LabelControl labelControl4;
        private LabelControl labelControl7;
        private LabelControl labelControl2;
    }
}
