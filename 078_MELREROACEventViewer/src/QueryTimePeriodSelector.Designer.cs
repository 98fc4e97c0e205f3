namespace MELRERO.AC.EventViewer
{
    partial class QueryTimePeriodSelector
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MELRERO.AC.EventViewer.QueryTimePeriodSelector));
            this.pnlQueryTimePeriodSelector = new MELRERO.UI.UserControls.STLayoutControl();
            this.lblSpecifyTimeRange = new MELRERO.UI.UserControls.STLabel();
            this.dtpCustomTimeBegin = new MELRERO.UI.UserControls.STDateTimePicker();
            this.dtpCustomTimeEnd = new MELRERO.UI.UserControls.STDateTimePicker();
            this.btnCancel = new MELRERO.UI.UserControls.STSimpleButton();
            this.btnOk = new MELRERO.UI.UserControls.STSimpleButton();
            this.pnlRootLayout = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lciBtnOk = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciBtnCancel = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lciDtpCustomTimeEnd = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciDtpCustomTimeBegin = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciLblSpecify = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.pnlQueryTimePeriodSelector)).BeginInit();
            this.pnlQueryTimePeriodSelector.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtpCustomTimeBegin.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpCustomTimeBegin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpCustomTimeEnd.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpCustomTimeEnd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlRootLayout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBtnOk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBtnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciDtpCustomTimeEnd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciDtpCustomTimeBegin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLblSpecify)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlQueryTimePeriodSelector
            // 
            this.pnlQueryTimePeriodSelector.AllowCustomization = false;
            resources.ApplyResources(this.pnlQueryTimePeriodSelector, "pnlQueryTimePeriodSelector");
            this.pnlQueryTimePeriodSelector.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.pnlQueryTimePeriodSelector.Controls.Add(this.lblSpecifyTimeRange);
            this.pnlQueryTimePeriodSelector.Controls.Add(this.dtpCustomTimeBegin);
            this.pnlQueryTimePeriodSelector.Controls.Add(this.dtpCustomTimeEnd);
            this.pnlQueryTimePeriodSelector.Controls.Add(this.btnCancel);
            this.pnlQueryTimePeriodSelector.Controls.Add(this.btnOk);
            this.pnlQueryTimePeriodSelector.Name = "pnlQueryTimePeriodSelector";
            this.pnlQueryTimePeriodSelector.OptionsView.UseDefaultDragAndDropRendering = false;
            this.pnlQueryTimePeriodSelector.Root = this.pnlRootLayout;
            // 
            // lblSpecifyTimeRange
            // 
            resources.ApplyResources(this.lblSpecifyTimeRange, "lblSpecifyTimeRange");
            this.lblSpecifyTimeRange.Name = "lblSpecifyTimeRange";
            this.lblSpecifyTimeRange.StyleController = this.pnlQueryTimePeriodSelector;
            // 
            // dtpCustomTimeBegin
            // 
            resources.ApplyResources(this.dtpCustomTimeBegin, "dtpCustomTimeBegin");
            this.dtpCustomTimeBegin.Name = "dtpCustomTimeBegin";
            this.dtpCustomTimeBegin.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.dtpCustomTimeBegin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dtpCustomTimeBegin.Properties.Buttons"))))});
            this.dtpCustomTimeBegin.Properties.CalendarTimeEditing = DevExpress.Utils.DefaultBoolean.False;
            this.dtpCustomTimeBegin.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dtpCustomTimeBegin.Properties.CalendarTimeProperties.Buttons"))))});
            this.dtpCustomTimeBegin.Properties.EditFormat.FormatString = "G";
            this.dtpCustomTimeBegin.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dtpCustomTimeBegin.Properties.Mask.EditMask = resources.GetString("dtpCustomTimeBegin.Properties.Mask.EditMask");
            this.dtpCustomTimeBegin.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("dtpCustomTimeBegin.Properties.Mask.UseMaskAsDisplayFormat")));
            this.dtpCustomTimeBegin.StyleController = this.pnlQueryTimePeriodSelector;
            // 
            // dtpCustomTimeEnd
            // 
            resources.ApplyResources(this.dtpCustomTimeEnd, "dtpCustomTimeEnd");
            this.dtpCustomTimeEnd.Name = "dtpCustomTimeEnd";
            this.dtpCustomTimeEnd.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.dtpCustomTimeEnd.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dtpCustomTimeEnd.Properties.Buttons"))))});
            this.dtpCustomTimeEnd.Properties.CalendarTimeEditing = DevExpress.Utils.DefaultBoolean.False;
            this.dtpCustomTimeEnd.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dtpCustomTimeEnd.Properties.CalendarTimeProperties.Buttons"))))});
            this.dtpCustomTimeEnd.Properties.EditFormat.FormatString = "G";
            this.dtpCustomTimeEnd.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dtpCustomTimeEnd.Properties.Mask.EditMask = resources.GetString("dtpCustomTimeEnd.Properties.Mask.EditMask");
            this.dtpCustomTimeEnd.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("dtpCustomTimeEnd.Properties.Mask.UseMaskAsDisplayFormat")));
            this.dtpCustomTimeEnd.StyleController = this.pnlQueryTimePeriodSelector;
            // 
            // btnCancel
            // 
            this.btnCancel.AutoWidthInLayoutControl = true;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.StyleController = this.pnlQueryTimePeriodSelector;
            // 
            // btnOk
            // 
            this.btnOk.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.StyleController = this.pnlQueryTimePeriodSelector;
            // 
            // pnlRootLayout
            // 
            resources.ApplyResources(this.pnlRootLayout, "pnlRootLayout");
            this.pnlRootLayout.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.pnlRootLayout.GroupBordersVisible = false;
            this.pnlRootLayout.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciBtnOk,
            this.lciBtnCancel,
            this.emptySpaceItem2,
            this.lciDtpCustomTimeEnd,
            this.lciDtpCustomTimeBegin,
            this.lciLblSpecify});
            this.pnlRootLayout.Name = "pnlRootLayout";
            this.pnlRootLayout.OptionsItemText.TextToControlDistance = 10;
            this.pnlRootLayout.Size = new System.Drawing.Size(251, 114);
            this.pnlRootLayout.TextVisible = false;
            // 
            // lciBtnOk
            // 
            this.lciBtnOk.Control = this.btnOk;
            this.lciBtnOk.Location = new System.Drawing.Point(73, 65);
            this.lciBtnOk.Name = "lciBtnOk";
            this.lciBtnOk.Size = new System.Drawing.Size(79, 29);
            resources.ApplyResources(this.lciBtnOk, "lciBtnOk");
            this.lciBtnOk.TextSize = new System.Drawing.Size(0, 0);
            this.lciBtnOk.TextVisible = false;
            // 
            // lciBtnCancel
            // 
            this.lciBtnCancel.Control = this.btnCancel;
            this.lciBtnCancel.Location = new System.Drawing.Point(152, 65);
            this.lciBtnCancel.Name = "lciBtnCancel";
            this.lciBtnCancel.Size = new System.Drawing.Size(79, 29);
            resources.ApplyResources(this.lciBtnCancel, "lciBtnCancel");
            this.lciBtnCancel.TextSize = new System.Drawing.Size(0, 0);
            this.lciBtnCancel.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.Location = new System.Drawing.Point(0, 65);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(73, 29);
            resources.ApplyResources(this.emptySpaceItem2, "emptySpaceItem2");
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lciDtpCustomTimeEnd
            // 
            this.lciDtpCustomTimeEnd.Control = this.dtpCustomTimeEnd;
            this.lciDtpCustomTimeEnd.Location = new System.Drawing.Point(0, 41);
            this.lciDtpCustomTimeEnd.Name = "lciDtpCustomTimeEnd";
            this.lciDtpCustomTimeEnd.Size = new System.Drawing.Size(231, 24);
            this.lciDtpCustomTimeEnd.Spacing = new DevExpress.XtraLayout.Utils.Padding(18, 0, 0, 0);
            resources.ApplyResources(this.lciDtpCustomTimeEnd, "lciDtpCustomTimeEnd");
            this.lciDtpCustomTimeEnd.TextSize = new System.Drawing.Size(53, 13);
            // 
            // lciDtpCustomTimeBegin
            // 
            this.lciDtpCustomTimeBegin.Control = this.dtpCustomTimeBegin;
            this.lciDtpCustomTimeBegin.Location = new System.Drawing.Point(0, 17);
            this.lciDtpCustomTimeBegin.Name = "lciDtpCustomTimeBegin";
            this.lciDtpCustomTimeBegin.Size = new System.Drawing.Size(231, 24);
            this.lciDtpCustomTimeBegin.Spacing = new DevExpress.XtraLayout.Utils.Padding(18, 0, 0, 0);
            resources.ApplyResources(this.lciDtpCustomTimeBegin, "lciDtpCustomTimeBegin");
            this.lciDtpCustomTimeBegin.TextSize = new System.Drawing.Size(53, 13);
            // 
            // lciLblSpecify
            // 
            this.lciLblSpecify.Control = this.lblSpecifyTimeRange;
            this.lciLblSpecify.Location = new System.Drawing.Point(0, 0);
            this.lciLblSpecify.Name = "lciLblSpecify";
            this.lciLblSpecify.Size = new System.Drawing.Size(231, 17);
            this.lciLblSpecify.TextSize = new System.Drawing.Size(0, 0);
            this.lciLblSpecify.TextVisible = false;
            // 
            // QueryTimePeriodSelector
            // 
            this.AcceptButton = this.btnOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ControlBox = false;
            this.Controls.Add(this.pnlQueryTimePeriodSelector);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "QueryTimePeriodSelector";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.pnlQueryTimePeriodSelector)).EndInit();
            this.pnlQueryTimePeriodSelector.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dtpCustomTimeBegin.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpCustomTimeBegin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpCustomTimeEnd.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpCustomTimeEnd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlRootLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBtnOk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBtnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciDtpCustomTimeEnd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciDtpCustomTimeBegin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLblSpecify)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private UI.UserControls.STLayoutControl pnlQueryTimePeriodSelector;
        private UI.UserControls.STDateTimePicker dtpCustomTimeBegin;
        private UI.UserControls.STDateTimePicker dtpCustomTimeEnd;
        private UI.UserControls.STSimpleButton btnCancel;
        private DevExpress.XtraLayout.LayoutControlItem lciBtnCancel;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private UI.UserControls.STLayoutControlGroup pnlRootLayout;
        private DevExpress.XtraLayout.LayoutControlItem lciDtpCustomTimeEnd;
        private DevExpress.XtraLayout.LayoutControlItem lciDtpCustomTimeBegin;
        private UI.UserControls.STSimpleButton btnOk;
        private DevExpress.XtraLayout.LayoutControlItem lciBtnOk;
        private UI.UserControls.STLabel lblSpecifyTimeRange;
        private DevExpress.XtraLayout.LayoutControlItem lciLblSpecify;

    }
}
