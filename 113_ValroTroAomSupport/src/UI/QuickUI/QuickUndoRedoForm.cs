/*
 * Shows a transaction manager's undo and redo history in a tool window. The constructor lays out
 * two lists, each with a button under it. It then subscribes to the manager's Committed,
 * RolledBack and Redone events and fills the lists once. RefreshLists rebuilds both lists from
 * scratch on each event and after each button press. Dispose removes the event handlers again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ValroTro.Aom.Transactions;

namespace ValroTro.Aom.UI.QuickUI
{
    /// <summary>
    /// Tool window beside the quick editor: lists a transaction manager's undo and redo stacks
    /// (most recent first) and undoes or redoes up to the chosen entry. The lists follow every
    /// commit, rollback and redo of the manager.
    /// </summary>
    public class QuickUndoRedoForm : Form
    {
        private readonly Manager m_manager;
        private readonly ListBox m_undoList = new ListBox();
        private readonly ListBox m_redoList = new ListBox();
        private readonly Button m_undoButton = new Button();
        private readonly Button m_redoButton = new Button();

        public QuickUndoRedoForm(Manager manager)
        {
            // The null check comes before any subscription, so a failed construction leaves no
            // handler attached.
            if (manager == null)
            {
                throw new ArgumentNullException("manager");
            }
            m_manager = manager;

            Text = "Undo / Redo";
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            ShowInTaskbar = false;
            Size = new Size(320, 420);

            // The two lists share the remaining height 50/50; the button rows take only the height
            // they need.
            var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 1, RowCount = 4 };
            layout.RowStyles.Add(new RowStyle(SizeType.Percent, 50));
            layout.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            layout.RowStyles.Add(new RowStyle(SizeType.Percent, 50));
            layout.RowStyles.Add(new RowStyle(SizeType.AutoSize));

            m_undoList.Dock = DockStyle.Fill;
            m_redoList.Dock = DockStyle.Fill;
            m_undoButton.Text = "Undo to selected";
            m_undoButton.Dock = DockStyle.Fill;
            m_redoButton.Text = "Redo to selected";
            m_redoButton.Dock = DockStyle.Fill;
            m_undoButton.Click += (s, e) => UndoToSelected();
            m_redoButton.Click += (s, e) => RedoToSelected();

            layout.Controls.Add(m_undoList, 0, 0);
            layout.Controls.Add(m_undoButton, 0, 1);
            layout.Controls.Add(m_redoList, 0, 2);
            layout.Controls.Add(m_redoButton, 0, 3);
            Controls.Add(layout);

            // These handlers make the manager hold a reference to the form until Dispose removes
            // them.
            m_manager.Committed += OnHistoryChanged;
            m_manager.RolledBack += OnHistoryChanged;
            m_manager.Redone += OnHistoryChanged;

            RefreshLists();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Handlers are removed only on a disposing call, matching the three added in the
                // constructor.
                m_manager.Committed -= OnHistoryChanged;
                m_manager.RolledBack -= OnHistoryChanged;
                m_manager.Redone -= OnHistoryChanged;
            }
            base.Dispose(disposing);
        }

        private void OnHistoryChanged(object sender, CompletionEventArgs eventArgs)
        {
            RefreshLists();
        }

        /// <summary>
        /// Both lists are cleared and refilled on every refresh, so a selection does not survive.
        /// BeginUpdate and EndUpdate hold off redrawing until each list is full.
        /// </summary>
        private void RefreshLists()
        {
            m_undoList.BeginUpdate();
            m_undoList.Items.Clear();
            foreach (Record record in m_manager.UndoTransactionsInStackOrder)
            {
                m_undoList.Items.Add(new RecordItem(record));
            }
            m_undoList.EndUpdate();

            m_redoList.BeginUpdate();
            m_redoList.Items.Clear();
            foreach (Record record in m_manager.RedoTransactionsInStackOrder)
            {
                m_redoList.Items.Add(new RecordItem(record));
            }
            m_redoList.EndUpdate();

            // With an empty stack the matching button is disabled, so a press never asks for an
            // undo or redo that cannot happen.
            m_undoButton.Enabled = m_manager.UndoCount > 0;
            m_redoButton.Enabled = m_manager.RedoCount > 0;
        }

        private void UndoToSelected()
        {
            // SelectedItem is null when nothing is selected, and the cast then gives null.
            var item = m_undoList.SelectedItem as RecordItem;
            if (item != null)
            {
                m_manager.Undo(item.Record);
            }
            else if (m_manager.UndoCount > 0)
            {
                m_manager.Undo();
            }
            // The lists are refreshed here whether or not the manager raised one of the subscribed
            // events.
            RefreshLists();
        }

        private void RedoToSelected()
        {
            var item = m_redoList.SelectedItem as RecordItem;
            if (item != null)
            {
                m_manager.Redo(item.Record);
            }
            else if (m_manager.RedoCount > 0)
            {
                m_manager.Redo();
            }
            RefreshLists();
        }

        /// <summary>A list entry showing a record by its description.</summary>
        private sealed class RecordItem
        {
            public RecordItem(Record record)
            {
                Record = record;
            }

            public Record Record { get; }

            /// <summary>
            /// ListBox calls ToString for each item's display text.
            /// </summary>
            public override string ToString()
            {
                return Record.Description;
            }
        }
    }
}
