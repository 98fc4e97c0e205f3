/*
 * Looks up properties on arbitrary objects by name. GetPropertyType falls back to string when no
 * public property matches; GetPropertyValue goes through FastPropertyCache and returns null when
 * the cache yields no property or an ArgumentException occurs, which is traced.
 */
using System;
using MELRERO.Core;

namespace MELRERO.UI.UserControls
{
	internal static class ReflectionExtensions
	{
		internal static Type GetPropertyType(this object item, string propertyName)
		{
			Argument.NotNull(item, "item");
			Argument.NotNullOrEmpty(propertyName, "propertyName");

			return item.GetType().GetProperty(propertyName)?.PropertyType ?? typeof(string);
		}

		internal static object GetPropertyValue(this object item, string propertyName)
		{
			try
			{
				return FastPropertyCache
					       .SelectFastProperty(item, propertyName)
					       ?.GetValue(item);
			}
			catch (ArgumentException e)
			{
				Trace.Out().Error(e);
				return null;
			}
		}
	}
}
