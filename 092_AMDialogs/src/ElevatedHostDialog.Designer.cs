namespace AM.Dialogs
{
    partial class ElevatedHostDialog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ElevatedHostDialog));
            this.elevatedHostCancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.elevatedHostOKButton = new DevExpress.XtraEditors.SimpleButton();
            this.textEditName = new DevExpress.XtraEditors.TextEdit();
            this.labelName = new DevExpress.XtraEditors.LabelControl();
            this.labelSimpleURL = new DevExpress.XtraEditors.LabelControl();
            this.textEditSimpleURL = new DevExpress.XtraEditors.TextEdit();
            this.labelMainHeader = new DevExpress.XtraEditors.LabelControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.dxErrorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.checkUseRegExpr = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSimpleURL.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkUseRegExpr.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // elevatedHostCancelButton
            // 
            resources.ApplyResources(this.elevatedHostCancelButton, "elevatedHostCancelButton");
            this.elevatedHostCancelButton.CausesValidation = false;
            this.elevatedHostCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.elevatedHostCancelButton.Name = "elevatedHostCancelButton";
            // 
            // elevatedHostOKButton
            // 
            resources.ApplyResources(this.elevatedHostOKButton, "elevatedHostOKButton");
            this.elevatedHostOKButton.Name = "elevatedHostOKButton";
            this.elevatedHostOKButton.Click += new System.EventHandler(this.webInstallationOKButton_Click);
            // 
            // textEditName
            // 
            resources.ApplyResources(this.textEditName, "textEditName");
            this.textEditName.Name = "textEditName";
            this.textEditName.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("textEditName.Properties.Appearance.Font")));
            this.textEditName.Properties.Appearance.Options.UseFont = true;
            this.textEditName.Properties.MaxLength = 256;
            this.textEditName.Properties.NullValuePrompt = resources.GetString("textEditName.Properties.NullValuePrompt");
            // 
            // labelName
            // 
            this.labelName.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelName.Appearance.Font")));
            this.labelName.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("labelName.Appearance.ForeColor")));
            this.labelName.Appearance.Options.UseFont = true;
            this.labelName.Appearance.Options.UseForeColor = true;
            this.labelName.Appearance.Options.UseTextOptions = true;
            this.labelName.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources(this.labelName, "labelName");
            this.labelName.Name = "labelName";
            // 
            // labelSimpleURL
            // 
            this.labelSimpleURL.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelSimpleURL.Appearance.Font")));
            this.labelSimpleURL.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("labelSimpleURL.Appearance.ForeColor")));
            this.labelSimpleURL.Appearance.Options.UseFont = true;
            this.labelSimpleURL.Appearance.Options.UseForeColor = true;
            this.labelSimpleURL.Appearance.Options.UseTextOptions = true;
            this.labelSimpleURL.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources(this.labelSimpleURL, "labelSimpleURL");
            this.labelSimpleURL.Name = "labelSimpleURL";
            // 
            // textEditSimpleURL
            // 
            resources.ApplyResources(this.textEditSimpleURL, "textEditSimpleURL");
            this.textEditSimpleURL.Name = "textEditSimpleURL";
            this.textEditSimpleURL.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("textEditSimpleURL.Properties.Appearance.Font")));
            this.textEditSimpleURL.Properties.Appearance.Options.UseFont = true;
            this.textEditSimpleURL.Properties.NullValuePrompt = resources.GetString("textEditSimpleURL.Properties.NullValuePrompt");
            // 
            // labelMainHeader
            // 
            this.labelMainHeader.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelMainHeader.Appearance.Font")));
            this.labelMainHeader.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.labelMainHeader, "labelMainHeader");
            this.labelMainHeader.Name = "labelMainHeader";
            // 
            // labelControl8
            // 
            this.labelControl8.AllowHtmlString = true;
            resources.ApplyResources(this.labelControl8, "labelControl8");
            this.labelControl8.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl8.Appearance.Font")));
            this.labelControl8.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("labelControl8.Appearance.ForeColor")));
            this.labelControl8.Appearance.Options.UseFont = true;
            this.labelControl8.Appearance.Options.UseForeColor = true;
            this.labelControl8.Name = "labelControl8";
            // 
            // labelControl9
            // 
            this.labelControl9.AllowHtmlString = true;
            this.labelControl9.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl9.Appearance.Font")));
            this.labelControl9.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("labelControl9.Appearance.ForeColor")));
            this.labelControl9.Appearance.Options.UseFont = true;
            this.labelControl9.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.labelControl9, "labelControl9");
            this.labelControl9.Name = "labelControl9";
            // 
            // labelControl10
            // 
            this.labelControl10.AllowHtmlString = true;
            resources.ApplyResources(this.labelControl10, "labelControl10");
            this.labelControl10.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl10.Appearance.Font")));
            this.labelControl10.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("labelControl10.Appearance.ForeColor")));
            this.labelControl10.Appearance.Options.UseFont = true;
            this.labelControl10.Appearance.Options.UseForeColor = true;
            this.labelControl10.Name = "labelControl10";
            // 
            // dxErrorProvider
            // 
            this.dxErrorProvider.ContainerControl = this;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl1.Appearance.Font")));
            this.labelControl1.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // checkUseRegExpr
            // 
            resources.ApplyResources(this.checkUseRegExpr, "checkUseRegExpr");
            this.checkUseRegExpr.Name = "checkUseRegExpr";
            this.checkUseRegExpr.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.checkUseRegExpr.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("checkUseRegExpr.Properties.Appearance.Font")));
            this.checkUseRegExpr.Properties.Appearance.Options.UseFont = true;
            this.checkUseRegExpr.Properties.Caption = resources.GetString("checkUseRegExpr.Properties.Caption");
            this.checkUseRegExpr.CheckedChanged += new System.EventHandler(this.UseRegExpr_CheckedChanged);
            // 
            // ElevatedHostDialog
            // 
            this.AcceptButton = this.elevatedHostOKButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.elevatedHostCancelButton;
            this.Controls.Add(this.checkUseRegExpr);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.labelControl10);
            this.Controls.Add(this.labelControl9);
            this.Controls.Add(this.labelControl8);
            this.Controls.Add(this.labelMainHeader);
            this.Controls.Add(this.labelSimpleURL);
            this.Controls.Add(this.textEditSimpleURL);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.textEditName);
            this.Controls.Add(this.elevatedHostOKButton);
            this.Controls.Add(this.elevatedHostCancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.Icon = DialogResources.Active_elevate_website_16;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ElevatedHostDialog";
            this.ShowInTaskbar = false;
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.ElevatedHostDialog_HelpButtonClicked);
            this.Load += new System.EventHandler(this.ElevatedHostDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.textEditName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSimpleURL.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkUseRegExpr.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton elevatedHostCancelButton;
        private DevExpress.XtraEditors.SimpleButton elevatedHostOKButton;
        private DevExpress.XtraEditors.TextEdit textEditName;
        private DevExpress.XtraEditors.LabelControl labelName;
        private DevExpress.XtraEditors.LabelControl labelSimpleURL;
        private DevExpress.XtraEditors.TextEdit textEditSimpleURL;
        private DevExpress.XtraEditors.LabelControl labelMainHeader;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider dxErrorProvider;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.CheckEdit checkUseRegExpr;
    }
}
