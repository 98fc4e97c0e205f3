/*
 * A Windows Forms user control that wraps one event-history grid and its single grid view with
 * eight columns. Its public events forward subscriptions to the inner grid or view, and its
 * search-client members forward to the grid cast to ISearchControlClient, so callers work with the
 * grid through this control. Outside design mode, OnLoad applies the grid's default appearance and
 * column values, then routes cell and group-row painting to the grid. SetResources binds each
 * column to an EventHistoryLogItem property by name. Bind hands the grid only the filter set's
 * ViewItems, not every loaded item.
 */
namespace MELRERO.Protect.Forms.SummaryViews.Logging;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using MELRERO.UI.Controllers.Logging;
using MELRERO.UI.UserControls;

/// <summary>
///  Represents the list of event history log items.
///  <para>It is used as part of <see cref="EventHistoryView" />.</para>
/// </summary>
public sealed class EventHistoryLogItemView : STUserControl, ISearchControlClient
{
    private IContainer? components;
    private DefaultToolTipController ttc;
    private EventHistoryLogItemGrid gdOperations;
    private STGridView gvOperations;
    private STGridColumn colEventType;
    private STGridColumn colName;
    private STGridColumn colStatus;
    private STGridColumn colStarted;
    private STGridColumn colEnded;
    private STGridColumn colSummary;
    private STGridColumn colOwner;
    private STGridColumn colAcknowledged;

    /// <summary>
    ///  Initializes a new instance of the <see cref="EventHistoryLogItemView" /> class.
    /// </summary>
    public EventHistoryLogItemView()
    {
        this.InitializeComponent();
    }

    /// <summary>
    /// Reads the view through the grid's MainGridView rather than the gvOperations field;
    /// InitializeComponent makes gvOperations the grid's MainView.
    /// </summary>
    internal STGridView Grid => this.gdOperations.MainGridView;

    /// <summary>
    ///  Gets the visible item count.
    /// </summary>
    /// <value>The visible item count.</value>
    public int VisibleItemCount => this.gvOperations.RowCount;

    /// <inheritdoc />
    public event EventHandler ColumnFilterChanged
    {
        // Handlers are stored on the inner view, so removing one needs the same delegate instance,
        // and the view, not this control, raises the event.
        add => this.gvOperations.ColumnFilterChanged += value;
        remove => this.gvOperations.ColumnFilterChanged -= value;
    }

    /// <inheritdoc />
    public event MouseEventHandler MouseDoubleClick
    {
        // Forwarding to the grid means the sender handlers receive is the grid control, not this
        // user control.
        add => this.gdOperations.MouseDoubleClick += value;
        remove => this.gdOperations.MouseDoubleClick -= value;
    }

    /// <inheritdoc />
    public new event MouseEventHandler MouseUp
    {
        // Declared new, so only code holding this type reaches the grid's MouseUp; code holding a
        // plain Control reference subscribes to this control's own MouseUp instead.
        add => this.gdOperations.MouseUp += value;
        remove => this.gdOperations.MouseUp -= value;
    }

    /// <inheritdoc />
    public new event SelectionChangedEventHandler SelectionChanged
    {
        add => this.gvOperations.SelectionChanged += value;
        remove => this.gvOperations.SelectionChanged -= value;
    }

    /// <summary>
    ///  Gets the selected operations.
    /// </summary>
    public IReadOnlyCollection<EventHistoryLogItem> GetSelectedOperations()
        => this.gdOperations.GetSelectedEntities<int, EventHistoryLogItem>();

    /// <inheritdoc />
    protected override void LoadLayout() => this.gdOperations.LoadLayout(LayoutConfigurationStore.EventHistory);

    /// <inheritdoc />
    /// <exception cref="ObjectDisposedException">The object has been disposed.</exception>
    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);

        // In the designer, the method returns before any runtime styling or draw handlers are
        // attached.
        if (this.IsActuallyDesignMode())
        {
            return;
        }

        this.gdOperations.SetDefaultAppearance();
        this.gdOperations.SetDefaultColumnValues();
        // Both draw handlers only pass the event arguments on to the grid's own CustomDrawCell and
        // CustomDrawGroupRow.
        this.gvOperations.CustomDrawCell += this.GvOperationsCustomDrawCell;
        this.gvOperations.CustomDrawGroupRow += this.GvOperationsCustomDrawGroupRow;
    }

    /// <inheritdoc />
    protected override void SaveLayout() => this.gdOperations.SaveLayout();

    /// <inheritdoc />
    /// <exception cref="ObjectDisposedException">The object has been disposed.</exception>
    protected override void SetResources()
    {
        // The grid binds columns by these field name strings, and nameof keeps them in step with
        // the EventHistoryLogItem property names.
        this.colEventType.FieldName = nameof(EventHistoryLogItem.EventType);
        this.colName.FieldName = nameof(EventHistoryLogItem.Name);
        this.colStatus.FieldName = nameof(EventHistoryLogItem.Status);
        this.colStarted.FieldName = nameof(EventHistoryLogItem.Started);
        this.colEnded.FieldName = nameof(EventHistoryLogItem.Ended);
        this.colSummary.FieldName = nameof(EventHistoryLogItem.Summary);
        this.colOwner.FieldName = nameof(EventHistoryLogItem.Owner);
        this.colAcknowledged.FieldName = nameof(EventHistoryLogItem.Acknowledged);
    }

    /// <inheritdoc />
    public void ApplyFindFilter(SearchInfoBase searchInfo) => ((ISearchControlClient)this.gdOperations).ApplyFindFilter(searchInfo);

    /// <inheritdoc />
    public SearchControlProviderBase CreateSearchProvider() => ((ISearchControlClient)this.gdOperations).CreateSearchProvider();

    /// <inheritdoc />
    public bool IsAttachedToSearchControl => ((ISearchControlClient)this.gdOperations).IsAttachedToSearchControl;

    /// <inheritdoc />
    public void SetSearchControl(ISearchControl searchControl) => ((ISearchControlClient)this.gdOperations).SetSearchControl(searchControl);

    internal void BestFit() => this.gdOperations.BestFitColumns();

    /// <summary>
    /// The grid gets ViewItems, the smart-filtered subset, so rows removed by a filter never reach
    /// the grid.
    /// </summary>
    internal void Bind(EventHistoryLogItemFilterSet items) => this.gdOperations.Bind(items.ViewItems);

    internal void RefreshDataSource() => this.gdOperations.RefreshDataSource();

    internal void RemoveBorder() => this.gvOperations.RemoveBorder();

    internal IReadOnlyList<ColumnDescriptor> SelectColumns() => this.gdOperations.SelectColumns();

    internal IReadOnlyList<string> SelectVisibleColumnFieldNames() => this.gdOperations.SelectVisibleColumnFieldNames();

    internal void SetDefaultAppearance() => this.gdOperations.SetDefaultAppearance();

    private void GvOperationsCustomDrawCell(object? sender, RowCellCustomDrawEventArgs e) => this.gdOperations.CustomDrawCell(e);

    private void GvOperationsCustomDrawGroupRow(object? sender, RowObjectCustomDrawEventArgs e) => this.gdOperations.CustomDrawGroupRow(e);

    /// <inheritdoc />
    protected override void Dispose(bool disposing)
    {
        // SetCanceled runs first and also runs when disposing is false.
        this.SetCanceled();

        // components stays null until InitializeComponent has run.
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// The grid and view are set up between BeginInit and EndInit and under SuspendLayout, so their
    /// settings apply together at the end. The view sorts descending by colEnded, so the latest end
    /// time comes first. colEventType and colStatus use ColumnSortMode.Custom, so a custom sort
    /// handler sets their order rather than the raw values. Started and Ended use the .NET "G"
    /// format, the current culture's short date plus long time.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new Container();
        var resources = new ComponentResourceManager(typeof(EventHistoryLogItemView));
        this.ttc = new DefaultToolTipController(this.components);
        this.gdOperations = new EventHistoryLogItemGrid();
        this.gvOperations = new STGridView();
        this.colEventType = new STGridColumn();
        this.colName = new STGridColumn();
        this.colStatus = new STGridColumn();
        this.colStarted = new STGridColumn();
        this.colEnded = new STGridColumn();
        this.colSummary = new STGridColumn();
        this.colOwner = new STGridColumn();
        this.colAcknowledged = new STGridColumn();
        ((ISupportInitialize)this.gdOperations).BeginInit();
        ((ISupportInitialize)this.gvOperations).BeginInit();
        this.SuspendLayout();
        //
        // gdOperations
        //
        resources.ApplyResources(this.gdOperations, "gdOperations");
        this.gdOperations.MainView = this.gvOperations;
        this.gdOperations.Name = "gdOperations";
        this.gdOperations.ViewCollection.AddRange(new BaseView[] { this.gvOperations });
        //
        // gvOperations
        //
        this.gvOperations.Columns.AddRange(new GridColumn[]
        {
            this.colEventType,
            this.colName,
            this.colStatus,
            this.colStarted,
            this.colEnded,
            this.colSummary,
            this.colOwner,
            this.colAcknowledged,
        });
        this.gvOperations.GridControl = this.gdOperations;
        this.gvOperations.Name = "gvOperations";
        this.gvOperations.SortInfo.AddRange(new GridColumnSortInfo[]
        {
            new GridColumnSortInfo(this.colEnded, ColumnSortOrder.Descending),
        });
        //
        // colEventType
        //
        resources.ApplyResources(this.colEventType, "colEventType");
        this.colEventType.Name = "colEventType";
        this.colEventType.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
        //
        // colName
        //
        resources.ApplyResources(this.colName, "colName");
        this.colName.Name = "colName";
        //
        // colStatus
        //
        resources.ApplyResources(this.colStatus, "colStatus");
        this.colStatus.Name = "colStatus";
        this.colStatus.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
        //
        // colStarted
        //
        resources.ApplyResources(this.colStarted, "colStarted");
        this.colStarted.DisplayFormat.FormatString = "G";
        this.colStarted.DisplayFormat.FormatType = FormatType.DateTime;
        this.colStarted.Name = "colStarted";
        //
        // colEnded
        //
        resources.ApplyResources(this.colEnded, "colEnded");
        this.colEnded.DisplayFormat.FormatString = "G";
        this.colEnded.DisplayFormat.FormatType = FormatType.DateTime;
        this.colEnded.Name = "colEnded";
        //
        // colSummary
        //
        resources.ApplyResources(this.colSummary, "colSummary");
        this.colSummary.Name = "colSummary";
        //
        // colOwner
        //
        resources.ApplyResources(this.colOwner, "colOwner");
        this.colOwner.Name = "colOwner";
        //
        // colAcknowledged
        //
        resources.ApplyResources(this.colAcknowledged, "colAcknowledged");
        this.colAcknowledged.Name = "colAcknowledged";
        //
        // EventHistoryLogItemView
        //
        this.ttc.SetAllowHtmlText(this, (DefaultBoolean)resources.GetObject("$this.AllowHtmlText"));
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = AutoScaleMode.Font;
        this.Controls.Add(this.gdOperations);
        this.Name = "EventHistoryLogItemView";
        ((ISupportInitialize)this.gdOperations).EndInit();
        ((ISupportInitialize)this.gvOperations).EndInit();
        this.ResumeLayout(false);
    }
}
