/*
 * Keeps part of a settings object's state in three keyed stores inherited from the base class:
 * scalar values in m_attributes, an enum in m_enums and one child object in m_objects. Getters
 * return the stored entry, fall back to the default in the static AM schema, and throw
 * ApplicationException when the schema has no entry either. Setters record the old value, raise
 * OnChanging, store the new value, then raise OnChanged and OnPropertyChanged inside a transaction
 * from TransactionManager and commit it. A business-rule violation makes the transaction undo, any
 * other failure makes it roll back, and the exception is rethrown.
 */
namespace AM
{
	using System;
	using System.Xml;
	using ValroTro.Aom;
	using ValroTro.Aom.Events;
	using ValroTro.Aom.Schema.Structures;
	using ValroTro.Aom.Serialization;
	using ValroTro.Aom.Serialization.Attributes;
	using ValroTro.Aom.Transactions;
	using System.ComponentModel;
	using Action = ValroTro.Aom.Events.Action;

	public partial class MessageSettings : ValroTro.Aom.Generic.AomObject
	{
		/// <summary>
		/// Matches the "AM.MessageSettings." prefix of the schema keys used in the lookups below.
		/// </summary>
		public static string AomStaticSchemaClassName = @"AM.MessageSettings";

		[AomXmlAttribute()]
		public string EventlogControlMessage
		{
			get
			{
				object value;
				// A stored value always wins over the schema default; Convert.ToString turns
				// whatever object was stored into its string form.
				if( m_attributes.TryGetValue( EventlogControlMessageSchemaName, out value ) )
					return Convert.ToString(value);

				AomAttribute schemaProperty;
				// The schema is looked up by the full key "AM.MessageSettings.<property>", not by
				// the SchemaName constant used for the local store.
				if( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.MessageSettings.EventlogControlMessage", out schemaProperty ) ) 
					return Convert.ToString(schemaProperty.Default);

				// A missing schema entry is treated as an error, so this getter never returns a
				// made-up value.
				throw new ApplicationException( "ERROR: The attribute 'AM.MessageSettings.EventlogControlMessage' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}
			set
			{
					
					object oldValue;
					bool fromDefault = false;
					// If nothing is stored yet, the schema default is reported as the old value
					// and fromDefault is set. If the schema lacks the entry too, oldValue stays
					// null and fromDefault stays false.
					if( !m_attributes.TryGetValue( EventlogControlMessageSchemaName, out oldValue ) )
					{
						AomAttribute schemaProperty;
						if( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.MessageSettings.EventlogControlMessage", out schemaProperty ) )
						{
							oldValue = Convert.ToString(schemaProperty.Default);
							fromDefault = true;
						}
					}
					ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs( 	this, EventlogControlMessageSchemaName, true, 
																									value, 
																									oldValue,
																									fromDefault);

					// OnChanging runs before the store is written, so if it throws, the stored
					// value is unchanged and no transaction has begun.
					OnChanging( this, args );
					// The write happens before the try block. The catch below only calls Undo or
					// Rollback and never resets this entry itself.
					m_attributes[EventlogControlMessageSchemaName] = value;
					Manager transaction = TransactionManager;
					try
					{
						// TransactionManager may be null. The change events are then raised with
						// no transaction around them.
						if( transaction != null )
							transaction.BeginTransaction();

						// The event type is set to SubObjectChanged only after OnChanging has seen
						// the args, and before OnChanged sees them.
						args.Type = Action.SubObjectChanged;
						OnChanged(this, args);
						OnPropertyChanged(EventlogControlMessageSchemaName);

						if( transaction != null )
							transaction.Commit();
					}
					catch( Exception e )
					{
						// Business-rule violations are undone, while every other exception rolls
						// the transaction back.
						if( e is AomBusinessRuleViolationException )
						{
							if( transaction != null )
								transaction.Undo();
						}
						else // Need to roll-back
						{
							if( transaction != null )
								transaction.Rollback();
						}
						// A bare throw keeps the original exception and stack trace for the
						// caller.
						throw;
					}
			}
		} 

		[AomXmlAttribute()]
		public int EventlogControlMessageHeight
		{
			get
			{
				object value;
				if( m_attributes.TryGetValue( EventlogControlMessageHeightSchemaName, out value ) )
					return Convert.ToInt32(value);

				AomAttribute schemaProperty;
				if( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.MessageSettings.EventlogControlMessageHeight", out schemaProperty ) ) 
					return Convert.ToInt32(schemaProperty.Default);

				// Same rule as the other getters: a missing schema entry is a hard error.
				throw new ApplicationException( "ERROR: The attribute 'AM.MessageSettings.EventlogControlMessageHeight' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}
			set
			{
					
					object oldValue;
					bool fromDefault = false;
					if( !m_attributes.TryGetValue( EventlogControlMessageHeightSchemaName, out oldValue ) )
					{
						AomAttribute schemaProperty;
						if( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.MessageSettings.EventlogControlMessageHeight", out schemaProperty ) )
						{
							// The default is converted to int so the old value in the event args
							// has the same type as the new one.
							oldValue = Convert.ToInt32(schemaProperty.Default);
							fromDefault = true;
						}
					}
					ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs( 	this, EventlogControlMessageHeightSchemaName, true, 
																									value, 
																									oldValue,
																									fromDefault);

					OnChanging( this, args );
					// As with the message text, this write lands before the transaction starts.
					m_attributes[EventlogControlMessageHeightSchemaName] = value;
					Manager transaction = TransactionManager;
					try
					{
						if( transaction != null )
							transaction.BeginTransaction();

						args.Type = Action.SubObjectChanged;
						OnChanged(this, args);
						OnPropertyChanged(EventlogControlMessageHeightSchemaName);

						if( transaction != null )
							transaction.Commit();
					}
					catch( Exception e )
					{
						if( e is AomBusinessRuleViolationException )
						{
							if( transaction != null )
								transaction.Undo();
						}
						else // Need to roll-back
						{
							if( transaction != null )
								transaction.Rollback();
						}
						throw;
					}
			}
		} 

		[AomXmlAttribute()]
		public int EventlogControlMessageWidth
		{
			get
			{
				object value;
				// Same lookup order as the height: stored value first, then the schema default,
				// then the exception.
				if( m_attributes.TryGetValue( EventlogControlMessageWidthSchemaName, out value ) )
					return Convert.ToInt32(value);

				AomAttribute schemaProperty;
				if( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.MessageSettings.EventlogControlMessageWidth", out schemaProperty ) ) 
					return Convert.ToInt32(schemaProperty.Default);

				throw new ApplicationException( "ERROR: The attribute 'AM.MessageSettings.EventlogControlMessageWidth' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}
			set
			{
					
					object oldValue;
					bool fromDefault = false;
					if( !m_attributes.TryGetValue( EventlogControlMessageWidthSchemaName, out oldValue ) )
					{
						AomAttribute schemaProperty;
						if( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.MessageSettings.EventlogControlMessageWidth", out schemaProperty ) )
						{
							// The width default is converted to int the same way as the height
							// default.
							oldValue = Convert.ToInt32(schemaProperty.Default);
							fromDefault = true;
						}
					}
					ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs( 	this, EventlogControlMessageWidthSchemaName, true, 
																									value, 
																									oldValue,
																									fromDefault);

					OnChanging( this, args );
					// As with the other scalar setters, this write lands before the transaction
					// starts.
					m_attributes[EventlogControlMessageWidthSchemaName] = value;
					Manager transaction = TransactionManager;
					try
					{
						if( transaction != null )
							transaction.BeginTransaction();

						args.Type = Action.SubObjectChanged;
						OnChanged(this, args);
						OnPropertyChanged(EventlogControlMessageWidthSchemaName);

						if( transaction != null )
							transaction.Commit();
					}
					catch( Exception e )
					{
						if( e is AomBusinessRuleViolationException )
						{
							if( transaction != null )
								transaction.Undo();
						}
						else // Need to roll-back
						{
							if( transaction != null )
								transaction.Rollback();
						}
						throw;
					}
			}
		} 

		[AomXmlEnum(Type = "Integer")]
		public ANACMessageFrequencyType ANACMessageFrequency
		{
			get
			{
				object value;
				if( m_enums.TryGetValue( ANACMessageFrequencySchemaName, out value ) )
					return ( (ANACMessageFrequencyType)Enum.Parse( typeof( ANACMessageFrequencyType ), value.ToString() ) );

				AomEnum schemaProperty;
				// Enums take their default from the schema's Enums table and its Value, not from
				// Attributes and Default.
				if( AMSchema.Definition.Static.Enums.TryGetValue( "AM.MessageSettings.ANACMessageFrequency", out schemaProperty ) ) 
					return ( (ANACMessageFrequencyType)Enum.Parse( typeof( ANACMessageFrequencyType ), schemaProperty.Value.ToString() ) );

				throw new ApplicationException( "ERROR: The enum 'AM.MessageSettings.ANACMessageFrequency' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}
			set 
			{
				// The value is checked before any old value is read or any event is raised, so an
				// invalid value leaves the object and its listeners untouched.
				if( !ANACMessageFrequencyTypeHelpers.IsValid(value) )
					throw new ArgumentOutOfRangeException("value", "The 'value' parameter is invalid. It must be one of the following: " + ANACMessageFrequencyTypeHelpers.AllowedValues);
				
				object oldValue; 
				bool fromDefault = false; 
				if( !m_enums.TryGetValue( ANACMessageFrequencySchemaName, out oldValue ) )
				{
					AomEnum schemaProperty;
					if( AMSchema.Definition.Static.Enums.TryGetValue( "AM.MessageSettings.ANACMessageFrequency", out schemaProperty ) ) 
					{
						fromDefault = true; 
						// The old value is parsed to the enum type, matching the type of the new
						// value passed in the args.
						oldValue = ((ANACMessageFrequencyType)Enum.Parse( typeof( ANACMessageFrequencyType ), schemaProperty.Value.ToString() ) );
					}
				}
				PropertyArgs args = new PropertyArgs( 	this, ANACMessageFrequencySchemaName, 
															true, value, oldValue,fromDefault);
																
				OnChanging( this, args );
				// The enum goes into m_enums, not m_attributes, which is why the getter reads from
				// there.
				m_enums[ANACMessageFrequencySchemaName] = value;
				Manager transaction = TransactionManager;
				try
				{
					if( transaction != null )
						transaction.BeginTransaction();

					args.Type = Action.SubObjectChanged;
					OnChanged(this, args);
					OnPropertyChanged(ANACMessageFrequencySchemaName);

					if( transaction != null )
						transaction.Commit();
				}
				catch( Exception e )
				{
					if( e is AomBusinessRuleViolationException )
					{
						if( transaction != null )
							transaction.Undo();
					}
					else // Need to roll-back
					{
						if( transaction != null )
							transaction.Rollback();
					}
					throw;
				}
			}
		} 

		/// <summary>ApplicationTerminationMessages</summary>
		[Browsable(false)]
		[AomXmlObject()]
		public ApplicationTerminationMessages ApplicationTerminationMessages
		{
			get
			{
				object value;
				// The child object is created lazily. The first read makes an instance, caches it
				// and subscribes to it, so later reads return the same instance.
				if( m_objects.TryGetValue( ApplicationTerminationMessagesSchemaName, out value ) )
					return ((ApplicationTerminationMessages)value);

				ApplicationTerminationMessages subObject = ApplicationTerminationMessages.ManufactureInstance();
				// If ManufactureInstance returns null, nothing is cached or subscribed, and the
				// next read tries to create an instance again.
				if (subObject != null)
				{
					m_objects[ApplicationTerminationMessagesSchemaName] = subObject;
					this.SubscribeToChildObject( ApplicationTerminationMessagesSchemaName, subObject);			
				}
				return subObject;
			}
			set
			{
					// A child that another owner already holds is rejected before any state or
					// event changes. Null is allowed and clears the child.
					if( value != null && ((ValroTro.Aom.AomObjectBase)value).IsOwned )
						throw new ValroTro.Aom.AomObjectAlreadyOwnedException();

					object oldValue;
					bool fromDefault = false;
					m_objects.TryGetValue( ApplicationTerminationMessagesSchemaName, out oldValue );
					// Here fromDefault comes from IsObjectNull instead of a schema lookup, because
					// object properties have no schema default.
					fromDefault = IsObjectNull( ApplicationTerminationMessagesSchemaName );
					PropertyArgs args = new PropertyArgs( 	this, ApplicationTerminationMessagesSchemaName, true, 
																		value, 
                                                                        oldValue,
																		fromDefault);
					OnChanging( this, args );
					// The old child is unsubscribed before it is replaced, so this object stops
					// listening to an instance it no longer holds.
					if( oldValue != null )
						this.UnsubscribeFromChildObject( ApplicationTerminationMessagesSchemaName);
					m_objects[ApplicationTerminationMessagesSchemaName] = value;
					// A null assignment removes the key rather than storing null, so the next get
					// manufactures a fresh child.
					if ( value == null )
						m_objects.Remove( ApplicationTerminationMessagesSchemaName);
					if( value != null)
						this.SubscribeToChildObject(  ApplicationTerminationMessagesSchemaName, value);
					// The child is already swapped and subscribed by this point, so the
					// transaction covers only the change notifications.
					Manager transaction = TransactionManager;
					try
					{
						if( transaction != null )
							transaction.BeginTransaction();
	
						args.Type = Action.SubObjectChanged;
						OnChanged(this, args);
						OnPropertyChanged(ApplicationTerminationMessagesSchemaName);
	
						if( transaction != null )
							transaction.Commit();
					}
					catch( Exception e )
					{
						if( e is AomBusinessRuleViolationException )
						{
							if( transaction != null )
								transaction.Undo();
						}
						else // Need to roll-back
						{
							if( transaction != null )
								transaction.Rollback();
						}
						throw;
					}
			}
		}

		/// <summary>
		/// Returns the object's Xml form, so the string shown for a settings object is its
		/// serialized content.
		/// </summary>
		public override string ToString()
		{
			return( this.Xml );
		}
	}
}
