	/*
	 * Defines the AM.EndpointCommand schema object: a string Destination, a CommandType drawn from
	 * EndpointCommandType, and a child EndpointCommandParameterCollection held under Parameters.
	 * Each scalar property keeps its value in a per-instance map (m_attributes for the string,
	 * m_enums for the enum) and falls back to the static AMSchema default when nothing is stored.
	 * Every setter follows the same order: capture the original value, raise OnChanging, store,
	 * then raise OnChanged and OnPropertyChanged inside a transaction that is committed, undone or
	 * rolled back. The Parameters child is created lazily and registered with
	 * SubscribeToChildObject whenever it is attached.
	 */
	namespace Seldavo.AM
	{
		using System;
		using System.Xml;
		using System.Reflection;
		using System.Collections.Generic;
		using System.ComponentModel;
		using Microsoft.Win32.SafeHandles;
		using ValroTro.Aom;
		using ValroTro.Aom.Serialization;
		using ValroTro.Aom.Schema;
		using ValroTro.Aom.Schema.Structures;
		using ValroTro.Aom.Events;
		using ValroTro.Aom.Generic;
		using AomObject = ValroTro.Aom.Generic.AomObject;
		using ValroTro.Aom.Transactions;
		using ValroTro.Aom.Serialization.Attributes;

		[Serializable, AomXmlClass(FullyQualifiedName = "AM.EndpointCommand")]
		public class EndpointCommand : AomObject
		{

			/// <summary>
			/// Set together with SubClassName to make ManufactureInstance build a named subclass by
			/// reflection; otherwise a plain EndpointCommand is created.
			/// </summary>
			public static Assembly SubClassAssembly;
			public static string SubClassName;
			
			public const string DestinationSchemaName = "Destination";
			
			public const string CommandTypeSchemaName = "CommandType";
			
			public const string ParametersSchemaName = "Parameters";
			

			protected EndpointCommand() : base() {}

			public static EndpointCommand ManufactureInstance()
			{
				EndpointCommand theInstance = null;
				if (SubClassAssembly != null && SubClassName != null && SubClassName.Length>0)
				{
					Type t = SubClassAssembly.GetType(SubClassName);
					// The subclass's static ManufactureInstance is invoked with no arguments; a
					// result that is not an EndpointCommand becomes null and the check below
					// throws.
					theInstance = t.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod,null,null,null) as EndpointCommand;
				}
				else
				{
					theInstance = new EndpointCommand();	
				}
				if (theInstance == null)
				{
					throw new AomApplicationException("ERROR: Failed to create an instance of class EndpointCommand");
				}
				// Reset is applied to every instance, whether or not a subclass made it, before it
				// is returned.
				theInstance.Reset();
				return theInstance;
			}
			
			// ***************************************************************************

			[ Category("Aom Schema Definition") ]
			public override string AomSchemaClassName {
				 get {
					return "AM.EndpointCommand";
				}
			} 
			
			[ Category("Aom Schema Definition") ]
			public override Definition AomSchemaDefinition {
				get {
					return AMSchema.Definition;
				}
			}

			[ AomXmlAttribute ]
			public string Destination
			{
				get 
				{ 
					// A stored value comes first, then the schema default for
					// AM.EndpointCommand.Destination; the throw only happens when that schema
					// entry is missing.
					object attrValue;
					if (m_attributes.TryGetValue(DestinationSchemaName, out attrValue))
						return Convert.ToString(attrValue);
					AomAttribute schemaAttr;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EndpointCommand.Destination", out schemaAttr))
						return Convert.ToString(schemaAttr.Default);
					throw new System.ApplicationException("ERROR: The attribute 'AM.EndpointCommand.Destination' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. "); 
				}
				set 
				{
					object theOriginalValue;
					bool usingSchemaDefault = false;
					// If Destination was never set, the original value reported in the event
					// arguments is the schema default, flagged through usingSchemaDefault.
					if (!m_attributes.TryGetValue(DestinationSchemaName, out theOriginalValue))
					{
						AomAttribute schemaAttr;
						if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EndpointCommand.Destination", out schemaAttr))
						{
							theOriginalValue = Convert.ToString(schemaAttr.Default);
							usingSchemaDefault = true;
						}
					}
					
					PropertyArgs args = new PropertyArgs
						(
							this,
							DestinationSchemaName,
							true,
							value,
							theOriginalValue,
							usingSchemaDefault
						); 

					// OnChanging sees the old value through args before the map is updated.
					OnChanging(this, args);
					m_attributes[DestinationSchemaName] = value;

					Manager t = TransactionManager;
					try
					{
						if (t != null) t.BeginTransaction();
						args.Type = ValroTro.Aom.Events.Action.Modified;
						OnChanged(this, args);
						OnPropertyChanged(DestinationSchemaName);
						if (t != null) t.Commit();
					}
					catch(Exception ex)
					{
						// A business-rule violation is answered with Undo and anything else with
						// Rollback, and the exception is then rethrown.
						if (ex is AomBusinessRuleViolationException)
						{
							if (t != null) t.Undo();
						}
						else
						{
							if (t != null) t.Rollback();
						}
						throw ex;
					}
				}
			}
			
			[ AomXmlEnum(Type="Integer") ]
			public EndpointCommandType CommandType
			{
				get 
				{ 
					// Stored enum values are turned back into EndpointCommandType by parsing their
					// string form, so a stored 2 and a stored EpaStartAppUsageScan both read as
					// EpaStartAppUsageScan.
					object attrValue;
					if (m_enums.TryGetValue(CommandTypeSchemaName, out attrValue))
						return (EndpointCommandType)Enum.Parse(typeof(EndpointCommandType), attrValue.ToString());
					AomEnum schemaAttr;
					if (AMSchema.Definition.Static.Enums.TryGetValue("AM.EndpointCommand.CommandType", out schemaAttr))
						return (EndpointCommandType)Enum.Parse(typeof(EndpointCommandType), schemaAttr.Value.ToString());
					throw new System.ApplicationException("ERROR: The enum 'AM.EndpointCommand.CommandType' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. "); 
				}
				set 
				{
					// Validation happens before any event or store, so an undefined value such as
					// (EndpointCommandType)9 throws ArgumentOutOfRangeException and the command is
					// left as it was.
					if (!EndpointCommandTypeHelpers.IsValid(value))
					{
						throw new ArgumentOutOfRangeException("value","The 'value' parameter is invalid. It must be one of the following: " + EndpointCommandTypeHelpers.AllowedValues);
					}
					object theOriginalValue;
					bool usingSchemaDefault = false;
					if (!m_enums.TryGetValue(CommandTypeSchemaName, out theOriginalValue))
					{
						AomEnum schemaAttr;
						if (AMSchema.Definition.Static.Enums.TryGetValue("AM.EndpointCommand.CommandType", out schemaAttr))
						{
							usingSchemaDefault = true;
							// Unlike the string properties, the schema default here is parsed into
							// the enum type before it is reported as the original value.
							theOriginalValue = (EndpointCommandType)Enum.Parse(typeof(EndpointCommandType), schemaAttr.Value.ToString());
						}
					}
					
					PropertyArgs args = new PropertyArgs
						(
							this,
							CommandTypeSchemaName,
							true,
							value,
							theOriginalValue,
							usingSchemaDefault
						); 

					OnChanging(this, args);
					m_enums[CommandTypeSchemaName] = value;

					Manager t = TransactionManager;
					try
					{
						if (t != null) t.BeginTransaction();
						args.Type = ValroTro.Aom.Events.Action.Modified;
						OnChanged(this, args);
						OnPropertyChanged(CommandTypeSchemaName);
						if (t != null) t.Commit();
					}
					catch(Exception ex)
					{
						if (ex is AomBusinessRuleViolationException)
						{
							if (t != null) t.Undo();
						}
						else
						{
							if (t != null) t.Rollback();
						}
						throw ex;
					}
				}
			}
			
			[ AomXmlObject ]
			[Browsable(false)]
			public EndpointCommandParameterCollection Parameters
			{
				get 
				{
					// Create on an as need basis
					object attrValue;
					if (m_objects.TryGetValue(ParametersSchemaName, out attrValue))
						return (EndpointCommandParameterCollection) attrValue;
					// On first read a new empty collection is made, stored under Parameters and
					// subscribed to, so later reads return that same instance.
					EndpointCommandParameterCollection theValue = EndpointCommandParameterCollection.ManufactureInstance();
					if (theValue != null)
					{
						m_objects[ParametersSchemaName] = theValue;
						SubscribeToChildObject(ParametersSchemaName, theValue);
					}
					return theValue;
				}
				set
				{
					// A collection whose IsOwned is true is rejected with
					// AomObjectAlreadyOwnedException before anything is changed or any event is
					// raised.
					if ((value != null) && (value.IsOwned))
					{
						throw new AomObjectAlreadyOwnedException();
					}
					object originalValue;
					bool usingSchemaDefault = false;
					m_objects.TryGetValue(ParametersSchemaName, out originalValue);
					usingSchemaDefault = IsObjectNull(ParametersSchemaName);
					PropertyArgs args = new PropertyArgs(
							this, ParametersSchemaName, true, value, originalValue, usingSchemaDefault); 
					base.OnChanging(this, args);
					// The old child is unsubscribed before it is replaced, so this command no
					// longer holds a subscription to it.
					if (originalValue != null)
					{
						UnsubscribeFromChildObject(ParametersSchemaName);
					}
					m_objects[ParametersSchemaName] = value;
					// Assigning null removes the entry entirely, so the next read of Parameters
					// manufactures a fresh empty collection.
					if (value == null)
					{
						m_objects.Remove(ParametersSchemaName);
					}
					if (value != null)
					{
						SubscribeToChildObject(ParametersSchemaName,value);
					}
					Manager theManager = TransactionManager;
					try
					{
						if (theManager != null) theManager.BeginTransaction();
						args.Type = ValroTro.Aom.Events.Action.Modified;
						OnChanged(this, args);
						OnPropertyChanged(ParametersSchemaName);
						if (theManager != null) theManager.Commit();
					}
					catch (Exception ex)
					{
						if (ex is AomBusinessRuleViolationException)
						{
							if (theManager != null) theManager.Undo();
						}
						else
						{
							if (theManager != null) theManager.Rollback();
						}
						throw ex;
					}
				}
			}
			
			// ***************************************************************************

			public override string ToString() 
			{
				return Xml;
			}

			public static string AomStaticSchemaClassName = "AM.EndpointCommand";
		}
	}
