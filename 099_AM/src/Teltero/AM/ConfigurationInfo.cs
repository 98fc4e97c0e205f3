/*
 * Holds a configuration record whose Name, UniqueIdentifer, Version, Notes and RevisionLevel
 * values live in the inherited m_attributes dictionary under the SchemaName constants. A getter
 * falls back to defaults from AMSchema.Definition.Static when a key is absent. Instances come from
 * ManufactureInstance, which can hand construction to a subclass named through the static
 * SubClassAssembly and SubClassName fields and resets the result before returning it. Each setter
 * reads the old or default value, raises OnChanging, stores the new value, then raises OnChanged
 * and OnPropertyChanged inside a transaction of the object's TransactionManager when one is
 * present.
 */
using System;
using System.Reflection;
using System.Text.RegularExpressions;
using System.ComponentModel;

using Common.Auditing;

using ValroTro.Aom;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Events;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;

using Action = ValroTro.Aom.Events.Action;

namespace Teltero.AM
{
	/// <summary>
	/// The schema lookups below spell out each "AM.ConfigurationInfo.*" key in full, so renaming
	/// this schema class means editing every such literal as well as AomStaticSchemaClassName.
	/// </summary>
	[Serializable]
	[AomXmlClass(FullyQualifiedName = "AM.ConfigurationInfo")]
	public class ConfigurationInfo : AomObject
	{
		#region Constructors & Initializers


		/// <summary>
		/// These are static and shared by all callers: once both are set, with a non-empty
		/// SubClassName, every ManufactureInstance call in the process builds that named type
		/// instead.
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly = null;
		public static string SubClassName = null;

		/// <summary>
		/// Constructor - protected for use by ManufactureInstance
		/// </summary>
		protected ConfigurationInfo()
			: base()
		{
		}


		/// <summary>
		/// Method to manufacture an object after resetting it to new instance state
		/// </summary>
		/// <returns>A new object instance after resetting it to new instance state</returns>
		public static ConfigurationInfo ManufactureInstance()
		{
			// The subclass path calls a method named ManufactureInstance on the named type by
			// reflection with no arguments. The result is cast with as, so an object that is not a
			// ConfigurationInfo becomes null and is reported by the exception below.
			ConfigurationInfo theReturnObject = null;
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				Type objectType = SubClassAssembly.GetType(SubClassName);
				theReturnObject = objectType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as ConfigurationInfo;
			}
			else
			{
				theReturnObject = new ConfigurationInfo();
			}

			if (theReturnObject == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class " + "ConfigurationInfo");
			}

			// Reset runs on both paths, so even an instance supplied by a subclass factory is
			// reset here before the caller receives it.
			theReturnObject.Reset();

			return theReturnObject;
		}


		#endregion

		#region Schema Code


		/// <summary>
		/// Reads the public static AomStaticSchemaClassName, so reassigning that field changes this
		/// value for every instance at once.
		/// </summary>
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				return ConfigurationInfo.AomStaticSchemaClassName;
			}
		}

		[Category("Aom Schema Definition")]
		public override Definition AomSchemaDefinition
		{
			get
			{
				// The three classes shown here all return this same AMSchema.Definition, and the
				// getters read attribute defaults from its Static part.
				return AMSchema.Definition;
			}
		}


		public static string AomStaticSchemaClassName = "AM.ConfigurationInfo";


		#endregion

		#region AomAttribute Implementations: Properties

		[AomXmlAttribute]
		public string Name
		{
			set
			{
				// The pattern is not anchored, so IsMatch passes when a single ASCII letter or
				// digit appears anywhere. For example, "my-config" is accepted, while "--" or an
				// empty string is rejected. A null value makes Regex.IsMatch throw
				// ArgumentNullException before any state changes.
				Regex regex = new Regex("[A-Za-z0-9]+", RegexOptions.None);
				if (!regex.IsMatch(value))
				{
					throw new AomRegExpOutOfRangeException(this, NameSchemaName, value);
				}

				// If Name was never set, the old value passed on is the schema default, with
				// value_isDefault true. If the schema lacks the attribute too, value_old stays
				// null and value_isDefault false.
				object value_old;
				bool value_isDefault = false;
				if (!m_attributes.TryGetValue(NameSchemaName, out value_old))
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ConfigurationInfo.Name", out attribute))
					{
						value_old = Convert.ToString(attribute.Default);
						value_isDefault = true;
					}
				}

				PropertyArgs args = new PropertyArgs(this, NameSchemaName, true, value, value_old, value_isDefault);

				// OnChanging runs before the store, so an exception from it leaves m_attributes
				// untouched and starts no transaction.
				this.OnChanging(this, args);

				// The value is written before the transaction begins. The catch block below does
				// not put value_old back itself, so any restore on failure is left to the
				// manager's Undo or Rollback.
				m_attributes[NameSchemaName] = value;

				Manager theManager = this.TransactionManager;
				try
				{
					// With no TransactionManager the events still fire, but nothing is begun,
					// committed or rolled back.
					if (theManager != null) theManager.BeginTransaction();

					args.Type = Action.Set;

					this.OnChanged(this, args);

					this.OnPropertyChanged(NameSchemaName);

					if (theManager != null) theManager.Commit();
				}
				catch (Exception ex)
				{
					// A business rule violation leads to Undo, and any other exception leads to
					// Rollback. Either way the exception is rethrown to the caller.
					if (ex is AomBusinessRuleViolationException)
					{
						if (theManager != null) theManager.Undo();
					}
					else
					{
						if (theManager != null) theManager.Rollback();
					}
					throw ex;
				}
			}
			get
			{
				// This getter never writes: a missing value yields the schema default on each
				// read, and a missing schema entry throws ApplicationException.
				object value;
				if (m_attributes.TryGetValue(NameSchemaName, out value))
				{
					return Convert.ToString(value);
				}
				else
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ConfigurationInfo.Name", out attribute))
					{
						return Convert.ToString(attribute.Default);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.ConfigurationInfo.Name' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
		}
		public const string NameSchemaName = "Name";


		[AomXmlAttribute]
		public string UniqueIdentifer
		{
			set
			{
				string guidValue;
				// The stored value is the string GUID.CreateGUIDStringFromString produces from the
				// input, not the input itself. That converted string is also what the change
				// arguments report as the new value.
				GUID.CreateGUIDStringFromString(value, out guidValue);

				object value_old;
				bool value_isDefault = false;
				if (!m_attributes.TryGetValue(UniqueIdentiferSchemaName, out value_old))
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ConfigurationInfo.UniqueIdentifer", out attribute))
					{
						// Unlike the other properties, this default is used as the old value
						// without conversion to a string.
						value_old = attribute.Default;
						value_isDefault = true;
					}
				}

				PropertyArgs args = new PropertyArgs(this, UniqueIdentiferSchemaName, true, guidValue, value_old, value_isDefault);

				this.OnChanging(this, args);

				m_attributes[UniqueIdentiferSchemaName] = guidValue;

				Manager theManager = this.TransactionManager;
				try
				{
					if (theManager != null) theManager.BeginTransaction();

					args.Type = Action.Set;

					this.OnChanged(this, args);

					this.OnPropertyChanged(UniqueIdentiferSchemaName);

					if (theManager != null) theManager.Commit();
				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						if (theManager != null) theManager.Undo();
					}
					else
					{
						if (theManager != null) theManager.Rollback();
					}
					throw ex;
				}
			}
			get
			{
				object value;
				if (m_attributes.TryGetValue(UniqueIdentiferSchemaName, out value))
				{
					return (string)value;
				}
				else
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ConfigurationInfo.UniqueIdentifer", out attribute))
					{
						string guidValue;
						GUID.CreateGUIDStringFromString(attribute.Default, out guidValue);
						// Unlike the other getters, this one caches the converted default into
						// m_attributes on first read, without OnChanging or OnChanged events, so
						// later reads take the branch above.
						m_attributes[UniqueIdentiferSchemaName] = guidValue;
						return guidValue;
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.ConfigurationInfo.UniqueIdentifer' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
		}
		public const string UniqueIdentiferSchemaName = "UniqueIdentifer";


		[AomXmlAttribute]
		public int Version
		{
			set
			{
				object value_old;
				bool value_isDefault = false;
				if (!m_attributes.TryGetValue(VersionSchemaName, out value_old))
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ConfigurationInfo.Version", out attribute))
					{
						// Convert.ToInt32 turns a default held as the string "3" into 3, and
						// throws FormatException for a non-numeric string.
						value_old = Convert.ToInt32(attribute.Default);
						value_isDefault = true;
					}
				}

				PropertyArgs args = new PropertyArgs(this, VersionSchemaName, true, value, value_old, value_isDefault);

				this.OnChanging(this, args);

				m_attributes[VersionSchemaName] = value;

				Manager theManager = this.TransactionManager;
				try
				{
					if (theManager != null) theManager.BeginTransaction();

					args.Type = Action.Set;

					this.OnChanged(this, args);

					this.OnPropertyChanged(VersionSchemaName);

					if (theManager != null) theManager.Commit();
				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						if (theManager != null) theManager.Undo();
					}
					else
					{
						if (theManager != null) theManager.Rollback();
					}
					throw ex;
				}
			}
			get
			{
				object value;
				if (m_attributes.TryGetValue(VersionSchemaName, out value))
				{
					// Any convertible stored value is turned back into an int here; a long or
					// numeric string works, while one outside the Int32 range throws
					// OverflowException.
					return Convert.ToInt32(value);
				}
				else
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ConfigurationInfo.Version", out attribute))
					{
						return Convert.ToInt32(attribute.Default);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.ConfigurationInfo.Version' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
		}
		public const string VersionSchemaName = "Version";


		[AomXmlAttribute]
		public string Notes
		{
			set
			{
				// Notes has no validation, unlike Name, so null and empty strings are stored as
				// given.
				object value_old;
				bool value_isDefault = false;
				if (!m_attributes.TryGetValue(NotesSchemaName, out value_old))
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ConfigurationInfo.Notes", out attribute))
					{
						value_old = Convert.ToString(attribute.Default);
						value_isDefault = true;
					}
				}

				PropertyArgs args = new PropertyArgs(this, NotesSchemaName, true, value, value_old, value_isDefault);

				this.OnChanging(this, args);

				m_attributes[NotesSchemaName] = value;

				Manager theManager = this.TransactionManager;
				try
				{
					if (theManager != null) theManager.BeginTransaction();

					args.Type = Action.Set;

					this.OnChanged(this, args);

					this.OnPropertyChanged(NotesSchemaName);

					if (theManager != null) theManager.Commit();
				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						if (theManager != null) theManager.Undo();
					}
					else
					{
						if (theManager != null) theManager.Rollback();
					}
					throw ex;
				}
			}
			get
			{
				object value;
				if (m_attributes.TryGetValue(NotesSchemaName, out value))
				{
					// A stored null comes back as an empty string, because Convert.ToString
					// returns String.Empty for a null object.
					return Convert.ToString(value);
				}
				else
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ConfigurationInfo.Notes", out attribute))
					{
						return Convert.ToString(attribute.Default);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.ConfigurationInfo.Notes' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
		}
		public const string NotesSchemaName = "Notes";


		[AomXmlAttribute]
		public int RevisionLevel
		{
			set
			{
				// There is no range check, so zero and negative revision levels are stored and
				// reported as given.
				object value_old;
				bool value_isDefault = false;
				if (!m_attributes.TryGetValue(RevisionLevelSchemaName, out value_old))
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ConfigurationInfo.RevisionLevel", out attribute))
					{
						value_old = Convert.ToInt32(attribute.Default);
						value_isDefault = true;
					}
				}

				PropertyArgs args = new PropertyArgs(this, RevisionLevelSchemaName, true, value, value_old, value_isDefault);

				this.OnChanging(this, args);

				m_attributes[RevisionLevelSchemaName] = value;

				Manager theManager = this.TransactionManager;
				try
				{
					if (theManager != null) theManager.BeginTransaction();

					args.Type = Action.Set;

					this.OnChanged(this, args);

					this.OnPropertyChanged(RevisionLevelSchemaName);

					if (theManager != null) theManager.Commit();
				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						if (theManager != null) theManager.Undo();
					}
					else
					{
						if (theManager != null) theManager.Rollback();
					}
					throw ex;
				}
			}
			get
			{
				object value;
				if (m_attributes.TryGetValue(RevisionLevelSchemaName, out value))
				{
					return Convert.ToInt32(value);
				}
				else
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ConfigurationInfo.RevisionLevel", out attribute))
					{
						return Convert.ToInt32(attribute.Default);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.ConfigurationInfo.RevisionLevel' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
		}
		public const string RevisionLevelSchemaName = "RevisionLevel";

		#endregion

		#region Basic Methods

		/// <summary>
		/// Returns the inherited Xml text, so string conversion and logging show the object's Xml
		/// form rather than the type name.
		/// </summary>
		public override string ToString()
		{
			return Xml;
		}

		#endregion
	}
}
