/*
 * Builds a paginated patch-scan report grouped by machine, product and Q-number, using
 * ActiveReports section events to shape each row. RunReport fetches data through the GetDataSet
 * overloads, which store the options, create a ReportTemplate, splice the criteria filter into an
 * embedded SQL query and fill one table named after the class. RunReport then binds that table and
 * calls Run. During Run, the Format handlers read the current row's Fields to set texts, images,
 * hyperlinks and visibility, and the BeforePrint handlers add bookmarks. GetDataSet must run
 * before Run, because every Format handler reads the _reportTemplate it creates.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Globalization;
using System.Threading;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document;
using GrapeCity.ActiveReports.SectionReportModel;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Patches;
using MELRERO.Data.Protect.Patches.Results;
using MELRERO.Protect.Reports.Properties;
using MELRERO.ReportEngine;

namespace MELRERO.Protect.Reports
{
    public sealed class RptPatchByComputerDetail : SectionReport, IReport
    {
        private Detail Detail;
        private GroupFooter ftrMachine;
        private GroupFooter ftrProducts;
        private GroupHeader hdrMachine;
        private GroupHeader hdrProducts;
        private TextBox txtMachineNameTitle;
        private TextBox txtProductHeader;
        private TextBox txtSummaryValue;
        private TextBox txtTitleValue;
        private Line linMachines;
        private Line linTitle;
        private PageFooter PageFooter;
        private PageHeader PageHeader;
        private ReportFooter ReportFooter;
        private ReportHeader ReportHeader;
        private TextBox txtMachineName;
        private TextBox txtProductName;
        private TextBox txtSummary;
        private TextBox txtTitle;
        private GroupHeader hdrBulletin;
        private TextBox txtBulletinIDHeader;
        private Picture imgType;
        private TextBox txtBulletinID;
        private TextBox txtQNumbersHeader;
        private TextBox txtQNumbers;
        private Line Line1;
        private GroupFooter groupFooter1;
        private GroupHeader hdrReason;
        private TextBox txtReasonHeader;
        private TextBox txtReason;
        private Line linReason;
        private GroupFooter groupFooter2;
        private Line productsLine;
        /// <summary>
        /// Holds the class name, which names both the DataSet table that GetDataSet fills and the
        /// DataMember that RunReport binds, so the two always agree.
        /// </summary>
        private readonly string _reportName;
        /// <summary>
        /// Counts detail rows formatted so far. Detail_Format hides descriptions once it reaches
        /// 2000. No shown code resets it, so a second Run on the same instance continues from the
        /// previous total.
        /// </summary>
        private long _displayedPatchCount;
        private DataSet _reportDataSource;
        /// <summary>
        /// Set by the two-argument GetDataSet and required by the one-argument overload, which
        /// throws without it.
        /// </summary>
        private ReportOptions _reportOptions;
        /// <summary>
        /// Created in GetDataSet and read by every Format handler for its NoData flag.
        /// </summary>
        private ReportTemplate _reportTemplate;
        /// <summary>
        /// Shared plain and underlined fonts. hdrBulletin_Format swaps between them per group,
        /// because the same TextBox controls are reused for every group.
        /// </summary>
        private static readonly Font _standardFont = new Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        private static readonly Font _urlFont = new Font("Arial", 9.75f, FontStyle.Underline, GraphicsUnit.Point, ((byte)(0)));

        /// <summary>
        /// Builds the section layout, records the class name used as the table name, then applies
        /// cache settings to the output document.
        /// </summary>
        public RptPatchByComputerDetail()
        {
            InitializeComponent();
            _reportName = GetType().Name;
            ReportExtensions.SetCacheSettings(Document);
        }

        /// <summary>
        /// Opens a connection only for this query and disposes it when the method returns. The
        /// filled DataSet stays usable afterwards because SqlDataAdapter.Fill copies the rows into
        /// memory.
        /// </summary>
        public DataSet GetDataSet(ReportOptions reportOptions, string dbConnectionString)
        {
            using (var dbConnection = new SqlConnection(dbConnectionString))
            {
                Connection.Open(dbConnection);
                return GetDataSet(reportOptions, dbConnection);
            }
        }

        /// <summary>
        /// Stores the options on the instance before querying, so the one-argument overload and the
        /// template both see them.
        /// </summary>
        public DataSet GetDataSet(ReportOptions reportOptions, SqlConnection dbConnection)
        {
            _reportOptions = reportOptions;

            return GetDataSet(dbConnection);
        }

        public DataSet GetDataSet(SqlConnection dbConnection)
        {
            if (_reportOptions == null)
            {
                throw new InvalidOperationException(Resources.ReportOptionsMustBeSet);
            }

            _reportTemplate = new ReportTemplate(this, _reportOptions);
            // An empty criteria clause leaves the query unfiltered.
            string filter = _reportOptions.CriteriaGroup.GetSqlWhereClause(false);
            string query = QueryResourceManager.GetQueryResource(_reportOptions.UseAggregate ? "Queries.PatchByComputerDetailAggregate.sql"
                                                                                              : "Queries.PatchByComputerDetail.sql");
            // The embedded query is used as a format string whose first placeholder receives
            // either nothing or " AND " plus the clause. For a clause x = 1, the slot becomes "
            // AND x = 1".
            string format = string.Format(CultureInfo.InvariantCulture, query, string.IsNullOrEmpty(filter) ? string.Empty : string.Format(CultureInfo.InvariantCulture, " AND {0}", filter));

            var ds = new DataSet();
            ds.Locale = CultureInfo.InvariantCulture;

            using (var cmdDs = new SqlCommand(format, dbConnection))
            {
                // A timeout of 0 lets the query run without a time limit.
                cmdDs.CommandTimeout = 0;
                using (var daDs = new SqlDataAdapter(cmdDs))
                {
                    daDs.Fill(ds, _reportName);
                }
            }

            return ds;
        }

        public DataSet ReportDataSource
        {
            get { return _reportDataSource; }
        }

        public SectionDocument ReportDocument
        {
            get { return Document; }
        }

        /// <summary>
        /// Cancellation is checked only before and after the query and is not observed once Run
        /// starts. An ApplicationException from Run is logged as a warning and not rethrown. Other
        /// exceptions propagate to the caller.
        /// </summary>
        public void RunReport(ReportOptions reportOptions, string dbConnectionString, object state,
                              CancellationToken cancellationToken)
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
            // Must match the table name passed to Fill in GetDataSet.
            DataMember = _reportName;

            try
            {
                Run();
            }
            catch (ApplicationException ex)
            {
                Trace.Out().Warning("Error while running report: {0}", ex);
            }
        }

        /// <summary>
        /// Returns fixed XML describing which columns may be filtered (dsAllowFilter) and which are
        /// required sort keys, with a direction where dsRequiredSortType is given.
        /// </summary>
        public string SelectAvailableCriteriaFields()
        {
            return
                @"<ReportMetadata><FilterItems>
 <FilterItem dsName=""scanDate""  dsAllowFilter=""0"" dsRequiredSort=""1"" dsRequiredSortType=""DESC""/>
 <FilterItem dsName=""smachName""  dsAllowFilter=""0"" dsRequiredSort=""1"" />
 <FilterItem dsName=""scanID""  dsAllowFilter=""1"" />
 <FilterItem dsName=""smachID""  dsAllowFilter=""1"" />
 <FilterItem dsName=""smachDomainName""  dsAllowFilter=""1"" />
 <FilterItem dsName=""prodID""  dsAllowFilter=""1"" />
 <FilterItem dsName=""spID""  dsAllowFilter=""1"" />
 <FilterItem dsName=""itemType""  dsAllowFilter=""1"" dsRequiredSort=""1"" dsRequiredSortType=""DESC"" />
 <FilterItem dsName=""patchQNumbers""  dsAllowFilter=""1"" dsRequiredSort=""1""/>
 <FilterItem dsName=""patchBulletinID""  dsAllowFilter=""1"" dsRequiredSort=""1""/>
 <FilterItem dsName=""patchLevel""  dsAllowFilter=""0"" dsRequiredSort=""1"" dsRequiredSortType=""DESC""/>
 <FilterItem dsName=""prodID""  dsAllowFilter=""0"" dsRequiredSort=""1"" />
 </FilterItems></ReportMetadata>";
        }

        /// <summary>
        /// Runs for each detail row. The summary, its value box and separator line are shown only
        /// for missing patches with a non-empty description, and only while the count stays below
        /// 2000. The count is incremented before the test, so row 1999 still shows them, while row
        /// 2000 and every later row hide them. A null or DBNull description becomes an empty string
        /// and counts as none.
        /// </summary>
        private void Detail_Format(object sender, EventArgs eArgs)
        {
            if (_reportTemplate.NoData)
            {
                return;
            }

            _displayedPatchCount++;
            var patchlevel = ((bool)Fields["patchlevel"].Value) ? PatchLevel.Installed : PatchLevel.Missing;
            var showDescription = _displayedPatchCount < 2000
                                 && patchlevel != PatchLevel.Installed
                                 && !string.IsNullOrEmpty((Fields["patchDescription"].Value ?? DBNull.Value).ToString());

            txtSummaryValue.Visible = showDescription;
            txtSummary.Visible = showDescription;
            linTitle.Visible = showDescription;
        }

        /// <summary>
        /// Maps the row's evidenceRule code to a localized message built from the trace path and,
        /// for version rules, the expected and actual values. A DBNull rule, NoEvidence or any
        /// unlisted code yields an empty string, which makes GetReason fall through to its generic
        /// message.
        /// </summary>
        private string GetEvidenceRuleBasedReason(string fullTracePath, string expected, string actual)
        {
            object evidenceObj = Fields["evidenceRule"].Value;
            if (evidenceObj != DBNull.Value)
            {
                var evidenceRule = (EvidenceRule)Convert.ToInt16(evidenceObj, NumberFormatInfo.InvariantInfo);
                switch (evidenceRule)
                {
                    case EvidenceRule.FileDoesNotExist:
                        return string.Format(CultureInfo.CurrentCulture, Resources.FileExistsItShouldNot_1, fullTracePath);
                    case EvidenceRule.FileVersion:
                    case EvidenceRule.DirectoryVersion:
                        return string.Format(CultureInfo.CurrentCulture, Resources.FileVersionLessThanExpected_2, fullTracePath, expected, actual);
                    case EvidenceRule.NoEvidence:
                        return string.Empty;
                    case EvidenceRule.FileNotFound:
                        return string.Format(CultureInfo.CurrentCulture, Resources.RequiredFileMissingExpected_1, fullTracePath);
                    case EvidenceRule.RegistryExpectation:
                    case EvidenceRule.DirectoryExists:
                        return string.Format(CultureInfo.CurrentCulture, Resources.InvalidRegistryValue_1, fullTracePath);
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Returns the first reason available in this priority order: a non-empty statusMessage,
        /// then a fixed resource text when statusMessageId equals 3, then an evidence-rule message,
        /// then a generic file-test message. DBNull text columns become empty strings before use.
        /// </summary>
        private string GetReason()
        {
            object statusMessage = Fields["statusMessage"].Value;
            if (statusMessage != DBNull.Value && !string.IsNullOrEmpty(statusMessage.ToString()))
            {
                return statusMessage.ToString();
            }

            object statusMessageId = Fields["statusMessageId"].Value;
            if (statusMessageId != DBNull.Value && Convert.ToInt16(statusMessageId, NumberFormatInfo.InvariantInfo) == 3)
            {
                return Resources.UnableToDetermineStatusSeeSKB3215;
            }

            object traceNameObj = Fields["traceName"].Value;
            var traceName = traceNameObj != DBNull.Value ? traceNameObj.ToString() : string.Empty;
            object pathObj = Fields["path"].Value;
            var path = pathObj != DBNull.Value ? pathObj.ToString() : string.Empty;
            // Adds a backslash only when both parts are present. For example, C:\Windows and a.dll
            // give C:\Windows\a.dll, while an empty path gives just a.dll.
            var fullTracePath = string.Format(CultureInfo.InvariantCulture, "{0}{1}{2}", path, !string.IsNullOrEmpty(path) && !string.IsNullOrEmpty(traceName) ? "\\" : string.Empty, traceName);
            object expectedObj = Fields["expectedTrace"].Value;
            var expected = expectedObj != DBNull.Value ? expectedObj.ToString() : string.Empty;
            object actualObj = Fields["actualTrace"].Value;
            var actual = actualObj != DBNull.Value ? actualObj.ToString() : string.Empty;
            string evidenceReason = GetEvidenceRuleBasedReason(fullTracePath, expected, actual);
            if (!string.IsNullOrEmpty(evidenceReason))
            {
                return evidenceReason; //Go here if we have an evidenceRule, we return in this case no matter what
            }

            object isFileObj = Fields["isFile"].Value;
            // A DBNull isFile counts as a file. With a non-empty path, files get the test-failed
            // message, whose expected and actual fragments are each omitted when their value is
            // empty. Non-files return the bare path, and an empty path returns an empty string.
            bool isFile = isFileObj == DBNull.Value || Convert.ToBoolean(isFileObj, CultureInfo.InvariantCulture);
            return !string.IsNullOrEmpty(fullTracePath)
                   ? isFile ? string.Format(CultureInfo.CurrentCulture, Resources.FileTestFailed_3, fullTracePath, !string.IsNullOrEmpty(expected) ? string.Format(CultureInfo.CurrentCulture, Resources.Expected_1, expected) : string.Empty, !string.IsNullOrEmpty(actual) ? string.Format(CultureInfo.CurrentCulture, Resources.Actual_1, actual) : string.Empty)
                          : fullTracePath
                   : string.Empty;
        }

        /// <summary>
        /// Runs once per Q-number group. Sets the status icon from itemType (Unknown when DBNull)
        /// and the patch level. Every branch sets link, font and colour on both text boxes, so
        /// styling from the previous group never carries over.
        /// </summary>
        private void hdrBulletin_Format(object sender, EventArgs e)
        {
            if (_reportTemplate.NoData)
            {
                return;
            }

            var itemType = DbNullConvert.ToEnum<ItemType>(Fields["itemType"].Value, ItemType.Unknown);
            var patchlevel = ((bool)Fields["patchlevel"].Value) ? PatchLevel.Installed : PatchLevel.Missing;
            imgType.Image = ReportExtensions.GetPatchStatusImage(itemType, patchlevel);

            if (patchlevel == PatchLevel.Missing)
            {
                // An empty Q-number text yields an empty number, which does not parse. The parsed
                // number is dropped; only its success matters. For "Q123456" the link target
                // becomes ".../kb/123456".
                var qnumbers = string.IsNullOrEmpty(txtQNumbers.Text) ? string.Empty : txtQNumbers.Text.Substring(1);
                // The parse runs on the text after its first character, so "x123" parses as 123
                // but still fails the Q test.
                var isValidMSQNumber = int.TryParse(qnumbers, NumberStyles.Integer, NumberFormatInfo.InvariantInfo, out _)
                                       && txtQNumbers.Text.StartsWith("Q", StringComparison.OrdinalIgnoreCase);
                // A bulletin ID shorter than two characters is not treated as an MS bulletin. Both
                // tests must pass before the KB text is turned into a link.
                var isValidMSBulletin = (txtBulletinID.Text ?? string.Empty).StartsWith("ms", StringComparison.OrdinalIgnoreCase);

                if (isValidMSBulletin && isValidMSQNumber)
                {
                    txtQNumbers.Font = _urlFont;
                    txtQNumbers.ForeColor = Color.Blue;
                    txtQNumbers.HyperLink = "http://support.microsoft.com/kb/" + qnumbers;
                }
                else
                {
                    txtQNumbers.HyperLink = string.Empty;
                    txtQNumbers.Font = _standardFont;
                    txtQNumbers.ForeColor = Color.Black;
                }

                // The bulletin link depends only on patchBulletinURL being non-empty, independent
                // of the Q-number tests above.
                object linkObj = Fields["patchBulletinURL"].Value;
                string link = string.Empty;
                if (linkObj != DBNull.Value) { link = linkObj.ToString(); }

                if (!string.IsNullOrEmpty(link))
                {
                    txtBulletinID.Font = _urlFont;
                    txtBulletinID.ForeColor = Color.Blue;
                    txtBulletinID.HyperLink = link;
                }
                else
                {
                    txtBulletinID.HyperLink = string.Empty;
                    txtBulletinID.Font = _standardFont;
                    txtBulletinID.ForeColor = Color.Black;
                }
            }
            else
            {
                if (patchlevel == PatchLevel.Installed)
                {
                    // delete out installed bulletinIDs, these are not correct
                    txtBulletinID.Text = string.Empty;
                }

                // Installed rows never get links, so both fields are reset to plain black text.
                txtBulletinID.HyperLink = string.Empty;
                txtBulletinID.Font = _standardFont;
                txtBulletinID.ForeColor = Color.Black;
                txtQNumbers.HyperLink = string.Empty;
                txtQNumbers.Font = _standardFont;
                txtQNumbers.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// BeforePrint follows Format, so the bookmark uses the machine text that hdrMachine_Format
        /// has just set for this group.
        /// </summary>
        private void hdrMachine_BeforePrint(object sender, EventArgs eArgs)
        {
            hdrMachine.AddBookmark(txtMachineName.Text);
        }

        /// <summary>
        /// Composes the header as a scan label, " - ", scanUser and a tab, followed by the machine
        /// title from ReportExtensions. The label is ScanName, or ScanDate without seconds when the
        /// name is empty or DBNull. A null scanUser adds nothing. For example, name Weekly and user
        /// admin give "Weekly - admin" plus a tab before the title.
        /// </summary>
        private void hdrMachine_Format(object sender, EventArgs eArgs)
        {
            if (_reportTemplate.NoData)
            {
                return;
            }

            var scanName = Fields["ScanName"].Value.ToString();
            string scanType = string.IsNullOrEmpty(scanName)
                              ? Fields["ScanDate"].Value.ToDateTimeNoSecondsString() + " - " + Fields["scanUser"].Value?.ToString() + "\t"
                              : scanName + " - " + Fields["scanUser"].Value?.ToString() + "\t";

            txtMachineName.Text = scanType + ReportExtensions.GetMachineTitleString(Fields);
        }

        /// <summary>
        /// Joins the machine and product texts with a backslash, so the product bookmark sits
        /// beneath its machine's bookmark.
        /// </summary>
        private void hdrProducts_BeforePrint(object sender, EventArgs eArgs)
        {
            hdrProducts.AddBookmark(string.Format(CultureInfo.InvariantCulture, @"{0}\{1}", txtMachineName.Text, txtProductName.Text));
        }

        /// <summary>
        /// Shows the reason header only for ErrorCondition items, and only then computes its text.
        /// For other items the section is hidden, so any text left from an earlier group is not
        /// printed.
        /// </summary>
        private void hdrReason_Format(object sender, EventArgs e)
        {
            if (_reportTemplate.NoData)
            {
                return;
            }

            var itemType = DbNullConvert.ToEnum<ItemType>(Fields["itemType"].Value, ItemType.Unknown);
            hdrReason.Visible = itemType == ItemType.ErrorCondition;

            if (itemType == ItemType.ErrorCondition)
            {
                txtReason.Text = GetReason();
            }
        }

        /// <summary>
        /// Builds the controls from the resource manager and wires the Format and BeforePrint
        /// handlers. The sections are added as report header, page header, then the machine,
        /// products, bulletin and reason group headers, then detail, then the footers in reverse
        /// order, which nests the groups. Groups break when MachineGroup, prodName or patchQNumbers
        /// changes value, so the query's sort order must keep each group's rows together.
        /// </summary>
        public void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(RptPatchByComputerDetail));
            txtTitle = new TextBox();
            txtSummary = new TextBox();
            txtSummaryValue = new TextBox();
            txtTitleValue = new TextBox();
            linTitle = new Line();
            txtMachineName = new TextBox();
            txtMachineNameTitle = new TextBox();
            linMachines = new Line();
            txtProductName = new TextBox();
            txtProductHeader = new TextBox();
            txtBulletinIDHeader = new TextBox();
            imgType = new Picture();
            txtBulletinID = new TextBox();
            txtQNumbersHeader = new TextBox();
            txtQNumbers = new TextBox();
            Line1 = new Line();
            txtReasonHeader = new TextBox();
            txtReason = new TextBox();
            linReason = new Line();
            productsLine = new Line();
            Detail = new Detail();
            ReportHeader = new ReportHeader();
            ReportFooter = new ReportFooter();
            PageHeader = new PageHeader();
            PageFooter = new PageFooter();
            hdrMachine = new GroupHeader();
            ftrMachine = new GroupFooter();
            hdrProducts = new GroupHeader();
            ftrProducts = new GroupFooter();
            hdrBulletin = new GroupHeader();
            groupFooter1 = new GroupFooter();
            hdrReason = new GroupHeader();
            groupFooter2 = new GroupFooter();
            ((ISupportInitialize)txtTitle).BeginInit();
            ((ISupportInitialize)txtSummary).BeginInit();
            ((ISupportInitialize)txtSummaryValue).BeginInit();
            ((ISupportInitialize)txtTitleValue).BeginInit();
            ((ISupportInitialize)txtMachineName).BeginInit();
            ((ISupportInitialize)txtMachineNameTitle).BeginInit();
            ((ISupportInitialize)txtProductName).BeginInit();
            ((ISupportInitialize)txtProductHeader).BeginInit();
            ((ISupportInitialize)txtBulletinIDHeader).BeginInit();
            ((ISupportInitialize)imgType).BeginInit();
            ((ISupportInitialize)txtBulletinID).BeginInit();
            ((ISupportInitialize)txtQNumbersHeader).BeginInit();
            ((ISupportInitialize)txtQNumbers).BeginInit();
            ((ISupportInitialize)txtReasonHeader).BeginInit();
            ((ISupportInitialize)txtReason).BeginInit();
            ((ISupportInitialize)this).BeginInit();

            txtTitle.DataField = "patchBulletinTitle";
            resources.ApplyResources(txtTitle, "txtTitle");
            txtTitle.Name = "txtTitle";
            txtTitle.Padding = new PaddingEx(4, 0, 0, 0);

            txtSummary.DataField = "patchDescription";
            resources.ApplyResources(txtSummary, "txtSummary");
            txtSummary.Name = "txtSummary";
            txtSummary.Padding = new PaddingEx(4, 0, 0, 0);

            resources.ApplyResources(txtSummaryValue, "txtSummaryValue");
            txtSummaryValue.MultiLine = false;
            txtSummaryValue.Name = "txtSummaryValue";

            resources.ApplyResources(txtTitleValue, "txtTitleValue");
            txtTitleValue.Name = "txtTitleValue";

            resources.ApplyResources(linTitle, "linTitle");
            linTitle.LineWeight = 1f;
            linTitle.Name = "linTitle";
            linTitle.X1 = 0.33f;
            linTitle.X2 = 7.44f;
            linTitle.Y1 = 0.238f;
            linTitle.Y2 = 0.2377777f;

            resources.ApplyResources(txtMachineName, "txtMachineName");
            txtMachineName.Name = "txtMachineName";

            resources.ApplyResources(txtMachineNameTitle, "txtMachineNameTitle");
            txtMachineNameTitle.Name = "txtMachineNameTitle";

            resources.ApplyResources(linMachines, "linMachines");
            linMachines.LineWeight = 4f;
            linMachines.Name = "linMachines";
            linMachines.X1 = 0.04166667f;
            linMachines.X2 = 7.479167f;
            linMachines.Y1 = 0.25f;
            linMachines.Y2 = 0.25f;

            txtProductName.DataField = "prodName";
            resources.ApplyResources(txtProductName, "txtProductName");
            txtProductName.MultiLine = false;
            txtProductName.Name = "txtProductName";

            resources.ApplyResources(txtProductHeader, "txtProductHeader");
            txtProductHeader.Name = "txtProductHeader";

            resources.ApplyResources(txtBulletinIDHeader, "txtBulletinIDHeader");
            txtBulletinIDHeader.Name = "txtBulletinIDHeader";

            resources.ApplyResources(imgType, "imgType");
            imgType.ImageBytes = null;
            imgType.LineColor = Color.FromArgb(0, 0, 0);
            imgType.LineWeight = 1f;
            imgType.Name = "imgType";

            txtBulletinID.DataField = "patchBulletinID";
            resources.ApplyResources(txtBulletinID, "txtBulletinID");
            txtBulletinID.Name = "txtBulletinID";

            resources.ApplyResources(txtQNumbersHeader, "txtQNumbersHeader");
            txtQNumbersHeader.Name = "txtQNumbersHeader";

            txtQNumbers.DataField = "patchQNumbers";
            resources.ApplyResources(txtQNumbers, "txtQNumbers");
            txtQNumbers.MultiLine = false;
            txtQNumbers.Name = "txtQNumbers";

            resources.ApplyResources(Line1, "Line1");
            Line1.LineWeight = 1f;
            Line1.Name = "Line1";
            Line1.X1 = 0.34f;
            Line1.X2 = 7.430003f;
            Line1.Y1 = 0.234f;
            Line1.Y2 = 0.23425f;

            resources.ApplyResources(txtReasonHeader, "txtReasonHeader");
            txtReasonHeader.Name = "txtReasonHeader";

            resources.ApplyResources(txtReason, "txtReason");
            txtReason.Name = "txtReason";
            txtReason.Padding = new PaddingEx(4, 0, 0, 0);

            resources.ApplyResources(linReason, "linReason");
            linReason.LineWeight = 1f;
            linReason.Name = "linReason";
            linReason.X1 = 0.33f;
            linReason.X2 = 7.450004f;
            linReason.Y1 = 0.233f;
            linReason.Y2 = 0.2327778f;

            productsLine.AnchorBottom = true;
            resources.ApplyResources(productsLine, "productsLine");
            productsLine.LineWeight = 3f;
            productsLine.Name = "productsLine";
            productsLine.X1 = 0.187f;
            productsLine.X2 = 7.45f;
            productsLine.Y1 = 0.312f;
            productsLine.Y2 = 0.312f;

            Detail.ColumnDirection = ColumnDirection.AcrossDown;
            Detail.Controls.AddRange(new ARControl[] { txtTitle, txtSummary, txtSummaryValue, txtTitleValue, linTitle });
            Detail.Height = 0.4999997f;
            Detail.Name = "Detail";
            Detail.Format += Detail_Format;

            ReportHeader.Height = 0f;
            ReportHeader.Name = "ReportHeader";
            ReportFooter.Height = 0f;
            ReportFooter.Name = "ReportFooter";
            PageHeader.Height = 0f;
            PageHeader.Name = "PageHeader";
            PageFooter.Height = 0f;
            PageFooter.Name = "PageFooter";

            hdrMachine.ColumnLayout = false;
            hdrMachine.Controls.AddRange(new ARControl[] { txtMachineName, txtMachineNameTitle, linMachines });
            hdrMachine.DataField = "MachineGroup";
            hdrMachine.Height = 0.5625f;
            hdrMachine.Name = "hdrMachine";
            hdrMachine.RepeatStyle = RepeatStyle.OnPage;
            hdrMachine.Format += hdrMachine_Format;
            hdrMachine.BeforePrint += hdrMachine_BeforePrint;

            ftrMachine.Height = 0f;
            ftrMachine.KeepTogether = true;
            ftrMachine.Name = "ftrMachine";

            hdrProducts.ColumnLayout = false;
            hdrProducts.Controls.AddRange(new ARControl[] { txtProductName, txtProductHeader, productsLine });
            hdrProducts.DataField = "prodName";
            hdrProducts.Height = 0.3534722f;
            hdrProducts.Name = "hdrProducts";
            hdrProducts.RepeatStyle = RepeatStyle.OnPage;
            hdrProducts.BeforePrint += hdrProducts_BeforePrint;

            ftrProducts.Height = 0f;
            ftrProducts.Name = "ftrProducts";

            hdrBulletin.Controls.AddRange(new ARControl[] { txtBulletinIDHeader, imgType, txtBulletinID, txtQNumbersHeader, txtQNumbers, Line1 });
            hdrBulletin.DataField = "patchQNumbers";
            hdrBulletin.Name = "hdrBulletin";
            hdrBulletin.Format += hdrBulletin_Format;

            groupFooter1.Height = 0.05208333f;
            groupFooter1.Name = "groupFooter1";

            hdrReason.Controls.AddRange(new ARControl[] { txtReasonHeader, txtReason, linReason });
            hdrReason.DataField = "patchQNumbers";
            hdrReason.Name = "hdrReason";
            hdrReason.Format += hdrReason_Format;

            groupFooter2.Height = 0f;
            groupFooter2.Name = "groupFooter2";

            MasterReport = false;
            PageSettings.PaperHeight = 11f;
            PageSettings.PaperWidth = 8.5f;
            PrintWidth = 7.5f;
            Sections.Add(ReportHeader);
            Sections.Add(PageHeader);
            Sections.Add(hdrMachine);
            Sections.Add(hdrProducts);
            Sections.Add(hdrBulletin);
            Sections.Add(hdrReason);
            Sections.Add(Detail);
            Sections.Add(groupFooter2);
            Sections.Add(groupFooter1);
            Sections.Add(ftrProducts);
            Sections.Add(ftrMachine);
            Sections.Add(PageFooter);
            Sections.Add(ReportFooter);

            ((ISupportInitialize)txtTitle).EndInit();
            ((ISupportInitialize)txtSummary).EndInit();
            ((ISupportInitialize)txtSummaryValue).EndInit();
            ((ISupportInitialize)txtTitleValue).EndInit();
            ((ISupportInitialize)txtMachineName).EndInit();
            ((ISupportInitialize)txtMachineNameTitle).EndInit();
            ((ISupportInitialize)txtProductName).EndInit();
            ((ISupportInitialize)txtProductHeader).EndInit();
            ((ISupportInitialize)txtBulletinIDHeader).EndInit();
            ((ISupportInitialize)imgType).EndInit();
            ((ISupportInitialize)txtBulletinID).EndInit();
            ((ISupportInitialize)txtQNumbersHeader).EndInit();
            ((ISupportInitialize)txtQNumbers).EndInit();
            ((ISupportInitialize)txtReasonHeader).EndInit();
            ((ISupportInitialize)txtReason).EndInit();
            ((ISupportInitialize)this).EndInit();
        }
    }
}
