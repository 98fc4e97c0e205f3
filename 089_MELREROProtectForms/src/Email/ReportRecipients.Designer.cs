#pragma warning disable SA1649
namespace MELRERO.Protect.Forms.Email
#pragma warning restore SA1649
{
    using System.ComponentModel;
    

    public sealed partial class ReportRecipients
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private ReportConfiguration reportConfig;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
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
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportRecipients));
            this.reportConfig = new ReportConfiguration();
            this.SuspendLayout();
            // 
            // reportConfig
            // 
            resources.ApplyResources(this.reportConfig, "reportConfig");
            this.reportConfig.Name = "reportConfig";
            this.reportConfig.CloseClick += new System.EventHandler(this.ReportConfigOnCancelClick);
            this.reportConfig.NewContactClick += new System.EventHandler(this.ReportConfigOnNewContactClick);
            this.reportConfig.PropertiesClick += new System.EventHandler(this.ReportConfigOnPropertiesClick);
            // 
            // ReportRecipients
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.reportConfig);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = nameof(ReportRecipients);
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }

        #endregion
    }
}
