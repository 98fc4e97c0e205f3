/*
 * Edits the trusted-ownership settings held in a DefaultRules object through two check boxes and a
 * grid of owner accounts. On Load, the check boxes are bound one-way from the model, the grid
 * shows TrustedOwners.ArrayView, and the CheckedChanged handlers write changes back. A right-click
 * or the menu key opens one of two context menus built at load time. Adding opens a user and group
 * picker and adds each chosen account; deleting asks for confirmation and then removes the
 * selected rows by their data-source index.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using AM;
using AM.Dialogs;
using AM.Language;
using AMConsole.Properties;
using UIFramework.Ribbons.Command;
using Resources = AMConsole.Properties.Resources;

namespace AMConsole.Views
{
    public partial class TrustedOwnershipView : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Both menus are created in WireContextMenu during Load, so ShowContextMenu relies on Load
        /// having run first. The same add command object appears in both menus.
        /// </summary>
        private ContextCommandSet _contextMenuItemsSelected;
        private ContextCommandSet _contextMenuNoSelection;

        /// <summary>
        /// Hidden keeps the designer from serializing this property into InitializeComponent. A
        /// caller can replace the instance before Load, because binding happens only then.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DefaultRules DefaultRules { get; set; } = DefaultRules.ManufactureInstance();

        public TrustedOwnershipView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Forwards Help requests from the picker dialog to this control's own HelpRequested
        /// subscribers.
        /// </summary>
        private void AccountSelector_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            OnHelpRequested(hlpevent);
        }

        private void BindTrustedOwnerData()
        {
            // DataSourceUpdateMode.Never means the binding only pushes model values into the check
            // boxes. Writing back is left to the CheckedChanged handlers below.
            checkEnableTrustedOwnership.DataBindings.Add("Checked", DefaultRules, "TrustedOwnershipChecking", false, DataSourceUpdateMode.Never);
            checkChangeOwnerOnOverwriteOrRename.DataBindings.Add("Checked", DefaultRules, "ChangeFileOwnershipOnOverwriteOrRename", false, DataSourceUpdateMode.Never);
            // The grid shows ArrayView directly. Deletions go through ArrayView.RemoveMultiple,
            // and additions go through TrustedOwners.Add.
            gridControlOwners.DataSource = DefaultRules.TrustedOwners.ArrayView;
        }

        private void CheckChangeOwnerOnOverwriteOrRenameCheckedChanged(object sender, EventArgs e)
        {
            // The model is written only when the value differs. A change that the binding itself
            // pushes from the model therefore does not assign the same value back.
            if (DefaultRules.ChangeFileOwnershipOnOverwriteOrRename != checkChangeOwnerOnOverwriteOrRename.Checked)
            {
                DefaultRules.ChangeFileOwnershipOnOverwriteOrRename = checkChangeOwnerOnOverwriteOrRename.Checked;
            }
        }

        private void CheckEnableTrustedOwnershipCheckedChanged(object sender, EventArgs e)
        {
            if (DefaultRules.TrustedOwnershipChecking != checkEnableTrustedOwnership.Checked)
            {
                DefaultRules.TrustedOwnershipChecking = checkEnableTrustedOwnership.Checked;
            }
        }

        private void GridControlOwners_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                InternalDeleteItem();
            }
        }

        private void GridControlOwners_KeyUp(object sender, KeyEventArgs e)
        {
            // The keyboard menu key opens the context menu at the centre of the first selected row
            // that is visible. If no selected row is visible, it opens at the fallback point
            // (5,5).
            if (e.KeyCode == Keys.Apps)
            {
                var xPosition = 5;
                var yPosition = 5;

                if (gridControlOwners.MainView is DevExpress.XtraGrid.Views.Base.ColumnView view)
                {
                    var selectedRows = view.GetSelectedRows();
                    foreach (var selectedRow in selectedRows)
                    {
                        if (gridTrustedOwners.IsRowVisible(selectedRow) == DevExpress.XtraGrid.Views.Grid.RowVisibleState.Visible)
                        {
                            if (!(gridTrustedOwners.GetViewInfo() is DevExpress.XtraGrid.Views.Grid.ViewInfo.GridViewInfo viewInfo))
                            {
                                break;
                            }

                            var rowBounds = viewInfo.GetGridRowInfo(selectedRow).Bounds;
                            // Example: row bounds with Left 0, Right 500, Top 20 and Bottom 40 put
                            // the menu at (250,30).
                            xPosition = (rowBounds.Left + rowBounds.Right)/2;
                            yPosition = (rowBounds.Top + rowBounds.Bottom)/2;
                            break;
                        }
                    }
                }

                ShowContextMenu(xPosition, yPosition);

                // Marks the key as handled so the grid does not process the menu key as well.
                e.Handled = true;
            }
        }

        private void GridControlOwners_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                ShowContextMenu(e.X, e.Y);
            }
        }

        private void InternalAddItem()
        {
            // The picker searches for both users and groups.
            PickItem(true, true);
        }

        private void InternalDeleteItem()
        {
            if (gridControlOwners.MainView is DevExpress.XtraGrid.Views.Base.ColumnView view)
            {
                var selectedRows = view.GetSelectedRows();

                // This check runs before the empty check, so selecting every row is refused with a
                // warning and at least one owner stays in a non-empty list. With an empty list and
                // no selection, 0 equals 0, so the warning is shown here instead of returning
                // quietly.
                if (selectedRows.Length == DefaultRules.TrustedOwners.Count)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show(
                        Phrase.NoTrustedOwnersMessage, Phrase.NoTrustedOwnersCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (selectedRows.Length == 0)
                {
                    return;
                }

                string removeWarning;

                if (selectedRows.Length == 1)
                {
                    // Single selection, specific removal message

                    if (!(gridControlOwners.MainView is DevExpress.XtraGrid.Views.Grid.GridView gridView))
                    {
                        return;
                    }

                    // The grid's row handle can differ from the position in ArrayView, so it is
                    // mapped before indexing the list for the name.
                    var dataSourceIndex = gridView.GetDataSourceRowIndex(selectedRows[0]);

                    removeWarning = Phrase.RemoveSelectedAccountText(DefaultRules.TrustedOwners.ArrayView[dataSourceIndex].DisplayName);
                }
                else
                {
                    // Multiple selection, generic message

                    removeWarning = Phrase.RemoveSelectedAccountsText;
                }

                if (DevExpress.XtraEditors.XtraMessageBox.Show(
                        this, removeWarning, Phrase.DeleteCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) ==
                    DialogResult.No)
                {
                    return;
                }

                // RemoveMultiple takes the selected rows as one comma-separated
                // string, e.g. rows 0, 2 and 5 give "0,2,5". Handles are mapped to data-source
                // indexes, as in the single-row message, and sorted, as RemoveMultiple requires.
                var dataSourceIndexes = Array.ConvertAll(selectedRows, view.GetDataSourceRowIndex);
                Array.Sort(dataSourceIndexes);
                var sb = new StringBuilder();
                foreach (var index in dataSourceIndexes)
                {
                    sb.Append(index);
                    sb.Append(",");
                }

                // Drops the trailing comma, so "0,2,5," becomes "0,2,5". The string cannot be
                // empty here, because an empty selection has already returned.
                sb.Remove(sb.Length - 1, 1);

                DefaultRules.TrustedOwners.ArrayView.RemoveMultiple(sb.ToString());
            }
        }

        private void PickItem(bool includeUsers, bool includeGroups)
        {
            try
            {
                // The dialog is disposed when the block ends, and any exception escaping it is
                // caught by the outer handler and dropped without a message.
                using (var selector = new UserGroupSelectionDialog())
                {
                    selector.SearchForGroups = includeGroups;
                    selector.SearchForUsers = includeUsers;
                    selector.ExampleText = Phrase.UserExample;
                    selector.Multiselect = true;
                    selector.DialogCaption = Phrase.AddTrustedOwnerCaption;
                    selector.SearchForBuiltInSecurityPrinciples = true;

                    selector.SetHelpButtonAvailable(true);

                    selector.HelpRequested += AccountSelector_HelpRequested;

                    if (selector.ShowDialog(this) == DialogResult.OK)
                    {
                        foreach (var newAccount in selector.NewAccounts)
                        {
                            // If no instance is produced, that account is skipped silently and the
                            // loop moves on.
                            var newTrustedOwner = TrustedOwner.ManufactureInstance();

                            if (newTrustedOwner != null)
                            {
                                try
                                {
                                    newTrustedOwner.DisplayName = newAccount.DisplayName;
                                    newTrustedOwner.SID = newAccount.SID;

                                    DefaultRules.TrustedOwners.Add(newTrustedOwner, true);
                                }
                                catch (ValroTro.Aom.AomMapClashingKeyException)
                                {
                                    var badTrustedOwner = Phrase.TrustedOwnerBadAccountAlreadyExists(newAccount.DisplayName);
                                    DevExpress.XtraEditors.XtraMessageBox.Show(
                                        this, badTrustedOwner, Phrase.TrustedOwnerCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                                catch (Exception)
                                {
                                    var badTrustedOwner = Phrase.TrustedOwnerBadAccount(newAccount.DisplayName);
                                    DevExpress.XtraEditors.XtraMessageBox.Show(
                                        this, badTrustedOwner, Phrase.TrustedOwnerCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private void ShowContextMenu(int xPosition, int yPosition)
        {
            // Clicks on a column header, or hits that are not grid hit info, show no menu.
            if (gridControlOwners.MainView.CalcHitInfo(new Point(xPosition, yPosition)) is DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hitInfo &&
                !hitInfo.InColumn)
            {
                // A hit whose row handle equals int.MinValue gets the menu offering only add. Any
                // other row handle gets the menu that also offers remove.
                if (hitInfo.RowHandle == unchecked((int)0x80000000))
                {
                    _contextMenuNoSelection.Show(gridControlOwners, new Point(xPosition, yPosition));
                }
                else
                {
                    _contextMenuItemsSelected.Show(gridControlOwners, new Point(xPosition, yPosition));
                }
            }
        }

        private void ViewLoad(object sender, EventArgs e)
        {
            BindTrustedOwnerData();

            // From here on, the second check box and the grid are enabled only while the first
            // check box is checked. These bindings follow BindTrustedOwnerData, so the first check
            // box already holds the model value.
            checkChangeOwnerOnOverwriteOrRename.DataBindings.Add("Enabled", checkEnableTrustedOwnership, "Checked");
            gridControlOwners.DataBindings.Add("Enabled", checkEnableTrustedOwnership, "Checked");

            WireContextMenu();
        }

        private void WireContextMenu()
        {
            // One add command instance is shared by both menus; it calls InternalAddItem, which
            // opens the picker.
            var addTrustedOwnerCommand = new SimpleCommand(Phrase.TrustedOwnerContextMenuAdd, (commandSender, commandArgs) => InternalAddItem())
            {
                Glyph = Resources.Active_Add_Trusted_Owner_16
            };

            _contextMenuNoSelection = new ContextCommandSet(GetType().Name + "contextMenuNoSelection")
            {
                addTrustedOwnerCommand
            };

            var removeTrustedOwnerCommand = new SimpleCommand(Phrase.TrustedOwnerContextMenuDelete, (commandSender, commandArgs) => InternalDeleteItem())
            {
                Glyph = Resources.Active_Remove_Trusted_Owner_16
            };

            // Each menu set is named from the control's type name plus a suffix, which keeps the
            // two names distinct.
            _contextMenuItemsSelected = new ContextCommandSet(GetType().Name + "contextMenuItemsSelected");
            // The separator keeps add and remove visually apart in the menu shown over a row.
            _contextMenuItemsSelected.AddRange(new CommandNode[]
            {
                addTrustedOwnerCommand,
                new CommandSeparator(),
                removeTrustedOwnerCommand,
            });
        }
    }
}
