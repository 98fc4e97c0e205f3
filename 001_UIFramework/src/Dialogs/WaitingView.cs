/*
 * Tool-window waiting dialog with a title, a wrapping description, a marquee progress bar and a
 * cancel button. Callers reach the controls through the Cancel, DescriptionLabel and TitleLabel
 * properties and set text or visibility before showing the form. When it is first shown, OnShow
 * stacks the controls vertically and resizes the form to fit, leaving room for the cancel button
 * only when it is visible.
 */
#region Imports

using System;
using System.Windows.Forms;

using DevExpress.XtraEditors;

#endregion

namespace UIFramework.Dialogs
{
    /// <summary>
    /// This class represents a waiting dialog with a progress marquee.
    /// </summary>
    internal class WaitingView : XtraForm
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.LabelControl descriptionLabel;
        private DevExpress.XtraEditors.MarqueeProgressBarControl marqueeProgressBarControl1;
        private System.Windows.Forms.Label titleLabel;
        private DevExpress.XtraEditors.SimpleButton cancelButton;

        #region Contructors

        /// <summary>
        /// Constructor<br></br>
        /// This method initializes a new instance of the WaitingView class.
        /// </summary>
        public WaitingView()
        {
            InitializeComponent();
            // Layout runs on Shown, after callers have set text and visibility, so the stacked
            // positions use the final label sizes.
            Shown += OnShow;
        }

        #endregion

        #region Event handlers

        private void CloseDialog()
        {
            Close();
        }

        private void OnShow(object sender, EventArgs e)
        {
            // Offset the labels and objects below each other.
            descriptionLabel.Top = titleLabel.Bottom + 8;
            // Example: a title ending at 30 puts the description at 38, and a description ending
            // at 60 puts the bar at 76.
            marqueeProgressBarControl1.Top = descriptionLabel.Bottom + 16;
            cancelButton.Top = marqueeProgressBarControl1.Bottom;

            // Resize the form based on the visibility of the cancel button.
            int newHeight = cancelButton.Visible ? cancelButton.Bottom + 8 : marqueeProgressBarControl1.Bottom + 8;
            // Height minus ClientSize.Height is the caption and border size, so the form ends up
            // with a client area exactly newHeight tall.
            int diff = Height - ClientSize.Height;
            Height = newHeight + diff;
        }

        #endregion

        /// <summary>
        /// This properties lets you access to the '<strong>Cancel</strong>' button of the CustomizableDialog 'WaitingView'.
        /// </summary>
        public DevExpress.XtraEditors.SimpleButton Cancel
        {
            get
            {
                return this.cancelButton;
            }
        }

        /// <summary>
        /// This properties lets you access to the <strong>Description</strong> label of the CustomizableDialog 'WaitingView'
        /// </summary>
        public DevExpress.XtraEditors.LabelControl DescriptionLabel
        {
            get
            {
                return this.descriptionLabel;
            }
        }

        /// <summary>
        /// This properties lets you access to the <strong>Title</strong> label of the CustomizableDialog 'WaitingView'
        /// </summary>
        public System.Windows.Forms.Label TitleLabel
        {
            get
            {
                return this.titleLabel;
            }
        }

        /// <summary>
        /// Gets/Sets the position of the Waiting View
        /// </summary>
        public System.Windows.Forms.FormStartPosition WindowStartPosition
        {
            get
            {
                return this.StartPosition;
            }
            set
            {
                // StartPosition is applied when the form is shown, so it has to be set beforehand.
                this.StartPosition = value;
            }
        }

        #region Clean up methods

        /// <summary>
        /// This method does all the clean-up work for the WaitingView.
        /// </summary>
        /// <param name="disposing">True to release managed resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Designer code

        /// <summary>
        /// Fonts, colours, sizes and texts come from the form's resources; every control uses the
        /// wait cursor, and the marquee runs at speed 200.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WaitingView));
            this.descriptionLabel = new DevExpress.XtraEditors.LabelControl();
            this.marqueeProgressBarControl1 = new DevExpress.XtraEditors.MarqueeProgressBarControl();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.titleLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.marqueeProgressBarControl1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // descriptionLabel
            // 
            this.descriptionLabel.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("descriptionLabel.Appearance.Font")));
            this.descriptionLabel.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("descriptionLabel.Appearance.ForeColor")));
            this.descriptionLabel.Appearance.Options.UseFont = true;
            this.descriptionLabel.Appearance.Options.UseForeColor = true;
            this.descriptionLabel.Appearance.Options.UseTextOptions = true;
            this.descriptionLabel.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.descriptionLabel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            resources.ApplyResources(this.descriptionLabel, "descriptionLabel");
            this.descriptionLabel.Name = "descriptionLabel";
            this.descriptionLabel.UseWaitCursor = true;
            // 
            // marqueeProgressBarControl1
            // 
            resources.ApplyResources(this.marqueeProgressBarControl1, "marqueeProgressBarControl1");
            this.marqueeProgressBarControl1.Name = "marqueeProgressBarControl1";
            this.marqueeProgressBarControl1.Properties.MarqueeAnimationSpeed = 200;
            this.marqueeProgressBarControl1.UseWaitCursor = true;
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseWaitCursor = true;
            // 
            // titleLabel
            // 
            resources.ApplyResources(this.titleLabel, "titleLabel");
            this.titleLabel.ForeColor = System.Drawing.Color.Black;
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.UseWaitCursor = true;
            // 
            // WaitingView
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("WaitingView.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.titleLabel);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.marqueeProgressBarControl1);
            this.Controls.Add(this.descriptionLabel);
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WaitingView";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.UseWaitCursor = true;
            ((System.ComponentModel.ISupportInitialize)(this.marqueeProgressBarControl1.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
