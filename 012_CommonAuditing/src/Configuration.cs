/*
 * Holds the auditing settings as a schema-backed object whose values live in three inherited
 * stores: m_attributes for the six scalar settings, m_enums for the two enum settings and
 * m_objects for the EventsToRaise child. Each getter returns the stored value if present,
 * otherwise the default from CommonAuditingSchema.Definition.Static looked up by fully qualified
 * name, and throws if neither exists. Each setter follows one fixed order: it works out the
 * previous value, raises OnChanging, stores the new value, then raises OnChanged and
 * OnPropertyChanged inside a transaction when a TransactionManager is available. Instances are
 * created only through ManufactureInstance, which can hand creation to a subclass named by the
 * static SubClass fields.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Xml;
using Common.Auditing.Schema;
using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Serialization.Attributes;

namespace Common.Auditing
{
	/// <summary>
	/// Summary description for Configuration.
	/// </summary>
	[AomXmlClass(FullyQualifiedName = @"Common.Auditing.Configuration")]
	[Serializable]
	public class Configuration : AomObject
	{
		// the class name of the dynamic subclass this class can be derived into  		
		public static string AomStaticSchemaClassName = @"Common.Auditing.Configuration";
		/// <summary>
		/// None of the Subclassed* members should ever be directly read or modified. They are reserved for 
		/// the use by the "SubclassAs" method in AomDataHelpers
		/// </summary>
		public static Assembly SubClassAssembly = null;
		/// <summary>
		/// ManufactureInstance delegates to the subclass only when SubClassAssembly is set and this
		/// name is non-null and non-empty; otherwise it builds a plain Configuration.
		/// </summary>
		public static string SubClassName = null;

		// attribute string constants		
		public const string SendCentrallySchemaName = "SendCentrally";
		/// <summary>
		/// These short names are the keys into m_attributes and the names passed to events, while
		/// schema lookups use the longer "Common.Auditing.Configuration." form.
		/// </summary>
		public const string SendToEventLogSchemaName = "SendToEventLog";
		public const string SendToFileLogSchemaName = "SendToFileLog";
		public const string LocalFileLogNameSchemaName = "LocalFileLogName";
		public const string MakeMachineAnonymousSchemaName = "MakeMachineAnonymous";
		public const string MakeUserAnonymousSchemaName = "MakeUserAnonymous";
		// enum string constants		
		public const string EventLogTargetSchemaName = "EventLogTarget";
		/// <summary>
		/// Enum keys index m_enums rather than m_attributes.
		/// </summary>
		public const string LocalFileLogFormatSchemaName = "LocalFileLogFormat";
		// element string constants		
		public const string EventsToRaiseSchemaName = "EventsToRaise";

		/// <summary>
		/// Kept protected so callers go through ManufactureInstance, which also calls Reset on the
		/// new object.
		/// </summary>
		protected Configuration()
		{
		}

		// the method that returns a new instance of a Configuration or a dynamic subclass (if defined)		
		public static Configuration ManufactureInstance()
		{
			// Stays null unless one of the two creation branches succeeds, which lets the single
			// null check below cover both.
			Configuration newInstance = null;
			// this code is injected if there is a subclassedAs defined in the Aom.SchemaDefinition
			if (!(SubClassAssembly == null) && !(SubClassName == null) && SubClassName.Length > 0)
			{
				// GetType looks the named type up in the assembly; InvokeMember with
				// BindingFlags.InvokeMethod, a null target and no arguments calls that type's
				// static ManufactureInstance, and "as" turns any result that is not a
				// Configuration into null.
				Type subClassType = SubClassAssembly.GetType(SubClassName);
				newInstance = subClassType.InvokeMember("ManufactureInstance",
					BindingFlags.InvokeMethod, null, null, null) as Configuration;
				if (newInstance == null)
				{
				}
			}
			else
			{
				// Default path when no subclass is configured.
				newInstance = new Configuration();
			}
			//if the created object cannot be converted to the correct type throw an exception.
			if (newInstance == null)
			{
				// Reached when the subclass factory returned null or an object that is not a
				// Configuration.
				throw(new AomApplicationException("ERROR: Failed to create an instance of class Configuration"));
			}
			// Reset runs on every instance returned, including one produced by a subclass factory.
			newInstance.Reset();
			return newInstance;
		}

		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			// Same text as AomStaticSchemaClassName.
			get { return @"Common.Auditing.Configuration"; }
		}

		[Category("Aom Schema Definition")]
		public override Definition AomSchemaDefinition
		{
			// The schema whose Static attribute and enum tables supply the defaults used by every
			// getter and setter below.
			get { return CommonAuditingSchema.Definition; }
		}

		#region AomAttributes		
		[AomXmlAttribute]
		public bool SendCentrally
		{
			get
			{
				// Lookup order is stored value first, then schema default, then an exception; a
				// setting never written therefore reads as its schema default without being copied
				// into m_attributes.
				object value;
				// Convert.ToBoolean on a stored null returns false, so an explicit null reads as
				// false rather than as the default.
				if (m_attributes.TryGetValue(SendCentrallySchemaName, out value))
					return Convert.ToBoolean(value);
				if (CommonAuditingSchema.Definition.Static.Attributes.ContainsKey(
					@"Common.Auditing.Configuration.SendCentrally") == true)
					return Convert.ToBoolean(CommonAuditingSchema.Definition.Static.Attributes[
						@"Common.Auditing.Configuration.SendCentrally"].Default);
				// Only reached when the schema has no entry for this attribute, since a value that
				// was set is returned above.
				throw new ApplicationException(
					@"ERROR: The attribute 'Common.Auditing.Configuration.SendCentrally' is not defined in the static schema Common.Auditing.Schema.CommonAuditingSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				// If the key is missing and the schema has no default, this stays null and
				// previousValueIsDefault stays false.
				object previousValue = null;

				bool previousValueIsDefault = false;
				// When nothing was stored yet, the schema default stands in as the previous value
				// and is flagged so listeners can tell an override of the default from a change of
				// a set value.
				if (m_attributes.TryGetValue(SendCentrallySchemaName, out previousValue) == false &&
					CommonAuditingSchema.Definition.Static.Attributes.ContainsKey(
						@"Common.Auditing.Configuration.SendCentrally") == true)
				{
					previousValue = Convert.ToBoolean(CommonAuditingSchema.Definition.Static.Attributes[
						@"Common.Auditing.Configuration.SendCentrally"].Default);
					previousValueIsDefault = true;
				}

				// Built before the store so OnChanging and OnChanged both receive the old and the
				// new value.
				PropertyArgs eventArguments = new PropertyArgs(this, SendCentrallySchemaName, true, value, previousValue,
					previousValueIsDefault);
				// Runs before the write: if a handler throws here, m_attributes keeps its old
				// value and no transaction is started.
				OnChanging(this, eventArguments);
				// The new value is already stored when OnChanged runs, so handlers reading the
				// property see it.
				m_attributes[SendCentrallySchemaName] = value;


				// Read once so that begin, commit, undo and rollback all go to the same manager;
				// when it is null the events still fire, just without a transaction.
				ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
				try
				{
					if (transactionManager != null)
						transactionManager.BeginTransaction();
					// Marks the arguments as a change before OnChanged.
					eventArguments.Type = ValroTro.Aom.Events.Action.ActionChange;

					OnChanged(this, eventArguments);
					// Notifies property listeners only after OnChanged handlers have returned
					// without throwing.
					OnPropertyChanged(SendCentrallySchemaName);
					if (transactionManager != null)
						transactionManager.Commit();
				}
				catch (Exception ex)
				{
					// Business-rule violations are undone, any other failure is rolled back, and
					// in both cases the exception is rethrown to the caller.
					if (ex is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if (transactionManager != null)
							transactionManager.Undo();
					}
					else
					{
						if (transactionManager != null)
							transactionManager.Rollback();
					}
					throw ex;
				}
			}
		}

		/// <summary>
		/// Same read fallback, event order and transaction handling as SendCentrally, under its own
		/// key.
		/// </summary>
		[AomXmlAttribute]
		public bool SendToEventLog
		{
			get
			{
				object value;
				if (m_attributes.TryGetValue(SendToEventLogSchemaName, out value))
					return Convert.ToBoolean(value);
				if (CommonAuditingSchema.Definition.Static.Attributes.ContainsKey(
					@"Common.Auditing.Configuration.SendToEventLog") == true)
					return Convert.ToBoolean(CommonAuditingSchema.Definition.Static.Attributes[
						@"Common.Auditing.Configuration.SendToEventLog"].Default);
				throw new ApplicationException(
					@"ERROR: The attribute 'Common.Auditing.Configuration.SendToEventLog' is not defined in the static schema Common.Auditing.Schema.CommonAuditingSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object previousValue = null;

				bool previousValueIsDefault = false;
				if (m_attributes.TryGetValue(SendToEventLogSchemaName, out previousValue) == false &&
					CommonAuditingSchema.Definition.Static.Attributes.ContainsKey(
						@"Common.Auditing.Configuration.SendToEventLog") == true)
				{
					previousValue = Convert.ToBoolean(CommonAuditingSchema.Definition.Static.Attributes[
						@"Common.Auditing.Configuration.SendToEventLog"].Default);
					previousValueIsDefault = true;
				}

				PropertyArgs eventArguments = new PropertyArgs(this, SendToEventLogSchemaName, true, value,
					previousValue, previousValueIsDefault);
				OnChanging(this, eventArguments);
				m_attributes[SendToEventLogSchemaName] = value;


				ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
				try
				{
					if (transactionManager != null)
						transactionManager.BeginTransaction();
					eventArguments.Type = ValroTro.Aom.Events.Action.ActionChange;

					OnChanged(this, eventArguments);
					OnPropertyChanged(SendToEventLogSchemaName);
					if (transactionManager != null)
						transactionManager.Commit();
				}
				catch (Exception ex)
				{
					if (ex is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if (transactionManager != null)
							transactionManager.Undo();
					}
					else
					{
						if (transactionManager != null)
							transactionManager.Rollback();
					}
					throw ex;
				}
			}
		}

		/// <summary>
		/// Same pattern as SendCentrally, keyed by SendToFileLogSchemaName.
		/// </summary>
		[AomXmlAttribute]
		public bool SendToFileLog
		{
			get
			{
				object value;
				if (m_attributes.TryGetValue(SendToFileLogSchemaName, out value))
					return Convert.ToBoolean(value);
				if (CommonAuditingSchema.Definition.Static.Attributes.ContainsKey(
					@"Common.Auditing.Configuration.SendToFileLog") == true)
					return Convert.ToBoolean(CommonAuditingSchema.Definition.Static.Attributes[
						@"Common.Auditing.Configuration.SendToFileLog"].Default);
				throw new ApplicationException(
					@"ERROR: The attribute 'Common.Auditing.Configuration.SendToFileLog' is not defined in the static schema Common.Auditing.Schema.CommonAuditingSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object previousValue = null;

				bool previousValueIsDefault = false;
				if (m_attributes.TryGetValue(SendToFileLogSchemaName, out previousValue) == false &&
					CommonAuditingSchema.Definition.Static.Attributes.ContainsKey(
						@"Common.Auditing.Configuration.SendToFileLog") == true)
				{
					previousValue = Convert.ToBoolean(CommonAuditingSchema.Definition.Static.Attributes[
						@"Common.Auditing.Configuration.SendToFileLog"].Default);
					previousValueIsDefault = true;
				}

				PropertyArgs eventArguments = new PropertyArgs(this, SendToFileLogSchemaName, true, value,
					previousValue, previousValueIsDefault);
				OnChanging(this, eventArguments);
				m_attributes[SendToFileLogSchemaName] = value;


				ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
				try
				{
					if (transactionManager != null)
						transactionManager.BeginTransaction();
					eventArguments.Type = ValroTro.Aom.Events.Action.ActionChange;

					OnChanged(this, eventArguments);
					OnPropertyChanged(SendToFileLogSchemaName);
					if (transactionManager != null)
						transactionManager.Commit();
				}
				catch (Exception ex)
				{
					if (ex is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if (transactionManager != null)
							transactionManager.Undo();
					}
					else
					{
						if (transactionManager != null)
							transactionManager.Rollback();
					}
					throw ex;
				}
			}
		}

		/// <summary>
		/// The one string attribute; reads and writes follow the SendCentrally pattern but convert
		/// with Convert.ToString.
		/// </summary>
		[AomXmlAttribute]
		public string LocalFileLogName
		{
			get
			{
				object value;
				// Convert.ToString on a stored null gives an empty string, so setting null and
				// reading back yields "" rather than the schema default.
				if (m_attributes.TryGetValue(LocalFileLogNameSchemaName, out value))
					return Convert.ToString(value);
				if (CommonAuditingSchema.Definition.Static.Attributes.ContainsKey(
					@"Common.Auditing.Configuration.LocalFileLogName") == true)
					return Convert.ToString(CommonAuditingSchema.Definition.Static.Attributes[
						@"Common.Auditing.Configuration.LocalFileLogName"].Default);
				throw new ApplicationException(
					@"ERROR: The attribute 'Common.Auditing.Configuration.LocalFileLogName' is not defined in the static schema Common.Auditing.Schema.CommonAuditingSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object previousValue = null;

				bool previousValueIsDefault = false;
				if (m_attributes.TryGetValue(LocalFileLogNameSchemaName, out previousValue) == false &&
					CommonAuditingSchema.Definition.Static.Attributes.ContainsKey(
						@"Common.Auditing.Configuration.LocalFileLogName") == true)
				{
					previousValue = Convert.ToString(CommonAuditingSchema.Definition.Static.Attributes[
						@"Common.Auditing.Configuration.LocalFileLogName"].Default);
					previousValueIsDefault = true;
				}

				PropertyArgs eventArguments = new PropertyArgs(this, LocalFileLogNameSchemaName, true, value,
					previousValue, previousValueIsDefault);
				OnChanging(this, eventArguments);
				m_attributes[LocalFileLogNameSchemaName] = value;


				ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
				try
				{
					if (transactionManager != null)
						transactionManager.BeginTransaction();
					eventArguments.Type = ValroTro.Aom.Events.Action.ActionChange;

					OnChanged(this, eventArguments);
					OnPropertyChanged(LocalFileLogNameSchemaName);
					if (transactionManager != null)
						transactionManager.Commit();
				}
				catch (Exception ex)
				{
					if (ex is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if (transactionManager != null)
							transactionManager.Undo();
					}
					else
					{
						if (transactionManager != null)
							transactionManager.Rollback();
					}
					throw ex;
				}
			}
		}

		/// <summary>
		/// Same pattern as SendCentrally, keyed by MakeMachineAnonymousSchemaName.
		/// </summary>
		[AomXmlAttribute]
		public bool MakeMachineAnonymous
		{
			get
			{
				object value;
				if (m_attributes.TryGetValue(MakeMachineAnonymousSchemaName, out value))
					return Convert.ToBoolean(value);
				if (CommonAuditingSchema.Definition.Static.Attributes.ContainsKey(
					@"Common.Auditing.Configuration.MakeMachineAnonymous") == true)
					return Convert.ToBoolean(CommonAuditingSchema.Definition.Static.Attributes[
						@"Common.Auditing.Configuration.MakeMachineAnonymous"].Default);
				throw new ApplicationException(
					@"ERROR: The attribute 'Common.Auditing.Configuration.MakeMachineAnonymous' is not defined in the static schema Common.Auditing.Schema.CommonAuditingSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object previousValue = null;

				bool previousValueIsDefault = false;
				if (m_attributes.TryGetValue(MakeMachineAnonymousSchemaName, out previousValue) == false &&
					CommonAuditingSchema.Definition.Static.Attributes.ContainsKey(
						@"Common.Auditing.Configuration.MakeMachineAnonymous") == true)
				{
					previousValue = Convert.ToBoolean(CommonAuditingSchema.Definition.Static.Attributes[
						@"Common.Auditing.Configuration.MakeMachineAnonymous"].Default);
					previousValueIsDefault = true;
				}

				PropertyArgs eventArguments = new PropertyArgs(this, MakeMachineAnonymousSchemaName, true, value,
					previousValue, previousValueIsDefault);
				OnChanging(this, eventArguments);
				m_attributes[MakeMachineAnonymousSchemaName] = value;


				ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
				try
				{
					if (transactionManager != null)
						transactionManager.BeginTransaction();
					eventArguments.Type = ValroTro.Aom.Events.Action.ActionChange;

					OnChanged(this, eventArguments);
					OnPropertyChanged(MakeMachineAnonymousSchemaName);
					if (transactionManager != null)
						transactionManager.Commit();
				}
				catch (Exception ex)
				{
					if (ex is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if (transactionManager != null)
							transactionManager.Undo();
					}
					else
					{
						if (transactionManager != null)
							transactionManager.Rollback();
					}
					throw ex;
				}
			}
		}

		/// <summary>
		/// Same pattern as SendCentrally, keyed by MakeUserAnonymousSchemaName.
		/// </summary>
		[AomXmlAttribute]
		public bool MakeUserAnonymous
		{
			get
			{
				object value;
				if (m_attributes.TryGetValue(MakeUserAnonymousSchemaName, out value))
					return Convert.ToBoolean(value);
				if (CommonAuditingSchema.Definition.Static.Attributes.ContainsKey(
					@"Common.Auditing.Configuration.MakeUserAnonymous") == true)
					return Convert.ToBoolean(CommonAuditingSchema.Definition.Static.Attributes[
						@"Common.Auditing.Configuration.MakeUserAnonymous"].Default);
				throw new ApplicationException(
					@"ERROR: The attribute 'Common.Auditing.Configuration.MakeUserAnonymous' is not defined in the static schema Common.Auditing.Schema.CommonAuditingSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object previousValue = null;

				bool previousValueIsDefault = false;
				if (m_attributes.TryGetValue(MakeUserAnonymousSchemaName, out previousValue) == false &&
					CommonAuditingSchema.Definition.Static.Attributes.ContainsKey(
						@"Common.Auditing.Configuration.MakeUserAnonymous") == true)
				{
					previousValue = Convert.ToBoolean(CommonAuditingSchema.Definition.Static.Attributes[
						@"Common.Auditing.Configuration.MakeUserAnonymous"].Default);
					previousValueIsDefault = true;
				}

				PropertyArgs eventArguments = new PropertyArgs(this, MakeUserAnonymousSchemaName, true, value,
					previousValue, previousValueIsDefault);
				OnChanging(this, eventArguments);
				m_attributes[MakeUserAnonymousSchemaName] = value;


				ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
				try
				{
					if (transactionManager != null)
						transactionManager.BeginTransaction();
					eventArguments.Type = ValroTro.Aom.Events.Action.ActionChange;

					OnChanged(this, eventArguments);
					OnPropertyChanged(MakeUserAnonymousSchemaName);
					if (transactionManager != null)
						transactionManager.Commit();
				}
				catch (Exception ex)
				{
					if (ex is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if (transactionManager != null)
							transactionManager.Undo();
					}
					else
					{
						if (transactionManager != null)
							transactionManager.Rollback();
					}
					throw ex;
				}
			}
		}
		#endregion

		#region AomEnums		
		/// <summary>
		/// Stored in m_enums; the getter turns both stored values and schema defaults back into
		/// LocalEventLogTarget through Enum.Parse.
		/// </summary>
		[AomXmlEnum(Type = "Integer")]
		public LocalEventLogTarget EventLogTarget
		{
			get
			{
				object value;
				// The stored object is converted to text and parsed back; Enum.Parse accepts
				// either a member name or a numeric string, so both forms of stored value resolve.
				if (m_enums.TryGetValue(EventLogTargetSchemaName, out value))
					return (LocalEventLogTarget)Enum.Parse(typeof(LocalEventLogTarget), value.ToString());
				if (CommonAuditingSchema.Definition.Static.Enums.ContainsKey(
					@"Common.Auditing.Configuration.EventLogTarget") == true)
					return (LocalEventLogTarget)Enum.Parse(typeof(LocalEventLogTarget),
						CommonAuditingSchema.Definition.Static.Enums[@"Common.Auditing.Configuration.EventLogTarget"].Value
						.ToString());
				throw new ApplicationException(
					@"ERROR: The enum 'Common.Auditing.Configuration.EventLogTarget' is not defined in the static schema Common.Auditing.Schema.CommonAuditingSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			// The range check runs first, so an out-of-range value throws
			// ArgumentOutOfRangeException before any event is raised or anything is stored.
			set
			{
				// perform a runtime check that the value is valid
				if (LocalEventLogTargetHelpers.IsValid(value) == false)
					throw new ArgumentOutOfRangeException("value",
						"The 'value' parameter is invalid. It must be one of the following: " +
						LocalEventLogTargetHelpers.AllowedValues);

				object previousValue = null;

				bool previousValueIsDefault = false;
				if (m_enums.TryGetValue(EventLogTargetSchemaName, out previousValue) == false &&
					CommonAuditingSchema.Definition.Static.Enums.ContainsKey(
						@"Common.Auditing.Configuration.EventLogTarget") == true)
				{
					// Same previous-value rule as the attributes, with the schema Value in place
					// of Default.
					previousValueIsDefault = true;
					previousValue = (LocalEventLogTarget)Enum.Parse(typeof(LocalEventLogTarget),
						CommonAuditingSchema.Definition.Static.Enums[@"Common.Auditing.Configuration.EventLogTarget"].Value.
							ToString());
				}

				PropertyArgs eventArguments = new PropertyArgs(this, EventLogTargetSchemaName, true, value, previousValue,
					previousValueIsDefault);
				OnChanging(this, eventArguments);
				// The enum value itself is stored, which the getter later recovers through
				// ToString and Enum.Parse.
				m_enums[EventLogTargetSchemaName] = value;


				ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
				try
				{
					if (transactionManager != null)
						transactionManager.BeginTransaction();
					eventArguments.Type = ValroTro.Aom.Events.Action.ActionChange;

					OnChanged(this, eventArguments);
					OnPropertyChanged(EventLogTargetSchemaName);
					if (transactionManager != null)
						transactionManager.Commit();
				}
				catch (Exception ex)
				{
					if (ex is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if (transactionManager != null)
							transactionManager.Undo();
					}
					else
					{
						if (transactionManager != null)
							transactionManager.Rollback();
					}
					throw ex;
				}
			}
		}

		/// <summary>
		/// Same read, validation, event and transaction sequence as EventLogTarget, using
		/// LogFileFormatType and its helper's allowed values.
		/// </summary>
		[AomXmlEnum(Type = "Integer")]
		public LogFileFormatType LocalFileLogFormat
		{
			get
			{
				object value;
				if (m_enums.TryGetValue(LocalFileLogFormatSchemaName, out value))
					return (LogFileFormatType)Enum.Parse(typeof(LogFileFormatType), value.ToString());
				if (CommonAuditingSchema.Definition.Static.Enums.ContainsKey(
					@"Common.Auditing.Configuration.LocalFileLogFormat") == true)
					return (LogFileFormatType)Enum.Parse(typeof(LogFileFormatType),
						CommonAuditingSchema.Definition.Static.Enums[@"Common.Auditing.Configuration.LocalFileLogFormat"].
							Value.ToString());
				throw new ApplicationException(
					@"ERROR: The enum 'Common.Auditing.Configuration.LocalFileLogFormat' is not defined in the static schema Common.Auditing.Schema.CommonAuditingSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				// perform a runtime check that the value is valid
				if (LogFileFormatTypeHelpers.IsValid(value) == false)
					throw new ArgumentOutOfRangeException("value",
						"The 'value' parameter is invalid. It must be one of the following: " +
						LogFileFormatTypeHelpers.AllowedValues);

				object previousValue = null;

				bool previousValueIsDefault = false;
				if (m_enums.TryGetValue(LocalFileLogFormatSchemaName, out previousValue) == false &&
					CommonAuditingSchema.Definition.Static.Enums.ContainsKey(
						@"Common.Auditing.Configuration.LocalFileLogFormat") == true)
				{
					previousValueIsDefault = true;
					previousValue = (LogFileFormatType)Enum.Parse(typeof(LogFileFormatType),
						CommonAuditingSchema.Definition.Static.Enums[@"Common.Auditing.Configuration.LocalFileLogFormat"].
							Value.ToString());
				}

				PropertyArgs eventArguments = new PropertyArgs(this, LocalFileLogFormatSchemaName, true, value, previousValue,
					previousValueIsDefault);
				OnChanging(this, eventArguments);
				m_enums[LocalFileLogFormatSchemaName] = value;


				ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
				try
				{
					if (transactionManager != null)
						transactionManager.BeginTransaction();
					eventArguments.Type = ValroTro.Aom.Events.Action.ActionChange;

					OnChanged(this, eventArguments);
					OnPropertyChanged(LocalFileLogFormatSchemaName);
					if (transactionManager != null)
						transactionManager.Commit();
				}
				catch (Exception ex)
				{
					if (ex is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if (transactionManager != null)
							transactionManager.Undo();
					}
					else
					{
						if (transactionManager != null)
							transactionManager.Rollback();
					}
					throw ex;
				}
			}
		}
		#endregion

		#region AomElements		
		/// <summary>
		/// Browsable(false) keeps this child collection out of property grids, unlike the scalar
		/// settings above.
		/// </summary>
		[Browsable(false)]
		[AomXmlObject]
		public EventIdentifierDictionary EventsToRaise
		{
			get
			{
				object obj;
				// Returns the stored child when one exists, so repeated reads give the same
				// instance.
				if (m_objects.TryGetValue(EventsToRaiseSchemaName, out obj))
					return (EventIdentifierDictionary)obj;
				// On first read an empty dictionary is created, so reading alone adds a child
				// object.
				EventIdentifierDictionary newEventidentifierdictionary = EventIdentifierDictionary.ManufactureInstance();
				if (newEventidentifierdictionary != null)
				{
					// Stored and subscribed together so later reads return this instance and its
					// changes reach this object.
					m_objects[EventsToRaiseSchemaName] = newEventidentifierdictionary;
					SubscribeToChildObject(EventsToRaiseSchemaName, newEventidentifierdictionary);
				}
				// Null only if the factory returned null, in which case nothing is stored and the
				// next read tries again.
				return newEventidentifierdictionary;
			}
			set
			{
				// A dictionary already owned elsewhere is refused before any event is raised; null
				// is allowed and clears the child.
				if (value != null && value.IsOwned == true)
					throw new AomObjectAlreadyOwnedException();

				object previousValue = null;
				bool previousValueIsDefault = false;
				// previousValue is whatever is stored, which may be null when the child was never
				// read or set.
				m_objects.TryGetValue(EventsToRaiseSchemaName, out previousValue);
				previousValueIsDefault = IsObjectNull(EventsToRaiseSchemaName);

				PropertyArgs eventArguments = new PropertyArgs(this, EventsToRaiseSchemaName, true, value, previousValue,
					previousValueIsDefault);
				OnChanging(this, eventArguments);
				// Unsubscribes from the old child before replacing it, so it stops reporting
				// changes to this object.
				if (previousValue != null)
					UnsubscribeFromChildObject(EventsToRaiseSchemaName);

				// Assigning null stores it and then removes the key, so the next read manufactures
				// a fresh empty dictionary.
				m_objects[EventsToRaiseSchemaName] = value;
				if (value == null)
					m_objects.Remove(EventsToRaiseSchemaName);

				// Only a non-null child is subscribed, matching the getter's lazy path.
				if (value != null)
					SubscribeToChildObject(EventsToRaiseSchemaName, value);
				ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
				try
				{
					if (transactionManager != null)
						transactionManager.BeginTransaction();
					eventArguments.Type = ValroTro.Aom.Events.Action.ActionChange;

					OnChanged(this, eventArguments);
					OnPropertyChanged(EventsToRaiseSchemaName);
					if (transactionManager != null)
						transactionManager.Commit();
				}
				catch (Exception ex)
				{
					if (ex is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if (transactionManager != null)
							transactionManager.Undo();
					}
					else
					{
						if (transactionManager != null)
							transactionManager.Rollback();
					}
					throw ex;
				}
			}
		}
		#endregion

		#region overidden methods		
		/// <summary>
		/// The text form of the object is its Xml property, the same text written out when a
		/// configuration file is created.
		/// </summary>
		public override string ToString()
		{
			return Xml;
		}
		#endregion
	}
}
