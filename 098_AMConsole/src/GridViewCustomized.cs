/*
 * Extends the DevExpress grid view with two behaviours wired up in the constructor: the Group By
 * Box command is disabled in any popup menu that holds exactly one such item, and cells of chosen
 * columns do not open their editor from a left mouse click. Columns are registered through
 * SuppressMouseInlineEditTriggerForColumn, and the ShowingEditor handler checks that list each
 * time an editor is about to open.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Localization;


// ReSharper disable once CheckNamespace
namespace AMConsole.Views
{
    /// <summary>
    /// Custom DevEx Class.
    /// </summary>
    public sealed class GridViewCustomized : GridView
    {
        /// <summary>
        /// Columns registered for click suppression; adding one twice is harmless because the list
        /// is only queried with Contains.
        /// </summary>
        private readonly List<GridColumn> _columnsNoMouseInlineEditTrigger = new List<GridColumn>();

        private enum SupressAction { Disable, Hide }


        public GridViewCustomized()
        {
            PopupMenuShowing += OnPopupMenuShowing;
            ShowingEditor += OnShowingEditor;
        }

        /// <summary>
        /// Supress editing a cell using a left mouse click
        /// Editing still can be used by pressing F2 on the focused row
        /// </summary>
        public void SuppressMouseInlineEditTriggerForColumn(GridColumn column)
        {
            _columnsNoMouseInlineEditTrigger.Add(column);
        }

        private static DXMenuItem GetDXMenuItemById(DXPopupMenu menu, GridStringId id)
        {
            IEnumerable<DXMenuItem> customMenuItemsEnum =
                menu.Items.Where(item => (GridStringId) item.Tag == id);
            // Only a single match counts: with zero, or with two or more items carrying the id,
            // null is returned and the caller leaves the menu unchanged.
            if (customMenuItemsEnum.Count() == 1)
                return (customMenuItemsEnum.First());

            ((IDisposable) customMenuItemsEnum).Dispose();
            return null;
        }

        private void OnPopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            if (e.Menu != null)
                SuppressMenuItem(e.Menu, GridStringId.CmdGroupByBox, SupressAction.Disable);
        }

        private void OnShowingEditor(object sender, CancelEventArgs e)
        {
            // Control.MouseButtons reads the buttons held at this moment, so an edit started by a
            // left click is cancelled, while F2 pressed with no button down still opens the
            // editor.
            if (Control.MouseButtons.HasFlag(MouseButtons.Left) &&
                _columnsNoMouseInlineEditTrigger.Contains(FocusedColumn))
                e.Cancel = true;
        }

        /// <summary>
        /// Supress the defined menu item
        /// </summary>
        private static void SuppressMenuItem(DXPopupMenu menu, GridStringId itemId, SupressAction action)
        {
            DXMenuItem menuItemToSuppress = GetDXMenuItemById(menu, itemId);
            if (menuItemToSuppress != null)
            {
                // SupressAction will disable or hide the menu item
                switch (action)
                {
                    case SupressAction.Disable:
                        menuItemToSuppress.Enabled = false;
                        break;
                    case SupressAction.Hide:
                        menuItemToSuppress.Visible = false;
                        break;
                }
            }
        }
    }
}
