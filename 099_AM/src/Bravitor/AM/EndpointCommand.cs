/*
 * Holds a string Destination, an EndpointCommandType and a child
 * EndpointCommandParameterCollection, each kept in its own inherited store. Destination and
 * CommandType fall back to the AM static schema defaults when nothing is stored, while Parameters
 * creates and stores an empty collection on first read. All three setters follow one sequence:
 * raise the changing event, write the store, then raise the changed events inside a transaction
 * when a manager is attached. If that fails, they undo on a business-rule violation and roll back
 * on any other failure before rethrowing. Objects are built through ManufactureInstance, which may
 * hand construction to a configured subclass.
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
	// Class EndpointCommand
	//
	[AomXmlClass(FullyQualifiedName="AM.EndpointCommand")]
	[Serializable()]
	public class EndpointCommand : AomObject
	{
		//
		// Constant for index Destination.
		//
		#region Destination
		
		public const string DestinationSchemaName = "Destination";
		#endregion
		//
		// Constant for index CommandType.
		//
		#region CommandType
		
		public const string CommandTypeSchemaName = "CommandType";
		#endregion
		//
		// Constant for index Parameters.
		//
		#region Parameters
		
		public const string ParametersSchemaName = "Parameters";
		#endregion
		#region Aom Schema Definition
		[Category("Aom Schema Definition")]
		public override String AomSchemaClassName
		{
			get
			{
				return "AM.EndpointCommand";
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
		#region Destination
		[AomXmlAttribute()]
		public String Destination
		{
			get
			{
				object theAttribute;
				// A stored entry wins; otherwise the schema default is returned, and a schema
				// lacking the attribute throws.
				if (m_attributes.TryGetValue(DestinationSchemaName, out theAttribute) == false)
				{
					if (AMSchema.Definition.Static.Attributes.ContainsKey("AM.EndpointCommand.Destination"))
					{
						return Convert.ToString(AMSchema.Definition.Static.Attributes["AM.EndpointCommand.Destination"].Default);
					}
					else
					{
						throw new System.ApplicationException("ERROR: The attribute 'AM.EndpointCommand.Destination' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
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
				// An unset property reports the schema default as the old value, with isDefault
				// set so listeners can tell it was never stored.
				if (m_attributes.TryGetValue(DestinationSchemaName, out anOldValue) == false)
				{
					if (AMSchema.Definition.Static.Attributes.ContainsKey("AM.EndpointCommand.Destination"))
					{
						anOldValue = Convert.ToString(AMSchema.Definition.Static.Attributes["AM.EndpointCommand.Destination"].Default);
						isDefault = true;
					}
				}
				PropertyArgs anEventArgs = new PropertyArgs(this, DestinationSchemaName, true, value, anOldValue, isDefault);

				// Changing listeners run before the write, so one that throws leaves the stored
				// value unchanged.
				OnChanging(this, anEventArgs);
				m_attributes[DestinationSchemaName] = value;
				Manager aManager = TransactionManager;
				try
				{
					if (aManager != null)
                    {
						aManager.BeginTransaction();
					}
					anEventArgs.Type = Action.PropertySet;
					OnChanged(this, anEventArgs);
					OnPropertyChanged(DestinationSchemaName);
					if (aManager != null)
					{
						aManager.Commit();
					}
				}
				catch (Exception anException)
				{
					// Business-rule violations call Undo and all other exceptions call Rollback;
					// either way the same exception propagates to the caller.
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
		#region CommandType
		[AomXmlEnum(Type="Integer")]
		public EndpointCommandType CommandType
		{
			get
			{
				object theEnumValue;
				// Stored values pass through ToString and Enum.Parse, which accepts either an enum
				// name or a numeric string.
				if (m_enums.TryGetValue(CommandTypeSchemaName, out theEnumValue) == false)
				{
					if (AMSchema.Definition.Static.Enums.ContainsKey("AM.EndpointCommand.CommandType"))
					{
						return (EndpointCommandType) Enum.Parse(typeof(EndpointCommandType), AMSchema.Definition.Static.Enums["AM.EndpointCommand.CommandType"].Value.ToString());
					}
					else
					{
						throw new System.ApplicationException("ERROR: The enum 'AM.EndpointCommand.CommandType' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
				else
				{
					return (EndpointCommandType) Enum.Parse(typeof(EndpointCommandType), theEnumValue.ToString());
				}
			}
				
			set
			{
				// Validation happens before any event. IsValid looks for the integer wrapped in
				// bars in AllowedValues, so a value cast from 6 searches for "|6|", finds nothing
				// and throws.
				if (EndpointCommandTypeHelpers.IsValid((EndpointCommandType) value) == false)
				{
					throw new System.ArgumentOutOfRangeException("value", "The 'value' parameter is invalid. It must be one of the following: " + EndpointCommandTypeHelpers.AllowedValues);
				}

				object anOldValue;
				bool isDefault = false;
				if (m_enums.TryGetValue(CommandTypeSchemaName, out anOldValue) == false)
				{
					if (AMSchema.Definition.Static.Enums.ContainsKey("AM.EndpointCommand.CommandType"))
					{
						isDefault = true;
						anOldValue = (EndpointCommandType) Enum.Parse(typeof(EndpointCommandType), 
							AMSchema.Definition.Static.Enums["AM.EndpointCommand.CommandType"].Value.ToString());
					}
				}
				PropertyArgs anEventArgs = new PropertyArgs(this, CommandTypeSchemaName, true, value, anOldValue, isDefault);

				OnChanging(this, anEventArgs);
				// The enum value itself is stored, and the getter turns it back through its string
				// form.
				m_enums[CommandTypeSchemaName] = value;
				Manager aManager = TransactionManager;
				try
				{
					if (aManager != null)
                    {
						aManager.BeginTransaction();
					}
					anEventArgs.Type = Action.PropertySet;
					OnChanged(this, anEventArgs);
					OnPropertyChanged(CommandTypeSchemaName);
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
		#region Parameters
		[AomXmlObject()]
		[Browsable(false)]
		public EndpointCommandParameterCollection Parameters
		{
			get
			{
				object theObject;
				// The first read creates an empty collection, stores it and subscribes to it as a
				// child, without raising change events or opening a transaction.
				if (m_objects.TryGetValue(ParametersSchemaName, out theObject) == false)
				{
					EndpointCommandParameterCollection aCollection = EndpointCommandParameterCollection.ManufactureInstance();
					if (aCollection != null)
					{
						m_objects[ParametersSchemaName] = aCollection;
						SubscribeToChildObject(ParametersSchemaName, aCollection);
					}
					return aCollection;
				}
				else
				{
					return (EndpointCommandParameterCollection) theObject;
				}
			}
			set
			{
				// A null value is accepted; a collection already owned elsewhere is rejected
				// before any event fires.
				if (value != null && value.IsOwned == true)
				{
					throw new AomObjectAlreadyOwnedException();
				}
				object anObject;
				bool isDefault = false;
				
				m_objects.TryGetValue(ParametersSchemaName, out anObject);
				// Here isDefault reflects whether the slot was null, via IsObjectNull, not a
				// schema default.
				isDefault = IsObjectNull(ParametersSchemaName);
				PropertyArgs anEventArgs = new PropertyArgs(this, ParametersSchemaName, true, value, anObject, isDefault);
				OnChanging(this, anEventArgs);
				// The old child is unsubscribed before the slot is overwritten, keeping
				// subscriptions paired with the stored object.
				if (anObject != null)
				{
					UnsubscribeFromChildObject(ParametersSchemaName);
				}
				m_objects[ParametersSchemaName] = value;
				// Assigning null removes the entry, so the next read lazily creates a new empty
				// collection instead of returning null.
				if (value == null)
				{
					m_objects.Remove(ParametersSchemaName);
				}
				if (value != null)
				{
					SubscribeToChildObject(ParametersSchemaName, value);
				}
				Manager aManager = TransactionManager;
				try
				{
					if (aManager != null)
                    {
						aManager.BeginTransaction();
					}
					anEventArgs.Type = Action.PropertySet;
					OnChanged(this, anEventArgs);
					OnPropertyChanged(ParametersSchemaName);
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
		protected EndpointCommand()
		{
		}

		public static EndpointCommand ManufactureInstance()
		{
			EndpointCommand anInstance = null;
			// Redirection needs an assembly and a non-empty type name. The type's static
			// ManufactureInstance is invoked with no arguments and its result is cast.
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				Type theType = SubClassAssembly.GetType(SubClassName);
				anInstance = theType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as EndpointCommand;
			}
			else
			{
				anInstance = new EndpointCommand();
			}
			// A failed cast or a null result from the subclass ends here rather than returning
			// null.
			if (anInstance == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class EndpointCommand");
			}
			// Reset runs on both paths, including instances a subclass factory already built.
			anInstance.Reset();
			return anInstance;
		}

		public static Assembly SubClassAssembly;
		public static string SubClassName;

		 public static string AomStaticSchemaClassName = "AM.EndpointCommand";

		/// <summary>
		/// The string form is the object's XML serialization from the base class.
		/// </summary>
		public override string ToString()
		{
			return base.Xml;
		}

	}
}
