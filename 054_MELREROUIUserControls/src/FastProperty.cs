using System;
using System.Linq.Expressions;
using System.Reflection;

namespace MELRERO.UI.UserControls
{
    /// <summary>
    /// Reads one public instance property of a type through a compiled getter, so grids can read a
    /// cell's value by field name without reflection on every call.
    /// </summary>
    internal sealed class FastProperty
    {
        private readonly Func<object, object> _getter;

        /// <exception cref="ArgumentException">The type has no readable public property of that name.</exception>
        internal FastProperty(Type type, string propertyName)
        {
            var property = type.GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
            if (property == null || !property.CanRead || property.GetIndexParameters().Length != 0)
            {
                throw new ArgumentException(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Type '{0}' has no readable property '{1}'.", type, propertyName), nameof(propertyName));
            }

            var instance = Expression.Parameter(typeof(object), "instance");
            var body = Expression.Convert(Expression.Property(Expression.Convert(instance, type), property), typeof(object));
            _getter = Expression.Lambda<Func<object, object>>(body, instance).Compile();
        }

        internal object GetValue(object item) => _getter(item);
    }
}
