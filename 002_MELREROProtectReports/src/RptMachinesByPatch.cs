using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Globalization;
using System.Net;
using System.Threading;
using DDCssLib;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Controls;
using GrapeCity.ActiveReports.Document;
using GrapeCity.ActiveReports.SectionReportModel;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Patches;
using MELRERO.ReportEngine;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Reports
{
    public sealed partial class RptMachinesByPatch : SectionReport, IReport
    {
        #region Local Variables

        private readonly string                       _reportName;
        private          DataSet?                     _reportDataSource;
        private          ReportOptions?               _reportOptions;
        private          ReportTemplate               _reportTemplate = null!;

        #endregion

        #region Constructors

        public RptMachinesByPatch ()
        {
            InitializeComponent();

            _reportName = GetType().Name;

            ReportExtensions.SetCacheSettings(Document);
        }

        #endregion

        #region Public Methods

        public DataSet GetDataSet ( ReportOptions reportOptions, string dbConnectionString )
        {
            using ( SqlConnection dbConnection = new SqlConnection(dbConnectionString) )
            {
                Connection.Open(dbConnection);

                return GetDataSet(reportOptions, dbConnection);
            }
        }

        public DataSet GetDataSet ( ReportOptions reportOptions, SqlConnection dbConnection )
        {
            _reportOptions = reportOptions;

            return GetDataSet(dbConnection);
        }

        public DataSet GetDataSet ( SqlConnection dbConnection )
        {
            if ( _reportOptions == null )
            {
                throw new InvalidOperationException(MELRERO.Protect.Reports.Properties.Resources.ReportOptionsMustBeSet);
            }

            _reportTemplate = new ReportTemplate(this, _reportOptions);

            String queryString   = QueryResourceManager.GetQueryResource(_reportOptions.UseAggregate ? "Queries.MachinesByPatchAggregate.sql" : "Queries.MachinesByPatch.sql");

            string whereClause = _reportOptions.CriteriaGroup.GetSqlWhereClause(false);

            string filterCriteria = !String.IsNullOrEmpty(whereClause)
                                        ? String.Format(CultureInfo.InvariantCulture, "AND {0}", whereClause)
                                        : String.Empty;

            string query = String.Format(CultureInfo.InvariantCulture, queryString, filterCriteria);

            DataSet result = new DataSet { Locale = CultureInfo.InvariantCulture };

            using ( SqlCommand selectCommand = new SqlCommand(query, dbConnection) )
            {
                selectCommand.CommandTimeout = 0;

                using ( SqlDataAdapter adapter = new SqlDataAdapter(selectCommand) )
                {
                    adapter.Fill(result, _reportName);
                }
            }

            return result;
        }


        public DataSet ReportDataSource => _reportDataSource;

        public SectionDocument ReportDocument => Document;

        public void RunReport ( ReportOptions reportOptions, string dbConnectionString, object? state, CancellationToken cancellationToken )
        {
            if ( cancellationToken.IsCancellationRequested )
            {
                return;
            }

            _reportDataSource = GetDataSet(reportOptions, dbConnectionString);

            if ( cancellationToken.IsCancellationRequested )
            {
                return;
            }

            DataSource = _reportDataSource;
            DataMember = _reportName;

            try
            {
                base.Run();
            }
            catch ( ApplicationException e )
            {
                Trace.Out().Warning("Error while running report: {0}", e);
            }
        }

        public string SelectAvailableCriteriaFields () => String.Format(CultureInfo.InvariantCulture,
                                                                         @"<ReportMetadata><FilterItems>
 {0} {1} <FilterItem dsName=""patchLevel"" dsAllowFilter=""0"" dsRequiredSort=""1"" dsRequiredSortType=""DESC""/>
 <FilterItem dsName=""patchLevel"" dsAllowFilter=""0"" dsRequiredSort=""1"" dsRequiredSortType=""DESC""/>
 <FilterItem dsName=""prodID"" dsAllowFilter=""1"" dsRequiredSort=""1"" />
 <FilterItem dsName=""spID"" dsAllowFilter=""1"" />
 <FilterItem dsName=""itemType"" dsAllowFilter=""1"" dsRequiredSort=""1"" dsRequiredSortType=""DESC""/>
 {2} </FilterItems></ReportMetadata>",
                                                                         ReportExtensions.ScanFiltering,
                                                                         ReportExtensions.GetMachineFiltering(
                                                                                                              false),
                                                                         ReportExtensions.GetPatchFiltering(true));

        #endregion

        #region Event Handlers

        private void DetailFormat ( object? sender, EventArgs eArgs )
        {
            if ( _reportTemplate.NoData )
            {
                return;
            }

            string scanDescription;

            if ( String.IsNullOrEmpty(Fields["ScanName"].Value.ToString()) )
            {
                string scanDate = Fields["ScanDate"].Value.ToDateTimeNoSecondsString();
                scanDescription = String.Format(CultureInfo.CurrentCulture, "{0} - {1}: ",
                                                scanDate, Fields["ScanUser"].Value);
            }
            else
            {
                scanDescription = String.Format(CultureInfo.CurrentCulture, "{0} - {1}: ",
                                                Fields["ScanName"].Value, Fields["ScanUser"].Value);
            }

            object? machNameIp = Fields["ipAddress"].GetFieldObject();
            string machineName = machNameIp == null
                                     ? Fields["smachName"].Value.ToString()!
                                     : String.Format(CultureInfo.CurrentCulture, "{0} ({1})",
                                                     Fields["smachName"].Value, new IPAddress((Byte[])machNameIp));

            txtMachine.Text = String.Format(CultureInfo.CurrentCulture, "{0} {1}\\{2}",
                                            scanDescription,
                                            String.IsNullOrEmpty(Fields["smachDomainName"].Value.ToString()) ? MELRERO.Protect.Reports.Properties.Resources.UnknownDomain : (object) Fields["smachDomainName"].Value,
                                            machineName);

            int patchLevel = Fields["patchLevel"].GetFieldValue();
            switch ( DbNullConvert.ToEnum(Fields["itemType"].Value, ItemType.Invalid) )
            {
                case ItemType.InstalledUnknownDateFound:
                    imgType.Image = SvgImages.CheckGreen.ConvertToPrintImage();
                    break;

                case ItemType.InstalledDateProvided:
                case ItemType.InstalledDateFound:
                    imgType.Image = SvgImages.Info.ConvertToPrintImage();
                    break;

                case ItemType.Missing:
                    imgType.Image = SvgImages.XRed.ConvertToPrintImage();
                    break;

                case ItemType.SupersededByInstalled:
                    imgType.Image = SvgImages.CheckGreenArrowRight.ConvertToPrintImage();
                    break;

                case ItemType.Unknown:
                    imgType.Image = patchLevel == 1 ? SvgImages.ProductLevel.ConvertToPrintImage() : SvgImages.WarningYellow.ConvertToPrintImage();
                    break;
            }
        }

        private void HdrProductAfterPrint ( object? sender, EventArgs eArgs )
        {
            hdrProduct.AddBookmark(String.Format(CultureInfo.InvariantCulture, "{0} - {1}", txtPatchKBs.Text, txtProductName.Text));
        }

        private void HdrProductFormat ( object? sender, EventArgs eArgs )
        {
            if ( _reportTemplate.NoData )
            {
                return;
            }

            imgType.Image = ReportExtensions.GetPatchStatusImage(DbNullConvert.ToEnum(Fields["itemType"].Value, ItemType.Invalid),
                                                                 Fields["patchLevel"].GetFieldPatchLevelType());
            if ( Fields["patchLevel"].GetFieldPatchLevelType() == PatchLevel.Patch )
            {
                txtPatchBulletinID.Visible = true;
                txtPatchName.Visible = true;
                txtBulletinID.Visible = true;
                txtPatchKBs.Visible = true;
                txtProductNameHeader.Left = 3.1875f;
                txtProductName.Left = 3.1875f;

                string bulletinKB = String.IsNullOrEmpty(txtPatchKBs.Text) ? String.Empty : txtPatchKBs.Text.Substring(1);
                bool microsoftHyperlink = false;

                if ( Int32.TryParse(bulletinKB, NumberStyles.Integer, NumberFormatInfo.InvariantInfo, out _) )
                {
                    microsoftHyperlink = txtBulletinID.Text?.StartsWith("ms", StringComparison.OrdinalIgnoreCase) == true;
                }

                if ( microsoftHyperlink )
                {
                    txtPatchKBs.Font = new Font(txtPatchKBs.Font, FontStyle.Underline);
                    txtPatchKBs.ForeColor = Color.Blue;
                    txtPatchKBs.HyperLink = "http://support.microsoft.com/kb/" + bulletinKB;
                }
                else
                {
                    txtPatchKBs.HyperLink = String.Empty;
                    txtPatchKBs.Font = new Font(txtPatchKBs.Font, FontStyle.Regular);
                    txtPatchKBs.ForeColor = Color.Black;
                }

                object? hyperLinkUrl = Fields["patchBulletinURL"].Value;

                if ( hyperLinkUrl != null && hyperLinkUrl != DBNull.Value && !String.IsNullOrEmpty(hyperLinkUrl.ToString()) )
                {
                    txtBulletinID.Font = new Font(txtBulletinID.Font, FontStyle.Underline);
                    txtBulletinID.ForeColor = Color.Blue;
                    txtBulletinID.HyperLink = hyperLinkUrl.ToString();
                }
                else
                {
                    txtBulletinID.HyperLink = String.Empty;
                    txtBulletinID.Font = new Font(txtBulletinID.Font, FontStyle.Regular);
                    txtBulletinID.ForeColor = Color.Black;
                }
            }
            else
            {
                txtBulletinID.HyperLink = String.Empty;
                txtBulletinID.Font = new Font(txtBulletinID.Font, FontStyle.Regular);
                txtBulletinID.ForeColor = Color.Black;

                txtPatchKBs.HyperLink = String.Empty;
                txtPatchKBs.Font = new Font(txtPatchKBs.Font, FontStyle.Regular);
                txtPatchKBs.ForeColor = Color.Black;

                if ( Fields["patchLevel"].GetFieldPatchLevelType() == PatchLevel.Product )
                {
                    txtProductNameHeader.Left = txtPatchBulletinID.Left;
                    txtProductName.Left = txtBulletinID.Left;
                    txtPatchBulletinID.Visible = false;
                    txtPatchName.Visible = false;
                    txtBulletinID.Visible = false;
                    txtPatchKBs.Visible = false;

                    txtProductName.Text = DbNullConvert.ToEnum(Fields["itemType"].Value, ItemType.Invalid) == ItemType.Unknown
                                              ? String.Format(CultureInfo.CurrentCulture, MELRERO.Protect.Reports.Properties.Resources.MissingLevel_2, txtBulletinID.Text, txtPatchKBs.Text) : String.Empty;
                }
            }
        }

        #endregion


        #region ActiveReports Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        [GeneratedCode("ActiveReports", "7.0")]
        public void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RptMachinesByPatch));
			this.txtMachine = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.imgType = new GrapeCity.ActiveReports.SectionReportModel.Picture();
			this.txtPatchKBs = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtPatchName = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.linMachines = new GrapeCity.ActiveReports.SectionReportModel.Line();
			this.txtBulletinID = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtPatchBulletinID = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.shpProduct = new GrapeCity.ActiveReports.SectionReportModel.Shape();
			this.txtMachines = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtProductName = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtProductNameHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.Detail = new GrapeCity.ActiveReports.SectionReportModel.Detail();
			this.ReportHeader = new GrapeCity.ActiveReports.SectionReportModel.ReportHeader();
			this.ReportFooter = new GrapeCity.ActiveReports.SectionReportModel.ReportFooter();
			this.PageHeader = new GrapeCity.ActiveReports.SectionReportModel.PageHeader();
			this.PageFooter = new GrapeCity.ActiveReports.SectionReportModel.PageFooter();
			this.hdrPatch = new GrapeCity.ActiveReports.SectionReportModel.GroupHeader();
			this.ftrPatch = new GrapeCity.ActiveReports.SectionReportModel.GroupFooter();
			this.hdrProduct = new GrapeCity.ActiveReports.SectionReportModel.GroupHeader();
			this.ftrProduct = new GrapeCity.ActiveReports.SectionReportModel.GroupFooter();
			((System.ComponentModel.ISupportInitialize)(this.txtMachine)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.imgType)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPatchKBs)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPatchName)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtBulletinID)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPatchBulletinID)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMachines)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtProductName)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtProductNameHeader)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			// 
			// txtMachine
			// 
			resources.ApplyResources(this.txtMachine, "txtMachine");
			this.txtMachine.Name = "txtMachine";
			// 
			// imgType
			// 
			resources.ApplyResources(this.imgType, "imgType");
			this.imgType.ImageBytes = null;
			this.imgType.LineColor = System.Drawing.Color.Black;
			this.imgType.LineWeight = 1F;
			this.imgType.Name = "imgType";
			// 
			// txtPatchKBs
			// 
			this.txtPatchKBs.DataField = "patchQNumbers";
			resources.ApplyResources(this.txtPatchKBs, "txtPatchKBs");
			this.txtPatchKBs.MultiLine = false;
			this.txtPatchKBs.Name = "txtPatchKBs";
			// 
			// txtPatchName
			// 
			resources.ApplyResources(this.txtPatchName, "txtPatchName");
			this.txtPatchName.Name = "txtPatchName";
			// 
			// linMachines
			// 
			resources.ApplyResources(this.linMachines, "linMachines");
			this.linMachines.LineWeight = 4F;
			this.linMachines.Name = "linMachines";
			this.linMachines.X1 = 0F;
			this.linMachines.X2 = 7.5F;
			this.linMachines.Y1 = 0.2152778F;
			this.linMachines.Y2 = 0.215F;
			// 
			// txtBulletinID
			// 
			this.txtBulletinID.DataField = "patchBulletinID";
			resources.ApplyResources(this.txtBulletinID, "txtBulletinID");
			this.txtBulletinID.MultiLine = false;
			this.txtBulletinID.Name = "txtBulletinID";
			// 
			// txtPatchBulletinID
			// 
			resources.ApplyResources(this.txtPatchBulletinID, "txtPatchBulletinID");
			this.txtPatchBulletinID.Name = "txtPatchBulletinID";
			// 
			// shpProduct
			// 
			this.shpProduct.BackColor = System.Drawing.Color.FromArgb(192, 192, 192);
			resources.ApplyResources(this.shpProduct, "shpProduct");
			this.shpProduct.LineStyle = GrapeCity.ActiveReports.SectionReportModel.LineStyle.Transparent;
			this.shpProduct.LineWeight = 0F;
			this.shpProduct.Name = "shpProduct";
			this.shpProduct.RoundingRadius = (GrapeCity.ActiveReports.Controls.CornersRadius)9.999999F;
			// 
			// txtMachines
			// 
			resources.ApplyResources(this.txtMachines, "txtMachines");
			this.txtMachines.Name = "txtMachines";
			// 
			// txtProductName
			// 
			this.txtProductName.DataField = "prodName";
			resources.ApplyResources(this.txtProductName, "txtProductName");
			this.txtProductName.MultiLine = false;
			this.txtProductName.Name = "txtProductName";
			// 
			// txtProductNameHeader
			// 
			resources.ApplyResources(this.txtProductNameHeader, "txtProductNameHeader");
			this.txtProductNameHeader.Name = "txtProductNameHeader";
			// 
			// Detail
			// 
			this.Detail.ColumnDirection = GrapeCity.ActiveReports.SectionReportModel.ColumnDirection.AcrossDown;
			this.Detail.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
            this.txtMachine,
            this.imgType});
			this.Detail.Height = 0.2291667F;
			this.Detail.Name = "Detail";
			this.Detail.Format += new System.EventHandler(this.DetailFormat);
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
			// PageHeader
			// 
			this.PageHeader.Height = 0F;
			this.PageHeader.Name = "PageHeader";
			// 
			// PageFooter
			// 
			this.PageFooter.Height = 0F;
			this.PageFooter.Name = "PageFooter";
			// 
			// hdrPatch
			// 
			this.hdrPatch.ColumnLayout = false;
			this.hdrPatch.DataField = "patchBulletinID";
			this.hdrPatch.Height = 0F;
			this.hdrPatch.Name = "hdrPatch";
			this.hdrPatch.RepeatStyle = GrapeCity.ActiveReports.SectionReportModel.RepeatStyle.OnPage;
			// 
			// ftrPatch
			// 
			this.ftrPatch.Height = 0F;
			this.ftrPatch.KeepTogether = true;
			this.ftrPatch.Name = "ftrPatch";
			// 
			// hdrProduct
			// 
			this.hdrProduct.ColumnLayout = false;
			this.hdrProduct.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
            this.txtPatchKBs,
            this.txtPatchName,
            this.linMachines,
            this.txtBulletinID,
            this.txtPatchBulletinID,
            this.shpProduct,
            this.txtMachines,
            this.txtProductName,
            this.txtProductNameHeader});
			this.hdrProduct.DataField = "patchKey";
			this.hdrProduct.Height = 0.71875F;
			this.hdrProduct.Name = "hdrProduct";
			this.hdrProduct.RepeatStyle = GrapeCity.ActiveReports.SectionReportModel.RepeatStyle.OnPage;
			this.hdrProduct.Format += new System.EventHandler(this.HdrProductFormat);
			this.hdrProduct.AfterPrint += new System.EventHandler(this.HdrProductAfterPrint);
			// 
			// ftrProduct
			// 
			this.ftrProduct.Height = 0F;
			this.ftrProduct.KeepTogether = true;
			this.ftrProduct.Name = "ftrProduct";
			// 
			// RptMachinesByPatch
			// 
			this.MasterReport = false;
			this.PageSettings.Margins.Bottom = 0.5F;
			this.PageSettings.Margins.Left = 0F;
			this.PageSettings.Margins.Right = 0.5F;
			this.PageSettings.Margins.Top = 0F;
			this.PageSettings.MirrorMargins = true;
			this.PageSettings.PaperHeight = 11F;
			this.PageSettings.PaperWidth = 8.5F;
			this.PrintWidth = 7.5F;
			this.Sections.Add(this.ReportHeader);
			this.Sections.Add(this.PageHeader);
			this.Sections.Add(this.hdrPatch);
			this.Sections.Add(this.hdrProduct);
			this.Sections.Add(this.Detail);
			this.Sections.Add(this.ftrProduct);
			this.Sections.Add(this.ftrPatch);
			this.Sections.Add(this.PageFooter);
			this.Sections.Add(this.ReportFooter);
			this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Arial; font-style: normal; text-decoration: none; font-weight: normal" +
						"; font-size: 10pt; color: Black; text-align: left; vertical-align: top; ddo-cha" +
						"r-set: 1", "Normal"));
			this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Arial; font-size: 16pt; font-style: normal; font-weight: bold", "Heading1", "Normal"));
			this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Times New Roman; font-size: 14pt; font-style: italic; font-weight: bol" +
						"d", "Heading2", "Normal"));
			this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Arial; font-size: 13pt; font-style: normal; font-weight: bold", "Heading3", "Normal"));
			((System.ComponentModel.ISupportInitialize)(this.txtMachine)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.imgType)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPatchKBs)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPatchName)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtBulletinID)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPatchBulletinID)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMachines)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtProductName)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtProductNameHeader)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
		}
		
        #endregion

        private GrapeCity.ActiveReports.SectionReportModel.Detail Detail;
		private GrapeCity.ActiveReports.SectionReportModel.GroupFooter ftrPatch;
		private GrapeCity.ActiveReports.SectionReportModel.GroupFooter ftrProduct;
		private GrapeCity.ActiveReports.SectionReportModel.GroupHeader hdrPatch;
		private GrapeCity.ActiveReports.SectionReportModel.GroupHeader hdrProduct;
		private GrapeCity.ActiveReports.SectionReportModel.Picture imgType;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox txtMachines;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox txtPatchBulletinID;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox txtPatchName;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox txtProductNameHeader;
		private GrapeCity.ActiveReports.SectionReportModel.Line linMachines;
		private GrapeCity.ActiveReports.SectionReportModel.PageFooter PageFooter;
		private GrapeCity.ActiveReports.SectionReportModel.PageHeader PageHeader;
		private GrapeCity.ActiveReports.SectionReportModel.ReportFooter ReportFooter;
		private GrapeCity.ActiveReports.SectionReportModel.ReportHeader ReportHeader;
		private GrapeCity.ActiveReports.SectionReportModel.Shape shpProduct;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox txtBulletinID;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox txtMachine;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox txtPatchKBs;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox txtProductName;
    }
}
