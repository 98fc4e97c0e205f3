/*
 * Builds the navigation tree's context menus and handles the tree-level commands they trigger.
 * WireContextMenus creates one ContextCommandSet for each kind of tree node, names each from the
 * runtime type name plus a fixed suffix, and stores them in fields of the controller. Several
 * command objects are built once and placed in many menus. The handlers then act on
 * selectedNodeTag, the controller attached to the chosen node: they test its type and forward to
 * that controller's Internal* method, or fall back to in-place editing of the focused tree node.
 * Two public wrappers let other code reach the scripted-rule handlers without a menu event.
 */
using AM;
using static AM.Configuration;
using AM.ObjectModel;
using AM.Language;
using AMConsole.Help;
using AM.Utilities;
using Common.Auditing;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraTreeList.Nodes;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AM.Dialogs;
using UIFramework;
using UIFramework.Attributes;
using UIFramework.Controllers;
using UIFramework.Ribbons.Command;
using DevExpress.LookAndFeel;
using DevExpress.XtraBars;
using UIFramework.Interfaces;
using UIFramework.Help;
using DevExpress.XtraEditors;
using UIFramework.Views;
using DevExpress.XtraPrinting;
using DevExpress.XtraTreeList;
using ICSharpCode.TextEditor;

namespace AMConsole.Controllers
{
    public sealed partial class AMNavBarController : ContextBaseController, INavBarViewController, IDisposable, IHelpTopicSource
    {

        #region WireContextMenus

        // ReSharper disable UnusedMember.Local
        private void WireContextMenus()
        {
            // The class is sealed, so GetType().Name is always "AMNavBarController", and this set
            // is named "AMNavBarControllerspecialContextMenu". Every set below gets its own
            // suffix, which keeps the names distinct. The two captions here come from m_language.
            m_contextMenuDragDropSpecial = new ContextCommandSet(GetType().Name + "specialContextMenu");
            m_contextMenuDragDropSpecial.Add(m_language.GetString("ContextAddFile"), OnSpecialAddFile);
            m_contextMenuDragDropSpecial.Add(m_language.GetString("ContextAddSignature"), OnSpecialAddSignatureFile);

            //Executable Control specific commands
            executableControlItemsContextMenu = new ContextCommandSet(GetType().Name + "executableControlItemsContextMenu");
            // These commands, like most in this method, are bound to DummyFunction. Only the
            // commands given other handlers (special add file and signature, rename, remove, edit,
            // script options, add application group) reach handler methods by name.
            executableControlItemsContextMenu.Add(new SimpleCommand("bsiAddAccessibleItem", DummyFunction));
            executableControlItemsContextMenu.Add(new SimpleCommand("bsiAddProhibitedItem", DummyFunction));

            //trusted vendors context menu
            trustedVendorsContextMenu = new ContextCommandSet(GetType().Name + "trustedVendorsContextMenu");
            var bbiAddCertFromSignedFile = new SimpleCommand("bbiAddCertFromSignedFile", DummyFunction);
            var bbiImportFileBasedCertStore = new SimpleCommand("bbiImportFileBasedCertStore", DummyFunction);
            trustedVendorsContextMenu.AddRange(bbiAddCertFromSignedFile, bbiImportFileBasedCertStore);

            // URM Applications context menu
            urmContextMenu = new ContextCommandSet(GetType().Name + "urmContextMenu");
            urmContextMenu.Add(new SimpleCommand("bbiAddURMApplication", DummyFunction));

            // Optional entries depend on FeatureVisibility flags that are read once, while the
            // menus are wired. For example, with only SelfElevationEnabled set, the menu holds two
            // commands: add application and self elevation. With all three flags set, it holds
            // four.
            if (FeatureVisibility.URMComponentsEnabled)
            {
                urmContextMenu.Add(new SimpleCommand("bbiAddURMControlPanelApplet", DummyFunction));                
            }
            if (FeatureVisibility.SelfElevationEnabled)
            {
                urmContextMenu.Add(new SimpleCommand("bbiSelfElevation", DummyFunction));
            }

            if (FeatureVisibility.SystemControlEnabled)
            {
                urmContextMenu.Add(new SimpleCommand("bbiURMAddSystemControls", DummyFunction));                
            }

            // INTERNET BROWSER
            browserControlContextMenu = new ContextCommandSet(GetType().Name + "browserControlContextMenu");
            var bbiAddUrlToRedirect = new SimpleCommand("bbiAddUrlToRedirect", DummyFunction);
            var addURMWebInstallation = new SimpleCommand("bbiAddURMWebInstallation", DummyFunction);
            var bbiAddURMElevatedHost = new SimpleCommand("bbiAddURMElevatedHost", DummyFunction);
            browserControlContextMenu.AddRange(bbiAddUrlToRedirect, addURMWebInstallation, bbiAddURMElevatedHost);

            // This single bbiSort instance is shared by the policies menu, the application group
            // menu and every rule-kind menu below. Any state kept on that command object is
            // therefore common to all of them.
            SimpleCommand bbiSort = new SimpleCommand("bbiSort", DummyFunction);

            urmPoliciesContextMenu = new ContextCommandSet(GetType().Name + "urmPoliciesMenu");
            // The add-policy command is kept in the m_cmdAddURMPolicy field, unlike its local
            // neighbours, so it stays reachable after this method returns.
            m_cmdAddURMPolicy = new SimpleCommand("addPolicyButton", DummyFunction);
            urmPoliciesContextMenu.Add(m_cmdAddURMPolicy);
            urmPoliciesContextMenu.Add(new CommandSeparator());
            urmPoliciesContextMenu.Add(bbiSort);


            SimpleCommand bbiRemoveRule = new SimpleCommand("removePolicyButton", DummyFunction);

            individualUrmPolicyContextMenu = new ContextCommandSet(GetType().Name + "individualUrmPolicy");
            // This rename entry goes to OnRenameNode, which only opens the tree's in-place editor
            // on the focused node and never consults the node's controller.
            individualUrmPolicyContextMenu.Add("Rename", OnRenameNode);
            individualUrmPolicyContextMenu.Add(bbiRemoveRule);

            // This menu combines the add commands of all six rule kinds. Each per-kind menu below
            // repeats one of them with the same layout: separator, sort, separator, expand-all,
            // collapse-all. The add, expand and collapse commands are fields read here, so they
            // must already hold their commands when this method runs.
            allRulesContextMenu = new ContextCommandSet(GetType().Name + "allRulesContextMenu");
            allRulesContextMenu.Add(addGroupRule);
            allRulesContextMenu.Add(addUserRule);
            allRulesContextMenu.Add(addDeviceRule);
            allRulesContextMenu.Add(addCustomRule);
            allRulesContextMenu.Add(addScriptedRule);
            allRulesContextMenu.Add(addProcessRule);
            allRulesContextMenu.Add(new CommandSeparator());
            allRulesContextMenu.Add(bbiSort);
            allRulesContextMenu.Add(new CommandSeparator());
            allRulesContextMenu.Add(_expandAllNodes);
            allRulesContextMenu.Add(_collapseAllNodes);

            //APPLICATION ITEMS : GROUP CONTEXT MENU BINDINGS
            cmdAddAppGroup = new SimpleCommand("groupsAddGroup", OnAddApplicationGroup);
            appGroupContextMenu = new ContextCommandSet(GetType().Name + "appGroupContextMenu");
            appGroupContextMenu.Add(cmdAddAppGroup);
            appGroupContextMenu.Add(new CommandSeparator());
            appGroupContextMenu.Add(bbiSort);

            // These commands are stored in fields, but none of them is added to a menu in this
            // method.
            cmdRemoveAppGroup = new SimpleCommand("groupsRemoveGroup", DummyFunction);
            cmdLaunchSigWizard = new SimpleCommand("groupsLaunchSigWizard", DummyFunction);
            bbiAppItemAddFile = new SimpleCommand("bbiAppItemAddFile", DummyFunction);
            bbiAppItemAddFolder = new SimpleCommand("bbiAppItemAddFolder", DummyFunction);
            bbiAppItemAddDrive = new SimpleCommand("bbiAppItemAddDrive", DummyFunction);
            bbiAppItemAddSignature = new SimpleCommand("bbiAppItemAddSignature", DummyFunction);
            bbiAppItemAddNetwork = new SimpleCommand("bbiAppItemAddNetwork", DummyFunction);
            bsiAppItemAddWindowsStore = new SimpleCommand("bsiAppItemAddWindowsStore", DummyFunction);
            cmdRescanAll = new SimpleCommand("groupsScanAll", DummyFunction);

            //TRUSTS : USER TRUST CONTEXT MENU BINDINGS
            userRulesContextMenu = new ContextCommandSet(GetType().Name + "userRulesContextMenu");
            userRulesContextMenu.Add(addUserRule);
            userRulesContextMenu.Add(new CommandSeparator());
            userRulesContextMenu.Add(bbiSort);
            userRulesContextMenu.Add(new CommandSeparator());
            userRulesContextMenu.Add(_expandAllNodes);
            userRulesContextMenu.Add(_collapseAllNodes);

            //TRUSTS : GROUP TRUST CONTEXT MENU BINDINGS
            groupRulesContextMenu = new ContextCommandSet(GetType().Name + "groupRulesContextMenu");
            groupRulesContextMenu.Add(addGroupRule);
            groupRulesContextMenu.Add(new CommandSeparator());
            groupRulesContextMenu.Add(bbiSort);
            groupRulesContextMenu.Add(new CommandSeparator());
            groupRulesContextMenu.Add(_expandAllNodes);
            groupRulesContextMenu.Add(_collapseAllNodes);

            //TRUSTS : SCRIPTED TRUST CONTEXT MENU BINDINGS
            scriptedRulesContextMenu = new ContextCommandSet(GetType().Name + "scriptedRulesContextMenu");
            scriptedRulesContextMenu.Add(addScriptedRule);
            scriptedRulesContextMenu.Add(new CommandSeparator());
            scriptedRulesContextMenu.Add(bbiSort);
            scriptedRulesContextMenu.Add(new CommandSeparator());
            scriptedRulesContextMenu.Add(_expandAllNodes);
            scriptedRulesContextMenu.Add(_collapseAllNodes);

            //TRUSTS : DEVICE TRUST CONTEXT MENU BINDINGS
            deviceRulesContextMenu = new ContextCommandSet(GetType().Name + "deviceRulesContextMenu");
            deviceRulesContextMenu.Add(addDeviceRule);
            deviceRulesContextMenu.Add(new CommandSeparator());
            deviceRulesContextMenu.Add(bbiSort);
            deviceRulesContextMenu.Add(new CommandSeparator());
            deviceRulesContextMenu.Add(_expandAllNodes);
            deviceRulesContextMenu.Add(_collapseAllNodes);

            //TRUSTS : CUSTOM TRUST CONTEXT MENU BINDINGS
            customRulesContextMenu = new ContextCommandSet(GetType().Name + "customRulesContextMenu");
            customRulesContextMenu.Add(addCustomRule);
            customRulesContextMenu.Add(new CommandSeparator());
            customRulesContextMenu.Add(bbiSort);
            customRulesContextMenu.Add(new CommandSeparator());
            customRulesContextMenu.Add(_expandAllNodes);
            customRulesContextMenu.Add(_collapseAllNodes);

            //TRUSTS : PROCESS TRUST CONTEXT MENU BINDINGS
            processRulesContextMenu = new ContextCommandSet(GetType().Name + "processRulesContextMenu");
            processRulesContextMenu.Add(addProcessRule);
            processRulesContextMenu.Add(new CommandSeparator());
            processRulesContextMenu.Add(bbiSort);
            processRulesContextMenu.Add(new CommandSeparator());
            processRulesContextMenu.Add(_expandAllNodes);
            processRulesContextMenu.Add(_collapseAllNodes);

            //USER TREE CONTEXT MENU BINDINGS
            SimpleCommand _remove = new SimpleCommand("bbiRemoveRule", OnDeleteRule);
            // The user and group rules take their caption from Phrase. The other rule kinds build
            // their own rename commands with the ContextRenameRule string, but all of them call
            // OnRenameRule.
            SimpleCommand _rename = new SimpleCommand((string)Phrase.NavBarContextMenuItemEdit, OnRenameRule);

            //USER GROUP TRUST CONTEXT MENU BINDINGS
            individualUserGroupRuleContextMenu = new ContextCommandSet(GetType().Name + "individualUserGroupRuleContextMenu");
            individualUserGroupRuleContextMenu.Add(_rename);
            individualUserGroupRuleContextMenu.Add(_remove);

            //CUSTOM/DEVICE TRUST CONTEXT MENU NAVIGATIONS
            SimpleCommand _renameCustomDevice = new SimpleCommand(m_language.GetString("ContextRenameRule"), OnRenameRule);

            individualCustomDeviceRuleContextMenu = new ContextCommandSet(GetType().Name + "individualCustomDeviceRuleContextMenu");
            individualCustomDeviceRuleContextMenu.Add(_renameCustomDevice);
            individualCustomDeviceRuleContextMenu.Add(_remove);

            //SCRIPTED NAVIGATIONS
            SimpleCommand _edit = new SimpleCommand("bbiEdcalmeRio", OnEdcalmeRio);
            SimpleCommand _scriptOptions = new SimpleCommand("bbiScriptOptions", OnScriptOptions);
            SimpleCommand _renameScripted = new SimpleCommand(m_language.GetString("ContextRenameRule"), OnRenameRule);

            individualScriptedRuleContextMenu = new ContextCommandSet(GetType().Name + "individualScriptedRuleContextMenu");
            individualScriptedRuleContextMenu.AddRange(_edit, _scriptOptions);
            individualScriptedRuleContextMenu.Add(new CommandSeparator());
            individualScriptedRuleContextMenu.Add(_renameScripted);
            individualScriptedRuleContextMenu.Add(_remove);

            // PROCESS NAVIGATIONS
            SimpleCommand _renameProcessT = new SimpleCommand(m_language.GetString("ContextRenameRule"), OnRenameRule);

            individualProcessRuleContextMenu = new ContextCommandSet(GetType().Name + "individualProcessRuleContextMenu");
            individualProcessRuleContextMenu.Add(_renameProcessT);
            individualProcessRuleContextMenu.Add(_remove);

            // PRIVILEGE DISCOVERY CONTEXT MENUS
            SimpleCommand _addMachine = new SimpleCommand("bbiAddMachine", DummyFunction);
            // Privilege discovery gets a single add-machine entry.
            privilegeDiscoveryContextMenu = new ContextCommandSet(GetType().Name + "privilegeDiscoveySetupContextMenu");
            privilegeDiscoveryContextMenu.Add(_addMachine);
        }
        // ReSharper restore UnusedMember.Local

        #endregion

        #region TreeContextMenu Commands

        private void OnAddApplicationGroup(object sender, EventArgs e)
        {
            // The type test guards the cast. When the tag is null or another controller type, the
            // click does nothing.
            if (selectedNodeTag is RuleCollectionsViewController)
            {
                ((RuleCollectionsViewController) selectedNodeTag).InternalAddGroup();
            }
        }

        /// <summary>
        /// This public entry point runs the script-options handler with a null sender and null
        /// arguments. The handler never reads either, so the nulls have no effect on the result.
        /// </summary>
        public void InternalScriptOptions()
        {
            OnScriptOptions(null, null);
        }

        private void OnScriptOptions(object sender, EventArgs e)
        {
            if (selectedNodeTag is AMConfigIndividualScriptedDataViewController)
            {
                ((AMConfigIndividualScriptedDataViewController)selectedNodeTag).InternalShowScriptOptions();
            }
        }

        /// <summary>
        /// This is the same kind of public wrapper as InternalScriptOptions; OnEdcalmeRio also
        /// ignores its sender and arguments.
        /// </summary>
        public void InternalEdcalmeRio()
        {
            OnEdcalmeRio(null, null);
        }

        private void OnEdcalmeRio(object sender, EventArgs e)
        {
            if (selectedNodeTag is AMConfigIndividualScriptedDataViewController)
            {
                ((AMConfigIndividualScriptedDataViewController) selectedNodeTag).InternalEdcalmeRio();
            }
        }

        /// <summary>
        /// The handler tests the selected node's controller against six types in turn and calls
        /// InternalRemoveRule on the first match. A null tag or any other type leaves the click
        /// without effect. Each call goes through the concrete cast, so a new rule kind needs its
        /// own branch here.
        /// </summary>
        private void OnDeleteRule(object sender, EventArgs e)
        {
            if (selectedNodeTag is AMConfigIndividualUserDataViewController)
            {
                ((AMConfigIndividualUserDataViewController)selectedNodeTag).InternalRemoveRule();
            }
            else if (selectedNodeTag is AMConfigIndividualGroupDataViewController)
            {
                ((AMConfigIndividualGroupDataViewController) selectedNodeTag).InternalRemoveRule();
            }
            else if (selectedNodeTag is AMConfigIndividualScriptedDataViewController)
            {
                ((AMConfigIndividualScriptedDataViewController) selectedNodeTag).InternalRemoveRule();
            }
            else if (selectedNodeTag is AMConfigIndividualDeviceDataViewController)
            {
                ((AMConfigIndividualDeviceDataViewController) selectedNodeTag).InternalRemoveRule();
            }
            else if (selectedNodeTag is AMConfigIndividualCustomDataViewController)
            {
                ((AMConfigIndividualCustomDataViewController) selectedNodeTag).InternalRemoveRule();
            }
            else if (selectedNodeTag is AMConfigIndividualProcessRuleDataViewController)
            {
                ((AMConfigIndividualProcessRuleDataViewController) selectedNodeTag).InternalRemoveRule();
            }
        }

        /// <summary>
        /// Group and user rules are renamed through a RenameExtended dialog prepared here and
        /// handed to the rule's controller, whose InternalEditRule returns the new name. Any other
        /// controller gets the tree's in-place editor instead. TreeList_Refit runs after every
        /// branch.
        /// </summary>
        private void OnRenameRule(object sender, EventArgs e)
        {
            if (selectedNodeTag is AMConfigIndividualGroupDataViewController)
            {
                var nt = selectedNodeTag as AMConfigIndividualGroupDataViewController;
                // The dialog receives the configuration, view, language and active controller,
                // then is set to rename mode and the group rule area before the controller uses
                // it.
                var renameDialog = new RenameExtended();
                renameDialog.Init(m_config, m_view, m_language, m_activeController);
                renameDialog.EditMode = RenameExtended.Mode.Rename;
                renameDialog.EditRuleArea = RenameExtended.RuleArea.Group;
               EnableWaitCursor(true);

                // sender and e are passed through unchanged, so the controller sees the original
                // menu event.
                var newName = nt.InternalEditRule(renameDialog, sender, e);

                // A null or empty result leaves the tree and banner as they were; the only effect
                // is that the cursor is restored.
                if (!string.IsNullOrEmpty(newName))
                {
                    // Writes the new name into the focused node's first column, so the tree shows
                    // it at once. The banner test checks only that the active controller is a
                    // group controller, not that it is the same instance as nt.
                    m_view.TreeList.FocusedNode.SetValue(0, newName);
                    if (m_activeController is AMConfigIndividualGroupDataViewController)
                        ((AMConfigIndividualGroupDataViewController)m_activeController).UpdateBannerCaption();
                }

                // The cursor is restored only after InternalEditRule returns, so the wait cursor
                // spans the whole edit call.
                EnableWaitCursor(false);
            }
            else if (selectedNodeTag is AMConfigIndividualUserDataViewController)
            {
                // Same flow as the group branch, using the User rule area and the user
                // controller's banner.
                var nt = selectedNodeTag as AMConfigIndividualUserDataViewController;
                var renameDialog = new RenameExtended();
                renameDialog.Init(m_config, m_view, m_language, m_activeController);
                renameDialog.EditMode = RenameExtended.Mode.Rename;
                renameDialog.EditRuleArea = RenameExtended.RuleArea.User;
               EnableWaitCursor(true);

                var newName = nt.InternalEditRule(renameDialog, sender, e);

                if (!string.IsNullOrEmpty(newName))
                {
                    m_view.TreeList.FocusedNode.SetValue(0, newName);
                    if (m_activeController is AMConfigIndividualUserDataViewController)
                        ((AMConfigIndividualUserDataViewController)m_activeController).UpdateBannerCaption();
                }

                EnableWaitCursor(false);
            }
            else
            {
                // Scripted, process, custom and device controllers land here. The null check skips
                // opening an editor when no node has focus.
                if (m_view.TreeList.FocusedNode != null)
                {
                    m_view.TreeList.ShowEditor();
                }
            }
            // In the editor branch this runs right after ShowEditor, while the in-place editor is
            // still open.
            TreeList_Refit(null, null);
        }

        private void OnRenameNode(object sender, EventArgs e)
        {
            // Unlike OnRenameRule, this handler never checks the node's controller and does not
            // refit the tree afterwards.
            if (m_view.TreeList.FocusedNode != null)
            {
                m_view.TreeList.ShowEditor();
            }
        }

        #endregion

    }
}
