/*
 * Represents one network connection entity whose string and bool attributes live in m_attributes
 * and whose AddressType enum lives in m_enums, each keyed by the schema-name constants. Getters
 * return the stored value if present, else the default from the static schema, and throw if the
 * schema lacks the entry. Each setter raises OnChanging, stores the value, then raises OnChanged
 * and OnPropertyChanged inside a transaction when a TransactionManager exists, undoing on
 * business-rule violations and rolling back on other exceptions before rethrowing. Instances come
 * from ManufactureInstance, which can hand creation to a runtime subclass found by reflection and
 * then calls Reset.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Transactions;
using Action = ValroTro.Aom.Events.Action;

namespace Bravitor.AM
{
	/// <summary>
	/// A custom/derived AOM that corresponds to the deisgn-time AOM 'AM.NetworkConnection'.
	/// </summary>
	[Serializable()]
	[AomXmlClassAttribute(FullyQualifiedName="AM.NetworkConnection")]
	public class NetworkConnection : RuleItem
	{
		// 1. -----------------------------------------------------------------------------------------------
		//    'Extended' AOMs are very similar to normal Aom-derived classes but have the ability to load
		//    another sub-class (of the same name) at runtime. If this additional sub-class is detected and
		//    successfully loaded an instance of that class is returned instead. This is part of the AOM's
		//     'extensibility' support. 
		public static Assembly SubClassAssembly;
		/// <summary>
		/// Delegation to a subclass happens only when SubClassAssembly is non-null and SubClassName
		/// is non-null and non-empty; setting just one of them leaves ManufactureInstance building
		/// a plain NetworkConnection.
		/// </summary>
		public static string SubClassName;

		// 2. -----------------------------------------------------------------------------------------------
		//    Generate a 'constant' for each attribute in this entity.
		public const string AddressSchemaName = "Address";
		/// <summary>
		/// Each of these constants is the key in m_attributes or m_enums, the name carried in
		/// PropertyArgs and the name passed to OnPropertyChanged, while the static schema lookups
		/// use a separate string of the form 'AM.NetworkConnection.' plus the same name, so both
		/// must be kept in step.
		/// </summary>
		public const string ResourceSchemaName = "Resource";
		public const string PortSchemaName = "Port";
		public const string UseWildcardsSchemaName = "UseWildcards";
		public const string RecursiveSchemaName = "Recursive";
		public const string AddressTypeSchemaName = "AddressType";
			

		// 3. -----------------------------------------------------------------------------------------------
		//    The constructor is 'protected'; instances are created through ManufactureInstance.
		protected NetworkConnection () {}

		// 4. -----------------------------------------------------------------------------------------------
		//    Generate a 'manufacturing' function that handles 'superclassing' and 'subclassing' operations 
		//    seamlessly.
		public static NetworkConnection ManufactureInstance () 
		{
			NetworkConnection anInstance = null;

			// Both static fields must be configured for the reflective path; the length test
			// treats an empty SubClassName the same as null.
			if (SubClassAssembly != null && (SubClassName != null && SubClassName.Length > 0))
			{
				// The named type has to exist in SubClassAssembly and expose a static
				// ManufactureInstance that takes no arguments, because the call below passes a
				// null target and a null argument list.
				Type type = SubClassAssembly.GetType (SubClassName);
				// The result is cast with 'as', so a subclass factory that returns null or an
				// object that is not a NetworkConnection leaves anInstance null and falls through
				// to the exception below.
				anInstance = (type.InvokeMember ("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null)) as NetworkConnection;
			}
			else 
			{
				anInstance = new NetworkConnection(); 
			}

			// This check is what reports a failed subclass factory; the direct constructor branch
			// cannot produce null.
			if (null == anInstance) 
			{ 
                throw new AomApplicationException(string.Format("ERROR: Failed to create an instance of class NetworkConnection"));
			}

			// Reset runs on whichever instance was produced, from either branch, before it is
			// returned.
			anInstance.Reset();
			return anInstance;
		}

		// 5. -----------------------------------------------------------------------------------------------
		//    Provide access to the Aom schema object.
        [Category("Aom Schema Definition")]
		public override string AomSchemaClassName 
		{
            get { return "AM.NetworkConnection"; }
		}
        /// <summary>
        /// Carries the same name as AomSchemaClassName but can be read without an instance.
        /// </summary>
        static public string AomStaticSchemaClassName = "AM.NetworkConnection";

		// 6. -----------------------------------------------------------------------------------------------
		[Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition 
		{
			// Every entity in this schema returns the shared AMSchema.Definition object rather
			// than one of its own.
			get{ return AMSchema.Definition; }
		}


		// 8. -----------------------------------------------------------------------------------------------
		//    Handle 'attributes' (properties).

		/// <summary>
		/// A custom/derived AOM that corresponds to the deisgn-time AOM 'NetworkConnection' attribute 'Address'.
		/// </summary>
		[AomXmlAttributeAttribute()]
		public string Address 
		{
			get
			{
				object result;
				// A stored value takes priority and is converted with Convert.ToString on each
				// read, so whatever object type was stored comes back as a string.
				if (m_attributes.TryGetValue(AddressSchemaName, out result)) { return Convert.ToString(result); }
				AomAttribute metaAomAttribute;
				// The fallback default is returned but not written into m_attributes, so reading
				// an unset attribute does not make it count as set for a later setter call.
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.NetworkConnection.Address", out metaAomAttribute)) { return Convert.ToString(metaAomAttribute.Default); }
				throw new System.ApplicationException("ERROR: The attribute 'AM.NetworkConnection.Address' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object originalValue;
				bool initialSetup = false;
				// originalValue is replaced by the schema default only when nothing is stored yet;
				// initialSetup then marks this as the first assignment, so handlers can tell a
				// first write from a change of an existing value.
				if (!m_attributes.TryGetValue(AddressSchemaName, out originalValue) && AMSchema.Definition.Static.Attributes.TryGetValue("AM.NetworkConnection.Address", out AomAttribute metaAomAttribute))
				{
					originalValue = Convert.ToString(metaAomAttribute.Default);
					initialSetup = true;
				}
				PropertyArgs anArg = new PropertyArgs (this, AddressSchemaName, true, value, originalValue, initialSetup);
				// OnChanging runs before the store; if a handler throws here the value is not
				// written and no transaction is started.
				OnChanging(this, anArg);
				// The write happens before the try block, which covers only the change
				// notifications and the commit.
				m_attributes[AddressSchemaName] = value;
				Manager manager = TransactionManager;
				try
				{
					// With no TransactionManager the notifications still fire, but there is
					// nothing to commit, undo or roll back.
					if (manager != null) manager.BeginTransaction();
					// Type is set to Modify only after OnChanging, so OnChanging handlers see
					// whatever Type the PropertyArgs constructor assigned.
					anArg.Type = Action.Modify;
					OnChanged(this, anArg);
					OnPropertyChanged(AddressSchemaName);
					if (manager != null) manager.Commit();
				}
				catch (Exception theException)
				{
					// A business-rule violation is reversed with Undo, and every other exception
					// with Rollback; in both cases the exception is rethrown to the caller.
					if (theException is AomBusinessRuleViolationException)
					{
						if (manager != null) manager.Undo();
					}
					else
					{
						if (manager != null) manager.Rollback();
					}
					throw theException;
				}

			}
		}

		/// <summary>
		/// A custom/derived AOM that corresponds to the deisgn-time AOM 'NetworkConnection' attribute 'Resource'.
		/// </summary>
		[AomXmlAttributeAttribute()]
		public string Resource 
		{
			get
			{
				object result;
				// Same lookup order as Address: stored value first, then the static schema default
				// for 'AM.NetworkConnection.Resource', then an exception.
				if (m_attributes.TryGetValue(ResourceSchemaName, out result)) { return Convert.ToString(result); }
				AomAttribute metaAomAttribute;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.NetworkConnection.Resource", out metaAomAttribute)) { return Convert.ToString(metaAomAttribute.Default); }
				throw new System.ApplicationException("ERROR: The attribute 'AM.NetworkConnection.Resource' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object originalValue;
				bool initialSetup = false;
				// First-write detection and the transaction handling below follow the same
				// sequence as the Address setter, with Resource's own key.
				if (!m_attributes.TryGetValue(ResourceSchemaName, out originalValue) && AMSchema.Definition.Static.Attributes.TryGetValue("AM.NetworkConnection.Resource", out AomAttribute metaAomAttribute))
				{
					originalValue = Convert.ToString(metaAomAttribute.Default);
					initialSetup = true;
				}
				PropertyArgs anArg = new PropertyArgs (this, ResourceSchemaName, true, value, originalValue, initialSetup);
				OnChanging(this, anArg);
				m_attributes[ResourceSchemaName] = value;
				Manager manager = TransactionManager;
				try
				{
					if (manager != null) manager.BeginTransaction();
					anArg.Type = Action.Modify;
					OnChanged(this, anArg);
					OnPropertyChanged(ResourceSchemaName);
					if (manager != null) manager.Commit();
				}
				catch (Exception theException)
				{
					if (theException is AomBusinessRuleViolationException)
					{
						if (manager != null) manager.Undo();
					}
					else
					{
						if (manager != null) manager.Rollback();
					}
					throw theException;
				}

			}
		}

		/// <summary>
		/// A custom/derived AOM that corresponds to the deisgn-time AOM 'NetworkConnection' attribute 'Port'.
		/// </summary>
		[AomXmlAttributeAttribute()]
		public string Port 
		{
			get
			{
				object result;
				// Port is stored and returned as a string, so no numeric range is checked here;
				// any string reaches m_attributes unchanged.
				if (m_attributes.TryGetValue(PortSchemaName, out result)) { return Convert.ToString(result); }
				AomAttribute metaAomAttribute;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.NetworkConnection.Port", out metaAomAttribute)) { return Convert.ToString(metaAomAttribute.Default); }
				throw new System.ApplicationException("ERROR: The attribute 'AM.NetworkConnection.Port' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object originalValue;
				bool initialSetup = false;
				if (!m_attributes.TryGetValue(PortSchemaName, out originalValue) && AMSchema.Definition.Static.Attributes.TryGetValue("AM.NetworkConnection.Port", out AomAttribute metaAomAttribute))
				{
					originalValue = Convert.ToString(metaAomAttribute.Default);
					initialSetup = true;
				}
				PropertyArgs anArg = new PropertyArgs (this, PortSchemaName, true, value, originalValue, initialSetup);
				OnChanging(this, anArg);
				m_attributes[PortSchemaName] = value;
				Manager manager = TransactionManager;
				try
				{
					if (manager != null) manager.BeginTransaction();
					anArg.Type = Action.Modify;
					OnChanged(this, anArg);
					OnPropertyChanged(PortSchemaName);
					if (manager != null) manager.Commit();
				}
				catch (Exception theException)
				{
					if (theException is AomBusinessRuleViolationException)
					{
						if (manager != null) manager.Undo();
					}
					else
					{
						if (manager != null) manager.Rollback();
					}
					throw theException;
				}

			}
		}

		/// <summary>
		/// A custom/derived AOM that corresponds to the deisgn-time AOM 'NetworkConnection' attribute 'UseWildcards'.
		/// </summary>
		[AomXmlAttributeAttribute()]
		public bool UseWildcards 
		{
			get
			{
				object result;
				// Convert.ToBoolean is applied to the stored object on each read, so a stored bool
				// is returned as it is, while a stored string such as "True" is parsed.
				if (m_attributes.TryGetValue(UseWildcardsSchemaName, out result)) { return Convert.ToBoolean(result); }
				AomAttribute metaAomAttribute;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.NetworkConnection.UseWildcards", out metaAomAttribute)) { return Convert.ToBoolean(metaAomAttribute.Default); }
				throw new System.ApplicationException("ERROR: The attribute 'AM.NetworkConnection.UseWildcards' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object originalValue;
				bool initialSetup = false;
				if (!m_attributes.TryGetValue(UseWildcardsSchemaName, out originalValue) && AMSchema.Definition.Static.Attributes.TryGetValue("AM.NetworkConnection.UseWildcards", out AomAttribute metaAomAttribute))
				{
					// The default is converted to bool here, so handlers receive a bool as the
					// original value, the same type as the new value.
					originalValue = Convert.ToBoolean(metaAomAttribute.Default);
					initialSetup = true;
				}
				PropertyArgs anArg = new PropertyArgs (this, UseWildcardsSchemaName, true, value, originalValue, initialSetup);
				OnChanging(this, anArg);
				m_attributes[UseWildcardsSchemaName] = value;
				Manager manager = TransactionManager;
				try
				{
					if (manager != null) manager.BeginTransaction();
					anArg.Type = Action.Modify;
					OnChanged(this, anArg);
					OnPropertyChanged(UseWildcardsSchemaName);
					if (manager != null) manager.Commit();
				}
				catch (Exception theException)
				{
					if (theException is AomBusinessRuleViolationException)
					{
						if (manager != null) manager.Undo();
					}
					else
					{
						if (manager != null) manager.Rollback();
					}
					throw theException;
				}

			}
		}

		/// <summary>
		/// A custom/derived AOM that corresponds to the deisgn-time AOM 'NetworkConnection' attribute 'Recursive'.
		/// </summary>
		[AomXmlAttributeAttribute()]
		public bool Recursive 
		{
			get
			{
				object result;
				// Same lookup order as UseWildcards, keyed by the Recursive schema name.
				if (m_attributes.TryGetValue(RecursiveSchemaName, out result)) { return Convert.ToBoolean(result); }
				AomAttribute metaAomAttribute;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.NetworkConnection.Recursive", out metaAomAttribute)) { return Convert.ToBoolean(metaAomAttribute.Default); }
				throw new System.ApplicationException("ERROR: The attribute 'AM.NetworkConnection.Recursive' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object originalValue;
				bool initialSetup = false;
				// As in the other setters, initialSetup is true only when the key is missing from
				// m_attributes and the schema supplies a default.
				if (!m_attributes.TryGetValue(RecursiveSchemaName, out originalValue) && AMSchema.Definition.Static.Attributes.TryGetValue("AM.NetworkConnection.Recursive", out AomAttribute metaAomAttribute))
				{
					originalValue = Convert.ToBoolean(metaAomAttribute.Default);
					initialSetup = true;
				}
				PropertyArgs anArg = new PropertyArgs (this, RecursiveSchemaName, true, value, originalValue, initialSetup);
				OnChanging(this, anArg);
				m_attributes[RecursiveSchemaName] = value;
				Manager manager = TransactionManager;
				try
				{
					if (manager != null) manager.BeginTransaction();
					anArg.Type = Action.Modify;
					OnChanged(this, anArg);
					OnPropertyChanged(RecursiveSchemaName);
					if (manager != null) manager.Commit();
				}
				catch (Exception theException)
				{
					if (theException is AomBusinessRuleViolationException)
					{
						if (manager != null) manager.Undo();
					}
					else
					{
						if (manager != null) manager.Rollback();
					}
					throw theException;
				}

			}
		}

		// 9. -----------------------------------------------------------------------------------------------
		//	  Handle 'enum' attributes (properties).

		/// <summary>
		/// A custom/derived AOM that corresponds to the deisgn-time AOM 'NetworkConnection' enum 'AddressType'.
		/// </summary>
		[AomXmlEnumAttribute(Type="Integer")]
		public NetworkConnectionType AddressType 
		{
			get
			{
				object result;
				// A stored enum is turned into text with ToString and parsed back with Enum.Parse,
				// which accepts either a member name or a numeric string, so a stored
				// NetworkConnectionType or a stored integer both come back as the enum.
				if (m_enums.TryGetValue(AddressTypeSchemaName, out result)) { return (NetworkConnectionType) Enum.Parse(typeof(NetworkConnectionType), result.ToString()); }
				AomEnum metaAomEnum;
				// The schema default is parsed the same way; for example a default whose text is
				// "1" yields the NetworkConnectionType with value 1.
				if (AMSchema.Definition.Static.Enums.TryGetValue("AM.NetworkConnection.AddressType", out metaAomEnum)) { return (NetworkConnectionType) Enum.Parse(typeof(NetworkConnectionType), metaAomEnum.Value.ToString()); }
				throw new System.ApplicationException("ERROR: The enum 'AM.NetworkConnection.AddressType' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				// Validation runs before any event or store, so an out-of-range value raises no
				// notifications and leaves m_enums untouched.
				if (!NetworkConnectionTypeHelpers.IsValid (value)) 
				{ 
					// The message lists the raw pipe-delimited string from
					// NetworkConnectionTypeHelpers.AllowedValues.
					throw new ArgumentOutOfRangeException("value", "The 'value' parameter is invalid. It must be one of the following: " + NetworkConnectionTypeHelpers.AllowedValues); 
				}

				object originalValue;
				bool initialSetup = false;
				// The first-write check reads from m_enums and the static schema's Enums table,
				// not from the attribute tables used by the other setters.
				if (!m_enums.TryGetValue(AddressTypeSchemaName, out originalValue) && AMSchema.Definition.Static.Enums.TryGetValue("AM.NetworkConnection.AddressType", out AomEnum metaAomEnum))
				{
					initialSetup = true;
					originalValue = (NetworkConnectionType) Enum.Parse(typeof(NetworkConnectionType), metaAomEnum.Value.ToString());
				}
				PropertyArgs anArg = new PropertyArgs (this, AddressTypeSchemaName, true, value, originalValue, initialSetup);
				OnChanging(this, anArg);
				// Enum values are written to m_enums instead of m_attributes, which is where the
				// getter above looks for them.
				m_enums[AddressTypeSchemaName] = value;
				Manager manager = TransactionManager;
				try
				{
					if (manager != null) manager.BeginTransaction();
					anArg.Type = Action.Modify;
					OnChanged(this, anArg);
					OnPropertyChanged(AddressTypeSchemaName);
					if (manager != null) manager.Commit();
				}
				catch (Exception theException)
				{
					if (theException is AomBusinessRuleViolationException)
					{
						if (manager != null) manager.Undo();
					}
					else
					{
						if (manager != null) manager.Rollback();
					}
					throw theException;
				}

			}
		}
		// 10. -----------------------------------------------------------------------------------------------
		//     Pass through the XML transformation that is used for printing and debugging.
		public override string ToString () { return Xml; }
	}
}
