using System;
using System.Collections.Generic;
using System.Globalization;
using MELRERO.Core;
using MELRERO.Data.Protect.Properties;

namespace MELRERO.Data.Protect.SmartFilters
{
    /// <summary>
    ///     Represents a rule that is comprised of multiple rules, matching all or any rule in the set depending
    ///     on the match style.
    /// </summary>
    public sealed class CompositeSmartFilterRule : ISmartFilterRule
    {
        #region Constructors

        /// <summary>
        ///     Constructs a rule consisting of multiple rules to evaluate, potentially all rules must evaluate to true.
        /// </summary>
        /// <param name="matchStyle">Style to use when matching the rules.</param>
        public CompositeSmartFilterRule(MatchStyle matchStyle)
        {
            _matchStyle = matchStyle;
        }

        #endregion

        #region Public methods

        /// <summary>
        ///     Adds a filter to the set of rules to apply when using this composite rule.
        /// </summary>
        /// <param name="smartFilterRule">Rule to add to be matched.</param>
        public CompositeSmartFilterRule AddFilter(ISmartFilterRule smartFilterRule)
        {
            // A null rule is rejected so the match loops never call through a null entry.
            Argument.NotNull(smartFilterRule, "smartFilterRule");
            _rules.Add(smartFilterRule);
            return this;
        }

        #endregion

        #region ISmartFilterRule methods

        /// <summary>
        /// Clones the instance: the same match style over clones of each contained rule.
        /// </summary>
        public ISmartFilterRule Clone()
        {
            var clone = new CompositeSmartFilterRule(_matchStyle);
            foreach (var rule in _rules)
            {
                clone.AddFilter(rule.Clone());
            }

            return clone;
        }

        /// <summary>
        ///     Makes the function used to search the set of rules based on the matching style.
        /// </summary>
        /// <typeparam name="T">Type of item to match against.</typeparam>
        /// <returns>Function that returns true if any rule in the set is a match based on the match style.</returns>
        public Func<T, bool> MakeFunction<T>()
            where T : class
        {
            // Any value outside Any and All fails here when the function is made, not in the
            // constructor.
            switch (_matchStyle)
            {
                case MatchStyle.Any:
                    return MatchAny<T>();

                case MatchStyle.All:
                    return MatchAll<T>();

                default:
                    throw new InvalidOperationException(
                        string.Format(CultureInfo.CurrentCulture, Resources.InvalidSmartFilterMatchStyle_1, _matchStyle));
            }
        }
        #endregion

        #region Private methods

        private Func<T, bool> MatchAll<T>()
            where T : class
        {
            // With no rules added, All matches every item, because nothing can fail.
            return item =>
            {
                // The list is read when the returned function runs, not when it is made, so rules
                // added later still take part.
                foreach (var filter in _rules)
                {
                    // MakeFunction is called for each rule on every item, so a rule's own setup
                    // runs again each time; it is not built once up front.
                    if (!filter.MakeFunction<T>()(item))
                        return false;
                }

                return true;
            };
        }

        private Func<T, bool> MatchAny<T>()
            where T : class
        {
            // With no rules added, Any matches no item, because nothing can succeed.
            return item =>
            {
                foreach (var filter in _rules)
                {
                    // Stops at the first rule that matches, so later rules are not evaluated for
                    // that item.
                    if (filter.MakeFunction<T>()(item))
                        return true;
                }

                return false;
            };
        }

        #endregion

        #region Private fields

        private readonly List<ISmartFilterRule> _rules = new List<ISmartFilterRule>();
        private readonly MatchStyle _matchStyle;

        #endregion
    }
}
