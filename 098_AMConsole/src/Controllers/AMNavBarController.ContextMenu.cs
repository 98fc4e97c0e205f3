/*
 * Shows the right-click menu for the navigation tree. It hit-tests the given point and ignores
 * empty space and disabled nodes. Otherwise it focuses the node, re-enables every item in three
 * shared menus, and picks a menu from the runtime type of the node's Tag. Some branches change
 * item states before showing the menu, and one builds its menu from scratch. The reset runs before
 * any type-specific disabling, so what gets disabled depends only on the current click.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using AM;
using AM.Dialogs;
using AMConsole.Help;
using AMConsole.Properties;
using DevExpress.XtraTreeList.Columns;
using UIFramework.Attributes;
using UIFramework.Controllers;
using UIFramework.Help;
using UIFramework.Ribbons.Command;
using System.Drawing;
using Application = AM.ObjectModel.Application;

namespace AMConsole.Controllers
{
    [NavBarViewController(typeof(AMNavBarController), typeof(Application), Order = 0, LargeImageName = "Resources.NavBar_configuration_16.png", ImageName = "Resources.NavBar_configuration_16.png")]
    [SupportsUndoRedo]
    [SupportsNavigation]
    [HelpLink("\\AM\\Configuration\\Dialogs\\MessageSettings")]
    public sealed partial class AMNavBarController : ContextBaseController, UIFramework.Interfaces.INavBarViewController, IHelpTopicSource
    {
        #region context menu

        /// <summary>
        /// The coordinates are used both for the hit test and as the menu position, so the menu
        /// opens exactly where the node was found.
        /// </summary>
        private void ShowContextMenu(int xPosition, int yPosition)
        {
            // A click on empty space gives a null Node, and then nothing is shown.
            var hi = m_view.TreeList.CalcHitInfo(new Point(xPosition, yPosition));
            
            // Check node is valid
            if (hi.Node != null)
            {
                // A disabled node returns before the focus changes, so neither the selection nor
                // any menu is affected.
                if (IsNodeEnabled(hi.Node) == false)
                {
                    return;
                }

                // The node is focused before a menu is shown, so the tree's focus matches the node
                // the menu was opened on.
                m_view.TreeList.SetFocusedNode(hi.Node);

                // Branches below disable items in the individual user/group menu and the URM menu.
                // Without this reset, a disable made for one node would carry over to the next
                // right-click.
                foreach (CommandNode control in individualUserGroupRuleContextMenu)
                {
                    control.Enabled = true;
                }

                foreach (CommandNode control in urmContextMenu)
                {
                    control.Enabled = true;
                }

                foreach (CommandNode control in executableControlItemsContextMenu)
                {
                    control.Enabled = true;
                }

                // Tag holds the node's view controller. The chain of type checks below tries each
                // type in order and the first match wins; a Tag matching none of them shows no
                // menu.
                var node = hi.Node.Tag;

                if (node is AMConfigurationExecutableControlViewController)
                {
                    executableControlItemsContextMenu.Show(m_view.TreeList, new Point(xPosition, yPosition));
                }
                else if (node is AMConfigTrustedVendorsDataViewController)
                {
                    trustedVendorsContextMenu.Show(m_view.TreeList, new Point(xPosition, yPosition));
                }
                else if (node is AMBrowserControlDataViewController)
                {
                    browserControlContextMenu.Show(m_view.TreeList, new Point(xPosition, yPosition));
                }
                else if (node is AMURMDataViewController)
                {
                    var urmData = node as AMURMDataViewController;
                    // Only process rules get URM items disabled; any other URM node gets the menu
                    // exactly as the reset left it.
                    if (urmData.IsProcessRule())
                    {
                        foreach (CommandNode control in urmContextMenu)
                        {
                            // Self-elevation is turned off. For the add-system-controls entry, the
                            // loop walks urmData.MenuHandlers and disables the application,
                            // service and event log handlers. Those handler commands come from the
                            // controller, not from urmContextMenu, so the reset loops above do not
                            // touch them.
                            if (control.CommandName == "bbiSelfElevation")
                                control.Enabled = false;
                            else if ( control.CommandName == "bbiURMAddSystemControls")
                                foreach (SimpleCommand cmd in urmData.MenuHandlers)
                                {
                                    if (cmd.CommandName == "bbiAddApplicationControlItem" || cmd.CommandName == "bbiAddServiceControlItem" || cmd.CommandName == "bbiAddEventLogControlItem")
                                    {
                                        cmd.Enabled = false;
                                    }
                                }
                        }
                    }
                    // The URM menu is shown whether or not anything was disabled.
                    urmContextMenu.Show(m_view.TreeList, new Point(xPosition, yPosition));
                }
                else if (node is AMConfigAllRulesViewController)
                {
                    allRulesContextMenu.Show(m_view.TreeList, new Point(xPosition, yPosition));
                }
                else if (node is AMConfigUserDataViewController)
                {
                    userRulesContextMenu.Show(m_view.TreeList, new Point(xPosition, yPosition));
                }
                else if (node is AMConfigGroupDataViewController)
                {
                    groupRulesContextMenu.Show(m_view.TreeList, new Point(xPosition, yPosition));
                }
                else if (node is AMConfigScriptedDataViewController)
                {
                    scriptedRulesContextMenu.Show(m_view.TreeList, new Point(xPosition, yPosition));
                }
                else if (node is AMConfigDeviceDataViewController)
                {
                    deviceRulesContextMenu.Show(m_view.TreeList, new Point(xPosition, yPosition));
                }
                else if (node is AMConfigCustomDataViewController)
                {
                    customRulesContextMenu.Show(m_view.TreeList, new Point(xPosition, yPosition));
                }
                else if (node is AMConfigIndividualUserDataViewController)
                {
                    individualUserGroupRuleContextMenu.Show(m_view.TreeList, new Point(xPosition, yPosition));
                }
                else if (node is AMConfigIndividualGroupDataViewController)
                {
                    // This check reads selectedNodeTag, the controller of the current selection,
                    // rather than the clicked node's Tag.
                    if (selectedNodeTag is AMConfigIndividualGroupDataViewController)
                    {
                        var ctrl = (selectedNodeTag as AMConfigIndividualGroupDataViewController);
                        // For the Everyone group, every item in the shared individual user/group
                        // menu is disabled and the ribbon delete button is turned off too. The
                        // menu still opens, but its items are greyed out.
                        if (ctrl.IsGroupEveryone())
                        {
                            foreach (CommandNode control in individualUserGroupRuleContextMenu)
                            {
                                control.Enabled = false;
                            }

                            ctrl.SetRibbonDeleteButtonEnabled(false);
                        }
                    }

                    // Individual users (the branch above) and individual groups share this one
                    // menu instance, so its enabled state comes from the reset at the top plus
                    // this branch.
                    individualUserGroupRuleContextMenu.Show(m_view.TreeList, new Point(xPosition, yPosition));
                }
                else if (node is AMConfigIndividualScriptedDataViewController)
                {
                    individualScriptedRuleContextMenu.Show(m_view.TreeList,
                        new Point(xPosition, yPosition));
                }
                else if (node is AMConfigIndividualDeviceDataViewController)
                {
                    // Individual device and individual custom rules both open the same menu
                    // instance.
                    individualCustomDeviceRuleContextMenu.Show(m_view.TreeList,
                        new Point(xPosition, yPosition));
                }
                else if (node is AMConfigIndividualCustomDataViewController)
                {
                    individualCustomDeviceRuleContextMenu.Show(m_view.TreeList,
                        new Point(xPosition, yPosition));
                }
                else if (node is AMConfigProcessRuleDataViewController)
                {
                    processRulesContextMenu.Show(m_view.TreeList, new Point(xPosition, yPosition));
                }
                else if (node is AMConfigIndividualProcessRuleDataViewController)
                {
                    individualProcessRuleContextMenu.Show(m_view.TreeList,
                        new Point(xPosition, yPosition));
                }
                else if (node is RuleCollectionsViewController)
                {
                    appGroupContextMenu.Show(m_view.TreeList, new Point(xPosition, yPosition));
                }
                else if (node is AMConfigIndividualAppGroupDataViewController)
                {
                    // A new menu is built on every right-click on an app group, using an
                    // identifier made from the controller's type name. Items are added in a fixed
                    // order: rename, remove, a separator, six add commands, a separator, rescan
                    // and the signature wizard.
                    individualAppGroupContextMenu = new ContextCommandSet(this.GetType().Name + "individualAppGroupMenu");

                    // The rename entry is created from a localized label and wired to
                    // OnRenameNode, unlike the other entries, which reuse existing command
                    // objects.
                    individualAppGroupContextMenu.Add(m_language.GetString("ContextRenameGroup"),
                                                           OnRenameNode);
                    individualAppGroupContextMenu.Add(cmdRemoveAppGroup);


                    individualAppGroupContextMenu.Add(new CommandSeparator());

                    // These six add commands (file, folder, drive, signature, network and the
                    // Windows Store submenu) are added as one group between the two separators.
                    var commandNodes = new CommandNode[]
                    {
                        bbiAppItemAddFile,
                        bbiAppItemAddFolder,
                        bbiAppItemAddDrive,
                        bbiAppItemAddSignature,
                        bbiAppItemAddNetwork,
                        bsiAppItemAddWindowsStore
                    };

                    individualAppGroupContextMenu.AddRange(commandNodes);

                    individualAppGroupContextMenu.Add(new CommandSeparator());

                    individualAppGroupContextMenu.Add(cmdRescanAll);
                    
                    individualAppGroupContextMenu.Add(cmdLaunchSigWizard);

                    // Rescan is set before Show so the menu opens with the right state. For
                    // example, a group whose HasSignatures is false shows Rescan greyed out.
                    cmdRescanAll.Enabled = ((AMConfigIndividualAppGroupDataViewController)node).HasSignatures;

                    individualAppGroupContextMenu.Show(m_view.TreeList, new Point(xPosition, yPosition));
                }
                else if (node is AMConfigURMPolicyController)
                {
                    // The URM policies container and a single URM policy, handled below, each have
                    // their own menu.
                    urmPoliciesContextMenu.Show(m_view.TreeList, new Point(xPosition, yPosition));
                }
                else if (node is AMConfigIndividualURMDataViewController)
                {
                    individualUrmPolicyContextMenu.Show(m_view.TreeList,
                        new Point(xPosition, yPosition));
                }

            }
        }
        
        #endregion  
    }
}
