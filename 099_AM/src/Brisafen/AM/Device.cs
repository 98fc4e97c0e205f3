using System;
using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;

namespace Brisafen.AM
{
	/// <summary>
	/// This class defines a host device to be used in the 'Identifies' criteria for a rule. 
	/// </summary>	
    [Serializable()]
    [AomXmlClass(FullyQualifiedName = "AM.Device")]
    public class Device : AomObject
    {
		#region "Static Members"

		/// <summary>
		/// This static public field allows users to specify an explicit assembly containing a subclass implementation
		/// of this class (or a class derrived from this class) that should be instantiated whenever an instance of Device
		/// is created by the static Device Manufacture() method. 
		/// This value is not saved to the AOD file. Instead, it must be set dynamically whenever the application that hosts
		/// this AOM object first boots up. Once set, the class specified by SubClassName will be created by the static Device
		/// Manufacture() method instead of Device. 
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly;
		
		/// <summary>
		/// This static public field allows users define the fully qualified name (including the namespace) of a superset class
		/// that should be instantiated whenever an instance of this class is created by the static Device Manufacture()
		/// method. The specified class must derive from this class and this value is not saved to the AOD file. Instead, it
		/// must be set dynamically whenever the application that hosts this AOM object first boots up. This allows users to
		/// modify the behavior or to exend this class and have the static instantiate () method create the user-defined sub class
		/// instance. 
		/// </summary>
		public static string SubClassName;

		/// <summary>
		/// The AOM schema reference to this class. 
		/// </summary>
		public static string AomStaticSchemaClassName = "AM.Device";
		#endregion
		#region "Constants"
		/// <summary>
		/// Use this constant to reference the schema name for the attribute named 'Host'. 
		/// </summary>
		public const string HostSchemaName = "Host";
		
		/// <summary>
		/// Use this constant to reference the schema name for the attribute named 'UseRegularExpression'. 
		/// </summary>
		public const string UseRegularExpressionSchemaName = "UseRegularExpression";
		
		/// <summary>
		/// Use this constant to reference the schema name for the enum named 'HostType'. 
		/// </summary>
		public const string HostTypeSchemaName = "HostType";
		
		/// <summary>
		/// Use this constant to reference the schema name for the enum named 'NameType'. 
		/// </summary>
		public const string NameTypeSchemaName = "NameType";
		
		#endregion
		
		#region "Constructors"
		/// <summary>
		/// This class is not public-creatable. This method provides the class with a protected constructor. Instances can only
		/// be created by calling the public static ManufactureInstance() method. 
		/// </summary>
		protected Device()
		{
		}
		
		/// <summary>
		/// This is a factory method for creating instances of this class (or a user-defined sub class of this class) of type Device.
		/// To create instances of a user-defined sub class, that class type must be specified using the Device.SubClassName and 
		/// Device.SubClassAssembly static properties that are defined in this class. 
		/// </summary>
		public static Device ManufactureInstance()
		{
			Device theInstance = null;
			 
			// The subclass path runs only when both statics are set and the name is non-empty;
			// otherwise a plain Device is built, so setting just one of the two fields has no
			// effect.
			if((SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0))
			{
				// GetType returns null when the name is not found in the assembly, so a misspelled
				// SubClassName fails on the next line rather than falling back to Device.
				Type t = SubClassAssembly.GetType(SubClassName);
 
				// The subclass must expose its own static ManufactureInstance taking no arguments;
				// the "as" cast yields null when it returns something that is not a Device, which
				// the check below turns into an exception.
				theInstance = t.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, null) as Device;
			}
			else
			{
				theInstance = new Device();
			}
 
			// Guards both the reflection path and a subclass factory that returns null or an
			// unrelated type.
			if(theInstance == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class Device");
			}
			
			// Reset runs on every instance, including one from a subclass factory that may already
			// have reset itself, so Reset must tolerate being called twice.
			theInstance.Reset();
			
			return theInstance;
		}
		#endregion
		#region "Schema Properties"
		/// <summary>
		/// This property provides access to the AOM schema reference to this class. 
		/// </summary>
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override System.String AomSchemaClassName
		{
			get
			{
				return "AM.Device";
			}
		}
		
		/// <summary>
		/// This property provides access to the entire schema structure that defines the schema 
		/// metadata for this AOM class. 
		/// </summary>
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get
			{
				return AMSchema.Definition;
			}
		}
		#endregion
		#region "Attribute Properties"
		/// <summary>
		/// Attribute identifying the computer name, IP address, or IP address range of the device. 
		/// </summary>
		[AomXmlAttribute()]
		public System.String Host
		{
			get 
			{ 
				System.Object theObj;
				
				// A value stored on this instance wins; only when none is stored does the schema
				// default apply, so a fresh Device reports the schema default rather than null.
				if(((System.Collections.Generic.IDictionary<System.String, System.Object>)m_attributes).TryGetValue(HostSchemaName, out theObj))
				{
					// Convert.ToString turns a stored null into an empty string, so the getter
					// never hands back null for a stored entry.
					return (System.String)Convert.ToString(theObj);
				}
				else
				{
					AomAttribute theAttribute;
					
					if(((System.Collections.Generic.IDictionary<System.String, AomAttribute>)AMSchema.Definition.Static.Attributes).TryGetValue("AM.Device.Host", out theAttribute))
					{
						return (System.String)Convert.ToString(theAttribute.Default);
					}
					
					// Reached only when neither a stored value nor a schema entry exists, which
					// means the static schema and this class disagree on the attribute name.
					throw new System.ApplicationException("ERROR: The attribute 'AM.Device.Host' is not defined in the static schema " 
						+ "Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you " 
						+ "have manually modified the code. ");
				}
			}
			set
			{
				System.Object theOldValue = null;
				bool isNull = false;
				
				// When nothing is stored yet, the old value reported to listeners is the schema
				// default and isNull marks that the attribute was never set.
				if(((System.Collections.Generic.IDictionary<System.String, System.Object>)m_attributes).TryGetValue(HostSchemaName, out theOldValue) == false)
				{
					AomAttribute theAttribute;

					if(((System.Collections.Generic.IDictionary<System.String, AomAttribute>)AMSchema.Definition.Static.Attributes).TryGetValue("AM.Device.Host", out theAttribute))
					{
						theOldValue = Convert.ToString(theAttribute.Default);
						isNull = true;
					}
				}

				PropertyArgs theEventArgs = new PropertyArgs(this, HostSchemaName, true, value, theOldValue, isNull);
				
				// OnChanging runs before the store is written, so a handler that throws leaves the
				// old value in place and no transaction is opened.
				OnChanging(this, theEventArgs);
			
				((System.Collections.Generic.IDictionary<System.String, System.Object>)m_attributes)[HostSchemaName] = value;
	
				ValroTro.Aom.Transactions.Manager theManager = TransactionManager;
				
				// Without a transaction manager the change still applies and events still fire,
				// only without commit or rollback.
				try{if(theManager != null){theManager.BeginTransaction();}
					theEventArgs.Type = ValroTro.Aom.Events.Action.Updated;
					OnChanged(this, theEventArgs);
					OnPropertyChanged(HostSchemaName);
					if(theManager != null){theManager.Commit();}
				}catch(System.Exception theException){if(theException is AomBusinessRuleViolationException){if(theManager != null){theManager.Undo();}}else{if(theManager != null){theManager.Rollback();}}throw theException;}
			}
		}
		
		/// <summary>
		/// Determines whether or not the Host should be evaluated using a regular expression. 
		/// </summary>
		[AomXmlAttribute()]
		public System.Boolean UseRegularExpression
		{
			get 
			{ 
				System.Object theObj;
				
				// Same lookup order as Host: a stored value first, then the schema default, then
				// an error.
				if(((System.Collections.Generic.IDictionary<System.String, System.Object>)m_attributes).TryGetValue(UseRegularExpressionSchemaName, out theObj))
				{
					// Convert.ToBoolean also accepts stored strings "True" or "False" and numbers,
					// where zero is false.
					return (System.Boolean)Convert.ToBoolean(theObj);
				}
				else
				{
					AomAttribute theAttribute;
					
					if(((System.Collections.Generic.IDictionary<System.String, AomAttribute>)AMSchema.Definition.Static.Attributes).TryGetValue("AM.Device.UseRegularExpression", out theAttribute))
					{
						return (System.Boolean)Convert.ToBoolean(theAttribute.Default);
					}
					
					throw new System.ApplicationException("ERROR: The attribute 'AM.Device.UseRegularExpression' is not defined in the static schema " 
						+ "Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you " 
						+ "have manually modified the code. ");
				}
			}
			set
			{
				System.Object theOldValue = null;
				bool isNull = false;
				
				// Records the schema default as the old value with isNull set when the flag was
				// never stored on this instance.
				if(((System.Collections.Generic.IDictionary<System.String, System.Object>)m_attributes).TryGetValue(UseRegularExpressionSchemaName, out theOldValue) == false)
				{
					AomAttribute theAttribute;

					if(((System.Collections.Generic.IDictionary<System.String, AomAttribute>)AMSchema.Definition.Static.Attributes).TryGetValue("AM.Device.UseRegularExpression", out theAttribute))
					{
						theOldValue = Convert.ToBoolean(theAttribute.Default);
						isNull = true;
					}
				}

				PropertyArgs theEventArgs = new PropertyArgs(this, UseRegularExpressionSchemaName, true, value, theOldValue, isNull);
				
				// Listeners may veto here before the new flag is stored.
				OnChanging(this, theEventArgs);
			
				((System.Collections.Generic.IDictionary<System.String, System.Object>)m_attributes)[UseRegularExpressionSchemaName] = value;
	
				ValroTro.Aom.Transactions.Manager theManager = TransactionManager;
				
				// Commit happens only after OnChanged and OnPropertyChanged both succeed; a
				// throwing listener triggers Undo or Rollback.
				try{if(theManager != null){theManager.BeginTransaction();}
					theEventArgs.Type = ValroTro.Aom.Events.Action.Updated;
					OnChanged(this, theEventArgs);
					OnPropertyChanged(UseRegularExpressionSchemaName);
					if(theManager != null){theManager.Commit();}
				}catch(System.Exception theException){if(theException is AomBusinessRuleViolationException){if(theManager != null){theManager.Undo();}}else{if(theManager != null){theManager.Rollback();}}throw theException;}
			}
		}
		
		#endregion	
		#region "Enum Properties"
		/// <summary>
		/// Enum defining the device type to identify. Either a computer device or a device connectecting to a remote computer. 
		/// </summary>
		[AomXmlEnum(Type="Integer")]
		public DeviceType  HostType
		{
			get 
			{
				object theValue;
					
				if(((System.Collections.Generic.IDictionary<System.String, System.Object>)m_enums).TryGetValue(HostTypeSchemaName, out theValue))
				{
					// The stored enum is parsed from its text, so both a DeviceType value and its
					// integer form such as "1" read back correctly.
					return (DeviceType)Enum.Parse(typeof(DeviceType), theValue.ToString());
				}
				else
				{
					AomEnum theDefault;
					
					if(((System.Collections.Generic.IDictionary<System.String, AomEnum>)AMSchema.Definition.Static.Enums).TryGetValue("AM.Device.HostType", out theDefault))
					{
						return (DeviceType)Enum.Parse(typeof(DeviceType), theDefault.Value.ToString());
					}
					
					throw new System.ApplicationException("ERROR: The enum 'AM.Device.HostType' is not defined in the static schema " 
						+ "Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you " 
						+ "have manually modified the code. ");
				}
			}
			set
			{
				// Values outside the declared members, for example (DeviceType)5, are rejected
				// before any event fires or anything is stored.
				if (DeviceTypeHelpers.IsValid(value) == false)
				{
					throw new System.ArgumentOutOfRangeException("value", "The 'value' parameter is invalid. It must be one of the following: " + DeviceTypeHelpers.AllowedValues);
				}
  				
				System.Object theOldValue = null;
				bool isNull = false;
				
				if(((System.Collections.Generic.IDictionary<System.String, System.Object>)m_enums).TryGetValue(HostTypeSchemaName, out theOldValue) == false)
				{
					AomEnum theDefaultValue;
				
					if(((System.Collections.Generic.IDictionary<System.String, AomEnum>)AMSchema.Definition.Static.Enums).TryGetValue("AM.Device.HostType", out theDefaultValue))
					{
						isNull = true;
						// isNull is set before theOldValue here, which is the reverse of the
						// attribute setters; the order has no effect because both are plain
						// locals.
						theOldValue = (DeviceType)Enum.Parse(typeof(DeviceType), theDefaultValue.Value.ToString());
					}
				}
				
				PropertyArgs theEventArgs = new PropertyArgs(this, HostTypeSchemaName, true, value, theOldValue, isNull);
		
				OnChanging(this, theEventArgs);
	 
				((System.Collections.Generic.IDictionary<System.String, System.Object>)m_enums)[HostTypeSchemaName] = value;
	
				ValroTro.Aom.Transactions.Manager theManager = TransactionManager;
				
				// Same transaction pattern as the attribute setters: the store was already
				// written, and a failure here relies on Undo or Rollback to restore it.
				try{if(theManager != null){theManager.BeginTransaction();}
					theEventArgs.Type = ValroTro.Aom.Events.Action.Updated;
					OnChanged(this, theEventArgs);
					OnPropertyChanged(HostTypeSchemaName);
					if(theManager != null){theManager.Commit();}
				}catch(System.Exception theException){if(theException is AomBusinessRuleViolationException){if(theManager != null){theManager.Undo();}}else{if(theManager != null){theManager.Rollback();}}throw theException;}
			}
		}
		
		/// <summary>
		/// Specifies the device identity. Either the fully qualified domain name (FQDN) or the NetBIOS name for the device. 
		/// </summary>
		[AomXmlEnum(Type="Integer")]
		public HostNameType  NameType
		{
			get 
			{
				object theValue;
					
				if(((System.Collections.Generic.IDictionary<System.String, System.Object>)m_enums).TryGetValue(NameTypeSchemaName, out theValue))
				{
					// Stored values are parsed from their text, so either a HostNameType or its
					// integer form reads back.
					return (HostNameType)Enum.Parse(typeof(HostNameType), theValue.ToString());
				}
				else
				{
					AomEnum theDefault;
					
					if(((System.Collections.Generic.IDictionary<System.String, AomEnum>)AMSchema.Definition.Static.Enums).TryGetValue("AM.Device.NameType", out theDefault))
					{
						return (HostNameType)Enum.Parse(typeof(HostNameType), theDefault.Value.ToString());
					}
					
					throw new System.ApplicationException("ERROR: The enum 'AM.Device.NameType' is not defined in the static schema " 
						+ "Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you " 
						+ "have manually modified the code. ");
				}
			}
			set
			{
				// Only declared HostNameType values pass; an out-of-range cast fails here with the
				// allowed list in the message.
				if (HostNameTypeHelpers.IsValid(value) == false)
				{
					throw new System.ArgumentOutOfRangeException("value", "The 'value' parameter is invalid. It must be one of the following: " + HostNameTypeHelpers.AllowedValues);
				}
  				
				System.Object theOldValue = null;
				bool isNull = false;
				
				if(((System.Collections.Generic.IDictionary<System.String, System.Object>)m_enums).TryGetValue(NameTypeSchemaName, out theOldValue) == false)
				{
					AomEnum theDefaultValue;
				
					if(((System.Collections.Generic.IDictionary<System.String, AomEnum>)AMSchema.Definition.Static.Enums).TryGetValue("AM.Device.NameType", out theDefaultValue))
					{
						isNull = true;
						theOldValue = (HostNameType)Enum.Parse(typeof(HostNameType), theDefaultValue.Value.ToString());
					}
				}
				
				PropertyArgs theEventArgs = new PropertyArgs(this, NameTypeSchemaName, true, value, theOldValue, isNull);
		
				// A veto raised here leaves NameType unchanged because the store write comes after
				// this call.
				OnChanging(this, theEventArgs);
	 
				((System.Collections.Generic.IDictionary<System.String, System.Object>)m_enums)[NameTypeSchemaName] = value;
	
				ValroTro.Aom.Transactions.Manager theManager = TransactionManager;
				
				try{if(theManager != null){theManager.BeginTransaction();}
					theEventArgs.Type = ValroTro.Aom.Events.Action.Updated;
					OnChanged(this, theEventArgs);
					OnPropertyChanged(NameTypeSchemaName);
					if(theManager != null){theManager.Commit();}
				}catch(System.Exception theException){if(theException is AomBusinessRuleViolationException){if(theManager != null){theManager.Undo();}}else{if(theManager != null){theManager.Rollback();}}throw theException;}
			}
		}
		
		#endregion	
		#region "Methods"
		public override System.String ToString()
		{
			// ToString returns the serialized XML of the object instead of the type name.
			return Xml;
		}
		
		#endregion

	}
}
