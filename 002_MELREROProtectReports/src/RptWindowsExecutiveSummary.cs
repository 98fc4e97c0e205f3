using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms.DataVisualization.Charting;
using DDCssLib;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document.Section;
using GrapeCity.ActiveReports.SectionReportModel;
using MELRERO.Core;
using MELRERO.Data.Configuration;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Protect.Reports.Properties;
using MELRERO.ReportEngine;
using MELRERO.UI.UserControls;
using SectionNewPage = GrapeCity.ActiveReports.SectionReportModel.NewPage;

namespace MELRERO.Protect.Reports
{
    using DatabaseConfiguration = MELRERO.Data.Configuration.DatabaseConfiguration;
    public sealed class RptWindowsExecutiveSummary : SectionReport, IReport
    {
        #region Designer

        [System.CodeDom.Compiler.GeneratedCodeAttribute("ActiveReports", "7.0")]
        public void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RptWindowsExecutiveSummary));
            GrapeCity.ActiveReports.Data.OleDBDataSource oleDBDataSource = new GrapeCity.ActiveReports.Data.OleDBDataSource();
            this.txtMachineGroupLabel = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtMachineGroup = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtScanTemplateLabel = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtScanTemplate = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtPatchGroupDesc = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtPatchGroup = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtScannedByLabel = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtXMLVersionLabel = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtMLVersion = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtXMLDateLabel = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtXMLDate = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtOverview = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtScannedBy = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.pctPatchStatus = new GrapeCity.ActiveReports.SectionReportModel.Picture();
            this.pctSeverityStatus = new GrapeCity.ActiveReports.SectionReportModel.Picture();
            this.pctTop10VulnerableMachines = new GrapeCity.ActiveReports.SectionReportModel.Picture();
            this.pctTop10MissingPatches = new GrapeCity.ActiveReports.SectionReportModel.Picture();
            this.pctScanStatus = new GrapeCity.ActiveReports.SectionReportModel.Picture();
            this.txtConsoleName = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtConsoleLabel = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtScanName = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.picture1 = new GrapeCity.ActiveReports.SectionReportModel.Picture();
            this.picture2 = new GrapeCity.ActiveReports.SectionReportModel.Picture();
            this.Detail = new GrapeCity.ActiveReports.SectionReportModel.Detail();
            this.ReportHeader = new GrapeCity.ActiveReports.SectionReportModel.ReportHeader();
            this.ReportFooter = new GrapeCity.ActiveReports.SectionReportModel.ReportFooter();
            this.PageHeader = new GrapeCity.ActiveReports.SectionReportModel.PageHeader();
            this.PageFooter = new GrapeCity.ActiveReports.SectionReportModel.PageFooter();
            this.hdrScan = new GrapeCity.ActiveReports.SectionReportModel.GroupHeader();
            this.GroupFooter1 = new GrapeCity.ActiveReports.SectionReportModel.GroupFooter();
            ((System.ComponentModel.ISupportInitialize)(this.txtMachineGroupLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMachineGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtScanTemplateLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtScanTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPatchGroupDesc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPatchGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtScannedByLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtXMLVersionLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMLVersion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtXMLDateLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtXMLDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOverview)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtScannedBy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctPatchStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctSeverityStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctTop10VulnerableMachines)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctTop10MissingPatches)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctScanStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtConsoleName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtConsoleLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtScanName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picture1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picture2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            resources.ApplyResources(this.txtMachineGroupLabel, "txtMachineGroupLabel");
            this.txtMachineGroupLabel.MultiLine = false;
            this.txtMachineGroupLabel.Name = "txtMachineGroupLabel";
            this.txtMachineGroupLabel.Tag = "";
            this.txtMachineGroup.CanGrow = false;
            resources.ApplyResources(this.txtMachineGroup, "txtMachineGroup");
            this.txtMachineGroup.Name = "txtMachineGroup";
            resources.ApplyResources(this.txtScanTemplateLabel, "txtScanTemplateLabel");
            this.txtScanTemplateLabel.MultiLine = false;
            this.txtScanTemplateLabel.Name = "txtScanTemplateLabel";
            this.txtScanTemplateLabel.Tag = "";
            this.txtScanTemplate.CanGrow = false;
            resources.ApplyResources(this.txtScanTemplate, "txtScanTemplate");
            this.txtScanTemplate.Name = "txtScanTemplate";
            resources.ApplyResources(this.txtPatchGroupDesc, "txtPatchGroupDesc");
            this.txtPatchGroupDesc.MultiLine = false;
            this.txtPatchGroupDesc.Name = "txtPatchGroupDesc";
            this.txtPatchGroupDesc.Tag = "";
            this.txtPatchGroup.CanGrow = false;
            resources.ApplyResources(this.txtPatchGroup, "txtPatchGroup");
            this.txtPatchGroup.MultiLine = false;
            this.txtPatchGroup.Name = "txtPatchGroup";
            resources.ApplyResources(this.txtScannedByLabel, "txtScannedByLabel");
            this.txtScannedByLabel.MultiLine = false;
            this.txtScannedByLabel.Name = "txtScannedByLabel";
            this.txtScannedByLabel.Tag = "";
            resources.ApplyResources(this.txtXMLVersionLabel, "txtXMLVersionLabel");
            this.txtXMLVersionLabel.MultiLine = false;
            this.txtXMLVersionLabel.Name = "txtXMLVersionLabel";
            this.txtXMLVersionLabel.Tag = "";
            this.txtMLVersion.CanGrow = false;
            resources.ApplyResources(this.txtMLVersion, "txtMLVersion");
            this.txtMLVersion.MultiLine = false;
            this.txtMLVersion.Name = "txtMLVersion";
            resources.ApplyResources(this.txtXMLDateLabel, "txtXMLDateLabel");
            this.txtXMLDateLabel.MultiLine = false;
            this.txtXMLDateLabel.Name = "txtXMLDateLabel";
            this.txtXMLDate.CanGrow = false;
            resources.ApplyResources(this.txtXMLDate, "txtXMLDate");
            this.txtXMLDate.MultiLine = false;
            this.txtXMLDate.Name = "txtXMLDate";
            resources.ApplyResources(this.txtOverview, "txtOverview");
            this.txtOverview.Name = "txtOverview";
            this.txtScannedBy.CanGrow = false;
            this.txtScannedBy.DataField = "ScanUser";
            resources.ApplyResources(this.txtScannedBy, "txtScannedBy");
            this.txtScannedBy.MultiLine = false;
            this.txtScannedBy.Name = "txtScannedBy";
            resources.ApplyResources(this.pctPatchStatus, "pctPatchStatus");
            this.pctPatchStatus.ImageBytes = null;
            this.pctPatchStatus.LineColor = Color.FromArgb(Byte.MaxValue, Byte.MaxValue, Byte.MaxValue);
            this.pctPatchStatus.Name = "pctPatchStatus";
            this.pctPatchStatus.SizeMode = SizeModes.Stretch;
            resources.ApplyResources(this.pctSeverityStatus, "pctSeverityStatus");
            this.pctSeverityStatus.ImageBytes = null;
            this.pctSeverityStatus.LineColor = Color.FromArgb(Byte.MaxValue, Byte.MaxValue, Byte.MaxValue);
            this.pctSeverityStatus.Name = "pctSeverityStatus";
            this.pctSeverityStatus.SizeMode = SizeModes.Stretch;
            resources.ApplyResources(this.pctTop10VulnerableMachines, "pctTop10VulnerableMachines");
            this.pctTop10VulnerableMachines.ImageBytes = null;
            this.pctTop10VulnerableMachines.LineColor = Color.FromArgb(255, 255, 255);
            this.pctTop10VulnerableMachines.Name = "pctTop10VulnerableMachines";
            this.pctTop10VulnerableMachines.SizeMode = SizeModes.Stretch;
            resources.ApplyResources(this.pctTop10MissingPatches, "pctTop10MissingPatches");
            this.pctTop10MissingPatches.ImageBytes = null;
            this.pctTop10MissingPatches.LineColor = Color.FromArgb(255, 255, 255);
            this.pctTop10MissingPatches.Name = "pctTop10MissingPatches";
            this.pctTop10MissingPatches.SizeMode = SizeModes.Stretch;
            resources.ApplyResources(this.pctScanStatus, "pctScanStatus");
            this.pctScanStatus.ImageBytes = null;
            this.pctScanStatus.LineColor = Color.FromArgb(255, 255, 255);
            this.pctScanStatus.Name = "pctScanStatus";
            this.pctScanStatus.SizeMode = SizeModes.Stretch;
            this.txtConsoleName.CanGrow = false;
            this.txtConsoleName.DataField = "Consolename";
            resources.ApplyResources(this.txtConsoleName, "txtConsoleName");
            this.txtConsoleName.MultiLine = false;
            this.txtConsoleName.Name = "txtConsoleName";
            resources.ApplyResources(this.txtConsoleLabel, "txtConsoleLabel");
            this.txtConsoleLabel.MultiLine = false;
            this.txtConsoleLabel.Name = "txtConsoleLabel";
            this.txtConsoleLabel.Tag = "";
            resources.ApplyResources(this.txtScanName, "txtScanName");
            this.txtScanName.MultiLine = false;
            this.txtScanName.Name = "txtScanName";
            resources.ApplyResources(this.picture1, "picture1");
            this.picture1.ImageBytes = null;
            this.picture1.LineColor = Color.FromArgb(Byte.MaxValue, Byte.MaxValue, Byte.MaxValue);
            this.picture1.Name = "picture1";
            this.picture1.SizeMode = SizeModes.Stretch;
            resources.ApplyResources(this.picture2, "picture2");
            this.picture2.ImageBytes = null;
            this.picture2.LineColor = Color.FromArgb(Byte.MaxValue, Byte.MaxValue, Byte.MaxValue);
            this.picture2.Name = "picture2";
            this.picture2.SizeMode = SizeModes.Stretch;
            this.Detail.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
            this.txtMachineGroupLabel,
            this.txtMachineGroup,
            this.txtScanTemplateLabel,
            this.txtScanTemplate,
            this.txtPatchGroupDesc,
            this.txtPatchGroup,
            this.txtScannedByLabel,
            this.txtXMLVersionLabel,
            this.txtMLVersion,
            this.txtXMLDateLabel,
            this.txtXMLDate,
            this.txtOverview,
            this.txtScannedBy,
            this.pctPatchStatus,
            this.pctSeverityStatus,
            this.pctTop10VulnerableMachines,
            this.pctTop10MissingPatches,
            this.pctScanStatus,
            this.txtConsoleName,
            this.txtConsoleLabel,
            this.picture1,
            this.picture2});
            this.Detail.Height = 8.982666F;
            this.Detail.Name = "Detail";
            this.Detail.Format += new System.EventHandler(this.DetailFormat);
            this.ReportHeader.Height = 0F;
            this.ReportHeader.Name = "ReportHeader";
            this.ReportFooter.Height = 0F;
            this.ReportFooter.Name = "ReportFooter";
            this.PageHeader.Height = 0F;
            this.PageHeader.Name = "PageHeader";
            this.PageFooter.Height = 0F;
            this.PageFooter.Name = "PageFooter";
            this.hdrScan.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
            this.txtScanName});
            this.hdrScan.DataField = "ScanID";
            this.hdrScan.Height = 0.21875F;
            this.hdrScan.Name = "hdrScan";
            this.hdrScan.Format += new System.EventHandler(this.HdrScanFormat);
            this.GroupFooter1.Height = 0F;
            this.GroupFooter1.Name = "GroupFooter1";
            this.GroupFooter1.NewPage = SectionNewPage.After;
            oleDBDataSource.ConnectionString = "Provider=MSDASQL.1;Persist Security Info=False;Data Source=ds";
            oleDBDataSource.SQL = "Select * from ";
            this.DataSource = oleDBDataSource;
            this.PageSettings.Margins.Bottom = 0.25F;
            this.PageSettings.Margins.Left = 0.25F;
            this.PageSettings.Margins.Right = 0.25F;
            this.PageSettings.Margins.Top = 0.25F;
            this.PageSettings.PaperHeight = 11F;
            this.PageSettings.PaperWidth = 8.5F;
            this.PrintWidth = 7.5725F;
            this.Sections.Add(this.ReportHeader);
            this.Sections.Add(this.PageHeader);
            this.Sections.Add(this.hdrScan);
            this.Sections.Add(this.Detail);
            this.Sections.Add(this.GroupFooter1);
            this.Sections.Add(this.PageFooter);
            this.Sections.Add(this.ReportFooter);
            this.StyleSheet.Add(new StyleSheetRule("font-family: Arial; font-style: normal; text-decoration: none; font-weight: normal; font-size: 10pt; color: Black; ddo-char-set: 186", "Normal"));
            this.StyleSheet.Add(new StyleSheetRule("font-size: 16pt; font-weight: bold; ddo-char-set: 186", "Heading1", "Normal"));
            this.StyleSheet.Add(new StyleSheetRule("font-family: Times New Roman; font-size: 14pt; font-weight: bold; font-style: italic", "Heading2", "Normal"));
            this.StyleSheet.Add(new StyleSheetRule("font-size: 13pt; font-weight: bold", "Heading3", "Normal"));
            this.ReportStart += new System.EventHandler(this.RptScanSummaryReportStart);
            ((System.ComponentModel.ISupportInitialize)(this.txtMachineGroupLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMachineGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtScanTemplateLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtScanTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPatchGroupDesc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPatchGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtScannedByLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtXMLVersionLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMLVersion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtXMLDateLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtXMLDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOverview)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtScannedBy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctPatchStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctSeverityStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctTop10VulnerableMachines)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctTop10MissingPatches)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctScanStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtConsoleName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtConsoleLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtScanName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picture1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picture2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

        private GrapeCity.ActiveReports.SectionReportModel.Detail Detail;
        private GrapeCity.ActiveReports.SectionReportModel.GroupFooter GroupFooter1;
        private GrapeCity.ActiveReports.SectionReportModel.GroupHeader hdrScan;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtConsoleLabel;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtMachineGroup;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtMachineGroupLabel;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtPatchGroup;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtPatchGroupDesc;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtScannedByLabel;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtScanTemplate;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtScanTemplateLabel;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtXMLDate;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtXMLDateLabel;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtMLVersion;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtXMLVersionLabel;
        private GrapeCity.ActiveReports.SectionReportModel.PageFooter PageFooter;
        private GrapeCity.ActiveReports.SectionReportModel.PageHeader PageHeader;
        private GrapeCity.ActiveReports.SectionReportModel.Picture pctPatchStatus;
        private GrapeCity.ActiveReports.SectionReportModel.Picture pctScanStatus;
        private GrapeCity.ActiveReports.SectionReportModel.Picture pctSeverityStatus;
        private GrapeCity.ActiveReports.SectionReportModel.Picture pctTop10MissingPatches;
        private GrapeCity.ActiveReports.SectionReportModel.Picture pctTop10VulnerableMachines;
        private GrapeCity.ActiveReports.SectionReportModel.ReportFooter ReportFooter;
        private GrapeCity.ActiveReports.SectionReportModel.ReportHeader ReportHeader;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtConsoleName;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtOverview;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtScanName;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtScannedBy;
        private GrapeCity.ActiveReports.SectionReportModel.Picture picture1;
        private GrapeCity.ActiveReports.SectionReportModel.Picture picture2;

        #endregion

        private sealed class LineItem
        {
            public const int LabelLeft = 345;
            public const int LineItemWidth = 3600;
            public const int ValueWidth = 660;
            private const int ImageLabelSpace = 60;
            private const int LabelHeight = 210;
            private const int LineItemHeight = 246;
            private const int PictureHeightWidth = 285;
            private readonly GrapeCity.ActiveReports.Document.Section.Page _page;
            private readonly Font _font = new Font("Arial", 8, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
            private readonly string _text;
            private float _lineItemHeight;
            private Picture _pictureControl;
            private TextBox _textControl;
            private int _value;
            private TextBox _valueControl;

            public LineItem(GrapeCity.ActiveReports.Document.Section.Page page, string label, int value)
            {
                _text = label;
                _page = page;
                _value = value;
            }

            public float Height
            {
                get { return _lineItemHeight; }
            }

            public int Value
            {
                get { return _value; }
                set { _value = value; }
            }

            public bool Visible
            {
                set
                {
                    _textControl.Visible = value;
                    _valueControl.Visible = value;
                    _pictureControl.Visible = value;
                }
            }

            public void Initialize(GrapeCity.ActiveReports.SectionReportModel.Section section)
            {
                float rowCount = (float)_page.CalculateHeightInLines(_font, _text, 1.8020834F);
                _pictureControl = new Picture {Width = 0.19791667F, Height = 0.17083333F, PictureAlignment = PictureAlignment.Center, Left = 0, Image = SvgImages.ConvertToPrintImage(SvgImages.Blank)};
                section.Controls.Add(_pictureControl);
                _textControl = new TextBox {Font = _font, Width = 1.8020834F};
                _lineItemHeight = _textControl.Height = 0.14583333F * rowCount;
                _lineItemHeight *= 1440;
                _textControl.Text = _text;
                _textControl.Left = 0.23958333F;
                _textControl.VerticalAlignment = GrapeCity.ActiveReports.Drawing.VerticalTextAlignment.Bottom;
                section.Controls.Add(_textControl);
                _valueControl = new TextBox {Style = _textControl.Style, Alignment = GrapeCity.ActiveReports.Drawing.TextAlignment.Center, Width = 0.45833334F, Height = 0.14583333F, Left = 2.0416667F};
                section.Controls.Add(_valueControl);
            }

            public void Render(GrapeCity.ActiveReports.SectionReportModel.Section section, float top)
            {
                if (_textControl == null)
                    Initialize(section);

                _pictureControl.Top = top / 1440f;
                if (_textControl != null)
                    _textControl.Top = (top + 18) / 1440f;
                _valueControl.Top = (top + 18) / 1440f;

                _valueControl.Text = _value.ToString(NumberFormatInfo.CurrentInfo);
            }
        }

        private sealed class InformationGroup : CollectionBase
        {
            private const int HeadingHeight = 210;
            private const int InformationGroupSpace = 200;
            private const int LineItemSpace = 20;
            private const int TopLinePaddingBottom = 50;
            private const int TopLinePaddingTop = 20;
            private readonly Font _headingControlFont = new Font("Arial", 8, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));
            private readonly string _heading;
            private readonly GrapeCity.ActiveReports.Document.Section.Page _page = new GrapeCity.ActiveReports.Document.Section.Page();
            private readonly Dictionary<string, LineItem> _stringIndex = new Dictionary<string, LineItem>();
            private Line _bottomLine;
            private TextBox _headingControl;
            private float _informationGroupHeight;
            private Line _topLine;
            private TextBox _totalLabelControl;
            private TextBox _totalValueControl;

            public InformationGroup(string heading)
            {
                _heading = heading;
            }

            private float Height
            {
                get { return _informationGroupHeight; }
            }

            public void Add(string lineItemKey, string label)
            {
                var lineItem = new LineItem(_page, label, 0);
                _stringIndex[lineItemKey] = lineItem;
                List.Add(lineItem);
            }

            public LineItem Get(string lineItemKey)
            {
                return _stringIndex[lineItemKey];
            }

            public void Initialize(GrapeCity.ActiveReports.SectionReportModel.Section section)
            {
                _headingControl = new TextBox
                {
                    Font = _headingControlFont,
                    Width = 2.5f,
                    Height = 0.14583333f,
                    Text = _heading,
                    Left = 0,
                    VerticalAlignment = GrapeCity.ActiveReports.Drawing.VerticalTextAlignment.Bottom
                };

                section.Controls.Add(_headingControl);

                _totalLabelControl = new TextBox {Font = new Font("Arial", 8, FontStyle.Regular, GraphicsUnit.Point, ((Byte) (0))), Width = 1.8020834f, Height = 0.14583333f, Left = 0.23958333f, Text = MELRERO.Protect.Reports.Properties.Resources.Total};
                section.Controls.Add(_totalLabelControl);

                _totalValueControl = new TextBox {Style = _totalLabelControl.Style, Alignment = GrapeCity.ActiveReports.Drawing.TextAlignment.Center, Width = 0.45833334f, Left = 2.0416667f, Height = 0.14583333f};
                section.Controls.Add(_totalValueControl);

                _topLine = new Line {X1 = 0, X2 = 2.5f, LineColor = Color.FromArgb(153, 153, 153), LineWeight = 1};
                section.Controls.Add(_topLine);

                _bottomLine = new Line {X1 = 0, X2 = 2.5f, LineColor = Color.FromArgb(153, 153, 153), LineWeight = 1};
                section.Controls.Add(_bottomLine);

                foreach (LineItem lineItem in List)
                {
                    lineItem.Initialize(section);
                }
            }

            public static void Render(GrapeCity.ActiveReports.SectionReportModel.Section section, float top, IEnumerable<InformationGroup> informationGroups)
            {
                float lastTop = top;
                foreach (InformationGroup informationGroup in informationGroups)
                {
                    informationGroup.Render(section, lastTop);
                    lastTop += informationGroup.Height + 200;
                }
            }

            private void Render(GrapeCity.ActiveReports.SectionReportModel.Section section, float top)
            {
                if (_headingControl == null)
                    Initialize(section);

                float nextHeight = top;

                if (_headingControl != null)
                {
                    _headingControl.Top = nextHeight / 1440f;
                    float lines = (float)_page.CalculateHeightInLines(_headingControlFont, _headingControl.Text, _headingControl.Width);
                    nextHeight += 210 * (int)lines + 20; // leave space after heading
                }

                _topLine.Y1 = nextHeight / 1440f;
                _topLine.Y2 = _topLine.Y1;

                nextHeight += 50;

                int sumTotal = 0;
                foreach (LineItem lineItem in List)
                {
                    if (lineItem.Value != 0)
                    {
                        sumTotal += lineItem.Value;
                        lineItem.Render(section, nextHeight);
                        lineItem.Visible = true;
                        nextHeight += lineItem.Height + 20; // leave space after line item
                    }
                    else
                    {
                        lineItem.Visible = false;
                    }
                }

                _bottomLine.Y1 = nextHeight / 1440f;
                _bottomLine.Y2 = _bottomLine.Y1;

                nextHeight += 20;

                _totalLabelControl.Top = nextHeight / 1440f;
                _totalValueControl.Top = _totalLabelControl.Top;
                _totalValueControl.Text = sumTotal.ToString(NumberFormatInfo.CurrentInfo);

                nextHeight += 210; // leave space after

                _informationGroupHeight = nextHeight - top;
            }
        }

        private const string AggregateSource = "SELECT * FROM (SELECT TOP 1 scanType, ScanID FROM Scans WHERE scanType = 1) AS qryWrapper";
        private readonly string _reportName;
        private Criteria _criteriaConsole;
        private int _endOfDividerBar;
        private InformationGroup _informationGroupMachineStatus;
        private InformationGroup _informationGroupPatchStatus;
        private InformationGroup _informationGroupScanStatus;
        private InformationGroup _informationGroupSeverityStatus;
        private DataSet _reportDataSource;
        private ReportOptions _reportOptions;
        private ReportTemplate _reportTemplate;
        private bool _useAggregate;

        public RptWindowsExecutiveSummary()
        {
            InitializeComponent();
            _reportName = GetType().Name;
            Document.SetCacheSettings();
        }

        public DataSet GetDataSet(ReportOptions reportOptions, string dbConnectionString)
        {
            using (SqlConnection dbConnection = new SqlConnection(dbConnectionString))
            {
                Connection.Open(dbConnection);
                return GetDataSet(reportOptions, dbConnection);
            }
        }

        public DataSet GetDataSet(ReportOptions reportOptions, SqlConnection dbConnection)
        {
            Argument.NotNull(reportOptions, "reportOptions");
            _reportOptions = reportOptions;

            _useAggregate = _reportOptions.UseAggregate;

            return GetDataSet(dbConnection);
        }

        public DataSet GetDataSet(SqlConnection dbConnection)
        {
            var orderByClause = SelectAvailableCriteriaFields().GetSqlOrderByClause(true);

            string query;
            if (_reportOptions != null)
            {
                _reportTemplate = new ReportTemplate(this, _reportOptions);

                var criteriaConditions = string.Empty;
                var criteriaResource = _reportOptions.CriteriaGroup.GetSqlWhereClause(false);

                if (!string.IsNullOrEmpty(criteriaResource))
                    criteriaConditions = string.Format(CultureInfo.InvariantCulture, " AND\n{0}", criteriaResource);

                _criteriaConsole = _reportOptions.CriteriaGroup.GetCriteria("consoleID");

                query = _useAggregate ? AggregateSource : string.Format(CultureInfo.InvariantCulture, "{0}{1}\n{2}", ReportSource(), criteriaConditions, orderByClause);
            }
            else
            {
                query = string.Format(CultureInfo.InvariantCulture, "{0}\n{1}", ReportSource(), orderByClause);
            }

            var dsReport = new DataSet { Locale = CultureInfo.InvariantCulture };
            using (var sqlCommand = new SqlCommand(query, dbConnection))
            {
                sqlCommand.CommandTimeout = 0;
                using (var adapter = new SqlDataAdapter(sqlCommand))
                {
                    adapter.Fill(dsReport, _reportName);
                }
            }

            return dsReport;
        }

        public DataSet ReportDataSource
        {
            get { return _reportDataSource; }
        }

        public GrapeCity.ActiveReports.Document.SectionDocument ReportDocument
        {
            get { return Document; }
        }

        public void RunReport(ReportOptions reportOptions, string dbConnectionString, object state, CancellationToken cancellationToken)
        {
            if (cancellationToken.IsCancellationRequested)
            {
                return;
            }

            _reportDataSource = GetDataSet(reportOptions, dbConnectionString);

            if (cancellationToken.IsCancellationRequested)
            {
                return;
            }

            DataSource = _reportDataSource;
            DataMember = _reportName;
            try
            {
                Run();
            }
            catch (ApplicationException e)
            {
                Trace.Out("C:\\BuildAgent\\_work\\10\\s\\Dev\\Src\\UI\\ST.Protect.Reports\\RptWindowsExecutiveSummary.cs", 164).Warning("Error while running report: {0}", e);
            }
        }

        public string SelectAvailableCriteriaFields()
        {
            var builder = new ReportMetadataBuilder();
            builder.AppendCriteria("scanID");
            builder.AppendNonAggregateCriteria("scanUser");
            builder.AppendNonAggregateCriteria("scanDate");
            builder.AppendCriteria("consoleID");

            return builder.ToString();
        }

        private static void AddColon(TextBox textBox)
        {
            if (string.IsNullOrEmpty(textBox.Text)) return;

            if (!textBox.Text.EndsWith(":", StringComparison.Ordinal))
                textBox.Text = string.Format(CultureInfo.CurrentCulture, "{0}:", textBox.Text);
        }

        private void ApplyInstallStatistics(PatchInstallStatistics installStatistics)
        {
            _informationGroupPatchStatus.Get("itemPatchMissing").Value = installStatistics.Missing;
            _informationGroupPatchStatus.Get("itemServicePackMissing").Value = installStatistics.ProductLevelMissing;
            _informationGroupPatchStatus.Get("itemPatchFound").Value = installStatistics.Found;
            _informationGroupPatchStatus.Get("itemPatchInstalled").Value = installStatistics.Installed;
        }

        private static string ApplyScanCriteria(string query, CriteriaBase criteriaScanId)
        {
            return string.Format(CultureInfo.InvariantCulture, "{0}\nWHERE\n\t{1}", query, criteriaScanId.GetExpression("sm.[smachScanID]"));
        }

        private string BuildScanMachineCountsQuery(CriteriaBase criteriaScanId, CriteriaBase criteriaConsole)
        {
            var query = _useAggregate ? QueryResourceManager.GetQueryResource("Queries.WindowsExecutiveSummary.PatchScanningCountsAggregate.sql") : QueryResourceManager.GetQueryResource("Queries.WindowsExecutiveSummary.PatchScanningCounts.sql");
            if (criteriaScanId != null)
            {
                query = ApplyScanCriteria(query, criteriaScanId);
            }

            if (criteriaConsole != null)
            {
                query = string.Format(CultureInfo.InvariantCulture, "{0} AND {1}", query, criteriaConsole.GetExpression("ConsoleID"));
            }
            return query;
        }

        private void DetailFormat(object sender, EventArgs eArgs)
        {
            if (_reportTemplate.NoData)
            {
                return;
            }

            if (_useAggregate)
            {
                txtConsoleLabel.Visible = false;
                txtMachineGroupLabel.Visible = false;
                txtScanTemplateLabel.Visible = false;
                txtPatchGroupDesc.Visible = false;
                txtXMLVersionLabel.Visible = false;
                txtXMLDateLabel.Visible = false;
                txtScannedByLabel.Visible = false;
                txtConsoleName.Visible = false;
                txtMachineGroup.Visible = false;
                txtScanTemplate.Visible = false;
                txtPatchGroup.Visible = false;
                txtMLVersion.Visible = false;
                txtXMLDate.Visible = false;

                txtScannedBy.Visible = false;
            }
            else
            {
                AddColon(txtConsoleLabel);
                AddColon(txtMachineGroupLabel);
                AddColon(txtScanTemplateLabel);
                AddColon(txtPatchGroupDesc);
                AddColon(txtXMLVersionLabel);
                AddColon(txtXMLDateLabel);

                AddColon(txtScannedByLabel);

                txtScanTemplate.Text = Fields["scantID"].FindPatchScanTemplateNameAsync().Result;
                txtPatchGroup.Text = Fields["CountOfpgrpName"].GetFieldValue() > 1 ? MELRERO.Protect.Reports.Properties.Resources.MultipleGroups : Fields["pgrpName"].GetFieldString(null);
                txtMachineGroup.Text = Fields["CountOfGroups"].GetFieldValue() > 1 ? MELRERO.Protect.Reports.Properties.Resources.MultipleGroups : Fields["grpName"].FindMachineGroupNameAsync().Result;

                txtMLVersion.Text = Fields["ScanXMLVersion"].GetFieldString();
                txtXMLDate.Text = Fields["ScanXMLDate"].GetFieldDate();
            }

            var scanId = "0";
            CriteriaSimple criteriaScanId = null;

            if (!_useAggregate)
            {
                scanId = Fields["ScanID"].GetFieldString().ToString();
                criteriaScanId = new CriteriaSimple("ScanID", scanId);
            }

            var installStatisTics = PatchCharting.GetWindowsPatchStatusChart(_useAggregate, criteriaScanId, _criteriaConsole, null, null);

            ChartRendering.CreateImage(installStatisTics.Item1, pctPatchStatus);
            this.ApplyInstallStatistics(installStatisTics.Item2);

            ChartRendering.CreateImage(GetSeverityStatusChart(criteriaScanId, _criteriaConsole, _informationGroupSeverityStatus), pctSeverityStatus);
            ChartRendering.CreateImage(GetTop10MissingPatchesChart(criteriaScanId, _criteriaConsole), pctTop10MissingPatches);
            ChartRendering.CreateImage(GetTop10VulnerableMachinesChart(criteriaScanId, _criteriaConsole, _useAggregate), pctTop10VulnerableMachines);

            if (_useAggregate)
            {
                GetScanStatus(criteriaScanId, _criteriaConsole, _informationGroupScanStatus);
                txtOverview.Text = string.Format(CultureInfo.CurrentCulture, Properties.Resources.MachinesInAggregate_1, _informationGroupScanStatus.Get("machineFoundSuccessfulScan").Value);
                InformationGroup.Render(Detail, _endOfDividerBar + 100, new[] { _informationGroupPatchStatus, _informationGroupSeverityStatus, _informationGroupScanStatus });
            }
            else
            {
                ChartRendering.CreateImage(GetScanStatusChart(criteriaScanId, _criteriaConsole, _informationGroupScanStatus, _informationGroupMachineStatus), pctScanStatus);

                var machinesScanned = _informationGroupMachineStatus.Get("MachinesScanned").Value;

                var startTime = Convert.ToDateTime(Fields["started"].Value, CultureInfo.InvariantCulture);
                var newMachinesCount = GetNewMachinesCount(scanId, startTime, _criteriaConsole);

                string overview;
                if (newMachinesCount == 0)
                    overview = string.Format(CultureInfo.CurrentCulture, Properties.Resources.MachinesScanned_1, machinesScanned);
                else if (newMachinesCount == 1)
                    overview = string.Format(CultureInfo.CurrentCulture, Properties.Resources.MachinesScannedWithOneNew_1, machinesScanned);
                else
                    overview = string.Format(CultureInfo.CurrentCulture, Properties.Resources.MachinesScannedWithNew_2, machinesScanned, newMachinesCount);

                txtOverview.Text = overview;
                InformationGroup.Render(Detail, _endOfDividerBar + 100, new List<InformationGroup> { _informationGroupPatchStatus, _informationGroupSeverityStatus, _informationGroupScanStatus, _informationGroupMachineStatus });
            }
        }

        private static void ExecuteAggregateReaderPopulateScanStatus(InformationGroup informationGroupScanStatus, SqlCommand cmd)
        {
            using (var reader = cmd.ExecuteReader())
            {
                var machinesScanned = 0;
                if (reader.Read())
                {
                    machinesScanned = ReportExtensions.GetFieldValue(reader["MachineScanned"]);
                }
                informationGroupScanStatus.Get("machineFoundSuccessfulScan").Value = machinesScanned;
            }
        }

        private static ChartConfig ExecuteNonAggregateReader(InformationGroup informationGroupScanStatus, InformationGroup informationGroupMachineStatus, SqlCommand cmd)
        {
            ChartConfig chartScanStatus;
            using (var reader = cmd.ExecuteReader())
            {
                chartScanStatus = new ChartConfig(Resources.ScanStatusChart, ChartType.Pie) { DisplayZeroValues = false };
                var machinesScanned = 0;
                var machinesNotFoundSystemNotFound = 0;
                var machineFoundAdminRightsAbsent = 0;
                var machinesNotFound = 0;
                var machinesNotFoundPortUnavailable = 0;
                var machinesNotFoundUnavailable = 0;
                var machinesNotFoundRegistryAccessDenied = 0;
                var machinesNotFoundFilesystemAccessDenied = 0;
                var machinesNotFoundInvalidOS = 0;
                var machinesNotFoundScanLicenseExceeded = 0;
                var machinesNotFoundAccessDenied = 0;
                var machinesNotFoundDeleted = 0;
                if (reader.Read())
                {
                    machinesScanned = ReportExtensions.GetFieldValue(reader["MachineScanned"]);
                    machinesNotFound = ReportExtensions.GetFieldValue(reader["MachineNotFound"]);
                    machineFoundAdminRightsAbsent = ReportExtensions.GetFieldValue(reader["AdminRights"]);
                    machinesNotFoundSystemNotFound = ReportExtensions.GetFieldValue(reader["SystemNotFound"]);
                    machinesNotFoundPortUnavailable = ReportExtensions.GetFieldValue(reader["PortsUnavailable"]);
                    machinesNotFoundUnavailable = ReportExtensions.GetFieldValue(reader["MachineUnavailable"]);
                    machinesNotFoundRegistryAccessDenied = ReportExtensions.GetFieldValue(reader["UnableToReadRegistry"]);
                    machinesNotFoundFilesystemAccessDenied = ReportExtensions.GetFieldValue(reader["SystemRootDenied"]);
                    machinesNotFoundInvalidOS = ReportExtensions.GetFieldValue(reader["InvalidOperatingSystem"]);
                    machinesNotFoundScanLicenseExceeded = ReportExtensions.GetFieldValue(reader["ScanLicenseExceeded"]);
                    machinesNotFoundAccessDenied = ReportExtensions.GetFieldValue(reader["AccessDenied"]);
                    machinesNotFoundDeleted = ReportExtensions.GetFieldValue(reader["MachineDeleted"]);

                    var seriesScanStatus = new StSeries();
                    seriesScanStatus.Add(Resources.MachineFoundSuccessfulScan.GetStringWithColon(), machinesScanned.ToString(NumberFormatInfo.InvariantInfo), machinesScanned, "ForestGreen");
                    seriesScanStatus.Add(Resources.AccessDenied.GetStringWithColon(), machinesNotFoundAccessDenied.ToString(NumberFormatInfo.InvariantInfo), machinesNotFoundAccessDenied, "Red");
                    seriesScanStatus.Add(Resources.MachineNotFoundAdminRights.GetStringWithColon(), machineFoundAdminRightsAbsent.ToString(NumberFormatInfo.InvariantInfo), machineFoundAdminRightsAbsent);
                    seriesScanStatus.Add(Resources.MachineNotFoundInvalidOperatingSystem.GetStringWithColon(), machinesNotFoundInvalidOS.ToString(NumberFormatInfo.InvariantInfo), machinesNotFoundInvalidOS);
                    seriesScanStatus.Add(Resources.MachineNotFoundMachineUnavailable.GetStringWithColon(), machinesNotFoundUnavailable.ToString(NumberFormatInfo.InvariantInfo), machinesNotFoundUnavailable);
                    seriesScanStatus.Add(Resources.MachineNotFoundPortsUnavailable.GetStringWithColon(), machinesNotFoundPortUnavailable.ToString(NumberFormatInfo.InvariantInfo), machinesNotFoundPortUnavailable);
                    seriesScanStatus.Add(Resources.MachineNotFoundScanLicenseExceeded.GetStringWithColon(), machinesNotFoundScanLicenseExceeded.ToString(NumberFormatInfo.InvariantInfo), machinesNotFoundScanLicenseExceeded);
                    seriesScanStatus.Add(Resources.MachineNotFoundSystemNotFound.GetStringWithColon(), machinesNotFoundSystemNotFound.ToString(NumberFormatInfo.InvariantInfo), machinesNotFoundSystemNotFound);
                    seriesScanStatus.Add(Resources.MachineNotFoundSystemRootDenied.GetStringWithColon(), machinesNotFoundFilesystemAccessDenied.ToString(NumberFormatInfo.InvariantInfo), machinesNotFoundFilesystemAccessDenied);
                    seriesScanStatus.Add(Resources.MachineNotFoundUnableToReadRegistry.GetStringWithColon(), machinesNotFoundRegistryAccessDenied.ToString(NumberFormatInfo.InvariantInfo), machinesNotFoundRegistryAccessDenied);
                    seriesScanStatus.Add(Resources.MachineNotFoundDeletedMachine.GetStringWithColon(), machinesNotFoundDeleted.ToString(NumberFormatInfo.InvariantInfo), machinesNotFoundDeleted);

                    chartScanStatus.SeriesCollection.Add(seriesScanStatus);
                }

                informationGroupScanStatus.Get("machineFoundSuccessfulScan").Value = machinesScanned;
                informationGroupScanStatus.Get("machineNotFoundAdminRights").Value = machineFoundAdminRightsAbsent;
                informationGroupScanStatus.Get("machineNotFoundAccessDenied").Value = machinesNotFoundAccessDenied;
                informationGroupScanStatus.Get("machineNotFoundInvalidOperatingSystem").Value = machinesNotFoundInvalidOS;
                informationGroupScanStatus.Get("machineNotFoundMachineUnavailable").Value = machinesNotFoundUnavailable;
                informationGroupScanStatus.Get("machineNotFoundPortsUnavailable").Value = machinesNotFoundPortUnavailable;
                informationGroupScanStatus.Get("machineNotFoundScanLicenseExceeded").Value = machinesNotFoundScanLicenseExceeded;
                informationGroupScanStatus.Get("machineNotFoundSystemNotFound").Value = machinesNotFoundSystemNotFound;
                informationGroupScanStatus.Get("machineNotFoundSystemRootDenied").Value = machinesNotFoundFilesystemAccessDenied;
                informationGroupScanStatus.Get("machineNotFoundUnableToReadRegistry").Value = machinesNotFoundRegistryAccessDenied;
                informationGroupScanStatus.Get("machineNotFoundMachineDeleted").Value = machinesNotFoundDeleted;

                informationGroupMachineStatus.Get("MachinesScanned").Value = machinesScanned;
                informationGroupMachineStatus.Get("MachinesNotScanned").Value = machinesNotFound;
            }

            return chartScanStatus;
        }

        private static int GetNewMachinesCount(string scanId, DateTime utcScanStartTime, CriteriaBase criteriaConsole)
        {
            var count = 0;
            var query = SharedSql.GetNewMachinesCount(scanId, utcScanStartTime, criteriaConsole);

            using (var sqlConnection = new SqlConnection(DatabaseConfiguration.ConnectionString))
            {
                using (var cmd = new SqlCommand(query, sqlConnection))
                {
                    Connection.Open(sqlConnection);
                    cmd.CommandTimeout = 0;
                    var result = cmd.ExecuteScalar();
                    if (result != null)
                    {
                        count = Convert.ToInt32(result, NumberFormatInfo.InvariantInfo);
                    }
                }
            }

            return count;
        }

        private void GetScanStatus(CriteriaBase criteriaScanId, CriteriaBase criteriaConsole, InformationGroup informationGroupScanStatus)
        {
            using (var sqlConnection = new SqlConnection(DatabaseConfiguration.ConnectionString))
            {
                using (var cmd = new SqlCommand(BuildScanMachineCountsQuery(criteriaScanId, criteriaConsole), sqlConnection))
                {
                    Connection.Open(sqlConnection);
                    cmd.CommandTimeout = 0;
                    ExecuteAggregateReaderPopulateScanStatus(informationGroupScanStatus, cmd);
                }
            }
        }

        private ChartConfig GetScanStatusChart(CriteriaBase criteriaScanId, CriteriaBase criteriaConsole, InformationGroup informationGroupScanStatus, InformationGroup informationGroupMachineStatus)
        {
            ChartConfig chartScanStatus;

            using (var sqlConnection = new SqlConnection(DatabaseConfiguration.ConnectionString))
            {
                using (var cmd = new SqlCommand(BuildScanMachineCountsQuery(criteriaScanId, criteriaConsole), sqlConnection))
                {
                    Connection.Open(sqlConnection);
                    cmd.CommandTimeout = 0;
                    chartScanStatus = ExecuteNonAggregateReader(informationGroupScanStatus, informationGroupMachineStatus, cmd);
                }
            }

            return chartScanStatus;
        }

        private ChartConfig GetSeverityStatusChart(CriteriaBase criteriaScanId, CriteriaBase criteriaConsole, InformationGroup informationGroupSeverityStatus)
        {
            var chartSeverityStatus = new ChartConfig(Resources.SeverityStatus, ChartType.Pie) { DisplayZeroValues = false };

            var query = QueryResourceManager.GetQueryResource(_reportOptions.UseAggregate ? "Queries.WindowsPatchSeverityCountsAggregate.sql" : "Queries.WindowsPatchSeverityCounts.sql");
            query = PatchCharting.ApplyChartCriteriaFilters(query, criteriaScanId, criteriaConsole, null, null);

            using (var sqlConnection = new SqlConnection(DatabaseConfiguration.ConnectionString))
            {
                using (var cmd = new SqlCommand(query, sqlConnection))
                {
                    cmd.CommandTimeout = 0;
                    Connection.Open(sqlConnection);

                    using (var reader = cmd.ExecuteReader())
                    {
                        if (!reader.Read())
                        {
                            throw new InvalidOperationException(Resources.NoData);
                        }
                        var msCritical = ReportExtensions.GetFieldValue(reader["MSCritical"]);
                        var msImportant = ReportExtensions.GetFieldValue(reader["MSImportant"]);
                        var msModerate = ReportExtensions.GetFieldValue(reader["MSModerate"]);
                        var msLow = ReportExtensions.GetFieldValue(reader["MSLow"]);
                        var msNotRated = ReportExtensions.GetFieldValue(reader["MSNotRated"]);

                        var series = new StSeries();
                        series.Add(Resources.SeverityCritical.GetStringWithColon() + msCritical, msCritical, "DarkRed");
                        series.Add(Resources.SeverityImportant.GetStringWithColon() + msImportant, msImportant, "DarkOrange");
                        series.Add(Resources.SeverityModerate.GetStringWithColon() + msModerate, msModerate, "Yellow");
                        series.Add(Resources.SeverityLow.GetStringWithColon() + msLow, msLow, "DarkGray");
                        series.Add(Resources.SeverityNotRated.GetStringWithColon() + msNotRated, msNotRated, "Gainsboro");

                        chartSeverityStatus.SeriesCollection.Add(series);

                        informationGroupSeverityStatus.Get("severityCritical").Value = msCritical;
                        informationGroupSeverityStatus.Get("severityImportant").Value = msImportant;
                        informationGroupSeverityStatus.Get("severityModerate").Value = msModerate;
                        informationGroupSeverityStatus.Get("severityLow").Value = msLow;
                        informationGroupSeverityStatus.Get("severityNotRated").Value = msNotRated;
                    }
                }
            }
            return chartSeverityStatus;
        }

        private ChartConfig GetTop10MissingPatchesChart(CriteriaBase criteriaScanId, CriteriaBase criteriaConsole)
        {
            if (_useAggregate)
            {
                criteriaScanId = null;
            }

            var unformattedQuery = QueryResourceManager.GetQueryResource(_reportOptions.UseAggregate ? "Queries.TopTenMissingPatchesAggregate.sql" : "Queries.TopTenMissingPatches.sql");
            var filter = PatchCharting.BuildScanConsoleFilter(criteriaScanId, criteriaConsole);
            var query = string.Format(CultureInfo.InvariantCulture, unformattedQuery, filter);

            using (var sqlConnection = new SqlConnection(DatabaseConfiguration.ConnectionString))
            {
                using (var cmd = new SqlCommand(query, sqlConnection))
                {
                    Connection.Open(sqlConnection);
                    cmd.CommandTimeout = 0;
                    using (var reader = cmd.ExecuteReader())
                    {
                        var chartMissingPatches = new ChartConfig(Resources.Top10MissingPatches, ChartType.Column) { DisplayZeroValues = true, YAxisValueType = ChartValueType.UInt32 };

                        var seriesPatchMissing = new StSeries(Resources.MissingPatches, "DarkRed");
                        var seriesPatchItemWarning = new StSeries(Resources.Warnings, "Gold");

                        while (reader.Read())
                        {
                            var labelQnum = reader["patchBulletinID"] + " " + reader["patchQNumbers"];
                            if (labelQnum.Length > 17)
                            {
                                labelQnum = labelQnum.Substring(0, 15) + "...";
                            }
                            var patchMissing = ReportExtensions.GetFieldValue(reader["PatchMissing"]);
                            var itemWarning = ReportExtensions.GetFieldValue(reader["ItemWarning"]);

                            if (patchMissing > 0 || itemWarning > 0)
                            {
                                seriesPatchMissing.Add(labelQnum, patchMissing);
                                seriesPatchItemWarning.Add(labelQnum, itemWarning);
                            }
                        }

                        chartMissingPatches.SeriesCollection.Add(seriesPatchMissing);
                        chartMissingPatches.SeriesCollection.Add(seriesPatchItemWarning);
                        return chartMissingPatches;
                    }
                }
            }
        }

        private ChartConfig GetTop10VulnerableMachinesChart(CriteriaBase criteriaScanId, CriteriaBase criteriaConsole, bool useAggregate)
        {
            if (_useAggregate)
            {
                criteriaScanId = null;
            }
            ChartConfig chartVulnerable;
            var unformattedQuery = QueryResourceManager.GetQueryResource(useAggregate ? "Queries.TopTenVulnerableMachinesAggregate.sql" : "Queries.TopTenVulnerableMachines.sql");
            var filter = PatchCharting.BuildScanConsoleFilter(criteriaScanId, criteriaConsole);
            var query = string.Format(CultureInfo.InvariantCulture, unformattedQuery, filter);

            using (var sqlConnection = new SqlConnection(DatabaseConfiguration.ConnectionString))
            {
                using (var cmd = new SqlCommand(query, sqlConnection))
                {
                    Connection.Open(sqlConnection);
                    cmd.CommandTimeout = 0;
                    using (var reader = cmd.ExecuteReader())
                    {
                        chartVulnerable = new ChartConfig(Resources.Top10VulnerableMachines, ChartType.StackedBar) { DisplayZeroValues = true };

                        var seriesPatchMissing = new StSeries(Resources.MissingPatches, "DarkRed");
                        var seriesServicePackMissing = new StSeries(Resources.MissingProductLevels, "DarkOrange");

                        while (reader.Read())
                        {
                            var machineName = reader["smachName"].ToString();
                            var patchMissing = ReportExtensions.GetFieldValue(reader["PatchMissing"]);
                            var servicePackMissing = ReportExtensions.GetFieldValue(reader["ServicePackMissing"]);

                            if (patchMissing > 0 || servicePackMissing > 0)
                            {
                                seriesPatchMissing.Insert(0, machineName, patchMissing);
                                seriesServicePackMissing.Insert(0, machineName, servicePackMissing);
                            }
                        }

                        chartVulnerable.SeriesCollection.Add(seriesPatchMissing);
                        chartVulnerable.SeriesCollection.Add(seriesServicePackMissing);
                    }
                }
            }

            return chartVulnerable;
        }

        private void HdrScanFormat(object sender, EventArgs eArgs)
        {
            if (_reportTemplate.NoData)
            {
                return;
            }

            txtScanName.Text = _useAggregate ? Resources.AggregatedReport : ReportExtensions.GetScanTitle(Fields["ScanName"].Value.ToString(), Fields["ScanDate"].Value);
        }

        private static string ReportSource()
        {
            return QueryResourceManager.GetQueryResource("Queries.WindowsExecutiveSummary.ExecutiveSummary.sql");
        }

        private void RptScanSummaryReportStart(object sender, EventArgs eArgs)
        {
            if (!_reportTemplate.NoData)
            {
                _endOfDividerBar = Convert.ToInt32(Math.Round((txtOverview.Top + txtOverview.Height) * 1440), System.Globalization.CultureInfo.InvariantCulture);

                _informationGroupPatchStatus = new InformationGroup(MELRERO.Protect.Reports.Properties.Resources.PatchStatus)
                                               {
                                                   {"itemPatchMissing", MELRERO.Protect.Reports.Properties.Resources.ItemPatchMissing},
                                                   {"itemServicePackMissing", MELRERO.Protect.Reports.Properties.Resources.ItemProductLevelMissing},
                                                   {"itemPatchFound", MELRERO.Protect.Reports.Properties.Resources.ItemPatchFound},
                                                   {"itemPatchInstalled", MELRERO.Protect.Reports.Properties.Resources.ItemPatchInstalled}
                                               };
                _informationGroupPatchStatus.Initialize(Detail);

                _informationGroupSeverityStatus = new InformationGroup(MELRERO.Protect.Reports.Properties.Resources.SeverityStatusOfMissing)
                                                  {
                                                      {"severityCritical", MELRERO.Protect.Reports.Properties.Resources.SeverityCritical},
                                                      {"severityImportant", MELRERO.Protect.Reports.Properties.Resources.SeverityImportant},
                                                      {"severityModerate", MELRERO.Protect.Reports.Properties.Resources.SeverityModerate},
                                                      {"severityLow", MELRERO.Protect.Reports.Properties.Resources.SeverityLow},
                                                      {"severityNotRated", MELRERO.Protect.Reports.Properties.Resources.SeverityNotRated}
                                                  };
                _informationGroupSeverityStatus.Initialize(Detail);
                if (_useAggregate)
                {
                    _informationGroupScanStatus = new InformationGroup(MELRERO.Protect.Reports.Properties.Resources.MachineCount)
                                                  {
                                                      {"machineFoundSuccessfulScan", MELRERO.Protect.Reports.Properties.Resources.MachinesScanned}
                                                  };
                }
                else
                {
                    _informationGroupScanStatus = new InformationGroup(MELRERO.Protect.Reports.Properties.Resources.ScanStatus)
                                                  {
                                                      {"machineFoundSuccessfulScan", MELRERO.Protect.Reports.Properties.Resources.MachineFoundSuccessfulScan},
                                                      {"machineNotFoundAccessDenied", MELRERO.Protect.Reports.Properties.Resources.AccessDenied},
                                                      {"machineNotFoundAdminRights", MELRERO.Protect.Reports.Properties.Resources.MachineNotFoundAdminRights},
                                                      {"machineNotFoundSystemNotFound", MELRERO.Protect.Reports.Properties.Resources.MachineNotFoundSystemNotFound},
                                                      {"machineNotFoundPortsUnavailable", MELRERO.Protect.Reports.Properties.Resources.MachineNotFoundPortsUnavailable},
                                                      {"machineNotFoundMachineUnavailable", MELRERO.Protect.Reports.Properties.Resources.MachineNotFoundMachineUnavailable},
                                                      {"machineNotFoundUnableToReadRegistry", MELRERO.Protect.Reports.Properties.Resources.MachineNotFoundUnableToReadRegistry},
                                                      {"machineNotFoundInvalidOperatingSystem", MELRERO.Protect.Reports.Properties.Resources.MachineNotFoundInvalidOperatingSystem},
                                                      {"machineNotFoundSystemRootDenied", MELRERO.Protect.Reports.Properties.Resources.MachineNotFoundSystemRootDenied},
                                                      {"machineNotFoundScanLicenseExceeded", MELRERO.Protect.Reports.Properties.Resources.MachineNotFoundScanLicenseExceeded},
                                                      {"machineNotFoundMachineDeleted", MELRERO.Protect.Reports.Properties.Resources.MachineNotFoundDeletedMachine}
                                                  };
                }

                _informationGroupScanStatus.Initialize(Detail);

                if (_useAggregate)
                {
                    return;
                }

                _informationGroupMachineStatus = new InformationGroup(MELRERO.Protect.Reports.Properties.Resources.MachineStatus)
                                                 {
                                                     {"MachinesScanned", MELRERO.Protect.Reports.Properties.Resources.MachinesScanned},
                                                     {"MachinesNotScanned", MELRERO.Protect.Reports.Properties.Resources.MachinesNotScanned}
                                                 };
                _informationGroupMachineStatus.Initialize(Detail);
            }
        }	
    }
}
