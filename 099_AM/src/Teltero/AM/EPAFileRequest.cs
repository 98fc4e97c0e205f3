/*
 * Holds one request record with three scalar attributes and three owned child objects. Scalar
 * values live in the inherited m_attributes dictionary keyed by schema name, and reads fall back
 * to defaults in AMSchema.Definition.Static when a key is absent. Child objects live in m_objects;
 * reading one that is absent builds a new instance and subscribes to it. Every setter runs the
 * same order: capture the old value, raise OnChanging, store, then raise OnChanged and
 * OnPropertyChanged inside an optional transaction, undoing or rolling back and rethrowing on
 * failure. Instances come from ManufactureInstance, which can hand creation to a configured
 * subclass through reflection.
 */
using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;
using System.Xml.Serialization;
using Schema = ValroTro.Aom.Schema;
using Events = ValroTro.Aom.Events;
using Transactions = ValroTro.Aom.Transactions;

namespace Teltero.AM
{
    /// <summary>Provides field accessor properties, serialization, reference counting, copying, saving, deleting, comparison, xml view, and other support methods for the AM.EPAFileRequest aom object</summary>
    [Serializable]
    [AomXmlClass(FullyQualifiedName = "AM.EPAFileRequest")]
    public class EPAFileRequest : ValroTro.Aom.Generic.AomObject
    {
        /// <summary>Type for system and user extensions to schema, set with a value by Teltero.AM.EPAFileRequestAssemblyInfo</summary>
        public static System.Reflection.Assembly SubClassAssembly = null;
        /// <summary>Type for system and user extensions to schema, set with a value by Teltero.AM.EPAFileRequestAssemblyInfo</summary>
        public static string             SubClassName     = null;
        
        /// <summary>Do not use. Used internally by the framework</summary>
        protected EPAFileRequest() 
        {
        }
        
        /// <summary>Statically creates an appropriately typed instance of a EPAFileRequest</summary>
        public new static EPAFileRequest ManufactureInstance()
        {
            // Builds either the configured subclass or this class, then resets it; the constructor
            // is protected, so outside code creates instances through this method or a subclass.
            EPAFileRequest theInstance = null;

            // The subclass path is taken only when an assembly is set and the name is non-empty;
            // both static fields start null, so by default a plain EPAFileRequest is built.
            if( SubClassAssembly != null && SubClassName != null && 
                SubClassName.Length > 0 )
            {
                Type t = SubClassAssembly.GetType( SubClassName );
                // Calls a public static parameterless ManufactureInstance on the subclass type
                // (the args array is null). The "as" cast turns a result of any other type into
                // null, which the check below reports. If the name is not found in the assembly,
                // GetType returns null and this call throws before any null check runs.
                theInstance = t.InvokeMember( "ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, null ) as EPAFileRequest;

                if (theInstance == null)
                {
                }
            }
            else
            {
                // Default path when no subclass is configured.
                theInstance = new EPAFileRequest();
            }
	
            // Reached with null when the subclass factory returned null or an object that is not
            // an EPAFileRequest.
            if (theInstance == null )
            {
                throw new ValroTro.Aom.AomApplicationException( "ERROR: Failed to create an instance of class EPAFileRequest" );
            }

            // Reset runs on every returned instance, whichever branch built it, so callers never
            // receive an object that has not been reset.
            theInstance.Reset();

            return theInstance;
        }
        
        /// <summary>The name of the attribute EPAFileIdentifier</summary>
        public const string EPAFileIdentifierSchemaName = "EPAFileIdentifier";
        /// <summary>The name of the attribute Frequency</summary>
        public const string FrequencySchemaName = "Frequency";
        /// <summary>The name of the attribute Hash</summary>
        public const string HashSchemaName = "Hash";
        /// <summary>The name of the object FileData</summary>
        public const string FileDataSchemaName = "FileData";
        /// <summary>The name of the object FileOwner</summary>
        public const string FileOwnerSchemaName = "FileOwner";
        /// <summary>The name of the object CertificateGuids</summary>
        public const string CertificateGuidsSchemaName = "CertificateGuids";
        
        /// <summary>The AOM schema class name</summary>
        public static string AomStaticSchemaClassName = "AM.EPAFileRequest";
        /// <summary>The AOM schema class name</summary>
        [Category( "Aom Schema Definition" )]
        public override string AomSchemaClassName
        {
            // Matches AomStaticSchemaClassName; the static field and this instance property must
            // name the same schema class.
            get { return "AM.EPAFileRequest"; }
        }

        /// <summary>Returns the definition of the schema file associated with this object</summary>
        [Category( "Aom Schema Definition" )]
        public override Schema.Definition AomSchemaDefinition
        {
            // Every attribute default below is looked up in this same AMSchema.Definition.
            get { return AMSchema.Definition; }
        }
        /// <summary>The EPAFileIdentifier attribute of this type</summary>
        [AomXmlAttribute]
        public string EPAFileIdentifier
        {
            get 
            { 
                object temp;

                // A value stored by the setter, or cached by an earlier read, wins over the schema
                // default.
                if( m_attributes.TryGetValue( EPAFileIdentifierSchemaName, out temp ) )
                {
                    return( (string) temp);
                }

                AomAttribute info;
                // Schema attributes are keyed by the fully qualified "Class.Attribute" name, not
                // by the short schema name used in m_attributes.
                if( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.EPAFileRequest.EPAFileIdentifier", out info ) )
                {
                    string gv;
                    // The default is passed through CreateGUIDStringFromString, so the getter
                    // returns gv rather than the raw schema default.
                    Schema.GUID.CreateGUIDStringFromString(info.Default, out gv);
                    // Unlike Frequency and Hash, this getter caches the converted default in
                    // m_attributes without raising change events. After the first read the
                    // dictionary holds the key, so later setters report it as the old value with
                    // the default flag false.
                    m_attributes[ EPAFileIdentifierSchemaName ] = gv;
                    return gv;
                }

                // Reached only when the attribute is missing from both the local dictionary and
                // the static schema.
                throw new System.ApplicationException("ERROR: The attribute 'AM.EPAFileRequest.EPAFileIdentifier' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");                
            }
            set 
            { 
                // then set the attribute in the local dictionary

                string            gv;
                // The incoming value is converted into gv; gv, not value, is what gets stored and
                // sent to listeners as the new value.
                Schema.GUID.CreateGUIDStringFromString( value, out gv );

                object oldValue = null;
                bool   def      = false;
                // The old value for listeners comes from the local dictionary when present.
                // Otherwise it comes from the schema default, and def marks that the previous
                // value was the default.
                if( !m_attributes.TryGetValue( EPAFileIdentifierSchemaName, out oldValue ) )
                {
                    AomAttribute info;
                    if( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.EPAFileRequest.EPAFileIdentifier", out info ) )
                    {
                        // Here the raw schema default is reported, not the GUID-converted form the
                        // getter would return for the same state.
                        oldValue = info.Default; 
                        def = true;
                    }
                }

                // One args object carries new value, old value and default flag through both the
                // OnChanging and OnChanged notifications.
                PropertyArgs args = new PropertyArgs( this, "EPAFileIdentifier", true, gv, oldValue, def );
                // before change event
                OnChanging( this, args);
                
                // The store happens only after OnChanging returns; if a before-change handler
                // throws, the dictionary is left as it was.
                m_attributes[ EPAFileIdentifierSchemaName ] = gv;

                // transaction manager: 
                Transactions.Manager manager = TransactionManager;
        
                // Only the after-change notifications and the commit sit inside this try, so their
                // failures are what the catch handles.
                try
                {    
                    if (manager != null )
                    {
                        // Transactions are optional; with no manager, notifications run without
                        // begin, commit, undo or rollback.
                        manager.BeginTransaction();
                    }
                    
                    // history manager                
                    args.Type = Events.Action.Updated;            
                    // Type is set to Updated only now, so OnChanging handlers saw the args before
                    // this field was set.
                    OnChanged( this, args );
                    // Property-changed is raised with the schema name, which equals the property
                    // name for this attribute.
                    OnPropertyChanged( EPAFileIdentifierSchemaName);
          
                    if (manager != null )
                    {
                        manager.Commit();
                    }
                }
                catch( Exception e )
                {
                    // A business rule violation makes the manager Undo; any other exception makes
                    // it Rollback. In both cases the exception propagates.
                    if( e is ValroTro.Aom.AomBusinessRuleViolationException )
                    {
                        if( manager != null )
                        {
                            manager.Undo();
                        }
                    }
                    else
                    {
                        if( manager != null )
                        {
                            manager.Rollback();
                        }
                    }
                    
                    // The caller always sees the failure after the manager has reacted to it.
                    throw e;
                }
            }
        }
        /// <summary>The Frequency attribute of this type</summary>
        [AomXmlAttribute]
        public int Frequency
        {
            get 
            { 
                object temp;

                if( m_attributes.TryGetValue( FrequencySchemaName, out temp ) )
                {
                    // Convert.ToInt32 accepts any convertible stored object; for example, a stored
                    // string "12" reads back as 12.
                    return (System.Convert.ToInt32(temp));
                }

                AomAttribute info;
                if( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.EPAFileRequest.Frequency", out info ) )
                {
                    // The default is converted on every read and never cached, so a missing key
                    // keeps returning the schema default.
                    return System.Convert.ToInt32(info.Default);
                }

                // Same condition as the identifier: absent locally and absent from the static
                // schema.
                throw new System.ApplicationException("ERROR: The attribute 'AM.EPAFileRequest.Frequency' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");                
            }
            set 
            { 
                // then set the attribute in the local dictionary

                object oldValue = null;
                bool   def      = false;
                // When no local value exists, the old value is the schema default converted to
                // int, so listeners compare int with int.
                if( !m_attributes.TryGetValue( FrequencySchemaName, out oldValue ) )
                {
                    AomAttribute info;
                    if( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.EPAFileRequest.Frequency", out info ) )
                    {
                        oldValue = System.Convert.ToInt32(info.Default); 
                        def = true;
                    }
                }

                // The int value is boxed into args unchanged; no conversion is applied to the new
                // value.
                PropertyArgs args = new PropertyArgs( this, "Frequency", true, value, oldValue, def );
                // before change event
                OnChanging( this, args);
                
                // Stored boxed; the getter converts it back with Convert.ToInt32.
                m_attributes[ FrequencySchemaName ] = value;

                // transaction manager: 
                Transactions.Manager manager = TransactionManager;
        
                try
                {    
                    // Same optional transaction bracket as the other setters.
                    if (manager != null )
                    {
                        manager.BeginTransaction();
                    }
                    
                    // history manager                
                    args.Type = Events.Action.Updated;            
                    // OnChanged fires after the new value is already visible to readers of
                    // Frequency.
                    OnChanged( this, args );
                    OnPropertyChanged( FrequencySchemaName);
          
                    if (manager != null )
                    {
                        manager.Commit();
                    }
                }
                catch( Exception e )
                {
                    // Business rule violations are undone; other failures are rolled back.
                    if( e is ValroTro.Aom.AomBusinessRuleViolationException )
                    {
                        if( manager != null )
                        {
                            manager.Undo();
                        }
                    }
                    else
                    {
                        if( manager != null )
                        {
                            manager.Rollback();
                        }
                    }
                    
                    // Rethrows after the manager handles the failure.
                    throw e;
                }
            }
        }
        /// <summary>The Hash attribute of this type</summary>
        [AomXmlAttribute]
        public string Hash
        {
            get 
            { 
                object temp;

                // A stored null is still found here, and Convert.ToString turns a null object into
                // an empty string, so setting Hash to null reads back as "".
                if( m_attributes.TryGetValue( HashSchemaName, out temp ) )
                {
                    return (System.Convert.ToString(temp));
                }

                AomAttribute info;
                if( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.EPAFileRequest.Hash", out info ) )
                {
                    // Converted each time like Frequency; the schema default is not cached in
                    // m_attributes.
                    return System.Convert.ToString(info.Default);
                }

                throw new System.ApplicationException("ERROR: The attribute 'AM.EPAFileRequest.Hash' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");                
            }
            set 
            { 
                // then set the attribute in the local dictionary

                object oldValue = null;
                bool   def      = false;
                // The old value falls back to the converted schema default, with def set to true.
                if( !m_attributes.TryGetValue( HashSchemaName, out oldValue ) )
                {
                    AomAttribute info;
                    if( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.EPAFileRequest.Hash", out info ) )
                    {
                        oldValue = System.Convert.ToString(info.Default); 
                        def = true;
                    }
                }

                // Unlike EPAFileIdentifier, the value is passed and stored without any conversion.
                PropertyArgs args = new PropertyArgs( this, "Hash", true, value, oldValue, def );
                // before change event
                OnChanging( this, args);
                
                // Stored as given, including null.
                m_attributes[ HashSchemaName ] = value;

                // transaction manager: 
                Transactions.Manager manager = TransactionManager;
        
                try
                {    
                    // Transaction bracket is skipped when no manager is available.
                    if (manager != null )
                    {
                        manager.BeginTransaction();
                    }
                    
                    // history manager                
                    args.Type = Events.Action.Updated;            
                    // Listeners are told of the update after the store.
                    OnChanged( this, args );
                    OnPropertyChanged( HashSchemaName);
          
                    if (manager != null )
                    {
                        manager.Commit();
                    }
                }
                catch( Exception e )
                {
                    // Undo for business rule violations, Rollback otherwise.
                    if( e is ValroTro.Aom.AomBusinessRuleViolationException )
                    {
                        if( manager != null )
                        {
                            manager.Undo();
                        }
                    }
                    else
                    {
                        if( manager != null )
                        {
                            manager.Rollback();
                        }
                    }
                    
                    // Failure always propagates to the caller.
                    throw e;
                }
            }
        }
        /// <summary>The FileData object of this type</summary>
        [AomXmlObject]
        [Browsable(false)]
        public File FileData
        {
            get 
            { 
                object objectTemp;
                // Returns the stored child when one is present under the schema name.
                if( m_objects.TryGetValue( FileDataSchemaName, out objectTemp ) )
                {
                    return ( (File) objectTemp );
                }
                            
                // Reading an absent child manufactures a fresh File, so under normal flow this
                // getter does not return null.
                File objectInstance = File.ManufactureInstance();
                
                if( objectInstance != null )
                {
                    // The new child is stored and subscribed during a read, without raising
                    // OnChanging or OnChanged.
                    m_objects[ FileDataSchemaName ] = objectInstance;
                    SubscribeToChildObject( FileDataSchemaName, objectInstance );
                }
        
                return( objectInstance );
            }
            set 
            { 
                // A child that already belongs to another owner is refused; null is allowed and
                // clears the slot.
                if( value != null && value.IsOwned )
                {
                    throw new AomObjectAlreadyOwnedException();
                }
                
                object objectTemp;
                bool   objectTempDef = false;

                // objectTemp stays null when nothing is stored; the default flag comes from
                // IsObjectNull instead.
                m_objects.TryGetValue( FileDataSchemaName, out objectTemp );
                objectTempDef = IsObjectNull( FileDataSchemaName );                                                

                // The old child and the default flag go to listeners, in the same form as the
                // scalar setters.
                PropertyArgs args = new PropertyArgs( this, "FileData", true, value, objectTemp, objectTempDef);            
                // before change event
                OnChanging( this, args);
                
                // unhook event subscription from previous object
                if( objectTemp != null )
                {
                    // The old child's events are detached before replacement so they stop reaching
                    // this object.
                    UnsubscribeFromChildObject( FileDataSchemaName );
                }
                
                // Set the object
                m_objects[ FileDataSchemaName ] = value;
        
                // Setting null removes the key entirely, so the next read manufactures a new File
                // rather than returning null.
                if( value == null )
                {
                    m_objects.Remove( FileDataSchemaName );
                }

                if( value != null )
                {
                    // The new child is subscribed so its events reach this parent.
                    SubscribeToChildObject( FileDataSchemaName, value );
                }

                Transactions.Manager manager = TransactionManager;
        
                try
                {    
                    // Same optional transaction bracket as the scalar setters.
                    if (manager != null )
                    {
                        manager.BeginTransaction();
                    }
                    
                    // history manager                
                    args.Type = Events.Action.Updated;              
                    // Listeners run after the child is already swapped and subscribed.
                    OnChanged( this, args );
                    OnPropertyChanged( FileDataSchemaName);
          
                    if (manager != null )
                    {
                        manager.Commit();
                    }
                }
                catch( Exception e )
                {
                    // Undo for business rule violations, Rollback for anything else.
                    if( e is ValroTro.Aom.AomBusinessRuleViolationException )
                    {
                        if( manager != null )
                        {
                            manager.Undo();
                        }
                    }
                    else
                    {
                        if( manager != null )
                        {
                            manager.Rollback();
                        }
                    }
                    
                    // Rethrows after the manager has handled the failure.
                    throw e;
                }
            }
        }
        /// <summary>The FileOwner object of this type</summary>
        [AomXmlObject]
        [Browsable(false)]
        public Account FileOwner
        {
            get 
            { 
                object objectTemp;
                // Same lazy pattern as FileData, with an Account child.
                if( m_objects.TryGetValue( FileOwnerSchemaName, out objectTemp ) )
                {
                    return ( (Account) objectTemp );
                }
                            
                // A missing owner is created on read, so callers can fill it in place.
                Account objectInstance = Account.ManufactureInstance();
                
                if( objectInstance != null )
                {
                    m_objects[ FileOwnerSchemaName ] = objectInstance;
                    // Subscription happens together with storage so events from the manufactured
                    // child are seen.
                    SubscribeToChildObject( FileOwnerSchemaName, objectInstance );
                }
        
                return( objectInstance );
            }
            set 
            { 
                // Ownership check prevents one Account from being attached under two parents.
                if( value != null && value.IsOwned )
                {
                    throw new AomObjectAlreadyOwnedException();
                }
                
                object objectTemp;
                bool   objectTempDef = false;

                m_objects.TryGetValue( FileOwnerSchemaName, out objectTemp );
                // The default flag describes the state before this change.
                objectTempDef = IsObjectNull( FileOwnerSchemaName );                                                

                PropertyArgs args = new PropertyArgs( this, "FileOwner", true, value, objectTemp, objectTempDef);            
                // before change event
                OnChanging( this, args);
                
                // unhook event subscription from previous object
                if( objectTemp != null )
                {
                    // Unsubscribe only when a previous child was stored.
                    UnsubscribeFromChildObject( FileOwnerSchemaName );
                }
                
                // Set the object
                m_objects[ FileOwnerSchemaName ] = value;
        
                if( value == null )
                {
                    // Clearing removes the entry; the next read builds a fresh Account.
                    m_objects.Remove( FileOwnerSchemaName );
                }

                if( value != null )
                {
                    // Subscribe only a non-null replacement.
                    SubscribeToChildObject( FileOwnerSchemaName, value );
                }

                Transactions.Manager manager = TransactionManager;
        
                try
                {    
                    // Transaction begins only with an available manager.
                    if (manager != null )
                    {
                        manager.BeginTransaction();
                    }
                    
                    // history manager                
                    args.Type = Events.Action.Updated;              
                    // Change and property-changed notifications follow the swap.
                    OnChanged( this, args );
                    OnPropertyChanged( FileOwnerSchemaName);
          
                    if (manager != null )
                    {
                        manager.Commit();
                    }
                }
                catch( Exception e )
                {
                    // Business rule violations are undone; other exceptions are rolled back.
                    if( e is ValroTro.Aom.AomBusinessRuleViolationException )
                    {
                        if( manager != null )
                        {
                            manager.Undo();
                        }
                    }
                    else
                    {
                        if( manager != null )
                        {
                            manager.Rollback();
                        }
                    }
                    
                    // Failure always reaches the caller.
                    throw e;
                }
            }
        }
        /// <summary>The CertificateGuids object of this type</summary>
        [AomXmlObject]
        [Browsable(false)]
        public EPACertificateGuids CertificateGuids
        {
            get 
            { 
                object objectTemp;
                // Same lazy pattern, holding the certificate identifiers child.
                if( m_objects.TryGetValue( CertificateGuidsSchemaName, out objectTemp ) )
                {
                    return ( (EPACertificateGuids) objectTemp );
                }
                            
                // A missing child is manufactured on read and kept for later reads.
                EPACertificateGuids objectInstance = EPACertificateGuids.ManufactureInstance();
                
                if( objectInstance != null )
                {
                    m_objects[ CertificateGuidsSchemaName ] = objectInstance;
                    // Storing and subscribing happen together so the manufactured child's events
                    // reach this parent.
                    SubscribeToChildObject( CertificateGuidsSchemaName, objectInstance );
                }
        
                return( objectInstance );
            }
            set 
            { 
                // Refuses a child already owned elsewhere; null clears the slot.
                if( value != null && value.IsOwned )
                {
                    throw new AomObjectAlreadyOwnedException();
                }
                
                object objectTemp;
                bool   objectTempDef = false;

                m_objects.TryGetValue( CertificateGuidsSchemaName, out objectTemp );
                // The default flag is taken before the slot changes.
                objectTempDef = IsObjectNull( CertificateGuidsSchemaName );                                                

                PropertyArgs args = new PropertyArgs( this, "CertificateGuids", true, value, objectTemp, objectTempDef);            
                // before change event
                OnChanging( this, args);
                
                // unhook event subscription from previous object
                if( objectTemp != null )
                {
                    // Detach events from the previous child before replacing it.
                    UnsubscribeFromChildObject( CertificateGuidsSchemaName );
                }
                
                // Set the object
                m_objects[ CertificateGuidsSchemaName ] = value;
        
                if( value == null )
                {
                    // Null removes the key, so absence and a cleared child look the same to the
                    // getter.
                    m_objects.Remove( CertificateGuidsSchemaName );
                }

                if( value != null )
                {
                    // Only a non-null replacement is subscribed.
                    SubscribeToChildObject( CertificateGuidsSchemaName, value );
                }

                Transactions.Manager manager = TransactionManager;
        
                try
                {    
                    // Optional transaction, as in the other setters.
                    if (manager != null )
                    {
                        manager.BeginTransaction();
                    }
                    
                    // history manager                
                    args.Type = Events.Action.Updated;              
                    // Notifications run after the new child is in place.
                    OnChanged( this, args );
                    OnPropertyChanged( CertificateGuidsSchemaName);
          
                    if (manager != null )
                    {
                        manager.Commit();
                    }
                }
                catch( Exception e )
                {
                    // Undo on business rule violation, Rollback otherwise.
                    if( e is ValroTro.Aom.AomBusinessRuleViolationException )
                    {
                        if( manager != null )
                        {
                            manager.Undo();
                        }
                    }
                    else
                    {
                        if( manager != null )
                        {
                            manager.Rollback();
                        }
                    }
                    
                    // Exception is rethrown after the manager reacts.
                    throw e;
                }
            }
        }

        /// <summary>Return a Xml view of the object</summary>
        public override string ToString()
        {
            // Returns the base class's Xml property as the text form of this object.
            return Xml;            
        } 
    }
}
