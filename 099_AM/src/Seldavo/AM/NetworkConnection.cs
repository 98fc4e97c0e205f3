using System;
using System.ComponentModel;
using System.Reflection;
using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Transactions;


namespace Seldavo.AM
{

	/// <summary>
	///  A settable network location. 
	/// </summary>
	[Serializable]
	[AomXmlClass(FullyQualifiedName="AM.NetworkConnection")]
	public class NetworkConnection
		: RuleItem
	{
		#region Class Sub-Classing/Mapping Members
		/// <summary>
		/// Specifies the Assembly that provides a sub-class that extends the auto-generated class Seldavo.AM.NetworkConnection.
		/// If this Assembly is different from the current one then the sub-class is returned when the factory method 
		/// ManufactureInstance() is used to create a NetworkConnection.
		/// </summary>
		public static Assembly SubClassAssembly = null;

		/// <summary> 
		///  Specifies the full name of the sub-class that extends the auto-generated class Seldavo.AM.NetworkConnection in the Assembly NetworkConnection.SubClassAssembly. 
		/// </summary> 
		public static string SubClassName = null;

		#endregion Class Sub-Classing/Mapping Members

		#region Attribute Schema Name Members
		public const string AddressSchemaName = "Address";
		public const string ResourceSchemaName = "Resource";
		public const string PortSchemaName = "Port";
		public const string UseWildcardsSchemaName = "UseWildcards";
		public const string RecursiveSchemaName = "Recursive";
		#endregion Attribute Schema Name Members

		#region Enum Schema Name Members
		public const string AddressTypeSchemaName = "AddressType";
		#endregion Enum Schema Name Members

		#region Protected Constructors
		protected NetworkConnection() : base() { }
		#endregion Protected Constructors

		#region ManufactureInstance
		/// <summary>
		/// This is a Factory method for the creation of NetworkConnection objects.</summary>
		/// <remarks>
		/// Using this method to create AOM objects opposed to simply calling the object constructor will ensure that 
		/// the object is reset before it is returned.
		/// This method also checks if a certain Assembly has been registered to provide a sub-class of this class 
		/// in which case the sub-class object is automatically created and returned by this method.</remarks>
		public static NetworkConnection ManufactureInstance()
		{
			NetworkConnection obj = null;

			// An empty SubClassName counts as unset, so the plain class is built.
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				// This specific implementation type of this object is externally sub-classed by another manufacturer.
				// Create an instance of that manufacturer and ask it to create an instance of the sub-classed object to use.
				Type type = SubClassAssembly.GetType(SubClassName);
				// The sub-class must expose a static parameterless ManufactureInstance; a wrong
				// return type yields null and triggers the error below.
				obj = type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as NetworkConnection;
			}
			else
			{
				// This is the default manufacture process for this class of object. Just manufacture a default instance of it.
				obj = new NetworkConnection();
			}

			if (obj == null)
			{
				throw new global::ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class " + "NetworkConnection");
			}

			// Reset runs on every instance, including sub-class instances that may have reset
			// themselves already.
			obj.Reset();
			return obj;
		}
		#endregion ManufactureInstance

		#region AomSchemaClassName
		public static string AomStaticSchemaClassName = "AM.NetworkConnection";

		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get { return "AM.NetworkConnection"; }
		}
		#endregion AomSchemaClassName

		#region AomSchemaDefinition
		[Category("Aom Schema Definition")]
		public override Definition AomSchemaDefinition
		{
			get { return AMSchema.Definition; }
		}
		#endregion AomSchemaDefinition

		#region Address
		/// <summary>
		///  Network hostname or IP address. 
		/// </summary>
		[AomXmlAttribute]
		public string Address
		{
			get
			{
				object val;
				// A stored value wins over the schema default, even when it equals the default;
				// only a missing key falls back to the schema.
				if (m_attributes.TryGetValue(AddressSchemaName, out val))
				{
					return Convert.ToString(val);
				}
				else
				{
					// An unset attribute reads as the schema default, so a fresh object after
					// Reset returns defaults without storing them.
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.NetworkConnection.Address", out AomAttribute schemaAttrib))
					{
						return Convert.ToString(schemaAttrib.Default);
					}
					else
					{
						// Reaching this means the static schema and this class disagree on the
						// attribute name; the getter fails loudly rather than returning null.
						throw new ApplicationException("ERROR: The attribute 'AM.NetworkConnection.Address' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{
				object oldVal;
				// Tells listeners whether OldValue came from the schema default rather than from a
				// value actually stored on this object.
				bool defaultValsUsed = false;
				// Get the old value of the attribute
				if (!m_attributes.TryGetValue(AddressSchemaName, out oldVal))
				{
					// The attribute is currently not set so OldValue should be the default value
					AomAttribute schemaAttrib;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.NetworkConnection.Address", out schemaAttrib))
					{
						oldVal = Convert.ToString(schemaAttrib.Default);
						defaultValsUsed = true;
					}
				}
				// OldValue stays null if the attribute is neither stored nor defined in the
				// schema; listeners must tolerate that.
				PropertyArgs args = new PropertyArgs(this, AddressSchemaName, true, value, oldVal, defaultValsUsed);
				// Throw an aspect event to notify barriers that we are about to set Address
				OnChanging(this, args);
				// Set the value
				m_attributes[AddressSchemaName] = value;
				// Rule check
				Manager transManager = TransactionManager;
				// The value is already written before the transaction begins, so OnChanging
				// listeners see the old state and OnChanged listeners see the new one.
				try
				{
					// With no transaction manager, nothing is undone if a listener throws and the
					// new value stays stored.
					if (transManager != null)
					{
						transManager.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Property;
					OnChanged(this, args);
					OnPropertyChanged(AddressSchemaName);
					if (transManager != null)
					{
						transManager.Commit();
					}
				}
				catch (Exception e)
				{
					// Undo or rollback then rethrow
					if (e is AomBusinessRuleViolationException)
					{
						if (transManager != null)
						{
							transManager.Undo();
						}
					}
					else
					{
						if (transManager != null)
						{
							transManager.Rollback();
						}
					}
					// Rethrowing with "throw e" resets the stack trace to this line.
					throw e;
				}
			}
		}
		#endregion Address

		#region Resource
		/// <summary>
		///  Share name (if Address is a local IP). 
		/// </summary>
		[AomXmlAttribute]
		public string Resource
		{
			get
			{
				object val;
				if (m_attributes.TryGetValue(ResourceSchemaName, out val))
				{
					return Convert.ToString(val);
				}
				else
				{
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.NetworkConnection.Resource", out AomAttribute schemaAttrib))
					{
						return Convert.ToString(schemaAttrib.Default);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.NetworkConnection.Resource' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{
				object oldVal;
				bool defaultValsUsed = false;
				// Get the old value of the attribute
				if (!m_attributes.TryGetValue(ResourceSchemaName, out oldVal))
				{
					// The attribute is currently not set so OldValue should be the default value
					AomAttribute schemaAttrib;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.NetworkConnection.Resource", out schemaAttrib))
					{
						oldVal = Convert.ToString(schemaAttrib.Default);
						defaultValsUsed = true;
					}
				}
				PropertyArgs args = new PropertyArgs(this, ResourceSchemaName, true, value, oldVal, defaultValsUsed);
				// Throw an aspect event to notify barriers that we are about to set Resource
				OnChanging(this, args);
				// Set the value
				m_attributes[ResourceSchemaName] = value;
				// Rule check
				Manager transManager = TransactionManager;
				try
				{
					if (transManager != null)
					{
						transManager.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Property;
					OnChanged(this, args);
					OnPropertyChanged(ResourceSchemaName);
					if (transManager != null)
					{
						transManager.Commit();
					}
				}
				catch (Exception e)
				{
					// Undo or rollback then rethrow
					if (e is AomBusinessRuleViolationException)
					{
						if (transManager != null)
						{
							transManager.Undo();
						}
					}
					else
					{
						if (transManager != null)
						{
							transManager.Rollback();
						}
					}
					throw e;
				}
			}
		}
		#endregion Resource

		#region Port
		/// <summary>
		///  Optional TCP/IP port number 
		/// </summary>
		[AomXmlAttribute]
		public string Port
		{
			get
			{
				object val;
				if (m_attributes.TryGetValue(PortSchemaName, out val))
				{
					// Port is held as a string, so any text is accepted here with no numeric range
					// check.
					return Convert.ToString(val);
				}
				else
				{
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.NetworkConnection.Port", out AomAttribute schemaAttrib))
					{
						return Convert.ToString(schemaAttrib.Default);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.NetworkConnection.Port' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{
				object oldVal;
				bool defaultValsUsed = false;
				// Get the old value of the attribute
				if (!m_attributes.TryGetValue(PortSchemaName, out oldVal))
				{
					// The attribute is currently not set so OldValue should be the default value
					AomAttribute schemaAttrib;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.NetworkConnection.Port", out schemaAttrib))
					{
						oldVal = Convert.ToString(schemaAttrib.Default);
						defaultValsUsed = true;
					}
				}
				PropertyArgs args = new PropertyArgs(this, PortSchemaName, true, value, oldVal, defaultValsUsed);
				// Throw an aspect event to notify barriers that we are about to set Port
				OnChanging(this, args);
				// Set the value
				m_attributes[PortSchemaName] = value;
				// Rule check
				Manager transManager = TransactionManager;
				try
				{
					if (transManager != null)
					{
						transManager.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Property;
					OnChanged(this, args);
					OnPropertyChanged(PortSchemaName);
					if (transManager != null)
					{
						transManager.Commit();
					}
				}
				catch (Exception e)
				{
					// Undo or rollback then rethrow
					if (e is AomBusinessRuleViolationException)
					{
						if (transManager != null)
						{
							transManager.Undo();
						}
					}
					else
					{
						if (transManager != null)
						{
							transManager.Rollback();
						}
					}
					throw e;
				}
			}
		}
		#endregion Port

		#region UseWildcards
		/// <summary>
		///  Use wildcards in rule paths. 
		/// </summary>
		[AomXmlAttribute]
		public bool UseWildcards
		{
			get
			{
				object val;
				if (m_attributes.TryGetValue(UseWildcardsSchemaName, out val))
				{
					// Convert.ToBoolean accepts both stored bools and strings such as "True";
					// other strings throw FormatException.
					return Convert.ToBoolean(val);
				}
				else
				{
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.NetworkConnection.UseWildcards", out AomAttribute schemaAttrib))
					{
						return Convert.ToBoolean(schemaAttrib.Default);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.NetworkConnection.UseWildcards' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{
				object oldVal;
				bool defaultValsUsed = false;
				// Get the old value of the attribute
				if (!m_attributes.TryGetValue(UseWildcardsSchemaName, out oldVal))
				{
					// The attribute is currently not set so OldValue should be the default value
					AomAttribute schemaAttrib;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.NetworkConnection.UseWildcards", out schemaAttrib))
					{
						oldVal = Convert.ToBoolean(schemaAttrib.Default);
						defaultValsUsed = true;
					}
				}
				PropertyArgs args = new PropertyArgs(this, UseWildcardsSchemaName, true, value, oldVal, defaultValsUsed);
				// Throw an aspect event to notify barriers that we are about to set UseWildcards
				OnChanging(this, args);
				// Set the value
				m_attributes[UseWildcardsSchemaName] = value;
				// Rule check
				Manager transManager = TransactionManager;
				try
				{
					if (transManager != null)
					{
						transManager.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Property;
					OnChanged(this, args);
					OnPropertyChanged(UseWildcardsSchemaName);
					if (transManager != null)
					{
						transManager.Commit();
					}
				}
				catch (Exception e)
				{
					// Undo or rollback then rethrow
					if (e is AomBusinessRuleViolationException)
					{
						if (transManager != null)
						{
							transManager.Undo();
						}
					}
					else
					{
						if (transManager != null)
						{
							transManager.Rollback();
						}
					}
					throw e;
				}
			}
		}
		#endregion UseWildcards

		#region Recursive
		/// <summary>
		///  Apply wildcard to any subfolders. 
		/// </summary>
		[AomXmlAttribute]
		public bool Recursive
		{
			get
			{
				object val;
				if (m_attributes.TryGetValue(RecursiveSchemaName, out val))
				{
					return Convert.ToBoolean(val);
				}
				else
				{
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.NetworkConnection.Recursive", out AomAttribute schemaAttrib))
					{
						return Convert.ToBoolean(schemaAttrib.Default);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.NetworkConnection.Recursive' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{
				object oldVal;
				bool defaultValsUsed = false;
				// Get the old value of the attribute
				if (!m_attributes.TryGetValue(RecursiveSchemaName, out oldVal))
				{
					// The attribute is currently not set so OldValue should be the default value
					AomAttribute schemaAttrib;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.NetworkConnection.Recursive", out schemaAttrib))
					{
						oldVal = Convert.ToBoolean(schemaAttrib.Default);
						defaultValsUsed = true;
					}
				}
				PropertyArgs args = new PropertyArgs(this, RecursiveSchemaName, true, value, oldVal, defaultValsUsed);
				// Throw an aspect event to notify barriers that we are about to set Recursive
				OnChanging(this, args);
				// Set the value
				m_attributes[RecursiveSchemaName] = value;
				// Rule check
				Manager transManager = TransactionManager;
				try
				{
					if (transManager != null)
					{
						transManager.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Property;
					OnChanged(this, args);
					OnPropertyChanged(RecursiveSchemaName);
					if (transManager != null)
					{
						transManager.Commit();
					}
				}
				catch (Exception e)
				{
					// Undo or rollback then rethrow
					if (e is AomBusinessRuleViolationException)
					{
						if (transManager != null)
						{
							transManager.Undo();
						}
					}
					else
					{
						if (transManager != null)
						{
							transManager.Rollback();
						}
					}
					throw e;
				}
			}
		}
		#endregion Recursive

		#region AddressType
		[AomXmlEnum(Type="Integer")]
		public NetworkConnectionType AddressType
		{
			get
			{
				object val;
				if (m_enums.TryGetValue(AddressTypeSchemaName, out val))
				{
					// Enum values are round-tripped through their string form, so a stored int or
					// a name both parse; an undefined name throws.
					return (NetworkConnectionType) Enum.Parse(typeof(NetworkConnectionType), val.ToString());
				}
				else
				{
					if (AMSchema.Definition.Static.Enums.TryGetValue("AM.NetworkConnection.AddressType", out AomEnum schemaEnum))
					{
						return (NetworkConnectionType) Enum.Parse(typeof(NetworkConnectionType), schemaEnum.Value.ToString());
					}
					else
					{
						throw new ApplicationException("ERROR: The enum 'AM.NetworkConnection.AddressType' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{
				// Validation runs before any event fires, so an out-of-range cast value never
				// reaches listeners or storage.
				if (!NetworkConnectionTypeHelpers.IsValid(value))
				{
					throw new ArgumentOutOfRangeException("value", "The 'value' parameter is invalid. It must be one of the following: " + NetworkConnectionTypeHelpers.AllowedValues);
				}

				object oldVal;
				bool defaultValsUsed = false;
				// Get the old value of the attribute
				if (!m_enums.TryGetValue(AddressTypeSchemaName, out oldVal))
				{
					// The attribute is currently not set so OldValue should be the default value
					if (AMSchema.Definition.Static.Enums.TryGetValue("AM.NetworkConnection.AddressType", out AomEnum schemaEnum))
					{
						defaultValsUsed = true;
						// Unlike the attribute setters, the flag is set before parsing, so it
						// stays true even if the parse throws.
						oldVal = (NetworkConnectionType) Enum.Parse(typeof(NetworkConnectionType), schemaEnum.Value.ToString());
					}
				}
				PropertyArgs args = new PropertyArgs(this, AddressTypeSchemaName, true, value, oldVal, defaultValsUsed);
				// Throw an aspect event to notify barriers that we are about to set AddressType
				OnChanging(this, args);
				// Set the value
				m_enums[AddressTypeSchemaName] = value;
				// Rule check
				Manager transManager = TransactionManager;
				try
				{
					if (transManager != null)
					{
						transManager.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Property;
					OnChanged(this, args);
					OnPropertyChanged(AddressTypeSchemaName);
					if (transManager != null)
					{
						transManager.Commit();
					}
				}
				catch (Exception e)
				{
					// Undo or rollback then rethrow
					if (e is AomBusinessRuleViolationException)
					{
						if (transManager != null)
						{
							transManager.Undo();
						}
					}
					else
					{
						if (transManager != null)
						{
							transManager.Rollback();
						}
					}
					throw e;
				}
			}
		}
		#endregion AddressType

		#region ToString
		public override string ToString()
		{
			// ToString returns the serialized XML form, which may be costly for large objects.
			return Xml;
		}
		#endregion ToString
	}
}
