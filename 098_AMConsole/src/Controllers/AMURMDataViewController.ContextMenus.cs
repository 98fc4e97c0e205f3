/*
 * Builds the context menus for the rule-data grids and trees, and supplies the enumerators that
 * fill three dynamic submenus. WireContextMenus creates a few commands itself and places them,
 * along with existing command fields (clipboard, add, edit, remove), into many ContextCommandSet
 * menus, one per kind of selected row or tab, and stores each menu in a field. The change-state
 * and change-policy submenus are DynamicCommandSet objects bound to EnumerateStateCommands,
 * EnumerateURMPolicies and EnumerateURMBuiltinPolicies. These read the current selection, the
 * active tab page and the m_config policy list, and yield newly built SimpleCommand entries. Each
 * menu stores the reference a command field holds when WireContextMenus runs, so those fields have
 * to be set before it is called.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using AM;
using AM.Dialogs;
using AM.Language;
using AMConsole.Helper_Classes;
using AMConsole.Help;
using AMConsole.Properties;
using UIFramework;
using UIFramework.Ribbons.Command;
using UIFramework.Controllers;
using Resources = AMConsole.Properties.Resources;

namespace AMConsole.Controllers
{
    public partial class AMURMDataViewController : BaseGridViewController, ISetItemFocus, AMConsole.Help.IHelpTopicSource, IGridUpdateHelper, IACEventDragDropHandler
    {
        /// <summary>
        /// Assigns every menu field in one pass. Many menus hold the same command instances, so a
        /// change made to one shared command object shows up in each menu that contains it.
        /// </summary>
        private void WireContextMenus()
        {
            // The checkable replace-environment-variables command starts unchecked (false) and
            // runs OnReplaceEnvVars. It is created before the file, folder and self-elevation
            // file/folder menus that add it, so they receive this new instance rather than
            // whatever the field held before.
            contextReplaceEnvVars = new CheckCommand(Phrase.ContextReplaceEnvVars, false, new EventHandler<CommandExecuteEventArgs>(this.OnReplaceEnvVars));
            // The set's id is the runtime type name plus a suffix, for example
            // "AMURMDataViewControllercmdChangeState" for this class. Its entries come from
            // EnumerateStateCommands each time the set is enumerated.
            cmdChangeState = new DynamicCommandSet(this.GetType().Name + "cmdChangeState",
                new EnumeratorCallback(this.EnumerateStateCommands), true);
            cmdChangeState.Caption = Resources.ContextChangeState;

            // Groups the four self-elevation add commands under one captioned submenu, keyed by
            // type name plus "ccs".
            var cmdSEAdd = new ContextCommandSet(this.GetType().Name + "ccs") { Caption = Resources.SelfElevationContextCommandAdd };
            cmdSEAdd.Add(cmdAddSEFile);
            cmdSEAdd.Add(cmdAddSEFolder);
            cmdSEAdd.Add(cmdAddSESignature);
            cmdSEAdd.Add(cmdAddSEGroup);

            // Puts the control panel applet add command under the Phrase.ContextMenuAdd caption.
            var cmdComponentsAdd = new ContextCommandSet(this.GetType().Name + "ccsComponentsAdd") { Caption = Phrase.ContextMenuAdd };
            cmdComponentsAdd.Add(cmdAddURMControlPanelApplet);

            // The self-elevation menus use fixed ids rather than the type-name prefix. Each begins
            // with the same clipboard commands and four self-elevation add commands and differs
            // only in what follows. This one has nothing after that prefix.
            selfElevationAddContextMenu = new ContextCommandSet("CCSSelfElevation");
            selfElevationAddContextMenu.AddRange(new CommandNode[] { cutCommand, copyCommand, pasteCommand, new CommandSeparator(), cmdAddSEFile, cmdAddSEFolder, cmdAddSESignature, cmdAddSEGroup });

            // Adds the generic self-elevation edit command and remove, each behind its own
            // separator.
            selfElevationEditContextMenu = new ContextCommandSet("CSSSelfElevationEdit");
            selfElevationEditContextMenu.AddRange(new CommandNode[] { cutCommand, copyCommand, pasteCommand, new CommandSeparator(), cmdAddSEFile, cmdAddSEFolder, cmdAddSESignature, cmdAddSEGroup });
            selfElevationEditContextMenu.Add(new CommandSeparator());
            selfElevationEditContextMenu.Add(cmdEditSelfElevationItem);
            selfElevationEditContextMenu.Add(new CommandSeparator());
            selfElevationEditContextMenu.Add(cmdRemoveURMItem);

            // Same as the edit menu, plus the replace-environment-variables toggle ahead of the
            // edit command.
            selfElevationFileFolderContextMenu = new ContextCommandSet("CSSSelfElevationFileFolderEdit");
            selfElevationFileFolderContextMenu.AddRange(new CommandNode[] { cutCommand, copyCommand, pasteCommand, new CommandSeparator(), cmdAddSEFile, cmdAddSEFolder, cmdAddSESignature, cmdAddSEGroup });
            selfElevationFileFolderContextMenu.Add(new CommandSeparator());
            selfElevationFileFolderContextMenu.Add(contextReplaceEnvVars);
            selfElevationFileFolderContextMenu.Add(cmdEditSelfElevationItem);
            selfElevationFileFolderContextMenu.Add(new CommandSeparator());
            selfElevationFileFolderContextMenu.Add(cmdRemoveURMItem);

            // Uses rescan and the signature-specific edit command in place of the generic edit
            // command.
            selfElevationSignatureContextMenu = new ContextCommandSet("CSSSelfElevationSignatureEdit");
            selfElevationSignatureContextMenu.AddRange(new CommandNode[] { cutCommand, copyCommand, pasteCommand, new CommandSeparator(), cmdAddSEFile, cmdAddSEFolder, cmdAddSESignature, cmdAddSEGroup });
            selfElevationSignatureContextMenu.Add(new CommandSeparator());
            selfElevationSignatureContextMenu.Add(rescanSignatureCommand);
            selfElevationSignatureContextMenu.Add(cmdEditSelfElevationSignature);
            selfElevationSignatureContextMenu.Add(new CommandSeparator());
            selfElevationSignatureContextMenu.Add(cmdRemoveURMItem);

            // Offers no edit entry, only remove after the shared prefix.
            selfElevationGroupEditContextMenu = new ContextCommandSet("CSSSelfElevationGroupEdit");
            selfElevationGroupEditContextMenu.AddRange(new CommandNode[] { cutCommand, copyCommand, pasteCommand, new CommandSeparator(), cmdAddSEFile, cmdAddSEFolder, cmdAddSESignature, cmdAddSEGroup});
            selfElevationGroupEditContextMenu.Add(new CommandSeparator());
            selfElevationGroupEditContextMenu.Add(cmdRemoveURMItem);

            // Has the same layout as the group menu: the add and clipboard prefix, then remove,
            // with no edit or rescan entry.
            selfElevationMultiSelectContextMenu = new ContextCommandSet("CSSSelfElevationMultiSelectEdit");
            selfElevationMultiSelectContextMenu.AddRange(new CommandNode[] { cutCommand, copyCommand, pasteCommand, new CommandSeparator(), cmdAddSEFile, cmdAddSEFolder, cmdAddSESignature, cmdAddSEGroup });
            selfElevationMultiSelectContextMenu.Add(new CommandSeparator());
            selfElevationMultiSelectContextMenu.Add(cmdRemoveURMItem);

            // The general and basic menus share the URM add prefix. Only basicContextMenu appends
            // a separator and the remove command.
            generalContextMenu = new ContextCommandSet(this.GetType().Name + "generalContextMenu");
            generalContextMenu.AddRange(new CommandNode[] { cutCommand, copyCommand, pasteCommand, new CommandSeparator(), cmdAddURMFile, cmdAddURMFolder, cmdAddURMSignature, cmdAddURMAppGroup });

            basicContextMenu = new ContextCommandSet(this.GetType().Name + "basicContextMenu");
            basicContextMenu.AddRange(new CommandNode[] { cutCommand, copyCommand, pasteCommand, new CommandSeparator(), cmdAddURMFile, cmdAddURMFolder, cmdAddURMSignature, cmdAddURMAppGroup });
            basicContextMenu.AddRange(new CommandNode[] { new CommandSeparator(), cmdRemoveURMItem });

            // Offers two handlers for dropped or pasted content: add it as files
            // (OnPasteSpecialFiles) or as signatures (OnPasteSpecialSignatures).
            m_contextMenuDragDropSpecial = new ContextCommandSet(this.GetType().Name + "pasteSpecial");
            m_contextMenuDragDropSpecial.Add(new SimpleCommand(Phrase.ContextAddFile, OnPasteSpecialFiles));
            m_contextMenuDragDropSpecial.Add(new SimpleCommand(Phrase.ContextAddSignature, OnPasteSpecialSignatures));

            // Created here, after the change-state set, because the multi-select, file, signature
            // and folder menus below add it. Its entries come from EnumerateURMPolicies.
            cmdChangePolicy = new DynamicCommandSet(this.GetType().Name + "cmdChangePolicy",
                new EnumeratorCallback(this.EnumerateURMPolicies), true);
            cmdChangePolicy.Caption = Phrase.ContextChangePolicy;

            // For several selected application rows. It offers state and policy submenus but no
            // per-type edit command.
            multiselectApplicationGridMenu = new ContextCommandSet(this.GetType().Name + "multiselectApplicationGridMenu");
            multiselectApplicationGridMenu.AddRange(new CommandNode[] { cutCommand, copyCommand, pasteCommand, new CommandSeparator(), cmdAddURMFile, cmdAddURMFolder, cmdAddURMSignature, cmdAddURMAppGroup });
            multiselectApplicationGridMenu.Add(new CommandSeparator());
            multiselectApplicationGridMenu.Add(cmdChangeState);
            multiselectApplicationGridMenu.Add(cmdChangePolicy);
            multiselectApplicationGridMenu.AddRange(new CommandNode[] { new CommandSeparator(), cmdRemoveURMItem });

            // Holds the toggle, the file editor, and both dynamic submenus between separators,
            // followed by remove.
            fileContextMenu = new ContextCommandSet(this.GetType().Name + "fileContextMenu");
            fileContextMenu.AddRange(new CommandNode[] { cutCommand, copyCommand, pasteCommand, new CommandSeparator(), cmdAddURMFile, cmdAddURMFolder, cmdAddURMSignature, cmdAddURMAppGroup });
            fileContextMenu.Add(new CommandSeparator());
            fileContextMenu.Add(contextReplaceEnvVars);
            fileContextMenu.Add(editURMFileCommand);
            fileContextMenu.Add(cmdChangeState);
            fileContextMenu.Add(cmdChangePolicy);
            fileContextMenu.Add(new CommandSeparator());
            fileContextMenu.Add(cmdRemoveURMItem);

            // Same shape as the file menu, with rescan and the signature editor in place of the
            // toggle and file editor.
            signatureContextMenu = new ContextCommandSet(this.GetType().Name + "signatureContextMenu");
            signatureContextMenu.AddRange(new CommandNode[] { cutCommand, copyCommand, pasteCommand, new CommandSeparator(), cmdAddURMFile, cmdAddURMFolder, cmdAddURMSignature, cmdAddURMAppGroup });
            signatureContextMenu.Add(new CommandSeparator());
            signatureContextMenu.Add(rescanSignatureCommand);
            signatureContextMenu.Add(editURMSignatureCommand);
            signatureContextMenu.Add(cmdChangeState);
            signatureContextMenu.Add(cmdChangePolicy);
            signatureContextMenu.Add(new CommandSeparator());
            signatureContextMenu.Add(cmdRemoveURMItem);

            // Same shape as the file menu, with the folder editor.
            folderContextMenu = new ContextCommandSet(this.GetType().Name + "folderContextMenu");
            folderContextMenu.AddRange(new CommandNode[] { cutCommand, copyCommand, pasteCommand, new CommandSeparator(), cmdAddURMFile, cmdAddURMFolder, cmdAddURMSignature, cmdAddURMAppGroup });
            folderContextMenu.Add(new CommandSeparator());
            folderContextMenu.Add(contextReplaceEnvVars);
            folderContextMenu.Add(editURMFolderCommand);
            folderContextMenu.Add(cmdChangeState);
            folderContextMenu.Add(cmdChangePolicy);
            folderContextMenu.Add(new CommandSeparator());
            folderContextMenu.Add(cmdRemoveURMItem);

            // Application groups get the change-state submenu but not the change-policy one.
            appGroupContextMenu = new ContextCommandSet(this.GetType().Name + "appGroupMenu");
            appGroupContextMenu.AddRange(new CommandNode[] { cutCommand, copyCommand, pasteCommand, new CommandSeparator(), cmdAddURMFile, cmdAddURMFolder, cmdAddURMSignature, cmdAddURMAppGroup });
            appGroupContextMenu.Add(new CommandSeparator());
            appGroupContextMenu.Add(cmdChangeState);
            appGroupContextMenu.Add(new CommandSeparator());
            appGroupContextMenu.Add(cmdRemoveURMItem);

            // The components tab menus drop the URM add commands and offer only the control panel
            // applet add after the clipboard entries.
            componentsGeneralContextMenu = new ContextCommandSet(this.GetType().Name + "componentsGeneralContextMenu");
            componentsGeneralContextMenu.AddRange(new CommandNode[] { cutCommand, copyCommand, pasteCommand, new CommandSeparator() });
            componentsGeneralContextMenu.Add(cmdAddURMControlPanelApplet);

            // Shares the Phrase.ContextChangePolicy caption with cmdChangePolicy, but its entries
            // come from EnumerateURMBuiltinPolicies, which depends on the active tab.
            cmdChangeBuiltinPolicy = new DynamicCommandSet(this.GetType().Name + "cmdChangeBuiltinPolicy",
                new EnumeratorCallback(this.EnumerateURMBuiltinPolicies), true);
            cmdChangeBuiltinPolicy.Caption = Phrase.ContextChangePolicy;

            // Adds the applet editor and the builtin-policy submenu before remove.
            controlPanelAppletContextMenu = new ContextCommandSet(this.GetType().Name + "controlPanelAppletContextMenu");
            controlPanelAppletContextMenu.AddRange(new CommandNode[] { cutCommand, copyCommand, pasteCommand, new CommandSeparator() });
            controlPanelAppletContextMenu.Add(cmdAddURMControlPanelApplet);
            controlPanelAppletContextMenu.Add(editURMWellKnownControlPanelApplet);
            controlPanelAppletContextMenu.Add(cmdChangeBuiltinPolicy);
            controlPanelAppletContextMenu.Add(new CommandSeparator());
            controlPanelAppletContextMenu.Add(cmdRemoveURMItem);

            // Offers only the clipboard commands and the four system-control add commands.
            systemControlEmptyMenu = new ContextCommandSet(this.GetType().Name + "systemControlEmptyMenu");
            systemControlEmptyMenu.AddRange(new CommandNode[] { cutCommand, copyCommand, pasteCommand, new CommandSeparator() });
            systemControlEmptyMenu.Add(cmdAddApplicationControlItem);
            systemControlEmptyMenu.Add(cmdAddServiceControlItem);
            systemControlEmptyMenu.Add(cmdAddEventLogControlItem);
            systemControlEmptyMenu.Add(cmdAddProcessTerminationControlItem);


            // Extends the empty menu with edit, builtin policy and remove, all after a single
            // separator.
            systemControlSingleSelectMenu = new ContextCommandSet(this.GetType().Name + "systemControlSingleSelectMenu");
            systemControlSingleSelectMenu.AddRange(new CommandNode[] { cutCommand, copyCommand, pasteCommand, new CommandSeparator() });
            systemControlSingleSelectMenu.Add(cmdAddApplicationControlItem);
            systemControlSingleSelectMenu.Add(cmdAddServiceControlItem);
            systemControlSingleSelectMenu.Add(cmdAddEventLogControlItem);
            systemControlSingleSelectMenu.Add(cmdAddProcessTerminationControlItem);
            systemControlSingleSelectMenu.Add(new CommandSeparator());
            systemControlSingleSelectMenu.Add(cmdEditSystemControlItem);
            systemControlSingleSelectMenu.Add(cmdChangeBuiltinPolicy);
            systemControlSingleSelectMenu.Add(cmdRemoveURMItem);

            // Like the single-select menu but without edit.
            systemControlMultiSelectMenu = new ContextCommandSet(this.GetType().Name + "systemControlMultiSelectMenu");
            systemControlMultiSelectMenu.AddRange(new CommandNode[] { cutCommand, copyCommand, pasteCommand, new CommandSeparator() });
            systemControlMultiSelectMenu.Add(cmdAddApplicationControlItem);
            systemControlMultiSelectMenu.Add(cmdAddServiceControlItem);
            systemControlMultiSelectMenu.Add(cmdAddEventLogControlItem);
            systemControlMultiSelectMenu.Add(cmdAddProcessTerminationControlItem);
            systemControlMultiSelectMenu.Add(new CommandSeparator());
            systemControlMultiSelectMenu.Add(cmdChangeBuiltinPolicy);
            systemControlMultiSelectMenu.Add(cmdRemoveURMItem);
        }

        /// <summary>
        /// This is an iterator, so its body runs only when the dynamic set walks it, and it reads
        /// m_config at that moment. Each entry gets a new Guid id, so ids change on every
        /// enumeration. The policy object is handed to the command together with OnChangePolicy.
        /// </summary>
        private IEnumerator EnumerateURMPolicies()
        {
            // The builtin elevate entry is listed first, and only when this fixed-key lookup
            // returns non-null.
            URMPolicy builtinElevatePolicy = m_config.URMPolicies["516A5D5B-685C-49C3-A4FC-3A54BF6CC392\\BUILTINADMIN"];
            if (builtinElevatePolicy != null)
                yield return new SimpleCommand(Guid.NewGuid().ToString(), Phrase.BuiltinElevate, OnChangePolicy, true, builtinElevatePolicy); // ValroTro policies can't be made in the UI

            // The builtin restrict entry is checked the same way and comes second.
            URMPolicy builtinRestrictPolicy = m_config.URMPolicies["516A5D5B-685C-49C3-A4FC-3A54BF6CC392\\BUILTINADMINRESTRICT"];
            if (builtinRestrictPolicy != null)
                yield return new SimpleCommand(Guid.NewGuid().ToString(), Phrase.BuiltinRestrict, OnChangePolicy, true, builtinRestrictPolicy); // ValroTro policies can't be made in the UI

            // Only UserDefined policies are listed, in collection order. For example, if the two
            // builtin entries are not UserDefined, a config holding them plus user policies "A"
            // and "B" yields Elevate, Restrict, A, B.
            foreach (URMPolicy policy in m_config.URMPolicies)
            {
                if (policy.PolicyType == URMPolicyType.UserDefined)
                    yield return new SimpleCommand(Guid.NewGuid().ToString(), policy.Name, OnChangePolicy, true, policy);
            }
        }

        /// <summary>
        /// The entries depend on the selected tab page. The components tab gets Elevate and
        /// Restrict, the system controls tab is handled below, and any other tab yields nothing.
        /// </summary>
        private IEnumerator EnumerateURMBuiltinPolicies()
        {
            if (m_view.TabControl.SelectedTabPage == m_view.tabURMComponents)
            {
                yield return new SimpleCommand(Guid.NewGuid().ToString(), Phrase.BuiltinElevate, new EventHandler<CommandExecuteEventArgs>(OnChangeToBuiltinElevatePolicy)); 
                yield return new SimpleCommand(Guid.NewGuid().ToString(), Phrase.BuiltinRestrict, new EventHandler<CommandExecuteEventArgs>(OnChangeToBuiltinRestrictPolicy));
            }
            else if (m_view.TabControl.SelectedTabPage == m_view.tabSystemControls)
            {
                // Restrict is offered on the system controls tab whatever is selected.
                yield return new SimpleCommand(Guid.NewGuid().ToString(), Phrase.BuiltinRestrict, new EventHandler<CommandExecuteEventArgs>(OnChangeToBuiltinRestrictPolicy));

                List<RuleItem> items;
                GetSystemControlSelectedItems(out items);

                // The two flags record whether the selection holds ProcessTerminationControl
                // items, other rule items, or both.
                bool PTItem = false;
                bool otherItem = false;
                foreach (RuleItem rule in items)
                {
                    if (rule is ProcessTerminationControl)
                        PTItem = true;
                    else
                        otherItem = true;
                }

                // only allow PT items to be Restricted or Default
                if (PTItem && !otherItem)
                {
                    // Reached only when every selected item is a ProcessTerminationControl. For
                    // two such items, the submenu reads Restrict, Default.
                    yield return new SimpleCommand(Guid.NewGuid().ToString(), Phrase.BuiltinDefault, new EventHandler<CommandExecuteEventArgs>(OnChangeToBuiltinDefaultPolicy));
                }
                // Other system control types cannot restricted or set to default
                else if (!PTItem && otherItem)
                {
                    // Reached only when no selected item is a ProcessTerminationControl. A mixed
                    // selection, or an empty one where both flags stay false, gets neither extra
                    // entry and shows Restrict alone.
                    yield return new SimpleCommand(Guid.NewGuid().ToString(), Phrase.BuiltinElevate, new EventHandler<CommandExecuteEventArgs>(OnChangeToBuiltinElevatePolicy));
                }
            }
        }

        /// <summary>
        /// This is an iterator, run when the change-state set is enumerated, so it reads the
        /// selection at that time. If the list is null or empty, nothing is yielded.
        /// </summary>
        private IEnumerator EnumerateStateCommands()
        {
            List<URMRuleItem> ruleItems;
            GetSelectedItems(out ruleItems);

            if (ruleItems != null)
            {
                if (ruleItems.Count == 1)
                {
                    URMRuleItem item = ruleItems[0];
                    // For a single row, the one entry is a toggle. An enabled item shows
                    // Resources.Disable and passes false, and a disabled one shows
                    // Resources.Enable and passes true.
                    yield return new SimpleCommand(Guid.NewGuid().ToString(), item.Application.Enabled ? Resources.Disable : Resources.Enable,
                        OnChangeState, true, (!item.Application.Enabled));
                }
                else if (ruleItems.Count > 1)
                {
                    // For several rows, both choices are offered because their states may differ.
                    // Enable passes true and Disable passes false to OnChangeState.
                    yield return new SimpleCommand(Guid.NewGuid().ToString(), Resources.Enable, OnChangeState, true, true);
                    yield return new SimpleCommand(Guid.NewGuid().ToString(), Resources.Disable, OnChangeState, true, false);
                }
            }
        }
    }
}
