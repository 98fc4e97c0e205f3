/*
 * Supplies pieces of a Windows Forms console: a grid view of detected software items, string
 * formatting helpers for user-facing messages, a static store of per-user layout file paths, and
 * an immutable bundle of reboot settings. SoftwareAssetsView receives items through SetAssets into
 * a keyed binding list. That list is bound to the grid in LoadLayout, after the column layout is
 * read from a path supplied by LayoutConfigurationStore. The store builds every path inside the
 * folder of the per-user roaming-and-local configuration file and creates that folder on first
 * use.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraLayout;
using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.Core.Configuration;
using MELRERO.Protect.Forms.SummaryViews;
using MELRERO.UI.Controllers.Configuration.Assets;
using MELRERO.UI.UserControls;


namespace MELRERO.Protect.Forms {
/// <summary>
/// Carries no data, so receivers can tell it apart only by its type.
/// </summary>
public sealed class ReloadMachineViewMessage : MELRERO.Core.Messaging.Message {
	public ReloadMachineViewMessage()
	{
	}
}
/// <summary>
/// Shows detected software items in a searchable grid. Callers push items in with SetAssets and
/// read the user's choice back with GetSelectedItems.
/// </summary>
public sealed class SoftwareAssetsView : STUserControl {
	#region Fields (15) 

	/// <summary>
	/// Keyed by each item's UniqueId, so items sharing a UniqueId share one key. This same list
	/// instance is bound once in LoadLayout and is handed to SetBindingValues on every SetAssets
	/// call rather than being replaced.
	/// </summary>
	private readonly ConcurrentFastBindingList<int, DetectedSoftwareItem> _items = new ConcurrentFastBindingList<int, DetectedSoftwareItem>(f => f.UniqueId);
	private IContainer components;
	private STGridColumn colSoftwareInstallDate;
	private STGridColumn colSoftwareLanguage;
	private STGridColumn colSoftwareMachineName;
	private STGridColumn colSoftwareName;
	private STGridColumn colSoftwarePublisher;
	private STGridColumn colSoftwareVersion;
	private LayoutControlItem layoutControlItem1;
	private LayoutControlItem lcSearch;
	private SoftwareAssetGrid gdSoftwareAssets;
	private STLayoutControlGroup grpSoftwareAssets;
	private STLayoutControl pnlSoftwareAssets;
	private STGridView gvSoftwareAssets;
	private STSearchControl uxSearch;
	#endregion Fields 

	public SoftwareAssetsView()
	{
		InitializeComponent();
	}

	#region Events (2) 

	/// <summary>
	/// Reuses the name of the inherited Control.KeyUp and hides it. Handlers added through this
	/// type are attached to the inner grid control, so they get key presses made inside the grid
	/// rather than on the user control itself.
	/// </summary>
	public event KeyEventHandler KeyUp
	{
		add
		{
			gdSoftwareAssets.KeyUp += value;
		}
		remove
		{
			gdSoftwareAssets.KeyUp -= value;
		}
	}
	/// <summary>
	/// Hides the inherited MouseUp the same way and forwards subscriptions to the inner grid
	/// control.
	/// </summary>
	public event MouseEventHandler MouseUp
	{
		add
		{
			gdSoftwareAssets.MouseUp += value;
		}
		remove
		{
			gdSoftwareAssets.MouseUp -= value;
		}
	}
	#endregion Events 

	#region Properties (1) 

	/// <summary>
	/// Returns the grid control's main view, which InitializeComponent sets to gvSoftwareAssets.
	/// </summary>
	internal STGridView Grid
	{
		get
		{
			return gdSoftwareAssets.MainGridView;
		}
	}
	#endregion Properties 

	#region Methods (8) 


	#region Protected Methods (4) 

	/// <summary>
	/// Reading LayoutConfigurationStore.MachineViewSoftwareAssets yields a path ending in
	/// MachineViewSoftwareAssets.layout and creates the storage folder if it is missing. The grid
	/// is bound to _items only after the saved layout has been applied.
	/// </summary>
	protected override void LoadLayout()
	{
		gdSoftwareAssets.LoadLayout(LayoutConfigurationStore.MachineViewSoftwareAssets);
		gdSoftwareAssets.Bind(_items);
	}
	protected override void OnLoad(EventArgs e)
	{
		base.OnLoad(e);
		// Styling runs only at run time, so in the designer the control stays exactly as
		// InitializeComponent built it.
		if (!IsActuallyDesignMode())
		{
			gdSoftwareAssets.SetDefaultAppearance();
			gdSoftwareAssets.SetDefaultColumnValues();
			gdSoftwareAssets.RemoveBorder();
		}
	}
	/// <summary>
	/// Unlike LoadLayout, no file path is passed here.
	/// </summary>
	protected override void SaveLayout()
	{
		gdSoftwareAssets.SaveLayout();
	}
	/// <summary>
	/// These strings must match property names on DetectedSoftwareItem. InitializeComponent sets no
	/// FieldName, so a column stays empty until this assignment runs.
	/// </summary>
	protected override void SetResources()
	{
		colSoftwareMachineName.FieldName = "MachineName";
		colSoftwareName.FieldName = "Name";
		colSoftwareVersion.FieldName = "Version";
		colSoftwareLanguage.FieldName = "Language";
		colSoftwarePublisher.FieldName = "Publisher";
		colSoftwareInstallDate.FieldName = "InstallDate";
	}

	#endregion Protected Methods 

	#region Internal Methods (2) 

	internal IReadOnlyCollection<DetectedSoftwareItem> GetSelectedItems()
	{
		// Returns the bound DetectedSoftwareItem entities behind the grid's selected rows,
		// resolved through the list's int keys.
		return gdSoftwareAssets.GetSelectedEntities<int, DetectedSoftwareItem>();
	}
	internal void SetAssets(IReadOnlyCollection<DetectedSoftwareItem> softwareAssets)
	{
		// Hands the grid, the bound list and the new items to the inherited SetBindingValues.
		SetBindingValues(gdSoftwareAssets, _items, softwareAssets);
	}

	#endregion Internal Methods 

	#region Private Methods (2) 

	/// <summary>
	/// Disposes the designer's component container only on an explicit dispose, then lets the base
	/// class dispose the child controls.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing && (components != null))
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}
	/// <summary>
	/// Rows are sorted by machine name and then by software name, both ascending. The grid's own
	/// find panel is turned off because uxSearch above it filters the grid. Search input is
	/// buffered, so the filter fires 120 ms after typing pauses. Install dates use the "G" general
	/// date-and-time format. The search row is 24 pixels high and the grid fills the remaining 261
	/// of the group's 285. BeginInit and EndInit bracket all settings so the controls apply them
	/// together.
	/// </summary>
	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SoftwareAssetsView));
		this.gdSoftwareAssets = new MELRERO.Protect.Forms.SummaryViews.SoftwareAssetGrid();
		this.gvSoftwareAssets = new MELRERO.UI.UserControls.STGridView();
		this.colSoftwareMachineName = new MELRERO.UI.UserControls.STGridColumn();
		this.colSoftwareName = new MELRERO.UI.UserControls.STGridColumn();
		this.colSoftwareVersion = new MELRERO.UI.UserControls.STGridColumn();
		this.colSoftwareLanguage = new MELRERO.UI.UserControls.STGridColumn();
		this.colSoftwarePublisher = new MELRERO.UI.UserControls.STGridColumn();
		this.colSoftwareInstallDate = new MELRERO.UI.UserControls.STGridColumn();
		this.uxSearch = new MELRERO.UI.UserControls.STSearchControl();
		this.pnlSoftwareAssets = new MELRERO.UI.UserControls.STLayoutControl();
		this.grpSoftwareAssets = new MELRERO.UI.UserControls.STLayoutControlGroup();
		this.lcSearch = new DevExpress.XtraLayout.LayoutControlItem();
		this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
		((System.ComponentModel.ISupportInitialize)(this.gdSoftwareAssets)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.gvSoftwareAssets)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.uxSearch.Properties)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.pnlSoftwareAssets)).BeginInit();
		this.pnlSoftwareAssets.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.grpSoftwareAssets)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.lcSearch)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
		this.SuspendLayout();
		//
		//gdSoftwareAssets
		//
		resources.ApplyResources(this.gdSoftwareAssets, "gdSoftwareAssets");
		this.gdSoftwareAssets.MainView = this.gvSoftwareAssets;
		this.gdSoftwareAssets.Name = "gdSoftwareAssets";
		this.gdSoftwareAssets.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvSoftwareAssets});
		//
		//gvSoftwareAssets
		//
		this.gvSoftwareAssets.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colSoftwareMachineName,
            this.colSoftwareName,
            this.colSoftwareVersion,
            this.colSoftwareLanguage,
            this.colSoftwarePublisher,
            this.colSoftwareInstallDate});
		this.gvSoftwareAssets.GridControl = this.gdSoftwareAssets;
		this.gvSoftwareAssets.Name = "gvSoftwareAssets";
		this.gvSoftwareAssets.OptionsFind.AllowFindPanel = false;
		this.gvSoftwareAssets.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colSoftwareMachineName, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colSoftwareName, DevExpress.Data.ColumnSortOrder.Ascending)});
		//
		//colSoftwareMachineName
		//
		resources.ApplyResources(this.colSoftwareMachineName, "colSoftwareMachineName");
		this.colSoftwareMachineName.Name = "colSoftwareMachineName";
		//
		//colSoftwareName
		//
		resources.ApplyResources(this.colSoftwareName, "colSoftwareName");
		this.colSoftwareName.Name = "colSoftwareName";
		//
		//colSoftwareVersion
		//
		resources.ApplyResources(this.colSoftwareVersion, "colSoftwareVersion");
		this.colSoftwareVersion.Name = "colSoftwareVersion";
		//
		//colSoftwareLanguage
		//
		resources.ApplyResources(this.colSoftwareLanguage, "colSoftwareLanguage");
		this.colSoftwareLanguage.Name = "colSoftwareLanguage";
		//
		//colSoftwarePublisher
		//
		resources.ApplyResources(this.colSoftwarePublisher, "colSoftwarePublisher");
		this.colSoftwarePublisher.Name = "colSoftwarePublisher";
		//
		//colSoftwareInstallDate
		//
		resources.ApplyResources(this.colSoftwareInstallDate, "colSoftwareInstallDate");
		this.colSoftwareInstallDate.DisplayFormat.FormatString = "G";
		this.colSoftwareInstallDate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
		this.colSoftwareInstallDate.Name = "colSoftwareInstallDate";
		//
		//uxSearch
		//
		this.uxSearch.Client = this.gdSoftwareAssets;
		resources.ApplyResources(this.uxSearch, "uxSearch");
		this.uxSearch.Name = "uxSearch";
		//
		//uxSearch.Properties
		//
		this.uxSearch.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Repository.ClearButton(),
            new DevExpress.XtraEditors.Repository.SearchButton()});
		this.uxSearch.Properties.Client = this.gdSoftwareAssets;
		this.uxSearch.Properties.EditValueChangedDelay = 120;
		this.uxSearch.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
		this.uxSearch.StyleController = this.pnlSoftwareAssets;
		//
		//pnlSoftwareAssets
		//
		this.pnlSoftwareAssets.AllowCustomization = false;
		this.pnlSoftwareAssets.Controls.Add(this.uxSearch);
		this.pnlSoftwareAssets.Controls.Add(this.gdSoftwareAssets);
		resources.ApplyResources(this.pnlSoftwareAssets, "pnlSoftwareAssets");
		this.pnlSoftwareAssets.Name = "pnlSoftwareAssets";
		this.pnlSoftwareAssets.Root = this.grpSoftwareAssets;
		//
		//grpSoftwareAssets
		//
		resources.ApplyResources(this.grpSoftwareAssets, "grpSoftwareAssets");
		this.grpSoftwareAssets.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
		this.grpSoftwareAssets.GroupBordersVisible = false;
		this.grpSoftwareAssets.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcSearch,
            this.layoutControlItem1});
		this.grpSoftwareAssets.Location = new System.Drawing.Point(0, 0);
		this.grpSoftwareAssets.Name = "grpSoftwareAssets";
		this.grpSoftwareAssets.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
		this.grpSoftwareAssets.Size = new System.Drawing.Size(862, 285);
		this.grpSoftwareAssets.TextVisible = false;
		//
		//lcSearch
		//
		this.lcSearch.Control = this.uxSearch;
		this.lcSearch.Location = new System.Drawing.Point(0, 0);
		this.lcSearch.Name = "lcSearch";
		this.lcSearch.Size = new System.Drawing.Size(862, 24);
		this.lcSearch.TextSize = new System.Drawing.Size(0, 0);
		this.lcSearch.TextVisible = false;
		//
		//layoutControlItem1
		//
		this.layoutControlItem1.Control = this.gdSoftwareAssets;
		this.layoutControlItem1.Location = new System.Drawing.Point(0, 24);
		this.layoutControlItem1.Name = "layoutControlItem1";
		this.layoutControlItem1.Size = new System.Drawing.Size(862, 261);
		this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
		this.layoutControlItem1.TextVisible = false;
		//
		//SoftwareAssetsView
		//
		resources.ApplyResources(this, "$this");
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.Controls.Add(this.pnlSoftwareAssets);
		this.Name = "SoftwareAssetsView";
		((System.ComponentModel.ISupportInitialize)(this.gdSoftwareAssets)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.gvSoftwareAssets)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.uxSearch.Properties)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.pnlSoftwareAssets)).EndInit();
		this.pnlSoftwareAssets.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.grpSoftwareAssets)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.lcSearch)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
		this.ResumeLayout(false);
	}
	#endregion Private Methods 

	#endregion Methods 
}
/// <summary>
/// Extension methods that shape strings for display in dialogs and labels.
/// </summary>
public static class StringFormatExtensions {
	#region Methods (4) 


	// Public Methods (2) 

	public static string FormatByNewLines(this IEnumerable<string> messages)
	{
		Argument.NotNull(messages, nameof(messages));

		// Joins the entries with Environment.NewLine. For example, {"a", "b"} becomes "a", a
		// newline, then "b", with no trailing newline.
		return messages.JoinNotNullOrWhiteSpace(Environment.NewLine);
	}
	public static string ToShortDatePattern(this DateTime value)
	{
		// Only the culture's short date pattern is used, so the time of day is not printed, and
		// the current culture fixes both the order and the separators.
		return value.ToString(
			CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern,
			CultureInfo.CurrentCulture);
	}

	// Internal Methods (2) 

	internal static string EscapeAmpersand(this string value)
	{
		// Windows Forms treats a single & in label text as a mnemonic marker, so each one is
		// doubled to be shown literally. For example, "R&D" becomes "R&&D". Null and empty strings
		// are returned unchanged.
		return string.IsNullOrEmpty(value)
			? value
			: value.Replace("&", "&&");
	}
	/// <summary>
	/// Builds one indented line per item, followed by a count line when items were cut off. Every
	/// line ends with a newline, so an empty input returns an empty string.
	/// </summary>
	internal static string FormatAsBulletedList(this IEnumerable<string> items, int maxItemsToList = int.MaxValue)
	{
		Argument.NotNull(items, nameof(items));

		// Reuses the input if it is already an array, so the sequence is enumerated only once.
		string[] strings = items as string[] ?? items.ToArray();
		// With the default limit this is negative and every item is listed. For example, 5 items
		// with a limit of 3 give 2, so 2 items are omitted.
		int moreItems = strings.Length - maxItemsToList;

		StringBuilder message = new StringBuilder();
		// Truncation happens before sorting. Which items appear therefore depends on input order,
		// and only the kept items are sorted, using logical string comparison so "Item2" comes
		// before "Item10".
		foreach (string item in
					(moreItems <= 0
						? strings
						: strings.Take(maxItemsToList))
					.OrderBy(s => s, LogicalStringComparer.Default))
		{
			message.Append("      - ").AppendLine(item); // This creates a bulleted list
		}
		// Only when items were dropped does a localized "and N more" line follow, with N equal to
		// moreItems.
		if (moreItems > 0)
		{
			message.AppendFormat(CultureInfo.CurrentCulture, FormResources.AndXMore_1, moreItems).AppendLine();
		}
		return message.ToString();
	}

	#endregion Methods 
}

/// <summary>
/// Maps each saved view to a full file path in the per-user storage folder. Every property read
/// touches the file system, because each read checks the folder and creates it if needed.
/// </summary>
internal static class LayoutConfigurationStore {
	#region Properties (87) 

	internal static string AddressBook
	{
		get { return NamedLayout("AddressBook"); }
	}
	internal static string AgentCommandResults
	{
		get { return NamedLayout("AgentCommandResults"); }
	}
	internal static string AgentInstallation
	{
		get { return NamedLayout("AgentInstallation"); }
	}
	internal static string AssetScanOpsMon
	{
		get { return NamedLayout("AssetScanOpsMon"); }
	}
	internal static string AssignCredentials
	{
		get { return NamedLayout("AssignCredentials"); }
	}
	internal static string CancelPatchDeploymentTask
	{
		get { return NamedLayout("CancelPatchDeploymentTask"); }
	}
	internal static string Charts
	{
		get { return NamedLayout("Charts"); }
	}
	internal static string CloudConsoles
	{
		get { return NamedLayout("CloudConsoles"); }
	}
	internal static string CloudKeys
	{
		get { return NamedLayout("CloudKeys"); }
	}
	internal static string CopyUsages
	{
		get { return NamedLayout("CopyUsages"); }
	}
	internal static string CredentialsManager
	{
		get { return NamedLayout("CredentialsManager"); }
	}
	internal static string CredentialUsages
	{
		get { return NamedLayout("CredentialUsages"); }
	}
	internal static string DeploymentTemplateCustomActions
	{
		get { return NamedLayout("DeploymentTemplateCustomActions"); }
	}
	internal static string DistributionServerOperations
	{
		get { return NamedLayout("DistributionServerOperations"); }
	}
	internal static string DistributionServers
	{
		get { return NamedLayout("DistributionServers"); }
	}
	internal static string DistributionServersIPRanges
	{
		get { return NamedLayout("DistributionServersIPRanges"); }
	}
	internal static string EventHistory
	{
		get { return NamedLayout("EventHistory"); }
	}
	internal static string EventHistoryLogSteps
	{
		get { return NamedLayout("EventHistoryLogSteps"); }
	}
	internal static string EventHistoryView
	{
		get { return NamedLayout("EventHistoryView"); }
	}
	internal static string HypervisorPatchScanTask
	{
		get { return NamedLayout("HypervisorPatchScanTask"); }
	}
	internal static string HypervisorView
	{
		get { return NamedLayout("HypervisorView"); }
	}
	internal static string HypervisorViewBulletins
	{
		get { return NamedLayout("HypervisorViewBulletins"); }
	}
	internal static string HypervisorViewMachines
	{
		get { return NamedLayout("HypervisorViewMachines"); }
	}
	internal static string ImportCveLinux
	{
		get { return NamedLayout("ImportCveLinux"); }
	}
	internal static string ImportCveWindows
	{
		get { return NamedLayout("ImportCveWindows"); }
	}
	internal static string CalmeRiosCatalogManagerScripts
	{
		get { return NamedLayout("CalmeRiosCatalogManagerScripts"); }
	}
	internal static string MachineGroupEditor
	{
		get { return NamedLayout("MachineGroupEditor"); }
	}
	internal static string MachineViewLinuxPatches
	{
		get { return NamedLayout("MachineViewLinuxPatches"); }
	}
	internal static string MachineViewMachines
	{
		get { return NamedLayout("MachineViewMachines"); }
	}
	internal static string MachineViewSoftwareAssets
	{
		get { return NamedLayout("MachineViewSoftwareAssets"); }
	}
	internal static string MachineViewWindowsPatchBottom
	{
		get { return NamedLayout("MachineViewWindowsPatchBottom"); }
	}
	internal static string MachineViewWindowsPatchTop
	{
		// Uses the .split suffix instead of .layout, as MainForm and ScanViewTop also do.
		get { return NamedSplit("MachineViewWindowsPatchTop"); }
	}
	internal static string MainForm
	{
		get { return NamedSplit("MainForm"); }
	}
	internal static string ManagedGroupDiscoveryFilters
	{
		get { return NamedLayout("ManagedGroupDiscoveryFilters"); }
	}
	internal static string ManagedGroupsVirtualMachines
	{
		get { return NamedLayout("ManagedGroupsVirtualMachines"); }
	}
	internal static string ManagedGroupsVirtualServers
	{
		get { return NamedLayout("ManagedGroupsVirtualServers"); }
	}
	internal static string ManageItemsAssetScans
	{
		get { return NamedLayout("ManageItemsAssetScans"); }
	}
	internal static string ManageItemsDeployments
	{
		get { return NamedLayout("ManageItemsDeployments"); }
	}
	internal static string ManageItemsPatchScans
	{
		get { return NamedLayout("ManageItemsPatchScans"); }
	}
	internal static string ManageItemsPowerStatusScans
	{
		get { return NamedLayout("ManageItemsPowerStatusScans"); }
	}
	internal static string ManageItemsScriptRuns
	{
		get { return NamedLayout("ManageItemsScriptRuns"); }
	}
	internal static string NavigatorNixPatchConfigurationsAndGroups
	{
		get { return NamedLayout("NavigatorNixPatchConfigurationsAndGroups"); }
	}
	internal static string NavigatorPatchTemplatesAndGroups
	{
		get { return NamedLayout("NavigatorPatchTemplatesAndGroups"); }
	}
	internal static string NavigatorPoliciesAndSpGroups
	{
		get { return NamedLayout("NavigatorPoliciesAndSpGroups"); }
	}
	internal static string NavigatorResults
	{
		get { return NamedLayout("NavigatorResults"); }
	}
	internal static string NixDeploymentHistoryViewItems
	{
		get { return NamedLayout("NixDeploymentHistoryViewItems"); }
	}
	internal static string NixPackageView
	{
		get { return NamedLayout("NixPackageView"); }
	}
	internal static string NixPatchGroupEditor
	{
		get { return NamedLayout("NixPatchGroupEditor"); }
	}
	internal static string NixPatchGroupSummary
	{
		get { return NamedLayout("NixPatchGroupSummary"); }
	}
	internal static string NixPatchTrace
	{
		get { return NamedLayout("NixPatchTrace"); }
	}
	internal static string PatchDeploymentTask
	{
		get { return NamedLayout("PatchDeploymentTask"); }
	}
	internal static string PatchDownloads
	{
		get { return NamedLayout("PatchDownloads"); }
	}
	internal static string PatchFilterViewLeft
	{
		get { return NamedLayout("PatchFilterViewLeft"); }
	}
	internal static string PatchGroup
	{
		get { return NamedLayout("PatchGroup"); }
	}
	internal static string PatchScanOpsMon
	{
		get { return NamedLayout("PatchScanOpsMon"); }
	}
	internal static string PatchView
	{
		get { return NamedLayout("PatchView"); }
	}
	internal static string PatchViewTopPatches
	{
		get { return NamedLayout("PatchViewTopPatches"); }
	}
	internal static string PowerStateView
	{
		get { return NamedLayout("PowerStateView"); }
	}
	internal static string PowerStatusScanView
	{
		get { return NamedLayout("PowerStatusScanView"); }
	}
	internal static string RemoteTasks
	{
		get { return NamedLayout("RemoteTasks"); }
	}
	internal static string RemoteTaskSchedulerLog
	{
		get { return NamedLayout("RemoteTaskSchedulerLog"); }
	}
	internal static string RemoteTaskSchedulerTasks
	{
		get { return NamedLayout("RemoteTaskSchedulerTasks"); }
	}
	internal static string ScanViewBottom
	{
		get { return NamedLayout("ScanViewBottom"); }
	}
	internal static string ScanViewMachines
	{
		get { return NamedLayout("ScanViewMachines"); }
	}
	internal static string ScanViewMachinesPanel
	{
		get { return NamedLayout("ScanViewMachinesPanel"); }
	}
	internal static string ScanViewNotScanned
	{
		get { return NamedLayout("ScanViewNotScanned"); }
	}
	internal static string ScanViewTop
	{
		get { return NamedSplit("ScanViewTop"); }
	}
	internal static string ScheduledConsoleDeployments
	{
		get { return NamedLayout("ScheduledConsoleDeployments"); }
	}
	internal static string ScheduledConsoleTasks
	{
		get { return NamedLayout("ScheduledConsoleTasks"); }
	}
	internal static string ScheduledReports
	{
		get { return NamedLayout("ScheduledReports"); }
	}
	internal static string ScriptResults
	{
		get { return NamedLayout("ScriptResults"); }
	}
	internal static string ScriptRunTask
	{
		get { return NamedLayout("ScriptRunTask"); }
	}
	internal static string ScriptSettingsEditorParameters
	{
		get { return NamedLayout("ScriptSettingsEditorParameters"); }
	}
	internal static string SearchMachineGroupsDiscoveryFilters
	{
		get { return NamedLayout("SearchMachineGroupsDiscoveryFilters"); }
	}
	internal static string SnapshotMaintenance
	{
		get { return NamedLayout("SnapshotMaintenance"); }
	}
	internal static string StorageLocation
	{
		get
		{
			// Recomputed on every read as the folder that holds the per-user roaming-and-local
			// configuration file.
			return Path.GetDirectoryName(STConfigurationManager.GetFilePath(ConfigurationUserLevel.PerUserRoamingAndLocal));
		}
	}
	internal static string TestExistence
	{
		get { return NamedLayout("TestExistence"); }
	}
	internal static string Tracker
	{
		get { return NamedLayout("Tracker"); }
	}
	internal static string TrackerDeployments
	{
		get { return NamedLayout("TrackerDeployments"); }
	}
	internal static string TrackerMachinePatch
	{
		get { return NamedLayout("TrackerMachinePatch"); }
	}
	internal static string TrackerPatches
	{
		get { return NamedLayout("TrackerPatches"); }
	}
	internal static string VCenterView
	{
		get { return NamedLayout("VCenterView"); }
	}
	internal static string VCenterViewBulletins
	{
		get { return NamedLayout("VCenterViewBulletins"); }
	}
	internal static string VCenterViewHosts
	{
		get { return NamedLayout("VCenterViewHosts"); }
	}
	internal static string VCenterViewMachines
	{
		get { return NamedLayout("VCenterViewMachines"); }
	}
	internal static string VirtualSystemsEditor
	{
		get { return NamedLayout("VirtualSystemsEditor"); }
	}
	internal static string WindowsDeploymentHistoryViewItems
	{
		get { return NamedLayout("WindowsDeploymentHistoryViewItems"); }
	}
	#endregion Properties 

	#region Methods (4) 


	// Internal Methods (2) 

	internal static string NamedLayout(string name)
	{
		// For example, "PatchView" becomes "PatchView.layout" inside StorageLocation.
		return BuildFilePath(name, "layout");
	}
	internal static string NamedSplit(string name)
	{
		return BuildFilePath(name, "split");
	}

	// Private Methods (2) 

	private static string BuildFilePath(string name, string suffix)
	{
		// Invariant culture keeps file names the same under every UI culture.
		return GetFilePath(string.Format(CultureInfo.InvariantCulture, "{0}.{1}", name, suffix));
	}
	private static string GetFilePath(string fileName)
	{
		string path = StorageLocation;

		// Creates the folder and any missing parents, so the first call on a fresh profile still
		// returns a usable path.
		if (!Directory.Exists(path))
		{
			Directory.CreateDirectory(path);
		}
		return Path.Combine(path, fileName);
	}

	#endregion Methods 
}

/// <summary>
/// Holds reboot settings that are fixed at construction. Nothing is validated, so negative or zero
/// TimeSpan values are kept as given.
/// </summary>
public class DefaultSafeRebootParameters {
	#region Fields (8) 

	private readonly TimeSpan _afterMaximumTime;
	private readonly bool _allowCancel;
	private readonly bool _allowCancelTimeout;
	private readonly bool _allowExtension;
	private readonly TimeSpan _countdownTimeout;
	private readonly TimeSpan _extensionIncrementTime;
	private readonly bool _forceARebootTime;
	private readonly TimeSpan _showSystemDialogTime;
	#endregion Fields 

	/// <summary>
	/// The parameter order differs from the field order, and several TimeSpan and bool parameters
	/// sit next to each other. Swapped positional arguments therefore still compile, so named
	/// arguments are the safer choice.
	/// </summary>
	public DefaultSafeRebootParameters(
		bool forceARebootTime,
		TimeSpan afterMaximumTime,
		TimeSpan countdownTimeout,
		TimeSpan showSystemDialogTime,
		bool allowExtension,
		TimeSpan extensionIncrementTime,
		bool allowCancelTimeout,
		bool allowCancel
		)
	{
		_forceARebootTime = forceARebootTime;
		_afterMaximumTime = afterMaximumTime;
		_countdownTimeout = countdownTimeout;
		_showSystemDialogTime = showSystemDialogTime;
		_allowExtension = allowExtension;
		_extensionIncrementTime = extensionIncrementTime;
		_allowCancelTimeout = allowCancelTimeout;
		_allowCancel = allowCancel;
	}

	#region Properties (8) 

	public TimeSpan AfterMaximumTime
	{
		get
		{
			return _afterMaximumTime;
		}
	}
	public bool AllowCancel
	{
		get
		{
			return _allowCancel;
		}
	}
	public bool AllowCancelTimeout
	{
		get
		{
			return _allowCancelTimeout;
		}
	}
	public bool AllowExtension
	{
		get
		{
			return _allowExtension;
		}
	}
	public TimeSpan CountdownTimeout
	{
		get
		{
			return _countdownTimeout;
		}
	}
	public TimeSpan ExtensionIncrementTime
	{
		get
		{
			return _extensionIncrementTime;
		}
	}
	public bool ForceARebootTime
	{
		get
		{
			return _forceARebootTime;
		}
	}
	public TimeSpan ShowSystemDialogTime
	{
		get
		{
			return _showSystemDialogTime;
		}
	}
	#endregion Properties 
}
}
