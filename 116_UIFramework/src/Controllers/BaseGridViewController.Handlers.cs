using System;
using System.Windows.Forms;

namespace UIFramework.Controllers
{
    /// <summary>
    /// The grid events WireGrid connects: a double click edits the selected rows, the Delete key
    /// deletes them. Each grid controller supplies the edit and delete steps of its own rows.
    /// </summary>
    public abstract partial class BaseGridViewController
    {
        protected virtual void EditSelected()
        {
        }

        protected virtual void DeleteSelected()
        {
        }

        private void GridDoubleClick(object sender, EventArgs e)
        {
            EditSelected();
        }

        private void GridKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete && !e.Control && !e.Alt)
            {
                DeleteSelected();
                e.Handled = true;
            }
        }
    }
}
