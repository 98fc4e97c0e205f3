/*
 * Produces a section report of patch status per computer, grouped by machine (hdrMachine) and then
 * by product (hdrProducts), with one detail row per patch laid out in two columns. RunReport calls
 * GetDataSet, which picks a SQL resource, splices the criteria filter into it, fills one table
 * named after the class and creates the ReportTemplate. RunReport then binds that table and calls
 * Run. During Run, HdrMachineFormat composes the machine and scan header texts,
 * HdrProductsBeforePrint bookmarks each product header from those texts, and DetailFormat styles
 * the KB and bulletin boxes as links or plain text. DetailFormat reads _reportTemplate, so a
 * GetDataSet overload must run before Run.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Globalization;
using System.Net;
using System.Threading;
using GrapeCity.ActiveReports.SectionReportModel;
using MELRERO.Data;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect;
using MELRERO.Protect.Reports.Properties;
using MELRERO.ReportEngine;

namespace MELRERO.Protect.Reports
{
    using Patches = MELRERO.Data.Protect.Patches;
    /// <summary>
    /// Summary description for RptPatchByComputer.
    /// </summary>
    public sealed partial class RptPatchByComputer : IReport
    {
        #region Member Variables

        /// <summary>
        /// Class name, used both as the name of the table the adapter fills and as the DataMember
        /// bound in RunReport, so the two match.
        /// </summary>
        private readonly string _reportName;
        /// <summary>
        /// Set only by RunReport and null until then.
        /// </summary>
        private DataSet _reportDataSource;
        /// <summary>
        /// Stored by the two-argument overload; the one-argument GetDataSet throws while it is
        /// still null.
        /// </summary>
        private ReportOptions _reportOptions;
        /// <summary>
        /// Created anew on each GetDataSet call; DetailFormat reads its NoData flag.
        /// </summary>
        private ReportTemplate _reportTemplate;

        #endregion

        #region Constructors

        public RptPatchByComputer()
        {
            InitializeComponent();
            _reportName = GetType().Name;

            ReportExtensions.SetCacheSettings(Document);
        }

        #endregion

        #region IReport Members

        public DataSet GetDataSet(ReportOptions reportOptions, string dbConnectionString)
        {
            // The connection is opened and disposed here; the overload it passes the connection to
            // does not close it.
            using (var dbConnection = new SqlConnection(dbConnectionString))
            {
                Connection.Open(dbConnection);
                return GetDataSet(reportOptions, dbConnection);
            }
        }

        public DataSet GetDataSet(ReportOptions reportOptions, SqlConnection dbConnection)
        {
            // Options are kept on the instance, so later calls to GetDataSet(SqlConnection) reuse
            // them.
            _reportOptions = reportOptions;
            return GetDataSet(dbConnection);
        }

        public DataSet GetDataSet(SqlConnection dbConnection)
        {
            if (_reportOptions == null)
            {
                throw new InvalidOperationException(Resources.ReportOptionsMustBeSet);
            }

            // The template is created before the query so that the no-data flag can be set on it
            // below.
            _reportTemplate = new ReportTemplate(this, _reportOptions);

            string whereFilter = _reportOptions.CriteriaGroup.GetSqlWhereClause(false);
            // A non-empty filter becomes "AND <filter>" and replaces placeholder {0} in the query
            // text, e.g. smachName = 'A' gives AND smachName = 'A'; an empty filter puts an empty
            // string there.
            string whereExpr = !string.IsNullOrEmpty(whereFilter)
                ? string.Format(CultureInfo.InvariantCulture, "AND {0}", whereFilter)
                : string.Empty;

            // UseAggregate selects between two query resources, and either one is formatted with
            // the same {0} argument.
            string queryName = _reportOptions.UseAggregate ? "Queries.PatchByComputerAggregate.sql" : "Queries.PatchByComputer.sql";
            string query = QueryResourceManager.GetQueryResource(queryName);
            // Because the query text goes through string.Format, any literal brace in the resource
            // must be doubled.
            string commandText = string.Format(CultureInfo.InvariantCulture, query, whereExpr);
            var result = new DataSet {Locale = CultureInfo.InvariantCulture};

            using (var dbCommand = new SqlCommand(commandText, dbConnection))
            {
                // A timeout of 0 lets the command run without a time limit.
                dbCommand.CommandTimeout = 0;

                using (var dbAdapter = new SqlDataAdapter(dbCommand))
                {
                    // Fill creates a table named _reportName, which matches the DataMember set in
                    // RunReport.
                    dbAdapter.Fill(result, _reportName);
                }

                // No table, more than one table, or zero rows marks the template as having no
                // data, and DetailFormat then returns without styling anything.
                if ((result.Tables.Count != 1) || (result.Tables[0].Rows.Count == 0))
                {
                    _reportTemplate.SetHandleNoDataEvent(true);
                }
            }

            return result;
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
            // Cancellation is checked only before and after the query; once Run starts, the token
            // is no longer observed.
            if (cancellationToken.IsCancellationRequested)
            {
                return;
            }

            _reportDataSource = GetDataSet(reportOptions, dbConnectionString);

            if (cancellationToken.IsCancellationRequested)
            {
                return;
            }

            // Binding must follow GetDataSet so that DataMember names the table it just filled.
            DataSource = ReportDataSource;
            DataMember = _reportName;

            try
            {
                Run();
            }
            catch (ApplicationException ex)
            {
                // Only ApplicationException is caught and logged; other exceptions from Run reach
                // the caller.
                Trace.Out().Warning("Error while running report: {0}", ex);
            }
        }

        public string SelectAvailableCriteriaFields()
        {
            // Lists the fields the criteria UI may filter or must sort on. dsRequiredSort marks
            // scanDate, smachName, itemType, patchLevel and prodID, DESC where stated. patchLevel
            // can be sorted but not filtered, and the patch filter items come from
            // GetPatchFiltering.
            return "<ReportMetadata><FilterItems>\n" +
              "<FilterItem dsName=\"smachDomainName\" dsAllowFilter=\"1\" />\n" +
              "<FilterItem dsName=\"ipAddress\" dsAllowFilter=\"1\" />\n" +
              "<FilterItem dsName=\"mmDescription\" dsAllowFilter=\"1\" />\n" +
              "<FilterItem dsName=\"smachNotFoundReasonErrorNum\" dsAllowFilter=\"1\" />\n" +
              "<FilterItem dsName=\"smachServerType\" dsAllowFilter=\"1\" />\n" +
              "<FilterItem dsName=\"scanDate\" dsAllowFilter=\"1\" dsRequiredSort=\"1\" dsRequiredSortType=\"DESC\"/>\n" +
              "<FilterItem dsName=\"scanID\" dsAllowFilter=\"1\" />\n" +
              "<FilterItem dsName=\"scanUser\" dsAllowFilter=\"1\" />\n" +
              "<FilterItem dsName=\"smachName\" dsAllowFilter=\"1\" dsRequiredSort=\"1\" />\n" +
              "<FilterItem dsName=\"itemType\" dsAllowFilter=\"1\" dsRequiredSort=\"1\" dsRequiredSortType=\"DESC\"/>\n" +
              "<FilterItem dsName=\"patchLevel\" dsAllowFilter=\"0\" dsRequiredSort=\"1\" dsRequiredSortType=\"DESC\"/>\n" +
              "<FilterItem dsName=\"prodID\" dsAllowFilter=\"1\" dsRequiredSort=\"1\" />\n" +
              "<FilterItem dsName=\"spID\" dsAllowFilter=\"1\" />\n" +
              ReportExtensions.GetPatchFiltering(true) +
              "</FilterItems></ReportMetadata>";
        }

        #endregion

        #region Event Handlers

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="0", Justification="Handled in the base class.")]
        private void HdrMachineFormat(object sender, EventArgs e)
        {
            string machineName = Convert.ToString(Fields["smachName"].Value, CultureInfo.CurrentCulture);
            object ipAddress = ReportExtensions.GetFieldObject(Fields["ipAddress"]);

            if (ipAddress != null)
            {
                machineName = string.Format(CultureInfo.CurrentCulture, "{0} ({1})", machineName, new IPAddress((byte[])ipAddress));
            }

            // The scan text stays empty when the ScanName field is null.
            string scanName = string.Empty;
            var fieldScanName = Fields["ScanName"].Value;
            if (fieldScanName != null)
            {
                string storedScanName = fieldScanName.ToString();
                // An empty stored name falls back to the scan date without seconds, followed by
                // the user.
                if (string.IsNullOrEmpty(storedScanName))
                {
                    string scanDate = Fields["ScanDate"].Value.ToDateTimeNoSecondsString();
                    scanName = string.Format(CultureInfo.CurrentCulture, "{0} - {1}", scanDate, Fields["scanUser"].Value);
                }
                else
                {
                    // Escaped quotes are undone by removing every backslash in the name, not just
                    // those before quotes, e.g. O\'Brien scan becomes O'Brien scan.
                    if(storedScanName.Contains("\\'"))
                    {
                        storedScanName = storedScanName.Replace("\\", "");
                    }
                    scanName = string.Format(CultureInfo.CurrentCulture, "{0} - {1}", storedScanName, Fields["scanUser"].Value);
                }
            }

            txtScanValue.Text = scanName;
            txtMachineNameIpValue.Text = string.Format(CultureInfo.CurrentCulture, @"{0}\{1}", Fields["smachDomainName"].Value ?? Resources.UnknownDomain, machineName);
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Handled in the base class.")]
        private void HdrProductsBeforePrint(object sender, EventArgs e)
        {
            // The bookmark path is the scan text followed by the product name, so it relies on
            // HdrMachineFormat having already set txtScanValue for the current machine group.
            hdrProducts.AddBookmark(string.Format(CultureInfo.CurrentCulture, "{0}\\{1}", txtScanValue.Text, txtProductName.Text));
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Handled in the base class.")]
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId="System.Drawing.Font.#ctor(System.Drawing.Font,System.Drawing.FontStyle)", Justification="Not user-localizable.")]
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId="System.Drawing.Font.#ctor(System.String,System.Single,System.Drawing.FontStyle)", Justification="Not user-localizable.")]
        private void DetailFormat(object sender, EventArgs eArgs)
        {
            // With no data, the detail controls keep whatever style they had.
            if (_reportTemplate.NoData)
            {
                return;
            }

            PageHeader.Visible = true;
            Patches.PatchLevel updateStatusType = ReportExtensions.GetFieldPatchLevelType(Fields["patchLevel"]);

            // A null itemtype clears the image. Otherwise the value converts to ItemType, falling
            // back to ApplicationConflict, and the icon depends on both the item type and the
            // patch level.
            imgType.Image = Fields["itemtype"].Value == null
                ? null
                : ReportExtensions.GetPatchStatusImage(DbNullConvert.ToEnum<Patches.ItemType>(Fields["itemType"].Value, Patches.ItemType.ApplicationConflict), updateStatusType);

            // If updateStatus is valid, check for SecurityUpdate urls and conlink.
            if (updateStatusType == Patches.PatchLevel.Valid)
            {
                int result = 0;
                // The KB counts as parsed only when it is Q followed by an integer: Q123456 gives
                // result 123456, while KB123456 or a lone Q do not.
                bool isParsed = (txtKBs.Text.Length > 1 &&
                                 int.TryParse(txtKBs.Text.Substring(1), NumberStyles.Integer, NumberFormatInfo.InvariantInfo, out result) &&
                                 txtKBs.Text.StartsWith("Q", StringComparison.OrdinalIgnoreCase));

                // A link is made only when the bulletin ID starts with ms in any case and the KB
                // parsed. The else branch resets styling because the same controls are reused for
                // every row and would otherwise keep the previous row's link.
                if (txtBulletinID.Text.StartsWith("ms", StringComparison.OrdinalIgnoreCase) && isParsed)
                {
                    txtKBs.Font = new Font(txtKBs.Font, FontStyle.Underline);
                    txtKBs.ForeColor = System.Drawing.Color.Blue;
                    txtKBs.HyperLink = "http://support.microsoft.com/kb/" + result;
                }
                else
                {
                    txtKBs.HyperLink = string.Empty;
                    txtKBs.Font = new Font(txtKBs.Font, FontStyle.Regular);
                    txtKBs.ForeColor = System.Drawing.Color.Black;
                }

                // The bulletin becomes a link only when its URL field is neither DBNull nor empty.
                if (Fields["patchBulletinURL"].Value != DBNull.Value && !string.IsNullOrEmpty(Fields["patchBulletinURL"].Value.ToString()))
                {
                    txtBulletinID.Font = new Font(txtBulletinID.Font, FontStyle.Underline);
                    txtBulletinID.ForeColor = System.Drawing.Color.Blue;
                    txtBulletinID.HyperLink = ReportExtensions.GetFieldString(Fields["patchBulletinURL"]);
                }
                else
                {
                    txtBulletinID.HyperLink = string.Empty;
                    txtBulletinID.Font = new Font(txtBulletinID.Font, FontStyle.Regular);
                    txtBulletinID.ForeColor = System.Drawing.Color.Black;
                }
                return;
            }

            // Any patch level other than Valid gets both boxes reset to plain black text without
            // links.
            txtBulletinID.HyperLink = string.Empty;
            txtBulletinID.Font = new Font(txtBulletinID.Font, FontStyle.Regular);
            txtBulletinID.ForeColor = System.Drawing.Color.Black;
            txtKBs.HyperLink = string.Empty;
            txtKBs.Font = new Font(txtKBs.Font, FontStyle.Regular);
            txtKBs.ForeColor = System.Drawing.Color.Black;
        }

        /// <summary>
        /// Wired to hdrProducts.Format in InitializeComponent and has no body.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="0", Justification="Handled in the base class.")]
        private void HdrProductsFormat(object sender, EventArgs eArgs)
        {
        }
        #endregion
    }
}
