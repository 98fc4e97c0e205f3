namespace AM.Dialogs.Wizards
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraLayout;

    /// <summary>
    /// Displays a page which allows the user to watch the progress of a computationally
    /// intensive process. The class allows the user to pause the process if they wish.
    /// </summary>
    public class SignatureGroupWizardSigGenPage : XtraUserControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        private LabelControl timeRemainingLabel;

        private ProgressBarControl progressBar;

        private LabelControl progressLabel;

        private SimpleButton stopButton;

        private LayoutControl pnlRootLayout;

        private LayoutControlGroup lcRootLayoutGroup;

        private LayoutControlItem lcStopButton;

        private LayoutControlItem lcProgressBar;

        private LayoutControlItem lcProgressLabel;

        private LayoutControlItem lcTimeRemainingLabel;

        private EmptySpaceItem lcEmptySpace1;

        /// <summary>
        /// Initializes a new instance of the <see cref="SignatureGroupWizardSigGenPage"/> class.
        /// </summary>
        public SignatureGroupWizardSigGenPage()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the progress bar position which also
        /// appears visibly (geometrically) on the bar itself.
        /// </summary>
        /// <value>
        /// The progress bar position.
        /// </value>
        public int ProgressBarPosition
        {
            get
            {
                return this.progressBar.Position;
            }

            set
            {
                this.progressBar.Position = value;
            }
        }

        /// <summary>
        /// Sets the text of the progress label on the page.
        /// </summary>
        public string ProgressLabelText
        {
            set
            {
                this.progressLabel.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets the enabled state of the stop button which pauses (stops) the
        /// work being done in the next page.
        /// </summary>
        /// <value>
        /// The enabled state of the stop button.
        /// </value>
        public bool StopButtonEnabled
        {
            get
            {
                return this.stopButton.Enabled;
            }

            set
            {
                this.stopButton.Enabled = value;
            }
        }

        /// <summary>
        /// Sets the text content of the stop button to the value supplied by the caller
        /// such as "Pause Analysis".
        /// </summary>
        public string StopButtonText
        {
            set
            {
                this.stopButton.Text = value;
            }
        }

        /// <summary>
        /// Sets the text content of the TimeRemaining label on the GUI
        /// such as "Time Remaining: Approximately 13 hours" to the value 
        /// supplied by the caller.
        /// </summary>
        public string TimeRemainingText
        {
            set
            {
                this.timeRemainingLabel.Text = value;
            }
        }

        /// <summary>
        /// Disables the Pause button so the user can't accidentaly halt processing.
        /// </summary>
        public void DisablePauseButton()
        {
            this.stopButton.Enabled = false;
        }

        #region The page loading and stop button clicking handling methods and events

        /// <summary>
        /// Occurs when the page is loading for setup the behind the scenes activities.
        /// </summary>
        public event EventHandler PageLoading;

        /// <summary>
        /// Occurs when the stop button has been clicked to signal the caller that processing should stop.
        /// </summary>
        public event EventHandler StopButtonClick;

        /// <summary>
        /// Handles the window load events this form.
        /// </summary>
        /// <param name="sender">
        /// The sender field name.
        /// </param>
        /// <param name="e">
        /// The EventArgs for the onload event.
        /// </param>
        private void SignatureGroupWizardSigGenPage_Load(object sender, EventArgs e)
        {
            if (this.PageLoading != null)
            {
                this.PageLoading(sender, e);
            }
        }

        /// <summary>
        /// Handles the click events of the stop button on the form.
        /// </summary>
        /// <param name="sender">
        /// The sender field name.
        /// </param>
        /// <param name="e">
        /// The EventArgs for the click event.
        /// </param>
        private void stopButton_Click(object sender, EventArgs e)
        {
            if (this.StopButtonClick != null)
            {
                this.StopButtonClick(sender, e);
            }
        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        /// A value indicating whether the disposing of the default instance is true.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - don't modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SignatureGroupWizardSigGenPage));
            this.progressBar = new ProgressBarControl();
            this.pnlRootLayout = new LayoutControl();
            this.timeRemainingLabel = new LabelControl();
            this.progressLabel = new LabelControl();
            this.stopButton = new SimpleButton();
            this.lcRootLayoutGroup = new LayoutControlGroup();
            this.lcStopButton = new LayoutControlItem();
            this.lcProgressBar = new LayoutControlItem();
            this.lcProgressLabel = new LayoutControlItem();
            this.lcTimeRemainingLabel = new LayoutControlItem();
            this.lcEmptySpace1 = new EmptySpaceItem();
            ((ISupportInitialize)(this.progressBar.Properties)).BeginInit();
            ((ISupportInitialize)(this.pnlRootLayout)).BeginInit();
            this.pnlRootLayout.SuspendLayout();
            ((ISupportInitialize)(this.lcRootLayoutGroup)).BeginInit();
            ((ISupportInitialize)(this.lcStopButton)).BeginInit();
            ((ISupportInitialize)(this.lcProgressBar)).BeginInit();
            ((ISupportInitialize)(this.lcProgressLabel)).BeginInit();
            ((ISupportInitialize)(this.lcTimeRemainingLabel)).BeginInit();
            ((ISupportInitialize)(this.lcEmptySpace1)).BeginInit();
            base.SuspendLayout();
            resources.ApplyResources(this.progressBar, "progressBar");
            this.progressBar.Name = "progressBar";
            this.progressBar.StyleController = this.pnlRootLayout;
            this.pnlRootLayout.AllowCustomization = false;
            this.pnlRootLayout.Controls.Add(this.timeRemainingLabel);
            this.pnlRootLayout.Controls.Add(this.progressLabel);
            this.pnlRootLayout.Controls.Add(this.stopButton);
            this.pnlRootLayout.Controls.Add(this.progressBar);
            resources.ApplyResources(this.pnlRootLayout, "pnlRootLayout");
            this.pnlRootLayout.Name = "pnlRootLayout";
            this.pnlRootLayout.Root = this.lcRootLayoutGroup;
            resources.ApplyResources(this.timeRemainingLabel, "timeRemainingLabel");
            this.timeRemainingLabel.Name = "timeRemainingLabel";
            this.timeRemainingLabel.StyleController = this.pnlRootLayout;
            resources.ApplyResources(this.progressLabel, "progressLabel");
            this.progressLabel.Name = "progressLabel";
            this.progressLabel.StyleController = this.pnlRootLayout;
            this.stopButton.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.stopButton, "stopButton");
            this.stopButton.Name = "stopButton";
            this.stopButton.StyleController = this.pnlRootLayout;
            this.stopButton.Click += this.stopButton_Click;
            this.lcRootLayoutGroup.EnableIndentsWithoutBorders = DefaultBoolean.True;
            this.lcRootLayoutGroup.GroupBordersVisible = false;
            this.lcRootLayoutGroup.Items.AddRange(new BaseLayoutItem[] { this.lcStopButton, this.lcProgressBar, this.lcProgressLabel, this.lcTimeRemainingLabel, this.lcEmptySpace1 });
            this.lcRootLayoutGroup.Name = "lcRootLayoutGroup";
            this.lcRootLayoutGroup.Size = new System.Drawing.Size(479, 252);
            resources.ApplyResources(this.lcRootLayoutGroup, "lcRootLayoutGroup");
            this.lcRootLayoutGroup.TextVisible = false;
            this.lcStopButton.Control = this.stopButton;
            this.lcStopButton.Location = new System.Drawing.Point(380, 66);
            this.lcStopButton.Name = "lcStopButton";
            this.lcStopButton.Size = new System.Drawing.Size(79, 166);
            this.lcStopButton.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 5, 0);
            resources.ApplyResources(this.lcStopButton, "lcStopButton");
            this.lcStopButton.TextSize = new System.Drawing.Size(0, 0);
            this.lcStopButton.TextVisible = false;
            this.lcProgressBar.Control = this.progressBar;
            this.lcProgressBar.Location = new System.Drawing.Point(0, 17);
            this.lcProgressBar.Name = "lcProgressBar";
            this.lcProgressBar.Size = new System.Drawing.Size(459, 27);
            this.lcProgressBar.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 5, 0);
            resources.ApplyResources(this.lcProgressBar, "lcProgressBar");
            this.lcProgressBar.TextSize = new System.Drawing.Size(0, 0);
            this.lcProgressBar.TextVisible = false;
            this.lcProgressLabel.Control = this.progressLabel;
            this.lcProgressLabel.Location = new System.Drawing.Point(0, 0);
            this.lcProgressLabel.Name = "lcProgressLabel";
            this.lcProgressLabel.Size = new System.Drawing.Size(459, 17);
            resources.ApplyResources(this.lcProgressLabel, "lcProgressLabel");
            this.lcProgressLabel.TextSize = new System.Drawing.Size(0, 0);
            this.lcProgressLabel.TextVisible = false;
            this.lcTimeRemainingLabel.Control = this.timeRemainingLabel;
            this.lcTimeRemainingLabel.Location = new System.Drawing.Point(0, 44);
            this.lcTimeRemainingLabel.Name = "lcTimeRemainingLabel";
            this.lcTimeRemainingLabel.Size = new System.Drawing.Size(459, 22);
            this.lcTimeRemainingLabel.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 5, 0);
            resources.ApplyResources(this.lcTimeRemainingLabel, "lcTimeRemainingLabel");
            this.lcTimeRemainingLabel.TextSize = new System.Drawing.Size(0, 0);
            this.lcTimeRemainingLabel.TextVisible = false;
            this.lcEmptySpace1.AllowHotTrack = false;
            this.lcEmptySpace1.Location = new System.Drawing.Point(0, 66);
            this.lcEmptySpace1.Name = "lcEmptySpace1";
            this.lcEmptySpace1.Size = new System.Drawing.Size(380, 166);
            resources.ApplyResources(this.lcEmptySpace1, "lcEmptySpace1");
            this.lcEmptySpace1.TextSize = new System.Drawing.Size(0, 0);
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.pnlRootLayout);
            this.Name = "SignatureGroupWizardSigGenPage";
            this.Load += this.SignatureGroupWizardSigGenPage_Load;
            ((ISupportInitialize)(this.progressBar.Properties)).EndInit();
            ((ISupportInitialize)(this.pnlRootLayout)).EndInit();
            this.pnlRootLayout.ResumeLayout(false);
            ((ISupportInitialize)(this.lcRootLayoutGroup)).EndInit();
            ((ISupportInitialize)(this.lcStopButton)).EndInit();
            ((ISupportInitialize)(this.lcProgressBar)).EndInit();
            ((ISupportInitialize)(this.lcProgressLabel)).EndInit();
            ((ISupportInitialize)(this.lcTimeRemainingLabel)).EndInit();
            ((ISupportInitialize)(this.lcEmptySpace1)).EndInit();
            base.ResumeLayout(false);
        }
    }
}
