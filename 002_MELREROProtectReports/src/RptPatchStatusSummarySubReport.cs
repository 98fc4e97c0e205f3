using DDCssLib;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document.Section;
using GrapeCity.ActiveReports.SectionReportModel;
using MELRERO.Core;
using MELRERO.Data.Protect;
using MELRERO.UI.UserControls;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;

namespace MELRERO.Protect.Reports
{
    using SummaryType = GrapeCity.ActiveReports.SectionReportModel.SummaryType;
    #region Class Declaration

    public sealed class RptPatchStatusSummarySubReport : SectionReport
    {
        #region Declarations

        private Detail Detail;
        private GroupFooter ftrProduct;
        private GroupHeader grpProduct;
        private Picture imgPatchFound;
        private Picture imgPatchMissing;
        private TextBox txtProductHeader;
        private TextBox txtFoundCount;
        private TextBox txtMissingCount;
        private TextBox txtPatchLevel;
        private TextBox txtPatchStatus;
        private TextBox txtServicePackMissingHeader;
        private Line Line1;
        private Line Line2;
        private Line Line3;
        private Line Line4;
        private TextBox prodName1;
        private ReportFooter ReportFooter;
        private ReportHeader ReportHeader;
        private TextBox txtPatchFoundTotal;
        private TextBox txtPatchMissing;
        private TextBox txtServicePackMissing;

        private bool _initialized = false;
        private bool _noData = false;
        private int _patchFoundTotal = 0;
        private int _patchMissingTotal = 0;

        #endregion

        #region Designer Generated Code

        [GeneratedCode("ActiveReports", "7.0")]
        public void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(RptPatchStatusSummarySubReport));
            this.txtPatchStatus = new TextBox();
            this.txtFoundCount = new TextBox();
            this.txtMissingCount = new TextBox();
            this.Line3 = new Line();
            this.txtServicePackMissingHeader = new TextBox();
            this.txtPatchLevel = new TextBox();
            this.txtProductHeader = new TextBox();
            this.Line1 = new Line();
            this.imgPatchFound = new Picture();
            this.imgPatchMissing = new Picture();
            this.txtPatchFoundTotal = new TextBox();
            this.txtPatchMissing = new TextBox();
            this.Line2 = new Line();
            this.Line4 = new Line();
            this.prodName1 = new TextBox();
            this.txtServicePackMissing = new TextBox();
            this.Detail = new Detail();
            this.ReportHeader = new ReportHeader();
            this.ReportFooter = new ReportFooter();
            this.grpProduct = new GroupHeader();
            this.ftrProduct = new GroupFooter();
            ((ISupportInitialize)this.txtPatchStatus).BeginInit();
            ((ISupportInitialize)this.txtFoundCount).BeginInit();
            ((ISupportInitialize)this.txtMissingCount).BeginInit();
            ((ISupportInitialize)this.txtServicePackMissingHeader).BeginInit();
            ((ISupportInitialize)this.txtPatchLevel).BeginInit();
            ((ISupportInitialize)this.txtProductHeader).BeginInit();
            ((ISupportInitialize)this.imgPatchFound).BeginInit();
            ((ISupportInitialize)this.imgPatchMissing).BeginInit();
            ((ISupportInitialize)this.txtPatchFoundTotal).BeginInit();
            ((ISupportInitialize)this.txtPatchMissing).BeginInit();
            ((ISupportInitialize)this.prodName1).BeginInit();
            ((ISupportInitialize)this.txtServicePackMissing).BeginInit();
            ((ISupportInitialize)this).BeginInit();
            // 
            // txtPatchStatus
            // 
            this.txtPatchStatus.DataField = "prodName";
            resources.ApplyResources(this.txtPatchStatus, "txtPatchStatus");
            this.txtPatchStatus.MultiLine = false;
            this.txtPatchStatus.Name = "txtPatchStatus";
            // 
            // txtFoundCount
            // 
            this.txtFoundCount.DataField = "PatchFoundOrInstalled";
            resources.ApplyResources(this.txtFoundCount, "txtFoundCount");
            this.txtFoundCount.MultiLine = false;
            this.txtFoundCount.Name = "txtFoundCount";
            // 
            // txtMissingCount
            // 
            this.txtMissingCount.DataField = "PatchMissing";
            resources.ApplyResources(this.txtMissingCount, "txtMissingCount");
            this.txtMissingCount.MultiLine = false;
            this.txtMissingCount.Name = "txtMissingCount";
            // 
            // Line3
            // 
            resources.ApplyResources(this.Line3, "Line3");
            this.Line3.LineColor = Color.FromArgb(192, 192, 192);
            this.Line3.LineWeight = 1F;
            this.Line3.Name = "Line3";
            this.Line3.X1 = 0F;
            this.Line3.X2 = 7.5F;
            this.Line3.Y1 = 0.1666667F;
            this.Line3.Y2 = 0.1666667F;
            // 
            // txtServicePackMissingHeader
            // 
            this.txtServicePackMissingHeader.DataField = "ServicePackMissing";
            resources.ApplyResources(this.txtServicePackMissingHeader, "txtServicePackMissingHeader");
            this.txtServicePackMissingHeader.MultiLine = false;
            this.txtServicePackMissingHeader.Name = "txtServicePackMissingHeader";
            // 
            // txtPatchLevel
            // 
            this.txtPatchLevel.DataField = "patchLevel";
            resources.ApplyResources(this.txtPatchLevel, "txtPatchLevel");
            this.txtPatchLevel.MultiLine = false;
            this.txtPatchLevel.Name = "txtPatchLevel";
            // 
            // txtProductHeader
            // 
            resources.ApplyResources(this.txtProductHeader, "txtProductHeader");
            this.txtProductHeader.Name = "txtProductHeader";
            // 
            // Line1
            // 
            resources.ApplyResources(this.Line1, "Line1");
            this.Line1.LineColor = Color.FromArgb(192, 192, 192);
            this.Line1.LineWeight = 3F;
            this.Line1.Name = "Line1";
            this.Line1.X1 = 0F;
            this.Line1.X2 = 7.5F;
            this.Line1.Y1 = 0.2291667F;
            this.Line1.Y2 = 0.2291667F;
            // 
            // imgPatchFound
            // 
            resources.ApplyResources(this.imgPatchFound, "imgPatchFound");
            this.imgPatchFound.ImageBytes = null;
            this.imgPatchFound.LineColor = Color.Black;
            this.imgPatchFound.LineWeight = 1F;
            this.imgPatchFound.Name = "imgPatchFound";
            // 
            // imgPatchMissing
            // 
            resources.ApplyResources(this.imgPatchMissing, "imgPatchMissing");
            this.imgPatchMissing.ImageBytes = null;
            this.imgPatchMissing.LineColor = Color.Black;
            this.imgPatchMissing.LineWeight = 1F;
            this.imgPatchMissing.Name = "imgPatchMissing";
            // 
            // txtPatchFoundTotal
            // 
            this.txtPatchFoundTotal.DataField = "PatchFoundOrInstalled";
            resources.ApplyResources(this.txtPatchFoundTotal, "txtPatchFoundTotal");
            this.txtPatchFoundTotal.Name = "txtPatchFoundTotal";
            this.txtPatchFoundTotal.SummaryType = SummaryType.SubTotal;
            // 
            // txtPatchMissing
            // 
            this.txtPatchMissing.DataField = "PatchMissing";
            resources.ApplyResources(this.txtPatchMissing, "txtPatchMissing");
            this.txtPatchMissing.Name = "txtPatchMissing";
            this.txtPatchMissing.SummaryType = SummaryType.SubTotal;
            // 
            // Line2
            // 
            resources.ApplyResources(this.Line2, "Line2");
            this.Line2.LineColor = Color.FromArgb(192, 192, 192);
            this.Line2.LineWeight = 3F;
            this.Line2.Name = "Line2";
            this.Line2.X1 = 0F;
            this.Line2.X2 = 7.5F;
            this.Line2.Y1 = 0F;
            this.Line2.Y2 = 0F;
            // 
            // Line4
            // 
            resources.ApplyResources(this.Line4, "Line4");
            this.Line4.LineColor = Color.FromArgb(192, 192, 192);
            this.Line4.LineWeight = 1F;
            this.Line4.Name = "Line4";
            this.Line4.X1 = 0F;
            this.Line4.X2 = 7.5625F;
            this.Line4.Y1 = 0.2604167F;
            this.Line4.Y2 = 0.2604167F;
            // 
            // prodName1
            // 
            resources.ApplyResources(this.prodName1, "prodName1");
            this.prodName1.MultiLine = false;
            this.prodName1.Name = "prodName1";
            // 
            // txtServicePackMissing
            // 
            this.txtServicePackMissing.DataField = "ServicePackMissing";
            resources.ApplyResources(this.txtServicePackMissing, "txtServicePackMissing");
            this.txtServicePackMissing.Name = "txtServicePackMissing";
            this.txtServicePackMissing.SummaryType = SummaryType.SubTotal;
            this.txtServicePackMissing.Visible = false;
            // 
            // Detail
            // 
            this.Detail.Controls.AddRange(new ARControl[] {
                this.txtPatchStatus,
                this.txtFoundCount,
                this.txtMissingCount,
                this.Line3,
                this.txtServicePackMissingHeader,
                this.txtPatchLevel});
            this.Detail.Height = 0.1979167F;
            this.Detail.Name = "Detail";
            this.Detail.Format += new EventHandler(this.Detail_Format);
            // 
            // ReportHeader
            // 
            this.ReportHeader.Height = 0F;
            this.ReportHeader.Name = "ReportHeader";
            // 
            // ReportFooter
            // 
            this.ReportFooter.Height = 0F;
            this.ReportFooter.Name = "ReportFooter";
            // 
            // grpProduct
            // 
            this.grpProduct.Controls.AddRange(new ARControl[] {
                this.txtProductHeader,
                this.Line1,
                this.imgPatchFound,
                this.imgPatchMissing});
            this.grpProduct.Height = 0.2597222F;
            this.grpProduct.Name = "grpProduct";
            this.grpProduct.Format += new EventHandler(this.grpProduct_Format);
            // 
            // ftrProduct
            // 
            this.ftrProduct.Controls.AddRange(new ARControl[] {
                this.txtPatchFoundTotal,
                this.txtPatchMissing,
                this.Line2,
                this.Line4,
                this.prodName1,
                this.txtServicePackMissing});
            this.ftrProduct.Name = "ftrProduct";
            this.ftrProduct.Format += new EventHandler(this.ftrProduct_Format);
            // 
            // RptPatchStatusSummarySubReport
            // 
            this.MasterReport = false;
            this.PageSettings.PaperHeight = 11F;
            this.PageSettings.PaperWidth = 8.5F;
            this.PrintWidth = 7.5F;
            this.Sections.Add(this.ReportHeader);
            this.Sections.Add(this.grpProduct);
            this.Sections.Add(this.Detail);
            this.Sections.Add(this.ftrProduct);
            this.Sections.Add(this.ReportFooter);
            this.StyleSheet.Add(new StyleSheetRule("font-family: Arial; font-style: normal; text-decoration: none; font-weight: normal; font-size: 10pt; color: Black; text-align: left; vertical-align: top; ddo-char-set: 1", "Normal"));
            this.StyleSheet.Add(new StyleSheetRule("font-family: Arial; font-size: 16pt; font-style: normal; font-weight: bold", "Heading1", "Normal"));
            this.StyleSheet.Add(new StyleSheetRule("font-family: Times New Roman; font-size: 14pt; font-style: italic; font-weight: bold", "Heading2", "Normal"));
            this.StyleSheet.Add(new StyleSheetRule("font-family: Arial; font-size: 13pt; font-style: normal; font-weight: bold", "Heading3", "Normal"));
            ((ISupportInitialize)this.txtPatchStatus).EndInit();
            ((ISupportInitialize)this.txtFoundCount).EndInit();
            ((ISupportInitialize)this.txtMissingCount).EndInit();
            ((ISupportInitialize)this.txtServicePackMissingHeader).EndInit();
            ((ISupportInitialize)this.txtPatchLevel).EndInit();
            ((ISupportInitialize)this.txtProductHeader).EndInit();
            ((ISupportInitialize)this.imgPatchFound).EndInit();
            ((ISupportInitialize)this.imgPatchMissing).EndInit();
            ((ISupportInitialize)this.txtPatchFoundTotal).EndInit();
            ((ISupportInitialize)this.txtPatchMissing).EndInit();
            ((ISupportInitialize)this.prodName1).EndInit();
            ((ISupportInitialize)this.txtServicePackMissing).EndInit();
            ((ISupportInitialize)this).EndInit();
        }

        #endregion

        #region Private Routines

        private void ReportInit()
        {
            if (!this._initialized)
            {
                InitializeComponent();

                this.ReportEnd += rptPatchStatusSummary_SubReport_ReportEnd;

                _initialized = true;
            }
        }

        private void rptPatchStatusSummary_SubReport_ReportEnd(object sender, EventArgs e)
        {
            if (this.imgPatchFound != null)
                this.imgPatchFound.Dispose();

            if (this.imgPatchMissing != null)
                this.imgPatchMissing.Dispose();
        }

        #endregion

        #region Public Properties
        public int PatchFoundTotal { get { return this._patchFoundTotal; } }
        public int PatchMissingTotal { get { return this._patchMissingTotal; } }
        public bool ReportNoData { get { return this._noData; } }

        #endregion

        #region Constructors

        public RptPatchStatusSummarySubReport()
        {
            this.ReportInit();
        }

        #endregion

        #region Public Routines

        public void ConfigureReport(DataTable subQueryTable)
        {
            Argument.NotNull(subQueryTable, "subQueryTable");

            this._noData = (subQueryTable.Rows.Count == 0);

            this.DataSource = subQueryTable;
        }

        #endregion

        #region Events

        private void Detail_Format(object sender, EventArgs eArgs)
        {
            if (bool.Parse(this.txtPatchLevel.Text))
                this.txtMissingCount.Text = this.txtServicePackMissingHeader.Text;
        }
        private void ftrProduct_Format(object sender, EventArgs eArgs)
        {
            this._patchFoundTotal = Int32.Parse(this.txtPatchFoundTotal.Text, NumberStyles.Integer, NumberFormatInfo.InvariantInfo);

            if (int.Parse(this.txtServicePackMissing.Text, NumberStyles.Integer, NumberFormatInfo.InvariantInfo) > 0)
            {
                this.txtPatchMissing.Text = this.txtServicePackMissing.Text;
                this._patchMissingTotal = Int32.Parse(this.txtServicePackMissing.Text, NumberStyles.Integer, NumberFormatInfo.InvariantInfo);
            }
            else
                this._patchMissingTotal = Int32.Parse(this.txtPatchMissing.Text, NumberStyles.Integer, NumberFormatInfo.InvariantInfo);
        }
        private void grpProduct_Format(object sender, EventArgs eArgs)
        {
            this.imgPatchFound.Image = SvgImages.ConvertToPrintImage(SvgImages.CheckGreen);
            this.imgPatchMissing.Image = SvgImages.ConvertToPrintImage(SvgImages.XRed);
        }
        #endregion
    }

    #endregion
}
