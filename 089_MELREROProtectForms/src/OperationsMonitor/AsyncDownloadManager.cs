/*
 * A user control that lists file downloads in a grid, lets the user stop busy selected downloads
 * or clear finished ones, and runs queued completion callbacks once everything finishes.
 * AddPatchesAsync either passes detected patches to a presenter, or builds and starts a
 * DownloadItem per file and then posts the add and a view refresh through Post. It also starts a
 * polling task if none is running. Each tick rebinds the view, and when no batch is pending and
 * every item is done it disposes the poller and runs and clears the callbacks.
 * _synchronizationObject guards the item list, the callback queue and the poller.
 */
using DevExpress.XtraEditors;
using DevExpress.Utils;
using DevExpress.XtraLayout;
using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.Core.Collections.Generic;
using MELRERO.Engines.Catalog;
using MELRERO.Engines.Client;
using MELRERO.Protect.Forms.Download;
using MELRERO.Protect.Forms.SummaryViews;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Patches;
using MELRERO.UI.UserControls;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using ThreadingExtensions = MELRERO.BusinessObjects.ThreadingExtensions;

namespace MELRERO.Protect.Forms.OperationsMonitor;

public sealed class AsyncDownloadManager : STUserControl
{
    private PollingTask _pollingTask = null!;
    private STSimpleButton btnStopSelected = null!;
    private STLabel lblOverallProgress = null!;
    private STLayoutControl pnlBackground = null!;
    private STLayoutControlGroup root = null!;
    private LayoutControlItem lcBtnStop = null!;
    private LayoutControlItem lcOverallProgress = null!;
    private STGrid gdDownloadItems = null!;
    private STGridView gv = null!;
    private STGridColumn colName = null!;
    private STGridColumn colSize = null!;
    private STGridColumn colProgress = null!;
    private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repoProgress = null!;
    private STGridColumn colStatus = null!;
    private LayoutControlItem lcGrid = null!;
    private NoItemsMessageContainer uxNoItems = null!;
    /// <summary>
    /// Items are keyed by each DownloadItem's UniqueId.
    /// </summary>
    private readonly ConcurrentFastBindingList<Guid, DownloadItem> _downloadItems = new(f => f.UniqueId);
    private readonly TimeSpan _pollInterval = TimeSpan.FromSeconds(2);
    private readonly List<Action> _queuedCallbacks = new();
    private readonly object _synchronizationObject = new();
    /// <summary>
    /// Counts batches that were built but not yet added to the list. It is incremented before
    /// Post(AddItems) and decremented inside AddItems, so a tick falling between the two won't see
    /// an empty or finished list and stop polling early.
    /// </summary>
    private int _pendingBatches;

    public AsyncDownloadManager()
    {
        InitializeComponent();
    }

    /// <summary>
    /// LINQ All returns true on an empty list, so this alone can't tell "finished" from "nothing
    /// added yet"; PollTickInternalAsync pairs it with _pendingBatches.
    /// </summary>
    private bool AllFilesAreDone
    {
        get
        {
            lock (_synchronizationObject)
            {
                return _downloadItems.All(item => item.IsDone);
            }
        }
    }

    internal bool IsEmpty
    {
        get
        {
            lock (_synchronizationObject)
            {
                return _downloadItems.IsEmpty();
            }
        }
    }

    protected override void LoadLayout()
    {
        gdDownloadItems.SetDefaultAppearance();
        gdDownloadItems.SetDefaultColumnValues();
        gdDownloadItems.LoadLayout(LayoutConfigurationStore.PatchDownloads);
    }

    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);

        // Binding is skipped in the designer, where there is no live list to show.
        if (IsActuallyDesignMode()) return;

        gdDownloadItems.Bind(_downloadItems, this);
        colSize.Tag = STGrid.UseChildCustomColumnSort;
        colSize.RightAlign();
    }

    protected override Task OnLoadAsync()
    {
        UpdateTitleText();
        return base.OnLoadAsync();
    }

    protected override void SaveLayout()
    {
        gdDownloadItems.SaveLayout();
    }

    protected override void SetResources()
    {
        btnStopSelected.Text = HotKeys.StopSelected;
        SetColumnFieldNames();
    }

    internal async Task AddPatchesAsync(DownloadPatchesMessage e)
    {
        // Only the PatchComposite constructor sets Patches, so the else branch is reached with a
        // Files list.
        if (e.Patches != null)
        {
            StateEventAggregator.Publish(
                new Notification(FormResources.FindingPatchesToDownload, FormResources.DownloadPatches,
                    SvgImages.DownloadGreen));
            await PatchViewStatePresenter.DownloadPatchesBasedOnDetectionAsync(this, e.Patches).ConfigureAwait(true);
        }
        else
        {
            // Because of ConfigureAwait(false) the code after this may run off the UI thread,
            // which is why the list and view changes below go through Post.
            var items = await BuildDownloadItemsAsync(e).ConfigureAwait(false);
            lock (_synchronizationObject)
            {
                // Must come before the post so the pending count is already nonzero when a tick
                // runs.
                Interlocked.Increment(ref _pendingBatches);
                Post(AddItems, items);
                if (e.DownloadCompleteCallback != null)
                {
                    _queuedCallbacks.Add(e.DownloadCompleteCallback);
                }

                Post(BindView);

                // Created only when no poller exists, so later batches reuse the running one; it
                // uses the two-second interval for both arguments.
                _pollingTask ??= new PollingTask(RefreshInternalAsync, _pollInterval, _pollInterval);
            }
        }
    }

    internal void ClearCompleted()
    {
        lock (_synchronizationObject)
        {
            // List change events are switched off for the bulk removal and back on afterwards, and
            // the single BindView then refreshes the grid once.
            _downloadItems.RaiseListChangedEvents = false;
            // ToArray takes a snapshot so items can be removed without changing the sequence being
            // enumerated.
            foreach (var completed in _downloadItems.Where(item => item.IsDone).ToArray())
            {
                _downloadItems.Remove(completed);
                completed.Dispose();
            }

            _downloadItems.RaiseListChangedEvents = true;
            Post(BindView);
        }
    }

    private void AddItems(IReadOnlyCollection<DownloadItem> downloads)
    {
        gdDownloadItems.AddOrUpdate(_downloadItems, downloads);
        Interlocked.Decrement(ref _pendingBatches);
    }

    private void AsyncDownloadManagerSizeChanged(object sender, EventArgs e)
    {
        SetNoneMessageVisibility();
    }

    private void BindView()
    {
        SetButtonText();
        gdDownloadItems.RefreshDataSource();
        UpdateTitleText();
        SetNoneMessageVisibility();
    }

    /// <summary>
    /// The button's current text, kept by SetButtonText, decides whether a click stops the
    /// selection or clears completed items.
    /// </summary>
    private async void BtnActionClick(object sender, EventArgs e)
    {
        var selected = GetSelectedEntities();
        if (string.Equals(btnStopSelected.Text, HotKeys.StopSelected, StringComparison.OrdinalIgnoreCase))
        {
            using var wc = new WaitCursor();
            await ThreadingExtensions.Run(() =>
            {
                // The selected downloads are stopped in parallel off the UI thread, and the code
                // resumes on the UI context to refresh the button.
                Parallel.ForEach(selected, se => se.Stop());
            }).ConfigureAwait(true);
        }
        else if (string.Equals(btnStopSelected.Text, HotKeys.ClearAllCompleted, StringComparison.OrdinalIgnoreCase))
        {
            ClearCompleted();
        }

        SetButtonText();
    }

    /// <summary>
    /// Each item is started as soon as it is created, and StartAsync is not awaited, so downloads
    /// run on their own while the list is built.
    /// </summary>
    private static Task<IReadOnlyList<DownloadItem>> BuildDownloadItemsAsync(DownloadPatchesMessage e)
    {
        return ThreadingExtensions.Run(() => e.Files.Select(file =>
        {
            var item = new DownloadItem(file);
            item.StartAsync();
            return item;
        }).AsReadOnlyList());
    }

    /// <summary>
    /// After Dispose calls SetCanceled this returns an empty collection, so no selection-based
    /// action runs.
    /// </summary>
    private IReadOnlyCollection<DownloadItem> GetSelectedEntities()
    {
        return !Canceled
            ? gdDownloadItems.GetSelectedEntities<Guid, DownloadItem>()
            : Array.Empty<DownloadItem>();
    }

    /// <summary>
    /// FileSizeLabel holds display text, so that column is ordered with CompareFileSize instead of
    /// the text.
    /// </summary>
    private void GvCustomColumnSort(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnSortEventArgs e)
    {
        if (string.Equals(e.Column.FieldName, nameof(DownloadItem.FileSizeLabel), StringComparison.OrdinalIgnoreCase))
        {
            e.Handled = true;
            e.Result = gv.CompareFileSize(e);
        }
    }

    private void GvSelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
    {
        SetButtonText();
    }

    /// <summary>
    /// Example: two batches are queued and the first finishes while the second is still pending.
    /// The count is then 1, so polling goes on until AddItems for the second brings it to 0 and all
    /// items report done.
    /// </summary>
    private async Task PollTickInternalAsync()
    {
        await SendAsync(BindView).ConfigureAwait(true);

        lock (_synchronizationObject)
        {
            if (Volatile.Read(ref _pendingBatches) == 0 && AllFilesAreDone)
            {
                if (_pollingTask != null)
                {
                    var lockObject = _synchronizationObject;

                    lock (lockObject)
                    {
                        _pollingTask?.Dispose();
                        _pollingTask = null!;
                    }
                }

                lock (_synchronizationObject)
                {
                    // Callbacks run while the lock is held, in the order their batches were
                    // queued.
                    foreach (var callback in _queuedCallbacks)
                    {
                        callback.Invoke();
                    }

                    _queuedCallbacks.Clear();
                }
            }
        }
    }

    private Task RefreshInternalAsync(CancellationToken cancellationToken)
    {
        return PollTickInternalAsync();
    }

    /// <summary>
    /// With no selection the button is disabled. If any selected item is busy it offers Stop
    /// Selected; otherwise it offers Clear All Completed. Example: one busy and one finished item
    /// selected gives Stop Selected.
    /// </summary>
    private void SetButtonText()
    {
        lock (_synchronizationObject)
        {
            var selected = GetSelectedEntities();
            if (selected.Count == 0)
            {
                btnStopSelected.Enabled = false;
                return;
            }

            // Null entries count as not busy.
            btnStopSelected.Text = selected.Any(di => di?.IsBusy ?? false)
                ? HotKeys.StopSelected
                : HotKeys.ClearAllCompleted;
            btnStopSelected.Enabled = true;
        }
    }

    private void SetColumnFieldNames()
    {
        colName.FieldName = nameof(DownloadItem.FileName);
        colSize.FieldName = nameof(DownloadItem.FileSizeLabel);
        colProgress.FieldName = nameof(DownloadItem.Progress);
        colStatus.FieldName = nameof(DownloadItem.Status);
    }

    private void SetNoneMessageVisibility()
    {
        if (IsEmpty)
        {
            uxNoItems.Show(FormResources.NoPatchDownloads, gdDownloadItems);
        }
        else
        {
            uxNoItems.Hide();
        }
    }

    private void UpdateTitleText()
    {
        // Only a count of exactly 1 uses the singular; 0 uses the plural.
        var filePlural = _downloadItems.Count == 1 ? FormResources.file : FormResources.files;
        var completedCount = _downloadItems.Count(d => d.IsDone);
        // Example: 5 items with 3 done gives the arguments 3, 5, the plural word and the
        // "completed" word.
        lblOverallProgress.Text = string.Format(CultureInfo.CurrentCulture, FormResources.DownloadProgress_4,
            completedCount, _downloadItems.Count, filePlural, FormResources.CompletedLower);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            // Set first so GetSelectedEntities returns empty from here on. Then every item is
            // stopped and the poller disposed.
            SetCanceled();
            using (var _ = new WaitCursor())
            {
                var lockObject = _synchronizationObject;

                lock (lockObject)
                {
                    Parallel.ForEach(_downloadItems, se => se.Stop());
                }
            }

            lock (_synchronizationObject)
            {
                _pollingTask?.Dispose();
                _pollingTask = null!;
            }
        }

        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        var resources = new System.ComponentModel.ComponentResourceManager(typeof(AsyncDownloadManager));
        lblOverallProgress = new STLabel();
        pnlBackground = new STLayoutControl();
        gdDownloadItems = new STGrid();
        gv = new STGridView();
        colName = new STGridColumn();
        colSize = new STGridColumn();
        colProgress = new STGridColumn();
        repoProgress = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
        colStatus = new STGridColumn();
        btnStopSelected = new STSimpleButton();
        root = new STLayoutControlGroup();
        lcBtnStop = new LayoutControlItem();
        lcOverallProgress = new LayoutControlItem();
        lcGrid = new LayoutControlItem();
        uxNoItems = new NoItemsMessageContainer();
        ((System.ComponentModel.ISupportInitialize) pnlBackground).BeginInit();
        pnlBackground.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize) gdDownloadItems).BeginInit();
        ((System.ComponentModel.ISupportInitialize) gv).BeginInit();
        ((System.ComponentModel.ISupportInitialize) repoProgress).BeginInit();
        ((System.ComponentModel.ISupportInitialize) root).BeginInit();
        ((System.ComponentModel.ISupportInitialize) lcBtnStop).BeginInit();
        ((System.ComponentModel.ISupportInitialize) lcOverallProgress).BeginInit();
        ((System.ComponentModel.ISupportInitialize) lcGrid).BeginInit();
        SuspendLayout();
        // 
        // lblOverallProgress
        // 
        resources.ApplyResources(lblOverallProgress, "lblOverallProgress");
        lblOverallProgress.Name = "lblOverallProgress";
        lblOverallProgress.StyleController = pnlBackground;
        // 
        // pnlBackground
        // 
        pnlBackground.AllowCustomization = false;
        pnlBackground.Controls.Add(gdDownloadItems);
        pnlBackground.Controls.Add(lblOverallProgress);
        pnlBackground.Controls.Add(btnStopSelected);
        resources.ApplyResources(pnlBackground, "pnlBackground");
        pnlBackground.Name = "pnlBackground";
        pnlBackground.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize =
            new Rectangle(1084, 25, 650, 400);
        pnlBackground.Root = root;
        // 
        // gdDownloadItems
        // 
        resources.ApplyResources(gdDownloadItems, "gdDownloadItems");
        gdDownloadItems.MainView = gv;
        gdDownloadItems.Name = "gdDownloadItems";
        gdDownloadItems.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[]
        {
            repoProgress
        });
        gdDownloadItems.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[]
        {
            gv
        });
        // 
        // gv
        // 
        gv.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[]
        {
            colName,
            colSize,
            colProgress,
            colStatus
        });
        gv.GridControl = gdDownloadItems;
        gv.Name = "gv";
        gv.SelectionChanged += GvSelectionChanged;
        gv.CustomColumnSort += GvCustomColumnSort;
        // 
        // colName
        // 
        resources.ApplyResources(colName, "colName");
        colName.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.Value;
        colName.Name = "colName";
        colName.OptionsColumn.AllowEdit = false;
        colName.OptionsColumn.AllowFocus = false;
        colName.OptionsColumn.ReadOnly = true;
        colName.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;

        // 
        // colSize
        // 
        resources.ApplyResources(colSize, "colSize");
        colSize.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.Value;
        colSize.Name = "colSize";
        colSize.OptionsColumn.AllowEdit = false;
        colSize.OptionsColumn.AllowFocus = false;
        colSize.OptionsColumn.ReadOnly = true;
        colSize.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
        // 
        // colProgress
        // 
        resources.ApplyResources(colProgress, "colProgress");
        colProgress.ColumnEdit = repoProgress;
        colProgress.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.Value;
        colProgress.Name = "colProgress";
        colProgress.OptionsColumn.AllowEdit = false;
        colProgress.OptionsColumn.AllowFocus = false;
        colProgress.OptionsColumn.ReadOnly = true;
        colProgress.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
        repoProgress.AllowFocused = false;
        repoProgress.Name = "repoProgress";
        repoProgress.ReadOnly = true;
        repoProgress.ShowTitle = true;
        repoProgress.Step = 100;
        // 
        // colStatus
        // 
        resources.ApplyResources(colStatus, "colStatus");
        colStatus.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.Value;
        colStatus.Name = "colStatus";
        colStatus.OptionsColumn.AllowEdit = false;
        colStatus.OptionsColumn.AllowFocus = false;
        colStatus.OptionsColumn.ReadOnly = true;
        colStatus.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;

        // 
        // btnStopSelected
        // 
        btnStopSelected.AutoWidthInLayoutControl = true;
        resources.ApplyResources(btnStopSelected, "btnStopSelected");
        btnStopSelected.Name = "btnStopSelected";
        btnStopSelected.StyleController = pnlBackground;
        btnStopSelected.Click += BtnActionClick;
        // 
        // root
        // 
        resources.ApplyResources(root, "root");
        root.EnableIndentsWithoutBorders = DefaultBoolean.False;
        root.GroupBordersVisible = false;
        root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[]
        {
            lcBtnStop,
            lcOverallProgress,
            lcGrid
        });
        root.Name = "Root";
        root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
        root.Size = new Size(679, 317);
        root.TextVisible = false;
        // 
        // lcBtnStop
        // 
        lcBtnStop.Control = btnStopSelected;
        resources.ApplyResources(lcBtnStop, "lcBtnStop");
        lcBtnStop.Location = new Point(0, 0);
        lcBtnStop.Name = "lcBtnStop";
        lcBtnStop.Size = new Size(83, 27);
        lcBtnStop.TextSize = new Size(0, 0);
        lcBtnStop.TextVisible = false;

        // 
        // lcOverallProgress
        // 
        lcOverallProgress.ContentHorzAlignment = HorzAlignment.Center;
        lcOverallProgress.ContentVertAlignment = VertAlignment.Bottom;
        lcOverallProgress.Control = lblOverallProgress;
        resources.ApplyResources(lcOverallProgress, "lcOverallProgress");
        lcOverallProgress.Location = new Point(83, 0);
        lcOverallProgress.Name = "lcOverallProgress";
        lcOverallProgress.Size = new Size(596, 27);
        lcOverallProgress.TextSize = new Size(0, 0);
        lcOverallProgress.TextVisible = false;
        // 
        // lcGrid
        // 
        lcGrid.Control = gdDownloadItems;
        lcGrid.Location = new Point(0, 27);
        lcGrid.Name = "lcGrid";
        lcGrid.Size = new Size(679, 290);
        lcGrid.TextSize = new Size(0, 0);
        lcGrid.TextVisible = false;
        // 
        // uxNoItems
        // 
        resources.ApplyResources(uxNoItems, "uxNoItems");
        uxNoItems.Name = "uxNoItems";
        // 
        // AsyncDownloadManager
        // 
        resources.ApplyResources(this, "$this");
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(uxNoItems);
        Controls.Add(pnlBackground);
        Name = "AsyncDownloadManager";
        SizeChanged += AsyncDownloadManagerSizeChanged;
        ((System.ComponentModel.ISupportInitialize) pnlBackground).EndInit();
        pnlBackground.ResumeLayout(false);
        pnlBackground.PerformLayout();
        ((System.ComponentModel.ISupportInitialize) gdDownloadItems).EndInit();
        ((System.ComponentModel.ISupportInitialize) gv).EndInit();
        ((System.ComponentModel.ISupportInitialize) repoProgress).EndInit();
        ((System.ComponentModel.ISupportInitialize) root).EndInit();
        ((System.ComponentModel.ISupportInitialize) lcBtnStop).EndInit();
        ((System.ComponentModel.ISupportInitialize) lcOverallProgress).EndInit();
        ((System.ComponentModel.ISupportInitialize) lcGrid).EndInit();
        ResumeLayout(false);
    }
}
