/*
 * Holds one set of application-termination settings as a schema-backed AomObject. The five scalar
 * values live in the inherited m_attributes dictionary under their schema names, and one child
 * ApplicationTerminationTriggers object lives in m_objects. Instances come from
 * ManufactureInstance, which can build a configured subclass through reflection and resets each
 * new object. Getters return the stored value or, when none is stored, the default declared in
 * AMSchema's static definition. Setters raise OnChanging before storing, then raise OnChanged and
 * OnPropertyChanged inside a transaction of the object's TransactionManager when one exists,
 * undoing or rolling it back and rethrowing on failure.
 */
using System;
using System.Collections.Generic;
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
	/// AM.ApplicationTerminationSettings
	/// </summary>
	[Serializable]
	[AomXmlClassAttribute(FullyQualifiedName = "AM.ApplicationTerminationSettings")]
	public class ApplicationTerminationSettings : AomObject
	{
		#region Member Vars

		/// <summary>
		/// The .Net assembly a sub class is contained inside.
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly;
		/// <summary>
		/// The fully qualified name for the sub class of ApplicationTerminationSettings
		/// to use
		/// </summary>
		public static string SubClassName;
		/// <summary>
		/// These are the keys into m_attributes and m_objects, and the part after the class name in
		/// static schema keys such as "AM.ApplicationTerminationSettings.Enabled".
		/// </summary>
		public const string EnabledSchemaName = "Enabled";
		public const string DisplayInitialWarningMessageSchemaName = "DisplayInitialWarningMessage";
		public const string CloseApplicationSchemaName = "CloseApplication";
		public const string TerminateApplicationSchemaName = "TerminateApplication";
		public const string WaitTimeSchemaName = "WaitTime";
		public const string TriggersSchemaName = "Triggers";
		#endregion
		#region Constructors

		/// <summary>
		/// Protected constructor for ApplicationTerminationSettings. Hidden to make sure that derived classes
		/// are created by the ManufactureInstance() method
		/// </summary>
		protected ApplicationTerminationSettings() {}
		/// <summary>
		/// Creates an appropriate instance of ApplicationTerminationSettings - you should call this method instead of using the
		/// new keyword to create your object.  This will allow derived classes to be created if required. 
		/// </summary>
		public static ApplicationTerminationSettings ManufactureInstance()
		{
			ApplicationTerminationSettings ret = null;

			// A subclass is used only when the assembly is set and the type name is non-empty;
			// setting just one of them falls through to the base class.
			if((SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0))
			{
				System.Type objType = SubClassAssembly.GetType(SubClassName);
				// Calls the subclass's own static ManufactureInstance with no arguments; the 'as'
				// cast turns any result that is not an ApplicationTerminationSettings into null,
				// which the check below reports.
				ret = objType.InvokeMember("ManufactureInstance",
					System.Reflection.BindingFlags.InvokeMethod,
					null,
					null,
					null) as ApplicationTerminationSettings;
			}
			else
			{
				// Allowed here because the protected constructor is reachable from inside the
				// class.
				ret = new ApplicationTerminationSettings();
			}

			// Covers a reflection result of the wrong type or a null return, reported as
			// AomApplicationException instead of a null being handed out.
			if(ret == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class ApplicationTerminationSettings");
			}

			ret.Reset();

			return ret;
		}
		#endregion

		#region Methods
		#endregion
		#region SubClassing / Schema Retrieval
		/// <summary>
		/// Has the same text as AomSchemaClassName but can be read without an instance; it is a
		/// mutable static field, so assigning it does not change what the override returns.
		/// </summary>
		public static string AomStaticSchemaClassName = "AM.ApplicationTerminationSettings";

		/// <summary>
		/// Returns the name of the class in the schema this AOM object has been created
		/// against.
		/// </summary>
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get{ return "AM.ApplicationTerminationSettings"; }
		}

		/// <summary>
		/// Retrieves the schema definition associated with this object from
		/// AMSchema
		/// </summary>
		[Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get{ return AMSchema.Definition; }
		}

		#endregion
		#region Attribute Property: Enabled
		[AomXmlAttribute]
		public bool Enabled
		{
			get
			{
				object value;
				// A value found in the dictionary goes through Convert.ToBoolean, so any
				// convertible object stored there works; one that cannot convert makes Convert
				// throw.
				if (m_attributes.TryGetValue(EnabledSchemaName, out value))
				{
					return Convert.ToBoolean(value);
				}
				else
				{
					AomAttribute attribute;
					// With nothing stored, the getter falls back to the schema default. Example:
					// on a fresh object whose schema default is false, Enabled reads false and no
					// entry is added to m_attributes.
					if (AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.ApplicationTerminationSettings.Enabled", out attribute))
					{
						return Convert.ToBoolean(attribute.Default);
					}
					else
					{
						// Reached only when the attribute has neither a stored value nor a schema
						// entry.
						throw new ApplicationException(@"ERROR: The attribute 'AM.ApplicationTerminationSettings.Enabled' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{
				object oldValue;
				// oldValueIsDefault tells handlers the previous value came from the schema, not
				// from m_attributes; if the schema has no entry either, oldValue stays null and
				// the flag stays false.
				bool oldValueIsDefault = false;
				if (!m_attributes.TryGetValue(EnabledSchemaName, out oldValue))
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.ApplicationTerminationSettings.Enabled", out attribute))
					{
						oldValue = Convert.ToBoolean(attribute.Default);
						oldValueIsDefault = true;
					}
				}
				PropertyArgs args = new PropertyArgs(this, EnabledSchemaName, true, value, oldValue, oldValueIsDefault);
				// Raised before the store, so a handler that throws here stops the assignment,
				// leaving m_attributes unchanged and no transaction begun.
				OnChanging(this, args);
				// The indexer adds the key on the first set and overwrites it afterwards; after
				// that, reads no longer consult the schema default.
				m_attributes[EnabledSchemaName] = value;

				// Without a TransactionManager the change events still fire, just with no begin,
				// commit, undo or rollback around them.
				Manager transaction = this.TransactionManager;
				try
				{
					if (transaction != null)
						transaction.BeginTransaction();
					// args is reused from OnChanging and marked Updated before it is passed to
					// OnChanged.
					args.Type = ValroTro.Aom.Events.Action.Updated;
					OnChanged(this, args);
					OnPropertyChanged(EnabledSchemaName);
					if (transaction != null)
						transaction.Commit();
				}
				catch(Exception exception)
				{
					// A business-rule violation raised during the change notifications leads to
					// Undo and any other exception to Rollback, each only when a manager exists;
					// the value written to m_attributes above is not touched in this block.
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
		#region Attribute Property: DisplayInitialWarningMessage
		/// <summary>
		/// Uses the same storage, schema-default and change-event pattern as Enabled, under
		/// DisplayInitialWarningMessageSchemaName.
		/// </summary>
		[AomXmlAttribute]
		public bool DisplayInitialWarningMessage
		{
			get
			{
				object value;
				if (m_attributes.TryGetValue(DisplayInitialWarningMessageSchemaName, out value))
				{
					return Convert.ToBoolean(value);
				}
				else
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.ApplicationTerminationSettings.DisplayInitialWarningMessage", out attribute))
					{
						return Convert.ToBoolean(attribute.Default);
					}
					else
					{
						throw new ApplicationException(@"ERROR: The attribute 'AM.ApplicationTerminationSettings.DisplayInitialWarningMessage' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{
				object oldValue;
				bool oldValueIsDefault = false;
				if (!m_attributes.TryGetValue(DisplayInitialWarningMessageSchemaName, out oldValue))
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.ApplicationTerminationSettings.DisplayInitialWarningMessage", out attribute))
					{
						oldValue = Convert.ToBoolean(attribute.Default);
						oldValueIsDefault = true;
					}
				}
				PropertyArgs args = new PropertyArgs(this, DisplayInitialWarningMessageSchemaName, true, value, oldValue, oldValueIsDefault);
				OnChanging(this, args);
				m_attributes[DisplayInitialWarningMessageSchemaName] = value;

				Manager transaction = this.TransactionManager;
				try
				{
					if (transaction != null)
						transaction.BeginTransaction();
					args.Type = ValroTro.Aom.Events.Action.Updated;
					OnChanged(this, args);
					OnPropertyChanged(DisplayInitialWarningMessageSchemaName);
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
		#region Attribute Property: CloseApplication
		/// <summary>
		/// Another boolean with the same pattern; its schema key must match the class and attribute
		/// names exactly, or the getter throws when no value is stored.
		/// </summary>
		[AomXmlAttribute]
		public bool CloseApplication
		{
			get
			{
				object value;
				if (m_attributes.TryGetValue(CloseApplicationSchemaName, out value))
				{
					return Convert.ToBoolean(value);
				}
				else
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.ApplicationTerminationSettings.CloseApplication", out attribute))
					{
						return Convert.ToBoolean(attribute.Default);
					}
					else
					{
						throw new ApplicationException(@"ERROR: The attribute 'AM.ApplicationTerminationSettings.CloseApplication' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{
				object oldValue;
				bool oldValueIsDefault = false;
				if (!m_attributes.TryGetValue(CloseApplicationSchemaName, out oldValue))
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.ApplicationTerminationSettings.CloseApplication", out attribute))
					{
						oldValue = Convert.ToBoolean(attribute.Default);
						oldValueIsDefault = true;
					}
				}
				PropertyArgs args = new PropertyArgs(this, CloseApplicationSchemaName, true, value, oldValue, oldValueIsDefault);
				OnChanging(this, args);
				m_attributes[CloseApplicationSchemaName] = value;

				Manager transaction = this.TransactionManager;
				try
				{
					if (transaction != null)
						transaction.BeginTransaction();
					args.Type = ValroTro.Aom.Events.Action.Updated;
					OnChanged(this, args);
					OnPropertyChanged(CloseApplicationSchemaName);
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
		#region Attribute Property: TerminateApplication
		/// <summary>
		/// Same pattern again; TerminateApplication and CloseApplication are stored independently,
		/// and nothing here stops both from being true.
		/// </summary>
		[AomXmlAttribute]
		public bool TerminateApplication
		{
			get
			{
				object value;
				if (m_attributes.TryGetValue(TerminateApplicationSchemaName, out value))
				{
					return Convert.ToBoolean(value);
				}
				else
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.ApplicationTerminationSettings.TerminateApplication", out attribute))
					{
						return Convert.ToBoolean(attribute.Default);
					}
					else
					{
						throw new ApplicationException(@"ERROR: The attribute 'AM.ApplicationTerminationSettings.TerminateApplication' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{
				object oldValue;
				bool oldValueIsDefault = false;
				if (!m_attributes.TryGetValue(TerminateApplicationSchemaName, out oldValue))
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.ApplicationTerminationSettings.TerminateApplication", out attribute))
					{
						oldValue = Convert.ToBoolean(attribute.Default);
						oldValueIsDefault = true;
					}
				}
				PropertyArgs args = new PropertyArgs(this, TerminateApplicationSchemaName, true, value, oldValue, oldValueIsDefault);
				OnChanging(this, args);
				m_attributes[TerminateApplicationSchemaName] = value;

				Manager transaction = this.TransactionManager;
				try
				{
					if (transaction != null)
						transaction.BeginTransaction();
					args.Type = ValroTro.Aom.Events.Action.Updated;
					OnChanged(this, args);
					OnPropertyChanged(TerminateApplicationSchemaName);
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
		#region Attribute Property: WaitTime
		/// <summary>
		/// This is the only integer attribute and the only one whose setter checks a range.
		/// </summary>
		[AomXmlAttribute]
		public int WaitTime
		{
			get
			{
				object value;
				if (m_attributes.TryGetValue(WaitTimeSchemaName, out value))
				{
					// Convert.ToInt32 is applied to the stored or default value, so a non-numeric
					// or out-of-range object makes Convert throw.
					return Convert.ToInt32(value);
				}
				else
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.ApplicationTerminationSettings.WaitTime", out attribute))
					{
						return Convert.ToInt32(attribute.Default);
					}
					else
					{
						throw new ApplicationException(@"ERROR: The attribute 'AM.ApplicationTerminationSettings.WaitTime' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{
				// Accepts 2 through 9999 inclusive: 2 and 9999 pass, while 1 and 10000 throw. The
				// check runs before any lookup or event, so a rejected value raises nothing and
				// leaves m_attributes unchanged.
				if (value < 2 || value > 9999)
				{
					AomMinMaxValueOutOfRangeException exception = new AomMinMaxValueOutOfRangeException(this, WaitTimeSchemaName, value);
					throw exception;
				}
				object oldValue;
				bool oldValueIsDefault = false;
				if (!m_attributes.TryGetValue(WaitTimeSchemaName, out oldValue))
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.ApplicationTerminationSettings.WaitTime", out attribute))
					{
						oldValue = Convert.ToInt32(attribute.Default);
						oldValueIsDefault = true;
					}
				}
				PropertyArgs args = new PropertyArgs(this, WaitTimeSchemaName, true, value, oldValue, oldValueIsDefault);
				OnChanging(this, args);
				m_attributes[WaitTimeSchemaName] = value;

				Manager transaction = this.TransactionManager;
				try
				{
					if (transaction != null)
						transaction.BeginTransaction();
					args.Type = ValroTro.Aom.Events.Action.Updated;
					OnChanged(this, args);
					OnPropertyChanged(WaitTimeSchemaName);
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
		#region Child Embedded Property: Triggers
		/// <summary>
		/// Unlike the attributes, the child object lives in m_objects and carries a subscription
		/// that the setter moves from the old child to the new one.
		/// </summary>
		[AomXmlObject()]
		[System.ComponentModel.Browsable(false)]
		public ApplicationTerminationTriggers Triggers
		{
			get
			{
				object oObject;
				if (m_objects.TryGetValue(TriggersSchemaName, out oObject))
				{
					return (ApplicationTerminationTriggers)oObject;
				}
				else
				{
					// Reading Triggers on an object that has no child creates one, stores it and
					// subscribes to it, so the getter itself changes m_objects; no OnChanging or
					// OnChanged is raised for this creation.
					ApplicationTerminationTriggers value = ApplicationTerminationTriggers.ManufactureInstance();
					if (value != null)
					{
						m_objects[TriggersSchemaName] = value;
						SubscribeToChildObject(TriggersSchemaName, value);
					}
					return value;
				}
			}
			set
			{
				// new memebers in a collection ( $this$.IsExternalAomObject = false ) 
				// must not be owned by other AomObject already, otherwise you risk it
				// being in multiple container at the same time
				if ((value != null) && value.IsOwned)
				{
					// Thrown before any state changes or events; a null value skips this check and
					// clears the child.
					throw new AomObjectAlreadyOwnedException();
				}
				object oldValue;
				bool oldValueIsDefault = false;
				// TryGetValue leaves oldValue null when no child is stored, and oldValueIsDefault
				// comes from IsObjectNull rather than from the schema, unlike in the attribute
				// setters.
				m_objects.TryGetValue(TriggersSchemaName, out oldValue);
				oldValueIsDefault = IsObjectNull(TriggersSchemaName);
				PropertyArgs args = new PropertyArgs(this, TriggersSchemaName, true, value, oldValue, oldValueIsDefault);
				OnChanging(this, args);
				if (oldValue != null)
				{
					// The previous child is unsubscribed before being replaced, so only the
					// current child stays subscribed.
					UnsubscribeFromChildObject(TriggersSchemaName);
				}
				m_objects[TriggersSchemaName] = value;
				if (value == null)
				{
					// Storing null and then removing the key leaves no entry, so the next read of
					// Triggers builds a fresh child instead of returning null.
					m_objects.Remove(TriggersSchemaName);
				}
				if (value != null)
				{
					SubscribeToChildObject(TriggersSchemaName, value);
				}

				// The transaction wraps only the change notifications; the child swap and
				// subscriptions above have already happened.
				Manager transaction = this.TransactionManager;
				try
				{
					if (transaction != null)
						transaction.BeginTransaction();
					args.Type = ValroTro.Aom.Events.Action.Updated;
					OnChanged(this, args);
					OnPropertyChanged(TriggersSchemaName);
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
			// Gives the object's XML from the base class instead of a type name.
			return base.Xml;
		}
		#endregion
	}
}
