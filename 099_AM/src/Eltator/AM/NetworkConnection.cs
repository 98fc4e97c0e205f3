using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Xml;
using System.Reflection;

// Interfaces
using ValroTro.Aom;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Events;

// You may add additional using statements below this line
using ValroTro.Aom.Schema.Structures;

namespace Eltator.AM
{
	/// <summary>
    /// A network connection object. This can be an IP address, host name or UNC path pattern to
    /// match a physical network location on the network.
    /// 
    /// This object has a static schema of 'AM.NetworkConnection'
	/// </summary>
	[Serializable()]
    [AomXmlClassAttribute(FullyQualifiedName= "AM.NetworkConnection")]
	public class NetworkConnection : RuleItem
	{
		/// <summary>
		/// @AomIgnore - do not remove unless you know what you are doing.
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly;
		
		/// <summary>
		/// @AomIgnore - do not remove unless you know what you are doing.
		/// </summary>
		public static string SubClassName;
		
		protected NetworkConnection()
		{
		}
		/// <summary>
		/// Every new instance should come from this factory rather than the protected constructor,
		/// so that a registered subclass can be substituted and Reset always runs before the object
		/// is handed out.
		/// </summary>
		public static NetworkConnection ManufactureInstance() 
		{
			NetworkConnection theObject = null;
			// @RemoveStartOnFirstCodeGeneration
			if(SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				// The subclass type is resolved by name from SubClassAssembly, and it must expose
				// its own static parameterless ManufactureInstance. No arguments are passed here,
				// unlike the collection factories, which pass a single false.
				Type assemblyClass = SubClassAssembly.GetType(SubClassName);
				// The "as" cast turns a returned object of an unrelated type into null, and the
				// null check below then reports that as a failed creation.
				theObject = assemblyClass.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as NetworkConnection;
			}
			else
			// @RemoveEndOnFirstCodeGeneration
			{
				theObject = new NetworkConnection();
			}
			// This is reached when the subclass factory returned null or a non-NetworkConnection.
			// The plain constructor branch never yields null.
			if(theObject == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class " + "NetworkConnection");
			}
			// Reset is applied to both the subclass and the plain instance, so callers always
			// receive an object in its reset state.
			theObject.Reset();
			return theObject;
		}

		#region Schema definitions
		/// <summary>
		/// Returns "AM.NetworkConnection" as the name of the class that defines this AomObject 
		/// </summary>
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				return "AM.NetworkConnection";
			}
		}
		/// <summary>
		/// Returns Eltator.AMSchema.Definition as the Schema Definition object
		/// </summary>
		[Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get
			{
				return AMSchema.Definition;
			}
		}
		/// <summary>
		/// These names are the keys used in m_attributes and m_enums and the events. The static
		/// schema lookups use them prefixed with "AM.NetworkConnection.", so renaming one without
		/// the schema breaks the default fallback.
		/// </summary>
		public const string AddressSchemaName = "Address";
		public const string ResourceSchemaName = "Resource";
		public const string PortSchemaName = "Port";
		public const string UseWildcardsSchemaName = "UseWildcards";
		public const string RecursiveSchemaName = "Recursive";
		public const string AddressTypeSchemaName = "AddressType";
		#endregion
        #region Attributes
        /// <summary>
		/// Gets or sets the non-encrypted 'Address' attribute for this class. 
        /// <para>Defined in this schema as...</para>
        /// <code>
        /// Address	(String)
        /// </code>
		/// </summary>
		[AomXmlAttribute()]
		public string Address
		{
			get
			{
				// Only a value stored since construction or load is returned from the attribute
				// map. Otherwise the schema default is used, and a stored null converts to an
				// empty string.
				if(m_attributes.ContainsKey(AddressSchemaName))
				{
                    return System.Convert.ToString(m_attributes[AddressSchemaName]);
				}
				// This attribute has not been initialised since construction so just return the schema default.
				else
				{
					AomAttribute a;
					// A missing schema entry is treated as fatal rather than returning null, so
					// every attribute read here depends on the static schema defining
					// "AM.NetworkConnection.Address".
					if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.NetworkConnection.Address", out a))
					{
						return System.Convert.ToString(a.Default);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.NetworkConnection.Address' is not defined in the static schema Eltator.AMSchema.Definition.Static" +
							". This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{
				// If client code has just created this object and they are reading a "set" attribute for the first time in their object's default "Constructor" 
				// then this will be null and there is no old value. 
                object oldValue = null;
				// If this is set to true then this event came from a constructor Default being read.
				bool unSetConstructorRead = false;
				// When nothing has been stored yet, the old value reported in the events is the
				// schema default, and the event is flagged as a first write over a default. If the
				// schema has no entry either, the old value stays null and the flag stays false.
				if(!m_attributes.TryGetValue(AddressSchemaName, out oldValue))
				{
					AomAttribute a;
					if(((AMSchema.Definition.Static.Attributes).TryGetValue("AM.NetworkConnection.Address", out a)))
					{
						oldValue = System.Convert.ToString(a.Default);
						unSetConstructorRead = true;
					}
				}
                PropertyArgs e = new PropertyArgs(this, AddressSchemaName, true, value, oldValue, unSetConstructorRead);
				// OnChanging runs before the value is stored and outside the transaction, so a
				// handler that throws here leaves the stored value untouched and begins no
				// transaction.
				OnChanging(this, e);
				// The value is stored before the transaction begins. Undo or Rollback in the catch
				// block below is what is relied on to restore it if a later handler fails.
				m_attributes[AddressSchemaName] = value;
                ValroTro.Aom.Transactions.Manager tm = TransactionManager;
				try
				{
					// With no transaction manager, the events still fire, but a failure in them
					// leaves the new value stored with nothing to revert it.
					if (tm != null)
					{
						tm.BeginTransaction();
					}
                    e.Type = ValroTro.Aom.Events.Action.Set;
                    OnChanged(this, e);
					OnPropertyChanged(AddressSchemaName); 
					if (tm != null)
					{
						tm.Commit();
					}				
				}
				catch (Exception eee)
				{
					// A business-rule violation raised by a change handler is undone, and any
					// other failure is rolled back. In both cases the exception is rethrown to the
					// caller.
					if (eee is AomBusinessRuleViolationException)
					{
						if (tm != null)
						{
							tm.Undo();
						}
					}
					else
					{
						if (tm != null)
						{
							tm.Rollback();
						}
					}
					throw eee;
				}
			}
		}
		/// <summary>
		/// Gets or sets the non-encrypted 'Resource' attribute for this class. 
        /// <para>Defined in this schema as...</para>
        /// <code>
        /// Resource	(String / Default.AomObjectName32)
        /// </code>
		/// </summary>
		[AomXmlAttribute()]
		public string Resource
		{
			get
			{
				if(m_attributes.ContainsKey(ResourceSchemaName))
				{
                    return System.Convert.ToString(m_attributes[ResourceSchemaName]);
				}
				// This attribute has not been initialised since construction so just return the schema default.
				else
				{
					AomAttribute a;
					if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.NetworkConnection.Resource", out a))
					{
						return System.Convert.ToString(a.Default);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.NetworkConnection.Resource' is not defined in the static schema Eltator.AMSchema.Definition.Static" +
							". This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{
				// If client code has just created this object and they are reading a "set" attribute for the first time in their object's default "Constructor" 
				// then this will be null and there is no old value. 
                object oldValue = null;
				// If this is set to true then this event came from a constructor Default being read.
				bool unSetConstructorRead = false;
				// The same default-as-old-value rule applies as for Address. The schema types
				// Resource as a 32-name string, but no length check happens on this side.
				if(!m_attributes.TryGetValue(ResourceSchemaName, out oldValue))
				{
					AomAttribute a;
					if(((AMSchema.Definition.Static.Attributes).TryGetValue("AM.NetworkConnection.Resource", out a)))
					{
						oldValue = System.Convert.ToString(a.Default);
						unSetConstructorRead = true;
					}
				}
                PropertyArgs e = new PropertyArgs(this, ResourceSchemaName, true, value, oldValue, unSetConstructorRead);
				OnChanging(this, e);
				m_attributes[ResourceSchemaName] = value;
                ValroTro.Aom.Transactions.Manager tm = TransactionManager;
				try
				{
					if (tm != null)
					{
						tm.BeginTransaction();
					}
                    e.Type = ValroTro.Aom.Events.Action.Set;
                    OnChanged(this, e);
					OnPropertyChanged(ResourceSchemaName); 
					if (tm != null)
					{
						tm.Commit();
					}				
				}
				catch (Exception eee)
				{
					if (eee is AomBusinessRuleViolationException)
					{
						if (tm != null)
						{
							tm.Undo();
						}
					}
					else
					{
						if (tm != null)
						{
							tm.Rollback();
						}
					}
					throw eee;
				}
			}
		}
		/// <summary>
		/// Gets or sets the non-encrypted 'Port' attribute for this class. 
        /// <para>Defined in this schema as...</para>
        /// <code>
        /// Port	(String)
        /// </code>
		/// </summary>
		[AomXmlAttribute()]
		public string Port
		{
			get
			{
				if(m_attributes.ContainsKey(PortSchemaName))
				{
                    return System.Convert.ToString(m_attributes[PortSchemaName]);
				}
				// This attribute has not been initialised since construction so just return the schema default.
				else
				{
					AomAttribute a;
					if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.NetworkConnection.Port", out a))
					{
						return System.Convert.ToString(a.Default);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.NetworkConnection.Port' is not defined in the static schema Eltator.AMSchema.Definition.Static" +
							". This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{
				// If client code has just created this object and they are reading a "set" attribute for the first time in their object's default "Constructor" 
				// then this will be null and there is no old value. 
                object oldValue = null;
				// If this is set to true then this event came from a constructor Default being read.
				bool unSetConstructorRead = false;
				// Port is held as a string, so no numeric range is enforced here. Whatever text is
				// assigned is stored and raised as the new value.
				if(!m_attributes.TryGetValue(PortSchemaName, out oldValue))
				{
					AomAttribute a;
					if(((AMSchema.Definition.Static.Attributes).TryGetValue("AM.NetworkConnection.Port", out a)))
					{
						oldValue = System.Convert.ToString(a.Default);
						unSetConstructorRead = true;
					}
				}
                PropertyArgs e = new PropertyArgs(this, PortSchemaName, true, value, oldValue, unSetConstructorRead);
				OnChanging(this, e);
				m_attributes[PortSchemaName] = value;
                ValroTro.Aom.Transactions.Manager tm = TransactionManager;
				try
				{
					if (tm != null)
					{
						tm.BeginTransaction();
					}
                    e.Type = ValroTro.Aom.Events.Action.Set;
                    OnChanged(this, e);
					OnPropertyChanged(PortSchemaName); 
					if (tm != null)
					{
						tm.Commit();
					}				
				}
				catch (Exception eee)
				{
					if (eee is AomBusinessRuleViolationException)
					{
						if (tm != null)
						{
							tm.Undo();
						}
					}
					else
					{
						if (tm != null)
						{
							tm.Rollback();
						}
					}
					throw eee;
				}
			}
		}
		/// <summary>
		/// Gets or sets the non-encrypted 'UseWildcards' attribute for this class. 
        /// <para>Defined in this schema as...</para>
        /// <code>
        /// UseWildcards	(Boolean)
        /// </code>
		/// </summary>
		[AomXmlAttribute()]
		public bool UseWildcards
		{
			get
			{
				if(m_attributes.ContainsKey(UseWildcardsSchemaName))
				{
                    // Stored values go through Convert.ToBoolean, so a stored string such as
                    // "true" reads back as a bool. A string that is not a boolean throws
                    // FormatException.
                    return System.Convert.ToBoolean(m_attributes[UseWildcardsSchemaName]);
				}
				// This attribute has not been initialised since construction so just return the schema default.
				else
				{
					AomAttribute a;
					if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.NetworkConnection.UseWildcards", out a))
					{
						return System.Convert.ToBoolean(a.Default);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.NetworkConnection.UseWildcards' is not defined in the static schema Eltator.AMSchema.Definition.Static" +
							". This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{
				// If client code has just created this object and they are reading a "set" attribute for the first time in their object's default "Constructor" 
				// then this will be null and there is no old value. 
                object oldValue = null;
				// If this is set to true then this event came from a constructor Default being read.
				bool unSetConstructorRead = false;
				if(!m_attributes.TryGetValue(UseWildcardsSchemaName, out oldValue))
				{
					AomAttribute a;
					if(((AMSchema.Definition.Static.Attributes).TryGetValue("AM.NetworkConnection.UseWildcards", out a)))
					{
						// The old value is converted to bool so that handlers see the same type as
						// the new value when no value has been stored yet.
						oldValue = System.Convert.ToBoolean(a.Default);
						unSetConstructorRead = true;
					}
				}
                PropertyArgs e = new PropertyArgs(this, UseWildcardsSchemaName, true, value, oldValue, unSetConstructorRead);
				OnChanging(this, e);
				m_attributes[UseWildcardsSchemaName] = value;
                ValroTro.Aom.Transactions.Manager tm = TransactionManager;
				try
				{
					if (tm != null)
					{
						tm.BeginTransaction();
					}
                    e.Type = ValroTro.Aom.Events.Action.Set;
                    OnChanged(this, e);
					OnPropertyChanged(UseWildcardsSchemaName); 
					if (tm != null)
					{
						tm.Commit();
					}				
				}
				catch (Exception eee)
				{
					if (eee is AomBusinessRuleViolationException)
					{
						if (tm != null)
						{
							tm.Undo();
						}
					}
					else
					{
						if (tm != null)
						{
							tm.Rollback();
						}
					}
					throw eee;
				}
			}
		}
		/// <summary>
		/// Gets or sets the non-encrypted 'Recursive' attribute for this class. 
        /// <para>Defined in this schema as...</para>
        /// <code>
        /// Recursive	(Boolean)
        /// </code>
		/// </summary>
		[AomXmlAttribute()]
		public bool Recursive
		{
			get
			{
				if(m_attributes.ContainsKey(RecursiveSchemaName))
				{
                    return System.Convert.ToBoolean(m_attributes[RecursiveSchemaName]);
				}
				// This attribute has not been initialised since construction so just return the schema default.
				else
				{
					AomAttribute a;
					if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.NetworkConnection.Recursive", out a))
					{
						return System.Convert.ToBoolean(a.Default);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.NetworkConnection.Recursive' is not defined in the static schema Eltator.AMSchema.Definition.Static" +
							". This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{
				// If client code has just created this object and they are reading a "set" attribute for the first time in their object's default "Constructor" 
				// then this will be null and there is no old value. 
                object oldValue = null;
				// If this is set to true then this event came from a constructor Default being read.
				bool unSetConstructorRead = false;
				if(!m_attributes.TryGetValue(RecursiveSchemaName, out oldValue))
				{
					AomAttribute a;
					if(((AMSchema.Definition.Static.Attributes).TryGetValue("AM.NetworkConnection.Recursive", out a)))
					{
						oldValue = System.Convert.ToBoolean(a.Default);
						unSetConstructorRead = true;
					}
				}
                PropertyArgs e = new PropertyArgs(this, RecursiveSchemaName, true, value, oldValue, unSetConstructorRead);
				OnChanging(this, e);
				m_attributes[RecursiveSchemaName] = value;
                ValroTro.Aom.Transactions.Manager tm = TransactionManager;
				try
				{
					if (tm != null)
					{
						tm.BeginTransaction();
					}
                    e.Type = ValroTro.Aom.Events.Action.Set;
                    OnChanged(this, e);
					OnPropertyChanged(RecursiveSchemaName); 
					if (tm != null)
					{
						tm.Commit();
					}				
				}
				catch (Exception eee)
				{
					if (eee is AomBusinessRuleViolationException)
					{
						if (tm != null)
						{
							tm.Undo();
						}
					}
					else
					{
						if (tm != null)
						{
							tm.Rollback();
						}
					}
					throw eee;
				}
			}
		}
		/// <summary>
		/// Gets or sets the non-encrypted 'AddressType' attribute for this class. 
        /// <para>Defined in this schema as...</para>
        /// <code>
        /// AddressType	(Eltator.AM.NetworkConnectionType.Integer)
        /// </code>
		/// </summary>
		[AomXmlEnumAttribute(Type = "Integer")]
		public NetworkConnectionType AddressType
		{
			get
			{
				// If client code has read this attribute from the database then it will be an item in this collection.
				if(m_enums.ContainsKey(AddressTypeSchemaName))
				{
					// The stored enum is round-tripped through its string form. This accepts
					// either the enum itself or its numeric text, such as "2", which parses to
					// UNCPath.
					return (NetworkConnectionType)Enum.Parse(typeof(NetworkConnectionType), m_enums[AddressTypeSchemaName].ToString());
				}
				// This attribute has not been initialised since construction so just return the schema default.
				else
				{
					AomEnum anEnum;
					if(AMSchema.Definition.Static.Enums.TryGetValue("AM.NetworkConnection.AddressType", out anEnum))
					{
						// Here the default comes from the schema's Enums table, not its Attributes
						// table, so the enum must be defined there under
						// "AM.NetworkConnection.AddressType".
						return (NetworkConnectionType)Enum.Parse(typeof(NetworkConnectionType), anEnum.Value.ToString());
					}
					else
					{
						throw new ApplicationException("ERROR: The enum 'AM.NetworkConnection.AddressType' is not defined in the static schema " + 
							"Eltator.AMSchema.Definition.Static" +
							". This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{
				// Validation happens before any event or store, so an undefined cast such as
				// (NetworkConnectionType)7 throws without raising OnChanging.
				if(!NetworkConnectionTypeHelpers.IsValid(value))
				{
					throw new ArgumentOutOfRangeException("value", "The 'value' parameter is invalid. It must be one of the following: " + NetworkConnectionTypeHelpers.AllowedValues);
				}
				// If value has not been set, use the default from the schema.
                object oldValue = null;
				bool unSetConstructorRead = false;
				// The object hasn't been read from the database or created as new by the client code yet, so read the default value
				if(!m_enums.TryGetValue(AddressTypeSchemaName, out oldValue))
				{
					AomEnum anEnum;
					if(((AMSchema.Definition.Static.Enums).TryGetValue("AM.NetworkConnection.AddressType", out anEnum)))
					{
						unSetConstructorRead = true;
						oldValue = (NetworkConnectionType)Enum.Parse(typeof(NetworkConnectionType), anEnum.Value.ToString());
					}
				}
                PropertyArgs e = new PropertyArgs(this, AddressTypeSchemaName, true, value, oldValue, unSetConstructorRead);
				OnChanging(this, e);
				// Enum values live in m_enums, not m_attributes. The getter reads only m_enums, so
				// storing this anywhere else would make the getter fall back to the default.
				m_enums[AddressTypeSchemaName] = value;
                ValroTro.Aom.Transactions.Manager tm = TransactionManager;
				try
				{
					if (tm != null)
					{
						tm.BeginTransaction();
					}
                    e.Type = ValroTro.Aom.Events.Action.Set;
                    OnChanged(this, e);
					OnPropertyChanged(AddressTypeSchemaName); 
					if (tm != null)
					{
						tm.Commit();
					}				
				}
				catch (Exception eee)
				{
					if (eee is AomBusinessRuleViolationException)
					{
						if (tm != null)
						{
							tm.Undo();
						}
					}
					else
					{
						if (tm != null)
						{
							tm.Rollback();
						}
					}
					throw eee;
				}
			}
		}
        #endregion
		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>
		/// A string that represents the current object.
		/// </returns>
		public override string ToString()
		{
			// The text form is the object's XML serialisation, not a readable summary.
			return Xml;
		}
        #region Abstract AomObject implementation
        /// <summary>
        /// This must match the AomSchemaClassName and the class attribute's FullyQualifiedName.
        /// </summary>
        public static string AomStaticSchemaClassName = "AM.NetworkConnection";
        #endregion
    }
}
