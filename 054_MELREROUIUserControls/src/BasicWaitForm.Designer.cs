using System.Windows.Forms;
namespace MELRERO.UI.UserControls
{
    partial class BasicWaitForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BasicWaitForm));
            this.pnlBackground = new System.Windows.Forms.TableLayoutPanel();
            this.pp = new DevExpress.XtraWaitForm.ProgressPanel();
            this.pnlBackground.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBackground
            // 
            resources.ApplyResources(this.pnlBackground, "pnlBackground");
            this.pnlBackground.BackColor = System.Drawing.Color.Transparent;
            this.pnlBackground.Controls.Add(this.pp, 0, 0);
            this.pnlBackground.Name = "pnlBackground";
            // 
            // pp
            // 
            this.pp.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pp.Appearance.Options.UseBackColor = true;
            this.pp.AppearanceCaption.FontSizeDelta = ((int)(resources.GetObject("resource.FontSizeDelta")));
            this.pp.AppearanceCaption.Options.UseFont = true;
            this.pp.AutoHeight = true;
            this.pp.AutoWidth = true;
            this.pp.BarAnimationElementThickness = 2;
            resources.ApplyResources(this.pp, "pp");
            this.pp.ImageHorzOffset = 20;
            this.pp.Name = "pp";
            this.pp.WaitAnimationType = DevExpress.Utils.Animation.WaitingAnimatorType.Ring;
            // 
            // BasicWaitForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlBackground);
            this.DoubleBuffered = true;
            this.Name = "BasicWaitForm";
            this.ShowIcon = false;
            this.pnlBackground.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraWaitForm.ProgressPanel pp;
        private System.Windows.Forms.TableLayoutPanel pnlBackground;
    }
}
