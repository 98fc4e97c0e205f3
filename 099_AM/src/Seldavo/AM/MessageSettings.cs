namespace Seldavo.AM
{
	using System;
	using System.Collections.Generic;
    using System.ComponentModel;
	using ValroTro.Aom.Events;
	using ValroTro.Aom.Schema.Structures;
	using ValroTro.Aom.Transactions;
	using System.Xml;
	using Common.Auditing;
	using ValroTro.Aom.Generic;
	using AomObject = ValroTro.Aom.Generic.AomObject;
	using ValroTro.Aom.Serialization.Attributes;
	using ValroTro.Aom.Schema;
	using ValroTro.Aom;
	using System.Reflection;
	
    /// <summary>
    /// Provides management for Application Manager message settings.
    /// </summary>
	[AomXmlClassAttribute(FullyQualifiedName = "AM.MessageSettings")]
	[Serializable]
	public partial class MessageSettings : AomObject
	{
        /// <summary>
        /// Static copy of the schema class name, hiding the base member with new. It must stay
        /// equal to the literal returned by AomSchemaClassName and to the "AM.MessageSettings"
        /// prefix of every default lookup key below, because nothing here derives one from another.
        /// </summary>
        public static new string AomStaticSchemaClassName = "AM.MessageSettings";

		/// <summary>
		/// Process-wide assembly in which ManufactureInstance looks up SubClassName. Because it is
		/// static, setting it affects every later factory call from any thread, and it only takes
		/// effect together with a non-empty SubClassName.
		/// </summary>
		public static Assembly SubClassAssembly;
		/// <summary>
		/// Full type name passed to SubClassAssembly.GetType. If it is null or has length 0, the
		/// factory builds a plain MessageSettings even when an assembly is set.
		/// </summary>
		public static string SubClassName;
		#region AomSchema and AomAttributes

        /// <summary>
        /// Each schema name serves two purposes: it is the key into the instance dictionary, and it
        /// is the name handed to OnPropertyChanged. The static default for it sits under
        /// "AM.MessageSettings." followed by the same text, e.g.
        /// "AM.MessageSettings.DisplayInitialWarningMessage".
        /// </summary>
        public const string DisplayInitialWarningMessageSchemaName = "DisplayInitialWarningMessage";

        public const string CloseApplicationSchemaName = "CloseApplication";

        public const string TerminateApplicationSchemaName = "TerminateApplication";

        /// <summary>
        /// Key for WaitTime, the only attribute here whose setter enforces both a lower and an
        /// upper bound.
        /// </summary>
        public const string WaitTimeSchemaName = "WaitTime";

        public const string AccessDeniedMessageCaptionSchemaName = "AccessDeniedMessageCaption";

        public const string AccessDeniedMessageBodySchemaName = "AccessDeniedMessageBody";

        public const string AccessDeniedMessageHeightSchemaName = "AccessDeniedMessageHeight";

        public const string AccessDeniedMessageWidthSchemaName = "AccessDeniedMessageWidth";

        public const string AccessRestrictedMessageCaptionSchemaName = "AccessRestrictedMessageCaption";

        public const string AccessRestrictedMessageBodySchemaName = "AccessRestrictedMessageBody";

        public const string AccessRestrictedMessageHeightSchemaName = "AccessRestrictedMessageHeight";

        public const string AccessRestrictedMessageWidthSchemaName = "AccessRestrictedMessageWidth";

        public const string ApplicationLimitsExceededMessageCaptionSchemaName = "ApplicationLimitsExceededMessageCaption";

        public const string ApplicationLimitsExceededMessageBodySchemaName = "ApplicationLimitsExceededMessageBody";

        public const string ApplicationLimitsExceededMessageHeightSchemaName = "ApplicationLimitsExceededMessageHeight";

        public const string ApplicationLimitsExceededMessageWidthSchemaName = "ApplicationLimitsExceededMessageWidth";

        public const string TimeLimitsWarningMessageCaptionSchemaName = "TimeLimitsWarningMessageCaption";

        public const string TimeLimitsWarningMessageBodySchemaName = "TimeLimitsWarningMessageBody";

        public const string TimeLimitsWarningMessageHeightSchemaName = "TimeLimitsWarningMessageHeight";

        public const string TimeLimitsWarningMessageWidthSchemaName = "TimeLimitsWarningMessageWidth";

        public const string TimeLimitsDeniedMessageCaptionSchemaName = "TimeLimitsDeniedMessageCaption";

        public const string TimeLimitsDeniedMessageBodySchemaName = "TimeLimitsDeniedMessageBody";

        public const string TimeLimitsDeniedMessageHeightSchemaName = "TimeLimitsDeniedMessageHeight";

        public const string TimeLimitsDeniedMessageWidthSchemaName = "TimeLimitsDeniedMessageWidth";

        public const string SelfAuthorizationMessageCaptionSchemaName = "SelfAuthorizationMessageCaption";

        public const string SelfAuthorizationMessageBodySchemaName = "SelfAuthorizationMessageBody";

        public const string SelfAuthorizationMessageHeightSchemaName = "SelfAuthorizationMessageHeight";

        public const string SelfAuthorizationMessageWidthSchemaName = "SelfAuthorizationMessageWidth";

        public const string SelfAuthorizationResponseCaptionSchemaName = "SelfAuthorizationResponseCaption";

        public const string SelfAuthorizationResponseBodySchemaName = "SelfAuthorizationResponseBody";

        public const string SelfAuthorizationResponseHeightSchemaName = "SelfAuthorizationResponseHeight";

        public const string SelfAuthorizationResponseWidthSchemaName = "SelfAuthorizationResponseWidth";

        /// <summary>
        /// The ANAC names here belong to plain attributes; the schema name of the related
        /// ANACMessageFrequency enum is declared further down, next to its property.
        /// </summary>
        public const string ANACMessageBoxEnabledSchemaName = "ANACMessageBoxEnabled";

        /// <summary>
        /// Key for the one attribute whose setter rejects negative numbers while still accepting
        /// zero.
        /// </summary>
        public const string ANACMessageDelayBetweenMessageBoxesSchemaName = "ANACMessageDelayBetweenMessageBoxes";

        public const string ANACMessageBoxCaptionSchemaName = "ANACMessageBoxCaption";

        public const string ANACMessageBoxBodySchemaName = "ANACMessageBoxBody";

        public const string ANACMessageBoxHeightSchemaName = "ANACMessageBoxHeight";

        public const string ANACMessageBoxWidthSchemaName = "ANACMessageBoxWidth";

        public const string SelfElevationCaptionSchemaName = "SelfElevationCaption";

        public const string SelfElevationMessageSchemaName = "SelfElevationMessage";

        public const string SelfElevationContextMenuTextSchemaName = "SelfElevationContextMenuText";

        public const string SelfElevationRequiresReasonSchemaName = "SelfElevationRequiresReason";

        public const string SelfElevationDialogHeightSchemaName = "SelfElevationDialogHeight";

        public const string SelfElevationDialogWidthSchemaName = "SelfElevationDialogWidth";

        public const string UninstallControlCaptionSchemaName = "UninstallControlCaption";

        public const string UninstallControlMessageSchemaName = "UninstallControlMessage";

        public const string UninstallControlMessageHeightSchemaName = "UninstallControlMessageHeight";

        public const string UninstallControlMessageWidthSchemaName = "UninstallControlMessageWidth";

        public const string EventlogControlCaptionSchemaName = "EventlogControlCaption";

        public const string EventlogControlMessageSchemaName = "EventlogControlMessage";

        public const string EventlogControlMessageHeightSchemaName = "EventlogControlMessageHeight";

        public const string EventlogControlMessageWidthSchemaName = "EventlogControlMessageWidth";

        /// <summary>
        /// Key for the child collection. It indexes m_objects rather than m_attributes and has no
        /// static default lookup, because the getter manufactures an instance instead.
        /// </summary>
        public const string ApplicationTerminationMessagesSchemaName = "ApplicationTerminationMessages";


		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			// Returns the same literal as AomStaticSchemaClassName, so instance and static lookups
			// agree only as long as both literals are edited together.
			get
			{				
				return "AM.MessageSettings";				
			}
		}
		
		[Category("Aom Schema Definition")]
		public override Definition AomSchemaDefinition
		{
			get
			{				
				// Every instance returns the one shared AMSchema.Definition. Its Static section is
				// where every getter and setter in this class finds defaults.
				return AMSchema.Definition;				
			}
		}
		#endregion
		#region Constructor/initializer for: MessageSettings
		/// <summary>
		/// Initializes MessageSettings by setting all properties to their defaults.
		/// </summary>
		/// <remarks>
		/// You should not use this constructor. Use MessageSettings.ManufactureInstance instead.
		/// </remarks>
		protected MessageSettings()
		{			
			
		}		

        /// <summary>
        /// Factory method for MessageSettings that will return either a reference to the MessageSettings
		/// object or a reference to a subclass of MessageSettings, 
		/// dependent on the value of the MessageSettings static property SubClassName.
        /// </summary>
		/// <returns>
		/// A newly created instance of MessageSettings.
		/// </returns>
		public new static MessageSettings ManufactureInstance()
		{
			// Starts as null so that the check further down catches any path that leaves no usable
			// object, including a failed cast of the subclass factory's result.
			MessageSettings newObject = null;
			// The subclass route needs all three conditions to hold: an assembly, a non-null name,
			// and a name at least one character long. For example, an assembly paired with
			// SubClassName "" falls through to the plain constructor.
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				// GetType searches only SubClassAssembly, so SubClassName has to be the
				// namespace-qualified type name exactly as that assembly defines it.
				Type subType = SubClassAssembly.GetType(SubClassName);
				// Calls the subclass's own parameterless ManufactureInstance with a null target,
				// which means it is called as a static method. The as-cast turns any returned
				// object that is not a MessageSettings into null.
				newObject = subType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as MessageSettings;
			}
			else
			{
				// The protected constructor is reachable because the factory is a member of the
				// class. Its body is empty, so any starting state comes from the base class and
				// from the Reset call below.
				newObject = new MessageSettings();
			}
			
			// A null here means the subclass factory returned null or an object of another type.
			// The exception is raised before Reset, so such a result never reaches the caller.
			if (newObject == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class MessageSettings");
			}
			// Reset runs on every instance this method returns, including one the subclass factory
			// already built. A subclass instance therefore passes through Reset here as well.
			newObject.Reset();
			return newObject;
		}

		#endregion

		

		

		#region Attributes
		#region DisplayInitialWarningMessage.
///<summary>
///Gets or sets a value that determines if the initial warning message (occurs just prior to CloseApplication operation being performed) is shown when Application Manager attempts to close the application.
///</summary>
[global::ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute()]
public bool DisplayInitialWarningMessage
{
    // Reading never writes. When no DisplayInitialWarningMessage entry is stored, the schema
    // default is returned on each call without being cached into m_attributes.
    get
    {
        object val;
        if (m_attributes.TryGetValue(DisplayInitialWarningMessageSchemaName, out val))
        {
			// Convert.ToBoolean returns a stored bool unchanged and maps a nonzero number to true.
			// A stored null reads as false. A string must be "True" or "False" in any letter case,
			// so a stored "yes" or "1" throws FormatException.
			return  Convert.ToBoolean(val);
        }
        else
        {
			// The default key is the class schema name and the attribute name joined by a dot:
			// "AM.MessageSettings" + "." + "DisplayInitialWarningMessage".
			if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.DisplayInitialWarningMessage", out AomAttribute defaultAttribute))
			{
				return Convert.ToBoolean(defaultAttribute.Default);
			}
			else
			{
				// Reached only when neither the instance nor the static schema knows the
				// attribute. A key string that no longer matches the schema therefore shows up on
				// the first read of an unset value, not at construction.
				throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.DisplayInitialWarningMessage' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
        }
    }
    // The order of steps matters. The old value is captured and OnChanging is called before the
    // new value is stored, and OnChanged only after it, so code run from OnChanging still reads
    // the previous setting.
    set
    {
		object oldValue;
		bool applyingDefaultAsOldValue = false;		
		// The old value falls back to the schema default only when nothing is stored. The flag
		// handed to PropertyArgs then records that this old value came from the default rather
		// than from a stored entry.
		if (!(m_attributes.TryGetValue(DisplayInitialWarningMessageSchemaName, out oldValue)))
		{		
            if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.DisplayInitialWarningMessage", out AomAttribute defaultAttribute))
            {
			 	oldValue = Convert.ToBoolean(defaultAttribute.Default);
		        applyingDefaultAsOldValue = true;				
			}
		}
		
		// Built before the store, with the constant true argument and both values. Its Type is set
		// to Modify only later, inside the try block.
		PropertyArgs propertyArgs = new PropertyArgs(this, DisplayInitialWarningMessageSchemaName, true, value,	oldValue, applyingDefaultAsOldValue);
					
        OnChanging(this, propertyArgs);
        // No equality test precedes the store. Assigning the current value again therefore still
        // calls OnChanging, OnChanged and OnPropertyChanged and opens a transaction.
        m_attributes[DisplayInitialWarningMessageSchemaName] = value;
		// The transaction manager is optional. Without one, the notifications still run, but
		// nothing is begun, committed, undone or rolled back.
		Manager transactionManager = this.TransactionManager;

        try
        {
			if (transactionManager != null)
			{
				transactionManager.BeginTransaction();
			}
			// Type is assigned only here, after OnChanging has already received the same
			// PropertyArgs object. OnChanging therefore sees the args before Type is set to
			// Modify, while OnChanged sees them after.
			propertyArgs.Type = ValroTro.Aom.Events.Action.Modify;
			OnChanged(this, propertyArgs);
			base.OnPropertyChanged(DisplayInitialWarningMessageSchemaName);
				
			if (transactionManager != null)
			{
				// Commit is reached only when both OnChanged and OnPropertyChanged return without
				// throwing. An exception from either one sends control to the catch block instead.
				transactionManager.Commit();
			}
		}
		catch (Exception exception)
		{
			// The choice depends on exception type alone. AomBusinessRuleViolationException, and
			// any type derived from it, because the is test also matches subclasses, leads to
			// Undo. Every other exception leads to Rollback.
			if (exception is AomBusinessRuleViolationException)
			{
				if (transactionManager != null)
				{
					transactionManager.Undo();
				}
			}
			else
			{
				if (transactionManager != null)
				{
					transactionManager.Rollback();
				}
			}			
			// The caught exception object itself is rethrown, so callers can still catch
			// AomBusinessRuleViolationException by its type after Undo has run.
			throw exception;
		}		
	}
}
#endregion
#region CloseApplication.
///<summary>
///Gets or sets a value that determines if Application Manager should close the application.
///</summary>
[global::ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute()]
public bool CloseApplication
{
    // Same stored-then-default path as the other flags. For example, a stored int 1 reads as true
    // through Convert.ToBoolean.
    get
    {
        object val;
        if (m_attributes.TryGetValue(CloseApplicationSchemaName, out val))
        {
			return  Convert.ToBoolean(val);
        }
        else
        {
			// With no stored entry, the default under "AM.MessageSettings.CloseApplication" is
			// looked up and converted on every call. Instances that never set the value keep
			// following the schema.
			if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.CloseApplication", out AomAttribute defaultAttribute))
			{
				return Convert.ToBoolean(defaultAttribute.Default);
			}
			else
			{
				throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.CloseApplication' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
        }
    }
    // No validation step precedes the event sequence; any bool is accepted.
    set
    {
		object oldValue;
		bool applyingDefaultAsOldValue = false;		
		if (!(m_attributes.TryGetValue(CloseApplicationSchemaName, out oldValue)))
		{		
            if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.CloseApplication", out AomAttribute defaultAttribute))
            {
			 	oldValue = Convert.ToBoolean(defaultAttribute.Default);
		        // The flag is raised only when a default is found. If the schema also lacks the
		        // key, oldValue stays null from the failed TryGetValue, the flag stays false, and
		        // PropertyArgs receives a null old value.
		        applyingDefaultAsOldValue = true;				
			}
		}
		
		PropertyArgs propertyArgs = new PropertyArgs(this, CloseApplicationSchemaName, true, value,	oldValue, applyingDefaultAsOldValue);
					
        OnChanging(this, propertyArgs);
        // The store happens before BeginTransaction. The dictionary therefore already holds the
        // new value while OnChanged runs, and a read of CloseApplication from there returns the
        // new setting.
        m_attributes[CloseApplicationSchemaName] = value;
		Manager transactionManager = this.TransactionManager;

        try
        {
			if (transactionManager != null)
			{
				transactionManager.BeginTransaction();
			}
			propertyArgs.Type = ValroTro.Aom.Events.Action.Modify;
			OnChanged(this, propertyArgs);
			base.OnPropertyChanged(CloseApplicationSchemaName);
				
			if (transactionManager != null)
			{
				transactionManager.Commit();
			}
		}
		catch (Exception exception)
		{
			// Apart from the type test, the two catch branches differ only in calling Undo or
			// Rollback. Both do nothing extra when no manager exists.
			if (exception is AomBusinessRuleViolationException)
			{
				if (transactionManager != null)
				{
					transactionManager.Undo();
				}
			}
			else
			{
				if (transactionManager != null)
				{
					transactionManager.Rollback();
				}
			}			
			throw exception;
		}		
	}
}
#endregion
#region TerminateApplication.
///<summary>
///Gets or sets a value that determines if Application Manager should terminate the application.
///</summary>
[global::ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute()]
public bool TerminateApplication
{
    // Read independently of CloseApplication. The getter performs no consistency check between the
    // two flags.
    get
    {
        object val;
        if (m_attributes.TryGetValue(TerminateApplicationSchemaName, out val))
        {
			return  Convert.ToBoolean(val);
        }
        else
        {
			if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.TerminateApplication", out AomAttribute defaultAttribute))
			{
				return Convert.ToBoolean(defaultAttribute.Default);
			}
			else
			{
				// The error text names the static schema key that was not found, which matches a
				// failing read to its missing schema entry.
				throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.TerminateApplication' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
        }
    }
    // If OnChanging throws, the stored TerminateApplication is unchanged, because the store and
    // the try block come after it and are never reached.
    set
    {
		object oldValue;
		bool applyingDefaultAsOldValue = false;		
		if (!(m_attributes.TryGetValue(TerminateApplicationSchemaName, out oldValue)))
		{		
            if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.TerminateApplication", out AomAttribute defaultAttribute))
            {
			 	oldValue = Convert.ToBoolean(defaultAttribute.Default);
		        applyingDefaultAsOldValue = true;				
			}
		}
		
		PropertyArgs propertyArgs = new PropertyArgs(this, TerminateApplicationSchemaName, true, value,	oldValue, applyingDefaultAsOldValue);
					
        OnChanging(this, propertyArgs);
        // The indexer assignment adds the key on the first set and overwrites it afterwards. Once
        // set, the getter stops consulting the schema default for this instance.
        m_attributes[TerminateApplicationSchemaName] = value;
		Manager transactionManager = this.TransactionManager;

        try
        {
			if (transactionManager != null)
			{
				// BeginTransaction is called inside the try block. A failure in BeginTransaction
				// itself is therefore caught and routed to Rollback like any other non-rule
				// exception.
				transactionManager.BeginTransaction();
			}
			propertyArgs.Type = ValroTro.Aom.Events.Action.Modify;
			OnChanged(this, propertyArgs);
			base.OnPropertyChanged(TerminateApplicationSchemaName);
				
			if (transactionManager != null)
			{
				transactionManager.Commit();
			}
		}
		catch (Exception exception)
		{
			if (exception is AomBusinessRuleViolationException)
			{
				if (transactionManager != null)
				{
					transactionManager.Undo();
				}
			}
			else
			{
				if (transactionManager != null)
				{
					// Rollback is the path for every exception that is not a business rule
					// violation, including ones thrown by Commit after the notifications
					// succeeded.
					transactionManager.Rollback();
				}
			}			
			throw exception;
		}		
	}
}
#endregion
#region WaitTime.
///<summary>
///Gets or sets the number of seconds Application Manager should wait before taking the specified actions, in doing so leaving users a choice. They must press OK or Cancel on a warning message displayed (if this message is enabled) to proceed.
///</summary>
[global::ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute()]
public int WaitTime
{
    // Int reads go through Convert.ToInt32. A stored string "30" reads as 30, a stored null reads
    // as 0, and a stored long of 3000000000 throws OverflowException.
    get
    {
        object val;
        if (m_attributes.TryGetValue(WaitTimeSchemaName, out val))
        {
			return  Convert.ToInt32(val);
        }
        else
        {
			if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.WaitTime", out AomAttribute defaultAttribute))
			{
				// The schema default is converted the same way but is not range-checked. The
				// 2-to-120 rule in the setter applies only to values assigned through it.
				return Convert.ToInt32(defaultAttribute.Default);
			}
			else
			{
				throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.WaitTime' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
        }
    }
    // Validation comes first. A rejected WaitTime leaves the dictionary, the events and the
    // transaction manager untouched.
    set
    {
 		// Both bounds are inclusive: 2 and 120 are accepted, while 1 or 121 throws. For example,
 		// assigning 0 stops here and the previous value stays readable.
 		if (value < 2 || value > 120)
		{
			// The exception carries this object, the schema name and the rejected number, so the
			// code that catches it can tell which attribute and value failed.
			AomMinMaxValueOutOfRangeException exception = new AomMinMaxValueOutOfRangeException(this, WaitTimeSchemaName, value);
			throw exception;
		}
		object oldValue;
		bool applyingDefaultAsOldValue = false;		
		if (!(m_attributes.TryGetValue(WaitTimeSchemaName, out oldValue)))
		{		
            if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.WaitTime", out AomAttribute defaultAttribute))
            {
			 	// On the first assignment, for example of 30, the old value handed to PropertyArgs
			 	// is the converted default and the default flag is true. Later assignments pass
			 	// the stored entry instead.
			 	oldValue = Convert.ToInt32(defaultAttribute.Default);
		        applyingDefaultAsOldValue = true;				
			}
		}
		
		PropertyArgs propertyArgs = new PropertyArgs(this, WaitTimeSchemaName, true, value,	oldValue, applyingDefaultAsOldValue);
					
        OnChanging(this, propertyArgs);
        // Only numbers that passed the 2-to-120 check reach this store.
        m_attributes[WaitTimeSchemaName] = value;
		Manager transactionManager = this.TransactionManager;

        try
        {
			if (transactionManager != null)
			{
				transactionManager.BeginTransaction();
			}
			propertyArgs.Type = ValroTro.Aom.Events.Action.Modify;
			// OnChanged runs inside the transaction. A business rule violation thrown from it
			// leads to Undo on the manager before the exception is rethrown.
			OnChanged(this, propertyArgs);
			base.OnPropertyChanged(WaitTimeSchemaName);
				
			if (transactionManager != null)
			{
				transactionManager.Commit();
			}
		}
		catch (Exception exception)
		{
			if (exception is AomBusinessRuleViolationException)
			{
				if (transactionManager != null)
				{
					transactionManager.Undo();
				}
			}
			else
			{
				if (transactionManager != null)
				{
					transactionManager.Rollback();
				}
			}			
			throw exception;
		}		
	}
}
#endregion
#region AccessDeniedMessageCaption.
///<summary>
///Gets or sets the caption bar text for the message shown by Application Manager when access to a file is denied.
///</summary>
[global::ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute()]
public string AccessDeniedMessageCaption
{
    // String reads use Convert.ToString on the stored object. A stored null therefore comes back
    // as an empty string rather than as null.
    get
    {
        object val;
        if (m_attributes.TryGetValue(AccessDeniedMessageCaptionSchemaName, out val))
        {
			return  Convert.ToString(val);
        }
        else
        {
			if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.AccessDeniedMessageCaption", out AomAttribute defaultAttribute))
			{
				// The default caption is taken from the static schema whenever no caption is
				// stored. This class supplies no literal fallback of its own.
				return Convert.ToString(defaultAttribute.Default);
			}
			else
			{
				throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.AccessDeniedMessageCaption' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
        }
    }
    // The value is stored as given, with no trimming, length limit or null check before the event
    // sequence.
    set
    {
		object oldValue;
		bool applyingDefaultAsOldValue = false;		
		if (!(m_attributes.TryGetValue(AccessDeniedMessageCaptionSchemaName, out oldValue)))
		{		
            if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.AccessDeniedMessageCaption", out AomAttribute defaultAttribute))
            {
			 	// This converted default becomes the old value reported in PropertyArgs on the
			 	// first assignment of the caption.
			 	oldValue = Convert.ToString(defaultAttribute.Default);
		        applyingDefaultAsOldValue = true;				
			}
		}
		
		PropertyArgs propertyArgs = new PropertyArgs(this, AccessDeniedMessageCaptionSchemaName, true, value,	oldValue, applyingDefaultAsOldValue);
					
        OnChanging(this, propertyArgs);
        // Assigning null stores a null entry instead of removing the key. Later reads then return
        // an empty string, not the schema default.
        m_attributes[AccessDeniedMessageCaptionSchemaName] = value;
		Manager transactionManager = this.TransactionManager;

        try
        {
			if (transactionManager != null)
			{
				transactionManager.BeginTransaction();
			}
			propertyArgs.Type = ValroTro.Aom.Events.Action.Modify;
			OnChanged(this, propertyArgs);
			base.OnPropertyChanged(AccessDeniedMessageCaptionSchemaName);
				
			if (transactionManager != null)
			{
				transactionManager.Commit();
			}
		}
		catch (Exception exception)
		{
			// A caption change that breaks a business rule is undone through the manager. Any
			// other failure is rolled back; both are then rethrown to the caller.
			if (exception is AomBusinessRuleViolationException)
			{
				if (transactionManager != null)
				{
					transactionManager.Undo();
				}
			}
			else
			{
				if (transactionManager != null)
				{
					transactionManager.Rollback();
				}
			}			
			throw exception;
		}		
	}
}
#endregion
#region AccessDeniedMessageBody.
///<summary>
///Gets or sets the text body for the message shown by Application Manager when access to a file is denied.
///</summary>
[global::ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute()]
public string AccessDeniedMessageBody
{
    // Body text uses the same lookup order as the caption: the stored entry first, then the
    // "AM.MessageSettings.AccessDeniedMessageBody" default.
    get
    {
        object val;
        if (m_attributes.TryGetValue(AccessDeniedMessageBodySchemaName, out val))
        {
			return  Convert.ToString(val);
        }
        else
        {
			if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.AccessDeniedMessageBody", out AomAttribute defaultAttribute))
			{
				return Convert.ToString(defaultAttribute.Default);
			}
			else
			{
				// Thrown as ApplicationException, not an Aom exception type, so catch blocks
				// written only for Aom exceptions do not intercept a missing-schema failure here.
				throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.AccessDeniedMessageBody' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
        }
    }
    // Body and caption are independent entries. Setting one raises events and a transaction only
    // for its own schema name.
    set
    {
		object oldValue;
		bool applyingDefaultAsOldValue = false;		
		if (!(m_attributes.TryGetValue(AccessDeniedMessageBodySchemaName, out oldValue)))
		{		
            if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.AccessDeniedMessageBody", out AomAttribute defaultAttribute))
            {
			 	oldValue = Convert.ToString(defaultAttribute.Default);
		        applyingDefaultAsOldValue = true;				
			}
		}
		
		PropertyArgs propertyArgs = new PropertyArgs(this, AccessDeniedMessageBodySchemaName, true, value,	oldValue, applyingDefaultAsOldValue);
					
        OnChanging(this, propertyArgs);
        m_attributes[AccessDeniedMessageBodySchemaName] = value;
		Manager transactionManager = this.TransactionManager;

        try
        {
			if (transactionManager != null)
			{
				transactionManager.BeginTransaction();
			}
			propertyArgs.Type = ValroTro.Aom.Events.Action.Modify;
			OnChanged(this, propertyArgs);
			// The schema name passed to OnPropertyChanged is the same text as the property name,
			// AccessDeniedMessageBody.
			base.OnPropertyChanged(AccessDeniedMessageBodySchemaName);
				
			if (transactionManager != null)
			{
				transactionManager.Commit();
			}
		}
		catch (Exception exception)
		{
			if (exception is AomBusinessRuleViolationException)
			{
				if (transactionManager != null)
				{
					// Undo runs only when a manager exists. Without one, a rule violation simply
					// propagates, and this code leaves the new text in the dictionary.
					transactionManager.Undo();
				}
			}
			else
			{
				if (transactionManager != null)
				{
					transactionManager.Rollback();
				}
			}			
			throw exception;
		}		
	}
}
#endregion
#region AccessDeniedMessageHeight.
///<summary>
///Gets or sets the height (in pixels) of the message shown by Application Manager when access to a file is denied.
///</summary>
[global::ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute()]
public int AccessDeniedMessageHeight
{
    // Height is read as an int from the stored object or from the schema default. No unit
    // conversion or scaling happens here.
    get
    {
        object val;
        if (m_attributes.TryGetValue(AccessDeniedMessageHeightSchemaName, out val))
        {
			return  Convert.ToInt32(val);
        }
        else
        {
			if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.AccessDeniedMessageHeight", out AomAttribute defaultAttribute))
			{
				return Convert.ToInt32(defaultAttribute.Default);
			}
			else
			{
				throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.AccessDeniedMessageHeight' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
        }
    }
    // Unlike WaitTime, this setter has no bounds check. Zero or negative pixel values are stored
    // and announced like any other number.
    set
    {
		object oldValue;
		bool applyingDefaultAsOldValue = false;		
		if (!(m_attributes.TryGetValue(AccessDeniedMessageHeightSchemaName, out oldValue)))
		{		
            if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.AccessDeniedMessageHeight", out AomAttribute defaultAttribute))
            {
			 	oldValue = Convert.ToInt32(defaultAttribute.Default);
		        applyingDefaultAsOldValue = true;				
			}
		}
		
		PropertyArgs propertyArgs = new PropertyArgs(this, AccessDeniedMessageHeightSchemaName, true, value,	oldValue, applyingDefaultAsOldValue);
					
        OnChanging(this, propertyArgs);
        m_attributes[AccessDeniedMessageHeightSchemaName] = value;
		Manager transactionManager = this.TransactionManager;

        try
        {
			if (transactionManager != null)
			{
				// The transaction brackets only the notifications. The dictionary store above
				// happens before BeginTransaction.
				transactionManager.BeginTransaction();
			}
			propertyArgs.Type = ValroTro.Aom.Events.Action.Modify;
			OnChanged(this, propertyArgs);
			base.OnPropertyChanged(AccessDeniedMessageHeightSchemaName);
				
			if (transactionManager != null)
			{
				transactionManager.Commit();
			}
		}
		catch (Exception exception)
		{
			if (exception is AomBusinessRuleViolationException)
			{
				if (transactionManager != null)
				{
					transactionManager.Undo();
				}
			}
			else
			{
				if (transactionManager != null)
				{
					// Rollback covers any failure that is not a business rule violation, for
					// example an exception thrown from OnPropertyChanged.
					transactionManager.Rollback();
				}
			}			
			throw exception;
		}		
	}
}
#endregion
#region AccessDeniedMessageWidth.
///<summary>
///Gets or sets the width (in pixels) of the message shown by Application Manager when access to a file is denied.
///</summary>
[global::ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute()]
public int AccessDeniedMessageWidth
{
    // Width mirrors height: a separate key, the same Convert.ToInt32 path, and the same
    // default-or-throw behaviour.
    get
    {
        object val;
        if (m_attributes.TryGetValue(AccessDeniedMessageWidthSchemaName, out val))
        {
			return  Convert.ToInt32(val);
        }
        else
        {
			if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.AccessDeniedMessageWidth", out AomAttribute defaultAttribute))
			{
				// A string default such as "400" is parsed by Convert.ToInt32. A default that is
				// not numeric text throws FormatException on every read until a value is set.
				return Convert.ToInt32(defaultAttribute.Default);
			}
			else
			{
				throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.AccessDeniedMessageWidth' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
        }
    }
    set
    {
		object oldValue;
		bool applyingDefaultAsOldValue = false;		
		if (!(m_attributes.TryGetValue(AccessDeniedMessageWidthSchemaName, out oldValue)))
		{		
            if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.AccessDeniedMessageWidth", out AomAttribute defaultAttribute))
            {
			 	// Only the default branch is converted to int. When an entry already exists, the
			 	// raw stored object is handed to PropertyArgs as the old value without conversion.
			 	oldValue = Convert.ToInt32(defaultAttribute.Default);
		        applyingDefaultAsOldValue = true;				
			}
		}
		
		PropertyArgs propertyArgs = new PropertyArgs(this, AccessDeniedMessageWidthSchemaName, true, value,	oldValue, applyingDefaultAsOldValue);
					
        OnChanging(this, propertyArgs);
        m_attributes[AccessDeniedMessageWidthSchemaName] = value;
		Manager transactionManager = this.TransactionManager;

        try
        {
			if (transactionManager != null)
			{
				transactionManager.BeginTransaction();
			}
			propertyArgs.Type = ValroTro.Aom.Events.Action.Modify;
			OnChanged(this, propertyArgs);
			// Called after OnChanged, so code run from OnPropertyChanged also sees the new width
			// already stored.
			base.OnPropertyChanged(AccessDeniedMessageWidthSchemaName);
				
			if (transactionManager != null)
			{
				transactionManager.Commit();
			}
		}
		catch (Exception exception)
		{
			if (exception is AomBusinessRuleViolationException)
			{
				if (transactionManager != null)
				{
					transactionManager.Undo();
				}
			}
			else
			{
				if (transactionManager != null)
				{
					transactionManager.Rollback();
				}
			}			
			throw exception;
		}		
	}
}
#endregion
#region AccessRestrictedMessageCaption.
///<summary>
///Gets or sets the caption bar text for the message shown by Application Manager when access to a file is restricted.
///</summary>
[global::ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute()]
public string AccessRestrictedMessageCaption
{
    // The restricted-access caption uses its own key, separate from the access-denied caption, so
    // the two messages are read and defaulted independently.
    get
    {
        object val;
        if (m_attributes.TryGetValue(AccessRestrictedMessageCaptionSchemaName, out val))
        {
			return  Convert.ToString(val);
        }
        else
        {
			if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.AccessRestrictedMessageCaption", out AomAttribute defaultAttribute))
			{
				return Convert.ToString(defaultAttribute.Default);
			}
			else
			{
				throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.AccessRestrictedMessageCaption' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
        }
    }
    set
    {
		object oldValue;
		bool applyingDefaultAsOldValue = false;		
		// TryGetValue hands back the raw stored object as the old value. Only the fallback to the
		// schema default passes through Convert.ToString.
		if (!(m_attributes.TryGetValue(AccessRestrictedMessageCaptionSchemaName, out oldValue)))
		{		
            if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.AccessRestrictedMessageCaption", out AomAttribute defaultAttribute))
            {
			 	oldValue = Convert.ToString(defaultAttribute.Default);
		        applyingDefaultAsOldValue = true;				
			}
		}
		
		PropertyArgs propertyArgs = new PropertyArgs(this, AccessRestrictedMessageCaptionSchemaName, true, value,	oldValue, applyingDefaultAsOldValue);
					
        OnChanging(this, propertyArgs);
        // The new caption is in the dictionary before OnChanged and OnPropertyChanged run, so both
        // observe it.
        m_attributes[AccessRestrictedMessageCaptionSchemaName] = value;
		Manager transactionManager = this.TransactionManager;

        try
        {
			if (transactionManager != null)
			{
				transactionManager.BeginTransaction();
			}
			propertyArgs.Type = ValroTro.Aom.Events.Action.Modify;
			OnChanged(this, propertyArgs);
			base.OnPropertyChanged(AccessRestrictedMessageCaptionSchemaName);
				
			if (transactionManager != null)
			{
				transactionManager.Commit();
			}
		}
		catch (Exception exception)
		{
			// An AomBusinessRuleViolationException raised while the notifications run selects
			// Undo; the same exception object is then rethrown.
			if (exception is AomBusinessRuleViolationException)
			{
				if (transactionManager != null)
				{
					transactionManager.Undo();
				}
			}
			else
			{
				if (transactionManager != null)
				{
					transactionManager.Rollback();
				}
			}			
			throw exception;
		}		
	}
}
#endregion
#region AccessRestrictedMessageBody.
///<summary>
///Gets or sets the text body for the message shown by Application Manager when access to a file is restricted.
///</summary>
[global::ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute()]
public string AccessRestrictedMessageBody
{
    // With no stored body, each read converts the schema default again; nothing is memoized
    // between calls.
    get
    {
        object val;
        if (m_attributes.TryGetValue(AccessRestrictedMessageBodySchemaName, out val))
        {
			return  Convert.ToString(val);
        }
        else
        {
			if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.AccessRestrictedMessageBody", out AomAttribute defaultAttribute))
			{
				return Convert.ToString(defaultAttribute.Default);
			}
			else
			{
				throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.AccessRestrictedMessageBody' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
        }
    }
    // Same sequence as the other string setters: old value, OnChanging, store, then the
    // transactional notifications. Even an unchanged string runs the whole sequence.
    set
    {
		object oldValue;
		bool applyingDefaultAsOldValue = false;		
		if (!(m_attributes.TryGetValue(AccessRestrictedMessageBodySchemaName, out oldValue)))
		{		
            if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.AccessRestrictedMessageBody", out AomAttribute defaultAttribute))
            {
			 	oldValue = Convert.ToString(defaultAttribute.Default);
		        applyingDefaultAsOldValue = true;				
			}
		}
		
		PropertyArgs propertyArgs = new PropertyArgs(this, AccessRestrictedMessageBodySchemaName, true, value,	oldValue, applyingDefaultAsOldValue);
					
        OnChanging(this, propertyArgs);
        // A failure in OnChanging above prevents this line from running, so the stored body keeps
        // its previous text.
        m_attributes[AccessRestrictedMessageBodySchemaName] = value;
		Manager transactionManager = this.TransactionManager;

        try
        {
			if (transactionManager != null)
			{
				transactionManager.BeginTransaction();
			}
			propertyArgs.Type = ValroTro.Aom.Events.Action.Modify;
			OnChanged(this, propertyArgs);
			base.OnPropertyChanged(AccessRestrictedMessageBodySchemaName);
				
			if (transactionManager != null)
			{
				transactionManager.Commit();
			}
		}
		catch (Exception exception)
		{
			if (exception is AomBusinessRuleViolationException)
			{
				if (transactionManager != null)
				{
					// Undo is requested from the same manager instance obtained before the try
					// block, not looked up again after the failure.
					transactionManager.Undo();
				}
			}
			else
			{
				if (transactionManager != null)
				{
					transactionManager.Rollback();
				}
			}			
			throw exception;
		}		
	}
}
#endregion
#region AccessRestrictedMessageHeight.
///<summary>
///Gets or sets the height (in pixels) of the message shown by Application Manager when access to a file is restricted.
///</summary>
[global::ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute()]
public int AccessRestrictedMessageHeight
{
    // The restricted-message height is read like every other int attribute: the stored entry
    // first, then the converted schema default, and otherwise an exception.
    get
    {
        object val;
        if (m_attributes.TryGetValue(AccessRestrictedMessageHeightSchemaName, out val))
        {
			return  Convert.ToInt32(val);
        }
        else
        {
			if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.AccessRestrictedMessageHeight", out AomAttribute defaultAttribute))
			{
				// Convert.ToInt32 rounds a default stored as a double to the nearest even integer,
				// so 300.5 reads as 300 and 301.5 as 302.
				return Convert.ToInt32(defaultAttribute.Default);
			}
			else
			{
				throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.AccessRestrictedMessageHeight' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
        }
    }
    // No range check applies; any int, including 0, is accepted and announced.
    set
    {
		object oldValue;
		bool applyingDefaultAsOldValue = false;		
		if (!(m_attributes.TryGetValue(AccessRestrictedMessageHeightSchemaName, out oldValue)))
		{		
            if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.AccessRestrictedMessageHeight", out AomAttribute defaultAttribute))
            {
			 	oldValue = Convert.ToInt32(defaultAttribute.Default);
		        applyingDefaultAsOldValue = true;				
			}
		}
		
		PropertyArgs propertyArgs = new PropertyArgs(this, AccessRestrictedMessageHeightSchemaName, true, value,	oldValue, applyingDefaultAsOldValue);
					
        OnChanging(this, propertyArgs);
        // The key is created on the first assignment. From then on the getter ignores the schema
        // default for this instance.
        m_attributes[AccessRestrictedMessageHeightSchemaName] = value;
		Manager transactionManager = this.TransactionManager;

        try
        {
			if (transactionManager != null)
			{
				transactionManager.BeginTransaction();
			}
			propertyArgs.Type = ValroTro.Aom.Events.Action.Modify;
			OnChanged(this, propertyArgs);
			base.OnPropertyChanged(AccessRestrictedMessageHeightSchemaName);
				
			if (transactionManager != null)
			{
				// Reached only if neither notification threw; a Commit failure itself goes to
				// Rollback in the catch block.
				transactionManager.Commit();
			}
		}
		catch (Exception exception)
		{
			if (exception is AomBusinessRuleViolationException)
			{
				if (transactionManager != null)
				{
					transactionManager.Undo();
				}
			}
			else
			{
				if (transactionManager != null)
				{
					transactionManager.Rollback();
				}
			}			
			throw exception;
		}		
	}
}
#endregion
#region AccessRestrictedMessageWidth.
///<summary>
///Gets or sets the width (in pixels) of the message shown by Application Manager when access to a file is restricted.
///</summary>
[global::ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute()]
public int AccessRestrictedMessageWidth
{
    // Read independently of AccessRestrictedMessageHeight; the getter checks neither value against
    // the other.
    get
    {
        object val;
        if (m_attributes.TryGetValue(AccessRestrictedMessageWidthSchemaName, out val))
        {
			return  Convert.ToInt32(val);
        }
        else
        {
			if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.AccessRestrictedMessageWidth", out AomAttribute defaultAttribute))
			{
				return Convert.ToInt32(defaultAttribute.Default);
			}
			else
			{
				// Raised only on the default path. Once a width has been stored, a missing schema
				// entry no longer affects reads.
				throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.AccessRestrictedMessageWidth' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
        }
    }
    set
    {
		object oldValue;
		bool applyingDefaultAsOldValue = false;		
		if (!(m_attributes.TryGetValue(AccessRestrictedMessageWidthSchemaName, out oldValue)))
		{		
            if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.AccessRestrictedMessageWidth", out AomAttribute defaultAttribute))
            {
			 	oldValue = Convert.ToInt32(defaultAttribute.Default);
		        applyingDefaultAsOldValue = true;				
			}
		}
		
		// The default flag tells PropertyArgs whether this old value came from the schema rather
		// than from an earlier assignment.
		PropertyArgs propertyArgs = new PropertyArgs(this, AccessRestrictedMessageWidthSchemaName, true, value,	oldValue, applyingDefaultAsOldValue);
					
        OnChanging(this, propertyArgs);
        m_attributes[AccessRestrictedMessageWidthSchemaName] = value;
		Manager transactionManager = this.TransactionManager;

        try
        {
			if (transactionManager != null)
			{
				transactionManager.BeginTransaction();
			}
			propertyArgs.Type = ValroTro.Aom.Events.Action.Modify;
			// OnChanged receives the same PropertyArgs that OnChanging saw, now with Type set to
			// Modify.
			OnChanged(this, propertyArgs);
			base.OnPropertyChanged(AccessRestrictedMessageWidthSchemaName);
				
			if (transactionManager != null)
			{
				transactionManager.Commit();
			}
		}
		catch (Exception exception)
		{
			if (exception is AomBusinessRuleViolationException)
			{
				if (transactionManager != null)
				{
					transactionManager.Undo();
				}
			}
			else
			{
				if (transactionManager != null)
				{
					transactionManager.Rollback();
				}
			}			
			throw exception;
		}		
	}
}
#endregion
#region ApplicationLimitsExceededMessageCaption.
///<summary>
///Gets or sets the caption bar text for the message shown by Application Manager when file storage limits (i.e., disks or profile folders) are exceeded.
///</summary>
[global::ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute()]
public string ApplicationLimitsExceededMessageCaption
{
    // The caption for exceeded limits is read from the stored entry, or else from the schema; a
    // stored null reads as an empty string.
    get
    {
        object val;
        if (m_attributes.TryGetValue(ApplicationLimitsExceededMessageCaptionSchemaName, out val))
        {
			return  Convert.ToString(val);
        }
        else
        {
			// The lookup key is "AM.MessageSettings.ApplicationLimitsExceededMessageCaption", so
			// the full attribute name must appear in the static schema for unset reads to work.
			if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.ApplicationLimitsExceededMessageCaption", out AomAttribute defaultAttribute))
			{
				return Convert.ToString(defaultAttribute.Default);
			}
			else
			{
				throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.ApplicationLimitsExceededMessageCaption' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
        }
    }
    // No checks precede the event sequence for this caption; every string, including null, is
    // accepted.
    set
    {
		object oldValue;
		bool applyingDefaultAsOldValue = false;		
		if (!(m_attributes.TryGetValue(ApplicationLimitsExceededMessageCaptionSchemaName, out oldValue)))
		{		
            if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.ApplicationLimitsExceededMessageCaption", out AomAttribute defaultAttribute))
            {
			 	oldValue = Convert.ToString(defaultAttribute.Default);
		        applyingDefaultAsOldValue = true;				
			}
		}
		
		PropertyArgs propertyArgs = new PropertyArgs(this, ApplicationLimitsExceededMessageCaptionSchemaName, true, value,	oldValue, applyingDefaultAsOldValue);
					
        OnChanging(this, propertyArgs);
        // Overwrites any previous caption in place, so there is only ever one entry per schema
        // name.
        m_attributes[ApplicationLimitsExceededMessageCaptionSchemaName] = value;
		Manager transactionManager = this.TransactionManager;

        try
        {
			if (transactionManager != null)
			{
				transactionManager.BeginTransaction();
			}
			propertyArgs.Type = ValroTro.Aom.Events.Action.Modify;
			OnChanged(this, propertyArgs);
			base.OnPropertyChanged(ApplicationLimitsExceededMessageCaptionSchemaName);
				
			if (transactionManager != null)
			{
				transactionManager.Commit();
			}
		}
		catch (Exception exception)
		{
			// A business rule violation leads to Undo, and anything else leads to Rollback, but
			// either way the exception leaves the setter.
			if (exception is AomBusinessRuleViolationException)
			{
				if (transactionManager != null)
				{
					transactionManager.Undo();
				}
			}
			else
			{
				if (transactionManager != null)
				{
					transactionManager.Rollback();
				}
			}			
			throw exception;
		}		
	}
}
#endregion
#region ApplicationLimitsExceededMessageBody.
///<summary>
///Gets or sets the text body for the message shown by Application Manager when file storage limits (i.e., disks or profile folders) are exceeded.
///</summary>
[global::ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute()]
public string ApplicationLimitsExceededMessageBody
{
    // Reads of the body never add a dictionary entry, so IsObjectNull-style emptiness is
    // unaffected by reading.
    get
    {
        object val;
        if (m_attributes.TryGetValue(ApplicationLimitsExceededMessageBodySchemaName, out val))
        {
			return  Convert.ToString(val);
        }
        else
        {
			if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.ApplicationLimitsExceededMessageBody", out AomAttribute defaultAttribute))
			{
				return Convert.ToString(defaultAttribute.Default);
			}
			else
			{
				// A schema missing this key makes every read of an unset body throw, not just the
				// first one.
				throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.ApplicationLimitsExceededMessageBody' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
        }
    }
    // Set the caption and body separately. Each assignment opens its own transaction when a
    // manager exists.
    set
    {
		object oldValue;
		bool applyingDefaultAsOldValue = false;		
		if (!(m_attributes.TryGetValue(ApplicationLimitsExceededMessageBodySchemaName, out oldValue)))
		{		
            if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.ApplicationLimitsExceededMessageBody", out AomAttribute defaultAttribute))
            {
			 	oldValue = Convert.ToString(defaultAttribute.Default);
		        applyingDefaultAsOldValue = true;				
			}
		}
		
		// Built from the new body, the old body or its default, and the default flag before
		// anything is stored.
		PropertyArgs propertyArgs = new PropertyArgs(this, ApplicationLimitsExceededMessageBodySchemaName, true, value,	oldValue, applyingDefaultAsOldValue);
					
        OnChanging(this, propertyArgs);
        m_attributes[ApplicationLimitsExceededMessageBodySchemaName] = value;
		Manager transactionManager = this.TransactionManager;

        try
        {
			if (transactionManager != null)
			{
				transactionManager.BeginTransaction();
			}
			propertyArgs.Type = ValroTro.Aom.Events.Action.Modify;
			OnChanged(this, propertyArgs);
			base.OnPropertyChanged(ApplicationLimitsExceededMessageBodySchemaName);
				
			if (transactionManager != null)
			{
				transactionManager.Commit();
			}
		}
		catch (Exception exception)
		{
			if (exception is AomBusinessRuleViolationException)
			{
				if (transactionManager != null)
				{
					// Undo applies only when a transaction manager is present; without one, the
					// rule violation is rethrown with nothing reverted here.
					transactionManager.Undo();
				}
			}
			else
			{
				if (transactionManager != null)
				{
					transactionManager.Rollback();
				}
			}			
			throw exception;
		}		
	}
}
#endregion
#region ApplicationLimitsExceededMessageHeight.
///<summary>
///Gets or sets the height (in pixels) of the message shown by Application Manager when file storage limits (i.e., disks or profile folders) are exceeded.
///</summary>
[global::ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute()]
public int ApplicationLimitsExceededMessageHeight
{
    // The height for the exceeded-limits message is converted with Convert.ToInt32 whether it
    // comes from the dictionary or the schema.
    get
    {
        object val;
        if (m_attributes.TryGetValue(ApplicationLimitsExceededMessageHeightSchemaName, out val))
        {
			return  Convert.ToInt32(val);
        }
        else
        {
			if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.ApplicationLimitsExceededMessageHeight", out AomAttribute defaultAttribute))
			{
				// A long default beyond the int range, for example 3000000000, throws
				// OverflowException here on every unset read.
				return Convert.ToInt32(defaultAttribute.Default);
			}
			else
			{
				throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.ApplicationLimitsExceededMessageHeight' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
        }
    }
    // This setter accepts any int; only WaitTime and ANACMessageDelayBetweenMessageBoxes apply
    // bounds in this class.
    set
    {
		object oldValue;
		bool applyingDefaultAsOldValue = false;		
		if (!(m_attributes.TryGetValue(ApplicationLimitsExceededMessageHeightSchemaName, out oldValue)))
		{		
            if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.ApplicationLimitsExceededMessageHeight", out AomAttribute defaultAttribute))
            {
			 	oldValue = Convert.ToInt32(defaultAttribute.Default);
		        applyingDefaultAsOldValue = true;				
			}
		}
		
		PropertyArgs propertyArgs = new PropertyArgs(this, ApplicationLimitsExceededMessageHeightSchemaName, true, value,	oldValue, applyingDefaultAsOldValue);
					
        OnChanging(this, propertyArgs);
        // After this store, reads return the new height even while the notifications below are
        // still running.
        m_attributes[ApplicationLimitsExceededMessageHeightSchemaName] = value;
		Manager transactionManager = this.TransactionManager;

        try
        {
			if (transactionManager != null)
			{
				transactionManager.BeginTransaction();
			}
			propertyArgs.Type = ValroTro.Aom.Events.Action.Modify;
			OnChanged(this, propertyArgs);
			base.OnPropertyChanged(ApplicationLimitsExceededMessageHeightSchemaName);
				
			if (transactionManager != null)
			{
				// Commit follows the two notifications, so the transaction is closed only after
				// every change callback has returned.
				transactionManager.Commit();
			}
		}
		catch (Exception exception)
		{
			if (exception is AomBusinessRuleViolationException)
			{
				if (transactionManager != null)
				{
					transactionManager.Undo();
				}
			}
			else
			{
				if (transactionManager != null)
				{
					transactionManager.Rollback();
				}
			}			
			throw exception;
		}		
	}
}
#endregion
#region ApplicationLimitsExceededMessageWidth.
///<summary>
///Gets or sets the width (in pixels) of the message shown by Application Manager when file storage limits (i.e., disks or profile folders) are exceeded.
///</summary>
[global::ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute()]
public int ApplicationLimitsExceededMessageWidth
{
    // The width is read under its own key, so setting the height never changes what this getter
    // returns.
    get
    {
        object val;
        if (m_attributes.TryGetValue(ApplicationLimitsExceededMessageWidthSchemaName, out val))
        {
			return  Convert.ToInt32(val);
        }
        else
        {
			if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.ApplicationLimitsExceededMessageWidth", out AomAttribute defaultAttribute))
			{
				return Convert.ToInt32(defaultAttribute.Default);
			}
			else
			{
				// The message names the full schema key that was looked up and not found.
				throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.ApplicationLimitsExceededMessageWidth' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
        }
    }
    // Assigning the value already stored still runs OnChanging, the store and a full transaction.
    set
    {
		object oldValue;
		bool applyingDefaultAsOldValue = false;		
		if (!(m_attributes.TryGetValue(ApplicationLimitsExceededMessageWidthSchemaName, out oldValue)))
		{		
            if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.ApplicationLimitsExceededMessageWidth", out AomAttribute defaultAttribute))
            {
			 	// On the first assignment the default width, converted to int, is reported as the
			 	// old value.
			 	oldValue = Convert.ToInt32(defaultAttribute.Default);
		        applyingDefaultAsOldValue = true;				
			}
		}
		
		PropertyArgs propertyArgs = new PropertyArgs(this, ApplicationLimitsExceededMessageWidthSchemaName, true, value,	oldValue, applyingDefaultAsOldValue);
					
        OnChanging(this, propertyArgs);
        m_attributes[ApplicationLimitsExceededMessageWidthSchemaName] = value;
		Manager transactionManager = this.TransactionManager;

        try
        {
			if (transactionManager != null)
			{
				transactionManager.BeginTransaction();
			}
			propertyArgs.Type = ValroTro.Aom.Events.Action.Modify;
			OnChanged(this, propertyArgs);
			// OnPropertyChanged is given the schema name, ApplicationLimitsExceededMessageWidth,
			// which equals the property name.
			base.OnPropertyChanged(ApplicationLimitsExceededMessageWidthSchemaName);
				
			if (transactionManager != null)
			{
				transactionManager.Commit();
			}
		}
		catch (Exception exception)
		{
			if (exception is AomBusinessRuleViolationException)
			{
				if (transactionManager != null)
				{
					transactionManager.Undo();
				}
			}
			else
			{
				if (transactionManager != null)
				{
					transactionManager.Rollback();
				}
			}			
			throw exception;
		}		
	}
}
#endregion
#region TimeLimitsWarningMessageCaption.
///<summary>
///Gets or sets the caption bar text for the message shown by Application Manager when time is expiring on an application or application group.
///</summary>
[global::ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute()]
public string TimeLimitsWarningMessageCaption
{
    // The warning caption for time limits has its own stored entry and its own schema default,
    // separate from the denied-message caption.
    get
    {
        object val;
        if (m_attributes.TryGetValue(TimeLimitsWarningMessageCaptionSchemaName, out val))
        {
			return  Convert.ToString(val);
        }
        else
        {
			// The default is fetched only when TryGetValue finds no stored caption; a stored empty
			// string is returned as is and the default is not consulted.
			if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.TimeLimitsWarningMessageCaption", out AomAttribute defaultAttribute))
			{
				return Convert.ToString(defaultAttribute.Default);
			}
			else
			{
				throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.TimeLimitsWarningMessageCaption' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
        }
    }
    // Setting runs OnChanging with the old caption before storing the new one.
    set
    {
		object oldValue;
		bool applyingDefaultAsOldValue = false;		
		if (!(m_attributes.TryGetValue(TimeLimitsWarningMessageCaptionSchemaName, out oldValue)))
		{		
            if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.TimeLimitsWarningMessageCaption", out AomAttribute defaultAttribute))
            {
			 	oldValue = Convert.ToString(defaultAttribute.Default);
		        applyingDefaultAsOldValue = true;				
			}
		}
		
		PropertyArgs propertyArgs = new PropertyArgs(this, TimeLimitsWarningMessageCaptionSchemaName, true, value,	oldValue, applyingDefaultAsOldValue);
					
        OnChanging(this, propertyArgs);
        // From here on, reads return the new caption regardless of the schema default.
        m_attributes[TimeLimitsWarningMessageCaptionSchemaName] = value;
		Manager transactionManager = this.TransactionManager;

        try
        {
			if (transactionManager != null)
			{
				transactionManager.BeginTransaction();
			}
			propertyArgs.Type = ValroTro.Aom.Events.Action.Modify;
			OnChanged(this, propertyArgs);
			base.OnPropertyChanged(TimeLimitsWarningMessageCaptionSchemaName);
				
			if (transactionManager != null)
			{
				transactionManager.Commit();
			}
		}
		catch (Exception exception)
		{
			// Exceptions thrown by OnChanged or OnPropertyChanged are classified here; only the
			// rule-violation type is undone rather than rolled back.
			if (exception is AomBusinessRuleViolationException)
			{
				if (transactionManager != null)
				{
					transactionManager.Undo();
				}
			}
			else
			{
				if (transactionManager != null)
				{
					transactionManager.Rollback();
				}
			}			
			throw exception;
		}		
	}
}
#endregion
#region TimeLimitsWarningMessageBody.
///<summary>
///Gets or sets the text body for the message shown by Application Manager when time is expiring on an application. where a time limit is being reached by multiple applications within a group (see ApplicationBehaviorTimeLimitsWarningMessageBody), the whole group is terminated, rather than individual applications.
///</summary>
[global::ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute()]
public string TimeLimitsWarningMessageBody
{
    // The body is read through the same stored-or-default lookup as the caption.
    get
    {
        object val;
        if (m_attributes.TryGetValue(TimeLimitsWarningMessageBodySchemaName, out val))
        {
			// Convert.ToString of a stored non-string object, such as a number, yields its text
			// form rather than throwing.
			return  Convert.ToString(val);
        }
        else
        {
			if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.TimeLimitsWarningMessageBody", out AomAttribute defaultAttribute))
			{
				return Convert.ToString(defaultAttribute.Default);
			}
			else
			{
				throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.TimeLimitsWarningMessageBody' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
        }
    }
    // The body is accepted without validation, then stored and announced inside the optional
    // transaction.
    set
    {
		object oldValue;
		bool applyingDefaultAsOldValue = false;		
		if (!(m_attributes.TryGetValue(TimeLimitsWarningMessageBodySchemaName, out oldValue)))
		{		
            if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.TimeLimitsWarningMessageBody", out AomAttribute defaultAttribute))
            {
			 	oldValue = Convert.ToString(defaultAttribute.Default);
		        applyingDefaultAsOldValue = true;				
			}
		}
		
		// When nothing was stored and the schema has no default, PropertyArgs receives null as the
		// old body with the flag false.
		PropertyArgs propertyArgs = new PropertyArgs(this, TimeLimitsWarningMessageBodySchemaName, true, value,	oldValue, applyingDefaultAsOldValue);
					
        OnChanging(this, propertyArgs);
        m_attributes[TimeLimitsWarningMessageBodySchemaName] = value;
		Manager transactionManager = this.TransactionManager;

        try
        {
			if (transactionManager != null)
			{
				transactionManager.BeginTransaction();
			}
			propertyArgs.Type = ValroTro.Aom.Events.Action.Modify;
			OnChanged(this, propertyArgs);
			base.OnPropertyChanged(TimeLimitsWarningMessageBodySchemaName);
				
			if (transactionManager != null)
			{
				transactionManager.Commit();
			}
		}
		catch (Exception exception)
		{
			if (exception is AomBusinessRuleViolationException)
			{
				if (transactionManager != null)
				{
					// Undo is called only for AomBusinessRuleViolationException and its
					// subclasses; the exception is then rethrown unchanged.
					transactionManager.Undo();
				}
			}
			else
			{
				if (transactionManager != null)
				{
					transactionManager.Rollback();
				}
			}			
			throw exception;
		}		
	}
}
#endregion
#region TimeLimitsWarningMessageHeight.
///<summary>
///Gets or sets the height (in pixels) of the message shown by Application Manager when time is expiring on an application or application group.
///</summary>
[global::ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute()]
public int TimeLimitsWarningMessageHeight
{
    // The warning-message height is read as an int, and a stored null gives 0.
    get
    {
        object val;
        if (m_attributes.TryGetValue(TimeLimitsWarningMessageHeightSchemaName, out val))
        {
			return  Convert.ToInt32(val);
        }
        else
        {
			if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.TimeLimitsWarningMessageHeight", out AomAttribute defaultAttribute))
			{
				// A default that is not numeric text makes Convert.ToInt32 throw FormatException
				// on unset reads.
				return Convert.ToInt32(defaultAttribute.Default);
			}
			else
			{
				throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.TimeLimitsWarningMessageHeight' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
        }
    }
    // No minimum or maximum is enforced; callers must keep the value sensible themselves.
    set
    {
		object oldValue;
		bool applyingDefaultAsOldValue = false;		
		if (!(m_attributes.TryGetValue(TimeLimitsWarningMessageHeightSchemaName, out oldValue)))
		{		
            if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.TimeLimitsWarningMessageHeight", out AomAttribute defaultAttribute))
            {
			 	oldValue = Convert.ToInt32(defaultAttribute.Default);
		        applyingDefaultAsOldValue = true;				
			}
		}
		
		PropertyArgs propertyArgs = new PropertyArgs(this, TimeLimitsWarningMessageHeightSchemaName, true, value,	oldValue, applyingDefaultAsOldValue);
					
        OnChanging(this, propertyArgs);
        // Replaces any stored height; the key remains in the dictionary afterwards, so defaults
        // are no longer used.
        m_attributes[TimeLimitsWarningMessageHeightSchemaName] = value;
		Manager transactionManager = this.TransactionManager;

        try
        {
			if (transactionManager != null)
			{
				transactionManager.BeginTransaction();
			}
			propertyArgs.Type = ValroTro.Aom.Events.Action.Modify;
			OnChanged(this, propertyArgs);
			base.OnPropertyChanged(TimeLimitsWarningMessageHeightSchemaName);
				
			if (transactionManager != null)
			{
				// Commit happens only after both notifications succeed.
				transactionManager.Commit();
			}
		}
		catch (Exception exception)
		{
			if (exception is AomBusinessRuleViolationException)
			{
				if (transactionManager != null)
				{
					transactionManager.Undo();
				}
			}
			else
			{
				if (transactionManager != null)
				{
					transactionManager.Rollback();
				}
			}			
			throw exception;
		}		
	}
}
#endregion
#region TimeLimitsWarningMessageWidth.
///<summary>
///Gets or sets the width (in pixels) of the message shown by Application Manager when time is expiring on an application or application group.
///</summary>
[global::ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute()]
public int TimeLimitsWarningMessageWidth
{
    // The warning-message width uses its own key; height and width can be set in either order.
    get
    {
        object val;
        if (m_attributes.TryGetValue(TimeLimitsWarningMessageWidthSchemaName, out val))
        {
			return  Convert.ToInt32(val);
        }
        else
        {
			if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.TimeLimitsWarningMessageWidth", out AomAttribute defaultAttribute))
			{
				return Convert.ToInt32(defaultAttribute.Default);
			}
			else
			{
				// Thrown only if neither a stored width nor a schema default exists for this key.
				throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.TimeLimitsWarningMessageWidth' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
        }
    }
    // The setter builds PropertyArgs and calls OnChanging before touching the dictionary.
    set
    {
		object oldValue;
		bool applyingDefaultAsOldValue = false;		
		if (!(m_attributes.TryGetValue(TimeLimitsWarningMessageWidthSchemaName, out oldValue)))
		{		
            if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.TimeLimitsWarningMessageWidth", out AomAttribute defaultAttribute))
            {
			 	// The default width becomes the old value only on the first assignment; afterwards
			 	// the stored entry is used unconverted.
			 	oldValue = Convert.ToInt32(defaultAttribute.Default);
		        applyingDefaultAsOldValue = true;				
			}
		}
		
		PropertyArgs propertyArgs = new PropertyArgs(this, TimeLimitsWarningMessageWidthSchemaName, true, value,	oldValue, applyingDefaultAsOldValue);
					
        OnChanging(this, propertyArgs);
        m_attributes[TimeLimitsWarningMessageWidthSchemaName] = value;
		Manager transactionManager = this.TransactionManager;

        try
        {
			if (transactionManager != null)
			{
				transactionManager.BeginTransaction();
			}
			propertyArgs.Type = ValroTro.Aom.Events.Action.Modify;
			// OnChanged runs after the store and after BeginTransaction, with Type already set to
			// Modify.
			OnChanged(this, propertyArgs);
			base.OnPropertyChanged(TimeLimitsWarningMessageWidthSchemaName);
				
			if (transactionManager != null)
			{
				transactionManager.Commit();
			}
		}
		catch (Exception exception)
		{
			if (exception is AomBusinessRuleViolationException)
			{
				if (transactionManager != null)
				{
					transactionManager.Undo();
				}
			}
			else
			{
				if (transactionManager != null)
				{
					transactionManager.Rollback();
				}
			}			
			throw exception;
		}		
	}
}
#endregion
#region TimeLimitsDeniedMessageCaption.
///<summary>
///Gets or sets the caption bar text for the message shown by Application Manager when an application has been terminated because its allowed time has expired.
///</summary>
[global::ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute()]
public string TimeLimitsDeniedMessageCaption
{
    // The denied-message caption is read from its own entry, else from the
    // "AM.MessageSettings.TimeLimitsDeniedMessageCaption" default.
    get
    {
        object val;
        if (m_attributes.TryGetValue(TimeLimitsDeniedMessageCaptionSchemaName, out val))
        {
			return  Convert.ToString(val);
        }
        else
        {
			// If the schema lacks this key, reads of an unset caption fail, but setting still
			// works, because the setter tolerates a missing default.
			if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.TimeLimitsDeniedMessageCaption", out AomAttribute defaultAttribute))
			{
				return Convert.ToString(defaultAttribute.Default);
			}
			else
			{
				throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.TimeLimitsDeniedMessageCaption' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
        }
    }
    // The setter never throws for a missing schema default; it just reports a null old value.
    set
    {
		object oldValue;
		bool applyingDefaultAsOldValue = false;		
		if (!(m_attributes.TryGetValue(TimeLimitsDeniedMessageCaptionSchemaName, out oldValue)))
		{		
            if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.TimeLimitsDeniedMessageCaption", out AomAttribute defaultAttribute))
            {
			 	oldValue = Convert.ToString(defaultAttribute.Default);
		        applyingDefaultAsOldValue = true;				
			}
		}
		
		PropertyArgs propertyArgs = new PropertyArgs(this, TimeLimitsDeniedMessageCaptionSchemaName, true, value,	oldValue, applyingDefaultAsOldValue);
					
        OnChanging(this, propertyArgs);
        // Stored before the transaction opens; whether a failure later reverts it depends on the
        // manager's Undo or Rollback.
        m_attributes[TimeLimitsDeniedMessageCaptionSchemaName] = value;
		Manager transactionManager = this.TransactionManager;

        try
        {
			if (transactionManager != null)
			{
				transactionManager.BeginTransaction();
			}
			propertyArgs.Type = ValroTro.Aom.Events.Action.Modify;
			OnChanged(this, propertyArgs);
			base.OnPropertyChanged(TimeLimitsDeniedMessageCaptionSchemaName);
				
			if (transactionManager != null)
			{
				transactionManager.Commit();
			}
		}
		catch (Exception exception)
		{
			// Splits failures into rule violations, which are undone, and everything else, which
			// is rolled back, before rethrowing.
			if (exception is AomBusinessRuleViolationException)
			{
				if (transactionManager != null)
				{
					transactionManager.Undo();
				}
			}
			else
			{
				if (transactionManager != null)
				{
					transactionManager.Rollback();
				}
			}			
			throw exception;
		}		
	}
}
#endregion
#region TimeLimitsDeniedMessageBody.
///<summary>
///Gets or sets the text body for the message shown by Application Manager when an application has been terminated because its allowed time has expired.where a time limit is being reached by multiple applications within a group (see ApplicationBehaviorTimeLimitsDeniedMessageBody), the whole group is terminated, rather than individual applications.
///</summary>
[global::ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute()]
public string TimeLimitsDeniedMessageBody
{
    // The denied-message body follows the caption's lookup order and conversion.
    get
    {
        object val;
        if (m_attributes.TryGetValue(TimeLimitsDeniedMessageBodySchemaName, out val))
        {
			// A stored null body reads as an empty string, because Convert.ToString maps a null
			// object to an empty string.
			return  Convert.ToString(val);
        }
        else
        {
			if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.TimeLimitsDeniedMessageBody", out AomAttribute defaultAttribute))
			{
				return Convert.ToString(defaultAttribute.Default);
			}
			else
			{
				throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.TimeLimitsDeniedMessageBody' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
        }
    }
    // Any string is accepted, then announced through OnChanging, OnChanged and OnPropertyChanged.
    set
    {
		object oldValue;
		bool applyingDefaultAsOldValue = false;		
		if (!(m_attributes.TryGetValue(TimeLimitsDeniedMessageBodySchemaName, out oldValue)))
		{		
            if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.TimeLimitsDeniedMessageBody", out AomAttribute defaultAttribute))
            {
			 	oldValue = Convert.ToString(defaultAttribute.Default);
		        applyingDefaultAsOldValue = true;				
			}
		}
		
		// PropertyArgs carries the new body and the old body, or the default, before the store.
		PropertyArgs propertyArgs = new PropertyArgs(this, TimeLimitsDeniedMessageBodySchemaName, true, value,	oldValue, applyingDefaultAsOldValue);
					
        OnChanging(this, propertyArgs);
        m_attributes[TimeLimitsDeniedMessageBodySchemaName] = value;
		Manager transactionManager = this.TransactionManager;

        try
        {
			if (transactionManager != null)
			{
				transactionManager.BeginTransaction();
			}
			propertyArgs.Type = ValroTro.Aom.Events.Action.Modify;
			OnChanged(this, propertyArgs);
			base.OnPropertyChanged(TimeLimitsDeniedMessageBodySchemaName);
				
			if (transactionManager != null)
			{
				transactionManager.Commit();
			}
		}
		catch (Exception exception)
		{
			if (exception is AomBusinessRuleViolationException)
			{
				if (transactionManager != null)
				{
					// With a manager present, a rule violation from the notifications is undone
					// here before the rethrow.
					transactionManager.Undo();
				}
			}
			else
			{
				if (transactionManager != null)
				{
					transactionManager.Rollback();
				}
			}			
			throw exception;
		}		
	}
}
#endregion
#region TimeLimitsDeniedMessageHeight.
///<summary>
///Gets or sets the height (in pixels) of the message shown by Application Manager when an application has been terminated because its allowed time has expired.
///</summary>
[global::ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute()]
public int TimeLimitsDeniedMessageHeight
{
    // The denied-message height is read through Convert.ToInt32 from the stored entry or from the
    // schema default.
    get
    {
        object val;
        if (m_attributes.TryGetValue(TimeLimitsDeniedMessageHeightSchemaName, out val))
        {
			return  Convert.ToInt32(val);
        }
        else
        {
			if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.TimeLimitsDeniedMessageHeight", out AomAttribute defaultAttribute))
			{
				// The converted default is returned without being written back, so
				// IsObjectNull-style checks and serialization of attributes are unaffected by
				// reads.
				return Convert.ToInt32(defaultAttribute.Default);
			}
			else
			{
				throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.TimeLimitsDeniedMessageHeight' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
        }
    }
    // Any int is accepted, with no pixel bounds applied here.
    set
    {
		object oldValue;
		bool applyingDefaultAsOldValue = false;		
		if (!(m_attributes.TryGetValue(TimeLimitsDeniedMessageHeightSchemaName, out oldValue)))
		{		
            if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.TimeLimitsDeniedMessageHeight", out AomAttribute defaultAttribute))
            {
			 	oldValue = Convert.ToInt32(defaultAttribute.Default);
		        applyingDefaultAsOldValue = true;				
			}
		}
		
		PropertyArgs propertyArgs = new PropertyArgs(this, TimeLimitsDeniedMessageHeightSchemaName, true, value,	oldValue, applyingDefaultAsOldValue);
					
        OnChanging(this, propertyArgs);
        // Writes the new height; later reads skip the default lookup.
        m_attributes[TimeLimitsDeniedMessageHeightSchemaName] = value;
		Manager transactionManager = this.TransactionManager;

        try
        {
			if (transactionManager != null)
			{
				transactionManager.BeginTransaction();
			}
			propertyArgs.Type = ValroTro.Aom.Events.Action.Modify;
			OnChanged(this, propertyArgs);
			base.OnPropertyChanged(TimeLimitsDeniedMessageHeightSchemaName);
				
			if (transactionManager != null)
			{
				// Commit closes a transaction begun above; if no manager exists, this step is
				// skipped along with BeginTransaction.
				transactionManager.Commit();
			}
		}
		catch (Exception exception)
		{
			if (exception is AomBusinessRuleViolationException)
			{
				if (transactionManager != null)
				{
					transactionManager.Undo();
				}
			}
			else
			{
				if (transactionManager != null)
				{
					transactionManager.Rollback();
				}
			}			
			throw exception;
		}		
	}
}
#endregion
#region TimeLimitsDeniedMessageWidth.
///<summary>
///Gets or sets the width (in pixels) of the message shown by Application Manager when an application has been terminated because its allowed time has expired.
///</summary>
[global::ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute()]
public int TimeLimitsDeniedMessageWidth
{
    // The denied-message width is read under its own key, independent of the height.
    get
    {
        object val;
        if (m_attributes.TryGetValue(TimeLimitsDeniedMessageWidthSchemaName, out val))
        {
			return  Convert.ToInt32(val);
        }
        else
        {
			if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.TimeLimitsDeniedMessageWidth", out AomAttribute defaultAttribute))
			{
				return Convert.ToInt32(defaultAttribute.Default);
			}
			else
			{
				// This error appears only for an unset width whose key is absent from the static
				// schema.
				throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.TimeLimitsDeniedMessageWidth' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
        }
    }
    // The setter performs no comparison with the current width; identical values still raise
    // events.
    set
    {
		object oldValue;
		bool applyingDefaultAsOldValue = false;		
		if (!(m_attributes.TryGetValue(TimeLimitsDeniedMessageWidthSchemaName, out oldValue)))
		{		
            if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.TimeLimitsDeniedMessageWidth", out AomAttribute defaultAttribute))
            {
			 	// The default, converted to int, serves as the old value only if no width was
			 	// stored yet.
			 	oldValue = Convert.ToInt32(defaultAttribute.Default);
		        applyingDefaultAsOldValue = true;				
			}
		}
		
		PropertyArgs propertyArgs = new PropertyArgs(this, TimeLimitsDeniedMessageWidthSchemaName, true, value,	oldValue, applyingDefaultAsOldValue);
					
        OnChanging(this, propertyArgs);
        m_attributes[TimeLimitsDeniedMessageWidthSchemaName] = value;
		Manager transactionManager = this.TransactionManager;

        try
        {
			if (transactionManager != null)
			{
				transactionManager.BeginTransaction();
			}
			propertyArgs.Type = ValroTro.Aom.Events.Action.Modify;
			// OnChanged sees PropertyArgs with Type Modify and the width already stored.
			OnChanged(this, propertyArgs);
			base.OnPropertyChanged(TimeLimitsDeniedMessageWidthSchemaName);
				
			if (transactionManager != null)
			{
				transactionManager.Commit();
			}
		}
		catch (Exception exception)
		{
			if (exception is AomBusinessRuleViolationException)
			{
				if (transactionManager != null)
				{
					transactionManager.Undo();
				}
			}
			else
			{
				if (transactionManager != null)
				{
					transactionManager.Rollback();
				}
			}			
			throw exception;
		}		
	}
}
#endregion
#region SelfAuthorizationMessageCaption.
///<summary>
///Gets or sets the caption bar text for the message shown by Application Manager when Self Authorization is triggered.
///</summary>
[global::ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute()]
public string SelfAuthorizationMessageCaption
{
    // The self-authorization caption is read from the instance first and falls back to the schema
    // default.
    get
    {
        object val;
        if (m_attributes.TryGetValue(SelfAuthorizationMessageCaptionSchemaName, out val))
        {
			return  Convert.ToString(val);
        }
        else
        {
			// The lookup key is the class schema name plus ".SelfAuthorizationMessageCaption".
			if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.SelfAuthorizationMessageCaption", out AomAttribute defaultAttribute))
			{
				return Convert.ToString(defaultAttribute.Default);
			}
			else
			{
				throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.SelfAuthorizationMessageCaption' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
        }
    }
    // Assignment follows the standard order: old value, OnChanging, store, then transactional
    // notifications.
    set
    {
		object oldValue;
		bool applyingDefaultAsOldValue = false;		
		if (!(m_attributes.TryGetValue(SelfAuthorizationMessageCaptionSchemaName, out oldValue)))
		{		
            if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.SelfAuthorizationMessageCaption", out AomAttribute defaultAttribute))
            {
			 	oldValue = Convert.ToString(defaultAttribute.Default);
		        applyingDefaultAsOldValue = true;				
			}
		}
		
		PropertyArgs propertyArgs = new PropertyArgs(this, SelfAuthorizationMessageCaptionSchemaName, true, value,	oldValue, applyingDefaultAsOldValue);
					
        OnChanging(this, propertyArgs);
        // After this store, the caption no longer tracks the schema default.
        m_attributes[SelfAuthorizationMessageCaptionSchemaName] = value;
		Manager transactionManager = this.TransactionManager;

        try
        {
			if (transactionManager != null)
			{
				transactionManager.BeginTransaction();
			}
			propertyArgs.Type = ValroTro.Aom.Events.Action.Modify;
			OnChanged(this, propertyArgs);
			base.OnPropertyChanged(SelfAuthorizationMessageCaptionSchemaName);
				
			if (transactionManager != null)
			{
				transactionManager.Commit();
			}
		}
		catch (Exception exception)
		{
			// A rule violation raised in the notifications is undone; other failures are rolled
			// back.
			if (exception is AomBusinessRuleViolationException)
			{
				if (transactionManager != null)
				{
					transactionManager.Undo();
				}
			}
			else
			{
				if (transactionManager != null)
				{
					transactionManager.Rollback();
				}
			}			
			throw exception;
		}		
	}
}
#endregion
#region SelfAuthorizationMessageBody.
///<summary>
///Gets or sets the text body for the message shown by Application Manager when Self Authorization is triggered.
///</summary>
[global::ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute()]
public string SelfAuthorizationMessageBody
{
    // The self-authorization body is read like the caption, under its own key.
    get
    {
        object val;
        if (m_attributes.TryGetValue(SelfAuthorizationMessageBodySchemaName, out val))
        {
			// Convert.ToString returns an empty string for a stored null, so callers never receive
			// null from this getter when an entry exists.
			return  Convert.ToString(val);
        }
        else
        {
			if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.SelfAuthorizationMessageBody", out AomAttribute defaultAttribute))
			{
				return Convert.ToString(defaultAttribute.Default);
			}
			else
			{
				throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.SelfAuthorizationMessageBody' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
        }
    }
    // The body is accepted without validation.
    set
    {
		object oldValue;
		bool applyingDefaultAsOldValue = false;		
		if (!(m_attributes.TryGetValue(SelfAuthorizationMessageBodySchemaName, out oldValue)))
		{		
            if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.SelfAuthorizationMessageBody", out AomAttribute defaultAttribute))
            {
			 	oldValue = Convert.ToString(defaultAttribute.Default);
		        applyingDefaultAsOldValue = true;				
			}
		}
		
		// Old and new bodies plus the default flag are packed into PropertyArgs before OnChanging.
		PropertyArgs propertyArgs = new PropertyArgs(this, SelfAuthorizationMessageBodySchemaName, true, value,	oldValue, applyingDefaultAsOldValue);
					
        OnChanging(this, propertyArgs);
        m_attributes[SelfAuthorizationMessageBodySchemaName] = value;
		Manager transactionManager = this.TransactionManager;

        try
        {
			if (transactionManager != null)
			{
				transactionManager.BeginTransaction();
			}
			propertyArgs.Type = ValroTro.Aom.Events.Action.Modify;
			OnChanged(this, propertyArgs);
			base.OnPropertyChanged(SelfAuthorizationMessageBodySchemaName);
				
			if (transactionManager != null)
			{
				transactionManager.Commit();
			}
		}
		catch (Exception exception)
		{
			if (exception is AomBusinessRuleViolationException)
			{
				if (transactionManager != null)
				{
					// Undo runs only with a manager; the exception is rethrown either way.
					transactionManager.Undo();
				}
			}
			else
			{
				if (transactionManager != null)
				{
					transactionManager.Rollback();
				}
			}			
			throw exception;
		}		
	}
}
#endregion
#region SelfAuthorizationMessageHeight.
///<summary>
///Gets or sets the height (in pixels) of the message shown by Application Manager when Self Authorization is triggered.
///</summary>
[global::ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute()]
public int SelfAuthorizationMessageHeight
{
    // The self-authorization height is an int converted from the stored object or the default.
    get
    {
        object val;
        if (m_attributes.TryGetValue(SelfAuthorizationMessageHeightSchemaName, out val))
        {
			return  Convert.ToInt32(val);
        }
        else
        {
			if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.SelfAuthorizationMessageHeight", out AomAttribute defaultAttribute))
			{
				// A default stored as a double is rounded by Convert.ToInt32 to the nearest even
				// integer when it lies exactly halfway.
				return Convert.ToInt32(defaultAttribute.Default);
			}
			else
			{
				throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.SelfAuthorizationMessageHeight' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
        }
    }
    // No bounds are applied to this height.
    set
    {
		object oldValue;
		bool applyingDefaultAsOldValue = false;		
		if (!(m_attributes.TryGetValue(SelfAuthorizationMessageHeightSchemaName, out oldValue)))
		{		
            if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.SelfAuthorizationMessageHeight", out AomAttribute defaultAttribute))
            {
			 	oldValue = Convert.ToInt32(defaultAttribute.Default);
		        applyingDefaultAsOldValue = true;				
			}
		}
		
		PropertyArgs propertyArgs = new PropertyArgs(this, SelfAuthorizationMessageHeightSchemaName, true, value,	oldValue, applyingDefaultAsOldValue);
					
        OnChanging(this, propertyArgs);
        // Overwrites the stored height; the key then persists in m_attributes.
        m_attributes[SelfAuthorizationMessageHeightSchemaName] = value;
		Manager transactionManager = this.TransactionManager;

        try
        {
			if (transactionManager != null)
			{
				transactionManager.BeginTransaction();
			}
			propertyArgs.Type = ValroTro.Aom.Events.Action.Modify;
			OnChanged(this, propertyArgs);
			base.OnPropertyChanged(SelfAuthorizationMessageHeightSchemaName);
				
			if (transactionManager != null)
			{
				// Commit follows both notifications; a throw from either skips it.
				transactionManager.Commit();
			}
		}
		catch (Exception exception)
		{
			if (exception is AomBusinessRuleViolationException)
			{
				if (transactionManager != null)
				{
					transactionManager.Undo();
				}
			}
			else
			{
				if (transactionManager != null)
				{
					transactionManager.Rollback();
				}
			}			
			throw exception;
		}		
	}
}
#endregion
#region SelfAuthorizationMessageWidth.
///<summary>
///Gets or sets the width (in pixels) of the message shown by Application Manager when Self Authorization is triggered.
///</summary>
[global::ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute()]
public int SelfAuthorizationMessageWidth
{
    // The self-authorization width is read under its own schema name.
    get
    {
        object val;
        if (m_attributes.TryGetValue(SelfAuthorizationMessageWidthSchemaName, out val))
        {
			return  Convert.ToInt32(val);
        }
        else
        {
			if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.SelfAuthorizationMessageWidth", out AomAttribute defaultAttribute))
			{
				return Convert.ToInt32(defaultAttribute.Default);
			}
			else
			{
				// Thrown only when the width is unset and the schema lacks
				// "AM.MessageSettings.SelfAuthorizationMessageWidth".
				throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.SelfAuthorizationMessageWidth' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
        }
    }
    // Any int is accepted and announced.
    set
    {
		object oldValue;
		bool applyingDefaultAsOldValue = false;		
		if (!(m_attributes.TryGetValue(SelfAuthorizationMessageWidthSchemaName, out oldValue)))
		{		
            if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.SelfAuthorizationMessageWidth", out AomAttribute defaultAttribute))
            {
			 	// On a first assignment, the converted default is reported as the old value.
			 	oldValue = Convert.ToInt32(defaultAttribute.Default);
		        applyingDefaultAsOldValue = true;				
			}
		}
		
		PropertyArgs propertyArgs = new PropertyArgs(this, SelfAuthorizationMessageWidthSchemaName, true, value,	oldValue, applyingDefaultAsOldValue);
					
        OnChanging(this, propertyArgs);
        m_attributes[SelfAuthorizationMessageWidthSchemaName] = value;
		Manager transactionManager = this.TransactionManager;

        try
        {
			if (transactionManager != null)
			{
				transactionManager.BeginTransaction();
			}
			propertyArgs.Type = ValroTro.Aom.Events.Action.Modify;
			// OnChanged runs with the new width already in the dictionary.
			OnChanged(this, propertyArgs);
			base.OnPropertyChanged(SelfAuthorizationMessageWidthSchemaName);
				
			if (transactionManager != null)
			{
				transactionManager.Commit();
			}
		}
		catch (Exception exception)
		{
			if (exception is AomBusinessRuleViolationException)
			{
				if (transactionManager != null)
				{
					transactionManager.Undo();
				}
			}
			else
			{
				if (transactionManager != null)
				{
					transactionManager.Rollback();
				}
			}			
			throw exception;
		}		
	}
}
#endregion
#region SelfAuthorizationResponseCaption.
///<summary>
///Gets or sets the caption bar text for the message shown by Application Manager after Self Authorization is successfully completed.
///</summary>
[global::ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute()]
public string SelfAuthorizationResponseCaption
{
    // The response caption is separate from the self-authorization message caption; each has its
    // own key and default.
    get
    {
        object val;
        if (m_attributes.TryGetValue(SelfAuthorizationResponseCaptionSchemaName, out val))
        {
			return  Convert.ToString(val);
        }
        else
        {
			// The default for the response caption comes from
			// "AM.MessageSettings.SelfAuthorizationResponseCaption".
			if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.SelfAuthorizationResponseCaption", out AomAttribute defaultAttribute))
			{
				return Convert.ToString(defaultAttribute.Default);
			}
			else
			{
				throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.SelfAuthorizationResponseCaption' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
        }
    }
    // The setter accepts any string and raises the change sequence.
    set
    {
		object oldValue;
		bool applyingDefaultAsOldValue = false;		
		if (!(m_attributes.TryGetValue(SelfAuthorizationResponseCaptionSchemaName, out oldValue)))
		{		
            if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.SelfAuthorizationResponseCaption", out AomAttribute defaultAttribute))
            {
			 	oldValue = Convert.ToString(defaultAttribute.Default);
		        applyingDefaultAsOldValue = true;				
			}
		}
		
		PropertyArgs propertyArgs = new PropertyArgs(this, SelfAuthorizationResponseCaptionSchemaName, true, value,	oldValue, applyingDefaultAsOldValue);
					
        OnChanging(this, propertyArgs);
        // The stored caption replaces the default for all later reads.
        m_attributes[SelfAuthorizationResponseCaptionSchemaName] = value;
		Manager transactionManager = this.TransactionManager;

        try
        {
			if (transactionManager != null)
			{
				transactionManager.BeginTransaction();
			}
			propertyArgs.Type = ValroTro.Aom.Events.Action.Modify;
			OnChanged(this, propertyArgs);
			base.OnPropertyChanged(SelfAuthorizationResponseCaptionSchemaName);
				
			if (transactionManager != null)
			{
				transactionManager.Commit();
			}
		}
		catch (Exception exception)
		{
			// Failures in the notifications are routed to Undo or Rollback by exception type.
			if (exception is AomBusinessRuleViolationException)
			{
				if (transactionManager != null)
				{
					transactionManager.Undo();
				}
			}
			else
			{
				if (transactionManager != null)
				{
					transactionManager.Rollback();
				}
			}			
			throw exception;
		}		
	}
}
#endregion
#region SelfAuthorizationResponseBody.
///<summary>
///Gets or sets the text body for the message shown by Application Manager after Self Authorization is successfully completed.
///</summary>
[global::ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute()]
public string SelfAuthorizationResponseBody
{
    // The response body uses the same lookup as the response caption.
    get
    {
        object val;
        if (m_attributes.TryGetValue(SelfAuthorizationResponseBodySchemaName, out val))
        {
			// A stored null reads back as an empty string, not as the schema default.
			return  Convert.ToString(val);
        }
        else
        {
			if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.SelfAuthorizationResponseBody", out AomAttribute defaultAttribute))
			{
				return Convert.ToString(defaultAttribute.Default);
			}
			else
			{
				throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.SelfAuthorizationResponseBody' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
        }
    }
    // No validation; the body goes straight into the event sequence.
    set
    {
		object oldValue;
		bool applyingDefaultAsOldValue = false;		
		if (!(m_attributes.TryGetValue(SelfAuthorizationResponseBodySchemaName, out oldValue)))
		{		
            if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.SelfAuthorizationResponseBody", out AomAttribute defaultAttribute))
            {
			 	oldValue = Convert.ToString(defaultAttribute.Default);
		        applyingDefaultAsOldValue = true;				
			}
		}
		
		// PropertyArgs is built before the store, so OnChanging sees both old and new bodies.
		PropertyArgs propertyArgs = new PropertyArgs(this, SelfAuthorizationResponseBodySchemaName, true, value,	oldValue, applyingDefaultAsOldValue);
					
        OnChanging(this, propertyArgs);
        m_attributes[SelfAuthorizationResponseBodySchemaName] = value;
		Manager transactionManager = this.TransactionManager;

        try
        {
			if (transactionManager != null)
			{
				transactionManager.BeginTransaction();
			}
			propertyArgs.Type = ValroTro.Aom.Events.Action.Modify;
			OnChanged(this, propertyArgs);
			base.OnPropertyChanged(SelfAuthorizationResponseBodySchemaName);
				
			if (transactionManager != null)
			{
				transactionManager.Commit();
			}
		}
		catch (Exception exception)
		{
			if (exception is AomBusinessRuleViolationException)
			{
				if (transactionManager != null)
				{
					// With a manager, a rule violation is undone here; the exception still
					// propagates.
					transactionManager.Undo();
				}
			}
			else
			{
				if (transactionManager != null)
				{
					transactionManager.Rollback();
				}
			}			
			throw exception;
		}		
	}
}
#endregion
#region SelfAuthorizationResponseHeight.
///<summary>
///Gets or sets the height (in pixels) of the message shown by Application Manager after Self Authorization is successfully completed.
///</summary>
[global::ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute()]
public int SelfAuthorizationResponseHeight
{
    // The response height is converted from the stored object or from the schema default.
    get
    {
        object val;
        if (m_attributes.TryGetValue(SelfAuthorizationResponseHeightSchemaName, out val))
        {
			return  Convert.ToInt32(val);
        }
        else
        {
			if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.SelfAuthorizationResponseHeight", out AomAttribute defaultAttribute))
			{
				// A non-numeric default throws FormatException on unset reads.
				return Convert.ToInt32(defaultAttribute.Default);
			}
			else
			{
				throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.SelfAuthorizationResponseHeight' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
        }
    }
    // No bounds are checked for this height.
    set
    {
		object oldValue;
		bool applyingDefaultAsOldValue = false;		
		if (!(m_attributes.TryGetValue(SelfAuthorizationResponseHeightSchemaName, out oldValue)))
		{		
            if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.SelfAuthorizationResponseHeight", out AomAttribute defaultAttribute))
            {
			 	oldValue = Convert.ToInt32(defaultAttribute.Default);
		        applyingDefaultAsOldValue = true;				
			}
		}
		
		PropertyArgs propertyArgs = new PropertyArgs(this, SelfAuthorizationResponseHeightSchemaName, true, value,	oldValue, applyingDefaultAsOldValue);
					
        OnChanging(this, propertyArgs);
        // The store precedes the transaction, so notifications observe the new height.
        m_attributes[SelfAuthorizationResponseHeightSchemaName] = value;
		Manager transactionManager = this.TransactionManager;

        try
        {
			if (transactionManager != null)
			{
				transactionManager.BeginTransaction();
			}
			propertyArgs.Type = ValroTro.Aom.Events.Action.Modify;
			OnChanged(this, propertyArgs);
			base.OnPropertyChanged(SelfAuthorizationResponseHeightSchemaName);
				
			if (transactionManager != null)
			{
				// Commit is skipped if either notification throws.
				transactionManager.Commit();
			}
		}
		catch (Exception exception)
		{
			if (exception is AomBusinessRuleViolationException)
			{
				if (transactionManager != null)
				{
					transactionManager.Undo();
				}
			}
			else
			{
				if (transactionManager != null)
				{
					transactionManager.Rollback();
				}
			}			
			throw exception;
		}		
	}
}
#endregion
#region SelfAuthorizationResponseWidth.
///<summary>
///Gets or sets the width (in pixels) of the message shown by Application Manager after Self Authorization is successfully completed.
///</summary>
[global::ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute()]
public int SelfAuthorizationResponseWidth
{
    // The response width is read under its own key.
    get
    {
        object val;
        if (m_attributes.TryGetValue(SelfAuthorizationResponseWidthSchemaName, out val))
        {
			return  Convert.ToInt32(val);
        }
        else
        {
			if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.SelfAuthorizationResponseWidth", out AomAttribute defaultAttribute))
			{
				return Convert.ToInt32(defaultAttribute.Default);
			}
			else
			{
				// This error is raised only on an unset width whose schema key is missing.
				throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.SelfAuthorizationResponseWidth' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
        }
    }
    // The setter raises events even when the width does not change.
    set
    {
		object oldValue;
		bool applyingDefaultAsOldValue = false;		
		if (!(m_attributes.TryGetValue(SelfAuthorizationResponseWidthSchemaName, out oldValue)))
		{		
            if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.SelfAuthorizationResponseWidth", out AomAttribute defaultAttribute))
            {
			 	// The converted default serves as the old value only before the first assignment.
			 	oldValue = Convert.ToInt32(defaultAttribute.Default);
		        applyingDefaultAsOldValue = true;				
			}
		}
		
		PropertyArgs propertyArgs = new PropertyArgs(this, SelfAuthorizationResponseWidthSchemaName, true, value,	oldValue, applyingDefaultAsOldValue);
					
        OnChanging(this, propertyArgs);
        m_attributes[SelfAuthorizationResponseWidthSchemaName] = value;
		Manager transactionManager = this.TransactionManager;

        try
        {
			if (transactionManager != null)
			{
				transactionManager.BeginTransaction();
			}
			propertyArgs.Type = ValroTro.Aom.Events.Action.Modify;
			// OnChanged receives PropertyArgs with Type Modify after the width is stored.
			OnChanged(this, propertyArgs);
			base.OnPropertyChanged(SelfAuthorizationResponseWidthSchemaName);
				
			if (transactionManager != null)
			{
				transactionManager.Commit();
			}
		}
		catch (Exception exception)
		{
			if (exception is AomBusinessRuleViolationException)
			{
				if (transactionManager != null)
				{
					transactionManager.Undo();
				}
			}
			else
			{
				if (transactionManager != null)
				{
					transactionManager.Rollback();
				}
			}			
			throw exception;
		}		
	}
}
#endregion
#region ANACMessageBoxEnabled.
///<summary>
///Gets the ANACMesageBoxEnabled.
///</summary>
[global::ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute()]
public bool ANACMessageBoxEnabled
{
    // The enabled flag is read through Convert.ToBoolean, so a stored null reads as false.
    get
    {
        object val;
        if (m_attributes.TryGetValue(ANACMessageBoxEnabledSchemaName, out val))
        {
			// A stored nonzero number reads as true, and a stored "False" string reads as false.
			return  Convert.ToBoolean(val);
        }
        else
        {
			if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.ANACMessageBoxEnabled", out AomAttribute defaultAttribute))
			{
				return Convert.ToBoolean(defaultAttribute.Default);
			}
			else
			{
				throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.ANACMessageBoxEnabled' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
        }
    }
    // Any bool is accepted; no dependency on the other ANAC settings is checked.
    set
    {
		object oldValue;
		bool applyingDefaultAsOldValue = false;		
		if (!(m_attributes.TryGetValue(ANACMessageBoxEnabledSchemaName, out oldValue)))
		{		
            if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.ANACMessageBoxEnabled", out AomAttribute defaultAttribute))
            {
			 	oldValue = Convert.ToBoolean(defaultAttribute.Default);
		        applyingDefaultAsOldValue = true;				
			}
		}
		
		PropertyArgs propertyArgs = new PropertyArgs(this, ANACMessageBoxEnabledSchemaName, true, value,	oldValue, applyingDefaultAsOldValue);
					
        OnChanging(this, propertyArgs);
        // Stores the flag and makes later reads ignore the schema default.
        m_attributes[ANACMessageBoxEnabledSchemaName] = value;
		Manager transactionManager = this.TransactionManager;

        try
        {
			if (transactionManager != null)
			{
				transactionManager.BeginTransaction();
			}
			propertyArgs.Type = ValroTro.Aom.Events.Action.Modify;
			OnChanged(this, propertyArgs);
			base.OnPropertyChanged(ANACMessageBoxEnabledSchemaName);
				
			if (transactionManager != null)
			{
				transactionManager.Commit();
			}
		}
		catch (Exception exception)
		{
			// A rule violation raised during the notifications is undone; other failures are
			// rolled back.
			if (exception is AomBusinessRuleViolationException)
			{
				if (transactionManager != null)
				{
					transactionManager.Undo();
				}
			}
			else
			{
				if (transactionManager != null)
				{
					transactionManager.Rollback();
				}
			}			
			throw exception;
		}		
	}
}
#endregion
#region ANACMessageDelayBetweenMessageBoxes.
///<summary>
///Gets the ANACMessageDelayBetweenMessageBoxes.
///</summary>
[global::ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute()]
public int ANACMessageDelayBetweenMessageBoxes
{
    // The delay is an int read from the stored entry or the default; reads apply no range check.
    get
    {
        object val;
        if (m_attributes.TryGetValue(ANACMessageDelayBetweenMessageBoxesSchemaName, out val))
        {
			return  Convert.ToInt32(val);
        }
        else
        {
			if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.ANACMessageDelayBetweenMessageBoxes", out AomAttribute defaultAttribute))
			{
				// The default is converted with Convert.ToInt32, so a negative default would be
				// returned as is, because only the setter rejects negatives.
				return Convert.ToInt32(defaultAttribute.Default);
			}
			else
			{
				throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.ANACMessageDelayBetweenMessageBoxes' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
        }
    }
    // The range check runs before anything else, so a rejected delay leaves no trace.
    set
    {
 		// Only values below zero are rejected. For example, -1 throws, while 0 is accepted.
 		if (value < 0)
		{
			// This exception carries this object, the schema name and the rejected number.
			AomMinValueOutOfRangeException exception = new AomMinValueOutOfRangeException(this, ANACMessageDelayBetweenMessageBoxesSchemaName, value);
			throw exception;
		}
		object oldValue;
		bool applyingDefaultAsOldValue = false;		
		if (!(m_attributes.TryGetValue(ANACMessageDelayBetweenMessageBoxesSchemaName, out oldValue)))
		{		
            if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.ANACMessageDelayBetweenMessageBoxes", out AomAttribute defaultAttribute))
            {
			 	// On the first assignment, the converted default is reported as the old delay.
			 	oldValue = Convert.ToInt32(defaultAttribute.Default);
		        applyingDefaultAsOldValue = true;				
			}
		}
		
		PropertyArgs propertyArgs = new PropertyArgs(this, ANACMessageDelayBetweenMessageBoxesSchemaName, true, value,	oldValue, applyingDefaultAsOldValue);
					
        OnChanging(this, propertyArgs);
        // Only non-negative delays reach this store.
        m_attributes[ANACMessageDelayBetweenMessageBoxesSchemaName] = value;
		Manager transactionManager = this.TransactionManager;

        try
        {
			if (transactionManager != null)
			{
				transactionManager.BeginTransaction();
			}
			propertyArgs.Type = ValroTro.Aom.Events.Action.Modify;
			// OnChanged runs inside the transaction with the new delay already stored.
			OnChanged(this, propertyArgs);
			base.OnPropertyChanged(ANACMessageDelayBetweenMessageBoxesSchemaName);
				
			if (transactionManager != null)
			{
				transactionManager.Commit();
			}
		}
		catch (Exception exception)
		{
			if (exception is AomBusinessRuleViolationException)
			{
				if (transactionManager != null)
				{
					transactionManager.Undo();
				}
			}
			else
			{
				if (transactionManager != null)
				{
					transactionManager.Rollback();
				}
			}			
			throw exception;
		}		
	}
}
#endregion
#region ANACMessageBoxCaption.
///<summary>
///Gets the ANACMessageCaption.
///</summary>
[global::ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute()]
public string ANACMessageBoxCaption
{
    // The ANAC caption is read from the instance, else from the schema default.
    get
    {
        object val;
        if (m_attributes.TryGetValue(ANACMessageBoxCaptionSchemaName, out val))
        {
			return  Convert.ToString(val);
        }
        else
        {
			// The default key is "AM.MessageSettings.ANACMessageBoxCaption".
			if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.ANACMessageBoxCaption", out AomAttribute defaultAttribute))
			{
				return Convert.ToString(defaultAttribute.Default);
			}
			else
			{
				throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.ANACMessageBoxCaption' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
        }
    }
    // Any string is accepted without validation.
    set
    {
		object oldValue;
		bool applyingDefaultAsOldValue = false;		
		if (!(m_attributes.TryGetValue(ANACMessageBoxCaptionSchemaName, out oldValue)))
		{		
            if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.ANACMessageBoxCaption", out AomAttribute defaultAttribute))
            {
			 	oldValue = Convert.ToString(defaultAttribute.Default);
		        applyingDefaultAsOldValue = true;				
			}
		}
		
		PropertyArgs propertyArgs = new PropertyArgs(this, ANACMessageBoxCaptionSchemaName, true, value,	oldValue, applyingDefaultAsOldValue);
					
        OnChanging(this, propertyArgs);
        // After this store, reads no longer consult the default.
        m_attributes[ANACMessageBoxCaptionSchemaName] = value;
		Manager transactionManager = this.TransactionManager;

        try
        {
			if (transactionManager != null)
			{
				transactionManager.BeginTransaction();
			}
			propertyArgs.Type = ValroTro.Aom.Events.Action.Modify;
			OnChanged(this, propertyArgs);
			base.OnPropertyChanged(ANACMessageBoxCaptionSchemaName);
				
			if (transactionManager != null)
			{
				transactionManager.Commit();
			}
		}
		catch (Exception exception)
		{
			// A business rule violation from the notifications triggers Undo; other exceptions
			// trigger Rollback.
			if (exception is AomBusinessRuleViolationException)
			{
				if (transactionManager != null)
				{
					transactionManager.Undo();
				}
			}
			else
			{
				if (transactionManager != null)
				{
					transactionManager.Rollback();
				}
			}			
			throw exception;
		}		
	}
}
#endregion
#region ANACMessageBoxBody.
///<summary>
///Gets the ANACMessageBody.
///</summary>
[global::ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute()]
public string ANACMessageBoxBody
{
    // The ANAC body uses the same lookup path as the caption.
    get
    {
        object val;
        if (m_attributes.TryGetValue(ANACMessageBoxBodySchemaName, out val))
        {
			// A stored null body reads back as an empty string.
			return  Convert.ToString(val);
        }
        else
        {
			if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.ANACMessageBoxBody", out AomAttribute defaultAttribute))
			{
				return Convert.ToString(defaultAttribute.Default);
			}
			else
			{
				throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.ANACMessageBoxBody' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
        }
    }
    // The body is stored as given, then announced.
    set
    {
		object oldValue;
		bool applyingDefaultAsOldValue = false;		
		if (!(m_attributes.TryGetValue(ANACMessageBoxBodySchemaName, out oldValue)))
		{		
            if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.ANACMessageBoxBody", out AomAttribute defaultAttribute))
            {
			 	oldValue = Convert.ToString(defaultAttribute.Default);
		        applyingDefaultAsOldValue = true;				
			}
		}
		
		// PropertyArgs carries old and new bodies plus the default flag.
		PropertyArgs propertyArgs = new PropertyArgs(this, ANACMessageBoxBodySchemaName, true, value,	oldValue, applyingDefaultAsOldValue);
					
        OnChanging(this, propertyArgs);
        m_attributes[ANACMessageBoxBodySchemaName] = value;
		Manager transactionManager = this.TransactionManager;

        try
        {
			if (transactionManager != null)
			{
				transactionManager.BeginTransaction();
			}
			propertyArgs.Type = ValroTro.Aom.Events.Action.Modify;
			OnChanged(this, propertyArgs);
			base.OnPropertyChanged(ANACMessageBoxBodySchemaName);
				
			if (transactionManager != null)
			{
				transactionManager.Commit();
			}
		}
		catch (Exception exception)
		{
			if (exception is AomBusinessRuleViolationException)
			{
				if (transactionManager != null)
				{
					// Undo applies only when a manager exists; the exception is rethrown
					// regardless.
					transactionManager.Undo();
				}
			}
			else
			{
				if (transactionManager != null)
				{
					transactionManager.Rollback();
				}
			}			
			throw exception;
		}		
	}
}
#endregion
#region ANACMessageBoxHeight.
///<summary>
///Gets the ANACMessageHeight.
///</summary>
[global::ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute()]
public int ANACMessageBoxHeight
{
    // The ANAC height is read as an int from the stored entry or the default.
    get
    {
        object val;
        if (m_attributes.TryGetValue(ANACMessageBoxHeightSchemaName, out val))
        {
			return  Convert.ToInt32(val);
        }
        else
        {
			if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.ANACMessageBoxHeight", out AomAttribute defaultAttribute))
			{
				// A default beyond the int range throws OverflowException on unset reads.
				return Convert.ToInt32(defaultAttribute.Default);
			}
			else
			{
				throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.ANACMessageBoxHeight' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
        }
    }
    // Unlike the delay setter, this one accepts negative values.
    set
    {
		object oldValue;
		bool applyingDefaultAsOldValue = false;		
		if (!(m_attributes.TryGetValue(ANACMessageBoxHeightSchemaName, out oldValue)))
		{		
            if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.ANACMessageBoxHeight", out AomAttribute defaultAttribute))
            {
			 	oldValue = Convert.ToInt32(defaultAttribute.Default);
		        applyingDefaultAsOldValue = true;				
			}
		}
		
		PropertyArgs propertyArgs = new PropertyArgs(this, ANACMessageBoxHeightSchemaName, true, value,	oldValue, applyingDefaultAsOldValue);
					
        OnChanging(this, propertyArgs);
        // The store precedes the transaction, so the notifications see the new height.
        m_attributes[ANACMessageBoxHeightSchemaName] = value;
		Manager transactionManager = this.TransactionManager;

        try
        {
			if (transactionManager != null)
			{
				transactionManager.BeginTransaction();
			}
			propertyArgs.Type = ValroTro.Aom.Events.Action.Modify;
			OnChanged(this, propertyArgs);
			base.OnPropertyChanged(ANACMessageBoxHeightSchemaName);
				
			if (transactionManager != null)
			{
				// Commit is reached only if both notifications complete.
				transactionManager.Commit();
			}
		}
		catch (Exception exception)
		{
			if (exception is AomBusinessRuleViolationException)
			{
				if (transactionManager != null)
				{
					transactionManager.Undo();
				}
			}
			else
			{
				if (transactionManager != null)
				{
					transactionManager.Rollback();
				}
			}			
			throw exception;
		}		
	}
}
#endregion
#region ANACMessageBoxWidth.
///<summary>
///Gets the ANACMessageBoxWidth.
///</summary>
[global::ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute()]
public int ANACMessageBoxWidth
{
    // The ANAC width is read under its own key.
    get
    {
        object val;
        if (m_attributes.TryGetValue(ANACMessageBoxWidthSchemaName, out val))
        {
			return  Convert.ToInt32(val);
        }
        else
        {
			if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.ANACMessageBoxWidth", out AomAttribute defaultAttribute))
			{
				return Convert.ToInt32(defaultAttribute.Default);
			}
			else
			{
				// Thrown only for an unset width whose schema key is absent.
				throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.ANACMessageBoxWidth' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
        }
    }
    // Any int is accepted.
    set
    {
		object oldValue;
		bool applyingDefaultAsOldValue = false;		
		if (!(m_attributes.TryGetValue(ANACMessageBoxWidthSchemaName, out oldValue)))
		{		
            if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.ANACMessageBoxWidth", out AomAttribute defaultAttribute))
            {
			 	// The converted default becomes the old value on the first assignment.
			 	oldValue = Convert.ToInt32(defaultAttribute.Default);
		        applyingDefaultAsOldValue = true;				
			}
		}
		
		PropertyArgs propertyArgs = new PropertyArgs(this, ANACMessageBoxWidthSchemaName, true, value,	oldValue, applyingDefaultAsOldValue);
					
        OnChanging(this, propertyArgs);
        m_attributes[ANACMessageBoxWidthSchemaName] = value;
		Manager transactionManager = this.TransactionManager;

        try
        {
			if (transactionManager != null)
			{
				transactionManager.BeginTransaction();
			}
			propertyArgs.Type = ValroTro.Aom.Events.Action.Modify;
			// OnChanged sees the width already stored and Type set to Modify.
			OnChanged(this, propertyArgs);
			base.OnPropertyChanged(ANACMessageBoxWidthSchemaName);
				
			if (transactionManager != null)
			{
				transactionManager.Commit();
			}
		}
		catch (Exception exception)
		{
			if (exception is AomBusinessRuleViolationException)
			{
				if (transactionManager != null)
				{
					transactionManager.Undo();
				}
			}
			else
			{
				if (transactionManager != null)
				{
					transactionManager.Rollback();
				}
			}			
			throw exception;
		}		
	}
}
#endregion
#region SelfElevationCaption.
///<summary>
///Gets or sets the caption bar text for Self Elevation dialog.
///</summary>
[global::ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute()]
public string SelfElevationCaption
{
    // The self-elevation caption is read from the instance first, else from the schema.
    get
    {
        object val;
        if (m_attributes.TryGetValue(SelfElevationCaptionSchemaName, out val))
        {
			return  Convert.ToString(val);
        }
        else
        {
			// The default key is "AM.MessageSettings.SelfElevationCaption".
			if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.SelfElevationCaption", out AomAttribute defaultAttribute))
			{
				return Convert.ToString(defaultAttribute.Default);
			}
			else
			{
				throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.SelfElevationCaption' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
        }
    }
    // No validation precedes the change sequence.
    set
    {
		object oldValue;
		bool applyingDefaultAsOldValue = false;		
		if (!(m_attributes.TryGetValue(SelfElevationCaptionSchemaName, out oldValue)))
		{		
            if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.SelfElevationCaption", out AomAttribute defaultAttribute))
            {
			 	oldValue = Convert.ToString(defaultAttribute.Default);
		        applyingDefaultAsOldValue = true;				
			}
		}
		
		PropertyArgs propertyArgs = new PropertyArgs(this, SelfElevationCaptionSchemaName, true, value,	oldValue, applyingDefaultAsOldValue);
					
        OnChanging(this, propertyArgs);
        // The stored caption replaces the default for all later reads.
        m_attributes[SelfElevationCaptionSchemaName] = value;
		Manager transactionManager = this.TransactionManager;

        try
        {
			if (transactionManager != null)
			{
				transactionManager.BeginTransaction();
			}
			propertyArgs.Type = ValroTro.Aom.Events.Action.Modify;
			OnChanged(this, propertyArgs);
			base.OnPropertyChanged(SelfElevationCaptionSchemaName);
				
			if (transactionManager != null)
			{
				transactionManager.Commit();
			}
		}
		catch (Exception exception)
		{
			// Failures during the notifications are classified by type for Undo or Rollback.
			if (exception is AomBusinessRuleViolationException)
			{
				if (transactionManager != null)
				{
					transactionManager.Undo();
				}
			}
			else
			{
				if (transactionManager != null)
				{
					transactionManager.Rollback();
				}
			}			
			throw exception;
		}		
	}
}
#endregion
#region SelfElevationMessage.
///<summary>
///Gets or sets the body for Self Elevation dialog.
///</summary>
[global::ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute()]
public string SelfElevationMessage
{
    // The self-elevation message is read like the caption.
    get
    {
        object val;
        if (m_attributes.TryGetValue(SelfElevationMessageSchemaName, out val))
        {
			// A stored null reads as an empty string.
			return  Convert.ToString(val);
        }
        else
        {
			if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.SelfElevationMessage", out AomAttribute defaultAttribute))
			{
				return Convert.ToString(defaultAttribute.Default);
			}
			else
			{
				throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.SelfElevationMessage' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
        }
    }
    // Any string is accepted.
    set
    {
		object oldValue;
		bool applyingDefaultAsOldValue = false;		
		if (!(m_attributes.TryGetValue(SelfElevationMessageSchemaName, out oldValue)))
		{		
            if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.SelfElevationMessage", out AomAttribute defaultAttribute))
            {
			 	oldValue = Convert.ToString(defaultAttribute.Default);
		        applyingDefaultAsOldValue = true;				
			}
		}
		
		// PropertyArgs is built before the store, with the default flag when no message was
		// stored.
		PropertyArgs propertyArgs = new PropertyArgs(this, SelfElevationMessageSchemaName, true, value,	oldValue, applyingDefaultAsOldValue);
					
        OnChanging(this, propertyArgs);
        m_attributes[SelfElevationMessageSchemaName] = value;
		Manager transactionManager = this.TransactionManager;

        try
        {
			if (transactionManager != null)
			{
				transactionManager.BeginTransaction();
			}
			propertyArgs.Type = ValroTro.Aom.Events.Action.Modify;
			OnChanged(this, propertyArgs);
			base.OnPropertyChanged(SelfElevationMessageSchemaName);
				
			if (transactionManager != null)
			{
				transactionManager.Commit();
			}
		}
		catch (Exception exception)
		{
			if (exception is AomBusinessRuleViolationException)
			{
				if (transactionManager != null)
				{
					// With a manager, a rule violation is undone here; the exception still
					// propagates.
					transactionManager.Undo();
				}
			}
			else
			{
				if (transactionManager != null)
				{
					transactionManager.Rollback();
				}
			}			
			throw exception;
		}		
	}
}
#endregion
#region SelfElevationContextMenuText.
///<summary>
///Gets or sets the context menu text for Self Elevation dialog.
///</summary>
[global::ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute()]
public string SelfElevationContextMenuText
{
    // The context menu text is read from its own stored entry or default.
    get
    {
        object val;
        if (m_attributes.TryGetValue(SelfElevationContextMenuTextSchemaName, out val))
        {
			return  Convert.ToString(val);
        }
        else
        {
			if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.SelfElevationContextMenuText", out AomAttribute defaultAttribute))
			{
				// The default is fetched from the schema on each unset read.
				return Convert.ToString(defaultAttribute.Default);
			}
			else
			{
				throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.SelfElevationContextMenuText' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
        }
    }
    // The setter accepts any string and raises the change sequence.
    set
    {
		object oldValue;
		bool applyingDefaultAsOldValue = false;		
		if (!(m_attributes.TryGetValue(SelfElevationContextMenuTextSchemaName, out oldValue)))
		{		
            if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.SelfElevationContextMenuText", out AomAttribute defaultAttribute))
            {
			 	oldValue = Convert.ToString(defaultAttribute.Default);
		        applyingDefaultAsOldValue = true;				
			}
		}
		
		PropertyArgs propertyArgs = new PropertyArgs(this, SelfElevationContextMenuTextSchemaName, true, value,	oldValue, applyingDefaultAsOldValue);
					
        OnChanging(this, propertyArgs);
        // Later reads use this stored text.
        m_attributes[SelfElevationContextMenuTextSchemaName] = value;
		Manager transactionManager = this.TransactionManager;

        try
        {
			if (transactionManager != null)
			{
				transactionManager.BeginTransaction();
			}
			propertyArgs.Type = ValroTro.Aom.Events.Action.Modify;
			OnChanged(this, propertyArgs);
			base.OnPropertyChanged(SelfElevationContextMenuTextSchemaName);
				
			if (transactionManager != null)
			{
				// Commit follows the two notifications.
				transactionManager.Commit();
			}
		}
		catch (Exception exception)
		{
			if (exception is AomBusinessRuleViolationException)
			{
				if (transactionManager != null)
				{
					transactionManager.Undo();
				}
			}
			else
			{
				if (transactionManager != null)
				{
					transactionManager.Rollback();
				}
			}			
			throw exception;
		}		
	}
}
#endregion
#region SelfElevationRequiresReason.
///<summary>
///Gets or sets if a reason is required from a user before Self Elevation request is generated.
///</summary>
[global::ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute()]
public bool SelfElevationRequiresReason
{
    // The requires-reason flag is read via Convert.ToBoolean; a stored null gives false.
    get
    {
        object val;
        if (m_attributes.TryGetValue(SelfElevationRequiresReasonSchemaName, out val))
        {
			// A stored "1" string throws FormatException; only "True" or "False" are parsed.
			return  Convert.ToBoolean(val);
        }
        else
        {
			if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.SelfElevationRequiresReason", out AomAttribute defaultAttribute))
			{
				return Convert.ToBoolean(defaultAttribute.Default);
			}
			else
			{
				throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.SelfElevationRequiresReason' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
        }
    }
    // Any bool is accepted.
    set
    {
		object oldValue;
		bool applyingDefaultAsOldValue = false;		
		if (!(m_attributes.TryGetValue(SelfElevationRequiresReasonSchemaName, out oldValue)))
		{		
            if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.SelfElevationRequiresReason", out AomAttribute defaultAttribute))
            {
			 	// The converted default is reported as the old value on the first assignment.
			 	oldValue = Convert.ToBoolean(defaultAttribute.Default);
		        applyingDefaultAsOldValue = true;				
			}
		}
		
		PropertyArgs propertyArgs = new PropertyArgs(this, SelfElevationRequiresReasonSchemaName, true, value,	oldValue, applyingDefaultAsOldValue);
					
        OnChanging(this, propertyArgs);
        m_attributes[SelfElevationRequiresReasonSchemaName] = value;
		Manager transactionManager = this.TransactionManager;

        try
        {
			if (transactionManager != null)
			{
				transactionManager.BeginTransaction();
			}
			propertyArgs.Type = ValroTro.Aom.Events.Action.Modify;
			// OnChanged receives the args after the flag is stored.
			OnChanged(this, propertyArgs);
			base.OnPropertyChanged(SelfElevationRequiresReasonSchemaName);
				
			if (transactionManager != null)
			{
				transactionManager.Commit();
			}
		}
		catch (Exception exception)
		{
			if (exception is AomBusinessRuleViolationException)
			{
				if (transactionManager != null)
				{
					transactionManager.Undo();
				}
			}
			else
			{
				if (transactionManager != null)
				{
					transactionManager.Rollback();
				}
			}			
			throw exception;
		}		
	}
}
#endregion
#region SelfElevationDialogHeight.
///<summary>
///Gets or sets the height (in pixels) of Self Elevation dialog.
///</summary>
[global::ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute()]
public int SelfElevationDialogHeight
{
    // The dialog height is read as an int from the stored entry or the default.
    get
    {
        object val;
        if (m_attributes.TryGetValue(SelfElevationDialogHeightSchemaName, out val))
        {
			return  Convert.ToInt32(val);
        }
        else
        {
			if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.SelfElevationDialogHeight", out AomAttribute defaultAttribute))
			{
				return Convert.ToInt32(defaultAttribute.Default);
			}
			else
			{
				// Thrown only when the height is unset and the schema lacks its key.
				throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.SelfElevationDialogHeight' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
        }
    }
    // No bounds are applied to the dialog height.
    set
    {
		object oldValue;
		bool applyingDefaultAsOldValue = false;		
		if (!(m_attributes.TryGetValue(SelfElevationDialogHeightSchemaName, out oldValue)))
		{		
            if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.SelfElevationDialogHeight", out AomAttribute defaultAttribute))
            {
			 	oldValue = Convert.ToInt32(defaultAttribute.Default);
		        applyingDefaultAsOldValue = true;				
			}
		}
		
		PropertyArgs propertyArgs = new PropertyArgs(this, SelfElevationDialogHeightSchemaName, true, value,	oldValue, applyingDefaultAsOldValue);
					
        OnChanging(this, propertyArgs);
        // The store happens before BeginTransaction.
        m_attributes[SelfElevationDialogHeightSchemaName] = value;
		Manager transactionManager = this.TransactionManager;

        try
        {
			if (transactionManager != null)
			{
				transactionManager.BeginTransaction();
			}
			propertyArgs.Type = ValroTro.Aom.Events.Action.Modify;
			OnChanged(this, propertyArgs);
			base.OnPropertyChanged(SelfElevationDialogHeightSchemaName);
				
			if (transactionManager != null)
			{
				transactionManager.Commit();
			}
		}
		catch (Exception exception)
		{
			// A rule violation triggers Undo; other exceptions trigger Rollback.
			if (exception is AomBusinessRuleViolationException)
			{
				if (transactionManager != null)
				{
					transactionManager.Undo();
				}
			}
			else
			{
				if (transactionManager != null)
				{
					transactionManager.Rollback();
				}
			}			
			throw exception;
		}		
	}
}
#endregion
#region SelfElevationDialogWidth.
///<summary>
///Gets or sets the width (in pixels) of Self Elevation dialog.
///</summary>
[global::ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute()]
public int SelfElevationDialogWidth
{
    // The dialog width is read under its own key.
    get
    {
        object val;
        if (m_attributes.TryGetValue(SelfElevationDialogWidthSchemaName, out val))
        {
			return  Convert.ToInt32(val);
        }
        else
        {
			if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.SelfElevationDialogWidth", out AomAttribute defaultAttribute))
			{
				// A non-numeric default throws FormatException on unset reads.
				return Convert.ToInt32(defaultAttribute.Default);
			}
			else
			{
				throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.SelfElevationDialogWidth' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
        }
    }
    // Any int is accepted.
    set
    {
		object oldValue;
		bool applyingDefaultAsOldValue = false;		
		if (!(m_attributes.TryGetValue(SelfElevationDialogWidthSchemaName, out oldValue)))
		{		
            if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.SelfElevationDialogWidth", out AomAttribute defaultAttribute))
            {
			 	// The converted default becomes the old value on the first assignment.
			 	oldValue = Convert.ToInt32(defaultAttribute.Default);
		        applyingDefaultAsOldValue = true;				
			}
		}
		
		PropertyArgs propertyArgs = new PropertyArgs(this, SelfElevationDialogWidthSchemaName, true, value,	oldValue, applyingDefaultAsOldValue);
					
        OnChanging(this, propertyArgs);
        m_attributes[SelfElevationDialogWidthSchemaName] = value;
		Manager transactionManager = this.TransactionManager;

        try
        {
			if (transactionManager != null)
			{
				transactionManager.BeginTransaction();
			}
			propertyArgs.Type = ValroTro.Aom.Events.Action.Modify;
			// OnChanged sees the width already stored.
			OnChanged(this, propertyArgs);
			base.OnPropertyChanged(SelfElevationDialogWidthSchemaName);
				
			if (transactionManager != null)
			{
				transactionManager.Commit();
			}
		}
		catch (Exception exception)
		{
			if (exception is AomBusinessRuleViolationException)
			{
				if (transactionManager != null)
				{
					transactionManager.Undo();
				}
			}
			else
			{
				if (transactionManager != null)
				{
					transactionManager.Rollback();
				}
			}			
			throw exception;
		}		
	}
}
#endregion
#region UninstallControlCaption.
///<summary>
///Gets or sets the caption bar text for the message shown by Application Manager when uninstall of product is attempted.
///</summary>
[global::ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute()]
public string UninstallControlCaption
{
    // The uninstall caption is read from the instance, else from the default.
    get
    {
        object val;
        if (m_attributes.TryGetValue(UninstallControlCaptionSchemaName, out val))
        {
			return  Convert.ToString(val);
        }
        else
        {
			// The default key is "AM.MessageSettings.UninstallControlCaption".
			if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.UninstallControlCaption", out AomAttribute defaultAttribute))
			{
				return Convert.ToString(defaultAttribute.Default);
			}
			else
			{
				throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.UninstallControlCaption' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
        }
    }
    // The setter accepts any string.
    set
    {
		object oldValue;
		bool applyingDefaultAsOldValue = false;		
		if (!(m_attributes.TryGetValue(UninstallControlCaptionSchemaName, out oldValue)))
		{		
            if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.UninstallControlCaption", out AomAttribute defaultAttribute))
            {
			 	oldValue = Convert.ToString(defaultAttribute.Default);
		        applyingDefaultAsOldValue = true;				
			}
		}
		
		PropertyArgs propertyArgs = new PropertyArgs(this, UninstallControlCaptionSchemaName, true, value,	oldValue, applyingDefaultAsOldValue);
					
        OnChanging(this, propertyArgs);
        // After the store, reads ignore the default.
        m_attributes[UninstallControlCaptionSchemaName] = value;
		Manager transactionManager = this.TransactionManager;

        try
        {
			if (transactionManager != null)
			{
				transactionManager.BeginTransaction();
			}
			propertyArgs.Type = ValroTro.Aom.Events.Action.Modify;
			OnChanged(this, propertyArgs);
			base.OnPropertyChanged(UninstallControlCaptionSchemaName);
				
			if (transactionManager != null)
			{
				transactionManager.Commit();
			}
		}
		catch (Exception exception)
		{
			// Failures are classified for Undo or Rollback.
			if (exception is AomBusinessRuleViolationException)
			{
				if (transactionManager != null)
				{
					transactionManager.Undo();
				}
			}
			else
			{
				if (transactionManager != null)
				{
					transactionManager.Rollback();
				}
			}			
			throw exception;
		}		
	}
}
#endregion
#region UninstallControlMessage.
///<summary>
///Gets or sets the text body for the message shown by Application Manager when uninstall of product is attempted.
///</summary>
[global::ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute()]
public string UninstallControlMessage
{
    // The uninstall message is read like the caption.
    get
    {
        object val;
        if (m_attributes.TryGetValue(UninstallControlMessageSchemaName, out val))
        {
			// A stored null reads as an empty string.
			return  Convert.ToString(val);
        }
        else
        {
			if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.UninstallControlMessage", out AomAttribute defaultAttribute))
			{
				return Convert.ToString(defaultAttribute.Default);
			}
			else
			{
				throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.UninstallControlMessage' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
        }
    }
    // No validation precedes the change sequence.
    set
    {
		object oldValue;
		bool applyingDefaultAsOldValue = false;		
		if (!(m_attributes.TryGetValue(UninstallControlMessageSchemaName, out oldValue)))
		{		
            if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.UninstallControlMessage", out AomAttribute defaultAttribute))
            {
			 	oldValue = Convert.ToString(defaultAttribute.Default);
		        applyingDefaultAsOldValue = true;				
			}
		}
		
		// PropertyArgs is built before the store.
		PropertyArgs propertyArgs = new PropertyArgs(this, UninstallControlMessageSchemaName, true, value,	oldValue, applyingDefaultAsOldValue);
					
        OnChanging(this, propertyArgs);
        m_attributes[UninstallControlMessageSchemaName] = value;
		Manager transactionManager = this.TransactionManager;

        try
        {
			if (transactionManager != null)
			{
				transactionManager.BeginTransaction();
			}
			propertyArgs.Type = ValroTro.Aom.Events.Action.Modify;
			OnChanged(this, propertyArgs);
			base.OnPropertyChanged(UninstallControlMessageSchemaName);
				
			if (transactionManager != null)
			{
				transactionManager.Commit();
			}
		}
		catch (Exception exception)
		{
			if (exception is AomBusinessRuleViolationException)
			{
				if (transactionManager != null)
				{
					// Undo runs only when a manager exists.
					transactionManager.Undo();
				}
			}
			else
			{
				if (transactionManager != null)
				{
					transactionManager.Rollback();
				}
			}			
			throw exception;
		}		
	}
}
#endregion
#region UninstallControlMessageHeight.
///<summary>
///Gets or sets the height (in pixels) of the message shown by Application Manager when uninstall of product is attempted.
///</summary>
[global::ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute()]
public int UninstallControlMessageHeight
{
    // The uninstall message height is read as an int.
    get
    {
        object val;
        if (m_attributes.TryGetValue(UninstallControlMessageHeightSchemaName, out val))
        {
			return  Convert.ToInt32(val);
        }
        else
        {
			if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.UninstallControlMessageHeight", out AomAttribute defaultAttribute))
			{
				// A default beyond the int range throws OverflowException on unset reads.
				return Convert.ToInt32(defaultAttribute.Default);
			}
			else
			{
				throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.UninstallControlMessageHeight' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
        }
    }
    // No bounds are checked.
    set
    {
		object oldValue;
		bool applyingDefaultAsOldValue = false;		
		if (!(m_attributes.TryGetValue(UninstallControlMessageHeightSchemaName, out oldValue)))
		{		
            if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.UninstallControlMessageHeight", out AomAttribute defaultAttribute))
            {
			 	oldValue = Convert.ToInt32(defaultAttribute.Default);
		        applyingDefaultAsOldValue = true;				
			}
		}
		
		PropertyArgs propertyArgs = new PropertyArgs(this, UninstallControlMessageHeightSchemaName, true, value,	oldValue, applyingDefaultAsOldValue);
					
        OnChanging(this, propertyArgs);
        // The store precedes the transaction.
        m_attributes[UninstallControlMessageHeightSchemaName] = value;
		Manager transactionManager = this.TransactionManager;

        try
        {
			if (transactionManager != null)
			{
				transactionManager.BeginTransaction();
			}
			propertyArgs.Type = ValroTro.Aom.Events.Action.Modify;
			OnChanged(this, propertyArgs);
			base.OnPropertyChanged(UninstallControlMessageHeightSchemaName);
				
			if (transactionManager != null)
			{
				// Commit is reached only if both notifications complete.
				transactionManager.Commit();
			}
		}
		catch (Exception exception)
		{
			if (exception is AomBusinessRuleViolationException)
			{
				if (transactionManager != null)
				{
					transactionManager.Undo();
				}
			}
			else
			{
				if (transactionManager != null)
				{
					transactionManager.Rollback();
				}
			}			
			throw exception;
		}		
	}
}
#endregion
#region UninstallControlMessageWidth.
///<summary>
///Gets or sets the width (in pixels) of the message shown by Application Manager when uninstall of product is attempted.
///</summary>
[global::ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute()]
public int UninstallControlMessageWidth
{
    // The uninstall message width is read under its own key.
    get
    {
        object val;
        if (m_attributes.TryGetValue(UninstallControlMessageWidthSchemaName, out val))
        {
			return  Convert.ToInt32(val);
        }
        else
        {
			if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.UninstallControlMessageWidth", out AomAttribute defaultAttribute))
			{
				return Convert.ToInt32(defaultAttribute.Default);
			}
			else
			{
				// Thrown only for an unset width whose schema key is missing.
				throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.UninstallControlMessageWidth' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
        }
    }
    // Any int is accepted.
    set
    {
		object oldValue;
		bool applyingDefaultAsOldValue = false;		
		if (!(m_attributes.TryGetValue(UninstallControlMessageWidthSchemaName, out oldValue)))
		{		
            if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.UninstallControlMessageWidth", out AomAttribute defaultAttribute))
            {
			 	// The converted default becomes the old value on the first assignment.
			 	oldValue = Convert.ToInt32(defaultAttribute.Default);
		        applyingDefaultAsOldValue = true;				
			}
		}
		
		PropertyArgs propertyArgs = new PropertyArgs(this, UninstallControlMessageWidthSchemaName, true, value,	oldValue, applyingDefaultAsOldValue);
					
        OnChanging(this, propertyArgs);
        m_attributes[UninstallControlMessageWidthSchemaName] = value;
		Manager transactionManager = this.TransactionManager;

        try
        {
			if (transactionManager != null)
			{
				transactionManager.BeginTransaction();
			}
			propertyArgs.Type = ValroTro.Aom.Events.Action.Modify;
			// OnChanged sees the width already stored.
			OnChanged(this, propertyArgs);
			base.OnPropertyChanged(UninstallControlMessageWidthSchemaName);
				
			if (transactionManager != null)
			{
				transactionManager.Commit();
			}
		}
		catch (Exception exception)
		{
			if (exception is AomBusinessRuleViolationException)
			{
				if (transactionManager != null)
				{
					transactionManager.Undo();
				}
			}
			else
			{
				if (transactionManager != null)
				{
					transactionManager.Rollback();
				}
			}			
			throw exception;
		}		
	}
}
#endregion
#region EventlogControlCaption.
///<summary>
///Gets or sets the caption bar text for the event log control message.
///</summary>
[global::ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute()]
public string EventlogControlCaption
{
    // The event log caption is read from the instance, else from the default.
    get
    {
        object val;
        if (m_attributes.TryGetValue(EventlogControlCaptionSchemaName, out val))
        {
			return  Convert.ToString(val);
        }
        else
        {
			// The default key is "AM.MessageSettings.EventlogControlCaption".
			if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.EventlogControlCaption", out AomAttribute defaultAttribute))
			{
				return Convert.ToString(defaultAttribute.Default);
			}
			else
			{
				throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.EventlogControlCaption' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
        }
    }
    // Any string is accepted.
    set
    {
		object oldValue;
		bool applyingDefaultAsOldValue = false;		
		if (!(m_attributes.TryGetValue(EventlogControlCaptionSchemaName, out oldValue)))
		{		
            if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.EventlogControlCaption", out AomAttribute defaultAttribute))
            {
			 	oldValue = Convert.ToString(defaultAttribute.Default);
		        applyingDefaultAsOldValue = true;				
			}
		}
		
		PropertyArgs propertyArgs = new PropertyArgs(this, EventlogControlCaptionSchemaName, true, value,	oldValue, applyingDefaultAsOldValue);
					
        OnChanging(this, propertyArgs);
        // Later reads use the stored caption.
        m_attributes[EventlogControlCaptionSchemaName] = value;
		Manager transactionManager = this.TransactionManager;

        try
        {
			if (transactionManager != null)
			{
				transactionManager.BeginTransaction();
			}
			propertyArgs.Type = ValroTro.Aom.Events.Action.Modify;
			OnChanged(this, propertyArgs);
			base.OnPropertyChanged(EventlogControlCaptionSchemaName);
				
			if (transactionManager != null)
			{
				transactionManager.Commit();
			}
		}
		catch (Exception exception)
		{
			// Failures are classified for Undo or Rollback.
			if (exception is AomBusinessRuleViolationException)
			{
				if (transactionManager != null)
				{
					transactionManager.Undo();
				}
			}
			else
			{
				if (transactionManager != null)
				{
					transactionManager.Rollback();
				}
			}			
			throw exception;
		}		
	}
}
#endregion
#region EventlogControlMessage.
///<summary>
///Gets or sets the text body for the event log control message.
///</summary>
[global::ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute()]
public string EventlogControlMessage
{
    // The event log message is read like the caption.
    get
    {
        object val;
        if (m_attributes.TryGetValue(EventlogControlMessageSchemaName, out val))
        {
			// A stored null reads as an empty string.
			return  Convert.ToString(val);
        }
        else
        {
			if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.EventlogControlMessage", out AomAttribute defaultAttribute))
			{
				return Convert.ToString(defaultAttribute.Default);
			}
			else
			{
				throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.EventlogControlMessage' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
        }
    }
    // No validation precedes the change sequence.
    set
    {
		object oldValue;
		bool applyingDefaultAsOldValue = false;		
		if (!(m_attributes.TryGetValue(EventlogControlMessageSchemaName, out oldValue)))
		{		
            if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.EventlogControlMessage", out AomAttribute defaultAttribute))
            {
			 	oldValue = Convert.ToString(defaultAttribute.Default);
		        applyingDefaultAsOldValue = true;				
			}
		}
		
		// PropertyArgs is built before the store.
		PropertyArgs propertyArgs = new PropertyArgs(this, EventlogControlMessageSchemaName, true, value,	oldValue, applyingDefaultAsOldValue);
					
        OnChanging(this, propertyArgs);
        m_attributes[EventlogControlMessageSchemaName] = value;
		Manager transactionManager = this.TransactionManager;

        try
        {
			if (transactionManager != null)
			{
				transactionManager.BeginTransaction();
			}
			propertyArgs.Type = ValroTro.Aom.Events.Action.Modify;
			OnChanged(this, propertyArgs);
			base.OnPropertyChanged(EventlogControlMessageSchemaName);
				
			if (transactionManager != null)
			{
				transactionManager.Commit();
			}
		}
		catch (Exception exception)
		{
			if (exception is AomBusinessRuleViolationException)
			{
				if (transactionManager != null)
				{
					// Undo runs only with a manager.
					transactionManager.Undo();
				}
			}
			else
			{
				if (transactionManager != null)
				{
					transactionManager.Rollback();
				}
			}			
			throw exception;
		}		
	}
}
#endregion
#region EventlogControlMessageHeight.
///<summary>
///Gets or sets the height (in pixels) of the event log control message.
///</summary>
[global::ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute()]
public int EventlogControlMessageHeight
{
    // The event log message height is read as an int.
    get
    {
        object val;
        if (m_attributes.TryGetValue(EventlogControlMessageHeightSchemaName, out val))
        {
			return  Convert.ToInt32(val);
        }
        else
        {
			if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.EventlogControlMessageHeight", out AomAttribute defaultAttribute))
			{
				// A non-numeric default throws FormatException on unset reads.
				return Convert.ToInt32(defaultAttribute.Default);
			}
			else
			{
				throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.EventlogControlMessageHeight' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
        }
    }
    // No bounds are applied.
    set
    {
		object oldValue;
		bool applyingDefaultAsOldValue = false;		
		if (!(m_attributes.TryGetValue(EventlogControlMessageHeightSchemaName, out oldValue)))
		{		
            if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.EventlogControlMessageHeight", out AomAttribute defaultAttribute))
            {
			 	oldValue = Convert.ToInt32(defaultAttribute.Default);
		        applyingDefaultAsOldValue = true;				
			}
		}
		
		PropertyArgs propertyArgs = new PropertyArgs(this, EventlogControlMessageHeightSchemaName, true, value,	oldValue, applyingDefaultAsOldValue);
					
        OnChanging(this, propertyArgs);
        // The store precedes the transaction.
        m_attributes[EventlogControlMessageHeightSchemaName] = value;
		Manager transactionManager = this.TransactionManager;

        try
        {
			if (transactionManager != null)
			{
				transactionManager.BeginTransaction();
			}
			propertyArgs.Type = ValroTro.Aom.Events.Action.Modify;
			OnChanged(this, propertyArgs);
			base.OnPropertyChanged(EventlogControlMessageHeightSchemaName);
				
			if (transactionManager != null)
			{
				// Commit follows both notifications.
				transactionManager.Commit();
			}
		}
		catch (Exception exception)
		{
			if (exception is AomBusinessRuleViolationException)
			{
				if (transactionManager != null)
				{
					transactionManager.Undo();
				}
			}
			else
			{
				if (transactionManager != null)
				{
					transactionManager.Rollback();
				}
			}			
			throw exception;
		}		
	}
}
#endregion
#region EventlogControlMessageWidth.
///<summary>
///Gets or sets the width (in pixels) of the event log control message.
///</summary>
[global::ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute()]
public int EventlogControlMessageWidth
{
    // The event log message width is read under its own key.
    get
    {
        object val;
        if (m_attributes.TryGetValue(EventlogControlMessageWidthSchemaName, out val))
        {
			return  Convert.ToInt32(val);
        }
        else
        {
			if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.EventlogControlMessageWidth", out AomAttribute defaultAttribute))
			{
				return Convert.ToInt32(defaultAttribute.Default);
			}
			else
			{
				// Thrown only for an unset width whose schema key is absent.
				throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.EventlogControlMessageWidth' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
        }
    }
    // Any int is accepted.
    set
    {
		object oldValue;
		bool applyingDefaultAsOldValue = false;		
		if (!(m_attributes.TryGetValue(EventlogControlMessageWidthSchemaName, out oldValue)))
		{		
            if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.EventlogControlMessageWidth", out AomAttribute defaultAttribute))
            {
			 	// The converted default becomes the old value on the first assignment.
			 	oldValue = Convert.ToInt32(defaultAttribute.Default);
		        applyingDefaultAsOldValue = true;				
			}
		}
		
		PropertyArgs propertyArgs = new PropertyArgs(this, EventlogControlMessageWidthSchemaName, true, value,	oldValue, applyingDefaultAsOldValue);
					
        OnChanging(this, propertyArgs);
        m_attributes[EventlogControlMessageWidthSchemaName] = value;
		Manager transactionManager = this.TransactionManager;

        try
        {
			if (transactionManager != null)
			{
				transactionManager.BeginTransaction();
			}
			propertyArgs.Type = ValroTro.Aom.Events.Action.Modify;
			OnChanged(this, propertyArgs);
			// OnPropertyChanged is given the schema name, which matches the property name.
			base.OnPropertyChanged(EventlogControlMessageWidthSchemaName);
				
			if (transactionManager != null)
			{
				transactionManager.Commit();
			}
		}
		catch (Exception exception)
		{
			if (exception is AomBusinessRuleViolationException)
			{
				if (transactionManager != null)
				{
					transactionManager.Undo();
				}
			}
			else
			{
				// Rollback handles every failure that is not a rule violation.
				if (transactionManager != null)
				{
					transactionManager.Rollback();
				}
			}			
			throw exception;
		}		
	}
}
#endregion

		#endregion
		#region Enums
		#region ANACMessageFrequency.
///<summary>
///Gets or sets the frequency with which message boxes are shown during unauthorized name space access events.
///</summary>

		public const string ANACMessageFrequencySchemaName = "ANACMessageFrequency";
		/// <summary>
		/// Serialized with Type "Integer". The value is kept in m_enums, a separate dictionary from
		/// the one the attributes above use.
		/// </summary>
		[global::ValroTro.Aom.Serialization.Attributes.AomXmlEnumAttribute(Type="Integer")]
		public ANACMessageFrequencyType ANACMessageFrequency
		{
		    // The getter round-trips through text: the stored value's ToString is parsed back with
		    // Enum.Parse, which accepts a member name or its number as text.
		    get
		    {
               object val;
               if (m_enums.TryGetValue(ANACMessageFrequencySchemaName, out val))
               {
			       return (ANACMessageFrequencyType)Enum.Parse(typeof(ANACMessageFrequencyType), val.ToString());
               }
               else
               {
			       if (AMSchema.Definition.Static.Enums.TryGetValue("AM.MessageSettings.ANACMessageFrequency", out AomEnum aomEnum))
			       {
			           // The schema default is parsed the same way. A value that names no member
			           // and is not numeric makes Enum.Parse throw ArgumentException.
			           return (ANACMessageFrequencyType)Enum.Parse(typeof(ANACMessageFrequencyType), aomEnum.Value.ToString());
			       }
			       else
			       {
			           throw new ApplicationException("ERROR: The enum 'AM.MessageSettings.ANACMessageFrequency' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			       }			
		       }
		    }
		    set
		    {			
            	// Validation is delegated to ANACMessageFrequencyTypeHelpers.IsValid and runs
            	// first, so a rejected value changes nothing. The exception message lists the
            	// helper's AllowedValues.
            	if (!ANACMessageFrequencyTypeHelpers.IsValid(value) )
            	{
            	    throw new ArgumentOutOfRangeException("value", "The 'value' parameter is invalid. It must be one of the following: " + ANACMessageFrequencyTypeHelpers.AllowedValues);
            	}
           		object oldValue;
        		bool applyingDefaultAsOldValue = false;		
        		if (!(m_enums.TryGetValue(ANACMessageFrequencySchemaName, out oldValue)))
        		{
        			if (AMSchema.Definition.Static.Enums.TryGetValue("AM.MessageSettings.ANACMessageFrequency", out AomEnum aomEnum))
        			{
        				// The flag is set before the parse, so if parsing the default throws, the
        				// setter exits before PropertyArgs is built.
        				applyingDefaultAsOldValue = true;
        				oldValue = (ANACMessageFrequencyType)Enum.Parse(typeof(ANACMessageFrequencyType), aomEnum.Value.ToString());
        			}
        		}
        		
        		PropertyArgs propertyArgs = new PropertyArgs(this, ANACMessageFrequencySchemaName, true, value,	oldValue, applyingDefaultAsOldValue);
					
                OnChanging(this, propertyArgs);
                // The enum value is stored boxed. Its ToString gives the member name, which the
                // getter's Enum.Parse maps back to the same value.
                m_enums[ANACMessageFrequencySchemaName] = value;
        		Manager transactionManager = this.TransactionManager;
        
                try
                {
					if (transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}
					propertyArgs.Type = ValroTro.Aom.Events.Action.Modify;
					OnChanged(this, propertyArgs);
					base.OnPropertyChanged(ANACMessageFrequencySchemaName);
						
					if (transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch (Exception exception)
				{
					// A rule violation is undone, while other failures are rolled back and then
					// rethrown.
					if (exception is AomBusinessRuleViolationException)
					{
						if (transactionManager != null)
						{
							transactionManager.Undo();
						}
					}
					else
					{
						if (transactionManager != null)
						{
							transactionManager.Rollback();
						}
					}			
					throw exception;
				}		
			}
		}
		#endregion

		#endregion
		#region Child Collections
		#region ApplicationTerminationMessages

		/// <summary>
		/// Serialized as a nested object and hidden from property browsers by Browsable(false).
		/// </summary>
		[global::ValroTro.Aom.Serialization.Attributes.AomXmlObjectAttribute()]
		[Browsable(false)]
        public ApplicationTerminationMessages ApplicationTerminationMessages
        {
            // The getter has a side effect. On the first read with no entry, it manufactures an
            // instance, stores it in m_objects and subscribes to it, without calling OnChanging or
            // OnChanged or opening a transaction.
            get
            {
                object val;
                if (m_objects.TryGetValue(ApplicationTerminationMessagesSchemaName, out val))
                {
                    return (ApplicationTerminationMessages) val;
                }
                else
                {
                	ApplicationTerminationMessages value = Seldavo.AM.ApplicationTerminationMessages.ManufactureInstance();
                	// A null from the factory is returned as is and nothing is stored, so the next
                	// read calls the factory again.
                	if (value != null)
                	{
                		m_objects[ApplicationTerminationMessagesSchemaName] = value;
                		SubscribeToChildObject(ApplicationTerminationMessagesSchemaName, value);
                	}
                    return value;
                }            
            }
            set
            {
                if (value != null)
                {
                    // Only non-null values are checked. An instance whose IsOwned is true is
                    // rejected before the old value, events or subscriptions are touched.
                    if (value.IsOwned) 
                    {		
	                    throw new AomObjectAlreadyOwnedException();
	                }
                }
                
                object oldValue;                
                bool applyingDefaultAsOldValue = false;
                // Unlike the scalar setters, no schema default is consulted: oldValue is whatever
                // m_objects holds, or null when the key is absent.
                m_objects.TryGetValue(ApplicationTerminationMessagesSchemaName, out oldValue);				
                // IsObjectNull, from the base class, sets the flag here instead of a default
                // lookup.
                applyingDefaultAsOldValue = IsObjectNull(ApplicationTerminationMessagesSchemaName);
					
                PropertyArgs propertyArgs = new PropertyArgs(this, ApplicationTerminationMessagesSchemaName, true, value, oldValue, applyingDefaultAsOldValue);
					
                OnChanging(this, propertyArgs);
                // Unsubscribing happens after OnChanging, so OnChanging runs while the old child
                // is still subscribed. This step is skipped when there was no old child.
                if (oldValue != null) 
                {
                    UnsubscribeFromChildObject(ApplicationTerminationMessagesSchemaName);
                }
                
                m_objects[ApplicationTerminationMessagesSchemaName] = value;
                
                // Assigning null first writes a null entry and then removes the key. The next read
                // finds no entry and manufactures a fresh instance instead of returning null.
                if (value == null) 
                {
                	m_objects.Remove(ApplicationTerminationMessagesSchemaName);
                }
                
                if (value != null)
                {
                    // Subscribing happens after the store, so the entry and the subscription are
                    // both in place before OnChanged runs.
                    SubscribeToChildObject(ApplicationTerminationMessagesSchemaName, value);
                }
                
                Manager transactionManager = TransactionManager;

                try
                {
					if (transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}
					propertyArgs.Type = ValroTro.Aom.Events.Action.Modify;
					OnChanged(this, propertyArgs);
					base.OnPropertyChanged(ApplicationTerminationMessagesSchemaName);
				
					if (transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch (Exception exception)
				{
					// A rule violation triggers Undo; any other exception triggers Rollback before
					// the rethrow.
					if (exception is AomBusinessRuleViolationException)
					{
						if (transactionManager != null)
						{
							transactionManager.Undo();
						}
					}
					else
					{
						if (transactionManager != null)
						{
							transactionManager.Rollback();
						}
					}			
					throw exception;
				}
            }
        }		
        #endregion
        #endregion
		/// <summary>
		/// Returns the Xml text from the base class rather than a type name.
		/// </summary>
		public override string ToString()
		{
			return Xml;
		}
	}
	
}
