/*
 * Holds three Boolean termination trigger flags as an AOM schema object, stored in the inherited
 * m_attributes dictionary. ManufactureInstance creates instances, optionally through a configured
 * subclass, and calls Reset on each one; ApplicationTerminationSettings.Triggers calls it to
 * create its child lazily. Getters return the stored value or the default from
 * AMSchema.Definition.Static, and throw if the schema lacks the attribute. Setters raise
 * OnChanging, store the value, and raise OnChanged and OnPropertyChanged inside a transaction when
 * a TransactionManager is present.
 */
using System;
using System.Xml;
using System.Reflection;
using System.ComponentModel;
using System.Security.Permissions;
using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Transactions;
using Action = ValroTro.Aom.Events.Action;

namespace AM
{
	/// <summary>
	/// The AomXmlClass name is also the prefix of the static schema keys used by the three
	/// properties below.
	/// </summary>
	[Serializable]
	[AomXmlClass(FullyQualifiedName="AM.ApplicationTerminationTriggers")]
	public class ApplicationTerminationTriggers : AomObject
	{
		/// <summary>
		/// The AOM schema class name of this class.
		/// </summary>
		public static String AomStaticSchemaClassName = @"AM.ApplicationTerminationTriggers";

		/// <summary>
		/// This value is used to dynamically generate instances of the class ApplicationTerminationTriggers.
		/// You can use this field if you need to create an instance of another class that inherits this class.
		/// </summary>
		public static Assembly SubClassAssembly = null;
		/// <summary>
		/// Setting both SubClassAssembly and a non-empty SubClassName also changes the child that
		/// ApplicationTerminationSettings.Triggers creates, because that getter calls this
		/// ManufactureInstance.
		/// </summary>
		public static String SubClassName = null;

		/// <summary>
		/// Protected, so code outside subclasses creates instances through ManufactureInstance and
		/// gets Reset applied.
		/// </summary>
		protected ApplicationTerminationTriggers()
		{
		}

		/// <summary>
		/// Creates an instance of AM.ApplicationTerminationTriggers
		/// </summary>
		public static new ApplicationTerminationTriggers ManufactureInstance()
		{
			ApplicationTerminationTriggers tmp = null;
			// If either field is missing, or SubClassName has zero length, the base class is
			// constructed directly.
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				Type type = SubClassAssembly.GetType(SubClassName);
				// The subclass's static ManufactureInstance is invoked with no arguments. A result
				// of another type becomes null through the as cast and triggers the exception
				// below.
				tmp = type.InvokeMember("ManufactureInstance",BindingFlags.InvokeMethod,null,null,null) as ApplicationTerminationTriggers;
			}
			else
			{
				tmp = new ApplicationTerminationTriggers();
			}
		
			if (tmp == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class ApplicationTerminationTriggers");
			}

			// Reset runs before the instance is handed back, including to the lazy Triggers getter
			// of ApplicationTerminationSettings.
			tmp.Reset();
		
			return (ApplicationTerminationTriggers)tmp;
		}

		[Category("Aom Schema Definition")]
		public override String AomSchemaClassName
		{
			get { return @"AM.ApplicationTerminationTriggers"; }
		}

		[Category("Aom Schema Definition")]
		public override Definition AomSchemaDefinition
		{
			// Same definition object as ApplicationTerminationSettings uses, so both classes read
			// defaults from one static schema.
			get { return AMSchema.Definition; }
		}

		/// <summary>
		/// Key into m_attributes. The schema key prefixes it with AM.ApplicationTerminationTriggers
		/// and a dot.
		/// </summary>
		public const String TerminateOnConfigurationChangeSchemaName = @"TerminateOnConfigurationChange";
		/// <summary>
		/// Gets/Sets the value of the attribute [TerminateOnConfigurationChange].
		/// </summary>
		[AomXmlAttribute()]
		
		public Boolean TerminateOnConfigurationChange
		{
		    get
		    {
				Object obj = null;
				// A stored value is converted with Convert.ToBoolean. Otherwise the static schema
				// default is returned without being stored.
				if(m_attributes.TryGetValue(TerminateOnConfigurationChangeSchemaName, out obj))
					return (Boolean)Convert.ToBoolean(obj);
				else
				{
					AomAttribute attrib = null;
					if (AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.ApplicationTerminationTriggers.TerminateOnConfigurationChange", out attrib))
						return (Boolean)Convert.ToBoolean(attrib.Default);
					else	
						throw new ApplicationException(@"ERROR: The attribute 'AM.ApplicationTerminationTriggers.TerminateOnConfigurationChange' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}
		    }
		    set
		    {
				Object oldValue = null;
				Boolean oldDefaultWasUsed = false;
				// If the schema has no entry, the setter carries on with a null oldValue instead
				// of throwing as the getter does.
				if(!m_attributes.TryGetValue(TerminateOnConfigurationChangeSchemaName, out oldValue)
					)
				{
					AomAttribute attrib = null;
					if (AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.ApplicationTerminationTriggers.TerminateOnConfigurationChange", out attrib))
					{
						oldValue = (Boolean)Convert.ToBoolean(attrib.Default);
						oldDefaultWasUsed = true;
					}
				}

				// On the first assignment to a fresh object, oldValue is the schema default and
				// oldDefaultWasUsed is true.
				PropertyArgs e = new PropertyArgs(this, TerminateOnConfigurationChangeSchemaName, true, value, oldValue, oldDefaultWasUsed);
				// An exception from OnChanging stops the setter before the value is stored.
				OnChanging(this, e);
				m_attributes[TerminateOnConfigurationChangeSchemaName] = value;

				// With no TransactionManager, OnChanged and OnPropertyChanged still run, just
				// without transaction calls.
				Manager transManager = TransactionManager;
				try
				{
					if(transManager != null)
						transManager.BeginTransaction();
					// Only OnChanged sees this Type; OnChanging got the args before it was set.
					e.Type = Action.RemoteProcedureCall;
					OnChanged(this, e);
					OnPropertyChanged(TerminateOnConfigurationChangeSchemaName);
					if(transManager != null)
						transManager.Commit();
				}
				catch (Exception Ex)
				{
					// Business-rule violations are undone and other failures are rolled back, then
					// the exception is rethrown. The stored value was written before the
					// transaction began.
					if (Ex is AomBusinessRuleViolationException)
					{
						if(transManager != null)
							transManager.Undo();
					}
					else
					{
						if(transManager != null)
							transManager.Rollback();
					}
					throw Ex;
				}
		    }

		}

		/// <summary>
		/// TerminateOnComputerIPAddressChanged follows the same stored-or-default read and
		/// event-and-transaction write as TerminateOnConfigurationChange.
		/// </summary>
		public const String TerminateOnComputerIPAddressChangedSchemaName = @"TerminateOnComputerIPAddressChanged";
		/// <summary>
		/// Gets/Sets the value of the attribute [TerminateOnComputerIPAddressChanged].
		/// </summary>
		[AomXmlAttribute()]
		
		public Boolean TerminateOnComputerIPAddressChanged
		{
		    get
		    {
				Object obj = null;
				if(m_attributes.TryGetValue(TerminateOnComputerIPAddressChangedSchemaName, out obj))
					return (Boolean)Convert.ToBoolean(obj);
				else
				{
					AomAttribute attrib = null;
					// The getter throws ApplicationException if this key is missing from the
					// static schema.
					if (AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.ApplicationTerminationTriggers.TerminateOnComputerIPAddressChanged", out attrib))
						return (Boolean)Convert.ToBoolean(attrib.Default);
					else	
						throw new ApplicationException(@"ERROR: The attribute 'AM.ApplicationTerminationTriggers.TerminateOnComputerIPAddressChanged' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}
		    }
		    set
		    {
				Object oldValue = null;
				Boolean oldDefaultWasUsed = false;
				if(!m_attributes.TryGetValue(TerminateOnComputerIPAddressChangedSchemaName, out oldValue)
					)
				{
					AomAttribute attrib = null;
					if (AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.ApplicationTerminationTriggers.TerminateOnComputerIPAddressChanged", out attrib))
					{
						oldValue = (Boolean)Convert.ToBoolean(attrib.Default);
						oldDefaultWasUsed = true;
					}
				}

				PropertyArgs e = new PropertyArgs(this, TerminateOnComputerIPAddressChangedSchemaName, true, value, oldValue, oldDefaultWasUsed);
				OnChanging(this, e);
				// No equality check precedes the store, so assigning the current value again still
				// raises every event.
				m_attributes[TerminateOnComputerIPAddressChangedSchemaName] = value;

				Manager transManager = TransactionManager;
				try
				{
					if(transManager != null)
						transManager.BeginTransaction();
					e.Type = Action.RemoteProcedureCall;
					OnChanged(this, e);
					OnPropertyChanged(TerminateOnComputerIPAddressChangedSchemaName);
					if(transManager != null)
						transManager.Commit();
				}
				catch (Exception Ex)
				{
					if (Ex is AomBusinessRuleViolationException)
					{
						if(transManager != null)
							transManager.Undo();
					}
					else
					{
						if(transManager != null)
							transManager.Rollback();
					}
					throw Ex;
				}
		    }

		}

		/// <summary>
		/// TerminateOnConnectingDeviceChanged is the third flag, with the same pattern and its own
		/// key.
		/// </summary>
		public const String TerminateOnConnectingDeviceChangedSchemaName = @"TerminateOnConnectingDeviceChanged";
		/// <summary>
		/// Gets/Sets the value of the attribute [TerminateOnConnectingDeviceChanged].
		/// </summary>
		[AomXmlAttribute()]
		
		public Boolean TerminateOnConnectingDeviceChanged
		{
		    get
		    {
				Object obj = null;
				if(m_attributes.TryGetValue(TerminateOnConnectingDeviceChangedSchemaName, out obj))
					return (Boolean)Convert.ToBoolean(obj);
				else
				{
					AomAttribute attrib = null;
					// An unset flag reads its schema default and leaves m_attributes unchanged.
					if (AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.ApplicationTerminationTriggers.TerminateOnConnectingDeviceChanged", out attrib))
						return (Boolean)Convert.ToBoolean(attrib.Default);
					else	
						throw new ApplicationException(@"ERROR: The attribute 'AM.ApplicationTerminationTriggers.TerminateOnConnectingDeviceChanged' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}
		    }
		    set
		    {
				Object oldValue = null;
				Boolean oldDefaultWasUsed = false;
				if(!m_attributes.TryGetValue(TerminateOnConnectingDeviceChangedSchemaName, out oldValue)
					)
				{
					AomAttribute attrib = null;
					if (AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.ApplicationTerminationTriggers.TerminateOnConnectingDeviceChanged", out attrib))
					{
						oldValue = (Boolean)Convert.ToBoolean(attrib.Default);
						oldDefaultWasUsed = true;
					}
				}

				// The args record whether the old value came from the schema default instead of
				// from m_attributes.
				PropertyArgs e = new PropertyArgs(this, TerminateOnConnectingDeviceChangedSchemaName, true, value, oldValue, oldDefaultWasUsed);
				OnChanging(this, e);
				m_attributes[TerminateOnConnectingDeviceChangedSchemaName] = value;

				Manager transManager = TransactionManager;
				try
				{
					if(transManager != null)
						transManager.BeginTransaction();
					e.Type = Action.RemoteProcedureCall;
					OnChanged(this, e);
					OnPropertyChanged(TerminateOnConnectingDeviceChangedSchemaName);
					if(transManager != null)
						transManager.Commit();
				}
				catch (Exception Ex)
				{
					if (Ex is AomBusinessRuleViolationException)
					{
						if(transManager != null)
							transManager.Undo();
					}
					else
					{
						if(transManager != null)
							transManager.Rollback();
					}
					throw Ex;
				}
		    }

		}
		/// <summary>
		/// Returns the inherited Xml property, so converting this object to a string yields that
		/// text.
		/// </summary>
		public override String ToString()
		{
		   return this.Xml;
		}
	}
}
