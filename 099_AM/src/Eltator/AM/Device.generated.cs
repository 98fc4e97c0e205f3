/*
 * Defines a schema-backed device object with a string Host and two enum values, plus a helper that
 * validates DeviceType values against a pipe-delimited list. Instances come from
 * ManufactureInstance, which may hand off to a configured subclass, and are then Reset. Each
 * getter returns the entry stored under its schema-name key in the inherited m_attributes or
 * m_enums store, and falls back to the default in AMSchema.Definition.Static when there is none.
 * Each setter raises OnChanging, stores the value, then raises OnChanged and OnPropertyChanged
 * inside a TransactionManager transaction when a manager is present.
 */
using System;
using System.Reflection;
using System.ComponentModel;
using ValroTro.Aom;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Events;
using Action = ValroTro.Aom.Events.Action;

namespace Eltator.AM
{
	/// <summary>
	/// Serialized under the schema name AM.Device. The class declares no instance fields; each
	/// property keeps its value in an inherited dictionary, keyed by the constants below.
	/// </summary>
	[Serializable()]
	[AomXmlClass(FullyQualifiedName = "AM.Device")]
	public class Device : AomObject 
	{
		//Static Class Properties
		public static Assembly SubClassAssembly;
		/// <summary>
		/// When SubClassAssembly is set and this is non-empty, ManufactureInstance builds the named
		/// type instead of Device. Both are static, so the choice applies to every later call.
		/// </summary>
		public static string SubClassName;

		public static string AomStaticSchemaClassName = "AM.Device";

		/// <summary>
		/// These constants are the dictionary keys, and they are also the property names passed to
		/// the change events and OnPropertyChanged.
		/// </summary>
		public const string HostSchemaName = "Host";
		public const string HostTypeSchemaName = "HostType";
		public const string NameTypeSchemaName = "NameType";

		#region Constructor & Shutdown
		/// <summary>
		/// Protected, so code outside the class hierarchy has to create instances through
		/// ManufactureInstance, which also calls Reset.
		/// </summary>
		protected Device()
		{
		}
		#endregion

		#region Manufacture Instance
		public static Device ManufactureInstance()
		{
			Device newObj = null;
			if ((SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0))
			{
				Type subClassType = SubClassAssembly.GetType(SubClassName);
				// The named type must have a public static ManufactureInstance that takes no
				// arguments. The as cast turns any result that is not a Device into null, and the
				// check below reports that.
				newObj = subClassType.InvokeMember("ManufactureInstance",	BindingFlags.InvokeMethod,	null,null,null) as Device;
			}
			else
			{
				newObj = new Device();
			}
		
			if (newObj == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class Device");
			}
			
			// Reset runs after both branches, so an instance from a subclass is reset here as
			// well.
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
				return "AM.Device";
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
		
		[AomXmlAttribute()]
		public string Host
		{

			get
			{
				object value;
				// A stored entry takes precedence over the schema default, even when the two are
				// equal. AM.Device.Host is looked up in the static schema only when no entry
				// exists.
				if (m_attributes.TryGetValue(HostSchemaName, out value))
				{
				 
					return Convert.ToString(value);
				}
				else if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.Device.Host", out AomAttribute attribute))
				{
					return Convert.ToString(attribute.Default);
				}
				else
				{
					throw new ApplicationException("ERROR: The attribute 'AM.Device.Host' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
				}                    
			}
			set
			{
				bool isDefaultValue = false;
				// oldValue is the stored entry if there is one; otherwise it is the schema default
				// and isDefaultValue is true. If neither exists, oldValue stays null and
				// isDefaultValue stays false.
				if (!m_attributes.TryGetValue(HostSchemaName, out object oldValue))
				{
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.Device.Host", out AomAttribute attribute))
					{
						oldValue = Convert.ToString(attribute.Default);
						isDefaultValue = true;
					}
				}
				PropertyArgs args = new PropertyArgs(this, HostSchemaName, true, value, oldValue, isDefaultValue);
				// OnChanging runs before the store is touched, so if it throws, the old entry
				// stays and no transaction is begun.
				OnChanging(this, args);
				// The value is stored before the transaction begins, and the catch below does not
				// write the old value back itself.
				m_attributes[HostSchemaName] = value;
				Manager manager = TransactionManager;
				try
				{
					if (manager != null)
					{
					   manager.BeginTransaction();
					}


					args.Type = Action.Changed;
					OnChanged(this, args);
					OnPropertyChanged(HostSchemaName);

					if (manager != null)
					{
						manager.Commit();
					}
				}
				catch(Exception ex)
				{
					// A business-rule violation calls Undo and any other exception calls Rollback.
					// In both cases the exception is rethrown to the caller.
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

		[AomXmlEnum(Type = "Integer")]
		public DeviceType HostType
		{
            get
            {
                object objVal;
                if (m_enums.TryGetValue(HostTypeSchemaName, out objVal))
                {
                    // Enum.Parse accepts either a member name or a numeric string, so the stored
                    // object only has to format as one of those.
                    return (DeviceType)Enum.Parse(typeof(DeviceType), ((objVal)).ToString());
                }
                else
                {
                    if (AMSchema.Definition.Static.Enums.TryGetValue("AM.Device.HostType", out AomEnum theEnum))
                    {
                        return (DeviceType)Enum.Parse(typeof(DeviceType), ((theEnum).Value).ToString());
                    }
                    else
                    {
                        throw new ApplicationException("ERROR: The enum 'AM.Device.HostType' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
                    }
                }                    
            }
			set
            {
                // Validated before any lookup or event, so a value missing from AllowedValues
                // throws without changing anything. For example, (DeviceType)5 formats as |5|.
                if (!DeviceTypeHelpers.IsValid(value))
                {
                    throw new ArgumentOutOfRangeException("value", "The 'value' parameter is invalid. It must be one of the following: " + DeviceTypeHelpers.AllowedValues);
                }

                bool isDefaultValue = false;
                if (!m_enums.TryGetValue(HostTypeSchemaName, out object oldValue))
                {
                    if (AMSchema.Definition.Static.Enums.TryGetValue("AM.Device.HostType", out AomEnum theEnum))
                    {
                        isDefaultValue = true;
                        // The schema default is parsed to DeviceType here, so when the default
                        // applies, oldValue in the event arguments has the same type as value.
                        oldValue = (DeviceType)Enum.Parse(typeof(DeviceType), ((theEnum).Value).ToString());
                    }
                }
                PropertyArgs args = new PropertyArgs(this, HostTypeSchemaName, true, value, oldValue, isDefaultValue);
                OnChanging(this, args);
                m_enums[HostTypeSchemaName] = value;
                Manager manager = TransactionManager;
                try
                {
                    if (manager != null)
                    {
                        manager.BeginTransaction();
                    }


                    args.Type = Action.Changed;
                    OnChanged(this, args);
                    OnPropertyChanged(HostTypeSchemaName);

                    if (manager != null)
                    {
                        manager.Commit();
                    }
                }
                catch (Exception ex)
                {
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

		[AomXmlEnum(Type = "Integer")]
		public HostNameType NameType
		{
            get
            {
                object objVal;
                if (m_enums.TryGetValue(NameTypeSchemaName, out objVal))
                {
                    return (HostNameType)Enum.Parse(typeof(HostNameType), ((objVal)).ToString());
                }
                else
                {
                    if (AMSchema.Definition.Static.Enums.TryGetValue("AM.Device.NameType", out AomEnum theEnum))
                    {
                        return (HostNameType)Enum.Parse(typeof(HostNameType), ((theEnum).Value).ToString());
                    }
                    else
                    {
                        throw new ApplicationException("ERROR: The enum 'AM.Device.NameType' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
                    }
                }                    
            }
			set
            {
                // The same steps as HostType, except that the value is checked with
                // HostNameTypeHelpers.
                if (!HostNameTypeHelpers.IsValid(value))
                {
                    throw new ArgumentOutOfRangeException("value", "The 'value' parameter is invalid. It must be one of the following: " + HostNameTypeHelpers.AllowedValues);
                }

                bool isDefaultValue = false;
                if (!m_enums.TryGetValue(NameTypeSchemaName, out object oldValue))
                {
                    if (AMSchema.Definition.Static.Enums.TryGetValue("AM.Device.NameType", out AomEnum theEnum))
                    {
                        isDefaultValue = true;
                        oldValue = (HostNameType)Enum.Parse(typeof(HostNameType), ((theEnum).Value).ToString());
                    }
                }
                PropertyArgs args = new PropertyArgs(this, NameTypeSchemaName, true, value, oldValue, isDefaultValue);
                OnChanging(this, args);
                m_enums[NameTypeSchemaName] = value;
                Manager manager = TransactionManager;
                try
                {
                    if (manager != null)
                    {
                        manager.BeginTransaction();
                    }


                    args.Type = Action.Changed;
                    OnChanged(this, args);
                    OnPropertyChanged(NameTypeSchemaName);

                    if (manager != null)
                    {
                        manager.Commit();
                    }
                }
                catch (Exception ex)
                {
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
			// Returns the Xml text instead of the type name.
			return Xml;
		}
		#endregion
	}

	public class DeviceTypeHelpers
	{
		/// <summary>
		/// Both strings are public static fields that can be reassigned, so changing AllowedValues
		/// at runtime changes what IsValid accepts and what the setter's error message lists.
		/// </summary>
		public static string AllowedValues = "|0|1|";
		public static string AllowedValuesDescription = "|0 (Computer)|1 (ConnectingDevice)|";

		public static bool IsValid(DeviceType theValue)
		{
			// Wrapping the number in pipes makes the search match whole entries only. 1 becomes
			// |1| and is found in |0|1|, while 10 becomes |10|, which is not a substring, so it is
			// rejected instead of matching the 1.
			string strValue = "|" + Convert.ToString((int)theValue) + "|";
			if (AllowedValues.IndexOf(strValue) == -1)
			{
				return false;
			}

			return true;
		}

		public static string GetDescriptionOf(DeviceType theValue)
		{
			if (!(IsValid(theValue)))
			{
				throw new ArgumentOutOfRangeException("theValue",
					"The specified value does not exist in the enumeration and therefore has no description. ");
			}

			// Convert.ToString gives the enum's own formatting, not the text held in
			// AllowedValuesDescription.
			return Convert.ToString(theValue);
		}
	}
}
