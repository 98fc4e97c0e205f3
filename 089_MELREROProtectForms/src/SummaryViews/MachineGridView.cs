/*
 * A WinForms user control that lists machines in a DevExpress grid and runs a right-click menu of
 * scan, deploy, power, group and agent actions on the selected rows. A presenter and a filter set
 * come in through Bind. BeginReloadAll and EndReloadAll bracket a reload so that grid updates and
 * the no-items message are held back until it ends. Selection changes go out through the
 * SelectionChanged event. Most menu handlers read the current selection and either hand it to a
 * presenter or publish a message on StateEventAggregator. Menu items are enabled from the
 * selection just before the popup is shown, and submenus fill their dynamic entries when they are
 * opened.
 */
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using MELRERO.Branding;
using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.Data.Protect.Policies;
using MELRERO.Licensing.Protect;
using MELRERO.Protect.Forms.ScheduleViewer;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Machines;
using MELRERO.UI.Controllers.Power;
using MELRERO.UI.Controllers.Scans;
using MELRERO.UI.UserControls;
using MELRERO.Data.Services.Agents;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Automation.Provider;
using System.Windows.Forms;

namespace MELRERO.Protect.Forms.SummaryViews
{
	/// <summary>
	/// Listens for license refresh messages and acts as a search-control client by forwarding every
	/// search call to the inner grid gdMachines.
	/// </summary>
	public sealed class MachineGridView : STUserControl, IListener<RefreshLicenseMessage>, ISearchControlClient
	{
		/// <summary>
		/// Created only outside design mode and set to null again in Dispose, so it is null in the
		/// designer.
		/// </summary>
		private HelpProvider _helpProvider;
		/// <summary>
		/// True from BeginReloadAll until EndReloadAll. While it is set, a second BeginReloadAll
		/// does nothing and ToggleItemCountMessage returns early.
		/// </summary>
		private bool _isLoading;
		/// <summary>
		/// Set only by Bind. Handlers that call _presenter assume Bind has already run before the
		/// menu is used.
		/// </summary>
		private MachineSummaryPresenter _presenter;

		/// <summary>
		/// Owns the tooltip controller, the popup menu and the bar manager passed to their
		/// constructors in InitializeComponent, and is disposed with them in Dispose.
		/// </summary>
		private IContainer components;
		private STGridColumn colDomainName;
		private STGridColumn colMachineName;
		private STGridColumn colIPAddress;
		private STGridColumn colNumMissingPatches;
		private STGridColumn colNumInstalledPatches;
		private STGridColumn colNumMissingLevels;
		private STGridColumn colLanguage;
		private STGridColumn colMachineOS;
		private STGridColumn colLastPatchScanDate;
		private STGridColumn colAgentPolicyName;
		private STGridColumn colMachineCriticality;
		private STGridColumn colLastScannedGroup;
		private STGridColumn colLastAgentCheckIn;
		private STGridColumn colLastScanTemplate;
		private STGridColumn colReportedAgentPolicy;
		private STGridColumn colAgentState;
		private STGridColumn colLastAssetScanDate;
		private STGridColumn colLastAssetScanTemplate;
		private STGridColumn colConsole;
		private STGridColumn colPatchScanXmlVersion;
		private STGridColumn colAssetDefinition;
		private STGridColumn colCustom1;
		private STGridColumn colCustom2;
		private STGridColumn colCustom3;
		private STGridColumn colRdpPort;
		private STGridColumn colMachineAssignedCredentialName;
		private STGridColumn colMap;
		private STGridColumn colEndOfLifeProducts;
		private STGridColumn colAgentVersion;
		private NoItemsMessageContainer uxNoItems;
		private STGridColumn colServerName;
		private STGridColumn colVmName;
		private STGridColumn colPath;
		private DefaultToolTipController ttc;
		private MachineGrid gdMachines;
		private STGridView gvMachines;
		private PopupMenu cmMachines;
		private BarSubItem miPatchScanWith;
		private BarButtonItem miScanSecurityPatch;
		private BarButtonItem miScanAllPatches;
		private BarButtonItem miDeployMachines;
		private BarButtonItem miTestPatchDeployment;
		private BarButtonItem miMachineRdp;
		private BarSubItem miPower;
		private BarButtonItem miPowerRestart;
		private BarButtonItem miPowerShutdown;
		private BarButtonItem miPowerWakeOnLan;
		private BarButtonItem miPowerStatusScan;
		private BarButtonItem miPowerStateStandard;
		private BarSubItem miCalmeRios;
		private BarButtonItem miCalmeRiosOpenPrompt;
		private BarButtonItem miCalmeRiosRunScript;
		private BarSubItem miAddToMachineGroup;
		private BarButtonItem miNewMachineGroup;
		private BarButtonItem miTestMachines;
		private BarButtonItem miMachineProperties;
		private BarSubItem miAgent;
		private BarSubItem miAgentInstall;
		private BarButtonItem miAgentUninstall;
		private BarSubItem miAssignPolicy;
		private BarButtonItem miCheckin;
		private BarButtonItem miUpdatePatchData;
		private BarButtonItem miUpdateAgentBinaries;
		private BarButtonItem miClearRetryCount;
		private BarSubItem miRunTask;
		private BarButtonItem miMachinesExportSelected;
		private STBarManager bm;
		private BarDockControl barDockControlTop;
		private BarDockControl barDockControlBottom;
		private BarDockControl barDockControlLeft;
		private BarDockControl barDockControlRight;
		private BarSubItem miAssetScan;
		private BarButtonItem miMachinesFullAssetScan;
		private BarButtonItem miDeleteMachine;
		private BarButtonItem miRefresh;
		private BarButtonItem miViewScheduledTasks;
		private BarButtonItem miUninstallScheduler;
		private STGridColumn colOSType;
		private BarButtonItem miStandAlonePowerStatusScan;
		private BarButtonItem miCollectEvents;
		private BarSubItem miApplicationControl;
		private STGridColumn colAgentUsingLatestPolicyVersion;
		private STGridColumn colACConfigurationName;
		private STGridColumn colOSEolDate;
		private BarStaticItem bsListeningAgents;
		private BarStaticItem bsAllAgents;
		private STGridColumn colAssignedGroup;
		private STGridColumn colAgentStateValue;

		/// <summary>
		/// In design mode no help provider is built and no license subscription is taken, so
		/// StopListening then unsubscribes something that was never subscribed.
		/// </summary>
		public MachineGridView()
		{
			InitializeComponent();
			if (!IsActuallyDesignMode())
			{
				_helpProvider = new HelpProvider();
				_helpProvider.ConfigureSource();
				StateEventAggregator.Subscribe<RefreshLicenseMessage>(this);
			}
		}

		/// <summary>
		/// Raised with the grid's current selection on every grid selection change and at the end
		/// of EndReloadAll. After a menu refresh it is raised with the machines that the presenter
		/// returns.
		/// </summary>
		internal event EventHandler<GenericEventArgs<IReadOnlyCollection<Machine>>> SelectionChanged;

		/// <summary>
		/// RDP column visibility is set first, then the saved layout for this view is loaded on top
		/// of it.
		/// </summary>
		protected override void LoadLayout()
		{
			SetupLicensedColumns();
			gdMachines.LoadLayout(LayoutConfigurationStore.MachineViewMachines);
		}

		/// <summary>
		/// Field names must be set before the handlers and format rules are attached, because the
		/// rules refer to the bound columns.
		/// </summary>
		protected override Task OnLoadAsync()
		{
			SetMachineFieldNames();
			gvMachines.SelectionChanged += GvMachinesSelectionChanged;
			gvMachines.CustomDrawCell += GvMachinesCustomDrawNodeCell;
			gvMachines.ColumnFilterChanged += GvMachinesColumnFilterChanged;
			gvMachines.CustomColumnSort += GvMachinesCustomColumnSort;
			gdMachines.KeyUp += GvMachinesKeyUp;
			gdMachines.MouseDoubleClick += GvMachinesMouseDoubleClick;
			gdMachines.MouseUp += GvMachinesMouseUp;
			gdMachines.SetDefaultAppearance();
			gdMachines.SetDefaultColumnValues();

			// One UTC timestamp is taken so all three rules compare against the same moment. The
			// check-in rule uses that moment minus 30 days: a machine whose last check-in was 31
			// days ago falls before the threshold, and one from 29 days ago does not.
			var now = DateTime.UtcNow;
			// BeginUpdate/EndUpdate group the three rule additions into a single format-rule
			// update.
			gvMachines.FormatRules.BeginUpdate();
			gvMachines.ApplyRedTextLessRule(colLastAgentCheckIn, colLastAgentCheckIn, now.Subtract(TimeSpan.FromDays(30)));
			gvMachines.ApplyRedTextLessRule(colOSEolDate, colMachineOS, now);
			// This rule compares the hidden AgentStateValue column with NeedsService, while the
			// rule is passed colAgentState as its other column.
			gvMachines.ApplyRedTextRule(colAgentStateValue, colAgentState, FormatCondition.Equal, AgentInstallState.NeedsService);
			gvMachines.FormatRules.EndUpdate();

			// Permission-based visibility is re-applied each time the popup opens, in addition to
			// whenever a license refresh arrives.
			cmMachines.BeforePopup += MachinesMenuOpened;
			SizeChanged += MachineViewMachinesSizeChanged;
			return Task.CompletedTask;
		}

		protected override void SaveLayout()
		{
			gdMachines.SaveLayout();
		}

		/// <summary>
		/// The uninstall-scheduler caption is built from a resource format string and the product
		/// brand with the current culture. Column and menu images are then applied.
		/// </summary>
		protected override void SetResources()
		{
			_helpProvider.Bind(this, 403);
			miUninstallScheduler.Caption = string.Format(CultureInfo.CurrentCulture, FormResources.UninstallScheduler_1, Branded.ProductBrand);
			LoadImages();
			SetResourcesImages();
		}

		/// <summary>
		/// Also called from Dispose, so it runs at least once when the control is torn down.
		/// </summary>
		public void StopListening()
		{
			StateEventAggregator.Unsubscribe<RefreshLicenseMessage>(this);
		}

		/// <summary>
		/// A license refresh re-runs menu visibility and the RDP column toggle without reloading
		/// any data.
		/// </summary>
		public void Receive(RefreshLicenseMessage receivedEvent)
		{
			ToggleMachineMenuLicenseStates();
			SetupLicensedColumns();
		}

		#region ISearchControlClient

		/// <summary>
		/// All ISearchControlClient members pass straight through to gdMachines, so search state
		/// lives on the inner grid.
		/// </summary>
		public void ApplyFindFilter(SearchInfoBase searchInfo)
		{
			((ISearchControlClient)gdMachines).ApplyFindFilter(searchInfo);
		}

		public SearchControlProviderBase CreateSearchProvider()
		{
			return ((ISearchControlClient)gdMachines).CreateSearchProvider();
		}

		public bool IsAttachedToSearchControl => gdMachines.IsAttachedToSearchControl;

		public void SetSearchControl(ISearchControl searchControl)
		{
			((ISearchControlClient)gdMachines).SetSearchControl(searchControl);
		}

		#endregion ISearchControlClient

		/// <summary>
		/// Must be paired with EndReloadAll. A nested call while a reload is open returns at once
		/// and adds no second BeginDataUpdate, so one EndReloadAll closes it.
		/// </summary>
		internal void BeginReloadAll()
		{
			if (_isLoading)
			{
				return;
			}

			_isLoading = true;

			// The no-items message is hidden for the whole reload. ToggleItemCountMessage will not
			// bring it back until _isLoading is cleared.
			uxNoItems.Hide();

			gvMachines.BeginDataUpdate();
		}

		/// <summary>
		/// Only stores the presenter and binds the view items. It does not start or end a reload
		/// itself.
		/// </summary>
		internal void Bind(MachineSummaryPresenter presenter, MachineFilterSet machines)
		{
			_presenter = presenter;
			gdMachines.Bind(machines.ViewItems);
		}

		/// <summary>
		/// Does nothing unless a reload is open. The flag is cleared after raising the selection
		/// but before ToggleItemCountMessage, because that method returns early while _isLoading is
		/// true.
		/// </summary>
		internal void EndReloadAll()
		{
			if (!_isLoading)
			{
				return;
			}

			gvMachines.EndDataUpdate();
			OnSelectionChanged(this, GetSelectedMachines());

			_isLoading = false;

			ToggleItemCountMessage();
		}

		/// <summary>
		/// Selected rows are resolved to Machine entities keyed by Tuple&lt;int, string&gt; through
		/// the grid's generic helper.
		/// </summary>
		internal IReadOnlyCollection<Machine> GetSelectedMachines()
		{
			return gdMachines.GetSelectedEntities<Tuple<int, string>, Machine>();
		}

		/// <summary>
		/// Re-reads the bound source and then re-evaluates whether the no-items message should
		/// show.
		/// </summary>
		internal void RefreshData()
		{
			gdMachines.RefreshDataSource();

			ToggleItemCountMessage();
		}

		internal IReadOnlyCollection<ColumnDescriptor> SelectColumns()
		{
			return gdMachines.SelectColumns();
		}

		/// <summary>
		/// Unsubscribes and saves the grid layout before disposing the help provider and the
		/// component container, then calls the base class.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			StopListening();
			gdMachines.SaveLayout();
			if (disposing)
			{
				if (_helpProvider != null)
				{
					_helpProvider.Dispose();
					_helpProvider = null;
				}

				if (components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Loads the user's asset scan templates and rebuilds the dynamic part of the asset scan
		/// submenu. Clicks on the new entries go to MiAssetScanWithTemplate.
		/// </summary>
		private async Task BuildAssetScanWithDropDownAsync(CancellationToken cancellationToken)
		{
			var user = await SummaryPresenter.GetUserAssetScanTemplatesAsync(cancellationToken).ConfigureAwait(true);
			MenuBuilder.BuildDynamicDropDown(user, bm, miAssetScan, MiAssetScanWithTemplate, 1);
		}

		/// <summary>
		/// Lists user-created machine groups as dynamic entries under the add-to-group submenu.
		/// Clicks go to MiAddToMachineGroupClick, which reads the group from the item's Tag.
		/// </summary>
		private async Task BuildMachineGroupDropDownAsync(CancellationToken cancellationToken)
		{
			var items = await SummaryPresenter.FindUserCreatedMachineGroupsAsync(cancellationToken).ConfigureAwait(true);
			MenuBuilder.BuildDynamicDropDown(items, bm, miAddToMachineGroup, MiAddToMachineGroupClick, 2);
		}

		private async Task BuildPatchScanWithDropDownAsync()
		{
			var user = await SummaryPresenter.GetUserPatchScanTemplatesAsync(CancellationToken.None).ConfigureAwait(true);
			MenuBuilder.BuildDynamicDropDown(user, bm, miPatchScanWith, MiScanWithTemplate, 2);
		}

		/// <summary>
		/// One policy list fills both the assign-policy and the install-agent submenus. Assign is
		/// then enabled only if at least one selected machine has an agent, and ToggleChildren
		/// applies that to its entries.
		/// </summary>
		private async Task BuildPolicyDropDownAsync()
		{
			var items = await SummaryPresenter.FindPolicyItemsAsync().ConfigureAwait(true);

			MenuBuilder.BuildDynamicDropDown(items, bm, miAssignPolicy, MiAssignPolicyClick);
			MenuBuilder.BuildDynamicDropDown(items, bm, miAgentInstall, MiAgentInstallClick);

			var machines = GetSelectedMachines();
			miAssignPolicy.Enabled = machines.Any(machine => machine.HasAgent);
			miAssignPolicy.ToggleChildren();
		}

		/// <summary>
		/// Keeps only policies with a non-null ListeningPort. PolicyTaskModel builds the run-task
		/// submenu for those policies and the selection, and each entry's click goes to RunTask.
		/// </summary>
		private void BuildPolicyTaskMenu(HashSet<string> policyNames, IReadOnlyCollection<Machine> selectedMachines)
		{
			var policies = _presenter.FindPolicies(policyNames).Where(policy => policy.ListeningPort != null).ToArray();
			var model = new PolicyTaskModel(policies, selectedMachines);
			model.BuildMenu(miRunTask, bm, RunTask);
		}

		/// <summary>
		/// Visibility and enablement of the standard power item follow PermittedViews. User power
		/// templates are fetched only when that section is visible, so a hidden section costs no
		/// lookup.
		/// </summary>
		private async Task BuildPowerStateDropDownAsync(CancellationToken cancellationToken)
		{
			var isVisible = PermittedViews.IsPowerStateTemplatesSectionVisible;

			miPowerStateStandard.Enabled = isVisible;
			miPowerStateStandard.SetVisibility(isVisible);

			if (isVisible)
			{
				var user = await SummaryPresenter.GetUserPowerStateTemplatesAsync(cancellationToken).ConfigureAwait(true);
				MenuBuilder.BuildDynamicDropDown(user, bm, miPower, MiPowerStateWithTemplate, 4);
			}
		}

		/// <summary>
		/// Builds the policy-to-listening map once and keeps only the selected machines for which
		/// HasListeningAgentInstalled is true against it. For example, with three selected
		/// machines, one without an agent and one on a non-listening policy, one machine is
		/// returned.
		/// </summary>
		private async Task<Machine[]> GetSelectedMachinesWithListeningAgentsAsync()
		{
			var policyNameToListeningAbilityMap = await _presenter.BuildListeningAgentBasedOnPolicyMapAsync().ConfigureAwait(true);
			return GetSelectedMachines().Where(machine => machine.HasListeningAgentInstalled(policyNameToListeningAbilityMap)).ToArray();
		}

		/// <summary>
		/// A filter can hide every row, so the no-items message is re-checked on each filter
		/// change.
		/// </summary>
		private void GvMachinesColumnFilterChanged(object sender, EventArgs e)
		{
			ToggleItemCountMessage();
		}

		/// <summary>
		/// Every column is given ColumnSortMode.Custom in InitializeComponent, so all sorting comes
		/// through here to the grid's own comparer.
		/// </summary>
		private void GvMachinesCustomColumnSort(object sender, CustomColumnSortEventArgs e)
		{
			gdMachines.CustomColumnSort(e);
		}

		private void GvMachinesCustomDrawNodeCell(object sender, RowCellCustomDrawEventArgs e)
		{
			gdMachines.CustomDrawCell(e);
		}

		/// <summary>
		/// The Apps (context-menu) key opens the same menu as a right mouse-up.
		/// </summary>
		private async void GvMachinesKeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyData == Keys.Apps)
			{
				await SetMachineMenuStateAndShowAsync().ConfigureAwait(true);
			}
		}

		/// <summary>
		/// Double-clicking a row goes through PerformClick, so the same properties handler and its
		/// data refresh run as for the menu item.
		/// </summary>
		private void GvMachinesMouseDoubleClick(object sender, MouseEventArgs e)
		{
			if (!gdMachines.IsDoubleClickable(e))
			{
				return;
			}

			miMachineProperties.PerformClick();
		}

		private async void GvMachinesMouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				await SetMachineMenuStateAndShowAsync().ConfigureAwait(true);
			}
		}

		private void GvMachinesSelectionChanged(object sender, EventArgs e)
		{
			OnSelectionChanged(sender, GetSelectedMachines());
		}

		/// <summary>
		/// Sets the header images for the count, criticality, group, agent-state, breakdown and
		/// end-of-life columns.
		/// </summary>
		private void LoadImages()
		{
			colNumInstalledPatches.SetImage(SvgImages.CheckGreen);
			colNumMissingPatches.SetImage(SvgImages.XRed);
			colNumMissingLevels.SetImage(SvgImages.ProductLevel);
			colMachineCriticality.SetImage(SvgImages.FlagRed);
			colLastScannedGroup.SetImage(SvgImages.MachineGroup);
			colAgentState.SetImage(SvgImages.AgentDefault);
			colMap.SetImage(SvgImages.PatchWindows);
			colEndOfLifeProducts.SetImage(SvgImages.EndOfLife);
		}

		private void MachinesMenuOpened(object sender, EventArgs e)
		{
			ToggleMachineMenuLicenseStates();
		}

		private void MachineViewMachinesSizeChanged(object sender, EventArgs e)
		{
			ToggleItemCountMessage();
		}

		/// <summary>
		/// Items whose Tag is not a MachineGroupSummaryItem are ignored.
		/// </summary>
		private async void MiAddToMachineGroupClick(object sender, ItemClickEventArgs e)
		{
			if (e.Item.Tag is MachineGroupSummaryItem group)
			{
				await SummaryPresenter.AddToExistingMachineGroupAsync(GetSelectedMachines(), group, CancellationToken.None).ConfigureAwait(true);
			}
		}

		/// <summary>
		/// Runs each time the submenu asks for its items, showing a wait cursor while the groups
		/// load.
		/// </summary>
		private async void MiAddToMachineGroupGetItemData(object sender, EventArgs e)
		{
			using (new WaitCursor())
			{
				await BuildMachineGroupDropDownAsync(CancellationToken.None).ConfigureAwait(true);
			}
		}

		/// <summary>
		/// Collects the distinct assigned policy names of the selected machines that have an agent.
		/// For example, two machines on policy A plus one without an agent give the set {A}.
		/// Run-task is then enabled only when that set is non-empty, which overrides the value set
		/// before the popup opened.
		/// </summary>
		private async void MiAgentGetItemData(object sender, EventArgs e)
		{
			using (new WaitCursor())
			{
				var machines = GetSelectedMachines();
				var policyNames = new HashSet<string>(machines.Where(m => m.HasAgent).Select(m => m.AssignedAgentPolicy));

				miRunTask.Enabled = false;
				if (policyNames.Count > 0)
				{
					miRunTask.Enabled = true;
					BuildPolicyTaskMenu(policyNames, machines);
				}

				await BuildPolicyDropDownAsync().ConfigureAwait(true);
			}
		}

		/// <summary>
		/// The clicked item is resolved to a policy, which is looked up again by its Uid. The
		/// selection and that policy are then published as one MachineActionMessage.
		/// </summary>
		private async void MiAgentInstallClick(object sender, ItemClickEventArgs e)
		{
			var machines = GetSelectedMachines();
			var policy = await PolicyController.FindPolicyAsync(SummaryPresenter.GetPolicyFromMenuClick(e.Item).Uid).ConfigureAwait(false);
			StateEventAggregator.Publish(new MachineActionMessage(machines, policy));
		}

		private async void MiAgentUninstallClick(object sender, ItemClickEventArgs e)
		{
			await AgentPresenter.UninstallAgentAsync(GetSelectedMachines()).ConfigureAwait(true);
		}

		private async void MiAssetScanGetItemData(object sender, EventArgs e)
		{
			using (new WaitCursor())
			{
				await BuildAssetScanWithDropDownAsync(CancellationToken.None).ConfigureAwait(true);
			}
		}

		private async void MiAssetScanWithTemplate(object sender, ItemClickEventArgs e)
		{
			if (e.Item.Tag is AssetScanTemplateItem template)
			{
				await _presenter.ScanAssetsAsync(GetSelectedMachines(), template, CancellationToken.None).ConfigureAwait(true);
			}
		}

		/// <summary>
		/// Assignment goes through PolicyAssignmentPresenter with the default aggregator, not
		/// through a published message as install does.
		/// </summary>
		private async void MiAssignPolicyClick(object sender, ItemClickEventArgs e)
		{
			var machines = GetSelectedMachines();
			var policy = SummaryPresenter.GetPolicyFromMenuClick(e.Item);
			await PolicyAssignmentPresenter.AssignPolicyAsync(machines, policy, StateEventAggregator.Default).ConfigureAwait(true);
		}

		/// <summary>
		/// Commands sent to agents go only to selected machines with a listening agent, so machines
		/// without one are left out of the message.
		/// </summary>
		private async void MiCheckinClick(object sender, ItemClickEventArgs e)
		{
			StateEventAggregator.Publish(new MachineActionMessage(await GetSelectedMachinesWithListeningAgentsAsync().ConfigureAwait(true), AgentCommand.CheckInNow));
		}

		private async void MiClearRetryCountClick(object sender, ItemClickEventArgs e)
		{
			StateEventAggregator.Publish(new MachineActionMessage(await GetSelectedMachinesWithListeningAgentsAsync().ConfigureAwait(true), AgentCommand.ClearAttemptsToDeploy));
		}

		private async void MiCollectEventsClick(object sender, ItemClickEventArgs e)
		{
			StateEventAggregator.Publish(new MachineActionMessage(await GetSelectedMachinesWithListeningAgentsAsync().ConfigureAwait(true), AgentCommand.CollectAndUploadEventLogs));
		}

		/// <summary>
		/// Selection is cleared and a view reload requested only when Delete reports true.
		/// Otherwise the grid is left as it is.
		/// </summary>
		private void MiDeleteMachineClick(object sender, ItemClickEventArgs e)
		{
			if (_presenter.Delete(GetSelectedMachines()))
			{
				gvMachines.ClearSelection();
				StateEventAggregator.Publish(new ReloadMachineViewMessage());
			}
		}

		private async void MiDeployAllMissingMachinesClick(object sender, ItemClickEventArgs e)
		{
			await _presenter.DeployAllMissingPatchesAsync(GetSelectedMachines()).ConfigureAwait(true);
		}

		/// <summary>
		/// The full asset scan template is looked up on each click and is not cached.
		/// </summary>
		private async void MiFullAssetScan(object sender, ItemClickEventArgs e)
		{
			var template = await AssetScanTemplateController.FindFullAssetScanTemplateAsync(CancellationToken.None).ConfigureAwait(true);
			await _presenter.ScanAssetsAsync(GetSelectedMachines(), template, CancellationToken.None).ConfigureAwait(true);
		}

		private void MiCalmeRiosOpenPromptClick(object sender, ItemClickEventArgs e)
		{
			SummaryPresenter.OpenPowerShellPrompt(GetSelectedMachines());
		}

		private void MiCalmeRiosRunScriptClick(object sender, ItemClickEventArgs e)
		{
			SummaryPresenter.RunScript(GetSelectedMachines());
		}

		private async void MiMachineGroupAddToTestMachines(object sender, ItemClickEventArgs e)
		{
			await SummaryPresenter.AddToTestMachinesAsync(GetSelectedMachines(), CancellationToken.None).ConfigureAwait(true);
		}

		/// <summary>
		/// The data source is refreshed after the properties dialog completes, so edited values
		/// show in the grid.
		/// </summary>
		private async void MiMachinePropertiesClick(object sender, ItemClickEventArgs e)
		{
			await SummaryPresenter.EditMachinePropertiesAsync(ParentForm, GetSelectedMachines()).ConfigureAwait(true);
			gdMachines.RefreshDataSource();
		}

		private void MiMachineRdpClick(object sender, ItemClickEventArgs e)
		{
			SummaryPresenter.ConnectViaRemoteDesktop(GetSelectedMachines());
		}

		private void MiMachinesExportSelectedClick(object sender, ItemClickEventArgs e)
		{
			_presenter.ExportSelectedMachines(gdMachines);
		}

		/// <summary>
		/// Fetches the latest data for the selection, refreshes the grid and raises
		/// SelectionChanged with the returned machines rather than re-reading the grid's selection.
		/// </summary>
		private async void MiMachinesRefreshClick(object sender, ItemClickEventArgs e)
		{
			using (new WaitCursor())
			{
				var machines = await _presenter.SelectLatestMachineInformationAsync(GetSelectedMachines()).ConfigureAwait(true);
				gdMachines.RefreshDataSource();
				OnSelectionChanged(sender, machines);
			}
		}

		private async void MiNewMachineGroupClick(object sender, ItemClickEventArgs e)
		{
			await _presenter.CreateMachineGroupAsync(this, GetSelectedMachines(), CancellationToken.None).ConfigureAwait(true);
		}

		private async void MiPatchScanWithGetItemData(object sender, EventArgs e)
		{
			using (new WaitCursor())
			{
				await BuildPatchScanWithDropDownAsync().ConfigureAwait(true);
			}
		}

		private async void MiPowerGetItemData(object sender, EventArgs e)
		{
			using (new WaitCursor())
			{
				await BuildPowerStateDropDownAsync(CancellationToken.None).ConfigureAwait(true);
			}
		}

		private void MiPowerRestartClick(object sender, ItemClickEventArgs e)
		{
			SummaryPresenter.RestartNow(GetSelectedMachines());
		}

		private void MiPowerShutdownClick(object sender, ItemClickEventArgs e)
		{
			SummaryPresenter.ShutdownNow(GetSelectedMachines());
		}

		/// <summary>
		/// Looks up the standard power state template on each click, then applies it to the
		/// selection.
		/// </summary>
		private async void MiPowerStateStandardClick(object sender, ItemClickEventArgs e)
		{
			var state = await PowerTemplateController.SelectStandardPowerStateTemplateAsync(CancellationToken.None).ConfigureAwait(true);
			await _presenter.ChangePowerStateAsync(GetSelectedMachines(), state, CancellationToken.None).ConfigureAwait(true);
		}

		/// <summary>
		/// Only items tagged with a PowerStateTemplateItem act. Other items fall through and do
		/// nothing.
		/// </summary>
		private async void MiPowerStateWithTemplate(object sender, ItemClickEventArgs e)
		{
			if (e.Item.Tag is PowerStateTemplateItem template)
			{
				await _presenter.ChangePowerStateAsync(GetSelectedMachines(), template, CancellationToken.None).ConfigureAwait(true);
			}
		}

		private void MiPowerStatusScanClick(object sender, ItemClickEventArgs e)
		{
			SummaryPresenter.ScanPowerStatus(GetSelectedMachines());
		}

		private async void MiPowerWakeOnLanClick(object sender, ItemClickEventArgs e)
		{
			await _presenter.WakeUpNowAsync(GetSelectedMachines(), CancellationToken.None).ConfigureAwait(true);
		}

		private async void MiScanSecurityPatchClick(object sender, ItemClickEventArgs e)
		{
			var template = await PatchScanTemplateController.FindSecurityPatchScanTemplateAsync(CancellationToken.None).ConfigureAwait(true);
			await _presenter.ScanPatchAsync(GetSelectedMachines(), template, CancellationToken.None).ConfigureAwait(true);
		}

		private async void MiScanWithTemplate(object sender, ItemClickEventArgs e)
		{
			if (e.Item.Tag is PatchScanTemplateItem template)
			{
				await _presenter.ScanPatchAsync(GetSelectedMachines(), template, CancellationToken.None).ConfigureAwait(true);
			}
		}

		/// <summary>
		/// Wired to the all-patches menu item. It scans with the template from
		/// FindAllPatchesTemplateAsync.
		/// </summary>
		private async void MiScanWuPatchClick(object sender, ItemClickEventArgs e)
		{
			var template = await PatchScanTemplateController.FindAllPatchesTemplateAsync(CancellationToken.None).ConfigureAwait(true);
			await _presenter.ScanPatchAsync(GetSelectedMachines(), template, CancellationToken.None).ConfigureAwait(true);
		}

		private void MiTestPatchDeploymentClick(object sender, ItemClickEventArgs e)
		{
			SummaryPresenter.TestPatchDeployment(GetSelectedMachines());
		}

		/// <summary>
		/// Asks for confirmation using the menu caption as both title and action button. Only
		/// Cancel stops the action; any other result publishes the uninstall request for the whole
		/// selection.
		/// </summary>
		private void MiUninstallSchedulerItemClick(object sender, ItemClickEventArgs e)
		{
			var buttonCaption = new TaskDialogButton(ButtonId.Continue, miUninstallScheduler.Caption);
			var showQuestion = STMessageBox.ShowActionCancelQuestion(this, FormResources.UninstallSchedulerPrompt, miUninstallScheduler.Caption, buttonCaption);
			if (showQuestion == DialogResult.Cancel)
			{
				return;
			}

			StateEventAggregator.Publish(new MachineActionMessage(GetSelectedMachines(), MachineAction.UninstallScheduler));
		}

		private async void MiUpdateAgentBinariesClick(object sender, ItemClickEventArgs e)
		{
			StateEventAggregator.Publish(new MachineActionMessage(await GetSelectedMachinesWithListeningAgentsAsync().ConfigureAwait(true), AgentCommand.UpdateAgentBinaries));
		}

		private async void MiUpdatePatchDataClick(object sender, ItemClickEventArgs e)
		{
			StateEventAggregator.Publish(new MachineActionMessage(await GetSelectedMachinesWithListeningAgentsAsync().ConfigureAwait(true), AgentCommand.UpdatePatchData));
		}

		/// <summary>
		/// Uses only the first selected machine. An empty selection publishes nothing.
		/// </summary>
		private void MiViewScheduledTasksItemClick(object sender, ItemClickEventArgs e)
		{
			var selectedMachines = GetSelectedMachines();
			if (selectedMachines.Count > 0)
			{
				StateEventAggregator.Publish(new ViewRemoteScheduledTasksMessage(selectedMachines.First()));
			}
		}

		private void OnSelectionChanged(object sender, IReadOnlyCollection<Machine> machines)
		{
			SelectionChanged?.Invoke(sender, GenericEventArgs.Create(machines));
		}

		/// <summary>
		/// The message comes from the Tag of the entry that PolicyTaskModel built.
		/// </summary>
		private async void RunTask(object sender, ItemClickEventArgs e)
		{
			var message = e.Item.Tag as PolicyTaskMessage;
			await _presenter.ParseAndSendCommandAsync(message).ConfigureAwait(true);
		}

		/// <summary>
		/// Group rows show a row count plus sums of installed, missing, missing-level and
		/// end-of-life counts.
		/// </summary>
		private void SetCustomSummaries()
		{
			var summaries = new GridGroupSummaryItemCollection(gvMachines);
			summaries.AddDefaultSummaryCount();
			summaries.AddSummarySum(colNumInstalledPatches);
			summaries.AddSummarySum(colNumMissingPatches);
			summaries.AddSummarySum(colNumMissingLevels);
			summaries.AddSummarySum(colEndOfLifeProducts);
			gvMachines.GroupSummary.Assign(summaries);
		}

		/// <summary>
		/// Uses nameof, so renaming a Machine property breaks the build instead of leaving a column
		/// silently unbound.
		/// </summary>
		private void SetMachineFieldNames()
		{
			colDomainName.FieldName = nameof(Machine.Domain);
			colLastScannedGroup.FieldName = nameof(Machine.MachineGroup);
			colMachineName.FieldName = nameof(Machine.MachineName);
			colIPAddress.FieldName = nameof(Machine.IPAddress);
			colNumInstalledPatches.FieldName = nameof(Machine.InstalledPatchCount);
			colNumMissingPatches.FieldName = nameof(Machine.MissingPatchCount);
			colNumMissingLevels.FieldName = nameof(Machine.MissingServicePackCount);
			colEndOfLifeProducts.FieldName = nameof(Machine.EndOfLifeProductCount);
			colAgentState.FieldName = nameof(Machine.AgentState);
			colAgentStateValue.FieldName = nameof(Machine.AgentStateValue);
			colLastAgentCheckIn.FieldName = nameof(Machine.LastAgentCheckIn);
			colAgentPolicyName.FieldName = nameof(Machine.AssignedAgentPolicy);
			colACConfigurationName.FieldName = nameof(Machine.AssignedACConfiguration);
			colAgentUsingLatestPolicyVersion.FieldName = nameof(Machine.UsingLatestPolicy);
			colReportedAgentPolicy.FieldName = nameof(Machine.ReportedAgentPolicy);
			colMachineOS.FieldName = nameof(Machine.OperatingSystemWithServicePack);
			colLastPatchScanDate.FieldName = nameof(Machine.LatestPatchScanDate);
			colLastAssetScanDate.FieldName = nameof(Machine.LatestAssetScanDate);
			colLastScanTemplate.FieldName = nameof(Machine.LastScanTemplate);
			colLastAssetScanTemplate.FieldName = nameof(Machine.LastAssetScanTemplate);
			colLanguage.FieldName = nameof(Machine.OperatingSystemLanguage);
			colMachineCriticality.FieldName = nameof(Machine.MachineCriticality);
			colConsole.FieldName = nameof(Machine.Console);
			colPatchScanXmlVersion.FieldName = nameof(Machine.PatchDefinition);
			colAssetDefinition.FieldName = nameof(Machine.AssetDefinition);
			colCustom1.FieldName = nameof(Machine.Custom1);
			colCustom2.FieldName = nameof(Machine.Custom2);
			colCustom3.FieldName = nameof(Machine.Custom3);
			colRdpPort.FieldName = nameof(Machine.RemoteDesktopPort);
			colMachineAssignedCredentialName.FieldName = nameof(Machine.AssignedCredentialName);
			colAgentVersion.FieldName = nameof(Machine.AgentVersion);
			colServerName.FieldName = nameof(Machine.VirtualServerName);
			colVmName.FieldName = nameof(Machine.VirtualMachineName);
			colPath.FieldName = nameof(Machine.Path);
			colOSType.FieldName = nameof(Machine.OperatingSystemType);
			colOSEolDate.FieldName = nameof(Machine.OperatingSystemEndOfLife);
			colAssignedGroup.FieldName = nameof(Machine.AssignedGroup);
			// The breakdown column is bound to PatchPercent and then given its special
			// configuration. Group summaries are added last, after every column has its field.
			colMap.FieldName = nameof(Machine.PatchPercent);
			colMap.ConfigurePatchBreakdownColumn();
			SetCustomSummaries();
		}

		/// <summary>
		/// Computes the enabled state of every item from the selection, then shows the popup at the
		/// mouse position. This happens even when the Apps key opened it.
		/// </summary>
		private async Task SetMachineMenuStateAndShowAsync()
		{
			var selectedMachines = GetSelectedMachines();
			// With nothing selected no menu appears at all.
			if (selectedMachines.Count == 0)
			{
				return;
			}

			var isSingleMachine = selectedMachines.Count == 1;
			// True only when every selected machine is Windows or unknown. For example, 3 selected
			// with 2 matching gives 2 != 3, so false, and every item gated on it is disabled.
			var isAicVirtualMachine = selectedMachines.Count(m => m.IsWindowsOrUnknownMachine()) == selectedMachines.Count;

			// Deploy also needs at least one selected machine with missing patches or service
			// packs.
			miDeployMachines.Enabled = isAicVirtualMachine && selectedMachines.Any(machine => machine.HasMissingPatchesOrServicePacks);
			miTestPatchDeployment.Enabled = isAicVirtualMachine;
			miAssetScan.Enabled = isAicVirtualMachine;
			miPower.Enabled = isAicVirtualMachine;
			miPatchScanWith.Enabled = isAicVirtualMachine;
			miUninstallScheduler.Enabled = isAicVirtualMachine;
			miCalmeRios.Enabled = isAicVirtualMachine;
			// The prompt and scheduled-task items need exactly one machine, since their handlers
			// act on a single target.
			miCalmeRiosOpenPrompt.Enabled = isAicVirtualMachine & isSingleMachine;
			miViewScheduledTasks.Enabled = isAicVirtualMachine & isSingleMachine;
			miApplicationControl.Enabled = isAicVirtualMachine;

			miApplicationControl.SetVisibility(ClientPermissions.CanModifyApplicationControl);

			miMachineRdp.SetVisibility(Features.Rdp);
			// RDP needs the licensed feature, a single machine and the all-Windows-or-unknown
			// condition. It is hidden, not just disabled, when the feature is off.
			miMachineRdp.Enabled = Features.Rdp && isSingleMachine && isAicVirtualMachine;

			// The map is awaited while the menu is still hidden, so the popup appears only after
			// the agent counts below are known.
			var policyNameToListeningAbilityMap = await _presenter.BuildListeningAgentBasedOnPolicyMapAsync().ConfigureAwait(true);

			var hasAtLeastOneListening = false;
			var listeningAgentCount = 0;
			var agentCount = 0;

			// Machines without an agent are skipped before the listening check. Listening machines
			// are therefore a subset of agent machines, and hasAtLeastOneListening equals
			// listeningAgentCount > 0.
			foreach (var machine in selectedMachines)
			{
				if (!machine.HasAgent)
				{
					continue;
				}
				agentCount++;

				if (!machine.HasListeningAgentInstalled(policyNameToListeningAbilityMap))
				{
					continue;
				}

				hasAtLeastOneListening = true;
				listeningAgentCount++;
			}

			// The whole agent submenu is enabled only if at least one policy exists, regardless of
			// the selection.
			var anyPolicies = await _presenter.FindPolicyCountAsync().ConfigureAwait(true) > 0;
			var hasAgents = selectedMachines.Any(machine => machine.HasAgent);

			// Exactly one agent uses the singular text. Any other count, including zero, is
			// formatted into the plural text, for example "3".
			bsAllAgents.Caption = agentCount == 1 ? FormResources.OptionsAffectingSelectedSingularAgent : string.Format(CultureInfo.CurrentCulture, FormResources.OptionsAffectingSelectedMultipleAgents_1, agentCount);
			bsAllAgents.Enabled = hasAgents;

			miAgentInstall.Enabled = hasAgents;
			miAgentUninstall.Enabled = hasAgents;
			miAssignPolicy.Enabled = hasAgents;
			miAssignPolicy.ToggleChildren();

			// Same singular/plural rule for listening agents. The header and all agent-command
			// items are enabled only when at least one listening agent is selected.
			bsListeningAgents.Caption = listeningAgentCount == 1 ? FormResources.OptionsAffectedSelectedSingularListeningAgent : string.Format(CultureInfo.CurrentCulture, FormResources.OptionsAffectedSelectedMultipleListeningAgents_1, listeningAgentCount);
			bsListeningAgents.Enabled = hasAtLeastOneListening;

			miAgent.Enabled = anyPolicies;
			miCheckin.Enabled = hasAtLeastOneListening;
			miUpdateAgentBinaries.Enabled = hasAtLeastOneListening;
			miUpdatePatchData.Enabled = hasAtLeastOneListening;
			miClearRetryCount.Enabled = hasAtLeastOneListening;
			miRunTask.Enabled = hasAtLeastOneListening;
			miCollectEvents.Enabled = hasAtLeastOneListening;

			cmMachines.ShowPopup(MousePosition);
		}

		private void SetResourcesImages()
		{
			miCalmeRios.SetImage(SvgImages.PowerShell);
			miPowerStatusScan.SetImage(SvgImages.PowerGreenCheck);
			miStandAlonePowerStatusScan.SetImage(SvgImages.PowerGreenCheck);
			miScanSecurityPatch.SetImage(SvgImages.PatchScan);
			miScanAllPatches.SetImage(SvgImages.PatchesAll);
			miDeployMachines.SetImage(SvgImages.PatchBandageGreen);
			miPowerStateStandard.SetImage(SvgImages.PowerGreenCheck);
			miMachineRdp.SetImage(SvgImages.Rdp);
			miAddToMachineGroup.SetImage(SvgImages.MachineGroup);
			miNewMachineGroup.SetImage(SvgImages.PlusSquare);
			miTestMachines.SetImage(SvgImages.Test);
			miCheckin.SetImage(SvgImages.SyncGreen);
			miDeleteMachine.SetImage(SvgImages.Delete);
			miMachinesFullAssetScan.SetImage(SvgImages.AssetScan);
			miMachinesExportSelected.SetImage(SvgImages.Export);
			miViewScheduledTasks.SetImage(SvgImages.Calendar);
		}

		/// <summary>
		/// The RDP port column is shown only when the Rdp feature is licensed.
		/// </summary>
		private void SetupLicensedColumns()
		{
			gdMachines.ToggleColumn(colRdpPort, Features.Rdp);
		}

		/// <summary>
		/// Skipped during a reload. Otherwise a zero row count from the grid shows the no-items
		/// message over the grid, and any rows hide it.
		/// </summary>
		private void ToggleItemCountMessage()
		{
			if (_isLoading)
			{
				return;
			}

			if (((IGridProvider)gdMachines).RowCount == 0)
			{
				uxNoItems.Show(FormResources.NoItemsMachines, gdMachines);
			}
			else
			{
				uxNoItems.Hide();
			}
		}

		/// <summary>
		/// Visibility follows client permissions, and many items depend on deploy rights.
		/// Properties shows with either configuration or deploy rights. This runs on each popup
		/// open and on each license refresh, while enabled states come from
		/// SetMachineMenuStateAndShowAsync.
		/// </summary>
		private void ToggleMachineMenuLicenseStates()
		{
			var hasCanDeploy = ClientPermissions.CanDeploy;
			miPowerWakeOnLan.SetVisibility(hasCanDeploy);
			miStandAlonePowerStatusScan.SetVisibility(ClientPermissions.CanScan);
			miPowerStateStandard.SetVisibility(hasCanDeploy);
			miDeployMachines.SetVisibility(hasCanDeploy);
			miTestPatchDeployment.SetVisibility(hasCanDeploy);
			miPower.SetVisibility(hasCanDeploy);
			miViewScheduledTasks.SetVisibility(hasCanDeploy);
			miUninstallScheduler.SetVisibility(hasCanDeploy);
			miAssetScan.SetVisibility(ClientPermissions.CanScan);
			miDeleteMachine.SetVisibility(ClientPermissions.CanModifyConfiguration);
			miAddToMachineGroup.SetVisibility(ClientPermissions.CanModifyConfiguration);
			miMachineProperties.SetVisibility(ClientPermissions.CanModifyConfiguration || hasCanDeploy);
			miPatchScanWith.SetVisibility(ClientPermissions.CanScan);

			miAgentInstall.Enabled = miAgent.Enabled;
			miAgent.SetVisibility(ClientPermissions.CanManageAgents);

			miCalmeRios.SetVisibility(ClientPermissions.CalmeRiosAllowed);
			miApplicationControl.SetVisibility(ClientPermissions.CanModifyApplicationControl);
		}

		/// <summary>
		/// Builds the columns, the grid and its view, the popup menu and the bar items, and wires
		/// GetItemData on the dynamic submenus and ItemClick on the actions. The default sort is
		/// last-scanned group, then domain, then machine name, all ascending. Each column's
		/// SortMode is Custom, which routes sorting to GvMachinesCustomColumnSort. Both the grid
		/// and the bar manager are wrapped in BeginInit/EndInit and SuspendLayout/ResumeLayout.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			var resources = new ComponentResourceManager(typeof(MachineGridView));
			colLastAgentCheckIn = new STGridColumn();
			ttc = new DefaultToolTipController(components);
			uxNoItems = new NoItemsMessageContainer();
			colDomainName = new STGridColumn();
			colLastScannedGroup = new STGridColumn();
			colMap = new STGridColumn();
			colMachineName = new STGridColumn();
			colIPAddress = new STGridColumn();
			colNumInstalledPatches = new STGridColumn();
			colNumMissingPatches = new STGridColumn();
			colNumMissingLevels = new STGridColumn();
			colEndOfLifeProducts = new STGridColumn();
			colAgentState = new STGridColumn();
			colAgentPolicyName = new STGridColumn();
			colReportedAgentPolicy = new STGridColumn();
			colMachineOS = new STGridColumn();
			colLastPatchScanDate = new STGridColumn();
			colLastAssetScanDate = new STGridColumn();
			colLastScanTemplate = new STGridColumn();
			colLastAssetScanTemplate = new STGridColumn();
			colLanguage = new STGridColumn();
			colMachineCriticality = new STGridColumn();
			colConsole = new STGridColumn();
			colPatchScanXmlVersion = new STGridColumn();
			colAssetDefinition = new STGridColumn();
			colCustom1 = new STGridColumn();
			colCustom2 = new STGridColumn();
			colCustom3 = new STGridColumn();
			colRdpPort = new STGridColumn();
			colMachineAssignedCredentialName = new STGridColumn();
			colAgentVersion = new STGridColumn();
			colServerName = new STGridColumn();
			colVmName = new STGridColumn();
			colPath = new STGridColumn();
			gdMachines = new MachineGrid();
			gvMachines = new STGridView();
			colACConfigurationName = new STGridColumn();
			colOSType = new STGridColumn();
			colAgentUsingLatestPolicyVersion = new STGridColumn();
			colOSEolDate = new STGridColumn();
			colAssignedGroup = new STGridColumn();
			cmMachines = new PopupMenu(components);
			miPatchScanWith = new BarSubItem();
			miScanAllPatches = new BarButtonItem();
			miScanSecurityPatch = new BarButtonItem();
			miAssetScan = new BarSubItem();
			miMachinesFullAssetScan = new BarButtonItem();
			miDeployMachines = new BarButtonItem();
			miTestPatchDeployment = new BarButtonItem();
			miMachineRdp = new BarButtonItem();
			miStandAlonePowerStatusScan = new BarButtonItem();
			miPower = new BarSubItem();
			miPowerRestart = new BarButtonItem();
			miPowerShutdown = new BarButtonItem();
			miPowerWakeOnLan = new BarButtonItem();
			miPowerStateStandard = new BarButtonItem();
			miCalmeRios = new BarSubItem();
			miCalmeRiosOpenPrompt = new BarButtonItem();
			miCalmeRiosRunScript = new BarButtonItem();
			miApplicationControl = new BarSubItem();
			miCollectEvents = new BarButtonItem();
			miAddToMachineGroup = new BarSubItem();
			miNewMachineGroup = new BarButtonItem();
			miTestMachines = new BarButtonItem();
			miRefresh = new BarButtonItem();
			miAgent = new BarSubItem();
			miAgentInstall = new BarSubItem();
			bsAllAgents = new BarStaticItem();
			miAgentUninstall = new BarButtonItem();
			miAssignPolicy = new BarSubItem();
			bsListeningAgents = new BarStaticItem();
			miCheckin = new BarButtonItem();
			miUpdatePatchData = new BarButtonItem();
			miUpdateAgentBinaries = new BarButtonItem();
			miClearRetryCount = new BarButtonItem();
			miRunTask = new BarSubItem();
			miMachineProperties = new BarButtonItem();
			miDeleteMachine = new BarButtonItem();
			miViewScheduledTasks = new BarButtonItem();
			miUninstallScheduler = new BarButtonItem();
			miMachinesExportSelected = new BarButtonItem();
			bm = new STBarManager(components);
			barDockControlTop = new BarDockControl();
			barDockControlBottom = new BarDockControl();
			barDockControlLeft = new BarDockControl();
			barDockControlRight = new BarDockControl();
			miPowerStatusScan = new BarButtonItem();
			colAgentStateValue = new STGridColumn();
			((ISupportInitialize)gdMachines).BeginInit();
			((ISupportInitialize)gvMachines).BeginInit();
			((ISupportInitialize)cmMachines).BeginInit();
			((ISupportInitialize)bm).BeginInit();
			SuspendLayout();
			// 
			// colLastAgentCheckIn
			// 
			resources.ApplyResources(colLastAgentCheckIn, "colLastAgentCheckIn");
			colLastAgentCheckIn.DisplayFormat.FormatString = "G";
			colLastAgentCheckIn.DisplayFormat.FormatType = FormatType.DateTime;
			colLastAgentCheckIn.GroupInterval = ColumnGroupInterval.DisplayText;
			colLastAgentCheckIn.ImagePadding = 3;
			colLastAgentCheckIn.Name = "colLastAgentCheckIn";
			colLastAgentCheckIn.OptionsColumn.AllowEdit = false;
			colLastAgentCheckIn.OptionsColumn.ReadOnly = true;
			colLastAgentCheckIn.OptionsFilter.PopupExcelFilterDefaultTab = ExcelFilterDefaultTab.Filters;
			colLastAgentCheckIn.OptionsFilter.PopupExcelFilterEnumFilters = (ExcelFilterEnumFilters)2;
			colLastAgentCheckIn.SortMode = ColumnSortMode.Custom;
			// 
			// uxNoItems
			// 
			ttc.SetAllowHtmlText(uxNoItems, (DefaultBoolean)resources.GetObject("uxNoItems.AllowHtmlText"));
			resources.ApplyResources(uxNoItems, "uxNoItems");
			uxNoItems.Name = "uxNoItems";
			// 
			// colDomainName
			// 
			resources.ApplyResources(colDomainName, "colDomainName");
			colDomainName.GroupInterval = ColumnGroupInterval.DisplayText;
			colDomainName.ImagePadding = 3;
			colDomainName.MinWidth = 32;
			colDomainName.Name = "colDomainName";
			colDomainName.OptionsColumn.AllowEdit = false;
			colDomainName.OptionsColumn.AllowFocus = false;
			colDomainName.OptionsColumn.AllowShowHide = false;
			colDomainName.OptionsColumn.ReadOnly = true;
			colDomainName.SortMode = ColumnSortMode.Custom;
			// 
			// colLastScannedGroup
			// 
			resources.ApplyResources(colLastScannedGroup, "colLastScannedGroup");
			colLastScannedGroup.GroupInterval = ColumnGroupInterval.DisplayText;
			colLastScannedGroup.ImagePadding = 3;
			colLastScannedGroup.Name = "colLastScannedGroup";
			colLastScannedGroup.OptionsColumn.AllowEdit = false;
			colLastScannedGroup.OptionsColumn.AllowFocus = false;
			colLastScannedGroup.OptionsColumn.ReadOnly = true;
			colLastScannedGroup.SortMode = ColumnSortMode.Custom;
			// 
			// colMap
			// 
			resources.ApplyResources(colMap, "colMap");
			colMap.GroupInterval = ColumnGroupInterval.DisplayText;
			colMap.ImagePadding = 3;
			colMap.Name = "colMap";
			colMap.OptionsColumn.AllowEdit = false;
			colMap.OptionsColumn.ReadOnly = true;
			colMap.SortMode = ColumnSortMode.Custom;
			colMap.UnboundType = DevExpress.Data.UnboundColumnType.Decimal;
			// 
			// colMachineName
			// 
			resources.ApplyResources(colMachineName, "colMachineName");
			colMachineName.GroupInterval = ColumnGroupInterval.DisplayText;
			colMachineName.ImagePadding = 3;
			colMachineName.MinWidth = 32;
			colMachineName.Name = "colMachineName";
			colMachineName.OptionsColumn.AllowEdit = false;
			colMachineName.OptionsColumn.AllowFocus = false;
			colMachineName.OptionsColumn.AllowShowHide = false;
			colMachineName.OptionsColumn.ReadOnly = true;
			colMachineName.SortMode = ColumnSortMode.Custom;
			// 
			// colIPAddress
			// 
			resources.ApplyResources(colIPAddress, "colIPAddress");
			colIPAddress.GroupInterval = ColumnGroupInterval.DisplayText;
			colIPAddress.ImagePadding = 3;
			colIPAddress.Name = "colIPAddress";
			colIPAddress.OptionsColumn.AllowEdit = false;
			colIPAddress.OptionsColumn.AllowSort = DefaultBoolean.True;
			colIPAddress.OptionsColumn.ReadOnly = true;
			colIPAddress.SortMode = ColumnSortMode.Custom;
			// 
			// colNumInstalledPatches
			// 
			resources.ApplyResources(colNumInstalledPatches, "colNumInstalledPatches");
			colNumInstalledPatches.DisplayFormat.FormatType = FormatType.Numeric;
			colNumInstalledPatches.GroupInterval = ColumnGroupInterval.DisplayText;
			colNumInstalledPatches.ImagePadding = 3;
			colNumInstalledPatches.MinWidth = 40;
			colNumInstalledPatches.Name = "colNumInstalledPatches";
			colNumInstalledPatches.OptionsColumn.AllowEdit = false;
			colNumInstalledPatches.OptionsColumn.ReadOnly = true;
			colNumInstalledPatches.SortMode = ColumnSortMode.Custom;
			// 
			// colNumMissingPatches
			// 
			resources.ApplyResources(colNumMissingPatches, "colNumMissingPatches");
			colNumMissingPatches.DisplayFormat.FormatType = FormatType.Numeric;
			colNumMissingPatches.GroupInterval = ColumnGroupInterval.DisplayText;
			colNumMissingPatches.ImagePadding = 3;
			colNumMissingPatches.MinWidth = 40;
			colNumMissingPatches.Name = "colNumMissingPatches";
			colNumMissingPatches.OptionsColumn.AllowEdit = false;
			colNumMissingPatches.OptionsColumn.ReadOnly = true;
			colNumMissingPatches.SortMode = ColumnSortMode.Custom;
			// 
			// colNumMissingLevels
			// 
			resources.ApplyResources(colNumMissingLevels, "colNumMissingLevels");
			colNumMissingLevels.DisplayFormat.FormatType = FormatType.Numeric;
			colNumMissingLevels.GroupInterval = ColumnGroupInterval.DisplayText;
			colNumMissingLevels.ImagePadding = 3;
			colNumMissingLevels.MinWidth = 40;
			colNumMissingLevels.Name = "colNumMissingLevels";
			colNumMissingLevels.OptionsColumn.AllowEdit = false;
			colNumMissingLevels.OptionsColumn.ReadOnly = true;
			colNumMissingLevels.SortMode = ColumnSortMode.Custom;
			// 
			// colEndOfLifeProducts
			// 
			resources.ApplyResources(colEndOfLifeProducts, "colEndOfLifeProducts");
			colEndOfLifeProducts.DisplayFormat.FormatType = FormatType.Numeric;
			colEndOfLifeProducts.GroupInterval = ColumnGroupInterval.DisplayText;
			colEndOfLifeProducts.ImagePadding = 3;
			colEndOfLifeProducts.Name = "colEndOfLifeProducts";
			colEndOfLifeProducts.OptionsColumn.AllowEdit = false;
			colEndOfLifeProducts.OptionsColumn.ReadOnly = true;
			colEndOfLifeProducts.SortMode = ColumnSortMode.Custom;
			// 
			// colAgentState
			// 
			resources.ApplyResources(colAgentState, "colAgentState");
			colAgentState.GroupInterval = ColumnGroupInterval.DisplayText;
			colAgentState.ImagePadding = 3;
			colAgentState.MinWidth = 30;
			colAgentState.Name = "colAgentState";
			colAgentState.OptionsColumn.AllowEdit = false;
			colAgentState.OptionsColumn.ReadOnly = true;
			colAgentState.SortMode = ColumnSortMode.Custom;
			// 
			// colAgentPolicyName
			// 
			resources.ApplyResources(colAgentPolicyName, "colAgentPolicyName");
			colAgentPolicyName.GroupInterval = ColumnGroupInterval.DisplayText;
			colAgentPolicyName.ImagePadding = 3;
			colAgentPolicyName.Name = "colAgentPolicyName";
			colAgentPolicyName.OptionsColumn.AllowEdit = false;
			colAgentPolicyName.OptionsColumn.ReadOnly = true;
			colAgentPolicyName.SortMode = ColumnSortMode.Custom;
			// 
			// colReportedAgentPolicy
			// 
			resources.ApplyResources(colReportedAgentPolicy, "colReportedAgentPolicy");
			colReportedAgentPolicy.GroupInterval = ColumnGroupInterval.DisplayText;
			colReportedAgentPolicy.ImagePadding = 3;
			colReportedAgentPolicy.Name = "colReportedAgentPolicy";
			colReportedAgentPolicy.OptionsColumn.AllowEdit = false;
			colReportedAgentPolicy.OptionsColumn.ReadOnly = true;
			colReportedAgentPolicy.SortMode = ColumnSortMode.Custom;
			// 
			// colMachineOS
			// 
			resources.ApplyResources(colMachineOS, "colMachineOS");
			colMachineOS.GroupInterval = ColumnGroupInterval.DisplayText;
			colMachineOS.ImagePadding = 3;
			colMachineOS.MinWidth = 32;
			colMachineOS.Name = "colMachineOS";
			colMachineOS.OptionsColumn.AllowEdit = false;
			colMachineOS.OptionsColumn.ReadOnly = true;
			colMachineOS.SortMode = ColumnSortMode.Custom;
			// 
			// colLastPatchScanDate
			// 
			resources.ApplyResources(colLastPatchScanDate, "colLastPatchScanDate");
			colLastPatchScanDate.DisplayFormat.FormatString = "G";
			colLastPatchScanDate.DisplayFormat.FormatType = FormatType.DateTime;
			colLastPatchScanDate.GroupInterval = ColumnGroupInterval.DisplayText;
			colLastPatchScanDate.ImagePadding = 3;
			colLastPatchScanDate.Name = "colLastPatchScanDate";
			colLastPatchScanDate.OptionsColumn.AllowEdit = false;
			colLastPatchScanDate.OptionsColumn.ReadOnly = true;
			colLastPatchScanDate.SortMode = ColumnSortMode.Custom;
			// 
			// colLastAssetScanDate
			// 
			resources.ApplyResources(colLastAssetScanDate, "colLastAssetScanDate");
			colLastAssetScanDate.DisplayFormat.FormatString = "G";
			colLastAssetScanDate.DisplayFormat.FormatType = FormatType.DateTime;
			colLastAssetScanDate.GroupInterval = ColumnGroupInterval.DisplayText;
			colLastAssetScanDate.ImagePadding = 3;
			colLastAssetScanDate.Name = "colLastAssetScanDate";
			colLastAssetScanDate.OptionsColumn.AllowEdit = false;
			colLastAssetScanDate.OptionsColumn.ReadOnly = true;
			colLastAssetScanDate.SortMode = ColumnSortMode.Custom;
			// 
			// colLastScanTemplate
			// 
			resources.ApplyResources(colLastScanTemplate, "colLastScanTemplate");
			colLastScanTemplate.GroupInterval = ColumnGroupInterval.DisplayText;
			colLastScanTemplate.ImagePadding = 3;
			colLastScanTemplate.Name = "colLastScanTemplate";
			colLastScanTemplate.OptionsColumn.AllowEdit = false;
			colLastScanTemplate.OptionsColumn.ReadOnly = true;
			colLastScanTemplate.SortMode = ColumnSortMode.Custom;
			// 
			// colLastAssetScanTemplate
			// 
			resources.ApplyResources(colLastAssetScanTemplate, "colLastAssetScanTemplate");
			colLastAssetScanTemplate.GroupInterval = ColumnGroupInterval.DisplayText;
			colLastAssetScanTemplate.ImagePadding = 3;
			colLastAssetScanTemplate.Name = "colLastAssetScanTemplate";
			colLastAssetScanTemplate.OptionsColumn.AllowEdit = false;
			colLastAssetScanTemplate.OptionsColumn.ReadOnly = true;
			colLastAssetScanTemplate.SortMode = ColumnSortMode.Custom;
			// 
			// colLanguage
			// 
			resources.ApplyResources(colLanguage, "colLanguage");
			colLanguage.GroupInterval = ColumnGroupInterval.DisplayText;
			colLanguage.ImagePadding = 3;
			colLanguage.Name = "colLanguage";
			colLanguage.OptionsColumn.AllowEdit = false;
			colLanguage.OptionsColumn.ReadOnly = true;
			colLanguage.SortMode = ColumnSortMode.Custom;
			// 
			// colMachineCriticality
			// 
			resources.ApplyResources(colMachineCriticality, "colMachineCriticality");
			colMachineCriticality.GroupInterval = ColumnGroupInterval.DisplayText;
			colMachineCriticality.ImagePadding = 3;
			colMachineCriticality.MinWidth = 40;
			colMachineCriticality.Name = "colMachineCriticality";
			colMachineCriticality.OptionsColumn.AllowEdit = false;
			colMachineCriticality.OptionsColumn.ReadOnly = true;
			colMachineCriticality.SortMode = ColumnSortMode.Custom;
			// 
			// colConsole
			// 
			resources.ApplyResources(colConsole, "colConsole");
			colConsole.GroupInterval = ColumnGroupInterval.DisplayText;
			colConsole.ImagePadding = 3;
			colConsole.Name = "colConsole";
			colConsole.OptionsColumn.AllowEdit = false;
			colConsole.OptionsColumn.ReadOnly = true;
			colConsole.SortMode = ColumnSortMode.Custom;
			// 
			// colPatchScanXmlVersion
			// 
			resources.ApplyResources(colPatchScanXmlVersion, "colPatchScanXmlVersion");
			colPatchScanXmlVersion.GroupInterval = ColumnGroupInterval.DisplayText;
			colPatchScanXmlVersion.ImagePadding = 3;
			colPatchScanXmlVersion.Name = "colPatchScanXmlVersion";
			colPatchScanXmlVersion.OptionsColumn.AllowEdit = false;
			colPatchScanXmlVersion.OptionsColumn.ReadOnly = true;
			colPatchScanXmlVersion.SortMode = ColumnSortMode.Custom;
			// 
			// colAssetDefinition
			// 
			resources.ApplyResources(colAssetDefinition, "colAssetDefinition");
			colAssetDefinition.GroupInterval = ColumnGroupInterval.DisplayText;
			colAssetDefinition.ImagePadding = 3;
			colAssetDefinition.Name = "colAssetDefinition";
			colAssetDefinition.OptionsColumn.AllowEdit = false;
			colAssetDefinition.OptionsColumn.ReadOnly = true;
			colAssetDefinition.SortMode = ColumnSortMode.Custom;
			// 
			// colCustom1
			// 
			resources.ApplyResources(colCustom1, "colCustom1");
			colCustom1.GroupInterval = ColumnGroupInterval.DisplayText;
			colCustom1.ImagePadding = 3;
			colCustom1.Name = "colCustom1";
			colCustom1.OptionsColumn.AllowEdit = false;
			colCustom1.OptionsColumn.ReadOnly = true;
			colCustom1.SortMode = ColumnSortMode.Custom;
			// 
			// colCustom2
			// 
			resources.ApplyResources(colCustom2, "colCustom2");
			colCustom2.GroupInterval = ColumnGroupInterval.DisplayText;
			colCustom2.ImagePadding = 3;
			colCustom2.Name = "colCustom2";
			colCustom2.OptionsColumn.AllowEdit = false;
			colCustom2.OptionsColumn.ReadOnly = true;
			colCustom2.SortMode = ColumnSortMode.Custom;
			// 
			// colCustom3
			// 
			resources.ApplyResources(colCustom3, "colCustom3");
			colCustom3.GroupInterval = ColumnGroupInterval.DisplayText;
			colCustom3.ImagePadding = 3;
			colCustom3.Name = "colCustom3";
			colCustom3.OptionsColumn.AllowEdit = false;
			colCustom3.OptionsColumn.ReadOnly = true;
			colCustom3.SortMode = ColumnSortMode.Custom;
			// 
			// colRdpPort
			// 
			resources.ApplyResources(colRdpPort, "colRdpPort");
			colRdpPort.GroupInterval = ColumnGroupInterval.DisplayText;
			colRdpPort.ImagePadding = 3;
			colRdpPort.Name = "colRdpPort";
			colRdpPort.OptionsColumn.AllowEdit = false;
			colRdpPort.OptionsColumn.ReadOnly = true;
			colRdpPort.SortMode = ColumnSortMode.Custom;
			// 
			// colMachineAssignedCredentialName
			// 
			resources.ApplyResources(colMachineAssignedCredentialName, "colMachineAssignedCredentialName");
			colMachineAssignedCredentialName.GroupInterval = ColumnGroupInterval.DisplayText;
			colMachineAssignedCredentialName.ImagePadding = 3;
			colMachineAssignedCredentialName.Name = "colMachineAssignedCredentialName";
			colMachineAssignedCredentialName.OptionsColumn.AllowEdit = false;
			colMachineAssignedCredentialName.OptionsColumn.ReadOnly = true;
			colMachineAssignedCredentialName.SortMode = ColumnSortMode.Custom;
			// 
			// colAgentVersion
			// 
			resources.ApplyResources(colAgentVersion, "colAgentVersion");
			colAgentVersion.GroupInterval = ColumnGroupInterval.DisplayText;
			colAgentVersion.ImagePadding = 3;
			colAgentVersion.Name = "colAgentVersion";
			colAgentVersion.OptionsColumn.AllowEdit = false;
			colAgentVersion.OptionsColumn.ReadOnly = true;
			colAgentVersion.SortMode = ColumnSortMode.Custom;
			// 
			// colServerName
			// 
			resources.ApplyResources(colServerName, "colServerName");
			colServerName.GroupInterval = ColumnGroupInterval.DisplayText;
			colServerName.ImagePadding = 3;
			colServerName.Name = "colServerName";
			colServerName.OptionsColumn.AllowEdit = false;
			colServerName.OptionsColumn.ReadOnly = true;
			colServerName.SortMode = ColumnSortMode.Custom;
			// 
			// colVmName
			// 
			resources.ApplyResources(colVmName, "colVmName");
			colVmName.GroupInterval = ColumnGroupInterval.DisplayText;
			colVmName.ImagePadding = 3;
			colVmName.Name = "colVmName";
			colVmName.OptionsColumn.AllowEdit = false;
			colVmName.OptionsColumn.ReadOnly = true;
			colVmName.SortMode = ColumnSortMode.Custom;
			// 
			// colPath
			// 
			resources.ApplyResources(colPath, "colPath");
			colPath.GroupInterval = ColumnGroupInterval.DisplayText;
			colPath.ImagePadding = 3;
			colPath.Name = "colPath";
			colPath.OptionsColumn.AllowEdit = false;
			colPath.OptionsColumn.ReadOnly = true;
			colPath.SortMode = ColumnSortMode.Custom;
			// 
			// gdMachines
			// 
			resources.ApplyResources(gdMachines, "gdMachines");
			gdMachines.MainView = gvMachines;
			gdMachines.Name = "gdMachines";
			gdMachines.ViewCollection.AddRange(new BaseView[] { gvMachines });
			// 
			// gvMachines
			// 
			gvMachines.Columns.AddRange(new GridColumn[]
			{
				colLastScannedGroup,
				colDomainName,
				colMachineName,
				colMap,
				colIPAddress,
				colNumInstalledPatches,
				colNumMissingPatches,
				colNumMissingLevels,
				colEndOfLifeProducts,
				colAgentStateValue,
				colAgentState,
				colLastAgentCheckIn,
				colAgentPolicyName,
				colACConfigurationName,
				colMachineOS,
				colLastPatchScanDate,
				colOSType,
				colAgentUsingLatestPolicyVersion,
				colMachineAssignedCredentialName,
				colReportedAgentPolicy,
				colLastAssetScanDate,
				colLastScanTemplate,
				colLastAssetScanTemplate,
				colLanguage,
				colMachineCriticality,
				colConsole,
				colPatchScanXmlVersion,
				colAssetDefinition,
				colCustom1,
				colCustom2,
				colCustom3,
				colRdpPort,
				colAgentVersion,
				colServerName,
				colVmName,
				colPath,
				colOSEolDate,
				colAssignedGroup
			});
			gvMachines.GridControl = gdMachines;
			gvMachines.Name = "gvMachines";
			gvMachines.OptionsFind.AllowFindPanel = false;
			gvMachines.OptionsView.ColumnAutoWidth = false;
			gvMachines.OptionsView.ShowGroupPanel = false;
			gvMachines.OptionsView.ShowIndicator = false;
			gvMachines.SortInfo.AddRange(new GridColumnSortInfo[]
			{
				new GridColumnSortInfo(colLastScannedGroup, DevExpress.Data.ColumnSortOrder.Ascending),
				new GridColumnSortInfo(colDomainName, DevExpress.Data.ColumnSortOrder.Ascending),
				new GridColumnSortInfo(colMachineName, DevExpress.Data.ColumnSortOrder.Ascending)
			});
			// 
			// colACConfigurationName
			// 
			resources.ApplyResources(colACConfigurationName, "colACConfigurationName");
			colACConfigurationName.GroupInterval = ColumnGroupInterval.DisplayText;
			colACConfigurationName.ImagePadding = 3;
			colACConfigurationName.Name = "colACConfigurationName";
			colACConfigurationName.OptionsColumn.AllowEdit = false;
			colACConfigurationName.OptionsColumn.ReadOnly = true;
			colACConfigurationName.SortMode = ColumnSortMode.Custom;
			// 
			// colOSType
			// 
			resources.ApplyResources(colOSType, "colOSType");
			colOSType.GroupInterval = ColumnGroupInterval.DisplayText;
			colOSType.ImagePadding = 3;
			colOSType.Name = "colOSType";
			colOSType.OptionsColumn.AllowEdit = false;
			colOSType.OptionsColumn.ReadOnly = true;
			colOSType.SortMode = ColumnSortMode.Custom;
			// 
			// colAgentUsingLatestPolicyVersion
			// 
			resources.ApplyResources(colAgentUsingLatestPolicyVersion, "colAgentUsingLatestPolicyVersion");
			colAgentUsingLatestPolicyVersion.GroupInterval = ColumnGroupInterval.DisplayText;
			colAgentUsingLatestPolicyVersion.ImagePadding = 3;
			colAgentUsingLatestPolicyVersion.Name = "colAgentUsingLatestPolicyVersion";
			colAgentUsingLatestPolicyVersion.SortMode = ColumnSortMode.Custom;
			// 
			// colOSEolDate
			// 
			resources.ApplyResources(colOSEolDate, "colOSEolDate");
			colOSEolDate.GroupInterval = ColumnGroupInterval.DisplayText;
			colOSEolDate.ImagePadding = 3;
			colOSEolDate.Name = "colOSEolDate";
			colOSEolDate.SortMode = ColumnSortMode.Custom;
			// 
			// colAssignedGroup
			// 
			resources.ApplyResources(colAssignedGroup, "colAssignedGroup");
			colAssignedGroup.GroupInterval = ColumnGroupInterval.DisplayText;
			colAssignedGroup.ImagePadding = 3;
			colAssignedGroup.Name = "colAssignedGroup";
			colAssignedGroup.SortMode = ColumnSortMode.Custom;
			// 
			// cmMachines
			// 
			cmMachines.LinksPersistInfo.AddRange(new LinkPersistInfo[]
			{
				new LinkPersistInfo(miPatchScanWith),
				new LinkPersistInfo(miAssetScan),
				new LinkPersistInfo(miDeployMachines),
				new LinkPersistInfo(miTestPatchDeployment),
				new LinkPersistInfo(miMachineRdp),
				new LinkPersistInfo(miStandAlonePowerStatusScan),
				new LinkPersistInfo(miPower),
				new LinkPersistInfo(miCalmeRios),
				new LinkPersistInfo(miApplicationControl),
				new LinkPersistInfo(miAddToMachineGroup, true),
				new LinkPersistInfo(miRefresh, true),
				new LinkPersistInfo(miAgent),
				new LinkPersistInfo(miMachineProperties),
				new LinkPersistInfo(miDeleteMachine),
				new LinkPersistInfo(miViewScheduledTasks, true),
				new LinkPersistInfo(miUninstallScheduler),
				new LinkPersistInfo(miMachinesExportSelected, true)
			});
			cmMachines.Manager = bm;
			cmMachines.Name = "cmMachines";
			// 
			// miPatchScanWith
			// 
			resources.ApplyResources(miPatchScanWith, "miPatchScanWith");
			miPatchScanWith.Id = 23;
			miPatchScanWith.LinksPersistInfo.AddRange(new LinkPersistInfo[]
			{
				new LinkPersistInfo(miScanAllPatches),
				new LinkPersistInfo(miScanSecurityPatch)
			});
			miPatchScanWith.Name = "miPatchScanWith";
			miPatchScanWith.GetItemData += MiPatchScanWithGetItemData;
			// 
			// miScanAllPatches
			// 
			resources.ApplyResources(miScanAllPatches, "miScanAllPatches");
			miScanAllPatches.Id = 25;
			miScanAllPatches.Name = "miScanAllPatches";
			miScanAllPatches.ItemClick += MiScanWuPatchClick;
			// 
			// miScanSecurityPatch
			// 
			resources.ApplyResources(miScanSecurityPatch, "miScanSecurityPatch");
			miScanSecurityPatch.Id = 24;
			miScanSecurityPatch.Name = "miScanSecurityPatch";
			miScanSecurityPatch.ItemClick += MiScanSecurityPatchClick;
			// 
			// miAssetScan
			// 
			resources.ApplyResources(miAssetScan, "miAssetScan");
			miAssetScan.Id = 54;
			miAssetScan.LinksPersistInfo.AddRange(new LinkPersistInfo[]
			{
				new LinkPersistInfo(miMachinesFullAssetScan)
			});
			miAssetScan.Name = "miAssetScan";
			miAssetScan.GetItemData += MiAssetScanGetItemData;
			// 
			// miMachinesFullAssetScan
			// 
			resources.ApplyResources(miMachinesFullAssetScan, "miMachinesFullAssetScan");
			miMachinesFullAssetScan.Id = 55;
			miMachinesFullAssetScan.Name = "miMachinesFullAssetScan";
			miMachinesFullAssetScan.ItemClick += MiFullAssetScan;
			// 
			// miDeployMachines
			// 
			resources.ApplyResources(miDeployMachines, "miDeployMachines");
			miDeployMachines.Id = 26;
			miDeployMachines.Name = "miDeployMachines";
			miDeployMachines.ItemClick += MiDeployAllMissingMachinesClick;
			// 
			// miTestPatchDeployment
			// 
			resources.ApplyResources(miTestPatchDeployment, "miTestPatchDeployment");
			miTestPatchDeployment.Id = 27;
			miTestPatchDeployment.Name = "miTestPatchDeployment";
			miTestPatchDeployment.ItemClick += MiTestPatchDeploymentClick;
			// 
			// miMachineRdp
			// 
			resources.ApplyResources(miMachineRdp, "miMachineRdp");
			miMachineRdp.Id = 28;
			miMachineRdp.Name = "miMachineRdp";
			miMachineRdp.ItemClick += MiMachineRdpClick;
			// 
			// miStandAlonePowerStatusScan
			// 
			resources.ApplyResources(miStandAlonePowerStatusScan, "miStandAlonePowerStatusScan");
			miStandAlonePowerStatusScan.Id = 61;
			miStandAlonePowerStatusScan.Name = "miStandAlonePowerStatusScan";
			miStandAlonePowerStatusScan.ItemClick += MiPowerStatusScanClick;
			// 
			// miPower
			// 
			resources.ApplyResources(miPower, "miPower");
			miPower.Id = 29;
			miPower.LinksPersistInfo.AddRange(new LinkPersistInfo[]
			{
				new LinkPersistInfo(miPowerRestart),
				new LinkPersistInfo(miPowerShutdown),
				new LinkPersistInfo(miPowerWakeOnLan),
				new LinkPersistInfo(miPowerStateStandard, true)
			});
			miPower.Name = "miPower";
			miPower.GetItemData += MiPowerGetItemData;
			// 
			// miPowerRestart
			// 
			resources.ApplyResources(miPowerRestart, "miPowerRestart");
			miPowerRestart.Id = 30;
			miPowerRestart.Name = "miPowerRestart";
			miPowerRestart.ItemClick += MiPowerRestartClick;
			// 
			// miPowerShutdown
			// 
			resources.ApplyResources(miPowerShutdown, "miPowerShutdown");
			miPowerShutdown.Id = 31;
			miPowerShutdown.Name = "miPowerShutdown";
			miPowerShutdown.ItemClick += MiPowerShutdownClick;
			// 
			// miPowerWakeOnLan
			// 
			resources.ApplyResources(miPowerWakeOnLan, "miPowerWakeOnLan");
			miPowerWakeOnLan.Id = 32;
			miPowerWakeOnLan.Name = "miPowerWakeOnLan";
			miPowerWakeOnLan.ItemClick += MiPowerWakeOnLanClick;
			// 
			// miPowerStateStandard
			// 
			resources.ApplyResources(miPowerStateStandard, "miPowerStateStandard");
			miPowerStateStandard.Id = 34;
			miPowerStateStandard.Name = "miPowerStateStandard";
			miPowerStateStandard.ItemClick += MiPowerStateStandardClick;
			// 
			// miCalmeRios
			// 
			resources.ApplyResources(miCalmeRios, "miCalmeRios");
			miCalmeRios.Id = 35;
			miCalmeRios.LinksPersistInfo.AddRange(new LinkPersistInfo[]
			{
				new LinkPersistInfo(miCalmeRiosOpenPrompt),
				new LinkPersistInfo(miCalmeRiosRunScript)
			});
			miCalmeRios.Name = "miCalmeRios";
			// 
			// miCalmeRiosOpenPrompt
			// 
			resources.ApplyResources(miCalmeRiosOpenPrompt, "miCalmeRiosOpenPrompt");
			miCalmeRiosOpenPrompt.Id = 36;
			miCalmeRiosOpenPrompt.Name = "miCalmeRiosOpenPrompt";
			miCalmeRiosOpenPrompt.ItemClick += MiCalmeRiosOpenPromptClick;
			// 
			// miCalmeRiosRunScript
			// 
			resources.ApplyResources(miCalmeRiosRunScript, "miCalmeRiosRunScript");
			miCalmeRiosRunScript.Id = 37;
			miCalmeRiosRunScript.Name = "miCalmeRiosRunScript";
			miCalmeRiosRunScript.ItemClick += MiCalmeRiosRunScriptClick;
			// 
			// miApplicationControl
			// 
			resources.ApplyResources(miApplicationControl, "miApplicationControl");
			miApplicationControl.Id = 63;
			miApplicationControl.LinksPersistInfo.AddRange(new LinkPersistInfo[]
			{
				new LinkPersistInfo(miCollectEvents)
			});
			miApplicationControl.Name = "miApplicationControl";
			// 
			// miCollectEvents
			// 
			resources.ApplyResources(miCollectEvents, "miCollectEvents");
			miCollectEvents.Id = 62;
			miCollectEvents.Name = "miCollectEvents";
			miCollectEvents.ItemClick += MiCollectEventsClick;
			// 
			// miAddToMachineGroup
			// 
			resources.ApplyResources(miAddToMachineGroup, "miAddToMachineGroup");
			miAddToMachineGroup.Id = 38;
			miAddToMachineGroup.LinksPersistInfo.AddRange(new LinkPersistInfo[]
			{
				new LinkPersistInfo(miNewMachineGroup),
				new LinkPersistInfo(miTestMachines)
			});
			miAddToMachineGroup.Name = "miAddToMachineGroup";
			miAddToMachineGroup.GetItemData += MiAddToMachineGroupGetItemData;
			// 
			// miNewMachineGroup
			// 
			resources.ApplyResources(miNewMachineGroup, "miNewMachineGroup");
			miNewMachineGroup.Id = 39;
			miNewMachineGroup.Name = "miNewMachineGroup";
			miNewMachineGroup.ItemClick += MiNewMachineGroupClick;
			// 
			// miTestMachines
			// 
			resources.ApplyResources(miTestMachines, "miTestMachines");
			miTestMachines.Id = 40;
			miTestMachines.Name = "miTestMachines";
			miTestMachines.ItemClick += MiMachineGroupAddToTestMachines;
			// 
			// miRefresh
			// 
			resources.ApplyResources(miRefresh, "miRefresh");
			miRefresh.Id = 57;
			miRefresh.Name = "miRefresh";
			miRefresh.ItemClick += MiMachinesRefreshClick;
			// 
			// miAgent
			// 
			resources.ApplyResources(miAgent, "miAgent");
			miAgent.Id = 42;
			miAgent.LinksPersistInfo.AddRange(new LinkPersistInfo[]
			{
				new LinkPersistInfo(miAgentInstall),
				new LinkPersistInfo(bsAllAgents, true),
				new LinkPersistInfo(miAgentUninstall),
				new LinkPersistInfo(miAssignPolicy),
				new LinkPersistInfo(bsListeningAgents, true),
				new LinkPersistInfo(miCheckin),
				new LinkPersistInfo(miUpdatePatchData),
				new LinkPersistInfo(miUpdateAgentBinaries),
				new LinkPersistInfo(miClearRetryCount),
				new LinkPersistInfo(miRunTask)
			});
			miAgent.Name = "miAgent";
			miAgent.GetItemData += MiAgentGetItemData;
			// 
			// miAgentInstall
			// 
			resources.ApplyResources(miAgentInstall, "miAgentInstall");
			miAgentInstall.Id = 46;
			miAgentInstall.Name = "miAgentInstall";
			// 
			// bsAllAgents
			// 
			resources.ApplyResources(bsAllAgents, "bsAllAgents");
			bsAllAgents.Id = 66;
			bsAllAgents.ItemInMenuAppearance.Normal.FontStyleDelta = (FontStyle)resources.GetObject("bsAllAgents.ItemInMenuAppearance.Normal.FontStyleDelta");
			bsAllAgents.ItemInMenuAppearance.Normal.Options.UseFont = true;
			bsAllAgents.Name = "bsAllAgents";
			// 
			// miAgentUninstall
			// 
			resources.ApplyResources(miAgentUninstall, "miAgentUninstall");
			miAgentUninstall.Id = 47;
			miAgentUninstall.Name = "miAgentUninstall";
			miAgentUninstall.ItemClick += MiAgentUninstallClick;
			// 
			// miAssignPolicy
			// 
			resources.ApplyResources(miAssignPolicy, "miAssignPolicy");
			miAssignPolicy.Id = 48;
			miAssignPolicy.Name = "miAssignPolicy";
			// 
			// bsListeningAgents
			// 
			resources.ApplyResources(bsListeningAgents, "bsListeningAgents");
			bsListeningAgents.Id = 65;
			bsListeningAgents.ItemInMenuAppearance.Normal.FontStyleDelta = (FontStyle)resources.GetObject("bsListeningAgents.ItemInMenuAppearance.Normal.FontStyleDelta");
			bsListeningAgents.ItemInMenuAppearance.Normal.Options.UseFont = true;
			bsListeningAgents.Name = "bsListeningAgents";
			// 
			// miCheckin
			// 
			resources.ApplyResources(miCheckin, "miCheckin");
			miCheckin.Id = 49;
			miCheckin.Name = "miCheckin";
			miCheckin.ItemClick += MiCheckinClick;
			// 
			// miUpdatePatchData
			// 
			resources.ApplyResources(miUpdatePatchData, "miUpdatePatchData");
			miUpdatePatchData.Id = 50;
			miUpdatePatchData.Name = "miUpdatePatchData";
			miUpdatePatchData.ItemClick += MiUpdatePatchDataClick;
			// 
			// miUpdateAgentBinaries
			// 
			resources.ApplyResources(miUpdateAgentBinaries, "miUpdateAgentBinaries");
			miUpdateAgentBinaries.Id = 51;
			miUpdateAgentBinaries.Name = "miUpdateAgentBinaries";
			miUpdateAgentBinaries.ItemClick += MiUpdateAgentBinariesClick;
			// 
			// miClearRetryCount
			// 
			resources.ApplyResources(miClearRetryCount, "miClearRetryCount");
			miClearRetryCount.Id = 52;
			miClearRetryCount.Name = "miClearRetryCount";
			miClearRetryCount.ItemClick += MiClearRetryCountClick;
			// 
			// miRunTask
			// 
			resources.ApplyResources(miRunTask, "miRunTask");
			miRunTask.Id = 53;
			miRunTask.Name = "miRunTask";
			// 
			// miMachineProperties
			// 
			resources.ApplyResources(miMachineProperties, "miMachineProperties");
			miMachineProperties.Id = 41;
			miMachineProperties.Name = "miMachineProperties";
			miMachineProperties.ItemClick += MiMachinePropertiesClick;
			// 
			// miDeleteMachine
			// 
			resources.ApplyResources(miDeleteMachine, "miDeleteMachine");
			miDeleteMachine.Id = 56;
			miDeleteMachine.Name = "miDeleteMachine";
			miDeleteMachine.ItemClick += MiDeleteMachineClick;
			// 
			// miViewScheduledTasks
			// 
			resources.ApplyResources(miViewScheduledTasks, "miViewScheduledTasks");
			miViewScheduledTasks.Id = 58;
			miViewScheduledTasks.Name = "miViewScheduledTasks";
			miViewScheduledTasks.ItemClick += MiViewScheduledTasksItemClick;
			// 
			// miUninstallScheduler
			// 
			resources.ApplyResources(miUninstallScheduler, "miUninstallScheduler");
			miUninstallScheduler.Id = 59;
			miUninstallScheduler.Name = "miUninstallScheduler";
			miUninstallScheduler.ItemClick += MiUninstallSchedulerItemClick;
			// 
			// miMachinesExportSelected
			// 
			resources.ApplyResources(miMachinesExportSelected, "miMachinesExportSelected");
			miMachinesExportSelected.Id = 43;
			miMachinesExportSelected.Name = "miMachinesExportSelected";
			miMachinesExportSelected.ItemClick += MiMachinesExportSelectedClick;
			// 
			// bm
			// 
			bm.DockControls.Add(barDockControlTop);
			bm.DockControls.Add(barDockControlBottom);
			bm.DockControls.Add(barDockControlLeft);
			bm.DockControls.Add(barDockControlRight);
			bm.Form = this;
			bm.Items.AddRange(new BarItem[]
			{
				miPatchScanWith,
				miScanSecurityPatch,
				miScanAllPatches,
				miDeployMachines,
				miTestPatchDeployment,
				miMachineRdp,
				miPower,
				miPowerRestart,
				miPowerShutdown,
				miPowerWakeOnLan,
				miPowerStatusScan,
				miPowerStateStandard,
				miCalmeRios,
				miCalmeRiosOpenPrompt,
				miCalmeRiosRunScript,
				miAddToMachineGroup,
				miNewMachineGroup,
				miTestMachines,
				miMachineProperties,
				miAgent,
				miMachinesExportSelected,
				miAgentInstall,
				miAgentUninstall,
				miAssignPolicy,
				miCheckin,
				miUpdatePatchData,
				miUpdateAgentBinaries,
				miClearRetryCount,
				miRunTask,
				miAssetScan,
				miMachinesFullAssetScan,
				miDeleteMachine,
				miRefresh,
				miViewScheduledTasks,
				miUninstallScheduler,
				miStandAlonePowerStatusScan,
				miCollectEvents,
				miApplicationControl,
				bsListeningAgents,
				bsAllAgents
			});
			bm.MaxItemId = 67;
			// 
			// barDockControlTop
			// 
			barDockControlTop.CausesValidation = false;
			resources.ApplyResources(barDockControlTop, "barDockControlTop");
			barDockControlTop.Manager = bm;
			// 
			// barDockControlBottom
			// 
			barDockControlBottom.CausesValidation = false;
			resources.ApplyResources(barDockControlBottom, "barDockControlBottom");
			barDockControlBottom.Manager = bm;
			// 
			// barDockControlLeft
			// 
			barDockControlLeft.CausesValidation = false;
			resources.ApplyResources(barDockControlLeft, "barDockControlLeft");
			barDockControlLeft.Manager = bm;
			// 
			// barDockControlRight
			// 
			barDockControlRight.CausesValidation = false;
			resources.ApplyResources(barDockControlRight, "barDockControlRight");
			barDockControlRight.Manager = bm;
			// 
			// miPowerStatusScan
			// 
			resources.ApplyResources(miPowerStatusScan, "miPowerStatusScan");
			miPowerStatusScan.Id = 33;
			miPowerStatusScan.Name = "miPowerStatusScan";
			miPowerStatusScan.ItemClick += MiPowerStatusScanClick;
			// 
			// colAgentStateValue
			// 
			resources.ApplyResources(colAgentStateValue, "colAgentStateValue");
			colAgentStateValue.GroupInterval = ColumnGroupInterval.DisplayText;
			colAgentStateValue.ImagePadding = 3;
			colAgentStateValue.Name = "colAgentStateValue";
			colAgentStateValue.OptionsColumn.ShowInCustomizationForm = false;
			colAgentStateValue.SortMode = ColumnSortMode.Custom;
			// 
			// MachineGridView
			// 
			ttc.SetAllowHtmlText(this, (DefaultBoolean)resources.GetObject("$this.AllowHtmlText"));
			resources.ApplyResources(this, "$this");
			Controls.Add(gdMachines);
			Controls.Add(uxNoItems);
			Controls.Add(barDockControlLeft);
			Controls.Add(barDockControlRight);
			Controls.Add(barDockControlBottom);
			Controls.Add(barDockControlTop);
			Name = "MachineGridView";
			((ISupportInitialize)gdMachines).EndInit();
			((ISupportInitialize)gvMachines).EndInit();
			((ISupportInitialize)cmMachines).EndInit();
			((ISupportInitialize)bm).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
