namespace AMConsole.Views
{
    partial class AMConfigPolicyChangeRequestView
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AMConfigPolicyChangeRequestView));
            this.checkEditViaDesktopIcon = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditViaContextMenu = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditViaMessageBox = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditAllowImmediate = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditAllowEmailRequests = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditViaDesktopIcon.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditViaContextMenu.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditViaMessageBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAllowImmediate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAllowEmailRequests.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // checkEditViaDesktopIcon
            // 
            resources.ApplyResources(this.checkEditViaDesktopIcon, "checkEditViaDesktopIcon");
            this.checkEditViaDesktopIcon.Name = "checkEditViaDesktopIcon";
            this.checkEditViaDesktopIcon.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("checkEditViaDesktopIcon.Properties.Appearance.Font")));
            this.checkEditViaDesktopIcon.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("checkEditViaDesktopIcon.Properties.Appearance.ForeColor")));
            this.checkEditViaDesktopIcon.Properties.Appearance.Options.UseFont = true;
            this.checkEditViaDesktopIcon.Properties.Appearance.Options.UseForeColor = true;
            this.checkEditViaDesktopIcon.Properties.Caption = resources.GetString("checkEditViaDesktopIcon.Properties.Caption");
            // 
            // checkEditViaContextMenu
            // 
            resources.ApplyResources(this.checkEditViaContextMenu, "checkEditViaContextMenu");
            this.checkEditViaContextMenu.Name = "checkEditViaContextMenu";
            this.checkEditViaContextMenu.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("checkEditViaContextMenu.Properties.Appearance.Font")));
            this.checkEditViaContextMenu.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("checkEditViaContextMenu.Properties.Appearance.ForeColor")));
            this.checkEditViaContextMenu.Properties.Appearance.Options.UseFont = true;
            this.checkEditViaContextMenu.Properties.Appearance.Options.UseForeColor = true;
            this.checkEditViaContextMenu.Properties.Caption = resources.GetString("checkEditViaContextMenu.Properties.Caption");
            // 
            // checkEditViaMessageBox
            // 
            resources.ApplyResources(this.checkEditViaMessageBox, "checkEditViaMessageBox");
            this.checkEditViaMessageBox.Name = "checkEditViaMessageBox";
            this.checkEditViaMessageBox.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("checkEditViaMessageBox.Properties.Appearance.Font")));
            this.checkEditViaMessageBox.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("checkEditViaMessageBox.Properties.Appearance.ForeColor")));
            this.checkEditViaMessageBox.Properties.Appearance.Options.UseFont = true;
            this.checkEditViaMessageBox.Properties.Appearance.Options.UseForeColor = true;
            this.checkEditViaMessageBox.Properties.Caption = resources.GetString("checkEditViaMessageBox.Properties.Caption");
            // 
            // checkEditAllowImmediate
            // 
            resources.ApplyResources(this.checkEditAllowImmediate, "checkEditAllowImmediate");
            this.checkEditAllowImmediate.Name = "checkEditAllowImmediate";
            this.checkEditAllowImmediate.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("checkEditAllowImmediate.Properties.Appearance.Font")));
            this.checkEditAllowImmediate.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("checkEditAllowImmediate.Properties.Appearance.ForeColor")));
            this.checkEditAllowImmediate.Properties.Appearance.Options.UseFont = true;
            this.checkEditAllowImmediate.Properties.Appearance.Options.UseForeColor = true;
            this.checkEditAllowImmediate.Properties.Caption = resources.GetString("checkEditAllowImmediate.Properties.Caption");
            // 
            // checkEditAllowEmailRequests
            // 
            resources.ApplyResources(this.checkEditAllowEmailRequests, "checkEditAllowEmailRequests");
            this.checkEditAllowEmailRequests.Name = "checkEditAllowEmailRequests";
            this.checkEditAllowEmailRequests.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("checkEditAllowEmailRequests.Properties.Appearance.Font")));
            this.checkEditAllowEmailRequests.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("checkEditAllowEmailRequests.Properties.Appearance.ForeColor")));
            this.checkEditAllowEmailRequests.Properties.Appearance.Options.UseFont = true;
            this.checkEditAllowEmailRequests.Properties.Appearance.Options.UseForeColor = true;
            this.checkEditAllowEmailRequests.Properties.Caption = resources.GetString("checkEditAllowEmailRequests.Properties.Caption");
            // 
            // labelControl5
            // 
            resources.ApplyResources(this.labelControl5, "labelControl5");
            this.labelControl5.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("labelControl5.Appearance.ForeColor")));
            this.labelControl5.Appearance.Options.UseFont = true;
            this.labelControl5.Appearance.Options.UseForeColor = true;
            this.labelControl5.Name = "labelControl5";
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            // 
            // AMConfigPolicyChangeRequestView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.checkEditViaDesktopIcon);
            this.Controls.Add(this.checkEditViaContextMenu);
            this.Controls.Add(this.checkEditViaMessageBox);
            this.Controls.Add(this.checkEditAllowImmediate);
            this.Controls.Add(this.checkEditAllowEmailRequests);
            this.Controls.Add(this.labelControl5);
            this.Name = "AMConfigPolicyChangeRequestView";
            ((System.ComponentModel.ISupportInitialize)(this.checkEditViaDesktopIcon.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditViaContextMenu.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditViaMessageBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAllowImmediate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAllowEmailRequests.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.CheckEdit checkEditViaDesktopIcon;
        private DevExpress.XtraEditors.CheckEdit checkEditViaContextMenu;
        private DevExpress.XtraEditors.CheckEdit checkEditViaMessageBox;
        private DevExpress.XtraEditors.CheckEdit checkEditAllowImmediate;
        private DevExpress.XtraEditors.CheckEdit checkEditAllowEmailRequests;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
    }
}
