/*
 * Holds one string attribute, Value, and is the element type that
 * EndpointCommandParameterCollection manufactures. The getter returns the stored value or, when
 * none is stored, the AM static schema default, and throws if the schema lacks the attribute. The
 * setter raises the changing event, writes the attribute map, and raises the changed events inside
 * a transaction when a manager exists. On failure it undoes for a business-rule violation, rolls
 * back otherwise, and rethrows. ManufactureInstance builds this type or a configured subclass and
 * resets the result.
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
using ValroTro.Aom.Transactions;
using Action = ValroTro.Aom.Events.Action;

namespace Bravitor.AM
{
	//
	// Class EndpointCommandParameter
	//
	[AomXmlClass(FullyQualifiedName="AM.EndpointCommandParameter")]
	[Serializable()]
	public class EndpointCommandParameter : AomObject
	{
		//
		// Constant for index Value.
		//
		#region Value
		
		public const string ValueSchemaName = "Value";
		#endregion
		#region Aom Schema Definition
		[Category("Aom Schema Definition")]
		public override String AomSchemaClassName
		{
			get
			{
				return "AM.EndpointCommandParameter";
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
		#region Value
		[AomXmlAttribute()]
		public String Value
		{
			get
			{
				object theAttribute;
				// Only a missing key uses the schema default; an explicitly stored null reads back
				// as an empty string via Convert.ToString.
				if (m_attributes.TryGetValue(ValueSchemaName, out theAttribute) == false)
				{
					if (AMSchema.Definition.Static.Attributes.ContainsKey("AM.EndpointCommandParameter.Value"))
					{
						return Convert.ToString(AMSchema.Definition.Static.Attributes["AM.EndpointCommandParameter.Value"].Default);
					}
					else
					{
						throw new System.ApplicationException("ERROR: The attribute 'AM.EndpointCommandParameter.Value' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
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
				// For a never-set property the schema default is passed as the old value, and
				// isDefault is true in the event arguments.
				if (m_attributes.TryGetValue(ValueSchemaName, out anOldValue) == false)
				{
					if (AMSchema.Definition.Static.Attributes.ContainsKey("AM.EndpointCommandParameter.Value"))
					{
						anOldValue = Convert.ToString(AMSchema.Definition.Static.Attributes["AM.EndpointCommandParameter.Value"].Default);
						isDefault = true;
					}
				}
				PropertyArgs anEventArgs = new PropertyArgs(this, ValueSchemaName, true, value, anOldValue, isDefault);

				// The write happens between the changing and changed notifications, so a throwing
				// changing handler prevents it.
				OnChanging(this, anEventArgs);
				m_attributes[ValueSchemaName] = value;
				Manager aManager = TransactionManager;
				try
				{
					if (aManager != null)
                    {
						aManager.BeginTransaction();
					}
					anEventArgs.Type = Action.PropertySet;
					OnChanged(this, anEventArgs);
					OnPropertyChanged(ValueSchemaName);
					if (aManager != null)
					{
						aManager.Commit();
					}
				}
				catch (Exception anException)
				{
					// Undo is kept for business-rule violations; every other exception triggers
					// Rollback and is then rethrown.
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
		protected EndpointCommandParameter()
		{
		}

		public static EndpointCommandParameter ManufactureInstance()
		{
			EndpointCommandParameter anInstance = null;
			// Both static fields must be set for redirection, and the named type needs a static
			// parameterless ManufactureInstance.
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				Type theType = SubClassAssembly.GetType(SubClassName);
				anInstance = theType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as EndpointCommandParameter;
			}
			else
			{
				anInstance = new EndpointCommandParameter();
			}
			if (anInstance == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class EndpointCommandParameter");
			}
			// Reset is applied to every instance, whichever path built it.
			anInstance.Reset();
			return anInstance;
		}

		public static Assembly SubClassAssembly;
		public static string SubClassName;

		public static string AomStaticSchemaClassName = "AM.EndpointCommandParameter";

		public override string ToString()
		{
			return base.Xml;
		}
	}
}
