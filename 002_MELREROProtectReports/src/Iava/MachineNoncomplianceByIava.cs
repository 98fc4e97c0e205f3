using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Net;
using System.Threading;
using System.Xml;
using GrapeCity.ActiveReports.SectionReportModel;
using MELRERO.Core;
using MELRERO.Data.DbAccessLayer;
using MELRERO.ReportEngine;
using MELRERO.UI.UserControls;
using MELRERO.Protect.Reports.Properties;

namespace MELRERO.Protect.Reports.Iava
{
    /// <summary>
    /// Machines that are Non-compliant by IAVA
    /// </summary>
    public sealed class MachineNoncomplianceByIava : GrapeCity.ActiveReports.SectionReport, IReport
    {
        private readonly string _sReportName;

        private string _patchBulletinIdClause;
        private string _patchKBsClause;
        private DataSet _reportDataSource;
        private ReportOptions _reportOptions;
        private ReportTemplate _reportTemplate;
        private bool _sortByIavaId;

        private PageHeader PageHeader;
        private Detail detail;
        private PageFooter PageFooter;
        private TextBox txtMachineName;
        private GroupHeader groupHeaderIava;
        private TextBox txtIavaIdValue;
        private GroupFooter groupFooterIava;
        private Line lnIavaHeader;
        private TextBox KB;
        private ReportHeader ReportHeader;
        private ReportFooter ReportFooter;
        private TextBox txtScanDate;
        private TextBox txtBulletinId;
        private TextBox txtIava;
        private TextBox txtBulletin;
        private TextBox txtKB;
        private TextBox txtMachineMissing;
        private TextBox txtScanDatelabel;
        private Line lnMachineHeader;
        private Picture imgType;

        /// <summary>
        /// Initializes a new instance of the <see cref="MachineNoncomplianceByIava"/> class.
        /// </summary>
        public MachineNoncomplianceByIava()
        {
            InitializeComponent();

            // Cache settings are applied once the designer has built the document, before any run.
            Document.SetCacheSettings();

            _sReportName = GetType().Name;
        }

        /// <summary>
        /// Gets the data structure of the Report inclusive of the actual data based on given report options
        /// </summary>
        /// <param name="reportOptions">Report Options</param>
        /// <param name="dbConnectionString">Database Connection string</param>
        /// <returns>The DataSet</returns>
        public DataSet GetDataSet(ReportOptions reportOptions, string dbConnectionString)
        {
            using (var dbConnection = new SqlConnection(dbConnectionString))
            {
                Connection.Open(dbConnection);

                return GetDataSet(reportOptions, dbConnection);
            }
        }

        /// <summary>
        /// Gets the data structure of the Report inclusive of the actual data based on given report options
        /// </summary>
        /// <param name="reportOptions">Report Options</param>
        /// <param name="dbConnection">Database Connection</param>
        /// <returns>The DataSet</returns>
        public DataSet GetDataSet(ReportOptions reportOptions, SqlConnection dbConnection)
        {
            Argument.NotNull(reportOptions, nameof(reportOptions));

            // Both the document and the reader have no XmlResolver, so external entities and DTD
            // references in the options XML are not fetched.
            var doc = new XmlDocument {XmlResolver = null};

            using (var reader = new StringReader(reportOptions.XpathNavigatorXml))
            {
                var settings = new XmlReaderSettings {XmlResolver = null};

                using (var xmlReader = XmlReader.Create(reader, settings))
                {
                    doc.Load(xmlReader);
                }
            }

            // Removing patchBulletinID and patchQnumbers to avoid empty lists
            // The custom filters of patchName does not make sense in this report

            XmlNode patchBulletinIdNode = doc.SelectSingleNode("//Criteria[@dsName = 'patchBulletinID']");
            _patchBulletinIdClause = null;
            _patchKBsClause = null;

            // The bulletin and KB criteria are held back from the generic where clause and passed
            // instead to the custom patch filter built in GetDataSet(SqlConnection). The fields
            // are cleared first, so a reused instance does not carry an old clause forward.
            if (patchBulletinIdNode != null)
            {
                _patchBulletinIdClause = patchBulletinIdNode.InnerText;

                patchBulletinIdNode.ParentNode.RemoveChild(patchBulletinIdNode);
            }

            XmlNode patchKBsNode = doc.SelectSingleNode("//Criteria[@dsName = 'patchQNumbers']");

            if (patchKBsNode != null)
            {
                _patchKBsClause = patchKBsNode.InnerText;

                patchKBsNode.ParentNode.RemoveChild(patchKBsNode);
            }

            // The options are rebuilt from the trimmed XML so the generic criteria clause no
            // longer sees the two removed patch criteria.
            _reportOptions = new ReportOptions(doc.OuterXml);

            return GetDataSet(dbConnection);
        }

        /// <summary>
        /// Gets the data structure of the Report inclusive of the actual data based on given report options
        /// </summary>
        /// <param name="dbConnection">Database Connection</param>
        /// <returns>The DataSet</returns>
        public DataSet GetDataSet(SqlConnection dbConnection)
        {
            Argument.NotNull(dbConnection, nameof(dbConnection));

            // This overload relies on _reportOptions set by the overload taking ReportOptions;
            // called alone on a new instance it passes null here and reads UseAggregate on null.
            _reportTemplate = new ReportTemplate(this, _reportOptions);

            string queryTemplate = _reportOptions.UseAggregate
                ? QueryResourceManager.GetQueryResource("Iava.Queries.NoncompliantMachineByIava.Aggregate.sql")
                : QueryResourceManager.GetQueryResource("Iava.Queries.NoncompliantMachineByIava.sql");

            // Building our custom patch filter
            string patchFilters = QueryResourceManager.BuildPatchFilter(_patchBulletinIdClause, _patchKBsClause, false);
            bool hasPatchDbFilters = !string.IsNullOrEmpty(patchFilters);

            // The user criteria are placed after the patch filter and joined with AND, so both
            // must hold for a row to be returned.
            string criteriaDbFilters = _reportOptions != null ? _reportOptions.CriteriaGroup.GetSqlWhereClause(false) : string.Empty;

            // If there are filters, add an initial filter condition as per the conjuction logic for the database where clause template
            string filterConjunction = !string.IsNullOrEmpty(criteriaDbFilters) ? $" AND {criteriaDbFilters}" : string.Empty;

            // The template takes four slots: {0} is " AND " only when a patch filter exists, {1}
            // the patch filter, {2} the user criteria already prefixed with " AND ", {3} an extra
            // leading sort key. With no filters and sorting off, slots 0 to 3 are all empty
            // strings.
            string query = string.Format(CultureInfo.InvariantCulture, queryTemplate, hasPatchDbFilters ? " AND " : string.Empty, patchFilters, filterConjunction, _sortByIavaId ? "iavaId ASC," : string.Empty);

            var results = new DataSet {Locale = CultureInfo.InvariantCulture};

            using (var cmd = new SqlCommand(query, dbConnection))
            {
                // Zero removes the command timeout, so a large scan history can run until it
                // finishes or the connection drops.
                cmd.CommandTimeout = 0;

                using (var adapter = new SqlDataAdapter(cmd))
                {
                    // The table is named after the report class, matching the DataMember set in
                    // RunReport so the report binds to this table.
                    adapter.Fill(results, _sReportName);
                }
            }

            return results;
        }

        /// <summary>
        /// Runs the actual the report based given report options and the data.
        /// </summary>
        /// <param name="reportOptions">Report Options</param>
        /// <param name="data">The data source.</param>
        public void RunReport(ReportOptions reportOptions, DataSet data)
        {
            Argument.NotNull(reportOptions, nameof(reportOptions));
            Argument.NotNull(data, nameof(data));

            // The options are used only to build the template when no query has set it yet.
            if (_reportTemplate == null)
                _reportTemplate = new ReportTemplate(this, reportOptions);

            DataSource = data;
            DataMember = _sReportName;
            try
            {
                // Only ApplicationException is logged and swallowed; any other exception from Run
                // reaches the caller.
                Run();
            }
            catch (ApplicationException e)
            {
                Trace.Out().Error(e);
            }
        }

        /// <summary>
        /// The data source of generated/cached report.
        /// </summary>
        public DataSet ReportDataSource
        {
            get { return _reportDataSource; }
        }

        /// <summary>
        /// The document result generated from report execution. Should be empty until
        /// RunReport is called on the implementation.
        /// </summary>
        public GrapeCity.ActiveReports.Document.SectionDocument ReportDocument
        {
            get { return Document; }
        }

        /// <summary>
        /// Runs the actual the report based given report options, database connection string, cancellation token and state.
        /// </summary>
        /// <param name="reportOptions">The report options.</param>
        /// <param name="dbConnectionString">The database connection string.</param>
        /// <param name="state">The state; when set, a boolean telling whether to sort by IAVA id.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        public void RunReport(ReportOptions reportOptions, string dbConnectionString, object state, CancellationToken cancellationToken)
        {
            Argument.NotNull(reportOptions, nameof(reportOptions));
            Argument.NotNullOrEmpty(dbConnectionString, nameof(dbConnectionString));

            // Cancellation is checked only before and after the query; a query already running is
            // not stopped by the token.
            if (cancellationToken.IsCancellationRequested)
                return;

            // A null state means sort by IAVA id; any non-null state must be a boxed bool or the
            // cast throws InvalidCastException before any query runs.
            _sortByIavaId = state == null || (bool) state;

            _reportDataSource = GetDataSet(reportOptions, dbConnectionString);

            if (cancellationToken.IsCancellationRequested)
                return;

            RunReport(reportOptions, _reportDataSource);
        }

        /// <summary>
        /// Select the fields that can be used for the advanced filter criteria
        /// </summary>
        /// <returns>A string representation that can be converted into an XML document</returns>
        public string SelectAvailableCriteriaFields()
        {
            var metadata = new ReportMetadataBuilder();
            metadata.AppendCriteria("scanID", true, false);
            metadata.AppendCriteria("scanUser", true, true);
            metadata.AppendCriteria("scanDate", true, true, "DESC");
            metadata.AppendCriteria("smachName", true, false);
            metadata.AppendCriteria("smachDomainName", true, false);
            metadata.AppendCriteria("ipAddress", true, false);
            metadata.AppendCriteria("consoleID", true, true);

            return metadata.ToString();
        }

        private void detail_Format(object sender, EventArgs e)
        {
            // With no data the detail rows are left unformatted, so fields are not read from an
            // empty source.
            if (_reportTemplate.NoData)
                return;

            string machineName = Fields["smachName"].GetFieldString();
            string machineDomainName = Fields["smachDomainName"].GetFieldString();
            // The address column is read as raw bytes; a 4-byte value renders as IPv4 and 16 bytes
            // as IPv6, while a null value leaves the machine name without an address.
            var machineIp = (byte[]) Fields["ipAddress"].GetFieldObject();
            string scanDate = Fields["ScanDate"].Value.ToDateTimeNoSecondsString();

            if (machineIp != null)
            {
                // Combining Hostname with IP address
                machineName = machineName + " (" + new IPAddress(machineIp) + ")";
            }

            // Handling Host name (Domain name isn't empty or null):
            txtMachineName.Text = string.Format(CultureInfo.InvariantCulture, "{0}\\{1}", string.IsNullOrEmpty(machineDomainName) ? Resources.UnknownDomain : machineDomainName, machineName);

            //Handling Scan date
            txtScanDate.Text = scanDate;
        }

        /// <summary>
        /// Every group header gets the same red cross image, because every row in this report is a
        /// missing patch.
        /// </summary>
        private void groupHeaderIava_Format(object sender, EventArgs e)
        {
            // Handling the cross icon:
            imgType.Image = SvgImages.ConvertToPrintImage(SvgImages.XRed);
        }

        /// <summary>
        /// Releases the resources used by the MachineNoncomplianceByIava.
        /// </summary>
        /// <param name="disposing">if set to <c>true</c> when explicitly called; set to [c]false, when being finalized.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The cached data set and template are owned by this report and released here;
                // ReportDataSource returns null afterwards.
                if (_reportDataSource != null)
                {
                    _reportDataSource.Dispose();
                    _reportDataSource = null;
                }

                if (_reportTemplate != null)
                {
                    _reportTemplate.Dispose();
                    _reportTemplate = null;
                }
            }

            base.Dispose(disposing);
        }

        #region ActiveReport Designer generated code

        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(MachineNoncomplianceByIava));
            txtMachineName = new TextBox();
            txtScanDate = new TextBox();
            txtIavaIdValue = new TextBox();
            lnIavaHeader = new Line();
            KB = new TextBox();
            txtBulletinId = new TextBox();
            txtIava = new TextBox();
            txtBulletin = new TextBox();
            txtKB = new TextBox();
            txtMachineMissing = new TextBox();
            txtScanDatelabel = new TextBox();
            lnMachineHeader = new Line();
            imgType = new Picture();
            PageHeader = new PageHeader();
            detail = new Detail();
            PageFooter = new PageFooter();
            groupHeaderIava = new GroupHeader();
            groupFooterIava = new GroupFooter();
            ReportHeader = new ReportHeader();
            ReportFooter = new ReportFooter();
            ((ISupportInitialize) txtMachineName).BeginInit();
            ((ISupportInitialize) txtScanDate).BeginInit();
            ((ISupportInitialize) txtIavaIdValue).BeginInit();
            ((ISupportInitialize) KB).BeginInit();
            ((ISupportInitialize) txtBulletinId).BeginInit();
            ((ISupportInitialize) txtIava).BeginInit();
            ((ISupportInitialize) txtBulletin).BeginInit();
            ((ISupportInitialize) txtKB).BeginInit();
            ((ISupportInitialize) txtMachineMissing).BeginInit();
            ((ISupportInitialize) txtScanDatelabel).BeginInit();
            ((ISupportInitialize) imgType).BeginInit();
            ((ISupportInitialize) this).BeginInit();
            //
            // txtMachineName
            //
            resources.ApplyResources(txtMachineName, "txtMachineName");
            txtMachineName.Name = "txtMachineName";
            //
            // txtScanDate
            //
            resources.ApplyResources(txtScanDate, "txtScanDate");
            txtScanDate.Name = "txtScanDate";
            //
            // txtIavaIdValue
            //
            txtIavaIdValue.DataField = "iavaId";
            resources.ApplyResources(txtIavaIdValue, "txtIavaIdValue");
            txtIavaIdValue.Name = "txtIavaIdValue";
            //
            // lnIavaHeader
            //
            resources.ApplyResources(lnIavaHeader, "lnIavaHeader");
            lnIavaHeader.LineWeight = 4F;
            lnIavaHeader.Name = "lnIavaHeader";
            lnIavaHeader.X1 = 0.198F;
            lnIavaHeader.X2 = 6.739F;
            lnIavaHeader.Y1 = 0.279F;
            lnIavaHeader.Y2 = 0.279F;
            //
            // KB
            //
            KB.DataField = "patchQNumbers";
            resources.ApplyResources(KB, "KB");
            KB.Name = "KB";
            //
            // txtBulletinId
            //
            txtBulletinId.DataField = "patchBulletinID";
            resources.ApplyResources(txtBulletinId, "txtBulletinId");
            txtBulletinId.Name = "txtBulletinId";
            //
            // txtIava
            //
            resources.ApplyResources(txtIava, "txtIava");
            txtIava.Name = "txtIava";
            //
            // txtBulletin
            //
            resources.ApplyResources(txtBulletin, "txtBulletin");
            txtBulletin.Name = "txtBulletin";
            //
            // txtKB
            //
            resources.ApplyResources(txtKB, "txtKB");
            txtKB.Name = "txtKB";
            //
            // txtMachineMissing
            //
            resources.ApplyResources(txtMachineMissing, "txtMachineMissing");
            txtMachineMissing.Name = "txtMachineMissing";
            //
            // txtScanDatelabel
            //
            resources.ApplyResources(txtScanDatelabel, "txtScanDatelabel");
            txtScanDatelabel.Name = "txtScanDatelabel";
            //
            // lnMachineHeader
            //
            resources.ApplyResources(lnMachineHeader, "lnMachineHeader");
            lnMachineHeader.LineWeight = 1F;
            lnMachineHeader.Name = "lnMachineHeader";
            lnMachineHeader.X1 = 0.417F;
            lnMachineHeader.X2 = 6.739F;
            lnMachineHeader.Y1 = 0.556F;
            lnMachineHeader.Y2 = 0.556F;
            //
            // imgType
            //
            resources.ApplyResources(imgType, "imgType");
            imgType.ImageBytes = null;
            imgType.Name = "imgType";
            //
            // PageHeader
            //
            PageHeader.Height = 0.03124997F;
            PageHeader.Name = "PageHeader";
            //
            // detail
            //
            detail.Controls.AddRange(new ARControl[] {txtMachineName, txtScanDate});
            detail.Height = 0.1979167F;
            detail.Name = "detail";
            detail.Format += detail_Format;
            //
            // PageFooter
            //
            PageFooter.Height = 0F;
            PageFooter.Name = "PageFooter";
            //
            // groupHeaderIava
            //
            groupHeaderIava.Controls.AddRange(new ARControl[]
            {
                txtIavaIdValue,
                lnIavaHeader,
                KB,
                txtBulletinId,
                txtIava,
                txtBulletin,
                txtKB,
                txtMachineMissing,
                txtScanDatelabel,
                lnMachineHeader,
                imgType
            });
            groupHeaderIava.DataField = "patchId";
            groupHeaderIava.Height = 0.5833333F;
            groupHeaderIava.Name = "groupHeaderIava";
            groupHeaderIava.RepeatStyle = RepeatStyle.OnPageIncludeNoDetail;
            groupHeaderIava.Format += groupHeaderIava_Format;
            //
            // groupFooterIava
            //
            groupFooterIava.Height = 7.450581E-09F;
            groupFooterIava.Name = "groupFooterIava";
            //
            // ReportHeader
            //
            ReportHeader.Height = 0.05208302F;
            ReportHeader.Name = "ReportHeader";
            //
            // ReportFooter
            //
            ReportFooter.Height = 0.0208333F;
            ReportFooter.Name = "ReportFooter";
            //
            // MachineNoncomplianceByIava
            //
            MasterReport = false;
            PageSettings.PaperHeight = 11F;
            PageSettings.PaperWidth = 8.5F;
            PrintWidth = 7.520751F;
            Sections.Add(ReportHeader);
            Sections.Add(PageHeader);
            Sections.Add(groupHeaderIava);
            Sections.Add(detail);
            Sections.Add(groupFooterIava);
            Sections.Add(PageFooter);
            Sections.Add(ReportFooter);
            StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Arial; font-style: normal; text-decoration: none; font-weight: normal; font-size: 10pt; color: Black", "Normal"));
            StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 16pt; font-weight: bold", "Heading1", "Normal"));
            StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Times New Roman; font-size: 14pt; font-weight: bold; font-style: italic", "Heading2", "Normal"));
            StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 13pt; font-weight: bold", "Heading3", "Normal"));
            ((ISupportInitialize) txtMachineName).EndInit();
            ((ISupportInitialize) txtScanDate).EndInit();
            ((ISupportInitialize) txtIavaIdValue).EndInit();
            ((ISupportInitialize) KB).EndInit();
            ((ISupportInitialize) txtBulletinId).EndInit();
            ((ISupportInitialize) txtIava).EndInit();
            ((ISupportInitialize) txtBulletin).EndInit();
            ((ISupportInitialize) txtKB).EndInit();
            ((ISupportInitialize) txtMachineMissing).EndInit();
            ((ISupportInitialize) txtScanDatelabel).EndInit();
            ((ISupportInitialize) imgType).EndInit();
            ((ISupportInitialize) this).EndInit();
        }

        #endregion
    }
}
