namespace Brisafen.AM
{
	#region System Namespaces	
	using System;
	using System.Xml; 
	
	
	#endregion
	#region ValroTro Namespaces
	#region ValroTro.Aom
	using ValroTro.Aom;
	using ValroTro.Aom.Generic;
	using AomObject = ValroTro.Aom.Generic.AomObject;
	using ValroTro.Aom.Schema;
	using ValroTro.Aom.Schema.Structures;
	using ValroTro.Aom.Events;
	using ValroTro.Aom.Transactions;
	using ValroTro.Aom.Serialization.Attributes;
	using Action = ValroTro.Aom.Events.Action;
	#endregion	
	#endregion
	
    
	/// <summary>
	/// Class for AM.MessageSettings
	/// </summary>
	[Serializable]
	[AomXmlClass( FullyQualifiedName = "AM.MessageSettings" )]
	public class MessageSettings : AomObject
	{
		/// <summary>
		/// These names are the keys in m_attributes, m_enums and m_objects, and the event property
		/// names. Changing one breaks lookups of values that were already stored.
		/// </summary>
		public const string DisplayInitialWarningMessageSchemaName = "DisplayInitialWarningMessage";
		public const string CloseApplicationSchemaName = "CloseApplication";
		public const string TerminateApplicationSchemaName = "TerminateApplication";
		public const string WaitTimeSchemaName = "WaitTime";
		public const string AccessDeniedMessageCaptionSchemaName = "AccessDeniedMessageCaption";
		public const string AccessDeniedMessageBodySchemaName = "AccessDeniedMessageBody";
		public const string ApplicationLimitsExceededMessageCaptionSchemaName = "ApplicationLimitsExceededMessageCaption";
		public const string ApplicationLimitsExceededMessageBodySchemaName = "ApplicationLimitsExceededMessageBody";
		public const string TimeLimitsWarningMessageCaptionSchemaName = "TimeLimitsWarningMessageCaption";
		public const string TimeLimitsWarningMessageBodySchemaName = "TimeLimitsWarningMessageBody";
		public const string TimeLimitsDeniedMessageCaptionSchemaName = "TimeLimitsDeniedMessageCaption";
		public const string TimeLimitsDeniedMessageBodySchemaName = "TimeLimitsDeniedMessageBody";
		public const string SelfAuthorizationMessageCaptionSchemaName = "SelfAuthorizationMessageCaption";
		public const string SelfAuthorizationMessageBodySchemaName = "SelfAuthorizationMessageBody";
		public const string SelfAuthorizationResponseCaptionSchemaName = "SelfAuthorizationResponseCaption";
		public const string SelfAuthorizationResponseBodySchemaName = "SelfAuthorizationResponseBody";
		public const string ANACMessageBoxEnabledSchemaName = "ANACMessageBoxEnabled";
		public const string ANACMessageDelayBetweenMessageBoxesSchemaName = "ANACMessageDelayBetweenMessageBoxes";
		public const string ANACMessageBoxCaptionSchemaName = "ANACMessageBoxCaption";
		public const string ANACMessageBoxBodySchemaName = "ANACMessageBoxBody";
		public const string SelfElevationCaptionSchemaName = "SelfElevationCaption";
		public const string SelfElevationMessageSchemaName = "SelfElevationMessage";
		public const string SelfElevationContextMenuTextSchemaName = "SelfElevationContextMenuText";
		public const string SelfElevationRequiresReasonSchemaName = "SelfElevationRequiresReason";
		public const string ANACMessageFrequencySchemaName = "ANACMessageFrequency";
		public const string ApplicationTerminationMessagesSchemaName = "ApplicationTerminationMessages";

		#region Sub Class Support
		/// <summary>
		/// These static fields are shared by all callers in the process. Setting them changes what
		/// every later ManufactureInstance call creates.
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly;
		public static string SubClassName;
		#endregion

		/// <summary>
		/// constructor (instances are created through ManufactureInstance)
		/// </summary>
		protected MessageSettings()
			: base()
		{			
		}
		#region ManufactureInstance
		/// <summary>
		/// Instances come from here rather than the protected constructor. When SubClassAssembly
		/// and a non-empty SubClassName are both set, the static ManufactureInstance of that type
		/// is invoked by reflection instead.
		/// </summary>
		public static MessageSettings ManufactureInstance()
		{
			MessageSettings obj = null;
			if ( SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0 )
			{
				// GetType returns null for an unknown name, so the call on the next line would
				// then fail with a NullReferenceException rather than reach the null check below.
				Type t = SubClassAssembly.GetType( SubClassName );
				// The result is cast with "as", so a subclass factory that returns another type
				// yields null and leads to the exception below.
				obj = ( t.InvokeMember( "ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, null ) ) as MessageSettings;
			}
			else
			{
				// sub class not defined so create object manually
				obj = new MessageSettings();
			}
				        
			if ( obj == null )
			{
				throw new AomApplicationException( "ERROR: Failed to create an instance of class " + "MessageSettings" );
			}
			// Reset runs on every new instance, whether it came from a subclass factory or from
			// the constructor, before the instance is returned.
			obj.Reset();	
			return obj;
		}
		#endregion

		#region Xml Schema Definition Information
		[System.ComponentModel.CategoryAttribute("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			// This returns the name of the class
			get 
			{
				// The schema-qualified name "AM.MessageSettings" prefixes every static-schema
				// lookup key, such as "AM.MessageSettings.WaitTime".
				return "AM.MessageSettings";
			}
		}
		[System.ComponentModel.CategoryAttribute("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get 
			{
				return AMSchema.Definition;
			}
		}
		#endregion
		
		#region Attribute Properties

		[AomXmlAttribute()]
		public bool DisplayInitialWarningMessage
		{
			get
			{
				object value;
				// A value stored in m_attributes wins. Otherwise the getter returns the static
				// schema default without storing it, so a read never marks the attribute as set.
				if ( m_attributes.TryGetValue( DisplayInitialWarningMessageSchemaName, out value )  )
				{
					return Convert.ToBoolean( value );							    
			    }
				AomAttribute attribute;
				if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.MessageSettings.DisplayInitialWarningMessage", out attribute ) )
				{
					return Convert.ToBoolean( attribute.Default );
				}
				else
				{
					// The getter throws only when neither a stored value nor a schema entry
					// exists. The setter in that case still proceeds with a null old value.
					throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.DisplayInitialWarningMessage' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
				}                
			}
			set
			{
				object oldValue;
				bool unset = false;
				if ( !m_attributes.TryGetValue( DisplayInitialWarningMessageSchemaName, out oldValue ) )
				{
					AomAttribute attribute;
					if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.MessageSettings.DisplayInitialWarningMessage", out attribute ) )
					{
						oldValue = Convert.ToBoolean( attribute.Default );
						unset = true;
					}
				}
			
        		// When nothing is stored, oldValue becomes the schema default and unset is true.
        		// If the schema has no such attribute, oldValue stays null and unset stays false,
        		// and the set still proceeds.
        		PropertyArgs args = new PropertyArgs( this, DisplayInitialWarningMessageSchemaName, true, value, oldValue, unset );
        		// OnChanging runs before the value is stored. A handler that throws here stops the
        		// set, so the map is left unchanged and no transaction is opened.
        		OnChanging( this, args );
        		
        		// The value is stored before the transaction begins. A failure in OnChanged
        		// therefore depends on Undo or Rollback to restore it.
        		m_attributes[DisplayInitialWarningMessageSchemaName] = value;
        		
        		Manager transactionManager = this.TransactionManager;
        		
        		try
        		{
	        		// A null TransactionManager is allowed. In that case the change is kept and
	        		// events still fire, but no begin, commit, undo or rollback happens.
	        		if (transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}	
	        		// The type is set to Modify just before OnChanged, after OnChanging has
	        		// already seen the args.
	        		args.Type = Action.Modify; // prevent events from being muted
	        		OnChanged( this, args );
	        		OnPropertyChanged( DisplayInitialWarningMessageSchemaName );				
					
					if (transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch ( Exception e )
				{	
					// Exceptions are rethrown after the transaction is undone or rolled back, so
					// callers still see the failure.
					if ( e is AomBusinessRuleViolationException )
					{
						// We only want to undo the transaction if a 'business rule' is violated. This means that only the object which
						// triggered the validation failure will be reverted.  If we've got something more fundamental (like a memory corruption)
						// then there is no real need to undo any changes, as the application is most likely in an extremely buggy state.  Instead we 'Rollback',
						// which reverts all objects and we may take the opportunity (UI Application permitting) to exit the application in a 
						// controlled manner.						   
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
					throw e;
				}                                			        	        		
			}
		}
		[AomXmlAttribute()]
		public bool CloseApplication
		{
			get
			{
				object value;
				if ( m_attributes.TryGetValue( CloseApplicationSchemaName, out value )  )
				{
					return Convert.ToBoolean( value );							    
			    }
				AomAttribute attribute;
				if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.MessageSettings.CloseApplication", out attribute ) )
				{
					return Convert.ToBoolean( attribute.Default );
				}
				else
				{
					throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.CloseApplication' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
				}                
			}
			set
			{
				object oldValue;
				bool unset = false;
				if ( !m_attributes.TryGetValue( CloseApplicationSchemaName, out oldValue ) )
				{
					AomAttribute attribute;
					if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.MessageSettings.CloseApplication", out attribute ) )
					{
						oldValue = Convert.ToBoolean( attribute.Default );
						unset = true;
					}
				}
			
        		PropertyArgs args = new PropertyArgs( this, CloseApplicationSchemaName, true, value, oldValue, unset );
        		OnChanging( this, args );
        		
        		m_attributes[CloseApplicationSchemaName] = value;
        		
        		Manager transactionManager = this.TransactionManager;
        		
        		try
        		{
	        		if (transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}	
	        		args.Type = Action.Modify; // prevent events from being muted
	        		OnChanged( this, args );
	        		OnPropertyChanged( CloseApplicationSchemaName );				
					
					if (transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch ( Exception e )
				{	
					if ( e is AomBusinessRuleViolationException )
					{
						// We only want to undo the transaction if a 'business rule' is violated. This means that only the object which
						// triggered the validation failure will be reverted.  If we've got something more fundamental (like a memory corruption)
						// then there is no real need to undo any changes, as the application is most likely in an extremely buggy state.  Instead we 'Rollback',
						// which reverts all objects and we may take the opportunity (UI Application permitting) to exit the application in a 
						// controlled manner.						   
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
					throw e;
				}                                			        	        		
			}
		}
		[AomXmlAttribute()]
		public bool TerminateApplication
		{
			get
			{
				object value;
				if ( m_attributes.TryGetValue( TerminateApplicationSchemaName, out value )  )
				{
					return Convert.ToBoolean( value );							    
			    }
				AomAttribute attribute;
				if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.MessageSettings.TerminateApplication", out attribute ) )
				{
					return Convert.ToBoolean( attribute.Default );
				}
				else
				{
					throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.TerminateApplication' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
				}                
			}
			set
			{
				object oldValue;
				bool unset = false;
				if ( !m_attributes.TryGetValue( TerminateApplicationSchemaName, out oldValue ) )
				{
					AomAttribute attribute;
					if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.MessageSettings.TerminateApplication", out attribute ) )
					{
						oldValue = Convert.ToBoolean( attribute.Default );
						unset = true;
					}
				}
			
        		PropertyArgs args = new PropertyArgs( this, TerminateApplicationSchemaName, true, value, oldValue, unset );
        		OnChanging( this, args );
        		
        		m_attributes[TerminateApplicationSchemaName] = value;
        		
        		Manager transactionManager = this.TransactionManager;
        		
        		try
        		{
	        		if (transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}	
	        		args.Type = Action.Modify; // prevent events from being muted
	        		OnChanged( this, args );
	        		OnPropertyChanged( TerminateApplicationSchemaName );				
					
					if (transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch ( Exception e )
				{	
					if ( e is AomBusinessRuleViolationException )
					{
						// We only want to undo the transaction if a 'business rule' is violated. This means that only the object which
						// triggered the validation failure will be reverted.  If we've got something more fundamental (like a memory corruption)
						// then there is no real need to undo any changes, as the application is most likely in an extremely buggy state.  Instead we 'Rollback',
						// which reverts all objects and we may take the opportunity (UI Application permitting) to exit the application in a 
						// controlled manner.						   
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
					throw e;
				}                                			        	        		
			}
		}
		[AomXmlAttribute()]
		public int WaitTime
		{
			get
			{
				object value;
				if ( m_attributes.TryGetValue( WaitTimeSchemaName, out value )  )
				{
					// Convert.ToInt32 converts the stored object. Values stored by this setter are
					// always within 2 to 120, but values placed in the map by other paths are not
					// range-checked here.
					return Convert.ToInt32( value );							    
			    }
				AomAttribute attribute;
				if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.MessageSettings.WaitTime", out attribute ) )
				{
					return Convert.ToInt32( attribute.Default );
				}
				else
				{
					throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.WaitTime' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
				}                
			}
			set
			{
		       	
		       	// WaitTime accepts 2 to 120 inclusive. For example, 1 and 121 throw, while 2 and
		       	// 120 are stored. The range check runs before OnChanging, so a rejected value
		       	// raises no events.
		       	if ( ( value < 2 ) || ( value > 120 ) )
                {
	                AomMinMaxValueOutOfRangeException e = new AomMinMaxValueOutOfRangeException( this,
	                                                                              WaitTimeSchemaName,
	                                                                              value);
	                throw e;                
                }		       	
		       		    		    		    
		        object oldValue;
				bool unset = false;
				if ( !m_attributes.TryGetValue( WaitTimeSchemaName, out oldValue ) )
				{
					AomAttribute attribute;
					if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.MessageSettings.WaitTime", out attribute ) )
					{
						oldValue = Convert.ToInt32( attribute.Default );
						unset = true;
					}
				}	
			
        		PropertyArgs args = new PropertyArgs( this, WaitTimeSchemaName, true, value, oldValue, unset );
        		OnChanging( this, args );
        		
        		m_attributes[WaitTimeSchemaName] = value;
        		
        		Manager transactionManager = this.TransactionManager;
        		
        		try
        		{
	        		if (transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}	
	        		args.Type = Action.Modify; // prevent events from being muted
	        		OnChanged( this, args );
	        		OnPropertyChanged( WaitTimeSchemaName );				
					
					if (transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch ( Exception e )
				{	
					if ( e is AomBusinessRuleViolationException )
					{
						// We only want to undo the transaction if a 'business rule' is violated. This means that only the object which
						// triggered the validation failure will be reverted.  If we've got something more fundamental (like a memory corruption)
						// then there is no real need to undo any changes, as the application is most likely in an extremely buggy state.  Instead we 'Rollback',
						// which reverts all objects and we may take the opportunity (UI Application permitting) to exit the application in a 
						// controlled manner.						   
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
					throw e;
				}                                			        	        		
			}
		}
		[AomXmlAttribute()]
		public string AccessDeniedMessageCaption
		{
			get
			{
				object value;
				if ( m_attributes.TryGetValue( AccessDeniedMessageCaptionSchemaName, out value )  )
				{
					// Convert.ToString returns an empty string for a null stored value. Assigning
					// null therefore reads back as "" rather than null.
					return Convert.ToString( value );							    
			    }
				AomAttribute attribute;
				if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.MessageSettings.AccessDeniedMessageCaption", out attribute ) )
				{
					return Convert.ToString( attribute.Default );
				}
				else
				{
					throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.AccessDeniedMessageCaption' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
				}                
			}
			set
			{
				object oldValue;
				bool unset = false;
				if ( !m_attributes.TryGetValue( AccessDeniedMessageCaptionSchemaName, out oldValue ) )
				{
					AomAttribute attribute;
					if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.MessageSettings.AccessDeniedMessageCaption", out attribute ) )
					{
						oldValue = Convert.ToString( attribute.Default );
						unset = true;
					}
				}
			
        		PropertyArgs args = new PropertyArgs( this, AccessDeniedMessageCaptionSchemaName, true, value, oldValue, unset );
        		OnChanging( this, args );
        		
        		m_attributes[AccessDeniedMessageCaptionSchemaName] = value;
        		
        		Manager transactionManager = this.TransactionManager;
        		
        		try
        		{
	        		if (transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}	
	        		args.Type = Action.Modify; // prevent events from being muted
	        		OnChanged( this, args );
	        		OnPropertyChanged( AccessDeniedMessageCaptionSchemaName );				
					
					if (transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch ( Exception e )
				{	
					if ( e is AomBusinessRuleViolationException )
					{
						// We only want to undo the transaction if a 'business rule' is violated. This means that only the object which
						// triggered the validation failure will be reverted.  If we've got something more fundamental (like a memory corruption)
						// then there is no real need to undo any changes, as the application is most likely in an extremely buggy state.  Instead we 'Rollback',
						// which reverts all objects and we may take the opportunity (UI Application permitting) to exit the application in a 
						// controlled manner.						   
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
					throw e;
				}                                			        	        		
			}
		}
		[AomXmlAttribute()]
		public string AccessDeniedMessageBody
		{
			get
			{
				object value;
				if ( m_attributes.TryGetValue( AccessDeniedMessageBodySchemaName, out value )  )
				{
					return Convert.ToString( value );							    
			    }
				AomAttribute attribute;
				if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.MessageSettings.AccessDeniedMessageBody", out attribute ) )
				{
					return Convert.ToString( attribute.Default );
				}
				else
				{
					throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.AccessDeniedMessageBody' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
				}                
			}
			set
			{
				object oldValue;
				bool unset = false;
				if ( !m_attributes.TryGetValue( AccessDeniedMessageBodySchemaName, out oldValue ) )
				{
					AomAttribute attribute;
					if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.MessageSettings.AccessDeniedMessageBody", out attribute ) )
					{
						oldValue = Convert.ToString( attribute.Default );
						unset = true;
					}
				}
			
        		PropertyArgs args = new PropertyArgs( this, AccessDeniedMessageBodySchemaName, true, value, oldValue, unset );
        		OnChanging( this, args );
        		
        		m_attributes[AccessDeniedMessageBodySchemaName] = value;
        		
        		Manager transactionManager = this.TransactionManager;
        		
        		try
        		{
	        		if (transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}	
	        		args.Type = Action.Modify; // prevent events from being muted
	        		OnChanged( this, args );
	        		OnPropertyChanged( AccessDeniedMessageBodySchemaName );				
					
					if (transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch ( Exception e )
				{	
					if ( e is AomBusinessRuleViolationException )
					{
						// We only want to undo the transaction if a 'business rule' is violated. This means that only the object which
						// triggered the validation failure will be reverted.  If we've got something more fundamental (like a memory corruption)
						// then there is no real need to undo any changes, as the application is most likely in an extremely buggy state.  Instead we 'Rollback',
						// which reverts all objects and we may take the opportunity (UI Application permitting) to exit the application in a 
						// controlled manner.						   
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
					throw e;
				}                                			        	        		
			}
		}
		[AomXmlAttribute()]
		public string ApplicationLimitsExceededMessageCaption
		{
			get
			{
				object value;
				if ( m_attributes.TryGetValue( ApplicationLimitsExceededMessageCaptionSchemaName, out value )  )
				{
					return Convert.ToString( value );							    
			    }
				AomAttribute attribute;
				if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.MessageSettings.ApplicationLimitsExceededMessageCaption", out attribute ) )
				{
					return Convert.ToString( attribute.Default );
				}
				else
				{
					throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.ApplicationLimitsExceededMessageCaption' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
				}                
			}
			set
			{
				object oldValue;
				bool unset = false;
				if ( !m_attributes.TryGetValue( ApplicationLimitsExceededMessageCaptionSchemaName, out oldValue ) )
				{
					AomAttribute attribute;
					if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.MessageSettings.ApplicationLimitsExceededMessageCaption", out attribute ) )
					{
						oldValue = Convert.ToString( attribute.Default );
						unset = true;
					}
				}
			
        		PropertyArgs args = new PropertyArgs( this, ApplicationLimitsExceededMessageCaptionSchemaName, true, value, oldValue, unset );
        		OnChanging( this, args );
        		
        		m_attributes[ApplicationLimitsExceededMessageCaptionSchemaName] = value;
        		
        		Manager transactionManager = this.TransactionManager;
        		
        		try
        		{
	        		if (transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}	
	        		args.Type = Action.Modify; // prevent events from being muted
	        		OnChanged( this, args );
	        		OnPropertyChanged( ApplicationLimitsExceededMessageCaptionSchemaName );				
					
					if (transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch ( Exception e )
				{	
					if ( e is AomBusinessRuleViolationException )
					{
						// We only want to undo the transaction if a 'business rule' is violated. This means that only the object which
						// triggered the validation failure will be reverted.  If we've got something more fundamental (like a memory corruption)
						// then there is no real need to undo any changes, as the application is most likely in an extremely buggy state.  Instead we 'Rollback',
						// which reverts all objects and we may take the opportunity (UI Application permitting) to exit the application in a 
						// controlled manner.						   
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
					throw e;
				}                                			        	        		
			}
		}
		[AomXmlAttribute()]
		public string ApplicationLimitsExceededMessageBody
		{
			get
			{
				object value;
				if ( m_attributes.TryGetValue( ApplicationLimitsExceededMessageBodySchemaName, out value )  )
				{
					return Convert.ToString( value );							    
			    }
				AomAttribute attribute;
				if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.MessageSettings.ApplicationLimitsExceededMessageBody", out attribute ) )
				{
					return Convert.ToString( attribute.Default );
				}
				else
				{
					throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.ApplicationLimitsExceededMessageBody' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
				}                
			}
			set
			{
				object oldValue;
				bool unset = false;
				if ( !m_attributes.TryGetValue( ApplicationLimitsExceededMessageBodySchemaName, out oldValue ) )
				{
					AomAttribute attribute;
					if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.MessageSettings.ApplicationLimitsExceededMessageBody", out attribute ) )
					{
						oldValue = Convert.ToString( attribute.Default );
						unset = true;
					}
				}
			
        		PropertyArgs args = new PropertyArgs( this, ApplicationLimitsExceededMessageBodySchemaName, true, value, oldValue, unset );
        		OnChanging( this, args );
        		
        		m_attributes[ApplicationLimitsExceededMessageBodySchemaName] = value;
        		
        		Manager transactionManager = this.TransactionManager;
        		
        		try
        		{
	        		if (transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}	
	        		args.Type = Action.Modify; // prevent events from being muted
	        		OnChanged( this, args );
	        		OnPropertyChanged( ApplicationLimitsExceededMessageBodySchemaName );				
					
					if (transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch ( Exception e )
				{	
					if ( e is AomBusinessRuleViolationException )
					{
						// We only want to undo the transaction if a 'business rule' is violated. This means that only the object which
						// triggered the validation failure will be reverted.  If we've got something more fundamental (like a memory corruption)
						// then there is no real need to undo any changes, as the application is most likely in an extremely buggy state.  Instead we 'Rollback',
						// which reverts all objects and we may take the opportunity (UI Application permitting) to exit the application in a 
						// controlled manner.						   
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
					throw e;
				}                                			        	        		
			}
		}
		[AomXmlAttribute()]
		public string TimeLimitsWarningMessageCaption
		{
			get
			{
				object value;
				if ( m_attributes.TryGetValue( TimeLimitsWarningMessageCaptionSchemaName, out value )  )
				{
					return Convert.ToString( value );							    
			    }
				AomAttribute attribute;
				if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.MessageSettings.TimeLimitsWarningMessageCaption", out attribute ) )
				{
					return Convert.ToString( attribute.Default );
				}
				else
				{
					throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.TimeLimitsWarningMessageCaption' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
				}                
			}
			set
			{
				object oldValue;
				bool unset = false;
				if ( !m_attributes.TryGetValue( TimeLimitsWarningMessageCaptionSchemaName, out oldValue ) )
				{
					AomAttribute attribute;
					if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.MessageSettings.TimeLimitsWarningMessageCaption", out attribute ) )
					{
						oldValue = Convert.ToString( attribute.Default );
						unset = true;
					}
				}
			
        		PropertyArgs args = new PropertyArgs( this, TimeLimitsWarningMessageCaptionSchemaName, true, value, oldValue, unset );
        		OnChanging( this, args );
        		
        		m_attributes[TimeLimitsWarningMessageCaptionSchemaName] = value;
        		
        		Manager transactionManager = this.TransactionManager;
        		
        		try
        		{
	        		if (transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}	
	        		args.Type = Action.Modify; // prevent events from being muted
	        		OnChanged( this, args );
	        		OnPropertyChanged( TimeLimitsWarningMessageCaptionSchemaName );				
					
					if (transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch ( Exception e )
				{	
					if ( e is AomBusinessRuleViolationException )
					{
						// We only want to undo the transaction if a 'business rule' is violated. This means that only the object which
						// triggered the validation failure will be reverted.  If we've got something more fundamental (like a memory corruption)
						// then there is no real need to undo any changes, as the application is most likely in an extremely buggy state.  Instead we 'Rollback',
						// which reverts all objects and we may take the opportunity (UI Application permitting) to exit the application in a 
						// controlled manner.						   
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
					throw e;
				}                                			        	        		
			}
		}
		[AomXmlAttribute()]
		public string TimeLimitsWarningMessageBody
		{
			get
			{
				object value;
				if ( m_attributes.TryGetValue( TimeLimitsWarningMessageBodySchemaName, out value )  )
				{
					return Convert.ToString( value );							    
			    }
				AomAttribute attribute;
				if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.MessageSettings.TimeLimitsWarningMessageBody", out attribute ) )
				{
					return Convert.ToString( attribute.Default );
				}
				else
				{
					throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.TimeLimitsWarningMessageBody' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
				}                
			}
			set
			{
				object oldValue;
				bool unset = false;
				if ( !m_attributes.TryGetValue( TimeLimitsWarningMessageBodySchemaName, out oldValue ) )
				{
					AomAttribute attribute;
					if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.MessageSettings.TimeLimitsWarningMessageBody", out attribute ) )
					{
						oldValue = Convert.ToString( attribute.Default );
						unset = true;
					}
				}
			
        		PropertyArgs args = new PropertyArgs( this, TimeLimitsWarningMessageBodySchemaName, true, value, oldValue, unset );
        		OnChanging( this, args );
        		
        		m_attributes[TimeLimitsWarningMessageBodySchemaName] = value;
        		
        		Manager transactionManager = this.TransactionManager;
        		
        		try
        		{
	        		if (transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}	
	        		args.Type = Action.Modify; // prevent events from being muted
	        		OnChanged( this, args );
	        		OnPropertyChanged( TimeLimitsWarningMessageBodySchemaName );				
					
					if (transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch ( Exception e )
				{	
					if ( e is AomBusinessRuleViolationException )
					{
						// We only want to undo the transaction if a 'business rule' is violated. This means that only the object which
						// triggered the validation failure will be reverted.  If we've got something more fundamental (like a memory corruption)
						// then there is no real need to undo any changes, as the application is most likely in an extremely buggy state.  Instead we 'Rollback',
						// which reverts all objects and we may take the opportunity (UI Application permitting) to exit the application in a 
						// controlled manner.						   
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
					throw e;
				}                                			        	        		
			}
		}
		[AomXmlAttribute()]
		public string TimeLimitsDeniedMessageCaption
		{
			get
			{
				object value;
				if ( m_attributes.TryGetValue( TimeLimitsDeniedMessageCaptionSchemaName, out value )  )
				{
					return Convert.ToString( value );							    
			    }
				AomAttribute attribute;
				if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.MessageSettings.TimeLimitsDeniedMessageCaption", out attribute ) )
				{
					return Convert.ToString( attribute.Default );
				}
				else
				{
					throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.TimeLimitsDeniedMessageCaption' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
				}                
			}
			set
			{
				object oldValue;
				bool unset = false;
				if ( !m_attributes.TryGetValue( TimeLimitsDeniedMessageCaptionSchemaName, out oldValue ) )
				{
					AomAttribute attribute;
					if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.MessageSettings.TimeLimitsDeniedMessageCaption", out attribute ) )
					{
						oldValue = Convert.ToString( attribute.Default );
						unset = true;
					}
				}
			
        		PropertyArgs args = new PropertyArgs( this, TimeLimitsDeniedMessageCaptionSchemaName, true, value, oldValue, unset );
        		OnChanging( this, args );
        		
        		m_attributes[TimeLimitsDeniedMessageCaptionSchemaName] = value;
        		
        		Manager transactionManager = this.TransactionManager;
        		
        		try
        		{
	        		if (transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}	
	        		args.Type = Action.Modify; // prevent events from being muted
	        		OnChanged( this, args );
	        		OnPropertyChanged( TimeLimitsDeniedMessageCaptionSchemaName );				
					
					if (transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch ( Exception e )
				{	
					if ( e is AomBusinessRuleViolationException )
					{
						// We only want to undo the transaction if a 'business rule' is violated. This means that only the object which
						// triggered the validation failure will be reverted.  If we've got something more fundamental (like a memory corruption)
						// then there is no real need to undo any changes, as the application is most likely in an extremely buggy state.  Instead we 'Rollback',
						// which reverts all objects and we may take the opportunity (UI Application permitting) to exit the application in a 
						// controlled manner.						   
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
					throw e;
				}                                			        	        		
			}
		}
		[AomXmlAttribute()]
		public string TimeLimitsDeniedMessageBody
		{
			get
			{
				object value;
				if ( m_attributes.TryGetValue( TimeLimitsDeniedMessageBodySchemaName, out value )  )
				{
					return Convert.ToString( value );							    
			    }
				AomAttribute attribute;
				if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.MessageSettings.TimeLimitsDeniedMessageBody", out attribute ) )
				{
					return Convert.ToString( attribute.Default );
				}
				else
				{
					throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.TimeLimitsDeniedMessageBody' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
				}                
			}
			set
			{
				object oldValue;
				bool unset = false;
				if ( !m_attributes.TryGetValue( TimeLimitsDeniedMessageBodySchemaName, out oldValue ) )
				{
					AomAttribute attribute;
					if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.MessageSettings.TimeLimitsDeniedMessageBody", out attribute ) )
					{
						oldValue = Convert.ToString( attribute.Default );
						unset = true;
					}
				}
			
        		PropertyArgs args = new PropertyArgs( this, TimeLimitsDeniedMessageBodySchemaName, true, value, oldValue, unset );
        		OnChanging( this, args );
        		
        		m_attributes[TimeLimitsDeniedMessageBodySchemaName] = value;
        		
        		Manager transactionManager = this.TransactionManager;
        		
        		try
        		{
	        		if (transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}	
	        		args.Type = Action.Modify; // prevent events from being muted
	        		OnChanged( this, args );
	        		OnPropertyChanged( TimeLimitsDeniedMessageBodySchemaName );				
					
					if (transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch ( Exception e )
				{	
					if ( e is AomBusinessRuleViolationException )
					{
						// We only want to undo the transaction if a 'business rule' is violated. This means that only the object which
						// triggered the validation failure will be reverted.  If we've got something more fundamental (like a memory corruption)
						// then there is no real need to undo any changes, as the application is most likely in an extremely buggy state.  Instead we 'Rollback',
						// which reverts all objects and we may take the opportunity (UI Application permitting) to exit the application in a 
						// controlled manner.						   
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
					throw e;
				}                                			        	        		
			}
		}
		[AomXmlAttribute()]
		public string SelfAuthorizationMessageCaption
		{
			get
			{
				object value;
				if ( m_attributes.TryGetValue( SelfAuthorizationMessageCaptionSchemaName, out value )  )
				{
					return Convert.ToString( value );							    
			    }
				AomAttribute attribute;
				if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.MessageSettings.SelfAuthorizationMessageCaption", out attribute ) )
				{
					return Convert.ToString( attribute.Default );
				}
				else
				{
					throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.SelfAuthorizationMessageCaption' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
				}                
			}
			set
			{
				object oldValue;
				bool unset = false;
				if ( !m_attributes.TryGetValue( SelfAuthorizationMessageCaptionSchemaName, out oldValue ) )
				{
					AomAttribute attribute;
					if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.MessageSettings.SelfAuthorizationMessageCaption", out attribute ) )
					{
						oldValue = Convert.ToString( attribute.Default );
						unset = true;
					}
				}
			
        		PropertyArgs args = new PropertyArgs( this, SelfAuthorizationMessageCaptionSchemaName, true, value, oldValue, unset );
        		OnChanging( this, args );
        		
        		m_attributes[SelfAuthorizationMessageCaptionSchemaName] = value;
        		
        		Manager transactionManager = this.TransactionManager;
        		
        		try
        		{
	        		if (transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}	
	        		args.Type = Action.Modify; // prevent events from being muted
	        		OnChanged( this, args );
	        		OnPropertyChanged( SelfAuthorizationMessageCaptionSchemaName );				
					
					if (transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch ( Exception e )
				{	
					if ( e is AomBusinessRuleViolationException )
					{
						// We only want to undo the transaction if a 'business rule' is violated. This means that only the object which
						// triggered the validation failure will be reverted.  If we've got something more fundamental (like a memory corruption)
						// then there is no real need to undo any changes, as the application is most likely in an extremely buggy state.  Instead we 'Rollback',
						// which reverts all objects and we may take the opportunity (UI Application permitting) to exit the application in a 
						// controlled manner.						   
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
					throw e;
				}                                			        	        		
			}
		}
		[AomXmlAttribute()]
		public string SelfAuthorizationMessageBody
		{
			get
			{
				object value;
				if ( m_attributes.TryGetValue( SelfAuthorizationMessageBodySchemaName, out value )  )
				{
					return Convert.ToString( value );							    
			    }
				AomAttribute attribute;
				if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.MessageSettings.SelfAuthorizationMessageBody", out attribute ) )
				{
					return Convert.ToString( attribute.Default );
				}
				else
				{
					throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.SelfAuthorizationMessageBody' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
				}                
			}
			set
			{
				object oldValue;
				bool unset = false;
				if ( !m_attributes.TryGetValue( SelfAuthorizationMessageBodySchemaName, out oldValue ) )
				{
					AomAttribute attribute;
					if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.MessageSettings.SelfAuthorizationMessageBody", out attribute ) )
					{
						oldValue = Convert.ToString( attribute.Default );
						unset = true;
					}
				}
			
        		PropertyArgs args = new PropertyArgs( this, SelfAuthorizationMessageBodySchemaName, true, value, oldValue, unset );
        		OnChanging( this, args );
        		
        		m_attributes[SelfAuthorizationMessageBodySchemaName] = value;
        		
        		Manager transactionManager = this.TransactionManager;
        		
        		try
        		{
	        		if (transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}	
	        		args.Type = Action.Modify; // prevent events from being muted
	        		OnChanged( this, args );
	        		OnPropertyChanged( SelfAuthorizationMessageBodySchemaName );				
					
					if (transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch ( Exception e )
				{	
					if ( e is AomBusinessRuleViolationException )
					{
						// We only want to undo the transaction if a 'business rule' is violated. This means that only the object which
						// triggered the validation failure will be reverted.  If we've got something more fundamental (like a memory corruption)
						// then there is no real need to undo any changes, as the application is most likely in an extremely buggy state.  Instead we 'Rollback',
						// which reverts all objects and we may take the opportunity (UI Application permitting) to exit the application in a 
						// controlled manner.						   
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
					throw e;
				}                                			        	        		
			}
		}
		[AomXmlAttribute()]
		public string SelfAuthorizationResponseCaption
		{
			get
			{
				object value;
				if ( m_attributes.TryGetValue( SelfAuthorizationResponseCaptionSchemaName, out value )  )
				{
					return Convert.ToString( value );							    
			    }
				AomAttribute attribute;
				if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.MessageSettings.SelfAuthorizationResponseCaption", out attribute ) )
				{
					return Convert.ToString( attribute.Default );
				}
				else
				{
					throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.SelfAuthorizationResponseCaption' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
				}                
			}
			set
			{
				object oldValue;
				bool unset = false;
				if ( !m_attributes.TryGetValue( SelfAuthorizationResponseCaptionSchemaName, out oldValue ) )
				{
					AomAttribute attribute;
					if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.MessageSettings.SelfAuthorizationResponseCaption", out attribute ) )
					{
						oldValue = Convert.ToString( attribute.Default );
						unset = true;
					}
				}
			
        		PropertyArgs args = new PropertyArgs( this, SelfAuthorizationResponseCaptionSchemaName, true, value, oldValue, unset );
        		OnChanging( this, args );
        		
        		m_attributes[SelfAuthorizationResponseCaptionSchemaName] = value;
        		
        		Manager transactionManager = this.TransactionManager;
        		
        		try
        		{
	        		if (transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}	
	        		args.Type = Action.Modify; // prevent events from being muted
	        		OnChanged( this, args );
	        		OnPropertyChanged( SelfAuthorizationResponseCaptionSchemaName );				
					
					if (transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch ( Exception e )
				{	
					if ( e is AomBusinessRuleViolationException )
					{
						// We only want to undo the transaction if a 'business rule' is violated. This means that only the object which
						// triggered the validation failure will be reverted.  If we've got something more fundamental (like a memory corruption)
						// then there is no real need to undo any changes, as the application is most likely in an extremely buggy state.  Instead we 'Rollback',
						// which reverts all objects and we may take the opportunity (UI Application permitting) to exit the application in a 
						// controlled manner.						   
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
					throw e;
				}                                			        	        		
			}
		}
		[AomXmlAttribute()]
		public string SelfAuthorizationResponseBody
		{
			get
			{
				object value;
				if ( m_attributes.TryGetValue( SelfAuthorizationResponseBodySchemaName, out value )  )
				{
					return Convert.ToString( value );							    
			    }
				AomAttribute attribute;
				if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.MessageSettings.SelfAuthorizationResponseBody", out attribute ) )
				{
					return Convert.ToString( attribute.Default );
				}
				else
				{
					throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.SelfAuthorizationResponseBody' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
				}                
			}
			set
			{
				object oldValue;
				bool unset = false;
				if ( !m_attributes.TryGetValue( SelfAuthorizationResponseBodySchemaName, out oldValue ) )
				{
					AomAttribute attribute;
					if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.MessageSettings.SelfAuthorizationResponseBody", out attribute ) )
					{
						oldValue = Convert.ToString( attribute.Default );
						unset = true;
					}
				}
			
        		PropertyArgs args = new PropertyArgs( this, SelfAuthorizationResponseBodySchemaName, true, value, oldValue, unset );
        		OnChanging( this, args );
        		
        		m_attributes[SelfAuthorizationResponseBodySchemaName] = value;
        		
        		Manager transactionManager = this.TransactionManager;
        		
        		try
        		{
	        		if (transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}	
	        		args.Type = Action.Modify; // prevent events from being muted
	        		OnChanged( this, args );
	        		OnPropertyChanged( SelfAuthorizationResponseBodySchemaName );				
					
					if (transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch ( Exception e )
				{	
					if ( e is AomBusinessRuleViolationException )
					{
						// We only want to undo the transaction if a 'business rule' is violated. This means that only the object which
						// triggered the validation failure will be reverted.  If we've got something more fundamental (like a memory corruption)
						// then there is no real need to undo any changes, as the application is most likely in an extremely buggy state.  Instead we 'Rollback',
						// which reverts all objects and we may take the opportunity (UI Application permitting) to exit the application in a 
						// controlled manner.						   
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
					throw e;
				}                                			        	        		
			}
		}
		[AomXmlAttribute()]
		public bool ANACMessageBoxEnabled
		{
			get
			{
				object value;
				if ( m_attributes.TryGetValue( ANACMessageBoxEnabledSchemaName, out value )  )
				{
					return Convert.ToBoolean( value );							    
			    }
				AomAttribute attribute;
				if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.MessageSettings.ANACMessageBoxEnabled", out attribute ) )
				{
					return Convert.ToBoolean( attribute.Default );
				}
				else
				{
					throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.ANACMessageBoxEnabled' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
				}                
			}
			set
			{
				object oldValue;
				bool unset = false;
				if ( !m_attributes.TryGetValue( ANACMessageBoxEnabledSchemaName, out oldValue ) )
				{
					AomAttribute attribute;
					if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.MessageSettings.ANACMessageBoxEnabled", out attribute ) )
					{
						oldValue = Convert.ToBoolean( attribute.Default );
						unset = true;
					}
				}
			
        		PropertyArgs args = new PropertyArgs( this, ANACMessageBoxEnabledSchemaName, true, value, oldValue, unset );
        		OnChanging( this, args );
        		
        		m_attributes[ANACMessageBoxEnabledSchemaName] = value;
        		
        		Manager transactionManager = this.TransactionManager;
        		
        		try
        		{
	        		if (transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}	
	        		args.Type = Action.Modify; // prevent events from being muted
	        		OnChanged( this, args );
	        		OnPropertyChanged( ANACMessageBoxEnabledSchemaName );				
					
					if (transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch ( Exception e )
				{	
					if ( e is AomBusinessRuleViolationException )
					{
						// We only want to undo the transaction if a 'business rule' is violated. This means that only the object which
						// triggered the validation failure will be reverted.  If we've got something more fundamental (like a memory corruption)
						// then there is no real need to undo any changes, as the application is most likely in an extremely buggy state.  Instead we 'Rollback',
						// which reverts all objects and we may take the opportunity (UI Application permitting) to exit the application in a 
						// controlled manner.						   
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
					throw e;
				}                                			        	        		
			}
		}
		[AomXmlAttribute()]
		public int ANACMessageDelayBetweenMessageBoxes
		{
			get
			{
				object value;
				if ( m_attributes.TryGetValue( ANACMessageDelayBetweenMessageBoxesSchemaName, out value )  )
				{
					return Convert.ToInt32( value );							    
			    }
				AomAttribute attribute;
				if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.MessageSettings.ANACMessageDelayBetweenMessageBoxes", out attribute ) )
				{
					return Convert.ToInt32( attribute.Default );
				}
				else
				{
					throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.ANACMessageDelayBetweenMessageBoxes' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
				}                
			}
			set
			{
		       	
		       	// Only a lower bound is enforced here. Zero is accepted, and any non-negative int
		       	// up to int.MaxValue is stored.
		       	if ( ( value < 0 ) )
                {
	                AomMinValueOutOfRangeException e = new AomMinValueOutOfRangeException( this,
	                                                                              ANACMessageDelayBetweenMessageBoxesSchemaName,
	                                                                              value);
	                throw e;                
                }		       	
		       		    		    		    
		        object oldValue;
				bool unset = false;
				if ( !m_attributes.TryGetValue( ANACMessageDelayBetweenMessageBoxesSchemaName, out oldValue ) )
				{
					AomAttribute attribute;
					if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.MessageSettings.ANACMessageDelayBetweenMessageBoxes", out attribute ) )
					{
						oldValue = Convert.ToInt32( attribute.Default );
						unset = true;
					}
				}	
			
        		PropertyArgs args = new PropertyArgs( this, ANACMessageDelayBetweenMessageBoxesSchemaName, true, value, oldValue, unset );
        		OnChanging( this, args );
        		
        		m_attributes[ANACMessageDelayBetweenMessageBoxesSchemaName] = value;
        		
        		Manager transactionManager = this.TransactionManager;
        		
        		try
        		{
	        		if (transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}	
	        		args.Type = Action.Modify; // prevent events from being muted
	        		OnChanged( this, args );
	        		OnPropertyChanged( ANACMessageDelayBetweenMessageBoxesSchemaName );				
					
					if (transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch ( Exception e )
				{	
					if ( e is AomBusinessRuleViolationException )
					{
						// We only want to undo the transaction if a 'business rule' is violated. This means that only the object which
						// triggered the validation failure will be reverted.  If we've got something more fundamental (like a memory corruption)
						// then there is no real need to undo any changes, as the application is most likely in an extremely buggy state.  Instead we 'Rollback',
						// which reverts all objects and we may take the opportunity (UI Application permitting) to exit the application in a 
						// controlled manner.						   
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
					throw e;
				}                                			        	        		
			}
		}
		[AomXmlAttribute()]
		public string ANACMessageBoxCaption
		{
			get
			{
				object value;
				if ( m_attributes.TryGetValue( ANACMessageBoxCaptionSchemaName, out value )  )
				{
					return Convert.ToString( value );							    
			    }
				AomAttribute attribute;
				if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.MessageSettings.ANACMessageBoxCaption", out attribute ) )
				{
					return Convert.ToString( attribute.Default );
				}
				else
				{
					throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.ANACMessageBoxCaption' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
				}                
			}
			set
			{
				object oldValue;
				bool unset = false;
				if ( !m_attributes.TryGetValue( ANACMessageBoxCaptionSchemaName, out oldValue ) )
				{
					AomAttribute attribute;
					if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.MessageSettings.ANACMessageBoxCaption", out attribute ) )
					{
						oldValue = Convert.ToString( attribute.Default );
						unset = true;
					}
				}
			
        		PropertyArgs args = new PropertyArgs( this, ANACMessageBoxCaptionSchemaName, true, value, oldValue, unset );
        		OnChanging( this, args );
        		
        		m_attributes[ANACMessageBoxCaptionSchemaName] = value;
        		
        		Manager transactionManager = this.TransactionManager;
        		
        		try
        		{
	        		if (transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}	
	        		args.Type = Action.Modify; // prevent events from being muted
	        		OnChanged( this, args );
	        		OnPropertyChanged( ANACMessageBoxCaptionSchemaName );				
					
					if (transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch ( Exception e )
				{	
					if ( e is AomBusinessRuleViolationException )
					{
						// We only want to undo the transaction if a 'business rule' is violated. This means that only the object which
						// triggered the validation failure will be reverted.  If we've got something more fundamental (like a memory corruption)
						// then there is no real need to undo any changes, as the application is most likely in an extremely buggy state.  Instead we 'Rollback',
						// which reverts all objects and we may take the opportunity (UI Application permitting) to exit the application in a 
						// controlled manner.						   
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
					throw e;
				}                                			        	        		
			}
		}
		[AomXmlAttribute()]
		public string ANACMessageBoxBody
		{
			get
			{
				object value;
				if ( m_attributes.TryGetValue( ANACMessageBoxBodySchemaName, out value )  )
				{
					return Convert.ToString( value );							    
			    }
				AomAttribute attribute;
				if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.MessageSettings.ANACMessageBoxBody", out attribute ) )
				{
					return Convert.ToString( attribute.Default );
				}
				else
				{
					throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.ANACMessageBoxBody' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
				}                
			}
			set
			{
				object oldValue;
				bool unset = false;
				if ( !m_attributes.TryGetValue( ANACMessageBoxBodySchemaName, out oldValue ) )
				{
					AomAttribute attribute;
					if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.MessageSettings.ANACMessageBoxBody", out attribute ) )
					{
						oldValue = Convert.ToString( attribute.Default );
						unset = true;
					}
				}
			
        		PropertyArgs args = new PropertyArgs( this, ANACMessageBoxBodySchemaName, true, value, oldValue, unset );
        		OnChanging( this, args );
        		
        		m_attributes[ANACMessageBoxBodySchemaName] = value;
        		
        		Manager transactionManager = this.TransactionManager;
        		
        		try
        		{
	        		if (transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}	
	        		args.Type = Action.Modify; // prevent events from being muted
	        		OnChanged( this, args );
	        		OnPropertyChanged( ANACMessageBoxBodySchemaName );				
					
					if (transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch ( Exception e )
				{	
					if ( e is AomBusinessRuleViolationException )
					{
						// We only want to undo the transaction if a 'business rule' is violated. This means that only the object which
						// triggered the validation failure will be reverted.  If we've got something more fundamental (like a memory corruption)
						// then there is no real need to undo any changes, as the application is most likely in an extremely buggy state.  Instead we 'Rollback',
						// which reverts all objects and we may take the opportunity (UI Application permitting) to exit the application in a 
						// controlled manner.						   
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
					throw e;
				}                                			        	        		
			}
		}
		[AomXmlAttribute()]
		public string SelfElevationCaption
		{
			get
			{
				object value;
				if ( m_attributes.TryGetValue( SelfElevationCaptionSchemaName, out value )  )
				{
					return Convert.ToString( value );							    
			    }
				AomAttribute attribute;
				if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.MessageSettings.SelfElevationCaption", out attribute ) )
				{
					return Convert.ToString( attribute.Default );
				}
				else
				{
					throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.SelfElevationCaption' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
				}                
			}
			set
			{
				object oldValue;
				bool unset = false;
				if ( !m_attributes.TryGetValue( SelfElevationCaptionSchemaName, out oldValue ) )
				{
					AomAttribute attribute;
					if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.MessageSettings.SelfElevationCaption", out attribute ) )
					{
						oldValue = Convert.ToString( attribute.Default );
						unset = true;
					}
				}
			
        		PropertyArgs args = new PropertyArgs( this, SelfElevationCaptionSchemaName, true, value, oldValue, unset );
        		OnChanging( this, args );
        		
        		m_attributes[SelfElevationCaptionSchemaName] = value;
        		
        		Manager transactionManager = this.TransactionManager;
        		
        		try
        		{
	        		if (transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}	
	        		args.Type = Action.Modify; // prevent events from being muted
	        		OnChanged( this, args );
	        		OnPropertyChanged( SelfElevationCaptionSchemaName );				
					
					if (transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch ( Exception e )
				{	
					if ( e is AomBusinessRuleViolationException )
					{
						// We only want to undo the transaction if a 'business rule' is violated. This means that only the object which
						// triggered the validation failure will be reverted.  If we've got something more fundamental (like a memory corruption)
						// then there is no real need to undo any changes, as the application is most likely in an extremely buggy state.  Instead we 'Rollback',
						// which reverts all objects and we may take the opportunity (UI Application permitting) to exit the application in a 
						// controlled manner.						   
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
					throw e;
				}                                			        	        		
			}
		}
		[AomXmlAttribute()]
		public string SelfElevationMessage
		{
			get
			{
				object value;
				if ( m_attributes.TryGetValue( SelfElevationMessageSchemaName, out value )  )
				{
					return Convert.ToString( value );							    
			    }
				AomAttribute attribute;
				if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.MessageSettings.SelfElevationMessage", out attribute ) )
				{
					return Convert.ToString( attribute.Default );
				}
				else
				{
					throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.SelfElevationMessage' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
				}                
			}
			set
			{
				object oldValue;
				bool unset = false;
				if ( !m_attributes.TryGetValue( SelfElevationMessageSchemaName, out oldValue ) )
				{
					AomAttribute attribute;
					if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.MessageSettings.SelfElevationMessage", out attribute ) )
					{
						oldValue = Convert.ToString( attribute.Default );
						unset = true;
					}
				}
			
        		PropertyArgs args = new PropertyArgs( this, SelfElevationMessageSchemaName, true, value, oldValue, unset );
        		OnChanging( this, args );
        		
        		m_attributes[SelfElevationMessageSchemaName] = value;
        		
        		Manager transactionManager = this.TransactionManager;
        		
        		try
        		{
	        		if (transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}	
	        		args.Type = Action.Modify; // prevent events from being muted
	        		OnChanged( this, args );
	        		OnPropertyChanged( SelfElevationMessageSchemaName );				
					
					if (transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch ( Exception e )
				{	
					if ( e is AomBusinessRuleViolationException )
					{
						// We only want to undo the transaction if a 'business rule' is violated. This means that only the object which
						// triggered the validation failure will be reverted.  If we've got something more fundamental (like a memory corruption)
						// then there is no real need to undo any changes, as the application is most likely in an extremely buggy state.  Instead we 'Rollback',
						// which reverts all objects and we may take the opportunity (UI Application permitting) to exit the application in a 
						// controlled manner.						   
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
					throw e;
				}                                			        	        		
			}
		}
		[AomXmlAttribute()]
		public string SelfElevationContextMenuText
		{
			get
			{
				object value;
				if ( m_attributes.TryGetValue( SelfElevationContextMenuTextSchemaName, out value )  )
				{
					return Convert.ToString( value );							    
			    }
				AomAttribute attribute;
				if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.MessageSettings.SelfElevationContextMenuText", out attribute ) )
				{
					return Convert.ToString( attribute.Default );
				}
				else
				{
					throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.SelfElevationContextMenuText' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
				}                
			}
			set
			{
				object oldValue;
				bool unset = false;
				if ( !m_attributes.TryGetValue( SelfElevationContextMenuTextSchemaName, out oldValue ) )
				{
					AomAttribute attribute;
					if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.MessageSettings.SelfElevationContextMenuText", out attribute ) )
					{
						oldValue = Convert.ToString( attribute.Default );
						unset = true;
					}
				}
			
        		PropertyArgs args = new PropertyArgs( this, SelfElevationContextMenuTextSchemaName, true, value, oldValue, unset );
        		OnChanging( this, args );
        		
        		m_attributes[SelfElevationContextMenuTextSchemaName] = value;
        		
        		Manager transactionManager = this.TransactionManager;
        		
        		try
        		{
	        		if (transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}	
	        		args.Type = Action.Modify; // prevent events from being muted
	        		OnChanged( this, args );
	        		OnPropertyChanged( SelfElevationContextMenuTextSchemaName );				
					
					if (transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch ( Exception e )
				{	
					if ( e is AomBusinessRuleViolationException )
					{
						// We only want to undo the transaction if a 'business rule' is violated. This means that only the object which
						// triggered the validation failure will be reverted.  If we've got something more fundamental (like a memory corruption)
						// then there is no real need to undo any changes, as the application is most likely in an extremely buggy state.  Instead we 'Rollback',
						// which reverts all objects and we may take the opportunity (UI Application permitting) to exit the application in a 
						// controlled manner.						   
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
					throw e;
				}                                			        	        		
			}
		}
		[AomXmlAttribute()]
		public bool SelfElevationRequiresReason
		{
			get
			{
				object value;
				if ( m_attributes.TryGetValue( SelfElevationRequiresReasonSchemaName, out value )  )
				{
					return Convert.ToBoolean( value );							    
			    }
				AomAttribute attribute;
				if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.MessageSettings.SelfElevationRequiresReason", out attribute ) )
				{
					return Convert.ToBoolean( attribute.Default );
				}
				else
				{
					throw new ApplicationException("ERROR: The attribute 'AM.MessageSettings.SelfElevationRequiresReason' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
				}                
			}
			set
			{
				object oldValue;
				bool unset = false;
				if ( !m_attributes.TryGetValue( SelfElevationRequiresReasonSchemaName, out oldValue ) )
				{
					AomAttribute attribute;
					if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.MessageSettings.SelfElevationRequiresReason", out attribute ) )
					{
						oldValue = Convert.ToBoolean( attribute.Default );
						unset = true;
					}
				}
			
        		PropertyArgs args = new PropertyArgs( this, SelfElevationRequiresReasonSchemaName, true, value, oldValue, unset );
        		OnChanging( this, args );
        		
        		m_attributes[SelfElevationRequiresReasonSchemaName] = value;
        		
        		Manager transactionManager = this.TransactionManager;
        		
        		try
        		{
	        		if (transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}	
	        		args.Type = Action.Modify; // prevent events from being muted
	        		OnChanged( this, args );
	        		OnPropertyChanged( SelfElevationRequiresReasonSchemaName );				
					
					if (transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch ( Exception e )
				{	
					if ( e is AomBusinessRuleViolationException )
					{
						// We only want to undo the transaction if a 'business rule' is violated. This means that only the object which
						// triggered the validation failure will be reverted.  If we've got something more fundamental (like a memory corruption)
						// then there is no real need to undo any changes, as the application is most likely in an extremely buggy state.  Instead we 'Rollback',
						// which reverts all objects and we may take the opportunity (UI Application permitting) to exit the application in a 
						// controlled manner.						   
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
					throw e;
				}                                			        	        		
			}
		}
		#endregion
		#region Enumeration Properties
		[AomXmlEnumAttribute( Type = "Integer" )]
		public ANACMessageFrequencyType ANACMessageFrequency
		{
			get
			{
				object value;
				if ( m_enums.TryGetValue( ANACMessageFrequencySchemaName, out value )  )
				{
					// The stored value is parsed back through its string form, so either a boxed
					// enum or its name or number as text is accepted. A string naming no member
					// throws from Enum.Parse.
					return (ANACMessageFrequencyType)Enum.Parse( typeof(ANACMessageFrequencyType), value.ToString() );														    
			    }
				AomEnum attribute;				
				if ( AMSchema.Definition.Static.Enums.TryGetValue( "AM.MessageSettings.ANACMessageFrequency", out attribute ) )
				{
					// With nothing stored, the value comes from the static schema enum's Value
					// rather than from an attribute Default.
					return (ANACMessageFrequencyType)Enum.Parse( typeof(ANACMessageFrequencyType), attribute.Value.ToString() );					
				}
				else
				{
					throw new ApplicationException("ERROR: The enum 'AM.MessageSettings.ANACMessageFrequency' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
				}                
			}
			set
			{  				
				// The enum value is checked before any event fires, so an undefined cast integer
				// never reaches OnChanging or the stored enum map.
				if (!ANACMessageFrequencyTypeHelpers.IsValid(value)) 
				{
					throw new ArgumentOutOfRangeException("value", "The 'value' parameter is invalid. It must be one of the following: " + ANACMessageFrequencyTypeHelpers.AllowedValues );
				}
			
				object oldValue;
				bool unset = false;
				if ( !m_enums.TryGetValue( ANACMessageFrequencySchemaName, out oldValue ) )
				{
					AomEnum attribute;
					if ( AMSchema.Definition.Static.Enums.TryGetValue( "AM.MessageSettings.ANACMessageFrequency", out attribute ) )
					{
						// When the schema supplies the value, unset is true, so listeners can tell
						// a first explicit set apart from a change of an earlier explicit value.
						unset = true;
						oldValue = (ANACMessageFrequencyType)Enum.Parse( typeof(ANACMessageFrequencyType), attribute.Value.ToString() );
					}
				}
			
        		PropertyArgs args = new PropertyArgs( this, ANACMessageFrequencySchemaName, true, value, oldValue, unset );
        		OnChanging( this, args );
        		
        		m_enums[ANACMessageFrequencySchemaName] = value;
        		
        		Manager transactionManager = this.TransactionManager;
        		
        		try
        		{
	        		if (transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}	
	        		args.Type = Action.Modify; // prevent events from being muted
	        		OnChanged( this, args );
	        		OnPropertyChanged( ANACMessageFrequencySchemaName );				
					
					if (transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch ( Exception e )
				{	
					if ( e is AomBusinessRuleViolationException )
					{
						// We only want to undo the transaction if a 'business rule' is violated. This means that only the object which
						// triggered the validation failure will be reverted.  If we've got something more fundamental (like a memory corruption)
						// then there is no real need to undo any changes, as the application is most likely in an extremely buggy state.  Instead we 'Rollback',
						// which reverts all objects and we may take the opportunity (UI Application permitting) to exit the application in a 
						// controlled manner.						   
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
					throw e;
				}                                			        	        		
			}
		}
		#endregion
		#region Object Properties
		/// <summary>
		/// The application termination message captions and bodies.
		/// </summary>
		[AomXmlObject()]
		[System.ComponentModel.Browsable( false )]
		public ApplicationTerminationMessages ApplicationTerminationMessages
		{
			get
			{
				object messages;
				if ( m_objects.TryGetValue( ApplicationTerminationMessagesSchemaName, out messages ) )
 				{
          			return (ApplicationTerminationMessages) messages;
        		}

				// The getter creates the child on first read and stores and subscribes it. Reading
				// this property therefore changes m_objects, but it raises no change events.
				ApplicationTerminationMessages obj = AM.ApplicationTerminationMessages.ManufactureInstance();
				if ( obj != null ) 
				{
	    			m_objects[ApplicationTerminationMessagesSchemaName] = obj;
	    			SubscribeToChildObject( ApplicationTerminationMessagesSchemaName, obj);
	    		}
	    		return obj;
			}
		    set
		    {    			
				// A child object that already has an owner is refused before any event fires, so
				// one instance is never held by two parents.
				if ( value != null && value.IsOwned )
				{
					throw new AomObjectAlreadyOwnedException();
				}
    			
    			object oldValue;
    			bool null_value = false;
    			m_objects.TryGetValue( ApplicationTerminationMessagesSchemaName, out oldValue );
				// For this object property, the last PropertyArgs flag comes from IsObjectNull
				// rather than from schema defaults, because object slots have no default value.
				null_value = IsObjectNull( ApplicationTerminationMessagesSchemaName);
    			
        		PropertyArgs args = new PropertyArgs( this, ApplicationTerminationMessagesSchemaName, true, value, oldValue, null_value  );
        		OnChanging( this, args );
        		
        		// Only a child that was actually stored is unsubscribed. On a first set, oldValue
        		// is null and nothing is detached.
        		if ( oldValue != null )
    			{
    				UnsubscribeFromChildObject( ApplicationTerminationMessagesSchemaName );
    			}
				
				// The slot is written and then removed again for null, so clearing the property
				// leaves no key behind. The next get then manufactures a fresh instance.
				m_objects[ApplicationTerminationMessagesSchemaName] = value;
				if ( value == null )
				{
					m_objects.Remove( ApplicationTerminationMessagesSchemaName );	
				}
				
    			// The new child is subscribed only after the old one is unsubscribed. Both use the
    			// same schema name, so the reverse order would detach the new child.
    			if ( value != null )
				{
			   		SubscribeToChildObject( ApplicationTerminationMessagesSchemaName, value );
				}
        		// The new child is already stored and subscribed before the transaction starts, so
        		// an Undo or Rollback in the catch block is what restores the previous child.
        		Manager transactionManager = this.TransactionManager;
        		
        		try
        		{
	        		if (transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}	
	        		args.Type = Action.Modify; // prevent events from being muted
	        		OnChanged( this, args );
	        		OnPropertyChanged( ApplicationTerminationMessagesSchemaName );				
					
					if (transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch ( Exception e )
				{	
					if( e is AomBusinessRuleViolationException)
					{
						// We only want to undo the transaction if a 'business rule' is violated. This means that only the object which
						// triggered the validation failure will be reverted.  If we've got something more fundamental (like a memory corruption)
						// then there is no real need to undo any changes, as the application is most likely in an extremely buggy state.  Instead we 'Rollback',
						// which reverts all objects and we may take the opportunity (UI Application permitting) to exit the application in a 
						// controlled manner.						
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
					throw e;
				}                                			        	        		
			}						
		}
		#endregion
		#region Relationship Collections
		#endregion
		
		#region Object Overridables
		/// <summary>
		/// The string form is the object's XML, so it changes with every property value.
		/// </summary>
		public override string ToString()
		{			
			return base.Xml;
		}
		#endregion

		#region Aom Xml Initialization (internal use only)
		/// <summary>
		/// This must match AomSchemaClassName and the AomXmlClass name, since all three identify
		/// the same schema class.
		/// </summary>
		public static string AomStaticSchemaClassName = "AM.MessageSettings";
		#endregion

	}
	
}
