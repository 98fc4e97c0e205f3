/*
 * Holds message-box settings: a width for exceeded application limits, plus captions, banners,
 * bodies and sizes for time-limit warning and denied messages. Each getter reads the object's
 * m_attributes store and, when nothing is stored, the default of the matching entry in the static
 * AM schema, converting with Convert.ToInt32 or Convert.ToString. Every setter follows one order:
 * it works out the old value the same way, raises OnChanging and stores the new value. Then,
 * inside a transaction when a manager exists, it raises OnChanged and OnPropertyChanged and
 * commits. If a handler fails, the setter calls Undo or Rollback and rethrows.
 */
using System;
using System.Xml.Serialization;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Events;
using ValroTro.Aom.Transactions;
namespace AM
{
	/// <summary>
	/// Represents the message settings.
	/// </summary>	
	public partial class MessageSettings : AomObject
	{
		/// <summary>
		/// Gets or sets the applicationlimitsexceededmessagewidth value.
		/// </summary>
		[AomXmlAttribute]
		public int ApplicationLimitsExceededMessageWidth
		{
			// Reads prefer the stored value over the schema default, so once this width has been
			// set, a different schema default no longer affects what is returned.
			get
			{
				object value;
				if (m_attributes.TryGetValue(ApplicationLimitsExceededMessageWidthSchemaName, out value))
				{
					// Convert.ToInt32 on the stored object means a value stored as a string or
					// another numeric type is converted on read; a non-numeric string throws
					// FormatException and a value beyond the int range throws OverflowException.
					return Convert.ToInt32(value);
				}
				else
				{
					AomAttribute schemaAttribute;
					// The store is searched with the
					// ApplicationLimitsExceededMessageWidthSchemaName field, while the schema is
					// searched with the full literal key, so the two lookups run independently of
					// each other.
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.ApplicationLimitsExceededMessageWidth", out schemaAttribute))
					{
						// The default goes through the same conversion as a stored value; for
						// example, a default held as the string "120" reads back as the int 120.
						return Convert.ToInt32(schemaAttribute.Default);
					}
					// Reached only when neither a stored value nor a schema entry exists; there is
					// no further fallback, so every property read fails until the static schema
					// defines this key.
					throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.ApplicationLimitsExceededMessageWidth' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}
			}
			set
			{
				
				object oldValue;
				// isDefault tells listeners the old value came from the schema rather than from
				// m_attributes. If the key is absent from both, oldValue stays null and isDefault
				// stays false.
				bool isDefault = false;
				if (!m_attributes.TryGetValue(ApplicationLimitsExceededMessageWidthSchemaName, out oldValue))
				{
					AomAttribute schemaAttribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.ApplicationLimitsExceededMessageWidth", out schemaAttribute))
					{
						// The old value is converted the same way the getter converts it, so
						// listeners see the same oldValue a read would have returned, e.g. the
						// schema default rather than null for a never-set width.
						oldValue = Convert.ToInt32(schemaAttribute.Default);
						isDefault = true;
					}
				}
				// No equality check is made, so assigning the current value still raises the
				// events and begins and commits a transaction.
				PropertyArgs e = new PropertyArgs(this, ApplicationLimitsExceededMessageWidthSchemaName, true, value, oldValue, isDefault);
				// OnChanging runs before the store and outside the try block, so an exception from
				// one of its handlers leaves the old value in place, begins no transaction and
				// calls neither Undo nor Rollback.
				OnChanging(this, e);
				// The store happens before the transaction begins, so the store itself sits
				// outside the try block; whether Undo or Rollback reverts it depends on the
				// Manager, which this file does not show.
				m_attributes[ApplicationLimitsExceededMessageWidthSchemaName] = value;
				// A null TransactionManager is allowed: the events are then raised with no
				// transaction, and a handler failure is rethrown with nothing undone here, leaving
				// the new value stored.
				Manager transManager = TransactionManager;
				try
				{
					if (transManager != null){
						// BeginTransaction sits inside the try, so a failure to begin is also
						// handled by the catch and leads to Undo or Rollback.
						transManager.BeginTransaction();
					}
					// Type is set to Modify only after OnChanging, so OnChanging handlers see
					// whatever Type PropertyArgs was constructed with.
					e.Type = ValroTro.Aom.Events.Action.Modify;
					OnChanged(this, e);
					// OnPropertyChanged runs inside the transaction, so an exception from a
					// binding listener also triggers Undo or Rollback.
					OnPropertyChanged(ApplicationLimitsExceededMessageWidthSchemaName);
					if (transManager != null){
						// Commit is reached only after OnChanged and OnPropertyChanged both
						// return; a failure in Commit itself is also caught below and leads to
						// Undo or Rollback.
						transManager.Commit();
					}
				}
				catch (Exception ex)
				{
					// A business-rule violation is handled with Undo and any other exception with
					// Rollback; keep this split if handlers start throwing new exception types,
					// because the two calls are not interchangeable at this level.
					if (ex is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if (transManager != null){transManager.Undo();}
					}
					else
					{
						if (transManager != null){transManager.Rollback();}
					}
					// "throw ex" rethrows the same exception object but resets its stack trace to
					// this line, so the trace no longer points into the failing handler.
					throw ex;
				}
			}
		}
		/// <summary>
		/// Gets or sets the timelimitswarningmessagecaption value.
		/// </summary>
		[AomXmlAttribute]
		public string TimeLimitsWarningMessageCaption
		{
			// Convert.ToString maps a null object to an empty string, so a stored null reads back
			// as "" and this getter never returns null from the store.
			get
			{
				object value;
				if (m_attributes.TryGetValue(TimeLimitsWarningMessageCaptionSchemaName, out value))
				{
					return Convert.ToString(value);
				}
				else
				{
					AomAttribute schemaAttribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.TimeLimitsWarningMessageCaption", out schemaAttribute))
					{
						// A null schema default likewise reads back as an empty string.
						return Convert.ToString(schemaAttribute.Default);
					}
					throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.TimeLimitsWarningMessageCaption' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}
			}
			// A null value is accepted and stored as it is; the next read returns an empty string
			// for it, while listeners see the null in PropertyArgs.
			set
			{
				
				object oldValue;
				bool isDefault = false;
				if (!m_attributes.TryGetValue(TimeLimitsWarningMessageCaptionSchemaName, out oldValue))
				{
					AomAttribute schemaAttribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.TimeLimitsWarningMessageCaption", out schemaAttribute))
					{
						oldValue = Convert.ToString(schemaAttribute.Default);
						isDefault = true;
					}
				}
				// oldValue here is the raw stored object when one exists, but a converted string
				// when it comes from the schema, so its runtime type can differ between the two
				// cases.
				PropertyArgs e = new PropertyArgs(this, TimeLimitsWarningMessageCaptionSchemaName, true, value, oldValue, isDefault);
				// OnChanging and OnChanged receive the same PropertyArgs instance, so whatever an
				// OnChanging handler sets on it is still there when OnChanged runs.
				OnChanging(this, e);
				m_attributes[TimeLimitsWarningMessageCaptionSchemaName] = value;
				Manager transManager = TransactionManager;
				try
				{
					if (transManager != null){
						transManager.BeginTransaction();
					}
					e.Type = ValroTro.Aom.Events.Action.Modify;
					OnChanged(this, e);
					// The same schema-name field keys the store and names the changed property for
					// OnPropertyChanged.
					OnPropertyChanged(TimeLimitsWarningMessageCaptionSchemaName);
					if (transManager != null){
						transManager.Commit();
					}
				}
				catch (Exception ex)
				{
					if (ex is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if (transManager != null){transManager.Undo();}
					}
					else
					{
						if (transManager != null){transManager.Rollback();}
					}
					throw ex;
				}
			}
		}
		/// <summary>
		/// Gets or sets the timelimitswarningmessagebanner value.
		/// </summary>
		[AomXmlAttribute]
		public string TimeLimitsWarningMessageBanner
		{
			// Same chain as the other properties: the stored value first, then the schema default,
			// and an ApplicationException naming the missing key when neither exists.
			get
			{
				object value;
				if (m_attributes.TryGetValue(TimeLimitsWarningMessageBannerSchemaName, out value))
				{
					return Convert.ToString(value);
				}
				else
				{
					AomAttribute schemaAttribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.TimeLimitsWarningMessageBanner", out schemaAttribute))
					{
						return Convert.ToString(schemaAttribute.Default);
					}
					// Only reads throw for a missing schema key; the setter below still stores a
					// new value in that case, so a banner can be written even while reading its
					// default would fail.
					throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.TimeLimitsWarningMessageBanner' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}
			}
			set
			{
				
				object oldValue;
				bool isDefault = false;
				if (!m_attributes.TryGetValue(TimeLimitsWarningMessageBannerSchemaName, out oldValue))
				{
					AomAttribute schemaAttribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.TimeLimitsWarningMessageBanner", out schemaAttribute))
					{
						oldValue = Convert.ToString(schemaAttribute.Default);
						isDefault = true;
					}
				}
				PropertyArgs e = new PropertyArgs(this, TimeLimitsWarningMessageBannerSchemaName, true, value, oldValue, isDefault);
				OnChanging(this, e);
				// The new text is in the store before OnChanged and OnPropertyChanged run, so a
				// handler that reads TimeLimitsWarningMessageBanner already gets the new value.
				m_attributes[TimeLimitsWarningMessageBannerSchemaName] = value;
				// TransactionManager is read once into a local, so the same manager begins,
				// commits, undoes or rolls back even if the property changes while handlers run.
				Manager transManager = TransactionManager;
				try
				{
					if (transManager != null){
						transManager.BeginTransaction();
					}
					e.Type = ValroTro.Aom.Events.Action.Modify;
					OnChanged(this, e);
					OnPropertyChanged(TimeLimitsWarningMessageBannerSchemaName);
					if (transManager != null){
						transManager.Commit();
					}
				}
				catch (Exception ex)
				{
					if (ex is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if (transManager != null){transManager.Undo();}
					}
					else
					{
						if (transManager != null){transManager.Rollback();}
					}
					throw ex;
				}
			}
		}
		/// <summary>
		/// Gets or sets the timelimitswarningmessagebody value.
		/// </summary>
		[AomXmlAttribute]
		public string TimeLimitsWarningMessageBody
		{
			get
			{
				object value;
				if (m_attributes.TryGetValue(TimeLimitsWarningMessageBodySchemaName, out value))
				{
					// A stored object that is not a string is turned into its text form; for
					// example, a stored int 42 reads back as "42".
					return Convert.ToString(value);
				}
				else
				{
					AomAttribute schemaAttribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.TimeLimitsWarningMessageBody", out schemaAttribute))
					{
						return Convert.ToString(schemaAttribute.Default);
					}
					throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.TimeLimitsWarningMessageBody' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}
			}
			set
			{
				
				object oldValue;
				bool isDefault = false;
				if (!m_attributes.TryGetValue(TimeLimitsWarningMessageBodySchemaName, out oldValue))
				{
					AomAttribute schemaAttribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.TimeLimitsWarningMessageBody", out schemaAttribute))
					{
						oldValue = Convert.ToString(schemaAttribute.Default);
						isDefault = true;
					}
				}
				// The value is handed to listeners exactly as given, null included; only reads
				// apply Convert.ToString.
				PropertyArgs e = new PropertyArgs(this, TimeLimitsWarningMessageBodySchemaName, true, value, oldValue, isDefault);
				OnChanging(this, e);
				m_attributes[TimeLimitsWarningMessageBodySchemaName] = value;
				Manager transManager = TransactionManager;
				try
				{
					if (transManager != null){
						transManager.BeginTransaction();
					}
					e.Type = ValroTro.Aom.Events.Action.Modify;
					OnChanged(this, e);
					OnPropertyChanged(TimeLimitsWarningMessageBodySchemaName);
					if (transManager != null){
						transManager.Commit();
					}
				}
				catch (Exception ex)
				{
					if (ex is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if (transManager != null){transManager.Undo();}
					}
					else
					{
						if (transManager != null){transManager.Rollback();}
					}
					// Undo or Rollback has already run by the time the caller sees this exception.
					throw ex;
				}
			}
		}
		/// <summary>
		/// Gets or sets the timelimitswarningmessageheight value.
		/// </summary>
		[AomXmlAttribute]
		public int TimeLimitsWarningMessageHeight
		{
			get
			{
				object value;
				if (m_attributes.TryGetValue(TimeLimitsWarningMessageHeightSchemaName, out value))
				{
					// Convert.ToInt32 rounds a fractional value to the nearest int, with halves
					// going to the even neighbour: a stored 2.5 reads as 2 and a stored 3.5 as 4.
					return Convert.ToInt32(value);
				}
				else
				{
					AomAttribute schemaAttribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.TimeLimitsWarningMessageHeight", out schemaAttribute))
					{
						return Convert.ToInt32(schemaAttribute.Default);
					}
					throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.TimeLimitsWarningMessageHeight' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}
			}
			// The int value is boxed into the store, so after any set this height reads back
			// without conversion loss.
			set
			{
				
				object oldValue;
				bool isDefault = false;
				if (!m_attributes.TryGetValue(TimeLimitsWarningMessageHeightSchemaName, out oldValue))
				{
					AomAttribute schemaAttribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.TimeLimitsWarningMessageHeight", out schemaAttribute))
					{
						// If the schema default cannot be converted, Convert.ToInt32 throws here,
						// before OnChanging and before the store, so the set fails and the old
						// state is kept.
						oldValue = Convert.ToInt32(schemaAttribute.Default);
						isDefault = true;
					}
				}
				PropertyArgs e = new PropertyArgs(this, TimeLimitsWarningMessageHeightSchemaName, true, value, oldValue, isDefault);
				OnChanging(this, e);
				m_attributes[TimeLimitsWarningMessageHeightSchemaName] = value;
				Manager transManager = TransactionManager;
				try
				{
					if (transManager != null){
						transManager.BeginTransaction();
					}
					e.Type = ValroTro.Aom.Events.Action.Modify;
					OnChanged(this, e);
					OnPropertyChanged(TimeLimitsWarningMessageHeightSchemaName);
					if (transManager != null){
						transManager.Commit();
					}
				}
				catch (Exception ex)
				{
					if (ex is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if (transManager != null){transManager.Undo();}
					}
					else
					{
						if (transManager != null){transManager.Rollback();}
					}
					throw ex;
				}
			}
		}
		/// <summary>
		/// Gets or sets the timelimitswarningmessagewidth value.
		/// </summary>
		[AomXmlAttribute]
		public int TimeLimitsWarningMessageWidth
		{
			get
			{
				object value;
				if (m_attributes.TryGetValue(TimeLimitsWarningMessageWidthSchemaName, out value))
				{
					// Convert.ToInt32 returns 0 for a null object, so a stored null reads as a
					// width of 0 rather than throwing.
					return Convert.ToInt32(value);
				}
				else
				{
					AomAttribute schemaAttribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.TimeLimitsWarningMessageWidth", out schemaAttribute))
					{
						// A null schema default likewise reads as 0.
						return Convert.ToInt32(schemaAttribute.Default);
					}
					throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.TimeLimitsWarningMessageWidth' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}
			}
			set
			{
				
				object oldValue;
				bool isDefault = false;
				if (!m_attributes.TryGetValue(TimeLimitsWarningMessageWidthSchemaName, out oldValue))
				{
					AomAttribute schemaAttribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.TimeLimitsWarningMessageWidth", out schemaAttribute))
					{
						oldValue = Convert.ToInt32(schemaAttribute.Default);
						isDefault = true;
					}
				}
				// For the int properties the new value is always an int, while oldValue is either
				// the raw stored object or an int converted from the schema default.
				PropertyArgs e = new PropertyArgs(this, TimeLimitsWarningMessageWidthSchemaName, true, value, oldValue, isDefault);
				OnChanging(this, e);
				m_attributes[TimeLimitsWarningMessageWidthSchemaName] = value;
				Manager transManager = TransactionManager;
				try
				{
					if (transManager != null){
						transManager.BeginTransaction();
					}
					e.Type = ValroTro.Aom.Events.Action.Modify;
					OnChanged(this, e);
					OnPropertyChanged(TimeLimitsWarningMessageWidthSchemaName);
					if (transManager != null){
						transManager.Commit();
					}
				}
				catch (Exception ex)
				{
					if (ex is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if (transManager != null){transManager.Undo();}
					}
					else
					{
						if (transManager != null){transManager.Rollback();}
					}
					throw ex;
				}
			}
		}
		/// <summary>
		/// Gets or sets the timelimitsdeniedmessagecaption value.
		/// </summary>
		[AomXmlAttribute]
		public string TimeLimitsDeniedMessageCaption
		{
			get
			{
				object value;
				if (m_attributes.TryGetValue(TimeLimitsDeniedMessageCaptionSchemaName, out value))
				{
					return Convert.ToString(value);
				}
				else
				{
					AomAttribute schemaAttribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.TimeLimitsDeniedMessageCaption", out schemaAttribute))
					{
						return Convert.ToString(schemaAttribute.Default);
					}
					throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.TimeLimitsDeniedMessageCaption' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}
			}
			set
			{
				
				object oldValue;
				bool isDefault = false;
				if (!m_attributes.TryGetValue(TimeLimitsDeniedMessageCaptionSchemaName, out oldValue))
				{
					AomAttribute schemaAttribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.TimeLimitsDeniedMessageCaption", out schemaAttribute))
					{
						oldValue = Convert.ToString(schemaAttribute.Default);
						isDefault = true;
					}
				}
				PropertyArgs e = new PropertyArgs(this, TimeLimitsDeniedMessageCaptionSchemaName, true, value, oldValue, isDefault);
				OnChanging(this, e);
				m_attributes[TimeLimitsDeniedMessageCaptionSchemaName] = value;
				Manager transManager = TransactionManager;
				try
				{
					if (transManager != null){
						transManager.BeginTransaction();
					}
					e.Type = ValroTro.Aom.Events.Action.Modify;
					OnChanged(this, e);
					// OnPropertyChanged follows OnChanged, so binding listeners are notified only
					// after every OnChanged handler has returned without throwing.
					OnPropertyChanged(TimeLimitsDeniedMessageCaptionSchemaName);
					if (transManager != null){
						transManager.Commit();
					}
				}
				catch (Exception ex)
				{
					if (ex is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						// The is test also matches subclasses, so any exception derived from
						// AomBusinessRuleViolationException leads to Undo as well.
						if (transManager != null){transManager.Undo();}
					}
					else
					{
						if (transManager != null){transManager.Rollback();}
					}
					throw ex;
				}
			}
		}
		/// <summary>
		/// Gets or sets the timelimitsdeniedmessagebanner value.
		/// </summary>
		[AomXmlAttribute]
		public string TimeLimitsDeniedMessageBanner
		{
			get
			{
				object value;
				if (m_attributes.TryGetValue(TimeLimitsDeniedMessageBannerSchemaName, out value))
				{
					// Reading never writes to the store: a returned schema default is not saved,
					// so the next read looks it up again.
					return Convert.ToString(value);
				}
				else
				{
					AomAttribute schemaAttribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.TimeLimitsDeniedMessageBanner", out schemaAttribute))
					{
						return Convert.ToString(schemaAttribute.Default);
					}
					throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.TimeLimitsDeniedMessageBanner' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}
			}
			set
			{
				
				object oldValue;
				bool isDefault = false;
				if (!m_attributes.TryGetValue(TimeLimitsDeniedMessageBannerSchemaName, out oldValue))
				{
					AomAttribute schemaAttribute;
					// The schema is consulted only while nothing is stored for this key; once a
					// value has been set, this branch is skipped and isDefault stays false.
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.TimeLimitsDeniedMessageBanner", out schemaAttribute))
					{
						oldValue = Convert.ToString(schemaAttribute.Default);
						isDefault = true;
					}
				}
				PropertyArgs e = new PropertyArgs(this, TimeLimitsDeniedMessageBannerSchemaName, true, value, oldValue, isDefault);
				OnChanging(this, e);
				m_attributes[TimeLimitsDeniedMessageBannerSchemaName] = value;
				Manager transManager = TransactionManager;
				try
				{
					if (transManager != null){
						// The transaction opens after OnChanging and after the store, so it spans
						// only OnChanged, OnPropertyChanged and Commit.
						transManager.BeginTransaction();
					}
					e.Type = ValroTro.Aom.Events.Action.Modify;
					OnChanged(this, e);
					OnPropertyChanged(TimeLimitsDeniedMessageBannerSchemaName);
					if (transManager != null){
						transManager.Commit();
					}
				}
				catch (Exception ex)
				{
					if (ex is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if (transManager != null){transManager.Undo();}
					}
					else
					{
						if (transManager != null){transManager.Rollback();}
					}
					throw ex;
				}
			}
		}
		/// <summary>
		/// Gets or sets the timelimitsdeniedmessagebody value.
		/// </summary>
		[AomXmlAttribute]
		public string TimeLimitsDeniedMessageBody
		{
			get
			{
				object value;
				if (m_attributes.TryGetValue(TimeLimitsDeniedMessageBodySchemaName, out value))
				{
					return Convert.ToString(value);
				}
				else
				{
					AomAttribute schemaAttribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.TimeLimitsDeniedMessageBody", out schemaAttribute))
					{
						return Convert.ToString(schemaAttribute.Default);
					}
					throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.TimeLimitsDeniedMessageBody' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}
			}
			set
			{
				
				object oldValue;
				bool isDefault = false;
				if (!m_attributes.TryGetValue(TimeLimitsDeniedMessageBodySchemaName, out oldValue))
				{
					AomAttribute schemaAttribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.TimeLimitsDeniedMessageBody", out schemaAttribute))
					{
						oldValue = Convert.ToString(schemaAttribute.Default);
						isDefault = true;
					}
				}
				// isDefault is true only when the old body came from the schema default; an
				// explicitly stored empty string or null gives false.
				PropertyArgs e = new PropertyArgs(this, TimeLimitsDeniedMessageBodySchemaName, true, value, oldValue, isDefault);
				OnChanging(this, e);
				m_attributes[TimeLimitsDeniedMessageBodySchemaName] = value;
				Manager transManager = TransactionManager;
				try
				{
					if (transManager != null){
						transManager.BeginTransaction();
					}
					e.Type = ValroTro.Aom.Events.Action.Modify;
					OnChanged(this, e);
					OnPropertyChanged(TimeLimitsDeniedMessageBodySchemaName);
					if (transManager != null){
						transManager.Commit();
					}
				}
				catch (Exception ex)
				{
					if (ex is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						// With no manager set, Undo and Rollback are skipped and the exception is
						// still rethrown.
						if (transManager != null){transManager.Undo();}
					}
					else
					{
						if (transManager != null){transManager.Rollback();}
					}
					throw ex;
				}
			}
		}
		/// <summary>
		/// Gets or sets the timelimitsdeniedmessageheight value.
		/// </summary>
		[AomXmlAttribute]
		public int TimeLimitsDeniedMessageHeight
		{
			get
			{
				object value;
				if (m_attributes.TryGetValue(TimeLimitsDeniedMessageHeightSchemaName, out value))
				{
					// A stored string goes through integer parsing, so values such as " 200" or
					// "-5" convert; a negative height is not rejected here.
					return Convert.ToInt32(value);
				}
				else
				{
					AomAttribute schemaAttribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.TimeLimitsDeniedMessageHeight", out schemaAttribute))
					{
						// A schema default that is not convertible, such as an arbitrary object,
						// makes Convert.ToInt32 throw InvalidCastException on every read until a
						// value is stored.
						return Convert.ToInt32(schemaAttribute.Default);
					}
					throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.TimeLimitsDeniedMessageHeight' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}
			}
			set
			{
				
				object oldValue;
				bool isDefault = false;
				if (!m_attributes.TryGetValue(TimeLimitsDeniedMessageHeightSchemaName, out oldValue))
				{
					AomAttribute schemaAttribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.TimeLimitsDeniedMessageHeight", out schemaAttribute))
					{
						oldValue = Convert.ToInt32(schemaAttribute.Default);
						isDefault = true;
					}
				}
				PropertyArgs e = new PropertyArgs(this, TimeLimitsDeniedMessageHeightSchemaName, true, value, oldValue, isDefault);
				OnChanging(this, e);
				// Any int, zero or negative included, is stored without a range check.
				m_attributes[TimeLimitsDeniedMessageHeightSchemaName] = value;
				Manager transManager = TransactionManager;
				try
				{
					if (transManager != null){
						transManager.BeginTransaction();
					}
					e.Type = ValroTro.Aom.Events.Action.Modify;
					OnChanged(this, e);
					OnPropertyChanged(TimeLimitsDeniedMessageHeightSchemaName);
					if (transManager != null){
						transManager.Commit();
					}
				}
				catch (Exception ex)
				{
					if (ex is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if (transManager != null){transManager.Undo();}
					}
					else
					{
						if (transManager != null){transManager.Rollback();}
					}
					throw ex;
				}
			}
		}
	}
}
