/*
 * Builds and runs a report filter dialog. GetCriteriaFromUser stores the report's filter metadata
 * XML, category and definition, then shows the form. OnLoadAsync uses that state to fill a tree of
 * filter panels grouped by topic, and OnShownAsync selects the first group. XPath queries on the
 * metadata navigator decide which filters and column names apply. AppendDateCriteria and the
 * AppendIn* family write Criteria elements, with dsName, dsOperator and optional dsSqlIdentifier
 * attributes, into the shared _settingsXmlDoc, whose text SettingsXml returns.
 */
#region Namespace Imports

using DevExpress.LookAndFeel;
using MELRERO.Data.Protect.Machines;
using MELRERO.Data.Protect.Patches;
using MELRERO.Data.Protect.Scans;
using MELRERO.ReportEngine;
using MELRERO.UI.BrandingResources;
using MELRERO.UI.Controllers;
using MELRERO.UI.UserControls;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;
using MELRERO.Protect.Reports.Properties;

#endregion

namespace MELRERO.Protect.Reports
{
	public sealed partial class ReportFilter : STForm
	{
		#region constructors

		#region private
		/// <summary>
		/// True when the metadata lists the pspplMSSeverity filter item with dsAllowFilter='1'. An
		/// empty metadata document yields false, as it does for every XPath-based check here.
		/// </summary>
		private bool AllowThirdPartyFilter
		{
			get
			{
				return _metaNav.SelectSingleNode("ReportMetadata/FilterItems/FilterItem[@dsName='pspplMSSeverity' and @dsAllowFilter='1']") != null;
			}
		}

		/// <summary>
		/// True only when the scanUser filter item is allowed and marked
		/// allowFilterInViewCurrentStatus='false'. A missing attribute or any other value gives
		/// false.
		/// </summary>
		private bool IsCreatorFilterNonAggregate
		{
			get
			{
				return _metaNav.SelectSingleNode("ReportMetadata/FilterItems/FilterItem[@dsName='scanUser' and @dsAllowFilter='1' and @allowFilterInViewCurrentStatus='false']") != null;
			}
		}

		/// <summary>
		/// Same test as the creator check, but for the scanDate filter item.
		/// </summary>
		private bool IsDateFilterNonAggregate
		{
			get
			{
				return _metaNav.SelectSingleNode("ReportMetadata/FilterItems/FilterItem[@dsName='scanDate' and @dsAllowFilter='1' and @allowFilterInViewCurrentStatus='false']") != null;
			}
		}
		#endregion

		#endregion

		#region internal
		/// <summary>
		/// Returns an empty string rather than null while no settings document exists.
		/// </summary>
		internal string SettingsXml
		{
			get
			{
				return _settingsXmlDoc?.OuterXml ?? string.Empty;
			}
		}

		/// <summary>
		/// ForceAggregateResults on the definition overrides the option button, so this can be true
		/// even when optUseAggregate is unchecked.
		/// </summary>
		internal bool UseAggregateQuery
		{
			get { return optUseAggregate.Checked || _reportDefinition.ForceAggregateResults; }
		}

		#endregion internal

		#region super class
		/// <summary>
		/// GetCriteriaFromUser must have set _reportType, _reportDefinition and _metaNav first,
		/// because the scan type and the metadata checks read them.
		/// </summary>
		protected override Task OnLoadAsync()
		{
			// Subscribes to the application-wide look and feel, so the form re-matches its style
			// whenever the skin changes, not only once at load.
			UserLookAndFeel.Default.ActiveLookAndFeel.StyleChanged += ActiveLookAndFeelStyleChanged;
			TryToMatchDevExpressStyle();

			// Computed once here and captured by the assessment and creator lambdas below.
			var scanType = MapReportToScanType(_reportType);

			// Clearing and filling between BeginUpdate and EndUpdate stops the tree from
			// repainting after each added node.
			tvFilter.BeginUpdate();
			tvFilter.Nodes.Clear();

			if (AllowDetectionEnforcementFilters)
			{
				// The detection, enforcement, creator and date panels share one root node. Each
				// LoadPanel call gets its own Allow* flag, the action that fills the panel, a
				// caption and the panel control.
				TreeNode scanPanelsNode = CreateRootTreeNode();
				LoadPanel(scanPanelsNode, AllowDetectionFilter, () =>
				{
					PresentAssessments(_reportDefinition.AllowAggregateResults, scanType);
				}, MELRERO.Protect.Reports.Properties.Resources.ScanNames, plScanNames);

				LoadPanel(scanPanelsNode, AllowEnforcementFilter, PresentDeployments, MELRERO.Protect.Reports.Properties.Resources.DeploymentNames, plDeploymentNames);

				LoadPanel(scanPanelsNode, AllowCreatorFilter, () =>
				{
					PresentCreatorNames(scanType, AllowDetectionCreatorFilter);
				}, MELRERO.Protect.Reports.Properties.Resources.CreatorNames, plCreatorNames);

				LoadPanel(scanPanelsNode, AllowDateFilter, LoadDateFilterOptions, MELRERO.Protect.Reports.Properties.Resources.CreationDates, plDates);

				tvFilter.Nodes.Add(scanPanelsNode);
			}

			if (AllowConsoleFilter)
			{
				var consolePanelHeaderNode = new TreeNode(MELRERO.Protect.Reports.Properties.Resources.Consoles, 0, 1);

				LoadPanel(consolePanelHeaderNode, true, PresentConsoles, MELRERO.Protect.Reports.Properties.Resources.ConsoleNames, plConsoles);

				tvFilter.Nodes.Add(consolePanelHeaderNode);
			}

			if (AllowItemFilters)
			{
				var patchPanelHeaderNode = new TreeNode(MELRERO.Protect.Reports.Properties.Resources.Patches, 0, 1);

				LoadPanel(patchPanelHeaderNode, AllowBulletinFilter, PresentBulletins, MELRERO.Protect.Reports.Properties.Resources.BulletinIds, plBulletinIDs);
				LoadPanel(patchPanelHeaderNode, AllowQNumberFilter, PresentQNumbers, MELRERO.Protect.Reports.Properties.Resources.KBs, plKBs);
				LoadPanel(patchPanelHeaderNode, AllowSeverityFilters, LoadSeverityFilters, MELRERO.Protect.Reports.Properties.Resources.Severity, plSeverities);
				LoadPanel(patchPanelHeaderNode, AllowItemPropertyFilters, PresentPatchProperties, MELRERO.Protect.Reports.Properties.Resources.PatchProperties, plPatchProperties);

				tvFilter.Nodes.Add(patchPanelHeaderNode);
			}

			if (AllowMachineFilters)
			{
				var machinePanelHeaderNode = new TreeNode(MELRERO.Protect.Reports.Properties.Resources.Machines, 0, 1);

				LoadPanel(machinePanelHeaderNode, AllowDomainFilter, PresentDomains, MELRERO.Protect.Reports.Properties.Resources.Domains, plDomains);
				// The IP address panel is given an action that does nothing at load.
				LoadPanel(machinePanelHeaderNode, AllowIPFilter, () =>
				{
				}, MELRERO.Protect.Reports.Properties.Resources.IPAddresses, plIPAddresses);
				LoadPanel(machinePanelHeaderNode, AllowMachineFilter, PresentScanMachineNames, MELRERO.Protect.Reports.Properties.Resources.MachineNames, plMachineNames);
				LoadPanel(machinePanelHeaderNode, AllowManagedMachineFilter, PresentMachineNames, MELRERO.Protect.Reports.Properties.Resources.MachineNames, plManagedMachines);
				LoadPanel(machinePanelHeaderNode, AllowMachinePropertyFilters, PresentMachineProperties, MELRERO.Protect.Reports.Properties.Resources.MachineProperties, plMachineProperties);

				// Unlike the other groups, the machine header is added only when at least one
				// child node ended up under it, so no empty machine header appears.
				if (machinePanelHeaderNode.Nodes.Count > 0)
				{
					tvFilter.Nodes.Add(machinePanelHeaderNode);
				}
			}

			if (AllowProductFilters)
			{
				var productPanelHeaderNode = new TreeNode(MELRERO.Protect.Reports.Properties.Resources.Products, 0, 1);

				LoadPanel(productPanelHeaderNode, AllowProductFilter, PresentProducts, MELRERO.Protect.Reports.Properties.Resources.ProductNames, plProductNames);
				LoadPanel(productPanelHeaderNode, AllowSPFilter, PresentServicePacks, MELRERO.Protect.Reports.Properties.Resources.ProductLevels, pnlProductLevels);

				tvFilter.Nodes.Add(productPanelHeaderNode);
			}

			tvFilter.EndUpdate();

			// The handler is attached only after the tree is fully built, so it runs only for
			// selections made on the complete tree.
			tvFilter.AfterSelect += TvFilterAfterSelect;
			return Task.CompletedTask;
		}

		protected override Task OnShownAsync()
		{
			tvFilter.BringToFront();
			// Setting SelectedNode raises AfterSelect for the first root group. This needs at
			// least one group to have been added, since Nodes[0] throws on an empty tree.
			tvFilter.SelectedNode = tvFilter.Nodes[0];
			return Task.CompletedTask;
		}

		protected override void SetResources()
		{
			tvFilter.ImageList = treeImages;

			SetRadioButtonDefaults();

			dtpSingleDate.Value = DateTime.Today;
			// The date part of the time pickers is never read: AppendDateCriteria uses only Hour,
			// Minute and Second. The default single time is the last second of the day.
			dtpSingleTime.Time = new DateTime(DateTime.Today.Year, 1, 1, 23, 59, 59);
			// The default range runs from one month ago at midnight to today at 23:59:59.
			dtpStartDate.Value = DateTime.Today.AddMonths(-1);
			dtpStartTime.Time = new DateTime(DateTime.Today.Year, 1, 1, 0, 0, 0);
			dtpEndDate.Value = DateTime.Today;
			dtpEndTime.Time = new DateTime(DateTime.Today.Year, 1, 1, 23, 59, 59);
			err.Icon = Icons.Warning;

			SetHelpId(503);
		}
		#endregion

		#region class methods

		#region public
		internal DialogResult GetCriteriaFromUser(IWin32Window owner, string availableCriteriaFields, ReportCategory reportType, ManualReportDefinition reportDefinition)
		{
			// XmlResolver is null on both the document and the reader, so external entities or DTD
			// references in the metadata are not resolved.
			var availableCriteriaXmlDoc = new XmlDocument { XmlResolver = null };
			// Null or empty text leaves the document empty. Every XPath query then returns null,
			// and all metadata checks in this file read as false.
			if (!string.IsNullOrEmpty(availableCriteriaFields))
			{
				using (var sr = new System.IO.StringReader(availableCriteriaFields))
				using (var reader = XmlReader.Create(sr, new XmlReaderSettings() { XmlResolver = null }))
				{
					availableCriteriaXmlDoc.Load(reader);
				}
			}

			_metaNav = availableCriteriaXmlDoc.CreateNavigator();
			_reportType = reportType;
			_reportDefinition = reportDefinition;
			// Runs modally. The state stored above must be in place before ShowDialog, because
			// OnLoadAsync reads it while the form is shown.
			return ShowDialog(owner);
		}
		#endregion

		#region private
		private void ActiveLookAndFeelStyleChanged(object sender, EventArgs e)
		{
			TryToMatchDevExpressStyle();
		}

		/// <summary>
		/// Writes the date filter as UTC bounds. The column name is scanDate when the metadata
		/// allows that filter, otherwise pdDateTime.
		/// </summary>
		private void AppendDateCriteria(XPathNavigator nav, XmlNode criteriaRoot)
		{
			XmlElement criteria;
			DateTime datetime;

			if (optDatesSingle.Checked)
			{
				// The chosen time is used only when its checkbox is ticked and the mode is not
				// "on" (key 2). The "on" mode always starts at local midnight.
				if (dtpSingleTime.Checked && ((KeyValuePairInt)cboDatesSingle.SelectedItem).Key != 2)
				{
					datetime = new DateTime(dtpSingleDate.Value.Year, dtpSingleDate.Value.Month, dtpSingleDate.Value.Day, dtpSingleTime.Time.Hour, dtpSingleTime.Time.Minute, dtpSingleTime.Time.Second, DateTimeKind.Local);
				}
				else
				{
					datetime = new DateTime(dtpSingleDate.Value.Year, dtpSingleDate.Value.Month, dtpSingleDate.Value.Day, 0, 0, 0, DateTimeKind.Local);
				}

				// Bounds are built in local time and converted to UTC before being formatted.
				datetime = datetime.ToUniversalTime();

				criteria = _settingsXmlDoc.CreateElement("Criteria");
				criteria.SetAttribute("dsName", nav.SelectSingleNode("ReportMetadata/FilterItems/FilterItem[@dsName='scanDate' and @dsAllowFilter='1']") != null ? "scanDate" : "pdDateTime");
				// Only keys 0, 1 and 2 are handled; any other key appends no criteria.
				switch (((KeyValuePairInt)cboDatesSingle.SelectedItem).Key)
				{
					case 0: //on or before
						// Without a time, "on or before day D" becomes "< D+1 00:00", so all of
						// day D is included. With a time, it is a plain "<=" on that instant.
						if (dtpSingleTime.Checked == false)
						{
							datetime = datetime.AddDays(1);
							criteria.SetAttribute("dsOperator", "<");
							criteria.InnerText = datetime.MakeDelimitedLocaleSafeDate();
						}
						else
						{
							criteria.SetAttribute("dsOperator", "<=");
							criteria.InnerText = datetime.MakeDelimitedLocaleSafeDate();
						}
						criteriaRoot.AppendChild(criteria);
						break;
					case 1: //on or after
						criteria.SetAttribute("dsOperator", ">=");
						criteria.InnerText = datetime.MakeDelimitedLocaleSafeDate();
						criteriaRoot.AppendChild(criteria);
						break;
					// "On" emits two criteria under the same dsName, ">= D 00:00" and "< D+1
					// 00:00", which gives a half-open one-day window.
					case 2: //on
						criteria.SetAttribute("dsOperator", ">=");
						criteria.InnerText = datetime.MakeDelimitedLocaleSafeDate();
						criteriaRoot.AppendChild(criteria);

						criteria = _settingsXmlDoc.CreateElement("Criteria");
						criteria.SetAttribute("dsName", nav.SelectSingleNode("ReportMetadata/FilterItems/FilterItem[@dsName='scanDate' and @dsAllowFilter='1']") != null ? "scanDate" : "pdDateTime");
						criteria.SetAttribute("dsOperator", "<");
						datetime = datetime.AddDays(1);
						criteria.InnerText = datetime.MakeDelimitedLocaleSafeDate();
						criteriaRoot.AppendChild(criteria);
						break;
				}
			}
			else
			{
				// Every state other than single, including optDatesAll, reaches this branch and
				// builds a range.
				if (dtpStartTime.Checked)
				{
					datetime = new DateTime(dtpStartDate.Value.Year, dtpStartDate.Value.Month, dtpStartDate.Value.Day, dtpStartTime.Time.Hour, dtpStartTime.Time.Minute, dtpStartTime.Time.Second, DateTimeKind.Local);
				}
				else
				{
					datetime = new DateTime(dtpStartDate.Value.Year, dtpStartDate.Value.Month, dtpStartDate.Value.Day, 0, 0, 0, DateTimeKind.Local);
				}

				datetime = datetime.ToUniversalTime();

				DateTime enddatetime;
				if (dtpEndTime.Checked)
				{
					enddatetime = new DateTime(dtpEndDate.Value.Year, dtpEndDate.Value.Month, dtpEndDate.Value.Day, dtpEndTime.Time.Hour, dtpEndTime.Time.Minute, dtpEndTime.Time.Second, DateTimeKind.Local);
					// The end bound is exclusive, so one second is added. An end time of 17:30:00
					// yields "< 17:30:01", and 23:59:59 yields the next midnight.
					enddatetime = enddatetime.AddSeconds(1);
				}
				else
				{
					enddatetime = new DateTime(dtpEndDate.Value.Year, dtpEndDate.Value.Month, dtpEndDate.Value.Day, 0, 0, 0, DateTimeKind.Local);
					// Without an end time, using the next midnight as the exclusive bound includes
					// the whole end day.
					enddatetime = enddatetime.AddDays(1);
				}
				enddatetime = enddatetime.ToUniversalTime();

				string dateProperty = nav.SelectSingleNode("ReportMetadata/FilterItems/FilterItem[@dsName='scanDate' and @dsAllowFilter='1']") != null ? "scanDate" : "pdDateTime";

				criteria = _settingsXmlDoc.CreateElement("Criteria");
				// The two bounds get distinct dsName values through the LowerBound and UpperBound
				// suffixes, while dsSqlIdentifier points both at the same column.
				criteria.SetAttribute("dsName", dateProperty + "LowerBound");
				criteria.SetAttribute("dsSqlIdentifier", dateProperty);
				criteria.SetAttribute("dsOperator", ">=");
				criteria.InnerText = datetime.MakeDelimitedLocaleSafeDate();
				criteriaRoot.AppendChild(criteria);

				criteria = _settingsXmlDoc.CreateElement("Criteria");
				criteria.SetAttribute("dsName", dateProperty + "UpperBound");
				criteria.SetAttribute("dsSqlIdentifier", dateProperty);
				criteria.SetAttribute("dsOperator", "<");
				criteria.InnerText = enddatetime.MakeDelimitedLocaleSafeDate();
				criteriaRoot.AppendChild(criteria);
			}
		}

		/// <summary>
		/// Builds one IN or NOT IN Criteria element from the checked items of a list. With nothing
		/// checked it returns without adding an element, so that column stays unfiltered.
		/// </summary>
		private void AppendInCriteria(KeyCriteria keyCriteria, STCheckedListBox checkedListBox, bool includeItemsInList, XmlNode criteriaRootXmlNode, string formatMask)
		{
			var checkedItems = checkedListBox.SelectCheckedValues<IKeyValueFormat>();
			if (checkedItems.Count == 0)
			{
				return;
			}

			// Identity criteria format each item's key, and other criteria its value, using the
			// items' own list-item formatting. The joined list is placed into formatMask under the
			// invariant culture.
			var itemsInQuotes = checkedItems.Select(checkedValue =>keyCriteria.IsIdentity
						? checkedValue.FormatKeyAsListItem()
						: checkedValue.FormatValueAsListItem()
					).ToList();
			
			// Create "IN" Element
			XmlElement inCriteria = _settingsXmlDoc.CreateElement("Criteria");
			inCriteria.SetAttribute("dsName", keyCriteria.Name);
			inCriteria.SetAttribute("dsOperator", includeItemsInList ? "IN" : "NOT IN");

			// Combine all included lines, place in formatMask, and form the criteria content
			inCriteria.InnerText = string.Format(System.Globalization.CultureInfo.InvariantCulture, formatMask, String.Join(", ", itemsInQuotes)); 	
			((XmlElement)criteriaRootXmlNode).AppendChild(inCriteria);
			
			// if this is a nullable column
			if (keyCriteria.IsIdentity)
			{
				// Only identity criteria can get the ISNULL wrapper. It is added when the column
				// is flagged nullable or any checked key is "-1" or "null" (case-insensitive), so
				// null column values compare as DefaultValue. For example, column C with default 0
				// gives "ISNULL(C, 0)". The element is already appended, and setting the attribute
				// now still changes that same node.
				if(keyCriteria.IsNullable || checkedItems.Any(keyVal =>keyVal.KeyAsString == "-1" || keyVal.KeyAsString.Equals("null", StringComparison.OrdinalIgnoreCase)))
				{
					inCriteria.SetAttribute("dsSqlIdentifier", string.Format(System.Globalization.CultureInfo.InvariantCulture, "ISNULL({0}, {1})", keyCriteria.Name, keyCriteria.DefaultValue));
				}
			}
		}

		/// <summary>
		/// Appends an 'AND, IN' filter on the sql query for primary key field comparison.
		/// </summary>
		/// <param name="columnName">Name of the primary key column to compare across.</param>
		/// <param name="checkedListBox">All checked items that are selected from the filter will be included.</param>
		/// <param name="includeItemsInList">True for IN statement, False for for NOT IN.</param>
		/// <param name="criteriaRootXmlNode">Output XML to append this to.</param>
		private void AppendInKeyCriteria(string columnName, STCheckedListBox checkedListBox, bool includeItemsInList, XmlNode criteriaRootXmlNode)
		{
			// Matches on item keys and, with IsNullable false, adds the ISNULL wrapper only when a
			// checked key is "-1" or "null".
			AppendInCriteria(new KeyCriteria(columnName, true, false),checkedListBox, includeItemsInList, criteriaRootXmlNode, DefaultFormatStringInCriteria);
		}

		/// <summary>
		/// Appends an 'AND, IN' filter on the sql query for primary key field comparison across nullable foreign keys
		/// </summary>
		/// <param name="columnName">Name of the primary key column to compare across.</param>
		/// <param name="checkedListBox">All checked items that are selected from the filter will be included.</param>
		/// <param name="includeItemsInList">True for IN statement, False for for NOT IN.</param>
		/// <param name="criteriaRootXmlNode">Output XML to append this to.</param>
		private void AppendInNullableKeyCriteria(string columnName, STCheckedListBox checkedListBox, bool includeItemsInList, XmlNode criteriaRootXmlNode)
		{
			// Default to null on nullable foreign key fields
			AppendInCriteria(new KeyCriteria(columnName, true, true), checkedListBox, includeItemsInList, criteriaRootXmlNode, DefaultFormatStringInCriteria);
		}

		/// <summary>
		/// Appends an 'AND, IN' filter on the sql query for primary key field comparison across nullable foreign keys
		/// </summary>
		/// <param name="columnName">Name of the primary key column to compare across.</param>
		/// <param name="checkedListBox">All checked items that are selected from the filter will be included.</param>
		/// <param name="includeItemsInList">True for IN statement, False for for NOT IN.</param>
		/// <param name="criteriaRootXmlNode">Output XML to append this to.</param>
		private void AppendInNullableKeyCriteria(string columnName, int defaultValue, STCheckedListBox checkedListBox, bool includeItemsInList, XmlNode criteriaRootXmlNode)
		{
			// Default to null on nullable foreign key fields
			AppendInCriteria(new KeyCriteria(columnName, true, true, defaultValue), checkedListBox, includeItemsInList, criteriaRootXmlNode, DefaultFormatStringInCriteria);
		}

		/// <summary>
		/// Compares item values rather than keys and never adds the ISNULL wrapper.
		/// </summary>
		private void AppendInValueCriteria(string columnName, STCheckedListBox checkedListBox, bool includeItemsInList, XmlNode criteriaRootXmlNode)
		{
			AppendInCriteria(new KeyCriteria(columnName, false, false), checkedListBox, includeItemsInList, criteriaRootXmlNode, DefaultFormatStringInCriteria);
		}

		private void AppendSeverities(XmlNode criteriaRoot)
		{
			// Null severities are read as ReportMsSeverity.NotSet, so checking that entry matches
			// rows with no severity. optMSSeverityInclude chooses IN versus NOT IN.
			AppendInNullableKeyCriteria("pspplMSSeverity", (int)ReportMsSeverity.NotSet, lstMSSeverities, optMSSeverityInclude.Checked, criteriaRoot);
		}

		/// <summary>
		/// Each call adds another subscription, so calling this twice runs every handler twice per
		/// event. CmdCheckAllClick and CmdUncheckAllClick serve the check-all and uncheck-all
		/// buttons of every panel.
		/// </summary>
		private void BindControlEvents()
		{
			// Both range ends share one change handler; the single-address box has its own.
			IPRangeTo.IPAddressChanged += IPRangeChangeText;
			IPRangeFrom.IPAddressChanged += IPRangeChangeText;
			IPAddressOnly.IPAddressChanged += IPAddressOnlyChangeText;

			optDatesAll.Click += OptDatesClick;
			optDatesBetween.Click += OptDatesClick;
			optDatesSingle.Click += OptDatesClick;

			cmdUncheckAllBulletinIDs.Click += CmdUncheckAllClick;
			cmdCheckAllBulletinIDs.Click += CmdCheckAllClick;
			btnKbUncheckAll.Click += CmdUncheckAllClick;
			btnKbCheckAll.Click += CmdCheckAllClick;
			cmdUncheckAllMSSeverity.Click += CmdUncheckAllClick;
			cmdCheckAllMSSeverity.Click += CmdCheckAllClick;
			cmdUncheckAllPatchResultTypes.Click += CmdUncheckAllClick;
			cmdCheckAllPatchResultTypes.Click += CmdCheckAllClick;
			txtPatchComment.TextChanged += TxtPatchCommentTextChanged;

			cmdUncheckAllDomains.Click += CmdUncheckAllClick;
			cmdCheckAllDomains.Click += CmdCheckAllClick;
			// The machine and product lists react to their view-by choice, the machine one through
			// SelectedIndexChanged and the product one through EditValueChanged.
			cboViewMachineNamesBy.SelectedIndexChanged += CboViewMachineNamesBySelectionChangeCommitted;
			cmdUncheckAllMachines.Click += CmdUncheckAllClick;
			cmdCheckAllMachines.Click += CmdCheckAllClick;

			cboViewProductBy.EditValueChanged += CboViewProductBySelectionChangeCommitted;
			cmdUncheckAllProducts.Click += CmdUncheckAllClick;
			cmdCheckAllProducts.Click += CmdCheckAllClick;
			btnProductLevelUncheckAll.Click += CmdUncheckAllClick;
			btnProductLevelCheckAll.Click += CmdCheckAllClick;

			btnClear.Click += CmdClearCurrentClick;
			cmdUncheckAllOperatingSystems.Click += CmdUncheckAllClick;
			cmdCheckAllOperatingSystems.Click += CmdCheckAllClick;

			// All three IP inputs share one Validating handler.
			IPAddressOnly.Validating += IPValidating;
			IPRangeTo.Validating += IPValidating;
			IPRangeFrom.Validating += IPValidating;

			cmdCheckAllMachineTypes.Click += CmdCheckAllClick;
			cmdUncheckAllMachineTypes.Click += CmdUncheckAllClick;
			cmdCheckAllDeployments.Click += CmdCheckAllClick;
			cmdUncheckAllDeployments.Click += CmdUncheckAllClick;

			cmdCheckAllScans.Click += CmdCheckAllClick;
			cmdUncheckAllScans.Click += CmdUncheckAllClick;
			cmdCheckAllCreators.Click += CmdCheckAllClick;
			cmdUncheckAllCreators.Click += CmdUncheckAllClick;

			cmdUncheckAllManagedMachines.Click += CmdUncheckAllClick;
			cmdCheckAllManagedMachines.Click += CmdCheckAllClick;
		}
		#endregion

		#endregion
	}
}
