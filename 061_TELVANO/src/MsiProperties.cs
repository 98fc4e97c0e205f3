using System;
using System.Runtime.CompilerServices;
using System.Reflection;
using ValroTro.Aom;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Events;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;

namespace TELVANO
{
	/// <summary>
	/// This class represents an TELVANO.MsiProperties AOM object.
	/// </summary>
	[Serializable]
	[ValroTro.Aom.Serialization.Attributes.AomXmlClass(FullyQualifiedName = "TELVANO.MsiProperties")]
	public class MsiProperties : ValroTro.Aom.Generic.AomObject
	{
	
	
		/// <summary>
		/// Optional. This static property can be set to register another Assembly to create instances of this class. The assembly must inherit from MsiProperties to avoid runtime errors. Setting this property causes calls to MsiProperties.ManufactureInstance to create an instance of Type Assembly.FullyQualifiedName SubClassName.
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly = null;
		/// <summary>
		/// Optional. This static property is used in conjunction with the SubClassAssembly Assembly to create instances of classes that inherit from MsiProperties instead of from MsiProperties. This string contains the qualified name of the SubClass.
		/// </summary>
		public static string SubClassName = null;

		/// <summary>
		/// Creates an instance of the MsiProperties class if MsiProperties.SubClassAssembly and MsiProperties.SubClassName are set.
		/// </summary>
		public static MsiProperties ManufactureInstance()
		{
			MsiProperties result = null;
			// The subclass route is taken only when both static fields are set and the name is
			// non-empty. In every other case a plain MsiProperties is built.
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				// The subclass must expose a public static parameterless ManufactureInstance. It
				// is called through reflection with no target and no arguments. The result is cast
				// with "as", so an object that is not an MsiProperties turns into null and fails
				// the check below.
				result = SubClassAssembly.GetType(SubClassName).InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, null) as MsiProperties;
			}
			else
			{
				result = new MsiProperties();
			}
			// This catches both a subclass factory that returned null and one that returned an
			// unrelated type.
			if (result == null)
			{
				throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class MsiProperties");
			}
			// Reset runs on every instance handed out, including one built by a subclass factory.
			// Callers therefore always get an object in its reset state.
			result.Reset();
			return result;
		}

		/// <summary>
		/// Overridden, returns "TELVANO.MsiProperties"
		/// </summary>
		///<seealso cref="ValroTro.Aom.AomObjectBase"/>
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				return "TELVANO.MsiProperties";
			}
		}

		/// <summary>
		/// Overridden, this property returns the singleton AomSchemaDefinition instance for this class.
		/// </summary>
		/// <returns>ValroTro.Aom.Schema.Definition: singleton instance</returns>
		///<seealso cref="ValroTro.Aom.AomObjectBase"/>
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get
			{
				// All instances share the single static schema definition, which also supplies the
				// attribute defaults the getters read.
				return TELVANO.SchemaDefinition.Definition;
			}
		}

		// .NET Properties
		#region Attribute Properties

		/// <summary>
		/// This attribute represents the Msi path to Msi of Component AomHelpers Dll installed by TELVANO component.
		/// </summary>
		[ValroTro.Aom.Serialization.Attributes.AomXmlAttribute()]
		public string ComponentAomHelpersDll
		{
			get
			{
				// Support mutating attribute default values
				object value = null;
				const string key = ComponentAomHelpersDllSchemaName;
				// A value already in m_attributes wins. This includes the converted default cached
				// below, so the schema default is converted only once per instance.
				if (m_attributes.TryGetValue(key, out value))
				{
					return (string)value;
				}
				AomAttribute attribute = null;
				const string attributeKey = "TELVANO.MsiProperties.ComponentAomHelpersDll";
				if (SchemaDefinition.Definition.Static.Attributes.TryGetValue(attributeKey, out attribute))
				{
					string guid = null;
					// The schema default is passed through GUID.CreateGUIDStringFromString and
					// then cached. Later reads return the same stored string instead of converting
					// again. After the first read, the setter also sees a stored value and reports
					// usingDefault as false.
					GUID.CreateGUIDStringFromString(attribute.Default, out guid);
					m_attributes[key] = guid;
					return guid;
				}
				// This is reached only when the attribute key is missing from the static schema
				// definition. A getter never returns null for a missing schema entry; it throws.
				throw new System.ApplicationException("ERROR: The attribute 'TELVANO.MsiProperties.ComponentAomHelpersDll' is not defined in the static schema TELVANO.SchemaDefinition.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				//support mutating attribute default values
				string ident = null;
				// Incoming values go through the same conversion as defaults before they are
				// stored or reported. The stored value and the value in the event args are both
				// the converted string, never the raw input.
				GUID.CreateGUIDStringFromString(value, out ident);
				object old = null;
				bool usingDefault = false;
				// When nothing is stored yet, the old value reported to listeners is the raw
				// schema default, not the converted form the getter would cache. In that case
				// usingDefault is true.
				if (!m_attributes.TryGetValue(ComponentAomHelpersDllSchemaName, out old))
				{
					AomAttribute attribute = null;
					const string attributeKey = "TELVANO.MsiProperties.ComponentAomHelpersDll";
					if (SchemaDefinition.Definition.Static.Attributes.TryGetValue(attributeKey, out attribute))
					{
						old = attribute.Default;
						usingDefault = true;
					}
				}
				ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, ComponentAomHelpersDllSchemaName, true, ident, old, usingDefault);
				// OnChanging runs before the value is stored and before any transaction begins. If
				// a handler throws here, the stored value is left as it was and nothing needs
				// undoing.
				OnChanging(this, args);
				// The new value is stored before the transaction starts. OnChanged handlers
				// therefore already read the new value through the getter.
				m_attributes[ComponentAomHelpersDllSchemaName] = ident;
				ValroTro.Aom.Transactions.Manager tm = TransactionManager;
				try
				{
					// With no transaction manager, the change is applied and events are raised
					// with no commit, undo or rollback step. If OnChanged then throws, the new
					// value stays stored.
					if (tm != null)
					{
						tm.BeginTransaction();
					}
					// The same args object passed to OnChanging is reused here, with its Type
					// switched to Set for the post-change notification.
					args.Type = ValroTro.Aom.Events.Action.Set;
					OnChanged(this, args);
					OnPropertyChanged(ComponentAomHelpersDllSchemaName);
					if (tm != null)
					{
						tm.Commit();
					}
				}
				catch (Exception e)
				{
					// A business-rule violation raised by a handler is reversed with Undo, while
					// any other exception uses Rollback. In both cases the exception is rethrown
					// to the caller.
					if (e is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if (tm != null)
						{
							tm.Undo();
						}
					}
					else if (tm != null)
					{
						tm.Rollback();
					}
					throw e;
				}
			}
		}

		/// <summary>
		/// This attribute represents the Registry path to Component AomHelpers Dll key path installed by TELVANO component.
		/// </summary>
		[ValroTro.Aom.Serialization.Attributes.AomXmlAttribute()]
		public string ComponentAomHelpersRegKey
		{
			get
			{
				// Support mutating attribute default values
				object value = null;
				const string key = ComponentAomHelpersRegKeySchemaName;
				if (m_attributes.TryGetValue(key, out value))
				{
					return (string)value;
				}
				AomAttribute attribute = null;
				const string attributeKey = "TELVANO.MsiProperties.ComponentAomHelpersRegKey";
				if (SchemaDefinition.Definition.Static.Attributes.TryGetValue(attributeKey, out attribute))
				{
					string guid = null;
					GUID.CreateGUIDStringFromString(attribute.Default, out guid);
					m_attributes[key] = guid;
					return guid;
				}
				throw new System.ApplicationException("ERROR: The attribute 'TELVANO.MsiProperties.ComponentAomHelpersRegKey' is not defined in the static schema TELVANO.SchemaDefinition.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				//support mutating attribute default values
				string ident = null;
				GUID.CreateGUIDStringFromString(value, out ident);
				object old = null;
				bool usingDefault = false;
				// This follows the same fallback as ComponentAomHelpersDll: the raw schema default
				// is reported as the old value when nothing is stored yet.
				if (!m_attributes.TryGetValue(ComponentAomHelpersRegKeySchemaName, out old))
				{
					AomAttribute attribute = null;
					const string attributeKey = "TELVANO.MsiProperties.ComponentAomHelpersRegKey";
					if (SchemaDefinition.Definition.Static.Attributes.TryGetValue(attributeKey, out attribute))
					{
						old = attribute.Default;
						usingDefault = true;
					}
				}
				ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, ComponentAomHelpersRegKeySchemaName, true, ident, old, usingDefault);
				OnChanging(this, args);
				m_attributes[ComponentAomHelpersRegKeySchemaName] = ident;
				ValroTro.Aom.Transactions.Manager tm = TransactionManager;
				try
				{
					if (tm != null)
					{
						tm.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Set;
					OnChanged(this, args);
					OnPropertyChanged(ComponentAomHelpersRegKeySchemaName);
					if (tm != null)
					{
						tm.Commit();
					}
				}
				catch (Exception e)
				{
					if (e is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if (tm != null)
						{
							tm.Undo();
						}
					}
					else if (tm != null)
					{
						tm.Rollback();
					}
					throw e;
				}
			}
		}

		/// <summary>
		/// This attribute represents a unique identifier to for the Package
		/// </summary>
		[ValroTro.Aom.Serialization.Attributes.AomXmlAttribute()]
		public string PackageIdentifier
		{
			get
			{
				// Support mutating attribute default values
				object value = null;
				const string key = PackageIdentifierSchemaName;
				if (m_attributes.TryGetValue(key, out value))
				{
					return (string)value;
				}
				AomAttribute attribute = null;
				const string attributeKey = "TELVANO.MsiProperties.PackageIdentifier";
				if (SchemaDefinition.Definition.Static.Attributes.TryGetValue(attributeKey, out attribute))
				{
					string guid = null;
					GUID.CreateGUIDStringFromString(attribute.Default, out guid);
					m_attributes[key] = guid;
					return guid;
				}
				throw new System.ApplicationException("ERROR: The attribute 'TELVANO.MsiProperties.PackageIdentifier' is not defined in the static schema TELVANO.SchemaDefinition.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				//support mutating attribute default values
				string ident = null;
				GUID.CreateGUIDStringFromString(value, out ident);
				object old = null;
				bool usingDefault = false;
				// This follows the same fallback as ComponentAomHelpersDll: the raw schema default
				// is reported as the old value when nothing is stored yet.
				if (!m_attributes.TryGetValue(PackageIdentifierSchemaName, out old))
				{
					AomAttribute attribute = null;
					const string attributeKey = "TELVANO.MsiProperties.PackageIdentifier";
					if (SchemaDefinition.Definition.Static.Attributes.TryGetValue(attributeKey, out attribute))
					{
						old = attribute.Default;
						usingDefault = true;
					}
				}
				ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, PackageIdentifierSchemaName, true, ident, old, usingDefault);
				OnChanging(this, args);
				m_attributes[PackageIdentifierSchemaName] = ident;
				ValroTro.Aom.Transactions.Manager tm = TransactionManager;
				try
				{
					if (tm != null)
					{
						tm.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Set;
					OnChanged(this, args);
					OnPropertyChanged(PackageIdentifierSchemaName);
					if (tm != null)
					{
						tm.Commit();
					}
				}
				catch (Exception e)
				{
					if (e is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if (tm != null)
						{
							tm.Undo();
						}
					}
					else if (tm != null)
					{
						tm.Rollback();
					}
					throw e;
				}
			}
		}

		/// <summary>
		/// This attribute represents a unique identifier to for the Component
		/// </summary>
		[ValroTro.Aom.Serialization.Attributes.AomXmlAttribute()]
		public string ComponentIdentifier
		{
			get
			{
				// Support mutating attribute default values
				object value = null;
				const string key = ComponentIdentifierSchemaName;
				if (m_attributes.TryGetValue(key, out value))
				{
					return (string)value;
				}
				AomAttribute attribute = null;
				const string attributeKey = "TELVANO.MsiProperties.ComponentIdentifier";
				if (SchemaDefinition.Definition.Static.Attributes.TryGetValue(attributeKey, out attribute))
				{
					string guid = null;
					GUID.CreateGUIDStringFromString(attribute.Default, out guid);
					m_attributes[key] = guid;
					return guid;
				}
				throw new System.ApplicationException("ERROR: The attribute 'TELVANO.MsiProperties.ComponentIdentifier' is not defined in the static schema TELVANO.SchemaDefinition.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				//support mutating attribute default values
				string ident = null;
				GUID.CreateGUIDStringFromString(value, out ident);
				object old = null;
				bool usingDefault = false;
				// This follows the same fallback as ComponentAomHelpersDll: the raw schema default
				// is reported as the old value when nothing is stored yet.
				if (!m_attributes.TryGetValue(ComponentIdentifierSchemaName, out old))
				{
					AomAttribute attribute = null;
					const string attributeKey = "TELVANO.MsiProperties.ComponentIdentifier";
					if (SchemaDefinition.Definition.Static.Attributes.TryGetValue(attributeKey, out attribute))
					{
						old = attribute.Default;
						usingDefault = true;
					}
				}
				ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, ComponentIdentifierSchemaName, true, ident, old, usingDefault);
				OnChanging(this, args);
				m_attributes[ComponentIdentifierSchemaName] = ident;
				ValroTro.Aom.Transactions.Manager tm = TransactionManager;
				try
				{
					if (tm != null)
					{
						tm.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Set;
					OnChanged(this, args);
					OnPropertyChanged(ComponentIdentifierSchemaName);
					if (tm != null)
					{
						tm.Commit();
					}
				}
				catch (Exception e)
				{
					if (e is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if (tm != null)
						{
							tm.Undo();
						}
					}
					else if (tm != null)
					{
						tm.Rollback();
					}
					throw e;
				}
			}
		}

		/// <summary>
		/// This attribute represents a Full-Text identifier to Manufacturer of the Package. It will be featured in
		/// Control Panel - Programs and Features dialog.
		/// </summary>
		[ValroTro.Aom.Serialization.Attributes.AomXmlAttribute()]
		public string PackageManufacturer
		{
			get
			{
				// Support mutating attribute default values
				object value = null;
				// Plain text attributes are not converted to identifier form. Convert.ToString
				// turns a stored null into an empty string, so this getter never returns null for
				// a stored entry.
				if (m_attributes.TryGetValue(PackageManufacturerSchemaName, out value))
				{
					return System.Convert.ToString(value);
				}
				AomAttribute attribute = null;
				const string attributeKey = "TELVANO.MsiProperties.PackageManufacturer";
				if (SchemaDefinition.Definition.Static.Attributes.TryGetValue(attributeKey, out attribute))
				{
					// Unlike the identifier attributes, the default is not cached. Every read
					// before the first set goes back to the static schema.
					return System.Convert.ToString(attribute.Default);
				}
				throw new System.ApplicationException("ERROR: The attribute 'TELVANO.MsiProperties.PackageManufacturer' is not defined in the static schema TELVANO.SchemaDefinition.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				//support mutating attribute default values
				object old = null;
				bool usingDefault = false;
				if (!m_attributes.TryGetValue(PackageManufacturerSchemaName, out old))
				{
					AomAttribute attribute = null;
					const string attributeKey = "TELVANO.MsiProperties.PackageManufacturer";
					if (SchemaDefinition.Definition.Static.Attributes.TryGetValue(attributeKey, out attribute))
					{
						// The old value is reported as the default already passed through
						// Convert.ToString, matching what the getter would have returned.
						old = System.Convert.ToString(attribute.Default);
						usingDefault = true;
					}
				}
				ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, PackageManufacturerSchemaName, true, value, old, usingDefault);
				OnChanging(this, args);
				// The value is stored exactly as given, null included. The getter later reads a
				// stored null back as an empty string.
				m_attributes[PackageManufacturerSchemaName] = value;
				ValroTro.Aom.Transactions.Manager tm = TransactionManager;
				try
				{
					if (tm != null)
					{
						tm.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Set;
					OnChanged(this, args);
					OnPropertyChanged(PackageManufacturerSchemaName);
					if (tm != null)
					{
						tm.Commit();
					}
				}
				catch (Exception e)
				{
					if (e is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if (tm != null)
						{
							tm.Undo();
						}
					}
					else if (tm != null)
					{
						tm.Rollback();
					}
					throw e;
				}
			}
		}

		/// <summary>
		/// This attribute represents Comments about the Package.
		/// </summary>
		[ValroTro.Aom.Serialization.Attributes.AomXmlAttribute()]
		public string PackageComments
		{
			get
			{
				// Support mutating attribute default values
				object value = null;
				// This follows the same rule as PackageManufacturer: stored values and defaults
				// are read through Convert.ToString and are not cached.
				if (m_attributes.TryGetValue(PackageCommentsSchemaName, out value))
				{
					return System.Convert.ToString(value);
				}
				AomAttribute attribute = null;
				const string attributeKey = "TELVANO.MsiProperties.PackageComments";
				if (SchemaDefinition.Definition.Static.Attributes.TryGetValue(attributeKey, out attribute))
				{
					return System.Convert.ToString(attribute.Default);
				}
				throw new System.ApplicationException("ERROR: The attribute 'TELVANO.MsiProperties.PackageComments' is not defined in the static schema TELVANO.SchemaDefinition.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				//support mutating attribute default values
				object old = null;
				bool usingDefault = false;
				if (!m_attributes.TryGetValue(PackageCommentsSchemaName, out old))
				{
					AomAttribute attribute = null;
					const string attributeKey = "TELVANO.MsiProperties.PackageComments";
					if (SchemaDefinition.Definition.Static.Attributes.TryGetValue(attributeKey, out attribute))
					{
						old = System.Convert.ToString(attribute.Default);
						usingDefault = true;
					}
				}
				ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, PackageCommentsSchemaName, true, value, old, usingDefault);
				OnChanging(this, args);
				// The value is stored as given, null included.
				m_attributes[PackageCommentsSchemaName] = value;
				ValroTro.Aom.Transactions.Manager tm = TransactionManager;
				try
				{
					if (tm != null)
					{
						tm.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Set;
					OnChanged(this, args);
					OnPropertyChanged(PackageCommentsSchemaName);
					if (tm != null)
					{
						tm.Commit();
					}
				}
				catch (Exception e)
				{
					if (e is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if (tm != null)
						{
							tm.Undo();
						}
					}
					else if (tm != null)
					{
						tm.Rollback();
					}
					throw e;
				}
			}
		}


		#endregion
		
		/// <summary>
		/// Overridden, returns the xml serialization of this instance.
		/// </summary>
		///<seealso cref="ValroTro.Aom.AomObjectBase"/>
		public override string ToString()
		{
			// ToString returns the XML serialization, so debugger views and string concatenation
			// show the full serialized object.
			return Xml;
		}
		
		/// <summary>
		/// Static property of type string equal to TELVANO.MsiProperties.
		/// </summary>
		public static string AomStaticSchemaClassName = "TELVANO.MsiProperties";

		/// <summary>
		/// Use MsiProperties.ManufactureInstance to create new instances.
		/// </summary>
		protected MsiProperties() : base()
		{
		}
		
		/// <summary>
		/// Static property of type string equal to ComponentAomHelpersDll.
		/// </summary>
		public const string ComponentAomHelpersDllSchemaName = "ComponentAomHelpersDll";
		/// <summary>
		/// Static property of type string equal to ComponentAomHelpersRegKey.
		/// </summary>
		public const string ComponentAomHelpersRegKeySchemaName = "ComponentAomHelpersRegKey";
		/// <summary>
		/// Static property of type string equal to PackageIdentifier.
		/// </summary>
		public const string PackageIdentifierSchemaName = "PackageIdentifier";
		/// <summary>
		/// Static property of type string equal to ComponentIdentifier.
		/// </summary>
		public const string ComponentIdentifierSchemaName = "ComponentIdentifier";
		/// <summary>
		/// Static property of type string equal to PackageManufacturer.
		/// </summary>
		public const string PackageManufacturerSchemaName = "PackageManufacturer";
		/// <summary>
		/// Static property of type string equal to PackageComments.
		/// </summary>
		public const string PackageCommentsSchemaName = "PackageComments";
	}
}
