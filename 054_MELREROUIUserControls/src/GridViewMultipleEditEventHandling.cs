using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using MELRERO.Core;
using MELRERO.UI.UserControls.Properties;

namespace MELRERO.UI.UserControls
{
    /// <summary>
    /// This control subscribes to events in a <see cref="GridView" /> and adds code to extend the editing capabilities of the grid.
    /// <para />
    /// Be sure to have the view's EditorShowMode option set to <see cref="EditorShowMode.MouseDown" /> for this control to
    /// function correctly.
    /// </summary>
    public sealed class GridViewMultipleEditEventHandling : IDisposable
    {
        /// <summary>
        /// Held for the lifetime of this object so Dispose can unsubscribe the same handlers from
        /// the same view.
        /// </summary>
        private readonly GridView _gridView;
        /// <summary>
        /// Set while copying a value to the other selected cells, because each SetRowCellValue
        /// raises CellValueChanged again.
        /// </summary>
        private bool _lockEvents;

        /// <summary>
        /// Initializes a new instance of the <see cref="GridViewMultipleEditEventHandling" /> class.
        /// </summary>
        /// <param name="gridView">
        /// The <see cref="GridView" /> to which you want to add code to extend the editing capabilities of
        /// the grid.
        /// </param>
        /// <exception cref="ArgumentNullException">Parameter <paramref name="gridView" /> is <see langword="null" />.</exception>
        /// <exception cref="ArgumentOutOfRangeException">
        /// Exceptional conditions are listed below.
        /// <para />
        /// 1) Parameter <paramref name="gridView" />'s OptionsBehavior.EditorShowMode property is not set to <see cref="EditorShowMode.MouseDown" />.
        /// <para />
        /// 2) Parameter <paramref name="gridView" />'s OptionsSelection.MultiSelectMode property is not set to <see cref="GridMultiSelectMode.CellSelect" />.
        /// <para />
        /// 3) Parameter <paramref name="gridView" />'s OptionsSelection.MultiSelect property is not set to <see langword="true" />.
        /// </exception>
        public GridViewMultipleEditEventHandling(GridView gridView)
        {
            // Validated before subscribing, so a rejected view is never left with handlers
            // attached.
            Argument.NotNull(gridView, "gridView");
            if (gridView.OptionsBehavior.EditorShowMode != EditorShowMode.MouseDown)
                throw new ArgumentOutOfRangeException("gridView", gridView.OptionsBehavior.EditorShowMode,
                    string.Format(CultureInfo.CurrentCulture, Resources.XMustBeY_2, "EditorShowMode", EditorShowMode.MouseDown));
            if (gridView.OptionsSelection.MultiSelectMode != GridMultiSelectMode.CellSelect)
                throw new ArgumentOutOfRangeException("gridView", gridView.OptionsSelection.MultiSelectMode,
                    string.Format(CultureInfo.CurrentCulture, Resources.XMustBeY_2, "MultiSelectMode",
                        GridMultiSelectMode.CellSelect));
            if (!gridView.OptionsSelection.MultiSelect)
                throw new ArgumentOutOfRangeException("gridView", gridView.OptionsSelection.MultiSelect,
                    string.Format(CultureInfo.CurrentCulture, Resources.XMustBeY_2, "MultiSelect", true));

            _gridView = gridView;
            _gridView.MouseDown += GridViewMouseDown;
            _gridView.CellValueChanged += GridViewCellValueChanged;
        }

        public void Dispose()
        {
            _gridView.MouseDown -= GridViewMouseDown;
            _gridView.CellValueChanged -= GridViewCellValueChanged;
        }

        private void GridViewCellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // Re-entrant calls come from this handler's own writes; returning here stops them from
            // fanning out again.
            if (_lockEvents) return;
            _lockEvents = true;

            // The edited cell is itself selected and gets the same value written back, which the
            // lock turns into a no-op event.
            SetSelectedCellsValues(e.Column, e.Value);

            // Not in a finally block, so an exception thrown while writing leaves the lock set and
            // later edits are no longer copied.
            _lockEvents = false;
        }

        private void GridViewMouseDown(object sender, MouseEventArgs e)
        {
            GridHitInfo hi = _gridView.CalcHitInfo(e.Location);
            // Only a click on an already selected cell of the focused row opens the editor. Other
            // clicks fall through, so the grid can change the selection as usual.
            if (InSelectedCell(e) && _gridView.FocusedRowHandle == hi.RowHandle)
            {
                _gridView.FocusedColumn = hi.Column;
                // Marking the event handled stops the grid's default mouse-down handling, which
                // would otherwise reduce the selection to the clicked cell before the editor
                // opens.
                DXMouseEventArgs.GetMouseArgs(e).Handled = true;
                _gridView.ShowEditorByMouse();
            }
        }

        private bool InSelectedCell(MouseEventArgs e)
        {
            GridHitInfo hitInfo = _gridView.CalcHitInfo(e.Location);
            return hitInfo.InRowCell && _gridView.IsCellSelected(hitInfo.RowHandle, hitInfo.Column);
        }

        /// <summary>
        /// Only cells in the edited column are written, so a selection that spans several columns
        /// copies the value down that one column. With nothing selected in it, nothing is written.
        /// </summary>
        private void SetSelectedCellsValues(GridColumn column, object value)
        {
            try
            {
                // Batches the writes into one repaint. EndUpdate in the finally block keeps the
                // view from staying locked if a write throws.
                _gridView.BeginUpdate();

                foreach (GridCell cell in _gridView.GetSelectedCells()
                    .Where(cell => cell.Column == column))
                {
                    _gridView.SetRowCellValue(cell.RowHandle, cell.Column, value);
                }
            }
            finally
            {
                _gridView.EndUpdate();
            }
        }
    }
}
