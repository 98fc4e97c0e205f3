using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using AM;
using AM.Dialogs;
using AM.Dialogs.Helper_Classes;
using AM.Language;
using AMConsole.Help;
using AMConsole.Utilities;
using AMConsole.Views;
using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Transactions;
using UIFramework.Controllers;
using UIFramework.Ribbons.Command;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace AMConsole.Controllers
{
    public class AMConfigIndividualDeviceDataViewController : BaseGridViewController, ISetItemFocus, IHelpTopicSource, IGridUpdateHelper
    {
        public AMConfigIndividualDeviceDataViewController(AMNavBarController parent, DeviceRule rule)
        {
            parentController = parent;
            data = rule;
        }

        /// <summary>
        /// event raised when the user wants to delete the current rule.
        /// </summary>
        public event EventHandler<DeleteDeviceRuleRequestEventArgs> OnDeleteRuleRequest;

        /// <summary>
        /// suspends clients from displaying their results as they change
        /// </summary>
        void IGridUpdateHelper.SuspendDraw()
        {
            SuspendDraw();
        }

        /// <summary>
        /// Allows the grid to draw its results as they change.
        /// </summary>
        void IGridUpdateHelper.ResumeDraw()
        {
            ResumeDraw();
        }

        #region IHelpTopicSource Members

        string IHelpTopicSource.Topic 
        { 
            // Help topic number, formatted invariantly so the key does not depend on the user's
            // locale.
            get { return 620.ToString(CultureInfo.InvariantCulture); } 
        }

        #endregion

        public override UserControl View 
        { 
            get { return _view; } 
        }

        /// <summary>
        /// Get the automation name for the view. This is the name of the device rule.
        /// </summary>
        public override string AutomationName
        {
            get { return data.Name; }
        }

        /// <summary>
        /// create and configures the GridControl
        /// </summary>
        /// <returns></returns>
        public override Object CreateView(Object obj)
        {
            // Replaces the rule given to the constructor. Anything that is not a DeviceRule is
            // rejected.
            data = obj as DeviceRule;
            if (null == data) 
                throw new ArgumentNullException("obj");
            // The validated handler is keyed by the rule's query path plus ".Devices". Renaming
            // the rule changes that path, so the key is removed in Rule_PropertyChanging and added
            // again under the new path in Rule_PropertyChanged. _strDataQueryPath always holds the
            // key currently registered, so DestroyView can remove it.
            data.Devices.TransactionManager.AddInternalValidatedHandler(data.QueryPath() + ".Devices", Devices_InternalValidated);
            _strDataQueryPath = data.QueryPath();
            // The manager is cached here so DestroyView can unregister the handler without going
            // back through data.Devices.
            _refTransactionManager = data.Devices.TransactionManager;
            // The view is only built once; later calls return the existing view, and the handler
            // above is registered again each time.
            if (_view == null) 
            {
                _view = new AMConfigIndividualDeviceDataView();
                m_ruleItemGridController = new RuleItemGridController(_view.GridView, AMConsole.Utilities.APItemListType.IndividualDevice);
                _view.TooltipGetActiveObject += m_ruleItemGridController.TooltipGetActiveObject;

                // cmdRemoveClientDevice is only created in WireRibbon, so WireRibbon must already
                // have run when a rule with no devices is shown here.
                if (data.Devices.Count == 0)
                {
                    cmdRemoveClientDevice.Enabled = false;
                }
            }
            return _view;
        }

        /// <summary>
        /// Remove the indvidual device view.
        /// </summary>
        public override void DestroyView()
        {
            // Calling this twice is harmless; the second call finds no view and does nothing.
            if (_view != null)
            {
                if ((null != _strDataQueryPath) && (null != _refTransactionManager))
                {
                    _refTransactionManager.RemoveInternalValidatedHandler(_strDataQueryPath + ".Devices");
                }

                data.PropertyChanged -= Rule_PropertyChanged;
                _view.TooltipGetActiveObject -= m_ruleItemGridController.TooltipGetActiveObject;
                data.PolicyChangeRequestRuleSettings.PropertyChanged -= PolicyChangeRequestRuleSettings_PropertyChanged;

                UnwireDeleteKey(_view.GridViewControl);
                m_ruleItemGridController.Dispose();
                m_ruleItemGridController = null;
                _view.Dispose();
                _view = null;
            }
        }

        /// <summary>
        /// Requests the removal of the current DeviceRule.
        /// Allows a callee to trigger the removal of the rule.
        /// </summary>
        public void InternalRemoveRule()
        {
            // Null sender and args are passed because On_bbiRemoveRule_Click reads neither.
            On_bbiRemoveRule_Click(null, null);
        }

        public override void OnLoadView(Object sender, EventArgs e)
        {
            UpdateBanner(data.Name);

            parentController.ControllerChanged(this);

            // wire up the rows standard events
            data.PropertyChanged += Rule_PropertyChanged;
            data.Changing += Rule_PropertyChanging;

            _view.GridViewControl.DataSource = data.Devices.ArrayView;
            _view.GridView.CustomUnboundColumnData += individualDeviceRulesGridControl_CustomUnboundColumnData;
            _view.GridViewControl.KeyDown += GridViewControl_KeyDown;
            _view.GridViewControl.KeyUp += GridViewControl_KeyUp;
            _view.GridView.MouseUp += GridView_MouseUp;
            _view.HelpRequested += view_HelpRequested; // need to hook this event so the view can notify us when the user hits the help button
            _view.GridViewControl.DoubleClick += GridViewControl_DoubleClick;
            ((GridViewCustomized)_view.GridViewControl.MainView).RowCellClick += GridViewControl_RowCellClick;

            data.PolicyChangeRequestRuleSettings.PropertyChanged += PolicyChangeRequestRuleSettings_PropertyChanged;
            // The check boxes take the model values before their CheckedChanged handlers are
            // attached, so filling them at load never writes back into the model.
            _view.AllowEmailRequests.Checked = data.PolicyChangeRequestRuleSettings.EmailRequestsEnabled;
            _view.AllowImmediateRequests.Checked = data.PolicyChangeRequestRuleSettings.ImmediateRequestsEnabled;
            _view.ShowMessageBoxLink.Checked = data.PolicyChangeRequestRuleSettings.AllowLinkFromAccessDenied;
            _view.ShowContextMenu.Checked = data.PolicyChangeRequestRuleSettings.ShowContextMenuItem;
            _view.ShowDesktopIcon.Checked = data.PolicyChangeRequestRuleSettings.ShowDesktopIcon;
            // Model-to-box updates come through PolicyChangeRequestRuleSettings_PropertyChanged.
            // Box-to-model updates come through these handlers. The equality guards in the
            // handlers keep the two from echoing each other endlessly.
            _view.AllowEmailRequests.CheckedChanged += AllowEmailRequests_CheckedChanged;
            _view.AllowImmediateRequests.CheckedChanged += AllowImmediateRequests_CheckedChanged;
            _view.ShowMessageBoxLink.CheckedChanged += ShowMessageBoxLink_CheckedChanged;
            _view.ShowContextMenu.CheckedChanged += ShowContextMenu_CheckedChanged;
            _view.ShowDesktopIcon.CheckedChanged += ShowDesktopIcon_CheckedChanged;

            // Group definition!!!
            _view.GridView.GroupCount = 1;

            // Grouping by the first column
            ColumnView mainView = _view.GridViewControl.MainView as ColumnView;
            if (mainView != null)
            {
                _view.GridView.SortInfo.AddRange(new GridColumnSortInfo[] { new GridColumnSortInfo(mainView.Columns[0], ColumnSortOrder.Ascending) });

                // This handler customizes the group row's caption   
                _view.GridView.CustomDrawGroupRow += DevicesGridView_CustomDrawGroupRow;
                // ExpandAllGroups is called only when MainView is a ColumnView; otherwise groups
                // keep their default expansion.
                _view.GridView.ExpandAllGroups();
            }
        }

        /// <summary>
        /// Sets the banner caption to the supplied text
        /// </summary>
        /// <param name="text">text for the banner caption</param>
        public void UpdateBanner(string text)
        {
            _view.BannerCaption = string.Format(CultureInfo.CurrentCulture, language.GetString("DeviceRuleBannerText"), text);
        }

        /// <summary>
        /// Connect the ribbon elements to functions here:
        /// </summary>
        public override void WireRibbon()
        {
            // The set name comes from the type name, so every controller type gets its own
            // distinct set name.
            commandSet = new SimpleCommandSet(GetType().Name + "RibbonCommands");
            removeButtonCommand = new SimpleCommand("bbiRemoveRule", On_bbiRemoveRule_Click);
            commandSet.Add(removeButtonCommand);

            cmdRemoveClientDevice = new SimpleCommand("bbiRemoveClientDevice", On_bbiRemoveClientDevice_Click);
            commandSet.Add(cmdRemoveClientDevice);

            cmdAddIPHostName = new SimpleCommand("bbiAddComputerIPAddress", On_bbiAddClientDevices_Click);
            cmdAddComputerGroupMembership = new SimpleCommand("bbiAddComputerGroupMembership", On_bbiAddComputerGroupMembership_Click);
            cmdAddOUMembership = new SimpleCommand("bbiAddOUMembership", On_bbiAddOUMembership_Click);
            commandSet.Add(cmdAddIPHostName);
            commandSet.Add(cmdAddComputerGroupMembership);
            commandSet.Add(cmdAddOUMembership);
            cmdImportSnippet = new SimpleCommand("bbiImportActiveXTemplate", OnImportSnippet);
            commandSet.Add(cmdImportSnippet);

            // WireContextMenus reuses the command objects created above, so it must run after
            // them.
            ActiveRibbonPage = "rulesPage";
            WireContextMenus();
        }

        /// <summary>
        /// select the given entry in the list.
        /// </summary>
        public bool SetItemFocus(SearchResult searchResult) 
        {
            // A null result or an item that is not a Device returns false and changes nothing.
            Device theDevice = searchResult != null ? searchResult.ItemObject as Device : null;
            if (null != theDevice)
            {
                SelectItem(theDevice);
                return true;
            }
            return false;
        }

        /// <summary>
        /// resumes the ui's drawing so the client device list can be updated.
        /// </summary>
        protected void ResumeDraw()
        {
            // Rebinding the live ArrayView makes the grid pick up everything that changed while it
            // showed the clone.
            _view.GridViewControl.DataSource = data.Devices.ArrayView;
            _view.GridViewControl.ResumeLayout();
        }

        /// <summary>
        /// Suspends the ui's drawing so the client device list can be updated.
        /// </summary>
        protected void SuspendDraw()
        {
            // Binding the grid to a clone's device list means it stops reacting while the real
            // list is bulk-updated. Each call must be paired with ResumeDraw, which binds the live
            // list again.
            var tempRule = (DeviceRule)data.Clone();
            _view.GridViewControl.DataSource = tempRule.Devices.ArrayView;
        }

        /// <summary>
        /// This allows the user to add AD items as client device
        /// </summary>
        /// <param name="type"></param>
        private void AddADMembership(HostNameType type)
        {
            bool isComputer = true;
            // Only Computer_OU opens the dialog in group mode; every other type, including
            // End_User_OU, opens it in OU mode.
            if (type == HostNameType.OU)
            {
                isComputer = false;
            }
            using (AddComputerGroupsDialog dlg = new AddComputerGroupsDialog(false, isComputer))
            {
                if (DialogResult.OK == dlg.ShowDialog())
                {
                    // The transaction starts before the device is built, so both exit paths below
                    // must close it with Commit or Rollback.
                    data.TransactionManager.BeginTransaction(language.GetString("AddedClientDeviceText") + dlg.ComputerGroupOrOU + ")");
                    Device newItem = Device.ManufactureInstance();
                    newItem.Host = dlg.ComputerGroupOrOU;
                    newItem.NameType = type;
                    newItem.IncludeSubGroups = dlg.IncludeSubitems;

                    try
                    {
                        data.Devices.Add(newItem, true);
                        data.TransactionManager.Commit();
                        this.SelectItem(newItem);
                    }
                    catch (AomMapClashingKeyException)
                    {
                        data.TransactionManager.Rollback();

                        // tell the user that the device already exists in the list
                        string msg = language.GetString("DeviceAlreadyExists"); // The client device already exists.
                        string caption = language.GetString("APItemDuplicateFoundCaption"); // Duplicate item found
                        XtraMessageBox.Show(_view, msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// called when email requests are enabled or disabled via the check box
        /// </summary>
        private void AllowEmailRequests_CheckedChanged(object sender, EventArgs e)
        {
            // The property is only written when it differs. This avoids a redundant model change
            // when the box was set from a PropertyChanged notification.
            if (data.PolicyChangeRequestRuleSettings.EmailRequestsEnabled != _view.AllowEmailRequests.Checked)
            {
                data.PolicyChangeRequestRuleSettings.EmailRequestsEnabled = _view.AllowEmailRequests.Checked;
            }
        }

        /// <summary>
        /// called when immediate requests are enabled or disabled via the check box
        /// </summary>
        private void AllowImmediateRequests_CheckedChanged(object sender, EventArgs e)
        {
            if (data.PolicyChangeRequestRuleSettings.ImmediateRequestsEnabled != _view.AllowImmediateRequests.Checked)
            {
                data.PolicyChangeRequestRuleSettings.ImmediateRequestsEnabled = _view.AllowImmediateRequests.Checked;
            }
        }

        /// <summary>
        /// Support for internal validate for client devices.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eventArgs"></param>
        private void Devices_InternalValidated(object sender, InternalValidatedEventArgs eventArgs)
        {
            // Runs after each validated change to the device list, so removing the last device
            // greys out the remove command and adding one enables it again.
            cmdRemoveClientDevice.Enabled = data.Devices.Count != 0;
        }

        /// <summary>
        /// Callback event for the devices grid view. 
        /// </summary>
        private void DevicesGridView_CustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e)
        {
            GridGroupRowInfo info = e.Info as GridGroupRowInfo;
            if (info != null)
            {
                // EditValue is the value of the grouped column; the cast fails if that column ever
                // holds anything but a RuleItemOrder.
                info.GroupText = RuleItemGridController.RuleItemOrderToPhrase((RuleItemGridController.RuleItemOrder)info.EditValue);
            }
        }

        /// <summary>
        /// Edit items which are added from AD
        /// </summary>
        /// <param name="theDevice"></param>
        private void EditADItem(Device theDevice)
        {
            bool isComputer = true;
            if (theDevice != null)
            {
                if (theDevice.NameType == HostNameType.OU)
                {
                    isComputer = false;
                }

                using (AddComputerGroupsDialog dlg = new AddComputerGroupsDialog(true, isComputer))
                {
                    dlg.IncludeSubitems = theDevice.IncludeSubGroups;
                    dlg.ComputerGroupOrOU = theDevice.Host;
                    if (DialogResult.OK == dlg.ShowDialog())
                    {
                        // Nothing is done unless the sub-item flag or the name actually changed.
                        // The name check is ordinal, so a change of case alone counts as a change.
                        if (dlg.IncludeSubitems != theDevice.IncludeSubGroups || string.CompareOrdinal(dlg.ComputerGroupOrOU, theDevice.Host) != 0)
                        {
                            // The transaction description is the resource text followed by the old
                            // host and a closing parenthesis.
                            theDevice.TransactionManager.BeginTransaction(language.GetString("ModifyClientDeviceText") + theDevice.Host + ")");
                            try
                            {
                                theDevice.IncludeSubGroups = dlg.IncludeSubitems;
                                theDevice.Host = dlg.ComputerGroupOrOU;
                                theDevice.TransactionManager.Commit();
                            }
                            catch (AomMapClashingKeyException)
                            {
                                theDevice.TransactionManager.Rollback();

                                // tell the user that the device already exists in the list
                                string msg = language.GetString("SingleDeviceAlreadyExists"); // The client device already exists.
                                string caption = language.GetString("APItemDuplicateFoundCaption"); // Duplicate item found
                                XtraMessageBox.Show(_view, msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This allows the user to edit a given device via the device selection dialog.
        /// </summary>
        private void EditDevice(Device theDevice)
        {
            if (theDevice != null)
            {
                // The dialog receives every host already in the rule so it can refuse duplicates.
                List<string> existingDevices = new List<string>();
                foreach (Device device in data.Devices)
                {
                    existingDevices.Add(device.Host);
                }

                // remove the one we're editing so we can reuse its name
                existingDevices.Remove(theDevice.Host);

                // pass this list in
                using (ClientDeviceSelectionDialog dlg = new ClientDeviceSelectionDialog(existingDevices, true))
                {
                    dlg.SingleSelect = true;
                    dlg.ClientDeviceText = theDevice.Host;
                    dlg.UseRegularExpression = theDevice.UseRegularExpression;
                    // Both regex match fields are only enabled when the device already uses
                    // regular expressions.
                    dlg.RegularExpressionHostMatchEnabled = dlg.UseRegularExpression;
                    dlg.RegularExpressionIPMatchEnabled = dlg.UseRegularExpression;
                    dlg.RegularExpressionHostMatch = theDevice.MatchHostRegularExpression;
                    dlg.RegularExpressionIPMatch = theDevice.MatchIPRegularExpression;
                    if (dlg.ShowDialog(this._view) == DialogResult.OK)
                    {
                        // The transaction is opened before comparing, so the else branch must roll
                        // it back; otherwise an empty transaction would stay open.
                        data.TransactionManager.BeginTransaction(language.GetString("ModifyClientDeviceText") + theDevice.Host + ")");
                        HostNameType hostNameType = HostNameType.HostName;
                        // The dialog reports one kind for the whole entry: IP address, or computer
                        // name otherwise.
                        if (dlg.IsIPAddress)
                        {
                            hostNameType = HostNameType.IPAddress;
                        }

                        try
                        {
                            // Only ClientDevices[0] is read because SingleSelect is set. The
                            // device is rewritten only when at least one of the five edited values
                            // differs.
                            if (string.
                               CompareOrdinal(dlg.ClientDevices[0], theDevice.Host) != 0 ||
                               theDevice.NameType != hostNameType ||
                               theDevice.UseRegularExpression != dlg.UseRegularExpression ||
                               theDevice.MatchHostRegularExpression != dlg.RegularExpressionHostMatch ||
                               theDevice.MatchIPRegularExpression != dlg.RegularExpressionIPMatch)
                            {
                                theDevice.Host = dlg.ClientDevices[0];
                                theDevice.NameType = hostNameType;
                                theDevice.UseRegularExpression = dlg.UseRegularExpression;
                                theDevice.MatchHostRegularExpression = dlg.RegularExpressionHostMatch;
                                theDevice.MatchIPRegularExpression = dlg.RegularExpressionIPMatch;
                                theDevice.TransactionManager.Commit();
                            }
                            else
                            {
                                theDevice.TransactionManager.Rollback();
                            }
                        }
                        catch (AomMapClashingKeyException)
                        {
                            theDevice.TransactionManager.Rollback();

                            // tell the user that the device already exists in the list
                            string msg = language.GetString("SingleDeviceAlreadyExists"); // The client device already exists.
                            string caption = language.GetString("APItemDuplicateFoundCaption"); // Duplicate item found
                            XtraMessageBox.Show(_view, msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This method will edit the currently selected client device. Finds the selected device and
        /// launches the ClientDevice Selection dialog with the appropriate modifiers to allow it to be
        /// edited, unless it's an AD item, it it is it launches the AD selection dialog.
        /// </summary>
        private void EditSelectedClientDevice()
        {
            List<Device> selectedDevices;
            GetSelectedDevices(out selectedDevices);
            // Editing needs exactly one selected row; with none or several this does nothing.
            if (selectedDevices != null && selectedDevices.Count == 1)
            {
                Device currentDevice = selectedDevices[0];
                // Names and IP addresses use the device selection dialog. Every other NameType,
                // such as group or OU entries, goes to the directory dialog.
                if (currentDevice.NameType == HostNameType.HostName || currentDevice.NameType == HostNameType.IPAddress)
                {
                    EditDevice(currentDevice);
                }
                else
                {
                    EditADItem(currentDevice);
                }
            }
        }

        /// <summary>
        /// Gets the selected device items from the dataset.
        /// </summary>
        /// <param name="selectedDevices"></param>
        private void GetSelectedDevices(out List<Device> selectedDevices)
        {
            selectedDevices = new List<Device>();
            ColumnView mainView = _view.GridViewControl.MainView as ColumnView;
            if (mainView != null)
            {
                //Code to get the selected rows.
                int[] selectedRowHandles = mainView.GetSelectedRows();
                foreach (int selectedRowHandle in selectedRowHandles)
                {
                    // Negative row handles are group rows, which have no device behind them, so
                    // they are skipped.
                    if (selectedRowHandle > -1)
                    {
                        // Row handles follow the grouped and sorted display order, so each is
                        // mapped back to its index in ArrayView before the device is read.
                        selectedDevices.Add(data.Devices.ArrayView[mainView.GetDataSourceRowIndex(selectedRowHandle)]);
                    }
                }
            }
        }

        /// <summary>
        /// event raised when the mouse button is released over the grid.
        /// </summary>
        private void GridView_MouseUp(object sender, MouseEventArgs e)
        {
            // if this was a right-click, show the context menu
            if (e.Button == MouseButtons.Right)
            {
                ShowContextMenu(e.X, e.Y);
            }
        }

        /// <summary>
        /// Handles double clicking an item in the list. If it's a CD, opens an edit window.
        /// </summary>
        private void GridViewControl_DoubleClick(object sender, EventArgs e)
        {
            EditSelectedClientDevice();
        }

        /// <summary>
        /// This handles the user pressing the 'delete' key, which causes the selected device items to
        /// be deleted.
        /// </summary>
        private void GridViewControl_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                RemoveClientDevice();
            }
        }

        /// <summary>
        /// This handles the user pressing the 'contect menu' key, which causes the context 
        /// menu for the given rule to show.
        /// </summary>
        private void GridViewControl_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Apps)
            {
                //Code to get the selected rows.
                ColumnView mainView = _view.GridViewControl.MainView as ColumnView;
                // (5, 5) near the top-left of the grid is used when no selected row is visible, so
                // the menu key still opens a menu.
                int indexX = 5;
                int indexY = 5;
                if (mainView != null)
                {
                    int[] selectedRowHandles = mainView.GetSelectedRows();
                    foreach (int selectedRowHandle in selectedRowHandles)
                    {
                        if (_view.GridView.IsRowVisible(selectedRowHandle) == RowVisibleState.Visible)
                        {
                            GridRowInfo rowInfo = (_view.GridView.GetViewInfo() as GridViewInfo).GetGridRowInfo(selectedRowHandle);
                            // The menu opens at the centre of the first visible selected row. For
                            // example, bounds Left 10 and Right 110 give x = 60.
                            indexX = (rowInfo.Bounds.Left + rowInfo.Bounds.Right) / 2;
                            indexY = (rowInfo.Bounds.Top + rowInfo.Bounds.Bottom) / 2;
                            break;
                        }
                    }
                }

                ShowContextMenu(indexX, indexY);
                // Marking the key handled stops the grid from acting on the menu key itself.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Callback for click events on the user interface.
        /// </summary>
        private void GridViewControl_RowCellClick(object sender, RowCellClickEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            // Only a left click on the info link in the host column starts an edit. Clicks
            // elsewhere in that cell only select.
            if ((e.Column.Name == "colHostNameIPAddress") && (m_ruleItemGridController.FindInfolink(e.Column.Name, e.RowHandle, e.Location) != null))
            {
                EditSelectedClientDevice();
            }
        }

        /// <summary>
        /// unbound data retrieval
        /// </summary>
        private void individualDeviceRulesGridControl_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            // ListSourceRowIndex indexes the bound list. This always reads data.Devices, even
            // while SuspendDraw has the grid bound to a clone.
            Device deviceRow = data.Devices.ArrayView[e.ListSourceRowIndex];

            if (e.Column.Name == "columnDeviceType")
            {
                if (e.IsGetData)
                {
                    switch (deviceRow.HostType)
                    {
                        case DeviceType.Computer:
                            {
                                e.Value = AM.Language.Resources.DeviceTypeComputer;
                                break;
                            }
                        case DeviceType.ConnectingDevice:
                            {
                                e.Value = AM.Language.Resources.DeviceTypeConnectingDeviceObject;
                                break;
                            }
                        default:
                            {
                                e.Value = AM.Language.Resources.DeviceTypeEither;
                                break;
                            }
                    }
                }
                else if (e.IsSetData)
                {
                    // The edited text is compared with the same resource strings shown when
                    // reading. Any text other than the two known ones becomes Either_Device.
                    if (e.Value as string == AM.Language.Resources.DeviceTypeComputer)
                    {
                        deviceRow.HostType = DeviceType.Computer;
                    }
                    else if (e.Value as string == AM.Language.Resources.DeviceTypeConnectingDeviceObject)
                    {
                        deviceRow.HostType = DeviceType.ConnectingDevice;
                    }
                    else
                    {
                        deviceRow.HostType = DeviceType.Either;
                    }
                }
            }
            else if (e.Column.Name == "colHostNameIPAddress")
            {
                if (e.IsGetData)
                {
                    if (deviceRow.NameType == HostNameType.OU || deviceRow.NameType == HostNameType.OU)
                    {
                        // An OU host is a comma-separated path, and only its first non-blank part
                        // is shown. For example, "OU=Sales,DC=corp" displays as "OU=Sales". If
                        // every part is blank, e.Value is left unset.
                        string[] ouIndividualDevices = deviceRow.Host.Split(new char[] { ',' });
                        {
                            foreach (var ouIndividualDevice in ouIndividualDevices)
                            {
                                if (!string.IsNullOrEmpty(ouIndividualDevice) && !string.IsNullOrWhiteSpace(ouIndividualDevice))
                                {
                                    // only the first non-empty part is shown
                                    e.Value = ouIndividualDevice;
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        e.Value = deviceRow.Host;
                    }
                }
            }
            else if (e.Column.Name == "colRuleItemType")
            {
                if (e.IsGetData)
                {
                    e.Value = RuleItemGridController.RuleItemTypeToRuleItemOrder(deviceRow);
                }
            }
            return;
        }

        /// <summary>
        /// This allows the user to add one or multiple computers, IPs
        /// </summary>
        private void On_bbiAddClientDevices_Click(object sender, EventArgs e)
        {
            List<string> existingDevices = new List<string>();
            foreach (Device device in data.Devices)
            {
                existingDevices.Add(device.Host);
            }

            // false puts the dialog in multi-add mode; the edit path passes true.
            using (ClientDeviceSelectionDialog dlg = new ClientDeviceSelectionDialog(existingDevices, false))
            {
                if (dlg.ShowDialog(_view) == DialogResult.OK)
                {
                    int numberFailed = 0;
                    bool atLeastOneItemAdded = false;
                    // A single add names the host in the undo text, and a batch uses a generic
                    // description. Both forms share one transaction for the whole batch.
                    if (dlg.ClientDevices.Count == 1)
                    {
                        data.TransactionManager.BeginTransaction(language.GetString("AddedClientDeviceText") + dlg.ClientDevices[0] + ")");
                    }
                    else
                    {
                        data.TransactionManager.BeginTransaction(language.GetString("AddClientDeviceMultipleTransaction"));
                    }

                    HostNameType hostNameType = HostNameType.HostName;
                    if (dlg.IsIPAddress)
                    {
                        hostNameType = HostNameType.IPAddress;
                    }

                    foreach (string clientDevice in dlg.ClientDevices)
                    {
                        Device newItem = Device.ManufactureInstance();
                        newItem.Host = clientDevice;
                        newItem.NameType = hostNameType;
                        newItem.UseRegularExpression = dlg.UseRegularExpression;
                        newItem.MatchHostRegularExpression = dlg.RegularExpressionHostMatch;
                        newItem.MatchIPRegularExpression = dlg.RegularExpressionIPMatch;

                        try
                        {
                            // A duplicate only skips that host. The others are still added in the
                            // same transaction, and each successful add moves the selection to it.
                            data.Devices.Add(newItem, true);
                            atLeastOneItemAdded = true;
                            SelectItem(newItem);
                        }
                        catch (AomMapClashingKeyException)
                        {
                            ++numberFailed;
                        }
                    }

                    // The transaction is committed if anything was added and rolled back
                    // otherwise, so it is never left open. One message covers any number of
                    // duplicates.
                    if (atLeastOneItemAdded)
                    {
                        data.TransactionManager.Commit();
                    }
                    else
                    {
                        data.TransactionManager.Rollback();
                    }

                    if (numberFailed > 0)
                    {
                        // tell the user that the device already exists in the list
                        string msg = language.GetString("DeviceAlreadyExists"); // The client device already exists.
                        string caption = language.GetString("APItemDuplicateFoundCaption"); // Duplicate item found
                        XtraMessageBox.Show(_view, msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// This will show the ad dialog to select a computer group from the ad.
        /// </summary>
        private void On_bbiAddComputerGroupMembership_Click(object sender, CommandExecuteEventArgs e)
        {
            AddADMembership(HostNameType.OU);
        }

        /// <summary>
        /// this will show the ad dialog to allow the user to select an OU from the AD
        /// </summary>
        private void On_bbiAddOUMembership_Click(object sender, CommandExecuteEventArgs e)
        {
            AddADMembership(HostNameType.OU);
        }

        /// <summary>
        /// This will delete the currently selected client device(s) from the grid view
        /// </summary>
        private void On_bbiRemoveClientDevice_Click(object sender, EventArgs e)
        {
            RemoveClientDevice();
        }

        private void On_bbiRemoveRule_Click(object sender, EventArgs e)
        {
            // create an extended event to allow us to communicate back to the contoller which rule we are in the 
            // process of deleting.
            if (OnDeleteRuleRequest != null)
            {
                // The rule travels in the event args so the listener knows which rule to delete.
                // With no subscriber nothing happens.
                OnDeleteRuleRequest(this, new DeleteDeviceRuleRequestEventArgs(data));
            }
        }

        /// <summary>
        /// This will show the client device selection dialog with the selected device to allow
        /// it to be edited and then update the appropriate device item.
        /// </summary>
        private void OnEditDeviceClick(object sender, EventArgs e)
        {
            EditSelectedClientDevice();
        }

        /// <summary>
        /// Event handler for the 'import snippet' context menu
        /// </summary>
        private void OnImportSnippet(object sender, CommandExecuteEventArgs e)
        {
            parentController.ImportSnippet(data);
        }

        /// <summary>
        /// raised when the policy change request settings change, I.E. when we're clicked.
        /// </summary>
        private void PolicyChangeRequestRuleSettings_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Each supported property name refreshes only its own box. Other names are ignored,
            // and each comparison is ordinal and case-sensitive.
            if (String.Compare(e.PropertyName, "ShowDesktopIcon", StringComparison.Ordinal) == 0)
            {
                _view.ShowDesktopIcon.Checked = data.PolicyChangeRequestRuleSettings.ShowDesktopIcon;
            }
            if (String.Compare(e.PropertyName, "ShowContextMenuItem", StringComparison.Ordinal) == 0)
            {
                _view.ShowContextMenu.Checked = data.PolicyChangeRequestRuleSettings.ShowContextMenuItem;
            }
            if (String.Compare(e.PropertyName, "AllowLinkFromAccessDenied", StringComparison.Ordinal) == 0)
            {
                _view.ShowMessageBoxLink.Checked = data.PolicyChangeRequestRuleSettings.AllowLinkFromAccessDenied;
            }
            if (String.Compare(e.PropertyName, "EmailRequestsEnabled", StringComparison.Ordinal) == 0)
            {
                _view.AllowEmailRequests.Checked = data.PolicyChangeRequestRuleSettings.EmailRequestsEnabled;
            }
            if (String.Compare(e.PropertyName, "ImmediateRequestsEnabled", StringComparison.Ordinal) == 0)
            {
                _view.AllowImmediateRequests.Checked = data.PolicyChangeRequestRuleSettings.ImmediateRequestsEnabled;
            }
        }

        /// <summary>
        /// This will delete the currently selected client device(s) from the grid view and dataset
        /// after the user confirms.
        /// </summary>
        private void RemoveClientDevice()
        {
            List<Device> selectedItems;
            GetSelectedDevices(out selectedItems);
            if (selectedItems.Count > 0)
            {
                string txtMsg;
                string txtCaption = language.GetString("DeleteDevicesCaption");
                if (selectedItems.Count == 1)
                {
                    txtMsg = string.Format(CultureInfo.CurrentCulture, language.GetString("RemoveSelectedDeviceText"), selectedItems[0].Host);
                }
                else
                {
                    txtMsg = language.GetString("RemoveSelectedDevicesText");
                }

                // Nothing is removed unless the user answers Yes.
                if (DialogResult.Yes != XtraMessageBox.Show(_view, txtMsg, txtCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    return;
                }

                if (selectedItems.Count == 1)
                {
                    // A single removal opens a transaction without a description; several removals
                    // get the batch description.
                    data.TransactionManager.BeginTransaction();
                }
                else
                {
                    data.TransactionManager.BeginTransaction(language.GetString("RemoveClientDevicesMultipleTransaction"));
                }

                try
                {
                    // All removals share one transaction. Any exception rolls back every removal
                    // in the batch, not just the one that failed.
                    foreach (Device currentItem in selectedItems)
                    {
                        data.Devices.Remove(currentItem);
                    }
                    data.TransactionManager.Commit();
                }
                catch (Exception)
                {
                    data.TransactionManager.Rollback();
                }
            }

            // This check also runs after a cancelled prompt or an empty selection. It only ever
            // disables the command; enabling is left to Devices_InternalValidated.
            if (data.Devices.Count == 0)
            {
                cmdRemoveClientDevice.Enabled = false;
            }
        }

        /// <summary>
        /// callback for the name changing on the rule
        /// </summary>
        private void Rule_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // On a rename, the validated handler is registered again under the new query path
            // after Rule_PropertyChanging removed it under the old one.
            if (String.Compare(e.PropertyName, "Name", System.StringComparison.Ordinal) == 0)
            {
                // we have to re-add the internal validator 
                data.Devices.TransactionManager.AddInternalValidatedHandler(data.QueryPath() + ".Devices", Devices_InternalValidated);
                _strDataQueryPath = data.QueryPath();
                _view.BannerCaption = string.Format(CultureInfo.CurrentCulture, language.GetString("DeviceRuleBannerText"), data.Name);
            }
        }

        /// <summary>
        /// Rule is changing, remove our internal handler temporarily.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eventArgs"></param>
        private void Rule_PropertyChanging(ValroTro.Aom.AomObjectBase sender, AomEventArgsBase eventArgs)
        {

            // The old path is still stored here, so the old key can be removed before the rename
            // makes it unreachable.
            if ((String.Compare(eventArgs.Path, "Name", System.StringComparison.Ordinal) == 0) && ((null != _strDataQueryPath) && (null != data.Devices.TransactionManager)))
            {
                data.Devices.TransactionManager.RemoveInternalValidatedHandler(_strDataQueryPath + ".Devices");
            }
        }


        /// <summary>
        /// Selects the item in the list that has the specified client device.
        /// </summary>
        private void SelectItem(Device newItem)
        {
            ColumnView mainView = _view.GridViewControl.MainView as ColumnView;
            if (mainView != null)
            {
                mainView.ClearSelection();
                // Visible row handles 0..Count-1 are walked and mapped to data rows. Group rows
                // map to a negative index and are skipped.
                for (int i = 0; i < data.Devices.ArrayView.Count; i++)
                {
                    int index = mainView.GetDataSourceRowIndex(i);
                    if (index > -1 && data.Devices.ArrayView[index] == newItem)
                    {
                        mainView.SelectRow(i);
                        mainView.FocusedRowHandle = i;
                        break;
                    }
                }
                // Focus returns to the grid so keyboard commands such as Delete act on the new
                // selection.
                _view.GridViewControl.Select();
                _view.Focus();
            }
        }

        /// <summary>
        /// Displays the contextmenu at the required position
        /// </summary>
        private void ShowContextMenu(int xPosition, int yPosition)
        {
            //Following block of code get the item which is under powerrequests, 
            //this is required to get those items which are not selected but still want to view the view.
            GridHitInfo hitInfo = _view.GridViewControl.MainView.CalcHitInfo(new Point(xPosition, yPosition)) as GridHitInfo;
            // Clicks on the column header show no menu. Clicks on empty space show the add-only
            // menu, whatever is selected.
            if (hitInfo != null && !hitInfo.InColumn)
            {
                if (hitInfo.RowHandle == GridControl.InvalidRowHandle)
                {
                    contextMenuNoSelection.Show(_view.GridViewControl, new Point(xPosition, yPosition));
                    return;
                }

                List<Device> selectedItems;
                GetSelectedDevices(out selectedItems);
                if (selectedItems != null)
                {
                    // The menu is picked by selection count, not by the row under the pointer.
                    // Exactly one selected row gets the edit entry.
                    if (selectedItems.Count == 1)
                    {
                        contextMenuSingleItemSelected.Show(_view.GridViewControl, new Point(xPosition, yPosition));
                        return;
                    }
                    contextMenuMultipleItemsSelected.Show(_view.GridViewControl, new Point(xPosition, yPosition));
                }
            }
        }

        /// <summary>
        /// called when the check box for the show context menu setting is changed.
        /// </summary>
        private void ShowContextMenu_CheckedChanged(object sender, EventArgs e)
        {
            if (data.PolicyChangeRequestRuleSettings.ShowContextMenuItem != _view.ShowContextMenu.Checked)
            {
                data.PolicyChangeRequestRuleSettings.ShowContextMenuItem = _view.ShowContextMenu.Checked;
            }
        }

        /// <summary>
        /// called when the check box for the show desktop icon setting is changed.
        /// </summary>
        private void ShowDesktopIcon_CheckedChanged(object sender, EventArgs e)
        {
            if (data.PolicyChangeRequestRuleSettings.ShowDesktopIcon != _view.ShowDesktopIcon.Checked)
            {
                data.PolicyChangeRequestRuleSettings.ShowDesktopIcon = _view.ShowDesktopIcon.Checked;
            }
        }

        /// <summary>
        /// called when the check box for the show message box link setting is changed.
        /// </summary>
        private void ShowMessageBoxLink_CheckedChanged(object sender, EventArgs e)
        {
            if (data.PolicyChangeRequestRuleSettings.AllowLinkFromAccessDenied != _view.ShowMessageBoxLink.Checked)
            {
                data.PolicyChangeRequestRuleSettings.AllowLinkFromAccessDenied = _view.ShowMessageBoxLink.Checked;
            }
        }

        /// <summary>
        /// handles the view's request for help by displaying the online help.
        /// </summary>
        private void view_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            HelpLinkResolver.Launch(this);
        }

        /// <summary>
        /// Create the context menu.
        /// </summary>
        private void WireContextMenus()
        {
            // The three add commands are the same instances the ribbon uses, so enabling or
            // disabling them affects both places.
            CommandNode[] commands = { cmdAddIPHostName, cmdAddComputerGroupMembership, cmdAddOUMembership };
            SimpleCommand cmdEditMenuDevice = new SimpleCommand(language.GetString("ContextEditDevice"), OnEditDeviceClick);
            contextMenuNoSelection = new ContextCommandSet(GetType().Name + "contextMenuNoSelection");
            contextMenuNoSelection.AddRange(commands);
            contextMenuMultipleItemsSelected = new ContextCommandSet(GetType().Name + "contextMenuMultipleItemsSelected");
            // The remove command is shared with the ribbon, so it shows the same enabled state in
            // the menu.
            contextMenuMultipleItemsSelected.AddRange(new CommandNode[] { cmdRemoveClientDevice, new CommandSeparator() });
            contextMenuMultipleItemsSelected.AddRange(commands);
            contextMenuSingleItemSelected = new ContextCommandSet(GetType().Name + "contextMenuSingleItemSelected");
            contextMenuSingleItemSelected.AddRange(new CommandNode[] { cmdEditMenuDevice, cmdRemoveClientDevice, new CommandSeparator() });
            contextMenuSingleItemSelected.AddRange(commands);
        }


        private AMConsole.Controllers.RuleItemGridController m_ruleItemGridController;
        private LanguageSupport language = new LanguageSupport(); // our multi-language support object
        private AMConsole.Views.AMConfigIndividualDeviceDataView _view;
        private DeviceRule data;
        private readonly AMNavBarController parentController;
        /// <summary>
        /// Held so handler removal in DestroyView does not depend on the rule's current state.
        /// </summary>
        private ValroTro.Aom.Transactions.Manager _refTransactionManager;
        /// <summary>
        /// Holds the query path the validated handler is currently registered under; it is updated
        /// on each rename.
        /// </summary>
        private string _strDataQueryPath;
        SimpleCommand removeButtonCommand;
        
        // Various commands used in the ribbon and elsewhere
        SimpleCommand cmdRemoveClientDevice;
        SimpleCommand cmdAddIPHostName;
        SimpleCommand cmdAddComputerGroupMembership;
        SimpleCommand cmdAddOUMembership;
        SimpleCommand cmdImportSnippet;

        private ContextCommandSet contextMenuNoSelection;
        private ContextCommandSet contextMenuMultipleItemsSelected;
        private ContextCommandSet contextMenuSingleItemSelected;
    }
}
