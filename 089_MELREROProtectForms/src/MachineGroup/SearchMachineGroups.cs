/*
 * Shows the members of machine groups that match a search text in a grid and lets the user
 * include, exclude or remove the selected members, or open the owning group in the editor.
 * OnLoadAsync wires the grid events, builds the presenter from the grid's visible column field
 * names and precomputes its state. OnShownAsync then subscribes to RefreshItemsMessage. Searches
 * start from buffered edits in the search box, and each refresh message rebuilds the presenter
 * state before searching again. Results are written into the shared _members list bound to the
 * grid, while ToggleLoading disables the grid and toolbar and shows a wait form during each load.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraLayout;
using DevExpress.XtraSplashScreen;

using MELRERO.BusinessObjects.Security;
using MELRERO.Core;
using MELRERO.Core.Collections.Generic;
using MELRERO.Core.Messaging;
using MELRERO.Data.Protect;
using MELRERO.Data.Protect.Machines;
using MELRERO.Licensing.Protect;
using MELRERO.Protect.Forms.Main;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Machines;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.MachineGroup
{
    public sealed partial class SearchMachineGroups : STForm, IListener<RefreshItemsMessage>
    {
        private SearchMachineGroupPresenter _presenter;
        /// <summary>
        /// Rows are keyed by UniqueId. LoadLayout binds the grid to this list, and ShowResults
        /// replaces its contents after every search.
        /// </summary>
        private readonly ConcurrentFastBindingList<Guid, ManagedGroupMemberItem> _members = new ConcurrentFastBindingList<Guid, ManagedGroupMemberItem>(f => f.UniqueId);
        /// <summary>
        /// One token source is shared by every presenter load and search. A cancellation surfaces
        /// as OperationCanceledException, which each caller traces and swallows.
        /// </summary>
        private CancellationTokenSource _cts = new CancellationTokenSource();

        public SearchMachineGroups()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Defaults are applied before the stored layout is loaded, and the grid is bound to
        /// _members only after its layout is in place.
        /// </summary>
        protected override void LoadLayout()
        {
            this.gdDiscoveryFilters.SetDefaultAppearance();
            this.gdDiscoveryFilters.SetDefaultColumnValues();
            this.gdDiscoveryFilters.LoadLayout(LayoutConfigurationStore.SearchMachineGroupsDiscoveryFilters);
            this.gvDiscoveryFilters.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
            this.gdDiscoveryFilters.Bind(this._members, this);
        }

        /// <summary>
        /// The grid starts disabled behind a wait form (ToggleLoading(false)) and stays that way
        /// until OnShownAsync calls ToggleLoading(true).
        /// </summary>
        protected override async Task OnLoadAsync()
        {
            this.gvDiscoveryFilters.MouseUp += this.GvDiscoveryFiltersMouseUp;
            this.gvDiscoveryFilters.KeyUp += this.GvDiscoveryFiltersKeyUp;
            this.gvDiscoveryFilters.ColumnFilterChanged += this.GvDiscoveryFiltersColumnFilterChanged;
            this.gvDiscoveryFilters.SelectionChanged += this.GvDiscoveryFiltersSelectionChanged;

            this.uxNoItems.Hide();
            this.ToggleLoading(false);

            // The presenter receives the field names of the visible columns, with the category
            // column's field name passed in as well. Those field names are assigned in
            // SetResources.
            var visibleColumns = this.gdDiscoveryFilters.SelectVisibleColumnFieldNames(new[] { this.colDiscoveryFilterType.FieldName });
            this._presenter = new SearchMachineGroupPresenter(visibleColumns);

            try
            {
                // A cancellation here is only traced, so the form still opens with the presenter's
                // state not yet computed.
                await this._presenter.SetPrecomputedStateAsync(this._cts.Token).ConfigureAwait(true);
            }
            catch (OperationCanceledException)
            {
                Trace.Out().Verbose("Canceled");
            }
        }

        /// <summary>
        /// Refresh messages are received only from this point on, after the wait form from
        /// OnLoadAsync has been closed.
        /// </summary>
        protected override Task OnShownAsync()
        {
            this.UpdateSelectionView();
            this.ToggleLoading(true);
            StateEventAggregator.Subscribe<RefreshItemsMessage>(this);
            return Task.CompletedTask;
        }

        protected override void SaveLayout()
        {
            this.gdDiscoveryFilters.SaveLayout();
        }

        protected override void SetResources()
        {
            this.GetHelpProvider().Register(this, 114);
            this.btnRemoveSelected.SetImage(SvgImages.Delete);
            this.btnInclude.SetImage(SvgImages.CheckGreen);
            this.btnExclude.SetImage(SvgImages.XRed);
            this.btnOpenMachineGroupEditor.SetImage(SvgImages.MachineGroup);

            // Columns are bound through nameof, so they follow the ManagedGroupMemberItem property
            // names. The designer leaves FieldName unset.
            this.colSourceMachineGroup.FieldName = nameof(ManagedGroupMemberItem.OwningMachineGroupName);
            this.colDiscoveryFilterType.FieldName = nameof(ManagedGroupMemberItem.CategoryText);
            this.colDiscoveryFilterName.FieldName = nameof(ManagedGroupMemberItem.Name);
            this.colDiscoveryFilterWhenScanning.FieldName = nameof(ManagedGroupMemberItem.ExcludedText);
            this.colDiscoveryFilterNote.FieldName = nameof(ManagedGroupMemberItem.Note);
        }

        protected override void SetWindowSizeAndLocation()
        {
            // Sizing is relative to the Owner, so the form must be shown with an owner set;
            // otherwise this line throws NullReferenceException.
            this.SetWindowSizeAndLocation(this.Owner.Bounds, this.Owner.Location, 85);
        }

        /// <summary>
        /// Called from Dispose, so a disposed form no longer receives refresh messages.
        /// </summary>
        public void StopListening()
        {
            StateEventAggregator.Unsubscribe<RefreshItemsMessage>(this);
        }

        /// <summary>
        /// This is async void, so any exception other than a cancellation (which RebuildStateAsync
        /// handles) is not observed by the sender.
        /// </summary>
        public async void Receive(RefreshItemsMessage receivedEvent)
        {
            Argument.NotNull(receivedEvent, nameof(receivedEvent));

            await this.RebuildStateAsync().ConfigureAwait(true);
        }

        /// <summary>
        /// The presenter groups the selected items by owning machine group, so each group is saved
        /// once after all of its items are marked. For example, three items from groups A and B
        /// cause two saves. Saves use CancellationToken.None, and the grid is then refreshed from
        /// the same item objects without a new search.
        /// </summary>
        private async void BtnExcludeItemClick(object sender, ItemClickEventArgs e)
        {
            IReadOnlyCollection<ManagedGroupMemberItem> items = this.gdDiscoveryFilters.GetSelectedEntities<Guid, ManagedGroupMemberItem>();

            if (items.Count == 0)
            {
                return;
            }

            var machineGroups = this._presenter.GetMachineGroups(items);

            foreach (var keyItem in machineGroups.Keys)
            {
                if (machineGroups.TryGetValue(keyItem, out var selectedItems))
                {
                    foreach (var unit in selectedItems)
                    {
                        unit.SetExcluded();
                    }

                    var mg = keyItem.Details;
                    await this.TrySaveAsync(() => mg.SaveAsync(CredentialOwnerContext.GetCurrent(), CancellationToken.None), FormResources.MachineGroup, mg.ToMachineGroupName()).ConfigureAwait(true);
                }
            }

            this.gdDiscoveryFilters.RefreshDataSource();
        }

        /// <summary>
        /// Mirrors BtnExcludeItemClick but marks the items as included.
        /// </summary>
        private async void BtnIncludeItemClick(object sender, ItemClickEventArgs e)
        {
            IReadOnlyCollection<ManagedGroupMemberItem> items = this.gdDiscoveryFilters.GetSelectedEntities<Guid, ManagedGroupMemberItem>();

            if (items.Count == 0)
            {
                return;
            }

            var machineGroups = this._presenter.GetMachineGroups(items);

            foreach (var keyItem in machineGroups.Keys)
            {
                if (machineGroups.TryGetValue(keyItem, out var selectedItems))
                {
                    foreach (var unit in selectedItems)
                    {
                        unit.SetIncluded();
                    }

                    var mg = keyItem.Details;
                    await this.TrySaveAsync(() => mg.SaveAsync(CredentialOwnerContext.GetCurrent(), CancellationToken.None), FormResources.MachineGroup, mg.ToMachineGroupName()).ConfigureAwait(true);
                }
            }

            this.gdDiscoveryFilters.RefreshDataSource();
        }

        private void BtnOpenMachineGroupEditorItemClick(object sender, ItemClickEventArgs e)
        {
            var items = this.gdDiscoveryFilters.GetSelectedEntities<Guid, ManagedGroupMemberItem>();

            // Matches UpdateSelectionView, which enables this button only for exactly one selected
            // item.
            if (items.Count != 1)
            {
                return;
            }

            // The single item's owning group is the first key returned by GetMachineGroups, and
            // its Details are sent for editing.
            StateEventAggregator.Send(new EditItemMessage(this._presenter.GetMachineGroups(items).Keys.First().Details, NamedItem.Details));
        }

        private async void BtnRemoveSelectedItemClick(object sender, ItemClickEventArgs e)
        {
            IReadOnlyCollection<ManagedGroupMemberItem> items = this.gdDiscoveryFilters.GetSelectedEntities<Guid, ManagedGroupMemberItem>();

            if (items.Count == 0)
            {
                return;
            }

            // Deletion is left to the presenter. State is rebuilt and the search rerun only when
            // the presenter reports success.
            if (await this._presenter.TryRemoveAsync(this, items, CancellationToken.None).ConfigureAwait(true))
            {
                this.ToggleLoading(false);
                await this.RebuildStateAsync().ConfigureAwait(true);
            }
        }

        private void GvDiscoveryFiltersColumnFilterChanged(object sender, EventArgs e)
        {
            // A column filter can hide every row, so the no-items message is checked again.
            this.ToggleItemCountMessage();
        }

        private void GvDiscoveryFiltersCustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            this.gdDiscoveryFilters.CustomDrawCell(e);
        }

        private void GvDiscoveryFiltersCustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e)
        {
            this.gdDiscoveryFilters.CustomDrawGroupRow(e);
        }

        /// <summary>
        /// Each row picks its own editor for the name column: a hyperlink for the categories
        /// IsLinkItem accepts, and the read-only text editor otherwise.
        /// </summary>
        private void GvDiscoveryFiltersCustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            if (e.Column == this.colDiscoveryFilterName)
            {
                e.RepositoryItem = this.IsLinkItem(e.RowHandle) ? this.repoLink : this.repoText;
            }
        }

        private void GvDiscoveryFiltersKeyUp(object sender, KeyEventArgs e)
        {
            // Keys.Apps is the keyboard context-menu key, so the menu opens the same way as with a
            // right click.
            if (e.KeyData == Keys.Apps)
            {
                this.SetMenuStateAndShow();
            }
        }

        /// <summary>
        /// A click on a cell opens the item's Name as a file only when it parses as an absolute
        /// file URI and the file exists. For example, "C:\a\b.txt" opens if present, while
        /// "notepad" is not absolute and does nothing. Machine group detail rows are skipped.
        /// </summary>
        private void GvDiscoveryFiltersMouseDown(object sender, MouseEventArgs e)
        {
            GridHitInfo info = this.gvDiscoveryFilters.CalcHitInfo(new Point(e.X, e.Y));

            if (info.InRowCell)
            {
                ManagedGroupMemberItem item = (ManagedGroupMemberItem)this.gvDiscoveryFilters.GetRow(info.RowHandle);

                if (item.Category == DiscoveryFilterType.MachineGroupDetails)
                {
                    return;
                }

                string value = item.Name;

                if (Uri.TryCreate(value, UriKind.Absolute, out Uri path) && path.IsFile && File.Exists(value))
                {
                    this.TryOpenFile(value);
                }
            }
        }

        private void GvDiscoveryFiltersMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                this.SetMenuStateAndShow();
            }
        }

        private void GvDiscoveryFiltersSelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            this.UpdateSelectionView();
        }

        /// <summary>
        /// The check reads the column-level ColumnEdit, which the designer sets to repoText, not
        /// the per-row editor chosen in GvDiscoveryFiltersCustomRowCellEdit.
        /// </summary>
        private void GvDiscoveryFiltersShownEditor(object sender, EventArgs e)
        {
            if (this.gvDiscoveryFilters.FocusedColumn == this.colDiscoveryFilterName)
            {
                if (this.colDiscoveryFilterName.ColumnEdit is RepositoryItemTextEdit && this.gvDiscoveryFilters.ActiveEditor != null)
                {
                    this.gvDiscoveryFilters.ActiveEditor.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Negative handles, such as group rows, carry no item and never render as links.
        /// </summary>
        private bool IsLinkItem(int rowHandle)
        {
            if (rowHandle < 0)
            {
                return false;
            }

            ManagedGroupMemberItem item = this.gvDiscoveryFilters.GetRow(rowHandle) as ManagedGroupMemberItem;

            if (item == null)
            {
                return false;
            }

            return item.Category == DiscoveryFilterType.Computer
                || item.Category == DiscoveryFilterType.Image
                || item.Category == DiscoveryFilterType.InstalledApplicationName
                || item.Category == DiscoveryFilterType.Datacenter;
        }

        /// <summary>
        /// Presenter state is recomputed first. If that is canceled, the search is skipped.
        /// </summary>
        private async Task RebuildStateAsync()
        {
            try
            {
                await this._presenter.SetPrecomputedStateAsync(this._cts.Token).ConfigureAwait(true);
            }
            catch (OperationCanceledException)
            {
                Trace.Out().Verbose("Canceled");
                return;
            }

            await this.SearchAsync().ConfigureAwait(true);
        }

        /// <summary>
        /// Canceled is set through SetCanceled in Dispose, so searches requested while the form is
        /// closing do nothing. The search text is read once and reused for the no-items message.
        /// </summary>
        private async Task SearchAsync()
        {
            if (this.Canceled)
            {
                return;
            }

            string searchText = this.uxSearch.SearchText;
            this.ToggleLoading(false);

            try
            {
                var machineUnits = await this._presenter.SearchAsync(searchText, this._cts.Token).ConfigureAwait(true);

                this.ShowResults(machineUnits);
            }
            catch (OperationCanceledException)
            {
                Trace.Out().Verbose("Canceled");
                return;
            }

            // Reached only after the results were shown without cancellation. The grid is
            // re-enabled and the message reflects the text actually searched.
            this.ToggleLoading(true);
            this.ToggleItemCountMessage(searchText);
        }

        private void SearchMachineGroupsSizeChanged(object sender, EventArgs e)
        {
            this.ToggleItemCountMessage();
        }

        /// <summary>
        /// The same popup serves the right click and the Apps key, and it opens at the mouse
        /// position only when something is selected.
        /// </summary>
        private void SetMenuStateAndShow()
        {
            IReadOnlyCollection<ManagedGroupMemberItem> selectedItems = this.gdDiscoveryFilters.GetSelectedEntities<Guid, ManagedGroupMemberItem>();

            if (selectedItems.Count > 0)
            {
                this.cmResults.ShowPopup(Control.MousePosition);
            }
        }

        /// <summary>
        /// Column widths are best-fitted only when rows exist. Button states are refreshed after
        /// the bound list changes, because the selection may have changed with it.
        /// </summary>
        private void ShowResults(IEnumerable<ManagedGroupMemberItem> results)
        {
            if (this.Canceled)
            {
                return;
            }

            var values = results.AsReadOnlyCollection();
            this.gdDiscoveryFilters.SetBindingValues(this._members, values);

            if (values.Count > 0)
            {
                this.gvDiscoveryFilters.BestFitColumns();
            }

            this.Send(this.UpdateSelectionView);
        }

        private void ToggleItemCountMessage()
        {
            this.ToggleItemCountMessage(this.uxSearch.SearchText);
        }

        /// <summary>
        /// RowCount counts the rows visible after filtering, so an empty filter result also shows
        /// the message, formatted with the search text.
        /// </summary>
        private void ToggleItemCountMessage(string searchText)
        {
            if (this.gvDiscoveryFilters.RowCount > 0)
            {
                this.uxNoItems.Hide();
            }
            else
            {
                this.uxNoItems.Show(
                    string.Format(CultureInfo.CurrentCulture, FormResources.SearchDidNotMatch_1, searchText),
                    this.gdDiscoveryFilters);
            }
        }

        /// <summary>
        /// Passing false disables the grid and toolbar and opens a wait form only if none is
        /// visible. BtnRemoveSelectedItemClick calls ToggleLoading(false) and then SearchAsync
        /// calls it again, yet only one wait form appears. Passing true closes it.
        /// </summary>
        private void ToggleLoading(bool enabled)
        {
            this.gdDiscoveryFilters.Enabled = enabled;
            this.tbResults.Enabled = enabled;

            if (enabled)
            {
                SplashScreenManager.CloseForm(false);
            }
            else if (SplashScreenManager.Default == null || !SplashScreenManager.Default.IsSplashFormVisible)
            {
                SplashScreenManager.ShowForm(this, typeof(BasicWaitForm), false, false, false, ParentFormState.Locked);
                SplashScreenManager.Default.SetWaitFormCaption(FormResources.Searching);
                SplashScreenManager.Default.SetWaitFormDescription(FormResources.ThisMayTakeAFewSeconds);
                SplashScreenManager.Default.SendCommand(WaitFormCommand.ProcessingChange, null);
            }
        }

        /// <summary>
        /// Button visibility follows the permissions on each call. Include and Exclude are enabled
        /// only when every selected item is excludable: with 3 selected and 2 excludable, both stay
        /// disabled. Opening the editor needs exactly one selection and does not depend on the
        /// modify permission.
        /// </summary>
        private void UpdateSelectionView()
        {
            bool modifyAllowed = ClientPermissions.CanModifyConfiguration;
            this.btnRemoveSelected.SetVisibility(modifyAllowed);
            this.btnInclude.SetVisibility(modifyAllowed);
            this.btnExclude.SetVisibility(modifyAllowed);
            this.btnOpenMachineGroupEditor.SetVisibility(PermittedViews.IsMachineGroupsSectionVisible);

            IReadOnlyCollection<ManagedGroupMemberItem> selectedItems = this.gdDiscoveryFilters.GetSelectedEntities<Guid, ManagedGroupMemberItem>();
            int count = selectedItems.Count;
            int excludableCount = selectedItems.Count(filter => filter.IsExcludable);

            this.btnExclude.Enabled =
                this.btnInclude.Enabled = count > 0 && count == excludableCount && modifyAllowed;

            bool singleItemSelected = selectedItems.Count == 1;
            this.btnOpenMachineGroupEditor.Enabled = singleItemSelected;

            bool anySelected = selectedItems.Count > 0;
            this.btnRemoveSelected.Enabled = anySelected && modifyAllowed;
        }

        private async void UxSearchEditValueChanged(object sender, EventArgs e)
        {
            await this.SearchAsync().ConfigureAwait(true);
        }

        /// <summary>
        /// Cancellation, unsubscription and closing the wait form run whether or not disposing is
        /// true. Managed members are released only when it is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            this.SetCanceled();
            this.StopListening();
            SplashScreenManager.CloseForm(false);

            if (disposing)
            {
                if (this._presenter != null)
                {
                    this._presenter.Dispose();
                    this._presenter = null;
                }

                if (this.components != null)
                {
                    this.components.Dispose();
                    this.components = null;
                }

                if (this._cts != null)
                {
                    this._cts.Dispose();
                    this._cts = null;
                }
            }

            base.Dispose(disposing);
        }
    }
}
