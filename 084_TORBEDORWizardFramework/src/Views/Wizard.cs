/*
 * Builds a wizard dialog shell: a title and subtitle band on top, a borderless main panel for page
 * content, and a row of Back, Next, Ok and Cancel buttons, all arranged by a DevExpress layout
 * control. Callers reach the buttons, labels and panel through read-only properties. They show or
 * hide buttons with the SetButton…Visible methods, which act on each button's layout item rather
 * than on the button. Ok starts hidden, and Cancel doubles as the form's cancel button.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using AM.Utilities;


namespace AM.WizardFramework.Views
{
    public class Wizard : XtraForm
    {
        private IContainer components;
        private PanelControl mainPanelControl;
        private SimpleButton nextButton;
        private SimpleButton cancelButton;
        private SimpleButton backButton;
        private TextEdit textEdit1;
        private LabelControl subtitleLabelControl;
        private LabelControl titleLabelControl;
        private SimpleButton okButton;
        private LayoutControl pnlRootLayout;
        private LayoutControlGroup lcRootLayoutGroup;
        private LayoutControlItem lcMainPanelControl;
        private LayoutControlGroup lcLayoutGroupButtons;
        private LayoutControlItem lcNextButton;
        private LayoutControlItem lcOkButton;
        private LayoutControlItem lcCancelButton;
        private LayoutControlItem lcBackButton;
        private EmptySpaceItem lcEmptySpaceItemButtons;
        private LayoutControlGroup lcLayoutGroupTitle;
        private LayoutControlItem lcTitleLabelControl;
        private LayoutControlItem lcSubtitleLabelControl;

        public Wizard()
            : base()
        {
            InitializeComponent();
        }



        public SimpleButton ButtonBack
        {
            get { return backButton; }
        }

        public SimpleButton ButtonCancel
        {
            get { return cancelButton; }
        }

        public SimpleButton ButtonNext
        {
            get { return nextButton; }
        }

        public SimpleButton ButtonOk
        {
            get { return okButton; }
        }

        /// <summary>
        /// Fills the band between the title group and the button row, 551 by 320 at design size.
        /// </summary>
        public PanelControl MainPanelControl
        {
            get { return mainPanelControl; }
        }

        public LabelControl SubtitleControl
        {
            get { return subtitleLabelControl; }
        }

        public LabelControl TitleControl
        {
            get { return titleLabelControl; }
        }

        /// <summary>
        /// Toggles the layout item, not the button, so the layout control owns the button's slot.
        /// </summary>
        public void SetButtonBackVisible(bool visible)
        {
            this.lcBackButton.SetVisibility(visible);
        }

        public void SetButtonCancelVisible(bool visible)
        {
            this.lcCancelButton.SetVisibility(visible);
        }

        public void SetButtonNextVisible(bool visible)
        {
            this.lcNextButton.SetVisibility(visible);
        }

        /// <summary>
        /// Ok's item starts as LayoutVisibility.Never, so it shows only after this is called with
        /// true.
        /// </summary>
        public void SetButtonOkVisible(bool visible)
        {
            this.lcOkButton.SetVisibility(visible);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The components are created, put into BeginInit and suspended before any property is set,
        /// then ended and resumed, so layout settles after configuration. The design heights stack
        /// as 69 + 320 + 47 = 436. Back, Ok and Cancel turn off CausesValidation; Next keeps it.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Wizard));
            this.mainPanelControl = new PanelControl();
            this.titleLabelControl = new LabelControl();
            this.subtitleLabelControl = new LabelControl();
            this.okButton = new SimpleButton();
            this.pnlRootLayout = new LayoutControl();
            this.cancelButton = new SimpleButton();
            this.backButton = new SimpleButton();
            this.nextButton = new SimpleButton();
            this.lcRootLayoutGroup = new LayoutControlGroup();
            this.lcMainPanelControl = new LayoutControlItem();
            this.lcLayoutGroupButtons = new LayoutControlGroup();
            this.lcNextButton = new LayoutControlItem();
            this.lcOkButton = new LayoutControlItem();
            this.lcCancelButton = new LayoutControlItem();
            this.lcBackButton = new LayoutControlItem();
            this.lcEmptySpaceItemButtons = new EmptySpaceItem();
            this.textEdit1 = new TextEdit();
            this.lcTitleLabelControl = new LayoutControlItem();
            this.lcSubtitleLabelControl = new LayoutControlItem();
            this.lcLayoutGroupTitle = new LayoutControlGroup();
            ((ISupportInitialize)(this.mainPanelControl)).BeginInit();
            ((ISupportInitialize)(this.pnlRootLayout)).BeginInit();
            this.pnlRootLayout.SuspendLayout();
            ((ISupportInitialize)(this.lcRootLayoutGroup)).BeginInit();
            ((ISupportInitialize)(this.lcMainPanelControl)).BeginInit();
            ((ISupportInitialize)(this.lcLayoutGroupButtons)).BeginInit();
            ((ISupportInitialize)(this.lcNextButton)).BeginInit();
            ((ISupportInitialize)(this.lcOkButton)).BeginInit();
            ((ISupportInitialize)(this.lcCancelButton)).BeginInit();
            ((ISupportInitialize)(this.lcBackButton)).BeginInit();
            ((ISupportInitialize)(this.lcEmptySpaceItemButtons)).BeginInit();
            ((ISupportInitialize)(this.textEdit1.Properties)).BeginInit();
            ((ISupportInitialize)(this.lcTitleLabelControl)).BeginInit();
            ((ISupportInitialize)(this.lcSubtitleLabelControl)).BeginInit();
            ((ISupportInitialize)(this.lcLayoutGroupTitle)).BeginInit();
            this.SuspendLayout();
            // 
            // mainPanelControl
            // 
            this.mainPanelControl.BorderStyle = BorderStyles.NoBorder;
            resources.ApplyResources(this.mainPanelControl, "mainPanelControl");
            this.mainPanelControl.Name = "mainPanelControl";
            // 
            // titleLabelControl
            // 
            this.titleLabelControl.Appearance.BackColor = ((Color)(resources.GetObject("titleLabelControl.Appearance.BackColor")));
            this.titleLabelControl.Appearance.BackColor2 = ((Color)(resources.GetObject("titleLabelControl.Appearance.BackColor2")));
            this.titleLabelControl.Appearance.Font = ((Font)(resources.GetObject("titleLabelControl.Appearance.Font")));
            this.titleLabelControl.Appearance.Options.UseBackColor = true;
            this.titleLabelControl.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.titleLabelControl, "titleLabelControl");
            this.titleLabelControl.Name = "titleLabelControl";
            this.titleLabelControl.StyleController = this.pnlRootLayout;
            // 
            // subtitleLabelControl
            // 
            resources.ApplyResources(this.subtitleLabelControl, "subtitleLabelControl");
            this.subtitleLabelControl.Name = "subtitleLabelControl";
            this.subtitleLabelControl.StyleController = this.pnlRootLayout;
            // 
            // okButton
            // 
            this.okButton.AutoWidthInLayoutControl = true;
            this.okButton.CausesValidation = false;
            this.okButton.DialogResult = DialogResult.OK;
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.StyleController = this.pnlRootLayout;
            // 
            // pnlRootLayout
            // 
            this.pnlRootLayout.AllowCustomization = false;
            this.pnlRootLayout.Controls.Add(this.subtitleLabelControl);
            this.pnlRootLayout.Controls.Add(this.titleLabelControl);
            this.pnlRootLayout.Controls.Add(this.cancelButton);
            this.pnlRootLayout.Controls.Add(this.okButton);
            this.pnlRootLayout.Controls.Add(this.backButton);
            this.pnlRootLayout.Controls.Add(this.nextButton);
            this.pnlRootLayout.Controls.Add(this.mainPanelControl);
            resources.ApplyResources(this.pnlRootLayout, "pnlRootLayout");
            this.pnlRootLayout.Name = "pnlRootLayout";
            this.pnlRootLayout.Root = this.lcRootLayoutGroup;
            // 
            // cancelButton
            // 
            this.cancelButton.AutoWidthInLayoutControl = true;
            this.cancelButton.CausesValidation = false;
            this.cancelButton.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.StyleController = this.pnlRootLayout;
            // 
            // backButton
            // 
            this.backButton.AutoWidthInLayoutControl = true;
            this.backButton.CausesValidation = false;
            resources.ApplyResources(this.backButton, "backButton");
            this.backButton.Name = "backButton";
            this.backButton.StyleController = this.pnlRootLayout;
            // 
            // nextButton
            // 
            this.nextButton.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.nextButton, "nextButton");
            this.nextButton.Name = "nextButton";
            this.nextButton.StyleController = this.pnlRootLayout;
            // 
            // lcRootLayoutGroup
            // 
            this.lcRootLayoutGroup.EnableIndentsWithoutBorders = DefaultBoolean.True;
            this.lcRootLayoutGroup.GroupBordersVisible = false;
            this.lcRootLayoutGroup.Items.AddRange(new BaseLayoutItem[] {
            this.lcMainPanelControl,
            this.lcLayoutGroupButtons,
            this.lcLayoutGroupTitle});
            this.lcRootLayoutGroup.Name = "lcRootLayoutGroup";
            this.lcRootLayoutGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.lcRootLayoutGroup.Size = new Size(551, 436);
            resources.ApplyResources(this.lcRootLayoutGroup, "lcRootLayoutGroup");
            this.lcRootLayoutGroup.TextVisible = false;
            // 
            // lcMainPanelControl
            // 
            this.lcMainPanelControl.Control = this.mainPanelControl;
            this.lcMainPanelControl.Location = new Point(0, 69);
            this.lcMainPanelControl.MinSize = new Size(5, 5);
            this.lcMainPanelControl.Name = "lcMainPanelControl";
            this.lcMainPanelControl.Size = new Size(551, 320);
            this.lcMainPanelControl.SizeConstraintsType = SizeConstraintsType.Custom;
            resources.ApplyResources(this.lcMainPanelControl, "lcMainPanelControl");
            this.lcMainPanelControl.TextSize = new Size(0, 0);
            this.lcMainPanelControl.TextVisible = false;
            // 
            // lcLayoutGroupButtons
            // 
            this.lcLayoutGroupButtons.Items.AddRange(new BaseLayoutItem[] {
            this.lcNextButton,
            this.lcOkButton,
            this.lcCancelButton,
            this.lcBackButton,
            this.lcEmptySpaceItemButtons});
            this.lcLayoutGroupButtons.Location = new Point(0, 389);
            this.lcLayoutGroupButtons.Name = "lcLayoutGroupButtons";
            this.lcLayoutGroupButtons.Size = new Size(551, 47);
            this.lcLayoutGroupButtons.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            resources.ApplyResources(this.lcLayoutGroupButtons, "lcLayoutGroupButtons");
            this.lcLayoutGroupButtons.TextVisible = false;
            // 
            // lcNextButton
            // 
            this.lcNextButton.Control = this.nextButton;
            this.lcNextButton.Location = new Point(294, 0);
            this.lcNextButton.Name = "lcNextButton";
            this.lcNextButton.Size = new Size(79, 27);
            resources.ApplyResources(this.lcNextButton, "lcNextButton");
            this.lcNextButton.TextSize = new Size(0, 0);
            this.lcNextButton.TextVisible = false;
            // 
            // lcOkButton
            // 
            this.lcOkButton.Control = this.okButton;
            this.lcOkButton.Location = new Point(373, 0);
            this.lcOkButton.Name = "lcOkButton";
            this.lcOkButton.Size = new Size(79, 27);
            resources.ApplyResources(this.lcOkButton, "lcOkButton");
            this.lcOkButton.TextSize = new Size(0, 0);
            this.lcOkButton.TextVisible = false;
            this.lcOkButton.Visibility = LayoutVisibility.Never;
            // 
            // lcCancelButton
            // 
            this.lcCancelButton.Control = this.cancelButton;
            this.lcCancelButton.Location = new Point(452, 0);
            this.lcCancelButton.Name = "lcCancelButton";
            this.lcCancelButton.Size = new Size(79, 27);
            resources.ApplyResources(this.lcCancelButton, "lcCancelButton");
            this.lcCancelButton.TextSize = new Size(0, 0);
            this.lcCancelButton.TextVisible = false;
            // 
            // lcBackButton
            // 
            this.lcBackButton.Control = this.backButton;
            this.lcBackButton.Location = new Point(215, 0);
            this.lcBackButton.Name = "lcBackButton";
            this.lcBackButton.Size = new Size(79, 27);
            resources.ApplyResources(this.lcBackButton, "lcBackButton");
            this.lcBackButton.TextSize = new Size(0, 0);
            this.lcBackButton.TextVisible = false;
            // 
            // lcEmptySpaceItemButtons
            // 
            this.lcEmptySpaceItemButtons.AllowHotTrack = false;
            this.lcEmptySpaceItemButtons.Location = new Point(0, 0);
            this.lcEmptySpaceItemButtons.Name = "lcEmptySpaceItemButtons";
            this.lcEmptySpaceItemButtons.Size = new Size(215, 27);
            resources.ApplyResources(this.lcEmptySpaceItemButtons, "lcEmptySpaceItemButtons");
            this.lcEmptySpaceItemButtons.TextSize = new Size(0, 0);
            // 
            // textEdit1
            // 
            resources.ApplyResources(this.textEdit1, "textEdit1");
            this.textEdit1.Name = "textEdit1";
            // 
            // lcTitleLabelControl
            // 
            this.lcTitleLabelControl.Control = this.titleLabelControl;
            this.lcTitleLabelControl.Location = new Point(0, 0);
            this.lcTitleLabelControl.Name = "lcTitleLabelControl";
            this.lcTitleLabelControl.Size = new Size(531, 19);
            resources.ApplyResources(this.lcTitleLabelControl, "lcTitleLabelControl");
            this.lcTitleLabelControl.TextSize = new Size(0, 0);
            this.lcTitleLabelControl.TextVisible = false;
            // 
            // lcSubtitleLabelControl
            // 
            this.lcSubtitleLabelControl.Control = this.subtitleLabelControl;
            this.lcSubtitleLabelControl.Location = new Point(0, 19);
            this.lcSubtitleLabelControl.Name = "lcSubtitleLabelControl";
            this.lcSubtitleLabelControl.Size = new Size(531, 30);
            this.lcSubtitleLabelControl.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            resources.ApplyResources(this.lcSubtitleLabelControl, "lcSubtitleLabelControl");
            this.lcSubtitleLabelControl.TextSize = new Size(0, 0);
            this.lcSubtitleLabelControl.TextVisible = false;
            // 
            // lcLayoutGroupTitle
            // 
            this.lcLayoutGroupTitle.Items.AddRange(new BaseLayoutItem[] {
            this.lcTitleLabelControl,
            this.lcSubtitleLabelControl});
            this.lcLayoutGroupTitle.Location = new Point(0, 0);
            this.lcLayoutGroupTitle.Name = "lcLayoutGroupTitle";
            this.lcLayoutGroupTitle.Size = new Size(551, 69);
            this.lcLayoutGroupTitle.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            resources.ApplyResources(this.lcLayoutGroupTitle, "lcLayoutGroupTitle");
            this.lcLayoutGroupTitle.TextVisible = false;
            // 
            // Wizard
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.pnlRootLayout);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Wizard";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            ((ISupportInitialize)(this.mainPanelControl)).EndInit();
            ((ISupportInitialize)(this.pnlRootLayout)).EndInit();
            this.pnlRootLayout.ResumeLayout(false);
            ((ISupportInitialize)(this.lcRootLayoutGroup)).EndInit();
            ((ISupportInitialize)(this.lcMainPanelControl)).EndInit();
            ((ISupportInitialize)(this.lcLayoutGroupButtons)).EndInit();
            ((ISupportInitialize)(this.lcNextButton)).EndInit();
            ((ISupportInitialize)(this.lcOkButton)).EndInit();
            ((ISupportInitialize)(this.lcCancelButton)).EndInit();
            ((ISupportInitialize)(this.lcBackButton)).EndInit();
            ((ISupportInitialize)(this.lcEmptySpaceItemButtons)).EndInit();
            ((ISupportInitialize)(this.textEdit1.Properties)).EndInit();
            ((ISupportInitialize)(this.lcTitleLabelControl)).EndInit();
            ((ISupportInitialize)(this.lcSubtitleLabelControl)).EndInit();
            ((ISupportInitialize)(this.lcLayoutGroupTitle)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
