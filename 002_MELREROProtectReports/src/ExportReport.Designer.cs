namespace MELRERO.Protect.Reports
{
    internal sealed partial class ExportReport
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportReport));
            this.btnExport = new MELRERO.UI.UserControls.STSimpleButton();
            this.pnlExportOptions = new MELRERO.UI.UserControls.STLayoutControl();
            this.lblCellMergingNote = new MELRERO.UI.UserControls.STLabel();
            this.chkUseDefaultPalette = new MELRERO.UI.UserControls.STCheckBox();
            this.chkUseCompression = new MELRERO.UI.UserControls.STCheckBox();
            this.chkCellMerging = new MELRERO.UI.UserControls.STCheckBox();
            this.chkRemoveVerticalSpace = new MELRERO.UI.UserControls.STCheckBox();
            this.chkPagination = new MELRERO.UI.UserControls.STCheckBox();
            this.cmbPagePaperSize = new MELRERO.UI.UserControls.STComboBox();
            this.cmbPageOrientation = new MELRERO.UI.UserControls.STComboBox();
            this.cmbOpenXmlStandard = new MELRERO.UI.UserControls.STComboBox();
            this.chkXlsMultiSheet = new MELRERO.UI.UserControls.STCheckBox();
            this.numMinRowHeight = new MELRERO.UI.UserControls.STNumericUpDown();
            this.numMinColumnWidth = new MELRERO.UI.UserControls.STNumericUpDown();
            this.cmbFileFormat = new MELRERO.UI.UserControls.STComboBox();
            this.chkXlsDisplayGridLines = new MELRERO.UI.UserControls.STCheckBox();
            this.chkXlsAutoRowHeight = new MELRERO.UI.UserControls.STCheckBox();
            this.btnCancel = new MELRERO.UI.UserControls.STSimpleButton();
            this.cmbExportFormat = new MELRERO.UI.UserControls.STComboBox();
            this.layoutControlGroup1 = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcExportFormat = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnCancel = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnExport = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.grpExcel = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcChkXlsAutoRowHeight = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcChkXlsDisplayGridLines = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcFileFormat = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcNumMinColumnWidth = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcNumMinRowHeight = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcChkXlsMultiSheet = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCmbOpenXmlStandard = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCmbPageOrientation = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCmbPagePaperSize = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcChkPagination = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcChkRemoveVerticalSpace = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcChkUseCompression = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcChkUseDefaultPalette = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcChkCellMerging = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblCellMergingNote = new DevExpress.XtraLayout.LayoutControlItem();
            this.lstFonts = new MELRERO.UI.UserControls.STCheckedListBox();
            ((System.ComponentModel.ISupportInitialize)(this.pnlExportOptions)).BeginInit();
            this.pnlExportOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkUseDefaultPalette.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUseCompression.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCellMerging.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkRemoveVerticalSpace.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPagination.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPagePaperSize.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPageOrientation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbOpenXmlStandard.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkXlsMultiSheet.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMinRowHeight.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMinColumnWidth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFileFormat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkXlsDisplayGridLines.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkXlsAutoRowHeight.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbExportFormat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcExportFormat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnExport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpExcel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkXlsAutoRowHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkXlsDisplayGridLines)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcFileFormat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcNumMinColumnWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcNumMinRowHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkXlsMultiSheet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCmbOpenXmlStandard)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCmbPageOrientation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCmbPagePaperSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkPagination)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkRemoveVerticalSpace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkUseCompression)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkUseDefaultPalette)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkCellMerging)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblCellMergingNote)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstFonts)).BeginInit();
            this.SuspendLayout();
            // 
            // btnExport
            // 
            this.btnExport.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnExport, "btnExport");
            this.btnExport.Name = "btnExport";
            this.btnExport.StyleController = this.pnlExportOptions;
            this.btnExport.Click += new System.EventHandler(this.BtnExportClick);
            // 
            // pnlExportOptions
            // 
            this.pnlExportOptions.AllowCustomization = false;
            resources.ApplyResources(this.pnlExportOptions, "pnlExportOptions");
            this.pnlExportOptions.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.pnlExportOptions.Controls.Add(this.lblCellMergingNote);
            this.pnlExportOptions.Controls.Add(this.chkUseDefaultPalette);
            this.pnlExportOptions.Controls.Add(this.chkUseCompression);
            this.pnlExportOptions.Controls.Add(this.chkCellMerging);
            this.pnlExportOptions.Controls.Add(this.chkRemoveVerticalSpace);
            this.pnlExportOptions.Controls.Add(this.chkPagination);
            this.pnlExportOptions.Controls.Add(this.cmbPagePaperSize);
            this.pnlExportOptions.Controls.Add(this.cmbPageOrientation);
            this.pnlExportOptions.Controls.Add(this.cmbOpenXmlStandard);
            this.pnlExportOptions.Controls.Add(this.chkXlsMultiSheet);
            this.pnlExportOptions.Controls.Add(this.numMinRowHeight);
            this.pnlExportOptions.Controls.Add(this.numMinColumnWidth);
            this.pnlExportOptions.Controls.Add(this.cmbFileFormat);
            this.pnlExportOptions.Controls.Add(this.chkXlsDisplayGridLines);
            this.pnlExportOptions.Controls.Add(this.chkXlsAutoRowHeight);
            this.pnlExportOptions.Controls.Add(this.btnExport);
            this.pnlExportOptions.Controls.Add(this.btnCancel);
            this.pnlExportOptions.Controls.Add(this.cmbExportFormat);
            this.pnlExportOptions.Name = "pnlExportOptions";
            this.pnlExportOptions.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1571, 356, 250, 350);
            this.pnlExportOptions.Root = this.layoutControlGroup1;
            // 
            // lblCellMergingNote
            // 
            resources.ApplyResources(this.lblCellMergingNote, "lblCellMergingNote");
            this.lblCellMergingNote.Name = "lblCellMergingNote";
            this.lblCellMergingNote.StyleController = this.pnlExportOptions;
            // 
            // chkUseDefaultPalette
            // 
            this.chkUseDefaultPalette.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.chkUseDefaultPalette, "chkUseDefaultPalette");
            this.chkUseDefaultPalette.Name = "chkUseDefaultPalette";
            this.chkUseDefaultPalette.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkUseDefaultPalette.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.chkUseDefaultPalette.Properties.Appearance.Options.UseBackColor = true;
            this.chkUseDefaultPalette.Properties.AutoWidth = true;
            this.chkUseDefaultPalette.Properties.Caption = resources.GetString("chkUseDefaultPalette.Properties.Caption");
            this.chkUseDefaultPalette.StyleController = this.pnlExportOptions;
            // 
            // chkUseCompression
            // 
            this.chkUseCompression.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.chkUseCompression, "chkUseCompression");
            this.chkUseCompression.Name = "chkUseCompression";
            this.chkUseCompression.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkUseCompression.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.chkUseCompression.Properties.Appearance.Options.UseBackColor = true;
            this.chkUseCompression.Properties.AutoWidth = true;
            this.chkUseCompression.Properties.Caption = resources.GetString("chkUseCompression.Properties.Caption");
            this.chkUseCompression.StyleController = this.pnlExportOptions;
            // 
            // chkCellMerging
            // 
            this.chkCellMerging.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.chkCellMerging, "chkCellMerging");
            this.chkCellMerging.Name = "chkCellMerging";
            this.chkCellMerging.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkCellMerging.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.chkCellMerging.Properties.Appearance.Options.UseBackColor = true;
            this.chkCellMerging.Properties.AutoWidth = true;
            this.chkCellMerging.Properties.Caption = resources.GetString("chkCellMerging.Properties.Caption");
            this.chkCellMerging.StyleController = this.pnlExportOptions;
            // 
            // chkRemoveVerticalSpace
            // 
            this.chkRemoveVerticalSpace.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.chkRemoveVerticalSpace, "chkRemoveVerticalSpace");
            this.chkRemoveVerticalSpace.Name = "chkRemoveVerticalSpace";
            this.chkRemoveVerticalSpace.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkRemoveVerticalSpace.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.chkRemoveVerticalSpace.Properties.Appearance.Options.UseBackColor = true;
            this.chkRemoveVerticalSpace.Properties.AutoWidth = true;
            this.chkRemoveVerticalSpace.Properties.Caption = resources.GetString("chkRemoveVerticalSpace.Properties.Caption");
            this.chkRemoveVerticalSpace.StyleController = this.pnlExportOptions;
            // 
            // chkPagination
            // 
            this.chkPagination.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.chkPagination, "chkPagination");
            this.chkPagination.Name = "chkPagination";
            this.chkPagination.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkPagination.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.chkPagination.Properties.Appearance.Options.UseBackColor = true;
            this.chkPagination.Properties.AutoWidth = true;
            this.chkPagination.Properties.Caption = resources.GetString("chkPagination.Properties.Caption");
            this.chkPagination.StyleController = this.pnlExportOptions;
            // 
            // cmbPagePaperSize
            // 
            resources.ApplyResources(this.cmbPagePaperSize, "cmbPagePaperSize");
            this.cmbPagePaperSize.Name = "cmbPagePaperSize";
            this.cmbPagePaperSize.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cmbPagePaperSize.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cmbPagePaperSize.Properties.Buttons"))))});
            this.cmbPagePaperSize.Properties.PopupSizeable = true;
            this.cmbPagePaperSize.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cmbPagePaperSize.StyleController = this.pnlExportOptions;
            // 
            // cmbPageOrientation
            // 
            resources.ApplyResources(this.cmbPageOrientation, "cmbPageOrientation");
            this.cmbPageOrientation.Name = "cmbPageOrientation";
            this.cmbPageOrientation.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cmbPageOrientation.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cmbPageOrientation.Properties.Buttons"))))});
            this.cmbPageOrientation.Properties.PopupSizeable = true;
            this.cmbPageOrientation.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cmbPageOrientation.StyleController = this.pnlExportOptions;
            // 
            // cmbOpenXmlStandard
            // 
            resources.ApplyResources(this.cmbOpenXmlStandard, "cmbOpenXmlStandard");
            this.cmbOpenXmlStandard.Name = "cmbOpenXmlStandard";
            this.cmbOpenXmlStandard.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cmbOpenXmlStandard.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cmbOpenXmlStandard.Properties.Buttons"))))});
            this.cmbOpenXmlStandard.Properties.PopupSizeable = true;
            this.cmbOpenXmlStandard.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cmbOpenXmlStandard.StyleController = this.pnlExportOptions;
            // 
            // chkXlsMultiSheet
            // 
            this.chkXlsMultiSheet.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.chkXlsMultiSheet, "chkXlsMultiSheet");
            this.chkXlsMultiSheet.Name = "chkXlsMultiSheet";
            this.chkXlsMultiSheet.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkXlsMultiSheet.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.chkXlsMultiSheet.Properties.Appearance.Options.UseBackColor = true;
            this.chkXlsMultiSheet.Properties.AutoWidth = true;
            this.chkXlsMultiSheet.Properties.Caption = resources.GetString("chkXlsMultiSheet.Properties.Caption");
            this.chkXlsMultiSheet.StyleController = this.pnlExportOptions;
            // 
            // numMinRowHeight
            // 
            resources.ApplyResources(this.numMinRowHeight, "numMinRowHeight");
            this.numMinRowHeight.Name = "numMinRowHeight";
            this.numMinRowHeight.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("numMinRowHeight.Properties.Buttons"))))});
            this.numMinRowHeight.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.numMinRowHeight.Properties.Mask.EditMask = resources.GetString("numMinRowHeight.Properties.Mask.EditMask");
            this.numMinRowHeight.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("numMinRowHeight.Properties.Mask.UseMaskAsDisplayFormat")));
            this.numMinRowHeight.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numMinRowHeight.StyleController = this.pnlExportOptions;
            this.numMinRowHeight.Value = 0D;
            // 
            // numMinColumnWidth
            // 
            resources.ApplyResources(this.numMinColumnWidth, "numMinColumnWidth");
            this.numMinColumnWidth.Name = "numMinColumnWidth";
            this.numMinColumnWidth.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("numMinColumnWidth.Properties.Buttons"))))});
            this.numMinColumnWidth.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.numMinColumnWidth.Properties.Mask.EditMask = resources.GetString("numMinColumnWidth.Properties.Mask.EditMask");
            this.numMinColumnWidth.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("numMinColumnWidth.Properties.Mask.UseMaskAsDisplayFormat")));
            this.numMinColumnWidth.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numMinColumnWidth.StyleController = this.pnlExportOptions;
            this.numMinColumnWidth.Value = 0D;
            // 
            // cmbFileFormat
            // 
            resources.ApplyResources(this.cmbFileFormat, "cmbFileFormat");
            this.cmbFileFormat.Name = "cmbFileFormat";
            this.cmbFileFormat.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cmbFileFormat.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cmbFileFormat.Properties.Buttons"))))});
            this.cmbFileFormat.Properties.PopupSizeable = true;
            this.cmbFileFormat.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cmbFileFormat.StyleController = this.pnlExportOptions;
            // 
            // chkXlsDisplayGridLines
            // 
            this.chkXlsDisplayGridLines.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.chkXlsDisplayGridLines, "chkXlsDisplayGridLines");
            this.chkXlsDisplayGridLines.Name = "chkXlsDisplayGridLines";
            this.chkXlsDisplayGridLines.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkXlsDisplayGridLines.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.chkXlsDisplayGridLines.Properties.Appearance.Options.UseBackColor = true;
            this.chkXlsDisplayGridLines.Properties.AutoWidth = true;
            this.chkXlsDisplayGridLines.Properties.Caption = resources.GetString("chkXlsDisplayGridLines.Properties.Caption");
            this.chkXlsDisplayGridLines.StyleController = this.pnlExportOptions;
            // 
            // chkXlsAutoRowHeight
            // 
            this.chkXlsAutoRowHeight.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.chkXlsAutoRowHeight, "chkXlsAutoRowHeight");
            this.chkXlsAutoRowHeight.Name = "chkXlsAutoRowHeight";
            this.chkXlsAutoRowHeight.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkXlsAutoRowHeight.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.chkXlsAutoRowHeight.Properties.Appearance.Options.UseBackColor = true;
            this.chkXlsAutoRowHeight.Properties.AutoWidth = true;
            this.chkXlsAutoRowHeight.Properties.Caption = resources.GetString("chkXlsAutoRowHeight.Properties.Caption");
            this.chkXlsAutoRowHeight.StyleController = this.pnlExportOptions;
            // 
            // btnCancel
            // 
            this.btnCancel.AutoWidthInLayoutControl = true;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.StyleController = this.pnlExportOptions;
            this.btnCancel.Click += new System.EventHandler(this.BtnCancelClick);
            // 
            // cmbExportFormat
            // 
            resources.ApplyResources(this.cmbExportFormat, "cmbExportFormat");
            this.cmbExportFormat.Name = "cmbExportFormat";
            this.cmbExportFormat.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cmbExportFormat.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cmbExportFormat.Properties.Buttons"))))});
            this.cmbExportFormat.Properties.PopupFormMinSize = new System.Drawing.Size(300, 40);
            this.cmbExportFormat.Properties.PopupSizeable = true;
            this.cmbExportFormat.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cmbExportFormat.StyleController = this.pnlExportOptions;
            // 
            // layoutControlGroup1
            // 
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcExportFormat,
            this.lcBtnCancel,
            this.lcBtnExport,
            this.emptySpaceItem1,
            this.emptySpaceItem2,
            this.grpExcel});
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(387, 496);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // lcExportFormat
            // 
            this.lcExportFormat.Control = this.cmbExportFormat;
            this.lcExportFormat.Location = new System.Drawing.Point(0, 0);
            this.lcExportFormat.Name = "lcExportFormat";
            this.lcExportFormat.Size = new System.Drawing.Size(367, 40);
            resources.ApplyResources(this.lcExportFormat, "lcExportFormat");
            this.lcExportFormat.TextLocation = DevExpress.Utils.Locations.Top;
            this.lcExportFormat.TextSize = new System.Drawing.Size(150, 13);
            // 
            // lcBtnCancel
            // 
            this.lcBtnCancel.Control = this.btnCancel;
            this.lcBtnCancel.Location = new System.Drawing.Point(288, 449);
            this.lcBtnCancel.Name = "lcBtnCancel";
            this.lcBtnCancel.Size = new System.Drawing.Size(79, 27);
            this.lcBtnCancel.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnCancel.TextVisible = false;
            // 
            // lcBtnExport
            // 
            this.lcBtnExport.Control = this.btnExport;
            this.lcBtnExport.Location = new System.Drawing.Point(209, 449);
            this.lcBtnExport.Name = "lcBtnExport";
            this.lcBtnExport.Size = new System.Drawing.Size(79, 27);
            this.lcBtnExport.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnExport.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 449);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(209, 27);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.Location = new System.Drawing.Point(0, 439);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(367, 10);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // grpExcel
            // 
            resources.ApplyResources(this.grpExcel, "grpExcel");
            this.grpExcel.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcChkXlsAutoRowHeight,
            this.lcChkXlsDisplayGridLines,
            this.lcFileFormat,
            this.lcNumMinColumnWidth,
            this.lcNumMinRowHeight,
            this.lcChkXlsMultiSheet,
            this.lcCmbOpenXmlStandard,
            this.lcCmbPageOrientation,
            this.lcCmbPagePaperSize,
            this.lcChkPagination,
            this.lcChkRemoveVerticalSpace,
            this.lcChkUseCompression,
            this.lcChkUseDefaultPalette,
            this.lcChkCellMerging,
            this.lcLblCellMergingNote});
            this.grpExcel.Location = new System.Drawing.Point(0, 40);
            this.grpExcel.Name = "grpExcel";
            this.grpExcel.Size = new System.Drawing.Size(367, 399);
            // 
            // lcChkXlsAutoRowHeight
            // 
            this.lcChkXlsAutoRowHeight.Control = this.chkXlsAutoRowHeight;
            this.lcChkXlsAutoRowHeight.Location = new System.Drawing.Point(0, 0);
            this.lcChkXlsAutoRowHeight.Name = "lcChkXlsAutoRowHeight";
            this.lcChkXlsAutoRowHeight.Size = new System.Drawing.Size(343, 24);
            this.lcChkXlsAutoRowHeight.TextSize = new System.Drawing.Size(0, 0);
            this.lcChkXlsAutoRowHeight.TextVisible = false;
            // 
            // lcChkXlsDisplayGridLines
            // 
            this.lcChkXlsDisplayGridLines.Control = this.chkXlsDisplayGridLines;
            this.lcChkXlsDisplayGridLines.Location = new System.Drawing.Point(0, 24);
            this.lcChkXlsDisplayGridLines.Name = "lcChkXlsDisplayGridLines";
            this.lcChkXlsDisplayGridLines.Size = new System.Drawing.Size(343, 24);
            this.lcChkXlsDisplayGridLines.TextSize = new System.Drawing.Size(0, 0);
            this.lcChkXlsDisplayGridLines.TextVisible = false;
            // 
            // lcFileFormat
            // 
            this.lcFileFormat.Control = this.cmbFileFormat;
            this.lcFileFormat.Location = new System.Drawing.Point(0, 48);
            this.lcFileFormat.Name = "lcFileFormat";
            this.lcFileFormat.Size = new System.Drawing.Size(343, 24);
            resources.ApplyResources(this.lcFileFormat, "lcFileFormat");
            this.lcFileFormat.TextSize = new System.Drawing.Size(150, 13);
            // 
            // lcNumMinColumnWidth
            // 
            this.lcNumMinColumnWidth.Control = this.numMinColumnWidth;
            this.lcNumMinColumnWidth.Location = new System.Drawing.Point(0, 72);
            this.lcNumMinColumnWidth.Name = "lcNumMinColumnWidth";
            this.lcNumMinColumnWidth.Size = new System.Drawing.Size(343, 24);
            resources.ApplyResources(this.lcNumMinColumnWidth, "lcNumMinColumnWidth");
            this.lcNumMinColumnWidth.TextSize = new System.Drawing.Size(150, 13);
            // 
            // lcNumMinRowHeight
            // 
            this.lcNumMinRowHeight.Control = this.numMinRowHeight;
            this.lcNumMinRowHeight.Location = new System.Drawing.Point(0, 96);
            this.lcNumMinRowHeight.Name = "lcNumMinRowHeight";
            this.lcNumMinRowHeight.Size = new System.Drawing.Size(343, 24);
            resources.ApplyResources(this.lcNumMinRowHeight, "lcNumMinRowHeight");
            this.lcNumMinRowHeight.TextSize = new System.Drawing.Size(150, 13);
            // 
            // lcChkXlsMultiSheet
            // 
            this.lcChkXlsMultiSheet.Control = this.chkXlsMultiSheet;
            this.lcChkXlsMultiSheet.Location = new System.Drawing.Point(0, 120);
            this.lcChkXlsMultiSheet.Name = "lcChkXlsMultiSheet";
            this.lcChkXlsMultiSheet.Size = new System.Drawing.Size(343, 24);
            this.lcChkXlsMultiSheet.TextSize = new System.Drawing.Size(0, 0);
            this.lcChkXlsMultiSheet.TextVisible = false;
            // 
            // lcCmbOpenXmlStandard
            // 
            this.lcCmbOpenXmlStandard.Control = this.cmbOpenXmlStandard;
            this.lcCmbOpenXmlStandard.Location = new System.Drawing.Point(0, 144);
            this.lcCmbOpenXmlStandard.Name = "lcCmbOpenXmlStandard";
            this.lcCmbOpenXmlStandard.Size = new System.Drawing.Size(343, 24);
            resources.ApplyResources(this.lcCmbOpenXmlStandard, "lcCmbOpenXmlStandard");
            this.lcCmbOpenXmlStandard.TextSize = new System.Drawing.Size(150, 13);
            // 
            // lcCmbPageOrientation
            // 
            this.lcCmbPageOrientation.Control = this.cmbPageOrientation;
            this.lcCmbPageOrientation.Location = new System.Drawing.Point(0, 168);
            this.lcCmbPageOrientation.Name = "lcCmbPageOrientation";
            this.lcCmbPageOrientation.Size = new System.Drawing.Size(343, 24);
            resources.ApplyResources(this.lcCmbPageOrientation, "lcCmbPageOrientation");
            this.lcCmbPageOrientation.TextSize = new System.Drawing.Size(150, 13);
            // 
            // lcCmbPagePaperSize
            // 
            this.lcCmbPagePaperSize.Control = this.cmbPagePaperSize;
            this.lcCmbPagePaperSize.Location = new System.Drawing.Point(0, 192);
            this.lcCmbPagePaperSize.Name = "lcCmbPagePaperSize";
            this.lcCmbPagePaperSize.Size = new System.Drawing.Size(343, 24);
            resources.ApplyResources(this.lcCmbPagePaperSize, "lcCmbPagePaperSize");
            this.lcCmbPagePaperSize.TextSize = new System.Drawing.Size(150, 13);
            // 
            // lcChkPagination
            // 
            this.lcChkPagination.Control = this.chkPagination;
            this.lcChkPagination.Location = new System.Drawing.Point(0, 216);
            this.lcChkPagination.Name = "lcChkPagination";
            this.lcChkPagination.Size = new System.Drawing.Size(343, 24);
            this.lcChkPagination.TextSize = new System.Drawing.Size(0, 0);
            this.lcChkPagination.TextVisible = false;
            // 
            // lcChkRemoveVerticalSpace
            // 
            this.lcChkRemoveVerticalSpace.Control = this.chkRemoveVerticalSpace;
            this.lcChkRemoveVerticalSpace.Location = new System.Drawing.Point(0, 240);
            this.lcChkRemoveVerticalSpace.Name = "lcChkRemoveVerticalSpace";
            this.lcChkRemoveVerticalSpace.Size = new System.Drawing.Size(343, 24);
            this.lcChkRemoveVerticalSpace.TextSize = new System.Drawing.Size(0, 0);
            this.lcChkRemoveVerticalSpace.TextVisible = false;
            // 
            // lcChkUseCompression
            // 
            this.lcChkUseCompression.Control = this.chkUseCompression;
            this.lcChkUseCompression.Location = new System.Drawing.Point(0, 264);
            this.lcChkUseCompression.Name = "lcChkUseCompression";
            this.lcChkUseCompression.Size = new System.Drawing.Size(343, 24);
            this.lcChkUseCompression.TextSize = new System.Drawing.Size(0, 0);
            this.lcChkUseCompression.TextVisible = false;
            // 
            // lcChkUseDefaultPalette
            // 
            this.lcChkUseDefaultPalette.Control = this.chkUseDefaultPalette;
            this.lcChkUseDefaultPalette.Location = new System.Drawing.Point(0, 288);
            this.lcChkUseDefaultPalette.Name = "lcChkUseDefaultPalette";
            this.lcChkUseDefaultPalette.Size = new System.Drawing.Size(343, 24);
            this.lcChkUseDefaultPalette.TextSize = new System.Drawing.Size(0, 0);
            this.lcChkUseDefaultPalette.TextVisible = false;
            // 
            // lcChkCellMerging
            // 
            this.lcChkCellMerging.Control = this.chkCellMerging;
            this.lcChkCellMerging.Location = new System.Drawing.Point(0, 312);
            this.lcChkCellMerging.Name = "lcChkCellMerging";
            this.lcChkCellMerging.Size = new System.Drawing.Size(343, 24);
            this.lcChkCellMerging.TextSize = new System.Drawing.Size(0, 0);
            this.lcChkCellMerging.TextVisible = false;
            // 
            // lcLblCellMergingNote
            // 
            this.lcLblCellMergingNote.Control = this.lblCellMergingNote;
            this.lcLblCellMergingNote.Location = new System.Drawing.Point(0, 336);
            this.lcLblCellMergingNote.Name = "lcLblCellMergingNote";
            this.lcLblCellMergingNote.Size = new System.Drawing.Size(343, 17);
            this.lcLblCellMergingNote.Spacing = new DevExpress.XtraLayout.Utils.Padding(20, 0, 0, 0);
            this.lcLblCellMergingNote.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblCellMergingNote.TextVisible = false;
            // 
            // lstFonts
            // 
            this.lstFonts.CheckOnClick = true;
            resources.ApplyResources(this.lstFonts, "lstFonts");
            this.lstFonts.Name = "lstFonts";
            this.lstFonts.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            // 
            // ExportReport
            // 
            this.AcceptButton = this.btnExport;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.pnlExportOptions);
            this.IconOptions.ShowIcon = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExportReport";
            ((System.ComponentModel.ISupportInitialize)(this.pnlExportOptions)).EndInit();
            this.pnlExportOptions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkUseDefaultPalette.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUseCompression.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCellMerging.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkRemoveVerticalSpace.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPagination.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPagePaperSize.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPageOrientation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbOpenXmlStandard.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkXlsMultiSheet.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMinRowHeight.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMinColumnWidth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFileFormat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkXlsDisplayGridLines.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkXlsAutoRowHeight.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbExportFormat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcExportFormat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnExport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpExcel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkXlsAutoRowHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkXlsDisplayGridLines)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcFileFormat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcNumMinColumnWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcNumMinRowHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkXlsMultiSheet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCmbOpenXmlStandard)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCmbPageOrientation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCmbPagePaperSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkPagination)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkRemoveVerticalSpace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkUseCompression)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkUseDefaultPalette)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkCellMerging)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblCellMergingNote)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstFonts)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private MELRERO.UI.UserControls.STSimpleButton btnCancel;
        private MELRERO.UI.UserControls.STSimpleButton btnExport;
        private MELRERO.UI.UserControls.STCheckedListBox lstFonts;
        private MELRERO.UI.UserControls.STComboBox cmbExportFormat;
        private MELRERO.UI.UserControls.STLayoutControl pnlExportOptions;
        private MELRERO.UI.UserControls.STLayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem lcExportFormat;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnCancel;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnExport;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private MELRERO.UI.UserControls.STCheckBox chkXlsAutoRowHeight;
        private MELRERO.UI.UserControls.STLayoutControlGroup grpExcel;
        private DevExpress.XtraLayout.LayoutControlItem lcChkXlsAutoRowHeight;
        private MELRERO.UI.UserControls.STCheckBox chkXlsDisplayGridLines;
        private DevExpress.XtraLayout.LayoutControlItem lcChkXlsDisplayGridLines;
        private MELRERO.UI.UserControls.STComboBox cmbFileFormat;
        private DevExpress.XtraLayout.LayoutControlItem lcFileFormat;
        private MELRERO.UI.UserControls.STNumericUpDown numMinRowHeight;
        private MELRERO.UI.UserControls.STNumericUpDown numMinColumnWidth;
        private DevExpress.XtraLayout.LayoutControlItem lcNumMinColumnWidth;
        private DevExpress.XtraLayout.LayoutControlItem lcNumMinRowHeight;
        private MELRERO.UI.UserControls.STCheckBox chkXlsMultiSheet;
        private DevExpress.XtraLayout.LayoutControlItem lcChkXlsMultiSheet;
        private MELRERO.UI.UserControls.STComboBox cmbOpenXmlStandard;
        private DevExpress.XtraLayout.LayoutControlItem lcCmbOpenXmlStandard;
        private MELRERO.UI.UserControls.STComboBox cmbPagePaperSize;
        private MELRERO.UI.UserControls.STComboBox cmbPageOrientation;
        private DevExpress.XtraLayout.LayoutControlItem lcCmbPageOrientation;
        private DevExpress.XtraLayout.LayoutControlItem lcCmbPagePaperSize;
        private MELRERO.UI.UserControls.STCheckBox chkPagination;
        private DevExpress.XtraLayout.LayoutControlItem lcChkPagination;
        private MELRERO.UI.UserControls.STCheckBox chkRemoveVerticalSpace;
        private DevExpress.XtraLayout.LayoutControlItem lcChkRemoveVerticalSpace;
        private MELRERO.UI.UserControls.STCheckBox chkUseDefaultPalette;
        private MELRERO.UI.UserControls.STCheckBox chkUseCompression;
        private MELRERO.UI.UserControls.STCheckBox chkCellMerging;
        private DevExpress.XtraLayout.LayoutControlItem lcChkCellMerging;
        private DevExpress.XtraLayout.LayoutControlItem lcChkUseCompression;
        private DevExpress.XtraLayout.LayoutControlItem lcChkUseDefaultPalette;
        private MELRERO.UI.UserControls.STLabel lblCellMergingNote;
        private DevExpress.XtraLayout.LayoutControlItem lcLblCellMergingNote;
    }
}
