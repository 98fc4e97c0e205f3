/*
 * Extension-method forms of PropertyHelper.CreateProperty, so callers can write
 * properties.CreateProperty(name, ...). Each overload passes its arguments through unchanged and
 * returns whatever PropertyHelper returns.
 */
using UEM;

namespace CommonClasses
{
    /// <summary>
    /// PropertyHelper.CreateProperty called on the property collection itself.
    /// </summary>
    public static class ActionPropertyCollectionExtensions
    {
        public static ActionProperty CreateProperty(this ActionPropertyCollection properties, string name)
        {
            return PropertyHelper.CreateProperty(properties, name);
        }

        public static ActionProperty CreateProperty(this ActionPropertyCollection properties, string name, string value)
        {
            return PropertyHelper.CreateProperty(properties, name, value);
        }

        public static ActionProperty CreateProperty(this ActionPropertyCollection properties, string name, string value, string type)
        {
            return PropertyHelper.CreateProperty(properties, name, value, type);
        }
    }
}
