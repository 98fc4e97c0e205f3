using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MELRERO.AC.EventViewer.EventGridColumns;
using AMConsole.Models;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;
using DevExpress.XtraGrid.Columns;
using MELRERO.UI.UserControls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;


namespace MELRERO.AC.EventViewer
{
    /// <summary>
    /// Displays events in a grid.
    /// </summary>
    public sealed partial class EventsGridView : STUserControl, IEventGridLayoutController
    {
        #region Private Fields

        /// <summary>
        /// Holds the hit info from a left-button press on a row; MouseMove starts a drag only while
        /// it is set.
        /// </summary>
        private GridHitInfo _mouseDownHitInfo;
        /// <summary>
        /// Holds the layout saved by PersistCurrentLayout until RestorePersistedLayout reads it; it
        /// is closed when the control is disposed.
        /// </summary>
        private Stream _persistedLayoutStream;
        /// <summary>
        /// Passed to the filter editor so it opens on this column; null when the column set names
        /// no primary filter column.
        /// </summary>
        private GridColumn _primaryFilterColumn;

        #endregion

        #region Construction

        public EventsGridView()
        {
            InitializeComponent();

            // Handlers and the find panel are only attached at run time, so the designer never
            // runs grid or clipboard code.
            if (!IsActuallyDesignMode())
            {
                ((DevExpress.XtraGrid.GridControl)this.gdEvents).Load += EventsGridLoad;
                ((Control)this.gdEvents).MouseUp += this.gdEvents_MouseUp;

                ((Control)this.gdEvents).KeyDown += this.gdEvents_KeyDown;
                ((BaseView)this.gvEvents).MouseDown += GvEventsMouseDown;
                ((BaseView)this.gvEvents).MouseMove += GvEventsMouseMove;
                ((BaseView)this.gvEvents).PrintInitialize += GvEventsPrintInitialize;

                ((ColumnView)this.gvEvents).ShowFindPanel();
            }
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The persisted layout stream lives as long as the control, so it is released
                // here.
                _persistedLayoutStream?.Close();

                components?.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Internal Interface

        /// <summary>
        /// Occurs after the grid controls load event.
        /// </summary>
        internal event EventHandler GridLoaded;

        /// <summary>
        /// Gets the number of rows in the grid.
        /// </summary>
        internal int RowCount
        {
            get { return ((BaseView)this.gvEvents).RowCount; }
        }

        /// <summary>
        /// Binds the provided collection of AC events to the grid control.
        /// </summary>
        internal void BindData(IReadOnlyCollection<ACEventViewModel> acEvents)
        {
            // The grid reads straight from the given collection; a new collection must be bound
            // again to show new events.
            this.gdEvents.DataSource = acEvents;
            // Column widths are refitted to the newly bound rows.
            this.gvEvents.BestFitColumns();
        }

        /// <summary>
        /// Updates the event grid display with the layout provided.
        /// </summary>
        /// <param name="data">The binary event grid layout.</param>
        public void EventGridLayoutLoad(byte[] data)
        {
            // A null layout leaves the current layout unchanged, so callers with no saved layout
            // can pass null.
            if (data != null)
            {
                using (var stream = new MemoryStream(data))
                {
                    this.gvEvents.RestoreLayoutFromStream(stream);
                }
            }
        }

        /// <summary>
        /// Gets the current event grid layout as a binary stream.
        /// </summary>
        public byte[] EventGridLayoutSave()
        {
            using (var stream = new MemoryStream())
            {
                this.gvEvents.SaveLayoutToStream(stream);

                // ToArray copies only the bytes written, whatever the stream's position.
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Configures the grid columns.
        /// </summary>
        internal void ConfigureColumns(EventsGridColumnDefinitionSet columnDefinitions)
        {
            try
            {
                // Layout is suspended while columns are rebuilt, and always resumed in the finally
                // block even if a column or sort lookup throws.
                this.gdEvents.SuspendLayout();
                // All existing columns are dropped, so any earlier sort, filter or layout on them
                // is lost.
                this.gvEvents.Columns.Clear();

                foreach (var columnDefinition in columnDefinitions.PrimaryColumns)
                {
                    AddColumn(this.gvEvents, columnDefinition, visible: true);
                }

                foreach (var columnDefinition in columnDefinitions.OptionalColumns)
                {
                    // Optional columns are added hidden so users can still show them from the
                    // customization popup.
                    AddColumn(this.gvEvents, columnDefinition, visible: false);
                }

                // A null sort list keeps the grid's current sort info; a non-null list, even an
                // empty one, clears it first.
                if (columnDefinitions.SortOrders != null)
                {
                    this.gvEvents.SortInfo.Clear();

                    foreach (var sortOrder in columnDefinitions.SortOrders)
                    {
                        // Each sort entry is looked up by field name; a name with no matching
                        // column gives a null column here and throws.
                        this.gvEvents.Columns[sortOrder.Item1].SortOrder = sortOrder.Item2;
                    }
                }

                // Reset first so a primary filter column from an earlier column set never stays in
                // use.
                _primaryFilterColumn = null;
                if (columnDefinitions.PrimaryFilterColumn != null)
                {
                    _primaryFilterColumn = this.gvEvents.Columns[columnDefinitions.PrimaryFilterColumn.FieldName];
                }
            }
            finally
            {
                this.gdEvents.ResumeLayout();
                this.gvEvents.BestFitColumns();
            }
        }

        /// <summary>
        /// Exports the event data.
        /// </summary>
        internal void ExportData()
        {
            using (var exportDataDialog = new ExportDataDialog(this.gdEvents, this.gvEvents))
            {
                exportDataDialog.ShowDialog(this);
            }
        }

        /// <summary>
        /// Persists the current grid layout.
        /// </summary>
        internal void PersistCurrentLayout()
        {
            // Only one layout is kept; a new save releases the previous one.
            _persistedLayoutStream?.Dispose();
            _persistedLayoutStream = null;

            _persistedLayoutStream = new MemoryStream();
            this.gvEvents.SaveLayoutToStream(_persistedLayoutStream);
        }

        /// <summary>
        /// Restores a previously persisted grid layout.
        /// </summary>
        internal void RestorePersistedLayout()
        {
            if (_persistedLayoutStream != null)
            {
                // The stream is rewound because saving left it at its end; without this restore
                // would read nothing.
                _persistedLayoutStream.Position = 0;
                this.gvEvents.RestoreLayoutFromStream(_persistedLayoutStream);
            }
        }

        /// <summary>
        /// Shows the column customization popup.
        /// </summary>
        internal void ShowCustomization()
        {
            this.gvEvents.ShowCustomization();
        }

        /// <summary>
        /// Shows the grid filter editor.
        /// </summary>
        internal void ShowFilterEditor()
        {
            ((ColumnView)this.gvEvents).ShowFilterEditor(_primaryFilterColumn);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Creates the data model for the selected AC events.
        /// </summary>
        /// <returns>The event data model for the selected events.</returns>
        private ACEventDataModelSelection AcEventDataModelFromViewModel()
        {
            var selectedEventViewModels = new Collection<ACEventViewModel>();

            // Selected rows are read in the order GetSelectedRows returns them.
            foreach (int rowIndex in this.gvEvents.GetSelectedRows())
            {
                var viewModel = this.gvEvents.GetRow(rowIndex) as ACEventViewModel;
                if (viewModel != null)
                {
                    selectedEventViewModels.Add(viewModel);
                }
            }

            // Returning null with no selection lets copy and drag do nothing.
            if (selectedEventViewModels.Count == 0)
            {
                return null;
            }

            var selection = new ACEventDataModelSelection();
            foreach (var viewModel in selectedEventViewModels)
            {
                selection.Events.Add(new ACEventDataModel
                {
                    ClientName = viewModel.ClientName,
                    CompanyName = viewModel.CompanyName,
                    EventId = viewModel.EventId,
                    FileDescription = viewModel.FileDescription,
                    FileHash = viewModel.FileHash,
                    FileOwner = viewModel.FileOwner,
                    FileVersion = viewModel.FileVersion,
                    MachineName = viewModel.MachineName,
                    EnvironmentVariablePath = viewModel.EnvironmentVariablePath,
                    ParentProcess = viewModel.ParentProcess,
                    Path = viewModel.Path,
                    ProductName = viewModel.ProductName,
                    ProductVersion = viewModel.ProductVersion,
                    RuleName = viewModel.RuleName,
                    UserName = viewModel.UserName,
                    Vendor = viewModel.Vendor,
                    WindowsInstallerFile = viewModel.WindowsInstallerFile,
                    WindowsInstallerVendor = viewModel.WindowsInstallerVendor,
                });
            }
            return selection;
        }

        /// <summary>
        /// Adds a grid column.
        /// </summary>
        /// <param name="gridView">The grid view to add the column to.</param>
        /// <param name="columnDefinition">The column definition.</param>
        /// <param name="visible"><c>true</c> if the column should be visible.</param>
        private static void AddColumn(
            ColumnView gridView,
            EventsGridColumnDefinition columnDefinition,
            bool visible)
        {
            GridColumn column = null;

            try
            {
                // The format type comes from the column definition; the column is shown only when
                // visible is true.
                column = new GridColumn
                {
                    Caption = columnDefinition.Caption,
                    Name = columnDefinition.Name,
                    FieldName = columnDefinition.FieldName,
                    DisplayFormat =
                    {
                        FormatType = columnDefinition.FormatType
                    },
                    Visible = visible
                };

                gridView.Columns.Add(column);

                // Success, set this to null to prevent
                //dispose in finally block
                column = null;
            }
            finally
            {
                // Only a column that was built but not added is disposed here, so a failed add
                // does not leak it.
                column?.Dispose();
            }
        }

        private void CopyAcEventToClipboard()
        {
            var selection = AcEventDataModelFromViewModel();
            if (selection == null)
            {
                return;
            }

            // copy set to true keeps the data on the clipboard after the application exits.
            Clipboard.SetDataObject(selection, copy: true);
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Raises the <see cref="GridLoaded"/> event. 
        /// </summary>
        private void EventsGridLoad(object sender, EventArgs e)
        {
            this.GridLoaded?.Invoke(this, e);
        }


        private void gdEvents_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.C)
            {
                // The copy is queued with BeginInvoke, so it runs after the key event ends;
                // marking it handled stops the grid's own Ctrl+C copy.
                this.BeginInvoke((MethodInvoker)(() => CopyAcEventToClipboard()));
                e.Handled = true;
            }
        }

        private void gdEvents_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
            {
                return;
            }

            // The menu only opens when the right click lands on a row, not on headers or empty
            // space.
            if (this.gvEvents.CalcHitInfo(e.Location).InRow)
            {
                this.cmOptions.ShowPopup(Control.MousePosition);
            }
        }

        private void MiCopyEventClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            CopyAcEventToClipboard();
        }

        /// <summary>
        /// Stores the hit info for any mouse down events.
        /// </summary>
        private void GvEventsMouseDown(object sender, MouseEventArgs e)
        {
            var view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            if (view == null)
            {
                return;
            }

            // Cleared on every press, so a press off a row or with another button can never start
            // a drag.
            _mouseDownHitInfo = null;

            var downHitInfo = view.CalcHitInfo(new Point(e.X, e.Y));

            if (e.Button == MouseButtons.Left && downHitInfo.InRow)
            {
                _mouseDownHitInfo = downHitInfo;
            }
        }

        /// <summary>
        /// If we are doing a drag operation on a row, initialize the drag object with the selected events,
        /// and start the drag.
        /// </summary>
        private void GvEventsMouseMove(object sender, MouseEventArgs e)
        {
            var view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            if (view == null)
            {
                return;
            }

            // Check mouse button and original mouse down hit info.
            if (e.Button == MouseButtons.Left && _mouseDownHitInfo != null)
            {
                // The drag starts only once the pointer leaves a system drag-size box centred on
                // the press point, so a small jitter during a click does not drag.
                var dragSize = SystemInformation.DragSize;
                var dragRect = new Rectangle(
                    new Point(
                        _mouseDownHitInfo.HitPoint.X - (dragSize.Width / 2),
                        _mouseDownHitInfo.HitPoint.Y - (dragSize.Height / 2)),
                    dragSize);

                if (!dragRect.Contains(e.X, e.Y))
                {
                    // Start the drag operation.
                    var selection = AcEventDataModelFromViewModel();
                    if (selection != null)
                    {
                        view.GridControl.DoDragDrop(
                            selection,
                            DragDropEffects.Copy);
                    }

                    // Marking the mouse event handled stops the grid treating the move as a row
                    // selection drag.
                    DXMouseEventArgs.GetMouseArgs(e).Handled = true;

                    // We started the drag operation, set the hit info to null.
                    _mouseDownHitInfo = null;
                }
            }

        }

        /// <summary>
        /// Sets page layout to landscape before printing.
        /// </summary>
        private void GvEventsPrintInitialize(object sender, PrintInitializeEventArgs e)
        {
            var printingSystem = e.PrintingSystem as PrintingSystemBase;
            if (printingSystem != null)
            {
                // Only a PrintingSystemBase exposes page settings; any other printing system keeps
                // its own orientation.
                printingSystem.PageSettings.Landscape = true;
            }
        }

        #endregion
    }
}
