using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;

using GrapeCity.ActiveReports;

using MELRERO.Core;
using MELRERO.Data;
using MELRERO.Protect.Reports.Properties;

using SectionReportModel = GrapeCity.ActiveReports.SectionReportModel;

namespace MELRERO.Protect.Reports
{
    /// <summary>
    /// ActiveReports 7 Detail Report for Patch Status - Summary Missing Patch Annotations.
    /// </summary>
    /// <remarks>
    /// This report prints information that is passed to it via the ConfigureReport() method.
    /// </remarks>
    public sealed class RptPatchStatusSummaryAnnotation : SectionReport
    {
        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        public RptPatchStatusSummaryAnnotation()
        {
            _emptyTable = new DataTable {Locale = CultureInfo.InvariantCulture};
            ReportInit();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Configures report.
        /// </summary>
        /// <param name="patchAnnotationDetail">
        /// Data Table from Stored Procedure to be parsed out for report 
        /// </param>
        public void ConfigureReport(DataTable patchAnnotationDetail)
        {
            Argument.NotNull(patchAnnotationDetail, "patchAnnotationDetail");
            _noData = true;
            DataColumn annotationColumn = patchAnnotationDetail?.Columns["pspplAnnotation"];

            if (annotationColumn != null)
            {
                foreach (DataRow dataRow in patchAnnotationDetail.Rows)
                {
                    if (string.IsNullOrEmpty(dataRow[annotationColumn].ToString()))
                    {
                        continue;
                    }

                    _noData = false;
                    break;
                }
            }

            if (_noData)
            {
                DataSource = _emptyTable;
                ReportHeader.Visible = false;
            }
            else
            {
                DataSource = patchAnnotationDetail;
                ReportHeader.Visible = true;
            }
        }

        #endregion

        #region Private Methods

        private void ReportInit()
        {
            if (!_initialized)
            {
                InitializeComponent();
                _initialized = true;
            }
        }

        #endregion

        #region Event handling

        private void rptPatchStatusSummary_Annotation_NoData(object sender, EventArgs eArgs)
        {
            ReportHeader.Visible = true;
            grpMachine.Visible = false;
            ftrMachine.Visible = false;
        }

        #endregion

        #region Overrides of SectionReport

        /// <summary>
        /// Initializes components.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("ActiveReports", "7.0")]
        public void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(RptPatchStatusSummaryAnnotation));

            this.txtProdName = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.Line3 = new GrapeCity.ActiveReports.SectionReportModel.Line();
            this.txtAnnotation = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtBottomHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtProductHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.Line1 = new GrapeCity.ActiveReports.SectionReportModel.Line();
            this.txtAnnotationHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.Line2 = new GrapeCity.ActiveReports.SectionReportModel.Line();
            this.Detail = new GrapeCity.ActiveReports.SectionReportModel.Detail();
            this.ReportHeader = new GrapeCity.ActiveReports.SectionReportModel.ReportHeader();
            this.ReportFooter = new GrapeCity.ActiveReports.SectionReportModel.ReportFooter();
            this.grpMachine = new GrapeCity.ActiveReports.SectionReportModel.GroupHeader();
            this.ftrMachine = new GrapeCity.ActiveReports.SectionReportModel.GroupFooter();
            ((System.ComponentModel.ISupportInitialize)(this.txtProdName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAnnotation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBottomHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProductHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAnnotationHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // txtProdName
            // 
            this.txtProdName.DataField = "prodName";
            resources.ApplyResources(this.txtProdName, "txtProdName");
            this.txtProdName.MultiLine = false;
            this.txtProdName.Name = "txtProdName";
            // 
            // Line3
            // 
            resources.ApplyResources(this.Line3, "Line3");
            this.Line3.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.Line3.LineWeight = 1F;
            this.Line3.Name = "Line3";
            this.Line3.X1 = 0F;
            this.Line3.X2 = 7.5F;
            this.Line3.Y1 = 0.168F;
            this.Line3.Y2 = 0.168F;
            // 
            // txtAnnotation
            // 
            this.txtAnnotation.DataField = "pspplAnnotation";
            resources.ApplyResources(this.txtAnnotation, "txtAnnotation");
            this.txtAnnotation.Name = "txtAnnotation";
            // 
            // txtBottomHeader
            // 
            resources.ApplyResources(this.txtBottomHeader, "txtBottomHeader");
            this.txtBottomHeader.Name = "txtBottomHeader";
            // 
            // txtProductHeader
            // 
            resources.ApplyResources(this.txtProductHeader, "txtProductHeader");
            this.txtProductHeader.Name = "txtProductHeader";
            // 
            // Line1
            // 
            resources.ApplyResources(this.Line1, "Line1");
            this.Line1.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.Line1.LineWeight = 3F;
            this.Line1.Name = "Line1";
            this.Line1.X1 = 0F;
            this.Line1.X2 = 7.5F;
            this.Line1.Y1 = 0.2291667F;
            this.Line1.Y2 = 0.2291667F;
            // 
            // txtAnnotationHeader
            // 
            resources.ApplyResources(this.txtAnnotationHeader, "txtAnnotationHeader");
            this.txtAnnotationHeader.Name = "txtAnnotationHeader";
            // 
            // Line2
            // 
            resources.ApplyResources(this.Line2, "Line2");
            this.Line2.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.Line2.LineWeight = 3F;
            this.Line2.Name = "Line2";
            this.Line2.X1 = 0F;
            this.Line2.X2 = 7.5F;
            this.Line2.Y1 = 0F;
            this.Line2.Y2 = 0F;
            // 
            // Detail
            // 
            this.Detail.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
            this.txtProdName,
            this.Line3,
            this.txtAnnotation});
            this.Detail.Height = 0.1875F;
            this.Detail.Name = "Detail";
            // 
            // ReportHeader
            // 
            this.ReportHeader.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
            this.txtBottomHeader});
            this.ReportHeader.Height = 0.21875F;
            this.ReportHeader.Name = "ReportHeader";
            // 
            // ReportFooter
            // 
            this.ReportFooter.Height = 0F;
            this.ReportFooter.Name = "ReportFooter";
            // 
            // grpMachine
            // 
            this.grpMachine.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
            this.txtProductHeader,
            this.Line1,
            this.txtAnnotationHeader});
            this.grpMachine.Name = "grpMachine";
            // 
            // ftrMachine
            // 
            this.ftrMachine.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
            this.Line2});
            this.ftrMachine.Height = 0F;
            this.ftrMachine.Name = "ftrMachine";
            // 
            // RptPatchStatusSummaryAnnotation
            // 
            this.MasterReport = false;
            this.PageSettings.PaperHeight = 11F;
            this.PageSettings.PaperWidth = 8.5F;
            this.PrintWidth = 7.5F;
            this.Sections.Add(this.ReportHeader);
            this.Sections.Add(this.grpMachine);
            this.Sections.Add(this.Detail);
            this.Sections.Add(this.ftrMachine);
            this.Sections.Add(this.ReportFooter);
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Arial; font-style: normal; text-decoration: none; font-weight: no" +
                    "rmal; font-size: 10pt; color: Black; text-align: left; vertical-align: top; ddo" +
                    "-char-set: 1", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Arial; font-size: 16pt; font-style: normal; font-weight: bold", "Heading1", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Times New Roman; font-size: 14pt; font-style: italic; font-weig" +
                    "ht: bold", "Heading2", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Arial; font-size: 13pt; font-style: normal; font-weight: bold", "Heading3", "Normal"));
            this.NoData += new System.EventHandler(this.rptPatchStatusSummary_Annotation_NoData);
            ((System.ComponentModel.ISupportInitialize)(this.txtProdName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAnnotation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBottomHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProductHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAnnotationHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        private readonly DataTable _emptyTable;
        private bool _initialized;
        private bool _noData;
        private SectionReportModel.Detail Detail;
        private SectionReportModel.GroupFooter ftrMachine;
        private SectionReportModel.GroupHeader grpMachine;
        private SectionReportModel.Line Line1;
        private SectionReportModel.Line Line2;
        private SectionReportModel.Line Line3;
        private SectionReportModel.ReportFooter ReportFooter;
        private SectionReportModel.ReportHeader ReportHeader;
        private SectionReportModel.TextBox txtProductHeader;
        private SectionReportModel.TextBox txtAnnotationHeader;
        private SectionReportModel.TextBox txtBottomHeader;
        private SectionReportModel.TextBox txtProdName;
        private SectionReportModel.TextBox txtAnnotation;

        #endregion
    }
}
