namespace AM.Dialogs
{
    partial class ClientDeviceSelectionDialog
    {
        
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
     
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClientDeviceSelectionDialog));
            this.btnComputerNameCancel = new DevExpress.XtraEditors.SimpleButton();
            this.pnlDialogLayout = new DevExpress.XtraLayout.LayoutControl();
            this.labelExample2 = new DevExpress.XtraEditors.LabelControl();
            this.labelExample3 = new DevExpress.XtraEditors.LabelControl();
            this.labelExample4 = new DevExpress.XtraEditors.LabelControl();
            this.labelExample1 = new DevExpress.XtraEditors.LabelControl();
            this.labelExamples = new DevExpress.XtraEditors.LabelControl();
            this.labelComputerHeading = new DevExpress.XtraEditors.LabelControl();
            this.checkRegexIPMatch = new DevExpress.XtraEditors.CheckEdit();
            this.checkRegexHostMatch = new DevExpress.XtraEditors.CheckEdit();
            this.checkUseRegExpr = new DevExpress.XtraEditors.CheckEdit();
            this.tbComputer = new DevExpress.XtraEditors.ButtonEdit();
            this.btnComputerNameOK = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcCheckRegexIPMatch = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCheckRegexHostMatch = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCheckUseRegExpr = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcTbComputer = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLabelExample2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLabelExample3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLabelExample4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLabelComputerHeading = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLabelExamples = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLabelExample1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnComputerNameOK = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnComputerNameCancel = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcEmptySpace1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.errorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider();
            this.helpButton = new AM.Controls.HelpButton();
            this.lcHelpButton = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.pnlDialogLayout)).BeginInit();
            this.pnlDialogLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkRegexIPMatch.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkRegexHostMatch.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkUseRegExpr.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbComputer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCheckRegexIPMatch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCheckRegexHostMatch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCheckUseRegExpr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTbComputer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLabelExample2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLabelExample3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLabelExample4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLabelComputerHeading)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLabelExamples)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLabelExample1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnComputerNameOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnComputerNameCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcEmptySpace1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcHelpButton)).BeginInit();
            this.SuspendLayout();
            // btnComputerNameCancel
            this.btnComputerNameCancel.AutoWidthInLayoutControl = true;
            this.btnComputerNameCancel.CausesValidation = false;
            this.btnComputerNameCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnComputerNameCancel, "btnComputerNameCancel");
            this.btnComputerNameCancel.Name = "btnComputerNameCancel";
            this.btnComputerNameCancel.StyleController = this.pnlDialogLayout;
            // pnlDialogLayout
            this.pnlDialogLayout.AllowCustomization = false;
            resources.ApplyResources(this.pnlDialogLayout, "pnlDialogLayout");
            this.pnlDialogLayout.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.pnlDialogLayout.Controls.Add(this.helpButton);
            this.pnlDialogLayout.Controls.Add(this.labelExample2);
            this.pnlDialogLayout.Controls.Add(this.labelExample3);
            this.pnlDialogLayout.Controls.Add(this.labelExample4);
            this.pnlDialogLayout.Controls.Add(this.labelExample1);
            this.pnlDialogLayout.Controls.Add(this.labelExamples);
            this.pnlDialogLayout.Controls.Add(this.labelComputerHeading);
            this.pnlDialogLayout.Controls.Add(this.checkRegexIPMatch);
            this.pnlDialogLayout.Controls.Add(this.checkRegexHostMatch);
            this.pnlDialogLayout.Controls.Add(this.checkUseRegExpr);
            this.pnlDialogLayout.Controls.Add(this.tbComputer);
            this.pnlDialogLayout.Controls.Add(this.btnComputerNameOK);
            this.pnlDialogLayout.Controls.Add(this.btnComputerNameCancel);
            this.pnlDialogLayout.Name = "pnlDialogLayout";
            this.pnlDialogLayout.Root = this.layoutControlGroup1;
            // labelExample2
            this.labelExample2.AllowHtmlString = true;
            resources.ApplyResources(this.labelExample2, "labelExample2");
            this.labelExample2.Name = "labelExample2";
            this.labelExample2.StyleController = this.pnlDialogLayout;
            // labelExample3
            this.labelExample3.AllowHtmlString = true;
            resources.ApplyResources(this.labelExample3, "labelExample3");
            this.labelExample3.Name = "labelExample3";
            this.labelExample3.StyleController = this.pnlDialogLayout;
            // labelExample4
            this.labelExample4.AllowHtmlString = true;
            resources.ApplyResources(this.labelExample4, "labelExample4");
            this.labelExample4.Name = "labelExample4";
            this.labelExample4.StyleController = this.pnlDialogLayout;
            // labelExample1
            this.labelExample1.AllowHtmlString = true;
            resources.ApplyResources(this.labelExample1, "labelExample1");
            this.labelExample1.Name = "labelExample1";
            this.labelExample1.StyleController = this.pnlDialogLayout;
            // labelExamples
            this.labelExamples.AllowHtmlString = true;
            this.labelExamples.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelExamples.Appearance.Font")));
            this.labelExamples.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.labelExamples, "labelExamples");
            this.labelExamples.Name = "labelExamples";
            this.labelExamples.StyleController = this.pnlDialogLayout;
            // labelComputerHeading
            this.labelComputerHeading.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelComputerHeading.Appearance.Font")));
            this.labelComputerHeading.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.labelComputerHeading, "labelComputerHeading");
            this.labelComputerHeading.Name = "labelComputerHeading";
            this.labelComputerHeading.StyleController = this.pnlDialogLayout;
            // checkRegexIPMatch
            resources.ApplyResources(this.checkRegexIPMatch, "checkRegexIPMatch");
            this.checkRegexIPMatch.Name = "checkRegexIPMatch";
            this.checkRegexIPMatch.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.False;
            this.checkRegexIPMatch.Properties.Caption = resources.GetString("checkRegexIPMatch.Properties.Caption");
            this.checkRegexIPMatch.StyleController = this.pnlDialogLayout;
            // checkRegexHostMatch
            resources.ApplyResources(this.checkRegexHostMatch, "checkRegexHostMatch");
            this.checkRegexHostMatch.Name = "checkRegexHostMatch";
            this.checkRegexHostMatch.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.False;
            this.checkRegexHostMatch.Properties.Caption = resources.GetString("checkRegexHostMatch.Properties.Caption");
            this.checkRegexHostMatch.StyleController = this.pnlDialogLayout;
            // checkUseRegExpr
            resources.ApplyResources(this.checkUseRegExpr, "checkUseRegExpr");
            this.checkUseRegExpr.Name = "checkUseRegExpr";
            this.checkUseRegExpr.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.False;
            this.checkUseRegExpr.Properties.Caption = resources.GetString("checkUseRegExpr.Properties.Caption");
            this.checkUseRegExpr.StyleController = this.pnlDialogLayout;
            this.checkUseRegExpr.CheckedChanged += new System.EventHandler(this.UseRegExpr_CheckedChanged);
            // tbComputer
            resources.ApplyResources(this.tbComputer, "tbComputer");
            this.tbComputer.Name = "tbComputer";
            this.tbComputer.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.tbComputer.Properties.NullValuePrompt = resources.GetString("tbComputer.Properties.NullValuePrompt");
            this.tbComputer.StyleController = this.pnlDialogLayout;
            this.tbComputer.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.btnBrowseComputers_Click);
            // btnComputerNameOK
            this.btnComputerNameOK.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnComputerNameOK, "btnComputerNameOK");
            this.btnComputerNameOK.Name = "btnComputerNameOK";
            this.btnComputerNameOK.StyleController = this.pnlDialogLayout;
            this.btnComputerNameOK.Click += new System.EventHandler(this.btnComputerNameOK_Click);
            // layoutControlGroup1
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcCheckRegexIPMatch,
            this.lcCheckRegexHostMatch,
            this.lcCheckUseRegExpr,
            this.lcTbComputer,
            this.lcLabelExample2,
            this.lcLabelExample3,
            this.lcLabelExample4,
            this.lcLabelComputerHeading,
            this.lcLabelExamples,
            this.lcLabelExample1,
            this.lcBtnComputerNameOK,
            this.lcBtnComputerNameCancel,
            this.lcEmptySpace1,
            this.lcHelpButton});
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(675, 260);
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.TextVisible = false;
            // lcCheckRegexIPMatch
            this.lcCheckRegexIPMatch.Control = this.checkRegexIPMatch;
            this.lcCheckRegexIPMatch.Location = new System.Drawing.Point(0, 98);
            this.lcCheckRegexIPMatch.Name = "lcCheckRegexIPMatch";
            this.lcCheckRegexIPMatch.Size = new System.Drawing.Size(655, 23);
            this.lcCheckRegexIPMatch.Spacing = new DevExpress.XtraLayout.Utils.Padding(22, 0, 0, 0);
            resources.ApplyResources(this.lcCheckRegexIPMatch, "lcCheckRegexIPMatch");
            this.lcCheckRegexIPMatch.TextSize = new System.Drawing.Size(0, 0);
            this.lcCheckRegexIPMatch.TextVisible = false;
            // lcCheckRegexHostMatch
            this.lcCheckRegexHostMatch.Control = this.checkRegexHostMatch;
            this.lcCheckRegexHostMatch.Location = new System.Drawing.Point(0, 75);
            this.lcCheckRegexHostMatch.Name = "lcCheckRegexHostMatch";
            this.lcCheckRegexHostMatch.Size = new System.Drawing.Size(655, 23);
            this.lcCheckRegexHostMatch.Spacing = new DevExpress.XtraLayout.Utils.Padding(22, 0, 0, 0);
            resources.ApplyResources(this.lcCheckRegexHostMatch, "lcCheckRegexHostMatch");
            this.lcCheckRegexHostMatch.TextSize = new System.Drawing.Size(0, 0);
            this.lcCheckRegexHostMatch.TextVisible = false;
            // lcCheckUseRegExpr
            this.lcCheckUseRegExpr.Control = this.checkUseRegExpr;
            this.lcCheckUseRegExpr.Location = new System.Drawing.Point(0, 52);
            this.lcCheckUseRegExpr.Name = "lcCheckUseRegExpr";
            this.lcCheckUseRegExpr.Size = new System.Drawing.Size(655, 23);
            this.lcCheckUseRegExpr.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            resources.ApplyResources(this.lcCheckUseRegExpr, "lcCheckUseRegExpr");
            this.lcCheckUseRegExpr.TextSize = new System.Drawing.Size(0, 0);
            this.lcCheckUseRegExpr.TextVisible = false;
            // lcTbComputer
            this.lcTbComputer.Control = this.tbComputer;
            this.lcTbComputer.Location = new System.Drawing.Point(0, 28);
            this.lcTbComputer.Name = "lcTbComputer";
            this.lcTbComputer.Size = new System.Drawing.Size(655, 24);
            this.lcTbComputer.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            resources.ApplyResources(this.lcTbComputer, "lcTbComputer");
            this.lcTbComputer.TextSize = new System.Drawing.Size(0, 0);
            this.lcTbComputer.TextVisible = false;
            // lcLabelExample2
            this.lcLabelExample2.Control = this.labelExample2;
            this.lcLabelExample2.Location = new System.Drawing.Point(0, 162);
            this.lcLabelExample2.Name = "lcLabelExample2";
            this.lcLabelExample2.Size = new System.Drawing.Size(655, 17);
            this.lcLabelExample2.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            resources.ApplyResources(this.lcLabelExample2, "lcLabelExample2");
            this.lcLabelExample2.TextSize = new System.Drawing.Size(0, 0);
            this.lcLabelExample2.TextVisible = false;
            // lcLabelExample3
            this.lcLabelExample3.Control = this.labelExample3;
            this.lcLabelExample3.Location = new System.Drawing.Point(0, 179);
            this.lcLabelExample3.Name = "lcLabelExample3";
            this.lcLabelExample3.Size = new System.Drawing.Size(655, 17);
            this.lcLabelExample3.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            resources.ApplyResources(this.lcLabelExample3, "lcLabelExample3");
            this.lcLabelExample3.TextSize = new System.Drawing.Size(0, 0);
            this.lcLabelExample3.TextVisible = false;
            // lcLabelExample4
            this.lcLabelExample4.Control = this.labelExample4;
            this.lcLabelExample4.Location = new System.Drawing.Point(0, 196);
            this.lcLabelExample4.Name = "lcLabelExample4";
            this.lcLabelExample4.Size = new System.Drawing.Size(655, 17);
            this.lcLabelExample4.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            resources.ApplyResources(this.lcLabelExample4, "lcLabelExample4");
            this.lcLabelExample4.TextSize = new System.Drawing.Size(0, 0);
            this.lcLabelExample4.TextVisible = false;
            // lcLabelComputerHeading
            this.lcLabelComputerHeading.Control = this.labelComputerHeading;
            this.lcLabelComputerHeading.Location = new System.Drawing.Point(0, 0);
            this.lcLabelComputerHeading.Name = "lcLabelComputerHeading";
            this.lcLabelComputerHeading.Size = new System.Drawing.Size(60, 28);
            this.lcLabelComputerHeading.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 5, 0);
            resources.ApplyResources(this.lcLabelComputerHeading, "lcLabelComputerHeading");
            this.lcLabelComputerHeading.TextSize = new System.Drawing.Size(0, 0);
            this.lcLabelComputerHeading.TextVisible = false;
            // lcLabelExamples
            this.lcLabelExamples.Control = this.labelExamples;
            this.lcLabelExamples.Location = new System.Drawing.Point(0, 121);
            this.lcLabelExamples.Name = "lcLabelExamples";
            this.lcLabelExamples.Size = new System.Drawing.Size(655, 24);
            this.lcLabelExamples.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 5, 0);
            resources.ApplyResources(this.lcLabelExamples, "lcLabelExamples");
            this.lcLabelExamples.TextSize = new System.Drawing.Size(0, 0);
            this.lcLabelExamples.TextVisible = false;
            // lcLabelExample1
            this.lcLabelExample1.Control = this.labelExample1;
            this.lcLabelExample1.Location = new System.Drawing.Point(0, 145);
            this.lcLabelExample1.Name = "lcLabelExample1";
            this.lcLabelExample1.Size = new System.Drawing.Size(655, 17);
            this.lcLabelExample1.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            resources.ApplyResources(this.lcLabelExample1, "lcLabelExample1");
            this.lcLabelExample1.TextSize = new System.Drawing.Size(0, 0);
            this.lcLabelExample1.TextVisible = false;
            // lcBtnComputerNameOK
            this.lcBtnComputerNameOK.Control = this.btnComputerNameOK;
            this.lcBtnComputerNameOK.Location = new System.Drawing.Point(497, 213);
            this.lcBtnComputerNameOK.Name = "lcBtnComputerNameOK";
            this.lcBtnComputerNameOK.Size = new System.Drawing.Size(79, 27);
            resources.ApplyResources(this.lcBtnComputerNameOK, "lcBtnComputerNameOK");
            this.lcBtnComputerNameOK.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnComputerNameOK.TextVisible = false;
            // lcBtnComputerNameCancel
            this.lcBtnComputerNameCancel.Control = this.btnComputerNameCancel;
            this.lcBtnComputerNameCancel.Location = new System.Drawing.Point(576, 213);
            this.lcBtnComputerNameCancel.Name = "lcBtnComputerNameCancel";
            this.lcBtnComputerNameCancel.Size = new System.Drawing.Size(79, 27);
            resources.ApplyResources(this.lcBtnComputerNameCancel, "lcBtnComputerNameCancel");
            this.lcBtnComputerNameCancel.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnComputerNameCancel.TextVisible = false;
            // lcEmptySpace1
            this.lcEmptySpace1.AllowHotTrack = false;
            this.lcEmptySpace1.Location = new System.Drawing.Point(0, 213);
            this.lcEmptySpace1.Name = "lcEmptySpace1";
            this.lcEmptySpace1.Size = new System.Drawing.Size(497, 27);
            resources.ApplyResources(this.lcEmptySpace1, "lcEmptySpace1");
            this.lcEmptySpace1.TextSize = new System.Drawing.Size(0, 0);
            // errorProvider
            this.errorProvider.ContainerControl = this;
            // helpButton
            resources.ApplyResources(this.helpButton, "helpButton");
            this.helpButton.Name = "helpButton";
            this.helpButton.StyleController = this.pnlDialogLayout;
            this.helpButton.Click += new System.EventHandler(this.helpButton_Click);
            // lcHelpButton
            this.lcHelpButton.Control = this.helpButton;
            this.lcHelpButton.ControlAlignment = System.Drawing.ContentAlignment.TopRight;
            this.lcHelpButton.Location = new System.Drawing.Point(60, 0);
            this.lcHelpButton.Name = "lcHelpButton";
            this.lcHelpButton.Size = new System.Drawing.Size(595, 28);
            resources.ApplyResources(this.lcHelpButton, "lcHelpButton");
            this.lcHelpButton.TextSize = new System.Drawing.Size(0, 0);
            this.lcHelpButton.TextVisible = false;
            // ClientDeviceSelectionDialog
            this.AcceptButton = this.btnComputerNameOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnComputerNameCancel;
            this.Controls.Add(this.pnlDialogLayout);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = global::AM.Dialogs.DialogResources.Active_device_16;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ClientDeviceSelectionDialog";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.ClientDeviceSelectionDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pnlDialogLayout)).EndInit();
            this.pnlDialogLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkRegexIPMatch.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkRegexHostMatch.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkUseRegExpr.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbComputer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCheckRegexIPMatch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCheckRegexHostMatch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCheckUseRegExpr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTbComputer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLabelExample2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLabelExample3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLabelExample4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLabelComputerHeading)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLabelExamples)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLabelExample1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnComputerNameOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnComputerNameCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcEmptySpace1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcHelpButton)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.SimpleButton btnComputerNameCancel;
        private DevExpress.XtraEditors.SimpleButton btnComputerNameOK;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider errorProvider;
        private DevExpress.XtraEditors.ButtonEdit tbComputer;
        private DevExpress.XtraEditors.CheckEdit checkUseRegExpr;
        private DevExpress.XtraEditors.CheckEdit checkRegexIPMatch;
        private DevExpress.XtraEditors.CheckEdit checkRegexHostMatch;
        private DevExpress.XtraLayout.LayoutControl pnlDialogLayout;
        private DevExpress.XtraEditors.LabelControl labelExample2;
        private DevExpress.XtraEditors.LabelControl labelExample3;
        private DevExpress.XtraEditors.LabelControl labelExample4;
        private DevExpress.XtraEditors.LabelControl labelExample1;
        private DevExpress.XtraEditors.LabelControl labelExamples;
        private DevExpress.XtraEditors.LabelControl labelComputerHeading;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem lcCheckRegexIPMatch;
        private DevExpress.XtraLayout.LayoutControlItem lcCheckRegexHostMatch;
        private DevExpress.XtraLayout.LayoutControlItem lcCheckUseRegExpr;
        private DevExpress.XtraLayout.LayoutControlItem lcTbComputer;
        private DevExpress.XtraLayout.LayoutControlItem lcLabelExample2;
        private DevExpress.XtraLayout.LayoutControlItem lcLabelExample3;
        private DevExpress.XtraLayout.LayoutControlItem lcLabelExample4;
        private DevExpress.XtraLayout.LayoutControlItem lcLabelComputerHeading;
        private DevExpress.XtraLayout.LayoutControlItem lcLabelExamples;
        private DevExpress.XtraLayout.LayoutControlItem lcLabelExample1;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnComputerNameOK;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnComputerNameCancel;
        private DevExpress.XtraLayout.EmptySpaceItem lcEmptySpace1;
        private AM.Controls.HelpButton helpButton;
        private DevExpress.XtraLayout.LayoutControlItem lcHelpButton;
    }
}
