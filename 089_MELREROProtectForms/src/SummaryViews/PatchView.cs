/*
 * Hosts a patch browser: a filter pane, a search-result list and a detail pane, arranged in a
 * DevExpress layout control. On first show it builds a fresh view state and binds it to the list
 * and the detail pane. It then wires the control events, runs any queued modal-load step, applies
 * the current filters and shows a patch group requested earlier. Group requests that arrive before
 * that point wait in _pendingPatchGroup; after _onShownCompleted is set they go straight to the
 * detail pane. A user close, or Escape, saves the layout and hides the form instead of closing it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraLayout;
using MELRERO.BusinessObjects;
using MELRERO.CatalogData;
using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.Data.CatalogData;
using MELRERO.Data.Protect;
using MELRERO.Data.Protect.Patches;
using MELRERO.Data.Services;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.Controllers.Patches;
using MELRERO.UI.UserControls;
using static System.Windows.Forms.FormWindowState;

namespace MELRERO.Protect.Forms.SummaryViews
	{
	internal sealed class PatchView : STForm,
		IListener<RefreshOptionsMessage>,
		IListener<UpdateCachedPatchModelIfNecessaryMessage>
		{
		/// <summary>
		/// Null unless ShowDialog(owner, detail) set it; OnShownAsync awaits it after binding and
		/// before the filters are applied.
		/// </summary>
		private Func<Task> _modalLoad;
		/// <summary>
		/// False until OnShownAsync has bound the view state and drained the pending group; while
		/// false, ShowPatchGroupAsync queues instead of calling the detail pane.
		/// </summary>
		private bool _onShownCompleted;
		/// <summary>
		/// Holds only one queued group: a second request before show completes overwrites the
		/// first, so only the latest is shown.
		/// </summary>
		private PatchGroupSummary _pendingPatchGroup;

		public PatchView()
			{
			// Must call first to suppor the designer.
			InitializeComponent();

			// In the designer, skip the help and aggregator subscriptions so the design surface
			// gets no messages.
			if (IsActuallyDesignMode())
				return;

			HelpRequested += UserHelpRequested;
			StateEventAggregator.Subscribe(this);
			}

		public void ShowPatchView()
			{
			using (new WaitCursor())
				{
				Show();

				// Show leaves a minimized form minimized, so restore it to Normal before Activate
				// brings it forward.
				if (WindowState == Minimized)
					WindowState = Normal;

				Activate();
				}
			}

		public Task ShowPatchViewAsync(PatchGroupSummary group)
			{
			Argument.NotNull(group, nameof(group));

			ShowPatchView();
			// If showing has not yet completed, the group is only queued and the returned task is
			// already complete.
			return ShowPatchGroupAsync(group);
			}

		protected override void LoadLayout()
			{
			pnlPatchView.LoadLayout(LayoutConfigurationStore.PatchView);
			uxPatchInformation.ConfigureView();
			}

		protected override Task OnLoadAsync()
			{
			RestoreFormLayout();
			return Task.CompletedTask;
			}

		protected override async Task OnShownAsync()
			{
			// Binding comes first so that the handlers wired below and the filter pass work
			// against the new view state.
			await CreateViewStateAndBindAsync().ConfigureAwait(true);

			uxFilter.SearchInputChanged += UxFiltersSearchInputChanged;
			uxSearchView.PatchSelectionChanged += UxSearchViewPatchSelectionChanged;
			uxSearchView.PatchGroupSelected += UxSearchViewPatchGroupSelected;

			if (_modalLoad != null)
				{
				// Inside the modal loader, ShowPatchGroupAsync still sees _onShownCompleted as
				// false, so its group lands in _pendingPatchGroup and is shown by the block below.
				await _modalLoad().ConfigureAwait(true);
				}

			await uxSearchView.ApplyFilterAsync(GetSelectedFilters()).ConfigureAwait(true);

			var group = _pendingPatchGroup;
			if (group != null)
				{
				// The field is cleared before the await, so the detail pane receives the queued
				// group only once.
				_pendingPatchGroup = default;
				await uxPatchInformation.ShowPatchGroupAsync(group).ConfigureAwait(true);
				}

			_onShownCompleted = true;
			}

		protected override bool ProcessDialogKey(Keys keyData)
			{
			var modifierKeys = ModifierKeys;

			// Escape with no modifier takes the same save-and-hide path as a user close; returning
			// true marks the key as handled.
			if (modifierKeys == Keys.None && keyData == Keys.Escape)
				{
				SaveFormLayout();
				BringOwnerToFront();
				return true;
				}

			return base.ProcessDialogKey(keyData);
			}

		protected override void SetResources()
			{
			SetIcon(SvgImages.PatchView);
			}

		public void StopListening()
			{
			StateEventAggregator.Unsubscribe(this);
			}

		public async void Receive(RefreshOptionsMessage receivedEvent)
			{
			Argument.NotNull(receivedEvent, nameof(receivedEvent));

			// A download-status change rebuilds the whole view state, which also reapplies the
			// filters, so the service-pack check is skipped in that case.
			if (receivedEvent.FileDownloadStatusChanged)
				{
				await RefreshViewStateAsync().ConfigureAwait(true);
				return;
				}

			if (receivedEvent.ShowServicePacksInPatchViewChanged)
				{
				await uxSearchView.ApplyFilterAsync(GetSelectedFilters()).ConfigureAwait(true);
				}
			}

		public async void Receive(UpdateCachedPatchModelIfNecessaryMessage receivedEvent)
			{
			Argument.NotNull(receivedEvent, nameof(receivedEvent));

			// Messages with ForcePatchViewUpdate false are ignored; only forced updates rebuild.
			if (receivedEvent.ForcePatchViewUpdate == false)
				return;

			await RefreshViewStateAsync().ConfigureAwait(true);
			}

		internal PatchSearchInput GetSelectedFilters()
			{
			return uxFilter.GetSelectedFilters();
			}

		internal void ShowDialog(IWin32Window owner, PatchGroupDetail detail)
			{
			// Once Dispose has called SetCanceled, the form is not shown again.
			if (Canceled)
				return;

			_modalLoad = async () =>
				{
				await RefreshAsync().ConfigureAwait(true);
				await ShowPatchGroupAsync(detail.ConvertToSummary()).ConfigureAwait(true);
				};
			// Blocks until the form is hidden or closed; the loader queued above runs from
			// OnShownAsync during that time.
			ShowDialog(owner);
			}

		internal Task ShowPatchGroupAsync(PatchGroupSummary patchGroup)
			{
			if (_onShownCompleted)
				return uxPatchInformation.ShowPatchGroupAsync(patchGroup);

			_pendingPatchGroup = patchGroup;
			return Task.CompletedTask;
			}

		private void BringOwnerToFront()
			{
			// Hiding rather than closing keeps the instance alive, so it can be shown again.
			Hide();
			Owner?.BringToFront();
			}

		private Task BuildBottomPaneAsync(PatchComposite patch)
			{
			return uxPatchInformation.SetActivePatchAsync(patch);
			}

		private async Task CreateViewStateAndBindAsync()
			{
			var newViewState = await PatchViewStatePresenter.CreatePatchViewStateAsync().ConfigureAwait(true);
			uxPatchInformation.Bind(newViewState.AllItems);
			uxPatchInformation.Bind(newViewState.Model);
			uxSearchView.Bind(newViewState);
			}

		private void PatchViewFormClosing(object sender, FormClosingEventArgs e)
			{
			SaveFormLayout();
			BringOwnerToFront();

			// Only user closes are cancelled and turned into a hide; other close reasons go ahead
			// after the layout is saved.
			if (e.CloseReason == CloseReason.UserClosing)
				e.Cancel = true;

			Trace.CurrentPrivateWorkingSet("memory.patchViewOnClose");
			}

		private Task RefreshAsync()
			{
			return uxSearchView.ApplyFilterAsync(GetSelectedFilters());
			}

		private async Task RefreshViewStateAsync()
			{
			await CreateViewStateAndBindAsync().ConfigureAwait(true);
			await uxSearchView.ApplyFilterAsync(GetSelectedFilters()).ConfigureAwait(true);
			}

		private void RestoreFormLayout()
			{
			StartPosition = FormStartPosition.Manual;
			// Manual start position makes the form use the restored bounds instead of a default
			// placement.
			RestoreWindowLayout(new WindowAttributes(MELRERO.UI.Controllers.Configuration.Protect.PatchViewRestoreBounds, Normal, 1024, 768));
			}

		private void SaveFormLayout()
			{
			pnlPatchView.SaveLayout();

			// Bounds are stored only in the Normal state, so a maximized or minimized window keeps
			// the last normal bounds; the panel layout is saved in every case.
			if (WindowState != Normal)
				return;

			MELRERO.UI.Controllers.Configuration.Protect.PatchViewRestoreBounds = SelectRestoreBounds();

			try
				{
				MELRERO.UI.Controllers.Configuration.Protect.SavePerUserRoamingAndLocal();
				}
			catch (ConfigurationErrorsException cee)
				{
				Trace.Out().Error(cee);
				}
			}

		private void UserHelpRequested(object sender, HelpEventArgs hlpevent)
			{
			HelpController.ShowHelp(401);
			}

		private async void UxFiltersSearchInputChanged(object sender, GenericEventArgs<PatchSearchInput> e)
			{
			await uxSearchView.ApplyFilterAsync(e.Item).ConfigureAwait(true);
			}

		private async void UxSearchViewPatchGroupSelected(object sender, GenericEventArgs<PatchGroupItem> e)
			{
			await uxPatchInformation.ShowPatchGroupAsync(e.Item.Summary).ConfigureAwait(true);
			}

		private async void UxSearchViewPatchSelectionChanged(object sender, GenericEventArgs<IReadOnlyCollection<PatchComposite>> e)
			{
			// Zero or several selected patches clear the detail pane with null; for example,
			// selecting 3 rows gives null and selecting 1 row shows that patch.
			if (e.Item.Count != 1)
				{
				await BuildBottomPaneAsync(null).ConfigureAwait(true);
				}
			else
				{
				await BuildBottomPaneAsync(e.Item.First()).ConfigureAwait(true);
				}
			}

		protected override void Dispose(bool disposing)
			{
			if (disposing)
				{
				// Aggregator and control-event subscriptions are removed before the child controls
				// are disposed, so no message or event reaches a disposed control. The layout is
				// saved while the controls still exist.
				SetCanceled();
				StopListening();

				uxFilter.SearchInputChanged -= UxFiltersSearchInputChanged;
				uxSearchView.PatchSelectionChanged -= UxSearchViewPatchSelectionChanged;
				uxSearchView.PatchGroupSelected -= UxSearchViewPatchGroupSelected;

				SaveFormLayout();

				uxSearchView.Dispose();
				uxFilter.Dispose();
				uxPatchInformation.Dispose();

				components?.Dispose();
				}

			base.Dispose(disposing);
			}

		/// <summary>
		/// Lays out the three panes. The filter pane is 224 wide, followed by a 5-pixel splitter,
		/// so the right column starts at 229. The right column has the results (361 high) on top, a
		/// 5-pixel splitter, and the detail pane (363 high) below: 361 + 5 + 363 = 729.
		/// </summary>
		private void InitializeComponent()
			{
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(PatchView));
			this.uxFilter = new MELRERO.Protect.Forms.SummaryViews.PatchFilterViewLeft();
			this.uxSearchView = new MELRERO.Protect.Forms.SummaryViews.PatchSearchView();
			this.uxPatchInformation = new MELRERO.Protect.Forms.SummaryViews.PatchViewPatchInformationDetails();
			this.pnlPatchView = new MELRERO.UI.UserControls.STLayoutControl();
			this.root = new MELRERO.UI.UserControls.STLayoutControlGroup();
			this.lcFilter = new DevExpress.XtraLayout.LayoutControlItem();
			this.lcSearchView = new DevExpress.XtraLayout.LayoutControlItem();
			this.lcPatchInformation = new DevExpress.XtraLayout.LayoutControlItem();
			this.splitterLeft = new DevExpress.XtraLayout.SplitterItem();
			this.splitterRight = new DevExpress.XtraLayout.SplitterItem();
			((System.ComponentModel.ISupportInitialize)(this.pnlPatchView)).BeginInit();
			this.pnlPatchView.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.root)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcFilter)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcSearchView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcPatchInformation)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.splitterLeft)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.splitterRight)).BeginInit();
			this.SuspendLayout();
			// 
			// uxFilter
			// 
			resources.ApplyResources(this.uxFilter, "uxFilter");
			this.uxFilter.Name = "uxFilter";
			// 
			// uxSearchView
			// 
			resources.ApplyResources(this.uxSearchView, "uxSearchView");
			this.uxSearchView.Name = "uxSearchView";
			// 
			// uxPatchInformation
			// 
			resources.ApplyResources(this.uxPatchInformation, "uxPatchInformation");
			this.uxPatchInformation.Name = "uxPatchInformation";
			// 
			// pnlPatchView
			// 
			this.pnlPatchView.AllowCustomization = false;
			this.pnlPatchView.Controls.Add(this.uxPatchInformation);
			this.pnlPatchView.Controls.Add(this.uxSearchView);
			this.pnlPatchView.Controls.Add(this.uxFilter);
			resources.ApplyResources(this.pnlPatchView, "pnlPatchView");
			this.pnlPatchView.Name = "pnlPatchView";
			this.pnlPatchView.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1464, 291, 250, 350);
			this.pnlPatchView.Root = this.root;
			// 
			// root
			// 
			resources.ApplyResources(this.root, "root");
			this.root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
			this.root.GroupBordersVisible = false;
			this.root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcFilter,
            this.lcSearchView,
            this.lcPatchInformation,
            this.splitterLeft,
            this.splitterRight});
			this.root.Name = "root";
			this.root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.root.Size = new System.Drawing.Size(1008, 729);
			this.root.TextVisible = false;
			// 
			// lcFilter
			// 
			this.lcFilter.Control = this.uxFilter;
			this.lcFilter.Location = new System.Drawing.Point(0, 0);
			this.lcFilter.Name = "lcFilter";
			this.lcFilter.Size = new System.Drawing.Size(224, 729);
			this.lcFilter.TextSize = new System.Drawing.Size(0, 0);
			this.lcFilter.TextVisible = false;
			// 
			// lcSearchView
			// 
			this.lcSearchView.Control = this.uxSearchView;
			this.lcSearchView.Location = new System.Drawing.Point(229, 0);
			this.lcSearchView.Name = "lcSearchView";
			this.lcSearchView.Size = new System.Drawing.Size(779, 361);
			this.lcSearchView.TextSize = new System.Drawing.Size(0, 0);
			this.lcSearchView.TextVisible = false;
			// 
			// lcPatchInformation
			// 
			this.lcPatchInformation.Control = this.uxPatchInformation;
			this.lcPatchInformation.Location = new System.Drawing.Point(229, 366);
			this.lcPatchInformation.Name = "lcPatchInformation";
			this.lcPatchInformation.Size = new System.Drawing.Size(779, 363);
			this.lcPatchInformation.TextSize = new System.Drawing.Size(0, 0);
			this.lcPatchInformation.TextVisible = false;
			// 
			// splitterLeft
			// 
			this.splitterLeft.AllowHotTrack = true;
			this.splitterLeft.Location = new System.Drawing.Point(224, 0);
			this.splitterLeft.Name = "splitterLeft";
			this.splitterLeft.ShowSplitGlyph = DevExpress.Utils.DefaultBoolean.False;
			this.splitterLeft.Size = new System.Drawing.Size(5, 729);
			// 
			// splitterRight
			// 
			this.splitterRight.AllowHotTrack = true;
			this.splitterRight.Location = new System.Drawing.Point(229, 361);
			this.splitterRight.ShowSplitGlyph = DevExpress.Utils.DefaultBoolean.False;
			this.splitterRight.Name = "splitterRight";
			this.splitterRight.Size = new System.Drawing.Size(779, 5);
			// 
			// PatchView
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.pnlPatchView);
			this.Name = "PatchView";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PatchViewFormClosing);
			((System.ComponentModel.ISupportInitialize)(this.pnlPatchView)).EndInit();
			this.pnlPatchView.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.root)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcFilter)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcSearchView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcPatchInformation)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.splitterLeft)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.splitterRight)).EndInit();
			this.ResumeLayout(false);

			}
		private IContainer components;
		private PatchFilterViewLeft uxFilter;
		private PatchSearchView uxSearchView;
		private PatchViewPatchInformationDetails uxPatchInformation;
		private STLayoutControl pnlPatchView;
		private STLayoutControlGroup root;
		private LayoutControlItem lcFilter;
		private LayoutControlItem lcSearchView;
		private LayoutControlItem lcPatchInformation;
		private SplitterItem splitterLeft;
		private SplitterItem splitterRight;
		}
	}
