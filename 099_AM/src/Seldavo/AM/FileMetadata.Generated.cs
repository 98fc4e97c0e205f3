/*
 * Defines a schema-backed object for the type "AM.FileMetadata" with twenty attributes, each
 * either a string value or a boolean flag, all kept in the per-instance m_attributes dictionary
 * inherited from AomObject. Instances come from ManufactureInstance, which either constructs this
 * class or invokes a configured subclass's factory by reflection, then resets the result. Each
 * getter reads the dictionary by short schema name, falls back to the default declared in
 * Seldavo.AMSchema.Definition.Static under the class-qualified name, and throws when neither
 * exists. Each setter captures the old value, raises OnChanging, stores the new value, then raises
 * OnChanged and OnPropertyChanged inside a transaction when a TransactionManager is present. It
 * commits on success, and on failure it calls Undo or Rollback before rethrowing.
 */
#pragma warning disable 1591 // disabling XML comments warnings

using System;
using System.Reflection;
using System.Xml;
using System.ComponentModel;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Attributes;
using ValroTro.Aom.Events;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom;


namespace Seldavo.AM
{
	/// <summary>
	/// The literal "AM.FileMetadata" appears in the XML class attribute, in AomSchemaClassName, in
	/// AomStaticSchemaClassName and as the prefix of every qualified default key below; changing
	/// the prefix in one place alone makes the default lookups miss and the getters throw.
	/// </summary>
	[Serializable]
	[AomXmlClass(FullyQualifiedName = "AM.FileMetadata")]
	public class FileMetadata: AomObject
	{
		#region Construction and Initialization
		/// <summary>
		/// Sub class reference assembly, to allow a smart client sub class to be used in a class factory manufacture method.
		/// </summary>
		static public Assembly SubClassAssembly;
		/// <summary>
		/// Sub class type name, to allow a smart client sub class to be used in a class factory manufacture method.
		/// </summary>
		static public string SubClassName;
		
		
		/// <summary>
		/// 	<para> Constructs the object.</para>
		/// </summary>
		protected FileMetadata(): base()
		{}
		
		
		/// <summary>
		/// 	<para> Manufactures an instance of the object by calling the class' parameterless constructor, using the C# operator new().</para>
		/// </summary>
		static new public FileMetadata ManufactureInstance()
		{
			// Holds whichever instance the branch below produces; the reflection path can leave it
			// null, which the check after the branch turns into an exception instead of a null
			// return.
			FileMetadata rObject = null;
			
			// The subclass path is taken only when both static fields are set and the name is
			// non-empty; e.g. SubClassAssembly set but SubClassName "" falls through to plain
			// construction. Because the fields are static, once set the choice applies to every
			// later call.
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				// Assembly.GetType resolves the name only within SubClassAssembly, so SubClassName
				// has to be the type's full name there, namespace included.
				Type t = SubClassAssembly.GetType(SubClassName);
				// Invokes the subclass's own static, parameterless ManufactureInstance with no
				// target and no arguments; the 'as' cast turns a result that is not a FileMetadata
				// into null, which the check below reports.
				rObject = t.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as FileMetadata;
			}
			else
			{
				// The protected constructor is reachable here, so code outside the class hierarchy
				// obtains instances only through this method.
				rObject = new FileMetadata();
			}
			// Only the reflection path can produce null here; new never does.
			if (rObject == null) throw new AomApplicationException("ERROR: Failed to create an instance of class FileMetadata");
			
			// Reset is applied to whichever instance was produced, subclass or not, before it is
			// handed out; a subclass factory that also resets makes this a second call on the same
			// object.
			rObject.Reset();
			return rObject;
		}
		#endregion
		
		#region Aom object implementation

		#region Properties
		/// <summary>
		///  Name of the object type in the schema. 
		/// </summary>
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			// Reports the schema class name for every instance; it is the same literal as the
			// AomXmlClass attribute and AomStaticSchemaClassName.
			get
			{
				return "AM.FileMetadata";
			}
		}

		/// <summary>
		/// Every instance reports the shared Seldavo.AMSchema.Definition object, while the property
		/// accessors below read its Static member directly for attribute defaults.
		/// </summary>
		[Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get
			{
				return Seldavo.AMSchema.Definition;
			}
		}
		#endregion
		#endregion //Aom object implementation

		#region Attributes
		/// <summary>
		/// 	<para>
		///		Schema name of Product Version Maximum Enabled attribute: 'ProductVersionMaximumEnabled'.
		///	</para>
		/// </summary>
		public const string ProductVersionMaximumEnabledSchemaName = "ProductVersionMaximumEnabled";
		
		/// <summary>
		/// 	<para>
		///		Schema name of Product Version Maximum attribute: 'ProductVersionMaximum'.
		///	</para>
		/// </summary>
		public const string ProductVersionMaximumSchemaName = "ProductVersionMaximum";
		
		/// <summary>
		/// 	<para>
		///		Schema name of Product Version Minimum Enabled attribute: 'ProductVersionMinimumEnabled'.
		///	</para>
		/// </summary>
		public const string ProductVersionMinimumEnabledSchemaName = "ProductVersionMinimumEnabled";
		
		/// <summary>
		/// 	<para>
		///		Schema name of Product Version Minimum attribute: 'ProductVersionMinimum'.
		///	</para>
		/// </summary>
		public const string ProductVersionMinimumSchemaName = "ProductVersionMinimum";
		
		/// <summary>
		/// 	<para>
		///		Schema name of File Version Maximum Enabled attribute: 'FileVersionMaximumEnabled'.
		///	</para>
		/// </summary>
		public const string FileVersionMaximumEnabledSchemaName = "FileVersionMaximumEnabled";
		
		/// <summary>
		/// 	<para>
		///		Schema name of File Version Maximum attribute: 'FileVersionMaximum'.
		///	</para>
		/// </summary>
		public const string FileVersionMaximumSchemaName = "FileVersionMaximum";
		
		/// <summary>
		/// 	<para>
		///		Schema name of File Version Minimum Enabled attribute: 'FileVersionMinimumEnabled'.
		///	</para>
		/// </summary>
		public const string FileVersionMinimumEnabledSchemaName = "FileVersionMinimumEnabled";
		
		/// <summary>
		/// 	<para>
		///		Schema name of File Version Minimum attribute: 'FileVersionMinimum'.
		///	</para>
		/// </summary>
		public const string FileVersionMinimumSchemaName = "FileVersionMinimum";
		
		/// <summary>
		/// 	<para>
		///		Schema name of Vendor Name Enabled attribute: 'VendorNameEnabled'.
		///	</para>
		/// </summary>
		public const string VendorNameEnabledSchemaName = "VendorNameEnabled";
		
		/// <summary>
		/// 	<para>
		///		Schema name of Vendor Name attribute: 'VendorName'.
		///	</para>
		/// </summary>
		public const string VendorNameSchemaName = "VendorName";
		
		/// <summary>
		/// 	<para>
		///		Schema name of Vendor Name Use Regular Expression attribute: 'VendorNameUseRegularExpression'.
		///	</para>
		/// </summary>
		public const string VendorNameUseRegularExpressionSchemaName = "VendorNameUseRegularExpression";
		
		/// <summary>
		/// 	<para>
		///		Schema name of Product Name Enabled attribute: 'ProductNameEnabled'.
		///	</para>
		/// </summary>
		public const string ProductNameEnabledSchemaName = "ProductNameEnabled";
		
		/// <summary>
		/// 	<para>
		///		Schema name of Product Name attribute: 'ProductName'.
		///	</para>
		/// </summary>
		public const string ProductNameSchemaName = "ProductName";
		
		/// <summary>
		/// 	<para>
		///		Schema name of Product Name Use Regular Expression attribute: 'ProductNameUseRegularExpression'.
		///	</para>
		/// </summary>
		public const string ProductNameUseRegularExpressionSchemaName = "ProductNameUseRegularExpression";
		
		/// <summary>
		/// 	<para>
		///		Schema name of Company Name Enabled attribute: 'CompanyNameEnabled'.
		///	</para>
		/// </summary>
		public const string CompanyNameEnabledSchemaName = "CompanyNameEnabled";
		
		/// <summary>
		/// 	<para>
		///		Schema name of Company Name attribute: 'CompanyName'.
		///	</para>
		/// </summary>
		public const string CompanyNameSchemaName = "CompanyName";
		
		/// <summary>
		/// 	<para>
		///		Schema name of Company Name Use Regular Expression attribute: 'CompanyNameUseRegularExpression'.
		///	</para>
		/// </summary>
		public const string CompanyNameUseRegularExpressionSchemaName = "CompanyNameUseRegularExpression";
		
		/// <summary>
		/// 	<para>
		///		Schema name of File Description Enabled attribute: 'FileDescriptionEnabled'.
		///	</para>
		/// </summary>
		public const string FileDescriptionEnabledSchemaName = "FileDescriptionEnabled";
		
		/// <summary>
		/// 	<para>
		///		Schema name of File Description attribute: 'FileDescription'.
		///	</para>
		/// </summary>
		public const string FileDescriptionSchemaName = "FileDescription";
		
		/// <summary>
		/// 	<para>
		///		Schema name of File Description Use Regular Expression attribute: 'FileDescriptionUseRegularExpression'.
		///	</para>
		/// </summary>
		public const string FileDescriptionUseRegularExpressionSchemaName = "FileDescriptionUseRegularExpression";
		
		
		
		/// <summary>
		/// 	<para>Product Version Maximum Enabled.</para>
		/// </summary>
		[AomXmlAttribute]
		public virtual bool ProductVersionMaximumEnabled
		{
			// Read order: a value stored on this instance wins, otherwise the schema default,
			// otherwise an exception. E.g. a fresh instance returns Convert.ToBoolean of the
			// schema default; after the setter stores true, true is returned from storage.
			get
			{
				Object rValue;
				// m_attributes is keyed by the short schema name ("ProductVersionMaximumEnabled"),
				// while the schema's attribute table below is keyed by the class-qualified name.
				if (m_attributes.TryGetValue(ProductVersionMaximumEnabledSchemaName, out rValue))
				{
					// Stored values are converted, not cast: a stored string "True" yields true, a
					// stored null yields false, and a string such as "yes" makes Convert.ToBoolean
					// throw FormatException.
					return Convert.ToBoolean( rValue);
				}
				AomAttribute aomAttribute;
				// The qualified key is the class name, a dot and the short name: "AM.FileMetadata"
				// + "." + "ProductVersionMaximumEnabled". The default is looked up again on every
				// read while nothing is stored; it is not cached on the instance.
				if (Seldavo.AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.ProductVersionMaximumEnabled", out aomAttribute))
					return Convert.ToBoolean(aomAttribute.Default);
				// Reached only when neither the instance nor the static schema knows the
				// attribute, so an unknown attribute surfaces as an error rather than a silent
				// false.
				throw new System.ApplicationException("ERROR: The attribute 'AM.FileMetadata.ProductVersionMaximumEnabled' is not defined in the " +
					"static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have " +
					"manually modified the code. ");
			}
			// Setter sequence: capture the old value, raise OnChanging, store, then raise
			// OnChanged and OnPropertyChanged inside a transaction when a TransactionManager
			// exists.
			set
			{
				Object oldValue;
				bool isDefault = false;
				// When nothing is stored yet, the schema default stands in as the old value and
				// isDefault records that. If the schema also lacks the attribute, TryGetValue
				// leaves oldValue null and isDefault stays false, and the setter carries on where
				// the getter would throw.
				if (!m_attributes.TryGetValue(ProductVersionMaximumEnabledSchemaName, out oldValue))
				{
					if (Seldavo.AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.ProductVersionMaximumEnabled", out var aomAttribute))
					{
						oldValue = Convert.ToBoolean(aomAttribute.Default);
						isDefault = true;
					}
				}
					
				// Both values are captured before anything changes, so handlers see the
				// transition; e.g. a first assignment of true over a schema default of false
				// carries value true, oldValue false, isDefault true.
				var propArgs = new PropertyArgs(this, ProductVersionMaximumEnabledSchemaName, true, value, oldValue, isDefault);

				// OnChanging runs before the store and outside the try block; if it throws, the
				// dictionary keeps its old content and no transaction is begun, undone or rolled
				// back.
				OnChanging(this, propArgs);
				// Indexer assignment adds the key on the first set and overwrites it afterwards;
				// there is no equality check, so setting the same value again still stores it and
				// still raises both notifications.
				m_attributes[ProductVersionMaximumEnabledSchemaName] = value;

				// Read once into a local so that begin, commit and the failure path all address
				// the same manager; null means the change goes ahead with no transaction at all.
				Manager tm = TransactionManager;
				try
				{
					if (tm != null)
						tm.BeginTransaction();

					// OnChanging saw these arguments with whatever Type the constructor assigned;
					// only OnChanged receives them with Type set to Set.
					propArgs.Type = ValroTro.Aom.Events.Action.Set;

					// Both notifications run inside the transaction, so a handler that throws here
					// prevents the commit.
					OnChanged(this, propArgs);
					OnPropertyChanged(ProductVersionMaximumEnabledSchemaName);

					// Commit is reached only when OnChanged and OnPropertyChanged both returned
					// normally.
					if (tm != null)
						tm.Commit();
				}
				catch (Exception ex)
				{
					// Failures are split by exception type: a business rule violation calls Undo,
					// anything else calls Rollback. The new value was already written to
					// m_attributes before the transaction began.
					if (ex is AomBusinessRuleViolationException)
					{
						if (tm != null)
							tm.Undo();
					}
					else
					{
						if (tm != null)
							tm.Rollback();
					}
					// The exception always propagates after Undo or Rollback; the setter never
					// swallows a failure.
					throw ex;
				}
			}
		}

		/// <summary>
		/// 	<para>Product Version Maximum.</para>
		/// </summary>
		[AomXmlAttribute]
		public String ProductVersionMaximum
		{
			// Same lookup order as the flag properties, but the result comes through
			// Convert.ToString rather than Convert.ToBoolean.
			get
			{
				Object rValue;
				if (m_attributes.TryGetValue(ProductVersionMaximumSchemaName, out rValue))
				{
					// Convert.ToString of a stored null returns an empty string, so after
					// ProductVersionMaximum = null the getter returns "" rather than null or the
					// schema default.
					return Convert.ToString( rValue);
				}
				AomAttribute aomAttribute;
				if (Seldavo.AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.ProductVersionMaximum", out aomAttribute))
					return Convert.ToString(aomAttribute.Default);
				throw new System.ApplicationException("ERROR: The attribute 'AM.FileMetadata.ProductVersionMaximum' is not defined in the " +
					"static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have " +
					"manually modified the code. ");
			}
			// The value is taken exactly as given, with no parsing or trimming; e.g. "1.2.3" and "
			// 1.2.3 " are stored as different values.
			set
			{
				Object oldValue;
				bool isDefault = false;
				if (!m_attributes.TryGetValue(ProductVersionMaximumSchemaName, out oldValue))
				{
					if (Seldavo.AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.ProductVersionMaximum", out var aomAttribute))
					{
						// A schema default used as the old value goes through Convert.ToString, so
						// a null default reaches handlers as an empty string, while an explicit
						// null assignment is passed as the new value unchanged.
						oldValue = Convert.ToString(aomAttribute.Default);
						isDefault = true;
					}
				}
					
				var propArgs = new PropertyArgs(this, ProductVersionMaximumSchemaName, true, value, oldValue, isDefault);

				OnChanging(this, propArgs);
				m_attributes[ProductVersionMaximumSchemaName] = value;

				Manager tm = TransactionManager;
				try
				{
					if (tm != null)
						tm.BeginTransaction();

					propArgs.Type = ValroTro.Aom.Events.Action.Set;

					OnChanged(this, propArgs);
					OnPropertyChanged(ProductVersionMaximumSchemaName);

					if (tm != null)
						tm.Commit();
				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						if (tm != null)
							tm.Undo();
					}
					else
					{
						if (tm != null)
							tm.Rollback();
					}
					throw ex;
				}
			}
		}

		/// <summary>
		/// 	<para>Product Version Minimum Enabled.</para>
		/// </summary>
		[AomXmlAttribute]
		public virtual bool ProductVersionMinimumEnabled
		{
			// This flag, like every bool property here, is virtual, so a subclass supplied through
			// SubClassAssembly can override it; the string properties are not virtual.
			get
			{
				Object rValue;
				if (m_attributes.TryGetValue(ProductVersionMinimumEnabledSchemaName, out rValue))
				{
					return Convert.ToBoolean( rValue);
				}
				AomAttribute aomAttribute;
				if (Seldavo.AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.ProductVersionMinimumEnabled", out aomAttribute))
					return Convert.ToBoolean(aomAttribute.Default);
				throw new System.ApplicationException("ERROR: The attribute 'AM.FileMetadata.ProductVersionMinimumEnabled' is not defined in the " +
					"static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have " +
					"manually modified the code. ");
			}
			set
			{
				Object oldValue;
				bool isDefault = false;
				if (!m_attributes.TryGetValue(ProductVersionMinimumEnabledSchemaName, out oldValue))
				{
					if (Seldavo.AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.ProductVersionMinimumEnabled", out var aomAttribute))
					{
						oldValue = Convert.ToBoolean(aomAttribute.Default);
						isDefault = true;
					}
				}
					
				var propArgs = new PropertyArgs(this, ProductVersionMinimumEnabledSchemaName, true, value, oldValue, isDefault);

				OnChanging(this, propArgs);
				// The bool is boxed into the object dictionary; the getter turns it back into a
				// bool through Convert.ToBoolean.
				m_attributes[ProductVersionMinimumEnabledSchemaName] = value;

				Manager tm = TransactionManager;
				try
				{
					if (tm != null)
						tm.BeginTransaction();

					propArgs.Type = ValroTro.Aom.Events.Action.Set;

					OnChanged(this, propArgs);
					OnPropertyChanged(ProductVersionMinimumEnabledSchemaName);

					if (tm != null)
						tm.Commit();
				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						if (tm != null)
							tm.Undo();
					}
					else
					{
						if (tm != null)
							tm.Rollback();
					}
					throw ex;
				}
			}
		}

		/// <summary>
		/// 	<para>Product Version Minimum.</para>
		/// </summary>
		[AomXmlAttribute]
		public String ProductVersionMinimum
		{
			get
			{
				Object rValue;
				// Once ProductVersionMinimum has been set on this instance, even to null, the key
				// exists and later reads no longer reach the schema default.
				if (m_attributes.TryGetValue(ProductVersionMinimumSchemaName, out rValue))
				{
					return Convert.ToString( rValue);
				}
				AomAttribute aomAttribute;
				if (Seldavo.AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.ProductVersionMinimum", out aomAttribute))
					return Convert.ToString(aomAttribute.Default);
				throw new System.ApplicationException("ERROR: The attribute 'AM.FileMetadata.ProductVersionMinimum' is not defined in the " +
					"static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have " +
					"manually modified the code. ");
			}
			set
			{
				Object oldValue;
				bool isDefault = false;
				if (!m_attributes.TryGetValue(ProductVersionMinimumSchemaName, out oldValue))
				{
					if (Seldavo.AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.ProductVersionMinimum", out var aomAttribute))
					{
						oldValue = Convert.ToString(aomAttribute.Default);
						isDefault = true;
					}
				}
					
				var propArgs = new PropertyArgs(this, ProductVersionMinimumSchemaName, true, value, oldValue, isDefault);

				OnChanging(this, propArgs);
				// This line only adds or overwrites the key. Assigning a value equal to the
				// default stores it explicitly rather than restoring default state, so the next
				// set reports isDefault false.
				m_attributes[ProductVersionMinimumSchemaName] = value;

				Manager tm = TransactionManager;
				try
				{
					if (tm != null)
						tm.BeginTransaction();

					propArgs.Type = ValroTro.Aom.Events.Action.Set;

					OnChanged(this, propArgs);
					OnPropertyChanged(ProductVersionMinimumSchemaName);

					if (tm != null)
						tm.Commit();
				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						if (tm != null)
							tm.Undo();
					}
					else
					{
						if (tm != null)
							tm.Rollback();
					}
					throw ex;
				}
			}
		}

		/// <summary>
		/// 	<para>File Version Maximum Enabled.</para>
		/// </summary>
		[AomXmlAttribute]
		public virtual bool FileVersionMaximumEnabled
		{
			// Reading never raises events or touches the transaction manager; only the setter
			// does.
			get
			{
				Object rValue;
				if (m_attributes.TryGetValue(FileVersionMaximumEnabledSchemaName, out rValue))
				{
					return Convert.ToBoolean( rValue);
				}
				AomAttribute aomAttribute;
				if (Seldavo.AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.FileVersionMaximumEnabled", out aomAttribute))
					return Convert.ToBoolean(aomAttribute.Default);
				throw new System.ApplicationException("ERROR: The attribute 'AM.FileMetadata.FileVersionMaximumEnabled' is not defined in the " +
					"static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have " +
					"manually modified the code. ");
			}
			set
			{
				Object oldValue;
				bool isDefault = false;
				if (!m_attributes.TryGetValue(FileVersionMaximumEnabledSchemaName, out oldValue))
				{
					if (Seldavo.AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.FileVersionMaximumEnabled", out var aomAttribute))
					{
						oldValue = Convert.ToBoolean(aomAttribute.Default);
						isDefault = true;
					}
				}
					
				// Worked trace: with FileVersionMaximumEnabled stored as false and true assigned,
				// oldValue is the stored false, isDefault is false, and the arguments carry value
				// true.
				var propArgs = new PropertyArgs(this, FileVersionMaximumEnabledSchemaName, true, value, oldValue, isDefault);

				OnChanging(this, propArgs);
				m_attributes[FileVersionMaximumEnabledSchemaName] = value;

				Manager tm = TransactionManager;
				try
				{
					if (tm != null)
						tm.BeginTransaction();

					propArgs.Type = ValroTro.Aom.Events.Action.Set;

					OnChanged(this, propArgs);
					OnPropertyChanged(FileVersionMaximumEnabledSchemaName);

					if (tm != null)
						tm.Commit();
				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						if (tm != null)
							tm.Undo();
					}
					else
					{
						if (tm != null)
							tm.Rollback();
					}
					throw ex;
				}
			}
		}

		/// <summary>
		/// 	<para>File Version Maximum.</para>
		/// </summary>
		[AomXmlAttribute]
		public String FileVersionMaximum
		{
			get
			{
				Object rValue;
				if (m_attributes.TryGetValue(FileVersionMaximumSchemaName, out rValue))
				{
					// A stored string comes back as is; Convert.ToString would only format
					// non-string content, which this typed setter does not store.
					return Convert.ToString( rValue);
				}
				AomAttribute aomAttribute;
				if (Seldavo.AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.FileVersionMaximum", out aomAttribute))
					return Convert.ToString(aomAttribute.Default);
				throw new System.ApplicationException("ERROR: The attribute 'AM.FileMetadata.FileVersionMaximum' is not defined in the " +
					"static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have " +
					"manually modified the code. ");
			}
			set
			{
				Object oldValue;
				bool isDefault = false;
				if (!m_attributes.TryGetValue(FileVersionMaximumSchemaName, out oldValue))
				{
					if (Seldavo.AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.FileVersionMaximum", out var aomAttribute))
					{
						oldValue = Convert.ToString(aomAttribute.Default);
						isDefault = true;
					}
				}
					
				var propArgs = new PropertyArgs(this, FileVersionMaximumSchemaName, true, value, oldValue, isDefault);

				OnChanging(this, propArgs);
				// Handlers called from OnChanged already see FileVersionMaximum holding the new
				// value, because the write happens before the transaction starts.
				m_attributes[FileVersionMaximumSchemaName] = value;

				Manager tm = TransactionManager;
				try
				{
					if (tm != null)
						tm.BeginTransaction();

					propArgs.Type = ValroTro.Aom.Events.Action.Set;

					OnChanged(this, propArgs);
					OnPropertyChanged(FileVersionMaximumSchemaName);

					if (tm != null)
						tm.Commit();
				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						if (tm != null)
							tm.Undo();
					}
					else
					{
						if (tm != null)
							tm.Rollback();
					}
					throw ex;
				}
			}
		}

		/// <summary>
		/// 	<para>File Version Minimum Enabled.</para>
		/// </summary>
		[AomXmlAttribute]
		public virtual bool FileVersionMinimumEnabled
		{
			get
			{
				Object rValue;
				if (m_attributes.TryGetValue(FileVersionMinimumEnabledSchemaName, out rValue))
				{
					return Convert.ToBoolean( rValue);
				}
				AomAttribute aomAttribute;
				// Convert.ToBoolean of the default accepts a bool or the strings "True"/"False" in
				// any letter case; a null default yields false.
				if (Seldavo.AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.FileVersionMinimumEnabled", out aomAttribute))
					return Convert.ToBoolean(aomAttribute.Default);
				throw new System.ApplicationException("ERROR: The attribute 'AM.FileMetadata.FileVersionMinimumEnabled' is not defined in the " +
					"static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have " +
					"manually modified the code. ");
			}
			set
			{
				Object oldValue;
				bool isDefault = false;
				if (!m_attributes.TryGetValue(FileVersionMinimumEnabledSchemaName, out oldValue))
				{
					if (Seldavo.AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.FileVersionMinimumEnabled", out var aomAttribute))
					{
						oldValue = Convert.ToBoolean(aomAttribute.Default);
						isDefault = true;
					}
				}
					
				var propArgs = new PropertyArgs(this, FileVersionMinimumEnabledSchemaName, true, value, oldValue, isDefault);

				OnChanging(this, propArgs);
				m_attributes[FileVersionMinimumEnabledSchemaName] = value;

				Manager tm = TransactionManager;
				try
				{
					if (tm != null)
						tm.BeginTransaction();

					propArgs.Type = ValroTro.Aom.Events.Action.Set;

					OnChanged(this, propArgs);
					OnPropertyChanged(FileVersionMinimumEnabledSchemaName);

					if (tm != null)
						tm.Commit();
				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						if (tm != null)
							tm.Undo();
					}
					else
					{
						if (tm != null)
							tm.Rollback();
					}
					throw ex;
				}
			}
		}

		/// <summary>
		/// 	<para>File Version Minimum.</para>
		/// </summary>
		[AomXmlAttribute]
		public String FileVersionMinimum
		{
			// Example: with a schema default of "1.0", a fresh instance reads "1.0"; after
			// FileVersionMinimum = "2.0" it reads "2.0"; after FileVersionMinimum = null it reads
			// "", from the stored null, not "1.0".
			get
			{
				Object rValue;
				if (m_attributes.TryGetValue(FileVersionMinimumSchemaName, out rValue))
				{
					return Convert.ToString( rValue);
				}
				AomAttribute aomAttribute;
				if (Seldavo.AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.FileVersionMinimum", out aomAttribute))
					return Convert.ToString(aomAttribute.Default);
				throw new System.ApplicationException("ERROR: The attribute 'AM.FileMetadata.FileVersionMinimum' is not defined in the " +
					"static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have " +
					"manually modified the code. ");
			}
			set
			{
				Object oldValue;
				bool isDefault = false;
				if (!m_attributes.TryGetValue(FileVersionMinimumSchemaName, out oldValue))
				{
					if (Seldavo.AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.FileVersionMinimum", out var aomAttribute))
					{
						oldValue = Convert.ToString(aomAttribute.Default);
						isDefault = true;
					}
				}
					
				var propArgs = new PropertyArgs(this, FileVersionMinimumSchemaName, true, value, oldValue, isDefault);

				OnChanging(this, propArgs);
				// Nothing on propArgs is checked after OnChanging returns, so the only way for a
				// changing handler to stop this write is to throw.
				m_attributes[FileVersionMinimumSchemaName] = value;

				Manager tm = TransactionManager;
				try
				{
					if (tm != null)
						tm.BeginTransaction();

					propArgs.Type = ValroTro.Aom.Events.Action.Set;

					OnChanged(this, propArgs);
					OnPropertyChanged(FileVersionMinimumSchemaName);

					if (tm != null)
						tm.Commit();
				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						if (tm != null)
							tm.Undo();
					}
					else
					{
						if (tm != null)
							tm.Rollback();
					}
					throw ex;
				}
			}
		}

		/// <summary>
		/// 	<para>Vendor Name Enabled.</para>
		/// </summary>
		[AomXmlAttribute]
		public virtual bool VendorNameEnabled
		{
			// Nothing is cached between reads; while VendorNameEnabled is unset, each read
			// converts the current schema default afresh.
			get
			{
				Object rValue;
				if (m_attributes.TryGetValue(VendorNameEnabledSchemaName, out rValue))
				{
					return Convert.ToBoolean( rValue);
				}
				AomAttribute aomAttribute;
				if (Seldavo.AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.VendorNameEnabled", out aomAttribute))
					return Convert.ToBoolean(aomAttribute.Default);
				throw new System.ApplicationException("ERROR: The attribute 'AM.FileMetadata.VendorNameEnabled' is not defined in the " +
					"static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have " +
					"manually modified the code. ");
			}
			set
			{
				Object oldValue;
				bool isDefault = false;
				if (!m_attributes.TryGetValue(VendorNameEnabledSchemaName, out oldValue))
				{
					if (Seldavo.AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.VendorNameEnabled", out var aomAttribute))
					{
						oldValue = Convert.ToBoolean(aomAttribute.Default);
						isDefault = true;
					}
				}
					
				// The short schema name in the arguments identifies the attribute to change
				// handlers; the qualified name is used only for the default lookup.
				var propArgs = new PropertyArgs(this, VendorNameEnabledSchemaName, true, value, oldValue, isDefault);

				OnChanging(this, propArgs);
				m_attributes[VendorNameEnabledSchemaName] = value;

				Manager tm = TransactionManager;
				try
				{
					if (tm != null)
						tm.BeginTransaction();

					propArgs.Type = ValroTro.Aom.Events.Action.Set;

					OnChanged(this, propArgs);
					OnPropertyChanged(VendorNameEnabledSchemaName);

					if (tm != null)
						tm.Commit();
				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						if (tm != null)
							tm.Undo();
					}
					else
					{
						if (tm != null)
							tm.Rollback();
					}
					throw ex;
				}
			}
		}

		/// <summary>
		/// 	<para>Vendor Name.</para>
		/// </summary>
		[AomXmlAttribute]
		public String VendorName
		{
			// VendorName is linked to VendorNameEnabled and VendorNameUseRegularExpression by name
			// only; this getter consults neither flag and returns the value regardless of them.
			get
			{
				Object rValue;
				if (m_attributes.TryGetValue(VendorNameSchemaName, out rValue))
				{
					return Convert.ToString( rValue);
				}
				AomAttribute aomAttribute;
				if (Seldavo.AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.VendorName", out aomAttribute))
					return Convert.ToString(aomAttribute.Default);
				throw new System.ApplicationException("ERROR: The attribute 'AM.FileMetadata.VendorName' is not defined in the " +
					"static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have " +
					"manually modified the code. ");
			}
			set
			{
				Object oldValue;
				bool isDefault = false;
				if (!m_attributes.TryGetValue(VendorNameSchemaName, out oldValue))
				{
					if (Seldavo.AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.VendorName", out var aomAttribute))
					{
						oldValue = Convert.ToString(aomAttribute.Default);
						isDefault = true;
					}
				}
					
				var propArgs = new PropertyArgs(this, VendorNameSchemaName, true, value, oldValue, isDefault);

				OnChanging(this, propArgs);
				// The string is stored unchanged; nothing here compiles or checks it as a pattern,
				// whatever VendorNameUseRegularExpression holds.
				m_attributes[VendorNameSchemaName] = value;

				Manager tm = TransactionManager;
				try
				{
					if (tm != null)
						tm.BeginTransaction();

					propArgs.Type = ValroTro.Aom.Events.Action.Set;

					OnChanged(this, propArgs);
					OnPropertyChanged(VendorNameSchemaName);

					if (tm != null)
						tm.Commit();
				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						if (tm != null)
							tm.Undo();
					}
					else
					{
						if (tm != null)
							tm.Rollback();
					}
					throw ex;
				}
			}
		}

		/// <summary>
		/// 	<para>Vendor Name Use Regular Expression.</para>
		/// </summary>
		[AomXmlAttribute]
		public virtual bool VendorNameUseRegularExpression
		{
			// Independent of VendorName: setting this flag raises a change under its own short
			// name and leaves the VendorName entry untouched.
			get
			{
				Object rValue;
				if (m_attributes.TryGetValue(VendorNameUseRegularExpressionSchemaName, out rValue))
				{
					return Convert.ToBoolean( rValue);
				}
				AomAttribute aomAttribute;
				if (Seldavo.AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.VendorNameUseRegularExpression", out aomAttribute))
					return Convert.ToBoolean(aomAttribute.Default);
				throw new System.ApplicationException("ERROR: The attribute 'AM.FileMetadata.VendorNameUseRegularExpression' is not defined in the " +
					"static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have " +
					"manually modified the code. ");
			}
			set
			{
				Object oldValue;
				bool isDefault = false;
				if (!m_attributes.TryGetValue(VendorNameUseRegularExpressionSchemaName, out oldValue))
				{
					if (Seldavo.AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.VendorNameUseRegularExpression", out var aomAttribute))
					{
						oldValue = Convert.ToBoolean(aomAttribute.Default);
						isDefault = true;
					}
				}
					
				var propArgs = new PropertyArgs(this, VendorNameUseRegularExpressionSchemaName, true, value, oldValue, isDefault);

				OnChanging(this, propArgs);
				m_attributes[VendorNameUseRegularExpressionSchemaName] = value;

				Manager tm = TransactionManager;
				try
				{
					if (tm != null)
						tm.BeginTransaction();

					propArgs.Type = ValroTro.Aom.Events.Action.Set;

					OnChanged(this, propArgs);
					// Every short schema name in this class equals its C# property name, so
					// listeners that match property-changed notifications by property name find
					// this one under "VendorNameUseRegularExpression".
					OnPropertyChanged(VendorNameUseRegularExpressionSchemaName);

					if (tm != null)
						tm.Commit();
				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						if (tm != null)
							tm.Undo();
					}
					else
					{
						if (tm != null)
							tm.Rollback();
					}
					throw ex;
				}
			}
		}

		/// <summary>
		/// 	<para>Product Name Enabled.</para>
		/// </summary>
		[AomXmlAttribute]
		public virtual bool ProductNameEnabled
		{
			get
			{
				Object rValue;
				if (m_attributes.TryGetValue(ProductNameEnabledSchemaName, out rValue))
				{
					return Convert.ToBoolean( rValue);
				}
				AomAttribute aomAttribute;
				if (Seldavo.AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.ProductNameEnabled", out aomAttribute))
					return Convert.ToBoolean(aomAttribute.Default);
				// The message names the qualified key that was missed; that key and the schema's
				// attribute table are what to compare when this getter starts throwing.
				throw new System.ApplicationException("ERROR: The attribute 'AM.FileMetadata.ProductNameEnabled' is not defined in the " +
					"static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have " +
					"manually modified the code. ");
			}
			set
			{
				Object oldValue;
				bool isDefault = false;
				if (!m_attributes.TryGetValue(ProductNameEnabledSchemaName, out oldValue))
				{
					if (Seldavo.AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.ProductNameEnabled", out var aomAttribute))
					{
						oldValue = Convert.ToBoolean(aomAttribute.Default);
						isDefault = true;
					}
				}
					
				// Worked trace: on a first set with nothing stored but a schema default present,
				// the arguments carry the converted default as oldValue and isDefault true; a
				// second set finds the stored value and carries isDefault false.
				var propArgs = new PropertyArgs(this, ProductNameEnabledSchemaName, true, value, oldValue, isDefault);

				OnChanging(this, propArgs);
				m_attributes[ProductNameEnabledSchemaName] = value;

				Manager tm = TransactionManager;
				try
				{
					if (tm != null)
						tm.BeginTransaction();

					propArgs.Type = ValroTro.Aom.Events.Action.Set;

					OnChanged(this, propArgs);
					OnPropertyChanged(ProductNameEnabledSchemaName);

					if (tm != null)
						tm.Commit();
				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						if (tm != null)
							tm.Undo();
					}
					else
					{
						if (tm != null)
							tm.Rollback();
					}
					throw ex;
				}
			}
		}

		/// <summary>
		/// 	<para>Product Name.</para>
		/// </summary>
		[AomXmlAttribute]
		public String ProductName
		{
			// Not virtual, so a subclass cannot change how ProductName is read or written.
			get
			{
				Object rValue;
				if (m_attributes.TryGetValue(ProductNameSchemaName, out rValue))
				{
					return Convert.ToString( rValue);
				}
				AomAttribute aomAttribute;
				if (Seldavo.AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.ProductName", out aomAttribute))
					return Convert.ToString(aomAttribute.Default);
				throw new System.ApplicationException("ERROR: The attribute 'AM.FileMetadata.ProductName' is not defined in the " +
					"static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have " +
					"manually modified the code. ");
			}
			set
			{
				Object oldValue;
				bool isDefault = false;
				if (!m_attributes.TryGetValue(ProductNameSchemaName, out oldValue))
				{
					if (Seldavo.AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.ProductName", out var aomAttribute))
					{
						oldValue = Convert.ToString(aomAttribute.Default);
						isDefault = true;
					}
				}
					
				var propArgs = new PropertyArgs(this, ProductNameSchemaName, true, value, oldValue, isDefault);

				OnChanging(this, propArgs);
				m_attributes[ProductNameSchemaName] = value;

				Manager tm = TransactionManager;
				try
				{
					if (tm != null)
						tm.BeginTransaction();

					propArgs.Type = ValroTro.Aom.Events.Action.Set;

					OnChanged(this, propArgs);
					OnPropertyChanged(ProductNameSchemaName);

					if (tm != null)
						tm.Commit();
				}
				catch (Exception ex)
				{
					// The 'is' test also matches types derived from
					// AomBusinessRuleViolationException, so those go to Undo as well.
					if (ex is AomBusinessRuleViolationException)
					{
						if (tm != null)
							tm.Undo();
					}
					else
					{
						if (tm != null)
							tm.Rollback();
					}
					throw ex;
				}
			}
		}

		/// <summary>
		/// 	<para>Product Name Use Regular Expression.</para>
		/// </summary>
		[AomXmlAttribute]
		public virtual bool ProductNameUseRegularExpression
		{
			// On an instance with nothing stored, a schema missing this attribute makes every read
			// throw; once a value has been set, reads succeed from storage without consulting the
			// schema.
			get
			{
				Object rValue;
				if (m_attributes.TryGetValue(ProductNameUseRegularExpressionSchemaName, out rValue))
				{
					return Convert.ToBoolean( rValue);
				}
				AomAttribute aomAttribute;
				if (Seldavo.AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.ProductNameUseRegularExpression", out aomAttribute))
					return Convert.ToBoolean(aomAttribute.Default);
				throw new System.ApplicationException("ERROR: The attribute 'AM.FileMetadata.ProductNameUseRegularExpression' is not defined in the " +
					"static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have " +
					"manually modified the code. ");
			}
			set
			{
				Object oldValue;
				bool isDefault = false;
				if (!m_attributes.TryGetValue(ProductNameUseRegularExpressionSchemaName, out oldValue))
				{
					if (Seldavo.AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.ProductNameUseRegularExpression", out var aomAttribute))
					{
						oldValue = Convert.ToBoolean(aomAttribute.Default);
						isDefault = true;
					}
				}
					
				var propArgs = new PropertyArgs(this, ProductNameUseRegularExpressionSchemaName, true, value, oldValue, isDefault);

				OnChanging(this, propArgs);
				m_attributes[ProductNameUseRegularExpressionSchemaName] = value;

				Manager tm = TransactionManager;
				try
				{
					if (tm != null)
						tm.BeginTransaction();

					propArgs.Type = ValroTro.Aom.Events.Action.Set;

					OnChanged(this, propArgs);
					OnPropertyChanged(ProductNameUseRegularExpressionSchemaName);

					if (tm != null)
						tm.Commit();
				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						if (tm != null)
							tm.Undo();
					}
					else
					{
						// Rollback handles every other exception type, including conversion or
						// null-reference failures raised inside handlers.
						if (tm != null)
							tm.Rollback();
					}
					throw ex;
				}
			}
		}

		/// <summary>
		/// 	<para>Company Name Enabled.</para>
		/// </summary>
		[AomXmlAttribute]
		public virtual bool CompanyNameEnabled
		{
			get
			{
				Object rValue;
				if (m_attributes.TryGetValue(CompanyNameEnabledSchemaName, out rValue))
				{
					// Convert.ToBoolean of a boxed bool returns it unchanged; for a number, 0
					// gives false and any other value gives true.
					return Convert.ToBoolean( rValue);
				}
				AomAttribute aomAttribute;
				if (Seldavo.AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.CompanyNameEnabled", out aomAttribute))
					return Convert.ToBoolean(aomAttribute.Default);
				throw new System.ApplicationException("ERROR: The attribute 'AM.FileMetadata.CompanyNameEnabled' is not defined in the " +
					"static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have " +
					"manually modified the code. ");
			}
			set
			{
				Object oldValue;
				bool isDefault = false;
				if (!m_attributes.TryGetValue(CompanyNameEnabledSchemaName, out oldValue))
				{
					if (Seldavo.AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.CompanyNameEnabled", out var aomAttribute))
					{
						oldValue = Convert.ToBoolean(aomAttribute.Default);
						isDefault = true;
					}
				}
					
				var propArgs = new PropertyArgs(this, CompanyNameEnabledSchemaName, true, value, oldValue, isDefault);

				OnChanging(this, propArgs);
				m_attributes[CompanyNameEnabledSchemaName] = value;

				Manager tm = TransactionManager;
				try
				{
					if (tm != null)
						tm.BeginTransaction();

					propArgs.Type = ValroTro.Aom.Events.Action.Set;

					OnChanged(this, propArgs);
					// OnPropertyChanged follows OnChanged, so if OnChanged throws, no
					// property-changed notification is raised for this set.
					OnPropertyChanged(CompanyNameEnabledSchemaName);

					if (tm != null)
						tm.Commit();
				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						if (tm != null)
							tm.Undo();
					}
					else
					{
						if (tm != null)
							tm.Rollback();
					}
					throw ex;
				}
			}
		}

		/// <summary>
		/// 	<para>Company Name.</para>
		/// </summary>
		[AomXmlAttribute]
		public String CompanyName
		{
			get
			{
				Object rValue;
				if (m_attributes.TryGetValue(CompanyNameSchemaName, out rValue))
				{
					return Convert.ToString( rValue);
				}
				AomAttribute aomAttribute;
				// A non-string default, such as a number, is formatted by Convert.ToString using
				// the current culture.
				if (Seldavo.AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.CompanyName", out aomAttribute))
					return Convert.ToString(aomAttribute.Default);
				throw new System.ApplicationException("ERROR: The attribute 'AM.FileMetadata.CompanyName' is not defined in the " +
					"static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have " +
					"manually modified the code. ");
			}
			set
			{
				Object oldValue;
				bool isDefault = false;
				if (!m_attributes.TryGetValue(CompanyNameSchemaName, out oldValue))
				{
					if (Seldavo.AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.CompanyName", out var aomAttribute))
					{
						oldValue = Convert.ToString(aomAttribute.Default);
						isDefault = true;
					}
				}
					
				var propArgs = new PropertyArgs(this, CompanyNameSchemaName, true, value, oldValue, isDefault);

				OnChanging(this, propArgs);
				m_attributes[CompanyNameSchemaName] = value;

				Manager tm = TransactionManager;
				try
				{
					if (tm != null)
						tm.BeginTransaction();

					propArgs.Type = ValroTro.Aom.Events.Action.Set;

					OnChanged(this, propArgs);
					OnPropertyChanged(CompanyNameSchemaName);

					// When no manager is set, the Commit step is skipped and the change is final
					// as soon as OnPropertyChanged returns.
					if (tm != null)
						tm.Commit();
				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						if (tm != null)
							tm.Undo();
					}
					else
					{
						if (tm != null)
							tm.Rollback();
					}
					throw ex;
				}
			}
		}

		/// <summary>
		/// 	<para>Company Name Use Regular Expression.</para>
		/// </summary>
		[AomXmlAttribute]
		public virtual bool CompanyNameUseRegularExpression
		{
			get
			{
				Object rValue;
				if (m_attributes.TryGetValue(CompanyNameUseRegularExpressionSchemaName, out rValue))
				{
					return Convert.ToBoolean( rValue);
				}
				AomAttribute aomAttribute;
				if (Seldavo.AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.CompanyNameUseRegularExpression", out aomAttribute))
					return Convert.ToBoolean(aomAttribute.Default);
				throw new System.ApplicationException("ERROR: The attribute 'AM.FileMetadata.CompanyNameUseRegularExpression' is not defined in the " +
					"static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have " +
					"manually modified the code. ");
			}
			set
			{
				Object oldValue;
				bool isDefault = false;
				if (!m_attributes.TryGetValue(CompanyNameUseRegularExpressionSchemaName, out oldValue))
				{
					if (Seldavo.AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.CompanyNameUseRegularExpression", out var aomAttribute))
					{
						// The schema default is converted to bool before it serves as oldValue,
						// whereas a stored old value is passed exactly as it sits in m_attributes.
						oldValue = Convert.ToBoolean(aomAttribute.Default);
						isDefault = true;
					}
				}
					
				var propArgs = new PropertyArgs(this, CompanyNameUseRegularExpressionSchemaName, true, value, oldValue, isDefault);

				OnChanging(this, propArgs);
				m_attributes[CompanyNameUseRegularExpressionSchemaName] = value;

				Manager tm = TransactionManager;
				try
				{
					if (tm != null)
						tm.BeginTransaction();

					propArgs.Type = ValroTro.Aom.Events.Action.Set;

					OnChanged(this, propArgs);
					OnPropertyChanged(CompanyNameUseRegularExpressionSchemaName);

					if (tm != null)
						tm.Commit();
				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						if (tm != null)
							tm.Undo();
					}
					else
					{
						if (tm != null)
							tm.Rollback();
					}
					throw ex;
				}
			}
		}

		/// <summary>
		/// 	<para>File Description Enabled.</para>
		/// </summary>
		[AomXmlAttribute]
		public virtual bool FileDescriptionEnabled
		{
			get
			{
				Object rValue;
				if (m_attributes.TryGetValue(FileDescriptionEnabledSchemaName, out rValue))
				{
					return Convert.ToBoolean( rValue);
				}
				AomAttribute aomAttribute;
				if (Seldavo.AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.FileDescriptionEnabled", out aomAttribute))
					return Convert.ToBoolean(aomAttribute.Default);
				throw new System.ApplicationException("ERROR: The attribute 'AM.FileMetadata.FileDescriptionEnabled' is not defined in the " +
					"static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have " +
					"manually modified the code. ");
			}
			set
			{
				Object oldValue;
				bool isDefault = false;
				if (!m_attributes.TryGetValue(FileDescriptionEnabledSchemaName, out oldValue))
				{
					if (Seldavo.AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.FileDescriptionEnabled", out var aomAttribute))
					{
						oldValue = Convert.ToBoolean(aomAttribute.Default);
						isDefault = true;
					}
				}
					
				var propArgs = new PropertyArgs(this, FileDescriptionEnabledSchemaName, true, value, oldValue, isDefault);

				OnChanging(this, propArgs);
				m_attributes[FileDescriptionEnabledSchemaName] = value;

				Manager tm = TransactionManager;
				try
				{
					if (tm != null)
						tm.BeginTransaction();

					propArgs.Type = ValroTro.Aom.Events.Action.Set;

					OnChanged(this, propArgs);
					OnPropertyChanged(FileDescriptionEnabledSchemaName);

					if (tm != null)
						tm.Commit();
				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						if (tm != null)
							tm.Undo();
					}
					else
					{
						if (tm != null)
							tm.Rollback();
					}
					// The caller of FileDescriptionEnabled receives the same exception object, so
					// its type, e.g. a business rule violation, is preserved.
					throw ex;
				}
			}
		}

		/// <summary>
		/// 	<para>File Description.</para>
		/// </summary>
		[AomXmlAttribute]
		public String FileDescription
		{
			get
			{
				Object rValue;
				if (m_attributes.TryGetValue(FileDescriptionSchemaName, out rValue))
				{
					return Convert.ToString( rValue);
				}
				AomAttribute aomAttribute;
				if (Seldavo.AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.FileDescription", out aomAttribute))
					return Convert.ToString(aomAttribute.Default);
				throw new System.ApplicationException("ERROR: The attribute 'AM.FileMetadata.FileDescription' is not defined in the " +
					"static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have " +
					"manually modified the code. ");
			}
			set
			{
				Object oldValue;
				bool isDefault = false;
				if (!m_attributes.TryGetValue(FileDescriptionSchemaName, out oldValue))
				{
					if (Seldavo.AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.FileDescription", out var aomAttribute))
					{
						oldValue = Convert.ToString(aomAttribute.Default);
						isDefault = true;
					}
				}
					
				// Assigning the same FileDescription twice raises OnChanging and OnChanged twice;
				// on the second call oldValue equals value.
				var propArgs = new PropertyArgs(this, FileDescriptionSchemaName, true, value, oldValue, isDefault);

				OnChanging(this, propArgs);
				m_attributes[FileDescriptionSchemaName] = value;

				Manager tm = TransactionManager;
				try
				{
					if (tm != null)
						tm.BeginTransaction();

					propArgs.Type = ValroTro.Aom.Events.Action.Set;

					OnChanged(this, propArgs);
					OnPropertyChanged(FileDescriptionSchemaName);

					if (tm != null)
						tm.Commit();
				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						if (tm != null)
							tm.Undo();
					}
					else
					{
						if (tm != null)
							tm.Rollback();
					}
					throw ex;
				}
			}
		}

		/// <summary>
		/// 	<para>File Description Use Regular Expression.</para>
		/// </summary>
		[AomXmlAttribute]
		public virtual bool FileDescriptionUseRegularExpression
		{
			// Follows the same stored, then default, then exception order as the other flags,
			// keyed on "FileDescriptionUseRegularExpression".
			get
			{
				Object rValue;
				if (m_attributes.TryGetValue(FileDescriptionUseRegularExpressionSchemaName, out rValue))
				{
					return Convert.ToBoolean( rValue);
				}
				AomAttribute aomAttribute;
				if (Seldavo.AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.FileDescriptionUseRegularExpression", out aomAttribute))
					return Convert.ToBoolean(aomAttribute.Default);
				throw new System.ApplicationException("ERROR: The attribute 'AM.FileMetadata.FileDescriptionUseRegularExpression' is not defined in the " +
					"static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have " +
					"manually modified the code. ");
			}
			set
			{
				Object oldValue;
				bool isDefault = false;
				if (!m_attributes.TryGetValue(FileDescriptionUseRegularExpressionSchemaName, out oldValue))
				{
					if (Seldavo.AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileMetadata.FileDescriptionUseRegularExpression", out var aomAttribute))
					{
						oldValue = Convert.ToBoolean(aomAttribute.Default);
						isDefault = true;
					}
				}
					
				var propArgs = new PropertyArgs(this, FileDescriptionUseRegularExpressionSchemaName, true, value, oldValue, isDefault);

				OnChanging(this, propArgs);
				m_attributes[FileDescriptionUseRegularExpressionSchemaName] = value;

				Manager tm = TransactionManager;
				try
				{
					if (tm != null)
						tm.BeginTransaction();

					propArgs.Type = ValroTro.Aom.Events.Action.Set;

					OnChanged(this, propArgs);
					OnPropertyChanged(FileDescriptionUseRegularExpressionSchemaName);

					if (tm != null)
						tm.Commit();
				}
				catch (Exception ex)
				{
					// Only this type test decides between Undo and Rollback; the exception is
					// rethrown either way.
					if (ex is AomBusinessRuleViolationException)
					{
						if (tm != null)
							tm.Undo();
					}
					else
					{
						if (tm != null)
							tm.Rollback();
					}
					throw ex;
				}
			}
		}
		#endregion

		#region ToString()
		/// <summary>
		/// 	<para>Returns the XML of the class for debugging purposes.</para>
		/// </summary>
		public override string ToString()
		{
			// Returns the base class's Xml property, so debugger views and string concatenation
			// show the object's XML form rather than the type name.
			return Xml;
		}
		#endregion //ToString()
		
		#region Static schema definition
		/// <summary>
		/// The name of the object in the Aom Schema.
		/// </summary>
		public static string AomStaticSchemaClassName = "AM.FileMetadata";

		#endregion
	}
}
#pragma warning restore 1591
