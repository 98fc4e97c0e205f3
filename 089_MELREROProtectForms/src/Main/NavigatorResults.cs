/*
 * Shows scans and deployments in a grid and turns clicks, keys and context-menu choices on a row
 * into published messages or user prompts. LoadResultsAsync, which CreateViewItem also hands out
 * as the view's loader, fetches the summaries and wraps each one as an EventSummaryItem. It then
 * passes them through SendAsync to DisplayScansAndDeployments, which refills the bound _results
 * list and stops the spinner. OnLoadAsync binds the grid to _results and hooks the input handlers.
 * The context menu opens only when the user may modify configuration, and its actions read the
 * grid's focused row.
 */
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using MELRERO.Core.Collections.Generic;
using MELRERO.Data.Protect.Scans;
using MELRERO.Engines;
using MELRERO.Engines.Catalog;
using MELRERO.Licensing.Protect;
using MELRERO.Telemetry.Protect;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Deploy;
using MELRERO.UI.Controllers.Scans;
using MELRERO.UI.UserControls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace MELRERO.Protect.Forms.Main
{
	public sealed class NavigatorResults : STUserControl
	{
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Keyed by UniqueId, so each summary appears once. This is the list the grid binds to, and
		/// SetBindingValues updates it in place instead of rebinding.
		/// </summary>
		private readonly ConcurrentFastBindingList<Guid, EventSummaryItem> _results = new ConcurrentFastBindingList<Guid, EventSummaryItem>(f => f.UniqueId);
		
		public NavigatorResults()
		{
			InitializeComponent();
		}
		
		protected override void LoadLayout()
		{
			// Field names come from EventSummaryItem property names and are set before the saved
			// layout is restored below.
			colResultsName.FieldName = nameof(EventSummaryItem.Text);
			colResultsDate.FieldName = nameof(EventSummaryItem.Date);
			colResultsCreator.FieldName = nameof(EventSummaryItem.Creator);
			colResultsSource.FieldName = nameof(EventSummaryItem.OperationSource);
			gdResults.LoadLayout(LayoutConfigurationStore.NavigatorResults);
		}
		
		protected override Task OnLoadAsync()
		{
			gdResults.SetDefaultAppearance();
			gdResults.SetDefaultColumnValues();
			// With single selection, the focused row is the only row that the click, key and menu
			// handlers act on.
			gvResults.OptionsSelection.MultiSelect = false;
			gdResults.HideRowLines();
			gvResults.MouseUp += GvResultsMouseUp;
			gvResults.KeyDown += GvResultsKeyDown;
			gdResults.Bind(_results);
			cmResults.BeforePopup += CmBeforePopup;
			return Task.CompletedTask;
		}

		protected override void SaveLayout()
		{
			gdResults.SaveLayout();
		}
		
		internal ViewItem CreateViewItem()
		{
			// LoadResultsAsync is passed as the view item's loader, so the same refresh runs when
			// the view is requested.
			return new ViewItem(SvgImages.Results, FormResources.TitleResults, this, NamedItem.Results, LoadResultsAsync);
		}

		private void CmBeforePopup(object sender, CancelEventArgs e)
		{
			// Blocks the menu however it was opened, on top of the check in SupportsRightClick.
			e.Cancel = !ClientPermissions.CanModifyConfiguration;
		}
		
		internal async Task RefreshEventItemsAsync(SummaryMessage summaryMessageToSelect)
		{
			if (PermittedViews.IsResultsSectionVisible)
			{
				// Resumes on the UI context, because the lines below read _results and change the
				// grid's selection.
				await LoadResultsAsync().ConfigureAwait(true);
				
				if (summaryMessageToSelect != null)
				{
					// A row matches only if both its Id and its converted summary type equal the
					// message's. If no row matches, the current selection is left as it is.
					var eventSummaryToSelect = _results.FirstOrDefault(item => item.Id == summaryMessageToSelect.Id && EventSummary.ConvertToSummaryType(item.Summary.ItemType, item.Summary.ScanType) == summaryMessageToSelect.SummaryType);
						
					if (eventSummaryToSelect != null)
					{
						gdResults.Select(eventSummaryToSelect);
					}
				}
			}
		}
		
		/// <summary>
		/// Only Patches and PowerStatus scans get a label. Any other scan type, and any deployment,
		/// yields string.Empty, which is what the prompts then receive.
		/// </summary>
		private static string DetermineScanType(EventSummary summary)
		{
			switch (summary.ItemType)
			{
				case EventType.Scan:
					
					switch (summary.ScanType)
					{
						case ScanType.Patches:
							return FormResources.PatchScan;
							
						case ScanType.PowerStatus:
							return FormResources.PowerStatusScan;
					}
					
					break;
			}
			
			return string.Empty;
		}
		
		private void DisplayScansAndDeployments(IReadOnlyCollection<EventSummaryItem> items)
		{
			// Canceled is set by Dispose through SetCanceled. A load that finishes late stops the
			// spinner but leaves the grid alone.
			if (Canceled)
			{
				spinner.Stop();
				return;
			}
			
			this.SetBindingValues<Guid, EventSummaryItem>(gdResults, _results, items);
			spinner.Stop();
		}
		
		private static void DoResultsLeftClick(EventSummary summary)
		{
			// A deployment opens its tracker by UniqueId. Every other item type publishes a
			// navigator click that carries its scan type.
			if (summary.ItemType == EventType.Deployment)
			{
				StateEventAggregator.Publish(new NavigateToTrackerMessage(summary.UniqueId));
			}
			else
			{
				StateEventAggregator.Publish(new NavigatorItemClickMessage(summary.ScanType, summary.UniqueId));
			}
		}
		
		private void DoResultsRightClick(EventSummary summary)
		{
			if (SupportsRightClick(summary))
			{
				// Rename is shown only for non-deployments and Cancel Deployment only for
				// deployments. Delete stays visible in both cases.
				miResultsRename.SetVisibility(summary.ItemType != EventType.Deployment);
				miResultsCancelDeployment.SetVisibility(summary.ItemType == EventType.Deployment);
				cmResults.ShowPopup(Control.MousePosition);
			}
		}
		
		private void GvResultsCustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
		{
			gdResults.CustomDrawCell(e);
		}
		
		private void GvResultsCustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e)
		{
			gdResults.CustomDrawGroupRow(e);
		}
		
		private void GvResultsKeyDown(object sender, KeyEventArgs e)
		{
			var summary = gdResults.GetFocusedSummary();
			
			if (summary == null)
			{
				return;
			}
			
			// Return behaves like a left click and the Apps key like a right click. All other keys
			// are ignored.
			switch (e.KeyData)
			{
				case Keys.Return:
					DoResultsLeftClick(summary);
					break;
					
				case Keys.Apps:
					DoResultsRightClick(summary);
					break;
			}
		}
		
		private void GvResultsMouseUp(object sender, MouseEventArgs e)
		{
			var summary = gdResults.GetFocusedSummary();
			
			if (summary == null)
			{
				return;
			}
			
			switch (e.Button)
			{
				case MouseButtons.Left:
					// Hit-testing keeps clicks on the column header panel, or outside any row,
					// from navigating to the focused item.
					var hi = gvResults.CalcHitInfo(e.Location);
					
					if (hi.InColumnPanel)
					{
						return;
					}
					
					if (hi.InRow)
					{
						DoResultsLeftClick(summary);
					}
					break;
					
				case MouseButtons.Right:
					DoResultsRightClick(summary);
					break;
			}
		}
		
		private async Task LoadResultsAsync()
		{
			if (PermittedViews.IsResultsSectionVisible)
			{
				// Each path through DisplayScansAndDeployments stops this spinner again.
				spinner.Start();

				using (TelemetryTracker.StartOperation("load.data.navigator.results"))
				{
					// The fetch resumes off the UI context, so the projection may run on a worker
					// thread. SendAsync then hands the read-only collection to
					// DisplayScansAndDeployments.
					var items = (await EventSummaryController.FindAllScansAndDeploymentsForTheNavigatorAsync().ConfigureAwait(false)).Select(result => new EventSummaryItem(result, EventSummaryController.GetEventSummaryDisplayText(result))).AsReadOnlyCollection();
					await SendAsync(DisplayScansAndDeployments, items).ConfigureAwait(false);
				}
			}
		}

		private async void MiResultsCancelDeploymentItemClick(object sender, ItemClickEventArgs e)
		{
			var eventSummary = gdResults.GetFocusedSummary();

			if (eventSummary != null && eventSummary.ItemType == EventType.Deployment)
			{
				var buttonLabel = TaskDialogButtons.DeleteScheduledDeployment;

				// The cancel work item is created and published only when the user answers Yes.
				if (STMessageBox.ShowActionCancelQuestion(this, FormResources.CancelDeploymentWarning, FormResources.CancelDeploymentTitle, buttonLabel) == DialogResult.Yes)
				{
					StateEventAggregator.Publish(new RunCancelDeploymentMessage(await WorkItemFactory.CreateCancelDeploymentTaskAsync(eventSummary.Id, StateEventAggregator.Default).ConfigureAwait(false)));
				}
			}
		}
		
		private async void MiResultsDeleteClick(object sender, ItemClickEventArgs e)
		{
			var summary = gdResults.GetFocusedSummary();
			
			if (summary == null)
			{
				return;
			}
			
			// Anything that is not a scan is treated as a deployment and prompted with the patch
			// deployment label.
			if (summary.ItemType == EventType.Scan)
			{
				await UserPrompt.PromptAndDeleteScanAsync(this, summary, DetermineScanType(summary), StateEventAggregator.Publish).ConfigureAwait(true);
			}
			else
			{
				await UserPrompt.PromptAndDeleteDeploymentAsync(this, summary, FormResources.PatchDeployment, StateEventAggregator.Publish).ConfigureAwait(true);
			}
		}
		
		private async void MiResultsRenameClick(object sender, ItemClickEventArgs e)
		{
			var summary = gdResults.GetFocusedSummary();
			
			// Deployments are never renamed, because the menu item is hidden for them and this
			// check skips them too.
			if (summary != null && summary.ItemType == EventType.Scan)
			{
				var scanType = DetermineScanType(summary);
				await UserPrompt.PromptAndRenameScanAsync(this, summary, scanType, StateEventAggregator.Publish).ConfigureAwait(true);
			}
		}
		
		private static bool SupportsRightClick(EventSummary item)
		{
			// Needs both a summary and configuration permission. DoResultsRightClick shows no menu
			// when either is missing.
			return item != null && ClientPermissions.CanModifyConfiguration;
		}
		
		protected override void Dispose(bool disposing)
		{
			// Marks the control canceled before disposal, so a pending load that reaches
			// DisplayScansAndDeployments skips the grid.
			SetCanceled();

			if (disposing && components != null)
			{
				components.Dispose();
			}
			
			base.Dispose(disposing);
		}
		
		#region Windows Form Designer generated code
		
		/// <summary>
		/// Designer setup: the menu lists Delete, Rename, then Cancel Deployment in a separate
		/// group, and the view sorts by date descending by default.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NavigatorResults));
			this.cmResults = new DevExpress.XtraBars.PopupMenu(this.components);
			this.miResultsDelete = new DevExpress.XtraBars.BarButtonItem();
			this.miResultsRename = new DevExpress.XtraBars.BarButtonItem();
			this.miResultsCancelDeployment = new DevExpress.XtraBars.BarButtonItem();
			this.bm = new MELRERO.UI.UserControls.STBarManager(this.components);
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.gdResults = new MELRERO.Protect.Forms.Main.EventSummaryItemGrid();
			this.gvResults = new MELRERO.UI.UserControls.STGridView();
			this.colResultsName = new MELRERO.UI.UserControls.STGridColumn();
			this.colResultsDate = new MELRERO.UI.UserControls.STGridColumn();
			this.colResultsCreator = new MELRERO.UI.UserControls.STGridColumn();
			this.colResultsSource = new MELRERO.UI.UserControls.STGridColumn();
			this.spinner = new MELRERO.UI.UserControls.WhiteoutSpinner();
			((System.ComponentModel.ISupportInitialize)(this.cmResults)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bm)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gdResults)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gvResults)).BeginInit();
			this.SuspendLayout();
			//
			// cmResults
			//
			this.cmResults.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
			new DevExpress.XtraBars.LinkPersistInfo(this.miResultsDelete),
			new DevExpress.XtraBars.LinkPersistInfo(this.miResultsRename),
			new DevExpress.XtraBars.LinkPersistInfo(this.miResultsCancelDeployment, true)});
			this.cmResults.Manager = this.bm;
			this.cmResults.Name = "cmResults";
			//
			// miResultsDelete
			//
			resources.ApplyResources(this.miResultsDelete, "miResultsDelete");
			this.miResultsDelete.Id = 7;
			this.miResultsDelete.Name = "miResultsDelete";
			this.miResultsDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiResultsDeleteClick);
			//
			// miResultsRename
			//
			resources.ApplyResources(this.miResultsRename, "miResultsRename");
			this.miResultsRename.Id = 8;
			this.miResultsRename.Name = "miResultsRename";
			this.miResultsRename.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiResultsRenameClick);
			//
			// miResultsCancelDeployment
			//
			resources.ApplyResources(this.miResultsCancelDeployment, "miResultsCancelDeployment");
			this.miResultsCancelDeployment.Id = 16;
			this.miResultsCancelDeployment.Name = "miResultsCancelDeployment";
			this.miResultsCancelDeployment.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiResultsCancelDeploymentItemClick);
			//
			// bm
			//
			this.bm.DockControls.Add(this.barDockControlTop);
			this.bm.DockControls.Add(this.barDockControlBottom);
			this.bm.DockControls.Add(this.barDockControlLeft);
			this.bm.DockControls.Add(this.barDockControlRight);
			this.bm.Form = this;
			this.bm.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
			this.miResultsDelete,
			this.miResultsRename,
			this.miResultsCancelDeployment});
			this.bm.MaxItemId = 17;
			//
			// barDockControlTop
			//
			this.barDockControlTop.CausesValidation = false;
			resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
			this.barDockControlTop.Manager = this.bm;
			//
			// barDockControlBottom
			//
			this.barDockControlBottom.CausesValidation = false;
			resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
			this.barDockControlBottom.Manager = this.bm;
			//
			// barDockControlLeft
			//
			this.barDockControlLeft.CausesValidation = false;
			resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
			this.barDockControlLeft.Manager = this.bm;
			//
			// barDockControlRight
			//
			this.barDockControlRight.CausesValidation = false;
			resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
			this.barDockControlRight.Manager = this.bm;

			//
			// gdResults
			//
			resources.ApplyResources(this.gdResults, "gdResults");
			this.gdResults.MainView = this.gvResults;
			this.gdResults.Name = "gdResults";
			this.gdResults.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.gvResults});
			//
			// gvResults
			//
			this.gvResults.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.colResultsName,
			this.colResultsDate,
			this.colResultsCreator,
			this.colResultsSource});
			this.gvResults.GridControl = this.gdResults;
			this.gvResults.Name = "gvResults";
			this.gvResults.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
			new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colResultsDate, DevExpress.Data.ColumnSortOrder.Descending)});
			this.gvResults.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.GvResultsCustomDrawCell);
			this.gvResults.CustomDrawGroupRow += new DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler(this.GvResultsCustomDrawGroupRow);
			//
			// colResultsName
			//
			resources.ApplyResources(this.colResultsName, "colResultsName");
			this.colResultsName.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.Default;
			this.colResultsName.Name = "colResultsName";
			this.colResultsName.OptionsColumn.AllowEdit = false;
			this.colResultsName.OptionsColumn.ReadOnly = true;
			this.colResultsName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
			//
			// colResultsDate
			//
			resources.ApplyResources(this.colResultsDate, "colResultsDate");
			this.colResultsDate.DisplayFormat.FormatString = "G";
			this.colResultsDate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
			this.colResultsDate.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.Default;
			this.colResultsDate.Name = "colResultsDate";
			this.colResultsDate.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
			//
			// colResultsCreator
			//
			resources.ApplyResources(this.colResultsCreator, "colResultsCreator");
			this.colResultsCreator.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.Default;
			this.colResultsCreator.Name = "colResultsCreator";
			this.colResultsCreator.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
			//
			// colResultsSource
			//
			resources.ApplyResources(this.colResultsSource, "colResultsSource");
			this.colResultsSource.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.Default;
			this.colResultsSource.Name = "colResultsSource";
			this.colResultsSource.OptionsColumn.AllowEdit = false;
			this.colResultsSource.OptionsColumn.ReadOnly = true;
			this.colResultsSource.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;

			//
			// spinner
			//
			resources.ApplyResources(this.spinner, "spinner");
			this.spinner.Name = "spinner";
			//
			// this
			//
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.spinner);
			this.Controls.Add(this.gdResults);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.Name = "NavigatorResults";
			((System.ComponentModel.ISupportInitialize)(this.cmResults)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bm)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gdResults)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gvResults)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
			
		}

		#endregion
		private DevExpress.XtraBars.PopupMenu cmResults;
		private BarButtonItem miResultsDelete;
		private BarButtonItem miResultsRename;
		private STBarManager bm;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private EventSummaryItemGrid gdResults;
		private STGridView gvResults;
		private STGridColumn colResultsName;
		private STGridColumn colResultsDate;
		private STGridColumn colResultsCreator;
		private BarButtonItem miResultsCancelDeployment;
		private STGridColumn colResultsSource;
		private WhiteoutSpinner spinner;
	}
}
