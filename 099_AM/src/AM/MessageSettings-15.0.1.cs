/*
 * Holds a set of message and dialog settings as named values in the inherited m_attributes store,
 * and each typed property falls back to the default in the static AM schema when nothing has been
 * stored for it. Instances come from ManufactureInstance, which either builds this class directly
 * or asks a configured subclass to build one, then calls Reset before handing the object out.
 * Every setter follows the same sequence: work out the previous value, raise OnChanging, write the
 * new value, then raise OnChanged and OnPropertyChanged inside a transaction when
 * TransactionManager supplies one. A business rule exception makes the manager Undo, any other
 * exception makes it Rollback, and the exception then goes back to the caller. WaitTime is the
 * only property here that checks a range before doing anything.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using ValroTro.Aom;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Events;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;

namespace AM
{
	[Serializable, AomXmlClass(FullyQualifiedName = "AM.MessageSettings")]
	public partial class MessageSettings : AomObject
	{
		/// <summary>
		/// Static and shared by every caller; when this and a non-empty SubClassName are both set
		/// before ManufactureInstance runs, creation is handed to that type instead of this class.
		/// </summary>
		public static Assembly SubClassAssembly;
		/// <summary>
		/// Full type name looked up inside SubClassAssembly; null and an empty string both make
		/// ManufactureInstance build a plain MessageSettings because of the Length &gt; 0 check.
		/// </summary>
		public static string SubClassName;

				//------------------------ Schema name alias --------------------------
		public const string DisplayInitialWarningMessageSchemaName  = "DisplayInitialWarningMessage";
		public const string CloseApplicationSchemaName  = "CloseApplication";
		public const string TerminateApplicationSchemaName  = "TerminateApplication";
		public const string WaitTimeSchemaName  = "WaitTime";
		public const string AccessDeniedMessageCaptionSchemaName  = "AccessDeniedMessageCaption";
		public const string AccessDeniedMessageBannerSchemaName  = "AccessDeniedMessageBanner";
		public const string AccessDeniedMessageBodySchemaName  = "AccessDeniedMessageBody";
		public const string AccessDeniedMessageHeightSchemaName  = "AccessDeniedMessageHeight";
		public const string AccessDeniedMessageWidthSchemaName  = "AccessDeniedMessageWidth";
		public const string AccessRestrictedMessageCaptionSchemaName  = "AccessRestrictedMessageCaption";
		public const string AccessRestrictedMessageBannerSchemaName  = "AccessRestrictedMessageBanner";
		public const string AccessRestrictedMessageBodySchemaName  = "AccessRestrictedMessageBody";
		public const string AccessRestrictedMessageHeightSchemaName  = "AccessRestrictedMessageHeight";
		public const string AccessRestrictedMessageWidthSchemaName  = "AccessRestrictedMessageWidth";
		public const string ApplicationLimitsExceededMessageCaptionSchemaName  = "ApplicationLimitsExceededMessageCaption";
		public const string ApplicationLimitsExceededMessageBannerSchemaName  = "ApplicationLimitsExceededMessageBanner";
		public const string ApplicationLimitsExceededMessageBodySchemaName  = "ApplicationLimitsExceededMessageBody";
		public const string ApplicationLimitsExceededMessageHeightSchemaName  = "ApplicationLimitsExceededMessageHeight";
		public const string ApplicationLimitsExceededMessageWidthSchemaName  = "ApplicationLimitsExceededMessageWidth";
		public const string TimeLimitsWarningMessageCaptionSchemaName  = "TimeLimitsWarningMessageCaption";
		public const string TimeLimitsWarningMessageBannerSchemaName  = "TimeLimitsWarningMessageBanner";
		public const string TimeLimitsWarningMessageBodySchemaName  = "TimeLimitsWarningMessageBody";
		public const string TimeLimitsWarningMessageHeightSchemaName  = "TimeLimitsWarningMessageHeight";
		public const string TimeLimitsWarningMessageWidthSchemaName  = "TimeLimitsWarningMessageWidth";
		public const string TimeLimitsDeniedMessageCaptionSchemaName  = "TimeLimitsDeniedMessageCaption";
		public const string TimeLimitsDeniedMessageBannerSchemaName  = "TimeLimitsDeniedMessageBanner";
		public const string TimeLimitsDeniedMessageBodySchemaName  = "TimeLimitsDeniedMessageBody";
		public const string TimeLimitsDeniedMessageHeightSchemaName  = "TimeLimitsDeniedMessageHeight";
		public const string TimeLimitsDeniedMessageWidthSchemaName  = "TimeLimitsDeniedMessageWidth";
		public const string SelfAuthorizationMessageCaptionSchemaName  = "SelfAuthorizationMessageCaption";
		public const string SelfAuthorizationMessageBannerSchemaName  = "SelfAuthorizationMessageBanner";
		public const string SelfAuthorizationMessageBodySchemaName  = "SelfAuthorizationMessageBody";
		public const string SelfAuthorizationMessageHeightSchemaName  = "SelfAuthorizationMessageHeight";
		public const string SelfAuthorizationMessageWidthSchemaName  = "SelfAuthorizationMessageWidth";
		public const string SelfAuthorizationResponseCaptionSchemaName  = "SelfAuthorizationResponseCaption";
		public const string SelfAuthorizationResponseBannerSchemaName  = "SelfAuthorizationResponseBanner";
		public const string SelfAuthorizationResponseBodySchemaName  = "SelfAuthorizationResponseBody";
		public const string SelfAuthorizationResponseHeightSchemaName  = "SelfAuthorizationResponseHeight";
		public const string SelfAuthorizationResponseWidthSchemaName  = "SelfAuthorizationResponseWidth";
		public const string ANACMessageBoxEnabledSchemaName  = "ANACMessageBoxEnabled";
		public const string ANACMessageDelayBetweenMessageBoxesSchemaName  = "ANACMessageDelayBetweenMessageBoxes";
		public const string ANACMessageBoxCaptionSchemaName  = "ANACMessageBoxCaption";
		public const string ANACMessageBoxBodySchemaName  = "ANACMessageBoxBody";
		public const string ANACMessageBoxHeightSchemaName  = "ANACMessageBoxHeight";
		public const string ANACMessageBoxWidthSchemaName  = "ANACMessageBoxWidth";
		public const string SelfElevationCaptionSchemaName  = "SelfElevationCaption";
		public const string SelfElevationBannerSchemaName  = "SelfElevationBanner";
		public const string SelfElevationMessageSchemaName  = "SelfElevationMessage";
		public const string SelfElevationContextMenuTextSchemaName  = "SelfElevationContextMenuText";
		public const string SelfElevationRequiresReasonSchemaName  = "SelfElevationRequiresReason";
		public const string SelfElevationDialogHeightSchemaName  = "SelfElevationDialogHeight";
		public const string SelfElevationDialogWidthSchemaName  = "SelfElevationDialogWidth";
		public const string UninstallControlCaptionSchemaName  = "UninstallControlCaption";
		public const string UninstallControlBannerSchemaName  = "UninstallControlBanner";
		public const string UninstallControlMessageSchemaName  = "UninstallControlMessage";
		public const string UninstallControlMessageHeightSchemaName  = "UninstallControlMessageHeight";
		public const string UninstallControlMessageWidthSchemaName  = "UninstallControlMessageWidth";
		public const string EventlogControlCaptionSchemaName  = "EventlogControlCaption";
		public const string EventlogControlBannerSchemaName  = "EventlogControlBanner";
		public const string EventlogControlMessageSchemaName  = "EventlogControlMessage";
		public const string EventlogControlMessageHeightSchemaName  = "EventlogControlMessageHeight";
		public const string EventlogControlMessageWidthSchemaName  = "EventlogControlMessageWidth";
		public const string ANACMessageFrequencySchemaName  = "ANACMessageFrequency";
		public const string ApplicationTerminationMessagesSchemaName  = "ApplicationTerminationMessages";

		//------------------------ Constructor --------------------------
		protected MessageSettings()
		{
		}

		/// <summary>
		/// Factory used in place of the protected constructor. Callers get an object whose Reset
		/// has already run, whichever path built it.
		/// </summary>
		public static MessageSettings ManufactureInstance()
		{
			// Starting from null lets a failed cast on the subclass path fall through to the
			// single null check below.
			MessageSettings obj = null;
			
			// All three conditions must hold; a missing assembly, a null name or an empty name
			// each send creation down the base-class path.
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				Type classType = SubClassAssembly.GetType(SubClassName);
		        // A null target and a null argument list call a static method named
		        // ManufactureInstance on the subclass with no parameters; the "as" cast turns a
		        // result of any other type into null rather than throwing here.
		        obj = classType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as MessageSettings;
			}
			else
			{
				// The protected constructor is reachable here because this method belongs to the
				// class itself.
				obj = new MessageSettings();
			}


			// Reached when the subclass factory returned null or an object that is not a
			// MessageSettings; the caller then gets an AomApplicationException instead of a null
			// reference.
			if (obj == null)
			{
				throw new AomApplicationException( "ERROR: Failed to create an instance of class MessageSettings" );
			}

			// Reset runs on the subclass result as well as on the base instance, so both paths
			// hand back the same starting state.
			obj.Reset();
			return obj;
		}

        //------------------------ Class properties --------------------------
        [Category( "Aom Schema Definition" )]
        public override string AomSchemaClassName
        {
            get
            {
                // Same qualified name as the AomXmlClass attribute on the class and as the prefix
                // in every schema key below; these strings are written out separately, so they
                // have to be kept in step by hand.
                return "AM.MessageSettings";
            }
        }
        [Category( "Aom Schema Definition" )]
        public override Definition AomSchemaDefinition
        {
            get
            {
                // Returns the shared AMSchema.Definition, the same object whose Static.Attributes
                // table supplies every property default in this class.
                return AMSchema.Definition;
            }
        }

        //------------------------ Attribute properties --------------------------
		[AomXmlAttribute]
		public bool DisplayInitialWarningMessage
		{
			// Resolves in three steps: the stored value, then the schema default, then an
			// exception. Convert.ToBoolean turns a stored null into false.
			get
			{
				object value;
				if (m_attributes.TryGetValue( DisplayInitialWarningMessageSchemaName, out value))
				{
					return Convert.ToBoolean(value);
				}
				else
				{
					AomAttribute attribute;
					// The schema table is keyed by the qualified name, not by the short name used
					// for m_attributes.
					if (AMSchema.Definition.Static.Attributes.TryGetValue( "AM.MessageSettings.DisplayInitialWarningMessage", out attribute))
					{
						return Convert.ToBoolean(attribute.Default);
					}
					else
					{
						// Thrown only when there is neither a stored value nor a schema entry, so
						// a read never invents a value.
						throw new ApplicationException( "ERROR: The attribute 'AM.MessageSettings.DisplayInitialWarningMessage' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
					}
				}
			}
			set
			{
				// defaultUsed tells change handlers whether previousValue came from the schema
				// rather than from an earlier assignment.
				bool defaultUsed = false;
				object previousValue;
				// When neither a stored value nor a schema entry exists, previousValue stays null
				// from TryGetValue and defaultUsed stays false; unlike the getter, the setter does
				// not throw in that case.
				if (m_attributes.TryGetValue( DisplayInitialWarningMessageSchemaName, out previousValue) == false)
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue( "AM.MessageSettings.DisplayInitialWarningMessage", out attribute))
					{
						previousValue = Convert.ToBoolean(attribute.Default);
						defaultUsed = true;
					}
				}

				// One PropertyArgs object carries the new value, the previous value and the
				// default flag to both OnChanging and OnChanged.
				PropertyArgs eventArgs = new PropertyArgs( this, DisplayInitialWarningMessageSchemaName, true, value, previousValue, defaultUsed );
				// Runs before the write, so an exception from a handler here leaves m_attributes
				// unchanged and opens no transaction.
				OnChanging( this, eventArgs );

				// The indexer adds the key or overwrites it. There is no check for an unchanged
				// value, so assigning the current value again still raises every event.
				m_attributes[DisplayInitialWarningMessageSchemaName] = value;

				// Read once, so the same manager begins, commits or cleans up. When it is null,
				// the notifications run with no transaction and nothing is undone or rolled back
				// on failure.
				Manager manager = TransactionManager;
				try
				{
					if (manager != null)
					{
						// The transaction covers only the two notifications; the value was already
						// written to m_attributes before it began.
						manager.BeginTransaction();
					}

					// Set after OnChanging has run, so only OnChanged handlers see the Updated
					// action on the shared args object.
					eventArgs.Type = ValroTro.Aom.Events.Action.Updated;
					OnChanged( this, eventArgs );
					
					// Raised with the short schema name, which is the key used in m_attributes.
					OnPropertyChanged( DisplayInitialWarningMessageSchemaName );
				
					if (manager != null)
					{
						// Reached only when both notifications returned without throwing.
						manager.Commit();
					}
				}
				catch(Exception e)
				{
					// A business rule violation from a handler makes the manager Undo, and any
					// other exception makes it Rollback. This block itself does not put the
					// previous value back into m_attributes.
					if (e is AomBusinessRuleViolationException)
					{
						if (manager != null)
						{
							manager.Undo();
						}
					}
					else
					{
						if (manager != null)
						{
							manager.Rollback();
						}
					}
					// The same exception object goes back to the caller once the manager has been
					// told to Undo or Rollback.
					throw e;
				}
			}
		}


		/// <summary>
		/// Same read and write sequence as DisplayInitialWarningMessage, keyed by
		/// CloseApplicationSchemaName and "AM.MessageSettings.CloseApplication".
		/// </summary>
		[AomXmlAttribute]
		public bool CloseApplication
		{
			get
			{
				object value;
				if (m_attributes.TryGetValue( CloseApplicationSchemaName, out value))
				{
					// A stored null reads as false, the same as in the other boolean properties.
					return Convert.ToBoolean(value);
				}
				else
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue( "AM.MessageSettings.CloseApplication", out attribute))
					{
						return Convert.ToBoolean(attribute.Default);
					}
					else
					{
						throw new ApplicationException( "ERROR: The attribute 'AM.MessageSettings.CloseApplication' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
					}
				}
			}
			set
			{
				bool defaultUsed = false;
				object previousValue;
				if (m_attributes.TryGetValue( CloseApplicationSchemaName, out previousValue) == false)
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue( "AM.MessageSettings.CloseApplication", out attribute))
					{
						previousValue = Convert.ToBoolean(attribute.Default);
						defaultUsed = true;
					}
				}

				PropertyArgs eventArgs = new PropertyArgs( this, CloseApplicationSchemaName, true, value, previousValue, defaultUsed );
				OnChanging( this, eventArgs );

				// Written before the transaction starts, as in every setter in this class.
				m_attributes[CloseApplicationSchemaName] = value;

				Manager manager = TransactionManager;
				try
				{
					if (manager != null)
					{
						manager.BeginTransaction();
					}

					eventArgs.Type = ValroTro.Aom.Events.Action.Updated;
					OnChanged( this, eventArgs );
					
					OnPropertyChanged( CloseApplicationSchemaName );
				
					if (manager != null)
					{
						manager.Commit();
					}
				}
				catch(Exception e)
				{
					// Undo for business rule violations, Rollback for anything else, then rethrow.
					if (e is AomBusinessRuleViolationException)
					{
						if (manager != null)
						{
							manager.Undo();
						}
					}
					else
					{
						if (manager != null)
						{
							manager.Rollback();
						}
					}
					throw e;
				}
			}
		}


		/// <summary>
		/// Same pattern as the other boolean properties, keyed by TerminateApplicationSchemaName.
		/// </summary>
		[AomXmlAttribute]
		public bool TerminateApplication
		{
			get
			{
				object value;
				if (m_attributes.TryGetValue( TerminateApplicationSchemaName, out value))
				{
					return Convert.ToBoolean(value);
				}
				else
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue( "AM.MessageSettings.TerminateApplication", out attribute))
					{
						return Convert.ToBoolean(attribute.Default);
					}
					else
					{
						throw new ApplicationException( "ERROR: The attribute 'AM.MessageSettings.TerminateApplication' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
					}
				}
			}
			set
			{
				bool defaultUsed = false;
				object previousValue;
				// A previous value falls back to the schema default only when nothing is stored
				// yet; after the first assignment the stored value is always used.
				if (m_attributes.TryGetValue( TerminateApplicationSchemaName, out previousValue) == false)
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue( "AM.MessageSettings.TerminateApplication", out attribute))
					{
						previousValue = Convert.ToBoolean(attribute.Default);
						defaultUsed = true;
					}
				}

				PropertyArgs eventArgs = new PropertyArgs( this, TerminateApplicationSchemaName, true, value, previousValue, defaultUsed );
				OnChanging( this, eventArgs );

				m_attributes[TerminateApplicationSchemaName] = value;

				Manager manager = TransactionManager;
				try
				{
					if (manager != null)
					{
						manager.BeginTransaction();
					}

					eventArgs.Type = ValroTro.Aom.Events.Action.Updated;
					OnChanged( this, eventArgs );
					
					OnPropertyChanged( TerminateApplicationSchemaName );
				
					if (manager != null)
					{
						manager.Commit();
					}
				}
				catch(Exception e)
				{
					if (e is AomBusinessRuleViolationException)
					{
						if (manager != null)
						{
							manager.Undo();
						}
					}
					else
					{
						if (manager != null)
						{
							manager.Rollback();
						}
					}
					throw e;
				}
			}
		}


		/// <summary>
		/// Integer setting whose setter accepts only 2 to 120 inclusive. The getter does not check
		/// the range and returns the stored value or the schema default as it is.
		/// </summary>
		[AomXmlAttribute]
		public int WaitTime
		{
			get
			{
				object value;
				if (m_attributes.TryGetValue( WaitTimeSchemaName, out value))
				{
					// Convert.ToInt32 turns a stored null into 0.
					return Convert.ToInt32(value);
				}
				else
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue( "AM.MessageSettings.WaitTime", out attribute))
					{
						return Convert.ToInt32(attribute.Default);
					}
					else
					{
						throw new ApplicationException( "ERROR: The attribute 'AM.MessageSettings.WaitTime' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
					}
				}
			}
			set
			{
				// Checked before the previous value, the events, the write or the transaction, so
				// a rejected value leaves no trace and fires no events. For example 1 or 121
				// throw, while 2 and 120 are accepted.
				if (value < 2 || value > 120)
				{
					// The exception carries this object, the property name and the rejected value
					// for the caller.
					AomMinMaxValueOutOfRangeException ex = new AomMinMaxValueOutOfRangeException(this, WaitTimeSchemaName, value);
					throw ex;
				}

				bool defaultUsed = false;
				object previousValue;
				if (m_attributes.TryGetValue( WaitTimeSchemaName, out previousValue) == false)
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue( "AM.MessageSettings.WaitTime", out attribute))
					{
						// The previous default is converted to int so that the event sees the same
						// type that the getter returns.
						previousValue = Convert.ToInt32(attribute.Default);
						defaultUsed = true;
					}
				}

				PropertyArgs eventArgs = new PropertyArgs( this, WaitTimeSchemaName, true, value, previousValue, defaultUsed );
				OnChanging( this, eventArgs );

				// Only values that passed the range check above reach this write.
				m_attributes[WaitTimeSchemaName] = value;

				Manager manager = TransactionManager;
				try
				{
					if (manager != null)
					{
						manager.BeginTransaction();
					}

					eventArgs.Type = ValroTro.Aom.Events.Action.Updated;
					OnChanged( this, eventArgs );
					
					OnPropertyChanged( WaitTimeSchemaName );
				
					if (manager != null)
					{
						manager.Commit();
					}
				}
				catch(Exception e)
				{
					// Business rule violations raised while handling a valid WaitTime change are
					// undone; other failures are rolled back.
					if (e is AomBusinessRuleViolationException)
					{
						if (manager != null)
						{
							manager.Undo();
						}
					}
					else
					{
						if (manager != null)
						{
							manager.Rollback();
						}
					}
					throw e;
				}
			}
		}


		/// <summary>
		/// String setting. The setter stores whatever it is given, null included, and the getter
		/// uses Convert.ToString, so a stored null reads back as an empty string.
		/// </summary>
		[AomXmlAttribute]
		public string AccessDeniedMessageCaption
		{
			get
			{
				object value;
				if (m_attributes.TryGetValue( AccessDeniedMessageCaptionSchemaName, out value))
				{
					return Convert.ToString(value);
				}
				else
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue( "AM.MessageSettings.AccessDeniedMessageCaption", out attribute))
					{
						// The schema default also goes through Convert.ToString, so a null default
						// reads as an empty string as well.
						return Convert.ToString(attribute.Default);
					}
					else
					{
						throw new ApplicationException( "ERROR: The attribute 'AM.MessageSettings.AccessDeniedMessageCaption' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
					}
				}
			}
			set
			{
				bool defaultUsed = false;
				object previousValue;
				if (m_attributes.TryGetValue( AccessDeniedMessageCaptionSchemaName, out previousValue) == false)
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue( "AM.MessageSettings.AccessDeniedMessageCaption", out attribute))
					{
						previousValue = Convert.ToString(attribute.Default);
						defaultUsed = true;
					}
				}

				// A null assignment is passed to handlers as a null new value; the empty-string
				// conversion happens only on reads.
				PropertyArgs eventArgs = new PropertyArgs( this, AccessDeniedMessageCaptionSchemaName, true, value, previousValue, defaultUsed );
				OnChanging( this, eventArgs );

				m_attributes[AccessDeniedMessageCaptionSchemaName] = value;

				Manager manager = TransactionManager;
				try
				{
					if (manager != null)
					{
						manager.BeginTransaction();
					}

					eventArgs.Type = ValroTro.Aom.Events.Action.Updated;
					OnChanged( this, eventArgs );
					
					OnPropertyChanged( AccessDeniedMessageCaptionSchemaName );
				
					if (manager != null)
					{
						manager.Commit();
					}
				}
				catch(Exception e)
				{
					if (e is AomBusinessRuleViolationException)
					{
						if (manager != null)
						{
							manager.Undo();
						}
					}
					else
					{
						if (manager != null)
						{
							manager.Rollback();
						}
					}
					throw e;
				}
			}
		}


		/// <summary>
		/// Same string pattern as AccessDeniedMessageCaption, keyed by
		/// AccessDeniedMessageBannerSchemaName.
		/// </summary>
		[AomXmlAttribute]
		public string AccessDeniedMessageBanner
		{
			get
			{
				object value;
				if (m_attributes.TryGetValue( AccessDeniedMessageBannerSchemaName, out value))
				{
					return Convert.ToString(value);
				}
				else
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue( "AM.MessageSettings.AccessDeniedMessageBanner", out attribute))
					{
						return Convert.ToString(attribute.Default);
					}
					else
					{
						throw new ApplicationException( "ERROR: The attribute 'AM.MessageSettings.AccessDeniedMessageBanner' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
					}
				}
			}
			set
			{
				bool defaultUsed = false;
				object previousValue;
				if (m_attributes.TryGetValue( AccessDeniedMessageBannerSchemaName, out previousValue) == false)
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue( "AM.MessageSettings.AccessDeniedMessageBanner", out attribute))
					{
						previousValue = Convert.ToString(attribute.Default);
						defaultUsed = true;
					}
				}

				PropertyArgs eventArgs = new PropertyArgs( this, AccessDeniedMessageBannerSchemaName, true, value, previousValue, defaultUsed );
				OnChanging( this, eventArgs );

				// Overwrites any earlier banner text; the old text has already been captured in
				// eventArgs as the previous value.
				m_attributes[AccessDeniedMessageBannerSchemaName] = value;

				Manager manager = TransactionManager;
				try
				{
					if (manager != null)
					{
						manager.BeginTransaction();
					}

					eventArgs.Type = ValroTro.Aom.Events.Action.Updated;
					OnChanged( this, eventArgs );
					
					OnPropertyChanged( AccessDeniedMessageBannerSchemaName );
				
					if (manager != null)
					{
						manager.Commit();
					}
				}
				catch(Exception e)
				{
					if (e is AomBusinessRuleViolationException)
					{
						if (manager != null)
						{
							manager.Undo();
						}
					}
					else
					{
						if (manager != null)
						{
							manager.Rollback();
						}
					}
					throw e;
				}
			}
		}


		/// <summary>
		/// Same string pattern, keyed by AccessDeniedMessageBodySchemaName.
		/// </summary>
		[AomXmlAttribute]
		public string AccessDeniedMessageBody
		{
			get
			{
				object value;
				if (m_attributes.TryGetValue( AccessDeniedMessageBodySchemaName, out value))
				{
					return Convert.ToString(value);
				}
				else
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue( "AM.MessageSettings.AccessDeniedMessageBody", out attribute))
					{
						return Convert.ToString(attribute.Default);
					}
					else
					{
						throw new ApplicationException( "ERROR: The attribute 'AM.MessageSettings.AccessDeniedMessageBody' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
					}
				}
			}
			set
			{
				bool defaultUsed = false;
				object previousValue;
				if (m_attributes.TryGetValue( AccessDeniedMessageBodySchemaName, out previousValue) == false)
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue( "AM.MessageSettings.AccessDeniedMessageBody", out attribute))
					{
						// When nothing is stored, the change events report the schema default as
						// the previous body text, with defaultUsed set to true.
						previousValue = Convert.ToString(attribute.Default);
						defaultUsed = true;
					}
				}

				PropertyArgs eventArgs = new PropertyArgs( this, AccessDeniedMessageBodySchemaName, true, value, previousValue, defaultUsed );
				OnChanging( this, eventArgs );

				m_attributes[AccessDeniedMessageBodySchemaName] = value;

				Manager manager = TransactionManager;
				try
				{
					if (manager != null)
					{
						manager.BeginTransaction();
					}

					eventArgs.Type = ValroTro.Aom.Events.Action.Updated;
					OnChanged( this, eventArgs );
					
					OnPropertyChanged( AccessDeniedMessageBodySchemaName );
				
					if (manager != null)
					{
						manager.Commit();
					}
				}
				catch(Exception e)
				{
					if (e is AomBusinessRuleViolationException)
					{
						if (manager != null)
						{
							manager.Undo();
						}
					}
					else
					{
						if (manager != null)
						{
							manager.Rollback();
						}
					}
					throw e;
				}
			}
		}


		/// <summary>
		/// Integer setting with no range check, unlike WaitTime, so any int, including zero and
		/// negative values, is stored and announced.
		/// </summary>
		[AomXmlAttribute]
		public int AccessDeniedMessageHeight
		{
			get
			{
				object value;
				if (m_attributes.TryGetValue( AccessDeniedMessageHeightSchemaName, out value))
				{
					// A stored null reads as 0 through Convert.ToInt32.
					return Convert.ToInt32(value);
				}
				else
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue( "AM.MessageSettings.AccessDeniedMessageHeight", out attribute))
					{
						return Convert.ToInt32(attribute.Default);
					}
					else
					{
						throw new ApplicationException( "ERROR: The attribute 'AM.MessageSettings.AccessDeniedMessageHeight' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
					}
				}
			}
			set
			{
				bool defaultUsed = false;
				object previousValue;
				if (m_attributes.TryGetValue( AccessDeniedMessageHeightSchemaName, out previousValue) == false)
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue( "AM.MessageSettings.AccessDeniedMessageHeight", out attribute))
					{
						previousValue = Convert.ToInt32(attribute.Default);
						defaultUsed = true;
					}
				}

				PropertyArgs eventArgs = new PropertyArgs( this, AccessDeniedMessageHeightSchemaName, true, value, previousValue, defaultUsed );
				OnChanging( this, eventArgs );

				// Stored as the boxed int; reads convert it back with Convert.ToInt32.
				m_attributes[AccessDeniedMessageHeightSchemaName] = value;

				Manager manager = TransactionManager;
				try
				{
					if (manager != null)
					{
						manager.BeginTransaction();
					}

					eventArgs.Type = ValroTro.Aom.Events.Action.Updated;
					OnChanged( this, eventArgs );
					
					OnPropertyChanged( AccessDeniedMessageHeightSchemaName );
				
					if (manager != null)
					{
						manager.Commit();
					}
				}
				catch(Exception e)
				{
					// The same Undo or Rollback choice as the other setters, followed by the
					// rethrow.
					if (e is AomBusinessRuleViolationException)
					{
						if (manager != null)
						{
							manager.Undo();
						}
					}
					else
					{
						if (manager != null)
						{
							manager.Rollback();
						}
					}
					throw e;
				}
			}
		}

	}

}
