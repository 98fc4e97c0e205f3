/*
 * Stores twelve string attributes on a schema-backed object. They form caption and body pairs for
 * a warning message and a terminate message in each of three cases: config applied, IP address
 * changed and connecting device changed. Callers get instances from ManufactureInstance, which
 * either calls a registered subclass's factory through reflection or builds this class, then calls
 * Reset on the result. Each getter first reads the per-instance m_attributes store by the short
 * schema name. If nothing is stored there, it returns the default from AMSchema.Definition.Static
 * under the class-qualified name, and throws if neither exists. Each setter records the previous
 * or default value, raises OnChanging and stores the new value, then raises OnChanged and
 * OnPropertyChanged inside an optional transaction that commits, or is undone or rolled back on
 * failure before rethrowing.
 */
using System;
using System.Xml;
using System.ComponentModel;
using System.Reflection;

using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Transactions;



namespace Brisafen.AM
{
	/// <summary>
	/// Class : AM.ApplicationTerminationMessages
	/// </summary>
	[Serializable]
    [AomXmlClass(FullyQualifiedName = "AM.ApplicationTerminationMessages")]
    public class ApplicationTerminationMessages : AomObject
	{
        /// <summary>
        /// Static reference to the sub-classed Assembly
        /// </summary>
		public static System.Reflection.Assembly SubClassAssembly; 

        /// <summary>
        /// Static reference to the sub-classed Type name
        /// </summary>
		public static string SubClassName;						

        /// <summary>
        /// Static schema name for the attribute ConfigAppliedWarningMessageCaption
        /// </summary>
        public const string ConfigAppliedWarningMessageCaptionSchemaName = "ConfigAppliedWarningMessageCaption";

        /// <summary>
        /// Static schema name for the attribute ConfigAppliedWarningMessageBody
        /// </summary>
        public const string ConfigAppliedWarningMessageBodySchemaName = "ConfigAppliedWarningMessageBody";

        /// <summary>
        /// Static schema name for the attribute ConfigAppliedTerminateMessageCaption
        /// </summary>
        public const string ConfigAppliedTerminateMessageCaptionSchemaName = "ConfigAppliedTerminateMessageCaption";

        /// <summary>
        /// Static schema name for the attribute ConfigAppliedTerminateMessageBody
        /// </summary>
        public const string ConfigAppliedTerminateMessageBodySchemaName = "ConfigAppliedTerminateMessageBody";

        /// <summary>
        /// Static schema name for the attribute IPAddressChangedWarningMessageCaption
        /// </summary>
        public const string IPAddressChangedWarningMessageCaptionSchemaName = "IPAddressChangedWarningMessageCaption";

        /// <summary>
        /// Static schema name for the attribute IPAddressChangedWarningMessageBody
        /// </summary>
        public const string IPAddressChangedWarningMessageBodySchemaName = "IPAddressChangedWarningMessageBody";

        /// <summary>
        /// Static schema name for the attribute IPAddressChangedTerminateMessageCaption
        /// </summary>
        public const string IPAddressChangedTerminateMessageCaptionSchemaName = "IPAddressChangedTerminateMessageCaption";

        /// <summary>
        /// Static schema name for the attribute IPAddressChangedTerminateMessageBody
        /// </summary>
        public const string IPAddressChangedTerminateMessageBodySchemaName = "IPAddressChangedTerminateMessageBody";

        /// <summary>
        /// Static schema name for the attribute ConnectingDeviceChangedWarningMessageCaption
        /// </summary>
        public const string ConnectingDeviceChangedWarningMessageCaptionSchemaName = "ConnectingDeviceChangedWarningMessageCaption";

        /// <summary>
        /// Static schema name for the attribute ConnectingDeviceChangedWarningMessageBody
        /// </summary>
        public const string ConnectingDeviceChangedWarningMessageBodySchemaName = "ConnectingDeviceChangedWarningMessageBody";

        /// <summary>
        /// Static schema name for the attribute ConnectingDeviceChangedTerminateMessageCaption
        /// </summary>
        public const string ConnectingDeviceChangedTerminateMessageCaptionSchemaName = "ConnectingDeviceChangedTerminateMessageCaption";

        /// <summary>
        /// Static schema name for the attribute ConnectingDeviceChangedTerminateMessageBody
        /// </summary>
        public const string ConnectingDeviceChangedTerminateMessageBodySchemaName = "ConnectingDeviceChangedTerminateMessageBody";

        /// <summary>
        /// AomObject protected constructor
        /// </summary>
        protected ApplicationTerminationMessages() : base()
        {
        }
		
        /// <summary>
        /// AomObject static manufacture instance method.
        /// </summary>
        public static ApplicationTerminationMessages ManufactureInstance()
		{
            // Starts as null, so a failed or mismatched creation on either branch is caught by the
            // null check below instead of being returned.
            ApplicationTerminationMessages value = null;

            // The subclass path is taken only when both statics are set and the name is non-empty;
            // an empty SubClassName, for example, falls through to building this class directly.
            // Both fields are static, so setting them changes what every later call in the process
            // produces.
            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
                // Resolves the registered type name inside the registered assembly through
                // Assembly.GetType.
                System.Type type = SubClassAssembly.GetType(SubClassName);
                // Calls the type's static parameterless ManufactureInstance by name through
                // reflection, with no target object and no arguments. The as cast yields null if
                // that method returns something that is not an ApplicationTerminationMessages, and
                // that null then hits the exception below.
                value = type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as ApplicationTerminationMessages;
			}	
		    else
		    {
                // Uses the protected constructor, which this static method can reach because it
                // belongs to the class itself.
                value = new ApplicationTerminationMessages();
		    }

            // Mainly guards the reflection branch: a subclass factory that returns null or an
            // unrelated type ends here as an AomApplicationException.
            if (value == null)
            {
                throw new AomApplicationException("ERROR: Failed to create an instance of class ApplicationTerminationMessages");
            }

            // Reset runs on the result of both branches, so a subclass instance gets the same
            // reset as a directly built one before the caller receives it.
            value.Reset();
            return value;
		}

		#region Overrides

		/// <summary>
		/// Overrides AomObjectBase.AomSchemaClassName
		/// </summary>
		[Category("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            // The same literal appears in the AomXmlClass attribute, in AomStaticSchemaClassName
            // and as the prefix of every qualified schema key used in the getters and setters
            // below, so renaming it means changing all of them.
            get { return "AM.ApplicationTerminationMessages"; }
		}

		/// <summary>
        /// Overrides AomObjectBase.AomSchemaDefinition
		/// </summary>
		[Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get
			{
				// Returns the shared AM schema definition rather than one per instance; its
				// Static.Attributes table supplies every default used by the accessors below.
				return AMSchema.Definition;
			}
		}
	
		#endregion

		/// <summary>
		/// AomClass AM.ApplicationTerminationMessages attribute ConfigAppliedWarningMessageCaption
		/// </summary>
        [AomXmlAttribute]
        public string ConfigAppliedWarningMessageCaption 
		{
			// The lookup order is fixed: a value stored on this instance wins, then the schema
			// default, otherwise an exception.
			get
			{
                object value;
				
                // The instance key is the short attribute name held in the matching SchemaName
                // constant; a key stored with a null value still counts as found.
                if ( m_attributes.TryGetValue(ConfigAppliedWarningMessageCaptionSchemaName, out value) == true ) 
				{
					// Convert.ToString turns a stored null into an empty string, so in that case
					// this getter returns an empty string, not null.
					return Convert.ToString(value);
				}

		        ValroTro.Aom.Schema.Structures.AomAttribute attribute;

                // The static schema is keyed by the class-qualified name, not the short name used
                // for m_attributes, so the two key forms are not interchangeable.
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConfigAppliedWarningMessageCaption", out attribute) == true)
				{
					return Convert.ToString(attribute.Default);	  
				}
		        
				// Reaching this line means neither the instance nor the static schema knows the
				// attribute, so the read fails instead of returning an invented default.
				throw new System.ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationMessages.ConfigAppliedWarningMessageCaption' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			// The setter runs in a fixed order: work out the previous value, raise OnChanging,
			// store the new value, then raise OnChanged and OnPropertyChanged inside the
			// transaction.
			set
			{
				object oldValue;
				bool wasDefault = false;

                // When nothing is stored yet, listeners are given the schema default as the
                // previous value, and wasDefault records where it came from.
                if (m_attributes.TryGetValue(ConfigAppliedWarningMessageCaptionSchemaName, out oldValue) == false)
		        {
					ValroTro.Aom.Schema.Structures.AomAttribute attribute; 
                    
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConfigAppliedWarningMessageCaption", out attribute) == true)
		            {
						oldValue = Convert.ToString(attribute.Default);	  
				        wasDefault = true;	
		            }
		        }

                // Worked case: on a fresh instance, setting this to "Restart" builds args with new
                // value "Restart", the schema default as old value and wasDefault true; a second
                // set to "Later" reports old value "Restart" and wasDefault false.
                var args = new PropertyArgs(this, ConfigAppliedWarningMessageCaptionSchemaName, true, value, oldValue, wasDefault);
		
				// OnChanging runs before the store, so if a handler throws, m_attributes keeps its
				// previous contents and no transaction is opened.
				OnChanging(this, args);

				// The value is written before the transaction begins; what Undo or Rollback does
				// with this write depends on the transaction manager.
				m_attributes[ConfigAppliedWarningMessageCaptionSchemaName] = value;

				// Read once into a local, so the same manager object receives BeginTransaction and
				// the matching Commit, Undo or Rollback.
				Manager transactionManager = TransactionManager;
				
				try
				{
					// With a null manager, the events still fire and the value stays stored, but
					// no transaction is opened or closed.
					if ( transactionManager != null )
					{
						transactionManager.BeginTransaction();
					}

					// The args type becomes Updated only here, after OnChanging has already seen
					// the args with their constructed type.
					args.Type = ValroTro.Aom.Events.Action.Updated;

					// OnChanged and then the property-changed notification both run inside the
					// open transaction, so an exception from any of their handlers reaches the
					// catch below.
					OnChanged(this, args);
                    OnPropertyChanged(ConfigAppliedWarningMessageCaptionSchemaName);	
					
					if ( transactionManager != null ) 
					{		
						transactionManager.Commit();
					}
				}
				catch( Exception e )
				{
					// A business rule violation is answered with Undo and any other exception with
					// Rollback; both paths then rethrow.
					if( e is AomBusinessRuleViolationException )
					{
						if ( transactionManager != null )
						{
							transactionManager.Undo();
						}
					}
					else
					{
						if ( transactionManager != null )
						{
							transactionManager.Rollback();
						}
					}

					throw;
				}
			}
		}
		
        /// <summary>
        /// AomClass AM.ApplicationTerminationMessages attribute ConfigAppliedWarningMessageBody
        /// </summary>
        [AomXmlAttribute]
        public string ConfigAppliedWarningMessageBody 
		{
			get
			{
                object value;
				
                // Same three-step lookup as the caption getter, keyed here by
                // ConfigAppliedWarningMessageBodySchemaName for the instance value.
                if ( m_attributes.TryGetValue(ConfigAppliedWarningMessageBodySchemaName, out value) == true ) 
				{
					return Convert.ToString(value);
				}

		        ValroTro.Aom.Schema.Structures.AomAttribute attribute;

                // If the schema default itself is null, Convert.ToString also turns it into an
                // empty string.
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConfigAppliedWarningMessageBody", out attribute) == true)
				{
					return Convert.ToString(attribute.Default);	  
				}
		        
				throw new System.ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationMessages.ConfigAppliedWarningMessageBody' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object oldValue;
				bool wasDefault = false;

                // If the key is missing and the schema also lacks the attribute, oldValue stays
                // null from TryGetValue and wasDefault stays false, so listeners see a null
                // previous value.
                if (m_attributes.TryGetValue(ConfigAppliedWarningMessageBodySchemaName, out oldValue) == false)
		        {
					ValroTro.Aom.Schema.Structures.AomAttribute attribute; 
                    
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConfigAppliedWarningMessageBody", out attribute) == true)
		            {
						oldValue = Convert.ToString(attribute.Default);	  
				        wasDefault = true;	
		            }
		        }

                var args = new PropertyArgs(this, ConfigAppliedWarningMessageBodySchemaName, true, value, oldValue, wasDefault);
		
				OnChanging(this, args);

				// After this write, the getter returns this value instead of the schema default,
				// including while the OnChanged handlers below run.
				m_attributes[ConfigAppliedWarningMessageBodySchemaName] = value;

				Manager transactionManager = TransactionManager;
				
				try
				{
					if ( transactionManager != null )
					{
						transactionManager.BeginTransaction();
					}

					args.Type = ValroTro.Aom.Events.Action.Updated;

					OnChanged(this, args);
                    OnPropertyChanged(ConfigAppliedWarningMessageBodySchemaName);	
					
					if ( transactionManager != null ) 
					{		
						// Commit is reached only when both notifications returned normally.
						transactionManager.Commit();
					}
				}
				catch( Exception e )
				{
					if( e is AomBusinessRuleViolationException )
					{
						if ( transactionManager != null )
						{
							transactionManager.Undo();
						}
					}
					else
					{
						if ( transactionManager != null )
						{
							transactionManager.Rollback();
						}
					}

					// A bare throw rethrows the caught exception with its original stack after the
					// undo or rollback, so callers see the handler's own failure.
					throw;
				}
			}
		}
		
        /// <summary>
        /// AomClass AM.ApplicationTerminationMessages attribute ConfigAppliedTerminateMessageCaption
        /// </summary>
        [AomXmlAttribute]
        public string ConfigAppliedTerminateMessageCaption 
		{
			// No result is cached, so when nothing is stored, every read repeats both dictionary
			// lookups.
			get
			{
                object value;
				
                if ( m_attributes.TryGetValue(ConfigAppliedTerminateMessageCaptionSchemaName, out value) == true ) 
				{
					return Convert.ToString(value);
				}

		        ValroTro.Aom.Schema.Structures.AomAttribute attribute;

                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConfigAppliedTerminateMessageCaption", out attribute) == true)
				{
					return Convert.ToString(attribute.Default);	  
				}
		        
				// This throws System.ApplicationException, a different type from the
				// AomApplicationException raised by ManufactureInstance.
				throw new System.ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationMessages.ConfigAppliedTerminateMessageCaption' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object oldValue;
				bool wasDefault = false;

                // The previous value is looked up only to fill the event args. The store below
                // happens even when the new value equals the old one, so setting the same string
                // again still raises every event.
                if (m_attributes.TryGetValue(ConfigAppliedTerminateMessageCaptionSchemaName, out oldValue) == false)
		        {
					ValroTro.Aom.Schema.Structures.AomAttribute attribute; 
                    
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConfigAppliedTerminateMessageCaption", out attribute) == true)
		            {
						oldValue = Convert.ToString(attribute.Default);	  
				        wasDefault = true;	
		            }
		        }

                var args = new PropertyArgs(this, ConfigAppliedTerminateMessageCaptionSchemaName, true, value, oldValue, wasDefault);
		
				OnChanging(this, args);

				// The value is stored exactly as passed, including null, which later reads return
				// as an empty string.
				m_attributes[ConfigAppliedTerminateMessageCaptionSchemaName] = value;

				Manager transactionManager = TransactionManager;
				
				try
				{
					if ( transactionManager != null )
					{
						transactionManager.BeginTransaction();
					}

					args.Type = ValroTro.Aom.Events.Action.Updated;

					OnChanged(this, args);
                    OnPropertyChanged(ConfigAppliedTerminateMessageCaptionSchemaName);	
					
					if ( transactionManager != null ) 
					{		
						// Closes the transaction opened above; with no manager the setter simply
						// finishes here.
						transactionManager.Commit();
					}
				}
				catch( Exception e )
				{
					if( e is AomBusinessRuleViolationException )
					{
						if ( transactionManager != null )
						{
							transactionManager.Undo();
						}
					}
					else
					{
						if ( transactionManager != null )
						{
							transactionManager.Rollback();
						}
					}

					throw;
				}
			}
		}
		
        /// <summary>
        /// AomClass AM.ApplicationTerminationMessages attribute ConfigAppliedTerminateMessageBody
        /// </summary>
        [AomXmlAttribute]
        public string ConfigAppliedTerminateMessageBody 
		{
			get
			{
                object value;
				
                // A stored entry always wins over the schema default, even when it holds the same
                // text as the default.
                if ( m_attributes.TryGetValue(ConfigAppliedTerminateMessageBodySchemaName, out value) == true ) 
				{
					return Convert.ToString(value);
				}

		        ValroTro.Aom.Schema.Structures.AomAttribute attribute;

                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConfigAppliedTerminateMessageBody", out attribute) == true)
				{
					return Convert.ToString(attribute.Default);	  
				}
		        
				throw new System.ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationMessages.ConfigAppliedTerminateMessageBody' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object oldValue;
				bool wasDefault = false;

                // wasDefault can be true only when the previous value came from the schema, never
                // after an earlier set has stored a value.
                if (m_attributes.TryGetValue(ConfigAppliedTerminateMessageBodySchemaName, out oldValue) == false)
		        {
					ValroTro.Aom.Schema.Structures.AomAttribute attribute; 
                    
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConfigAppliedTerminateMessageBody", out attribute) == true)
		            {
						oldValue = Convert.ToString(attribute.Default);	  
				        wasDefault = true;	
		            }
		        }

                var args = new PropertyArgs(this, ConfigAppliedTerminateMessageBodySchemaName, true, value, oldValue, wasDefault);
		
				// OnChanging handlers see both the incoming value and the previous one while the
				// store still holds the old state.
				OnChanging(this, args);

				m_attributes[ConfigAppliedTerminateMessageBodySchemaName] = value;

				Manager transactionManager = TransactionManager;
				
				try
				{
					if ( transactionManager != null )
					{
						transactionManager.BeginTransaction();
					}

					args.Type = ValroTro.Aom.Events.Action.Updated;

					OnChanged(this, args);
                    OnPropertyChanged(ConfigAppliedTerminateMessageBodySchemaName);	
					
					if ( transactionManager != null ) 
					{		
						transactionManager.Commit();
					}
				}
				catch( Exception e )
				{
					// The is check chooses the recovery call by exception type, so a business rule
					// violation raised by an OnChanged handler leads to Undo.
					if( e is AomBusinessRuleViolationException )
					{
						if ( transactionManager != null )
						{
							transactionManager.Undo();
						}
					}
					else
					{
						if ( transactionManager != null )
						{
							transactionManager.Rollback();
						}
					}

					throw;
				}
			}
		}
		
        /// <summary>
        /// AomClass AM.ApplicationTerminationMessages attribute IPAddressChangedWarningMessageCaption
        /// </summary>
        [AomXmlAttribute]
        public string IPAddressChangedWarningMessageCaption 
		{
			// Reads use the short name IPAddressChangedWarningMessageCaption against the instance
			// store and the class-prefixed name against the static schema.
			get
			{
                object value;
				
                if ( m_attributes.TryGetValue(IPAddressChangedWarningMessageCaptionSchemaName, out value) == true ) 
				{
					return Convert.ToString(value);
				}

		        ValroTro.Aom.Schema.Structures.AomAttribute attribute;

                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.IPAddressChangedWarningMessageCaption", out attribute) == true)
				{
					return Convert.ToString(attribute.Default);	  
				}
		        
				throw new System.ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationMessages.IPAddressChangedWarningMessageCaption' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object oldValue;
				bool wasDefault = false;

                // The missing-key check decides whether the previous value comes from the schema.
                // A stored null counts as present, so oldValue is then null and wasDefault is
                // false.
                if (m_attributes.TryGetValue(IPAddressChangedWarningMessageCaptionSchemaName, out oldValue) == false)
		        {
					ValroTro.Aom.Schema.Structures.AomAttribute attribute; 
                    
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.IPAddressChangedWarningMessageCaption", out attribute) == true)
		            {
						oldValue = Convert.ToString(attribute.Default);	  
				        wasDefault = true;	
		            }
		        }

                var args = new PropertyArgs(this, IPAddressChangedWarningMessageCaptionSchemaName, true, value, oldValue, wasDefault);
		
				OnChanging(this, args);

				m_attributes[IPAddressChangedWarningMessageCaptionSchemaName] = value;

				// Fetched after the store, so when it is null the new value stays stored with no
				// transaction around the events.
				Manager transactionManager = TransactionManager;
				
				try
				{
					if ( transactionManager != null )
					{
						// Begins before any post-change notification, so all handler work for this
						// change falls inside one transaction.
						transactionManager.BeginTransaction();
					}

					args.Type = ValroTro.Aom.Events.Action.Updated;

					OnChanged(this, args);
                    OnPropertyChanged(IPAddressChangedWarningMessageCaptionSchemaName);	
					
					if ( transactionManager != null ) 
					{		
						transactionManager.Commit();
					}
				}
				catch( Exception e )
				{
					if( e is AomBusinessRuleViolationException )
					{
						if ( transactionManager != null )
						{
							// Undo, not Rollback, handles AomBusinessRuleViolationException;
							// either call is skipped when there is no manager, and the exception
							// still propagates.
							transactionManager.Undo();
						}
					}
					else
					{
						if ( transactionManager != null )
						{
							transactionManager.Rollback();
						}
					}

					throw;
				}
			}
		}
		
        /// <summary>
        /// AomClass AM.ApplicationTerminationMessages attribute IPAddressChangedWarningMessageBody
        /// </summary>
        [AomXmlAttribute]
        public string IPAddressChangedWarningMessageBody 
		{
			get
			{
                object value;
				
                // Same shape as every other getter here; only the two keys and the error text
                // differ. Adding an attribute therefore means copying all three, together with a
                // new SchemaName constant.
                if ( m_attributes.TryGetValue(IPAddressChangedWarningMessageBodySchemaName, out value) == true ) 
				{
					return Convert.ToString(value);
				}

		        ValroTro.Aom.Schema.Structures.AomAttribute attribute;

                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.IPAddressChangedWarningMessageBody", out attribute) == true)
				{
					return Convert.ToString(attribute.Default);	  
				}
		        
				throw new System.ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationMessages.IPAddressChangedWarningMessageBody' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object oldValue;
				bool wasDefault = false;

                // On the first set, the schema default stands in as the previous value so that
                // change listeners always get a comparison value when the schema defines one.
                if (m_attributes.TryGetValue(IPAddressChangedWarningMessageBodySchemaName, out oldValue) == false)
		        {
					ValroTro.Aom.Schema.Structures.AomAttribute attribute; 
                    
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.IPAddressChangedWarningMessageBody", out attribute) == true)
		            {
						oldValue = Convert.ToString(attribute.Default);	  
				        wasDefault = true;	
		            }
		        }

                var args = new PropertyArgs(this, IPAddressChangedWarningMessageBodySchemaName, true, value, oldValue, wasDefault);
		
				OnChanging(this, args);

				// From this point, any reader of IPAddressChangedWarningMessageBody, including an
				// OnChanged handler, sees the new value.
				m_attributes[IPAddressChangedWarningMessageBodySchemaName] = value;

				Manager transactionManager = TransactionManager;
				
				try
				{
					if ( transactionManager != null )
					{
						transactionManager.BeginTransaction();
					}

					// Marked as Updated just before OnChanged, so the post-change event carries
					// that type while OnChanging saw the initial one.
					args.Type = ValroTro.Aom.Events.Action.Updated;

					OnChanged(this, args);
                    // The property-changed notification uses the short schema name, which equals
                    // the C# property name.
                    OnPropertyChanged(IPAddressChangedWarningMessageBodySchemaName);	
					
					if ( transactionManager != null ) 
					{		
						transactionManager.Commit();
					}
				}
				catch( Exception e )
				{
					if( e is AomBusinessRuleViolationException )
					{
						if ( transactionManager != null )
						{
							transactionManager.Undo();
						}
					}
					else
					{
						if ( transactionManager != null )
						{
							transactionManager.Rollback();
						}
					}

					throw;
				}
			}
		}
		
        /// <summary>
        /// AomClass AM.ApplicationTerminationMessages attribute IPAddressChangedTerminateMessageCaption
        /// </summary>
        [AomXmlAttribute]
        public string IPAddressChangedTerminateMessageCaption 
		{
			get
			{
                object value;
				
                // Found in the instance store only after a set, or after whatever the inherited
                // code places there; otherwise the schema default is used.
                if ( m_attributes.TryGetValue(IPAddressChangedTerminateMessageCaptionSchemaName, out value) == true ) 
				{
					return Convert.ToString(value);
				}

		        ValroTro.Aom.Schema.Structures.AomAttribute attribute;

                // The static attribute table is shared by all instances, so every instance without
                // its own value returns the same default.
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.IPAddressChangedTerminateMessageCaption", out attribute) == true)
				{
					return Convert.ToString(attribute.Default);	  
				}
		        
				throw new System.ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationMessages.IPAddressChangedTerminateMessageCaption' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object oldValue;
				bool wasDefault = false;

                // A failed lookup here is not an error; it only means the previous value is taken
                // from the schema, or left null if the schema lacks the attribute.
                if (m_attributes.TryGetValue(IPAddressChangedTerminateMessageCaptionSchemaName, out oldValue) == false)
		        {
					ValroTro.Aom.Schema.Structures.AomAttribute attribute; 
                    
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.IPAddressChangedTerminateMessageCaption", out attribute) == true)
		            {
						oldValue = Convert.ToString(attribute.Default);	  
				        wasDefault = true;	
		            }
		        }

                var args = new PropertyArgs(this, IPAddressChangedTerminateMessageCaptionSchemaName, true, value, oldValue, wasDefault);
		
				OnChanging(this, args);

				// Assigning null here stores a null entry rather than removing the key, so later
				// reads return an empty string, not the schema default.
				m_attributes[IPAddressChangedTerminateMessageCaptionSchemaName] = value;

				Manager transactionManager = TransactionManager;
				
				try
				{
					if ( transactionManager != null )
					{
						transactionManager.BeginTransaction();
					}

					args.Type = ValroTro.Aom.Events.Action.Updated;

					OnChanged(this, args);
                    OnPropertyChanged(IPAddressChangedTerminateMessageCaptionSchemaName);	
					
					if ( transactionManager != null ) 
					{		
						// Commit runs only on the success path; on the exception path the catch
						// chooses between Undo and Rollback instead.
						transactionManager.Commit();
					}
				}
				catch( Exception e )
				{
					if( e is AomBusinessRuleViolationException )
					{
						if ( transactionManager != null )
						{
							transactionManager.Undo();
						}
					}
					else
					{
						if ( transactionManager != null )
						{
							transactionManager.Rollback();
						}
					}

					// Rethrown after recovery, so a failed set always surfaces to the caller even
					// though the store was already written.
					throw;
				}
			}
		}
		
        /// <summary>
        /// AomClass AM.ApplicationTerminationMessages attribute IPAddressChangedTerminateMessageBody
        /// </summary>
        [AomXmlAttribute]
        public string IPAddressChangedTerminateMessageBody 
		{
			get
			{
                object value;
				
                // Returns the stored value converted with Convert.ToString, so a non-string object
                // placed under this key is returned as its string form.
                if ( m_attributes.TryGetValue(IPAddressChangedTerminateMessageBodySchemaName, out value) == true ) 
				{
					return Convert.ToString(value);
				}

		        ValroTro.Aom.Schema.Structures.AomAttribute attribute;

                // Example: with nothing stored and a schema default of "Network changed", the
                // getter returns "Network changed" on every read.
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.IPAddressChangedTerminateMessageBody", out attribute) == true)
				{
					return Convert.ToString(attribute.Default);	  
				}
		        
				throw new System.ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationMessages.IPAddressChangedTerminateMessageBody' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object oldValue;
				bool wasDefault = false;

                // This lookup only fills oldValue and wasDefault for the event args; it does not
                // change what gets stored.
                if (m_attributes.TryGetValue(IPAddressChangedTerminateMessageBodySchemaName, out oldValue) == false)
		        {
					ValroTro.Aom.Schema.Structures.AomAttribute attribute; 
                    
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.IPAddressChangedTerminateMessageBody", out attribute) == true)
		            {
						oldValue = Convert.ToString(attribute.Default);	  
				        wasDefault = true;	
		            }
		        }

                var args = new PropertyArgs(this, IPAddressChangedTerminateMessageBodySchemaName, true, value, oldValue, wasDefault);
		
				OnChanging(this, args);

				// The write is unconditional once OnChanging has returned; a handler can stop the
				// change only by throwing.
				m_attributes[IPAddressChangedTerminateMessageBodySchemaName] = value;

				Manager transactionManager = TransactionManager;
				
				try
				{
					if ( transactionManager != null )
					{
						// A transaction opened here is closed by exactly one of Commit, Undo or
						// Rollback on every path out of the try.
						transactionManager.BeginTransaction();
					}

					args.Type = ValroTro.Aom.Events.Action.Updated;

					OnChanged(this, args);
                    OnPropertyChanged(IPAddressChangedTerminateMessageBodySchemaName);	
					
					if ( transactionManager != null ) 
					{		
						transactionManager.Commit();
					}
				}
				catch( Exception e )
				{
					if( e is AomBusinessRuleViolationException )
					{
						if ( transactionManager != null )
						{
							transactionManager.Undo();
						}
					}
					else
					{
						if ( transactionManager != null )
						{
							// Rollback covers every exception other than a business rule
							// violation, including ones thrown by Commit itself.
							transactionManager.Rollback();
						}
					}

					throw;
				}
			}
		}
		
        /// <summary>
        /// AomClass AM.ApplicationTerminationMessages attribute ConnectingDeviceChangedWarningMessageCaption
        /// </summary>
        [AomXmlAttribute]
        public string ConnectingDeviceChangedWarningMessageCaption 
		{
			get
			{
                object value;
				
                // Instance values are stored under the short name, so this key must match
                // ConnectingDeviceChangedWarningMessageCaptionSchemaName exactly.
                if ( m_attributes.TryGetValue(ConnectingDeviceChangedWarningMessageCaptionSchemaName, out value) == true ) 
				{
					return Convert.ToString(value);
				}

		        ValroTro.Aom.Schema.Structures.AomAttribute attribute;

                // The default comes from the attribute entry's Default field, converted to a
                // string.
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConnectingDeviceChangedWarningMessageCaption", out attribute) == true)
				{
					return Convert.ToString(attribute.Default);	  
				}
		        
				throw new System.ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationMessages.ConnectingDeviceChangedWarningMessageCaption' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object oldValue;
				bool wasDefault = false;

                // When a value is already stored, that stored value becomes oldValue and the
                // schema is not consulted at all.
                if (m_attributes.TryGetValue(ConnectingDeviceChangedWarningMessageCaptionSchemaName, out oldValue) == false)
		        {
					ValroTro.Aom.Schema.Structures.AomAttribute attribute; 
                    
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConnectingDeviceChangedWarningMessageCaption", out attribute) == true)
		            {
						oldValue = Convert.ToString(attribute.Default);	  
				        wasDefault = true;	
		            }
		        }

                var args = new PropertyArgs(this, ConnectingDeviceChangedWarningMessageCaptionSchemaName, true, value, oldValue, wasDefault);
		
				OnChanging(this, args);

				// No check compares the new value with the old one, so an unchanged value is still
				// written and announced.
				m_attributes[ConnectingDeviceChangedWarningMessageCaptionSchemaName] = value;

				Manager transactionManager = TransactionManager;
				
				try
				{
					if ( transactionManager != null )
					{
						transactionManager.BeginTransaction();
					}

					args.Type = ValroTro.Aom.Events.Action.Updated;

					OnChanged(this, args);
                    OnPropertyChanged(ConnectingDeviceChangedWarningMessageCaptionSchemaName);	
					
					if ( transactionManager != null ) 
					{		
						// With a manager present, each successful set makes one BeginTransaction
						// and one Commit call.
						transactionManager.Commit();
					}
				}
				catch( Exception e )
				{
					if( e is AomBusinessRuleViolationException )
					{
						if ( transactionManager != null )
						{
							transactionManager.Undo();
						}
					}
					else
					{
						if ( transactionManager != null )
						{
							transactionManager.Rollback();
						}
					}

					throw;
				}
			}
		}
		
        /// <summary>
        /// AomClass AM.ApplicationTerminationMessages attribute ConnectingDeviceChangedWarningMessageBody
        /// </summary>
        [AomXmlAttribute]
        public string ConnectingDeviceChangedWarningMessageBody 
		{
			get
			{
                object value;
				
                // The first lookup avoids the schema entirely when this instance already has a
                // value.
                if ( m_attributes.TryGetValue(ConnectingDeviceChangedWarningMessageBodySchemaName, out value) == true ) 
				{
					return Convert.ToString(value);
				}

		        ValroTro.Aom.Schema.Structures.AomAttribute attribute;

                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConnectingDeviceChangedWarningMessageBody", out attribute) == true)
				{
					return Convert.ToString(attribute.Default);	  
				}
		        
				// Thrown only when both lookups miss, which means the static schema has no entry
				// under this qualified name.
				throw new System.ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationMessages.ConnectingDeviceChangedWarningMessageBody' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object oldValue;
				bool wasDefault = false;

                // The result of this check also decides wasDefault: the flag can become true only
                // inside this branch.
                if (m_attributes.TryGetValue(ConnectingDeviceChangedWarningMessageBodySchemaName, out oldValue) == false)
		        {
					ValroTro.Aom.Schema.Structures.AomAttribute attribute; 
                    
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConnectingDeviceChangedWarningMessageBody", out attribute) == true)
		            {
						oldValue = Convert.ToString(attribute.Default);	  
				        wasDefault = true;	
		            }
		        }

                var args = new PropertyArgs(this, ConnectingDeviceChangedWarningMessageBodySchemaName, true, value, oldValue, wasDefault);
		
				OnChanging(this, args);

				// Written after OnChanging, so OnChanging handlers cannot observe the new value
				// through this property.
				m_attributes[ConnectingDeviceChangedWarningMessageBodySchemaName] = value;

				Manager transactionManager = TransactionManager;
				
				try
				{
					if ( transactionManager != null )
					{
						transactionManager.BeginTransaction();
					}

					args.Type = ValroTro.Aom.Events.Action.Updated;

					OnChanged(this, args);
                    OnPropertyChanged(ConnectingDeviceChangedWarningMessageBodySchemaName);	
					
					if ( transactionManager != null ) 
					{		
						transactionManager.Commit();
					}
				}
				catch( Exception e )
				{
					if( e is AomBusinessRuleViolationException )
					{
						if ( transactionManager != null )
						{
							// Undo runs only for business rule violations and only when a manager
							// exists.
							transactionManager.Undo();
						}
					}
					else
					{
						if ( transactionManager != null )
						{
							transactionManager.Rollback();
						}
					}

					throw;
				}
			}
		}
		
        /// <summary>
        /// AomClass AM.ApplicationTerminationMessages attribute ConnectingDeviceChangedTerminateMessageCaption
        /// </summary>
        [AomXmlAttribute]
        public string ConnectingDeviceChangedTerminateMessageCaption 
		{
			get
			{
                object value;
				
                // Like the other getters, this never writes to m_attributes, so reading a default
                // does not turn it into a stored value.
                if ( m_attributes.TryGetValue(ConnectingDeviceChangedTerminateMessageCaptionSchemaName, out value) == true ) 
				{
					return Convert.ToString(value);
				}

		        ValroTro.Aom.Schema.Structures.AomAttribute attribute;

                // The qualified key is the class schema name, a dot, then the attribute name.
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConnectingDeviceChangedTerminateMessageCaption", out attribute) == true)
				{
					return Convert.ToString(attribute.Default);	  
				}
		        
				throw new System.ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationMessages.ConnectingDeviceChangedTerminateMessageCaption' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object oldValue;
				bool wasDefault = false;

                // If an earlier set stored a value, the previous value reported is that value, not
                // the schema default.
                if (m_attributes.TryGetValue(ConnectingDeviceChangedTerminateMessageCaptionSchemaName, out oldValue) == false)
		        {
					ValroTro.Aom.Schema.Structures.AomAttribute attribute; 
                    
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConnectingDeviceChangedTerminateMessageCaption", out attribute) == true)
		            {
						oldValue = Convert.ToString(attribute.Default);	  
				        wasDefault = true;	
		            }
		        }

                var args = new PropertyArgs(this, ConnectingDeviceChangedTerminateMessageCaptionSchemaName, true, value, oldValue, wasDefault);
		
				OnChanging(this, args);

				// Once stored, this value is what the getter returns until the next set, unless
				// the inherited code clears the store.
				m_attributes[ConnectingDeviceChangedTerminateMessageCaptionSchemaName] = value;

				Manager transactionManager = TransactionManager;
				
				try
				{
					if ( transactionManager != null )
					{
						transactionManager.BeginTransaction();
					}

					args.Type = ValroTro.Aom.Events.Action.Updated;

					OnChanged(this, args);
                    OnPropertyChanged(ConnectingDeviceChangedTerminateMessageCaptionSchemaName);	
					
					if ( transactionManager != null ) 
					{		
						// Successful completion commits the change made inside this transaction.
						transactionManager.Commit();
					}
				}
				catch( Exception e )
				{
					if( e is AomBusinessRuleViolationException )
					{
						if ( transactionManager != null )
						{
							transactionManager.Undo();
						}
					}
					else
					{
						if ( transactionManager != null )
						{
							transactionManager.Rollback();
						}
					}

					throw;
				}
			}
		}
		
        /// <summary>
        /// AomClass AM.ApplicationTerminationMessages attribute ConnectingDeviceChangedTerminateMessageBody
        /// </summary>
        [AomXmlAttribute]
        public string ConnectingDeviceChangedTerminateMessageBody 
		{
			get
			{
                object value;
				
                // Instance lookup for the last of the twelve attributes, using the same short-name
                // key scheme as the others.
                if ( m_attributes.TryGetValue(ConnectingDeviceChangedTerminateMessageBodySchemaName, out value) == true ) 
				{
					return Convert.ToString(value);
				}

		        ValroTro.Aom.Schema.Structures.AomAttribute attribute;

                // Returns this attribute's schema default when no instance value exists.
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConnectingDeviceChangedTerminateMessageBody", out attribute) == true)
				{
					return Convert.ToString(attribute.Default);	  
				}
		        
				throw new System.ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationMessages.ConnectingDeviceChangedTerminateMessageBody' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object oldValue;
				bool wasDefault = false;

                // This determines the previous value given to both OnChanging and OnChanged,
                // because the same args object is passed to both.
                if (m_attributes.TryGetValue(ConnectingDeviceChangedTerminateMessageBodySchemaName, out oldValue) == false)
		        {
					ValroTro.Aom.Schema.Structures.AomAttribute attribute; 
                    
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationMessages.ConnectingDeviceChangedTerminateMessageBody", out attribute) == true)
		            {
						oldValue = Convert.ToString(attribute.Default);	  
				        wasDefault = true;	
		            }
		        }

                var args = new PropertyArgs(this, ConnectingDeviceChangedTerminateMessageBodySchemaName, true, value, oldValue, wasDefault);
		
				OnChanging(this, args);

				// The store is updated before the transaction, exactly as in every other setter in
				// this class.
				m_attributes[ConnectingDeviceChangedTerminateMessageBodySchemaName] = value;

				Manager transactionManager = TransactionManager;
				
				try
				{
					if ( transactionManager != null )
					{
						transactionManager.BeginTransaction();
					}

					args.Type = ValroTro.Aom.Events.Action.Updated;

					OnChanged(this, args);
                    // Raised after OnChanged, so property-change listeners run only if no
                    // OnChanged handler has thrown.
                    OnPropertyChanged(ConnectingDeviceChangedTerminateMessageBodySchemaName);	
					
					if ( transactionManager != null ) 
					{		
						transactionManager.Commit();
					}
				}
				catch( Exception e )
				{
					if( e is AomBusinessRuleViolationException )
					{
						if ( transactionManager != null )
						{
							transactionManager.Undo();
						}
					}
					else
					{
						if ( transactionManager != null )
						{
							transactionManager.Rollback();
						}
					}

					// After undo or rollback, the original exception continues up to the caller.
					throw;
				}
			}
		}
		
        /// <summary>
        /// Overrides the ToString() method for the object AM.ApplicationTerminationMessages
        /// </summary>
		public override string ToString()
		{
            // Returns the inherited Xml property, so converting an instance to a string, for
            // example in logging or formatting, yields that XML text rather than the type name.
            return Xml;
        }		

        /// <summary>
        /// Static schema name.
        /// </summary>
        public static string AomStaticSchemaClassName = "AM.ApplicationTerminationMessages";	
	}
}
