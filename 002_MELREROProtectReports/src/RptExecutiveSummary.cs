using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Globalization;
using System.Linq;
using MELRERO.Core;
using MELRERO.Data;
using MELRERO.Data.Configuration;
using MELRERO.ReportEngine;
using MELRERO.UI.UserControls;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Drawing;
using GrapeCity.ActiveReports.Rendering.Charting;
using GrapeCity.ActiveReports.SectionReportModel;

namespace MELRERO.Protect.Reports
{
    using DatabaseConfiguration = MELRERO.Data.Configuration.DatabaseConfiguration;
  public sealed class RptExecutiveSummary : SectionReport, IReport
  {

    private readonly string _reportName;
		private Criteria _criteriaConsole;
    private int _endOfDividerBar;
    private InformationGroup _informationGroupPatchStatus;
    private InformationGroup _informationGroupScanStatus;
    private InformationGroup _informationGroupSeverityStatus;
    private DataSet _reportDataSource;
		private ReportOptions _reportOptions;
    private ReportTemplate _reportTemplate;
    private Detail Detail;
    private GroupFooter GroupFooter1;
    private GroupHeader hdrScan;
    private TextBox txtConsoleLabel;
    private TextBox txtMachineGroup;
    private TextBox txtMachineGroupLabel;
    private TextBox txtPatchGroup;
    private TextBox txtPatchGroupDesc;
    private TextBox txtScannedByLabel;
    private TextBox txtScanTemplate;
    private TextBox txtScanTemplateLabel;
    private TextBox txtXMLDate;
    private TextBox txtXMLDateLabel;
    private TextBox txtMLVersion;
    private TextBox txtXMLVersionLabel;
    private PageFooter PageFooter;
    private PageHeader PageHeader;
    private Picture pctPatchStatus;
    private Picture pctSeverityStatus;
    private Picture pctTop10MissingPatches;
    private Picture pctTop10VulnerableMachines;
    private Picture pctNotRatedStatus;
    private Picture pctPlatformCounts;
    private ReportFooter ReportFooter;
    private ReportHeader ReportHeader;
    private TextBox txtConsoleName;
    private TextBox txtOverview;
    private TextBox txtScanName;
    private TextBox txtScannedBy;

    /// <summary>
		/// Sets off-line caching for all controls
		/// </summary>
		public RptExecutiveSummary()
		{
			InitializeComponent();
			_reportName = GetType().Name;
			Document.SetCacheSettings();
		}

		public DataSet GetDataSet(ReportOptions reportOptions, string dbConnectionString)
		{
			using (var connection = new SqlConnection(dbConnectionString))
			{
				MELRERO.Data.DbAccessLayer.Connection.Open(connection);
				return GetDataSet(reportOptions, connection);
			}
		}

		public DataSet GetDataSet(ReportOptions reportOptions, SqlConnection dbConnection)
		{
			Argument.NotNull(reportOptions, nameof(reportOptions));

			_reportOptions = reportOptions;

      if (!_reportOptions.UseAggregate)
			{
				throw new InvalidOperationException(Properties.Resources.NonAggregateExecutiveSummary);
			}

			return GetDataSet(dbConnection);
		}

		public DataSet GetDataSet(SqlConnection dbConnection)
		{
			if (_reportOptions == null)
			{
				throw new InvalidOperationException(Properties.Resources.ReportOptionsMustBeSet);
			}
			_reportTemplate = new ReportTemplate(this, _reportOptions);
			_criteriaConsole = _reportOptions.CriteriaGroup.GetCriteria("consoleID");

      string strQuery = AppendConsoleFilter(QueryResourceManager.GetQueryResource("Queries.ExecutiveSummary.ScanAggregate_1.sql"), _criteriaConsole);

			var dataSet = new DataSet { Locale = CultureInfo.InvariantCulture };
			using (var cmd = new SqlCommand(strQuery, dbConnection) { CommandTimeout = 0 })
			using (var da = new SqlDataAdapter(cmd))
			{
				da.Fill(dataSet, _reportName);
			}
			return dataSet;
		}

		public DataSet ReportDataSource
		{
			get { return _reportDataSource; }
		}

		public GrapeCity.ActiveReports.Document.SectionDocument ReportDocument
		{
			get { return Document; }
		}

		public void RunReport(ReportOptions reportOptions, string dbConnectionString, object state, System.Threading.CancellationToken cancellationToken)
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
			catch (ApplicationException aex)
			{
        Trace.Out().Warning("Error while running report: {0}", aex);
			}
		}

		public string SelectAvailableCriteriaFields()
		{
			var reportMetadataBuilder = new ReportMetadataBuilder();	
			reportMetadataBuilder.AppendCriteria("consoleID", true, false);
			return reportMetadataBuilder.ToString();
		}

		#region ComponentHandlers
	  internal static (ChartConfig barStatusConfig, PatchInstallStatistics installStatistics) GetPatchStatusChart(CriteriaBase criteriaConsole)
      {
		  ChartConfig barStatusConfig = new ChartConfig(Properties.Resources.PatchStatusChart, ChartType.Pie) { DisplayZeroValues = false };
	    string queryBarStatus = AppendConsoleFilter(QueryResourceManager.GetQueryResource("Queries.ExecutiveSummary.PatchScanCountsAggregate_1.sql"), criteriaConsole);

	    PatchInstallStatistics installStatistics;
	    using (var dbConnection = new SqlConnection(DatabaseConfiguration.ConnectionString))
	    {
	      MELRERO.Data.DbAccessLayer.Connection.Open(dbConnection);
	      using (SqlCommand cmd = new SqlCommand(queryBarStatus, dbConnection) { CommandTimeout = 0 })
	      {
	        using (SqlDataReader dataReader = cmd.ExecuteReader())
	        {
	          if (!dataReader.Read())
	          {
	            throw new InvalidOperationException(Properties.Resources.NoData);
	          }

	          StSeries patchStatusSeries = new StSeries();
	          int missing = dataReader["PatchMissing"].GetFieldValue();
	          patchStatusSeries.Add(Properties.Resources.ItemPatchMissing.GetStringWithColon() + missing, missing,
	            "DarkRed");
	          int productLevelMissing = dataReader["ProductLevelMissing"].GetFieldValue();
	          patchStatusSeries.Add(Properties.Resources.ItemProductLevelMissing.GetStringWithColon() + productLevelMissing,
	            productLevelMissing, "DarkOrange");
	          int found = dataReader["PatchFound"].GetFieldValue();
	          patchStatusSeries.Add(Properties.Resources.ItemPatchFound.GetStringWithColon() + found, found, "ForestGreen");
	          int installed = dataReader["PatchInstalled"].GetFieldValue();
	          patchStatusSeries.Add(Properties.Resources.ItemPatchInstalled.GetStringWithColon() + installed, installed,
	            "DarkGreen");
	          installStatistics = new PatchInstallStatistics(missing, productLevelMissing, found, installed);
	          barStatusConfig.SeriesCollection.Add(patchStatusSeries);
	        }
	      }
	    }
	    return (barStatusConfig, installStatistics);
      }

    private void ApplyInstallStatistics(PatchInstallStatistics installStatistics)
    {
      _informationGroupPatchStatus.Get("itemPatchMissing").Value = installStatistics.Missing;
      _informationGroupPatchStatus.Get("itemProductLevelMissing").Value = installStatistics.ProductLevelMissing;
      _informationGroupPatchStatus.Get("itemPatchFound").Value = installStatistics.Found;
      _informationGroupPatchStatus.Get("itemPatchInstalled").Value = installStatistics.Installed;
    }

    private static string AppendConsoleFilter(string query, CriteriaBase criteriaConsole)
    {
      return string.Format(CultureInfo.InvariantCulture, query, criteriaConsole != null ? ("AND " + criteriaConsole.GetExpression("ConsoleID")) : string.Empty);
    }

    private void DetailFormat(object sender, EventArgs eArgs)
		{
			if (_reportTemplate.NoData)
			{
				return;
			}
			// hide field labels and blank values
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

      var chartStatus = GetPatchStatusChart(_criteriaConsole);
      var barStatusConfig = chartStatus.barStatusConfig;
      var installStatistics = chartStatus.installStatistics;

      ChartRendering.CreateImage(barStatusConfig, pctPatchStatus);
      ApplyInstallStatistics(installStatistics);

      ChartRendering.CreateImage(GetOSDistributionChart(_criteriaConsole), pctPlatformCounts);

      var severityStatus = GetSeverityStatusChart(_criteriaConsole, _informationGroupSeverityStatus);
      var chartConfig = severityStatus.securityChartConfig;
      var nonSecurityConfig = severityStatus.nonSecurityChartConfig;
      ChartRendering.CreateImage(chartConfig, pctSeverityStatus);
      ChartRendering.CreateImage(nonSecurityConfig, pctNotRatedStatus);

      ChartRendering.CreateImage(GetTop10MissingPatchesChart(_criteriaConsole), pctTop10MissingPatches);

	    ChartRendering.CreateImage(GetTop10VulnerableMachinesChart(_criteriaConsole), pctTop10VulnerableMachines);

      GetScanStatus(_criteriaConsole, _informationGroupScanStatus);

      txtOverview.Text = string.Format(CultureInfo.CurrentCulture, Properties.Resources.MachinesInAggregate_1, _informationGroupScanStatus.Get("machineFoundSuccessfulScan").Value);

			InformationGroup.Render(Detail, _endOfDividerBar + 100, new[]
			{
				_informationGroupPatchStatus,
				_informationGroupSeverityStatus,
				_informationGroupScanStatus
			});
		}

    private static void ExecuteAggregateReaderPopulateScanStatus(InformationGroup informationGroupScanStatus, SqlCommand cmd)
    {
      using (SqlDataReader dataReader = cmd.ExecuteReader())
      {
        int machinesSuccessfulScanCount = 0;
        if (dataReader.Read())
        {
          machinesSuccessfulScanCount = dataReader["MachineScanned"].GetFieldValue();
        }
        informationGroupScanStatus.Get("machineFoundSuccessfulScan").Value = machinesSuccessfulScanCount;
      }
    }

    private static ChartConfig GetOSDistributionChart(CriteriaBase criteriaConsole)
    {
      ChartConfig pieDistributionConfig = new ChartConfig(Properties.Resources.OSDistributionChart, ChartType.Pie) { DisplayZeroValues = false };

      string pieDistributionQuery = QueryResourceManager.GetQueryResource("Queries.ExecutiveSummary.OSDistributionsAggregate_1.sql");

      string query = string.Format(CultureInfo.InvariantCulture, pieDistributionQuery, criteriaConsole?.GetExpression("WHERE console.[consoleID]"));

      var colorMappings = new[]
      {
        ("Windows", "DarkBlue"),
        ("RedHat", "DarkRed"),
        ("CentOS", "Goldenrod")
      };

      using (SqlConnection sqlConnection = new SqlConnection(DatabaseConfiguration.ConnectionString))
      using (SqlCommand sqlCommand = new SqlCommand(query, sqlConnection) { CommandTimeout = 0 })
      {
        MELRERO.Data.DbAccessLayer.Connection.Open(sqlConnection);
        using (SqlDataReader dataReader = sqlCommand.ExecuteReader())
        {
          StSeries distributionSeries = new StSeries();
          while (dataReader.Read())
          {
            string distributionName = (string)dataReader["DistributionName"];
            int occurrences = dataReader["Occurrences"].GetFieldValue();
            distributionSeries.Add(string.Format(CultureInfo.CurrentCulture, "{0} : {1}", distributionName, occurrences),
              occurrences, colorMappings.SingleOrDefault(mapping => string.Equals(mapping.Item1, distributionName, StringComparison.OrdinalIgnoreCase)).Item2);
          }

          pieDistributionConfig.SeriesCollection.Add(distributionSeries);
        }
      }

      return pieDistributionConfig;
    }

    private static void GetScanStatus(CriteriaBase criteriaConsole, InformationGroup informationGroupScanStatus)
    {
      string queryScanStatus = AppendConsoleFilter(QueryResourceManager.GetQueryResource(
        "Queries.ExecutiveSummary.PatchScanningCountsAggregate_1.sql"), criteriaConsole);
      using (var dbConnection = new SqlConnection(DatabaseConfiguration.ConnectionString))
      using (var cmd = new SqlCommand(queryScanStatus, dbConnection))
      {
        MELRERO.Data.DbAccessLayer.Connection.Open(dbConnection);
        cmd.CommandTimeout = 0;
        ExecuteAggregateReaderPopulateScanStatus(informationGroupScanStatus, cmd);
      }
    }

    private static (ChartConfig securityChartConfig, ChartConfig nonSecurityChartConfig) GetSeverityStatusChart(CriteriaBase criteriaConsole, InformationGroup informationGroupSeverityStatus)
    {
      ChartConfig barSeverityConfig = new ChartConfig(Properties.Resources.MissingPatchRatedSeverityStatusChart, ChartType.StackedBar)
      {
        DisplayZeroValues = true,
        YAxisValueType = ChartValueType.UInt32
      };
      ChartConfig pieSeverityConfig = new ChartConfig(Properties.Resources.MissingPatchNotRatedSeverityStatusChart, ChartType.Pie) { DisplayZeroValues = false };

      string queryBarSeverity = AppendConsoleFilter(QueryResourceManager.GetQueryResource("Queries.ExecutiveSummary.PatchSeverityCountsAggregate_1.sql"), criteriaConsole);
      using (var dbConnection = new SqlConnection(DatabaseConfiguration.ConnectionString))
      {
        using (SqlCommand cmd = new SqlCommand(queryBarSeverity, dbConnection) { CommandTimeout = 0 })
        {
          MELRERO.Data.DbAccessLayer.Connection.Open(dbConnection);
          using (SqlDataReader dataReader = cmd.ExecuteReader())
          {
            if (!dataReader.Read())
            {
              throw new InvalidOperationException(Properties.Resources.NoData);
            }

            int securityCritical = dataReader["SecurityCritical"].GetFieldValue();
            int securityImportant = dataReader["SecurityImportant"].GetFieldValue();
            int securityModerate = dataReader["SecurityModerate"].GetFieldValue();
            int securityLow = dataReader["SecurityLow"].GetFieldValue();
            int nonSecurityCritical = dataReader["NonSecurityCritical"].GetFieldValue();
            int nonSecurityImportant = dataReader["NonSecurityImportant"].GetFieldValue();
            int nonSecurityModerate = dataReader["NonSecurityModerate"].GetFieldValue();
            int nonSecurityLow = dataReader["NonSecurityLow"].GetFieldValue();
            int securityNotRated = dataReader["SecurityNotRated"].GetFieldValue();
            int nonSecurityNotRated = dataReader["NonSecurityNotRated"].GetFieldValue();

            StSeries barSeveritySeriesSecurity = new StSeries(Properties.Resources.SecurityRated.GetStringWithColon() + (securityCritical + securityImportant + securityModerate + securityLow).ToString(), "DarkRed");
            StSeries barSeveritySeriesNonSecurity = new StSeries(Properties.Resources.NonSecurityRated.GetStringWithColon() + (nonSecurityCritical + nonSecurityImportant + nonSecurityModerate + nonSecurityLow).ToString(), "DarkOrange");

            AddSecurityData(0, barSeveritySeriesSecurity, barSeveritySeriesNonSecurity, Properties.Resources.Low, securityLow, nonSecurityLow);
            AddSecurityData(1, barSeveritySeriesSecurity, barSeveritySeriesNonSecurity, Properties.Resources.Moderate, securityModerate, nonSecurityModerate);
            AddSecurityData(2, barSeveritySeriesSecurity, barSeveritySeriesNonSecurity, Properties.Resources.Important, securityImportant, nonSecurityImportant);
            AddSecurityData(3, barSeveritySeriesSecurity, barSeveritySeriesNonSecurity, Properties.Resources.Critical, securityCritical, nonSecurityCritical);

            barSeverityConfig.SeriesCollection.Add(barSeveritySeriesSecurity);
            barSeverityConfig.SeriesCollection.Add(barSeveritySeriesNonSecurity);

            StSeries pieSeveritySeries = new StSeries();
            pieSeveritySeries.Add(Properties.Resources.SecurityNotRated.GetStringWithColon() + securityNotRated, securityNotRated, "DarkRed");
            pieSeveritySeries.Add(Properties.Resources.NonSecuritySeverityNotRated.GetStringWithColon() + nonSecurityNotRated, nonSecurityNotRated,
              "DarkOrange");
            pieSeverityConfig.SeriesCollection.Add(pieSeveritySeries);

            informationGroupSeverityStatus.Get("securitySeverityCritical").Value = securityCritical;
            informationGroupSeverityStatus.Get("securitySeverityImportant").Value = securityImportant;
            informationGroupSeverityStatus.Get("securitySeverityModerate").Value = securityModerate;
            informationGroupSeverityStatus.Get("securitySeverityLow").Value = securityLow;
            informationGroupSeverityStatus.Get("securitySeverityNotRated").Value = securityNotRated;
            informationGroupSeverityStatus.Get("nonSecuritySeverityCritical").Value = nonSecurityCritical;
            informationGroupSeverityStatus.Get("nonSecuritySeverityImportant").Value = nonSecurityImportant;
            informationGroupSeverityStatus.Get("nonSecuritySeverityModerate").Value = nonSecurityModerate;
            informationGroupSeverityStatus.Get("nonSecuritySeverityLow").Value = nonSecurityLow;
            informationGroupSeverityStatus.Get("nonSecuritySeverityNotRated").Value = nonSecurityNotRated;
          }

          void AddSecurityData(int index, StSeries securitySeries, StSeries nonSecuritySeries, string labelBase, int securityCount, int nonSecurityCount)
          {
            String label = labelBase.GetStringWithColon() + (securityCount + nonSecurityCount);
            securitySeries.Insert(index, label, securityCount);
            nonSecuritySeries.Insert(index, label, nonSecurityCount);
          }
        }
      }

      return (barSeverityConfig, pieSeverityConfig);
    }

    private static ChartConfig GetTop10MissingPatchesChart(CriteriaBase criteriaConsole)
    {
      string queryTopMissing = AppendConsoleFilter(QueryResourceManager.GetQueryResource(
          "Queries.ExecutiveSummary.TopTenMissingPatchesAggregate_1.sql"),
        criteriaConsole);

      using (var dbConnection = new SqlConnection(DatabaseConfiguration.ConnectionString))
      using (var cmd = new SqlCommand(queryTopMissing, dbConnection))
      {
        MELRERO.Data.DbAccessLayer.Connection.Open(dbConnection);
        cmd.CommandTimeout = 0;
        using (var dataReader = cmd.ExecuteReader())
        {
          ChartConfig barConfig = new ChartConfig(Properties.Resources.Top10MissingPatches, ChartType.Column)
          {
            DisplayZeroValues = true,
            YAxisValueType = ChartValueType.UInt32
          };
          StSeries barSeries = new StSeries(Properties.Resources.MissingPatches, "DarkRed");
          StSeries barSeries1 = new StSeries(Properties.Resources.Warnings, "Gold");
          while (dataReader.Read())
          {
            string patchName = dataReader["PatchName"].ToString();
            if (patchName.Length > 17)
            {
              patchName = patchName.Substring(0, 15) + "...";
            }

            int patchMissingCount = dataReader["PatchMissing"].GetFieldValue();
            int alertCount = dataReader["ItemWarning"].GetFieldValue();

            if (patchMissingCount > 0 || alertCount > 0)
            {
              barSeries.Add(patchName, patchMissingCount);
              barSeries1.Add(patchName, alertCount);
            }
          }

          barConfig.SeriesCollection.Add(barSeries);
          barConfig.SeriesCollection.Add(barSeries1);
          return barConfig;
        }
      }
    }

    private static ChartConfig GetTop10VulnerableMachinesChart(CriteriaBase criteriaConsole)
    {
      ChartConfig barConfig;
      string queryTopMachines = AppendConsoleFilter(QueryResourceManager.GetQueryResource(
          "Queries.ExecutiveSummary.TopTenVulnerableMachinesAggregate_1.sql"),
        criteriaConsole);

      using (var dbConnection = new SqlConnection(DatabaseConfiguration.ConnectionString))
      using (var cmd = new SqlCommand(queryTopMachines, dbConnection))
      {
        MELRERO.Data.DbAccessLayer.Connection.Open(dbConnection);
        cmd.CommandTimeout = 0;
        using (var dataReader = cmd.ExecuteReader())
        {
          barConfig = new ChartConfig(Properties.Resources.Top10VulnerableMachines, ChartType.StackedBar)
          {
            YAxisValueType = ChartValueType.UInt32,
            DisplayZeroValues = true
          };
          StSeries barSeries = new StSeries(Properties.Resources.MissingPatches, "DarkRed");
          StSeries barSeries1 = new StSeries(Properties.Resources.MissingProductLevels, "DarkOrange");

          while (dataReader.Read())
          {
            string machineName = dataReader["ScanMachineName"].ToString();
            int patchMissingCount = dataReader["PatchMissing"].GetFieldValue();
            int productLevelMissingCount = dataReader["ProductLevelMissing"].GetFieldValue();
            if (patchMissingCount > 0 || productLevelMissingCount > 0)
            {
              barSeries.Insert(0, machineName, patchMissingCount);
              barSeries1.Insert(0, machineName, productLevelMissingCount);
            }
          }

          barConfig.SeriesCollection.Add(barSeries);
          barConfig.SeriesCollection.Add(barSeries1);
        }
      }

      return barConfig;
    }

		private void HdrScanFormat(object sender, EventArgs eArgs)
		{
			if (_reportTemplate.NoData)
			{
				return;
			}

			txtScanName.Text = Properties.Resources.AggregatedReport;
		}

		private void RptScanSummaryReportStart(object sender, EventArgs eArgs)
		{
			if (!_reportTemplate.NoData)
			{
				_endOfDividerBar = Convert.ToInt32(Math.Round((txtOverview.Top + txtOverview.Height) * 1440f, 0));

			  _informationGroupPatchStatus = new InformationGroup(Properties.Resources.PatchStatus)
			  {
			    {"itemPatchMissing", Properties.Resources.ItemPatchMissing},
			    {"itemProductLevelMissing", Properties.Resources.ItemProductLevelMissing},
			    {"itemPatchFound", Properties.Resources.ItemPatchFound},
			    {"itemPatchInstalled", Properties.Resources.ItemPatchInstalled}
			  };
        _informationGroupPatchStatus.Initialize(Detail);

			  _informationGroupSeverityStatus = new InformationGroup(Properties.Resources.SeverityStatusOfMissing)
			  {
			    {"securitySeverityCritical", Properties.Resources.SecuritySeverityCritical},
			    {"securitySeverityImportant", Properties.Resources.SecuritySeverityImportant},
			    {"securitySeverityModerate", Properties.Resources.SecurityModerate},
			    {"securitySeverityLow", Properties.Resources.SecuritySeverityLow},
			    {"securitySeverityNotRated", Properties.Resources.SecurityNotRated},
			    {"nonSecuritySeverityCritical", Properties.Resources.NonSecuritySeverityCritical},
			    {"nonSecuritySeverityImportant", Properties.Resources.NonSecuritySeverityImportant},
			    {"nonSecuritySeverityModerate", Properties.Resources.NonSecuritySeverityModerate},
			    {"nonSecuritySeverityLow", Properties.Resources.NonSecuritySeverityLow},
			    {"nonSecuritySeverityNotRated", Properties.Resources.NonSecuritySeverityNotRated}
			  };
        _informationGroupSeverityStatus.Initialize(Detail);

			  _informationGroupScanStatus = new InformationGroup(Properties.Resources.MachineCount)
			  {
			    {"machineFoundSuccessfulScan", Properties.Resources.MachinesScanned}
			  };
        _informationGroupScanStatus.Initialize(Detail);
			}
		}
		#endregion
    private sealed class InformationGroup : CollectionBase
    {
      private const int HeadingHeight = 210;
      private const int InformationGroupSpace = 200;
      private const int LineItemSpace = 20;
      private const int TopLinePaddingBottom = 50;
      private const int TopLinePaddingTop = 20;
      private readonly string _heading;

      private readonly System.Drawing.Font _headingControlFont = new System.Drawing.Font("Arial", 8, System.Drawing.FontStyle.Bold,
        System.Drawing.GraphicsUnit.Point,
        ((byte)(0)));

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

      private float Height => _informationGroupHeight;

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

      public void Initialize(Section section)
      {
        _headingControl = new TextBox
        {
          Font = _headingControlFont,
          Width = 2.5f,
          Height = 0.14583333f,
          Text = _heading,
          Left = 0,
          VerticalAlignment = VerticalTextAlignment.Bottom
        };
        section.Controls.Add(_headingControl);

        _totalLabelControl = new TextBox
        {
          Font = new System.Drawing.Font("Arial", 8, System.Drawing.FontStyle.Regular,
            System.Drawing.GraphicsUnit.Point,
            ((byte)(0))),
          Width = 1.80208337f,
          Height = 0.14583333f,
          Left = 0.2395833f,
          Text = Properties.Resources.Total
        };
        section.Controls.Add(_totalLabelControl);

        _totalValueControl = new TextBox
        {
          Style = _totalLabelControl.Style,
          Width = 0.4583333f,
          Left = 2.041667f,
          Height = 0.14583333f,
          Alignment = TextAlignment.Right
        };
        section.Controls.Add(_totalValueControl);

        _topLine = new Line
        {
          X1 = 0,
          X2 = 2.5f,
          LineColor = Color.FromArgb(153, 153, 153),
          LineWeight = 1
        };
        section.Controls.Add(_topLine);

        _bottomLine = new Line
        {
          X1 = 0,
          X2 = 2.5f,
          LineColor = Color.FromArgb(153, 153, 153),
          LineWeight = 1
        };
        section.Controls.Add(_bottomLine);

        foreach (LineItem lineItem in List)
        {
          lineItem.Initialize(section);
        }
      }

      public static void Render(Section section, float top, IEnumerable<InformationGroup> informationGroups)
      {
        float markerTop = top;
        foreach (var informationGroup in informationGroups)
        {
          informationGroup.Render(section, markerTop);
          markerTop += informationGroup.Height + 200;
        }
      }

      private void Render(Section section, float top)
      {
        if (_headingControl == null)
        {
          Initialize(section);
        }
        float marker = top;
        if (_headingControl != null)
        {
          _headingControl.Top = marker / 1440f;
          float heightInLines = (float)_page.CalculateHeightInLines(_headingControlFont, _headingControl.Text,
            _headingControl.Width);
          marker += HeadingHeight * (int)heightInLines + 20;
        }

        _topLine.Y1 = marker / 1440f;
        _topLine.Y2 = _topLine.Y1;
        marker += 50;


        int total = 0;
        foreach (LineItem lineItem in List)
        {
          if (lineItem.Value != 0)
          {
            total += lineItem.Value;
            lineItem.Render(section, marker);
            lineItem.Visible = true;
            marker += lineItem.Height + 20;
          }
          else
          {
            lineItem.Visible = false;
          }
        }

        _bottomLine.Y1 = marker / 1440f;
        _bottomLine.Y2 = _bottomLine.Y1;
        marker += 20;

        _totalLabelControl.Top = marker / 1440f;
        _totalValueControl.Top = _totalLabelControl.Top;
        _totalValueControl.Text = total.ToString(NumberFormatInfo.CurrentInfo);

        marker += HeadingHeight;

        _informationGroupHeight = marker - top;
      }
    }

    private sealed class LineItem
    {
      private const int ImageLabelSpace = 60;
      private const int LabelHeight = 210;
      private const int LineItemHeight = 246;

      // in twips
      private const int PictureHeightWidth = 285;
      public const int LabelLeft = 345;
      public const int LineItemWidth = 3600;
      public const int ValueWidth = 660;
      private readonly GrapeCity.ActiveReports.Document.Section.Page _page;
      private readonly System.Drawing.Font _font = new System.Drawing.Font("Arial", 8, System.Drawing.FontStyle.Regular,
        System.Drawing.GraphicsUnit.Point,
        ((byte)(0)));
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

      public float Height => _lineItemHeight;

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

      public void Initialize(Section section)
      {
        float lines = (float)_page.CalculateHeightInLines(_font, _text, 1.80208337F);

        _pictureControl = new Picture
        {
          Image = SvgImages.ConvertToPrintImage(SvgImages.Blank),
          Width = 0.1979167f,
          Height = 0.17083333f,
          PictureAlignment = PictureAlignment.Center,
          Left = 0
        };
        section.Controls.Add(_pictureControl);

        _textControl = new TextBox
        {
          Font = _font,
          Width = 1.80208337f,
          Height = 0.14583333f * lines,
          Left = 0.2395833f,
          Text = _text,
          VerticalAlignment = VerticalTextAlignment.Bottom
        };
        _lineItemHeight = _textControl.Height;
        _lineItemHeight *= 1440f;
        section.Controls.Add(_textControl);

        _valueControl = new TextBox
        {
          Style = _textControl.Style,
          Width = 0.4583333f,
          Height = 0.14583333f,
          Left = 2.041667f,
          Alignment = TextAlignment.Right
        };
        section.Controls.Add(_valueControl);
      }

      public void Render(Section section, float top)
      {
        if (_textControl == null)
        {
          Initialize(section);
        }

        _pictureControl.Top = top / 1440f;
        if (_textControl != null)
        {
          _textControl.Top = (top + 18) / 1440f;
        }

        _valueControl.Top = (top + 18) / 1440f;
        _valueControl.Text = _value.ToString(NumberFormatInfo.CurrentInfo);
      }
    }


		[GeneratedCode("ActiveReports", "7.0")]
		public void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RptExecutiveSummary));
			GrapeCity.ActiveReports.Data.OleDBDataSource oleDBDataSource1 = new GrapeCity.ActiveReports.Data.OleDBDataSource();
			this.ReportHeader = new GrapeCity.ActiveReports.SectionReportModel.ReportHeader();
			this.ReportFooter = new GrapeCity.ActiveReports.SectionReportModel.ReportFooter();
			this.PageHeader = new GrapeCity.ActiveReports.SectionReportModel.PageHeader();
			this.PageFooter = new GrapeCity.ActiveReports.SectionReportModel.PageFooter();
			this.hdrScan = new GrapeCity.ActiveReports.SectionReportModel.GroupHeader();
			this.GroupFooter1 = new GrapeCity.ActiveReports.SectionReportModel.GroupFooter();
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
			this.txtConsoleName = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtConsoleLabel = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtScanName = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.Detail = new GrapeCity.ActiveReports.SectionReportModel.Detail();
			this.pctNotRatedStatus = new GrapeCity.ActiveReports.SectionReportModel.Picture();
			this.pctPlatformCounts = new GrapeCity.ActiveReports.SectionReportModel.Picture();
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
			((System.ComponentModel.ISupportInitialize)(this.txtConsoleName)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtConsoleLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtScanName)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pctNotRatedStatus)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pctPlatformCounts)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			// 
			// txtMachineGroupLabel
			// 
			resources.ApplyResources(this.txtMachineGroupLabel, "txtMachineGroupLabel");
			this.txtMachineGroupLabel.MultiLine = false;
			this.txtMachineGroupLabel.Name = "txtMachineGroupLabel";
			this.txtMachineGroupLabel.Tag = "";
			// 
			// txtMachineGroup
			// 
			this.txtMachineGroup.CanGrow = false;
			resources.ApplyResources(this.txtMachineGroup, "txtMachineGroup");
			this.txtMachineGroup.Name = "txtMachineGroup";
			// 
			// txtScanTemplateLabel
			// 
			resources.ApplyResources(this.txtScanTemplateLabel, "txtScanTemplateLabel");
			this.txtScanTemplateLabel.MultiLine = false;
			this.txtScanTemplateLabel.Name = "txtScanTemplateLabel";
			this.txtScanTemplateLabel.Tag = "";
			// 
			// txtScanTemplate
			// 
			this.txtScanTemplate.CanGrow = false;
			resources.ApplyResources(this.txtScanTemplate, "txtScanTemplate");
			this.txtScanTemplate.Name = "txtScanTemplate";
			// 
			// txtPatchGroupDesc
			// 
			resources.ApplyResources(this.txtPatchGroupDesc, "txtPatchGroupDesc");
			this.txtPatchGroupDesc.MultiLine = false;
			this.txtPatchGroupDesc.Name = "txtPatchGroupDesc";
			this.txtPatchGroupDesc.Tag = "";
			// 
			// txtPatchGroup
			// 
			this.txtPatchGroup.CanGrow = false;
			resources.ApplyResources(this.txtPatchGroup, "txtPatchGroup");
			this.txtPatchGroup.MultiLine = false;
			this.txtPatchGroup.Name = "txtPatchGroup";
			// 
			// txtScannedByLabel
			// 
			resources.ApplyResources(this.txtScannedByLabel, "txtScannedByLabel");
			this.txtScannedByLabel.MultiLine = false;
			this.txtScannedByLabel.Name = "txtScannedByLabel";
			this.txtScannedByLabel.Tag = "";
			// 
			// txtXMLVersionLabel
			// 
			resources.ApplyResources(this.txtXMLVersionLabel, "txtXMLVersionLabel");
			this.txtXMLVersionLabel.MultiLine = false;
			this.txtXMLVersionLabel.Name = "txtXMLVersionLabel";
			this.txtXMLVersionLabel.Tag = "";
			// 
			// txtMLVersion
			// 
			this.txtMLVersion.CanGrow = false;
			resources.ApplyResources(this.txtMLVersion, "txtMLVersion");
			this.txtMLVersion.MultiLine = false;
			this.txtMLVersion.Name = "txtMLVersion";
			// 
			// txtXMLDateLabel
			// 
			resources.ApplyResources(this.txtXMLDateLabel, "txtXMLDateLabel");
			this.txtXMLDateLabel.MultiLine = false;
			this.txtXMLDateLabel.Name = "txtXMLDateLabel";
			// 
			// txtXMLDate
			// 
			this.txtXMLDate.CanGrow = false;
			resources.ApplyResources(this.txtXMLDate, "txtXMLDate");
			this.txtXMLDate.MultiLine = false;
			this.txtXMLDate.Name = "txtXMLDate";
			// 
			// txtOverview
			// 
			resources.ApplyResources(this.txtOverview, "txtOverview");
			this.txtOverview.Name = "txtOverview";
			// 
			// txtScannedBy
			// 
			this.txtScannedBy.CanGrow = false;
			this.txtScannedBy.DataField = "ScanUser";
			resources.ApplyResources(this.txtScannedBy, "txtScannedBy");
			this.txtScannedBy.MultiLine = false;
			this.txtScannedBy.Name = "txtScannedBy";
			// 
			// pctPatchStatus
			// 
			resources.ApplyResources(this.pctPatchStatus, "pctPatchStatus");
			this.pctPatchStatus.ImageBytes = null;
			this.pctPatchStatus.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.pctPatchStatus.Name = "pctPatchStatus";
			this.pctPatchStatus.SizeMode = GrapeCity.ActiveReports.SectionReportModel.SizeModes.Stretch;
			// 
			// pctSeverityStatus
			// 
			resources.ApplyResources(this.pctSeverityStatus, "pctSeverityStatus");
			this.pctSeverityStatus.ImageBytes = null;
			this.pctSeverityStatus.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.pctSeverityStatus.Name = "pctSeverityStatus";
			this.pctSeverityStatus.SizeMode = GrapeCity.ActiveReports.SectionReportModel.SizeModes.Stretch;
			// 
			// pctTop10VulnerableMachines
			// 
			resources.ApplyResources(this.pctTop10VulnerableMachines, "pctTop10VulnerableMachines");
			this.pctTop10VulnerableMachines.ImageBytes = null;
			this.pctTop10VulnerableMachines.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.pctTop10VulnerableMachines.Name = "pctTop10VulnerableMachines";
			this.pctTop10VulnerableMachines.SizeMode = GrapeCity.ActiveReports.SectionReportModel.SizeModes.Stretch;
			// 
			// pctTop10MissingPatches
			// 
			resources.ApplyResources(this.pctTop10MissingPatches, "pctTop10MissingPatches");
			this.pctTop10MissingPatches.ImageBytes = null;
			this.pctTop10MissingPatches.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.pctTop10MissingPatches.Name = "pctTop10MissingPatches";
			this.pctTop10MissingPatches.SizeMode = GrapeCity.ActiveReports.SectionReportModel.SizeModes.Stretch;
			// 
			// txtConsoleName
			// 
			this.txtConsoleName.CanGrow = false;
			this.txtConsoleName.DataField = "Consolename";
			resources.ApplyResources(this.txtConsoleName, "txtConsoleName");
			this.txtConsoleName.MultiLine = false;
			this.txtConsoleName.Name = "txtConsoleName";
			// 
			// txtConsoleLabel
			// 
			resources.ApplyResources(this.txtConsoleLabel, "txtConsoleLabel");
			this.txtConsoleLabel.MultiLine = false;
			this.txtConsoleLabel.Name = "txtConsoleLabel";
			this.txtConsoleLabel.Tag = "";
			// 
			// txtScanName
			// 
			resources.ApplyResources(this.txtScanName, "txtScanName");
			this.txtScanName.MultiLine = false;
			this.txtScanName.Name = "txtScanName";
			// 
			// Detail
			// 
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
            this.txtConsoleName,
            this.txtConsoleLabel,
            this.pctNotRatedStatus,
            this.pctPlatformCounts});
			this.Detail.Height = 8.9805f;
			this.Detail.Name = "Detail";
			this.Detail.Format += new System.EventHandler(this.DetailFormat);
			// 
			// pctNotRatedStatus
			// 
			resources.ApplyResources(this.pctNotRatedStatus, "pctNotRatedStatus");
			this.pctNotRatedStatus.ImageBytes = null;
			this.pctNotRatedStatus.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.pctNotRatedStatus.Name = "pctNotRatedStatus";
			this.pctNotRatedStatus.SizeMode = GrapeCity.ActiveReports.SectionReportModel.SizeModes.Stretch;
			// 
			// pctPlatformCounts
			// 
			resources.ApplyResources(this.pctPlatformCounts, "pctPlatformCounts");
			this.pctPlatformCounts.ImageBytes = null;
			this.pctPlatformCounts.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.pctPlatformCounts.Name = "pctPlatformCounts";
			this.pctPlatformCounts.SizeMode = GrapeCity.ActiveReports.SectionReportModel.SizeModes.Stretch;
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
			// hdrScan
			// 
			this.hdrScan.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
            this.txtScanName});
			this.hdrScan.DataField = "ScanID";
			this.hdrScan.Height = 0.21875F;
			this.hdrScan.Name = "hdrScan";
			this.hdrScan.Format += new System.EventHandler(this.HdrScanFormat);
			// 
			// GroupFooter1
			// 
			this.GroupFooter1.Height = 0F;
			this.GroupFooter1.Name = "GroupFooter1";
			this.GroupFooter1.NewPage = GrapeCity.ActiveReports.SectionReportModel.NewPage.After;
			// 
			// RptExecutiveSummary
			// 
			oleDBDataSource1.ConnectionString = "Provider=MSDASQL.1;Persist Security Info=False;Data Source=ds";
			oleDBDataSource1.SQL = "Select * from ";
			this.DataSource = oleDBDataSource1;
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
			this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Arial; font-style: normal; text-decoration: none; font-weight: normal; font-size: 10pt; color: Black; ddo-char-set: 186", "Normal"));
			this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 16pt; font-weight: bold; ddo-char-set: 186", "Heading1", "Normal"));
			this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Times New Roman; font-size: 14pt; font-weight: bold; font-style: italic", "Heading2", "Normal"));
			this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 13pt; font-weight: bold", "Heading3", "Normal"));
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
			((System.ComponentModel.ISupportInitialize)(this.txtConsoleName)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtConsoleLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtScanName)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pctNotRatedStatus)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pctPlatformCounts)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();

		}
	}
}
