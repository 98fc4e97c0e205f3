/*
 * A user control that lets the user pick a patch group from a combo box and lists that group's
 * member patches in a grid, with toolbar and context-menu actions to edit, duplicate, import,
 * export, remove members and view where the group is used. LoadPatchGroupsAsync fills the combo
 * from the controller's summaries. A selected group goes through UpdateViewAsync, which enables
 * the group actions and has ShowPatchGroupMembersAsync filter the patches supplied through Bind
 * into the bound _patches list under _modelGuard. After most changes ToggleShowAboveAsync sends a
 * TogglePatchGroupViewMessage carrying the current members' KBs, or an empty set when no group is
 * chosen or the check box is ticked. OnLoadAsync must run before refresh messages arrive, because
 * it binds the grid and subscribes the control, and Dispose unsubscribes it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.Data.Protect.Patches;
using MELRERO.Licensing.Protect;
using MELRERO.Protect.Forms.Main;
using MELRERO.Protect.Forms.PatchGroups;
using MELRERO.Protect.Forms.SmartFilter;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Patches;
using MELRERO.UI.UserControls;

// ReSharper disable AsyncVoidLambda
namespace MELRERO.Protect.Forms.SummaryViews;

public sealed class PatchGroupListView : STUserControl, IListener<RefreshItemsMessage>, IListener<RefreshLicenseMessage>
{
    private IContainer? components;
    private STBarManager bm;
    private Bar bar;
    private BarButtonItem btnRemove;
    private BarEditItem cmbPatchGroups0;
    private RepositoryItemComboBox cmbPatchGroups;
    private StandaloneBarDockControl tsPatches;
    private BarDockControl barDockControlTop;
    private BarDockControl barDockControlBottom;
    private BarDockControl barDockControlLeft;
    private BarDockControl barDockControlRight;
    private BarButtonItem btnViewPatchGroupUsedBy;
    private BarButtonItem btnDuplicateGroup;
    private BarButtonItem btnImport;
    private BarButtonItem btnExport;
    private BarButtonItem btnEdit;
    private PatchCompositeGrid gdPatchGroupMembers;
    private STGridView gvPatchGroupMembers;
    private STGridColumn colBulletin;
    private STGridColumn colKB;
    private STGridColumn colReplacedBy;
    private STGridColumn colBulletinReleaseDate;
    private STGridColumn colBulletinRevisionDate;
    private STGridColumn colIavaId;
    private STGridColumn colPatchTypeDescription;
    private STGridColumn colBulletinTitle;
    private RepositoryItemSearchControl txtSearchInput;
    private BarEditItem txtSearchInput0;
    private BarButtonItem miPatchesRemove;
    private BarButtonItem miPatchesExport;
    private PopupMenu cmMembers;
    private STCheckBox chkShowAbove;
    private STGridColumn colFileName;
    private BarButtonItem btnImportCVE;
    private STGridColumn colFileSize;

    /// <summary>
    /// Rows bound to the grid in OnLoadAsync, keyed by each patch's UniqueId; replaced wholesale by
    /// ShowPatchGroupMembersAsync and read by ToggleShowAboveAsync, both inside _modelGuard.
    /// </summary>
    private readonly ConcurrentFastBindingList<PatchCompositeKey, PatchComposite> _patches =
        new ConcurrentFastBindingList<PatchCompositeKey, PatchComposite>(f => f.UniqueId);

    /// <summary>
    /// Available patches grouped by KB, replaced through Bind and handed to the controller when a
    /// group's members are filtered; it starts as an empty lookup, so filtering before Bind has
    /// nothing to draw from.
    /// </summary>
    private ILookup<string, PatchComposite> _availableByPatchGroupKey = Array.Empty<PatchComposite>().ToLookup(k => k.KB);

    /// <summary>
    /// Serialises the member reload against the KB snapshot; Dispose sets it to null, so its two
    /// users expect the control not to be disposed yet.
    /// </summary>
    private AsyncLock? _modelGuard = new(true, true);

    public PatchGroupListView()
    {
        InitializeComponent();
    }

    /// <summary>
    /// The default appearance and column values are applied first, so the stored PatchGroup layout
    /// is loaded over them.
    /// </summary>
    protected override void LoadLayout()
    {
        gdPatchGroupMembers.SetDefaultAppearance();
        gdPatchGroupMembers.SetDefaultColumnValues();
        gvPatchGroupMembers.RemoveBorder();
        gdPatchGroupMembers.LoadLayout(LayoutConfigurationStore.PatchGroup);
    }

    /// <summary>
    /// Passing null selects index 0, the no-item placeholder, so the grid starts empty. The
    /// handlers are wired afterwards and the subscription comes last, so refresh messages arrive
    /// only once the grid is bound to _patches.
    /// </summary>
    protected override async Task OnLoadAsync()
    {
        await LoadPatchGroupsAsync(null).ConfigureAwait(true);

        txtSearchInput.EditValueChangedFiringMode = EditValueChangedFiringMode.Buffered;
        txtSearchInput.FindDelay = (int)SearchBarConfig.QuickSearchEditDefaultDelay.TotalSeconds;

        chkShowAbove.CheckedChanged += ChkShowAboveCheckedChanged;
        btnViewPatchGroupUsedBy.Enabled = false;
        btnRemove.Enabled = false;
        btnRemove.ItemClick += BtnRemoveClick;

        miPatchesRemove.ItemClick += BtnRemoveClick;
        gvPatchGroupMembers.SelectionChanged += TlPatchesSelectionChanged;
        gdPatchGroupMembers.KeyUp += TlPatchesKeyUp;
        gdPatchGroupMembers.MouseUp += TlPatchesMouseUp;

        gdPatchGroupMembers.Bind(_patches);
        StateEventAggregator.Subscribe(this);
        RefreshLicenseInternal();
    }

    protected override void SaveLayout()
    {
        gdPatchGroupMembers.SaveLayout();
    }

    protected override void SetResources()
    {
        btnRemove.SetImage(SvgImages.MinusSquare);
        miPatchesRemove.SetImage(SvgImages.MinusSquare);
        miPatchesExport.SetImage(SvgImages.Export);
        SetColumnFieldNames();
    }

    public void StopListening()
    {
        StateEventAggregator.Unsubscribe(this);
    }

    /// <summary>
    /// Only PatchGroups refreshes act. A positive summary id reloads the combo and selects that
    /// group; otherwise the current choice is reselected after the reload, so the user's selection
    /// survives a list refresh.
    /// </summary>
    public async void Receive(RefreshItemsMessage receivedEvent)
    {
        receivedEvent.NotNull(nameof(receivedEvent));
        if (receivedEvent.NamedItem == NamedItem.PatchGroups)
        {
            if (receivedEvent.SummaryMessage?.Id > 0)
            {
                await SelectPatchGroupAsync(receivedEvent.SummaryMessage.Id).ConfigureAwait(true);
            }
            else
            {
                var currentItem = GetSelectedPatchGroupItem();
                await SelectPatchGroupAsync(currentItem).ConfigureAwait(true);
            }
        }
    }

    public void Receive(RefreshLicenseMessage receivedEvent)
    {
        RefreshLicenseInternal();
    }

    /// <summary>
    /// Only rebuilds the lookup; the grid picks it up at the next ShowPatchGroupMembersAsync.
    /// </summary>
    internal void Bind(IReadOnlyCollection<PatchComposite> available)
    {
        _availableByPatchGroupKey = available.CreateKbLookup();
    }

    /// <summary>
    /// Unlike the private overloads, this one also resends the show-above message after the members
    /// are reloaded.
    /// </summary>
    internal async Task SelectPatchGroupAsync(PatchGroupSummary patchGroup)
    {
        await LoadPatchGroupsAsync(patchGroup.Id).ConfigureAwait(true);
        await UpdateViewAsync(patchGroup).ConfigureAwait(true);
        await ToggleShowAboveAsync().ConfigureAwait(true);
    }

    private bool AtLeastOneItemSelected()
    {
        return GetSelectedPatches().Count > 0;
    }

    /// <summary>
    /// Publishes only when a real group with data is selected; the placeholder entry yields no
    /// message.
    /// </summary>
    private void BtnDuplicateGroupItemClick(object sender, ItemClickEventArgs e)
    {
        var currentItem = GetSelectedPatchGroupItem();
        var message = currentItem is { Data: { } group }
            ? new CopyItemMessage(group, NamedItem.PatchGroups)
            : null;
        if (message?.Item == null)
        {
            return;
        }

        StateEventAggregator.Publish(message);
    }

    private void BtnEditItemClick(object sender, ItemClickEventArgs e)
    {
        var currentItem = GetSelectedPatchGroupItem();
        var message = currentItem is { Data: { } group }
            ? new EditItemMessage(group, NamedItem.PatchGroups)
            : null;
        if (message?.Item == null)
        {
            return;
        }

        StateEventAggregator.Publish(message);
    }

    /// <summary>
    /// Exports every row in the grid's data source, not only the selected rows.
    /// </summary>
    private void BtnExportItemClick(object sender, ItemClickEventArgs e)
    {
        PatchGroupPresenter.ExportGroup(this, GetCurrentPatchGroupMembers());
    }

    /// <summary>
    /// A successful CVE import publishes a PatchGroups refresh, the same message Receive handles.
    /// </summary>
    private void BtnImportCveItemClick(object sender, ItemClickEventArgs e)
    {
        if (CveImportPresenter.ImportCves(FindForm(), GetSelectedPatchGroupItem()))
        {
            StateEventAggregator.Publish(new RefreshItemsMessage(NamedItem.PatchGroups));
        }
    }

    /// <summary>
    /// When the import returns a result, the combo is reloaded with the same group selected and the
    /// grid is rebuilt from the reloaded summary.
    /// </summary>
    private async void BtnImportItemClick(object sender, ItemClickEventArgs e)
    {
        var currentItem = GetSelectedPatchGroupItem();
        if (currentItem == null)
        {
            return;
        }

        var result = await PatchGroupPresenter.ImportPatchesAsync(FindForm(), currentItem.SummaryId)
            .ConfigureAwait(true);
        if (result != null)
        {
            var item = await LoadPatchGroupsAsync(currentItem.SummaryId).ConfigureAwait(true);
            await UpdateViewAsync(item?.Data).ConfigureAwait(true);
        }
    }

    /// <summary>
    /// Shared by the toolbar button and the context menu; the toggle afterwards resends the reduced
    /// KB set.
    /// </summary>
    private async void BtnRemoveClick(object sender, ItemClickEventArgs e)
    {
        await DeleteSelectedItemsFromCurrentPatchGroupAsync().ConfigureAwait(true);
        await ToggleShowAboveAsync().ConfigureAwait(true);
    }

    /// <summary>
    /// The dialog is shown modally and disposed when it closes.
    /// </summary>
    private void BtnViewPatchGroupUsedByItemClick(object sender, ItemClickEventArgs e)
    {
        var currentItem = GetSelectedPatchGroup(cmbPatchGroups0);
        if (currentItem == null)
        {
            return;
        }

        using var patchGroupUsedByView = new PatchGroupUsedByView(currentItem);
        patchGroupUsedByView.ShowDialog(FindForm());
    }

    private async void ChkShowAboveCheckedChanged(object? sender, EventArgs e)
    {
        await ToggleShowAboveAsync().ConfigureAwait(true);
    }

    /// <summary>
    /// The selection is read before any await, so later grid changes cannot alter what is removed.
    /// The group detail is fetched fresh by id; if it no longer exists, the grid is cleared. Each
    /// selected row's KB goes to RemovePatchesByKB. The grid is then rebuilt from the edited detail
    /// whatever TrySaveAsync returns.
    /// </summary>
    private async Task DeleteSelectedItemsFromCurrentPatchGroupAsync()
    {
        var toRemove = GetSelectedPatches();
        var patchGroup = GetSelectedPatchGroup(cmbPatchGroups0);
        if (patchGroup == null)
        {
            return;
        }

        var patchGroupDetail = await PatchGroupController.FindPatchGroupAsync(patchGroup.Id).ConfigureAwait(true);
        if (patchGroupDetail == null)
        {
            await ShowPatchGroupMembersAsync(null).ConfigureAwait(true);
            return;
        }

        foreach (var patchToRemove in toRemove)
        {
            patchGroupDetail.RemovePatchesByKB(patchToRemove.KB);
        }

        await MultiUserPresenter.TrySaveAsync(
                this,
                () => PatchGroupPresenter.SavePatchGroupAsync(
                    this,
                    patchGroupDetail,
                    patchGroupDetail.Name,
                    false),
                FormResources.PatchGroups,
                patchGroupDetail.Name)
            .ConfigureAwait(true);

        await ShowPatchGroupMembersAsync(patchGroupDetail).ConfigureAwait(true);
    }

    /// <summary>
    /// Takes a snapshot of the grid's data source; a null source gives an empty array.
    /// </summary>
    private IReadOnlyList<PatchComposite> GetCurrentPatchGroupMembers()
    {
        return ((IEnumerable<PatchComposite>?)gdPatchGroupMembers.DataSource)?.ToArray()
               ?? Array.Empty<PatchComposite>();
    }

    private IReadOnlyCollection<PatchComposite> GetSelectedPatches()
    {
        return gdPatchGroupMembers.GetSelectedEntities<PatchCompositeKey, PatchComposite>();
    }

    /// <summary>
    /// The placeholder string and an empty value both give null; any other value must be a
    /// PatchGroupSummaryItem or the cast throws.
    /// </summary>
    private static PatchGroupSummary? GetSelectedPatchGroup(BarEditItem sender)
    {
        if (sender.EditValue == null || sender.EditValue is string)
        {
            return null;
        }

        return ((PatchGroupSummaryItem)sender.EditValue).Data as PatchGroupSummary;
    }

    /// <summary>
    /// Same test as the BarEditItem overload, for the in-place editor that raises the change event.
    /// </summary>
    private static PatchGroupSummary? GetSelectedPatchGroup(IProcessInplaceEditValueChanged sender)
    {
        if (sender.EditValue == null || sender.EditValue is string)
        {
            return null;
        }

        return ((PatchGroupSummaryItem)sender.EditValue).Data as PatchGroupSummary;
    }

    /// <summary>
    /// Returns the wrapper item itself, so callers can use both SummaryId and Data.
    /// </summary>
    private PatchGroupSummaryItem? GetSelectedPatchGroupItem()
    {
        if (cmbPatchGroups0.EditValue == null || cmbPatchGroups0.EditValue is string)
        {
            return null;
        }

        return (PatchGroupSummaryItem)cmbPatchGroups0.EditValue;
    }

    /// <summary>
    /// The change handler is detached while the list is rebuilt, so setting EditValue here never
    /// reaches PatchGroupsEditValueChanged, and callers must refresh the grid themselves. Index 0
    /// is always the placeholder and groups follow it sorted by name. For example, with groups "B"
    /// (id 5) and "A" (id 7) and toSelect 5, the items are [placeholder, A, B], index 2 is selected
    /// and B's item is returned. With a null or unmatched id, the placeholder is selected and null
    /// is returned.
    /// </summary>
    private async Task<PatchGroupSummaryItem?> LoadPatchGroupsAsync(int? toSelect)
    {
        Trace.Out().Verbose("LoadPatchGroupsAsync (id={0})", toSelect);
        var patchGroups = await PatchGroupController.FindAllSummariesAsync().ConfigureAwait(true);

        cmbPatchGroups.EditValueChanged -= PatchGroupsEditValueChanged;
        cmbPatchGroups.BeginUpdate();
        cmbPatchGroups.Items.Clear();
        cmbPatchGroups.Items.Add(FormResources.NoItem);
        var indexToSelect = 0;
        PatchGroupSummaryItem? selectedItem = null;

        foreach (var group in patchGroups.OrderBy(group => group.Name, LogicalStringComparer.Default))
        {
            var item = new PatchGroupSummaryItem(group);
            var index = cmbPatchGroups.Items.Add(item);
            if (toSelect != null && toSelect == group.Id)
            {
                indexToSelect = index;
                selectedItem = item;
            }
        }

        cmbPatchGroups.EndUpdate();
        cmbPatchGroups0.EditValue = cmbPatchGroups.Items[indexToSelect];
        cmbPatchGroups.EditValueChanged += PatchGroupsEditValueChanged;
        return selectedItem;
    }

    /// <summary>
    /// Exports all rows of the grid's main view.
    /// </summary>
    private void MiPatchesExportClick(object sender, ItemClickEventArgs e)
    {
        GridExportPresenter.ExportPatches(FindForm(), gdPatchGroupMembers.MainGridView, GridExportType.All);
    }

    /// <summary>
    /// Runs only for user changes, because LoadPatchGroupsAsync detaches it while it rebuilds the
    /// list.
    /// </summary>
    private async void PatchGroupsEditValueChanged(object? sender, EventArgs e)
    {
        var patchGroup = GetSelectedPatchGroup(sender as ComboBoxEdit);
        await UpdateViewAsync(patchGroup).ConfigureAwait(true);
        chkShowAbove.Enabled = patchGroup != null;
        await ToggleShowAboveAsync().ConfigureAwait(true);
    }

    /// <summary>
    /// Visibility is reset to shown first, so a permission regained since the last refresh brings
    /// the buttons back; then the permission hides them again when configuration changes are not
    /// allowed. The IAVA column follows the licence.
    /// </summary>
    private void RefreshLicenseInternal()
    {
        ResetLicensableItems();
        gdPatchGroupMembers.ToggleColumn(colIavaId, PermittedViews.IsIavaEnabled);
        var canModifyConfiguration = ClientPermissions.CanModifyConfiguration;
        btnExport.SetVisibility(canModifyConfiguration);
        btnImport.SetVisibility(canModifyConfiguration);
        btnImportCVE.SetVisibility(canModifyConfiguration);
    }

    private void ResetLicensableItems()
    {
        btnExport.SetVisibility(true);
        btnImport.SetVisibility(true);
        btnImportCVE.SetVisibility(true);
    }

    /// <summary>
    /// An id missing from the reloaded list leaves the placeholder selected and clears the grid,
    /// because the returned item is null.
    /// </summary>
    private async Task SelectPatchGroupAsync(int patchGroupIdToSelect)
    {
        var selectedPatchGroupItem = await LoadPatchGroupsAsync(patchGroupIdToSelect).ConfigureAwait(true);
        await UpdateViewAsync(selectedPatchGroupItem?.Data).ConfigureAwait(true);
    }

    /// <summary>
    /// After the reload, the item whose value matches currentItem is selected again; a null item
    /// clears the grid.
    /// </summary>
    private async Task SelectPatchGroupAsync(SummaryItem? currentItem)
    {
        await LoadPatchGroupsAsync(currentItem?.SummaryId).ConfigureAwait(true);
        cmbPatchGroups0.SelectIndexWithComboBoxItemValue(cmbPatchGroups, currentItem);
        await UpdateViewAsync(currentItem?.Data).ConfigureAwait(false);
    }

    /// <summary>
    /// Field names come from nameof, so renaming a PatchComposite property keeps the columns bound.
    /// </summary>
    private void SetColumnFieldNames()
    {
        colBulletin.FieldName = nameof(PatchComposite.BulletinId);
        colKB.FieldName = nameof(PatchComposite.KB);
        colReplacedBy.FieldName = nameof(PatchComposite.ReplacedByBulletin);
        colBulletinReleaseDate.FieldName = nameof(PatchComposite.BulletinReleaseDate);
        colBulletinRevisionDate.FieldName = nameof(PatchComposite.BulletinRevisionDate);
        colIavaId.FieldName = nameof(PatchComposite.IavaId);
        colPatchTypeDescription.FieldName = nameof(PatchComposite.PatchTypeDescription);
        colBulletinTitle.FieldName = nameof(PatchComposite.BulletinTitle);
        colFileName.FieldName = nameof(PatchComposite.PatchName);
        colFileSize.FieldName = nameof(PatchComposite.FileSizeLabel);
    }

    /// <summary>
    /// The menu opens only when at least one row is selected.
    /// </summary>
    private void SetPatchMenuStateAndShow()
    {
        if (AtLeastOneItemSelected())
        {
            cmMembers.ShowPopup(Control.MousePosition);
        }
    }

    /// <summary>
    /// BeginDataUpdate and EndDataUpdate bracket the reload so the grid redraws once, and the
    /// finally block ends the update even when the filter throws. A null group empties the list.
    /// </summary>
    private Task ShowPatchGroupMembersAsync(IPatchGroup? patchGroup)
    {
        return _modelGuard!.RunAsync(async () =>
        {
            try
            {
                gvPatchGroupMembers.BeginDataUpdate();
                var names = patchGroup == null
                    ? Array.Empty<PatchComposite>()
                    : await PatchGroupController.FilterByPatchGroupAsync(patchGroup, _availableByPatchGroupKey)
                        .ConfigureAwait(true);
                _patches.Replace(names, false);
            }
            finally
            {
                gvPatchGroupMembers.EndDataUpdate();
            }
        }, CancellationToken.None);
    }

    /// <summary>
    /// The Apps key opens the same menu as a right click.
    /// </summary>
    private void TlPatchesKeyUp(object? sender, KeyEventArgs e)
    {
        if (e.KeyData == Keys.Apps)
        {
            SetPatchMenuStateAndShow();
        }
    }

    private void TlPatchesMouseUp(object? sender, MouseEventArgs e)
    {
        if (e.Button == MouseButtons.Right)
        {
            SetPatchMenuStateAndShow();
        }
    }

    /// <summary>
    /// The remove and export menu items follow the same selection rule, although export writes
    /// every row.
    /// </summary>
    private void TlPatchesSelectionChanged(object? sender, EventArgs e)
    {
        btnRemove.Enabled = AtLeastOneItemSelected();
        miPatchesRemove.Enabled = btnRemove.Enabled;
        miPatchesExport.Enabled = btnRemove.Enabled;
    }

    /// <summary>
    /// A disabled check box (no group) or a ticked one sends true with an empty set. Otherwise the
    /// members are copied under the guard so the list cannot be replaced mid-read, and their KBs
    /// are sent as a case-insensitive set with false.
    /// </summary>
    private async Task ToggleShowAboveAsync()
    {
        if (!chkShowAbove.Enabled || chkShowAbove.Checked)
        {
            StateEventAggregator.Send(
                new TogglePatchGroupViewMessage(true, new HashSet<string>(StringComparer.OrdinalIgnoreCase))
            );
            return;
        }

        IReadOnlyCollection<PatchComposite> currentMembers = Array.Empty<PatchComposite>();
        await _modelGuard!.RunAsync(() =>
        {
            currentMembers = _patches.SelectItems();
            return Task.CompletedTask;
        }, CancellationToken.None).ConfigureAwait(true);
        var kb = currentMembers.Select(c => c.KB).ToHashSet(true, StringComparer.OrdinalIgnoreCase);
        StateEventAggregator.Send(new TogglePatchGroupViewMessage(false, kb));
    }

    /// <summary>
    /// A summary that is not an IPatchGroup becomes null, which disables the group actions and
    /// clears the grid.
    /// </summary>
    private Task UpdateViewAsync(MELRERO.Data.Protect.ISummary? summary) => UpdateViewAsync(summary as IPatchGroup);

    /// <summary>
    /// Every group action is enabled exactly when a group is present; the returned task is the
    /// member reload.
    /// </summary>
    private Task UpdateViewAsync(IPatchGroup? patchGroup)
    {
        btnEdit.Enabled = patchGroup != null;
        btnDuplicateGroup.Enabled = patchGroup != null;
        btnImportCVE.Enabled = btnImport.Enabled = patchGroup != null;
        btnExport.Enabled = patchGroup != null;
        chkShowAbove.Enabled = patchGroup != null;
        btnViewPatchGroupUsedBy.Enabled = patchGroup != null;
        return ShowPatchGroupMembersAsync(patchGroup);
    }

    /// <summary>
    /// Cancellation and unsubscription come before the guard is released, so no refresh message
    /// starts a reload against a null guard. These steps run whether or not disposing is true.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        base.SetCanceled();
        StopListening();

        _availableByPatchGroupKey = null!;
        _modelGuard?.Dispose();
        _modelGuard = null;

        if (disposing)
        {
            components?.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Sets up the toolbar, grid columns, combo box and context menu. Only some click handlers are
    /// wired here; the remove actions and selection events are wired in OnLoadAsync.
    /// </summary>
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        var resources = new ComponentResourceManager(typeof(PatchGroupListView));
        bm = new STBarManager(components);
        bar = new Bar();
        txtSearchInput0 = new BarEditItem();
        txtSearchInput = new RepositoryItemSearchControl();
        gdPatchGroupMembers = new PatchCompositeGrid();
        gvPatchGroupMembers = new STGridView();
        colBulletin = new STGridColumn();
        colKB = new STGridColumn();
        colFileName = new STGridColumn();
        colReplacedBy = new STGridColumn();
        colBulletinReleaseDate = new STGridColumn();
        colBulletinRevisionDate = new STGridColumn();
        colIavaId = new STGridColumn();
        colPatchTypeDescription = new STGridColumn();
        colBulletinTitle = new STGridColumn();
        btnRemove = new BarButtonItem();
        cmbPatchGroups0 = new BarEditItem();
        cmbPatchGroups = new RepositoryItemComboBox();
        btnEdit = new BarButtonItem();
        btnDuplicateGroup = new BarButtonItem();
        btnImportCVE = new BarButtonItem();
        btnImport = new BarButtonItem();
        btnExport = new BarButtonItem();
        btnViewPatchGroupUsedBy = new BarButtonItem();
        tsPatches = new StandaloneBarDockControl();
        barDockControlTop = new BarDockControl();
        barDockControlBottom = new BarDockControl();
        barDockControlLeft = new BarDockControl();
        barDockControlRight = new BarDockControl();
        miPatchesRemove = new BarButtonItem();
        miPatchesExport = new BarButtonItem();
        cmMembers = new PopupMenu(components);
        chkShowAbove = new STCheckBox();
        colFileSize = new STGridColumn();
        ((ISupportInitialize)bm).BeginInit();
        ((ISupportInitialize)txtSearchInput).BeginInit();
        ((ISupportInitialize)gdPatchGroupMembers).BeginInit();
        ((ISupportInitialize)gvPatchGroupMembers).BeginInit();
        ((ISupportInitialize)cmbPatchGroups).BeginInit();
        ((ISupportInitialize)cmMembers).BeginInit();
        ((ISupportInitialize)chkShowAbove.Properties).BeginInit();
        SuspendLayout();
        //
        // bm
        //
        bm.Bars.AddRange(new Bar[] { bar });
        bm.DockControls.Add(barDockControlTop);
        bm.DockControls.Add(barDockControlBottom);
        bm.DockControls.Add(barDockControlLeft);
        bm.DockControls.Add(barDockControlRight);
        bm.DockControls.Add(tsPatches);
        bm.Form = this;
        bm.Items.AddRange(new BarItem[]
        {
            btnRemove, cmbPatchGroups0, btnViewPatchGroupUsedBy, btnDuplicateGroup, btnImport, btnExport, btnEdit,
            txtSearchInput0, miPatchesRemove, miPatchesExport, btnImportCVE
        });
        bm.MaxItemId = 19;
        bm.RepositoryItems.AddRange(new RepositoryItem[] { cmbPatchGroups, txtSearchInput });
        //
        // bar
        //
        bar.BarName = "Tools";
        bar.DockCol = 0;
        bar.DockRow = 0;
        bar.DockStyle = BarDockStyle.Standalone;
        bar.LinksPersistInfo.AddRange(new LinkPersistInfo[]
        {
            new LinkPersistInfo(BarLinkUserDefines.Width, txtSearchInput0, "", false, true, true, 168),
            new LinkPersistInfo(btnRemove),
            new LinkPersistInfo(BarLinkUserDefines.PaintStyle | BarLinkUserDefines.Width, cmbPatchGroups0, "", true, true, true, 288, null, BarItemPaintStyle.CaptionGlyph),
            new LinkPersistInfo(btnEdit),
            new LinkPersistInfo(btnDuplicateGroup),
            new LinkPersistInfo(btnImportCVE),
            new LinkPersistInfo(btnImport),
            new LinkPersistInfo(btnExport),
            new LinkPersistInfo(btnViewPatchGroupUsedBy, true)
        });
        bar.OptionsBar.AllowQuickCustomization = false;
        bar.OptionsBar.DisableClose = true;
        bar.OptionsBar.DisableCustomization = true;
        bar.OptionsBar.DrawDragBorder = false;
        bar.OptionsBar.MultiLine = true;
        bar.OptionsBar.UseWholeRow = true;
        bar.StandaloneBarDockControl = tsPatches;
        resources.ApplyResources(bar, "bar");
        //
        // txtSearchInput0
        //
        resources.ApplyResources(txtSearchInput0, "txtSearchInput0");
        txtSearchInput0.Edit = txtSearchInput;
        txtSearchInput0.Id = 13;
        txtSearchInput0.Name = "txtSearchInput0";
        //
        // txtSearchInput
        //
        resources.ApplyResources(txtSearchInput, "txtSearchInput");
        txtSearchInput.Buttons.AddRange(new EditorButton[] { new ClearButton(), new SearchButton() });
        txtSearchInput.Client = gdPatchGroupMembers;
        txtSearchInput.Name = "txtSearchInput";
        //
        // gdPatchGroupMembers
        //
        resources.ApplyResources(gdPatchGroupMembers, "gdPatchGroupMembers");
        gdPatchGroupMembers.MainView = gvPatchGroupMembers;
        gdPatchGroupMembers.MenuManager = bm;
        gdPatchGroupMembers.Name = "gdPatchGroupMembers";
        gdPatchGroupMembers.ViewCollection.AddRange(new BaseView[] { gvPatchGroupMembers });
        //
        // gvPatchGroupMembers
        //
        gvPatchGroupMembers.Columns.AddRange(new GridColumn[]
        {
            colBulletin, colKB, colFileName, colReplacedBy, colBulletinReleaseDate, colBulletinRevisionDate,
            colFileSize, colIavaId, colPatchTypeDescription, colBulletinTitle
        });
        gvPatchGroupMembers.GridControl = gdPatchGroupMembers;
        gvPatchGroupMembers.Name = "gvPatchGroupMembers";
        gvPatchGroupMembers.OptionsView.ColumnAutoWidth = false;
        //
        // colBulletin
        //
        resources.ApplyResources(colBulletin, "colBulletin");
        colBulletin.GroupInterval = ColumnGroupInterval.DisplayText;
        colBulletin.Name = "colBulletin";
        colBulletin.OptionsColumn.AllowEdit = false;
        colBulletin.OptionsColumn.AllowFocus = false;
        colBulletin.OptionsColumn.AllowSort = DefaultBoolean.True;
        colBulletin.OptionsColumn.ReadOnly = true;
        colBulletin.SortMode = ColumnSortMode.Custom;
        //
        // colKB
        //
        resources.ApplyResources(colKB, "colKB");
        colKB.GroupInterval = ColumnGroupInterval.DisplayText;
        colKB.Name = "colKB";
        colKB.OptionsColumn.AllowEdit = false;
        colKB.OptionsColumn.AllowFocus = false;
        colKB.OptionsColumn.AllowSort = DefaultBoolean.True;
        colKB.OptionsColumn.ReadOnly = true;
        colKB.SortMode = ColumnSortMode.Custom;
        //
        // colFileName
        //
        resources.ApplyResources(colFileName, "colFileName");
        colFileName.GroupInterval = ColumnGroupInterval.DisplayText;
        colFileName.Name = "colFileName";
        colFileName.SortMode = ColumnSortMode.Custom;
        //
        // colReplacedBy
        //
        resources.ApplyResources(colReplacedBy, "colReplacedBy");
        colReplacedBy.GroupInterval = ColumnGroupInterval.DisplayText;
        colReplacedBy.Name = "colReplacedBy";
        colReplacedBy.OptionsColumn.AllowEdit = false;
        colReplacedBy.OptionsColumn.AllowFocus = false;
        colReplacedBy.OptionsColumn.AllowSort = DefaultBoolean.True;
        colReplacedBy.OptionsColumn.ReadOnly = true;
        colReplacedBy.SortMode = ColumnSortMode.Custom;
        //
        // colBulletinReleaseDate
        //
        resources.ApplyResources(colBulletinReleaseDate, "colBulletinReleaseDate");
        colBulletinReleaseDate.DisplayFormat.FormatString = "d";
        colBulletinReleaseDate.DisplayFormat.FormatType = FormatType.DateTime;
        colBulletinReleaseDate.GroupInterval = ColumnGroupInterval.DisplayText;
        colBulletinReleaseDate.Name = "colBulletinReleaseDate";
        colBulletinReleaseDate.OptionsColumn.AllowEdit = false;
        colBulletinReleaseDate.OptionsColumn.AllowFocus = false;
        colBulletinReleaseDate.OptionsColumn.AllowSort = DefaultBoolean.True;
        colBulletinReleaseDate.OptionsColumn.ReadOnly = true;
        colBulletinReleaseDate.SortMode = ColumnSortMode.Custom;
        //
        // colBulletinRevisionDate
        //
        resources.ApplyResources(colBulletinRevisionDate, "colBulletinRevisionDate");
        colBulletinRevisionDate.DisplayFormat.FormatString = "d";
        colBulletinRevisionDate.DisplayFormat.FormatType = FormatType.DateTime;
        colBulletinRevisionDate.GroupInterval = ColumnGroupInterval.DisplayText;
        colBulletinRevisionDate.Name = "colBulletinRevisionDate";
        colBulletinRevisionDate.OptionsColumn.AllowEdit = false;
        colBulletinRevisionDate.OptionsColumn.AllowFocus = false;
        colBulletinRevisionDate.OptionsColumn.AllowSort = DefaultBoolean.True;
        colBulletinRevisionDate.OptionsColumn.ReadOnly = true;
        colBulletinRevisionDate.SortMode = ColumnSortMode.Custom;
        //
        // colIavaId
        //
        resources.ApplyResources(colIavaId, "colIavaId");
        colIavaId.GroupInterval = ColumnGroupInterval.DisplayText;
        colIavaId.Name = "colIavaId";
        colIavaId.OptionsColumn.AllowEdit = false;
        colIavaId.OptionsColumn.AllowFocus = false;
        colIavaId.OptionsColumn.AllowSort = DefaultBoolean.True;
        colIavaId.OptionsColumn.ReadOnly = true;
        colIavaId.SortMode = ColumnSortMode.Custom;
        //
        // colPatchTypeDescription
        //
        resources.ApplyResources(colPatchTypeDescription, "colPatchTypeDescription");
        colPatchTypeDescription.GroupInterval = ColumnGroupInterval.DisplayText;
        colPatchTypeDescription.Name = "colPatchTypeDescription";
        colPatchTypeDescription.OptionsColumn.AllowEdit = false;
        colPatchTypeDescription.OptionsColumn.AllowFocus = false;
        colPatchTypeDescription.OptionsColumn.AllowSort = DefaultBoolean.True;
        colPatchTypeDescription.OptionsColumn.ReadOnly = true;
        colPatchTypeDescription.SortMode = ColumnSortMode.Custom;
        //
        // colBulletinTitle
        //
        resources.ApplyResources(colBulletinTitle, "colBulletinTitle");
        colBulletinTitle.GroupInterval = ColumnGroupInterval.DisplayText;
        colBulletinTitle.Name = "colBulletinTitle";
        colBulletinTitle.OptionsColumn.AllowEdit = false;
        colBulletinTitle.OptionsColumn.AllowFocus = false;
        colBulletinTitle.OptionsColumn.AllowSort = DefaultBoolean.True;
        colBulletinTitle.OptionsColumn.ReadOnly = true;
        colBulletinTitle.SortMode = ColumnSortMode.Custom;
        //
        // btnRemove
        //
        resources.ApplyResources(btnRemove, "btnRemove");
        btnRemove.Enabled = false;
        btnRemove.Id = 2;
        btnRemove.Name = "btnRemove";
        //
        // cmbPatchGroups0
        //
        resources.ApplyResources(cmbPatchGroups0, "cmbPatchGroups0");
        cmbPatchGroups0.Edit = cmbPatchGroups;
        cmbPatchGroups0.Id = 3;
        cmbPatchGroups0.Name = "cmbPatchGroups0";
        //
        // cmbPatchGroups
        //
        cmbPatchGroups.AllowNullInput = DefaultBoolean.False;
        resources.ApplyResources(cmbPatchGroups, "cmbPatchGroups");
        cmbPatchGroups.Buttons.AddRange(new EditorButton[]
        {
            new EditorButton((ButtonPredefines)resources.GetObject("cmbPatchGroups.Buttons"))
        });
        cmbPatchGroups.DropDownRows = 20;
        cmbPatchGroups.Name = "cmbPatchGroups";
        cmbPatchGroups.TextEditStyle = TextEditStyles.DisableTextEditor;
        //
        // btnEdit
        //
        resources.ApplyResources(btnEdit, "btnEdit");
        btnEdit.Enabled = false;
        btnEdit.Id = 12;
        btnEdit.Name = "btnEdit";
        btnEdit.ItemClick += BtnEditItemClick;
        //
        // btnDuplicateGroup
        //
        resources.ApplyResources(btnDuplicateGroup, "btnDuplicateGroup");
        btnDuplicateGroup.Enabled = false;
        btnDuplicateGroup.Id = 7;
        btnDuplicateGroup.Name = "btnDuplicateGroup";
        btnDuplicateGroup.ItemClick += BtnDuplicateGroupItemClick;
        //
        // btnImportCVE
        //
        resources.ApplyResources(btnImportCVE, "btnImportCVE");
        btnImportCVE.Enabled = false;
        btnImportCVE.Id = 18;
        btnImportCVE.Name = "btnImportCVE";
        btnImportCVE.ItemClick += BtnImportCveItemClick;
        //
        // btnImport
        //
        resources.ApplyResources(btnImport, "btnImport");
        btnImport.Enabled = false;
        btnImport.Id = 8;
        btnImport.Name = "btnImport";
        btnImport.ItemClick += BtnImportItemClick;
        //
        // btnExport
        //
        resources.ApplyResources(btnExport, "btnExport");
        btnExport.Enabled = false;
        btnExport.Id = 9;
        btnExport.Name = "btnExport";
        btnExport.ItemClick += BtnExportItemClick;
        //
        // btnViewPatchGroupUsedBy
        //
        resources.ApplyResources(btnViewPatchGroupUsedBy, "btnViewPatchGroupUsedBy");
        btnViewPatchGroupUsedBy.Enabled = false;
        btnViewPatchGroupUsedBy.Id = 6;
        btnViewPatchGroupUsedBy.Name = "btnViewPatchGroupUsedBy";
        btnViewPatchGroupUsedBy.ItemClick += BtnViewPatchGroupUsedByItemClick;
        //
        // tsPatches
        //
        resources.ApplyResources(tsPatches, "tsPatches");
        tsPatches.CausesValidation = false;
        tsPatches.Manager = bm;
        tsPatches.Name = "tsPatches";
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
        // miPatchesRemove
        //
        resources.ApplyResources(miPatchesRemove, "miPatchesRemove");
        miPatchesRemove.Id = 14;
        miPatchesRemove.Name = "miPatchesRemove";
        //
        // miPatchesExport
        //
        resources.ApplyResources(miPatchesExport, "miPatchesExport");
        miPatchesExport.Id = 15;
        miPatchesExport.Name = "miPatchesExport";
        miPatchesExport.ItemClick += MiPatchesExportClick;
        //
        // cmMembers
        //
        cmMembers.LinksPersistInfo.AddRange(new LinkPersistInfo[]
        {
            new LinkPersistInfo(miPatchesRemove),
            new LinkPersistInfo(miPatchesExport)
        });
        cmMembers.Manager = bm;
        cmMembers.Name = "cmMembers";
        //
        // chkShowAbove
        //
        chkShowAbove.AutoSizeInLayoutControl = true;
        chkShowAbove.CausesValidation = true;
        resources.ApplyResources(chkShowAbove, "chkShowAbove");
        chkShowAbove.MenuManager = bm;
        chkShowAbove.Name = "chkShowAbove";
        chkShowAbove.Properties.AccessibleRole = AccessibleRole.CheckButton;
        chkShowAbove.Properties.Appearance.BackColor = Color.Transparent;
        chkShowAbove.Properties.Appearance.Options.UseBackColor = true;
        chkShowAbove.Properties.AutoWidth = true;
        chkShowAbove.Properties.Caption = resources.GetString("chkShowAbove.Properties.Caption");
        //
        // colFileSize
        //
        resources.ApplyResources(colFileSize, "colFileSize");
        colFileSize.GroupInterval = ColumnGroupInterval.DisplayText;
        colFileSize.Name = "colFileSize";
        colFileSize.SortMode = ColumnSortMode.Custom;
        //
        // PatchGroupListView
        //
        resources.ApplyResources(this, "$this");
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(gdPatchGroupMembers);
        Controls.Add(chkShowAbove);
        Controls.Add(tsPatches);
        Controls.Add(barDockControlLeft);
        Controls.Add(barDockControlRight);
        Controls.Add(barDockControlBottom);
        Controls.Add(barDockControlTop);
        Name = "PatchGroupListView";
        ((ISupportInitialize)bm).EndInit();
        ((ISupportInitialize)txtSearchInput).EndInit();
        ((ISupportInitialize)gdPatchGroupMembers).EndInit();
        ((ISupportInitialize)gvPatchGroupMembers).EndInit();
        ((ISupportInitialize)cmbPatchGroups).EndInit();
        ((ISupportInitialize)cmMembers).EndInit();
        ((ISupportInitialize)chkShowAbove.Properties).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }
}
