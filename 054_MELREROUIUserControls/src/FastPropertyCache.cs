/*
 * Caches one FastProperty per runtime type and property name, so each accessor is built once and
 * then reused. A lookup goes first by the item's runtime type and then by the property name, which
 * is compared without regard to case. On a miss, the accessor is built and stored in the nested
 * dictionary.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using MELRERO.Core;

namespace MELRERO.UI.UserControls
{
  internal static class FastPropertyCache
  {
    #region Fields

    private static readonly Dictionary<Type, Dictionary<string, FastProperty>> _cache =
      new Dictionary<Type, Dictionary<string, FastProperty>>();

    #endregion


    #region Methods - Internal

    /// <summary>
    /// item must not be null, because its runtime type is read before anything else.
    /// </summary>
    internal static FastProperty SelectFastProperty(object item, string propertyName)
    {
      Type type = item.GetType();

      try
      {
        FastProperty fastProperty;
        Dictionary<string, FastProperty> properties;

        if (_cache.TryGetValue(type, out properties))
        {
          if (properties.TryGetValue(propertyName, out fastProperty))
          {
            return fastProperty;
          }
          fastProperty = BuildFastProperty(type, propertyName);
          properties.Add(propertyName, fastProperty);
        }
        else
        {
          // Names are matched without regard to case, so "Name" and "name" share one cache entry.
          properties = new Dictionary<string, FastProperty>(StringComparer.OrdinalIgnoreCase);
          fastProperty = BuildFastProperty(type, propertyName);
          properties.Add(propertyName, fastProperty);
          _cache.Add(type, properties);
        }
        return fastProperty;
      }
      catch (ArgumentException e)
      {
        Trace.Out().Error(e);
        throw;
      }
    }

    #endregion

    #region Methods - Private

    private static FastProperty BuildFastProperty(Type type, string propertyName)
    {
      return new FastProperty(type, propertyName);
    }


    /// <summary>
    /// The Conditional attribute removes calls to this method from builds that lack the DEBUG
    /// symbol.
    /// </summary>
    [Conditional("DEBUG")]
    private static void Validate(string propertyName)
    {
      if (propertyName.Contains(" "))
      {
        Trace.Out().Warning("propertyName must not contain a space: '{0}'", propertyName);
        throw new ArgumentException("propertyName must not contain a space", "propertyName");
      }
    }
    #endregion
  }
}
