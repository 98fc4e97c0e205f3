using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace MELRERO.UI.UserControls
{
    /// <summary>
    /// Read-only list of status lines, one StringItem row each, shown in a single column grid
    /// that scrolls to the newest line unless AutoScrollToBottom is turned off.
    /// </summary>
    public class ScrollingStatusControl : XtraUserControl
    {
        private readonly BindingList<StringItem> _items = new BindingList<StringItem>();
        private readonly StringColumnGrid _grid = new StringColumnGrid();
        private int _updateCount;

        public ScrollingStatusControl()
        {
            _grid.Dock = DockStyle.Fill;
            _grid.Name = "grdStatus";
            var view = _grid.MainGridView;
            view.OptionsBehavior.Editable = false;
            view.OptionsView.ShowColumnHeaders = false;
            view.OptionsView.ShowGroupPanel = false;
            view.OptionsView.ShowIndicator = false;
            view.OptionsSelection.MultiSelect = true;
            view.Columns.AddVisible(nameof(StringItem.Item));
            _grid.DataSource = _items;
            Controls.Add(_grid);
        }

        /// <summary>
        /// When true (the default) each addition moves the view to the last line.
        /// </summary>
        [DefaultValue(true)]
        public bool AutoScrollToBottom { get; set; } = true;

        /// <summary>
        /// Whether the focused line is drawn highlighted like a selected one.
        /// </summary>
        [DefaultValue(true)]
        public bool FocusSelectedRow
        {
            get => _grid.MainGridView.OptionsSelection.EnableAppearanceFocusedRow;
            set => _grid.MainGridView.OptionsSelection.EnableAppearanceFocusedRow = value;
        }

        public void Add(string value)
        {
            _items.Add(new StringItem(value));
            AfterAdd();
        }

        public void AddRange(IEnumerable<string> values)
        {
            if (values == null)
            {
                return;
            }

            BeginUpdate();
            try
            {
                foreach (var value in values)
                {
                    _items.Add(new StringItem(value));
                }
            }
            finally
            {
                EndUpdate();
            }
        }

        /// <summary>
        /// Batches additions so the grid refreshes once, at the matching EndUpdate.
        /// </summary>
        public void BeginUpdate()
        {
            if (_updateCount++ == 0)
            {
                _items.RaiseListChangedEvents = false;
                _grid.MainGridView.BeginDataUpdate();
            }
        }

        public void EndUpdate()
        {
            if (_updateCount == 0 || --_updateCount > 0)
            {
                return;
            }

            _items.RaiseListChangedEvents = true;
            _items.ResetBindings();
            _grid.MainGridView.EndDataUpdate();
            AfterAdd();
        }

        public void Clear()
        {
            _items.Clear();
        }

        /// <summary>
        /// Adds lines from any thread; the addition runs on the control's thread.
        /// </summary>
        public void PostRange(IEnumerable<string> values)
        {
            var copy = values?.ToList();
            Post(() => AddRange(copy));
        }

        /// <summary>
        /// Adds one line from any thread; the addition runs on the control's thread.
        /// </summary>
        public void PostSingle(string value)
        {
            Post(() => Add(value));
        }

        public void ScrollToTop()
        {
            if (_items.Count > 0)
            {
                _grid.MainGridView.MoveFirst();
                _grid.MainGridView.MakeRowVisible(_grid.MainGridView.FocusedRowHandle);
            }
        }

        /// <summary>
        /// All lines, one per line of text, in the order they were added.
        /// </summary>
        public StringBuilder SelectValues()
        {
            var text = new StringBuilder();
            foreach (var item in _items.ToList())
            {
                text.AppendLine(item.Item);
            }

            return text;
        }

        private void AfterAdd()
        {
            if (_updateCount == 0 && AutoScrollToBottom && _items.Count > 0)
            {
                _grid.MainGridView.MoveLast();
                _grid.MainGridView.MakeRowVisible(_grid.MainGridView.FocusedRowHandle);
            }
        }

        private void Post(Action action)
        {
            if (InvokeRequired)
            {
                if (!IsDisposed && IsHandleCreated)
                {
                    BeginInvoke(action);
                }
            }
            else
            {
                action();
            }
        }
    }
}
