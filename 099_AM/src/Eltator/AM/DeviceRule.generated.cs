/*
 * Defines a Rule subclass that owns a dictionary of devices. Instances are created through
 * ManufactureInstance, which may delegate to a configured subclass before calling Reset. Devices
 * keeps its dictionary in the inherited m_objects store under DevicesSchemaName and creates one on
 * first read. Its setter swaps the child subscriptions, then raises change events inside a
 * TransactionManager transaction when a manager is present.
 */
using System;
using System.Reflection;
using System.ComponentModel;
using ValroTro.Aom;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Events;
using Action = ValroTro.Aom.Events.Action;

namespace Eltator.AM
{
	[Serializable()]
	[AomXmlClass(FullyQualifiedName = "AM.DeviceRule")]
	public class DeviceRule : Rule 
	{
		//Static Class Properties
		public static Assembly SubClassAssembly;
		public static string SubClassName;

		public static string AomStaticSchemaClassName = "AM.DeviceRule";

		public const string DevicesSchemaName = "Devices";

		#region Constructor & Shutdown
		protected DeviceRule()
		{
		}
		#endregion

		#region Manufacture Instance
		public static DeviceRule ManufactureInstance()
		{
			DeviceRule newObj = null;
			if ((SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0))
			{
				Type subClassType = SubClassAssembly.GetType(SubClassName);
				newObj = subClassType.InvokeMember("ManufactureInstance",	BindingFlags.InvokeMethod,	null,null,null) as DeviceRule;
			}
			else
			{
				newObj = new DeviceRule();
			}
		
			if (newObj == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class DeviceRule");
			}
			
			newObj.Reset();
			return newObj;
		}
		#endregion		
		
		#region Properties
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				return "AM.DeviceRule";
			}
		}
		[Category("Aom Schema Definition")]
		public override Definition AomSchemaDefinition
		{
			get
			{
				return AMSchema.Definition;
			}
		}
		
		/// <summary>
		/// The properties of the objects within this dictionary.
		/// </summary>
		[AomXmlObject()]
		[Browsable(false)]
		public DeviceDictionary Devices
		{
			get
			{
				// After a read the entry always exists. A missing entry is filled with a new
				// dictionary and subscribed as a child, so a plain read can add state to the
				// object.
				if (m_objects.TryGetValue(DevicesSchemaName, out object value))
				{
					return (DeviceDictionary)value;
				}

				DeviceDictionary newObj = DeviceDictionary.ManufactureInstance();
				if (newObj != null)
				{
					m_objects[DevicesSchemaName] = newObj;
					SubscribeToChildObject(DevicesSchemaName, newObj);
				}

				return newObj;


			}
			set
			{
				// A dictionary already owned elsewhere is refused before anything changes. Null is
				// accepted and clears the property.
				if (value != null && value.IsOwned)
				{
					throw new AomObjectAlreadyOwnedException();
				}

				m_objects.TryGetValue(DevicesSchemaName, out object oldValue);
				// Captured before the store changes, so it describes the outgoing value.
				bool isDefaultValue = IsObjectNull(DevicesSchemaName);
				PropertyArgs args = new PropertyArgs(this, DevicesSchemaName, true, value, oldValue, isDefaultValue);
				OnChanging(this, args);

				// OnChanging has already run at this point, so if it threw, the old dictionary
				// keeps its subscription.
				if (oldValue != null)
				{
					UnsubscribeFromChildObject(DevicesSchemaName);
				}
				m_objects[DevicesSchemaName] = value;

				if (value == null)
				{
					// Null is removed instead of stored, so the next read of Devices creates a
					// fresh empty dictionary.
					m_objects.Remove(DevicesSchemaName);
				}

				if (value != null)
				{
					SubscribeToChildObject(DevicesSchemaName, value);
				}

				Manager manager = TransactionManager;
				try
				{
					if (manager != null)
					{
					   manager.BeginTransaction();
					}


					args.Type = Action.Changed;
					OnChanged(this, args);
					OnPropertyChanged(DevicesSchemaName);

					if (manager != null)
					{
						manager.Commit();
					}
				}
				catch(Exception ex)
				{
					// A business-rule violation calls Undo and any other exception calls Rollback,
					// and the exception is rethrown. The subscription changes made above are not
					// reversed here.
					if ((ex is AomBusinessRuleViolationException))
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
					throw ex;
				}
			}
		}
		#endregion

		#region Override Methods
		public override string ToString()
		{
			return Xml;
		}
		#endregion
	}
}
