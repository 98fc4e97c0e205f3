/*
 * Turns a property name, a filter kind and a text value into a compiled predicate over TData.
 * Create finds the property by reflection and builds an expression tree. CombineExpression then
 * picks a public static method on SearchMethods whose parameters match the property type (or int,
 * for enums) and string. The call to that method becomes the lambda body. Every failure is logged
 * through Trace and comes back as null instead of an exception, so callers must check the result.
 */
namespace MELRERO.Data.Protect.SmartFilters
{
    using System;
    using System.Linq.Expressions;
    using System.Reflection;
    using SearchMethodsClass = MELRERO.Data.Protect.SmartFilters.SearchMethods;

    /// <summary>
    /// Generic Condition for starting Filter
    /// </summary>
    /// <typeparam name="TData">Table or View</typeparam>
    internal static class Condition<TData>
    {
        #region Internal methods ==========================================

        /// <summary>
        /// Returns a delegate that reads the named property from an item and passes it, with value,
        /// to the chosen search method. Returns null if the property is missing or no matching
        /// method is found.
        /// </summary>
        internal static Func<TData, bool> Create(string propName, Filter condType, string value)
        {
            // Spaces are removed before lookup, so "First Name" resolves the property FirstName.
            string cleanedName = propName.Replace(" ", string.Empty);

            var prop = typeof(TData).GetProperty(cleanedName);
            // The name lookup is case-sensitive and finds only public instance properties, so a
            // name differing only in case also ends here.
            if (prop is null)
            {
                Trace.Out().Error("The property '{0}' doesn't exist on type '{1}'", cleanedName, typeof(TData));
                return null;
            }

            var param = GetParamInstance(typeof(TData));

            var expressionLeft = Expression.Property(param, prop);
            // The right operand is always typed string, so each SearchMethods overload must take
            // string as its second parameter.
            var expressionConstant = Expression.Constant(value, typeof(string));

            var lambdaExpression = CombineExpression(expressionLeft, condType, expressionConstant);
            if (lambdaExpression is null)
                return null;

            // Compiling the tree costs time on every Create call, so callers should keep the
            // delegate rather than rebuild it per item.
            return Expression.Lambda<Func<TData, bool>>(lambdaExpression, param).Compile();
        }

        #endregion Internal methods

        #region Private methods ===========================================

        private static Expression CombineExpression(Expression left, Filter condType, Expression right)
        {
            try
            {
                // Enum properties are widened to int so one int overload in SearchMethods serves
                // every enum type.
                if (IntrospectionExtensions.GetTypeInfo(left.Type).BaseType == typeof(Enum))
                    left = Expression.Convert(left, typeof(int));

                switch (condType)
                {
                    case Filter.Contains:
                        return Expression.Call(GetMethod("Contains", left, right), left, right);

                    case Filter.DoesNotContain:
                        return Expression.Call(GetMethod("DoesNotContain", left, right), left, right);

                    case Filter.StartsWith:
                        return Expression.Call(GetMethod("StartsWith", left, right), left, right);

                    case Filter.EndsWith:
                        return Expression.Call(GetMethod("EndsWith", left, right), left, right);

                    // Is and Equal build the same call, as do IsNot and NotEqual below.
                    case Filter.Is:
                    case Filter.Equal:
                        return Expression.Call(GetMethod("Is", left, right), left, right);

                    case Filter.IsNot:
                    case Filter.NotEqual:
                        return Expression.Call(GetMethod("IsNot", left, right), left, right);

                    case Filter.LessThan:
                        return Expression.Call(GetMethod("LessThan", left, right), left, right);

                    case Filter.GreaterThan:
                        return Expression.Call(GetMethod("GreaterThan", left, right), left, right);

                    case Filter.WithinThePastDays:
                        return Expression.Call(GetMethod("WithinThePastDays", left, right), left, right);
                }

                // Reached only for a Filter value no case handles; it falls through to the null
                // return.
                Trace.Out().Error("Invalid filter: '{0}', '{1}', '{2}'", left, condType, right);
            }
            catch (ArgumentException ex)
            {
                // When GetMethod finds no overload it returns null, and Expression.Call then
                // throws ArgumentNullException, which this ArgumentException handler catches.
                Trace.Out().Error("Invalid filter: '{0}', '{1}', '{2}'", left, condType, right);
                Trace.Out().Error(ex);
            }
            catch (InvalidOperationException ex)
            {
                Trace.Out().Error("Invalid filter: '{0}', '{1}', '{2}'", left, condType, right);
                Trace.Out().Error(ex);
            }

            return null;
        }

        /// <summary>
        /// Looks up the overload by name and by both operand types, so a property type with no
        /// overload of its own yields null.
        /// </summary>
        private static MethodInfo GetMethod(string methodName, Expression left, Expression right)
        {
            if (IntrospectionExtensions.GetTypeInfo(left.Type).BaseType == typeof(Enum))
                return Condition.SearchMethodType.GetMethod(methodName, BindingFlags.Static | BindingFlags.Public, null, new[] { typeof(int), right.Type }, null);

            return Condition.SearchMethodType.GetMethod(methodName, BindingFlags.Static | BindingFlags.Public, null, new[] { left.Type, right.Type }, null);
        }

        private static ParameterExpression GetParamInstance(Type dataType)
        {
            return Expression.Parameter(dataType, dataType.Name);
        }

        #endregion Private methods
    }

    /// <summary>
    /// Non-generic holder, so every Condition&lt;TData&gt; instantiation shares one Type field.
    /// </summary>
    internal static class Condition
    {
        #region Fields ====================================================

        /// <summary>SearchMethodsClass type,used to search method</summary>
        internal static readonly Type SearchMethodType = typeof(SearchMethodsClass);

        #endregion Fields
    }
}
