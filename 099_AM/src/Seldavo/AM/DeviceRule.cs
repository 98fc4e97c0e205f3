/*
 * Rule type that owns one contained DeviceDictionary, stored under "Devices" in the base object's
 * m_objects dictionary. Reading Devices creates and subscribes an empty dictionary on first
 * access, so the getter never returns null while the factory succeeds. Assigning Devices swaps the
 * subscription from the old child to the new one and raises the usual changing, changed and
 * property-changed notifications, with the changed part inside a transaction when a
 * TransactionManager exists. ManufactureInstance builds the rule or a configured subclass and
 * calls Reset.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;
using System.ComponentModel;
using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Transactions;
using Common.Auditing;

namespace Seldavo.AM
{
	[Serializable]
	[AomXmlClass(FullyQualifiedName = "AM.DeviceRule")]
	public class DeviceRule : Rule
	{
		//Set these fields if you wish to override the default creation of the object
		//with a subclass.
		public static Assembly SubClassAssembly;
		public static string SubClassName;

		public static string AomStaticSchemaClassName = "AM.DeviceRule";
        
		#region Schema
		/// <summary>
		/// Key for the contained dictionary in m_objects and the property name used in PropertyArgs
		/// and OnPropertyChanged.
		/// </summary>
		public const string DevicesSchemaName = "Devices";	
		#endregion
        protected DeviceRule()
		{

		}
		/// <summary>
		/// Same pattern as Device: a configured subclass's parameterless static ManufactureInstance
		/// is used if set, otherwise the protected constructor, then Reset.
		/// </summary>
		public static DeviceRule ManufactureInstance()
		{
			DeviceRule instance = null;
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				Type type = SubClassAssembly.GetType(SubClassName);
				instance = type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod , null, null, null) as DeviceRule;
			}
			else
			{
				instance = new DeviceRule();
			}

			if (instance == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class DeviceRule");
			}
            
			instance.Reset();
			return instance;
		}

		[System.ComponentModel.Category ("Aom Schema Definition")]
		public override string AomSchemaClassName 
		{
			get 
			{
				return "AM.DeviceRule";
			}
		}
		[System.ComponentModel.Category ("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition 
		{
			get 
			{
				return AMSchema.Definition;
			}
		}
		
		#region Attributes
		#endregion 
		#region Objects
        /// <summary>
        /// Devices contained object.
        /// </summary>
		[AomXmlObject]
		[Browsable(false)]
		public DeviceDictionary Devices
        {		        
			// Reading has a side effect: with no stored dictionary, a new one is manufactured,
			// stored and subscribed, so later reads return that same instance.
			get	
			{
				object _object;  
				if (m_objects.TryGetValue(DevicesSchemaName, out _object))
				{
					return (DeviceDictionary)_object;
				}
				
				// DeviceDictionary.ManufactureInstance throws rather than returning null, so the
				// null check below only guards the store and subscribe steps.
				DeviceDictionary result = DeviceDictionary.ManufactureInstance();
				if (result != null)
				{
					m_objects[DevicesSchemaName] = result;
					SubscribeToChildObject(DevicesSchemaName, result);
				}
				return result;
			}
			set
			{
				// A dictionary already owned by another object is refused before any event fires;
				// null is always accepted.
				if (value != null && value.IsOwned)
				{
					throw new AomObjectAlreadyOwnedException();
				}
				
				object originalValue;
				bool isDefault = false;
				m_objects.TryGetValue(DevicesSchemaName, out originalValue);
				// isDefault reflects whether the Devices slot is currently null, not a schema
				// default as in the attribute setters.
				isDefault = IsObjectNull(DevicesSchemaName);
				PropertyArgs args = new PropertyArgs(this, DevicesSchemaName, true, value, originalValue, isDefault);
				OnChanging(this, args);
	
				// The old child is unsubscribed before the new one is stored, so its events no
				// longer reach this rule.
				if (originalValue != null)
				{
					UnsubscribeFromChildObject(DevicesSchemaName);
				}
				m_objects[DevicesSchemaName] = value;
				if (value == null)
				{
					// Assigning null removes the key, so the next read of Devices manufactures a
					// fresh empty dictionary instead of returning null.
					m_objects.Remove(DevicesSchemaName); //so clearing the object removes the key from the array
				}
				if (value != null)
				{
					// Subscribing here, before the Changed notifications, means handlers already
					// see the new child attached.
					SubscribeToChildObject(DevicesSchemaName, value);	
				}		
				Manager transactions =  TransactionManager;
				// Same commit, Undo or Rollback handling as the attribute setters; the dictionary
				// is already stored and subscribed at this point.
				try
				{
					if (transactions != null)
					{
						transactions.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Changed;
					OnChanged(this, args);			
					OnPropertyChanged(DevicesSchemaName);
					if (transactions != null)
					{
						transactions.Commit();
					}					
				}
				catch (Exception e)
				{							
					if (e is AomBusinessRuleViolationException) 
					{
						if (transactions != null)
						{
							transactions.Undo();
						}
					}
					else
					{
						if (transactions != null)
						{
							transactions.Rollback();
						}	
					}

					throw e;
				}
			}
        }
		#endregion
		#region Enumerations
		#endregion 
		#region Object accessor methods
		
		#endregion

		
		/// <summary>
		/// Returns the Xml property, so the text form of a rule is its XML serialization.
		/// </summary>
		public override string ToString()
		{
			return Xml;
		}
	}
}
