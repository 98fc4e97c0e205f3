/*
 * Holds three boolean termination-trigger flags as a schema-backed AomObject, used as the Triggers
 * child of ApplicationTerminationSettings. Each flag is stored in the inherited m_attributes
 * dictionary under its schema name, and a flag that was never set reads as the default declared in
 * AMSchema's static definition. Objects are created through ManufactureInstance, which can
 * substitute a configured subclass via reflection and resets each new object. Each setter raises
 * OnChanging, stores the value, then raises OnChanged and OnPropertyChanged inside a transaction
 * of the object's TransactionManager when one is present.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

using ValroTro.Aom;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Events;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;

namespace Seldavo.AM
{
	/// <summary>
	/// AM.ApplicationTerminationTriggers
	/// </summary>
	[Serializable]
	[AomXmlClassAttribute(FullyQualifiedName = "AM.ApplicationTerminationTriggers")]
	public class ApplicationTerminationTriggers : AomObject
	{
		#region Member Vars

		/// <summary>
		/// The .Net assembly a sub class is contained inside.
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly;
		/// <summary>
		/// The fully qualified name for the sub class of ApplicationTerminationTriggers
		/// to use
		/// </summary>
		public static string SubClassName;
		/// <summary>
		/// These are the dictionary keys; the static schema keys prefix them with
		/// "AM.ApplicationTerminationTriggers.".
		/// </summary>
		public const string TerminateOnConfigurationChangeSchemaName = "TerminateOnConfigurationChange";
		public const string TerminateOnComputerIPAddressChangedSchemaName = "TerminateOnComputerIPAddressChanged";
		public const string TerminateOnConnectingDeviceChangedSchemaName = "TerminateOnConnectingDeviceChanged";
		#endregion
		#region Constructors

		/// <summary>
		/// Protected constructor for ApplicationTerminationTriggers. Hidden to make sure that derived classes
		/// are created by the ManufactureInstance() method
		/// </summary>
		protected ApplicationTerminationTriggers() {}
		/// <summary>
		/// Creates an appropriate instance of ApplicationTerminationTriggers - you should call this method instead of using the
		/// new keyword to create your object.  This will allow derived classes to be created if required. 
		/// </summary>
		public static ApplicationTerminationTriggers ManufactureInstance()
		{
			ApplicationTerminationTriggers ret = null;

			// The reflection path needs both SubClassAssembly and a non-empty SubClassName;
			// otherwise the base class is built directly.
			if((SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0))
			{
				System.Type objType = SubClassAssembly.GetType(SubClassName);
				// Invokes the subclass's static ManufactureInstance without arguments; the 'as'
				// cast yields null for any result that is not an ApplicationTerminationTriggers.
				ret = objType.InvokeMember("ManufactureInstance",
					System.Reflection.BindingFlags.InvokeMethod,
					null,
					null,
					null) as ApplicationTerminationTriggers;
			}
			else
			{
				ret = new ApplicationTerminationTriggers();
			}

			// Catches a wrong-typed or null result and reports it as AomApplicationException.
			if(ret == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class ApplicationTerminationTriggers");
			}

			// Runs on the result of either branch before the object is returned.
			ret.Reset();

			return ret;
		}
		#endregion

		#region Methods
		#endregion
		#region SubClassing / Schema Retrieval
		/// <summary>
		/// A static copy of the schema class name, usable without an instance.
		/// </summary>
		public static string AomStaticSchemaClassName = "AM.ApplicationTerminationTriggers";

		/// <summary>
		/// Returns the name of the class in the schema this AOM object has been created
		/// against.
		/// </summary>
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get{ return "AM.ApplicationTerminationTriggers"; }
		}

		/// <summary>
		/// Retrieves the schema definition associated with this object from
		/// AMSchema
		/// </summary>
		[Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			// Every instance returns the same AMSchema.Definition.
			get{ return AMSchema.Definition; }
		}

		#endregion
		#region Attribute Property: TerminateOnConfigurationChange
		[AomXmlAttribute]
		public bool TerminateOnConfigurationChange
		{
			get
			{
				object value;
				// A stored value wins over the schema default: an explicit false stored here is
				// returned even if the schema default is true.
				if (m_attributes.TryGetValue(TerminateOnConfigurationChangeSchemaName, out value))
				{
					return Convert.ToBoolean(value);
				}
				else
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.ApplicationTerminationTriggers.TerminateOnConfigurationChange", out attribute))
					{
						return Convert.ToBoolean(attribute.Default);
					}
					else
					{
						// Thrown only when neither m_attributes nor the static schema holds this
						// attribute.
						throw new ApplicationException(@"ERROR: The attribute 'AM.ApplicationTerminationTriggers.TerminateOnConfigurationChange' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{
				object oldValue;
				bool oldValueIsDefault = false;
				// When nothing is stored, the schema default is reported as the old value with
				// oldValueIsDefault set; a stored value is reported as it is, with the flag false.
				if (!m_attributes.TryGetValue(TerminateOnConfigurationChangeSchemaName, out oldValue))
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.ApplicationTerminationTriggers.TerminateOnConfigurationChange", out attribute))
					{
						oldValue = Convert.ToBoolean(attribute.Default);
						oldValueIsDefault = true;
					}
				}
				PropertyArgs args = new PropertyArgs(this, TerminateOnConfigurationChangeSchemaName, true, value, oldValue, oldValueIsDefault);
				// Handlers still see the old value in the dictionary; if one throws, the
				// assignment never happens.
				OnChanging(this, args);
				m_attributes[TerminateOnConfigurationChangeSchemaName] = value;

				Manager transaction = this.TransactionManager;
				try
				{
					if (transaction != null)
						transaction.BeginTransaction();
					args.Type = ValroTro.Aom.Events.Action.Updated;
					OnChanged(this, args);
					OnPropertyChanged(TerminateOnConfigurationChangeSchemaName);
					if (transaction != null)
						transaction.Commit();
				}
				catch(Exception exception)
				{
					// Business-rule violations are undone and other failures rolled back, then the
					// same exception is rethrown; with no TransactionManager only the rethrow
					// happens.
					if (exception is AomBusinessRuleViolationException)
					{
						if(transaction != null)
							transaction.Undo();
					}
					else
					{
						if(transaction != null)
							transaction.Rollback();
					}
					throw(exception);
				}
			}
		}
		#endregion
		#region Attribute Property: TerminateOnComputerIPAddressChanged
		/// <summary>
		/// Uses the same read, default and change pattern as TerminateOnConfigurationChange, keyed
		/// by TerminateOnComputerIPAddressChangedSchemaName.
		/// </summary>
		[AomXmlAttribute]
		public bool TerminateOnComputerIPAddressChanged
		{
			get
			{
				object value;
				if (m_attributes.TryGetValue(TerminateOnComputerIPAddressChangedSchemaName, out value))
				{
					return Convert.ToBoolean(value);
				}
				else
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.ApplicationTerminationTriggers.TerminateOnComputerIPAddressChanged", out attribute))
					{
						return Convert.ToBoolean(attribute.Default);
					}
					else
					{
						throw new ApplicationException(@"ERROR: The attribute 'AM.ApplicationTerminationTriggers.TerminateOnComputerIPAddressChanged' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{
				object oldValue;
				bool oldValueIsDefault = false;
				if (!m_attributes.TryGetValue(TerminateOnComputerIPAddressChangedSchemaName, out oldValue))
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.ApplicationTerminationTriggers.TerminateOnComputerIPAddressChanged", out attribute))
					{
						oldValue = Convert.ToBoolean(attribute.Default);
						oldValueIsDefault = true;
					}
				}
				PropertyArgs args = new PropertyArgs(this, TerminateOnComputerIPAddressChangedSchemaName, true, value, oldValue, oldValueIsDefault);
				OnChanging(this, args);
				// Setting the same value again still overwrites the entry and raises OnChanging,
				// OnChanged and OnPropertyChanged, because no equality check skips them.
				m_attributes[TerminateOnComputerIPAddressChangedSchemaName] = value;

				Manager transaction = this.TransactionManager;
				try
				{
					if (transaction != null)
						transaction.BeginTransaction();
					args.Type = ValroTro.Aom.Events.Action.Updated;
					OnChanged(this, args);
					OnPropertyChanged(TerminateOnComputerIPAddressChangedSchemaName);
					if (transaction != null)
						transaction.Commit();
				}
				catch(Exception exception)
				{
					if (exception is AomBusinessRuleViolationException)
					{
						if(transaction != null)
							transaction.Undo();
					}
					else
					{
						if(transaction != null)
							transaction.Rollback();
					}
					throw(exception);
				}
			}
		}
		#endregion
		#region Attribute Property: TerminateOnConnectingDeviceChanged
		/// <summary>
		/// The third flag follows the same pattern; none of the three flag setters checks the
		/// value.
		/// </summary>
		[AomXmlAttribute]
		public bool TerminateOnConnectingDeviceChanged
		{
			get
			{
				object value;
				if (m_attributes.TryGetValue(TerminateOnConnectingDeviceChangedSchemaName, out value))
				{
					return Convert.ToBoolean(value);
				}
				else
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.ApplicationTerminationTriggers.TerminateOnConnectingDeviceChanged", out attribute))
					{
						return Convert.ToBoolean(attribute.Default);
					}
					else
					{
						throw new ApplicationException(@"ERROR: The attribute 'AM.ApplicationTerminationTriggers.TerminateOnConnectingDeviceChanged' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{
				object oldValue;
				bool oldValueIsDefault = false;
				if (!m_attributes.TryGetValue(TerminateOnConnectingDeviceChangedSchemaName, out oldValue))
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.ApplicationTerminationTriggers.TerminateOnConnectingDeviceChanged", out attribute))
					{
						oldValue = Convert.ToBoolean(attribute.Default);
						oldValueIsDefault = true;
					}
				}
				PropertyArgs args = new PropertyArgs(this, TerminateOnConnectingDeviceChangedSchemaName, true, value, oldValue, oldValueIsDefault);
				OnChanging(this, args);
				// After the first set this key exists in m_attributes, so later reads no longer
				// consult the schema default.
				m_attributes[TerminateOnConnectingDeviceChangedSchemaName] = value;

				Manager transaction = this.TransactionManager;
				try
				{
					if (transaction != null)
						transaction.BeginTransaction();
					args.Type = ValroTro.Aom.Events.Action.Updated;
					OnChanged(this, args);
					OnPropertyChanged(TerminateOnConnectingDeviceChangedSchemaName);
					if (transaction != null)
						transaction.Commit();
				}
				catch(Exception exception)
				{
					if (exception is AomBusinessRuleViolationException)
					{
						if(transaction != null)
							transaction.Undo();
					}
					else
					{
						if(transaction != null)
							transaction.Rollback();
					}
					throw(exception);
				}
			}
		}
		#endregion
		#region Property Overrides
		/// <summary>
		/// Returns the XML representation of this object
		/// </summary>
		/// <returns>XML representation of this object</returns>
		public override string ToString()
		{
			// Returns the XML produced by the base class.
			return base.Xml;
		}
		#endregion
	}
}
