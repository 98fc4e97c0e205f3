/*
 * Gives a per-action placement verdict by looking up a rule keyed by the action's Identifier in a
 * static, process-wide dictionary.
 */
using System;
using UEM.DataStructureManagers;

namespace UEM.Helpers
{
    public class ReusableNodePlacementRules
    {
        private static readonly System.Collections.Generic.Dictionary<string, IReusableNodePlacementRule> RegisteredRules =
            new System.Collections.Generic.Dictionary<string, IReusableNodePlacementRule>();

        public static System.Tuple<bool, string> IsAllowed(Action action, EventType eventType)
        {
            // A Dictionary lookup with a null Identifier throws ArgumentNullException instead of
            // falling through to the default.
            if (RegisteredRules.TryGetValue(action.Identifier, out var rule))
            {
                return rule.Allow(action, eventType);
            }
            // When no rule is registered, placement is allowed, with an empty string.
            return new System.Tuple<bool, string>(true, String.Empty);
        }
    }
}
