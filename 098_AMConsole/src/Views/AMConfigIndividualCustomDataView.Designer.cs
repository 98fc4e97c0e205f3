using DevExpress.XtraEditors;
using AM.Language;
using AM.Dialogs;

namespace AMConsole.Views 
{
    partial class AMConfigIndividualCustomDataView 
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.Utils.ToolTipController toolTipController;
        private DevExpress.XtraEditors.PanelControl panelExpressionBuilder;
        private UIFramework.ViewBanner.Views.V10ViewBanner viewBanner;
        private DevExpress.XtraTab.XtraTabControl xtraTabControlRuleOptions;
        private DevExpress.XtraTab.XtraTabPage xtraTabPagePolicyChangeRequest;
        private DevExpress.XtraEditors.PanelControl panelRuleOptions;
        private AMConfigPolicyChangeRequestView amConfigPolicyChangeRequestView;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AMConfigIndividualCustomDataView));
            this.toolTipController = new DevExpress.Utils.ToolTipController();
            this.panelExpressionBuilder = new DevExpress.XtraEditors.PanelControl();
            this.viewBanner = new UIFramework.ViewBanner.Views.V10ViewBanner();
            this.panelRuleOptions = new DevExpress.XtraEditors.PanelControl();
            this.xtraTabControlRuleOptions = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPagePolicyChangeRequest = new DevExpress.XtraTab.XtraTabPage();
            this.amConfigPolicyChangeRequestView = new AMConfigPolicyChangeRequestView();
            ((System.ComponentModel.ISupportInitialize)(this.panelExpressionBuilder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelRuleOptions)).BeginInit();
            this.panelRuleOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControlRuleOptions)).BeginInit();
            this.xtraTabControlRuleOptions.SuspendLayout();
            this.xtraTabPagePolicyChangeRequest.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelExpressionBuilder
            // 
            this.panelExpressionBuilder.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("panelExpressionBuilder.Appearance.BackColor")));
            this.panelExpressionBuilder.Appearance.Options.UseBackColor = true;
            this.panelExpressionBuilder.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            resources.ApplyResources(this.panelExpressionBuilder, "panelExpressionBuilder");
            this.panelExpressionBuilder.Name = "panelExpressionBuilder";
			
			// 
			// viewBanner
			// 
			this.viewBanner.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("viewBanner.Appearance.BackColor")));
			this.viewBanner.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("viewBanner.Appearance.ForeColor")));
			this.viewBanner.Appearance.Options.UseBackColor = true;
			this.viewBanner.Appearance.Options.UseForeColor = true;
			resources.ApplyResources(this.viewBanner, "viewBanner");
			this.viewBanner.Name = "viewBanner";
            // 
            // panelRuleOptions
            // 
            this.panelRuleOptions.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelRuleOptions.Controls.Add(this.xtraTabControlRuleOptions);
            resources.ApplyResources(this.panelRuleOptions, "panelRuleOptions");
            this.panelRuleOptions.Name = "panelRuleOptions";
            // 
            // xtraTabControlRuleOptions
            // 
            resources.ApplyResources(this.xtraTabControlRuleOptions, "xtraTabControlRuleOptions");
            this.xtraTabControlRuleOptions.Name = "xtraTabControlRuleOptions";
            this.xtraTabControlRuleOptions.SelectedTabPage = this.xtraTabPagePolicyChangeRequest;
            this.xtraTabControlRuleOptions.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPagePolicyChangeRequest});
            // 
            // xtraTabPagePolicyChangeRequest
            // 
            this.xtraTabPagePolicyChangeRequest.Controls.Add(this.amConfigPolicyChangeRequestView);
            this.xtraTabPagePolicyChangeRequest.Name = "xtraTabPagePolicyChangeRequest";
            resources.ApplyResources(this.xtraTabPagePolicyChangeRequest, "xtraTabPagePolicyChangeRequest");
            // 
            // amConfigPolicyChangeRequestView
            // 
            resources.ApplyResources(this.amConfigPolicyChangeRequestView, "amConfigPolicyChangeRequestView");
            this.amConfigPolicyChangeRequestView.Name = "amConfigPolicyChangeRequestView";
            // 
            // AMConfigIndividualCustomDataView
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("AMConfigIndividualCustomDataView.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelExpressionBuilder);
            this.Controls.Add(this.panelRuleOptions);
            this.Controls.Add(this.viewBanner);
            this.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.Name = "AMConfigIndividualCustomDataView";
            ((System.ComponentModel.ISupportInitialize)(this.panelExpressionBuilder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelRuleOptions)).EndInit();
            this.panelRuleOptions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControlRuleOptions)).EndInit();
            this.xtraTabControlRuleOptions.ResumeLayout(false);
            this.xtraTabPagePolicyChangeRequest.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
