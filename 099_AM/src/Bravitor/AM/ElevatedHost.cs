/*
 * Models a schema-backed rule item with one stored attribute, URL. URL is kept in the inherited
 * attribute map and falls back to the AM static schema default while it is unset. Writing URL
 * raises the changing event, stores the value, then raises the changed events inside a transaction
 * when a manager is attached. If that fails, a business-rule violation triggers Undo, any other
 * failure triggers Rollback, and the exception is rethrown. Instances come from
 * ManufactureInstance, which can hand construction to a configured subclass through reflection and
 * resets every instance before returning it.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Xml;
using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Transactions;
using Action = ValroTro.Aom.Events.Action;

namespace Bravitor.AM
{
	//
	// Class ElevatedHost
	//
	[AomXmlClass(FullyQualifiedName="AM.ElevatedHost")]
	[Serializable()]
	public class ElevatedHost : RuleItem
	{
		//
		// Constant for index URL.
		//
		#region URL
		
		public const string URLSchemaName = "URL";
		#endregion
		#region Aom Schema Definition
		[Category("Aom Schema Definition")]
		public override String AomSchemaClassName
		{
			get
			{
				return "AM.ElevatedHost";
			}
		}
		#endregion
		#region Aom Schema Definition
		[Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get
			{
				return AMSchema.Definition;
			}
		}
		#endregion
		#region URL
		[AomXmlAttribute()]
		public String URL
		{
			get
			{
				object theAttribute;
				// Only a missing key falls back to the schema default; a stored null comes back
				// through Convert.ToString as an empty string.
				if (m_attributes.TryGetValue(URLSchemaName, out theAttribute) == false)
				{
					if (AMSchema.Definition.Static.Attributes.ContainsKey("AM.ElevatedHost.URL"))
					{
						return Convert.ToString(AMSchema.Definition.Static.Attributes["AM.ElevatedHost.URL"].Default);
					}
					else
					{
						throw new System.ApplicationException("ERROR: The attribute 'AM.ElevatedHost.URL' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
				else
				{
					return Convert.ToString(theAttribute);
				}
			}

			set
			{
				object anOldValue;
				bool isDefault = false;
				// While nothing is stored, the schema default is reported as the old value, and
				// isDefault tells listeners the property was never set.
				if (m_attributes.TryGetValue(URLSchemaName, out anOldValue) == false)
				{
					if (AMSchema.Definition.Static.Attributes.ContainsKey("AM.ElevatedHost.URL"))
					{
						anOldValue = Convert.ToString(AMSchema.Definition.Static.Attributes["AM.ElevatedHost.URL"].Default);
						isDefault = true;
					}
				}
				PropertyArgs anEventArgs = new PropertyArgs(this, URLSchemaName, true, value, anOldValue, isDefault);

				// The changing event fires before the map is written, so a handler that throws
				// here leaves the old value in place.
				OnChanging(this, anEventArgs);
				m_attributes[URLSchemaName] = value;
				Manager aManager = TransactionManager;
				try
				{
					if (aManager != null)
                    {
						aManager.BeginTransaction();
					}
					anEventArgs.Type = Action.PropertySet;
					OnChanged(this, anEventArgs);
					OnPropertyChanged(URLSchemaName);
					if (aManager != null)
					{
						aManager.Commit();
					}
				}
				catch (Exception anException)
				{
					if (anException is AomBusinessRuleViolationException)
					{
						if (aManager != null)
						{
							aManager.Undo();
						}
					}
					else
					{
						if (aManager != null)
						{
							aManager.Rollback();
						}
					}
					throw anException;
				}
			}	
		}
		#endregion
		//
		// Protected constructor
		//
		protected ElevatedHost()
		{
		}

		public static ElevatedHost ManufactureInstance()
		{
			ElevatedHost anInstance = null;
			// Redirection needs both static fields set and a non-empty name, and the named type
			// must have a static parameterless ManufactureInstance.
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				Type theType = SubClassAssembly.GetType(SubClassName);
				anInstance = theType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as ElevatedHost;
			}
			else
			{
				anInstance = new ElevatedHost();
			}
			// The as-cast yields null when the subclass factory returns something other than an
			// ElevatedHost, which ends in this exception.
			if (anInstance == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class ElevatedHost");
			}
			anInstance.Reset();
			return anInstance;
		}

		public static Assembly SubClassAssembly;
		public static string SubClassName;

		public static string AomStaticSchemaClassName = "AM.ElevatedHost";

		public override string ToString()
		{
			return base.Xml;
		}

	}
}
