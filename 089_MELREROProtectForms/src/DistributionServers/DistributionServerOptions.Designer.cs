using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.Data.Protect.DistributionServers;
using MELRERO.Protect.Forms.Options;
using MELRERO.Protect.Forms.Workflow;
using MELRERO.Services.Interfaces.Console.Scheduler;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.Controllers.Scheduling;
using MELRERO.UI.UserControls;
using DevExpress.Data;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;

namespace MELRERO.Protect.Forms.DistributionServers
{
	// ReSharper disable once InconsistentNaming
	internal sealed class DistributionServerOptions : OptionsPageBase
	{
		private readonly ConcurrentFastBindingList<int, DistributionServerIPRangeItem> _ranges =
			new ConcurrentFastBindingList<int, DistributionServerIPRangeItem>(f => f.UniqueId);

		private readonly ConcurrentFastBindingList<int, DistributionServerItem> _servers =
			new ConcurrentFastBindingList<int, DistributionServerItem>(f => f.UniqueId);

		private readonly DistributionServerPresenter _presenter;
		private DistributionServer _selectedServer;
		private ScheduledTaskItemGridView tlScheduledSyncs;
		private HelpProvider helpProvider;
		private STBarManager bm;
		private Bar bar1;
		private BarDockControl barDockControlTop;
		private BarDockControl barDockControlBottom;
		private BarDockControl barDockControlLeft;
		private BarDockControl barDockControlRight;
		private BarButtonItem btnSyncEdit;
		private BarButtonItem btnSyncDelete;
		private BarButtonItem btnSyncRunNow;
		private Bar bar2;
		private BarButtonItem btnRangesNew;
		private BarButtonItem btnRangesEdit;
		private BarButtonItem btnRangesDelete;
		private Bar bar3;
		private BarButtonItem btnServerNew;
		private BarButtonItem btnServerEdit;
		private BarButtonItem btnServerDelete;
		private BarButtonItem btnFileStatus;
		private BarButtonItem btnSyncAdd;
		private BarEditItem cmbSyncOptions0;
		private DevExpress.XtraEditors.Repository.RepositoryItemComboBox cmbSyncOptions;
		private BarButtonItem btnHelp;
		private STLayoutControl pnlDistroServerOptions;
		private STLayoutControlGroup root;
		private StandaloneBarDockControl tsIPRanges;
		private LayoutControlItem lcTsIPRanges;
		private STLayoutControlGroup grpIPRanges;
		private StandaloneBarDockControl tsScheduledSyncs;
		private LayoutControlItem lcTsScheduledSyncs;
		private LayoutControlItem lcTlScheduledSyncs;
		private STLayoutControlGroup grpDistributionServerSchedule;
		private StandaloneBarDockControl tsDistributionServers;
		private LayoutControlItem lcTsDistributionServers;
		private STLayoutControlGroup grpServers;
		private SplitterItem splitterItem1;
		private SplitterItem splitterItem2;
		private IPRangeGrid gdIPRanges;
		private STGridView gvIPRanges;
		private STGridColumn colRange;
		private STGridColumn colPrimary;
		private STGridColumn colSecondary;
		private LayoutControlItem lcGdIPRanges;
		private DistributionServerGrid gdDistributionServers;
		private STGridView gvDistributionServers;
		private STGridColumn colServerName;
		private STGridColumn colClientPath;
		private STGridColumn colClientCredential;
		private STGridColumn colSynchronizePath;
		private STGridColumn colSynchronizeCredential;
		private STGridColumn colPatchSync;
		private LayoutControlItem lcGdDistributionServers;

		/// <summary>
		///     Required designer variable.
		/// </summary>
		private IContainer components;

		public DistributionServerOptions()
		{
			InitializeComponent();

			btnServerNew.ItemClick += BtnServerNewClick;
			btnServerEdit.ItemClick += BtnServerEditClick;
			btnServerDelete.ItemClick += BtnServerDeleteClick;
			btnFileStatus.ItemClick += BtnFileStatusClick;
			btnSyncAdd.ItemClick += BtnAddScheduleClick;
			btnHelp.ItemClick += BtnHelpClick;
			btnSyncEdit.ItemClick += BtnEditScheduleClick;
			btnSyncDelete.ItemClick += BtnDeleteScheduleClick;
			btnSyncRunNow.ItemClick += BtnRunNowClick;
			btnRangesNew.ItemClick += BtnIPRangeNewClick;
			btnRangesEdit.ItemClick += BtnIPRangeEditClick;
			btnRangesDelete.ItemClick += BtnIPRangeDeleteClick;
		}

		internal DistributionServerOptions(DistributionServerPresenter presenter)
			: this()
		{
			_presenter = presenter;
		}

		private ComboBoxItem<SyncOperation> SelectedOperation =>
			(ComboBoxItem<SyncOperation>) cmbSyncOptions0.EditValue;

		protected override void RestrictViewByLicense()
		{
		}

		protected override void LoadLayout()
		{
			gdIPRanges.SetDefaultAppearance();
			gdIPRanges.SetDefaultColumnValues();
			gdIPRanges.BestFitColumns();
			gdIPRanges.LoadLayout(LayoutConfigurationStore.DistributionServersIPRanges);

			gdDistributionServers.SetDefaultAppearance();
			gdDistributionServers.SetDefaultColumnValues();
			gdDistributionServers.BestFitColumns();
			gdDistributionServers.LoadLayout(LayoutConfigurationStore.DistributionServers);

			pnlDistroServerOptions.LoadLayout(LayoutConfigurationStore.DistributionServerOperations);
		}

		protected override async Task OnLoadAsync()
		{
			btnFileStatus.Enabled = false;

			gdDistributionServers.MouseDoubleClick += TlDistributionServersMouseDoubleClick;
			gdDistributionServers.Bind(_servers);

			gdIPRanges.MouseDoubleClick += TlIPRangesMouseDoubleClick;
			gdIPRanges.Bind(_ranges);

			tlScheduledSyncs.SetDefaultAppearance();
			tlScheduledSyncs.SetDistributionServerSyncMode();
			tlScheduledSyncs.MouseDoubleClick += TlScheduledSyncsMouseDoubleClick;

			STBarManager.SetDefaultOptions(bar1);
			STBarManager.SetDefaultOptions(bar2);
			STBarManager.SetDefaultOptions(bar3);

			bar3.OptionsBar.UseWholeRow = false;

			await ReloadSyncSchedulesAsync().ConfigureAwait(true);
			PopulateServerList();
			PopulateIpRanges();

			_selectedServer = null;
		}

		protected override void SaveLayout()
		{
			gdDistributionServers.SaveLayout();
			gdIPRanges.SaveLayout();
			pnlDistroServerOptions.SaveLayout();
		}

		protected override void SetResources()
		{
			btnServerNew.SetImage(SvgImages.Plus);
			btnServerEdit.SetImage(SvgImages.Edit);
			btnServerDelete.SetImage(SvgImages.Delete);
			btnSyncAdd.SetImage(SvgImages.Plus);
			btnSyncEdit.SetImage(SvgImages.Edit);
			btnSyncDelete.SetImage(SvgImages.Delete);
			btnSyncRunNow.SetImage(SvgImages.Play);
			btnRangesNew.SetImage(SvgImages.Plus);
			btnRangesEdit.SetImage(SvgImages.Edit);
			btnRangesDelete.SetImage(SvgImages.Delete);

			LoadSyncTypes();

			btnHelp.SetImage(SvgImages.Help);
			helpProvider.ConfigureSource();
			helpProvider.Bind(this, HelpTopicIds.DistributionServerOptions);

			SetColumnFieldNames();
		}

		private async Task AddScheduleAsync(
			AssignScheduleState state,
			SyncOperation syncOperation,
			IEnumerable<DistributionServer> syncTargets,
			CancellationToken cancellationToken)
		{
			var newItems = new List<ScheduledTaskItem>();

			foreach (var d in syncTargets)
			{
				state.Item.EntityId = d.Id.ToString(NumberFormatInfo.InvariantInfo);

				foreach (var op in MapOperations(syncOperation, true))
				{
					// ReSharper disable once AccessToDisposedClosure
					newItems.Add(await state.Item.CreateCopyAsync(op.Item1, op.Item2, StateEventAggregator.Default, cancellationToken).ConfigureAwait(true));
				}
			}

			await AddScheduledSyncsAsync(newItems, cancellationToken).ConfigureAwait(true);
		}

		private async Task AddScheduledSyncsAsync(
			IReadOnlyCollection<ScheduledTaskItem> newItems,
			CancellationToken cancellationToken)
		{
			await SynchronizationServiceController.AddScheduledSyncsAsync(newItems, StateEventAggregator.Default, cancellationToken)
				.ConfigureAwait(true);
			await ReloadSyncSchedulesAsync(cancellationToken).ConfigureAwait(true);
		}

		private async void BtnAddScheduleClick(object sender, EventArgs e)
		{
			var selectedOperation = SelectedOperation;
			var state = await AssignScheduleState.CreateAsync(FormResources.PrefixScheduledSync + selectedOperation.VisibleText, CancellationToken.None).ConfigureAwait(true);
			state.AllowHourlyScheduling = true;

			using (var assignForm = new AssignSchedule(state))
			{
				assignForm.ShowDialog(this);
			}

			if (state.Result != DialogResult.Cancel)
			{
				state.Item.ScheduledTaskDto.Description = selectedOperation.VisibleText;

				await AddScheduleAsync(state, selectedOperation.Value, SelectOnlySyncServers(GetSelectedServers()), CancellationToken.None).ConfigureAwait(true);
			}
		}

		private async void BtnDeleteScheduleClick(object sender, ItemClickEventArgs e)
		{
			var items = tlScheduledSyncs.GetSelected();

			if (items.Count == 0)
			{
				return;
			}

			if (STMessageBox.ShowDeleteQuestion(FindForm(), FormResources.PromptDeleteSyncSchedules, FormResources.Delete) == DialogResult.Yes)
			{
				await SynchronizationServiceController.RemoveScheduledSyncsAsync(items).AddOnFaulted(StateEventAggregator.Default).ConfigureAwait(true);
				await ReloadSyncSchedulesAsync().ConfigureAwait(true);
			}
		}

		private async void BtnEditScheduleClick(object sender, ItemClickEventArgs e)
		{
			var selectedItem = tlScheduledSyncs.GetSelected().FirstOrDefault();

			if (selectedItem == null)
			{
				return;
			}

			var state = new AssignScheduleState(selectedItem, FormResources.PrefixScheduledSync + selectedItem.Description);
			state.AllowHourlyScheduling = true;

			using (var assignForm = new AssignSchedule(state))
			{
				assignForm.ShowDialog(this);
			}

			if (state.Result != DialogResult.Cancel)
			{
				await SynchronizationServiceController.UpdateScheduledOperationsAsync(new[] {selectedItem}, StateEventAggregator.Default)
					.AddOnFaulted(StateEventAggregator.Default).ConfigureAwait(true);

				await ReloadSyncSchedulesAsync().ConfigureAwait(true);
			}
		}

		private async void BtnFileStatusClick(object sender, ItemClickEventArgs e)
		{
			var options = await ConsoleOptionsController.LoadDeploymentOptionsAsync().ConfigureAwait(true);

			DistributionServerPresenter.ShowFileFileStatusReport(this, options, SelectOnlySyncServers(GetSelectedServers()));
		}

		private void BtnHelpClick(object sender, ItemClickEventArgs e)
		{
			HelpController.ShowHelp(HelpTopicIds.DistributionServerOptions);
		}

		private async void BtnIPRangeDeleteClick(object sender, ItemClickEventArgs e)
		{
			var selection = GetSelectedRanges();

			if (selection.Count == 0)
			{
				return;
			}

			var firstDrive = selection.First();

			if (_presenter.TryGetRangeById(firstDrive.UniqueId, out var ipRange))
			{
				// ReSharper disable once AccessToDisposedClosure
				await MultiUserPresenter.TrySaveAsync(
					this,
					async () => await _presenter.DeleteIPRangeAsync(this, ipRange, CancellationToken.None).ConfigureAwait(true),
					FormResources.DistributionServer,
					ipRange.ToString()).ConfigureAwait(true);
			}

			await RefreshViewAsync(CancellationToken.None).ConfigureAwait(true);
		}

		private async void BtnIPRangeEditClick(object sender, ItemClickEventArgs e)
		{
			var selection = GetSelectedRanges();

			if (selection.Count == 0)
			{
				return;
			}

			using (var editor = new DistributionServerIPRangeEditor(_presenter, selection.First().UniqueId))
			{
				editor.ShowDialog(this);
			}

			await RefreshViewAsync(CancellationToken.None).ConfigureAwait(true);
		}

		private async void BtnIPRangeNewClick(object sender, ItemClickEventArgs e)
		{
			using (var editor = new DistributionServerIPRangeEditor(_presenter, -1))
			{
				editor.ShowDialog(this);
			}

			await RefreshViewAsync(CancellationToken.None).ConfigureAwait(true);
		}

		private async void BtnRunNowClick(object sender, ItemClickEventArgs e)
		{
			var selection = tlScheduledSyncs.GetSelected();

			if (selection.Count == 0)
			{
				return;
			}

			try
			{
				await SynchronizationServiceController.RunNowAsync(selection).ConfigureAwait(true);
			}
			catch (Exception ex)
			{
				if (ex.IsCritical())
				{
					throw;
				}

				StateEventAggregator.Publish(new DelegatedExceptionMessage(ex));
				return;
			}

			StateEventAggregator.Publish(new Notification(FormResources.DistributionServerSyncWillCompleteInTheBackground, FormResources.SynchronizeDistributionServers, SvgImages.Sync));
		}

		private async void BtnServerDeleteClick(object sender, ItemClickEventArgs e)
		{
			var selected = GetSelectedServers();

			if (selected.Count == 0)
			{
				return;
			}

			var server = selected.First().Data;
			var serverId = server.Id;
			var deletedServer = false;

			await MultiUserPresenter.TrySaveAsync(
				this,
				async () =>
				{
					var result = await _presenter.DeleteServerAsync(this, server, CancellationToken.None).ConfigureAwait(true);
					deletedServer = result;
				},
				FormResources.DistributionServer,
				server.Name).ConfigureAwait(true);

			if (!deletedServer)
			{
				return;
			}

			var scheduledTasks = (await SynchronizationServiceController.FindSyncScheduledSyncsAsync(StateEventAggregator.Default,CancellationToken.None)
					.ConfigureAwait(true))
				.Where(t => int.Parse(t.EntityId, NumberStyles.Integer, NumberFormatInfo.InvariantInfo) == serverId)
				.ToArray();

			if (scheduledTasks.Length != 0)
			{
				await SynchronizationServiceController.RemoveScheduledSyncsAsync(scheduledTasks).AddOnFaulted(StateEventAggregator.Default)
					.ConfigureAwait(true);
			}

			await RefreshViewAsync(CancellationToken.None).ConfigureAwait(true);
		}

		private async void BtnServerEditClick(object sender, ItemClickEventArgs e)
		{
			var selected = GetSelectedServers();

			if (selected.Count == 0)
			{
				return;
			}

			var currentSelection = selected.First();

			// update copy
			await _presenter.ReloadDataAsync(CancellationToken.None).ConfigureAwait(true);
			_selectedServer = _presenter.FindServerById(currentSelection.Id);

			if (_selectedServer == null)
			{
				STMessageBox.ShowError(
					this,
					FormResources.DistributionServerDeletedByAnotherUser,
					FormResources.DistributionServerConfiguration,
					string.Format(CultureInfo.CurrentCulture, FormResources.DistributionServerWasDeleted_1, currentSelection.Name));
				await RefreshViewAsync(CancellationToken.None).ConfigureAwait(true);
				return;
			}

			using (var editor = new DistributionServerEditor(_presenter, _selectedServer))
			{
				editor.ShowDialog(this);
			}

			await RefreshViewAsync(CancellationToken.None).ConfigureAwait(true);
		}

		private async void BtnServerNewClick(object sender, ItemClickEventArgs e)
		{
			_selectedServer = new DistributionServer();

			using (var editor = new DistributionServerEditor(_presenter, _selectedServer))
			{
				editor.ShowDialog(this);
			}

			await RefreshViewAsync(CancellationToken.None).ConfigureAwait(true);
		}

		private IReadOnlyCollection<DistributionServerIPRangeItem> GetSelectedRanges()
		{
			return gdIPRanges.GetSelectedEntities<int, DistributionServerIPRangeItem>();
		}

		private IReadOnlyCollection<DistributionServerItem> GetSelectedServers()
		{
			return gdDistributionServers.GetSelectedEntities<int, DistributionServerItem>();
		}

		private void GvDistributionServersCustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
		{
			gdDistributionServers.CustomDrawCell(e);
		}

		private void GvDistributionServersCustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e)
		{
			gdDistributionServers.CustomDrawGroupRow(e);
		}

		private void LoadSyncTypes()
		{
			cmbSyncOptions.BeginUpdate();

			cmbSyncOptions.Items.Add(new ComboBoxItem<SyncOperation>(SyncOperation.PatchDefinitions.ToLocalizedString(), SyncOperation.PatchDefinitions));
			cmbSyncOptions.Items.Add(new ComboBoxItem<SyncOperation>(SyncOperation.SyncPatches.ToLocalizedString(), SyncOperation.SyncPatches));
			cmbSyncOptions.Items.Add(new ComboBoxItem<SyncOperation>(SyncOperation.PatchDefinitionsAndPatches.ToLocalizedString(), SyncOperation.All));
			cmbSyncOptions0.EditValue = cmbSyncOptions.Items[0];

			cmbSyncOptions.EndUpdate();
		}

		private static List<Tuple<ScheduledOperationDto, string>> MapOperations(
			SyncOperation syncOperation,
			bool includeSyncPatches)
		{
			var operations = new List<Tuple<ScheduledOperationDto, string>>();

			switch (syncOperation)
			{
				case SyncOperation.PatchDefinitions:
				case SyncOperation.All:
				case SyncOperation.PatchDefinitionsAndPatches:
					operations.Add(Tuple.Create(ScheduledOperationDto.SynchronizeDistributionServer, SyncOperation.PatchDefinitions.ToLocalizedString()));
					break;
			}

			if (includeSyncPatches)
			{
				switch (syncOperation)
				{
					case SyncOperation.SyncPatches:
					case SyncOperation.All:
					case SyncOperation.PatchDefinitionsAndPatches:
						operations.Add(Tuple.Create(ScheduledOperationDto.DistributedCatalogUpdate, SyncOperation.SyncPatches.ToLocalizedString()));
						break;
				}
			}

			return operations;
		}

		private void PopulateIpRanges()
		{
			var ranges = _presenter.SelectIPRangesForView();
			gvIPRanges.SelectionChanged -= TlIPRangesSelectionChanged;
			SetBindingValues(gdIPRanges, _ranges, ranges);
			gvIPRanges.SelectionChanged += TlIPRangesSelectionChanged;
			UpdateViewRanges();
		}

		private void PopulateServerList()
		{
			var servers = _presenter.SelectServersForView();

			gvDistributionServers.SelectionChanged -= TlDistributionServersSelectionChanged;
			SetBindingValues(gdDistributionServers, _servers, servers);
			gvDistributionServers.SelectionChanged += TlDistributionServersSelectionChanged;
			UpdateViewServers();
		}

		private async Task RefreshViewAsync(CancellationToken cancellationToken)
		{
			await _presenter.ReloadDataAsync(cancellationToken).ConfigureAwait(true);

			if (_presenter.IsModelNull)
			{
				UserPrompt.InformServiceCannotBeReach(this, Text);
				return;
			}

			await ReloadSyncSchedulesAsync(cancellationToken).ConfigureAwait(true);

			PopulateServerList();
			gvDistributionServers.ClearSelection();
			gdDistributionServers.SelectFirstRow();
			UpdateViewServers();

			PopulateIpRanges();
			gvIPRanges.ClearSelection();
			gdIPRanges.SelectFirstRow();
			UpdateViewRanges();
		}

		private async Task ReloadSyncSchedulesAsync(CancellationToken cancellationToken = default)
		{
			tlScheduledSyncs.Bind(await SynchronizationServiceController.FindSyncScheduledSyncsAsync(StateEventAggregator.Default, cancellationToken).ConfigureAwait(true));
		}

		private IReadOnlyList<DistributionServer> SelectOnlySyncServers(IEnumerable<DistributionServerItem> servers)
		{
			return _presenter.SelectOnlySyncServers(servers);
		}

		private void SetColumnFieldNames()
		{
			colServerName.FieldName = nameof(DistributionServerItem.Name);
			colClientPath.FieldName = nameof(DistributionServerItem.ClientPath);
			colClientCredential.FieldName = nameof(DistributionServerItem.ClientCredentialName);
			colSynchronizePath.FieldName = nameof(DistributionServerItem.SynchronizePath);
			colSynchronizeCredential.FieldName = nameof(DistributionServerItem.SynchronizeCredentialName);
			colPatchSync.FieldName = nameof(DistributionServerItem.AutoSync);
			colRange.FieldName = nameof(DistributionServerIPRangeItem.Range);
			colPrimary.FieldName = nameof(DistributionServerIPRangeItem.Primary);
			colSecondary.FieldName = nameof(DistributionServerIPRangeItem.Secondary);
		}

		private void TlDistributionServersMouseDoubleClick(object sender, MouseEventArgs e)
		{
			if (!gdDistributionServers.IsDoubleClickable(e))
			{
				return;
			}

			btnServerEdit.PerformClick();
		}

		private void TlDistributionServersSelectionChanged(object sender, EventArgs e)
		{
			UpdateViewServers();
		}

		private void TlIPRangesMouseDoubleClick(object sender, MouseEventArgs e)
		{
			if (!gdIPRanges.IsDoubleClickable(e))
			{
				return;
			}

			btnRangesEdit.PerformClick();
		}

		private void TlIPRangesSelectionChanged(object sender, EventArgs e)
		{
			UpdateViewRanges();
		}

		private void TlScheduledSelectionChanged(object sender, EventArgs e)
		{
			var selection = tlScheduledSyncs.GetSelected();

			btnSyncEdit.Enabled = selection.Count == 1;
			btnSyncRunNow.Enabled = selection.Count > 0;
			btnSyncDelete.Enabled = selection.Count > 0;
		}

		private void TlScheduledSyncsMouseDoubleClick(object sender, MouseEventArgs e)
		{
			if (!tlScheduledSyncs.IsDoubleClickable(e))
			{
				return;
			}

			if (e.Button == MouseButtons.Left && btnSyncEdit.Enabled)
			{
				btnSyncEdit.PerformClick();
			}
		}

		private void UpdateViewRanges()
		{
			var selection = GetSelectedRanges();
			var enabled = selection.Count == 1;

			btnRangesEdit.Enabled = enabled;
			btnRangesDelete.Enabled = enabled;
		}

		private void UpdateViewServers()
		{
			var selection = GetSelectedServers();
			var syncServers = SelectOnlySyncServers(selection);
			var singleSelection = selection.Count == 1;

			btnServerEdit.Enabled = singleSelection;
			btnServerDelete.Enabled = singleSelection;

			var fileOptionsEnabled = syncServers.Count > 0;
			btnFileStatus.Enabled = fileOptionsEnabled;
			btnSyncAdd.Enabled = fileOptionsEnabled;
		}

		/// <summary>
		///     Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				tlScheduledSyncs.MouseDoubleClick -= TlScheduledSyncsMouseDoubleClick;
				components?.Dispose();
			}

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new Container();
			var resources = new ComponentResourceManager(typeof(DistributionServerOptions));
			tlScheduledSyncs = new ScheduledTaskItemGridView();
			helpProvider = new HelpProvider();
			pnlDistroServerOptions = new STLayoutControl();
			gdDistributionServers = new DistributionServerGrid();
			gvDistributionServers = new STGridView();
			colServerName = new STGridColumn();
			colClientPath = new STGridColumn();
			colClientCredential = new STGridColumn();
			colSynchronizePath = new STGridColumn();
			colSynchronizeCredential = new STGridColumn();
			colPatchSync = new STGridColumn();
			bm = new STBarManager(components);
			bar1 = new Bar();
			btnSyncEdit = new BarButtonItem();
			btnSyncDelete = new BarButtonItem();
			btnSyncRunNow = new BarButtonItem();
			tsScheduledSyncs = new StandaloneBarDockControl();
			bar2 = new Bar();
			btnRangesNew = new BarButtonItem();
			btnRangesEdit = new BarButtonItem();
			btnRangesDelete = new BarButtonItem();
			tsIPRanges = new StandaloneBarDockControl();
			bar3 = new Bar();
			btnServerNew = new BarButtonItem();
			btnServerEdit = new BarButtonItem();
			btnServerDelete = new BarButtonItem();
			btnFileStatus = new BarButtonItem();
			btnSyncAdd = new BarButtonItem();
			cmbSyncOptions0 = new BarEditItem();
			cmbSyncOptions = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
			btnHelp = new BarButtonItem();
			tsDistributionServers = new StandaloneBarDockControl();
			barDockControlTop = new BarDockControl();
			barDockControlBottom = new BarDockControl();
			barDockControlLeft = new BarDockControl();
			barDockControlRight = new BarDockControl();
			gdIPRanges = new IPRangeGrid();
			gvIPRanges = new STGridView();
			colRange = new STGridColumn();
			colPrimary = new STGridColumn();
			colSecondary = new STGridColumn();
			root = new STLayoutControlGroup();
			grpServers = new STLayoutControlGroup();
			lcTsDistributionServers = new LayoutControlItem();
			lcGdDistributionServers = new LayoutControlItem();
			grpDistributionServerSchedule = new STLayoutControlGroup();
			lcTsScheduledSyncs = new LayoutControlItem();
			lcTlScheduledSyncs = new LayoutControlItem();
			grpIPRanges = new STLayoutControlGroup();
			lcTsIPRanges = new LayoutControlItem();
			lcGdIPRanges = new LayoutControlItem();
			splitterItem1 = new SplitterItem();
			splitterItem2 = new SplitterItem();
			((ISupportInitialize) pnlDistroServerOptions).BeginInit();
			pnlDistroServerOptions.SuspendLayout();
			((ISupportInitialize) gdDistributionServers).BeginInit();
			((ISupportInitialize) gvDistributionServers).BeginInit();
			((ISupportInitialize) bm).BeginInit();
			((ISupportInitialize) cmbSyncOptions).BeginInit();
			((ISupportInitialize) gdIPRanges).BeginInit();
			((ISupportInitialize) gvIPRanges).BeginInit();
			((ISupportInitialize) root).BeginInit();
			((ISupportInitialize) grpServers).BeginInit();
			((ISupportInitialize) lcTsDistributionServers).BeginInit();
			((ISupportInitialize) lcGdDistributionServers).BeginInit();
			((ISupportInitialize) grpDistributionServerSchedule).BeginInit();
			((ISupportInitialize) lcTsScheduledSyncs).BeginInit();
			((ISupportInitialize) lcTlScheduledSyncs).BeginInit();
			((ISupportInitialize) grpIPRanges).BeginInit();
			((ISupportInitialize) lcTsIPRanges).BeginInit();
			((ISupportInitialize) lcGdIPRanges).BeginInit();
			((ISupportInitialize) splitterItem1).BeginInit();
			((ISupportInitialize) splitterItem2).BeginInit();
			SuspendLayout();
			// 
			// tlScheduledSyncs
			// 
			resources.ApplyResources(tlScheduledSyncs, "tlScheduledSyncs");
			tlScheduledSyncs.Name = "tlScheduledSyncs";
			tlScheduledSyncs.SelectionChanged += TlScheduledSelectionChanged;
			// 
			// pnlDistroServerOptions
			// 
			pnlDistroServerOptions.AllowCustomization = false;
			pnlDistroServerOptions.Controls.Add(gdDistributionServers);
			pnlDistroServerOptions.Controls.Add(gdIPRanges);
			pnlDistroServerOptions.Controls.Add(tsDistributionServers);
			pnlDistroServerOptions.Controls.Add(tsScheduledSyncs);
			pnlDistroServerOptions.Controls.Add(tlScheduledSyncs);
			pnlDistroServerOptions.Controls.Add(tsIPRanges);
			resources.ApplyResources(pnlDistroServerOptions, "pnlDistroServerOptions");
			pnlDistroServerOptions.Name = "pnlDistroServerOptions";
			pnlDistroServerOptions.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(928, 189, 250, 350);
			pnlDistroServerOptions.Root = root;
			helpProvider.SetShowHelp(pnlDistroServerOptions, (bool) resources.GetObject("pnlDistroServerOptions.ShowHelp"));
			// 
			// gdDistributionServers
			// 
			resources.ApplyResources(gdDistributionServers, "gdDistributionServers");
			gdDistributionServers.MainView = gvDistributionServers;
			gdDistributionServers.MenuManager = bm;
			gdDistributionServers.Name = "gdDistributionServers";
			gdDistributionServers.ViewCollection.AddRange(new BaseView[] {gvDistributionServers});
			// 
			// gvDistributionServers
			// 
			gvDistributionServers.Columns.AddRange(new GridColumn[]
			{
				colServerName,
				colClientPath,
				colClientCredential,
				colSynchronizePath,
				colSynchronizeCredential,
				colPatchSync
			});
			gvDistributionServers.GridControl = gdDistributionServers;
			gvDistributionServers.Name = "gvDistributionServers";
			gvDistributionServers.OptionsView.ShowGroupPanel = false;
			gvDistributionServers.CustomDrawCell += GvDistributionServersCustomDrawCell;
			gvDistributionServers.CustomDrawGroupRow += GvDistributionServersCustomDrawGroupRow;
			// 
			// colServerName
			// 
			resources.ApplyResources(colServerName, "colServerName");
			colServerName.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
			colServerName.Name = "colServerName";
			colServerName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
			// 
			// colClientPath
			// 
			resources.ApplyResources(colClientPath, "colClientPath");
			colClientPath.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
			colClientPath.Name = "colClientPath";
			colClientPath.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
			// 
			// colClientCredential
			// 
			resources.ApplyResources(colClientCredential, "colClientCredential");
			colClientCredential.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
			colClientCredential.Name = "colClientCredential";
			colClientCredential.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
			// 
			// colSynchronizePath
			// 
			resources.ApplyResources(colSynchronizePath, "colSynchronizePath");
			colSynchronizePath.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
			colSynchronizePath.Name = "colSynchronizePath";
			colSynchronizePath.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
			// 
			// colSynchronizeCredential
			// 
			resources.ApplyResources(colSynchronizeCredential, "colSynchronizeCredential");
			colSynchronizeCredential.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
			colSynchronizeCredential.Name = "colSynchronizeCredential";
			colSynchronizeCredential.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
			// 
			// colPatchSync
			// 
			resources.ApplyResources(colPatchSync, "colPatchSync");
			colPatchSync.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
			colPatchSync.Name = "colPatchSync";
			colPatchSync.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
			// 
			// bm
			// 
			bm.Bars.AddRange(new[] {bar1, bar2, bar3});
			bm.DockControls.Add(barDockControlTop);
			bm.DockControls.Add(barDockControlBottom);
			bm.DockControls.Add(barDockControlLeft);
			bm.DockControls.Add(barDockControlRight);
			bm.DockControls.Add(tsIPRanges);
			bm.DockControls.Add(tsScheduledSyncs);
			bm.DockControls.Add(tsDistributionServers);
			bm.Form = this;
			bm.Items.AddRange(new BarItem[]
			{
				btnSyncEdit,
				btnSyncDelete,
				btnSyncRunNow,
				btnRangesNew,
				btnRangesEdit,
				btnRangesDelete,
				btnServerNew,
				btnServerEdit,
				btnServerDelete,
				btnFileStatus,
				btnSyncAdd,
				cmbSyncOptions0,
				btnHelp
			});
			bm.MaxItemId = 13;
			bm.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {cmbSyncOptions});
			// 
			// bar1
			// 
			bar1.BarName = "||";
			bar1.DockCol = 0;
			bar1.DockRow = 0;
			bar1.DockStyle = BarDockStyle.Standalone;
			bar1.FloatLocation = new Point(592, 443);
			bar1.LinksPersistInfo.AddRange(new[]
			{
				new LinkPersistInfo(BarLinkUserDefines.PaintStyle, btnSyncEdit, BarItemPaintStyle.CaptionGlyph),
				new LinkPersistInfo(BarLinkUserDefines.PaintStyle, btnSyncDelete, BarItemPaintStyle.CaptionGlyph),
				new LinkPersistInfo(BarLinkUserDefines.PaintStyle, btnSyncRunNow, "", true, true, true, 0, null, BarItemPaintStyle.CaptionGlyph)
			});
			bar1.OptionsBar.AllowQuickCustomization = false;
			bar1.OptionsBar.DisableClose = true;
			bar1.OptionsBar.DisableCustomization = true;
			bar1.OptionsBar.DrawDragBorder = false;
			bar1.OptionsBar.UseWholeRow = true;
			bar1.StandaloneBarDockControl = tsScheduledSyncs;
			resources.ApplyResources(bar1, "bar1");
			// 
			// btnSyncEdit
			// 
			resources.ApplyResources(btnSyncEdit, "btnSyncEdit");
			btnSyncEdit.Enabled = false;
			btnSyncEdit.Id = 0;
			btnSyncEdit.Name = "btnSyncEdit";
			// 
			// btnSyncDelete
			// 
			resources.ApplyResources(btnSyncDelete, "btnSyncDelete");
			btnSyncDelete.Enabled = false;
			btnSyncDelete.Id = 1;
			btnSyncDelete.Name = "btnSyncDelete";
			// 
			// btnSyncRunNow
			// 
			resources.ApplyResources(btnSyncRunNow, "btnSyncRunNow");
			btnSyncRunNow.Enabled = false;
			btnSyncRunNow.Id = 2;
			btnSyncRunNow.Name = "btnSyncRunNow";
			// 
			// tsScheduledSyncs
			// 
			tsScheduledSyncs.CausesValidation = false;
			resources.ApplyResources(tsScheduledSyncs, "tsScheduledSyncs");
			tsScheduledSyncs.Manager = bm;
			tsScheduledSyncs.Name = "tsScheduledSyncs";
			// 
			// bar2
			// 
			bar2.BarName = "||";
			bar2.DockCol = 0;
			bar2.DockRow = 0;
			bar2.DockStyle = BarDockStyle.Standalone;
			bar2.FloatLocation = new Point(702, 709);
			bar2.LinksPersistInfo.AddRange(new[]
			{
				new LinkPersistInfo(BarLinkUserDefines.PaintStyle, btnRangesNew, BarItemPaintStyle.CaptionGlyph),
				new LinkPersistInfo(BarLinkUserDefines.PaintStyle, btnRangesEdit, BarItemPaintStyle.CaptionGlyph),
				new LinkPersistInfo(BarLinkUserDefines.PaintStyle, btnRangesDelete, BarItemPaintStyle.CaptionGlyph)
			});
			bar2.OptionsBar.AllowQuickCustomization = false;
			bar2.OptionsBar.DisableClose = true;
			bar2.OptionsBar.DisableCustomization = true;
			bar2.OptionsBar.DrawDragBorder = false;
			bar2.OptionsBar.UseWholeRow = true;
			bar2.StandaloneBarDockControl = tsIPRanges;
			resources.ApplyResources(bar2, "bar2");
			// 
			// btnRangesNew
			// 
			resources.ApplyResources(btnRangesNew, "btnRangesNew");
			btnRangesNew.Id = 3;
			btnRangesNew.Name = "btnRangesNew";
			// 
			// btnRangesEdit
			// 
			resources.ApplyResources(btnRangesEdit, "btnRangesEdit");
			btnRangesEdit.Enabled = false;
			btnRangesEdit.Id = 4;
			btnRangesEdit.Name = "btnRangesEdit";
			// 
			// btnRangesDelete
			// 
			resources.ApplyResources(btnRangesDelete, "btnRangesDelete");
			btnRangesDelete.Enabled = false;
			btnRangesDelete.Id = 5;
			btnRangesDelete.Name = "btnRangesDelete";
			// 
			// tsIPRanges
			// 
			tsIPRanges.CausesValidation = false;
			resources.ApplyResources(tsIPRanges, "tsIPRanges");
			tsIPRanges.Manager = bm;
			tsIPRanges.Name = "tsIPRanges";
			// 
			// bar3
			// 
			bar3.BarName = "||";
			bar3.DockCol = 0;
			bar3.DockRow = 0;
			bar3.DockStyle = BarDockStyle.Standalone;
			bar3.FloatLocation = new Point(348, 219);
			bar3.LinksPersistInfo.AddRange(new[]
			{
				new LinkPersistInfo(BarLinkUserDefines.PaintStyle, btnServerNew, BarItemPaintStyle.CaptionGlyph),
				new LinkPersistInfo(BarLinkUserDefines.PaintStyle, btnServerEdit, BarItemPaintStyle.CaptionGlyph),
				new LinkPersistInfo(BarLinkUserDefines.PaintStyle, btnServerDelete, BarItemPaintStyle.CaptionGlyph),
				new LinkPersistInfo(BarLinkUserDefines.PaintStyle, btnFileStatus, "", true, true, true, 0, null, BarItemPaintStyle.CaptionGlyph),
				new LinkPersistInfo(BarLinkUserDefines.PaintStyle, btnSyncAdd, "", true, true, true, 0, null, BarItemPaintStyle.CaptionGlyph),
				new LinkPersistInfo(cmbSyncOptions0),
				new LinkPersistInfo(btnHelp)
			});
			bar3.OptionsBar.AllowQuickCustomization = false;
			bar3.OptionsBar.DisableClose = true;
			bar3.OptionsBar.DisableCustomization = true;
			bar3.OptionsBar.DrawDragBorder = false;
			bar3.OptionsBar.MultiLine = true;
			bar3.OptionsBar.UseWholeRow = true;
			bar3.StandaloneBarDockControl = tsDistributionServers;
			resources.ApplyResources(bar3, "bar3");
			// 
			// btnServerNew
			// 
			resources.ApplyResources(btnServerNew, "btnServerNew");
			btnServerNew.Id = 6;
			btnServerNew.Name = "btnServerNew";
			// 
			// btnServerEdit
			// 
			resources.ApplyResources(btnServerEdit, "btnServerEdit");
			btnServerEdit.Enabled = false;
			btnServerEdit.Id = 7;
			btnServerEdit.Name = "btnServerEdit";
			// 
			// btnServerDelete
			// 
			resources.ApplyResources(btnServerDelete, "btnServerDelete");
			btnServerDelete.Enabled = false;
			btnServerDelete.Id = 8;
			btnServerDelete.Name = "btnServerDelete";
			// 
			// btnFileStatus
			// 
			resources.ApplyResources(btnFileStatus, "btnFileStatus");
			btnFileStatus.Enabled = false;
			btnFileStatus.Id = 9;
			btnFileStatus.Name = "btnFileStatus";
			// 
			// btnSyncAdd
			// 
			resources.ApplyResources(btnSyncAdd, "btnSyncAdd");
			btnSyncAdd.Id = 10;
			btnSyncAdd.Name = "btnSyncAdd";
			// 
			// cmbSyncOptions0
			// 
			resources.ApplyResources(cmbSyncOptions0, "cmbSyncOptions0");
			cmbSyncOptions0.Edit = cmbSyncOptions;
			cmbSyncOptions0.Id = 11;
			cmbSyncOptions0.Name = "cmbSyncOptions0";
			// 
			// cmbSyncOptions
			// 
			resources.ApplyResources(cmbSyncOptions, "cmbSyncOptions");
			cmbSyncOptions.Buttons.AddRange(new[]
			{
				new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines) resources.GetObject("cmbSyncOptions.Buttons"))
			});
			cmbSyncOptions.Name = "cmbSyncOptions";
			cmbSyncOptions.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			// 
			// btnHelp
			// 
			btnHelp.Alignment = BarItemLinkAlignment.Right;
			btnHelp.Id = 12;
			btnHelp.Name = "btnHelp";
			// 
			// tsDistributionServers
			// 
			tsDistributionServers.CausesValidation = false;
			resources.ApplyResources(tsDistributionServers, "tsDistributionServers");
			tsDistributionServers.Manager = bm;
			tsDistributionServers.Name = "tsDistributionServers";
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
			// gdIPRanges
			// 
			resources.ApplyResources(gdIPRanges, "gdIPRanges");
			gdIPRanges.MainView = gvIPRanges;
			gdIPRanges.MenuManager = bm;
			gdIPRanges.Name = "gdIPRanges";
			gdIPRanges.ViewCollection.AddRange(new BaseView[] {gvIPRanges});
			// 
			// gvIPRanges
			// 
			gvIPRanges.Columns.AddRange(new GridColumn[] {colRange, colPrimary, colSecondary});
			gvIPRanges.GridControl = gdIPRanges;
			gvIPRanges.Name = "gvIPRanges";
			gvIPRanges.OptionsView.ShowGroupPanel = false;
			// 
			// colRange
			// 
			resources.ApplyResources(colRange, "colRange");
			colRange.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
			colRange.Name = "colRange";
			colRange.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
			// 
			// colPrimary
			// 
			resources.ApplyResources(colPrimary, "colPrimary");
			colPrimary.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
			colPrimary.Name = "colPrimary";
			colPrimary.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
			// 
			// colSecondary
			// 
			resources.ApplyResources(colSecondary, "colSecondary");
			colSecondary.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
			colSecondary.Name = "colSecondary";
			colSecondary.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
			// 
			// root
			// 
			root.AppearanceGroup.FontStyleDelta = (FontStyle) resources.GetObject("root.AppearanceGroup.FontStyleDelta");
			root.AppearanceGroup.Options.UseFont = true;
			resources.ApplyResources(root, "root");
			root.Items.AddRange(new BaseLayoutItem[]
			{
				grpServers,
				grpDistributionServerSchedule,
				grpIPRanges,
				splitterItem1,
				splitterItem2
			});
			root.Name = "Root";
			root.Size = new Size(908, 805);
			// 
			// grpServers
			// 
			resources.ApplyResources(grpServers, "grpServers");
			grpServers.Items.AddRange(new BaseLayoutItem[] {lcTsDistributionServers, lcGdDistributionServers});
			grpServers.Location = new Point(0, 0);
			grpServers.Name = "grpServers";
			grpServers.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			grpServers.Size = new Size(890, 211);
			grpServers.TextVisible = false;
			// 
			// lcTsDistributionServers
			// 
			lcTsDistributionServers.Control = tsDistributionServers;
			lcTsDistributionServers.Location = new Point(0, 0);
			lcTsDistributionServers.Name = "lcTsDistributionServers";
			lcTsDistributionServers.Size = new Size(884, 24);
			lcTsDistributionServers.TextSize = new Size(0, 0);
			lcTsDistributionServers.TextVisible = false;
			// 
			// lcGdDistributionServers
			// 
			lcGdDistributionServers.Control = gdDistributionServers;
			lcGdDistributionServers.Location = new Point(0, 24);
			lcGdDistributionServers.Name = "lcGdDistributionServers";
			lcGdDistributionServers.Size = new Size(884, 181);
			lcGdDistributionServers.TextSize = new Size(0, 0);
			lcGdDistributionServers.TextVisible = false;
			// 
			// grpDistributionServerSchedule
			// 
			resources.ApplyResources(grpDistributionServerSchedule, "grpDistributionServerSchedule");
			grpDistributionServerSchedule.Items.AddRange(new BaseLayoutItem[] {lcTsScheduledSyncs, lcTlScheduledSyncs});
			grpDistributionServerSchedule.Location = new Point(0, 221);
			grpDistributionServerSchedule.Name = "grpDistributionServerSchedule";
			grpDistributionServerSchedule.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			grpDistributionServerSchedule.Size = new Size(890, 248);
			// 
			// lcTsScheduledSyncs
			// 
			lcTsScheduledSyncs.Control = tsScheduledSyncs;
			lcTsScheduledSyncs.Location = new Point(0, 0);
			lcTsScheduledSyncs.Name = "lcTsScheduledSyncs";
			lcTsScheduledSyncs.Size = new Size(886, 24);
			lcTsScheduledSyncs.TextSize = new Size(0, 0);
			lcTsScheduledSyncs.TextVisible = false;
			// 
			// lcTlScheduledSyncs
			// 
			lcTlScheduledSyncs.Control = tlScheduledSyncs;
			lcTlScheduledSyncs.Location = new Point(0, 24);
			lcTlScheduledSyncs.Name = "lcTlScheduledSyncs";
			lcTlScheduledSyncs.Size = new Size(886, 198);
			lcTlScheduledSyncs.TextSize = new Size(0, 0);
			lcTlScheduledSyncs.TextVisible = false;
			// 
			// grpIPRanges
			// 
			resources.ApplyResources(grpIPRanges, "grpIPRanges");
			grpIPRanges.Items.AddRange(new BaseLayoutItem[] {lcTsIPRanges, lcGdIPRanges});
			grpIPRanges.Location = new Point(0, 479);
			grpIPRanges.Name = "grpIPRanges";
			grpIPRanges.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			grpIPRanges.Size = new Size(890, 286);
			// 
			// lcTsIPRanges
			// 
			lcTsIPRanges.Control = tsIPRanges;
			lcTsIPRanges.Location = new Point(0, 0);
			lcTsIPRanges.Name = "lcTsIPRanges";
			lcTsIPRanges.Size = new Size(886, 24);
			lcTsIPRanges.TextSize = new Size(0, 0);
			lcTsIPRanges.TextVisible = false;
			// 
			// lcGdIPRanges
			// 
			lcGdIPRanges.Control = gdIPRanges;
			lcGdIPRanges.Location = new Point(0, 24);
			lcGdIPRanges.Name = "lcGdIPRanges";
			lcGdIPRanges.Size = new Size(886, 236);
			lcGdIPRanges.TextSize = new Size(0, 0);
			lcGdIPRanges.TextVisible = false;
			// 
			// splitterItem1
			// 
			splitterItem1.AllowHotTrack = true;
			splitterItem1.Location = new Point(0, 211);
			splitterItem1.Name = "splitterItem1";
			splitterItem1.ShowSplitGlyph = DevExpress.Utils.DefaultBoolean.True;
			splitterItem1.Size = new Size(890, 10);
			// 
			// splitterItem2
			// 
			splitterItem2.AllowHotTrack = true;
			splitterItem2.Location = new Point(0, 469);
			splitterItem2.Name = "splitterItem2";
			splitterItem2.ShowSplitGlyph = DevExpress.Utils.DefaultBoolean.True;
			splitterItem2.Size = new Size(890, 10);
			// 
			// DistributionServerOptions
			// 
			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(pnlDistroServerOptions);
			Controls.Add(barDockControlLeft);
			Controls.Add(barDockControlRight);
			Controls.Add(barDockControlBottom);
			Controls.Add(barDockControlTop);
			Name = "DistributionServerOptions";
			((ISupportInitialize) pnlDistroServerOptions).EndInit();
			pnlDistroServerOptions.ResumeLayout(false);
			((ISupportInitialize) gdDistributionServers).EndInit();
			((ISupportInitialize) gvDistributionServers).EndInit();
			((ISupportInitialize) bm).EndInit();
			((ISupportInitialize) cmbSyncOptions).EndInit();
			((ISupportInitialize) gdIPRanges).EndInit();
			((ISupportInitialize) gvIPRanges).EndInit();
			((ISupportInitialize) root).EndInit();
			((ISupportInitialize) grpServers).EndInit();
			((ISupportInitialize) lcTsDistributionServers).EndInit();
			((ISupportInitialize) lcGdDistributionServers).EndInit();
			((ISupportInitialize) grpDistributionServerSchedule).EndInit();
			((ISupportInitialize) lcTsScheduledSyncs).EndInit();
			((ISupportInitialize) lcTlScheduledSyncs).EndInit();
			((ISupportInitialize) grpIPRanges).EndInit();
			((ISupportInitialize) lcTsIPRanges).EndInit();
			((ISupportInitialize) lcGdIPRanges).EndInit();
			((ISupportInitialize) splitterItem1).EndInit();
			((ISupportInitialize) splitterItem2).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
