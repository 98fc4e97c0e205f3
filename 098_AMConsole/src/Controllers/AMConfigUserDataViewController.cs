/*
 * Edits a UserRuleDictionary of per-user rules in a grid. CreateView takes the dictionary and
 * builds the view. OnLoadView binds the grid to the dictionary's ArrayView and hooks the mouse,
 * key, help and double-click events, and DestroyView unhooks the key handlers and disposes the
 * view. WireRibbon has to run before CreateView, because CreateView may disable
 * removeButtonCommand, which WireRibbon creates. The Delete key and the ribbon button both go
 * through DeleteSelectedRules, which confirms the deletion, fills the parent's NodesToDelete and
 * removes the rows inside one transaction, while a validated handler keeps the remove command
 * enabled only while rules exist.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using AM;
using AM.Dialogs;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Transactions;
using static ValroTro.Aom.Transactions.Manager;
using AMConsole.Helper_Classes;
using AMConsole.Help;
using AMConsole.Properties;
using AMConsole.Views;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraLayout;
using UIFramework.Controllers;
using UIFramework.Ribbons.Command;

namespace AMConsole.Controllers
{
    public class AMConfigUserDataViewController : BaseGridViewController, IHelpTopicSource, IGridUpdateHelper
    {
        /// <summary>
        /// Set by CreateView, and read by nearly every handler, so nothing else may run before
        /// CreateView.
        /// </summary>
        UserRuleDictionary data;
        /// <summary>
        /// Built by CreateView only when null, then disposed and set to null by DestroyView, so the
        /// next CreateView builds a fresh view.
        /// </summary>
        AMConfigUserDataView _view;
        readonly AMNavBarController parent;

        SimpleCommand cmdAddRule;
        /// <summary>
        /// ShowContextMenu picks one of these two sets, depending on whether the hit point lies on
        /// a row.
        /// </summary>
        ContextCommandSet contextMenuItemsSelected;
        ContextCommandSet contextMenuNoSelection;
        SimpleCommand removeButtonCommand;


        /// <summary>
        /// For <see cref="IGridUpdateHelper"/>
        /// </summary>
        void IGridUpdateHelper.SuspendDraw()
        {
            // Forwards to the protected SuspendDraw, which points the grid at a clone of the
            // rules.
            SuspendDraw();
        }

        /// <summary>
        /// For <see cref="IGridUpdateHelper"/>
        /// </summary>
        void IGridUpdateHelper.ResumeDraw()
        {
            ResumeDraw();
        }

        string IHelpTopicSource.Topic
        {
            // Formatted with the invariant culture so the topic string does not depend on the UI
            // culture.
            get { return 603.ToString(CultureInfo.InvariantCulture); }
        }

        public override UserControl View
        {
            get { return _view; }
        }

        public override string AutomationName
        {
            get { return "User"; }
        }

        public AMConfigUserDataViewController(AMNavBarController parentController)
        {
            // The parent is told when the view loads, receives double-click navigation requests
            // and holds the NodesToDelete list.
            this.parent = parentController;
        }

        public void ClearSelection()
        {
            _view.GridView.ClearSelection();

        }

        public override object CreateView( object obj )
        {
            // With an 'as' cast, an object of the wrong type ends up here as null, so it raises
            // the same ArgumentNullException as a null argument.
            data = obj as UserRuleDictionary;
            if( data == null )
            {
                throw new ArgumentNullException( "obj" );
            }

            // Registered under the key "Configuration.UserRules", and DestroyView removes it by
            // the same key.
            data.TransactionManager.AddInternalValidatedHandler("Configuration.UserRules", UserRules_InternalValidated);

            if( _view == null )
            {
                _view = new AMConfigUserDataView();

                // Sets the starting state of the remove command; after this,
                // UserRules_InternalValidated keeps it up to date.
                if( data.Count == 0 )
                {
                    removeButtonCommand.Enabled = false;
                }
                // Runs only when a new view is built, so repeated CreateView calls on an existing
                // view do not add the combo items twice.
                AddComboItems();
            }
            return _view;
        }

        public override void DestroyView()
        {
            if( data.TransactionManager != null )
            {
                data.TransactionManager.RemoveInternalValidatedHandler("Configuration.UserRules");
            }

            if( _view != null )
            {
                _view.GridViewControl.KeyDown -= GridViewControl_KeyDown;
                _view.GridViewControl.KeyUp -= GridViewControl_KeyUp;
                _view.Dispose();
                _view = null;
            }
        }

        void UserRules_InternalValidated( object sender, InternalValidatedEventArgs eventArgs )
        {
            // Runs after each validated change to the rules: deleting the last rule leaves Count 0
            // and disables removal, and adding one enables it again.
            removeButtonCommand.Enabled = data.Count != 0;
        }

        public override void OnLoadView( object sender, EventArgs e )
        {
            // Because the grid is bound to ArrayView, the grid's data-source row indexes are
            // ArrayView positions, and both GetSelectedUsers and the unbound-column handler rely
            // on this.
            _view.GridViewControl.DataSource = data.ArrayView;

            _view.GridView.CustomUnboundColumnData += userRulesGridControl_CustomUnboundColumnData;

            // The parent is notified only after the grid has been bound to the data.
            parent.ControllerChanged( this );

            _view.GridView.MouseUp += GridView_MouseUp;

            _view.GridViewControl.KeyDown += GridViewControl_KeyDown;
            _view.GridViewControl.KeyUp += GridViewControl_KeyUp;

            _view.HelpRequested += view_HelpRequested;
            _view.GridViewControl.DoubleClick += GridViewControl_DoubleClick;
        }

        public override void WireRibbon()
        {
            // The set is named after the runtime type, which gives each controller class its own
            // command-set name.
            commandSet = new SimpleCommandSet(GetType().Name + "RibbonCommands");

            removeButtonCommand = new SimpleCommand( "bbiRemoveRule", On_bbiRemoveRule_Click );
            commandSet.Add(removeButtonCommand);

            // This one command object is shared by the ribbon and both context menus.
            this.cmdAddRule = new SimpleCommand( "bbiAddUserRuleContext", DummyHandler );

            commandSet.AddSeparator();
            commandSet.Add(cmdAddRule);

            ActiveRibbonPage = "rulesPage";

            // Must come after both commands exist, because the context menus reuse those command
            // objects.
            WireContextMenus();
        }

        private void WireContextMenus()
        {
            contextMenuNoSelection = new ContextCommandSet(GetType().Name + "contextMenuNoSelection");
            contextMenuNoSelection.AddRange(new CommandNode[] { cmdAddRule });

            contextMenuItemsSelected = new ContextCommandSet(GetType().Name + "contextMenuItemsSelected");
            contextMenuItemsSelected.AddRange( new CommandNode[] { cmdAddRule, removeButtonCommand } );
        }

        protected void ResumeDraw()
        {
            // Rebinds the grid to the live dictionary, replacing the clone that SuspendDraw bound.
            _view.GridViewControl.DataSource = data.ArrayView;
            _view.GridViewControl.ResumeLayout();
        }

        protected void SuspendDraw()
        {
            // Between this call and ResumeDraw, the grid shows the ArrayView of a Clone of data
            // instead of the ArrayView of data itself.
            var clone = (UserRuleDictionary)data.Clone();
            _view.GridViewControl.DataSource = clone.ArrayView;
        }

        private void AddComboItems()
        {
            var comboItems = _view.SecurityItems;
            // BeginUpdate and EndUpdate wrap the four additions so they are applied as one batch.
            comboItems.BeginUpdate();
            comboItems.Add( new ImageComboBoxItem( Resources.SecurityLevelRestricted, SecurityLevel.Restricted ) );
            comboItems.Add( new ImageComboBoxItem( Resources.SecurityLevelSelfAuthorizing, SecurityLevel.SelfAuthorizing ) );
            comboItems.Add( new ImageComboBoxItem( Resources.SecurityLevelAuditOnly, SecurityLevel.AuditOnly ) );
            comboItems.Add( new ImageComboBoxItem( Resources.SecurityLevelUnrestricted, SecurityLevel.Unrestricted ) );
            comboItems.EndUpdate();
        }

        private void DeleteSelectedRules()
        {
            // commandRows holds the selected data-source indexes as a sorted string, and
            // selectedUsers holds the matching rules in selection order.
            string commandRows = GetSelectedUsers( out var selectedUsers );
            if( selectedUsers.Count > 0 )
            {
                string bMTitle = Resources.RemoveRuleCaption;
                string msg;
                // A single rule is named in the prompt, while several rules get a generic message.
                if( selectedUsers.Count == 1 )
                {
                    string ruleName = selectedUsers[ 0 ].Name;
                    msg = string.Format( CultureInfo.CurrentCulture, Resources.RemoveSelectedRuleText, ruleName);
                }
                else
                {
                    msg = Resources.RemoveSelectedRulesText;
                }

                if( XtraMessageBox.Show( msg, bMTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question ) == DialogResult.Yes )
                {
                    // A multi-rule delete gets a named transaction, and a single delete uses the
                    // default name.
                    if( selectedUsers.Count > 1 )
                    {
                        data.TransactionManager.BeginTransaction(Resources.RemoveUserRulesMultiple);
                    }
                    else
                    {
                        data.TransactionManager.BeginTransaction();
                    }

                    // Fills the parent's NodesToDelete with exactly these rules' names before the
                    // removal and the commit run.
                    SetNodesToDelete( selectedUsers );

                    data.ArrayView.RemoveMultiple( commandRows );

                    data.TransactionManager.Commit();

                    // Selects the focused row again so a selection remains after the delete; this
                    // is skipped once no rules are left.
                    if( data.Count != 0 )
                    {
                        int rowToSelect = _view.GridView.FocusedRowHandle;
                        _view.GridView.SelectRow( rowToSelect );
                    }
                }
            }

            // Runs whether or not the user confirmed, and also when nothing was selected.
            if( data.Count == 0 )
            {
                removeButtonCommand.Enabled = false;
            }
        }

        private void DummyHandler( object sender, EventArgs e )
        {
        }

        /// <summary>
        /// Returns an empty string and an empty list when there is no view or no selection. For
        /// example, if the selected rows map to data indexes 4 and 1, the array is {4, 1}, and
        /// ArraySorter turns it into one string in ascending order.
        /// </summary>
        private string GetSelectedUsers( out List<UserRule> selectedUsers )
        {
            selectedUsers = new List<UserRule>();
            string commandRows = string.Empty;
            if( _view != null )
            {
                ColumnView view = _view.GridViewControl.MainView as ColumnView;
                int numberSelected = view.SelectedRowsCount;
                if( numberSelected > 0 )
                {
                    int[] rowHandles = view.GetSelectedRows();
                    int[] sortedHandles = new int[ numberSelected ];

                    for( int k = 0; k < numberSelected; k++ )
                    {
                        // Row handles follow the view's sorting, so each one is converted to its
                        // data-source index, which is the ArrayView position.
                        sortedHandles[ k ] = view.GetDataSourceRowIndex( rowHandles[ k ] );
                    }

                    commandRows = ArraySorter.SortAscendingValuesToString( sortedHandles );

                    foreach( int selectedRow in rowHandles )
                    {
                        selectedUsers.Add( data.ArrayView[ view.GetDataSourceRowIndex( selectedRow ) ] );
                    }
                }
            }

            return commandRows;
        }

        private void GridView_MouseUp( object sender, MouseEventArgs e )
        {
            if( e.Button == MouseButtons.Right )
            {
                ShowContextMenu( e.X, e.Y );
            }
        }

        private void GridViewControl_DoubleClick( object sender, EventArgs e )
        {
            DevExpress.Utils.DXMouseEventArgs args = e as DevExpress.Utils.DXMouseEventArgs;
            GridHitInfo info = _view.GridViewControl.MainView.CalcHitInfo( new Point( args.X, args.Y ) ) as GridHitInfo;

            // Double-clicking a column header best-fits that column's width, and a double-click
            // anywhere else navigates.
            if( info.InColumnPanel )
            {
                if( info.Column != null )
                {
                    info.Column.BestFit();
                }
            }
            else
            {
                GetSelectedUsers( out List<UserRule> selectedUsers );
                // Navigation happens only when exactly one rule is selected.
                if( selectedUsers.Count == 1 )
                {
                    parent.SelectParentNodeFor( selectedUsers[ 0 ] );
                }
            }
        }

        private void GridViewControl_KeyDown( object sender, KeyEventArgs e )
        {
            if( e.KeyCode == Keys.Delete )
            {
                DeleteSelectedRules();
            }
        }

        private void GridViewControl_KeyUp( object sender, KeyEventArgs e )
        {
            if( e.KeyCode == Keys.Apps )
            {
                // The Apps key opens the context menu at the centre of the first visible selected
                // row, or at (5, 5) when no selected row is visible.
                ColumnView view = _view.GridViewControl.MainView as ColumnView;

                int yPosition = 5;
                int xPosition = 5;

                if( view != null )
                {
                    int[] rows = view.GetSelectedRows();

                    foreach( int rowHandle in rows )
                    {
                        DevExpress.XtraGrid.Views.Grid.RowVisibleState state = _view.GridView.IsRowVisible( rowHandle );
                        if( state == DevExpress.XtraGrid.Views.Grid.RowVisibleState.Visible )
                        {
                            GridRowInfo gridRow = ( ( _view.GridView.GetViewInfo() ) as GridViewInfo ).GetGridRowInfo( rowHandle );

                            // For example, bounds with Left 0, Right 200, Top 40 and Bottom 60
                            // give the point (100, 50).
                            xPosition = ( ( gridRow.Bounds.Left + gridRow.Bounds.Right ) / 2 );
                            yPosition = ( ( gridRow.Bounds.Top + gridRow.Bounds.Bottom ) / 2 );

                            break;
                        }
                    }
                }

                ShowContextMenu( xPosition, yPosition );

                // Marks the key as handled so no further key processing happens.
                e.Handled = true;
            }
        }

        private void On_bbiRemoveRule_Click( object sender, EventArgs e )
        {
            DeleteSelectedRules();
        }

        private void SetNodesToDelete( List<UserRule> selectedUsers )
        {
            // Cleared first so that names from an earlier delete do not remain.
            parent.NodesToDelete.Clear();
            foreach( UserRule user in selectedUsers )
            {
                parent.NodesToDelete.Add( user.Name );
            }
        }

        private void ShowContextMenu( int xPosition, int yPosition )
        {
            GridHitInfo info = _view.GridViewControl.MainView.CalcHitInfo( new Point( xPosition, yPosition ) ) as GridHitInfo;

            // Clicks that land on a column header show no menu.
            if( info != null && !info.InColumn )
            {
                // int.MinValue is the grid's invalid row handle, meaning the point does not lie on
                // a row.
                if( info.RowHandle == int.MinValue )
                {
                    contextMenuNoSelection.Show( _view.GridViewControl, new Point( xPosition, yPosition ) );
                }
                else
                {
                    contextMenuItemsSelected.Show( _view.GridViewControl, new Point( xPosition, yPosition ) );
                }
            }
        }

        private void userRulesGridControl_CustomUnboundColumnData( object sender, CustomColumnDataEventArgs e )
        {
            // Only the security-level column is unbound, and e.ListSourceRowIndex indexes
            // ArrayView because the grid is bound to it.
            if( e.Column.Name == "columnUserSecurityLevel" )
            {
                if( e.IsGetData )
                {
                    UserRule currentUser = data.ArrayView.GetAt( e.ListSourceRowIndex );

                    e.Value = currentUser.SecurityLevel;

                }
                else if( e.IsSetData )
                {
                    UserRule currentUser = data.ArrayView.GetAt( e.ListSourceRowIndex );
                    // The cast relies on the editor value being one of the SecurityLevel values
                    // placed in the combo by AddComboItems.
                    SecurityLevel value = (SecurityLevel)e.Value;

                    currentUser.SecurityLevel = value;
                }
            }
        }

        private void view_HelpRequested( object sender, HelpEventArgs hlpevent )
        {
            // Resolves the help topic through this controller's IHelpTopicSource.Topic.
            HelpLinkResolver.Launch( this );
        }
    }
}
