/*
 * Records one search match: the rule and rule set it belongs to, the kinds of root and item
 * involved, the matched text and the two objects involved. All values are fixed when it is
 * constructed.
 */
namespace AM.Dialogs.Helper_Classes
{
    /// <summary>
    /// Single property of an object that matched the search criteria
    /// and produced the search result.
    /// </summary>
    public sealed class SearchResult
    {
        /// <summary>
        /// topValue is stored as TopObject and itemValue as ItemObject. Both are kept as plain
        /// object references, so callers must cast them back to whatever type they passed.
        /// </summary>
        public SearchResult(string ruleName, RuleSetType ruleSetType, ItemRootType itemRootType,
            ItemBaseType itemBaseType, string matchedItem, object topValue, object itemValue)
        {
            RuleSetEnum = ruleSetType;
            RuleName = ruleName;
            ItemRootEnum = itemRootType;
            ItemBaseEnum = itemBaseType;
            MatchedItem = matchedItem;
            TopObject = topValue;
            ItemObject = itemValue;
        }

        public ItemBaseType ItemBaseEnum { get; }

        public ItemRootType ItemRootEnum { get; }

        public string MatchedItem { get; }

        public string RuleName { get; }

        public RuleSetType RuleSetEnum { get; }

        public object TopObject { get; }

        public object ItemObject { get; }
    }
}
