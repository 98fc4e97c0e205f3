/*
 * Defines UrlFilterProtocol, a schema-backed object with two attributes held in m_attributes and
 * two child collections held in m_objects. Attribute getters return the stored value or else the
 * default from AMSchema.Definition.Static. Child getters create their collection on first read and
 * subscribe to it. Every setter raises OnChanging and stores the new value, then raises OnChanged
 * and OnPropertyChanged inside a transaction from TransactionManager when one exists. On failure
 * it undoes after a business-rule violation, or rolls back after any other exception, and then
 * rethrows.
 */
namespace Eltator.AM
{
	using System;
	using System.Collections.Generic;
	using System.Reflection;

	using ValroTro.Aom;
	using ValroTro.Aom.Events;
	using ValroTro.Aom.Schema;
	using ValroTro.Aom.Schema.Structures;
	using ValroTro.Aom.Schema.Validation;
	using ValroTro.Aom.Serialization.Attributes;
	using ValroTro.Aom.Transactions;
	using ValroTro.Aom.Generic;


		/// <summary>
		/// The class is serialized under the schema name AM.UrlFilterProtocol, the same text that
		/// AomSchemaClassName and AomStaticSchemaClassName return.
		/// </summary>
		[
			System.SerializableAttribute() , 
			AomXmlClassAttribute( FullyQualifiedName="AM.UrlFilterProtocol" )
		]
		public class UrlFilterProtocol : ValroTro.Aom.Generic.AomObject
		{
			/// <summary>
			/// When SubClassName is also set and non-empty, ManufactureInstance builds the named
			/// subclass instead of this class.
			/// </summary>
			public static System.Reflection.Assembly SubClassAssembly;
			public static System.String SubClassName;

			// BEGIN: Attribute name declarations
			
				public const System.String NameSchemaName = "Name";
			
				/// <summary>
				/// These names are the keys into m_attributes. The schema lookups use the same
				/// names prefixed with AM.UrlFilterProtocol.
				/// </summary>
				public const System.String EnableIPAndPortBasedBlockingSchemaName = "EnableIPAndPortBasedBlocking";
			// END: Attribute name declarations

			// BEGIN: Object name declarations
			
				public const System.String BlockedUrlsSchemaName = "BlockedUrls";
			
				/// <summary>
				/// These names are the keys into m_objects for the two child collections.
				/// </summary>
				public const System.String IPsAndPortsToBlockSchemaName = "IPsAndPortsToBlock";
			// END: Object name declarations

			protected UrlFilterProtocol() : base()
			{

			}
			public static Eltator.AM.UrlFilterProtocol ManufactureInstance ()
			{
				Eltator.AM.UrlFilterProtocol theInstance = null;
				
				if ( SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0 )
				{
					Type t = SubClassAssembly.GetType( SubClassName );
					// The null argument array invokes the subclass's static parameterless
					// ManufactureInstance. A result that is not a UrlFilterProtocol becomes null
					// through the as-cast and leads to the exception below.
					theInstance = t.InvokeMember( "ManufactureInstance" , BindingFlags.InvokeMethod , null , null , null ) as Eltator.AM.UrlFilterProtocol;

					if ( theInstance == null )
					{
					}
				}
				else
				{
					theInstance = new Eltator.AM.UrlFilterProtocol();
				
				}

				if ( theInstance == null )
				{
					throw new ValroTro.Aom.AomApplicationException( "ERROR: Failed to create an instance of class UrlFilterProtocol" );
				}

				// Every returned instance has been Reset, whichever path built it.
				theInstance.Reset();
				
				return theInstance;
			}

			
			[System.ComponentModel.Category("Aom Schema Definition")]
			public override System.String AomSchemaClassName
			{
				get { return ("AM.UrlFilterProtocol"); }
			}
			[System.ComponentModel.Category("Aom Schema Definition")]
			public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
			{
				get { return (Eltator.AMSchema.Definition); }
			}

			#region Interception: UrlFilterProtocol.Class
			#endregion
			#region Interception: UrlFilterProtocol.AttributeAccessor

				// BEGIN: Attribute 'Name'
				[AomXmlAttribute]
				public System.String Name
				{
					// A stored value wins; otherwise the schema default is converted to string and
					// returned. Nothing is written here, so each read without a stored value looks
					// up the schema again.
					get
					{
						object theValue;
						if ( m_attributes.TryGetValue( NameSchemaName , out theValue ) )
						{
							return (System.Convert.ToString( theValue ) );
						}

						AomAttribute attributeDefinition;
						if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.UrlFilterProtocol.Name" , out attributeDefinition ) )
						{
							return (System.Convert.ToString( attributeDefinition.Default ) );
						}

						// This is reached only when neither m_attributes nor the static schema has
						// the attribute.
						throw new System.ApplicationException( "ERROR: The attribute 'AM.UrlFilterProtocol.Name' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
					}
					// Unlike the getter, a missing schema entry does not throw here. In that case
					// the old value passed to the event arguments is null and isDefaultValue stays
					// false.
					set
					{
						System.Boolean isDefaultValue = false;
						System.Object theValue;
						if ( !m_attributes.TryGetValue( NameSchemaName , out theValue ) )
						{
							ValroTro.Aom.Schema.Structures.AomAttribute attributeDefinition;
							if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.UrlFilterProtocol.Name" , out attributeDefinition ) )
							{
								// With nothing stored yet, the schema default becomes the old
								// value in the event arguments and is flagged as a default.
								theValue = (System.Convert.ToString( attributeDefinition.Default ) );
								isDefaultValue = true;
							}
						}
						
					// Create event arguments...
					PropertyArgs eventArgs = new PropertyArgs( this , NameSchemaName , true , value , theValue , isDefaultValue );

					//... invoke pre-'set' Aom events...
					OnChanging( this , eventArgs );
					//... set the value...
					m_attributes[ NameSchemaName ] = value;
					
					// BEING TRANSACTIONABLE
					ValroTro.Aom.Transactions.Manager manager = TransactionManager;
					// OnChanging and the store into m_attributes happen before this block. An
					// exception from OnChanging therefore leaves the old value in place and starts
					// no transaction. Only the post-set events and Commit run inside the
					// transaction.
					try
					{
						if ( manager != null )
						{
							manager.BeginTransaction();
						}

						//... invoke post-'set' Aom events...
						((ValroTro.Aom.Events.AomEventArgsBase)eventArgs).Type = ValroTro.Aom.Events.Action.Set;
						OnChanged( this , eventArgs );
						OnPropertyChanged( NameSchemaName );

						if ( manager != null )
						{
							manager.Commit();
						}
					}
					catch ( Exception ex )
					{
						// A business-rule violation is undone and any other exception is rolled
						// back. With no manager, nothing here reverts the stored value before the
						// exception propagates.
						if ( ex is ValroTro.Aom.AomBusinessRuleViolationException )
						{
							if ( manager != null )
							{
								manager.Undo();
							}
						}
						else
						{
							if ( manager != null )
							{
								manager.Rollback();
							}
						}
						throw ex;
					}

					}
				}
				// END: Attribute 'Name'

				// BEGIN: Attribute 'EnableIPAndPortBasedBlocking'
				[AomXmlAttribute]
				public System.Boolean EnableIPAndPortBasedBlocking
				{
					// Uses the same lookup order as Name, converting with Convert.ToBoolean. A
					// stored true or the string "True" gives true, while a string such as "yes"
					// throws FormatException.
					get
					{
						object theValue;
						if ( m_attributes.TryGetValue( EnableIPAndPortBasedBlockingSchemaName , out theValue ) )
						{
							return (System.Convert.ToBoolean( theValue ) );
						}

						AomAttribute attributeDefinition;
						if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.UrlFilterProtocol.EnableIPAndPortBasedBlocking" , out attributeDefinition ) )
						{
							return (System.Convert.ToBoolean( attributeDefinition.Default ) );
						}

						throw new System.ApplicationException( "ERROR: The attribute 'AM.UrlFilterProtocol.EnableIPAndPortBasedBlocking' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
					}
					set
					{
						System.Boolean isDefaultValue = false;
						System.Object theValue;
						// Uses the same old-value and default-flag logic as the Name setter.
						if ( !m_attributes.TryGetValue( EnableIPAndPortBasedBlockingSchemaName , out theValue ) )
						{
							ValroTro.Aom.Schema.Structures.AomAttribute attributeDefinition;
							if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.UrlFilterProtocol.EnableIPAndPortBasedBlocking" , out attributeDefinition ) )
							{
								theValue = (System.Convert.ToBoolean( attributeDefinition.Default ) );
								isDefaultValue = true;
							}
						}
						
					// Create event arguments...
					PropertyArgs eventArgs = new PropertyArgs( this , EnableIPAndPortBasedBlockingSchemaName , true , value , theValue , isDefaultValue );

					//... invoke pre-'set' Aom events...
					OnChanging( this , eventArgs );
					//... set the value...
					m_attributes[ EnableIPAndPortBasedBlockingSchemaName ] = value;
					
					// BEING TRANSACTIONABLE
					ValroTro.Aom.Transactions.Manager manager = TransactionManager;
					// Uses the same transaction handling as the Name setter: events first, then
					// Commit, or Undo or Rollback on an exception.
					try
					{
						if ( manager != null )
						{
							manager.BeginTransaction();
						}

						//... invoke post-'set' Aom events...
						((ValroTro.Aom.Events.AomEventArgsBase)eventArgs).Type = ValroTro.Aom.Events.Action.Set;
						OnChanged( this , eventArgs );
						OnPropertyChanged( EnableIPAndPortBasedBlockingSchemaName );

						if ( manager != null )
						{
							manager.Commit();
						}
					}
					catch ( Exception ex )
					{
						if ( ex is ValroTro.Aom.AomBusinessRuleViolationException )
						{
							if ( manager != null )
							{
								manager.Undo();
							}
						}
						else
						{
							if ( manager != null )
							{
								manager.Rollback();
							}
						}
						throw ex;
					}

					}
				}
				// END: Attribute 'EnableIPAndPortBasedBlocking'

			#endregion
			#region Interception: UrlFilterProtocol.ObjectAccessor

				// BEGIN: Object 'BlockedUrls'
				[AomXmlObjectAttribute]
				[System.ComponentModel.Browsable(false)]
				public Eltator.AM.UrlFilterBlockedUrlCollection BlockedUrls
				{
					// Reading the property creates and stores an empty collection on first access,
					// without raising Changing or Changed events. Later reads return that same
					// instance.
					get
					{
						object theValue;
						if ( m_objects.TryGetValue( BlockedUrlsSchemaName , out theValue ) )
						{
							return (Eltator.AM.UrlFilterBlockedUrlCollection)(theValue);
						}

						// CREATE NEW OBJECT
						Eltator.AM.UrlFilterBlockedUrlCollection BlockedUrlObject = Eltator.AM.UrlFilterBlockedUrlCollection.ManufactureInstance( );
					
						if ( BlockedUrlObject != null )
						{
							// The new collection is stored so the next read finds it instead of
							// creating another, and subscribed so changes inside it reach this
							// object.
							m_objects[ BlockedUrlsSchemaName ] = BlockedUrlObject;
							SubscribeToChildObject( BlockedUrlsSchemaName , BlockedUrlObject );
						}
						
						return BlockedUrlObject;
					}
					// Precondition: a non-null value must not already be owned, or
					// AomObjectAlreadyOwnedException is thrown before any state changes. Null is
					// accepted and clears the child.
					set
					{
						// Ensure object is not already owned...
						if ( value != null && value.IsOwned ) { throw new ValroTro.Aom.AomObjectAlreadyOwnedException( ); }
						
						System.Boolean isDefaultValue = false;
						object theValue;
						// The lookup's result is ignored. theValue is null when no child is
						// stored, and it becomes the old value in the event arguments.
						m_objects.TryGetValue( BlockedUrlsSchemaName , out theValue );
						// The default flag comes from IsObjectNull, not from the lookup above.
						isDefaultValue = IsObjectNull( BlockedUrlsSchemaName );

						// Create event arguments...
						PropertyArgs eventArgs = new PropertyArgs( this , BlockedUrlsSchemaName , true , value , theValue , isDefaultValue );

						//... invoke pre-'set' Aom events...
						OnChanging( this , eventArgs );

						// Remove currently subscribed to object...
						if ( theValue != null )
						{
							// The old child is detached before it is replaced.
							UnsubscribeFromChildObject( BlockedUrlsSchemaName );
						}

						// Set the value...
						m_objects[ BlockedUrlsSchemaName ] = value;

						// Remove Null Object marker...
						if ( value == null ) { m_objects.Remove( BlockedUrlsSchemaName ); }

						// Subscribe to the new object to get changed notifications, if the new object reference is not null...
						if ( value != null ) { SubscribeToChildObject( BlockedUrlsSchemaName , value ); }
						
						// BEING TRANSACTIONABLE
						ValroTro.Aom.Transactions.Manager manager = TransactionManager;
						// As with the attributes, the new child is already stored and subscribed
						// before the transaction begins. Only the post-set events and Commit run
						// inside it.
						try
						{
							if ( manager != null )
							{
								manager.BeginTransaction();
							}

							//... invoke post-'set' Aom events...
							((ValroTro.Aom.Events.AomEventArgsBase)eventArgs).Type = ValroTro.Aom.Events.Action.Set;
							OnChanged( this , eventArgs );
							OnPropertyChanged( BlockedUrlsSchemaName );

							if ( manager != null )
							{
								manager.Commit();
							}
						}
						catch ( Exception ex )
						{
							if ( ex is ValroTro.Aom.AomBusinessRuleViolationException )
							{
								if ( manager != null )
								{
									manager.Undo();
								}
							}
							else
							{
								if ( manager != null )
								{
									manager.Rollback();
								}
							}
							throw ex;
						}
					}
				}
				// END: Object 'BlockedUrls'

				// BEGIN: Object 'IPsAndPortsToBlock'
				[AomXmlObjectAttribute]
				[System.ComponentModel.Browsable(false)]
				public Eltator.AM.UrlFilterIPAndPortToBlockCollection IPsAndPortsToBlock
				{
					// Created lazily like BlockedUrls, here through
					// UrlFilterIPAndPortToBlockCollection.ManufactureInstance, which returns a
					// reset, non-view array.
					get
					{
						object theValue;
						if ( m_objects.TryGetValue( IPsAndPortsToBlockSchemaName , out theValue ) )
						{
							return (Eltator.AM.UrlFilterIPAndPortToBlockCollection)(theValue);
						}

						// CREATE NEW OBJECT
						Eltator.AM.UrlFilterIPAndPortToBlockCollection IPsAndPortsToBlockObject = Eltator.AM.UrlFilterIPAndPortToBlockCollection.ManufactureInstance( );
					
						if ( IPsAndPortsToBlockObject != null )
						{
							m_objects[ IPsAndPortsToBlockSchemaName ] = IPsAndPortsToBlockObject;
							SubscribeToChildObject( IPsAndPortsToBlockSchemaName , IPsAndPortsToBlockObject );
						}
						
						return IPsAndPortsToBlockObject;
					}
					// Follows the same order as the BlockedUrls setter: ownership check,
					// unsubscribe, store, null removal and resubscribe.
					set
					{
						// Ensure object is not already owned...
						if ( value != null && value.IsOwned ) { throw new ValroTro.Aom.AomObjectAlreadyOwnedException( ); }
						
						System.Boolean isDefaultValue = false;
						object theValue;
						m_objects.TryGetValue( IPsAndPortsToBlockSchemaName , out theValue );
						isDefaultValue = IsObjectNull( IPsAndPortsToBlockSchemaName );

						// Create event arguments...
						PropertyArgs eventArgs = new PropertyArgs( this , IPsAndPortsToBlockSchemaName , true , value , theValue , isDefaultValue );

						//... invoke pre-'set' Aom events...
						OnChanging( this , eventArgs );

						// Remove currently subscribed to object...
						if ( theValue != null )
						{
							UnsubscribeFromChildObject( IPsAndPortsToBlockSchemaName );
						}

						// Set the value...
						m_objects[ IPsAndPortsToBlockSchemaName ] = value;

						// Remove Null Object marker...
						if ( value == null ) { m_objects.Remove( IPsAndPortsToBlockSchemaName ); }

						// Subscribe to the new object to get changed notifications, if the new object reference is not null...
						if ( value != null ) { SubscribeToChildObject( IPsAndPortsToBlockSchemaName , value ); }
						
						// BEING TRANSACTIONABLE
						ValroTro.Aom.Transactions.Manager manager = TransactionManager;
						// Uses the same Undo or Rollback handling as above, chosen by the
						// exception type.
						try
						{
							if ( manager != null )
							{
								manager.BeginTransaction();
							}

							//... invoke post-'set' Aom events...
							((ValroTro.Aom.Events.AomEventArgsBase)eventArgs).Type = ValroTro.Aom.Events.Action.Set;
							OnChanged( this , eventArgs );
							OnPropertyChanged( IPsAndPortsToBlockSchemaName );

							if ( manager != null )
							{
								manager.Commit();
							}
						}
						catch ( Exception ex )
						{
							if ( ex is ValroTro.Aom.AomBusinessRuleViolationException )
							{
								if ( manager != null )
								{
									manager.Undo();
								}
							}
							else
							{
								if ( manager != null )
								{
									manager.Rollback();
								}
							}
							throw ex;
						}
					}
				}
				// END: Object 'IPsAndPortsToBlock'

			#endregion

			#region Interception: UrlFilterProtocol.CollectionManagement
			#endregion

      
	         public override string ToString()
	         {
		         // Printing the object yields its XML form from the base class.
		         return base.Xml;
	         }
			#region Interception: Additional member placement
			#endregion

		/// <summary>
		/// A static copy of the schema class name, readable without an instance.
		/// </summary>
		public static System.String AomStaticSchemaClassName = "AM.UrlFilterProtocol";
		}
}
