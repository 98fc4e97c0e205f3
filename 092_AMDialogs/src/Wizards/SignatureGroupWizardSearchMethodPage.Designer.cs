namespace AM.Dialogs.Wizards
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraLayout;

    public class SignatureGroupWizardSearchMethodPage : XtraUserControl
    {
        private IContainer components;

        private CheckEdit radioSearchFolders;

        private CheckEdit radioExamineRunningProcess;

        private LayoutControl pnlRootLayout;

        private LayoutControlGroup lcRootLayoutGroup;

        private LayoutControlItem lcRadioExamineRunningProcess;

        private LayoutControlItem lcRadioSearchFolders;

        public SignatureGroupWizardSearchMethodPage()
        {
            this.InitializeComponent();
        }

        public CheckEdit ExamineProcessControl
        {
            get
            {
                return this.radioExamineRunningProcess;
            }
        }

        public CheckEdit SearchFoldersControl
        {
            get
            {
                return this.radioSearchFolders;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SignatureGroupWizardSearchMethodPage));
            this.radioSearchFolders = new CheckEdit();
            this.pnlRootLayout = new LayoutControl();
            this.radioExamineRunningProcess = new CheckEdit();
            this.lcRootLayoutGroup = new LayoutControlGroup();
            this.lcRadioExamineRunningProcess = new LayoutControlItem();
            this.lcRadioSearchFolders = new LayoutControlItem();
            ((ISupportInitialize)(this.radioSearchFolders.Properties)).BeginInit();
            ((ISupportInitialize)(this.pnlRootLayout)).BeginInit();
            this.pnlRootLayout.SuspendLayout();
            ((ISupportInitialize)(this.radioExamineRunningProcess.Properties)).BeginInit();
            ((ISupportInitialize)(this.lcRootLayoutGroup)).BeginInit();
            ((ISupportInitialize)(this.lcRadioExamineRunningProcess)).BeginInit();
            ((ISupportInitialize)(this.lcRadioSearchFolders)).BeginInit();
            base.SuspendLayout();
            this.radioSearchFolders.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.radioSearchFolders, "radioSearchFolders");
            this.radioSearchFolders.Name = "radioSearchFolders";
            this.radioSearchFolders.Properties.Caption = resources.GetString("radioSearchFolders.Properties.Caption");
            this.radioSearchFolders.Properties.CheckStyle = CheckStyles.Radio;
            this.radioSearchFolders.Properties.RadioGroupIndex = 1;
            this.radioSearchFolders.StyleController = this.pnlRootLayout;
            this.pnlRootLayout.AllowCustomization = false;
            this.pnlRootLayout.Controls.Add(this.radioExamineRunningProcess);
            this.pnlRootLayout.Controls.Add(this.radioSearchFolders);
            resources.ApplyResources(this.pnlRootLayout, "pnlRootLayout");
            this.pnlRootLayout.Name = "pnlRootLayout";
            this.pnlRootLayout.Root = this.lcRootLayoutGroup;
            this.radioExamineRunningProcess.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.radioExamineRunningProcess, "radioExamineRunningProcess");
            this.radioExamineRunningProcess.Name = "radioExamineRunningProcess";
            this.radioExamineRunningProcess.Properties.Caption = resources.GetString("radioExamineRunningProcess.Properties.Caption");
            this.radioExamineRunningProcess.Properties.CheckStyle = CheckStyles.Radio;
            this.radioExamineRunningProcess.Properties.RadioGroupIndex = 1;
            this.radioExamineRunningProcess.StyleController = this.pnlRootLayout;
            this.radioExamineRunningProcess.TabStop = false;
            this.lcRootLayoutGroup.EnableIndentsWithoutBorders = DefaultBoolean.True;
            this.lcRootLayoutGroup.GroupBordersVisible = false;
            this.lcRootLayoutGroup.Items.AddRange(new BaseLayoutItem[] { this.lcRadioExamineRunningProcess, this.lcRadioSearchFolders });
            this.lcRootLayoutGroup.Name = "lcRootLayoutGroup";
            this.lcRootLayoutGroup.Size = new System.Drawing.Size(428, 137);
            resources.ApplyResources(this.lcRootLayoutGroup, "lcRootLayoutGroup");
            this.lcRootLayoutGroup.TextVisible = false;
            this.lcRadioExamineRunningProcess.Control = this.radioExamineRunningProcess;
            this.lcRadioExamineRunningProcess.Location = new System.Drawing.Point(0, 39);
            this.lcRadioExamineRunningProcess.Name = "lcRadioExamineRunningProcess";
            this.lcRadioExamineRunningProcess.Size = new System.Drawing.Size(408, 78);
            this.lcRadioExamineRunningProcess.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 5, 0);
            resources.ApplyResources(this.lcRadioExamineRunningProcess, "lcRadioExamineRunningProcess");
            this.lcRadioExamineRunningProcess.TextLocation = Locations.Bottom;
            this.lcRadioExamineRunningProcess.TextSize = new System.Drawing.Size(388, 13);
            this.lcRadioSearchFolders.Control = this.radioSearchFolders;
            this.lcRadioSearchFolders.Location = new System.Drawing.Point(0, 0);
            this.lcRadioSearchFolders.Name = "lcRadioSearchFolders";
            this.lcRadioSearchFolders.Size = new System.Drawing.Size(408, 39);
            resources.ApplyResources(this.lcRadioSearchFolders, "lcRadioSearchFolders");
            this.lcRadioSearchFolders.TextLocation = Locations.Bottom;
            this.lcRadioSearchFolders.TextSize = new System.Drawing.Size(388, 13);
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.pnlRootLayout);
            this.Name = "SignatureGroupWizardSearchMethodPage";
            ((ISupportInitialize)(this.radioSearchFolders.Properties)).EndInit();
            ((ISupportInitialize)(this.pnlRootLayout)).EndInit();
            this.pnlRootLayout.ResumeLayout(false);
            ((ISupportInitialize)(this.radioExamineRunningProcess.Properties)).EndInit();
            ((ISupportInitialize)(this.lcRootLayoutGroup)).EndInit();
            ((ISupportInitialize)(this.lcRadioExamineRunningProcess)).EndInit();
            ((ISupportInitialize)(this.lcRadioSearchFolders)).EndInit();
            base.ResumeLayout(false);
        }
    }
}
