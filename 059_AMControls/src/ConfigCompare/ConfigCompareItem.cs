/*
 * Compares one rule item with a second set of rule items and records the result in the shared
 * comparison tree list and the shared _modifiedItems list. Items match by case-insensitive Path or
 * by AomObjectIdentifier. A matched item whose Xml or Path differs gets a tree node plus rows for
 * each differing property, found by reflection. An unmatched item gets a node, a removed or added
 * row, and is passed to ConfigCompareRuleSets.AddRuleItem.
 */
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace AM.Controls.ConfigCompare
{
    // This internal static class exists to hide these items from the designer that uses this Assembly
    internal static class ConfigCompareItem
    {
        /// <summary>
        /// Each node's Guid is also the first element of every _modifiedItems row written for that
        /// item, which is what links the node to its rows.
        /// </summary>
        internal static void CompareRuleItem(TreeListNode parentNode, RuleItem item, IReadOnlyCollection<RuleItem> ruleB, bool invert = false)
        {
            // A match on either key counts, so an item moved to a new path but keeping its
            // identifier is still treated as present.
            if (ruleB.Any(b => b.Path.Equals(item.Path, StringComparison.CurrentCultureIgnoreCase) || (b.AomObjectIdentifier.Equals(item.AomObjectIdentifier))))
            {
                // if inverting either set don't add.
                if (invert)
                {
                    // With invert set, matched items are skipped entirely and only unmatched ones
                    // are reported.
                    return;
                }

                // Path matches are preferred. The identifier fallback cannot throw, because the
                // Any check above guarantees a match on one of the two keys.
                var ruleBItem = ruleB.FirstOrDefault(b => b.Path.Equals(item.Path, StringComparison.CurrentCultureIgnoreCase)) ?? ruleB.First(b => b.AomObjectIdentifier.Equals(item.AomObjectIdentifier));
                var guid = Guid.NewGuid();
                // The Path test here is case-sensitive, so paths that differ only in case still
                // produce a node.
                if (ruleBItem.Xml.Equals(item.Xml) && ruleBItem.Path.Equals(item.Path))
                {
                    return;
                }

                // The node is appended even when no row is written. For example, if only Xml
                // differs, Xml is blacklisted and no row is added.
                GetDifferences(item, ruleBItem, guid);

                ConfigComparison.TreelistCompare.AppendNode(new object[] { item.Path }, parentNode, guid);
            }
            else
            {
                var guid = Guid.NewGuid();
                var node = ConfigComparison.TreelistCompare.AppendNode(new object[] { item.Path }, parentNode, guid);
                // Row layout: Guid, empty name, then the first-side text (ItemRemoved, or empty
                // when inverted) and the second-side text (ItemAdded when inverted, else empty).
                ConfigComparison._modifiedItems.Add(new Tuple<Guid, string, object, object>(guid, string.Empty, invert ? string.Empty : ConfigComparerDescriptions.ItemRemoved, invert ? ConfigComparerDescriptions.ItemAdded : string.Empty));
                ConfigCompareRuleSets.AddRuleItem(item, node, invert);
            }
        }

        #region Compare
        // leave blackList as a member, it's only small and is otherwise re-initialised a lot
        // reinitialisation casues diagnostics to run slowly and prog will load really slowly
        private static readonly List<string> Blacklist = new List<string> {"XML", "AOMOBJECTIDENTIFIER", "OWNER", "SHORTESTUNIQUEKEY", "AOMSCHEMADEFINITION",
                "ITEMKEY", "AOMSCHEMACLASSNAME", "TRANSACTIONMANAGER", "AOMOBJECTBASE", "COMMANDLINE", "ISANYENABLED", "PINNED", "ISOWNED" };

        private static void CompareMetaData(Guid changeGuid, object metadata1, object metadata2)
        {
            // The same PropertyInfo is read from metadata2, so metadata2 must share metadata1's
            // type, or GetValue throws.
            foreach (PropertyInfo propertyInfo in metadata1.GetType().GetProperties())
            {
                // The values are compared with the static Equals, so a null property value is
                // compared safely before the Blacklist check runs.
                if (Equals(propertyInfo.GetValue(metadata1, null), propertyInfo.GetValue(metadata2, null)) || Blacklist.Contains(propertyInfo.Name.ToUpper(CultureInfo.CurrentCulture)))
                {
                    continue;
                }

                // The resource string gives the display name, and the raw property name is used
                // when no entry exists.
                var typeName = ConfigComparerDescriptions.ResourceManager.GetString(propertyInfo.Name);
                if (string.IsNullOrEmpty(typeName)) { typeName = propertyInfo.Name; }
                // For this property, only a Changed marker is recorded instead of the two values.
                if (propertyInfo.Name.Equals("VerifyTrustErrorIgnoreFlags"))
                {
                    ConfigComparison._modifiedItems.Add(new Tuple<Guid, string, object, object>(changeGuid, typeName, typeName, ConfigComparerDescriptions.Changed ?? ""));
                }
                else
                {
                    ConfigComparison._modifiedItems.Add(new Tuple<Guid, string, object, object>(changeGuid, typeName, propertyInfo.GetValue(metadata1, null), propertyInfo.GetValue(metadata2, null)));
                }
            }
        }

        private static void GetDifferences(object newFolder, object oldFolder, Guid changeGuid)
        {
            // newFolder is the item from the first set and oldFolder its match from ruleB, so rows
            // list the first-set value before the ruleB value.
            foreach (PropertyInfo propInfo in newFolder.GetType().GetProperties())
            {
                if (Blacklist.Contains(propInfo.Name.ToUpper(CultureInfo.CurrentCulture)) || Equals(propInfo.GetValue(newFolder, null), propInfo.GetValue(oldFolder, null)))
                {
                    continue;
                }

                // A value containing '<' is treated as markup and not shown. For example, "a<b"
                // falls through to the Changed marker unless the property is MetaData or
                // AccessTimes.
                if (!(propInfo.GetValue(newFolder, null)?.ToString() ?? string.Empty).Contains('<'))
                {
                    var typeName = ConfigComparerDescriptions.ResourceManager.GetString(propInfo.Name);
                    if (string.IsNullOrEmpty(typeName)) { typeName = propInfo.Name; }
                    ConfigComparison._modifiedItems.Add(new Tuple<Guid, string, object, object>(changeGuid, typeName, string.Format(CultureInfo.CurrentCulture, "{0}:{1}", typeName, propInfo.GetValue(newFolder, null)), string.Format(CultureInfo.CurrentCulture, "{0}:{1}", typeName, propInfo.GetValue(oldFolder, null))));
                }
                else if (propInfo.Name.ToUpper(CultureInfo.CurrentCulture) == "METADATA" || propInfo.Name.ToUpper(CultureInfo.CurrentCulture) == "ACCESSTIMES")
                {
                    // Nested objects are compared property by property under the same Guid, so
                    // their rows attach to the same node.
                    CompareMetaData(changeGuid, propInfo.GetValue(newFolder, null), propInfo.GetValue(oldFolder, null));
                }
                else
                {
                    var typeName = ConfigComparerDescriptions.ResourceManager.GetString(propInfo.Name);
                    if (string.IsNullOrEmpty(typeName)) { typeName = propInfo.Name; }
                    ConfigComparison._modifiedItems.Add(new Tuple<Guid, string, object, object>(changeGuid, typeName, typeName, ConfigComparerDescriptions.Changed ?? ""));
                }
            }
        }
        #endregion
    }
}
