using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Transactions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

namespace Eltator.AM
{
    /// <summary>
    /// Object-model class for a command sent to a managed endpoint. Instances come only from
    /// ManufactureInstance, since the constructor is protected.
    /// </summary>
    [Serializable]
    [AomXmlClass(FullyQualifiedName="AM.EndpointCommand")]
	public class EndpointCommand: AomObject
    {
        /// <summary>
        /// When both SubClassAssembly and a non-empty SubClassName are set, ManufactureInstance
        /// builds that type in place of this class.
        /// </summary>
        public static Assembly SubClassAssembly = null;
        public static string SubClassName = null;

	    public const string DestinationSchemaName = "Destination";
	    public const string CommandTypeSchemaName = "CommandType";
	    public const string ParametersSchemaName = "Parameters";

		protected EndpointCommand() : base() {}

        /// <summary>
        /// Returns a reset instance, or the named subclass when one is registered. It throws
        /// AomApplicationException when the subclass factory returns null or something that is not
        /// an EndpointCommand.
        /// </summary>
        public static Eltator.AM.EndpointCommand ManufactureInstance() 
		{
			Eltator.AM.EndpointCommand newObject = null;

            if ((SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0))
            {
                Type subClassType = SubClassAssembly.GetType(SubClassName);

                // The registered type has to expose its own static ManufactureInstance with no
                // parameters. A result of the wrong type becomes null through the "as" cast.
                newObject = subClassType.InvokeMember("ManufactureInstance",
                    BindingFlags.InvokeMethod,
                    null, null, null) as Eltator.AM.EndpointCommand;
            }
            else
            {
                newObject = new Eltator.AM.EndpointCommand();
            }

			if (newObject == null)
            {
                throw new AomApplicationException("ERROR: Failed to create an instance of class EndpointCommand");
            }

			// Reset runs on every new instance, including subclass instances, so each one starts
			// from its schema defaults.
			newObject.Reset();

            return newObject;
        }
		
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				return "AM.EndpointCommand";
			}
		}
		
		[Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get
			{
				return AMSchema.Definition;
			}
		}

        public static string AomStaticSchemaClassName = "AM.EndpointCommand";

		/// <summary>
		/// Reads the stored value when there is one, and otherwise the static schema default. The
		/// getter throws when the schema does not define the attribute at all.
		/// </summary>
		[AomXmlAttribute]
		public  string Destination
		{
			get
			{
				object val = null;

				//
				// If it's been set, return the set value.
				//
				if (m_attributes.TryGetValue(DestinationSchemaName, out val) == true)
				{
					return Convert.ToString(val);
				}

				//
				// Otherwise, return the default value from the static schema.
				// 
				AomAttribute schemaAttribute = null;

				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EndpointCommand.Destination", out schemaAttribute))
				{
					return Convert.ToString(schemaAttribute.Default);
				}
				else
				{
					throw new System.ApplicationException("ERROR: The attribute 'AM.EndpointCommand.Destination' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}
			}
			set
			{
				//
				// Signal that a change is about to take place.
				// If validation is enforced on the framework, then the event handler will validate the
				// proposed value being passed in.
				//
				object oldVal = null;
				// Tells change handlers whether the old value came from the schema default rather
				// than an earlier assignment.
				bool usingDefault = false;

				if (!m_attributes.TryGetValue(DestinationSchemaName, out oldVal))
				{
					//
					// Otherwise, take the default value from the static schema.
					// 
					AomAttribute schemaAttribute = null;

					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EndpointCommand.Destination", out schemaAttribute))
					{
						oldVal = Convert.ToString(schemaAttribute.Default);
						usingDefault = true;
					}
				}

				PropertyArgs args = new PropertyArgs(this, DestinationSchemaName, true, value, oldVal, usingDefault);

				// OnChanging runs before the value is stored, so a handler that throws here leaves
				// the attribute unchanged.
				OnChanging(this, args);

				//
				// Update the managed member idx.
				//
				m_attributes[DestinationSchemaName] = value;

				//
				// Signal that a change has taken place.
				//
				Manager txManager = this.TransactionManager;

				try
				{
					if (txManager != null) txManager.BeginTransaction();
					
					args.Type = ValroTro.Aom.Events.Action.Update;

					OnChanged(this, args);
					OnPropertyChanged("Destination");

					if (txManager != null) txManager.Commit();
				}
				catch (System.Exception ex)
				{
					// A business rule violation is undone while other failures roll back. Either
					// way the exception is rethrown to the caller.
					if (ex is AomBusinessRuleViolationException)
					{
						//
						// Don't roll back the transaction as the business rule exception may have been vetoed.
						// If it has actually been applied then another error will have been raised that will
						// inevitably roll back the transaction when it is finally handled.
						//
						if (txManager != null) txManager.Undo();
					}
					else
					{
						if (txManager != null) txManager.Rollback();
					}

					// "throw ex" resets the stack trace to this point.
					throw ex;
				}
			}
		}
		
		[AomXmlEnum(Type="Integer")]
		public  Eltator.AM.EndpointCommandType CommandType
		{
			get
			{
				object val = null;

				//
				// If it's been set, return the set value.
				//
				if (m_enums.TryGetValue(CommandTypeSchemaName, out val) == true)
				{
					// Stored enum values are parsed back from their text form, so both a boxed
					// enum and a numeric string come out as the enum.
					return (Eltator.AM.EndpointCommandType)System.Enum.Parse(typeof(Eltator.AM.EndpointCommandType), val.ToString());
				}

				//
				// Otherwise, return the default value from the static schema.
				// 
				AomEnum schemaEnumeration = null;

				if (AMSchema.Definition.Static.Enums.TryGetValue("AM.EndpointCommand.CommandType", out schemaEnumeration))
				{
					return (Eltator.AM.EndpointCommandType)System.Enum.Parse(typeof(Eltator.AM.EndpointCommandType), schemaEnumeration.Value.ToString());
				}
				else
				{
					throw new System.ApplicationException("ERROR: The enum 'AM.EndpointCommand.CommandType' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}
			}
			set
			{	

				// Values outside the EndpointCommandType helper list are rejected before any event
				// is raised, for example a cast number such as 6.
				if (EndpointCommandTypeHelpers.IsValid(value) == false)
				{
					throw new ArgumentOutOfRangeException("value", "The 'value' parameter is invalid. It must be one of the following: " + EndpointCommandTypeHelpers.AllowedValues);
				}

				//
				// Signal that a change is about to take place.
				// If validation is enforced on the framework, then the event handler will validate the
				// proposed value being passed in.
				//
				object oldVal = null;
				bool usingDefault = false;

				if (!m_enums.TryGetValue(CommandTypeSchemaName, out oldVal))
				{
					//
					// Otherwise, take the default value from the static schema.
					// 
					AomEnum schemaEnumeration = null;

					if (AMSchema.Definition.Static.Enums.TryGetValue("AM.EndpointCommand.CommandType", out schemaEnumeration))
					{
						usingDefault = true;
						oldVal = (Eltator.AM.EndpointCommandType)System.Enum.Parse(typeof(Eltator.AM.EndpointCommandType), schemaEnumeration.Value.ToString());
					}
				}
				

				PropertyArgs args = new PropertyArgs(this, CommandTypeSchemaName, true, value, oldVal, usingDefault);

				OnChanging(this, args);

				//
				// Update the managed member idx. 
				//
				m_enums[CommandTypeSchemaName] = value;

				//
				// Signal that a change has taken place.
				//
				Manager txManager = this.TransactionManager;

				try
				{
					if (txManager != null) txManager.BeginTransaction();

					args.Type = ValroTro.Aom.Events.Action.Update;

					OnChanged(this, args);
					OnPropertyChanged("CommandType");

					if (txManager != null) txManager.Commit();
				}
				catch (System.Exception ex)
				{
				
					if (ex is AomBusinessRuleViolationException)
					{
						//
						// Don't roll back the transaction as the business rule exception may have been vetoed.
						// If it has actually been applied then another error will have been raised that will
						// inevitably roll back the transaction when it is finally handled.
						//
						if (txManager != null) txManager.Undo();
					}
					else
					{
						if (txManager != null) txManager.Rollback();
					}

					throw ex;
				}
			}
		}
		
		/// <summary>
		/// The getter creates an empty collection on first read and keeps it, so it never returns
		/// null unless ManufactureInstance does.
		/// </summary>
		[AomXmlObject]
		[Browsable(false)]
		public  Eltator.AM.EndpointCommandParameterCollection Parameters
		{
			get
			{
				object returnObject = null;

				//
				// Return the object.
				//
				if (m_objects.TryGetValue(ParametersSchemaName, out returnObject))
				{
					return (Eltator.AM.EndpointCommandParameterCollection)returnObject;
				}

				Eltator.AM.EndpointCommandParameterCollection managedMember = Eltator.AM.EndpointCommandParameterCollection.ManufactureInstance() ;				

				if (managedMember != null)
				{
					// The new collection is stored and subscribed to, so later edits to it raise
					// events through this object.
					m_objects[ParametersSchemaName] = managedMember;

					//
					// Subscribe to the child object.
					//
					SubscribeToChildObject(ParametersSchemaName, (AomObjectBase)managedMember);
				}
				return managedMember;
			}
			set
			{
				//
				// Test for object ownership.
				// 
				if ((value != null) && value.IsOwned)
				{
					throw new AomObjectAlreadyOwnedException();
				}

				//
				// Get the oldVal object
				//
				object oldObjectValue;
				bool oldIsNull = false;

				m_objects.TryGetValue(ParametersSchemaName, out oldObjectValue);
				// The old value is captured before the change so that handlers and undo can see
				// what was replaced.
				oldIsNull = this.IsObjectNull(ParametersSchemaName);

				//
				// Signal that a change is about to take place.
				// If validation is enforced on the framework
				// then the event handler will validate the
				// proposed value being passed in.
				//
				PropertyArgs args = new PropertyArgs(this, ParametersSchemaName, true, value, oldObjectValue, oldIsNull);

				OnChanging(this, args);
				
				// Unsubscribing from the old child stops its change events from reaching this
				// object after it is replaced.
				if (oldObjectValue != null)
				{
					this.UnsubscribeFromChildObject(ParametersSchemaName);
				}				

				//
				// Update the managed member idx.
				//
				m_objects[ParametersSchemaName] = value;

				// Assigning null removes the entry, so the next read of the getter creates a fresh
				// empty collection.
				if (value == null)
				{
					m_objects.Remove(ParametersSchemaName);
				}				

				if (value != null)
				{
					//
					// Subscribe to the child object.
					//
					this.SubscribeToChildObject(ParametersSchemaName, (AomObjectBase)value);
				}

				//
				// Signal that a change has taken place.
				//

				Manager txManager = this.TransactionManager;

				try
				{
					if (txManager != null) txManager.BeginTransaction();

					args.Type = ValroTro.Aom.Events.Action.Update;

					OnChanged(this, args);
					OnPropertyChanged("Parameters");

					if (txManager != null) txManager.Commit();
				}
				catch (System.Exception ex)
				{

					if (ex is AomBusinessRuleViolationException)
					{
						//
						// Don't roll back the transaction as the business rule exception may have been vetoed.
						// If it has actually been applied then another error will have been raised that will
						// inevitably roll back the transaction when it is finally handled.
						//
						if (txManager != null) txManager.Undo();
					}
					else
					{
						if (txManager != null) txManager.Rollback();
					}

					throw ex;
				}            
	        }
		}
		
		/// <summary>
		/// ToString returns the XML serialization of the object rather than a type name.
		/// </summary>
		public override string ToString()
        {
	        return this.Xml;
        }
    }
}
