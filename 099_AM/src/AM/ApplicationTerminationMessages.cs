/*
 * Holds thirty message settings: a caption, banner, body, height and width for a warning message
 * and for a terminate message, under each of three triggers (configuration applied, IP address
 * changed, connecting device changed). The values live in the inherited m_attributes dictionary,
 * keyed by each property's SchemaName constant. Callers outside the class hierarchy get instances
 * from ManufactureInstance, because the constructor is protected. It either hands creation to a
 * subclass factory named by the static SubClassAssembly and SubClassName fields or calls the
 * constructor, then calls Reset. Each getter returns the stored entry, falls back to the default
 * declared in AMSchema.Definition.Static, and throws if neither exists. Each setter raises
 * OnChanging, stores the value, then wraps OnChanged and OnPropertyChanged in BeginTransaction and
 * Commit when a TransactionManager is present, calling Undo or Rollback before rethrowing a
 * failure.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Reflection;
using System.Resources;
using System.Xml;
using System.Xml.XPath;
using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Transactions;

namespace AM
{
	/// <summary>
	/// The FullyQualifiedName here, AomStaticSchemaClassName and the AomSchemaClassName getter all
	/// spell the same class name, and every schema lookup key below starts with it plus a dot.
	/// Renaming the class therefore means changing all of these strings together.
	/// </summary>
	[AomXmlClass(FullyQualifiedName="AM.ApplicationTerminationMessages")]
	[Serializable]
	public class  ApplicationTerminationMessages : AomObject
	{
		/// <summary>
		/// This field is public static and not readonly, so any code can reassign it.
		/// AomSchemaClassName returns its own literal instead of reading this field, so the two can
		/// differ if this field is changed at run time.
		/// </summary>
		public static string AomStaticSchemaClassName="AM.ApplicationTerminationMessages";


		/// <summary>
		/// Constructor
		/// </summary>
		protected ApplicationTerminationMessages() 
		{
		}

		/// <summary>
		/// The new modifier hides the base ManufactureInstance, so a call made through this type
		/// returns an ApplicationTerminationMessages without a cast.
		/// </summary>
		public static new ApplicationTerminationMessages ManufactureInstance()
		{

			ApplicationTerminationMessages instance = null;
			// The subclass route needs all three conditions: an assembly, a non-null name and a
			// non-empty name. For example, SubClassName set to an empty string with an assembly
			// present falls through to the plain constructor.
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				// See if we have a factory we can use
				Type type = SubClassAssembly.GetType(SubClassName, false);
				// Finds a member named ManufactureInstance on the subclass type and invokes it
				// with no target object and no arguments, so it has to be callable as a static
				// method. The as cast turns a returned object of an unrelated type into null
				// rather than throwing.
				instance = type.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, null) as ApplicationTerminationMessages;
			}
			else
			{
				// Reached whenever either static field is unset, which is the default state
				// because static reference fields start out null.
				instance = new ApplicationTerminationMessages();
			}

			// Catches a null result from the subclass factory, and also an object that the as cast
			// rejected, and reports both as one application exception.
			if (instance == null)
			{
				throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class ApplicationTerminationMessages");
			}
			// Reset runs on every instance before it is returned, including one built by a
			// subclass factory. Anything that factory already set up is therefore followed by this
			// call.
			instance.Reset();

			return instance;
		}


		#region  property accesors

		/// <summary>
		/// The Category attribute from System.ComponentModel groups this member and
		/// AomSchemaDefinition under one heading in property-grid style designers.
		/// </summary>
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
		get
			{
				// Returns a literal rather than AomStaticSchemaClassName, so reassigning that
				// static field does not change what this override reports.
				return "AM.ApplicationTerminationMessages";
			}
		}

		/// <summary>
		/// Shared by all callers in the process. Setting this field together with SubClassName
		/// redirects every later ManufactureInstance call to the named type.
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly;
		/// <summary>
		/// Must hold a type name that SubClassAssembly.GetType can resolve. An empty or null value
		/// sends ManufactureInstance back to direct construction.
		/// </summary>
		public static string SubClassName;

		[System.ComponentModel.Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get
			{
				// This is the same AMSchema.Definition whose Static.Attributes table supplies the
				// defaults that every getter and setter below fall back on.
				return AMSchema.Definition;
			}
		}

		#region  attributes

		/// <summary>
		/// Key of this value in m_attributes and the name passed to PropertyArgs and
		/// OnPropertyChanged. The schema lookups use a separate class-qualified literal instead of
		/// this constant.
		/// </summary>
		public const string ConfigAppliedWarningMessageCaptionSchemaName="ConfigAppliedWarningMessageCaption";

		/// <summary>
		/// This is the caption of the warning message banner displayed when the Configuration has been applied.
		/// </summary>
		[AomXmlAttribute()]
		public string ConfigAppliedWarningMessageCaption
		{
		// Resolves in three steps: a value stored on this instance wins, then the schema default,
		// and only when both are missing does it throw. Nothing is written back, so a default is
		// looked up again on every read.
		get
			{
				object value_;
				// TryGetValue tells a missing key apart from a key holding null. After this
				// property is set to null, the entry exists, and Convert.ToString of a null object
				// returns an empty string instead of the schema default.
				if (m_attributes.TryGetValue(ConfigAppliedWarningMessageCaptionSchemaName, out value_))
				{
					return System.Convert.ToString(value_);
				}
				else
				{
					AomAttribute attribute;
					// The lookup key is the class name, a dot and the attribute name, here
					// AM.ApplicationTerminationMessages.ConfigAppliedWarningMessageCaption.
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConfigAppliedWarningMessageCaption", out attribute))
					{
						return System.Convert.ToString(attribute.Default);
					}
					else
					{
						// Thrown only when this instance has no stored entry and the static schema
						// lacks the attribute, so even a freshly manufactured object can fail on
						// its first read.
						throw new ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationMessages.ConfigAppliedWarningMessageCaption' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			// Reports through args whether the replaced value was an explicit entry or a schema
			// default, and raises changing and changed notifications around the store.
			set 
			{
				object oldValue;
				bool isDefault=false;
				// With no stored entry, the old value handed to listeners is the schema default,
				// flagged by isDefault. If the schema lacks the attribute as well, oldValue stays
				// null and isDefault stays false, and the setter carries on, whereas the getter
				// would throw.
				if (! m_attributes.TryGetValue(ConfigAppliedWarningMessageCaptionSchemaName, out oldValue))
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConfigAppliedWarningMessageCaption", out attribute))
					{
						oldValue = System.Convert.ToString(attribute.Default);
						isDefault=true;
					}
				}
				// The literal true is passed by every setter in this class; PropertyArgs, not this
				// code, gives that argument its meaning.
				PropertyArgs args = new PropertyArgs(this,ConfigAppliedWarningMessageCaptionSchemaName,true, value,oldValue,isDefault);
				// OnChanging runs before the try block. A handler that throws here leaves the
				// store untouched, begins no transaction and triggers neither Undo nor Rollback.
				OnChanging((AomObjectBase)this, args);
				try
				{
					// The new value is written to m_attributes before BeginTransaction, so the
					// store already holds it when the transaction opens and when OnChanged
					// handlers run.
					m_attributes[ConfigAppliedWarningMessageCaptionSchemaName] = value;
					if(TransactionManager != null) {TransactionManager.BeginTransaction();}

					// The args object from OnChanging is reused with its Type switched to
					// Modified, so changed listeners see the same old value, new value and
					// isDefault flag.
					args.Type = ValroTro.Aom.Events.Action.Modified;
					OnChanged((AomObjectBase)this, args);
					// The short schema name is raised here, and it equals the C# property name, so
					// name-based bindings match ConfigAppliedWarningMessageCaption.
					OnPropertyChanged(ConfigAppliedWarningMessageCaptionSchemaName);
					// Commit is reached only when both notifications return normally. Every
					// transaction call is skipped when TransactionManager is null.
					if(TransactionManager != null) {TransactionManager.Commit();}

				}
				catch (Exception ex)
				{
					// A business-rule violation is answered with Undo and any other exception with
					// Rollback. In both cases the exception then goes back to the caller.
					if (ex is AomBusinessRuleViolationException)
					{
						if(TransactionManager != null) {TransactionManager.Undo();}

					}	
					else
					{
						if(TransactionManager != null) {TransactionManager.Rollback();}
					}		
					// Rethrows the caught object itself, so callers can still catch an
					// AomBusinessRuleViolationException by its type.
					throw ex;
				}
			}
		}

		/// <summary>
		/// Schema name for the warning banner text. It keys m_attributes and names the property in
		/// every notification raised by this setter.
		/// </summary>
		public const string ConfigAppliedWarningMessageBannerSchemaName="ConfigAppliedWarningMessageBanner";

		/// <summary>
		/// This is the banner displayed for the warning message when the Configuration has been applied.
		/// </summary>
		[AomXmlAttribute()]
		public string ConfigAppliedWarningMessageBanner
		{
		get
			{
				object value_;
				// A stored entry is returned through Convert.ToString, so an entry holding some
				// non-string object comes back as that object's ToString text.
				if (m_attributes.TryGetValue(ConfigAppliedWarningMessageBannerSchemaName, out value_))
				{
					return System.Convert.ToString(value_);
				}
				else
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConfigAppliedWarningMessageBanner", out attribute))
					{
						// The banner default is taken from the schema attribute's Default and
						// converted to a string on each read, never cached on the instance.
						return System.Convert.ToString(attribute.Default);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationMessages.ConfigAppliedWarningMessageBanner' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set 
			{
				object oldValue;
				bool isDefault=false;
				// Only this instance's own store is checked. A value that equals the default but
				// was explicitly stored still counts as not default, so isDefault stays false.
				if (! m_attributes.TryGetValue(ConfigAppliedWarningMessageBannerSchemaName, out oldValue))
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConfigAppliedWarningMessageBanner", out attribute))
					{
						oldValue = System.Convert.ToString(attribute.Default);
						isDefault=true;
					}
				}
				PropertyArgs args = new PropertyArgs(this,ConfigAppliedWarningMessageBannerSchemaName,true, value,oldValue,isDefault);
				// Handlers of OnChanging see the proposed banner in args before m_attributes
				// changes, so they can inspect the old and new text side by side.
				OnChanging((AomObjectBase)this, args);
				try
				{
					m_attributes[ConfigAppliedWarningMessageBannerSchemaName] = value;
					// The transaction starts only after the write. With no TransactionManager, the
					// change and both notifications run outside any transaction.
					if(TransactionManager != null) {TransactionManager.BeginTransaction();}

					args.Type = ValroTro.Aom.Events.Action.Modified;
					OnChanged((AomObjectBase)this, args);
					OnPropertyChanged(ConfigAppliedWarningMessageBannerSchemaName);
					if(TransactionManager != null) {TransactionManager.Commit();}

				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						// Called for a rule violation thrown from a changed handler or from
						// Commit; the write to m_attributes has already happened by then.
						if(TransactionManager != null) {TransactionManager.Undo();}

					}	
					else
					{
						// Any other failure after the write, including one from BeginTransaction
						// itself, leads here to Rollback instead.
						if(TransactionManager != null) {TransactionManager.Rollback();}
					}		
					throw ex;
				}
			}
		}

		/// <summary>
		/// Schema name for the warning body. No length or emptiness check exists, so an empty
		/// string is stored and returned as empty instead of being replaced by the default.
		/// </summary>
		public const string ConfigAppliedWarningMessageBodySchemaName="ConfigAppliedWarningMessageBody";

		/// <summary>
		/// This is the body text of the warning message banner displayed when the Configuration has been applied.
		/// </summary>
		[AomXmlAttribute()]
		public string ConfigAppliedWarningMessageBody
		{
		get
			{
				object value_;
				if (m_attributes.TryGetValue(ConfigAppliedWarningMessageBodySchemaName, out value_))
				{
					// Body text comes back exactly as stored, apart from null, which
					// Convert.ToString turns into an empty string.
					return System.Convert.ToString(value_);
				}
				else
				{
					AomAttribute attribute;
					// Fails over to
					// AM.ApplicationTerminationMessages.ConfigAppliedWarningMessageBody in the
					// static schema only when no body has been stored on this instance.
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConfigAppliedWarningMessageBody", out attribute))
					{
						return System.Convert.ToString(attribute.Default);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationMessages.ConfigAppliedWarningMessageBody' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set 
			{
				object oldValue;
				bool isDefault=false;
				// There is no comparison with the incoming value, so assigning the current body
				// again still raises OnChanging, OnChanged and OnPropertyChanged and opens a
				// transaction.
				if (! m_attributes.TryGetValue(ConfigAppliedWarningMessageBodySchemaName, out oldValue))
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConfigAppliedWarningMessageBody", out attribute))
					{
						oldValue = System.Convert.ToString(attribute.Default);
						isDefault=true;
					}
				}
				PropertyArgs args = new PropertyArgs(this,ConfigAppliedWarningMessageBodySchemaName,true, value,oldValue,isDefault);
				OnChanging((AomObjectBase)this, args);
				try
				{
					// Once written, the entry is never removed by this class, so later reads of
					// this instance ignore the schema default from here on.
					m_attributes[ConfigAppliedWarningMessageBodySchemaName] = value;
					if(TransactionManager != null) {TransactionManager.BeginTransaction();}

					args.Type = ValroTro.Aom.Events.Action.Modified;
					OnChanged((AomObjectBase)this, args);
					// OnPropertyChanged runs after OnChanged. A failure in OnChanged skips this
					// notification and also skips Commit.
					OnPropertyChanged(ConfigAppliedWarningMessageBodySchemaName);
					if(TransactionManager != null) {TransactionManager.Commit();}

				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						if(TransactionManager != null) {TransactionManager.Undo();}

					}	
					else
					{
						if(TransactionManager != null) {TransactionManager.Rollback();}
					}		
					// The caller receives the original exception after the transaction manager, if
					// any, has been told to undo or roll back.
					throw ex;
				}
			}
		}

		/// <summary>
		/// Schema name for the warning banner height. This is the first int-valued attribute; the
		/// int properties share this storage and event pattern but convert with Convert.ToInt32.
		/// </summary>
		public const string ConfigAppliedWarningMessageHeightSchemaName="ConfigAppliedWarningMessageHeight";

		/// <summary>
		/// This is the height of the warning message banner displayed when the Configuration has been applied.
		/// </summary>
		[AomXmlAttribute()]
		public int ConfigAppliedWarningMessageHeight
		{
		// Returns an int however the entry or default is held: a boxed int unboxes directly, a
		// numeric string such as "120" becomes 120, and a non-numeric string throws
		// FormatException.
		get
			{
				object value_;
				if (m_attributes.TryGetValue(ConfigAppliedWarningMessageHeightSchemaName, out value_))
				{
					// A string outside the int range, such as "3000000000", makes Convert.ToInt32
					// throw OverflowException instead of returning a clipped value.
					return System.Convert.ToInt32(value_);
				}
				else
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConfigAppliedWarningMessageHeight", out attribute))
					{
						// If the schema default were held as a double like 12.5, Convert.ToInt32
						// would give 12, because it rounds halves to the nearest even number.
						return System.Convert.ToInt32(attribute.Default);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationMessages.ConfigAppliedWarningMessageHeight' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set 
			{
				object oldValue;
				bool isDefault=false;
				if (! m_attributes.TryGetValue(ConfigAppliedWarningMessageHeightSchemaName, out oldValue))
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConfigAppliedWarningMessageHeight", out attribute))
					{
						// The default is converted to int here so that args carries the same type
						// as the new value; a default held as the string "40" is reported as the
						// int 40.
						oldValue = System.Convert.ToInt32(attribute.Default);
						isDefault=true;
					}
				}
				PropertyArgs args = new PropertyArgs(this,ConfigAppliedWarningMessageHeightSchemaName,true, value,oldValue,isDefault);
				// No bounds are checked for height. Zero or a negative number passes through
				// unless a changing or changed handler throws to reject it.
				OnChanging((AomObjectBase)this, args);
				try
				{
					// value is an int and is boxed into the object-valued store. The getter's
					// Convert.ToInt32 call later unboxes it unchanged.
					m_attributes[ConfigAppliedWarningMessageHeightSchemaName] = value;
					if(TransactionManager != null) {TransactionManager.BeginTransaction();}

					args.Type = ValroTro.Aom.Events.Action.Modified;
					OnChanged((AomObjectBase)this, args);
					OnPropertyChanged(ConfigAppliedWarningMessageHeightSchemaName);
					// Only a fully successful set commits. Every earlier step, from storing to
					// notifying, falls into the catch below if it throws.
					if(TransactionManager != null) {TransactionManager.Commit();}

				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						if(TransactionManager != null) {TransactionManager.Undo();}

					}	
					else
					{
						// If TransactionManager is null at this point, nothing is undone here and
						// the new height stays in m_attributes while the exception propagates.
						if(TransactionManager != null) {TransactionManager.Rollback();}
					}		
					throw ex;
				}
			}
		}

		/// <summary>
		/// Schema name for the warning banner width, stored and notified exactly like the height
		/// above.
		/// </summary>
		public const string ConfigAppliedWarningMessageWidthSchemaName="ConfigAppliedWarningMessageWidth";

		/// <summary>
		/// This is the width of the warning message banner displayed when the Configuration has been applied.
		/// </summary>
		[AomXmlAttribute()]
		public int ConfigAppliedWarningMessageWidth
		{
		// A width that was never set reads as the schema default each time. For example, a default
		// of 300 is returned as 300 until a setter stores something.
		get
			{
				object value_;
				if (m_attributes.TryGetValue(ConfigAppliedWarningMessageWidthSchemaName, out value_))
				{
					return System.Convert.ToInt32(value_);
				}
				else
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConfigAppliedWarningMessageWidth", out attribute))
					{
						return System.Convert.ToInt32(attribute.Default);
					}
					else
					{
						// Unlike the setter, the getter refuses to proceed without a schema entry,
						// so a schema lacking this attribute breaks reads only when nothing is
						// stored.
						throw new ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationMessages.ConfigAppliedWarningMessageWidth' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set 
			{
				object oldValue;
				bool isDefault=false;
				// Like every setter here, only the presence of the key decides isDefault, not
				// whether the stored width equals the default.
				if (! m_attributes.TryGetValue(ConfigAppliedWarningMessageWidthSchemaName, out oldValue))
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConfigAppliedWarningMessageWidth", out attribute))
					{
						oldValue = System.Convert.ToInt32(attribute.Default);
						isDefault=true;
					}
				}
				// args boxes both the new int and the old value, so listeners receive object-typed
				// values and must unbox them themselves.
				PropertyArgs args = new PropertyArgs(this,ConfigAppliedWarningMessageWidthSchemaName,true, value,oldValue,isDefault);
				OnChanging((AomObjectBase)this, args);
				try
				{
					m_attributes[ConfigAppliedWarningMessageWidthSchemaName] = value;
					if(TransactionManager != null) {TransactionManager.BeginTransaction();}

					// Type is set to Modified only after the store and BeginTransaction succeed,
					// so OnChanging listeners never see Modified.
					args.Type = ValroTro.Aom.Events.Action.Modified;
					OnChanged((AomObjectBase)this, args);
					OnPropertyChanged(ConfigAppliedWarningMessageWidthSchemaName);
					if(TransactionManager != null) {TransactionManager.Commit();}

				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						// Undo is reserved for business-rule violations; a width that a rule
						// handler rejects ends up here.
						if(TransactionManager != null) {TransactionManager.Undo();}

					}	
					else
					{
						if(TransactionManager != null) {TransactionManager.Rollback();}
					}		
					throw ex;
				}
			}
		}

		/// <summary>
		/// Schema name for the terminate caption. The terminate group repeats the warning group's
		/// five attributes with its own keys and defaults.
		/// </summary>
		public const string ConfigAppliedTerminateMessageCaptionSchemaName="ConfigAppliedTerminateMessageCaption";

		/// <summary>
		/// This is the caption of the terminate message banner displayed when the Configuration has been applied.
		/// </summary>
		[AomXmlAttribute()]
		public string ConfigAppliedTerminateMessageCaption
		{
		get
			{
				object value_;
				// Terminate and warning captions are stored under different keys, so setting one
				// never changes what the other returns.
				if (m_attributes.TryGetValue(ConfigAppliedTerminateMessageCaptionSchemaName, out value_))
				{
					return System.Convert.ToString(value_);
				}
				else
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConfigAppliedTerminateMessageCaption", out attribute))
					{
						// The terminate caption default is read from
						// AM.ApplicationTerminationMessages.ConfigAppliedTerminateMessageCaption,
						// separate from the warning caption's default.
						return System.Convert.ToString(attribute.Default);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationMessages.ConfigAppliedTerminateMessageCaption' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set 
			{
				object oldValue;
				bool isDefault=false;
				// If this is the first assignment, listeners are told the previous value was the
				// schema default even though nothing was stored.
				if (! m_attributes.TryGetValue(ConfigAppliedTerminateMessageCaptionSchemaName, out oldValue))
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConfigAppliedTerminateMessageCaption", out attribute))
					{
						oldValue = System.Convert.ToString(attribute.Default);
						isDefault=true;
					}
				}
				PropertyArgs args = new PropertyArgs(this,ConfigAppliedTerminateMessageCaptionSchemaName,true, value,oldValue,isDefault);
				// Runs on the thread that calls the setter; nothing in this class locks, so
				// concurrent setters interleave their store writes and notifications.
				OnChanging((AomObjectBase)this, args);
				try
				{
					m_attributes[ConfigAppliedTerminateMessageCaptionSchemaName] = value;
					if(TransactionManager != null) {TransactionManager.BeginTransaction();}

					args.Type = ValroTro.Aom.Events.Action.Modified;
					OnChanged((AomObjectBase)this, args);
					// The raised name ConfigAppliedTerminateMessageCaption lets change listeners
					// tell this caption apart from the warning one.
					OnPropertyChanged(ConfigAppliedTerminateMessageCaptionSchemaName);
					if(TransactionManager != null) {TransactionManager.Commit();}

				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						if(TransactionManager != null) {TransactionManager.Undo();}

					}	
					else
					{
						// Rollback covers any non-rule exception, including one from Commit
						// itself.
						if(TransactionManager != null) {TransactionManager.Rollback();}
					}		
					throw ex;
				}
			}
		}

		/// <summary>
		/// Schema name for the terminate banner. Its value keys the instance's m_attributes, while
		/// the schema key below qualifies it with the class name.
		/// </summary>
		public const string ConfigAppliedTerminateMessageBannerSchemaName="ConfigAppliedTerminateMessageBanner";

		/// <summary>
		/// This is the banner displayed for the terminate message when the Configuration has been applied.
		/// </summary>
		[AomXmlAttribute()]
		public string ConfigAppliedTerminateMessageBanner
		{
		get
			{
				object value_;
				if (m_attributes.TryGetValue(ConfigAppliedTerminateMessageBannerSchemaName, out value_))
				{
					// A stored null banner reads back as an empty string, not as the schema
					// default, because the key is still present.
					return System.Convert.ToString(value_);
				}
				else
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConfigAppliedTerminateMessageBanner", out attribute))
					{
						return System.Convert.ToString(attribute.Default);
					}
					else
					{
						// The error message names the same key as the lookup above, so a
						// missing-attribute failure points straight at the schema entry to check.
						throw new ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationMessages.ConfigAppliedTerminateMessageBanner' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set 
			{
				object oldValue;
				bool isDefault=false;
				// isDefault starts false and becomes true only inside the schema branch, so it is
				// true exactly when nothing was stored and a schema default was found.
				if (! m_attributes.TryGetValue(ConfigAppliedTerminateMessageBannerSchemaName, out oldValue))
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConfigAppliedTerminateMessageBanner", out attribute))
					{
						oldValue = System.Convert.ToString(attribute.Default);
						isDefault=true;
					}
				}
				PropertyArgs args = new PropertyArgs(this,ConfigAppliedTerminateMessageBannerSchemaName,true, value,oldValue,isDefault);
				OnChanging((AomObjectBase)this, args);
				try
				{
					// Assignment through the indexer adds the key on first set and overwrites it
					// afterwards, so repeated sets never create duplicates.
					m_attributes[ConfigAppliedTerminateMessageBannerSchemaName] = value;
					if(TransactionManager != null) {TransactionManager.BeginTransaction();}

					args.Type = ValroTro.Aom.Events.Action.Modified;
					OnChanged((AomObjectBase)this, args);
					OnPropertyChanged(ConfigAppliedTerminateMessageBannerSchemaName);
					// Commit closes the transaction begun after the store write. Between the two,
					// both change notifications have already run.
					if(TransactionManager != null) {TransactionManager.Commit();}

				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						if(TransactionManager != null) {TransactionManager.Undo();}

					}	
					else
					{
						if(TransactionManager != null) {TransactionManager.Rollback();}
					}		
					// The exception propagates unchanged after undo or rollback, so a failed
					// banner assignment always surfaces to the caller.
					throw ex;
				}
			}
		}

		/// <summary>
		/// Schema name for the terminate body text, handled like the other string attributes.
		/// </summary>
		public const string ConfigAppliedTerminateMessageBodySchemaName="ConfigAppliedTerminateMessageBody";

		/// <summary>
		/// This is the body text of the terminate message banner displayed when the Configuration has been applied.
		/// </summary>
		[AomXmlAttribute()]
		public string ConfigAppliedTerminateMessageBody
		{
		get
			{
				object value_;
				if (m_attributes.TryGetValue(ConfigAppliedTerminateMessageBodySchemaName, out value_))
				{
					// The body is returned as stored, so any line breaks or markup in it are
					// passed through without processing.
					return System.Convert.ToString(value_);
				}
				else
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConfigAppliedTerminateMessageBody", out attribute))
					{
						// Reads the terminate body default on each call; changing the static
						// schema's default at run time affects every instance that has not stored
						// a body.
						return System.Convert.ToString(attribute.Default);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationMessages.ConfigAppliedTerminateMessageBody' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set 
			{
				object oldValue;
				bool isDefault=false;
				if (! m_attributes.TryGetValue(ConfigAppliedTerminateMessageBodySchemaName, out oldValue))
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConfigAppliedTerminateMessageBody", out attribute))
					{
						// Converted to a string, so args reports the default in the same type the
						// getter would have returned.
						oldValue = System.Convert.ToString(attribute.Default);
						isDefault=true;
					}
				}
				PropertyArgs args = new PropertyArgs(this,ConfigAppliedTerminateMessageBodySchemaName,true, value,oldValue,isDefault);
				// A handler can block the change by throwing, and because this call sits outside
				// the try, that throw reaches the caller with no undo or rollback.
				OnChanging((AomObjectBase)this, args);
				try
				{
					m_attributes[ConfigAppliedTerminateMessageBodySchemaName] = value;
					if(TransactionManager != null) {TransactionManager.BeginTransaction();}

					args.Type = ValroTro.Aom.Events.Action.Modified;
					OnChanged((AomObjectBase)this, args);
					// Raised with the schema name constant, which also serves as the public
					// property name for binding.
					OnPropertyChanged(ConfigAppliedTerminateMessageBodySchemaName);
					if(TransactionManager != null) {TransactionManager.Commit();}

				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						if(TransactionManager != null) {TransactionManager.Undo();}

					}	
					else
					{
						// If OnPropertyChanged throws, this branch rolls back and rethrows; the
						// earlier OnChanged has already run.
						if(TransactionManager != null) {TransactionManager.Rollback();}
					}		
					throw ex;
				}
			}
		}

		/// <summary>
		/// Schema name for the terminate banner height, an int attribute.
		/// </summary>
		public const string ConfigAppliedTerminateMessageHeightSchemaName="ConfigAppliedTerminateMessageHeight";

		/// <summary>
		/// This is the height of the terminate message banner displayed when the Configuration has been applied.
		/// </summary>
		[AomXmlAttribute()]
		public int ConfigAppliedTerminateMessageHeight
		{
		get
			{
				object value_;
				if (m_attributes.TryGetValue(ConfigAppliedTerminateMessageHeightSchemaName, out value_))
				{
					// An int stored by the setter unboxes directly. Other stored types go through
					// Convert.ToInt32, which can throw for text that is not a number.
					return System.Convert.ToInt32(value_);
				}
				else
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConfigAppliedTerminateMessageHeight", out attribute))
					{
						// A schema default of null would read as 0 here, since Convert.ToInt32 of
						// a null object returns zero.
						return System.Convert.ToInt32(attribute.Default);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationMessages.ConfigAppliedTerminateMessageHeight' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set 
			{
				object oldValue;
				bool isDefault=false;
				if (! m_attributes.TryGetValue(ConfigAppliedTerminateMessageHeightSchemaName, out oldValue))
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConfigAppliedTerminateMessageHeight", out attribute))
					{
						// The default is converted before being reported, so listeners compare int
						// with int; for example, an old default of 200 against a new value of 250.
						oldValue = System.Convert.ToInt32(attribute.Default);
						isDefault=true;
					}
				}
				PropertyArgs args = new PropertyArgs(this,ConfigAppliedTerminateMessageHeightSchemaName,true, value,oldValue,isDefault);
				OnChanging((AomObjectBase)this, args);
				try
				{
					// Heights are stored as given; no minimum, maximum or sign check is made
					// anywhere in this setter.
					m_attributes[ConfigAppliedTerminateMessageHeightSchemaName] = value;
					if(TransactionManager != null) {TransactionManager.BeginTransaction();}

					args.Type = ValroTro.Aom.Events.Action.Modified;
					OnChanged((AomObjectBase)this, args);
					OnPropertyChanged(ConfigAppliedTerminateMessageHeightSchemaName);
					if(TransactionManager != null) {TransactionManager.Commit();}

				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						// A rule violation raised by a changed handler, for instance one rejecting
						// a height, is undone here rather than rolled back.
						if(TransactionManager != null) {TransactionManager.Undo();}

					}	
					else
					{
						if(TransactionManager != null) {TransactionManager.Rollback();}
					}		
					throw ex;
				}
			}
		}

		/// <summary>
		/// Schema name for the terminate banner width, the last of the configuration-applied
		/// attributes.
		/// </summary>
		public const string ConfigAppliedTerminateMessageWidthSchemaName="ConfigAppliedTerminateMessageWidth";

		/// <summary>
		/// This is the width of the terminate message banner displayed when the Configuration has been applied.
		/// </summary>
		[AomXmlAttribute()]
		public int ConfigAppliedTerminateMessageWidth
		{
		get
			{
				object value_;
				if (m_attributes.TryGetValue(ConfigAppliedTerminateMessageWidthSchemaName, out value_))
				{
					// Returns the stored width after Convert.ToInt32; a stored value of 480 reads
					// back as 480.
					return System.Convert.ToInt32(value_);
				}
				else
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConfigAppliedTerminateMessageWidth", out attribute))
					{
						return System.Convert.ToInt32(attribute.Default);
					}
					else
					{
						// Reached only if neither the instance nor the static schema has this
						// width; the message text is fixed and does not include the instance's
						// values.
						throw new ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationMessages.ConfigAppliedTerminateMessageWidth' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set 
			{
				object oldValue;
				bool isDefault=false;
				// The lookup on this line decides both the reported old value and isDefault before
				// any listener is called.
				if (! m_attributes.TryGetValue(ConfigAppliedTerminateMessageWidthSchemaName, out oldValue))
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConfigAppliedTerminateMessageWidth", out attribute))
					{
						oldValue = System.Convert.ToInt32(attribute.Default);
						isDefault=true;
					}
				}
				PropertyArgs args = new PropertyArgs(this,ConfigAppliedTerminateMessageWidthSchemaName,true, value,oldValue,isDefault);
				OnChanging((AomObjectBase)this, args);
				try
				{
					m_attributes[ConfigAppliedTerminateMessageWidthSchemaName] = value;
					// With a TransactionManager present, the sequence is write, begin, OnChanged,
					// OnPropertyChanged, commit; reordering these changes what handlers see in the
					// store and in the transaction.
					if(TransactionManager != null) {TransactionManager.BeginTransaction();}

					args.Type = ValroTro.Aom.Events.Action.Modified;
					OnChanged((AomObjectBase)this, args);
					OnPropertyChanged(ConfigAppliedTerminateMessageWidthSchemaName);
					if(TransactionManager != null) {TransactionManager.Commit();}

				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						// Whether Undo reverts the write to m_attributes depends on the
						// transaction manager; this code itself never restores oldValue.
						if(TransactionManager != null) {TransactionManager.Undo();}

					}	
					else
					{
						if(TransactionManager != null) {TransactionManager.Rollback();}
					}		
					throw ex;
				}
			}
		}

		/// <summary>
		/// Schema name for the warning caption shown when the IP address has changed. This starts
		/// the second group of five attributes.
		/// </summary>
		public const string IPAddressChangedWarningMessageCaptionSchemaName="IPAddressChangedWarningMessageCaption";

		/// <summary>
		/// This is the caption of the warning message banner displayed when the IP Address has been changed.
		/// </summary>
		[AomXmlAttribute()]
		public string IPAddressChangedWarningMessageCaption
		{
		get
			{
				object value_;
				// IP-address messages are stored under their own keys, so they never share values
				// with the configuration-applied ones.
				if (m_attributes.TryGetValue(IPAddressChangedWarningMessageCaptionSchemaName, out value_))
				{
					return System.Convert.ToString(value_);
				}
				else
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.IPAddressChangedWarningMessageCaption", out attribute))
					{
						// Default read from
						// AM.ApplicationTerminationMessages.IPAddressChangedWarningMessageCaption
						// when this instance holds no caption.
						return System.Convert.ToString(attribute.Default);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationMessages.IPAddressChangedWarningMessageCaption' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set 
			{
				object oldValue;
				bool isDefault=false;
				// An earlier set makes the stored caption the old value here, with isDefault
				// false, even if it matches the schema default.
				if (! m_attributes.TryGetValue(IPAddressChangedWarningMessageCaptionSchemaName, out oldValue))
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.IPAddressChangedWarningMessageCaption", out attribute))
					{
						oldValue = System.Convert.ToString(attribute.Default);
						isDefault=true;
					}
				}
				PropertyArgs args = new PropertyArgs(this,IPAddressChangedWarningMessageCaptionSchemaName,true, value,oldValue,isDefault);
				// OnChanging comes before the write, so a handler reading this property still gets
				// the old caption.
				OnChanging((AomObjectBase)this, args);
				try
				{
					m_attributes[IPAddressChangedWarningMessageCaptionSchemaName] = value;
					if(TransactionManager != null) {TransactionManager.BeginTransaction();}

					args.Type = ValroTro.Aom.Events.Action.Modified;
					// OnChanged runs after the write, so a handler reading this property already
					// gets the new caption.
					OnChanged((AomObjectBase)this, args);
					OnPropertyChanged(IPAddressChangedWarningMessageCaptionSchemaName);
					if(TransactionManager != null) {TransactionManager.Commit();}

				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						if(TransactionManager != null) {TransactionManager.Undo();}

					}	
					else
					{
						// Any failure other than a rule violation rolls back, for example an
						// exception from BeginTransaction after the write has been made.
						if(TransactionManager != null) {TransactionManager.Rollback();}
					}		
					throw ex;
				}
			}
		}

		/// <summary>
		/// Schema name for the IP-change warning banner.
		/// </summary>
		public const string IPAddressChangedWarningMessageBannerSchemaName="IPAddressChangedWarningMessageBanner";

		/// <summary>
		/// This is the banner displayed for the warning message when the IP Address has been changed.
		/// </summary>
		[AomXmlAttribute()]
		public string IPAddressChangedWarningMessageBanner
		{
		get
			{
				object value_;
				if (m_attributes.TryGetValue(IPAddressChangedWarningMessageBannerSchemaName, out value_))
				{
					// Convert.ToString returns a stored string as it is; only null or non-string
					// entries change form.
					return System.Convert.ToString(value_);
				}
				else
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.IPAddressChangedWarningMessageBanner", out attribute))
					{
						return System.Convert.ToString(attribute.Default);
					}
					else
					{
						// The getter throws ApplicationException here, a different type from the
						// AomApplicationException thrown by ManufactureInstance.
						throw new ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationMessages.IPAddressChangedWarningMessageBanner' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set 
			{
				object oldValue;
				bool isDefault=false;
				// This lookup uses the short schema name, while the fallback lookup below uses the
				// class-qualified literal.
				if (! m_attributes.TryGetValue(IPAddressChangedWarningMessageBannerSchemaName, out oldValue))
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.IPAddressChangedWarningMessageBanner", out attribute))
					{
						oldValue = System.Convert.ToString(attribute.Default);
						isDefault=true;
					}
				}
				PropertyArgs args = new PropertyArgs(this,IPAddressChangedWarningMessageBannerSchemaName,true, value,oldValue,isDefault);
				OnChanging((AomObjectBase)this, args);
				try
				{
					// Writes even when the banner is unchanged, since no comparison with oldValue
					// is made.
					m_attributes[IPAddressChangedWarningMessageBannerSchemaName] = value;
					if(TransactionManager != null) {TransactionManager.BeginTransaction();}

					args.Type = ValroTro.Aom.Events.Action.Modified;
					OnChanged((AomObjectBase)this, args);
					OnPropertyChanged(IPAddressChangedWarningMessageBannerSchemaName);
					// Transaction calls are guarded one by one, so a TransactionManager that
					// becomes null partway through only skips the calls that follow.
					if(TransactionManager != null) {TransactionManager.Commit();}

				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						if(TransactionManager != null) {TransactionManager.Undo();}

					}	
					else
					{
						if(TransactionManager != null) {TransactionManager.Rollback();}
					}		
					throw ex;
				}
			}
		}

		/// <summary>
		/// Schema name for the IP-change warning body text.
		/// </summary>
		public const string IPAddressChangedWarningMessageBodySchemaName="IPAddressChangedWarningMessageBody";

		/// <summary>
		/// This is the body text of the warning message banner displayed when the IP Address has been changed.
		/// </summary>
		[AomXmlAttribute()]
		public string IPAddressChangedWarningMessageBody
		{
		get
			{
				object value_;
				if (m_attributes.TryGetValue(IPAddressChangedWarningMessageBodySchemaName, out value_))
				{
					// The stored body is returned without trimming or validation.
					return System.Convert.ToString(value_);
				}
				else
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.IPAddressChangedWarningMessageBody", out attribute))
					{
						// The schema Default for this body is converted on each read and is not
						// cached.
						return System.Convert.ToString(attribute.Default);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationMessages.IPAddressChangedWarningMessageBody' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set 
			{
				object oldValue;
				bool isDefault=false;
				if (! m_attributes.TryGetValue(IPAddressChangedWarningMessageBodySchemaName, out oldValue))
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.IPAddressChangedWarningMessageBody", out attribute))
					{
						// Reported old body comes from the schema when this is the first
						// assignment to this instance.
						oldValue = System.Convert.ToString(attribute.Default);
						isDefault=true;
					}
				}
				PropertyArgs args = new PropertyArgs(this,IPAddressChangedWarningMessageBodySchemaName,true, value,oldValue,isDefault);
				OnChanging((AomObjectBase)this, args);
				try
				{
					// Storing the body goes through the indexer, which replaces any earlier entry
					// for this key.
					m_attributes[IPAddressChangedWarningMessageBodySchemaName] = value;
					if(TransactionManager != null) {TransactionManager.BeginTransaction();}

					args.Type = ValroTro.Aom.Events.Action.Modified;
					OnChanged((AomObjectBase)this, args);
					OnPropertyChanged(IPAddressChangedWarningMessageBodySchemaName);
					if(TransactionManager != null) {TransactionManager.Commit();}

				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						// Business-rule failures from a changed handler lead to Undo; the caller
						// then receives the violation.
						if(TransactionManager != null) {TransactionManager.Undo();}

					}	
					else
					{
						if(TransactionManager != null) {TransactionManager.Rollback();}
					}		
					throw ex;
				}
			}
		}

		/// <summary>
		/// Schema name for the IP-change warning height.
		/// </summary>
		public const string IPAddressChangedWarningMessageHeightSchemaName="IPAddressChangedWarningMessageHeight";

		/// <summary>
		/// This is the height of the warning message banner displayed when the IP Address has been changed.
		/// </summary>
		[AomXmlAttribute()]
		public int IPAddressChangedWarningMessageHeight
		{
		get
			{
				object value_;
				if (m_attributes.TryGetValue(IPAddressChangedWarningMessageHeightSchemaName, out value_))
				{
					// The stored height is returned through Convert.ToInt32; a boxed int such as
					// 90 comes back as 90.
					return System.Convert.ToInt32(value_);
				}
				else
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.IPAddressChangedWarningMessageHeight", out attribute))
					{
						// With no stored height, returns the schema default, so two instances
						// without a stored height report the same value.
						return System.Convert.ToInt32(attribute.Default);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationMessages.IPAddressChangedWarningMessageHeight' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set 
			{
				object oldValue;
				bool isDefault=false;
				if (! m_attributes.TryGetValue(IPAddressChangedWarningMessageHeightSchemaName, out oldValue))
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.IPAddressChangedWarningMessageHeight", out attribute))
					{
						// The default is converted to an int before it is put in args, giving
						// listeners a consistent type.
						oldValue = System.Convert.ToInt32(attribute.Default);
						isDefault=true;
					}
				}
				PropertyArgs args = new PropertyArgs(this,IPAddressChangedWarningMessageHeightSchemaName,true, value,oldValue,isDefault);
				OnChanging((AomObjectBase)this, args);
				try
				{
					// Any int is accepted, including negative values and int.MaxValue; handlers
					// are the only place a range could be enforced.
					m_attributes[IPAddressChangedWarningMessageHeightSchemaName] = value;
					if(TransactionManager != null) {TransactionManager.BeginTransaction();}

					args.Type = ValroTro.Aom.Events.Action.Modified;
					OnChanged((AomObjectBase)this, args);
					OnPropertyChanged(IPAddressChangedWarningMessageHeightSchemaName);
					if(TransactionManager != null) {TransactionManager.Commit();}

				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						if(TransactionManager != null) {TransactionManager.Undo();}

					}	
					else
					{
						// Rollback is called for every other exception type, including
						// FormatException or OverflowException raised inside a handler.
						if(TransactionManager != null) {TransactionManager.Rollback();}
					}		
					throw ex;
				}
			}
		}

		/// <summary>
		/// Schema name for the IP-change warning width.
		/// </summary>
		public const string IPAddressChangedWarningMessageWidthSchemaName="IPAddressChangedWarningMessageWidth";

		/// <summary>
		/// This is the width of the warning message banner displayed when the IP Address has been changed.
		/// </summary>
		[AomXmlAttribute()]
		public int IPAddressChangedWarningMessageWidth
		{
		get
			{
				object value_;
				if (m_attributes.TryGetValue(IPAddressChangedWarningMessageWidthSchemaName, out value_))
				{
					// Conversion failures propagate from the getter unchanged, since no try block
					// surrounds the read.
					return System.Convert.ToInt32(value_);
				}
				else
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.IPAddressChangedWarningMessageWidth", out attribute))
					{
						return System.Convert.ToInt32(attribute.Default);
					}
					else
					{
						// The getter has no try block, so this exception reaches the caller
						// directly with no transaction involvement.
						throw new ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationMessages.IPAddressChangedWarningMessageWidth' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set 
			{
				object oldValue;
				bool isDefault=false;
				if (! m_attributes.TryGetValue(IPAddressChangedWarningMessageWidthSchemaName, out oldValue))
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.IPAddressChangedWarningMessageWidth", out attribute))
					{
						// If the schema default were held as the string "640", the old value
						// reported would be the int 640.
						oldValue = System.Convert.ToInt32(attribute.Default);
						isDefault=true;
					}
				}
				PropertyArgs args = new PropertyArgs(this,IPAddressChangedWarningMessageWidthSchemaName,true, value,oldValue,isDefault);
				// Because OnChanging sits outside the try, a rejection here needs no undo: nothing
				// has been stored yet.
				OnChanging((AomObjectBase)this, args);
				try
				{
					m_attributes[IPAddressChangedWarningMessageWidthSchemaName] = value;
					if(TransactionManager != null) {TransactionManager.BeginTransaction();}

					args.Type = ValroTro.Aom.Events.Action.Modified;
					OnChanged((AomObjectBase)this, args);
					// The width's schema name doubles as its PropertyChanged name.
					OnPropertyChanged(IPAddressChangedWarningMessageWidthSchemaName);
					if(TransactionManager != null) {TransactionManager.Commit();}

				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						if(TransactionManager != null) {TransactionManager.Undo();}

					}	
					else
					{
						if(TransactionManager != null) {TransactionManager.Rollback();}
					}		
					throw ex;
				}
			}
		}

		/// <summary>
		/// Schema name for the terminate caption used when the IP address has changed.
		/// </summary>
		public const string IPAddressChangedTerminateMessageCaptionSchemaName="IPAddressChangedTerminateMessageCaption";

		/// <summary>
		/// This is the caption of the terminate message banner displayed when the IP Address has been changed.
		/// </summary>
		[AomXmlAttribute()]
		public string IPAddressChangedTerminateMessageCaption
		{
		get
			{
				object value_;
				if (m_attributes.TryGetValue(IPAddressChangedTerminateMessageCaptionSchemaName, out value_))
				{
					// The terminate caption is read independently of the warning caption above,
					// through its own key.
					return System.Convert.ToString(value_);
				}
				else
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.IPAddressChangedTerminateMessageCaption", out attribute))
					{
						// Falls back to the schema default for the IP-change terminate caption.
						return System.Convert.ToString(attribute.Default);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationMessages.IPAddressChangedTerminateMessageCaption' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set 
			{
				object oldValue;
				bool isDefault=false;
				// When the key is missing and the schema has no entry either, args receives a null
				// old value.
				if (! m_attributes.TryGetValue(IPAddressChangedTerminateMessageCaptionSchemaName, out oldValue))
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.IPAddressChangedTerminateMessageCaption", out attribute))
					{
						oldValue = System.Convert.ToString(attribute.Default);
						isDefault=true;
					}
				}
				PropertyArgs args = new PropertyArgs(this,IPAddressChangedTerminateMessageCaptionSchemaName,true, value,oldValue,isDefault);
				OnChanging((AomObjectBase)this, args);
				try
				{
					// The stored caption replaces any earlier one; only this key in m_attributes
					// is touched.
					m_attributes[IPAddressChangedTerminateMessageCaptionSchemaName] = value;
					if(TransactionManager != null) {TransactionManager.BeginTransaction();}

					args.Type = ValroTro.Aom.Events.Action.Modified;
					OnChanged((AomObjectBase)this, args);
					OnPropertyChanged(IPAddressChangedTerminateMessageCaptionSchemaName);
					if(TransactionManager != null) {TransactionManager.Commit();}

				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						// Undo runs only if a TransactionManager exists; without one the new
						// caption stays stored when the exception propagates.
						if(TransactionManager != null) {TransactionManager.Undo();}

					}	
					else
					{
						if(TransactionManager != null) {TransactionManager.Rollback();}
					}		
					throw ex;
				}
			}
		}

		/// <summary>
		/// Schema name for the IP-change terminate banner.
		/// </summary>
		public const string IPAddressChangedTerminateMessageBannerSchemaName="IPAddressChangedTerminateMessageBanner";

		/// <summary>
		/// This is the banner displayed for the terminate message when the IP Address has been changed.
		/// </summary>
		[AomXmlAttribute()]
		public string IPAddressChangedTerminateMessageBanner
		{
		get
			{
				object value_;
				if (m_attributes.TryGetValue(IPAddressChangedTerminateMessageBannerSchemaName, out value_))
				{
					// A null banner stored earlier reads back as empty text.
					return System.Convert.ToString(value_);
				}
				else
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.IPAddressChangedTerminateMessageBanner", out attribute))
					{
						return System.Convert.ToString(attribute.Default);
					}
					else
					{
						// Raised only when neither the instance nor the schema supplies this
						// banner.
						throw new ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationMessages.IPAddressChangedTerminateMessageBanner' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set 
			{
				object oldValue;
				bool isDefault=false;
				// isDefault is set per assignment, from whether this key was present just before
				// it.
				if (! m_attributes.TryGetValue(IPAddressChangedTerminateMessageBannerSchemaName, out oldValue))
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.IPAddressChangedTerminateMessageBanner", out attribute))
					{
						oldValue = System.Convert.ToString(attribute.Default);
						isDefault=true;
					}
				}
				PropertyArgs args = new PropertyArgs(this,IPAddressChangedTerminateMessageBannerSchemaName,true, value,oldValue,isDefault);
				OnChanging((AomObjectBase)this, args);
				try
				{
					m_attributes[IPAddressChangedTerminateMessageBannerSchemaName] = value;
					// The transaction covers the notifications, not the store write, which has
					// already taken place.
					if(TransactionManager != null) {TransactionManager.BeginTransaction();}

					args.Type = ValroTro.Aom.Events.Action.Modified;
					OnChanged((AomObjectBase)this, args);
					OnPropertyChanged(IPAddressChangedTerminateMessageBannerSchemaName);
					if(TransactionManager != null) {TransactionManager.Commit();}

				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						// On a business-rule violation the manager is asked to undo, then the
						// violation is rethrown.
						if(TransactionManager != null) {TransactionManager.Undo();}

					}	
					else
					{
						if(TransactionManager != null) {TransactionManager.Rollback();}
					}		
					throw ex;
				}
			}
		}

		/// <summary>
		/// Schema name for the IP-change terminate body text.
		/// </summary>
		public const string IPAddressChangedTerminateMessageBodySchemaName="IPAddressChangedTerminateMessageBody";

		/// <summary>
		/// This is the body text of the terminate message banner displayed when the IP Address has been changed.
		/// </summary>
		[AomXmlAttribute()]
		public string IPAddressChangedTerminateMessageBody
		{
		get
			{
				object value_;
				if (m_attributes.TryGetValue(IPAddressChangedTerminateMessageBodySchemaName, out value_))
				{
					// Returns the stored body verbatim, or an empty string for a stored null.
					return System.Convert.ToString(value_);
				}
				else
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.IPAddressChangedTerminateMessageBody", out attribute))
					{
						// Uses the static schema default only while no body is stored on this
						// instance.
						return System.Convert.ToString(attribute.Default);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationMessages.IPAddressChangedTerminateMessageBody' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set 
			{
				object oldValue;
				bool isDefault=false;
				if (! m_attributes.TryGetValue(IPAddressChangedTerminateMessageBodySchemaName, out oldValue))
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.IPAddressChangedTerminateMessageBody", out attribute))
					{
						// The default is converted to string, so listeners always receive
						// string-typed old values for this property.
						oldValue = System.Convert.ToString(attribute.Default);
						isDefault=true;
					}
				}
				PropertyArgs args = new PropertyArgs(this,IPAddressChangedTerminateMessageBodySchemaName,true, value,oldValue,isDefault);
				OnChanging((AomObjectBase)this, args);
				try
				{
					// Nothing limits body length; whatever string is assigned is stored as is.
					m_attributes[IPAddressChangedTerminateMessageBodySchemaName] = value;
					if(TransactionManager != null) {TransactionManager.BeginTransaction();}

					args.Type = ValroTro.Aom.Events.Action.Modified;
					OnChanged((AomObjectBase)this, args);
					OnPropertyChanged(IPAddressChangedTerminateMessageBodySchemaName);
					if(TransactionManager != null) {TransactionManager.Commit();}

				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						if(TransactionManager != null) {TransactionManager.Undo();}

					}	
					else
					{
						// Rollback applies to exceptions from OnChanged, OnPropertyChanged,
						// BeginTransaction or Commit that are not rule violations.
						if(TransactionManager != null) {TransactionManager.Rollback();}
					}		
					throw ex;
				}
			}
		}

		/// <summary>
		/// Schema name for the IP-change terminate height.
		/// </summary>
		public const string IPAddressChangedTerminateMessageHeightSchemaName="IPAddressChangedTerminateMessageHeight";

		/// <summary>
		/// This is the height of the terminate message banner displayed when the IP Address has been changed.
		/// </summary>
		[AomXmlAttribute()]
		public int IPAddressChangedTerminateMessageHeight
		{
		get
			{
				object value_;
				if (m_attributes.TryGetValue(IPAddressChangedTerminateMessageHeightSchemaName, out value_))
				{
					// A stored int is returned unchanged; conversion only matters for other stored
					// types.
					return System.Convert.ToInt32(value_);
				}
				else
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.IPAddressChangedTerminateMessageHeight", out attribute))
					{
						// The schema default goes through Convert.ToInt32 as well, so a
						// non-numeric default string throws FormatException on read.
						return System.Convert.ToInt32(attribute.Default);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationMessages.IPAddressChangedTerminateMessageHeight' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set 
			{
				object oldValue;
				bool isDefault=false;
				if (! m_attributes.TryGetValue(IPAddressChangedTerminateMessageHeightSchemaName, out oldValue))
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.IPAddressChangedTerminateMessageHeight", out attribute))
					{
						// In the setter, that same conversion throws before OnChanging if the
						// default is not numeric, so such a schema stops every first assignment.
						oldValue = System.Convert.ToInt32(attribute.Default);
						isDefault=true;
					}
				}
				PropertyArgs args = new PropertyArgs(this,IPAddressChangedTerminateMessageHeightSchemaName,true, value,oldValue,isDefault);
				OnChanging((AomObjectBase)this, args);
				try
				{
					// No minimum or maximum applies to the height stored here.
					m_attributes[IPAddressChangedTerminateMessageHeightSchemaName] = value;
					if(TransactionManager != null) {TransactionManager.BeginTransaction();}

					args.Type = ValroTro.Aom.Events.Action.Modified;
					OnChanged((AomObjectBase)this, args);
					OnPropertyChanged(IPAddressChangedTerminateMessageHeightSchemaName);
					if(TransactionManager != null) {TransactionManager.Commit();}

				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						// Undo is used only when the exception is an
						// AomBusinessRuleViolationException or a subclass of it, since the is test
						// matches derived types.
						if(TransactionManager != null) {TransactionManager.Undo();}

					}	
					else
					{
						if(TransactionManager != null) {TransactionManager.Rollback();}
					}		
					throw ex;
				}
			}
		}

		/// <summary>
		/// Schema name for the IP-change terminate width, the last attribute of the IP-address
		/// group.
		/// </summary>
		public const string IPAddressChangedTerminateMessageWidthSchemaName="IPAddressChangedTerminateMessageWidth";

		/// <summary>
		/// This is the width of the terminate message banner displayed when the IP Address has been changed.
		/// </summary>
		[AomXmlAttribute()]
		public int IPAddressChangedTerminateMessageWidth
		{
		get
			{
				object value_;
				if (m_attributes.TryGetValue(IPAddressChangedTerminateMessageWidthSchemaName, out value_))
				{
					// Stored widths are returned as ints; for example, 800 stored reads back as
					// 800.
					return System.Convert.ToInt32(value_);
				}
				else
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.IPAddressChangedTerminateMessageWidth", out attribute))
					{
						// Default width used when none is stored, read from the static schema on
						// every call.
						return System.Convert.ToInt32(attribute.Default);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationMessages.IPAddressChangedTerminateMessageWidth' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set 
			{
				object oldValue;
				bool isDefault=false;
				if (! m_attributes.TryGetValue(IPAddressChangedTerminateMessageWidthSchemaName, out oldValue))
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.IPAddressChangedTerminateMessageWidth", out attribute))
					{
						// The converted default becomes the old value in args, with isDefault set
						// to true.
						oldValue = System.Convert.ToInt32(attribute.Default);
						isDefault=true;
					}
				}
				PropertyArgs args = new PropertyArgs(this,IPAddressChangedTerminateMessageWidthSchemaName,true, value,oldValue,isDefault);
				OnChanging((AomObjectBase)this, args);
				try
				{
					m_attributes[IPAddressChangedTerminateMessageWidthSchemaName] = value;
					// BeginTransaction follows the write; if it throws, the catch below rolls back
					// and rethrows.
					if(TransactionManager != null) {TransactionManager.BeginTransaction();}

					args.Type = ValroTro.Aom.Events.Action.Modified;
					OnChanged((AomObjectBase)this, args);
					OnPropertyChanged(IPAddressChangedTerminateMessageWidthSchemaName);
					if(TransactionManager != null) {TransactionManager.Commit();}

				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						if(TransactionManager != null) {TransactionManager.Undo();}

					}	
					else
					{
						if(TransactionManager != null) {TransactionManager.Rollback();}
					}		
					// The exception is rethrown after handling, so the setter never hides a
					// failure.
					throw ex;
				}
			}
		}

		/// <summary>
		/// Schema name for the warning caption shown when the connecting device changes; this
		/// starts the third group of five attributes.
		/// </summary>
		public const string ConnectingDeviceChangedWarningMessageCaptionSchemaName="ConnectingDeviceChangedWarningMessageCaption";

		/// <summary>
		/// This is the caption of the warning message banner displayed when a new device is connected.
		/// </summary>
		[AomXmlAttribute()]
		public string ConnectingDeviceChangedWarningMessageCaption
		{
		get
			{
				object value_;
				if (m_attributes.TryGetValue(ConnectingDeviceChangedWarningMessageCaptionSchemaName, out value_))
				{
					// Reads this group's caption under its own key, independent of the
					// configuration and IP-address captions.
					return System.Convert.ToString(value_);
				}
				else
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConnectingDeviceChangedWarningMessageCaption", out attribute))
					{
						// Default taken from
						// AM.ApplicationTerminationMessages.ConnectingDeviceChangedWarningMessageCaption
						// in the static schema.
						return System.Convert.ToString(attribute.Default);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationMessages.ConnectingDeviceChangedWarningMessageCaption' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set 
			{
				object oldValue;
				bool isDefault=false;
				// First assignment reports the schema default as the old value; later ones report
				// the stored caption.
				if (! m_attributes.TryGetValue(ConnectingDeviceChangedWarningMessageCaptionSchemaName, out oldValue))
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConnectingDeviceChangedWarningMessageCaption", out attribute))
					{
						oldValue = System.Convert.ToString(attribute.Default);
						isDefault=true;
					}
				}
				PropertyArgs args = new PropertyArgs(this,ConnectingDeviceChangedWarningMessageCaptionSchemaName,true, value,oldValue,isDefault);
				// A throwing OnChanging handler cancels the set cleanly, since nothing is stored
				// or opened before this call.
				OnChanging((AomObjectBase)this, args);
				try
				{
					m_attributes[ConnectingDeviceChangedWarningMessageCaptionSchemaName] = value;
					if(TransactionManager != null) {TransactionManager.BeginTransaction();}

					args.Type = ValroTro.Aom.Events.Action.Modified;
					OnChanged((AomObjectBase)this, args);
					// Listeners see the name ConnectingDeviceChangedWarningMessageCaption,
					// matching the property name.
					OnPropertyChanged(ConnectingDeviceChangedWarningMessageCaptionSchemaName);
					if(TransactionManager != null) {TransactionManager.Commit();}

				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						if(TransactionManager != null) {TransactionManager.Undo();}

					}	
					else
					{
						// Rollback is chosen for all non-rule exceptions before the rethrow.
						if(TransactionManager != null) {TransactionManager.Rollback();}
					}		
					throw ex;
				}
			}
		}

		/// <summary>
		/// Schema name for the device-change warning banner.
		/// </summary>
		public const string ConnectingDeviceChangedWarningMessageBannerSchemaName="ConnectingDeviceChangedWarningMessageBanner";

		/// <summary>
		/// This is the banner displayed for the warning message when a new device is connected.
		/// </summary>
		[AomXmlAttribute()]
		public string ConnectingDeviceChangedWarningMessageBanner
		{
		get
			{
				object value_;
				if (m_attributes.TryGetValue(ConnectingDeviceChangedWarningMessageBannerSchemaName, out value_))
				{
					// The stored banner is returned through Convert.ToString, giving empty text
					// for null.
					return System.Convert.ToString(value_);
				}
				else
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConnectingDeviceChangedWarningMessageBanner", out attribute))
					{
						return System.Convert.ToString(attribute.Default);
					}
					else
					{
						// Fails only when the static schema lacks this banner and nothing is
						// stored.
						throw new ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationMessages.ConnectingDeviceChangedWarningMessageBanner' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set 
			{
				object oldValue;
				bool isDefault=false;
				// The key's presence in m_attributes alone decides whether the old value is an
				// explicit entry.
				if (! m_attributes.TryGetValue(ConnectingDeviceChangedWarningMessageBannerSchemaName, out oldValue))
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConnectingDeviceChangedWarningMessageBanner", out attribute))
					{
						oldValue = System.Convert.ToString(attribute.Default);
						isDefault=true;
					}
				}
				PropertyArgs args = new PropertyArgs(this,ConnectingDeviceChangedWarningMessageBannerSchemaName,true, value,oldValue,isDefault);
				OnChanging((AomObjectBase)this, args);
				try
				{
					// The write happens even if a later notification fails; any reversal is left
					// to the transaction manager.
					m_attributes[ConnectingDeviceChangedWarningMessageBannerSchemaName] = value;
					if(TransactionManager != null) {TransactionManager.BeginTransaction();}

					args.Type = ValroTro.Aom.Events.Action.Modified;
					OnChanged((AomObjectBase)this, args);
					OnPropertyChanged(ConnectingDeviceChangedWarningMessageBannerSchemaName);
					if(TransactionManager != null) {TransactionManager.Commit();}

				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						// Rule violations are undone rather than rolled back, then rethrown.
						if(TransactionManager != null) {TransactionManager.Undo();}

					}	
					else
					{
						if(TransactionManager != null) {TransactionManager.Rollback();}
					}		
					throw ex;
				}
			}
		}

		/// <summary>
		/// Schema name for the device-change warning body text.
		/// </summary>
		public const string ConnectingDeviceChangedWarningMessageBodySchemaName="ConnectingDeviceChangedWarningMessageBody";

		/// <summary>
		/// This is the body text of the warning message banner displayed when a new device is connected.
		/// </summary>
		[AomXmlAttribute()]
		public string ConnectingDeviceChangedWarningMessageBody
		{
		get
			{
				object value_;
				if (m_attributes.TryGetValue(ConnectingDeviceChangedWarningMessageBodySchemaName, out value_))
				{
					// Body text comes back as stored, with null read as empty.
					return System.Convert.ToString(value_);
				}
				else
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConnectingDeviceChangedWarningMessageBody", out attribute))
					{
						// When no body is stored, the static schema's default is converted and
						// returned.
						return System.Convert.ToString(attribute.Default);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationMessages.ConnectingDeviceChangedWarningMessageBody' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set 
			{
				object oldValue;
				bool isDefault=false;
				if (! m_attributes.TryGetValue(ConnectingDeviceChangedWarningMessageBodySchemaName, out oldValue))
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConnectingDeviceChangedWarningMessageBody", out attribute))
					{
						// Old value for a first assignment is the schema default as a string.
						oldValue = System.Convert.ToString(attribute.Default);
						isDefault=true;
					}
				}
				PropertyArgs args = new PropertyArgs(this,ConnectingDeviceChangedWarningMessageBodySchemaName,true, value,oldValue,isDefault);
				OnChanging((AomObjectBase)this, args);
				try
				{
					// Assigning the same text again still writes, raises the notifications and
					// opens a transaction.
					m_attributes[ConnectingDeviceChangedWarningMessageBodySchemaName] = value;
					if(TransactionManager != null) {TransactionManager.BeginTransaction();}

					args.Type = ValroTro.Aom.Events.Action.Modified;
					OnChanged((AomObjectBase)this, args);
					OnPropertyChanged(ConnectingDeviceChangedWarningMessageBodySchemaName);
					if(TransactionManager != null) {TransactionManager.Commit();}

				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						if(TransactionManager != null) {TransactionManager.Undo();}

					}	
					else
					{
						if(TransactionManager != null) {TransactionManager.Rollback();}
					}		
					// Callers get the original exception after the undo or rollback call.
					throw ex;
				}
			}
		}

		/// <summary>
		/// Schema name for the device-change warning height.
		/// </summary>
		public const string ConnectingDeviceChangedWarningMessageHeightSchemaName="ConnectingDeviceChangedWarningMessageHeight";

		/// <summary>
		/// This is the height of the warning message banner displayed when a new device is connected.
		/// </summary>
		[AomXmlAttribute()]
		public int ConnectingDeviceChangedWarningMessageHeight
		{
		get
			{
				object value_;
				if (m_attributes.TryGetValue(ConnectingDeviceChangedWarningMessageHeightSchemaName, out value_))
				{
					// The height is returned as an int; a boxed 60 reads back as 60.
					return System.Convert.ToInt32(value_);
				}
				else
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConnectingDeviceChangedWarningMessageHeight", out attribute))
					{
						// Default height from the static schema, converted on each read.
						return System.Convert.ToInt32(attribute.Default);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationMessages.ConnectingDeviceChangedWarningMessageHeight' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set 
			{
				object oldValue;
				bool isDefault=false;
				if (! m_attributes.TryGetValue(ConnectingDeviceChangedWarningMessageHeightSchemaName, out oldValue))
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConnectingDeviceChangedWarningMessageHeight", out attribute))
					{
						// Converted default gives args an int old value with isDefault true.
						oldValue = System.Convert.ToInt32(attribute.Default);
						isDefault=true;
					}
				}
				PropertyArgs args = new PropertyArgs(this,ConnectingDeviceChangedWarningMessageHeightSchemaName,true, value,oldValue,isDefault);
				OnChanging((AomObjectBase)this, args);
				try
				{
					// Heights are not validated; zero and negatives are stored as given.
					m_attributes[ConnectingDeviceChangedWarningMessageHeightSchemaName] = value;
					if(TransactionManager != null) {TransactionManager.BeginTransaction();}

					args.Type = ValroTro.Aom.Events.Action.Modified;
					OnChanged((AomObjectBase)this, args);
					OnPropertyChanged(ConnectingDeviceChangedWarningMessageHeightSchemaName);
					if(TransactionManager != null) {TransactionManager.Commit();}

				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						if(TransactionManager != null) {TransactionManager.Undo();}

					}	
					else
					{
						// Non-rule failures roll back, for example an exception thrown by a
						// PropertyChanged subscriber.
						if(TransactionManager != null) {TransactionManager.Rollback();}
					}		
					throw ex;
				}
			}
		}

		/// <summary>
		/// Schema name for the device-change warning width.
		/// </summary>
		public const string ConnectingDeviceChangedWarningMessageWidthSchemaName="ConnectingDeviceChangedWarningMessageWidth";

		/// <summary>
		/// This is the width of the warning message banner displayed when a new device is connected.
		/// </summary>
		[AomXmlAttribute()]
		public int ConnectingDeviceChangedWarningMessageWidth
		{
		get
			{
				object value_;
				if (m_attributes.TryGetValue(ConnectingDeviceChangedWarningMessageWidthSchemaName, out value_))
				{
					// Stored width is returned via Convert.ToInt32 without range checks.
					return System.Convert.ToInt32(value_);
				}
				else
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConnectingDeviceChangedWarningMessageWidth", out attribute))
					{
						return System.Convert.ToInt32(attribute.Default);
					}
					else
					{
						// The getter fails with this message only if both the store and the schema
						// lack the width.
						throw new ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationMessages.ConnectingDeviceChangedWarningMessageWidth' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set 
			{
				object oldValue;
				bool isDefault=false;
				if (! m_attributes.TryGetValue(ConnectingDeviceChangedWarningMessageWidthSchemaName, out oldValue))
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConnectingDeviceChangedWarningMessageWidth", out attribute))
					{
						// Converted to int so the old and new values in args have the same type.
						oldValue = System.Convert.ToInt32(attribute.Default);
						isDefault=true;
					}
				}
				PropertyArgs args = new PropertyArgs(this,ConnectingDeviceChangedWarningMessageWidthSchemaName,true, value,oldValue,isDefault);
				OnChanging((AomObjectBase)this, args);
				try
				{
					m_attributes[ConnectingDeviceChangedWarningMessageWidthSchemaName] = value;
					// The transaction starts after the store; with no manager, the store is
					// changed without one.
					if(TransactionManager != null) {TransactionManager.BeginTransaction();}

					args.Type = ValroTro.Aom.Events.Action.Modified;
					OnChanged((AomObjectBase)this, args);
					OnPropertyChanged(ConnectingDeviceChangedWarningMessageWidthSchemaName);
					if(TransactionManager != null) {TransactionManager.Commit();}

				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						// Undo follows a rule violation raised during the notifications or the
						// commit.
						if(TransactionManager != null) {TransactionManager.Undo();}

					}	
					else
					{
						if(TransactionManager != null) {TransactionManager.Rollback();}
					}		
					throw ex;
				}
			}
		}

		/// <summary>
		/// Schema name for the device-change terminate caption.
		/// </summary>
		public const string ConnectingDeviceChangedTerminateMessageCaptionSchemaName="ConnectingDeviceChangedTerminateMessageCaption";

		/// <summary>
		/// This is the caption of the terminate message banner displayed when a new device is connected.
		/// </summary>
		[AomXmlAttribute()]
		public string ConnectingDeviceChangedTerminateMessageCaption
		{
		get
			{
				object value_;
				if (m_attributes.TryGetValue(ConnectingDeviceChangedTerminateMessageCaptionSchemaName, out value_))
				{
					// Returned through Convert.ToString; a stored null yields empty text.
					return System.Convert.ToString(value_);
				}
				else
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConnectingDeviceChangedTerminateMessageCaption", out attribute))
					{
						// Default comes from the schema entry for the device-change terminate
						// caption.
						return System.Convert.ToString(attribute.Default);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationMessages.ConnectingDeviceChangedTerminateMessageCaption' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set 
			{
				object oldValue;
				bool isDefault=false;
				// The old value falls back to the schema default only when this key has never been
				// set.
				if (! m_attributes.TryGetValue(ConnectingDeviceChangedTerminateMessageCaptionSchemaName, out oldValue))
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConnectingDeviceChangedTerminateMessageCaption", out attribute))
					{
						oldValue = System.Convert.ToString(attribute.Default);
						isDefault=true;
					}
				}
				PropertyArgs args = new PropertyArgs(this,ConnectingDeviceChangedTerminateMessageCaptionSchemaName,true, value,oldValue,isDefault);
				OnChanging((AomObjectBase)this, args);
				try
				{
					// Each set overwrites the single entry for this key in m_attributes.
					m_attributes[ConnectingDeviceChangedTerminateMessageCaptionSchemaName] = value;
					if(TransactionManager != null) {TransactionManager.BeginTransaction();}

					args.Type = ValroTro.Aom.Events.Action.Modified;
					OnChanged((AomObjectBase)this, args);
					OnPropertyChanged(ConnectingDeviceChangedTerminateMessageCaptionSchemaName);
					if(TransactionManager != null) {TransactionManager.Commit();}

				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						// A rule violation is undone by the transaction manager when one is
						// present.
						if(TransactionManager != null) {TransactionManager.Undo();}

					}	
					else
					{
						if(TransactionManager != null) {TransactionManager.Rollback();}
					}		
					throw ex;
				}
			}
		}

		/// <summary>
		/// Schema name for the device-change terminate banner.
		/// </summary>
		public const string ConnectingDeviceChangedTerminateMessageBannerSchemaName="ConnectingDeviceChangedTerminateMessageBanner";

		/// <summary>
		/// This is the banner displayed for the terminate message when a new device is connected.
		/// </summary>
		[AomXmlAttribute()]
		public string ConnectingDeviceChangedTerminateMessageBanner
		{
		get
			{
				object value_;
				if (m_attributes.TryGetValue(ConnectingDeviceChangedTerminateMessageBannerSchemaName, out value_))
				{
					// The banner reads back as stored, or as empty text for null.
					return System.Convert.ToString(value_);
				}
				else
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConnectingDeviceChangedTerminateMessageBanner", out attribute))
					{
						return System.Convert.ToString(attribute.Default);
					}
					else
					{
						// Raised when neither a stored value nor a schema default exists for this
						// banner.
						throw new ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationMessages.ConnectingDeviceChangedTerminateMessageBanner' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set 
			{
				object oldValue;
				bool isDefault=false;
				// isDefault is true only when a schema default supplied the old value.
				if (! m_attributes.TryGetValue(ConnectingDeviceChangedTerminateMessageBannerSchemaName, out oldValue))
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConnectingDeviceChangedTerminateMessageBanner", out attribute))
					{
						oldValue = System.Convert.ToString(attribute.Default);
						isDefault=true;
					}
				}
				PropertyArgs args = new PropertyArgs(this,ConnectingDeviceChangedTerminateMessageBannerSchemaName,true, value,oldValue,isDefault);
				OnChanging((AomObjectBase)this, args);
				try
				{
					m_attributes[ConnectingDeviceChangedTerminateMessageBannerSchemaName] = value;
					// Transaction begins after the write and before the change notifications.
					if(TransactionManager != null) {TransactionManager.BeginTransaction();}

					args.Type = ValroTro.Aom.Events.Action.Modified;
					OnChanged((AomObjectBase)this, args);
					OnPropertyChanged(ConnectingDeviceChangedTerminateMessageBannerSchemaName);
					if(TransactionManager != null) {TransactionManager.Commit();}

				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						if(TransactionManager != null) {TransactionManager.Undo();}

					}	
					else
					{
						// Other failures roll back before the exception is rethrown.
						if(TransactionManager != null) {TransactionManager.Rollback();}
					}		
					throw ex;
				}
			}
		}

		/// <summary>
		/// Schema name for the device-change terminate body text.
		/// </summary>
		public const string ConnectingDeviceChangedTerminateMessageBodySchemaName="ConnectingDeviceChangedTerminateMessageBody";

		/// <summary>
		/// This is the body text of the terminate message banner displayed when a new device is connected.
		/// </summary>
		[AomXmlAttribute()]
		public string ConnectingDeviceChangedTerminateMessageBody
		{
		get
			{
				object value_;
				if (m_attributes.TryGetValue(ConnectingDeviceChangedTerminateMessageBodySchemaName, out value_))
				{
					// Body text is returned unchanged from the store.
					return System.Convert.ToString(value_);
				}
				else
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConnectingDeviceChangedTerminateMessageBody", out attribute))
					{
						// Schema default for the body, used only while none is stored.
						return System.Convert.ToString(attribute.Default);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationMessages.ConnectingDeviceChangedTerminateMessageBody' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set 
			{
				object oldValue;
				bool isDefault=false;
				if (! m_attributes.TryGetValue(ConnectingDeviceChangedTerminateMessageBodySchemaName, out oldValue))
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConnectingDeviceChangedTerminateMessageBody", out attribute))
					{
						// The old value becomes the schema default string on the first assignment.
						oldValue = System.Convert.ToString(attribute.Default);
						isDefault=true;
					}
				}
				PropertyArgs args = new PropertyArgs(this,ConnectingDeviceChangedTerminateMessageBodySchemaName,true, value,oldValue,isDefault);
				OnChanging((AomObjectBase)this, args);
				try
				{
					// No length or content check is applied before storing the body.
					m_attributes[ConnectingDeviceChangedTerminateMessageBodySchemaName] = value;
					if(TransactionManager != null) {TransactionManager.BeginTransaction();}

					args.Type = ValroTro.Aom.Events.Action.Modified;
					OnChanged((AomObjectBase)this, args);
					OnPropertyChanged(ConnectingDeviceChangedTerminateMessageBodySchemaName);
					if(TransactionManager != null) {TransactionManager.Commit();}

				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						if(TransactionManager != null) {TransactionManager.Undo();}

					}	
					else
					{
						if(TransactionManager != null) {TransactionManager.Rollback();}
					}		
					// The exception reaches the caller after the undo or rollback call.
					throw ex;
				}
			}
		}

		/// <summary>
		/// Schema name for the device-change terminate height.
		/// </summary>
		public const string ConnectingDeviceChangedTerminateMessageHeightSchemaName="ConnectingDeviceChangedTerminateMessageHeight";

		/// <summary>
		/// This is the height of the terminate message banner displayed when a new device is connected.
		/// </summary>
		[AomXmlAttribute()]
		public int ConnectingDeviceChangedTerminateMessageHeight
		{
		get
			{
				object value_;
				if (m_attributes.TryGetValue(ConnectingDeviceChangedTerminateMessageHeightSchemaName, out value_))
				{
					// A stored int reads back unchanged through Convert.ToInt32.
					return System.Convert.ToInt32(value_);
				}
				else
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConnectingDeviceChangedTerminateMessageHeight", out attribute))
					{
						// The schema default converts to int on each read; a default held as "100"
						// returns 100.
						return System.Convert.ToInt32(attribute.Default);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationMessages.ConnectingDeviceChangedTerminateMessageHeight' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set 
			{
				object oldValue;
				bool isDefault=false;
				if (! m_attributes.TryGetValue(ConnectingDeviceChangedTerminateMessageHeightSchemaName, out oldValue))
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConnectingDeviceChangedTerminateMessageHeight", out attribute))
					{
						// An int old value with isDefault true is reported when nothing was stored
						// before.
						oldValue = System.Convert.ToInt32(attribute.Default);
						isDefault=true;
					}
				}
				PropertyArgs args = new PropertyArgs(this,ConnectingDeviceChangedTerminateMessageHeightSchemaName,true, value,oldValue,isDefault);
				OnChanging((AomObjectBase)this, args);
				try
				{
					// Any int, including negative values, is stored without a check.
					m_attributes[ConnectingDeviceChangedTerminateMessageHeightSchemaName] = value;
					if(TransactionManager != null) {TransactionManager.BeginTransaction();}

					args.Type = ValroTro.Aom.Events.Action.Modified;
					OnChanged((AomObjectBase)this, args);
					OnPropertyChanged(ConnectingDeviceChangedTerminateMessageHeightSchemaName);
					if(TransactionManager != null) {TransactionManager.Commit();}

				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						if(TransactionManager != null) {TransactionManager.Undo();}

					}	
					else
					{
						// Rollback handles every exception that is not a business-rule violation.
						if(TransactionManager != null) {TransactionManager.Rollback();}
					}		
					throw ex;
				}
			}
		}

		/// <summary>
		/// Schema name for the device-change terminate width, the last of the thirty attributes.
		/// </summary>
		public const string ConnectingDeviceChangedTerminateMessageWidthSchemaName="ConnectingDeviceChangedTerminateMessageWidth";

		/// <summary>
		/// This is the width of the terminate message banner displayed when a new device is connected.
		/// </summary>
		[AomXmlAttribute()]
		public int ConnectingDeviceChangedTerminateMessageWidth
		{
		get
			{
				object value_;
				if (m_attributes.TryGetValue(ConnectingDeviceChangedTerminateMessageWidthSchemaName, out value_))
				{
					// Returns the stored width as an int; 1024 stored reads back as 1024.
					return System.Convert.ToInt32(value_);
				}
				else
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConnectingDeviceChangedTerminateMessageWidth", out attribute))
					{
						// Default width is read from the static schema while none is stored.
						return System.Convert.ToInt32(attribute.Default);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationMessages.ConnectingDeviceChangedTerminateMessageWidth' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set 
			{
				object oldValue;
				bool isDefault=false;
				if (! m_attributes.TryGetValue(ConnectingDeviceChangedTerminateMessageWidthSchemaName, out oldValue))
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConnectingDeviceChangedTerminateMessageWidth", out attribute))
					{
						// Old value becomes the converted default, and isDefault records that.
						oldValue = System.Convert.ToInt32(attribute.Default);
						isDefault=true;
					}
				}
				PropertyArgs args = new PropertyArgs(this,ConnectingDeviceChangedTerminateMessageWidthSchemaName,true, value,oldValue,isDefault);
				OnChanging((AomObjectBase)this, args);
				try
				{
					m_attributes[ConnectingDeviceChangedTerminateMessageWidthSchemaName] = value;
					// As in every setter here, the transaction opens only after the value is
					// already in m_attributes.
					if(TransactionManager != null) {TransactionManager.BeginTransaction();}

					args.Type = ValroTro.Aom.Events.Action.Modified;
					OnChanged((AomObjectBase)this, args);
					OnPropertyChanged(ConnectingDeviceChangedTerminateMessageWidthSchemaName);
					if(TransactionManager != null) {TransactionManager.Commit();}

				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						// Rule violations lead to Undo, after which the violation is rethrown like
						// any other failure.
						if(TransactionManager != null) {TransactionManager.Undo();}

					}	
					else
					{
						if(TransactionManager != null) {TransactionManager.Rollback();}
					}		
					throw ex;
				}
			}
		}
		#endregion

		#endregion

		#region Debug assistance
		/// <summary>
		/// Return a string representation of the ApplicationTerminationMessages
		/// </summary>
		public override string ToString()
		{
			// Delegates to the inherited Xml property, so any exception raised while producing it
			// also surfaces from ToString.
			return Xml;
		}

		#endregion
	}
}
