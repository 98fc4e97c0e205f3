/*
 * Builds row predicates from a SmartFilterRule. MakeFunction maps the rule's SearchOperator to the
 * internal Filter enum and hands the field name, filter and search text to Condition<T>.Create.
 * Like Create, it can return null.
 */
namespace MELRERO.Data.Protect.SmartFilters
{
    using System;
    using System.Linq.Expressions;
    using MELRERO.Data.Protect.Properties;
    using SearchMethodsClass = MELRERO.Data.Protect.SmartFilters.SearchMethods;

    internal static class FunctionFactory
    {
        #region Internal methods ==========================================

        internal static Func<T, bool> MakeFunction<T>(SmartFilterRule filter)
            where T : class
        {
            MELRERO.Core.Argument.NotNull(filter, nameof(filter));

            // A null result means the field or the operator overload could not be resolved; the
            // reason is only logged.
            return Condition<T>.Create(filter.Field, MapFilter(filter.SearchOperator), filter.SearchText);
        }

        #endregion Internal methods

        #region Private methods ===========================================

        private static Filter MapFilter(SearchOperator searchOperator)
        {
            switch (searchOperator)
            {
                case SearchOperator.Contains:
                    return Filter.Contains;
                case SearchOperator.DoesNotContain:
                    return Filter.DoesNotContain;
                case SearchOperator.StartsWith:
                    return Filter.StartsWith;
                case SearchOperator.EndsWith:
                    return Filter.EndsWith;
                case SearchOperator.Is:
                    return Filter.Is;
                case SearchOperator.IsNot:
                    return Filter.IsNot;
                case SearchOperator.WithinThePastDays:
                    return Filter.WithinThePastDays;
                // Numeric and date comparisons share one filter: IsGreaterThan and IsAfter both
                // become GreaterThan, and IsLessThan and IsBefore both become LessThan, leaving
                // the choice to the property type's overload.
                case SearchOperator.IsGreaterThan:
                case SearchOperator.IsAfter:
                    return Filter.GreaterThan;
                case SearchOperator.IsLessThan:
                case SearchOperator.IsBefore:
                    return Filter.LessThan;
                // Unknown operators throw here rather than returning null, unlike the failures in
                // Condition.
                default:
                    throw new ArgumentOutOfRangeException(nameof(searchOperator), searchOperator,
                        Resources.InvalidSearchOperator);
            }
        }
        #endregion Private methods
    }
}
