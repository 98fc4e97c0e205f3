/*
 * Shows the stored versions of one application-control configuration in a multi-select grid and
 * offers edit, comment, compare, export and delete through a right-click popup menu. The caller
 * must open it through the ShowDialog overload that takes the configuration, because that stores
 * the configuration in a field read by loading, the name label and the delete, edit and export
 * actions. Loading fills the grid from the controller by the configuration's Uid. Delete, edit and
 * comment editing reload the grid afterwards. Before the popup opens, its items are enabled by how
 * many rows are selected.
 */
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using MELRERO.Data.Protect.Policies.ApplicationControl;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.UserControls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace MELRERO.Protect.Forms.AgentPolicy.ApplicationControl
{
	public sealed class ACManageVersions : STForm
	{
		/// <summary>
		/// Assigned only in ShowDialog(owner, configuration) and null until then, so SetResources
		/// and LoadVersionsAsync need that overload to have run first.
		/// </summary>
		private ACConfiguration _acConfiguration;

		public ACManageVersions()
		{
			InitializeComponent();

			// Handlers are attached only at run time, so the form designer never executes them.
			if (!this.IsActuallyDesignMode())
			{
				stGridViewVersions.RowCellClick += StGridViewVersions_RowCellClick;
				stGridViewVersions.DoubleClick += StGridViewVersions_DoubleClick;
				// Makes Esc close the dialog as if Dismiss were pressed.
				CancelButton = btnDismiss;
				HelpRequested += BtnHelpClick;
			}
		}

		protected override Task OnLoadAsync() => LoadVersionsAsync();

		/// <summary>
		/// Columns are fitted here rather than in OnLoadAsync because the grid only has its data
		/// after loading; passing true then stops the busy indicator.
		/// </summary>
		protected override Task OnShownAsync()
		{
			stGridViewVersions.BestFitColumns();
			stGridViewVersions.Columns[0].BestFit();
			ToggleUIWhileLoading(true);
			return Task.CompletedTask;
		}

		protected override void SetResources()
		{
			stLblConfigName.Text = _acConfiguration.Name;
			btnHelp.SetImage(SvgImages.Help);
		}

		/// <summary>
		/// The flag means "UI enabled", so true stops the busy indicator and false starts it.
		/// </summary>
		protected override void ToggleUIWhileLoading(bool enabled)
		{
			if (enabled)
			{
				StopBusyIndicator();
			}
			else
			{
				StartBusyIndicator();
			}
		}

		internal void SetDialogTitle(string title) => Text = title;

		/// <summary>
		/// The configuration is stored before base.ShowDialog because the load and resource steps
		/// run while the dialog is being shown, and they read it.
		/// </summary>
		internal DialogResult ShowDialog(IWin32Window owner, ACConfiguration acConfiguration)
		{
			_acConfiguration = acConfiguration;
			return base.ShowDialog(owner);
		}

		/// <summary>
		/// Reached both from the help button's Click, wired in InitializeComponent, and from the
		/// form's HelpRequested event, which F1 raises.
		/// </summary>
		private void BtnHelpClick(object sender, EventArgs e)
		{
			HelpController.ShowHelp(680);
		}

		/// <summary>
		/// Item availability follows the selection count. With 1 row everything is enabled; with 2,
		/// only Compare and Delete; with 3, only Delete. Compare also stays enabled with 0 rows,
		/// but its handler then does nothing.
		/// </summary>
		private void cmManage_BeforePopup(object sender, CancelEventArgs e)
		{
			MiCompare.Enabled = stGridViewVersions.SelectedRowsCount <= 2;
			MiEdit.Enabled = stGridViewVersions.SelectedRowsCount == 1;
			MiExport.Enabled = stGridViewVersions.SelectedRowsCount == 1;
			MiEditComment.Enabled = stGridViewVersions.SelectedRowsCount == 1;
			MiDelete.Enabled = stGridViewVersions.SelectedRowsCount >= 1;
		}

		/// <summary>
		/// Returns the item for the first entry of GetSelectedRows, or null when nothing is
		/// selected or the row is not a version list item.
		/// </summary>
		private ACConfigurationVersionListItem GetVersion()
		{
			int[] selectedRows = stGridViewVersions.GetSelectedRows();
			if (selectedRows.Length < 1)
				return null;

			return stGridViewVersions.GetRow(selectedRows[0]) as ACConfigurationVersionListItem;
		}

		/// <summary>
		/// Returns the item for the second selected row; null unless at least two rows are
		/// selected.
		/// </summary>
		private ACConfigurationVersionListItem GetVersion2()
		{
			int[] selectedRows = stGridViewVersions.GetSelectedRows();
			if (selectedRows.Length <= 1)
				return null;

			return stGridViewVersions.GetRow(selectedRows[1]) as ACConfigurationVersionListItem;
		}

		/// <summary>
		/// The data source is cleared first so the grid is empty during the fetch.
		/// ConfigureAwait(true) resumes on the UI thread, which setting DataSource requires.
		/// </summary>
		private async Task LoadVersionsAsync()
		{
			stGridVersions.DataSource = null;
			var allVersions = await AppControlConfigurationController.FindAllVersionsByConfigurationIdAsync(_acConfiguration.Uid).ConfigureAwait(true);
			stGridVersions.DataSource = allVersions;
		}

		private void MiCompare_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// With one row selected, GetVersion2 is null, so the comparison tool receives null as
			// its second version.
			ACConfigurationVersion oldVersion = GetVersion()?.Version;
			if (oldVersion != null)
			{
				using (ACComparisonTool compareTo = new ACComparisonTool(oldVersion, GetVersion2()?.Version))
				{
					compareTo.ShowDialog(this);
				}
			}
		}

		private async void MiDelete_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			var selectedRows = stGridViewVersions.GetSelectedRows();
			if (selectedRows.Length == 0)
				return;

			// Rows without a list item or Version are skipped, so the manager may receive fewer
			// versions than rows were selected.
			var versions = new List<ACConfigurationVersion>();
			foreach (var rowHandLe in selectedRows)
			{
				var versionToDelete = stGridViewVersions.GetRow(rowHandLe) as ACConfigurationVersionListItem;
				if (versionToDelete?.Version != null)
					versions.Add(versionToDelete.Version);
			}

			await ACConfigurationManager.DeleteConfigurationVersionsAsync(this, _acConfiguration, versions).ConfigureAwait(true);
			await LoadVersionsAsync().ConfigureAwait(true);
		}

		/// <summary>
		/// Also reached from a double-click with null event args, which skips the popup's
		/// enablement check; this is why the single-row test is repeated here.
		/// </summary>
		private async void MiEdit_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			var selectedRows = stGridViewVersions.GetSelectedRows();
			if (selectedRows.Length != 1)
				return;

			ACConfigurationVersion versionToEdit = GetVersion()?.Version;
			if (versionToEdit != null)
			{
				using (var editor = new ACConfigurationEditor())
				{
					var presenter = new ACConfigurationEditorPresenter(editor);
					// The editor is disposed once the awaited edit returns; the refresh message is
					// then published so other views listing configurations reload too.
					await presenter.EditConfigurationAsync(this, _acConfiguration, versionToEdit.Id).ConfigureAwait(true);
				}

				StateEventAggregator.Publish(new RefreshItemsMessage(NamedItem.ACConfiguration));
				await LoadVersionsAsync().ConfigureAwait(true);
			}
		}

		private async void MiEditComment_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			int[] rows = stGridViewVersions.GetSelectedRows();
			if (rows.Length != 1)
				return;

			var selectedRow = rows[0];
			var selectedVersion = stGridViewVersions.GetRow(selectedRow) as ACConfigurationVersionListItem;
			var version = selectedVersion?.Version;
			if (version != null)
			{
				// The version is changed in place and saved only when the box is not canceled; the
				// grid reloads either way.
				var result = InputBox.ShowDialog(this, FormResources.EditCommentForThisVersion, FormResources.ACConfiguration, version.Comment);
				if (!result.Canceled)
				{
					version.Comment = result.UserText;
					await AppControlConfigurationController.SaveConfigurationVersionAsync(version).ConfigureAwait(true);
				}

				await LoadVersionsAsync().ConfigureAwait(true);
				// Focus is restored by the old row handle, so it lands on the same position in the
				// reloaded list, not necessarily on the same version.
				stGridViewVersions.FocusedRowHandle = selectedRow;
			}
		}

		private void MiExport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			ACConfigurationVersion version = GetVersion()?.Version;
			if (version != null)
				ACConfigurationManager.ExportSpecificVersion(this, _acConfiguration.Name, version);
		}

		private void StGridViewVersions_DoubleClick(object sender, EventArgs e)
		{
			MiEdit_ItemClick(sender, null);
		}

		private void stGridViewVersions_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
		{
			// Four column-header menu items are hidden by comparing captions with the current
			// GridLocalizer's strings, so the match holds in any UI language.
			if (e.MenuType == GridMenuType.Column)
			{
				if (e.Menu is GridViewColumnMenu colMenu)
				{
					foreach (DevExpress.Utils.Menu.DXMenuItem menuItem in colMenu.Items)
					{
						if (menuItem.Caption.Equals(DevExpress.XtraGrid.Localization.GridLocalizer.Active.GetLocalizedString(DevExpress.XtraGrid.Localization.GridStringId.MenuColumnBestFit), StringComparison.Ordinal)
							|| menuItem.Caption.Equals(DevExpress.XtraGrid.Localization.GridLocalizer.Active.GetLocalizedString(DevExpress.XtraGrid.Localization.GridStringId.MenuColumnColumnCustomization), StringComparison.Ordinal)
							|| menuItem.Caption.Equals(DevExpress.XtraGrid.Localization.GridLocalizer.Active.GetLocalizedString(DevExpress.XtraGrid.Localization.GridStringId.MenuColumnUnboundExpressionEditor), StringComparison.Ordinal)
							|| menuItem.Caption.Equals(DevExpress.XtraGrid.Localization.GridLocalizer.Active.GetLocalizedString(DevExpress.XtraGrid.Localization.GridStringId.MenuColumnGroupSummaryEditor), StringComparison.Ordinal))
						{
							menuItem.Visible = false;
						}
					}
				}
			}
		}

		private void StGridViewVersions_RowCellClick(object sender, RowCellClickEventArgs e)
		{
			// Right-clicks outside a data row, such as on a header or empty space, open no menu.
			if (e.Button == MouseButtons.Right)
			{
				GridHitInfo info = stGridViewVersions.CalcHitInfo(new Point(e.X, e.Y));
				if (info.InRow)
				{
					cmManage.ShowPopup(Control.MousePosition);
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}

			// SetCanceled runs on every Dispose call, whatever the value of disposing, before the
			// base class disposes.
			SetCanceled();
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private System.ComponentModel.IContainer components;
		private MELRERO.UI.UserControls.STSimpleButton btnDismiss;
		private MELRERO.UI.UserControls.STLayoutControl pnlBackground;
		private MELRERO.UI.UserControls.STLayoutControlGroup layoutControlGroup1;
		private DevExpress.XtraLayout.LayoutControlItem lcBtnDismiss;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
		private MELRERO.UI.UserControls.STHelpButton btnHelp;
		private DevExpress.XtraLayout.LayoutControlItem lcHelp;
		private DevExpress.Utils.DefaultToolTipController ttc;
		private MELRERO.UI.UserControls.STPanel stMainPanel;
		private DevExpress.XtraLayout.LayoutControlItem lcMainPanel;
		private MELRERO.UI.UserControls.STLabel stLblConfigName;
		private MELRERO.UI.UserControls.STLabel stLblNamePrompt;
		private MELRERO.UI.UserControls.STGrid stGridVersions;
		/// <summary>
		/// MultiSelect is enabled in InitializeComponent; the popup's count rules and the multi-row
		/// delete depend on it.
		/// </summary>
		private MELRERO.UI.UserControls.STGridView stGridViewVersions;
		private DevExpress.XtraLayout.LayoutControlItem lcLblNamePrompt;
		private DevExpress.XtraLayout.LayoutControlItem lcConfigName;
		private MELRERO.UI.UserControls.STGridColumn stGridColumnVersion;
		private MELRERO.UI.UserControls.STGridColumn stGridColumnComment;
		private MELRERO.UI.UserControls.STGridColumn stGridColumnModifiedBy;
		private MELRERO.UI.UserControls.STBarManager bm;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraBars.BarButtonItem MiEditComment;
		private DevExpress.XtraBars.BarButtonItem MiEdit;
		private DevExpress.XtraBars.BarButtonItem MiExport;
		/// <summary>
		/// Lists Edit, Edit comment, Compare, Export and Delete in that order; it opens only from
		/// StGridViewVersions_RowCellClick.
		/// </summary>
		private DevExpress.XtraBars.PopupMenu cmManage;
		private MELRERO.UI.UserControls.STGridColumn stGridColumnDateTime;
		private DevExpress.XtraBars.BarButtonItem MiCompare;
		private DevExpress.XtraBars.BarButtonItem MiDelete;

		/// <summary>
		/// The grid columns bind by FieldName to ConfigurationVersion, Comment,
		/// LastModifiedTimeDisplay and LastModifiedUser on each list item. Item IDs 0, 1, 2, 3 and
		/// 5 stay below the bar manager's MaxItemId of 6.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ACManageVersions));
			this.pnlBackground = new MELRERO.UI.UserControls.STLayoutControl();
			this.stLblConfigName = new MELRERO.UI.UserControls.STLabel();
			this.stLblNamePrompt = new MELRERO.UI.UserControls.STLabel();
			this.stMainPanel = new MELRERO.UI.UserControls.STPanel();
			this.stGridVersions = new MELRERO.UI.UserControls.STGrid();
			this.stGridViewVersions = new MELRERO.UI.UserControls.STGridView();
			this.stGridColumnVersion = new MELRERO.UI.UserControls.STGridColumn();
			this.stGridColumnComment = new MELRERO.UI.UserControls.STGridColumn();
			this.stGridColumnDateTime = new MELRERO.UI.UserControls.STGridColumn();
			this.stGridColumnModifiedBy = new MELRERO.UI.UserControls.STGridColumn();
			this.btnDismiss = new MELRERO.UI.UserControls.STSimpleButton();
			this.btnHelp = new MELRERO.UI.UserControls.STHelpButton();
			this.layoutControlGroup1 = new MELRERO.UI.UserControls.STLayoutControlGroup();
			this.lcBtnDismiss = new DevExpress.XtraLayout.LayoutControlItem();
			this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.lcHelp = new DevExpress.XtraLayout.LayoutControlItem();
			this.lcMainPanel = new DevExpress.XtraLayout.LayoutControlItem();
			this.lcLblNamePrompt = new DevExpress.XtraLayout.LayoutControlItem();
			this.lcConfigName = new DevExpress.XtraLayout.LayoutControlItem();
			this.ttc = new DevExpress.Utils.DefaultToolTipController(this.components);
			this.bm = new MELRERO.UI.UserControls.STBarManager(this.components);
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.MiEditComment = new DevExpress.XtraBars.BarButtonItem();
			this.MiEdit = new DevExpress.XtraBars.BarButtonItem();
			this.MiExport = new DevExpress.XtraBars.BarButtonItem();
			this.MiCompare = new DevExpress.XtraBars.BarButtonItem();
			this.cmManage = new DevExpress.XtraBars.PopupMenu(this.components);
			this.MiDelete = new DevExpress.XtraBars.BarButtonItem();
			((System.ComponentModel.ISupportInitialize)(this.pnlBackground)).BeginInit();
			this.pnlBackground.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.stMainPanel)).BeginInit();
			this.stMainPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.stGridVersions)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.stGridViewVersions)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcBtnDismiss)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcHelp)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcMainPanel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcLblNamePrompt)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcConfigName)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bm)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmManage)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlBackground
			// 
			this.pnlBackground.AllowCustomization = false;
			this.pnlBackground.Controls.Add(this.stLblConfigName);
			this.pnlBackground.Controls.Add(this.stLblNamePrompt);
			this.pnlBackground.Controls.Add(this.stMainPanel);
			this.pnlBackground.Controls.Add(this.btnDismiss);
			this.pnlBackground.Controls.Add(this.btnHelp);
			resources.ApplyResources(this.pnlBackground, "pnlBackground");
			this.pnlBackground.Name = "pnlBackground";
			this.pnlBackground.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(3074, 587, 650, 558);
			this.pnlBackground.Root = this.layoutControlGroup1;
			// 
			// stLblConfigName
			// 
			resources.ApplyResources(this.stLblConfigName, "stLblConfigName");
			this.stLblConfigName.Name = "stLblConfigName";
			this.stLblConfigName.StyleController = this.pnlBackground;
			// 
			// stLblNamePrompt
			// 
			this.stLblNamePrompt.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("stLblNamePrompt.Appearance.FontStyleDelta")));
			this.stLblNamePrompt.Appearance.Options.UseFont = true;
			resources.ApplyResources(this.stLblNamePrompt, "stLblNamePrompt");
			this.stLblNamePrompt.Name = "stLblNamePrompt";
			this.stLblNamePrompt.StyleController = this.pnlBackground;
			// 
			// stMainPanel
			// 
			this.ttc.SetAllowHtmlText(this.stMainPanel, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("stMainPanel.AllowHtmlText"))));
			this.stMainPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.stMainPanel.Controls.Add(this.stGridVersions);
			resources.ApplyResources(this.stMainPanel, "stMainPanel");
			this.stMainPanel.Name = "stMainPanel";
			// 
			// stGridVersions
			// 
			resources.ApplyResources(this.stGridVersions, "stGridVersions");
			this.stGridVersions.MainView = this.stGridViewVersions;
			this.stGridVersions.Name = "stGridVersions";
			this.stGridVersions.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.stGridViewVersions});
			// 
			// stGridViewVersions
			// 
			this.stGridViewVersions.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.stGridColumnVersion,
			this.stGridColumnComment,
			this.stGridColumnDateTime,
			this.stGridColumnModifiedBy});
			this.stGridViewVersions.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
			this.stGridViewVersions.GridControl = this.stGridVersions;
			this.stGridViewVersions.Name = "stGridViewVersions";
			this.stGridViewVersions.OptionsBehavior.Editable = false;
			this.stGridViewVersions.OptionsCustomization.AllowGroup = false;
			this.stGridViewVersions.OptionsMenu.EnableGroupPanelMenu = false;
			this.stGridViewVersions.OptionsMenu.ShowGroupSortSummaryItems = false;
			this.stGridViewVersions.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.stGridViewVersions.OptionsSelection.MultiSelect = true;
			this.stGridViewVersions.OptionsView.GroupDrawMode = DevExpress.XtraGrid.Views.Grid.GroupDrawMode.Default;
			this.stGridViewVersions.OptionsView.ShowGroupExpandCollapseButtons = false;
			this.stGridViewVersions.OptionsView.ShowGroupPanel = false;
			this.stGridViewVersions.OptionsView.ShowIndicator = false;
			this.stGridViewVersions.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.stGridViewVersions_PopupMenuShowing);
			// 
			// stGridColumnVersion
			// 
			this.stGridColumnVersion.AppearanceCell.Options.UseTextOptions = true;
			this.stGridColumnVersion.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.stGridColumnVersion.AppearanceHeader.Options.UseTextOptions = true;
			this.stGridColumnVersion.AppearanceHeader.TextOptions.Trimming = DevExpress.Utils.Trimming.Word;
			resources.ApplyResources(this.stGridColumnVersion, "stGridColumnVersion");
			this.stGridColumnVersion.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.stGridColumnVersion.FieldName = "ConfigurationVersion";
			this.stGridColumnVersion.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.Value;
			this.stGridColumnVersion.Name = "stGridColumnVersion";
			this.stGridColumnVersion.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
			// 
			// stGridColumnComment
			// 
			resources.ApplyResources(this.stGridColumnComment, "stGridColumnComment");
			this.stGridColumnComment.FieldName = "Comment";
			this.stGridColumnComment.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
			this.stGridColumnComment.Name = "stGridColumnComment";
			this.stGridColumnComment.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
			// 
			// stGridColumnDateTime
			// 
			resources.ApplyResources(this.stGridColumnDateTime, "stGridColumnDateTime");
			this.stGridColumnDateTime.FieldName = "LastModifiedTimeDisplay";
			this.stGridColumnDateTime.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
			this.stGridColumnDateTime.Name = "stGridColumnDateTime";
			this.stGridColumnDateTime.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
			// 
			// stGridColumnModifiedBy
			// 
			resources.ApplyResources(this.stGridColumnModifiedBy, "stGridColumnModifiedBy");
			this.stGridColumnModifiedBy.FieldName = "LastModifiedUser";
			this.stGridColumnModifiedBy.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
			this.stGridColumnModifiedBy.Name = "stGridColumnModifiedBy";
			this.stGridColumnModifiedBy.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
			// 
			// btnDismiss
			// 
			this.btnDismiss.AutoWidthInLayoutControl = true;
			resources.ApplyResources(this.btnDismiss, "btnDismiss");
			this.btnDismiss.Name = "btnDismiss";
			this.btnDismiss.StyleController = this.pnlBackground;
			// 
			// btnHelp
			// 
			this.btnHelp.AllowFocus = false;
			resources.ApplyResources(this.btnHelp, "btnHelp");
			this.btnHelp.Name = "btnHelp";
			this.btnHelp.StyleController = this.pnlBackground;
			this.btnHelp.Click += new System.EventHandler(this.BtnHelpClick);
			// 
			// layoutControlGroup1
			// 
			resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
			this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			this.layoutControlGroup1.GroupBordersVisible = false;
			this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
			this.lcBtnDismiss,
			this.emptySpaceItem2,
			this.lcHelp,
			this.lcMainPanel,
			this.lcLblNamePrompt,
			this.lcConfigName});
			this.layoutControlGroup1.Name = "Root";
			this.layoutControlGroup1.Size = new System.Drawing.Size(730, 337);
			this.layoutControlGroup1.TextVisible = false;
			// 
			// lcBtnDismiss
			// 
			this.lcBtnDismiss.Control = this.btnDismiss;
			this.lcBtnDismiss.Location = new System.Drawing.Point(631, 290);
			this.lcBtnDismiss.Name = "lcBtnDismiss";
			this.lcBtnDismiss.Size = new System.Drawing.Size(79, 27);
			this.lcBtnDismiss.TextSize = new System.Drawing.Size(0, 0);
			this.lcBtnDismiss.TextVisible = false;
			// 
			// emptySpaceItem2
			// 
			this.emptySpaceItem2.AllowHotTrack = false;
			this.emptySpaceItem2.Location = new System.Drawing.Point(0, 290);
			this.emptySpaceItem2.Name = "emptySpaceItem2";
			this.emptySpaceItem2.Size = new System.Drawing.Size(631, 27);
			this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
			// 
			// lcHelp
			// 
			this.lcHelp.Control = this.btnHelp;
			this.lcHelp.ControlAlignment = System.Drawing.ContentAlignment.TopRight;
			this.lcHelp.Location = new System.Drawing.Point(682, 0);
			this.lcHelp.Name = "lcHelp";
			this.lcHelp.Size = new System.Drawing.Size(28, 31);
			this.lcHelp.TextSize = new System.Drawing.Size(0, 0);
			this.lcHelp.TextVisible = false;
			// 
			// lcMainPanel
			// 
			this.lcMainPanel.Control = this.stMainPanel;
			this.lcMainPanel.Location = new System.Drawing.Point(0, 31);
			this.lcMainPanel.Name = "lcMainPanel";
			this.lcMainPanel.Size = new System.Drawing.Size(710, 259);
			this.lcMainPanel.TextSize = new System.Drawing.Size(0, 0);
			this.lcMainPanel.TextVisible = false;
			// 
			// lcLblNamePrompt
			// 
			this.lcLblNamePrompt.Control = this.stLblNamePrompt;
			this.lcLblNamePrompt.Location = new System.Drawing.Point(0, 0);
			this.lcLblNamePrompt.Name = "lcLblNamePrompt";
			this.lcLblNamePrompt.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 8, 10);
			this.lcLblNamePrompt.Size = new System.Drawing.Size(83, 31);
			this.lcLblNamePrompt.TextSize = new System.Drawing.Size(0, 0);
			this.lcLblNamePrompt.TextVisible = false;
			// 
			// lcConfigName
			// 
			this.lcConfigName.Control = this.stLblConfigName;
			this.lcConfigName.Location = new System.Drawing.Point(83, 0);
			this.lcConfigName.Name = "lcConfigName";
			this.lcConfigName.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 8, 10);
			this.lcConfigName.Size = new System.Drawing.Size(599, 31);
			this.lcConfigName.TextSize = new System.Drawing.Size(0, 0);
			this.lcConfigName.TextVisible = false;
			// 
			// bm
			// 
			this.bm.DockControls.Add(this.barDockControlTop);
			this.bm.DockControls.Add(this.barDockControlBottom);
			this.bm.DockControls.Add(this.barDockControlLeft);
			this.bm.DockControls.Add(this.barDockControlRight);
			this.bm.Form = this;
			this.bm.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
			this.MiEditComment,
			this.MiEdit,
			this.MiExport,
			this.MiCompare,
			this.MiDelete});
			this.bm.MaxItemId = 6;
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
			// MiEditComment
			// 
			resources.ApplyResources(this.MiEditComment, "MiEditComment");
			this.MiEditComment.Id = 0;
			this.MiEditComment.Name = "MiEditComment";
			this.MiEditComment.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiEditComment_ItemClick);
			// 
			// MiEdit
			// 
			resources.ApplyResources(this.MiEdit, "MiEdit");
			this.MiEdit.Id = 1;
			this.MiEdit.ItemAppearance.Normal.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("MiEdit.ItemAppearance.Normal.FontStyleDelta")));
			this.MiEdit.ItemAppearance.Normal.Options.UseFont = true;
			this.MiEdit.Name = "MiEdit";
			this.MiEdit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiEdit_ItemClick);
			// 
			// MiExport
			// 
			resources.ApplyResources(this.MiExport, "MiExport");
			this.MiExport.Id = 2;
			this.MiExport.Name = "MiExport";
			this.MiExport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiExport_ItemClick);
			// 
			// MiCompare
			// 
			resources.ApplyResources(this.MiCompare, "MiCompare");
			this.MiCompare.Id = 3;
			this.MiCompare.Name = "MiCompare";
			this.MiCompare.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiCompare_ItemClick);
			// 
			// cmManage
			// 
			this.cmManage.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
			new DevExpress.XtraBars.LinkPersistInfo(this.MiEdit),
			new DevExpress.XtraBars.LinkPersistInfo(this.MiEditComment),
			new DevExpress.XtraBars.LinkPersistInfo(this.MiCompare),
			new DevExpress.XtraBars.LinkPersistInfo(this.MiExport),
			new DevExpress.XtraBars.LinkPersistInfo(this.MiDelete)});
			this.cmManage.Manager = this.bm;
			this.cmManage.Name = "cmManage";
			this.cmManage.BeforePopup += new System.ComponentModel.CancelEventHandler(this.cmManage_BeforePopup);
			// 
			// MiDelete
			// 
			resources.ApplyResources(this.MiDelete, "MiDelete");
			this.MiDelete.Id = 5;
			this.MiDelete.Name = "MiDelete";
			this.MiDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiDelete_ItemClick);
			// 
			// ACManageVersions
			// 
			this.ttc.SetAllowHtmlText(this, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("$this.AllowHtmlText"))));
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.pnlBackground);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.MinimizeBox = false;
			this.Name = "ACManageVersions";
			this.ShowInTaskbar = false;
			((System.ComponentModel.ISupportInitialize)(this.pnlBackground)).EndInit();
			this.pnlBackground.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.stMainPanel)).EndInit();
			this.stMainPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.stGridVersions)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.stGridViewVersions)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcBtnDismiss)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcHelp)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcMainPanel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcLblNamePrompt)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcConfigName)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bm)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmManage)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
