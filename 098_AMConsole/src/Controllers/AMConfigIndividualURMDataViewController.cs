namespace AMConsole.Controllers
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.Resources;
    using System.Windows.Forms;
    using AM.Dialogs;
    using AM.Language;
    using AMConsole.Help;
    using AMConsole.Helper_Classes;
    using AMConsole.Properties;
    using AMConsole.Views;
    using ValroTro.Aom;
    using ValroTro.Aom.Generic;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;
    using UIFramework.Controllers;
    using UIFramework.Ribbons.Command;
    using Resources = AMConsole.Properties.Resources;

    /// <summary>
    /// Controller class to handle the viewing and manipulation of a AM.URMPolicy object.
    /// </summary>
    internal class AMConfigIndividualURMDataViewController : BaseGridViewController, IHelpTopicSource, IGridUpdateHelper
    {
        /// <summary>
        /// Language support.
        /// </summary>
        private readonly LanguageSupport m_language = new LanguageSupport();

        /// <summary>
        /// Parent controller.
        /// </summary>
        private readonly AMNavBarController m_parent;

        /// <summary>
        /// An array of user defined privileges.
        /// </summary>
        private readonly AomArray<AM.URMPrivilege> m_userDefinedPrivileges;

        /// <summary>
        /// Add group action.
        /// </summary>
        private SimpleCommand m_addGroupAction;

        /// <summary>
        /// Policy data.
        /// </summary>
        private AM.URMPolicy m_data;

        /// <summary>
        /// Edit group data.
        /// </summary>
        private SimpleCommand m_editGroupAction;

        /// <summary>
        /// The full privilege collection.
        /// </summary>
        private AM.URMPrivilegeDictionary m_fullPrivilegeCollection;

        /// <summary>
        /// Groups selected context menu.
        /// </summary>
        private ContextCommandSet m_groupSelected;

        /// <summary>
        /// No groups selected context menu.
        /// </summary>
        private ContextCommandSet m_noGroupSelected;

        /// <summary>
        /// Privileges context menu.
        /// </summary>
        private ContextCommandSet m_privilegesContextMenu;

        ///<summary>
        ///Privileges menu - UAC
        ///</summary>
        private DynamicCommandSet m_privilegesDynamicMenu;

        /// <summary>
        /// Reference in use dialog.
        /// </summary>
        private LibraryReferenceInUseDialog m_refDialog;

        /// <summary>
        /// Remove group action.
        /// </summary>
        private SimpleCommand m_removeGroupAction;

        /// <summary>
        /// Remove policy action.
        /// </summary>
        private SimpleCommand m_removePolicy;

        /// <summary>
        /// The rule data view.
        /// </summary>
        private AMConfigIndividualURMPolicyDataView m_view;

        /// <summary>
        /// Gets the privilege description.
        /// </summary>
        /// <param name="privilegeEnumName">Name of the privilege enum.</param>
        /// <returns>The description.</returns>
        private static string GetPrivilegeDescription(string privilegeEnumName)
        {
            AM.URMPrivilegeConstant privConstant;
            // A name that does not parse as a privilege constant yields an empty cell rather than
            // an exception, since this runs during cell drawing.
            if (!Enum.TryParse(privilegeEnumName, out privConstant))
            {
                return string.Empty;
            }

            switch (privConstant)
            {
                case AM.URMPrivilegeConstant.SeAssignPrimaryTokenPrivilege:
                    return PrivilegeNames.ReplaceAProcessLevelToken;
                case AM.URMPrivilegeConstant.SeAuditPrivilege:
                    return PrivilegeNames.GenerateSecurityAudits;
                case AM.URMPrivilegeConstant.SeBackupPrivilege:
                    return PrivilegeNames.BackUpFilesAndDirectories;
                case AM.URMPrivilegeConstant.SeChangeNotifyPrivilege:
                    return PrivilegeNames.BypassTraverseChecking;
                case AM.URMPrivilegeConstant.SeCreateGlobalPrivilege:
                    return PrivilegeNames.CreateGlobalObjectsWindowsXP2000NotSupported;
                case AM.URMPrivilegeConstant.SeCreatePagefilePrivilege:
                    return PrivilegeNames.CreateAPagefile;
                case AM.URMPrivilegeConstant.SeCreatePermanentPrivilege:
                    return PrivilegeNames.CreatePermanentSharedObjectes;
                case AM.URMPrivilegeConstant.SeCreateSymbolicLinkPrivilege:
                    return PrivilegeNames.CreateSymbolicLinks;
                case AM.URMPrivilegeConstant.SeCreateTokenPrivilege:
                    return PrivilegeNames.CreateATokenObject;
                case AM.URMPrivilegeConstant.SeDebugPrivilege:
                    return PrivilegeNames.DebugPrograms;
                case AM.URMPrivilegeConstant.SeEnableDelegationPrivilege:
                    return PrivilegeNames.EnableComputerAndUserAccountsToBeTrustedForDelegation;
                case AM.URMPrivilegeConstant.SeImpersonatePrivilege:
                    return PrivilegeNames.ImpersonateAClientAfterAuthenticationWindowsXP2000NotSupported;
                case AM.URMPrivilegeConstant.SeIncreaseBasePriorityPrivilege:
                    return PrivilegeNames.IncreaseSchedulingPriority;
                case AM.URMPrivilegeConstant.SeIncreaseQuotaPrivilege:
                    return PrivilegeNames.AdjustMemoryQuotasForAProcess;
                case AM.URMPrivilegeConstant.SeIncreaseWorkingSetPrivilege:
                    return PrivilegeNames.IncreaseAProcessWorkingSet;
                case AM.URMPrivilegeConstant.SeLoadDriverPrivilege:
                    return PrivilegeNames.LoadAndUnloadDeviceDrivers;
                case AM.URMPrivilegeConstant.SeLockMemoryPrivilege:
                    return PrivilegeNames.LockPagesInMemory;
                case AM.URMPrivilegeConstant.SeMachineAccountPrivilege:
                    return PrivilegeNames.AddWorkstationsToDomain;
                case AM.URMPrivilegeConstant.SeManageVolumePrivilege:
                    return PrivilegeNames.ManageTheFilesOnAVolume;
                case AM.URMPrivilegeConstant.SeProfileSingleProcessPrivilege:
                    return PrivilegeNames.ProfileSingleProcess;
                case AM.URMPrivilegeConstant.SeRelabelPrivilege:
                    return PrivilegeNames.ModifyAnObjectLabel;
                case AM.URMPrivilegeConstant.SeRemoteShutdownPrivilege:
                    return PrivilegeNames.ForceShutdownFromARemoteSystem;
                case AM.URMPrivilegeConstant.SeRestorePrivilege:
                    return PrivilegeNames.RestoreFilesAndDirectories;
                case AM.URMPrivilegeConstant.SeSecurityPrivilege:
                    return PrivilegeNames.ManageAuditingAndSecurityLog;
                case AM.URMPrivilegeConstant.SeShutdownPrivilege:
                    return PrivilegeNames.ShutDownTheSystem;
                case AM.URMPrivilegeConstant.SeSyncAgentPrivilege:
                    return PrivilegeNames.SynchronizeDirectoryServiceData;
                case AM.URMPrivilegeConstant.SeSystemEnvironmentPrivilege:
                    return PrivilegeNames.ModifyFirmwareEnvironmentValues;
                case AM.URMPrivilegeConstant.SeSystemProfilePrivilege:
                    return PrivilegeNames.ProfileSystemPerformance;
                case AM.URMPrivilegeConstant.SeSystemtimePrivilege:
                    return PrivilegeNames.ChangeTheSystemTime;
                case AM.URMPrivilegeConstant.SeTakeOwnershipPrivilege:
                    return PrivilegeNames.TakeOwnershipOfFilesOrOtherObjects;
                case AM.URMPrivilegeConstant.SeTcbPrivilege:
                    return PrivilegeNames.ActAsPartOfTheOperatingSystem;
                case AM.URMPrivilegeConstant.SeTimeZonePrivilege:
                    return PrivilegeNames.ChangeTheTimeZone;
                case AM.URMPrivilegeConstant.SeTrustedCredManAccessPrivilege:
                    return PrivilegeNames.AccessCredentialManagerAsATrustedCaller;
                case AM.URMPrivilegeConstant.SeUndockPrivilege:
                    return PrivilegeNames.RemoveComputerFromDockingStation;
                case AM.URMPrivilegeConstant.SeUnsolicitedInputPrivilege:
                    return PrivilegeNames.ReadUnsolicitedInputFromATerminalDevice;
                // Parsed constants with no friendly name, including SeUidRead, fall through to
                // this fixed English text.
                default:
                    return "Unrecognized privilege constant";
            }
        }

        /// <summary>
        /// Handles displaying and setting the correct action text for the privileges
        /// grid.
        /// </summary>
        ///
        ///<param name="sender">.</param>
        ///<param name="e">.</param>
        private void Privileges_GridView_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            // paint the correct text
            if (e.Column != m_view.privilegeActionColumn)
            {
                return;
            }

            // The grid is bound to m_userDefinedPrivileges, so ListSourceRowIndex indexes that
            // filtered list, not the full privilege dictionary; using the dictionary here would be
            // off by one past the skipped SeUidRead entry.
            AM.URMPrivilege data = m_userDefinedPrivileges.GetAt(e.ListSourceRowIndex);
            if (e.IsGetData)
            {
                if (data.Action == AM.URMPrivilegeAction.NoChange)
                {
                    // Only the four known actions get text; any other action value leaves e.Value
                    // unset and the cell shows empty.
                    e.Value = Resources.NoChange;
                }
                else if (data.Action == AM.URMPrivilegeAction.Enable)
                {
                    e.Value = Resources.Enable;
                }
                else if (data.Action == AM.URMPrivilegeAction.Disable)
                {
                    e.Value = Resources.Disable;
                }
                else if (data.Action == AM.URMPrivilegeAction.Remove)
                {
                    e.Value = Resources.Remove;
                }
            }
            else if (e.IsSetData)
            {
                // The edited value comes back as the displayed resource text, so it is matched
                // against the same localized strings used for display; a value matching none of
                // them leaves the action unchanged.
                if ((string)e.Value == Resources.NoChange)
                {
                    data.Action = AM.URMPrivilegeAction.NoChange;
                }
                else if ((string)e.Value == Resources.Enable)
                {
                    data.Action = AM.URMPrivilegeAction.Enable;
                }
                else if ((string)e.Value == Resources.Disable)
                {
                    data.Action = AM.URMPrivilegeAction.Disable;
                }
                else if ((string)e.Value == Resources.Remove)
                {
                    data.Action = AM.URMPrivilegeAction.Remove;
                }
            }
        }

        /// <summary>
        /// Handles the drawing of custom columns and sets the text
        /// of privileges to a more user friendly name.
        /// </summary>
        ///
        /// <param name="sender">The sender.</param>
        ///<param name="e">The <see cref="DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs"/> instance containing the event data.
        ///</param>
        private void PrivilegesGridView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            if (e.Column != m_view.privilegeColumn)
            {
                return;
            }

            // The cell holds the enum member name, which is parsed back to the constant to pick
            // the localized description.
            string privilege = e.DisplayText;
            e.DisplayText = GetPrivilegeDescription(privilege);
        }

        /// <inheritdoc/>
        public AMConfigIndividualURMDataViewController(AMNavBarController parent, AM.URMPolicy policy)
        {
            m_parent = parent;
            m_data = policy;

            // generate the user defined privileges, we do not need all 35 privileges in the grid
            m_userDefinedPrivileges = new AomArray<AM.URMPrivilege>(true);

            // add context menus
            WireContextMenus();
        }

        /// <summary>
        /// Haults any redraw on the grid.
        /// </summary>
        void IGridUpdateHelper.SuspendDraw()
        {
        }

        /// <summary>
        /// Resumes any redraw on the grid.
        /// </summary>
        void IGridUpdateHelper.ResumeDraw()
        {
        }

        /// <inheritdoc />
        public string Topic
        {
            get
            {
                // Help topic identifier passed to the help resolver, formatted without culture so
                // it never picks up locale digit formatting.
                return 600.ToString(CultureInfo.InvariantCulture);
            }
        }

        /// <inheritdoc/>
        public override UserControl View
        {
            get
            {
                return m_view;
            }
        }

        /// <inheritdoc/>
        public override string AutomationName
        {
            get
            {
                return m_data.Name;
            }
        }

        /// <inheritdoc/>
        public override object CreateView(object obj)
        {
            // The policy passed in replaces the one given to the constructor; anything other than
            // a URMPolicy is rejected.
            m_data = obj as AM.URMPolicy;
            if (m_data == null)
            {
                throw new ArgumentNullException("obj");
            }

            // create the view user control, there's no need to create a presenter
            if (m_view == null)
            {
                m_view = new AMConfigIndividualURMPolicyDataView(m_data.Name);
            }

            // get the full privilege collection first before setting up the user defined policy list
            m_fullPrivilegeCollection = m_data.PrivilegeActions;
            SetupUserDefinedPolicyList();

            // create an event handler for each unbound column so the user can set its value
            m_view.GroupsGridView.CustomUnboundColumnData += Groups_GridView_CustomUnboundColumnData;
            m_view.PrivilegesGridView.CustomUnboundColumnData += Privileges_GridView_CustomUnboundColumnData;

            // event handler for the gridview to show context menus
            m_view.OnGridViewClicked += m_view_OnGridViewClicked;

            // event handler for description change
            m_view.OnDescriptionChanged += m_view_OnDescriptionChanged;

            // event handler for group edit button
            m_view.OnGroupButtonPressed += m_view_OnGroupButtonPressed;

            // event handler so the privileges grid shows friendly privilege names
            m_view.PrivilegesGridView.CustomDrawCell += PrivilegesGridView_CustomDrawCell;

            // event handler for context sensitive help
            m_view.HelpRequested += m_view_HelpRequested;

            // enable deleting of entries on the group grid control
            m_view.GroupsGridControl.KeyUp += GroupsGridControl_KeyUp;

            // edit group
            m_view.GroupsGridControl.DoubleClick += OnEditGroup;

            // privileges grid view click
            m_view.PrivilegesGridView.MouseUp += m_view_OnGridViewClicked;

            // handle changes to group list
            m_data.GroupMembershipActions.ArrayView.ListChanged += AMConfigIndividualURMDataViewController_ListChanged;

            // update the state of the ribbon buttons
            UpdateRibbonStates();

            return m_view;
        }

        /// <inheritdoc/>
        public override void DestroyView()
        {
            if (m_view != null)
            {
                m_view.Dispose();
                m_view = null;
            }
        }

        /// <summary>
        /// Removes this policy from the configuration after confirmation, unless it is still in use.
        /// </summary>
        public void InternalRemovePolicy()
        {
            AM.URMPolicy data = m_data;

            // The policy's owner is the policy map and its owner the configuration; the in-use
            // check needs the configuration.
            if (!(data.Owner.Owner is AM.Configuration config))
            {
                throw new InvalidOperationException("config");
            }

            var problemReferences = new List<AM.Rule>();
            // Collects every rule that still references this policy into problemReferences.
            LibraryReferenceHelper.CheckURMPolicyInUse(config, data, ref problemReferences);

            // A policy still used by rules is never removed; the user is shown the referencing
            // rules instead.
            if (problemReferences.Count > 0)
            {
                // At most one reference dialog is open at a time; a new one is made only after the
                // last was closed or disposed.
                if (m_refDialog == null || m_refDialog.IsDisposed)
                {
                    m_refDialog = new LibraryReferenceInUseDialog(problemReferences);
                    m_refDialog.Show(m_view);
                }

                return;
            }

            if (data != null)
            {
                string caption = m_language.GetString("ConfirmRemoveCaption");
                string message = string.Format(
                    CultureInfo.CurrentCulture,
                    m_language.GetString("RemoveURMPolicy"),
                    data.Name);

                string transactionName = Phrase.RemoveSelectedPolicyTransaction(data.Name);

                // Removal only happens on an explicit Yes.
                DialogResult result = XtraMessageBox.Show(m_view, message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    // Removal runs inside a named transaction on the owning map so it can be
                    // undone as one step.
                    if (data.Owner is AomMap<string, AM.URMPolicy> parent)
                    {
                        parent.TransactionManager.BeginTransaction(transactionName);
                        parent.Remove(data);
                        parent.TransactionManager.Commit();
                    }
                }
            }
        }

        /// <inheritdoc/>
        public override void OnLoadView(object sender, EventArgs e)
        {
            // Tells the parent this controller is now active before its data is bound.
            m_parent.ControllerChanged(this);

            // ensure the policy data is correctly mapped
            m_view.GroupsGridControl.DataSource = m_data.GroupMembershipActions.ArrayView;

            // set the data source for the privilege data as this doesn't have to be a traditional grid
            m_view.PrivilegesGridControl.DataSource = m_userDefinedPrivileges;

            // set the description
            m_view.DescriptionText = m_data.Description;
        }

        /// <inheritdoc/>
        public void UpdateBanner(string title)
        {
            // update the banner
            m_view.BannerCaption = string.Format(CultureInfo.CurrentCulture, Resources.BannerTitle, title);
        }

        /// <inheritdoc/>
        public override void WireRibbon()
        {
            // create the action to handle our Add Group action
            m_addGroupAction = new SimpleCommand("addGroupActionButton", OnAddGroup);

            // create the action to handle our Remove Group action
            m_removeGroupAction = new SimpleCommand("removeGroupActionButton", OnRemoveGroup);

            // create a remove policy action
            m_removePolicy = new SimpleCommand("removePolicyButton", OnRemovePolicy);

            // create the command set with our actions
            commandSet = new SimpleCommandSet(GetType().Name + "RibbonCommands");
            // The ribbon set carries add group, remove group and remove policy; edit group is
            // offered only through the context menu and double click.
            commandSet.Add(m_addGroupAction);
            commandSet.Add(m_removeGroupAction);
            commandSet.Add(m_removePolicy);

            // set the active ribbon tab
            ActiveRibbonPage = "userRightsPage";

            // add context menus
            WireContextMenus();
        }

        /// <summary>
        /// Handles the ListChanged event of the AMConfigIndividualURMDataViewController control.
        /// </summary>
        ///
        /// <param name="sender">The source of the event.</param>
        ///<param name="e">The <see cref="System.ComponentModel.ListChangedEventArgs"/> instance containing the event data.
        ///</param>
        private void AMConfigIndividualURMDataViewController_ListChanged(object sender, ListChangedEventArgs e)
        {
            // update the ribbon states
            UpdateRibbonStates();
        }

        /// <summary>
        /// Method to edit a selected user group.
        /// </summary>
        ///
        ///<param name="groupToEdit">Group To edit.</param>
        private void EditGroup(AM.URMGroupBehaviour groupToEdit)
        {
            using (UserGroupSelectionDialog dialog = new UserGroupSelectionDialog())
            {
                // The dialog opens prefilled with the current group name and searches groups only.
                dialog.AccountText = groupToEdit.DisplayName;
                dialog.SearchForUsers = false;
                dialog.SearchForGroups = true;
                dialog.ExampleText = m_language.GetString("GroupExample");
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // Only the first account chosen is used; further selections are ignored.
                    List<AM.Account> accounts = dialog.NewAccounts;
                    // Nothing changes when the name is the same, which avoids an empty
                    // transaction.
                    if (!groupToEdit.DisplayName.Equals(accounts[0].DisplayName, StringComparison.CurrentCulture))
                    {
                        try
                        {
                            // Name and SID change together in one transaction so a key clash
                            // leaves neither changed.
                            m_data.TransactionManager.BeginTransaction();
                            AM.Account account = accounts[0];
                            groupToEdit.DisplayName = account.DisplayName;
                            groupToEdit.SID = account.SID;
                            m_data.TransactionManager.Commit();
                        }
                        catch (AomMapClashingKeyException)
                        {
                            string caption = Resources.ApplicationControlDialogCaption;
                            XtraMessageBox.Show(
                                string.Format(CultureInfo.CurrentCulture, m_language.GetString("URMGroupAlreadyExists"), accounts[0].DisplayName),
                                caption,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk);
                            // A group with the same key already exists; the rollback restores the
                            // original name and SID after the user is told.
                            m_data.TransactionManager.Rollback();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets the friendly name based on a resource file.
        /// </summary>
        ///<param name="action">The action (unfreindly) name.</param>
        ///<returns>The mapped friendly name.</returns>
        private static string GetFriendlyPrivilegeActionName(AM.URMPrivilegeAction action)
        {
            string actionName;
            if (action == AM.URMPrivilegeAction.NoChange)
            {
                actionName = Resources.NoChange;
            }
            else if (action == AM.URMPrivilegeAction.Enable)
            {
                actionName = Resources.Enable;
            }
            else if (action == AM.URMPrivilegeAction.Disable)
            {
                actionName = Resources.Disable;
            }
            else if (action == AM.URMPrivilegeAction.Remove)
            {
                actionName = Resources.Remove;
            }
            else
            {
                // fallback if enumeration has been extended since this code was developed
                actionName = action.ToString();
            }

            return actionName;
        }

        /// <summary>
        /// Gets a single selected group.
        /// </summary>
        ///<returns>The group selected by the user.</returns>
        private AM.URMGroupBehaviour GetSelectedGroup()
        {
            AM.URMGroupBehaviour group = null;
            ColumnView view = m_view.GroupsGridControl.MainView as ColumnView;

            if (view != null)
            {
                int[] rows = view.GetSelectedRows();
                if (rows.Length != 0)
                {
                    try
                    {
                        // Only the first selected row is used; selection is in grid order, which
                        // may differ from data source order, hence the index mapping.
                        group = m_data.GroupMembershipActions.ArrayView[view.GetDataSourceRowIndex(rows[0])];
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        // gridView row is not part of the datasource
                    }
                }
            }

            return group;
        }

        /// <summary>
        /// Gets the selected groups.
        /// </summary>
        ///<returns>The arraylist of groups selected by the user.</returns>
        private List<AM.URMGroupBehaviour> GetSelectedGroups()
        {
            List<AM.URMGroupBehaviour> selectedGroup = new List<AM.URMGroupBehaviour>();
            ColumnView view = m_view.GroupsGridControl.MainView as ColumnView;

            if (view != null)
            {
                int[] rows = view.GetSelectedRows();
                if (rows.Length != 0)
                {
                    foreach (int rowHandle in rows)
                    {
                        try
                        {
                            // Rows that do not map to a data item are dropped, so the list may be
                            // shorter than the selection.
                            selectedGroup.Add(m_data.GroupMembershipActions.ArrayView[view.GetDataSourceRowIndex(rowHandle)]);
                        }
                        catch (ArgumentOutOfRangeException)
                        {
                            // gridView row is not part of the datasource
                        }
                    }
                }
            }

            return selectedGroup;
        }

        /// <summary>
        /// Gets the selected privileges.
        /// </summary>
        ///<returns>The privileges selected by the user..</returns>
        private List<AM.URMPrivilege> GetSelectedPrivileges()
        {
            List<AM.URMPrivilege> selectedPrivileges = new List<AM.URMPrivilege>();
            ColumnView view = m_view.PrivilegesGridControl.MainView as ColumnView;

            if (view != null)
            {
                int[] rows = view.GetSelectedRows();
                if (rows.Length != 0)
                {
                    foreach (int rowHandle in rows)
                    {
                        try
                        {
                            // Indexes the filtered privilege list, matching the grid's data
                            // source.
                            selectedPrivileges.Add(m_userDefinedPrivileges[view.GetDataSourceRowIndex(rowHandle)]);
                        }
                        catch (ArgumentOutOfRangeException)
                        {
                            // gridView row is not part of the datasource
                        }
                    }
                }
            }

            return selectedPrivileges;
        }

        /// <summary>
        /// Add a group to the list.
        /// </summary>
        ///<param name="sender">Not used.</param>
        ///<param name="e">Not used.</param>
        private void OnAddGroup(object sender, EventArgs e)
        {
            List<AM.Account> newAccounts = null;
            using (UserGroupSelectionDialog dialog = new UserGroupSelectionDialog())
            {
                dialog.SearchForUsers = false;
                dialog.SearchForGroups = true;
                dialog.ExampleText = m_language.GetString("GroupExample");
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    newAccounts = dialog.NewAccounts;
                }
            }

            if (newAccounts != null)
            {
                // All accounts chosen go into one transaction so the whole add can be undone in
                // one step.
                m_data.TransactionManager.BeginTransaction("Added User Rights Management Group(s)");
                bool duplicatesFound = false;
                int originalCount = m_data.GroupMembershipActions.Count;
                foreach (AM.Account account in newAccounts)
                {
                    try
                    {
                        AM.URMGroupBehaviour group = AM.URMGroupBehaviour.ManufactureInstance();
                        group.Action = AM.URMGroupAction.Add;
                        group.DisplayName = account.DisplayName;
                        group.SID = account.SID;
                        // An account whose group is already in the map throws a key clash; the
                        // loop carries on with the rest.
                        m_data.GroupMembershipActions.Add(group, true);
                    }
                    catch (AomMapClashingKeyException)
                    {
                        duplicatesFound = true;
                    }
                }

                int newCount = m_data.GroupMembershipActions.Count;
                // Duplicates are reported once, however many were found.
                if (duplicatesFound)
                {
                    string caption = m_language.GetString("APItemDuplicateFoundCaption");
                    XtraMessageBox.Show(
                        m_language.GetString("URMGroupsExist"),
                        caption,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk);
                }

                // If nothing was added the transaction is rolled back so no empty entry is left in
                // the undo history.
                if (originalCount == newCount)
                {
                    m_data.TransactionManager.Rollback();
                    return;
                }

                m_data.TransactionManager.Commit();
            }
        }

        /// <summary>
        /// Method to change the actions of multiple policies.
        /// </summary>
        ///<param name="sender">Command that's been fired.</param>
        ///<param name="e">Event args.</param>
        private void OnChangeMultiplePrivilegeActions(object sender, EventArgs e)
        {
            CommandExecuteEventArgs realArgs = e as CommandExecuteEventArgs;
            if (realArgs != null)
            {
                // Each generated menu command carries its action in Tag; anything else is ignored.
                AM.URMPrivilegeAction? action = realArgs.Command.Tag as AM.URMPrivilegeAction?;
                if (action.HasValue)
                {
                    foreach (AM.URMPrivilege privilege in GetSelectedPrivileges())
                    {
                        // the privilege data is set to change
                        // and the grid control refresh will display the new action
                        privilege.Action = action.Value;
                    }

                    // force a refresh on the grid to show the changed actions
                    m_view.PrivilegesGridView.RefreshData();
                }
            }
        }

        /// <summary>
        /// Edits the group.
        /// </summary>
        ///<param name="sender">Command that's been fired.</param>
        ///<param name="e">Event args.</param>
        private void OnEditGroup(object sender, EventArgs e)
        {
            bool columnBestFit = false;
            DXMouseEventArgs args = e as DXMouseEventArgs;
            if (args != null)
            {
                // A double click on a column header best-fits that column instead of opening the
                // edit dialog.
                GridHitInfo hitInfo = m_view.GroupsGridView.CalcHitInfo(new Point(args.X, args.Y));
                if (hitInfo.InColumnPanel)
                {
                    if (hitInfo.Column != null)
                    {
                        hitInfo.Column.BestFit();
                    }

                    columnBestFit = true;
                }
            }

            if (!columnBestFit)
            {
                AM.URMGroupBehaviour group = GetSelectedGroup();
                if (group != null)
                {
                    EditGroup(group);
                }
            }
        }

        /// <summary>
        /// Removes the selected group(s) from the list.
        /// </summary>
        ///<param name="sender">Command that's been fired.</param>
        ///<param name="e">Event args.</param>
        private void OnRemoveGroup(object sender, EventArgs e)
        {
            var selectedGroups = GetSelectedGroups();
            if (selectedGroups.Count > 0)
            {
                string caption = m_language.GetString("ConfirmRemoveCaption");

                DialogResult result = XtraMessageBox.Show(
                    selectedGroups.Count == 1
                        ? string.Format(CultureInfo.CurrentCulture, m_language.GetString("RemoveSelectedNetworkGroupText"), selectedGroups[0].DisplayName)
                        : m_language.GetString("RemoveSelectedGroups"),
                    caption,
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    foreach (var group in selectedGroups)
                    {
                        // Each group is removed one by one outside an explicit transaction; each
                        // removal raises ListChanged and refreshes the ribbon state.
                        m_data.GroupMembershipActions.Remove(group);
                    }
                }
            }
        }

        /// <summary>
        /// Removes this policy from the configuration.
        /// </summary>
        ///<param name="sender">Command that's been fired.</param>
        ///<param name="e">Event args.</param>
        private void OnRemovePolicy(object sender, EventArgs e)
        {
            InternalRemovePolicy();
        }

        /// <summary>
        /// Enumerates the privilege options set.
        /// </summary>
        ///
        /// <returns>The enumerator.</returns>
        private IEnumerator PopulatePrivilegeOptionsSet()
        {
            var options = Enum.GetNames(typeof(AM.URMPrivilegeAction));

            foreach (string option in options)
            {
                // Every action value becomes a menu item, including any added later, each tagged
                // with its action.
                AM.URMPrivilegeAction action = (AM.URMPrivilegeAction)Enum.Parse(typeof(AM.URMPrivilegeAction), option);
                string actionName = GetFriendlyPrivilegeActionName(action);

                yield return new SimpleCommand(option + "Item", actionName, OnChangeMultiplePrivilegeActions, true, action);
            }
        }

        /// <summary>
        /// This methodnarrows down the number of privileges we want to
        /// work with when the view is displayed.
        /// </summary>
        private void SetupUserDefinedPolicyList()
        {
            // clear element if we need to rebind it (this generally does not happen)
            m_userDefinedPrivileges.Clear();

            // we need to narrow the number of dispalyable privileges to 35.
            // also prevent the oddball SeUidRead (20)

            foreach (AM.URMPrivilege privilege in m_fullPrivilegeCollection.ArrayView)
            {
                // SeUidRead is kept in the policy but never offered in the grid; the grid index
                // shifts for every privilege after it.
                if (privilege.Privilege != AM.URMPrivilegeConstant.SeUidRead)
                {
                    m_userDefinedPrivileges.Add(privilege);
                }
            }
        }

        /// <summary>
        /// Shows the context menu.
        /// </summary>
        ///
        /// <param name="loc">The location on the screen the user has double clicked.</param>
        private void ShowContextMenu(Point loc)
        {
            if (m_view.xtraTabControl1.SelectedTabPage == m_view.privilegesTab)
            {
                var hitInfo = m_view.PrivilegesGridView.CalcHitInfo(loc);
                // int.MinValue is the grid's invalid row handle, so no menu shows when the click
                // misses every row.
                if (hitInfo.RowHandle != int.MinValue)
                {
                    m_privilegesContextMenu.Show(m_view.PrivilegesGridControl, loc);
                }
            }
            else
            {
                // Off a row the groups grid offers Add only; on a row it also offers Edit and
                // Remove.
                if ((m_view.GroupsGridControl.MainView.CalcHitInfo(loc) as GridHitInfo)?.RowHandle == int.MinValue)
                {
                    m_noGroupSelected.Show(m_view.GroupsGridControl, loc);
                }
                else
                {
                    m_groupSelected.Show(m_view.GroupsGridControl, loc);
                }
            }
        }

        /// <summary>
        /// Method to update the ribbon states.
        /// </summary>
        private void UpdateRibbonStates()
        {
            // removing all groups will invalidate the policy so why let it happen?
            m_removeGroupAction.Enabled = m_data.GroupMembershipActions.Count > 0;
        }

        /// <summary>
        /// Wire up all the context menus.
        /// </summary>
        private void WireContextMenus()
        {
            // create the command sets for each item
            m_noGroupSelected = new ContextCommandSet(GetType().Name + "noGroupSelected");
            m_groupSelected = new ContextCommandSet(GetType().Name + "groupSelected");

            // edit group action
            m_editGroupAction = new SimpleCommand("Edit Group", OnEditGroup);

            // privileges context menu
            m_privilegesContextMenu = new ContextCommandSet("privilegesContext", true);

            // Items are produced each time the submenu opens, from PopulatePrivilegeOptionsSet.
            m_privilegesDynamicMenu = new DynamicCommandSet("Change action to...", PopulatePrivilegeOptionsSet, true);

            // build the context menus
            m_noGroupSelected.Add(m_addGroupAction);
            m_privilegesContextMenu.Add(m_privilegesDynamicMenu);
            m_groupSelected.Add(m_addGroupAction);
            m_groupSelected.Add(m_editGroupAction);
            m_groupSelected.Add(m_removeGroupAction);
        }

        /// <summary>
        /// Handles the KeyUp event of the groupsGridControl control.
        /// </summary>
        ///
        /// <param name="sender">The source of the event.</param>
        ///<param name="e">The <see cref="System.Windows.Forms.KeyEventArgs"/> instance containing the event data.
        ///</param>
        private void GroupsGridControl_KeyUp(object sender, KeyEventArgs e)
        {
            // Delete goes through the same confirmation as the Remove Group command.
            if (e.KeyCode == Keys.Delete)
            {
                // delete selected group(s)
                OnRemoveGroup(this, e);
            }
        }

        /// <summary>
        /// Handles a user context sensitive help event.
        /// </summary>
        ///<param name="sender">The sender.</param>
        ///<param name="hlpevent">The <see cref="System.Windows.Forms.HelpEventArgs"/> instance containing the event data.
        ///</param>
        private void m_view_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            HelpLinkResolver.Launch(this);
        }

        /// <summary>
        /// Handles requests on a group button press.
        /// </summary>
        ///<param name="sender">The sender.</param>
        private void m_view_OnGroupButtonPressed(object sender)
        {
            AM.URMGroupBehaviour group = GetSelectedGroup();
            if (group != null)
            {
                EditGroup(group);
            }
        }

        /// <summary>
        /// Handles updating the underlying policy description.
        /// </summary>
        ///
        /// <param name="sender">The sender.</param>
        ///<param name="newValue">The new description value.</param>
        private void m_view_OnDescriptionChanged(object sender, string newValue)
        {
            // Each change is written straight into the policy description.
            m_data.Description = newValue;
        }

        /// <summary>
        /// Method to handle context menu display.
        /// </summary>
        ///
        ///<param name="sender">Not used.</param>
        ///<param name="e">Event Args.</param>
        private void m_view_OnGridViewClicked(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                ShowContextMenu(new Point(e.X, e.Y));
            }
        }

        /// <summary>
        /// Groups the _ grid view custom unbound column data.
        /// </summary>
        ///
        /// <param name="sender">The sender.</param>
        ///<param name="e">The <see cref="DevExpress.XtraGrid.Views.Base.CustomColumnDataEventArgs"/> instance containing the event data.
        ///</param>
        private void Groups_GridView_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            // paint the action cell
            if (e.Column == m_view.actionColumn)
            {
                if (e.IsGetData)
                {
                    // Indexes the policy's group array view, which is the groups grid data source.
                    AM.URMGroupBehaviour data = m_data.GroupMembershipActions.ArrayView.GetAt(e.ListSourceRowIndex);
                    if (data.Action == AM.URMGroupAction.Add)
                    {
                        e.Value = m_language.GetString("AddMembership");
                    }
                    else if (data.Action == AM.URMGroupAction.Drop)
                    {
                        // Any other action value leaves the cell empty.
                        e.Value = m_language.GetString("DropMembership");
                    }
                }
                else if (e.IsSetData)
                {
                    AM.URMGroupBehaviour data = m_data.GroupMembershipActions.ArrayView.GetAt(e.ListSourceRowIndex);
                    // The edited value is the localized text, matched back to its action;
                    // unmatched text changes nothing.
                    if ((string)e.Value == m_language.GetString("AddMembership"))
                    {
                        data.Action = AM.URMGroupAction.Add;
                    }
                    else if ((string)e.Value == m_language.GetString("DropMembership"))
                    {
                        data.Action = AM.URMGroupAction.Drop;
                    }
                }
            }
        }
    }
}
