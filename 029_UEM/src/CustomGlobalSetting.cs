/*
 * Defines a schema-backed settings record with three string attributes (Name, Value, ValueType)
 * and one boolean attribute (UseDefault), plus a map of such records keyed by Name. Each getter
 * reads the inherited m_attributes dictionary first. If nothing is stored, it falls back to the
 * default declared in UEMObjectsSchema's static attributes, and it throws if the schema has no
 * entry either. Each setter raises a changing notification, stores the value, and then raises the
 * changed notifications inside a TransactionManager transaction when one exists. Both classes are
 * created through static ManufactureInstance methods, which can redirect creation to a subclass
 * found by reflection and call Reset on what they return.
 */
namespace UEM {
	using AomXmlAttributeAttribute = ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute;
	using PropertyArgs = ValroTro.Aom.Events.PropertyArgs;
	using Manager = ValroTro.Aom.Transactions.Manager;
	using Category = System.ComponentModel.CategoryAttribute;
	using System;
	using System.Collections.Generic;
	using System.Reflection;
	using System.Xml.Serialization;

	using ValroTro.Aom;
	using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using AomObject = ValroTro.Aom.Generic.AomObject;
	using ValroTro.Aom.Serialization.Attributes;
	using ValroTro.Aom.Generic;
	using ValroTro.Aom.Transactions;
	using ValroTro.Aom.Events;

using UEM;	

	
	/// <summary>
	/// Attribute values live in the base class's m_attributes dictionary under the SchemaName
	/// constants below. An absent entry means the schema default is in effect, not that the value
	/// is null.
	/// </summary>
	[Serializable]
	[AomXmlClass(FullyQualifiedName = "UEM.CustomGlobalSetting")]
public class CustomGlobalSetting : AomObject
	{

		/// <summary>
		/// ManufactureInstance builds the named type instead of this class only when
		/// SubClassAssembly is set and SubClassName is non-empty. Leaving either one null or empty
		/// keeps the base class.
		/// </summary>
		public static Assembly SubClassAssembly = null;
		public static string SubClassName = null;

		/// <summary>
		/// These constants are the keys into m_attributes and the property names passed to change
		/// notifications. The schema lookups use the qualified form instead, for example
		/// "UEM.CustomGlobalSetting.Name".
		/// </summary>
		public const string NameSchemaName = "Name";
		public const string ValueSchemaName = "Value";
		public const string ValueTypeSchemaName = "ValueType";
		public const string UseDefaultSchemaName = "UseDefault";

		/// <summary>
		/// The constructor is protected so outside code goes through ManufactureInstance, which
		/// performs the Reset call that a bare constructor skips.
		/// </summary>
		protected	CustomGlobalSetting()
		{
		}
		/// <summary>
		/// Holds the same text that the AomSchemaClassName override returns. The override returns
		/// its own literal, so assigning to this field does not change what the override reports.
		/// </summary>
		public static string AomStaticSchemaClassName = "UEM.CustomGlobalSetting";

		public static CustomGlobalSetting ManufactureInstance()
		{
			CustomGlobalSetting i = null;
			// On the subclass path, the named type must expose a ManufactureInstance callable with
			// no arguments. Its result must be a CustomGlobalSetting, because anything else
			// becomes null through the as cast.
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				System.Type t = SubClassAssembly.GetType(SubClassName);
				i = t.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as CustomGlobalSetting;
			}
			else
			{
				i = new CustomGlobalSetting();
			}
			// This check catches a subclass factory that returned null or an object not derived
			// from CustomGlobalSetting.
			if (i == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class CustomGlobalSetting");
			}
			// Reset runs after either creation path, including on the object a subclass factory
			// returned.
			i.Reset();
			return i;
		}

		[System.ComponentModel.Category("Aom Schema Definition")]
		public override String AomSchemaClassName
		{
			get
			{
				return("UEM.CustomGlobalSetting");
			}
		}
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override global::ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get
			{
				// Returns the shared schema whose Static.Attributes table supplies the defaults
				// that the property getters and setters fall back on.
				return(global::UEMObjects.Schema.UEMObjectsSchema.Definition);
			}
		}
		
		/// <summary>
		///  Gets or Sets the Name attribute of the CustomGlobalSetting instance. 
		/// <br></br>
		/// Description:
		/// <br></br>
		/// Name of the custom global setting
		/// </summary>
		[AomXmlAttribute]
		public System.String Name
		{
			// The lookup order is a stored value first, then the schema default, then an
			// exception. For example, a setting never assigned a Name reports Convert.ToString of
			// the schema default for UEM.CustomGlobalSetting.Name.
			get
			{
				object value;
				if (m_attributes.TryGetValue(NameSchemaName, out value))
				{
					return(System.Convert.ToString(value));
				}
				AomAttribute attribute;
				if (UEMObjects.Schema.UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.CustomGlobalSetting.Name", out attribute))
				{
					return(System.Convert.ToString(attribute.Default));
				}
				throw new System.ApplicationException("ERROR: The attribute 'UEM.CustomGlobalSetting.Name' is not defined in the static schema UEMObjects.Schema.UEMObjectsSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}
			
			// OnChanging runs before the store and outside the try block, so an exception from it
			// leaves m_attributes and the transaction manager untouched. Only the changed
			// notifications run inside the transaction.
			set
			{
				object oldValue;
				bool isDefault = false;
				// oldValue reports the previous state: the stored object with isDefault false, or
				// the schema default with isDefault true when nothing was stored. If neither
				// exists, TryGetValue leaves oldValue null and isDefault stays false.
				if (!m_attributes.TryGetValue(NameSchemaName, out oldValue))
				{
					AomAttribute attribute;
					if (UEMObjects.Schema.UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.CustomGlobalSetting.Name", out attribute))
					{
					oldValue = System.Convert.ToString(attribute.Default);
						isDefault = true;
					}
				}
				PropertyArgs args = new PropertyArgs(this, NameSchemaName, true, value, oldValue, isDefault);
				this.OnChanging(this, args);
				// The new value is written before the transaction begins, so the changed handlers
				// below already find it in m_attributes.
				m_attributes[NameSchemaName] = value;
				// Without a transaction manager the notifications still fire, but nothing is
				// committed, undone or rolled back.
				Manager tm = this.TransactionManager;
				try
				{
					if (tm != null)
					{
						tm.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Changed;
					this.OnChanged(this, args);
					this.OnPropertyChanged(NameSchemaName);
					if (tm != null)
					{
						tm.Commit();
					}
				}
				catch (System.Exception e)
				{
					// A business-rule violation from a changed handler is answered with Undo, and
					// any other exception with Rollback. Either way the exception is rethrown to
					// the caller.
					if (e is AomBusinessRuleViolationException)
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
					throw(e);
				}
			}
		}
		
		/// <summary>
		///  Gets or Sets the Value attribute of the CustomGlobalSetting instance. 
		/// <br></br>
		/// Description:
		/// <br></br>
		/// Value of the global setting
		/// </summary>
		[AomXmlAttribute]
		public System.String Value
		{
			// Uses the same stored-then-default-then-throw order as Name, against the
			// UEM.CustomGlobalSetting.Value schema entry.
			get
			{
				object value;
				if (m_attributes.TryGetValue(ValueSchemaName, out value))
				{
					return(System.Convert.ToString(value));
				}
				AomAttribute attribute;
				if (UEMObjects.Schema.UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.CustomGlobalSetting.Value", out attribute))
				{
					return(System.Convert.ToString(attribute.Default));
				}
				throw new System.ApplicationException("ERROR: The attribute 'UEM.CustomGlobalSetting.Value' is not defined in the static schema UEMObjects.Schema.UEMObjectsSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}
			
			// Follows the same notify, store and transact sequence as the Name setter, keyed by
			// ValueSchemaName.
			set
			{
				object oldValue;
				bool isDefault = false;
				if (!m_attributes.TryGetValue(ValueSchemaName, out oldValue))
				{
					AomAttribute attribute;
					if (UEMObjects.Schema.UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.CustomGlobalSetting.Value", out attribute))
					{
					oldValue = System.Convert.ToString(attribute.Default);
						isDefault = true;
					}
				}
				PropertyArgs args = new PropertyArgs(this, ValueSchemaName, true, value, oldValue, isDefault);
				this.OnChanging(this, args);
				m_attributes[ValueSchemaName] = value;
				Manager tm = this.TransactionManager;
				try
				{
					if (tm != null)
					{
						tm.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Changed;
					this.OnChanged(this, args);
					this.OnPropertyChanged(ValueSchemaName);
					if (tm != null)
					{
						tm.Commit();
					}
				}
				catch (System.Exception e)
				{
					if (e is AomBusinessRuleViolationException)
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
					throw(e);
				}
			}
		}
		
		/// <summary>
		///  Gets or Sets the ValueType attribute of the CustomGlobalSetting instance. 
		/// <br></br>
		/// Description:
		/// <br></br>
		/// Type of the value of global setting
		/// </summary>
		[AomXmlAttribute]
		public System.String ValueType
		{
			// Uses the same lookup order as Name, against the UEM.CustomGlobalSetting.ValueType
			// schema entry.
			get
			{
				object value;
				if (m_attributes.TryGetValue(ValueTypeSchemaName, out value))
				{
					return(System.Convert.ToString(value));
				}
				AomAttribute attribute;
				if (UEMObjects.Schema.UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.CustomGlobalSetting.ValueType", out attribute))
				{
					return(System.Convert.ToString(attribute.Default));
				}
				throw new System.ApplicationException("ERROR: The attribute 'UEM.CustomGlobalSetting.ValueType' is not defined in the static schema UEMObjects.Schema.UEMObjectsSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}
			
			// Follows the same sequence as the Name setter, keyed by ValueTypeSchemaName, with
			// Undo or Rollback chosen by exception type.
			set
			{
				object oldValue;
				bool isDefault = false;
				if (!m_attributes.TryGetValue(ValueTypeSchemaName, out oldValue))
				{
					AomAttribute attribute;
					if (UEMObjects.Schema.UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.CustomGlobalSetting.ValueType", out attribute))
					{
					oldValue = System.Convert.ToString(attribute.Default);
						isDefault = true;
					}
				}
				PropertyArgs args = new PropertyArgs(this, ValueTypeSchemaName, true, value, oldValue, isDefault);
				this.OnChanging(this, args);
				m_attributes[ValueTypeSchemaName] = value;
				Manager tm = this.TransactionManager;
				try
				{
					if (tm != null)
					{
						tm.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Changed;
					this.OnChanged(this, args);
					this.OnPropertyChanged(ValueTypeSchemaName);
					if (tm != null)
					{
						tm.Commit();
					}
				}
				catch (System.Exception e)
				{
					if (e is AomBusinessRuleViolationException)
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
					throw(e);
				}
			}
		}
		
		/// <summary>
		///  Gets or Sets the UseDefault attribute of the CustomGlobalSetting instance. 
		/// <br></br>
		/// Description:
		/// <br></br>
		/// Use the default value of the custom global setting
		/// </summary>
		[AomXmlAttribute]
		public System.Boolean UseDefault
		{
			// Stored values go through Convert.ToBoolean, so a stored string such as "True" or
			// "false" converts, while any other string throws FormatException.
			get
			{
				object value;
				if (m_attributes.TryGetValue(UseDefaultSchemaName, out value))
				{
					return(System.Convert.ToBoolean(value));
				}
				AomAttribute attribute;
				if (UEMObjects.Schema.UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.CustomGlobalSetting.UseDefault", out attribute))
				{
					return(System.Convert.ToBoolean(attribute.Default));
				}
				throw new System.ApplicationException("ERROR: The attribute 'UEM.CustomGlobalSetting.UseDefault' is not defined in the static schema UEMObjects.Schema.UEMObjectsSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}
			
			set
			{
				object oldValue;
				bool isDefault = false;
				if (!m_attributes.TryGetValue(UseDefaultSchemaName, out oldValue))
				{
					AomAttribute attribute;
					if (UEMObjects.Schema.UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.CustomGlobalSetting.UseDefault", out attribute))
					{
					// Unlike the string attributes, the schema default is converted with
					// Convert.ToBoolean here. A default-based oldValue is therefore a boxed bool,
					// matching what this setter stores.
					oldValue = System.Convert.ToBoolean(attribute.Default);
						isDefault = true;
					}
				}
				PropertyArgs args = new PropertyArgs(this, UseDefaultSchemaName, true, value, oldValue, isDefault);
				this.OnChanging(this, args);
				m_attributes[UseDefaultSchemaName] = value;
				Manager tm = this.TransactionManager;
				try
				{
					if (tm != null)
					{
						tm.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Changed;
					this.OnChanged(this, args);
					this.OnPropertyChanged(UseDefaultSchemaName);
					if (tm != null)
					{
						tm.Commit();
					}
				}
				catch (System.Exception e)
				{
					if (e is AomBusinessRuleViolationException)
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
					throw(e);
				}
			}
		}
		/// <summary>
		/// Returns the serialized XML supplied by the base class's Xml property, not a short label.
		/// </summary>
		public override string ToString()
		{
			return(this.Xml);
		}
	}

	/// <summary>
	/// A map of CustomGlobalSetting entries keyed by each entry's Name attribute.
	/// ManufactureInstance attaches an AomArray view to it.
	/// </summary>
	[Serializable]
	[AomXmlClass(FullyQualifiedName="UEM.CustomGlobalSettingCollection")]
public class CustomGlobalSettingCollection : AomMap<string, CustomGlobalSetting>
	{

		public static Assembly SubClassAssembly = null;
		public static string SubClassName = null;

		public static string AomStaticSchemaClassName = "UEM.CustomGlobalSettingCollection";
		
		/// <summary>
		/// This is the template for generated keys, and NextKey replaces its asterisk with
		/// NamingServiceCounter.
		/// </summary>
		public static string NamingServicePattern = "New Item (*)";
		/// <summary>
		/// Holds the next number for generated keys. ResetNamingServiceCounter sets it to 1, and
		/// NextKey advances it once per collision and once per returned key.
		/// </summary>
		protected	
		ulong NamingServiceCounter;
		/// <summary>
		/// The protected constructor uses the base's default comparer. ManufactureInstance instead
		/// uses the public constructor with a case-insensitive comparer.
		/// </summary>
		protected CustomGlobalSettingCollection() : base()
		{
			base.SetKey("Name");
		}

		/// <summary>
		/// Setting a key writes Name through its property setter, so the change notifications and
		/// transaction handling of CustomGlobalSetting.Name apply. The cast throws if o is not a
		/// CustomGlobalSetting.
		/// </summary>
		protected override void SetKeyProperty(global::ValroTro.Aom.AomObjectBase o, object value)
		{
			((CustomGlobalSetting) o).Name = (string) value;
		}
		protected override object GetKeyProperty(global::ValroTro.Aom.AomObjectBase o)
		{
			return ((CustomGlobalSetting) o).Name;
		}

		/// <summary>
		/// New elements come from CustomGlobalSetting.ManufactureInstance, so subclass redirection
		/// and Reset apply to them as well.
		/// </summary>
		protected override AomObjectBase ManufactureElementInstance()
		{
			return CustomGlobalSetting.ManufactureInstance();
		}

		public CustomGlobalSettingCollection(IEqualityComparer<string> theComparer) : base(theComparer)
		{
			base.SetKey("Name");
		}
		/// <summary>
		/// The subclass path passes one argument, false, so the subclass must expose a
		/// ManufactureInstance that accepts a single bool. The default map compares keys with
		/// StringComparer.InvariantCultureIgnoreCase, so "Timeout" and "timeout" are the same key.
		/// </summary>
		public static CustomGlobalSettingCollection ManufactureInstance()
		{
			CustomGlobalSettingCollection i = null;
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				System.Type t = SubClassAssembly.GetType(SubClassName);
				i = t.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null,
					new object [] {false}) as CustomGlobalSettingCollection;
			}
			else
			{
				i = new CustomGlobalSettingCollection(StringComparer.InvariantCultureIgnoreCase);
			}
			if (i == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class CustomGlobalSettingCollection");
			}
			// Reset runs before ArrayView is assigned. After that, a freshly manufactured AomArray
			// becomes the view on either creation path.
			i.Reset();
			AomArray<CustomGlobalSetting> a = AomArray<CustomGlobalSetting>.ManufactureInstance(true);
			i.ArrayView = a;
			return i;
		}

		[System.ComponentModel.Category("Aom Schema Definition")]
		public override String AomSchemaClassName
		{
			get
			{
				return("UEM.CustomGlobalSettingCollection");
			}
		}
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override global::ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get
			{
				return(global::UEMObjects.Schema.UEMObjectsSchema.Definition);
			}
		}

		protected override void ResetNamingServiceCounter()
		{
			this.NamingServiceCounter = 1;
		}

		/// <summary>
		/// With the counter at 1, the value ResetNamingServiceCounter sets, the first candidate is
		/// "New Item (1)", and if it is free the method returns it and the counter becomes 2. Each
		/// collision asks AomMapNamingServiceString.Next for another candidate and bumps the
		/// counter, so the counter counts collisions as well as returned keys.
		/// </summary>
		protected override string NextKey()
		{
			string key = NamingServicePattern;
			key = key.Replace("*", this.NamingServiceCounter.ToString());
			while (m_collection.ContainsKey(key))
			{
				key = AomMapNamingServiceString.Next(key, NamingServicePattern);
				this.NamingServiceCounter++;
			}
			this.NamingServiceCounter++;
			return key;
		}
		public override string ToString()
		{
			return(this.Xml);
		}
	}
}
