using System;
using UEM;

namespace CommonClasses
{
	/// <summary>
	/// Helpers for reading and writing action properties.
	/// </summary>
	public static class PropertyHelper
	{
		/// <summary>
		/// Gets the action held by the properties object, optionally creating it.
		/// </summary>
		public static UEM.Action GetActionFromProperties(object properties, bool createIfNotExists = true)
		{
			UEM.Action action = null;

			// A single action is returned as it is; createIfNotExists applies only to a
			// collection.
			if (properties is UEM.Action)
			{
				action = (UEM.Action)properties;
			}
			else if (properties is ActionBaseCollection)
			{
				var actions = (ActionBaseCollection)properties;

				// The first UEM.Action in the collection is used. If there is none, a new action is
				// appended rather than replacing an existing item.
				for (int i = 0; i < actions.Count && action == null; i++)
				{
					action = actions[i] as UEM.Action;
				}

				if (action == null && createIfNotExists)
				{
					action = UEM.Action.ManufactureInstance();
					actions.Add(action);
				}
			}

			// Null for any other properties type, or for an empty collection when
			// createIfNotExists is false.
			return action;
		}

		/// <summary>
		/// Escapes the environment variables in the string unless they are to be expanded.
		/// </summary>
		public static string UpdateEnviromentVars(bool expand, string stringToUpdate)
		{
			if (expand)
			{
				return stringToUpdate;
			}

			// Doubling '%' keeps variables literal, e.g. "%TEMP%\x" becomes "%%TEMP%%\x". A null
			// string throws here when expand is false.
			return stringToUpdate.Replace("%", "%%");
		}

		public static ActionProperty CreateProperty(ActionPropertyCollection action, string sName)
		{
			return CreateProperty(action, sName, string.Empty, "String");
		}

		public static ActionProperty CreateProperty(ActionPropertyCollection action, string sName, string sValue)
		{
			return CreateProperty(action, sName, sValue, "String");
		}

		/// <summary>
		/// Gets the named property, creating it if it does not exist.
		/// An existing property without a value gets the given value.
		/// </summary>
		public static ActionProperty CreateProperty(ActionPropertyCollection action, string sName, string sValue, string sType)
		{
			ActionProperty property = action.Item(sName);

			// An existing property keeps its type; sType is only used when the property is
			// created.
			if (property == null)
			{
				property = ActionProperty.ManufactureInstance();
				property.Name = sName;
				property.PropertyType = sType;
				property.Value = sValue;
				action.Add(property);
			}
			else if (string.IsNullOrEmpty(property.Value))
			{
				property.Value = sValue;
			}

			return property;
		}

		public static string ReadProperty(ActionPropertyCollection action, string sName)
		{
			return ReadProperty(action, sName, string.Empty);
		}

		/// <summary>
		/// Reads the value of the named property, or the default value if it does not exist.
		/// </summary>
		public static string ReadProperty(ActionPropertyCollection actionProperties, string sName, string defaultValue)
		{
			if (actionProperties == null)
			{
				throw new ArgumentNullException("actionProperties");
			}

			// Names that are only whitespace are rejected, not just null.
			if (string.IsNullOrWhiteSpace(sName))
			{
				throw new ArgumentNullException("sName");
			}

			ActionProperty property = actionProperties.Item(sName);

			if (property != null)
			{
				return property.Value;
			}

			// A null default still gives an empty string, so a missing property never yields null.
			return defaultValue ?? string.Empty;
		}

		public static void WriteProperty(ActionPropertyCollection actionProperties, string sName, string sValue)
		{
			// CreateProperty only fills in an empty value, so the value is assigned again to
			// overwrite an existing one.
			CreateProperty(actionProperties, sName, sValue).Value = sValue;
		}

		public static void WriteProperty(ActionPropertyCollection actionProperties, string sName, string sValue, string sType)
		{
			CreateProperty(actionProperties, sName, sValue, sType).Value = sValue;
		}
	}
}
