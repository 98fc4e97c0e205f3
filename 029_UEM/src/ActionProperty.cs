/*
 * Defines an ActionProperty record with three string attributes (Name, PropertyType, Value) and
 * one nested child collection, ActionProperties, of further ActionProperty objects. Instances come
 * from ManufactureInstance, which can build a registered subclass instead and always calls Reset
 * before returning. Each attribute getter reads m_attributes first and falls back to the default
 * in UEMObjectsSchema.Definition.Static. Each setter raises OnChanging, stores the value, then
 * raises OnChanged and OnPropertyChanged inside a transaction from TransactionManager when one
 * exists. The child collection is created lazily on first read and is subscribed to so that its
 * changes reach this object.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using System.ComponentModel;
using ValroTro.Aom;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Events;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Serialization.Attributes;
using UEMObjects.Schema;
using System.Reflection;
namespace UEM
{
		[Serializable]
		[AomXmlClass( FullyQualifiedName = "UEM.ActionProperty")]
		public partial class ActionProperty : AomObject
		{
			//
			// Class Assembly and Name
			//
			public static System.Reflection.Assembly SubClassAssembly = null;
			/// <summary>
			/// Used together with SubClassAssembly: when both are set and the name is non-empty,
			/// ManufactureInstance builds that named type instead of ActionProperty; a null or
			/// empty value keeps the base class.
			/// </summary>
			public static string SubClassName = null;
			/// <summary>
			/// AomSchemaClassName returns this value, so the object is looked up in the schema
			/// under "UEM.ActionProperty".
			/// </summary>
			public static string AomStaticSchemaClassName = "UEM.ActionProperty";
			//
			// Attribute Names
			//
			public const string NameSchemaName = "Name";
			/// <summary>
			/// Each attribute name is both the key used in m_attributes and the suffix of the
			/// static schema key, for example "PropertyType" and "UEM.ActionProperty.PropertyType".
			/// </summary>
			public const string PropertyTypeSchemaName = "PropertyType";
			public const string ValueSchemaName = "Value";
			//
			// Object Names
			//
			public const string ActionPropertiesSchemaName = "ActionProperties";
			//
			// Constructor
			//
			protected ActionProperty() : base() {}
			//
			//   Instance Construction Method
			//
			public static ActionProperty ManufactureInstance()
			{
				// Subclass path: GetType resolves SubClassName in SubClassAssembly, and
				// InvokeMember calls that type's static ManufactureInstance with no arguments.
				ActionProperty me = null;
				if (( ActionProperty.SubClassAssembly != null ) && 
				    ( ActionProperty.SubClassName != null ) &&
				    ( ActionProperty.SubClassName.Length > 0 ))
				{
					Type subClassType = ActionProperty.SubClassAssembly.GetType(ActionProperty.SubClassName);
					// The "as" cast turns a result that is not an ActionProperty into null, which
					// the check below reports as an AomApplicationException.
					me = subClassType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as ActionProperty;
				}
				else
				{
					me = new ActionProperty();
				}
				if (me == null)
				{
					throw new AomApplicationException("ERROR: Failed to create an instance of class ActionProperty");
				}
				// Reset is called on every instance, whichever branch built it.
				me.Reset();


				return me;
			}

			//
			//   Static Schema Properties
			//
			[Category("Aom Schema Definition")]
			public override string AomSchemaClassName
			{
				get { return AomStaticSchemaClassName; }
			}
			[Category("Aom Schema Definition")]
			public override Definition AomSchemaDefinition
			{
				get { return UEMObjectsSchema.Definition; }
			}



			//
			// Typed Attribute Definitions
			//
			#region Name

			[AomXmlAttribute()]
			public string 	Name
			{
				get
				{
					Object v;
					// A value stored in m_attributes wins, even a stored null; Convert.ToString on
					// a null object gives an empty string, so such a value reads as "".
					if (m_attributes.TryGetValue(NameSchemaName, out v))
					{
						return Convert.ToString(v);			
					}
					AomAttribute attribute;
					// If nothing is stored, the schema default is returned, and the object's own
					// attributes are left unchanged. If the schema has no such attribute, the
					// getter throws.
					if (UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.ActionProperty.Name", out attribute))
					{
						return Convert.ToString(attribute.Default);
					}
					else
					{
						throw new System.ApplicationException("ERROR: The attribute 'UEM.ActionProperty.Name' is not defined in the static schema UEMObjects.Schema.UEMObjectsSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
				set
				{
					object oldValue;
					Boolean oldUnset = false;
					// If nothing is stored yet, the schema default becomes the reported old value
					// and oldUnset is true. If the schema lacks the attribute, oldValue stays null
					// and oldUnset stays false.
					if (!m_attributes.TryGetValue(NameSchemaName, out oldValue))
					{
						AomAttribute attribute;
						if (UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.ActionProperty.Name", out attribute))
						{
							oldValue = Convert.ToString(attribute.Default);
							oldUnset = true;
						}
					}
					PropertyArgs args = new PropertyArgs( this, NameSchemaName, true, value, oldValue, oldUnset);			
					// OnChanging runs before the value is stored and outside the try block, so an
					// exception here leaves m_attributes untouched and opens no transaction.
					OnChanging(this, args);
					// The new value is written before the transaction begins, so OnChanged
					// handlers already see it when they read the property.
					m_attributes[NameSchemaName] = value;
					Manager manager = TransactionManager;
					try
					{
						if (manager != null)
						{
							manager.BeginTransaction();
						}
						// args was built for the OnChanging notification; its Type is set to Set
						// before the same object is passed on to OnChanged.
						args.Type = ValroTro.Aom.Events.Action.Set;
						OnChanged(this, args);
						OnPropertyChanged(NameSchemaName);
						if (manager != null)
						{
							manager.Commit();
						}
					}
					catch(System.Exception e)
					{
						// A business-rule violation raised during notification calls Undo, and any
						// other exception calls Rollback. The exception is rethrown in both cases,
						// and nothing is done to the transaction when no manager exists.
						if (e is AomBusinessRuleViolationException)
						{
							if (manager != null)
							{
								manager.Undo();							
							}						
						}
						else
						{
							if (manager != null)
							{
								manager.Rollback();												
							}
						}	
						throw e;
					}
				}
			}
			#endregion
			#region PropertyType

			/// <summary>
			/// PropertyType and Value repeat Name's getter and setter exactly, differing only in
			/// the m_attributes key and the schema key they use.
			/// </summary>
			[AomXmlAttribute()]
			public string 	PropertyType
			{
				get
				{
					Object v;
					if (m_attributes.TryGetValue(PropertyTypeSchemaName, out v))
					{
						return Convert.ToString(v);			
					}
					AomAttribute attribute;
					if (UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.ActionProperty.PropertyType", out attribute))
					{
						return Convert.ToString(attribute.Default);
					}
					else
					{
						throw new System.ApplicationException("ERROR: The attribute 'UEM.ActionProperty.PropertyType' is not defined in the static schema UEMObjects.Schema.UEMObjectsSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
				set
				{
					object oldValue;
					Boolean oldUnset = false;
					if (!m_attributes.TryGetValue(PropertyTypeSchemaName, out oldValue))
					{
						AomAttribute attribute;
						if (UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.ActionProperty.PropertyType", out attribute))
						{
							oldValue = Convert.ToString(attribute.Default);
							oldUnset = true;
						}
					}
					PropertyArgs args = new PropertyArgs( this, PropertyTypeSchemaName, true, value, oldValue, oldUnset);			
					OnChanging(this, args);
					m_attributes[PropertyTypeSchemaName] = value;
					Manager manager = TransactionManager;
					try
					{
						if (manager != null)
						{
							manager.BeginTransaction();
						}
						args.Type = ValroTro.Aom.Events.Action.Set;
						OnChanged(this, args);
						OnPropertyChanged(PropertyTypeSchemaName);
						if (manager != null)
						{
							manager.Commit();
						}
					}
					catch(System.Exception e)
					{
						if (e is AomBusinessRuleViolationException)
						{
							if (manager != null)
							{
								manager.Undo();							
							}						
						}
						else
						{
							if (manager != null)
							{
								manager.Rollback();												
							}
						}	
						throw e;
					}
				}
			}
			#endregion
			#region Value

			[AomXmlAttribute()]
			public string 	Value
			{
				get
				{
					Object v;
					if (m_attributes.TryGetValue(ValueSchemaName, out v))
					{
						return Convert.ToString(v);			
					}
					AomAttribute attribute;
					if (UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.ActionProperty.Value", out attribute))
					{
						return Convert.ToString(attribute.Default);
					}
					else
					{
						throw new System.ApplicationException("ERROR: The attribute 'UEM.ActionProperty.Value' is not defined in the static schema UEMObjects.Schema.UEMObjectsSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
				set
				{
					object oldValue;
					Boolean oldUnset = false;
					if (!m_attributes.TryGetValue(ValueSchemaName, out oldValue))
					{
						AomAttribute attribute;
						if (UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.ActionProperty.Value", out attribute))
						{
							oldValue = Convert.ToString(attribute.Default);
							oldUnset = true;
						}
					}
					PropertyArgs args = new PropertyArgs( this, ValueSchemaName, true, value, oldValue, oldUnset);			
					OnChanging(this, args);
					m_attributes[ValueSchemaName] = value;
					Manager manager = TransactionManager;
					try
					{
						if (manager != null)
						{
							manager.BeginTransaction();
						}
						args.Type = ValroTro.Aom.Events.Action.Set;
						OnChanged(this, args);
						OnPropertyChanged(ValueSchemaName);
						if (manager != null)
						{
							manager.Commit();
						}
					}
					catch(System.Exception e)
					{
						if (e is AomBusinessRuleViolationException)
						{
							if (manager != null)
							{
								manager.Undo();							
							}						
						}
						else
						{
							if (manager != null)
							{
								manager.Rollback();												
							}
						}	
						throw e;
					}
				}
			}
			#endregion

			//
			//  ToString Method
			//
			public override string ToString()
			{
				// The string form is the object's Xml serialization, not a readable summary.
				return this.Xml;
			}

			//
			// Typed Object Definitions
			//
			#region ActionProperties

			[AomXmlObject()]
			[Browsable(false)]
			public ActionPropertyCollection ActionProperties
			{
				get
				{
					Object v;
					ActionPropertyCollection instance;
					// The collection is created on first read, stored under
					// ActionPropertiesSchemaName and subscribed to, so repeated reads return the
					// same instance.
					if (m_objects.TryGetValue(ActionPropertiesSchemaName, out v))
					{
						instance = (ActionPropertyCollection)v;
					}
					else
					{
						instance = ActionPropertyCollection.ManufactureInstance();
						if(instance != null)
						{
							m_objects[ActionPropertiesSchemaName] = instance;
							SubscribeToChildObject(ActionPropertiesSchemaName, instance);
						}
					}
					return instance;
				}
				set
				{
					if (value != null)
					{
						// A collection that already has an owner is rejected before any event is
						// raised; null is allowed and clears the child.
						if (value.IsOwned == true)
						{
							throw new AomObjectAlreadyOwnedException();
						}
					}
					object oldValue;
					Boolean oldUnset = false;
					m_objects.TryGetValue(ActionPropertiesSchemaName, out oldValue);
					// oldUnset comes from IsObjectNull rather than from the lookup result, so it
					// reflects the base class's view of whether the child was set.
					oldUnset = IsObjectNull(ActionPropertiesSchemaName);
					PropertyArgs args = new PropertyArgs(this, ActionPropertiesSchemaName, true, value, oldValue, oldUnset);
					OnChanging(this, args);
					if (oldValue != null)
					{
						// The old child is unsubscribed before it is replaced, so its later
						// changes are no longer relayed through this object.
						UnsubscribeFromChildObject(ActionPropertiesSchemaName);
					}	
					m_objects[ActionPropertiesSchemaName] = value;
					if (value == null)
					{
						// Assigning null removes the key entirely; the next read of the getter
						// then creates and subscribes a fresh empty collection.
						m_objects.Remove(ActionPropertiesSchemaName);
					}
					if (value != null)
					{
						SubscribeToChildObject(ActionPropertiesSchemaName, value);
					}
					Manager manager = TransactionManager;
					try
					{
						if (manager != null)
						{
							manager.BeginTransaction();
						}
						args.Type = ValroTro.Aom.Events.Action.Set;
						OnChanged(this, args);
						OnPropertyChanged(ActionPropertiesSchemaName);
						if (manager != null)
						{
							manager.Commit();
						}
					}
					catch(System.Exception e)
					{
						if (e is AomBusinessRuleViolationException)
						{
							if (manager != null)
							{
								manager.Undo();							
							}						
						}
						else
						{
							if (manager != null)
							{
								manager.Rollback();												
							}
						}	
						throw e;
					}
				}
    		}
			#endregion
	}
}
