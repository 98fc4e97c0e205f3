/*
 * Builds the rule-set section of a configuration comparison tree by walking the group, user,
 * device, scripted and process rules of two loaded configurations, ConfigComparison._config1 and
 * ConfigComparison._config2, and appending a TreeList node for each difference. Each reported
 * difference gets a fresh Guid that serves as the node's tag and as Item1 of a row in the shared
 * ConfigComparison._modifiedItems list. In that row, Item2 holds a label, Item3 the config 1 value
 * and Item4 the config 2 value. Compare methods pair items that exist on both sides and diff them.
 * Add methods list every item of a rule that exists on one side only, with an inTwo flag choosing
 * added or removed wording. Header nodes are appended first and removed again when they end up
 * with no children and, where checked, no Tag, so only branches holding changes remain;
 * CompareRuleSets is the entry point.
 */
namespace AM.Controls.ConfigCompare
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using ValroTro.Aom.Generic;
    using DevExpress.XtraTreeList.Nodes;
    
    /// <summary>
    /// Holds no fields of its own. Every method reads and appends to static state held by
    /// ConfigComparison, so calls add to one shared tree and one shared row list instead of
    /// returning results.
    /// </summary>
    internal static class ConfigCompareRuleSets
    {
        /// <summary>
        /// Lists the files, folders, drives and signature files of an ApplicationGroup as one-sided
        /// leaves directly under parentNode, in that order, with no header node per kind. Any other
        /// RuleItem, and null, is ignored because the as-cast yields null. When inTwo is true the
        /// entries are labelled as added; when it is false they are labelled as removed.
        /// </summary>
        internal static void AddRuleItem(RuleItem item, TreeListNode parentNode, bool inTwo)
        {
            var appGroupItem = item as ApplicationGroup;
            if (appGroupItem != null)
            {
                // The four collections share parentNode, so their leaves sit side by side and only
                // the row wording tells files, folders, drives and signatures apart.
                AddFileCollection(appGroupItem.Files, parentNode, inTwo);
                AddFolderCollection(appGroupItem.Folders, parentNode, inTwo);
                AddDriveCollection(appGroupItem.Drives, parentNode, inTwo);
                AddSignatureCollection(appGroupItem.SignatureFiles, parentNode, inTwo);
            }
        }

        /// <summary>
        /// Entry point for the rule-set section. It appends a root node, then one category node per
        /// rule kind in the order groups, users, devices, scripted, process. Each category is
        /// filled by its Compare method and removed again if that method left it childless. The
        /// root is removed last, so a comparison with no rule differences leaves nothing of this
        /// section in the tree. These removals check only children, not Tag, because the category
        /// nodes are never tagged.
        /// </summary>
        internal static void CompareRuleSets()
        {
            var ruleSetsNode = ConfigComparison.TreelistCompare.AppendNode(new object[] { ConfigComparerDescriptions.RuleSetsNodeValue });
            var groupRulesTreeNode = ConfigComparison.TreelistCompare.AppendNode(new object[] { ConfigComparerDescriptions.GroupsNodeValue }, ruleSetsNode);
            CompareGroupRules(groupRulesTreeNode);
            // The pruning has to come after the fill, because the category node must exist as the
            // parent while the Compare method appends to it.
            if (!groupRulesTreeNode.Nodes.Any())
            {
                groupRulesTreeNode.Remove();
            }

            var userRuleTreeNode = ConfigComparison.TreelistCompare.AppendNode(new object[] { ConfigComparerDescriptions.UsersNodeValue }, ruleSetsNode);
            CompareUserRules(userRuleTreeNode);
            if (!userRuleTreeNode.Nodes.Any())
            {
                userRuleTreeNode.Remove();
            }

            var deviceRuleTreeNode = ConfigComparison.TreelistCompare.AppendNode(new object[] { ConfigComparerDescriptions.DeviceNodeValue }, ruleSetsNode);
            CompareDeviceRules(deviceRuleTreeNode);
            if (!deviceRuleTreeNode.Nodes.Any())
            {
                deviceRuleTreeNode.Remove();
            }

            var scriptedNode = ConfigComparison.TreelistCompare.AppendNode(new object[] { ConfigComparerDescriptions.ScriptedNodeValue }, ruleSetsNode);
            CompareScriptedRules(scriptedNode);
            if (!scriptedNode.Nodes.Any())
            {
                scriptedNode.Remove();
            }

            var processNode = ConfigComparison.TreelistCompare.AppendNode(new object[] { ConfigComparerDescriptions.ProcessNodeValue }, ruleSetsNode);
            CompareProcessRules(processNode);
            if (!processNode.Nodes.Any())
            {
                processNode.Remove();
            }

            // Checked only after all five categories have been pruned. If it ran earlier, a root
            // whose categories all end up empty would stay in the tree.
            if (!ruleSetsNode.Nodes.Any())
            {
                ruleSetsNode.Remove();
            }
        }

        /// <summary>
        /// One-sided listing of application group references. Each reference becomes a leaf under
        /// parentNode showing its Path. When inTwo is false its row is labelled
        /// GroupCollectionRemoved; when inTwo is true it is labelled GroupCollectionAdded. An empty
        /// dictionary adds nothing, which lets the caller prune parentNode.
        /// </summary>
        private static void AddApplicationGroupCollection(ApplicationGroupReferenceDictionary applications, TreeListNode parentNode, bool inTwo)
        {
            foreach (var application in applications)
            {
                // A new Guid per entry gives each leaf its own row. Rows sharing one Guid attach
                // to the same node, as happens in AddComponents.
                var changeId = Guid.NewGuid();
                ConfigComparison.TreelistCompare.AppendNode(new object[] { application.Path }, parentNode, changeId);
                // This row layout is shared by every one-sided entry in this file. Item2 is empty,
                // and the ternaries put the wording in Item3 for a config 1 only item or in Item4
                // for a config 2 only item, leaving the other column as an empty string. Example:
                // inTwo false gives (id, "", GroupCollectionRemoved, "").
                ConfigComparison._modifiedItems.Add(new Tuple<Guid, string, object, object>(changeId, string.Empty, inTwo ? string.Empty : ConfigComparerDescriptions.GroupCollectionRemoved, inTwo ? ConfigComparerDescriptions.GroupCollectionAdded : string.Empty));
            }
        }

        /// <summary>
        /// Lists the user-rights application entries of a one-sided rule as leaves directly under
        /// parentNode, in the order files, folders, signatures, application groups. There is no
        /// sub-header per kind here, unlike CompareApplications. Each leaf shows the wrapped
        /// Application.Path. The wording pairs are File, Folder, FileHash and Group, added or
        /// removed. inTwo defaults to true, but the only caller in this file passes it explicitly.
        /// </summary>
        private static void AddApplications(URMRules rule, TreeListNode parentNode, bool inTwo = true)
        {
            foreach (var application in rule.URMFiles)
            {
                if (rule.URMFiles.Any(a => a.Application.Path.Equals(application.Application.Path)))
                {
                    var changeId = Guid.NewGuid();
                    ConfigComparison.TreelistCompare.AppendNode(new object[] { application.Application.Path }, parentNode, changeId);
                    ConfigComparison._modifiedItems.Add(new Tuple<Guid, string, object, object>(changeId, string.Empty, inTwo ? string.Empty : ConfigComparerDescriptions.FileRemoved, inTwo ? ConfigComparerDescriptions.FileAdded : string.Empty));
                }
            }

            foreach (var application in rule.URMFolders)
            {
                if (rule.URMFolders.Any(a => a.Application.Path.Equals(application.Application.Path)))
                {
                    var changeId = Guid.NewGuid();
                    ConfigComparison.TreelistCompare.AppendNode(new object[] { application.Application.Path }, parentNode, changeId);
                    ConfigComparison._modifiedItems.Add(new Tuple<Guid, string, object, object>(changeId, string.Empty, inTwo ? string.Empty : ConfigComparerDescriptions.FolderRemoved, inTwo ? ConfigComparerDescriptions.FolderAdded : string.Empty));
                }
            }

            foreach (var application in rule.URMSignatures)
            {
                if (rule.URMSignatures.Any(a => a.Application.Path.Equals(application.Application.Path)))
                {
                    var changeId = Guid.NewGuid();
                    ConfigComparison.TreelistCompare.AppendNode(new object[] { application.Application.Path }, parentNode, changeId);
                    ConfigComparison._modifiedItems.Add(new Tuple<Guid, string, object, object>(changeId, string.Empty, inTwo ? string.Empty : ConfigComparerDescriptions.FileHashRemoved, inTwo ? ConfigComparerDescriptions.FileHashAdded : string.Empty));
                }
            }

            foreach (var application in rule.URMApplicationGroups)
            {
                if (rule.URMApplicationGroups.Any(a => a.Application.Path.Equals(application.Application.Path)))
                {
                    var changeId = Guid.NewGuid();
                    ConfigComparison.TreelistCompare.AppendNode(new object[] { application.Application.Path }, parentNode, changeId);
                    ConfigComparison._modifiedItems.Add(new Tuple<Guid, string, object, object>(changeId, string.Empty, inTwo ? string.Empty : ConfigComparerDescriptions.GroupRemoved, inTwo ? ConfigComparerDescriptions.GroupAdded : string.Empty));
                }
            }
        }

        /// <summary>
        /// Lists every URL redirection entry of a one-sided group rule under a new BrowserControl
        /// header appended to parentNode. The entries use the FileRemoved and FileAdded wording,
        /// not the BrowserControl wording that CompareBrowserControls uses. The header is removed
        /// when no entry was added.
        /// </summary>
        private static void AddBrowserControl(GroupRule browserControlRule, TreeListNode parentNode, bool inTwo)
        {
            var redirectsNode = ConfigComparison.TreelistCompare.AppendNode(new object[] { ConfigComparerDescriptions.BrowserControlNode }, parentNode);
            foreach (var control in browserControlRule.URLRedirectionURLs)
            {
                var changeId = Guid.NewGuid();
                // Each leaf shows the redirection entry's Path and is tagged with its own
                // changeId.
                ConfigComparison.TreelistCompare.AppendNode(new object[] { control.Path }, redirectsNode, changeId);
                ConfigComparison._modifiedItems.Add(new Tuple<Guid, string, object, object>(changeId, string.Empty, inTwo ? string.Empty : ConfigComparerDescriptions.FileRemoved, inTwo ? ConfigComparerDescriptions.FileAdded : string.Empty));
            }

            if (!redirectsNode.Nodes.Any() && redirectsNode.Tag == null)
            {
                redirectsNode.Remove();
            }
        }

        /// <summary>
        /// Records a one-sided rule's control-panel applet settings as rows only; no child nodes
        /// are appended. All applets share a single changeGuid, so they show as one group of rows
        /// on parentNode. Item2 holds the applet Description. The Enabled state goes to the side
        /// that has the rule, and the other side gets false. Example: an applet with Enabled true
        /// in a config 1 only rule (inTwo false) gives (guid, description, true, false); in a
        /// config 2 only rule it gives (guid, description, false, true).
        /// </summary>
        private static void AddComponents(URMRules rule, TreeListNode parentNode, bool inTwo)
        {
            // Generated once, before the loop, so every applet of this rule shares it.
            var changeGuid = Guid.NewGuid();
            foreach (var component in rule.URMWellKnownControlPanelApplets)
            {
                ConfigComparison._modifiedItems.Add(new Tuple<Guid, string, object, object>(changeGuid, component.Application.Description, !inTwo && component.Application.Enabled, inTwo ? component.Application.Enabled : false));
            }

            // parentNode is tagged only when at least one applet was recorded. The node never gets
            // children here, so this Tag alone keeps AddPrivilegeManagement from pruning it. With
            // no applets the node stays untagged and is removed.
            if (ConfigComparison._modifiedItems.Any(a => a.Item1.Equals(changeGuid)))
            {
                parentNode.Tag = changeGuid;
            }
        }

        /// <summary>
        /// Lists each drive as a one-sided leaf showing its Path. inTwo chooses between
        /// DriveRemoved and DriveAdded wording. An empty collection adds nothing.
        /// </summary>
        internal static void AddDriveCollection(DriveCollection drives, TreeListNode parentNode, bool inTwo)
        {
            foreach (var drive in drives)
            {
                var changeId = Guid.NewGuid();
                ConfigComparison.TreelistCompare.AppendNode(new object[] { drive.Path }, parentNode, changeId);
                ConfigComparison._modifiedItems.Add(new Tuple<Guid, string, object, object>(changeId, string.Empty, inTwo ? string.Empty : ConfigComparerDescriptions.DriveRemoved, inTwo ? ConfigComparerDescriptions.DriveAdded : string.Empty));
            }
        }

        /// <summary>
        /// Builds the executable-control branch for a rule that exists in only one configuration:
        /// ExecutableControl, then Accessible and Prohibited, each holding Folder, File, Drive,
        /// Signature and application group reference headers. These headers are filled by the
        /// one-sided Add methods. Unlike CompareExecutableControls, no SecurityLevel row is
        /// recorded. In this signature inTwo comes before parentNode, the reverse of
        /// AddPrivilegeManagement.
        /// </summary>
        private static void AddExecutableControl(Rule rule, bool inTwo, TreeListNode parentNode)
        {
            // All three upper nodes are appended before their contents are known. They are pruned
            // at the end, bottom-up.
            var execControlNode = ConfigComparison.TreelistCompare.AppendNode(new object[] { ConfigComparerDescriptions.ExecutableControlNodeValue }, parentNode);
            var accessibleNode = ConfigComparison.TreelistCompare.AppendNode(new object[] { ConfigComparerDescriptions.AccessibleNodeValue }, execControlNode);
            var prohibitedNode = ConfigComparison.TreelistCompare.AppendNode(new object[] { ConfigComparerDescriptions.ProhibitedNodeValue }, execControlNode);
            // Each leaf header is filled and pruned straight away. The later checks on Accessible
            // and Prohibited depend on these removals having already happened.
            var accessibleFolderNode = ConfigComparison.TreelistCompare.AppendNode(new object[] { ConfigComparerDescriptions.FolderNodeValue }, accessibleNode);
            AddFolderCollection(rule.AccessibleFolders, accessibleFolderNode, inTwo);
            if (!accessibleFolderNode.Nodes.Any())
            {
                accessibleFolderNode.Remove();
            }

            var accessibleFileNode = ConfigComparison.TreelistCompare.AppendNode(new object[] { ConfigComparerDescriptions.FileNodeValue }, accessibleNode);
            AddFileCollection(rule.AccessibleFiles, accessibleFileNode, inTwo);
            if (!accessibleFileNode.Nodes.Any())
            {
                accessibleFileNode.Remove();
            }

            var accessibleDriveNode = ConfigComparison.TreelistCompare.AppendNode(new object[] { ConfigComparerDescriptions.DriveNodeValue }, accessibleNode);
            AddDriveCollection(rule.AccessibleDrives, accessibleDriveNode, inTwo);
            if (!accessibleDriveNode.Nodes.Any())
            {
                accessibleDriveNode.Remove();
            }

            var accessibleSigFilesNode = ConfigComparison.TreelistCompare.AppendNode(new object[] { ConfigComparerDescriptions.SignatureNodeValue }, accessibleNode);
            AddSignatureCollection(rule.AccessibleSignatures, accessibleSigFilesNode, inTwo);
            if (!accessibleSigFilesNode.Nodes.Any())
            {
                accessibleSigFilesNode.Remove();
            }

            var accessibleAppGroupNode = ConfigComparison.TreelistCompare.AppendNode(new object[] { ConfigComparerDescriptions.AppGroupReferenceNodeValue }, accessibleNode);
            AddApplicationGroupCollection(rule.AccessibleApplicationGroups, accessibleAppGroupNode, inTwo);
            if (!accessibleAppGroupNode.Nodes.Any())
            {
                accessibleAppGroupNode.Remove();
            }

            // The Prohibited side repeats the Accessible sequence with the Prohibited collections,
            // in the same header order.
            var prohibitedFolderNode = ConfigComparison.TreelistCompare.AppendNode(new object[] { ConfigComparerDescriptions.FolderNodeValue }, prohibitedNode);
            AddFolderCollection(rule.ProhibitedFolders, prohibitedFolderNode, inTwo);
            if (!prohibitedFolderNode.Nodes.Any())
            {
                prohibitedFolderNode.Remove();
            }

            var prohibitedFileNode = ConfigComparison.TreelistCompare.AppendNode(new object[] { ConfigComparerDescriptions.FileNodeValue }, prohibitedNode);
            AddFileCollection(rule.ProhibitedFiles, prohibitedFileNode, inTwo);
            if (!prohibitedFileNode.Nodes.Any())
            {
                prohibitedFileNode.Remove();
            }

            var prohibitedDriveNode = ConfigComparison.TreelistCompare.AppendNode(new object[] { ConfigComparerDescriptions.DriveNodeValue }, prohibitedNode);
            AddDriveCollection(rule.ProhibitedDrives, prohibitedDriveNode, inTwo);
            if (!prohibitedDriveNode.Nodes.Any())
            {
                prohibitedDriveNode.Remove();
            }

            var prohibitedSigFilesNode = ConfigComparison.TreelistCompare.AppendNode(new object[] { ConfigComparerDescriptions.SignatureNodeValue }, prohibitedNode);
            AddSignatureCollection(rule.ProhibitedSignatures, prohibitedSigFilesNode, inTwo);
            if (!prohibitedSigFilesNode.Nodes.Any())
            {
                prohibitedSigFilesNode.Remove();
            }

            var prohibitedAppGroupNode = ConfigComparison.TreelistCompare.AppendNode(new object[] { ConfigComparerDescriptions.AppGroupReferenceNodeValue }, prohibitedNode);
            AddApplicationGroupCollection(rule.ProhibitedApplicationGroups, prohibitedAppGroupNode, inTwo);
            if (!prohibitedAppGroupNode.Nodes.Any())
            {
                prohibitedAppGroupNode.Remove();
            }

            // Order matters here. Accessible and Prohibited are checked only after all their leaf
            // headers were pruned, and ExecutableControl only after both of them, so an empty
            // branch disappears level by level.
            if (!accessibleNode.Nodes.Any())
            {
                accessibleNode.Remove();
            }

            if (!prohibitedNode.Nodes.Any())
            {
                prohibitedNode.Remove();
            }

            if (!execControlNode.Nodes.Any())
            {
                execControlNode.Remove();
            }
        }

        /// <summary>
        /// Lists each file as a one-sided leaf showing its Path. inTwo chooses between FileRemoved
        /// and FileAdded wording.
        /// </summary>
        internal static void AddFileCollection(FileCollection files, TreeListNode parentNode, bool inTwo)
        {
            foreach (var file in files)
            {
                var changeId = Guid.NewGuid();
                ConfigComparison.TreelistCompare.AppendNode(new object[] { file.Path }, parentNode, changeId);
                ConfigComparison._modifiedItems.Add(new Tuple<Guid, string, object, object>(changeId, string.Empty, inTwo ? string.Empty : ConfigComparerDescriptions.FileRemoved, inTwo ? ConfigComparerDescriptions.FileAdded : string.Empty));
            }
        }

        /// <summary>
        /// Lists each folder as a one-sided leaf showing its Path. inTwo chooses between
        /// FolderRemoved and FolderAdded wording.
        /// </summary>
        internal static void AddFolderCollection(FolderCollection folders, TreeListNode parentNode, bool inTwo)
        {
            foreach (var folder in folders)
            {
                var changeId = Guid.NewGuid();
                ConfigComparison.TreelistCompare.AppendNode(new object[] { folder.Path }, parentNode, changeId);
                ConfigComparison._modifiedItems.Add(new Tuple<Guid, string, object, object>(changeId, string.Empty, inTwo ? string.Empty : ConfigComparerDescriptions.FolderRemoved, inTwo ? ConfigComparerDescriptions.FolderAdded : string.Empty));
            }
        }

        /// <summary>
        /// Builds the privilege-management branch for a one-sided rule. The four sub-headers,
        /// Applications, Components, SelfElevation and SystemControls, are appended up front and
        /// passed as parents to their Add methods. Each is then removed if it got neither children
        /// nor a Tag. The Tag check matters for Components, whose rows are attached to the node
        /// itself through its Tag rather than to child nodes.
        /// </summary>
        private static void AddPrivilegeManagement(Rule rule, TreeListNode parentNode, bool inTwo)
        {
            // All sub-headers are appended before any is filled, so their display order is fixed
            // by these lines, whichever of them survive.
            var privilegeNode = ConfigComparison.TreelistCompare.AppendNode(new object[] { ConfigComparerDescriptions.PrivilegeManagementNodeValue }, parentNode);
            var appsNode = ConfigComparison.TreelistCompare.AppendNode(new object[] { ConfigComparerDescriptions.ApplicationsNodeValue }, privilegeNode);
            var componentsNode = ConfigComparison.TreelistCompare.AppendNode(new object[] { ConfigComparerDescriptions.ComponentsNodeValue }, privilegeNode);
            var selfElevationNode = ConfigComparison.TreelistCompare.AppendNode(new object[] { ConfigComparerDescriptions.SelfElevation }, privilegeNode);
            var systemControlsNode = ConfigComparison.TreelistCompare.AppendNode(new object[] { ConfigComparerDescriptions.SystemControlsNodeValue }, privilegeNode);
            AddApplications(rule.UserRightsRules, appsNode, inTwo);
            if (!appsNode.Nodes.Any() && appsNode.Tag == null)
            {
                appsNode.Remove();
            }

            AddComponents(rule.UserRightsRules, componentsNode, inTwo);
            if (!componentsNode.Nodes.Any() && componentsNode.Tag == null)
            {
                componentsNode.Remove();
            }

            // AddSelfElevation appends its own tagged SelfElevation node, and its path leaves, as
            // children of selfElevationNode. This header is therefore kept whenever any of those
            // remain.
            AddSelfElevation(rule.SelfElevationRules, selfElevationNode, inTwo);
            if (!selfElevationNode.Nodes.Any() && selfElevationNode.Tag == null)
            {
                selfElevationNode.Remove();
            }

            AddSystemControls(rule.UserRightsRules, systemControlsNode, inTwo);
            if (!systemControlsNode.Nodes.Any() && systemControlsNode.Tag == null)
            {
                systemControlsNode.Remove();
            }

            // privilegeNode never gets a Tag, so only its children decide whether it stays.
            if (!privilegeNode.Nodes.Any())
            {
                ConfigComparison.TreelistCompare.Nodes.Remove(privilegeNode);
            }
        }

        /// <summary>
        /// One-sided listing of process-termination entries directly under parentNode: files first
        /// with File wording, then folders with Folder wording. Because the loop variable is typed
        /// SystemControl, foreach casts each element to that type.
        /// </summary>
        private static void AddProcessTerminationControls(URMRules rule, TreeListNode parentNode, bool inTwo)
        {
            foreach (SystemControl control in rule.URMProcessTerminationFiles)
            {
                var changeId = Guid.NewGuid();
                ConfigComparison.TreelistCompare.AppendNode(new object[] { control.Path }, parentNode, changeId);
                ConfigComparison._modifiedItems.Add(new Tuple<Guid, string, object, object>(changeId, string.Empty, inTwo ? string.Empty : ConfigComparerDescriptions.FileRemoved, inTwo ? ConfigComparerDescriptions.FileAdded : string.Empty));
            }

            foreach (SystemControl control in rule.URMProcessTerminationFolders)
            {
                var changeId = Guid.NewGuid();
                ConfigComparison.TreelistCompare.AppendNode(new object[] { control.Path }, parentNode, changeId);
                ConfigComparison._modifiedItems.Add(new Tuple<Guid, string, object, object>(changeId, string.Empty, inTwo ? string.Empty : ConfigComparerDescriptions.FolderRemoved, inTwo ? ConfigComparerDescriptions.FolderAdded : string.Empty));
            }
        }

        /// <summary>
        /// Records a one-sided rule's self-elevation settings. A new SelfElevation node under
        /// parentNode is tagged with a row holding only the enabled state, formatted as the label,
        /// a colon and the value. That text goes in Item3 whatever inTwo is. The path entries,
        /// files, folders, groups and signatures in that order, are appended to parentNode itself,
        /// beside that node rather than under it.
        /// </summary>
        private static void AddSelfElevation(SelfElevationRules rule, TreeListNode parentNode, bool inTwo = true)
        {
            var selfElevationNode = ConfigComparison.TreelistCompare.AppendNode(new object[] { ConfigComparerDescriptions.SelfElevation }, parentNode);
            var optionChangeId = Guid.NewGuid();
            selfElevationNode.Tag = optionChangeId;
            // Example: if SelfElevationEnabled formats as True, the row is (optionChangeId,
            // SelfElevation label, "label:True", ""). The other option fields, such as
            // MakeAccessible or HideRunAs, are not recorded for one-sided rules.
            ConfigComparison._modifiedItems.Add(new Tuple<Guid, string, object, object>(optionChangeId, ConfigComparerDescriptions.SelfElevation, string.Format(CultureInfo.CurrentCulture, "{0}:{1}", ConfigComparerDescriptions.SelfElevation, rule.SelfElevationEnabled), string.Empty));
            foreach (var control in rule.SelfElevationFiles)
            {
                var changeId = Guid.NewGuid();
                ConfigComparison.TreelistCompare.AppendNode(new object[] { control.Path }, parentNode, changeId);
                ConfigComparison._modifiedItems.Add(new Tuple<Guid, string, object, object>(changeId, string.Empty, inTwo ? string.Empty : ConfigComparerDescriptions.FileRemoved, inTwo ? ConfigComparerDescriptions.FileAdded : string.Empty));
            }

            foreach (var control in rule.SelfElevationFolders)
            {
                var changeId = Guid.NewGuid();
                ConfigComparison.TreelistCompare.AppendNode(new object[] { control.Path }, parentNode, changeId);
                ConfigComparison._modifiedItems.Add(new Tuple<Guid, string, object, object>(changeId, string.Empty, inTwo ? string.Empty : ConfigComparerDescriptions.FolderRemoved, inTwo ? ConfigComparerDescriptions.FolderAdded : string.Empty));
            }

            // Groups use Group wording and signatures use FileHash wording; files and folders
            // above use their own pairs.
            foreach (var control in rule.SelfElevationGroups)
            {
                var changeId = Guid.NewGuid();
                ConfigComparison.TreelistCompare.AppendNode(new object[] { control.Path }, parentNode, changeId);
                ConfigComparison._modifiedItems.Add(new Tuple<Guid, string, object, object>(changeId, string.Empty, inTwo ? string.Empty : ConfigComparerDescriptions.GroupRemoved, inTwo ? ConfigComparerDescriptions.GroupAdded : string.Empty));
            }

            foreach (var control in rule.SelfElevationSignatures)
            {
                var changeId = Guid.NewGuid();
                ConfigComparison.TreelistCompare.AppendNode(new object[] { control.Path }, parentNode, changeId);
                ConfigComparison._modifiedItems.Add(new Tuple<Guid, string, object, object>(changeId, string.Empty, inTwo ? string.Empty : ConfigComparerDescriptions.FileHashRemoved, inTwo ? ConfigComparerDescriptions.FileHashAdded : string.Empty));
            }

            if (!selfElevationNode.Nodes.Any())
            {
                ConfigComparison.TreelistCompare.Nodes.Remove(selfElevationNode);
            }
        }

        /// <summary>
        /// Lists each signature file as a one-sided leaf showing its Path. inTwo chooses between
        /// FileHashRemoved and FileHashAdded wording.
        /// </summary>
        internal static void AddSignatureCollection(SignatureFileCollection signatures, TreeListNode parentNode, bool inTwo)
        {
            foreach (var control in signatures)
            {
                var changeId = Guid.NewGuid();
                ConfigComparison.TreelistCompare.AppendNode(new object[] { control.Path }, parentNode, changeId);
                ConfigComparison._modifiedItems.Add(new Tuple<Guid, string, object, object>(changeId, string.Empty, inTwo ? string.Empty : ConfigComparerDescriptions.FileHashRemoved, inTwo ? ConfigComparerDescriptions.FileHashAdded : string.Empty));
            }
        }

        /// <summary>
        /// Lists one-sided system controls directly under parentNode. Uninstall, service and
        /// event-log controls come first, with the generic ItemRemoved and ItemAdded wording.
        /// Process-termination files and folders follow through AddProcessTerminationControls.
        /// parentNode is the SystemControls header created by the caller, and removal is requested
        /// here when nothing was added.
        /// </summary>
        private static void AddSystemControls(URMRules rule, TreeListNode parentNode, bool inTwo = true)
        {
            foreach (SystemControl control in rule.URMUninstallControls)
            {
                var changeId = Guid.NewGuid();
                ConfigComparison.TreelistCompare.AppendNode(new object[] { control.Path }, parentNode, changeId);
                ConfigComparison._modifiedItems.Add(new Tuple<Guid, string, object, object>(changeId, string.Empty, inTwo ? string.Empty : ConfigComparerDescriptions.ItemRemoved, inTwo ? ConfigComparerDescriptions.ItemAdded : string.Empty));
            }

            foreach (SystemControl control in rule.URMServiceControls)
            {
                var changeId = Guid.NewGuid();
                ConfigComparison.TreelistCompare.AppendNode(new object[] { control.Path }, parentNode, changeId);
                ConfigComparison._modifiedItems.Add(new Tuple<Guid, string, object, object>(changeId, string.Empty, inTwo ? string.Empty : ConfigComparerDescriptions.ItemRemoved, inTwo ? ConfigComparerDescriptions.ItemAdded : string.Empty));
            }

            foreach (SystemControl control in rule.URMEventlogControls)
            {
                var changeId = Guid.NewGuid();
                ConfigComparison.TreelistCompare.AppendNode(new object[] { control.Path }, parentNode, changeId);
                ConfigComparison._modifiedItems.Add(new Tuple<Guid, string, object, object>(changeId, string.Empty, inTwo ? string.Empty : ConfigComparerDescriptions.ItemRemoved, inTwo ? ConfigComparerDescriptions.ItemAdded : string.Empty));
            }

            // Process-termination entries are appended before the emptiness check, so they also
            // count toward keeping parentNode.
            AddProcessTerminationControls(rule, parentNode, inTwo);

            if (!parentNode.Nodes.Any())
            {
                ConfigComparison.TreelistCompare.Nodes.Remove(parentNode);
            }
        }

        /// <summary>
        /// Two-pass diff of application group references, matched by Path Equals. Pass one walks
        /// ruleA. A reference whose Path also occurs in ruleB goes to
        /// ConfigCompareItem.CompareRuleItem with all of ruleB for the detailed comparison;
        /// otherwise it is shown as a config 1 only leaf labelled GroupCollectionRemoved. Pass two
        /// walks ruleB and adds only references whose Path is not in ruleA, labelled
        /// GroupCollectionAdded, so matched pairs are handled once. Example: A holds p and q, B
        /// holds q and r; p is removed, q is compared and r is added.
        /// </summary>
        private static void CompareApplicationGroupReferences(ApplicationGroupReferenceDictionary ruleA, ApplicationGroupReferenceDictionary ruleB, TreeListNode parentNode)
        {
            foreach (var urmRuleItem in ruleA)
            {
                if (ruleB.Any(a => a.Path.Equals(urmRuleItem.Path)))
                {
                    // The final false marks the item as taken from the first rule. The
                    // both-direction loops elsewhere in this file pass true for items taken from
                    // the second rule.
                    ConfigCompareItem.CompareRuleItem(parentNode, urmRuleItem, ruleB.ToList(), false);
                }
                else
                {
                    var changeId = Guid.NewGuid();
                    ConfigComparison.TreelistCompare.AppendNode(new object[] { urmRuleItem.Path }, parentNode, changeId);
                    ConfigComparison._modifiedItems.Add(new Tuple<Guid, string, object, object>(changeId, string.Empty, ConfigComparerDescriptions.GroupCollectionRemoved, string.Empty));
                }
            }

            foreach (var urmRuleItem in ruleB)
            {
                if (!ruleA.Any(a => a.Path.Equals(urmRuleItem.Path)))
                {
                    var changeId = Guid.NewGuid();
                    ConfigComparison.TreelistCompare.AppendNode(new object[] { urmRuleItem.Path }, parentNode, changeId);
                    // Only references with no Path in ruleA reach this point, so a matched pair is
                    // never listed a second time as added.
                    ConfigComparison._modifiedItems.Add(new Tuple<Guid, string, object, object>(changeId, string.Empty , string.Empty, ConfigComparerDescriptions.GroupCollectionAdded));
                }
            }
        }

        /// <summary>
        /// Appends the Applications header under the privilege node and fills it with four
        /// Path-matched diffs of the user-rights entries: files, folders, signatures and
        /// application groups. Each diff gets its own sub-header, which that diff method prunes
        /// itself. The header stays only if at least one sub-header survived.
        /// </summary>
        private static void CompareApplications(URMRules ruleA, URMRules ruleB, TreeListNode parentNode)
        {
            var appsNode = ConfigComparison.TreelistCompare.AppendNode(new object[] { ConfigComparerDescriptions.ApplicationsNodeValue }, parentNode);
            CompareURMFiles(ruleA, ruleB, appsNode);
            CompareURMFolders(ruleA, ruleB, appsNode);
            CompareURMSignatures(ruleA, ruleB, appsNode);
            CompareURMApplicationGroups(ruleA, ruleB, appsNode);
            if (!appsNode.Nodes.Any())
            {
                ConfigComparison.TreelistCompare.Nodes.Remove(appsNode);
            }
        }

        /// <summary>
        /// A Path-matched two-pass diff of redirection URLs. URLs only in the first rule are
        /// labelled removed. The second pass uses inTwo-driven wording, so the default of true
        /// labels URLs only in the second rule as added.
        /// </summary>
        private static void CompareBrowserControls(Rule ruleA, Rule ruleB, TreeListNode parentNode, bool inTwo = true)
        {
            var redirectsNode = ConfigComparison.TreelistCompare.AppendNode(new object[] { ConfigComparerDescriptions.BrowserControlNode }, parentNode);
            foreach (var url in ruleA.URLRedirectionURLs)
            {
                // Matched URLs are diffed in detail by CompareRuleItem, which is given ruleB's
                // whole redirection list.
                if (ruleB.URLRedirectionURLs.Any(a => a.Path.Equals(url.Path)))
                {
                    ConfigCompareItem.CompareRuleItem(redirectsNode, url, ruleB.URLRedirectionURLs.ToList(), false);
                }
                else
                {
                    var changeId = Guid.NewGuid();
                    // Here the row is added before the node. The two are linked only through the
                    // shared changeId, so the order between them has no effect.
                    ConfigComparison._modifiedItems.Add(new Tuple<Guid, string, object, object>(changeId, string.Empty, ConfigComparerDescriptions.BrowserControlRemoved, string.Empty));
                    ConfigComparison.TreelistCompare.AppendNode(new object[] { url.Path }, redirectsNode, changeId);
                }
            }

            foreach (var url in ruleB.URLRedirectionURLs)
            {
                if (!ruleA.URLRedirectionURLs.Any(a => a.Path.Equals(url.Path)))
                {
                    var changeId = Guid.NewGuid();
                    // No caller in this file overrides inTwo, so these rows read
                    // BrowserControlAdded in Item4.
                    ConfigComparison._modifiedItems.Add(new Tuple<Guid, string, object, object>(changeId, string.Empty, inTwo ? string.Empty : ConfigComparerDescriptions.BrowserControlRemoved, inTwo ? ConfigComparerDescriptions.BrowserControlAdded : string.Empty));
                    ConfigComparison.TreelistCompare.AppendNode(new object[] { url.Path }, redirectsNode, changeId);
                }
            }

            if (!redirectsNode.Nodes.Any() && redirectsNode.Tag == null)
            {
                redirectsNode.Remove();
            }
        }

        /// <summary>
        /// Diffs control-panel applet settings, matched by Description. All rows share one
        /// changeGuid, which is also the tag of the Components node created here, so that node
        /// carries the rows itself and never gets child nodes. hasChanges decides whether the node
        /// stays, since its Tag is set from the start. Item3 holds the config 1 Enabled value and
        /// Item4 the config 2 value. The side where the applet is absent shows false.
        /// </summary>
        private static void CompareComponents(URMRules ruleA, URMRules ruleB, TreeListNode parentNode)
        {
            var changeGuid = Guid.NewGuid();
            bool hasChanges = false;

            // The tag is set at creation, before any row exists. If no row is added the node is
            // removed at the end, so the tag never stays in the tree without rows.
            var componentsNode = ConfigComparison.TreelistCompare.AppendNode(new object[] { ConfigComparerDescriptions.ComponentsNodeValue }, parentNode, changeGuid);
            foreach (var component in ruleA.URMWellKnownControlPanelApplets)
            {
                // When the other side has no applets at all, every applet on this side is reported
                // with its enabled state as its first value and false as its second.
                if (ruleB.URMWellKnownControlPanelApplets.Count == 0)
                {
                    ConfigComparison._modifiedItems.Add(new Tuple<Guid, string, object, object>(changeGuid, component.Application.Description, component.Application.Enabled, false));
                    hasChanges = true;
                }
                else if (ruleB.URMWellKnownControlPanelApplets.Any(a => a.Application.Description.Equals(component.Application.Description)))
                {
                    // An applet counts as changed only when no applet in ruleB has identical Xml.
                    // The Enabled value for Item4 then comes from the first ruleB applet with the
                    // same Description. Example: A's applet d has Enabled true and B's d differs
                    // in Xml with Enabled false, which gives (guid, d, true, false). If the Xml
                    // differs in another setting while Enabled is equal, the row shows the same
                    // value in both columns.
                    if (ruleB.URMWellKnownControlPanelApplets.FirstOrDefault(a => a.Xml.Equals(component.Xml)) == null)
                    {
                        ConfigComparison._modifiedItems.Add(new Tuple<Guid, string, object, object>(changeGuid, component.Application.Description, component.Application.Enabled, ruleB.URMWellKnownControlPanelApplets.First(a => a.Application.Description.Equals(component.Application.Description)).Application.Enabled));
                        hasChanges = true;
                    }
                }
                else
                {
                    // A ruleA applet whose Description has no counterpart in a non-empty ruleB
                    // gets the same row shape as in the empty-ruleB case.
                    ConfigComparison._modifiedItems.Add(new Tuple<Guid, string, object, object>(changeGuid, component.Application.Description, component.Application.Enabled, false));
                    hasChanges = true;
                }
            }

            foreach (var component in ruleB.URMWellKnownControlPanelApplets)
            {
                // The Count test is also covered by the Any test, since Any on an empty list is
                // false. Applets on both sides were handled in the first loop and are skipped
                // here. Example: a B-only applet e with Enabled true gives (guid, e, false, true).
                if (ruleA.URMWellKnownControlPanelApplets.Count == 0 || !ruleA.URMWellKnownControlPanelApplets.Any(a => a.Application.Description.Equals(component.Application.Description)))
                {
                    ConfigComparison._modifiedItems.Add(new Tuple<Guid, string, object, object>(changeGuid, component.Application.Description, false, component.Application.Enabled));
                    hasChanges = true;
                }
            }

            if (!hasChanges)
            {
                ConfigComparison.TreelistCompare.Nodes.Remove(componentsNode);
            }
        }

        /// <summary>
        /// Device rules are iterated from config 2 and looked up in config 1, by Name first and
        /// then by identifier. Matched pairs are compared in detail. Unmatched ones are shown with
        /// all their contents as one-sided items. The second loop then adds config 1 rules whose
        /// Name and identifier are absent from config 2.
        /// </summary>
        private static void CompareDeviceRules(TreeListNode deviceNode)
        {
            foreach (var rule2 in ConfigComparison._config2.DeviceRules)
            {
                // The rule node is appended untagged before the match is known. It is pruned below
                // if the detailed comparison adds nothing under it.
                var ruleNode = ConfigComparison.TreelistCompare.AppendNode(new object[] { rule2.Name }, deviceNode);

                // Check if the new rule exists in the Base Config
                if (ConfigComparison._config1.DeviceRules.Count > 0 &&
                (ConfigComparison._config1.DeviceRules.Any(a => a.Name.Equals(rule2.Name)) ||
                ConfigComparison._config1.DeviceRules.Any(a => a.AomObjectIdentifier.Equals(rule2.AomObjectIdentifier))))
                {
                    // FirstOrDefault by Name is tried first, so a Name match wins over an
                    // identifier match with a different rule. The First fallback cannot throw,
                    // because the condition above proved that one of the two matches exists.
                    // Example: config 2 rule n has identifier x, and config 1 holds rule n with
                    // identifier y and rule m with identifier x; rule n is used.
                    var rule1 = ConfigComparison._config1.DeviceRules.FirstOrDefault(a => a.Name.Equals(rule2.Name)) ??
                    ConfigComparison._config1.DeviceRules.First(a => a.AomObjectIdentifier.Equals(rule2.AomObjectIdentifier));
                    // The config 1 rule is passed as ruleA and the config 2 rule as ruleB, which
                    // keeps config 1 values in Item3 and config 2 values in Item4.
                    CompareExecutableControls(rule1, rule2, ruleNode);
                    ComparePrivilegeManagement(rule1, rule2, ruleNode);
                }
                else
                {
                    var changeId = Guid.NewGuid();
                    // Tagging the node with the DeviceAdded row keeps it in the tree even if the
                    // added rule has no contents, because the prune check below needs a null Tag.
                    ruleNode.Tag = changeId;
                    ConfigComparison._modifiedItems.Add(new Tuple<Guid, string, object, object>(changeId, string.Empty, string.Empty, ConfigComparerDescriptions.DeviceAdded));
                    AddExecutableControl(rule2, true, ruleNode);
                    AddPrivilegeManagement(rule2, ruleNode, true);
                }

                if (!ruleNode.Nodes.Any() && ruleNode.Tag == null)
                {
                    ruleNode.Remove();
                }
            }

            // Name and identifier are both checked here. A config 1 rule that was renamed, but
            // matched by identifier in the first loop, therefore does not appear again in this
            // loop.
            foreach (var rule1 in ConfigComparison._config1.DeviceRules)
            {
                if (!ConfigComparison._config2.DeviceRules.Any(a => a.Name.Equals(rule1.Name)) &&
                    !ConfigComparison._config2.DeviceRules.Any(a => a.AomObjectIdentifier.Equals(rule1.AomObjectIdentifier)))
                {
                    // A removed rule's node receives its tag through AppendNode and has no prune
                    // check after it, so it shows even when the rule is empty.
                    var changeGuid = Guid.NewGuid();
                    ConfigComparison._modifiedItems.Add(new Tuple<Guid, string, object, object>(changeGuid, string.Empty, ConfigComparerDescriptions.DeviceRemoved, string.Empty));
                    var device3node = ConfigComparison.TreelistCompare.AppendNode(new object[] { rule1.Name }, deviceNode, changeGuid);
                    AddExecutableControl(rule1, false, device3node);
                    AddPrivilegeManagement(rule1, device3node, false);
                }
            }
        }

        /// <summary>
        /// Same two-pass, Path-matched pattern as CompareApplicationGroupReferences, applied to
        /// drives, with DriveRemoved and DriveAdded rows. A Path that occurs more than once in
        /// ruleA is sent to CompareRuleItem once per occurrence.
        /// </summary>
        internal static void CompareDriveCollections(DriveCollection ruleA, DriveCollection ruleB, TreeListNode parentNode)
        {
            foreach (var urmRuleItem in ruleA)
            {
                if (ruleB.Any(a => a.Path.Equals(urmRuleItem.Path)))
                {
                    ConfigCompareItem.CompareRuleItem(parentNode, urmRuleItem, ruleB.ToList(), false);
                }
                else
                {
                    var changeId = Guid.NewGuid();
                    ConfigComparison.TreelistCompare.AppendNode(new object[] { urmRuleItem.Path }, parentNode, changeId);
                    ConfigComparison._modifiedItems.Add(new Tuple<Guid, string, object, object>(changeId, string.Empty, ConfigComparerDescriptions.DriveRemoved, string.Empty));
                }
            }

            foreach (var urmRuleItem in ruleB)
            {
                if (!ruleA.Any(a => a.Path.Equals(urmRuleItem.Path)))
                {
                    var changeId = Guid.NewGuid();
                    ConfigComparison.TreelistCompare.AppendNode(new object[] { urmRuleItem.Path }, parentNode, changeId);
                    ConfigComparison._modifiedItems.Add(new Tuple<Guid, string, object, object>(changeId, string.Empty, string.Empty, ConfigComparerDescriptions.DriveAdded));
                }
            }
        }

        /// <summary>
        /// Diffs the executable-control part of two matched rules under a new ExecutableControl
        /// node. That node has Accessible and Prohibited headers, each holding Folder, File, Drive,
        /// Signature and application group reference headers filled by the Path-matched Compare
        /// methods. A SecurityLevel difference is recorded as a row on the ExecutableControl node
        /// itself. Empty headers are removed bottom-up, leaves first.
        /// </summary>
        private static void CompareExecutableControls(Rule ruleA, Rule ruleB, TreeListNode parentNode)
        {
            var execControlNode = ConfigComparison.TreelistCompare.AppendNode(new object[] { ConfigComparerDescriptions.ExecutableControlNodeValue }, parentNode);
            var accessibleNode = ConfigComparison.TreelistCompare.AppendNode(new object[] { ConfigComparerDescriptions.AccessibleNodeValue }, execControlNode);
            var prohibitedNode = ConfigComparison.TreelistCompare.AppendNode(new object[] { ConfigComparerDescriptions.ProhibitedNodeValue }, execControlNode);
            if (!ruleA.SecurityLevel.Equals(ruleB.SecurityLevel))
            {
                // The SecurityLevel row is attached through the node's Tag, which keeps
                // ExecutableControl in the tree even when no collection differs. Example: levels a
                // and b give (guid, SecurityLevel label, a, b).
                var changeGuid = Guid.NewGuid();
                ConfigComparison._modifiedItems.Add(new Tuple<Guid, string, object, object>(changeGuid, ConfigComparerDescriptions.SecurityLevel, ruleA.SecurityLevel, ruleB.SecurityLevel));
                execControlNode.Tag = changeGuid;
            }

            // Each leaf header is filled by its Compare method and pruned straight away, before
            // the next header is appended.
            var accessibleFolderNode = ConfigComparison.TreelistCompare.AppendNode(new object[] { ConfigComparerDescriptions.FolderNodeValue }, accessibleNode);
            CompareFolderCollections(ruleA.AccessibleFolders, ruleB.AccessibleFolders, accessibleFolderNode);
            if (!accessibleFolderNode.Nodes.Any())
            {
                accessibleFolderNode.Remove();
            }

            var accessibleFileNode = ConfigComparison.TreelistCompare.AppendNode(new object[] { ConfigComparerDescriptions.FileNodeValue }, accessibleNode);
            CompareFileCollections(ruleA.AccessibleFiles, ruleB.AccessibleFiles, accessibleFileNode);
            if (!accessibleFileNode.Nodes.Any())
            {
                accessibleFileNode.Remove();
            }

            var accessibleDriveNode = ConfigComparison.TreelistCompare.AppendNode(new object[] { ConfigComparerDescriptions.DriveNodeValue }, accessibleNode);
            CompareDriveCollections(ruleA.AccessibleDrives, ruleB.AccessibleDrives, accessibleDriveNode);
            if (!accessibleDriveNode.Nodes.Any())
            {
                accessibleDriveNode.Remove();
            }

            var accessibleSigFilesNode = ConfigComparison.TreelistCompare.AppendNode(new object[] { ConfigComparerDescriptions.SignatureNodeValue }, accessibleNode);
            CompareSignatureCollections(ruleA.AccessibleSignatures, ruleB.AccessibleSignatures, accessibleSigFilesNode);
            if (!accessibleSigFilesNode.Nodes.Any())
            {
                accessibleSigFilesNode.Remove();
            }

            var accessibleAppGroupNode = ConfigComparison.TreelistCompare.AppendNode(new object[] { ConfigComparerDescriptions.AppGroupReferenceNodeValue }, accessibleNode);
            CompareApplicationGroupReferences(ruleA.AccessibleApplicationGroups, ruleB.AccessibleApplicationGroups, accessibleAppGroupNode);
            if (!accessibleAppGroupNode.Nodes.Any())
            {
                accessibleAppGroupNode.Remove();
            }

            var prohibitedFolderNode = ConfigComparison.TreelistCompare.AppendNode(new object[] { ConfigComparerDescriptions.FolderNodeValue }, prohibitedNode);
            CompareFolderCollections(ruleA.ProhibitedFolders, ruleB.ProhibitedFolders, prohibitedFolderNode);
            if (!prohibitedFolderNode.Nodes.Any())
            {
                prohibitedFolderNode.Remove();
            }

            var prohibitedFileNode = ConfigComparison.TreelistCompare.AppendNode(new object[] { ConfigComparerDescriptions.FileNodeValue }, prohibitedNode);
            CompareFileCollections(ruleA.ProhibitedFiles, ruleB.ProhibitedFiles, prohibitedFileNode);
            if (!prohibitedFileNode.Nodes.Any())
            {
                prohibitedFileNode.Remove();
            }

            var prohibitedDriveNode = ConfigComparison.TreelistCompare.AppendNode(new object[] { ConfigComparerDescriptions.DriveNodeValue }, prohibitedNode);
            CompareDriveCollections(ruleA.ProhibitedDrives, ruleB.ProhibitedDrives, prohibitedDriveNode);
            if (!prohibitedDriveNode.Nodes.Any())
            {
                prohibitedDriveNode.Remove();
            }

            var prohibitedSigFilesNode = ConfigComparison.TreelistCompare.AppendNode(new object[] { ConfigComparerDescriptions.SignatureNodeValue }, prohibitedNode);
            CompareSignatureCollections(ruleA.ProhibitedSignatures, ruleB.ProhibitedSignatures, prohibitedSigFilesNode);
            if (!prohibitedSigFilesNode.Nodes.Any())
            {
                prohibitedSigFilesNode.Remove();
            }

            var prohibitedAppGroupNode = ConfigComparison.TreelistCompare.AppendNode(new object[] { ConfigComparerDescriptions.AppGroupReferenceNodeValue }, prohibitedNode);
            CompareApplicationGroupReferences(ruleA.ProhibitedApplicationGroups, ruleB.ProhibitedApplicationGroups, prohibitedAppGroupNode);
            if (!prohibitedAppGroupNode.Nodes.Any())
            {
                prohibitedAppGroupNode.Remove();
            }

            // Accessible and Prohibited have no Tag, so their children alone decide. The last
            // check, on ExecutableControl, also respects the SecurityLevel Tag.
            if (!accessibleNode.Nodes.Any())
            {
                ConfigComparison.TreelistCompare.Nodes.Remove(accessibleNode);
            }

            if (!prohibitedNode.Nodes.Any())
            {
                ConfigComparison.TreelistCompare.Nodes.Remove(prohibitedNode);
            }

            if (!execControlNode.Nodes.Any() && execControlNode.Tag == null)
            {
                ConfigComparison.TreelistCompare.Nodes.Remove(execControlNode);
            }
        }

        /// <summary>
        /// Same two-pass, Path-matched pattern as CompareApplicationGroupReferences, applied to
        /// files, with FileRemoved and FileAdded rows directly under parentNode.
        /// </summary>
        internal static void CompareFileCollections(FileCollection ruleA, FileCollection ruleB, TreeListNode parentNode)
        {
            foreach (var urmRuleItem in ruleA)
            {
                if (ruleB.Any(a => a.Path.Equals(urmRuleItem.Path)))
                {
                    ConfigCompareItem.CompareRuleItem(parentNode, urmRuleItem, ruleB.ToList(), false);
                }
                else
                {
                    var changeId = Guid.NewGuid();
                    ConfigComparison.TreelistCompare.AppendNode(new object[] { urmRuleItem.Path }, parentNode, changeId);
                    ConfigComparison._modifiedItems.Add(new Tuple<Guid, string, object, object>(changeId, string.Empty, ConfigComparerDescriptions.FileRemoved, string.Empty));
                }
            }

            foreach (var urmRuleItem in ruleB)
            {
                if (!ruleA.Any(a => a.Path.Equals(urmRuleItem.Path)))
                {
                    var changeId = Guid.NewGuid();
                    ConfigComparison.TreelistCompare.AppendNode(new object[] { urmRuleItem.Path }, parentNode, changeId);
                    ConfigComparison._modifiedItems.Add(new Tuple<Guid, string, object, object>(changeId, string.Empty, string.Empty, ConfigComparerDescriptions.FileAdded));
                }
            }
        }

        /// <summary>
        /// Same two-pass, Path-matched pattern as CompareApplicationGroupReferences, applied to
        /// folders, with FolderRemoved and FolderAdded rows directly under parentNode.
        /// </summary>
        internal static void CompareFolderCollections(FolderCollection ruleA, FolderCollection ruleB, TreeListNode parentNode)
        {
            foreach (var urmRuleItem in ruleA)
            {
                if (ruleB.Any(a => a.Path.Equals(urmRuleItem.Path)))
                {
                    ConfigCompareItem.CompareRuleItem(parentNode, urmRuleItem, ruleB.ToList(), false);
                }
                else
                {
                    var changeId = Guid.NewGuid();
                    ConfigComparison.TreelistCompare.AppendNode(new object[] { urmRuleItem.Path }, parentNode, changeId);
                    ConfigComparison._modifiedItems.Add(new Tuple<Guid, string, object, object>(changeId, string.Empty, ConfigComparerDescriptions.FolderRemoved, string.Empty));
                }
            }

            foreach (var urmRuleItem in ruleB)
            {
                if (!ruleA.Any(a => a.Path.Equals(urmRuleItem.Path)))
                {
                    var changeId = Guid.NewGuid();
                    ConfigComparison.TreelistCompare.AppendNode(new object[] { urmRuleItem.Path }, parentNode, changeId);
                    ConfigComparison._modifiedItems.Add(new Tuple<Guid, string, object, object>(changeId, string.Empty, string.Empty, ConfigComparerDescriptions.FolderAdded));
                }
            }
        }

        /// <summary>
        /// Diffs group rules, walking config 1 first. The loop variable rule2 holds the config 1
        /// rule and rule1 its config 2 partner, matched by DisplayName first and then by
        /// identifier. The pair is passed as (rule2, rule1), so config 1 is still ruleA. Unmatched
        /// config 1 rules are listed with GroupRemoved wording, and the second loop lists as
        /// GroupAdded the config 2 rules whose DisplayName and identifier are both absent from
        /// config 1. Group rules are the only kind in this file whose browser-control redirects are
        /// compared.
        /// </summary>
        private static void CompareGroupRules(TreeListNode groupsNode)
        {
            foreach (var rule2 in ConfigComparison._config1.GroupRules)
            {
                var ruleNode = ConfigComparison.TreelistCompare.AppendNode(new object[] { rule2.DisplayName }, groupsNode);

                // Check if the rule exists in the compared config
                if (ConfigComparison._config2.GroupRules.Count > 0 &&
                    (ConfigComparison._config2.GroupRules.Any(a => a.DisplayName.Equals(rule2.DisplayName) ||
                                                                   a.AomObjectIdentifier.Equals(rule2.AomObjectIdentifier))))
                {
                    // The single Any above combines both keys with OR. FirstOrDefault then prefers
                    // a DisplayName match, and First cannot throw because an identifier match is
                    // known to exist when no name match does.
                    var rule1 = ConfigComparison._config2.GroupRules.FirstOrDefault(a => a.DisplayName.Equals(rule2.DisplayName)) ??
                                ConfigComparison._config2.GroupRules.First(a => a.AomObjectIdentifier.Equals(rule2.AomObjectIdentifier));
                    CompareExecutableControls(rule2, rule1, ruleNode);
                    ComparePrivilegeManagement(rule2, rule1, ruleNode);
                    CompareBrowserControls(rule2, rule1, ruleNode);
                }
                else
                {
                    var changeId = Guid.NewGuid();
                    // The GroupRemoved row is attached to the rule node through its Tag, so the
                    // node survives the prune check below even with no contents.
                    ruleNode.Tag = changeId;
                    ConfigComparison._modifiedItems.Add(new Tuple<Guid, string, object, object>(changeId, string.Empty, ConfigComparerDescriptions.GroupRemoved, string.Empty));
                    // Passing false makes every nested entry read as removed, which matches the
                    // rule's absence from config 2.
                    AddExecutableControl(rule2, false, ruleNode);
                    AddPrivilegeManagement(rule2, ruleNode, false);
                    AddBrowserControl(rule2, ruleNode, false);
                }

                if (!ruleNode.Nodes.Any() && ruleNode.Tag == null)
                {
                    ruleNode.Remove();
                }
            }

            // A config 2 rule that was renamed but kept its identifier counts as matched and was
            // compared in the first loop, so it is not listed here.
            foreach (var rule1 in ConfigComparison._config2.GroupRules)
            {
                if (!ConfigComparison._config1.GroupRules.Any(a => a.DisplayName.Equals(rule1.DisplayName)) &&
                    !ConfigComparison._config1.GroupRules.Any(a => a.AomObjectIdentifier.Equals(rule1.AomObjectIdentifier)))
                {
                    var group3node = ConfigComparison.TreelistCompare.AppendNode(new object[] { rule1.DisplayName }, groupsNode);
                    var changeGuid = Guid.NewGuid();
                    // The Tag is set after AppendNode here; the device and scripted loops pass it
                    // to AppendNode instead, to the same effect.
                    group3node.Tag = changeGuid;
                    ConfigComparison._modifiedItems.Add(new Tuple<Guid, string, object, object>(changeGuid, string.Empty, string.Empty, ConfigComparerDescriptions.GroupAdded));
                    AddExecutableControl(rule1, true, group3node);
                    AddPrivilegeManagement(rule1, group3node, true);
                    AddBrowserControl(rule1, group3node, true);
                }
            }
        }

        /// <summary>
        /// Appends a PrivilegeManagement node and lets four Compare methods add their own headers
        /// under it, in the order Applications, Components, SelfElevation, SystemControls. Each of
        /// those methods removes its header when it finds no changes. The PrivilegeManagement node
        /// itself is untagged and is dropped when all four headers were removed.
        /// </summary>
        private static void ComparePrivilegeManagement(Rule ruleA, Rule ruleB, TreeListNode parentNode)
        {
            var privilegeNode = ConfigComparison.TreelistCompare.AppendNode(new object[] { ConfigComparerDescriptions.PrivilegeManagementNodeValue }, parentNode);
            CompareApplications(ruleA.UserRightsRules, ruleB.UserRightsRules, privilegeNode);
            CompareComponents(ruleA.UserRightsRules, ruleB.UserRightsRules, privilegeNode);
            CompareSelfElevation(ruleA.SelfElevationRules, ruleB.SelfElevationRules, privilegeNode);
            CompareSystemControls(ruleA.UserRightsRules, ruleB.UserRightsRules, privilegeNode);
            if (!privilegeNode.Nodes.Any())
            {
                ConfigComparison.TreelistCompare.Nodes.Remove(privilegeNode);
            }
        }

        /// <summary>
        /// Diffs the four process-item collections of two process rules directly under the rule
        /// node, with no header per kind. File, folder, signature and group leaves therefore sit
        /// side by side, told apart only by their row wording.
        /// </summary>
        private static void CompareProcessItems(ProcessRule ruleA, ProcessRule ruleB, TreeListNode ruleNode)
        {
            CompareFileCollections(ruleA.FileProcessItems, ruleB.FileProcessItems, ruleNode);
            CompareFolderCollections(ruleA.FolderProcessItems, ruleB.FolderProcessItems, ruleNode);
            CompareSignatureCollections(ruleA.SignatureProcessItems, ruleB.SignatureProcessItems, ruleNode);
            CompareApplicationGroupReferences(ruleA.ApplicationGroupProcessItems, ruleB.ApplicationGroupProcessItems, ruleNode);
        }

        /// <summary>
        /// Diffs process rules matched by Name only; unlike the other rule kinds there is no
        /// identifier fallback. Config 2 is walked first. A null config 2 ProcessRules skips that
        /// loop and makes every config 1 rule count as removed in the second loop. Matched rules
        /// get their process items, executable control and privilege management compared. One-sided
        /// rules list executable control and privilege management through the Add methods, without
        /// their process items.
        /// </summary>
        private static void CompareProcessRules(TreeListNode processNode)
        {
            if (ConfigComparison._config2.ProcessRules != null)
            {
                foreach (var rule2 in ConfigComparison._config2.ProcessRules)
                {
                    var ruleNode = ConfigComparison.TreelistCompare.AppendNode(new object[] { rule2.Name }, processNode);
                    if (ConfigComparison._config1.ProcessRules.Any(a => a.Name == rule2.Name))
                    {
                        // The config 1 partner is looked up with First three times. The Any test
                        // just above ensures it exists, so none of these calls throws.
                        CompareProcessItems(ConfigComparison._config1.ProcessRules.First(a => a.Name == rule2.Name), rule2, ruleNode);
                        CompareExecutableControls(ConfigComparison._config1.ProcessRules.First(a => a.Name == rule2.Name), rule2, ruleNode);
                        ComparePrivilegeManagement(ConfigComparison._config1.ProcessRules.First(a => a.Name == rule2.Name), rule2, ruleNode);
                    }
                    else
                    {
                        var changeId = Guid.NewGuid();
                        ConfigComparison._modifiedItems.Add(new Tuple<Guid, string, object, object>(changeId, string.Empty, string.Empty, ConfigComparerDescriptions.ProcessRuleAdded));
                        // Tagging the node with the ProcessRuleAdded row keeps it through the
                        // prune check below.
                        ruleNode.Tag = changeId;
                        AddExecutableControl(rule2, true, ruleNode);
                        AddPrivilegeManagement(rule2, ruleNode, true);
                    }

                    if (ruleNode.Tag == null && !ruleNode.Nodes.Any())
                    {
                        ConfigComparison.TreelistCompare.Nodes.Remove(ruleNode);
                    }
                }
            }

            foreach (var rule1 in ConfigComparison._config1.ProcessRules)
            {
                // The null test comes first, so Any is not called on a null collection.
                if (ConfigComparison._config2.ProcessRules == null || !ConfigComparison._config2.ProcessRules.Any(a => a.Name.Equals(rule1.Name)))
                {
                    var changeId = Guid.NewGuid();
                    ConfigComparison._modifiedItems.Add(new Tuple<Guid, string, object, object>(changeId, string.Empty, ConfigComparerDescriptions.ProcessRuleRemoved, string.Empty));
                    var processNode2 = ConfigComparison.TreelistCompare.AppendNode(new object[] { rule1.Name }, processNode, changeId);
                    AddExecutableControl(rule1, false, processNode2);
                    AddPrivilegeManagement(rule1, processNode2, false);
                }
            }
        }

        /// <summary>
        /// Sends every process-termination file and folder of each rule to
        /// ConfigCompareItem.CompareRuleItem, against the other rule's list of the same kind, with
        /// no Path pre-check in this method. The final argument is false for items taken from ruleA
        /// and true for items taken from ruleB. Results go directly under parentNode, which is the
        /// SystemControls header.
        /// </summary>
        private static void CompareProcessTerminationControls(URMRules ruleA, URMRules ruleB, TreeListNode parentNode)
        {
            foreach (var urmRuleItem in ruleA.URMProcessTerminationFiles)
            {
                ConfigCompareItem.CompareRuleItem(parentNode, urmRuleItem, ruleB.URMProcessTerminationFiles.ToList(), false);
            }

            foreach (var urmRuleItem in ruleA.URMProcessTerminationFolders)
            {
                ConfigCompareItem.CompareRuleItem(parentNode, urmRuleItem, ruleB.URMProcessTerminationFolders.ToList(), false);
            }

            foreach (var urmRuleItem in ruleB.URMProcessTerminationFiles)
            {
                ConfigCompareItem.CompareRuleItem(parentNode, urmRuleItem, ruleA.URMProcessTerminationFiles.ToList(), true);
            }

            foreach (var urmRuleItem in ruleB.URMProcessTerminationFolders)
            {
                ConfigCompareItem.CompareRuleItem(parentNode, urmRuleItem, ruleA.URMProcessTerminationFolders.ToList(), true);
            }
        }

        /// <summary>
        /// Diffs scripted rules by walking config 2 first and looking each rule up in config 1 by
        /// Name, then by identifier. Matched pairs are compared for executable control and
        /// privilege management. Unmatched config 2 rules are listed with their contents as
        /// ScriptedRuleAdded, and the reverse loop lists config 1 rules as ScriptedRuleRemoved.
        /// </summary>
        private static void CompareScriptedRules(TreeListNode scriptedNode)
        {
            foreach (var rule2 in ConfigComparison._config2.ScriptedRules)
            {
                var ruleNode = ConfigComparison.TreelistCompare.AppendNode(new object[] { rule2.Name }, scriptedNode);
                if (ConfigComparison._config1.ScriptedRules.Count > 0 && (ConfigComparison._config1.ScriptedRules.Any(a => a.Name.Equals(rule2.Name)) ||
                ConfigComparison._config1.ScriptedRules.Any(a => a.AomObjectIdentifier.Equals(rule2.AomObjectIdentifier))))
                {
                    // The First fallback is reached only when no Name matches, and the condition
                    // above then guarantees an identifier match.
                    var rule1 = ConfigComparison._config1.ScriptedRules.FirstOrDefault(a => a.Name.Equals(rule2.Name)) ??
                    ConfigComparison._config1.ScriptedRules.First(a => a.AomObjectIdentifier.Equals(rule2.AomObjectIdentifier));
                    CompareExecutableControls(rule1, rule2, ruleNode);
                    ComparePrivilegeManagement(rule1, rule2, ruleNode);
                }
                else
                {
                    var changeId = Guid.NewGuid();
                    ConfigComparison._modifiedItems.Add(new Tuple<Guid, string, object, object>(changeId, string.Empty, string.Empty, ConfigComparerDescriptions.ScriptedRuleAdded));
                    // The Tag keeps the added rule's node through the prune check below, even if
                    // the rule has no contents.
                    ruleNode.Tag = changeId;
                    AddExecutableControl(rule2, true, ruleNode);
                    AddPrivilegeManagement(rule2, ruleNode, true);
                }

                if (ruleNode.Tag == null && !ruleNode.Nodes.Any())
                {
                    ruleNode.Remove();
                }
            }

            // The reverse loop matches on Name and identifier, the same as device rules.
            foreach (var rule1 in ConfigComparison._config1.ScriptedRules)
            {
                if (!ConfigComparison._config2.ScriptedRules.Any(a => a.Name.Equals(rule1.Name)) &&
                    !ConfigComparison._config2.ScriptedRules.Any(a => a.AomObjectIdentifier.Equals(rule1.AomObjectIdentifier)))
                {
                    var changeId = Guid.NewGuid();
                    ConfigComparison._modifiedItems.Add(new Tuple<Guid, string, object, object>(changeId, string.Empty, ConfigComparerDescriptions.ScriptedRuleRemoved, string.Empty));
                    var scriptedNode2 = ConfigComparison.TreelistCompare.AppendNode(new object[] { rule1.Name }, scriptedNode, changeId);
                    AddExecutableControl(rule1, false, scriptedNode2);
                    AddPrivilegeManagement(rule1, scriptedNode2, false);
                }
            }
        }

        /// <summary>
        /// Diffs self-elevation settings under a new SelfElevation node. Option differences become
        /// rows sharing optionsChangeId, and the node is tagged with that id only when at least one
        /// row was added, so unchanged options leave it untagged. Each path collection, files,
        /// folders, groups and signatures, is then passed to CompareRuleItem in both directions.
        /// ruleA items go against ruleB's list with false, then ruleB items against ruleA's list
        /// with true.
        /// </summary>
        private static void CompareSelfElevation(SelfElevationRules ruleA, SelfElevationRules ruleB, TreeListNode parentNode)
        {
            var selfElevationNode = ConfigComparison.TreelistCompare.AppendNode(new object[] { ConfigComparerDescriptions.SelfElevation }, parentNode);
            var optionsChangeId = Guid.NewGuid();
            CompareSelfElevationOptions(ruleA, ruleB, optionsChangeId);

            // The id is generated here and handed to CompareSelfElevationOptions, which returns
            // nothing. Searching _modifiedItems for the id afterwards is how this method learns
            // whether any option differed.
            if (ConfigComparison._modifiedItems.Any(A => A.Item1.Equals(optionsChangeId)))
            {
                selfElevationNode.Tag = optionsChangeId;
            }

            foreach (var control in ruleA.SelfElevationFiles)
            {
                ConfigCompareItem.CompareRuleItem(selfElevationNode, control, ruleB.SelfElevationFiles.ToList(), false);
            }

            foreach (var control in ruleB.SelfElevationFiles)
            {
                ConfigCompareItem.CompareRuleItem(selfElevationNode, control, ruleA.SelfElevationFiles.ToList(), true);
            }

            foreach (var control in ruleA.SelfElevationFolders)
            {
                ConfigCompareItem.CompareRuleItem(selfElevationNode, control, ruleB.SelfElevationFolders.ToList(), false);
            }

            foreach (var control in ruleB.SelfElevationFolders)
            {
                ConfigCompareItem.CompareRuleItem(selfElevationNode, control, ruleA.SelfElevationFolders.ToList(), true);
            }

            foreach (var control in ruleA.SelfElevationGroups)
            {
                ConfigCompareItem.CompareRuleItem(selfElevationNode, control, ruleB.SelfElevationGroups.ToList(), false);
            }

            foreach (var control in ruleB.SelfElevationGroups)
            {
                ConfigCompareItem.CompareRuleItem(selfElevationNode, control, ruleA.SelfElevationGroups.ToList(), true);
            }

            foreach (var control in ruleA.SelfElevationSignatures)
            {
                ConfigCompareItem.CompareRuleItem(selfElevationNode, control, ruleB.SelfElevationSignatures.ToList(), false);
            }

            foreach (var control in ruleB.SelfElevationSignatures)
            {
                ConfigCompareItem.CompareRuleItem(selfElevationNode, control, ruleA.SelfElevationSignatures.ToList(), true);
            }

            // The node stays when it has child leaves or the options Tag, so a change in options
            // alone still shows.
            if (!selfElevationNode.Nodes.Any() && selfElevationNode.Tag == null)
            {
                ConfigComparison.TreelistCompare.Nodes.Remove(selfElevationNode);
            }
        }

        /// <summary>
        /// Compares seven option fields of two self-elevation rule sets and adds one row per
        /// differing field. All rows use optionsChangeId, with the field's label in Item2 and the
        /// config 1 and config 2 values in Item3 and Item4. Equal fields add nothing, so an absence
        /// of rows means no option changed. Some labels differ from the field names: MakeAccessible
        /// is shown under MakeItemsAllowed, and ApplyToOpenSave under ApplyToCommonDialogs.
        /// </summary>
        private static void CompareSelfElevationOptions(SelfElevationRules ruleA, SelfElevationRules ruleB, Guid optionsChangeId)
        {
            if (!ruleA.SelfElevationEnabled.Equals(ruleB.SelfElevationEnabled))
            {
                // Only for this option is the config 2 value formatted as label:value, while Item3
                // keeps the raw config 1 value. Example: values that format as False in config 1
                // and True in config 2 give Item3 False and Item4 label:True.
                ConfigComparison._modifiedItems.Add(new Tuple<Guid, string, object, object>(optionsChangeId, ConfigComparerDescriptions.SelfElevation, ruleA.SelfElevationEnabled, string.Format(CultureInfo.CurrentCulture, "{0}:{1}", ConfigComparerDescriptions.SelfElevation, ruleB.SelfElevationEnabled)));
            }

            // Trusted ownership checking is compared on its own, so a change to it alone, with
            // MakeAccessible equal, still produces a row.
            if (!ruleA.MakeAccessible.Equals(ruleB.MakeAccessible))
            {
                ConfigComparison._modifiedItems.Add(new Tuple<Guid, string, object, object>(optionsChangeId, ConfigComparerDescriptions.MakeItemsAllowed, ruleA.MakeAccessible, ruleB.MakeAccessible));
            }

            if (!ruleA.TrustedOwnershipChecking.Equals(ruleB.TrustedOwnershipChecking))
            {
                ConfigComparison._modifiedItems.Add(new Tuple<Guid, string, object, object>(optionsChangeId, ConfigComparerDescriptions.TrustedOwnershipChecking, ruleA.TrustedOwnershipChecking, ruleB.TrustedOwnershipChecking));
            }

            if (!ruleA.ApplyToChildProcesses.Equals(ruleB.ApplyToChildProcesses))
            {
                ConfigComparison._modifiedItems.Add(new Tuple<Guid, string, object, object>(optionsChangeId, ConfigComparerDescriptions.ApplyToChildProcesses, ruleA.ApplyToChildProcesses, ruleB.ApplyToChildProcesses));
            }

            if (!ruleA.ApplyToOpenSave.Equals(ruleB.ApplyToOpenSave))
            {
                ConfigComparison._modifiedItems.Add(new Tuple<Guid, string, object, object>(optionsChangeId, ConfigComparerDescriptions.ApplyToCommonDialogs, ruleA.ApplyToOpenSave, ruleB.ApplyToOpenSave));
            }

            if (!ruleA.ChangeOwnershipToAdmin.Equals(ruleB.ChangeOwnershipToAdmin))
            {
                ConfigComparison._modifiedItems.Add(new Tuple<Guid, string, object, object>(optionsChangeId, ConfigComparerDescriptions.ChangeOwnershipToAdmin, ruleA.ChangeOwnershipToAdmin, ruleB.ChangeOwnershipToAdmin));
            }

            if (!ruleA.HideRunAs.Equals(ruleB.HideRunAs))
            {
                ConfigComparison._modifiedItems.Add(new Tuple<Guid, string, object, object>(optionsChangeId, ConfigComparerDescriptions.HideRunAs, ruleA.HideRunAs, ruleB.HideRunAs));
            }
        }

        /// <summary>
        /// Same two-pass, Path-matched pattern as CompareApplicationGroupReferences, applied to
        /// signature files, with FileHashRemoved and FileHashAdded rows directly under parentNode.
        /// </summary>
        internal static void CompareSignatureCollections(SignatureFileCollection ruleA, SignatureFileCollection ruleB, TreeListNode parentNode)
        {
            foreach (var urmRuleItem in ruleA)
            {
                if (ruleB.Any(a => a.Path.Equals(urmRuleItem.Path)))
                {
                    ConfigCompareItem.CompareRuleItem(parentNode, urmRuleItem, ruleB.ToList(), false);
                }
                else
                {
                    var changeId = Guid.NewGuid();
                    ConfigComparison.TreelistCompare.AppendNode(new object[] { urmRuleItem.Path }, parentNode, changeId);
                    ConfigComparison._modifiedItems.Add(new Tuple<Guid, string, object, object>(changeId, string.Empty, ConfigComparerDescriptions.FileHashRemoved, string.Empty));
                }
            }

            foreach (var urmRuleItem in ruleB)
            {
                if (!ruleA.Any(a => a.Path.Equals(urmRuleItem.Path)))
                {
                    var changeId = Guid.NewGuid();
                    ConfigComparison.TreelistCompare.AppendNode(new object[] { urmRuleItem.Path }, parentNode, changeId);
                    ConfigComparison._modifiedItems.Add(new Tuple<Guid, string, object, object>(changeId, string.Empty, string.Empty, ConfigComparerDescriptions.FileHashAdded));
                }
            }
        }

        /// <summary>
        /// Diffs system controls under a new SystemControls header. Uninstall, service and
        /// event-log controls each go to CompareRuleItem in both directions, ruleA items with false
        /// and ruleB items with true, followed by the process-termination files and folders. The
        /// header is removed only when none of these added a child.
        /// </summary>
        private static void CompareSystemControls(URMRules ruleA, URMRules ruleB, TreeListNode parentNode)
        {
            var sysCtlsNode = ConfigComparison.TreelistCompare.AppendNode(new object[] { ConfigComparerDescriptions.SystemControlsNodeValue }, parentNode);
            foreach (var control in ruleA.URMUninstallControls)
            {
                ConfigCompareItem.CompareRuleItem(sysCtlsNode, control, ruleB.URMUninstallControls.ToList(), false);
            }

            foreach (var control in ruleB.URMUninstallControls)
            {
                ConfigCompareItem.CompareRuleItem(sysCtlsNode, control, ruleA.URMUninstallControls.ToList(), true);
            }

            foreach (var control in ruleA.URMServiceControls)
            {
                ConfigCompareItem.CompareRuleItem(sysCtlsNode, control, ruleB.URMServiceControls.ToList(), false);
            }

            foreach (var control in ruleB.URMServiceControls)
            {
                ConfigCompareItem.CompareRuleItem(sysCtlsNode, control, ruleA.URMServiceControls.ToList(), true);
            }

            foreach (var control in ruleA.URMEventlogControls)
            {
                ConfigCompareItem.CompareRuleItem(sysCtlsNode, control, ruleB.URMEventlogControls.ToList(), false);
            }

            foreach (var control in ruleB.URMEventlogControls)
            {
                ConfigCompareItem.CompareRuleItem(sysCtlsNode, control, ruleA.URMEventlogControls.ToList(), true);
            }

            // Process-termination results go under the same SystemControls header, after the three
            // other kinds, and so count in the emptiness check below.
            CompareProcessTerminationControls(ruleA, ruleB, sysCtlsNode);

            if (!sysCtlsNode.Nodes.Any())
            {
                ConfigComparison.TreelistCompare.Nodes.Remove(sysCtlsNode);
            }
        }

        /// <summary>
        /// Path-matched two-pass diff of user-rights application group entries under an application
        /// group reference header. The items here are containers whose Application holds the actual
        /// entry, so matching compares Application.Path. Unmatched entries are listed with
        /// GroupCollectionRemoved or GroupCollectionAdded wording, and the header is pruned when
        /// empty.
        /// </summary>
        private static void CompareURMApplicationGroups(URMRules ruleA, URMRules ruleB, TreeListNode applicationNode)
        {
            var groupsNode = ConfigComparison.TreelistCompare.AppendNode(new object[] { ConfigComparerDescriptions.AppGroupReferenceNodeValue }, applicationNode);
            foreach (var container in ruleA.URMApplicationGroups)
            {
                if (ruleB.URMApplicationGroups.Any(a => a.Application.Path.Equals(container.Application.Path)))
                {
                    // ruleB's containers are filtered to those whose Application is an
                    // ApplicationGroupReference and unwrapped to that type, which gives
                    // CompareRuleItem a typed list. Entries of other types fail the is test and
                    // are left out.
                    var items = ruleB.URMApplicationGroups.Where(a => a.Application is ApplicationGroupReference).Select(a => a.Application as ApplicationGroupReference).ToList();
                    ConfigCompareItem.CompareRuleItem(groupsNode, container.Application as ApplicationGroupReference, items, false);
                }
                else
                {
                    var changeId = Guid.NewGuid();
                    ConfigComparison.TreelistCompare.AppendNode(new object[] { container.Application.Path }, groupsNode, changeId);
                    ConfigComparison._modifiedItems.Add(new Tuple<Guid, string, object, object>(changeId, string.Empty, ConfigComparerDescriptions.GroupCollectionRemoved, string.Empty));
                }
            }

            foreach (var container in ruleB.URMApplicationGroups)
            {
                if (!ruleA.URMApplicationGroups.Any(a => a.Application.Path.Equals(container.Application.Path)))
                {
                    var changeId = Guid.NewGuid();
                    ConfigComparison.TreelistCompare.AppendNode(new object[] { container.Application.Path }, groupsNode, changeId);
                    ConfigComparison._modifiedItems.Add(new Tuple<Guid, string, object, object>(changeId, string.Empty, string.Empty, ConfigComparerDescriptions.GroupCollectionAdded));
                }
            }

            if (!groupsNode.Nodes.Any())
            {
                groupsNode.Remove();
            }
        }

        /// <summary>
        /// Same container-based pattern as CompareURMApplicationGroups, applied to file entries
        /// unwrapped to File, with FileRemoved and FileAdded rows under a File header that is
        /// pruned when empty.
        /// </summary>
        private static void CompareURMFiles(URMRules ruleA, URMRules ruleB, TreeListNode applicationNode)
        {
            var filesNode = ConfigComparison.TreelistCompare.AppendNode(new object[] { ConfigComparerDescriptions.FileNodeValue }, applicationNode);
            foreach (var container in ruleA.URMFiles)
            {
                if (ruleB.URMFiles.Any(a => a.Application.Path.Equals(container.Application.Path)))
                {
                    // Only the wrapped File values are passed on, so fields of the container
                    // itself are not part of the detailed comparison.
                    var items = ruleB.URMFiles.Where(a => a.Application is File).Select(a => a.Application as File).ToList();
                    ConfigCompareItem.CompareRuleItem(filesNode, container.Application as File, items, false);
                }
                else
                {
                    var changeId = Guid.NewGuid();
                    ConfigComparison.TreelistCompare.AppendNode(new object[] { container.Application.Path }, filesNode, changeId);
                    ConfigComparison._modifiedItems.Add(new Tuple<Guid, string, object, object>(changeId, string.Empty, ConfigComparerDescriptions.FileRemoved, string.Empty));
                }
            }

            foreach (var container in ruleB.URMFiles)
            {
                if (!ruleA.URMFiles.Any(a => a.Application.Path.Equals(container.Application.Path)))
                {
                    var changeId = Guid.NewGuid();
                    ConfigComparison.TreelistCompare.AppendNode(new object[] { container.Application.Path }, filesNode, changeId);
                    ConfigComparison._modifiedItems.Add(new Tuple<Guid, string, object, object>(changeId, string.Empty, string.Empty, ConfigComparerDescriptions.FileAdded));
                }
            }

            if (!filesNode.Nodes.Any())
            {
                filesNode.Remove();
            }
        }

        /// <summary>
        /// Same container-based pattern as CompareURMApplicationGroups, applied to folder entries
        /// unwrapped to Folder, with FolderRemoved and FolderAdded rows under a Folder header that
        /// is pruned when empty.
        /// </summary>
        private static void CompareURMFolders(URMRules ruleA, URMRules ruleB, TreeListNode applicationNode)
        {
            var foldersNode = ConfigComparison.TreelistCompare.AppendNode(new object[] { ConfigComparerDescriptions.FolderNodeValue }, applicationNode);
            foreach (var container in ruleA.URMFolders)
            {
                if (ruleB.URMFolders.Any(a => a.Application.Path.Equals(container.Application.Path)))
                {
                    var items = ruleB.URMFolders.Where(a => a.Application is Folder).Select(a => a.Application as Folder).ToList();
                    ConfigCompareItem.CompareRuleItem(foldersNode, container.Application as Folder, items, false);
                }
                else
                {
                    var changeId = Guid.NewGuid();
                    ConfigComparison.TreelistCompare.AppendNode(new object[] { container.Application.Path }, foldersNode, changeId);
                    ConfigComparison._modifiedItems.Add(new Tuple<Guid, string, object, object>(changeId, string.Empty, ConfigComparerDescriptions.FolderRemoved, string.Empty));
                }
            }

            foreach (var container in ruleB.URMFolders)
            {
                if (!ruleA.URMFolders.Any(a => a.Application.Path.Equals(container.Application.Path)))
                {
                    var changeId = Guid.NewGuid();
                    ConfigComparison.TreelistCompare.AppendNode(new object[] { container.Application.Path }, foldersNode, changeId);
                    ConfigComparison._modifiedItems.Add(new Tuple<Guid, string, object, object>(changeId, string.Empty, string.Empty, ConfigComparerDescriptions.FolderAdded));
                }
            }

            if (!foldersNode.Nodes.Any())
            {
                foldersNode.Remove();
            }
        }

        /// <summary>
        /// Same container-based pattern as CompareURMApplicationGroups, applied to signature
        /// entries unwrapped to SignatureFile, with FileHashRemoved and FileHashAdded rows under a
        /// Signature header that is pruned when empty.
        /// </summary>
        private static void CompareURMSignatures(URMRules ruleA, URMRules ruleB, TreeListNode applicationNode)
        {
            var signatureNode = ConfigComparison.TreelistCompare.AppendNode(new object[] { ConfigComparerDescriptions.SignatureNodeValue }, applicationNode);
            foreach (var container in ruleA.URMSignatures)
            {
                if (ruleB.URMSignatures.Any(a => a.Application.Path.Equals(container.Application.Path)))
                {
                    var items = ruleB.URMSignatures.Where(a => a.Application is SignatureFile).Select(a => a.Application as SignatureFile).ToList();
                    ConfigCompareItem.CompareRuleItem(signatureNode, container.Application as SignatureFile, items, false);
                }
                else
                {
                    var changeId = Guid.NewGuid();
                    ConfigComparison.TreelistCompare.AppendNode(new object[] { container.Application.Path }, signatureNode, changeId);
                    ConfigComparison._modifiedItems.Add(new Tuple<Guid, string, object, object>(changeId, string.Empty, ConfigComparerDescriptions.FileHashRemoved, string.Empty));
                }
            }

            foreach (var container in ruleB.URMSignatures)
            {
                if (!ruleA.URMSignatures.Any(a => a.Application.Path.Equals(container.Application.Path)))
                {
                    var changeId = Guid.NewGuid();
                    ConfigComparison.TreelistCompare.AppendNode(new object[] { container.Application.Path }, signatureNode, changeId);
                    ConfigComparison._modifiedItems.Add(new Tuple<Guid, string, object, object>(changeId, string.Empty, string.Empty, ConfigComparerDescriptions.FileHashAdded));
                }
            }

            if (!signatureNode.Nodes.Any())
            {
                signatureNode.Remove();
            }
        }

        /// <summary>
        /// Diffs user rules in the same way as CompareGroupRules: it walks config 1 and matches by
        /// DisplayName or identifier in config 2, but compares no browser controls. Unmatched
        /// config 1 rules are listed as UserRemoved. The second loop lists as UserAdded the config
        /// 2 rules that are absent from config 1 by both keys.
        /// </summary>
        private static void CompareUserRules(TreeListNode userNode)
        {
            foreach (var rule2 in ConfigComparison._config1.UserRules)
            {
                var userNode2 = ConfigComparison.TreelistCompare.AppendNode(new object[] { rule2.DisplayName }, userNode);

                // Check if the rule exists in the compared config
                if (ConfigComparison._config2.UserRules.Count > 0 &&
                    (ConfigComparison._config2.UserRules.Any(a => a.DisplayName.Equals(rule2.DisplayName)) ||
                    ConfigComparison._config2.UserRules.Any(a => a.AomObjectIdentifier.Equals(rule2.AomObjectIdentifier))))
                {
                    var rule1 = ConfigComparison._config2.UserRules.FirstOrDefault(a => a.DisplayName.Equals(rule2.DisplayName)) ??
                    ConfigComparison._config2.UserRules.First(a => a.AomObjectIdentifier.Equals(rule2.AomObjectIdentifier));
                    // Passing (rule2, rule1) puts the config 1 rule first, as ruleA, so Item3
                    // keeps config 1 values.
                    CompareExecutableControls(rule2, rule1, userNode2);
                    ComparePrivilegeManagement(rule2, rule1, userNode2);
                }
                else
                {
                    var changeId = Guid.NewGuid();
                    // The UserRemoved row is attached through the node's Tag, which keeps the node
                    // through the prune check below.
                    userNode2.Tag = changeId;
                    ConfigComparison._modifiedItems.Add(new Tuple<Guid, string, object, object>(changeId, string.Empty, ConfigComparerDescriptions.UserRemoved, string.Empty));
                    AddExecutableControl(rule2, false, userNode2);
                    AddPrivilegeManagement(rule2, userNode2, false);
                }

                if (!userNode2.Nodes.Any() && userNode2.Tag == null)
                {
                    userNode2.Remove();
                }
            }

            foreach (var rule1 in ConfigComparison._config2.UserRules)
            {
                // Both keys must be missing, so a renamed user rule that kept its identifier was
                // already compared in the first loop.
                if (!ConfigComparison._config1.UserRules.Any(a => a.DisplayName.Equals(rule1.DisplayName)) && !ConfigComparison._config1.UserRules.Any(a => a.AomObjectIdentifier.Equals(rule1.AomObjectIdentifier)))
                {
                    var userNode3 = ConfigComparison.TreelistCompare.AppendNode(new object[] { rule1.DisplayName }, userNode);
                    var changeGuid = Guid.NewGuid();
                    userNode3.Tag = changeGuid;
                    ConfigComparison._modifiedItems.Add(new Tuple<Guid, string, object, object>(changeGuid, string.Empty, string.Empty, ConfigComparerDescriptions.UserAdded));
                    AddExecutableControl(rule1, true, userNode3);
                    AddPrivilegeManagement(rule1, userNode3, true);
                }
            }
        }
    }
}
