/*
 * Defines a rule object whose values live in the base class's keyed stores rather than in fields.
 * A text Name and a SecurityLevel enum fall back to static schema defaults until they are set. A
 * group of accessible, prohibited and trusted-vendor child collections are created on first read.
 * Outside subclasses, instances come from ManufactureInstance, which can hand creation to a
 * configured subclass through reflection and then calls Reset. Each setter, after its own input
 * check, raises OnChanging, stores the value (re-wiring child subscriptions for collections), then
 * raises OnChanged and OnPropertyChanged inside a transaction and commits. On an exception it
 * undoes for business-rule violations, rolls back otherwise, and rethrows.
 */
using System;
using System.Reflection;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Events;
using ValroTro.Aom.Transactions;


namespace Teltero.AM
{
    /// <summary>
    /// The "AM.Rule" name given here also appears as the literal in AomSchemaClassName and in
    /// AomStaticSchemaClassName. The schema lookups below prefix member names with it, as in
    /// "AM.Rule.Name", so renaming it in one place leaves the others using the old name.
    /// </summary>
    [System.Serializable]
    [ValroTro.Aom.Serialization.Attributes.AomXmlClassAttribute(FullyQualifiedName="AM.Rule")]
    public class Rule : ValroTro.Aom.Generic.AomObject
    {
        /// <summary>
        /// Together with SubClassName, redirects ManufactureInstance to a subclass. Both are
        /// process-wide statics, so setting them affects each later ManufactureInstance call for
        /// Rule. Leaving either null, or the name empty, restores plain construction.
        /// </summary>
        public static System.Reflection.Assembly SubClassAssembly;
        /// <summary>
        /// Looked up with Assembly.GetType, so it has to be the namespace-qualified type name. That
        /// type's ManufactureInstance result must be a Rule, or the cast below yields null and
        /// ManufactureInstance throws.
        /// </summary>
        public static string SubClassName;
    
    
        /// <summary>
        /// Keys under which values are kept in the base class's m_attributes, m_enums and m_objects
        /// dictionaries. They are also the property names passed in PropertyArgs and
        /// OnPropertyChanged. They differ from the schema lookup keys, which are "AM.Rule."
        /// followed by the same name.
        /// </summary>
        public const string NameSchemaName = "Name";
        /// <summary>
        /// Key into m_enums rather than m_attributes; SecurityLevel is the only value stored there.
        /// </summary>
        public const string SecurityLevelSchemaName = "SecurityLevel";
        /// <summary>
        /// This key and those down to TrustedVendors index m_objects, each naming one child
        /// collection that the getter creates on first read.
        /// </summary>
        public const string AccessibleFilesSchemaName = "AccessibleFiles";
        public const string AccessibleFoldersSchemaName = "AccessibleFolders";
        public const string AccessibleDrivesSchemaName = "AccessibleDrives";
        public const string AccessibleSignatureGroupsSchemaName = "AccessibleSignatureGroups";
        public const string AccessibleSignaturesSchemaName = "AccessibleSignatures";
        public const string AccessibleNetworkConnectionGroupsSchemaName = "AccessibleNetworkConnectionGroups";
        public const string AccessibleNetworkConnectionsSchemaName = "AccessibleNetworkConnections";
        /// <summary>
        /// The Prohibited keys mirror the Accessible ones and use the same collection types, but
        /// the separate keys keep each side as its own instance.
        /// </summary>
        public const string ProhibitedFilesSchemaName = "ProhibitedFiles";
        public const string ProhibitedFoldersSchemaName = "ProhibitedFolders";
        public const string ProhibitedDrivesSchemaName = "ProhibitedDrives";
        public const string ProhibitedSignatureGroupsSchemaName = "ProhibitedSignatureGroups";
        public const string ProhibitedSignaturesSchemaName = "ProhibitedSignatures";
        public const string ProhibitedNetworkConnectionGroupsSchemaName = "ProhibitedNetworkConnectionGroups";
        public const string ProhibitedNetworkConnectionsSchemaName = "ProhibitedNetworkConnections";
        /// <summary>
        /// TrustedVendors is the one object key whose collection type,
        /// DigitalCertificateCollection, no other property in this class uses.
        /// </summary>
        public const string TrustedVendorsSchemaName = "TrustedVendors";
    
        #region constructors and manufacturing methods
            
    
          /// <summary>
          /// Protected, so code outside the class hierarchy goes through ManufactureInstance, which
          /// also performs Reset. A Rule built only by this constructor has not been reset.
          /// </summary>
          protected Rule():base() { }
    
        /// <summary>
        /// Hides the base ManufactureInstance with one returning Rule. With a subclass configured,
        /// it calls that type's ManufactureInstance through reflection with no target and no
        /// arguments, so the subclass method has to be static and parameterless. Otherwise it uses
        /// the protected constructor. Either way Reset runs on the result before it is returned,
        /// even on an instance the subclass factory produced.
        /// </summary>
        public static new Rule ManufactureInstance()
        {
            Rule instance = null;
    
            // Subclassing applies only when both statics are set and the name has at least one
            // character. With an assembly set but an empty SubClassName, the else branch builds a
            // plain Rule.
            if(SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0 )
            {
                // Object should be manufactured using the subclass provided
                Type type = SubClassAssembly.GetType(SubClassName);
    
                // A null target makes InvokeMember call the method statically. The `as Rule` cast
                // turns a return value of another type into null rather than throwing, and the
                // check below then reports it.
                instance = type.InvokeMember( "ManufactureInstance",BindingFlags.InvokeMethod, null, null, null ) as Rule;
            }
            else
            {
                // Reference the constructor
                instance = new Rule();
            }
    
            // Catches both a subclass factory that returned null and one whose result was not a
            // Rule, reporting either as an AomApplicationException.
            if(instance == null)
            {
                throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class Rule");
            }
    
            // Reset is applied after creation whichever path produced the instance, so callers
            // receive an object that has already been reset.
            instance.Reset();
    
            return instance;
        }
        #endregion
    
        #region Schema name properties (Rule class information)
    
        [System.ComponentModel.Category("Aom Schema Definition")]
        public override string AomSchemaClassName
	    {
            // Returns a literal that matches the serialization attribute's name and
            // AomStaticSchemaClassName; this property and that field are separate and can diverge
            // if one is edited.
            get { return "AM.Rule"; }
        }
    
        [System.ComponentModel.Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
        {
            // Exposes the shared schema definition; the getters below read their defaults from its
            // Static part through AMSchema.Definition.
            get{ return Teltero.AMSchema.Definition;}
        }
    
        #endregion
    
        #region AOM Attribute Schema Reflection Layers
    
        /// <summary>
        /// Stored in m_attributes under NameSchemaName. When no entry exists, the getter returns
        /// the schema default for "AM.Rule.Name" as a string without storing it, so an unset Name
        /// keeps following the schema default.
        /// </summary>
        [ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute]
        public string Name
        {
            get
            {
                //See if we need to get the schema default
                object attribute;
                
                // TryGetValue tells an absent entry from one holding null. A stored null skips the
                // schema default and is turned into an empty string by Convert.ToString below.
                if(m_attributes.TryGetValue(NameSchemaName, out attribute)==false)
                {
                    //Attribute is NOT explicitly initialised so get the schema default
                    ValroTro.Aom.Schema.Structures.AomAttribute schemaDef;
                    
                    // A missing schema entry is treated as a broken schema and throws
                    // ApplicationException instead of returning a fallback, so reading Name then
                    // fails until the schema is corrected.
                    if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.Rule.Name", out schemaDef) == true)
                    {
                        attribute = Convert.ToString(schemaDef.Default);
                    }
                    else
                    {
                        //Technical issue, something is wrong
                        throw new ApplicationException("ERROR: The attribute 'AM.Rule.Name' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
                    }
                }
                
                // Convert.ToString also turns a non-string stored value into text; for example, a
                // stored integer 5 is returned as "5".
                return Convert.ToString(attribute);
            }
            set
            {
                // The previous value reported to listeners is the stored entry if there is one,
                // otherwise the schema default with defaultValue set to true. If neither exists,
                // oldValue stays null and defaultValue stays false.
                object oldValue;
                bool defaultValue = false;
                
                if(m_attributes.TryGetValue(NameSchemaName, out oldValue) == false)
                {
                    //Attribute is NOT explicitly initialised so get the schema default
                    ValroTro.Aom.Schema.Structures.AomAttribute schemaDef;
                    
                    if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.Rule.Name", out schemaDef) == true)
                    {
                        oldValue = Convert.ToString(schemaDef.Default);
                        defaultValue = true;
                    }
                }
                
                
                // Listeners receive the new value, the prior value and whether that prior value
                // came only from the schema default.
                PropertyArgs args = new PropertyArgs(this, NameSchemaName, true, value,  oldValue, defaultValue);
                
                //notify objects through Temporary observer pattern
                base.OnChanging(this, args );
                
                // The write happens after OnChanging and before the transaction begins. An
                // exception from OnChanging therefore leaves the stored value as it was and starts
                // no transaction. One from OnChanged comes after the write, and this code does not
                // put oldValue back itself; anything further is left to Undo or Rollback.
                m_attributes[NameSchemaName] = value;
                
                // With a null TransactionManager, the change is stored and the events are raised
                // with no transaction around them; each manager call is guarded separately.
                ValroTro.Aom.Transactions.Manager t = this.TransactionManager;
                try
                {
                    if(t != null)
                    {
                        t.BeginTransaction();
                    }
                    
                    // The same args object given to OnChanging is reused with its Type set to Set,
                    // so OnChanged listeners see identical old and new values.
                    args.Type = ValroTro.Aom.Events.Action.Set;
                    //notify objects through Temporary observer pattern
                    base.OnChanged(this, args );
                    
                    //notify non-static observers.
                    base.OnPropertyChanged(NameSchemaName);
                    
                    if(t != null)
                    {
                        t.Commit();
                    }
                }
                catch(Exception e)
                {
                    // A business-rule violation raised during notification leads to Undo, and any
                    // other exception leads to Rollback. In both cases the exception is rethrown
                    // to the caller.
                    if(e is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if(t != null)
                        {
                            t.Undo();
                        }
                    }
                    else
                    {
                        if(t != null)
                        {
                            t.Rollback();
                        }
                    }
                    
                    throw e;
                }
        
            }
        }
        #endregion
    
        #region AOM enum schema name properties
    
        #region AOM enums
    
        /// <summary>
        /// Serialized as an integer according to its attribute and stored in m_enums. The getter
        /// parses whatever is stored, or else the schema default for "AM.Rule.SecurityLevel",
        /// through Enum.Parse on its string form. A stored SecurityLevel and a stored member-name
        /// string both come back as the enum.
        /// </summary>
        [ValroTro.Aom.Serialization.Attributes.AomXmlEnumAttribute(Type="Integer")]
        public SecurityLevel SecurityLevel
        {
            get
            {            
                //See if we need to get the schema default
                object attribute;
    
                if(m_enums.TryGetValue(SecurityLevelSchemaName, out attribute) == false)
                {
                    //Attribute is NOT explicitly initialised so get the schema default
                    ValroTro.Aom.Schema.Structures.AomEnum schemaDef;
                    
                    if(AMSchema.Definition.Static.Enums.TryGetValue("AM.Rule.SecurityLevel", out schemaDef) == true)
                    {
                        // The parsed default is not stored, so an unset SecurityLevel keeps
                        // following the schema value.
                        attribute = (SecurityLevel) Enum.Parse( typeof(SecurityLevel), schemaDef.Value.ToString() );
                    }
                    else
                    {
                        //Technical issue, something is wrong
                        throw new ApplicationException("ERROR: The enum 'AM.Rule.SecurityLevel' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
                    }
                    
                }
                
                // Enum.Parse accepts member names and numeric strings, and throws
                // ArgumentException for text that is neither. For example, a stored enum member's
                // ToString gives its name, which parses back to the same member.
                return (SecurityLevel) Enum.Parse( typeof(SecurityLevel), attribute.ToString() );
            }
            set
            {
                // Validation runs before any state change or event. An invalid value throws
                // ArgumentOutOfRangeException, with the allowed values listed in its message, and
                // leaves the rule unchanged.
                if (SecurityLevelHelpers.IsValid(value) == false) 
                {
                    throw new ArgumentOutOfRangeException("value", "The 'value' parameter is invalid. It must be one of the following: " + SecurityLevelHelpers.AllowedValues);
                }
    
                //store the value internally
                
                object oldValue;
                bool isDefault = false;
                
                // Same previous-value rule as Name: the stored value, else the parsed schema
                // default with isDefault true, else null with isDefault false.
                if(m_enums.TryGetValue(SecurityLevelSchemaName, out oldValue) == false)
                {
                    //Attribute is NOT explicitly initialised so get the schema default
                    ValroTro.Aom.Schema.Structures.AomEnum schemaDef;
                    
                    if(AMSchema.Definition.Static.Enums.TryGetValue("AM.Rule.SecurityLevel", out schemaDef) == true)
                    {
                        isDefault = true;
                        
                        oldValue = (SecurityLevel) Enum.Parse( typeof(SecurityLevel), schemaDef.Value.ToString() );
                    }
                }
                
                PropertyArgs args = new PropertyArgs(this,
                                     SecurityLevelSchemaName,
                                     true,
                                     value,
                                     oldValue,
                                     isDefault);
                                     
                //notify objects through Temporary observer pattern
                base.OnChanging(this, args );
                
                // Stores the enum value itself rather than its string; the getter's Enum.Parse
                // round-trips it through ToString.
                m_enums[SecurityLevelSchemaName] = value;
                
                // Same transaction shape as Name: a transaction begins only when a manager exists,
                // and the commit comes after both notifications have returned.
                ValroTro.Aom.Transactions.Manager t = this.TransactionManager;
                try
                {
                    if(t != null)
                    {
                        t.BeginTransaction();
                    }
                    
                    args.Type = ValroTro.Aom.Events.Action.Set;
                    //notify objects through Temporary observer pattern
                    base.OnChanged(this, args );
                    
                    //notify non-static observers.
                    base.OnPropertyChanged(SecurityLevelSchemaName);
                    
                    if(t != null)
                    {
                        t.Commit();
                    }
                }
                catch(Exception e)
                {
                    // A listener's business-rule violation leads to Undo, and any other exception
                    // to Rollback, before the exception is rethrown.
                    if(e is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if(t != null)
                        {
                            t.Undo();
                        }
                    }
                    else
                    {
                        if(t != null)
                        {
                            t.Rollback();
                        }
                    }
                    
                    throw e;
                }
                
                
        
            }
        }
        #endregion
        #endregion
    
        #region AOM Object Schema Reflection Layer
        /// <summary>
        /// A FileCollection child kept in m_objects and hidden from property browsers. Reading
        /// never returns a stored null, because assigning null removes the entry and the next read
        /// manufactures a replacement.
        /// </summary>
        [ValroTro.Aom.Serialization.Attributes.AomXmlObjectAttribute]
        [System.ComponentModel.Browsable(false)]
        public FileCollection AccessibleFiles 
        {
            get
            {
                //see if it exists and return it
                object attribute;
                
                // If an entry is present, it is returned as is, without raising events or touching
                // a transaction.
                if(m_objects.TryGetValue(AccessibleFilesSchemaName, out attribute))
                {
                    return (FileCollection)attribute;
                }
                else
                {
                    //if it doesnt exist then create a new one and add it, then return it
                    FileCollection obj = FileCollection.ManufactureInstance();
                    
                    
                    // Only a non-null manufactured collection is stored and subscribed to. A null
                    // result is handed back uncached, so the next read tries again. Creation here
                    // raises no change events and starts no transaction, so listeners do not hear
                    // about a collection that first appears on read.
                    if(obj != null)
                    {
                        m_objects[AccessibleFilesSchemaName] = obj;
                        this.SubscribeToChildObject(AccessibleFilesSchemaName, obj);
                    }
    
                    return obj;
                }
            }
            // The setter runs in this order: ownership check, snapshot of the old entry,
            // OnChanging, unsubscribe from the old child, store or remove, subscribe to the new
            // child, then the notifications inside a transaction.
            set
            {
                // A collection that already reports IsOwned is refused before anything changes. A
                // null value skips the check and clears the property.
                if(value != null && value.IsOwned == true)
                {
                    throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
                }
                
                object oldValue;
                bool isDefault = false;
                
                m_objects.TryGetValue(AccessibleFilesSchemaName, out oldValue);
    
                // IsObjectNull is queried before the new value is stored, so isDefault describes
                // the property's state before this assignment.
                isDefault = IsObjectNull(AccessibleFilesSchemaName);
                                     
                PropertyArgs args = new PropertyArgs(this, AccessibleFilesSchemaName, true, value,  oldValue, isDefault);
                                     
                //notify objects through Temporary observer pattern
                base.OnChanging(this, args ); 
                
                //When dealing with object types we need to remove the subscription to change
                //events in the object we are removing before adding the object we are replacing with.
                if(oldValue != null)
                {
                    // Unsubscribing happens only when an entry existed; with no entry there is no
                    // subscription to drop.
                    this.UnsubscribeFromChildObject(AccessibleFilesSchemaName);
                }
    
                // On null, the assignment followed by Remove leaves no entry at all. For example,
                // setting AccessibleFiles = null and then reading AccessibleFiles yields a newly
                // manufactured collection, not null.
                m_objects[AccessibleFilesSchemaName] = value;
    
                if(value == null)
                {
                    //now remove the object in the collection
                    m_objects.Remove(AccessibleFilesSchemaName);
                }
                
                // Subscribing happens after the store, so the child's events are wired to the
                // collection now held under this key.
                if(value != null)
                {
                    //Listen to the new object
                    this.SubscribeToChildObject(AccessibleFilesSchemaName, value);
                }
                
                // The subscription swap above takes place before the transaction begins; only the
                // notifications and Commit run inside it.
                ValroTro.Aom.Transactions.Manager t = this.TransactionManager;
                try
                {
                    if(t != null)
                    {
                        t.BeginTransaction();
                    }
                    
                    args.Type = ValroTro.Aom.Events.Action.Set;
                    //notify objects through Temporary observer pattern
                    base.OnChanged(this, args );
                    
                    //notify non-static observers.
                    base.OnPropertyChanged(AccessibleFilesSchemaName);
                    
                    
                    if(t != null)
                    {
                        t.Commit();
                    }
                }
                catch(Exception e)
                {
                    // A business-rule violation raised during OnChanged or OnPropertyChanged leads
                    // to Undo, and anything else to Rollback; either way the exception propagates.
                    if(e is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if(t != null)
                        {
                            t.Undo();
                        }
                    }
                    else
                    {
                        if(t != null)
                        {
                            t.Rollback();
                        }
                    }
                    
                    throw e;
                }
                
        
            }
        }
    
        /// <summary>
        /// A FolderCollection under AccessibleFoldersSchemaName, handled like AccessibleFiles:
        /// created on first read, and checked for ownership with its subscription swapped on write.
        /// </summary>
        [ValroTro.Aom.Serialization.Attributes.AomXmlObjectAttribute]
        [System.ComponentModel.Browsable(false)]
        public FolderCollection AccessibleFolders 
        {
            get
            {
                //see if it exists and return it
                object attribute;
                
                // An existing entry is returned directly; nothing is created or announced.
                if(m_objects.TryGetValue(AccessibleFoldersSchemaName, out attribute))
                {
                    return (FolderCollection)attribute;
                }
                else
                {
                    //if it doesnt exist then create a new one and add it, then return it
                    FolderCollection obj = FolderCollection.ManufactureInstance();
                    
                    
                    // A null from FolderCollection.ManufactureInstance is returned without
                    // caching, so no key is added and nothing is subscribed to.
                    if(obj != null)
                    {
                        m_objects[AccessibleFoldersSchemaName] = obj;
                        this.SubscribeToChildObject(AccessibleFoldersSchemaName, obj);
                    }
    
                    return obj;
                }
            }
            set
            {
                // An already owned FolderCollection throws AomObjectAlreadyOwnedException before
                // OnChanging, so listeners never see a rejected assignment.
                if(value != null && value.IsOwned == true)
                {
                    throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
                }
                
                object oldValue;
                bool isDefault = false;
                
                m_objects.TryGetValue(AccessibleFoldersSchemaName, out oldValue);
    
                // The default flag is taken before the write, reflecting whether the folder list
                // was null-equivalent before this call.
                isDefault = IsObjectNull(AccessibleFoldersSchemaName);
                                     
                PropertyArgs args = new PropertyArgs(this, AccessibleFoldersSchemaName, true, value,  oldValue, isDefault);
                                     
                //notify objects through Temporary observer pattern
                base.OnChanging(this, args ); 
                
                //When dealing with object types we need to remove the subscription to change
                //events in the object we are removing before adding the object we are replacing with.
                if(oldValue != null)
                {
                    this.UnsubscribeFromChildObject(AccessibleFoldersSchemaName);
                }
    
                // Assigning null removes the key, so the getter will manufacture a fresh
                // FolderCollection on its next call.
                m_objects[AccessibleFoldersSchemaName] = value;
    
                if(value == null)
                {
                    //now remove the object in the collection
                    m_objects.Remove(AccessibleFoldersSchemaName);
                }
                
                if(value != null)
                {
                    //Listen to the new object
                    this.SubscribeToChildObject(AccessibleFoldersSchemaName, value);
                }
                
                // With no TransactionManager, the notifications still run, just without
                // BeginTransaction, Commit, Undo or Rollback around them.
                ValroTro.Aom.Transactions.Manager t = this.TransactionManager;
                try
                {
                    if(t != null)
                    {
                        t.BeginTransaction();
                    }
                    
                    args.Type = ValroTro.Aom.Events.Action.Set;
                    //notify objects through Temporary observer pattern
                    base.OnChanged(this, args );
                    
                    //notify non-static observers.
                    base.OnPropertyChanged(AccessibleFoldersSchemaName);
                    
                    
                    if(t != null)
                    {
                        t.Commit();
                    }
                }
                catch(Exception e)
                {
                    // The exception type decides Undo versus Rollback, and the exception is
                    // rethrown in both cases.
                    if(e is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if(t != null)
                        {
                            t.Undo();
                        }
                    }
                    else
                    {
                        if(t != null)
                        {
                            t.Rollback();
                        }
                    }
                    
                    throw e;
                }
                
        
            }
        }
    
        /// <summary>
        /// A DriveCollection under AccessibleDrivesSchemaName, following the same store,
        /// subscription and transaction sequence as the other child collections.
        /// </summary>
        [ValroTro.Aom.Serialization.Attributes.AomXmlObjectAttribute]
        [System.ComponentModel.Browsable(false)]
        public DriveCollection AccessibleDrives 
        {
            get
            {
                //see if it exists and return it
                object attribute;
                
                if(m_objects.TryGetValue(AccessibleDrivesSchemaName, out attribute))
                {
                    return (DriveCollection)attribute;
                }
                else
                {
                    //if it doesnt exist then create a new one and add it, then return it
                    DriveCollection obj = DriveCollection.ManufactureInstance();
                    
                    
                    // Caches and subscribes to the manufactured DriveCollection only when it is
                    // non-null. A null is passed back to the caller, and a later read calls the
                    // factory again.
                    if(obj != null)
                    {
                        m_objects[AccessibleDrivesSchemaName] = obj;
                        this.SubscribeToChildObject(AccessibleDrivesSchemaName, obj);
                    }
    
                    return obj;
                }
            }
            set
            {
                // Ownership is checked only for a non-null value; assigning null is always allowed
                // and clears the drive list.
                if(value != null && value.IsOwned == true)
                {
                    throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
                }
                
                object oldValue;
                bool isDefault = false;
                
                // The old entry, or null if the key is absent, is captured for PropertyArgs before
                // any change, so OnChanging listeners can compare the old and new collections.
                m_objects.TryGetValue(AccessibleDrivesSchemaName, out oldValue);
    
                isDefault = IsObjectNull(AccessibleDrivesSchemaName);
                                     
                PropertyArgs args = new PropertyArgs(this, AccessibleDrivesSchemaName, true, value,  oldValue, isDefault);
                                     
                //notify objects through Temporary observer pattern
                base.OnChanging(this, args ); 
                
                //When dealing with object types we need to remove the subscription to change
                //events in the object we are removing before adding the object we are replacing with.
                if(oldValue != null)
                {
                    // Dropping the old subscription before the new one is added keeps a replaced
                    // DriveCollection's changes from still reaching this rule under the same key.
                    this.UnsubscribeFromChildObject(AccessibleDrivesSchemaName);
                }
    
                m_objects[AccessibleDrivesSchemaName] = value;
    
                if(value == null)
                {
                    //now remove the object in the collection
                    m_objects.Remove(AccessibleDrivesSchemaName);
                }
                
                // The new collection is subscribed to only after it has been stored, and never for
                // null.
                if(value != null)
                {
                    //Listen to the new object
                    this.SubscribeToChildObject(AccessibleDrivesSchemaName, value);
                }
                
                ValroTro.Aom.Transactions.Manager t = this.TransactionManager;
                try
                {
                    // The transaction covers the two notifications and the commit; the dictionary
                    // write and subscription swap above have already happened.
                    if(t != null)
                    {
                        t.BeginTransaction();
                    }
                    
                    args.Type = ValroTro.Aom.Events.Action.Set;
                    //notify objects through Temporary observer pattern
                    base.OnChanged(this, args );
                    
                    //notify non-static observers.
                    base.OnPropertyChanged(AccessibleDrivesSchemaName);
                    
                    
                    if(t != null)
                    {
                        t.Commit();
                    }
                }
                catch(Exception e)
                {
                    // A business-rule violation leads to Undo, and any other exception to
                    // Rollback, then the original exception is rethrown.
                    if(e is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if(t != null)
                        {
                            t.Undo();
                        }
                    }
                    else
                    {
                        if(t != null)
                        {
                            t.Rollback();
                        }
                    }
                    
                    throw e;
                }
                
        
            }
        }
    
        /// <summary>
        /// A SignatureGroupReferenceDictionary under AccessibleSignatureGroupsSchemaName. Unlike
        /// the list-typed children it is a dictionary, but storage, lazy creation and change
        /// handling are identical.
        /// </summary>
        [ValroTro.Aom.Serialization.Attributes.AomXmlObjectAttribute]
        [System.ComponentModel.Browsable(false)]
        public SignatureGroupReferenceDictionary AccessibleSignatureGroups 
        {
            get
            {
                //see if it exists and return it
                object attribute;
                
                // A hit returns the stored dictionary unchanged.
                if(m_objects.TryGetValue(AccessibleSignatureGroupsSchemaName, out attribute))
                {
                    return (SignatureGroupReferenceDictionary)attribute;
                }
                else
                {
                    //if it doesnt exist then create a new one and add it, then return it
                    SignatureGroupReferenceDictionary obj = SignatureGroupReferenceDictionary.ManufactureInstance();
                    
                    
                    // A non-null result from SignatureGroupReferenceDictionary.ManufactureInstance
                    // is cached and subscribed to; a null one is returned and not kept.
                    if(obj != null)
                    {
                        m_objects[AccessibleSignatureGroupsSchemaName] = obj;
                        this.SubscribeToChildObject(AccessibleSignatureGroupsSchemaName, obj);
                    }
    
                    return obj;
                }
            }
            set
            {
                // Rejects a dictionary already reporting IsOwned before any event or write takes
                // place.
                if(value != null && value.IsOwned == true)
                {
                    throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
                }
                
                object oldValue;
                bool isDefault = false;
                
                m_objects.TryGetValue(AccessibleSignatureGroupsSchemaName, out oldValue);
    
                // isDefault comes from IsObjectNull on the key as it stood before this assignment.
                isDefault = IsObjectNull(AccessibleSignatureGroupsSchemaName);
                                     
                PropertyArgs args = new PropertyArgs(this, AccessibleSignatureGroupsSchemaName, true, value,  oldValue, isDefault);
                                     
                //notify objects through Temporary observer pattern
                base.OnChanging(this, args ); 
                
                //When dealing with object types we need to remove the subscription to change
                //events in the object we are removing before adding the object we are replacing with.
                if(oldValue != null)
                {
                    this.UnsubscribeFromChildObject(AccessibleSignatureGroupsSchemaName);
                }
    
                // Null assignments leave the key absent rather than mapped to null, which is what
                // lets the getter recreate the dictionary on demand.
                m_objects[AccessibleSignatureGroupsSchemaName] = value;
    
                if(value == null)
                {
                    //now remove the object in the collection
                    m_objects.Remove(AccessibleSignatureGroupsSchemaName);
                }
                
                if(value != null)
                {
                    //Listen to the new object
                    this.SubscribeToChildObject(AccessibleSignatureGroupsSchemaName, value);
                }
                
                ValroTro.Aom.Transactions.Manager t = this.TransactionManager;
                try
                {
                    // BeginTransaction is called only when a manager is attached; the OnChanged
                    // and OnPropertyChanged calls run in either case.
                    if(t != null)
                    {
                        t.BeginTransaction();
                    }
                    
                    args.Type = ValroTro.Aom.Events.Action.Set;
                    //notify objects through Temporary observer pattern
                    base.OnChanged(this, args );
                    
                    //notify non-static observers.
                    base.OnPropertyChanged(AccessibleSignatureGroupsSchemaName);
                    
                    
                    if(t != null)
                    {
                        t.Commit();
                    }
                }
                catch(Exception e)
                {
                    // Business-rule violations trigger Undo, and other exceptions trigger
                    // Rollback, before rethrowing.
                    if(e is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if(t != null)
                        {
                            t.Undo();
                        }
                    }
                    else
                    {
                        if(t != null)
                        {
                            t.Rollback();
                        }
                    }
                    
                    throw e;
                }
                
        
            }
        }
    
        /// <summary>
        /// A SignatureFileCollection under AccessibleSignaturesSchemaName, distinct from the
        /// AccessibleSignatureGroups dictionary.
        /// </summary>
        [ValroTro.Aom.Serialization.Attributes.AomXmlObjectAttribute]
        [System.ComponentModel.Browsable(false)]
        public SignatureFileCollection AccessibleSignatures 
        {
            get
            {
                //see if it exists and return it
                object attribute;
                
                if(m_objects.TryGetValue(AccessibleSignaturesSchemaName, out attribute))
                {
                    return (SignatureFileCollection)attribute;
                }
                else
                {
                    //if it doesnt exist then create a new one and add it, then return it
                    SignatureFileCollection obj = SignatureFileCollection.ManufactureInstance();
                    
                    
                    // Only a non-null SignatureFileCollection is stored and subscribed to; the
                    // first read of an unset property creates one silently, with no change events.
                    if(obj != null)
                    {
                        m_objects[AccessibleSignaturesSchemaName] = obj;
                        this.SubscribeToChildObject(AccessibleSignaturesSchemaName, obj);
                    }
    
                    return obj;
                }
            }
            set
            {
                // A SignatureFileCollection that reports IsOwned is refused, leaving the current
                // value and subscriptions as they were.
                if(value != null && value.IsOwned == true)
                {
                    throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
                }
                
                object oldValue;
                bool isDefault = false;
                
                // The TryGetValue result is ignored; oldValue is simply null when no collection
                // was stored.
                m_objects.TryGetValue(AccessibleSignaturesSchemaName, out oldValue);
    
                isDefault = IsObjectNull(AccessibleSignaturesSchemaName);
                                     
                PropertyArgs args = new PropertyArgs(this, AccessibleSignaturesSchemaName, true, value,  oldValue, isDefault);
                                     
                //notify objects through Temporary observer pattern
                base.OnChanging(this, args ); 
                
                //When dealing with object types we need to remove the subscription to change
                //events in the object we are removing before adding the object we are replacing with.
                if(oldValue != null)
                {
                    this.UnsubscribeFromChildObject(AccessibleSignaturesSchemaName);
                }
    
                // Stores the new collection under the key, then removes the key again if the value
                // was null.
                m_objects[AccessibleSignaturesSchemaName] = value;
    
                if(value == null)
                {
                    //now remove the object in the collection
                    m_objects.Remove(AccessibleSignaturesSchemaName);
                }
                
                // Wires this rule to the new collection's change events; a null value adds no
                // subscription.
                if(value != null)
                {
                    //Listen to the new object
                    this.SubscribeToChildObject(AccessibleSignaturesSchemaName, value);
                }
                
                ValroTro.Aom.Transactions.Manager t = this.TransactionManager;
                try
                {
                    if(t != null)
                    {
                        t.BeginTransaction();
                    }
                    
                    // Marks the reused args as a Set action before OnChanged, matching the other
                    // setters.
                    args.Type = ValroTro.Aom.Events.Action.Set;
                    //notify objects through Temporary observer pattern
                    base.OnChanged(this, args );
                    
                    //notify non-static observers.
                    base.OnPropertyChanged(AccessibleSignaturesSchemaName);
                    
                    
                    if(t != null)
                    {
                        t.Commit();
                    }
                }
                catch(Exception e)
                {
                    if(e is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if(t != null)
                        {
                            t.Undo();
                        }
                    }
                    else
                    {
                        if(t != null)
                        {
                            t.Rollback();
                        }
                    }
                    
                    throw e;
                }
                
        
            }
        }
    
        /// <summary>
        /// A NetworkConnectionGroupReferenceDictionary under
        /// AccessibleNetworkConnectionGroupsSchemaName, managed with the same lazy-create and
        /// replace rules as the other children.
        /// </summary>
        [ValroTro.Aom.Serialization.Attributes.AomXmlObjectAttribute]
        [System.ComponentModel.Browsable(false)]
        public NetworkConnectionGroupReferenceDictionary AccessibleNetworkConnectionGroups 
        {
            get
            {
                //see if it exists and return it
                object attribute;
                
                if(m_objects.TryGetValue(AccessibleNetworkConnectionGroupsSchemaName, out attribute))
                {
                    return (NetworkConnectionGroupReferenceDictionary)attribute;
                }
                else
                {
                    //if it doesnt exist then create a new one and add it, then return it
                    NetworkConnectionGroupReferenceDictionary obj = NetworkConnectionGroupReferenceDictionary.ManufactureInstance();
                    
                    
                    // The manufactured dictionary is kept only if non-null; a null result leaves
                    // m_objects without the key.
                    if(obj != null)
                    {
                        m_objects[AccessibleNetworkConnectionGroupsSchemaName] = obj;
                        this.SubscribeToChildObject(AccessibleNetworkConnectionGroupsSchemaName, obj);
                    }
    
                    return obj;
                }
            }
            set
            {
                // An owned dictionary cannot be assigned here; AomObjectAlreadyOwnedException is
                // thrown before OnChanging.
                if(value != null && value.IsOwned == true)
                {
                    throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
                }
                
                object oldValue;
                bool isDefault = false;
                
                // The previous dictionary is read for the change arguments; it is null if none had
                // been created or assigned.
                m_objects.TryGetValue(AccessibleNetworkConnectionGroupsSchemaName, out oldValue);
    
                isDefault = IsObjectNull(AccessibleNetworkConnectionGroupsSchemaName);
                                     
                PropertyArgs args = new PropertyArgs(this, AccessibleNetworkConnectionGroupsSchemaName, true, value,  oldValue, isDefault);
                                     
                //notify objects through Temporary observer pattern
                base.OnChanging(this, args ); 
                
                //When dealing with object types we need to remove the subscription to change
                //events in the object we are removing before adding the object we are replacing with.
                if(oldValue != null)
                {
                    // The old dictionary's subscription is removed by key before the replacement
                    // is stored, so the two are never subscribed under this key at once.
                    this.UnsubscribeFromChildObject(AccessibleNetworkConnectionGroupsSchemaName);
                }
    
                // With a null value the key is written and then removed, leaving it absent for the
                // getter to refill.
                m_objects[AccessibleNetworkConnectionGroupsSchemaName] = value;
    
                if(value == null)
                {
                    //now remove the object in the collection
                    m_objects.Remove(AccessibleNetworkConnectionGroupsSchemaName);
                }
                
                if(value != null)
                {
                    //Listen to the new object
                    this.SubscribeToChildObject(AccessibleNetworkConnectionGroupsSchemaName, value);
                }
                
                ValroTro.Aom.Transactions.Manager t = this.TransactionManager;
                try
                {
                    // The transaction brackets only the notifications; Commit runs after both have
                    // returned without throwing.
                    if(t != null)
                    {
                        t.BeginTransaction();
                    }
                    
                    args.Type = ValroTro.Aom.Events.Action.Set;
                    //notify objects through Temporary observer pattern
                    base.OnChanged(this, args );
                    
                    //notify non-static observers.
                    base.OnPropertyChanged(AccessibleNetworkConnectionGroupsSchemaName);
                    
                    
                    if(t != null)
                    {
                        t.Commit();
                    }
                }
                catch(Exception e)
                {
                    // Undo is reserved for AomBusinessRuleViolationException; Rollback covers
                    // everything else, and the exception is then rethrown.
                    if(e is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if(t != null)
                        {
                            t.Undo();
                        }
                    }
                    else
                    {
                        if(t != null)
                        {
                            t.Rollback();
                        }
                    }
                    
                    throw e;
                }
                
        
            }
        }
    
        /// <summary>
        /// A NetworkConnectionCollection under AccessibleNetworkConnectionsSchemaName, separate
        /// from the group dictionary above.
        /// </summary>
        [ValroTro.Aom.Serialization.Attributes.AomXmlObjectAttribute]
        [System.ComponentModel.Browsable(false)]
        public NetworkConnectionCollection AccessibleNetworkConnections 
        {
            get
            {
                //see if it exists and return it
                object attribute;
                
                if(m_objects.TryGetValue(AccessibleNetworkConnectionsSchemaName, out attribute))
                {
                    return (NetworkConnectionCollection)attribute;
                }
                else
                {
                    //if it doesnt exist then create a new one and add it, then return it
                    NetworkConnectionCollection obj = NetworkConnectionCollection.ManufactureInstance();
                    
                    
                    // Caches and subscribes to the new NetworkConnectionCollection only when the
                    // factory returned one; otherwise the null is passed through.
                    if(obj != null)
                    {
                        m_objects[AccessibleNetworkConnectionsSchemaName] = obj;
                        this.SubscribeToChildObject(AccessibleNetworkConnectionsSchemaName, obj);
                    }
    
                    return obj;
                }
            }
            set
            {
                // The ownership check applies only to non-null values and comes before any state
                // change.
                if(value != null && value.IsOwned == true)
                {
                    throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
                }
                
                object oldValue;
                bool isDefault = false;
                
                m_objects.TryGetValue(AccessibleNetworkConnectionsSchemaName, out oldValue);
    
                // isDefault is determined before the write and travels in PropertyArgs to both
                // OnChanging and OnChanged.
                isDefault = IsObjectNull(AccessibleNetworkConnectionsSchemaName);
                                     
                PropertyArgs args = new PropertyArgs(this, AccessibleNetworkConnectionsSchemaName, true, value,  oldValue, isDefault);
                                     
                //notify objects through Temporary observer pattern
                base.OnChanging(this, args ); 
                
                //When dealing with object types we need to remove the subscription to change
                //events in the object we are removing before adding the object we are replacing with.
                if(oldValue != null)
                {
                    this.UnsubscribeFromChildObject(AccessibleNetworkConnectionsSchemaName);
                }
    
                // After this write, and the Remove for null, the key holds the new collection or
                // is absent; it never holds null.
                m_objects[AccessibleNetworkConnectionsSchemaName] = value;
    
                if(value == null)
                {
                    //now remove the object in the collection
                    m_objects.Remove(AccessibleNetworkConnectionsSchemaName);
                }
                
                if(value != null)
                {
                    //Listen to the new object
                    this.SubscribeToChildObject(AccessibleNetworkConnectionsSchemaName, value);
                }
                
                ValroTro.Aom.Transactions.Manager t = this.TransactionManager;
                try
                {
                    // As elsewhere, a missing TransactionManager skips only the transaction calls,
                    // not the notifications.
                    if(t != null)
                    {
                        t.BeginTransaction();
                    }
                    
                    args.Type = ValroTro.Aom.Events.Action.Set;
                    //notify objects through Temporary observer pattern
                    base.OnChanged(this, args );
                    
                    //notify non-static observers.
                    base.OnPropertyChanged(AccessibleNetworkConnectionsSchemaName);
                    
                    
                    if(t != null)
                    {
                        t.Commit();
                    }
                }
                catch(Exception e)
                {
                    // The exception type picks Undo or Rollback, and the exception is rethrown
                    // afterwards.
                    if(e is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if(t != null)
                        {
                            t.Undo();
                        }
                    }
                    else
                    {
                        if(t != null)
                        {
                            t.Rollback();
                        }
                    }
                    
                    throw e;
                }
                
        
            }
        }
    
        /// <summary>
        /// Same FileCollection type as AccessibleFiles but a separate key, so the prohibited and
        /// accessible file lists are distinct instances.
        /// </summary>
        [ValroTro.Aom.Serialization.Attributes.AomXmlObjectAttribute]
        [System.ComponentModel.Browsable(false)]
        public FileCollection ProhibitedFiles 
        {
            get
            {
                //see if it exists and return it
                object attribute;
                
                if(m_objects.TryGetValue(ProhibitedFilesSchemaName, out attribute))
                {
                    return (FileCollection)attribute;
                }
                else
                {
                    //if it doesnt exist then create a new one and add it, then return it
                    FileCollection obj = FileCollection.ManufactureInstance();
                    
                    
                    // A non-null FileCollection is cached under ProhibitedFilesSchemaName and
                    // subscribed to; a null one is returned uncached.
                    if(obj != null)
                    {
                        m_objects[ProhibitedFilesSchemaName] = obj;
                        this.SubscribeToChildObject(ProhibitedFilesSchemaName, obj);
                    }
    
                    return obj;
                }
            }
            set
            {
                // A collection still reporting IsOwned, for example one taken from AccessibleFiles
                // while it does so, is refused here before any change.
                if(value != null && value.IsOwned == true)
                {
                    throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
                }
                
                object oldValue;
                bool isDefault = false;
                
                m_objects.TryGetValue(ProhibitedFilesSchemaName, out oldValue);
    
                // IsObjectNull is evaluated on the prohibited-files key before the new value
                // replaces it.
                isDefault = IsObjectNull(ProhibitedFilesSchemaName);
                                     
                PropertyArgs args = new PropertyArgs(this, ProhibitedFilesSchemaName, true, value,  oldValue, isDefault);
                                     
                //notify objects through Temporary observer pattern
                base.OnChanging(this, args ); 
                
                //When dealing with object types we need to remove the subscription to change
                //events in the object we are removing before adding the object we are replacing with.
                if(oldValue != null)
                {
                    // Removes the subscription to the previous prohibited-files collection before
                    // the replacement is stored.
                    this.UnsubscribeFromChildObject(ProhibitedFilesSchemaName);
                }
    
                // A null value is written and then removed, so ProhibitedFiles is recreated on its
                // next read.
                m_objects[ProhibitedFilesSchemaName] = value;
    
                if(value == null)
                {
                    //now remove the object in the collection
                    m_objects.Remove(ProhibitedFilesSchemaName);
                }
                
                if(value != null)
                {
                    //Listen to the new object
                    this.SubscribeToChildObject(ProhibitedFilesSchemaName, value);
                }
                
                ValroTro.Aom.Transactions.Manager t = this.TransactionManager;
                try
                {
                    if(t != null)
                    {
                        t.BeginTransaction();
                    }
                    
                    // Sets the action type to Set on the args shared with OnChanging before
                    // raising OnChanged.
                    args.Type = ValroTro.Aom.Events.Action.Set;
                    //notify objects through Temporary observer pattern
                    base.OnChanged(this, args );
                    
                    //notify non-static observers.
                    base.OnPropertyChanged(ProhibitedFilesSchemaName);
                    
                    
                    if(t != null)
                    {
                        t.Commit();
                    }
                }
                catch(Exception e)
                {
                    // Undo for business-rule violations, Rollback otherwise, then the exception
                    // propagates to the caller.
                    if(e is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if(t != null)
                        {
                            t.Undo();
                        }
                    }
                    else
                    {
                        if(t != null)
                        {
                            t.Rollback();
                        }
                    }
                    
                    throw e;
                }
                
        
            }
        }
    
        /// <summary>
        /// A FolderCollection under its own ProhibitedFolders key, independent of AccessibleFolders
        /// despite sharing the type.
        /// </summary>
        [ValroTro.Aom.Serialization.Attributes.AomXmlObjectAttribute]
        [System.ComponentModel.Browsable(false)]
        public FolderCollection ProhibitedFolders 
        {
            get
            {
                //see if it exists and return it
                object attribute;
                
                if(m_objects.TryGetValue(ProhibitedFoldersSchemaName, out attribute))
                {
                    return (FolderCollection)attribute;
                }
                else
                {
                    //if it doesnt exist then create a new one and add it, then return it
                    FolderCollection obj = FolderCollection.ManufactureInstance();
                    
                    
                    // Only a non-null manufactured FolderCollection is stored and subscribed to;
                    // the caller receives whatever the factory returned.
                    if(obj != null)
                    {
                        m_objects[ProhibitedFoldersSchemaName] = obj;
                        this.SubscribeToChildObject(ProhibitedFoldersSchemaName, obj);
                    }
    
                    return obj;
                }
            }
            set
            {
                // Rejects an already owned FolderCollection with AomObjectAlreadyOwnedException
                // before OnChanging.
                if(value != null && value.IsOwned == true)
                {
                    throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
                }
                
                object oldValue;
                bool isDefault = false;
                
                m_objects.TryGetValue(ProhibitedFoldersSchemaName, out oldValue);
    
                // The default flag describes the prohibited-folders entry as it was before this
                // assignment.
                isDefault = IsObjectNull(ProhibitedFoldersSchemaName);
                                     
                PropertyArgs args = new PropertyArgs(this, ProhibitedFoldersSchemaName, true, value,  oldValue, isDefault);
                                     
                //notify objects through Temporary observer pattern
                base.OnChanging(this, args ); 
                
                //When dealing with object types we need to remove the subscription to change
                //events in the object we are removing before adding the object we are replacing with.
                if(oldValue != null)
                {
                    this.UnsubscribeFromChildObject(ProhibitedFoldersSchemaName);
                }
    
                // Null ends with the key removed, and a non-null value ends stored and then
                // subscribed to.
                m_objects[ProhibitedFoldersSchemaName] = value;
    
                if(value == null)
                {
                    //now remove the object in the collection
                    m_objects.Remove(ProhibitedFoldersSchemaName);
                }
                
                if(value != null)
                {
                    //Listen to the new object
                    this.SubscribeToChildObject(ProhibitedFoldersSchemaName, value);
                }
                
                ValroTro.Aom.Transactions.Manager t = this.TransactionManager;
                try
                {
                    // BeginTransaction runs only when a manager is present; OnChanged and
                    // OnPropertyChanged run regardless.
                    if(t != null)
                    {
                        t.BeginTransaction();
                    }
                    
                    args.Type = ValroTro.Aom.Events.Action.Set;
                    //notify objects through Temporary observer pattern
                    base.OnChanged(this, args );
                    
                    //notify non-static observers.
                    base.OnPropertyChanged(ProhibitedFoldersSchemaName);
                    
                    
                    if(t != null)
                    {
                        t.Commit();
                    }
                }
                catch(Exception e)
                {
                    // AomBusinessRuleViolationException leads to Undo, and any other exception to
                    // Rollback, before rethrowing.
                    if(e is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if(t != null)
                        {
                            t.Undo();
                        }
                    }
                    else
                    {
                        if(t != null)
                        {
                            t.Rollback();
                        }
                    }
                    
                    throw e;
                }
                
        
            }
        }
    
        /// <summary>
        /// A DriveCollection under ProhibitedDrivesSchemaName, separate from the AccessibleDrives
        /// instance.
        /// </summary>
        [ValroTro.Aom.Serialization.Attributes.AomXmlObjectAttribute]
        [System.ComponentModel.Browsable(false)]
        public DriveCollection ProhibitedDrives 
        {
            get
            {
                //see if it exists and return it
                object attribute;
                
                if(m_objects.TryGetValue(ProhibitedDrivesSchemaName, out attribute))
                {
                    return (DriveCollection)attribute;
                }
                else
                {
                    //if it doesnt exist then create a new one and add it, then return it
                    DriveCollection obj = DriveCollection.ManufactureInstance();
                    
                    
                    // Stores and subscribes to the manufactured DriveCollection only if non-null;
                    // reading raises no change notification.
                    if(obj != null)
                    {
                        m_objects[ProhibitedDrivesSchemaName] = obj;
                        this.SubscribeToChildObject(ProhibitedDrivesSchemaName, obj);
                    }
    
                    return obj;
                }
            }
            set
            {
                // Assigning an owned DriveCollection throws before any event, leaving the current
                // drives untouched.
                if(value != null && value.IsOwned == true)
                {
                    throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
                }
                
                object oldValue;
                bool isDefault = false;
                
                // Captures the current prohibited-drives collection, or null if absent, as the old
                // value for listeners.
                m_objects.TryGetValue(ProhibitedDrivesSchemaName, out oldValue);
    
                isDefault = IsObjectNull(ProhibitedDrivesSchemaName);
                                     
                PropertyArgs args = new PropertyArgs(this, ProhibitedDrivesSchemaName, true, value,  oldValue, isDefault);
                                     
                //notify objects through Temporary observer pattern
                base.OnChanging(this, args ); 
                
                //When dealing with object types we need to remove the subscription to change
                //events in the object we are removing before adding the object we are replacing with.
                if(oldValue != null)
                {
                    this.UnsubscribeFromChildObject(ProhibitedDrivesSchemaName);
                }
    
                // Writes the new value under the key; the following null check turns a null
                // assignment into removal.
                m_objects[ProhibitedDrivesSchemaName] = value;
    
                if(value == null)
                {
                    //now remove the object in the collection
                    m_objects.Remove(ProhibitedDrivesSchemaName);
                }
                
                // Subscribes to the newly stored DriveCollection so its changes reach this rule.
                if(value != null)
                {
                    //Listen to the new object
                    this.SubscribeToChildObject(ProhibitedDrivesSchemaName, value);
                }
                
                ValroTro.Aom.Transactions.Manager t = this.TransactionManager;
                try
                {
                    if(t != null)
                    {
                        t.BeginTransaction();
                    }
                    
                    args.Type = ValroTro.Aom.Events.Action.Set;
                    //notify objects through Temporary observer pattern
                    base.OnChanged(this, args );
                    
                    //notify non-static observers.
                    base.OnPropertyChanged(ProhibitedDrivesSchemaName);
                    
                    
                    if(t != null)
                    {
                        t.Commit();
                    }
                }
                catch(Exception e)
                {
                    // A business-rule violation leads to Undo, and other exceptions to Rollback,
                    // then the exception is rethrown.
                    if(e is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if(t != null)
                        {
                            t.Undo();
                        }
                    }
                    else
                    {
                        if(t != null)
                        {
                            t.Rollback();
                        }
                    }
                    
                    throw e;
                }
                
        
            }
        }
    
        /// <summary>
        /// A SignatureGroupReferenceDictionary under its own ProhibitedSignatureGroups key,
        /// distinct from the accessible groups dictionary.
        /// </summary>
        [ValroTro.Aom.Serialization.Attributes.AomXmlObjectAttribute]
        [System.ComponentModel.Browsable(false)]
        public SignatureGroupReferenceDictionary ProhibitedSignatureGroups 
        {
            get
            {
                //see if it exists and return it
                object attribute;
                
                if(m_objects.TryGetValue(ProhibitedSignatureGroupsSchemaName, out attribute))
                {
                    return (SignatureGroupReferenceDictionary)attribute;
                }
                else
                {
                    //if it doesnt exist then create a new one and add it, then return it
                    SignatureGroupReferenceDictionary obj = SignatureGroupReferenceDictionary.ManufactureInstance();
                    
                    
                    // Caches and subscribes to the dictionary only when the factory result is
                    // non-null.
                    if(obj != null)
                    {
                        m_objects[ProhibitedSignatureGroupsSchemaName] = obj;
                        this.SubscribeToChildObject(ProhibitedSignatureGroupsSchemaName, obj);
                    }
    
                    return obj;
                }
            }
            set
            {
                // An owned dictionary throws AomObjectAlreadyOwnedException here, before the old
                // value is even read.
                if(value != null && value.IsOwned == true)
                {
                    throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
                }
                
                object oldValue;
                bool isDefault = false;
                
                m_objects.TryGetValue(ProhibitedSignatureGroupsSchemaName, out oldValue);
    
                // isDefault is computed from the key before it is overwritten.
                isDefault = IsObjectNull(ProhibitedSignatureGroupsSchemaName);
                                     
                PropertyArgs args = new PropertyArgs(this, ProhibitedSignatureGroupsSchemaName, true, value,  oldValue, isDefault);
                                     
                //notify objects through Temporary observer pattern
                base.OnChanging(this, args ); 
                
                //When dealing with object types we need to remove the subscription to change
                //events in the object we are removing before adding the object we are replacing with.
                if(oldValue != null)
                {
                    this.UnsubscribeFromChildObject(ProhibitedSignatureGroupsSchemaName);
                }
    
                // Stores the new dictionary; a null value is removed straight afterwards so the
                // key is left absent.
                m_objects[ProhibitedSignatureGroupsSchemaName] = value;
    
                if(value == null)
                {
                    //now remove the object in the collection
                    m_objects.Remove(ProhibitedSignatureGroupsSchemaName);
                }
                
                if(value != null)
                {
                    //Listen to the new object
                    this.SubscribeToChildObject(ProhibitedSignatureGroupsSchemaName, value);
                }
                
                ValroTro.Aom.Transactions.Manager t = this.TransactionManager;
                try
                {
                    // Begins a transaction only if TransactionManager is non-null, pairing it with
                    // Commit after the notifications.
                    if(t != null)
                    {
                        t.BeginTransaction();
                    }
                    
                    args.Type = ValroTro.Aom.Events.Action.Set;
                    //notify objects through Temporary observer pattern
                    base.OnChanged(this, args );
                    
                    //notify non-static observers.
                    base.OnPropertyChanged(ProhibitedSignatureGroupsSchemaName);
                    
                    
                    if(t != null)
                    {
                        t.Commit();
                    }
                }
                catch(Exception e)
                {
                    // Undo for a business-rule violation and Rollback for any other failure, then
                    // rethrow.
                    if(e is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if(t != null)
                        {
                            t.Undo();
                        }
                    }
                    else
                    {
                        if(t != null)
                        {
                            t.Rollback();
                        }
                    }
                    
                    throw e;
                }
                
        
            }
        }
    
        /// <summary>
        /// A SignatureFileCollection under ProhibitedSignaturesSchemaName, a separate instance from
        /// AccessibleSignatures.
        /// </summary>
        [ValroTro.Aom.Serialization.Attributes.AomXmlObjectAttribute]
        [System.ComponentModel.Browsable(false)]
        public SignatureFileCollection ProhibitedSignatures 
        {
            get
            {
                //see if it exists and return it
                object attribute;
                
                if(m_objects.TryGetValue(ProhibitedSignaturesSchemaName, out attribute))
                {
                    return (SignatureFileCollection)attribute;
                }
                else
                {
                    //if it doesnt exist then create a new one and add it, then return it
                    SignatureFileCollection obj = SignatureFileCollection.ManufactureInstance();
                    
                    
                    // A non-null collection is cached and subscribed to; a null factory result is
                    // returned uncached.
                    if(obj != null)
                    {
                        m_objects[ProhibitedSignaturesSchemaName] = obj;
                        this.SubscribeToChildObject(ProhibitedSignaturesSchemaName, obj);
                    }
    
                    return obj;
                }
            }
            set
            {
                // Ownership is checked first, so a refused collection causes no events and no
                // transaction.
                if(value != null && value.IsOwned == true)
                {
                    throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
                }
                
                object oldValue;
                bool isDefault = false;
                
                m_objects.TryGetValue(ProhibitedSignaturesSchemaName, out oldValue);
    
                // The old-value default flag reflects the key's state before this call.
                isDefault = IsObjectNull(ProhibitedSignaturesSchemaName);
                                     
                PropertyArgs args = new PropertyArgs(this, ProhibitedSignaturesSchemaName, true, value,  oldValue, isDefault);
                                     
                //notify objects through Temporary observer pattern
                base.OnChanging(this, args ); 
                
                //When dealing with object types we need to remove the subscription to change
                //events in the object we are removing before adding the object we are replacing with.
                if(oldValue != null)
                {
                    this.UnsubscribeFromChildObject(ProhibitedSignaturesSchemaName);
                }
    
                // After the write, the null branch removes the key, so the getter will manufacture
                // a fresh collection next time.
                m_objects[ProhibitedSignaturesSchemaName] = value;
    
                if(value == null)
                {
                    //now remove the object in the collection
                    m_objects.Remove(ProhibitedSignaturesSchemaName);
                }
                
                if(value != null)
                {
                    //Listen to the new object
                    this.SubscribeToChildObject(ProhibitedSignaturesSchemaName, value);
                }
                
                ValroTro.Aom.Transactions.Manager t = this.TransactionManager;
                try
                {
                    if(t != null)
                    {
                        t.BeginTransaction();
                    }
                    
                    // Reuses the args from OnChanging with Type set to Set for the after-change
                    // notification.
                    args.Type = ValroTro.Aom.Events.Action.Set;
                    //notify objects through Temporary observer pattern
                    base.OnChanged(this, args );
                    
                    //notify non-static observers.
                    base.OnPropertyChanged(ProhibitedSignaturesSchemaName);
                    
                    
                    if(t != null)
                    {
                        t.Commit();
                    }
                }
                catch(Exception e)
                {
                    // Undo is chosen for business-rule violations, Rollback for other exceptions,
                    // and the exception is then rethrown.
                    if(e is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if(t != null)
                        {
                            t.Undo();
                        }
                    }
                    else
                    {
                        if(t != null)
                        {
                            t.Rollback();
                        }
                    }
                    
                    throw e;
                }
                
        
            }
        }
    
        /// <summary>
        /// A NetworkConnectionGroupReferenceDictionary under
        /// ProhibitedNetworkConnectionGroupsSchemaName, independent of the accessible groups
        /// dictionary.
        /// </summary>
        [ValroTro.Aom.Serialization.Attributes.AomXmlObjectAttribute]
        [System.ComponentModel.Browsable(false)]
        public NetworkConnectionGroupReferenceDictionary ProhibitedNetworkConnectionGroups 
        {
            get
            {
                //see if it exists and return it
                object attribute;
                
                if(m_objects.TryGetValue(ProhibitedNetworkConnectionGroupsSchemaName, out attribute))
                {
                    return (NetworkConnectionGroupReferenceDictionary)attribute;
                }
                else
                {
                    //if it doesnt exist then create a new one and add it, then return it
                    NetworkConnectionGroupReferenceDictionary obj = NetworkConnectionGroupReferenceDictionary.ManufactureInstance();
                    
                    
                    // Keeps and subscribes to the manufactured dictionary only when it is
                    // non-null.
                    if(obj != null)
                    {
                        m_objects[ProhibitedNetworkConnectionGroupsSchemaName] = obj;
                        this.SubscribeToChildObject(ProhibitedNetworkConnectionGroupsSchemaName, obj);
                    }
    
                    return obj;
                }
            }
            set
            {
                // An owned dictionary is refused with AomObjectAlreadyOwnedException before any
                // change is made.
                if(value != null && value.IsOwned == true)
                {
                    throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
                }
                
                object oldValue;
                bool isDefault = false;
                
                // The previous dictionary, if any, becomes the old value in PropertyArgs.
                m_objects.TryGetValue(ProhibitedNetworkConnectionGroupsSchemaName, out oldValue);
    
                isDefault = IsObjectNull(ProhibitedNetworkConnectionGroupsSchemaName);
                                     
                PropertyArgs args = new PropertyArgs(this, ProhibitedNetworkConnectionGroupsSchemaName, true, value,  oldValue, isDefault);
                                     
                //notify objects through Temporary observer pattern
                base.OnChanging(this, args ); 
                
                //When dealing with object types we need to remove the subscription to change
                //events in the object we are removing before adding the object we are replacing with.
                if(oldValue != null)
                {
                    this.UnsubscribeFromChildObject(ProhibitedNetworkConnectionGroupsSchemaName);
                }
    
                // Stores the replacement; for null the key is then removed so that no null entry
                // remains.
                m_objects[ProhibitedNetworkConnectionGroupsSchemaName] = value;
    
                if(value == null)
                {
                    //now remove the object in the collection
                    m_objects.Remove(ProhibitedNetworkConnectionGroupsSchemaName);
                }
                
                if(value != null)
                {
                    //Listen to the new object
                    this.SubscribeToChildObject(ProhibitedNetworkConnectionGroupsSchemaName, value);
                }
                
                ValroTro.Aom.Transactions.Manager t = this.TransactionManager;
                try
                {
                    // Transaction calls are skipped without a manager, but both notifications
                    // still fire.
                    if(t != null)
                    {
                        t.BeginTransaction();
                    }
                    
                    args.Type = ValroTro.Aom.Events.Action.Set;
                    //notify objects through Temporary observer pattern
                    base.OnChanged(this, args );
                    
                    //notify non-static observers.
                    base.OnPropertyChanged(ProhibitedNetworkConnectionGroupsSchemaName);
                    
                    
                    if(t != null)
                    {
                        t.Commit();
                    }
                }
                catch(Exception e)
                {
                    // A business-rule violation leads to Undo, anything else to Rollback, followed
                    // by rethrowing the exception.
                    if(e is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if(t != null)
                        {
                            t.Undo();
                        }
                    }
                    else
                    {
                        if(t != null)
                        {
                            t.Rollback();
                        }
                    }
                    
                    throw e;
                }
                
        
            }
        }
    
        /// <summary>
        /// A NetworkConnectionCollection under ProhibitedNetworkConnectionsSchemaName, separate
        /// from AccessibleNetworkConnections.
        /// </summary>
        [ValroTro.Aom.Serialization.Attributes.AomXmlObjectAttribute]
        [System.ComponentModel.Browsable(false)]
        public NetworkConnectionCollection ProhibitedNetworkConnections 
        {
            get
            {
                //see if it exists and return it
                object attribute;
                
                if(m_objects.TryGetValue(ProhibitedNetworkConnectionsSchemaName, out attribute))
                {
                    return (NetworkConnectionCollection)attribute;
                }
                else
                {
                    //if it doesnt exist then create a new one and add it, then return it
                    NetworkConnectionCollection obj = NetworkConnectionCollection.ManufactureInstance();
                    
                    
                    // Caches and subscribes to the collection only when non-null; the first read
                    // creates it without raising events.
                    if(obj != null)
                    {
                        m_objects[ProhibitedNetworkConnectionsSchemaName] = obj;
                        this.SubscribeToChildObject(ProhibitedNetworkConnectionsSchemaName, obj);
                    }
    
                    return obj;
                }
            }
            set
            {
                // Refuses an owned collection before OnChanging, so listeners see nothing for a
                // rejected assignment.
                if(value != null && value.IsOwned == true)
                {
                    throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
                }
                
                object oldValue;
                bool isDefault = false;
                
                m_objects.TryGetValue(ProhibitedNetworkConnectionsSchemaName, out oldValue);
    
                // IsObjectNull reads the key before the new collection is stored.
                isDefault = IsObjectNull(ProhibitedNetworkConnectionsSchemaName);
                                     
                PropertyArgs args = new PropertyArgs(this, ProhibitedNetworkConnectionsSchemaName, true, value,  oldValue, isDefault);
                                     
                //notify objects through Temporary observer pattern
                base.OnChanging(this, args ); 
                
                //When dealing with object types we need to remove the subscription to change
                //events in the object we are removing before adding the object we are replacing with.
                if(oldValue != null)
                {
                    this.UnsubscribeFromChildObject(ProhibitedNetworkConnectionsSchemaName);
                }
    
                // A non-null value is stored and then subscribed to; a null one is stored and
                // immediately removed.
                m_objects[ProhibitedNetworkConnectionsSchemaName] = value;
    
                if(value == null)
                {
                    //now remove the object in the collection
                    m_objects.Remove(ProhibitedNetworkConnectionsSchemaName);
                }
                
                if(value != null)
                {
                    //Listen to the new object
                    this.SubscribeToChildObject(ProhibitedNetworkConnectionsSchemaName, value);
                }
                
                ValroTro.Aom.Transactions.Manager t = this.TransactionManager;
                try
                {
                    // BeginTransaction is guarded by the same null check used for Commit, Undo and
                    // Rollback.
                    if(t != null)
                    {
                        t.BeginTransaction();
                    }
                    
                    args.Type = ValroTro.Aom.Events.Action.Set;
                    //notify objects through Temporary observer pattern
                    base.OnChanged(this, args );
                    
                    //notify non-static observers.
                    base.OnPropertyChanged(ProhibitedNetworkConnectionsSchemaName);
                    
                    
                    if(t != null)
                    {
                        t.Commit();
                    }
                }
                catch(Exception e)
                {
                    // Undo for business-rule violations and Rollback otherwise, after which the
                    // exception propagates.
                    if(e is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if(t != null)
                        {
                            t.Undo();
                        }
                    }
                    else
                    {
                        if(t != null)
                        {
                            t.Rollback();
                        }
                    }
                    
                    throw e;
                }
                
        
            }
        }
    
        /// <summary>
        /// A DigitalCertificateCollection under TrustedVendorsSchemaName, kept with the same
        /// lazy-create, ownership and transaction rules as the other child collections.
        /// </summary>
        [ValroTro.Aom.Serialization.Attributes.AomXmlObjectAttribute]
        [System.ComponentModel.Browsable(false)]
        public DigitalCertificateCollection TrustedVendors 
        {
            get
            {
                //see if it exists and return it
                object attribute;
                
                // A stored collection is returned directly, without events.
                if(m_objects.TryGetValue(TrustedVendorsSchemaName, out attribute))
                {
                    return (DigitalCertificateCollection)attribute;
                }
                else
                {
                    //if it doesnt exist then create a new one and add it, then return it
                    DigitalCertificateCollection obj = DigitalCertificateCollection.ManufactureInstance();
                    
                    
                    // Only a non-null DigitalCertificateCollection is cached and subscribed to; a
                    // null factory result leaves the key absent and is returned.
                    if(obj != null)
                    {
                        m_objects[TrustedVendorsSchemaName] = obj;
                        this.SubscribeToChildObject(TrustedVendorsSchemaName, obj);
                    }
    
                    return obj;
                }
            }
            set
            {
                // A certificate collection already reporting IsOwned throws
                // AomObjectAlreadyOwnedException before any event or write.
                if(value != null && value.IsOwned == true)
                {
                    throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
                }
                
                object oldValue;
                bool isDefault = false;
                
                m_objects.TryGetValue(TrustedVendorsSchemaName, out oldValue);
    
                // isDefault reflects whether the trusted-vendors entry counted as null before this
                // assignment.
                isDefault = IsObjectNull(TrustedVendorsSchemaName);
                                     
                PropertyArgs args = new PropertyArgs(this, TrustedVendorsSchemaName, true, value,  oldValue, isDefault);
                                     
                //notify objects through Temporary observer pattern
                base.OnChanging(this, args ); 
                
                //When dealing with object types we need to remove the subscription to change
                //events in the object we are removing before adding the object we are replacing with.
                if(oldValue != null)
                {
                    this.UnsubscribeFromChildObject(TrustedVendorsSchemaName);
                }
    
                // The key ends up holding the new collection, or removed when the value is null,
                // so a later read recreates it.
                m_objects[TrustedVendorsSchemaName] = value;
    
                if(value == null)
                {
                    //now remove the object in the collection
                    m_objects.Remove(TrustedVendorsSchemaName);
                }
                
                if(value != null)
                {
                    //Listen to the new object
                    this.SubscribeToChildObject(TrustedVendorsSchemaName, value);
                }
                
                ValroTro.Aom.Transactions.Manager t = this.TransactionManager;
                try
                {
                    // The transaction begins only with a manager present, and Commit follows both
                    // notifications.
                    if(t != null)
                    {
                        t.BeginTransaction();
                    }
                    
                    args.Type = ValroTro.Aom.Events.Action.Set;
                    //notify objects through Temporary observer pattern
                    base.OnChanged(this, args );
                    
                    //notify non-static observers.
                    base.OnPropertyChanged(TrustedVendorsSchemaName);
                    
                    
                    if(t != null)
                    {
                        t.Commit();
                    }
                }
                catch(Exception e)
                {
                    // A business-rule violation leads to Undo and other exceptions to Rollback,
                    // after which the exception is rethrown.
                    if(e is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if(t != null)
                        {
                            t.Undo();
                        }
                    }
                    else
                    {
                        if(t != null)
                        {
                            t.Rollback();
                        }
                    }
                    
                    throw e;
                }
                
        
            }
        }
    
        #endregion
    
    
        #region ToString and help methods
        /// <summary>
        /// Returns whatever the base class's Xml property yields, so formatting a Rule as text
        /// gives that content rather than the type name.
        /// </summary>
        public override string ToString()
        {
            return this.Xml;
        }
        #endregion
    
        #region Static schema help properties
        
        /// <summary>
        /// A static field readable without an instance. It is separate from the AomSchemaClassName
        /// property, which returns its own literal.
        /// </summary>
        public static string AomStaticSchemaClassName = "AM.Rule";
        #endregion
    }
}
