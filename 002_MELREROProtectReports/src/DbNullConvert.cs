/*
 * Extension methods that turn a database value into an enum, mapping DBNull to a default.
 */
using System;

namespace MELRERO.Protect.Reports
{
    internal static class DbNullConvert
    {
        internal static T ToEnum<T>(this object value)
        {
            // Parsing ignores case, so "active" matches a member named Active.
            return value is DBNull ? default(T) : (T)Enum.Parse(typeof(T), value.ToString(), true);
        }

        internal static T ToEnum<T>(this object value, T defaultValue)
        {
            return value is DBNull ? defaultValue : (T)Enum.Parse(typeof(T), value.ToString(), true);
        }
    }
}
