using System;
using System.Linq.Expressions;

namespace MELRERO.Protect.Forms
{
    /// <summary>
    /// Names of properties taken from expressions, so bindings follow renames.
    /// </summary>
    internal static class PropertyUtilities
    {
        /// <summary>
        /// Returns the name of the property the expression reads, such as "Name" for f =&gt; f.Name.
        /// </summary>
        internal static string GetPropertyName<T>(Expression<Func<T, object>> property)
        {
            Expression body = property.Body;

            // Value-type properties arrive boxed in a conversion to object.
            if (body is UnaryExpression unary && unary.NodeType == ExpressionType.Convert)
            {
                body = unary.Operand;
            }

            if (body is MemberExpression member)
            {
                return member.Member.Name;
            }

            throw new ArgumentException("The expression does not read a property.", nameof(property));
        }
    }
}
