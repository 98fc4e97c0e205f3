using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Globalization;
using System.Net;
using System.Threading;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document;
using GrapeCity.ActiveReports.SectionReportModel;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Protect.Reports.Properties;
using MELRERO.ReportEngine;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Data;

namespace MELRERO.Protect.Reports
{
    /// <summary>
    /// Summary description for RptNotScanned.
    /// </summary>
    // ReSharper disable once UnusedMember.Global
    public sealed class RptNotScanned

    : SectionReport, IReport
	{
		private Detail Detail;
		private GroupFooter ftrScan;
		private GroupFooter GroupFooter1;
		private GroupHeader hdrColumnLabels;
		private GroupHeader hdrScan;
		private TextBox txtScanNameHeader;
		private TextBox txtMachineNameHeader;
		private TextBox txtReasonHeader;
		private Line linHeader;
		private PageFooter PageFooter;
		private PageHeader PageHeader;
		private ReportFooter ReportFooter;
		private ReportHeader ReportHeader;
		private TextBox txtMachineName;
		private TextBox txtReason;
		private TextBox txtScanName;
		private TextBox txtScanDateHeader;
		private TextBox txtScanDate;
		private readonly string _reportName;

        private DataSet _reportDataSource;
        private ReportOptions _reportOptions;
		private ReportTemplate _reportTemplate;

        #region ActiveReports Designer generated code
		[GeneratedCode( "ActiveReports", "7.0" )]
		public void InitializeComponent()
		{
            var resources = new ComponentResourceManager( typeof( RptNotScanned ) );
			this.txtMachineName = new TextBox();
			this.txtReason = new TextBox();
			this.txtMachineNameHeader = new TextBox();
			this.linHeader = new Line();
			this.txtReasonHeader = new TextBox();
			this.txtScanNameHeader = new TextBox();
			this.txtScanName = new TextBox();
			this.Detail = new Detail();
			this.ReportHeader = new ReportHeader();
			this.ReportFooter = new ReportFooter();
			this.PageHeader = new PageHeader();
			this.PageFooter = new PageFooter();
			this.hdrColumnLabels = new GroupHeader();
			this.ftrScan = new GroupFooter();
			this.hdrScan = new GroupHeader();
			this.txtScanDateHeader = new TextBox();
			this.txtScanDate = new TextBox();
			this.GroupFooter1 = new GroupFooter();
			((ISupportInitialize)(this.txtMachineName)).BeginInit();
			((ISupportInitialize)(this.txtReason)).BeginInit();
			((ISupportInitialize)(this.txtMachineNameHeader)).BeginInit();
			((ISupportInitialize)(this.txtReasonHeader)).BeginInit();
			((ISupportInitialize)(this.txtScanNameHeader)).BeginInit();
			((ISupportInitialize)(this.txtScanName)).BeginInit();
			((ISupportInitialize)(this.txtScanDateHeader)).BeginInit();
			((ISupportInitialize)(this.txtScanDate)).BeginInit();
			((ISupportInitialize)(this)).BeginInit();
			// 
			// txtMachineName
			// 
			resources.ApplyResources(this.txtMachineName, "txtMachineName");
			this.txtMachineName.Name = "txtMachineName";
			// 
			// txtReason
			// 
			resources.ApplyResources(this.txtReason, "txtReason");
			this.txtReason.Name = "txtReason";
			// 
			// txtMachineNameHeader
			// 
			resources.ApplyResources(this.txtMachineNameHeader, "txtMachineNameHeader");
			this.txtMachineNameHeader.Name = "txtMachineNameHeader";
			// 
			// linHeader
			// 
			resources.ApplyResources(this.linHeader, "linHeader");
			this.linHeader.LineColor = Color.FromArgb(255, 128, 0);
			this.linHeader.LineWeight = 4F;
			this.linHeader.Name = "linHeader";
			this.linHeader.X1 = 0F;
			this.linHeader.X2 = 7.5F;
			this.linHeader.Y1 = 0.3125F;
			this.linHeader.Y2 = 0.3125F;
			// 
			// txtReasonHeader
			// 
			resources.ApplyResources(this.txtReasonHeader, "txtReasonHeader");
			this.txtReasonHeader.Name = "txtReasonHeader";
			// 
			// txtScanNameHeader
			// 
			resources.ApplyResources(this.txtScanNameHeader, "txtScanNameHeader");
			this.txtScanNameHeader.Name = "txtScanNameHeader";
			// 
			// txtScanName
			// 
			resources.ApplyResources(this.txtScanName, "txtScanName");
			this.txtScanName.Name = "txtScanName";
			// 
			// Detail
			// 
			this.Detail.ColumnDirection = ColumnDirection.AcrossDown;
			this.Detail.Controls.AddRange(new ARControl[] {
																											this.txtMachineName,
																											this.txtReason});
			this.Detail.Height = 0.2388889F;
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
			// hdrColumnLabels
			// 
			this.hdrColumnLabels.Controls.AddRange(new ARControl[] {
																															 this.txtMachineNameHeader,
																															 this.linHeader,
																															 this.txtReasonHeader});
			this.hdrColumnLabels.DataField = "ScanID";
			this.hdrColumnLabels.Height = 0.34375F;
			this.hdrColumnLabels.KeepTogether = true;
			this.hdrColumnLabels.Name = "hdrColumnLabels";
			this.hdrColumnLabels.RepeatStyle = RepeatStyle.OnPageIncludeNoDetail;
			// 
			// ftrScan
			// 
			this.ftrScan.Height = 0F;
			this.ftrScan.Name = "ftrScan";
			this.ftrScan.Visible = false;
			// 
			// hdrScan
			// 
			this.hdrScan.Controls.AddRange(new ARControl[] {
																											 this.txtScanNameHeader,
																											 this.txtScanName,
																											 this.txtScanDateHeader,
																											 this.txtScanDate});
			this.hdrScan.Height = 0.28125F;
			this.hdrScan.Name = "hdrScan";
			this.hdrScan.Format += new EventHandler(this.hdrScan_Format);
			// 
			// txtScanDateHeader
			// 
			resources.ApplyResources(this.txtScanDateHeader, "txtScanDateHeader");
			this.txtScanDateHeader.Name = "txtScanDateHeader";
			// 
			// txtScanDate
			// 
			this.txtScanDate.DataField = "ScanDate";
			resources.ApplyResources(this.txtScanDate, "txtScanDate");
			this.txtScanDate.Name = "txtScanDate";
			// 
			// GroupFooter1
			// 
			this.GroupFooter1.Height = 0F;
			this.GroupFooter1.Name = "GroupFooter1";
			// 
			// RptNotScanned
			// 
			this.PageSettings.PaperHeight = 11F;
			this.PageSettings.PaperWidth = 8.5F;
			this.PrintWidth = 7.510417F;
			this.Sections.Add(this.ReportHeader);
			this.Sections.Add(this.PageHeader);
			this.Sections.Add(this.hdrColumnLabels);
			this.Sections.Add(this.hdrScan);
			this.Sections.Add(this.Detail);
			this.Sections.Add(this.GroupFooter1);
			this.Sections.Add(this.ftrScan);
			this.Sections.Add(this.PageFooter);
			this.Sections.Add(this.ReportFooter);
			StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Arial; font-style: normal; text-decoration: none; " + "font-weight: normal; font-size: 10pt; color: Black; text-align: left; " + "vertical-align: top; ddo-char-set: 1", "Normal"));
			StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Arial; font-size: 16pt; font-style: normal; font-weight: bold", "Heading1", "Normal"));
			StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Times New Roman; font-size: 14pt; font-style: italic; font-weight: bold", "Heading2", "Normal"));
			StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Arial; font-size: 13pt; font-style: normal; font-weight: bold", "Heading3", "Normal"));
			((ISupportInitialize)(this.txtMachineName)).EndInit();
			((ISupportInitialize)(this.txtReason)).EndInit();
			((ISupportInitialize)(this.txtMachineNameHeader)).EndInit();
			((ISupportInitialize)(this.txtReasonHeader)).EndInit();
			((ISupportInitialize)(this.txtScanNameHeader)).EndInit();
			((ISupportInitialize)(this.txtScanName)).EndInit();
			((ISupportInitialize)(this.txtScanDateHeader)).EndInit();
			((ISupportInitialize)(this.txtScanDate)).EndInit();
			((ISupportInitialize)(this)).EndInit();
		}
        #endregion

        #region Constructors

        public RptNotScanned()
            : base()
        {
            InitializeComponent();

            _reportName = GetType().Name;

            Document.SetCacheSettings(); // Setting the default policy cache settings
        }

        #endregion

        #region IReport Interface Implementation

        /// <summary>
        /// Gets a DataSet for the report using a db connection string.
        /// </summary>
        /// <param name="reportOptions">ReportOptions to determine the underlying DataSet.</param>
        /// <param name="dbConnectionString">Database Connection String.</param>
        /// <returns></returns>
        public DataSet GetDataSet( ReportOptions reportOptions, string dbConnectionString )
        {
            using ( var connection = new SqlConnection( dbConnectionString ) )
            {
                Connection.Open( connection );

                return GetDataSet( reportOptions, connection );
            }
        }

        /// <summary>
        /// Gets a DataSet for the report using an existing db connection.
        /// </summary>
        /// <param name="reportOptions">ReportOptions to determine the underlying DataSet.</param>
        /// <param name="dbConnection">Database Connection.</param>
        /// <returns></returns>
        public DataSet GetDataSet( ReportOptions reportOptions, SqlConnection dbConnection )
        {
            _reportOptions = reportOptions;
            
            return GetDataSet( dbConnection );
        }

        /// <summary>
        /// Gets a DataSet for the report using an existing db connection.
        /// </summary>
        /// <param name="dbConnection">Database Connection.</param>
        /// <returns></returns>
        public DataSet GetDataSet( SqlConnection dbConnection )
        {
            if ( _reportOptions == null )
            {
                throw new InvalidOperationException( Resources.ReportOptionsMustBeSet );
            }

            _reportTemplate = new ReportTemplate( this, _reportOptions );

            // Extra Criteria
            var criteria = _reportOptions.CriteriaGroup.GetSqlWhereClause( false );

            var extra = string.IsNullOrEmpty( criteria ) ? string.Empty : string.Format( CultureInfo.InvariantCulture, " AND {0}", criteria );

            // Report/Sub Query
            var resource = QueryResourceManager.GetQueryResource("Queries.NotScanned.sql");

            var qsql = string.Format( CultureInfo.InvariantCulture, resource, extra );
            var reportDataSet = new DataSet { Locale = CultureInfo.InvariantCulture };
            using (var command = new SqlCommand(qsql, dbConnection))
            {
                command.CommandTimeout = 0;

                using (var dataAdapter = new SqlDataAdapter(command))
                {
                    dataAdapter.Fill(reportDataSet, _reportName);
                }
            }
            return reportDataSet;
    
        }

        /// <summary>
        /// Returns the DataSet which is bound to the report.
        /// </summary>
        public DataSet ReportDataSource
        {
            get
            {
                return _reportDataSource;
            }
        }

        /// <summary>
        /// Returns the SectionDocument used to generate the report.
        /// </summary>
        public SectionDocument ReportDocument
        {
            get { return Document; }
        }

        public void RunReport(ReportOptions reportOptions, string dbConnectionString, object state, CancellationToken cancellationToken)
        {
            if (cancellationToken.IsCancellationRequested)
                return;

            _reportDataSource = GetDataSet(reportOptions, dbConnectionString);

            if (cancellationToken.IsCancellationRequested)
                return;

            DataSource = _reportDataSource;
            DataMember = _reportName;

            try
            {
                Run();
            }
            catch (ApplicationException e)
            {
                Trace.Out().Warning("Error while running report: {0}", e);
            }
        }

        public string SelectAvailableCriteriaFields()
        {
            return string.Format(CultureInfo.InvariantCulture, @"<ReportMetadata><FilterItems>
<FilterItem dsName=""scanDate"" dsType=""{0}"" dsAllowFilter=""1"" dsRequiredSort=""1"" dsRequiredSortType=""DESC""/>
</FilterItems></ReportMetadata>",
                                 4);
        }

        #endregion

        #region Event handlers

        private void Detail_Format( object sender, EventArgs eArgs )
        {
            // Do not alter the detail
            if ( _reportTemplate.NoData )
            {
                return;
            }

            PageHeader.Visible = true;

      	    var textBoxMachineNameData = this.Fields["smachName"].Value?.ToString() ?? string.Empty;
            this.txtMachineName.Text = textBoxMachineNameData;

            // IP Address to Dotted Quad notation
            var ipAddress = this.Fields["ipAddress"].GetFieldObject();
            if (ipAddress != null)
            {
                IPAddress iAddress = new IPAddress((byte[])ipAddress);
                var dottedQuad = iAddress.ToString();

                if (!string.Equals(textBoxMachineNameData, dottedQuad, StringComparison.Ordinal))
                {
                    txtMachineName.Text = string.Format(CultureInfo.CurrentCulture, "{0} ({1})", textBoxMachineNameData, dottedQuad);
                }
        	}

            this.txtReason.Text = GetReason();
        }

        private string GetReason()
        {
            var rawReason = this.Fields["smachNotFoundReason"].GetFieldString();
            var reasonNum = this.Fields["smachNotFoundReasonErrorNum"].GetFieldValue();

            switch ( reasonNum )
            {
                case 0:
                    return rawReason;

                case 1:
                    return Resources.Error1MachineRanOutOfMemory;

                case 2:
                    return Resources.Error2MachineResolvedMultipleTimesSkippingThisOne;

                case 3:
                    return Resources.Error3MachineAlreadyFoundInThisScan;

                case 4:
                    return Resources.Error4MachineFilteredInMachineGroup;

                case 5:
                    return Resources.Error5MachineExcludedInMachineGroup;

                case 13:
                    return Resources.Error13TheScanStartedUnexpectedNetworkEvent;

                case 101:
                    return Resources.Error101UnableToDetermineOSLanguage;

                case 105:
                    return Resources.Error105UnableToGetMachinesSystemData;

                case 106:
                    return Resources.Error106AccessDenied;

                case 200:
                    return Resources.Error200ComputerNotLocated;

                case 201:
                    return Resources.Error201NetworkProblem;

                case 202:
                    return Resources.Error202NetworkOrSystemError;

                case 210:
                    return Resources.Error210UnableToDetermineIP;

                case 230:
                    return Resources.Error230GeneralNetworkError;

                case 235:
                    return Resources.Error235NoMachineWithIP;

                case 261:
                    return Resources.Error261MachineNotListeningPort139And445;

                case 270:
                    return !string.IsNullOrEmpty(rawReason)
                               ? string.Format(CultureInfo.CurrentCulture, Resources.Error270Wrapper_1, rawReason)
                               : Resources.Error270ResolutionMismatched;

                case 297:
                    return Resources.Error297MaximumMachinesReached;

                case 301:
                    return Resources.Error301UnableToConnectToShare;

                case 302:
                    return Resources.Error302UnableToScanx64From32Bit;

                case 451:
                    return Resources.Error451NoAdministrativeRights;

                case 452:
                    return Resources.Error452UnableToConnect;

                case 501:
                    return Resources.Error501CheckRemoteRegistryService;

                case 502:
                    return Resources.Error502GeneralRegistryError;

                case 503:
                    return Resources.Error503NoInformationGeneralRegistryError;

                case 552:
                    return Resources.Error552ProxyPathValidationFailure;

                case 553:
                    return Resources.Error553CheckRemoteRegistryServiceEnabled;

                case 621:
                    return Resources.Error621MachineBeingScannedUnsupported;

                case 622:
                    return Resources.Error622UnableToDetermineOS;

                case 623:
                    return Resources.Error623UnableToDetermineServicePack;

                case 701:
                    return Resources.Error701CompressedFileInformationNotObtained;

                case 702:
                    return Resources.Error702XMLInformationCouldNotBeObtained;

                case 799:
                    return Resources.Error799ItaniumUnsupported;

                case 802:
                    return Resources.Error802UnableToReadBootIni;

                case 803:
                    return Resources.Error803SystemRootNotLocated;
                    
                case 804:
                    return Resources.Error804System32NotLocated;

                case 805:
                    return Resources.Error805UnableToMountVM;

                case 806:
                    return Resources.Error806UnableToMountVMEncrypted;

                case 807:
                    return Resources.Error807UnableToMountUnknown;

                case 808:
                    return Resources.Error808UnableToDetermineMountSuccess;

                case 809:
                    return Resources.Error809UnableToDetermineVMType;

                case 810:
                    return Resources.Error810CouldNotLocateSystem32;

                case 811:
                    return Resources.Error811UnableToLocateDriveLetter;

                case 812:
                    return Resources.Error812UnableToReadMountedRegistry;

                case 813:
                    return Resources.Error813UnableToEnumerateRegistry;

                case 814:
                    return Resources.Error814UnableToLocateMountingTool;

                case 815:
                    return Resources.Error815UnableToLocateMountingTool;

                case 816:
                    return Resources.Error816NoVMXConfig;

                case 817:
                    return Resources.Error817UnreadableVMXConfig;

                case 818:
                    return Resources.Error818VMUnmountablePoweredOn;

                case 819:
                    return Resources.Error819UnableToDetermineCurrentState;

                case 820:
                    return Resources.Error820UnableToMountSuspendedVM;

                case 821:
                    return Resources.Error821UnableToAccessBCD;

                case 822:
                    return Resources.Error822UnableToEnumerateBCD;

                case 823:
                    return Resources.Error823UnableToEnumerateVistaProblem;

                case 824:
                    return Resources.Error824UnableToOpenBCDVistaProblem;

                case 825:
                    return Resources.Error825UnableToLocateBCD;

                case 826:
                    return Resources.Error826UnableToMountRegistry;

                case 827:
                    return Resources.Error827UnableToReadVMXFile;

                case 828:
                    return Resources.Error828UnableToMountRegistry;

                case 830:
                    return Resources.Error830UnableToConnectToVirtualServer;

                case 900:
                    return Resources.Error900CriticalError;

                case 901:
                    return Resources.Error901ScanCanceled;

                case 902:
                    return Resources.Error902ContentExpired;

                case 1000:
                    return Resources.Error1000MachineAlreadyScanned;

                default:
                    return rawReason;
            }
        }

        private void hdrScan_Format( object sender, EventArgs eArgs )
        {
            var textBoxScanNameData = this.Fields["ScanName"].Value;
            var scanDatestr = this.Fields["ScanDate"].Value.ToDateTimeNoSecondsString();
            this.txtScanDate.Text = scanDatestr;

            if ( textBoxScanNameData == null )
            {
                return;
            }

            var scanName = textBoxScanNameData.ToString();
            if ( string.IsNullOrEmpty( scanName ) )
            {
                this.txtScanName.Text = string.Format( CultureInfo.CurrentCulture, "{0} - {1}", scanDatestr, this.Fields["scanUser"].Value );
            }
            else
            {
                this.txtScanName.Text = scanName;
            }
        }

        #endregion
    }
}
