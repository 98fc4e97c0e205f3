using System;
using System.ComponentModel;
using System.Xml;
using System.Reflection;
using System.Collections.Generic;
using Common.Auditing;
using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Transactions;

namespace Brisafen.AM
{
	/// <summary>
	/// Data-model object for one command sent to a managed computer; its values live in the base
	/// class's attribute, enum and object dictionaries, keyed by the schema names below.
	/// </summary>
	[Serializable()]
	[AomXmlClass(FullyQualifiedName = "AM.EndpointCommand")]
	public class EndpointCommand : ValroTro.Aom.Generic.AomObject
	{
		/// <summary>
		/// Set together with SubClassName to make ManufactureInstance build a derived type instead
		/// of this one; both are static, so the choice applies to every instance in the process.
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly = null;

		public static string SubClassName = null;

		public static string AomStaticSchemaClassName = "AM.EndpointCommand"; 

		public const string DestinationSchemaName = "Destination";
		public const string CommandTypeSchemaName = "CommandType";
		public const string ParametersSchemaName = "Parameters";
		#region Constructors
		/// <summary>
		/// Default Constructor
		/// </summary>
		protected EndpointCommand() : base() { }

		/// <summary>
		/// Loads this object - returns an instance of an AM.EndpointCommand class
		/// </summary>
		public static EndpointCommand ManufactureInstance()
		{
			EndpointCommand newObject = null;

			#region Try to find a derived class
			// A derived type is used only when the assembly is set and the name is non-empty;
			// otherwise the base type is built.
			if ((SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0))
			{					
				// A derived class exists, so create an instance of this type =>
				Type derivedClass = SubClassAssembly.GetType(SubClassName);
				// Invoke a static method to create this instance - this method MUST be defined in the derived class. 
				// Failure to define this will result in the method being called on the base class only and this will break attribute
				// exentions, which are key to the AOM framework
				newObject = derivedClass.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as EndpointCommand;
			}
			else
			{
				newObject = new EndpointCommand();
			}
			#endregion
			// Reached when the derived type's ManufactureInstance returns something that is not an
			// EndpointCommand, since the "as" cast then yields null.
			if (newObject == null)
			{
				throw (new AomApplicationException("ERROR: Failed to create an instance of class EndpointCommand"));
			}
			#region InitializeFollowingFactory

			#endregion InitializeFollowingFactory

			// Reset runs on every new instance, whichever branch built it.
			newObject.Reset();
			return newObject;
		}
		#endregion Constructors

		#region Public Methods

		#endregion Public Methods

		#region Public Properties
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName 
		{ 
			get { return "AM.EndpointCommand"; } 
		}

		[Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition 
		{ 
			get { return AMSchema.Definition; } 
		}
		/// <summary>
		/// Returns or sets an attribute of type 'string'
		/// </summary>
		[AomXmlAttribute]
		public string Destination
		{
			get
			{
				object internalPropertyValue;

				// Get the value of this attribute or default value if we haven't got one stored =>
				if (m_attributes.TryGetValue(DestinationSchemaName , out internalPropertyValue)) 
					return Convert.ToString(internalPropertyValue);
				else
				{
					// Currently, no value exists for this property, so try to pull the default value out of 
					// the AM.EndpointCommand static schema definition =>
					AomAttribute attributeSchema;
					// The getter never stores the schema default, so a property that was never set
					// keeps reading the default and stays absent from the dictionary.
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EndpointCommand.Destination", out attributeSchema)) 
						return Convert.ToString(attributeSchema.Default);

					// Nothing defined for this attribute except that property's type is correct => 
					throw new System.ApplicationException("ERROR: The attribute 'AM.EndpointCommand.Destination' is not defined " +
						"in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the " +
						"code generator or you have manually modified the code. ");
				} 
			}
			// Order matters: OnChanging runs before the value is stored, so a handler that throws
			// there leaves the old value in place; OnChanged and OnPropertyChanged run after the
			// store, inside the transaction.
			set
			{
				object existingPropertyValue = null;
				bool objectDefault = false;

				// Get the earlier value of this attribute (or the default if not present) as we must send the 
				// current value of the property to the event handler before changing it
				if (!m_attributes.TryGetValue(DestinationSchemaName , out existingPropertyValue))
				{
					// Need to try to pull NOT NULL String default value out of the AM.EndpointCommand static schema definition =>
					AomAttribute attributeSchema;
					// When no value has been stored yet, the schema default is reported as the old
					// value and flagged as a default.
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EndpointCommand.Destination", out attributeSchema)) 
					{
						existingPropertyValue = Convert.ToString(attributeSchema.Default);
						objectDefault = true;
					}
				}

				// Create eventargs for this property
				PropertyArgs eventArgs = new PropertyArgs(this, DestinationSchemaName, true, value, existingPropertyValue, objectDefault); 	
				OnChanging(this, eventArgs);

				// Store the amended value
				m_attributes[DestinationSchemaName] = value;
				// Without a transaction manager the change is stored and the events still fire,
				// but nothing can be undone.
				ValroTro.Aom.Transactions.Manager transManager = TransactionManager;
				try
				{
					if (transManager != null)
					{
						transManager.BeginTransaction();
					}

					// Set action type to property change and call handler to log the event
					eventArgs.Type = ValroTro.Aom.Events.Action.Set;
					OnChanged(this, eventArgs);

					// Log the change via property changed
					OnPropertyChanged(DestinationSchemaName);
					if (transManager != null)
					{
						transManager.Commit();
					}
				}
				catch (Exception e)
				{ 
					// A business-rule violation raised by a handler undoes the transaction; any
					// other failure rolls it back. The exception is rethrown in both cases.
					if (e is AomBusinessRuleViolationException)
					{
						//Undo
						if (transManager != null)
						{
							transManager.Undo();
						}
					}
					else
					{
						//Rollback
						if (transManager != null)
						{
							transManager.Rollback();
						}
					}
					// "throw (e)" rethrows the same exception object, but the stack trace restarts
					// at this line.
					throw (e);
				}
			}
		}

		/// <summary>
		/// Returns or sets an enumeration of type EndpointCommandType
		/// </summary>
		[AomXmlEnum(Type = "Integer")]
		public EndpointCommandType CommandType
		{
			get
			{
				object internalPropertyValue;

				//	Get the value of this attribute or default value if we haven't got one stored =>
				if (m_enums.TryGetValue(CommandTypeSchemaName, out internalPropertyValue)) 
					return (EndpointCommandType)Enum.Parse(typeof(EndpointCommandType), internalPropertyValue.ToString());
				else
				{
					// Currently, no value exists for this property, so try to pull the default value out of 
					// the AM.EndpointCommand static schema definition =>
					AomEnum enumSchema;
					if (AMSchema.Definition.Static.Enums.TryGetValue("AM.EndpointCommand.CommandType", out enumSchema)) 
						return (EndpointCommandType)Enum.Parse(typeof(EndpointCommandType), enumSchema.Value.ToString());

					// Nothing defined for this enumeration except that property's type is correct => 
					throw new System.ApplicationException("ERROR: The enum 'AM.EndpointCommand.CommandType' is not defined " +
						"in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the " +
						"code generator or you have manually modified the code. ");
				} 
			}
			// Values outside the allowed list are rejected before any event fires, so handlers
			// only ever see valid command types.
			set
			{
				if (!EndpointCommandTypeHelpers.IsValid(value))
					throw new System.ArgumentOutOfRangeException("value", "The 'value' parameter is invalid. " +
						"It must be one of the following: " + EndpointCommandTypeHelpers.AllowedValues);

				object existingPropertyValue = null;
				bool objectDefault = false;

				// Get the earlier value of this attribute (or the default if not present) as we must send the 
				// current value of the property to the event handler before changing it
				if (!m_enums.TryGetValue(CommandTypeSchemaName , out existingPropertyValue))
				{
					// Need to try to pull NOT NULL String default value out of the AM.EndpointCommand static schema definition =>
					AomEnum enumSchema;
					if (AMSchema.Definition.Static.Enums.TryGetValue("AM.EndpointCommand.CommandType", out enumSchema)) 
					{
						objectDefault = true;
						// The default is converted to the enum here, whereas a stored old value is
						// passed to the event as it was kept.
						existingPropertyValue = (EndpointCommandType)Enum.Parse(typeof(EndpointCommandType), enumSchema.Value.ToString());
					}
				}

				// Create eventargs for this property
				PropertyArgs eventArgs = new PropertyArgs(this, CommandTypeSchemaName, true, value, existingPropertyValue, objectDefault); 	
				OnChanging(this, eventArgs);

				// Store the amended value
				m_enums[CommandTypeSchemaName] = value;
				ValroTro.Aom.Transactions.Manager transManager = TransactionManager;
				try
				{
					if (transManager != null)
					{
						transManager.BeginTransaction();
					}

					// Set action type to property change and call handler to log the event
					eventArgs.Type = ValroTro.Aom.Events.Action.Set;
					OnChanged(this, eventArgs);

					// Log the change via property changed
					OnPropertyChanged(CommandTypeSchemaName);
					if (transManager != null)
					{
						transManager.Commit();
					}
				}
				catch (Exception e)
				{ 
					if (e is AomBusinessRuleViolationException)
					{
						//Undo
						if (transManager != null)
						{
							transManager.Undo();
						}
					}
					else
					{
						//Rollback
						if (transManager != null)
						{
							transManager.Rollback();
						}
					}
					throw (e);
				}
			}
		}

		/// <summary>
		/// Returns or sets an AomObject of type EndpointCommandParameterCollection
		/// </summary>
		[AomXmlObject]
		[Browsable(false)]
		public EndpointCommandParameterCollection Parameters
		{
			// The first read creates an empty collection, stores it and subscribes to it, so
			// reading this property changes the object's state.
			get
			{
				object internalPropertyValue;
				
				//Check if the object is already in our internal dictionary =>
				if (m_objects.TryGetValue(ParametersSchemaName, out internalPropertyValue))
					return (EndpointCommandParameterCollection)internalPropertyValue;
				else
				{
					//Not already in dictionary. So, manufacture an instance, add it to the dictionary and then return it =>
					EndpointCommandParameterCollection val = EndpointCommandParameterCollection.ManufactureInstance();
					if (val != null)
					{
						m_objects[ParametersSchemaName] = val;
						this.SubscribeToChildObject(ParametersSchemaName, val);
					}
					return val;
				}
			}
			set
			{
				// A collection may have only one owner, so one that is already owned must be
				// detached from its parent before it is assigned here.
				if ((value != null) && value.IsOwned)
					throw new AomObjectAlreadyOwnedException();
				object existingPropertyValue = null;
				bool  objectDefault = false;

				m_objects.TryGetValue(ParametersSchemaName, out existingPropertyValue);
				// Here the default flag says whether the property was null before, not whether a
				// schema default was used.
				objectDefault = IsObjectNull(ParametersSchemaName);
            
				// Create eventargs for this property
				PropertyArgs eventArgs = new PropertyArgs(this, ParametersSchemaName, true, value, existingPropertyValue, objectDefault); 	
				OnChanging(this, eventArgs);

				// If we already hold a reference, tell it we no longer need to listen to it
				if (existingPropertyValue != null)
				{
					// Stop listening to the old child before replacing it, or its events would
					// still reach this object.
					this.UnsubscribeFromChildObject(ParametersSchemaName);
				}

				// Store the amended value
				m_objects[ParametersSchemaName] = value;
				// Setting null removes the key altogether, so the next read builds a new empty
				// collection instead of returning null.
				if (value == null)
				{
					// When we set to null, we need to remove the key altogether for backward compatibility			
					m_objects.Remove(ParametersSchemaName);
				}
				if (value != null)
				{
					this.SubscribeToChildObject(ParametersSchemaName, value);
				}
				ValroTro.Aom.Transactions.Manager transManager = TransactionManager;
				try
				{
					if (transManager != null)
					{
						transManager.BeginTransaction();
					}

					// Set action type to property change and call handler to log the event
					eventArgs.Type = ValroTro.Aom.Events.Action.Set;
					OnChanged(this, eventArgs);

					// Log the change via property changed
					OnPropertyChanged(ParametersSchemaName);
					if (transManager != null)
					{
						transManager.Commit();
					}
				}
				catch (Exception e)
				{ 
					if (e is AomBusinessRuleViolationException)
					{
						//Undo
						if (transManager != null)
						{
							transManager.Undo();
						}
					}
					else
					{
						//Rollback
						if (transManager != null)
						{
							transManager.Rollback();
						}
					}
					throw (e);
				}
			}
		}

		#endregion Public Properties

		#region Public Events

		#endregion Public Events

		#region ToString
		/// <summary>
		/// Overrides ToString() returns the representation of the current object as an XML string
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return this.Xml;
		}
		#endregion ToString

	}
}
