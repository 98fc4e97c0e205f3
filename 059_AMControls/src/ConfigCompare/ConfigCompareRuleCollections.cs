/*
 * Builds the rule collections branch of the comparison tree by matching the application groups of
 * the two loaded configurations by path. Groups found in both are compared collection by
 * collection through the rule set helpers. Groups found in only one configuration are recorded in
 * the shared modified items list and added in full. Nodes that end up with nothing under them are
 * removed, so only differences stay visible.
 */
using ValroTro.Aom;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Linq;

namespace AM.Controls.ConfigCompare
{

    internal static class ConfigCompareRuleCollections
    {

        /// <summary>
        /// Appends a top-level node, fills it with group differences, then removes it again if no
        /// group node remained under it.
        /// </summary>
        internal static void CompareRuleCollections()
        {
            TreeListNode ruleCollectionsNode = ConfigComparison.TreelistCompare.AppendNode(new object[] { ConfigComparerDescriptions.RuleCollectionsNodeValue }, null);
            CompareGroups(ruleCollectionsNode);
            if (ruleCollectionsNode.Nodes.Count == 0)
            {
                ruleCollectionsNode.Remove();
            }
        }

        private static void CompareGroups(TreeListNode ruleCollectionsNode)
        {
            foreach (var group in ConfigComparison._config1.ApplicationGroups)
            {
                TreeListNode groupNode = ConfigComparison.TreelistCompare.AppendNode(new object[] { group.Path }, ruleCollectionsNode);
                // Path equality decides the match; if the second configuration holds several
                // groups with the same path, only the first one is compared.
                if (ConfigComparison._config2.ApplicationGroups.Any(a => a.Path.Equals(group.Path)))
                {
                    AM.ApplicationGroup config2Group = ConfigComparison._config2.ApplicationGroups.First(a => a.Path.Equals(group.Path));
                    ConfigCompareRuleSets.CompareFileCollections(group.Files, config2Group.Files, groupNode);
                    ConfigCompareRuleSets.CompareFolderCollections(group.Folders, config2Group.Folders, groupNode);
                    ConfigCompareRuleSets.CompareDriveCollections(group.Drives, config2Group.Drives, groupNode);
                    ConfigCompareRuleSets.CompareSignatureCollections(group.SignatureFiles, config2Group.SignatureFiles, groupNode);
                    // A matched group with no tag and no children showed no difference, so its
                    // node is dropped.
                    if (groupNode.Tag == null && groupNode.Nodes.Count == 0)
                    {
                        groupNode.Remove();
                    }
                }
                else
                {
                    Guid itemId = System.Guid.NewGuid();
                    // The tuple holds the id, an empty string, then the first and second
                    // configuration values, so this marker sits in the first configuration slot.
                    ConfigComparison._modifiedItems.Add(new Tuple<Guid, string, object, object>(itemId, string.Empty, ConfigComparerDescriptions.Config1Only, string.Empty));
                    // The tag ties the node to its entry in the modified items list.
                    groupNode.Tag = itemId;

                    ConfigCompareRuleSets.AddFileCollection(group.Files, groupNode, false);
                    ConfigCompareRuleSets.AddFolderCollection(group.Folders, groupNode, false);
                    ConfigCompareRuleSets.AddDriveCollection(group.Drives, groupNode, false);
                    ConfigCompareRuleSets.AddSignatureCollection(group.SignatureFiles, groupNode, false);
                }
            }

            // This second pass adds groups found only in the second configuration; groups already
            // matched in the first pass are skipped, so each pair is compared once.
            foreach (var group in ConfigComparison._config2.ApplicationGroups)
            {
                if (!ConfigComparison._config1.ApplicationGroups.Any(a => a.Path.Equals(group.Path)))
                {
                    Guid itemId = System.Guid.NewGuid();
                    ConfigComparison._modifiedItems.Add(new Tuple<Guid, string, object, object>(itemId, string.Empty, string.Empty, ConfigComparerDescriptions.Config2Only));
                    // The id is passed straight to AppendNode as the node tag, which links the
                    // node to the entry added above.
                    TreeListNode groupNode = ConfigComparison.TreelistCompare.AppendNode(new object[] { group.Path }, ruleCollectionsNode, itemId);
                    ConfigCompareRuleSets.AddFileCollection(group.Files, groupNode, true);
                    ConfigCompareRuleSets.AddFolderCollection(group.Folders, groupNode, true);
                    ConfigCompareRuleSets.AddDriveCollection(group.Drives, groupNode, true);
                    ConfigCompareRuleSets.AddSignatureCollection(group.SignatureFiles, groupNode, true);
                }
            }
        }
    }
}
