/*
 * Defines a rule object whose state lives in three keyed stores inherited from AomObject: a string
 * attribute (Name), an enum (SecurityLevel) and fifteen child collections that hold accessible and
 * prohibited files, folders, drives, signatures, network connections and application groups, plus
 * trusted vendors, user-rights rules and self-elevation rules. New instances come from the static
 * ManufactureInstance, which can be redirected to a subclass through two static fields and calls
 * Reset on whatever it returns. Each getter reads its store by a schema-name constant. When
 * nothing is stored, the scalar getters fall back to the static schema default, and the collection
 * getters manufacture, cache and subscribe a new child. Each setter raises OnChanging, writes the
 * store, and then raises OnChanged and OnPropertyChanged inside a transaction when a manager is
 * present. On failure it calls Undo for business-rule violations and Rollback for anything else,
 * then rethrows.
 */
namespace Brisafen.AM
{
    using System;
    using System.Xml;
    using System.Xml.Xsl;
    using System.Reflection;
    using System.Collections.Generic;
    using System.Security.Principal;
    
    using ValroTro.Aom.Serialization;
    using ValroTro.Aom.Serialization.Attributes;

    // Aom Library
    using ValroTro.Aom;
    using ValroTro.Aom.Events;
    using ValroTro.Aom.Generic;
    using AomObject = ValroTro.Aom.Generic.AomObject;
    using ValroTro.Aom.Transactions;
    using ValroTro.Aom.Schema.Structures;

    // AM Library
    using Brisafen.AM;

    /// <summary>
    /// The class attribute maps this type to the schema class "AM.Rule"; AomStaticSchemaClassName
    /// and the AomSchemaClassName override carry the same string, so a rename has to touch all
    /// three together.
    /// </summary>
    [AomXmlClassAttribute(FullyQualifiedName = "AM.Rule")]
    [Serializable()]
    public class Rule : AomObject
    {
        #region Fields
        
        /// <summary>
        /// Public, static and shared by the whole process: when SubClassAssembly is set and
        /// SubClassName is non-empty, every ManufactureInstance call builds the named type instead
        /// of Rule.
        /// </summary>
        public static Assembly SubClassAssembly = null;
        /// <summary>
        /// Full type name resolved inside SubClassAssembly with Assembly.GetType; a null or empty
        /// name switches the redirection off even when the assembly is set.
        /// </summary>
        public static string SubClassName = null;
        /// <summary>
        /// Static copy of the schema class name, readable without an instance; it holds the same
        /// text the AomSchemaClassName getter returns.
        /// </summary>
        public static string AomStaticSchemaClassName = "AM.Rule";
        
        /// <summary>
        /// Each SchemaName constant is both the key under which the value sits in an inherited
        /// store (m_attributes for Name, m_enums for SecurityLevel, m_objects for every collection
        /// property) and the name passed to the change events; the static schema is queried with
        /// "AM.Rule." in front of the same text, as in "AM.Rule.Name".
        /// </summary>
        public const string NameSchemaName = "Name";
        public const string SecurityLevelSchemaName = "SecurityLevel";
        /// <summary>
        /// Accessible and Prohibited keys come in parallel pairs (Files, Folders, Drives,
        /// Signatures, NetworkConnections, ApplicationGroups); the two halves of a pair share a
        /// collection type but use different keys, so each rule keeps two separate instances.
        /// </summary>
        public const string AccessibleFilesSchemaName = "AccessibleFiles";
        public const string AccessibleFoldersSchemaName = "AccessibleFolders";
        public const string AccessibleDrivesSchemaName = "AccessibleDrives";
        public const string AccessibleSignaturesSchemaName = "AccessibleSignatures";
        public const string AccessibleNetworkConnectionsSchemaName = "AccessibleNetworkConnections";
        public const string AccessibleApplicationGroupsSchemaName = "AccessibleApplicationGroups";
        public const string ProhibitedFilesSchemaName = "ProhibitedFiles";
        public const string ProhibitedFoldersSchemaName = "ProhibitedFolders";
        public const string ProhibitedDrivesSchemaName = "ProhibitedDrives";
        public const string ProhibitedSignaturesSchemaName = "ProhibitedSignatures";
        public const string ProhibitedNetworkConnectionsSchemaName = "ProhibitedNetworkConnections";
        public const string ProhibitedApplicationGroupsSchemaName = "ProhibitedApplicationGroups";
        /// <summary>
        /// The last three keys have no Prohibited twin: TrustedVendors, UserRightsRules and
        /// SelfElevationRules each map to a single child object.
        /// </summary>
        public const string TrustedVendorsSchemaName = "TrustedVendors";
        public const string UserRightsRulesSchemaName = "UserRightsRules";
        public const string SelfElevationRulesSchemaName = "SelfElevationRules";
        
        #endregion Fields
        
        #region Constructors
        
        /// <summary>
        /// Protected, so code outside the class hierarchy has to go through ManufactureInstance,
        /// which is where Reset gets called.
        /// </summary>
        protected Rule() : base() 
        {
        }
        
        #endregion Constructors
        
        #region Static

        /// <summary>
        /// Creates a rule either directly or by delegating to a subclass's own static factory
        /// chosen through SubClassAssembly and SubClassName, then resets the result before handing
        /// it out.
        /// </summary>
        public static Rule ManufactureInstance()
        {
            Rule instance = null;
            
            // All three conditions must hold; an empty SubClassName counts the same as null, so
            // assigning "" falls back to plain Rule without clearing the assembly.
            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                // The name must be the full type name as known to the configured assembly; the
                // one-argument Assembly.GetType overload matches it case-sensitively.
                Type type = SubClassAssembly.GetType(SubClassName);
                // The subclass factory is invoked by name through reflection with no target object
                // and no arguments, so it has to be a parameterless method named
                // ManufactureInstance callable without an instance; the "as" cast turns a result
                // of any other type into null instead of throwing.
                instance = type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as Rule;
            }
            else
            {
                // Default path: the protected constructor is reachable here because this is the
                // class's own static member.
                instance = new Rule();
            }
            
            // Null can only reach this check from the reflective path, when the subclass factory
            // returned nothing usable as a Rule; the constructor path above never yields null.
            if (instance == null)
                throw new AomApplicationException("ERROR: Failed to create an instance of class Rule");
            
            // Reset runs on every instance returned here, whichever path built it, so callers get
            // a reset object even if the subclass factory did not reset it itself.
            instance.Reset();
            return instance;
        }
        
        #endregion Static        

        #region Properties
        
        /// <summary>
        /// Category only groups the member under "Aom Schema Definition" in a property grid; it
        /// plays no part in schema lookups.
        /// </summary>
        [System.ComponentModel.Category("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            // Fixed text identical to AomStaticSchemaClassName; an instance built as a subclass
            // still reports "AM.Rule" unless that subclass overrides this property again.
            get { return "AM.Rule"; }
        }

        [System.ComponentModel.Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
        {
            // Every rule shares the same AMSchema.Definition; the accessors below read defaults
            // from its Static part using keys such as "AM.Rule.Name".
            get { return AMSchema.Definition; }
        }
        
        /// <summary>
        /// Name is a string kept in m_attributes under NameSchemaName, and its marker attribute
        /// tags it for the Aom XML serialization as an attribute-kind member.
        /// </summary>
        [AomXmlAttributeAttribute()]
        public string Name
        {
            get
            {
                object attributeValue;
                
                // A stored entry wins even when it holds null: after Name = null the key exists
                // with a null value, Convert.ToString turns that into "", and the schema default
                // is no longer consulted.
                if (m_attributes.TryGetValue(NameSchemaName, out attributeValue) == true)
                    return Convert.ToString(attributeValue);
				
				AomAttribute aomDefinition;
				
				// Reached only while Name has never been assigned on this instance; the default is
				// returned without being stored, so every such read repeats this lookup.
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.Rule.Name", out aomDefinition) == true)
					return Convert.ToString(aomDefinition.Default);
					
				// Thrown only when neither the instance store nor the static schema has an entry
				// for "AM.Rule.Name".
				throw new System.ApplicationException("ERROR: The attribute 'AM.Rule.Name' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                // The old value reported to handlers: the stored entry if there is one, otherwise
                // the schema default as a string; with neither it stays null.
                object currentValue;
                
                // True only when the old value came from the schema default rather than from the
                // store; it is handed to PropertyArgs next to the old value.
                bool usingAomDefault = false;

                if (m_attributes.TryGetValue(NameSchemaName, out currentValue) == false)
				{
					AomAttribute aomDefinition;
					
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.Rule.Name", out aomDefinition) == true)
					{
						currentValue = Convert.ToString(aomDefinition.Default);
						usingAomDefault = true;
					}
				}
                
                // The args object is built once and reused for both OnChanging and OnChanged, with
                // only its Type changed in between.
                PropertyArgs ea = new PropertyArgs(this, NameSchemaName, true, value, currentValue, usingAomDefault);
                
                // OnChanging runs before the store is touched and before any transaction begins;
                // if it throws, the exception leaves the setter with the old value still in place
                // and nothing to undo or roll back.
                OnChanging(this, ea);
                // The write happens before the transaction starts and outside the try block; when
                // TransactionManager is null, an exception from OnChanged or OnPropertyChanged
                // leaves the new value stored while it propagates.
                m_attributes[NameSchemaName] = value;
                
                // Read once into a local so BeginTransaction, Commit, Undo and Rollback all reach
                // the same manager; a null manager means the events still fire but with no
                // transaction around them.
                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
                
                try
                {
                    if (transactionManager != null) 
                        transactionManager.BeginTransaction();
                        
                    // Modified is assigned only after OnChanging has run, so OnChanging handlers
                    // see the args before this change and OnChanged handlers see them after it.
                    ea.Type = ValroTro.Aom.Events.Action.Modified;
                    
                    // OnChanged is followed by OnPropertyChanged, and Commit runs only if both
                    // return normally; either one throwing sends control to the catch block with
                    // the transaction still open.
                    OnChanged(this, ea);
                    OnPropertyChanged(NameSchemaName);

                    if (transactionManager != null) 
                        transactionManager.Commit();
                } 
                catch(Exception e) 
                {
                    // A business-rule violation is wound back with Undo and any other exception
                    // with Rollback; in both cases the exception is rethrown afterwards, so
                    // callers see every failure.
                    if (e is AomBusinessRuleViolationException)
                    {
                        if (transactionManager != null) 
                            transactionManager.Undo();
                    } 
                    else 
                    {
                        if (transactionManager != null) 
                            transactionManager.Rollback();
                    }
                    
                    // Rethrows the caught exception object once the transaction has been closed
                    // one way or the other.
                    throw e;
                }
            }
        }

        /// <summary>
        /// SecurityLevel is held in m_enums rather than m_attributes; the marker tags it for Aom
        /// XML serialization as an enum of type "Integer".
        /// </summary>
        [AomXmlEnumAttribute(Type = "Integer")]
        public SecurityLevel SecurityLevel
        {
            get
            {
                object attributeValue;
                
                // Parsing the text form accepts a stored SecurityLevel, whose ToString gives its
                // member name, and a stored number alike; an entry holding the integer 2 becomes
                // "2" and parses to the SecurityLevel whose underlying value is 2.
                if (m_enums.TryGetValue(SecurityLevelSchemaName, out attributeValue) == true)
                    return (SecurityLevel)(Enum.Parse(typeof(SecurityLevel), attributeValue.ToString()));

				AomEnum aomDefinition;
				
				// Enum defaults come from the schema entry's Value rather than a Default member as
				// for Name, and they go through the same ToString-and-parse step as stored values.
				if (AMSchema.Definition.Static.Enums.TryGetValue("AM.Rule.SecurityLevel", out aomDefinition) == true)
					return (SecurityLevel)(Enum.Parse(typeof(SecurityLevel), aomDefinition.Value.ToString()));
						
				// Thrown only when neither the store nor the static schema knows
				// "AM.Rule.SecurityLevel".
				throw new System.ApplicationException("ERROR: The enum 'AM.Rule.SecurityLevel' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                // Validation comes first, so a rejected value throws ArgumentOutOfRangeException
                // without raising OnChanging, writing m_enums or touching the transaction manager;
                // the message lists SecurityLevelHelpers.AllowedValues.
                if (SecurityLevelHelpers.IsValid(value) == false)
                    throw new ArgumentOutOfRangeException("value", "The 'value' parameter is invalid. It must be one of the following: " + SecurityLevelHelpers.AllowedValues);

                object currentValue;
                bool usingAomDefault = false;

                // The old value is the raw stored object when present, or the schema default
                // already parsed to SecurityLevel; with neither it stays null and usingAomDefault
                // stays false.
                if (m_enums.TryGetValue(SecurityLevelSchemaName, out currentValue) == false)
				{
					AomEnum aomDefinition;
					
					if (AMSchema.Definition.Static.Enums.TryGetValue("AM.Rule.SecurityLevel", out aomDefinition) == true)
					{
						usingAomDefault = true;
						currentValue = (SecurityLevel)(Enum.Parse(typeof(SecurityLevel), aomDefinition.Value.ToString()));
					}
				}
                
                PropertyArgs ea = new PropertyArgs(this, SecurityLevelSchemaName, true, value, currentValue, usingAomDefault);
                
                OnChanging(this, ea);
                // Stored as the enum value itself; the getter turns it back through ToString and
                // Enum.Parse, which round-trips.
                m_enums[SecurityLevelSchemaName] = value;
                
                // Same transaction handling as Name: when a manager is present, OnChanged and
                // OnPropertyChanged run inside the transaction, and the m_enums write just made
                // sits before it.
                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
                
                try
                {
                    if (transactionManager != null) 
                        transactionManager.BeginTransaction();
                        
                    ea.Type = ValroTro.Aom.Events.Action.Modified;
                    
                    OnChanged(this, ea);
                    OnPropertyChanged(SecurityLevelSchemaName);
           
                    if (transactionManager != null) 
                        transactionManager.Commit();
                } 
                catch(Exception e) 
                {
                    // Undo for business-rule violations and Rollback otherwise; nothing in this
                    // catch block writes m_enums back to its previous entry.
                    if (e is AomBusinessRuleViolationException)
                    {
                        if (transactionManager != null) 
                            transactionManager.Undo();
                    } 
                    else 
                    {
                        if (transactionManager != null) 
                            transactionManager.Rollback();
                    }
                    
                    throw e;
                }
            }
        }

        /// <summary>
        /// AccessibleFiles holds a FileCollection child in m_objects; Browsable(false) hides it
        /// from property grids, and the object marker tags it for Aom XML serialization as a nested
        /// object.
        /// </summary>
        [AomXmlObjectAttribute()]
        [System.ComponentModel.Browsable(false)]
        public FileCollection AccessibleFiles
        {
            get
            {
                object objectValue;

                // A cached child is returned as it is; if anything other than a FileCollection
                // sits under the key, the cast throws InvalidCastException.
                if (m_objects.TryGetValue(AccessibleFilesSchemaName, out objectValue) == true)
                    return (FileCollection)(objectValue);

				// Reading creates the child on demand: a fresh collection is manufactured, cached
				// and subscribed, so a plain get changes m_objects without raising OnChanging or
				// OnChanged and without a transaction.
				FileCollection instance = FileCollection.ManufactureInstance();
				
				// If the factory yields null, nothing is cached and null is returned; the next
				// read calls the factory again.
				if (instance != null)
				{
					m_objects[AccessibleFilesSchemaName] = instance;
					// Registers the new child with this rule under its schema name, the same call
					// the setter makes for an assigned collection.
					SubscribeToChildObject(AccessibleFilesSchemaName, instance);
				}
				
				return instance;
            }
            set
            {
                // A collection whose IsOwned is true is refused with
                // AomObjectAlreadyOwnedException before any event fires; null passes this check
                // and clears the property.
                if (value != null && value.IsOwned == true)
                    throw new AomObjectAlreadyOwnedException();

                object currentValue;
                bool wasNull = false;
                
                // The return value is ignored; with no cached child, TryGetValue leaves
                // currentValue null.
                m_objects.TryGetValue(AccessibleFilesSchemaName, out currentValue);

                // IsObjectNull supplies the flag that goes into the PropertyArgs slot where Name
                // and SecurityLevel pass usingAomDefault.
                wasNull = IsObjectNull(AccessibleFilesSchemaName);

                PropertyArgs propertyEventArgs = new PropertyArgs(this, AccessibleFilesSchemaName, true, value, currentValue, wasNull);
                
                // OnChanging sees the old child still cached and subscribed; if it throws, the
                // property is left untouched.
                OnChanging(this, propertyEventArgs);
                
                // The old child is unsubscribed only after OnChanging has returned, and before its
                // key is overwritten.
                if (currentValue != null)
                    UnsubscribeFromChildObject(AccessibleFilesSchemaName);
				
                m_objects[AccessibleFilesSchemaName] = value;

                // Assigning null removes the key rather than keeping a null entry, so a later read
                // of AccessibleFiles manufactures a new FileCollection instead of returning null.
                if (value == null)
                    m_objects.Remove(AccessibleFilesSchemaName);

	            // The new child is registered only once it is in m_objects, the same order the
	            // lazy getter uses.
	            if (value != null)
	                SubscribeToChildObject(AccessibleFilesSchemaName, value);
                
                // The transaction wraps only the change events; the swap in m_objects and the
                // subscription changes above have already happened.
                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
                
                try
                {
                    if (transactionManager != null) 
                        transactionManager.BeginTransaction();
                        
                    propertyEventArgs.Type = ValroTro.Aom.Events.Action.Modified;
                    
                    // Handlers receive the args now typed Modified, carrying the new collection,
                    // the old one and the wasNull flag.
                    OnChanged(this, propertyEventArgs);
                    OnPropertyChanged(AccessibleFilesSchemaName);
                    
                    if (transactionManager != null) 
                        transactionManager.Commit();
                } 
                catch(Exception e) 
                {
                    if (e is AomBusinessRuleViolationException)
                    {
                        if (transactionManager != null) 
                            transactionManager.Undo();
                    } 
                    else 
                    {
                        if (transactionManager != null) 
                            transactionManager.Rollback();
                    }
                    
                    // With no manager the exception is simply rethrown and the newly assigned
                    // child stays cached and subscribed.
                    throw e;
                }
            }
        }

        /// <summary>
        /// AccessibleFolders and ProhibitedFolders both use FolderCollection but different keys, so
        /// a rule that reads both manufactures two distinct instances.
        /// </summary>
        [AomXmlObjectAttribute()]
        [System.ComponentModel.Browsable(false)]
        public FolderCollection AccessibleFolders
        {
            get
            {
                object objectValue;

                if (m_objects.TryGetValue(AccessibleFoldersSchemaName, out objectValue) == true)
                    return (FolderCollection)(objectValue);

				// Same lazy creation as AccessibleFiles, with FolderCollection's own factory
				// supplying the child.
				FolderCollection instance = FolderCollection.ManufactureInstance();
				
				if (instance != null)
				{
					m_objects[AccessibleFoldersSchemaName] = instance;
					SubscribeToChildObject(AccessibleFoldersSchemaName, instance);
				}
				
				return instance;
            }
            set
            {
                // The ownership check comes before IsObjectNull and before any event, so a refused
                // assignment leaves store, subscriptions and transaction state exactly as they
                // were.
                if (value != null && value.IsOwned == true)
                    throw new AomObjectAlreadyOwnedException();

                object currentValue;
                bool wasNull = false;
                
                m_objects.TryGetValue(AccessibleFoldersSchemaName, out currentValue);

                wasNull = IsObjectNull(AccessibleFoldersSchemaName);

                PropertyArgs propertyEventArgs = new PropertyArgs(this, AccessibleFoldersSchemaName, true, value, currentValue, wasNull);
                
                OnChanging(this, propertyEventArgs);
                
                if (currentValue != null)
                    UnsubscribeFromChildObject(AccessibleFoldersSchemaName);
				
                m_objects[AccessibleFoldersSchemaName] = value;

                // Storing and then removing for null leaves no entry under the key, which is what
                // makes the getter treat the property as unset afterwards.
                if (value == null)
                    m_objects.Remove(AccessibleFoldersSchemaName);

	            if (value != null)
	                SubscribeToChildObject(AccessibleFoldersSchemaName, value);
                
                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
                
                try
                {
                    if (transactionManager != null) 
                        transactionManager.BeginTransaction();
                        
                    propertyEventArgs.Type = ValroTro.Aom.Events.Action.Modified;
                    
                    // Commit runs only after both notifications complete, so a throwing
                    // OnPropertyChanged handler still leads to Undo or Rollback.
                    OnChanged(this, propertyEventArgs);
                    OnPropertyChanged(AccessibleFoldersSchemaName);
                    
                    if (transactionManager != null) 
                        transactionManager.Commit();
                } 
                catch(Exception e) 
                {
                    if (e is AomBusinessRuleViolationException)
                    {
                        if (transactionManager != null) 
                            transactionManager.Undo();
                    } 
                    else 
                    {
                        if (transactionManager != null) 
                            transactionManager.Rollback();
                    }
                    
                    throw e;
                }
            }
        }

        /// <summary>
        /// AccessibleDrives follows the same lazy-get and event-wrapped-set pattern with
        /// DriveCollection, and is paired with ProhibitedDrives further down.
        /// </summary>
        [AomXmlObjectAttribute()]
        [System.ComponentModel.Browsable(false)]
        public DriveCollection AccessibleDrives
        {
            get
            {
                object objectValue;

                if (m_objects.TryGetValue(AccessibleDrivesSchemaName, out objectValue) == true)
                    return (DriveCollection)(objectValue);

				// DriveCollection.ManufactureInstance is called on each read until it returns a
				// non-null instance that can be cached.
				DriveCollection instance = DriveCollection.ManufactureInstance();
				
				if (instance != null)
				{
					m_objects[AccessibleDrivesSchemaName] = instance;
					SubscribeToChildObject(AccessibleDrivesSchemaName, instance);
				}
				
				return instance;
            }
            set
            {
                if (value != null && value.IsOwned == true)
                    throw new AomObjectAlreadyOwnedException();

                object currentValue;
                bool wasNull = false;
                
                m_objects.TryGetValue(AccessibleDrivesSchemaName, out currentValue);

                wasNull = IsObjectNull(AccessibleDrivesSchemaName);

                PropertyArgs propertyEventArgs = new PropertyArgs(this, AccessibleDrivesSchemaName, true, value, currentValue, wasNull);
                
                OnChanging(this, propertyEventArgs);
                
                // A non-null currentValue means a child was cached, and only then is there a
                // subscription to drop.
                if (currentValue != null)
                    UnsubscribeFromChildObject(AccessibleDrivesSchemaName);
				
                m_objects[AccessibleDrivesSchemaName] = value;

                if (value == null)
                    m_objects.Remove(AccessibleDrivesSchemaName);

	            if (value != null)
	                SubscribeToChildObject(AccessibleDrivesSchemaName, value);
                
                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
                
                try
                {
                    // An exception from Commit itself is also inside the try block, so it too ends
                    // in Undo or Rollback before being rethrown.
                    if (transactionManager != null) 
                        transactionManager.BeginTransaction();
                        
                    propertyEventArgs.Type = ValroTro.Aom.Events.Action.Modified;
                    
                    OnChanged(this, propertyEventArgs);
                    OnPropertyChanged(AccessibleDrivesSchemaName);
                    
                    if (transactionManager != null) 
                        transactionManager.Commit();
                } 
                catch(Exception e) 
                {
                    if (e is AomBusinessRuleViolationException)
                    {
                        if (transactionManager != null) 
                            transactionManager.Undo();
                    } 
                    else 
                    {
                        if (transactionManager != null) 
                            transactionManager.Rollback();
                    }
                    
                    throw e;
                }
            }
        }

        /// <summary>
        /// Uses SignatureFileCollection; the accessible and prohibited signature lists are separate
        /// instances kept under different keys.
        /// </summary>
        [AomXmlObjectAttribute()]
        [System.ComponentModel.Browsable(false)]
        public SignatureFileCollection AccessibleSignatures
        {
            get
            {
                object objectValue;

                if (m_objects.TryGetValue(AccessibleSignaturesSchemaName, out objectValue) == true)
                    return (SignatureFileCollection)(objectValue);

				// Created lazily on first read when no SignatureFileCollection is cached under
				// AccessibleSignaturesSchemaName.
				SignatureFileCollection instance = SignatureFileCollection.ManufactureInstance();
				
				if (instance != null)
				{
					m_objects[AccessibleSignaturesSchemaName] = instance;
					SubscribeToChildObject(AccessibleSignaturesSchemaName, instance);
				}
				
				return instance;
            }
            set
            {
                if (value != null && value.IsOwned == true)
                    throw new AomObjectAlreadyOwnedException();

                object currentValue;
                bool wasNull = false;
                
                m_objects.TryGetValue(AccessibleSignaturesSchemaName, out currentValue);

                wasNull = IsObjectNull(AccessibleSignaturesSchemaName);

                PropertyArgs propertyEventArgs = new PropertyArgs(this, AccessibleSignaturesSchemaName, true, value, currentValue, wasNull);
                
                OnChanging(this, propertyEventArgs);
                
                if (currentValue != null)
                    UnsubscribeFromChildObject(AccessibleSignaturesSchemaName);
				
                // The key is written even for null and then removed in the next step, so after a
                // null assignment m_objects holds no entry for it.
                m_objects[AccessibleSignaturesSchemaName] = value;

                if (value == null)
                    m_objects.Remove(AccessibleSignaturesSchemaName);

	            if (value != null)
	                SubscribeToChildObject(AccessibleSignaturesSchemaName, value);
                
                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
                
                try
                {
                    if (transactionManager != null) 
                        transactionManager.BeginTransaction();
                        
                    propertyEventArgs.Type = ValroTro.Aom.Events.Action.Modified;
                    
                    OnChanged(this, propertyEventArgs);
                    OnPropertyChanged(AccessibleSignaturesSchemaName);
                    
                    if (transactionManager != null) 
                        transactionManager.Commit();
                } 
                catch(Exception e) 
                {
                    if (e is AomBusinessRuleViolationException)
                    {
                        if (transactionManager != null) 
                            transactionManager.Undo();
                    } 
                    else 
                    {
                        if (transactionManager != null) 
                            transactionManager.Rollback();
                    }
                    
                    throw e;
                }
            }
        }

        /// <summary>
        /// AccessibleNetworkConnections keeps a NetworkConnectionCollection child, paired with
        /// ProhibitedNetworkConnections under its own key.
        /// </summary>
        [AomXmlObjectAttribute()]
        [System.ComponentModel.Browsable(false)]
        public NetworkConnectionCollection AccessibleNetworkConnections
        {
            get
            {
                object objectValue;

                if (m_objects.TryGetValue(AccessibleNetworkConnectionsSchemaName, out objectValue) == true)
                    return (NetworkConnectionCollection)(objectValue);

				// A get on a rule that never had this property set returns a freshly manufactured,
				// subscribed collection rather than null, unless the factory itself yields null.
				NetworkConnectionCollection instance = NetworkConnectionCollection.ManufactureInstance();
				
				if (instance != null)
				{
					m_objects[AccessibleNetworkConnectionsSchemaName] = instance;
					SubscribeToChildObject(AccessibleNetworkConnectionsSchemaName, instance);
				}
				
				return instance;
            }
            set
            {
                if (value != null && value.IsOwned == true)
                    throw new AomObjectAlreadyOwnedException();

                object currentValue;
                bool wasNull = false;
                
                m_objects.TryGetValue(AccessibleNetworkConnectionsSchemaName, out currentValue);

                wasNull = IsObjectNull(AccessibleNetworkConnectionsSchemaName);

                PropertyArgs propertyEventArgs = new PropertyArgs(this, AccessibleNetworkConnectionsSchemaName, true, value, currentValue, wasNull);
                
                OnChanging(this, propertyEventArgs);
                
                // Unsubscribing the previous child before the new one is stored keeps at most one
                // subscription alive under this schema name.
                if (currentValue != null)
                    UnsubscribeFromChildObject(AccessibleNetworkConnectionsSchemaName);
				
                m_objects[AccessibleNetworkConnectionsSchemaName] = value;

                if (value == null)
                    m_objects.Remove(AccessibleNetworkConnectionsSchemaName);

	            if (value != null)
	                SubscribeToChildObject(AccessibleNetworkConnectionsSchemaName, value);
                
                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
                
                try
                {
                    if (transactionManager != null) 
                        transactionManager.BeginTransaction();
                        
                    propertyEventArgs.Type = ValroTro.Aom.Events.Action.Modified;
                    
                    OnChanged(this, propertyEventArgs);
                    OnPropertyChanged(AccessibleNetworkConnectionsSchemaName);
                    
                    if (transactionManager != null) 
                        transactionManager.Commit();
                } 
                catch(Exception e) 
                {
                    if (e is AomBusinessRuleViolationException)
                    {
                        if (transactionManager != null) 
                            transactionManager.Undo();
                    } 
                    else 
                    {
                        if (transactionManager != null) 
                            transactionManager.Rollback();
                    }
                    
                    throw e;
                }
            }
        }

        /// <summary>
        /// The application-group properties hold an ApplicationGroupReferenceDictionary rather than
        /// a collection type, but are cached, created and replaced exactly like the collections.
        /// </summary>
        [AomXmlObjectAttribute()]
        [System.ComponentModel.Browsable(false)]
        public ApplicationGroupReferenceDictionary AccessibleApplicationGroups
        {
            get
            {
                object objectValue;

                if (m_objects.TryGetValue(AccessibleApplicationGroupsSchemaName, out objectValue) == true)
                    return (ApplicationGroupReferenceDictionary)(objectValue);

				// Lazily manufactured, stored under AccessibleApplicationGroupsSchemaName and
				// subscribed before being returned.
				ApplicationGroupReferenceDictionary instance = ApplicationGroupReferenceDictionary.ManufactureInstance();
				
				if (instance != null)
				{
					m_objects[AccessibleApplicationGroupsSchemaName] = instance;
					SubscribeToChildObject(AccessibleApplicationGroupsSchemaName, instance);
				}
				
				return instance;
            }
            set
            {
                // Only an already owned dictionary is rejected; assigning the one currently cached
                // here passes or fails according to its own IsOwned value.
                if (value != null && value.IsOwned == true)
                    throw new AomObjectAlreadyOwnedException();

                object currentValue;
                bool wasNull = false;
                
                m_objects.TryGetValue(AccessibleApplicationGroupsSchemaName, out currentValue);

                wasNull = IsObjectNull(AccessibleApplicationGroupsSchemaName);

                PropertyArgs propertyEventArgs = new PropertyArgs(this, AccessibleApplicationGroupsSchemaName, true, value, currentValue, wasNull);
                
                OnChanging(this, propertyEventArgs);
                
                if (currentValue != null)
                    UnsubscribeFromChildObject(AccessibleApplicationGroupsSchemaName);
				
                m_objects[AccessibleApplicationGroupsSchemaName] = value;

                if (value == null)
                    m_objects.Remove(AccessibleApplicationGroupsSchemaName);

	            if (value != null)
	                SubscribeToChildObject(AccessibleApplicationGroupsSchemaName, value);
                
                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
                
                try
                {
                    if (transactionManager != null) 
                        transactionManager.BeginTransaction();
                        
                    propertyEventArgs.Type = ValroTro.Aom.Events.Action.Modified;
                    
                    OnChanged(this, propertyEventArgs);
                    OnPropertyChanged(AccessibleApplicationGroupsSchemaName);
                    
                    if (transactionManager != null) 
                        transactionManager.Commit();
                } 
                catch(Exception e) 
                {
                    if (e is AomBusinessRuleViolationException)
                    {
                        if (transactionManager != null) 
                            transactionManager.Undo();
                    } 
                    else 
                    {
                        if (transactionManager != null) 
                            transactionManager.Rollback();
                    }
                    
                    throw e;
                }
            }
        }

        /// <summary>
        /// ProhibitedFiles mirrors AccessibleFiles with its own key; the two FileCollection
        /// children are independent and each is subscribed under its own schema name.
        /// </summary>
        [AomXmlObjectAttribute()]
        [System.ComponentModel.Browsable(false)]
        public FileCollection ProhibitedFiles
        {
            get
            {
                object objectValue;

                if (m_objects.TryGetValue(ProhibitedFilesSchemaName, out objectValue) == true)
                    return (FileCollection)(objectValue);

				// A separate FileCollection from the one behind AccessibleFiles, created the first
				// time ProhibitedFiles is read.
				FileCollection instance = FileCollection.ManufactureInstance();
				
				if (instance != null)
				{
					m_objects[ProhibitedFilesSchemaName] = instance;
					SubscribeToChildObject(ProhibitedFilesSchemaName, instance);
				}
				
				return instance;
            }
            set
            {
                if (value != null && value.IsOwned == true)
                    throw new AomObjectAlreadyOwnedException();

                object currentValue;
                bool wasNull = false;
                
                m_objects.TryGetValue(ProhibitedFilesSchemaName, out currentValue);

                wasNull = IsObjectNull(ProhibitedFilesSchemaName);

                PropertyArgs propertyEventArgs = new PropertyArgs(this, ProhibitedFilesSchemaName, true, value, currentValue, wasNull);
                
                OnChanging(this, propertyEventArgs);
                
                if (currentValue != null)
                    UnsubscribeFromChildObject(ProhibitedFilesSchemaName);
				
                // After this write the new collection is the one every later read returns, even if
                // the transaction below ends in Undo or Rollback, unless the manager itself
                // restores the entry.
                m_objects[ProhibitedFilesSchemaName] = value;

                if (value == null)
                    m_objects.Remove(ProhibitedFilesSchemaName);

	            if (value != null)
	                SubscribeToChildObject(ProhibitedFilesSchemaName, value);
                
                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
                
                try
                {
                    if (transactionManager != null) 
                        transactionManager.BeginTransaction();
                        
                    propertyEventArgs.Type = ValroTro.Aom.Events.Action.Modified;
                    
                    OnChanged(this, propertyEventArgs);
                    OnPropertyChanged(ProhibitedFilesSchemaName);
                    
                    if (transactionManager != null) 
                        transactionManager.Commit();
                } 
                catch(Exception e) 
                {
                    if (e is AomBusinessRuleViolationException)
                    {
                        if (transactionManager != null) 
                            transactionManager.Undo();
                    } 
                    else 
                    {
                        if (transactionManager != null) 
                            transactionManager.Rollback();
                    }
                    
                    throw e;
                }
            }
        }

        /// <summary>
        /// ProhibitedFolders uses FolderCollection under its own key, independent of
        /// AccessibleFolders.
        /// </summary>
        [AomXmlObjectAttribute()]
        [System.ComponentModel.Browsable(false)]
        public FolderCollection ProhibitedFolders
        {
            get
            {
                object objectValue;

                if (m_objects.TryGetValue(ProhibitedFoldersSchemaName, out objectValue) == true)
                    return (FolderCollection)(objectValue);

				// Lazy creation again: a read with nothing cached stores and subscribes a new
				// FolderCollection without raising change events.
				FolderCollection instance = FolderCollection.ManufactureInstance();
				
				if (instance != null)
				{
					m_objects[ProhibitedFoldersSchemaName] = instance;
					SubscribeToChildObject(ProhibitedFoldersSchemaName, instance);
				}
				
				return instance;
            }
            set
            {
                if (value != null && value.IsOwned == true)
                    throw new AomObjectAlreadyOwnedException();

                object currentValue;
                bool wasNull = false;
                
                m_objects.TryGetValue(ProhibitedFoldersSchemaName, out currentValue);

                wasNull = IsObjectNull(ProhibitedFoldersSchemaName);

                PropertyArgs propertyEventArgs = new PropertyArgs(this, ProhibitedFoldersSchemaName, true, value, currentValue, wasNull);
                
                OnChanging(this, propertyEventArgs);
                
                // The unsubscribe happens after OnChanging has returned, so a rejected change
                // keeps the old folder collection subscribed.
                if (currentValue != null)
                    UnsubscribeFromChildObject(ProhibitedFoldersSchemaName);
				
                m_objects[ProhibitedFoldersSchemaName] = value;

                if (value == null)
                    m_objects.Remove(ProhibitedFoldersSchemaName);

	            if (value != null)
	                SubscribeToChildObject(ProhibitedFoldersSchemaName, value);
                
                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
                
                try
                {
                    if (transactionManager != null) 
                        transactionManager.BeginTransaction();
                        
                    propertyEventArgs.Type = ValroTro.Aom.Events.Action.Modified;
                    
                    OnChanged(this, propertyEventArgs);
                    OnPropertyChanged(ProhibitedFoldersSchemaName);
                    
                    if (transactionManager != null) 
                        transactionManager.Commit();
                } 
                catch(Exception e) 
                {
                    if (e is AomBusinessRuleViolationException)
                    {
                        if (transactionManager != null) 
                            transactionManager.Undo();
                    } 
                    else 
                    {
                        if (transactionManager != null) 
                            transactionManager.Rollback();
                    }
                    
                    throw e;
                }
            }
        }

        /// <summary>
        /// ProhibitedDrives stores a DriveCollection under its own key, separate from
        /// AccessibleDrives.
        /// </summary>
        [AomXmlObjectAttribute()]
        [System.ComponentModel.Browsable(false)]
        public DriveCollection ProhibitedDrives
        {
            get
            {
                object objectValue;

                if (m_objects.TryGetValue(ProhibitedDrivesSchemaName, out objectValue) == true)
                    return (DriveCollection)(objectValue);

				// When no DriveCollection is cached under ProhibitedDrivesSchemaName, one is
				// manufactured and kept on first read.
				DriveCollection instance = DriveCollection.ManufactureInstance();
				
				if (instance != null)
				{
					m_objects[ProhibitedDrivesSchemaName] = instance;
					SubscribeToChildObject(ProhibitedDrivesSchemaName, instance);
				}
				
				return instance;
            }
            set
            {
                if (value != null && value.IsOwned == true)
                    throw new AomObjectAlreadyOwnedException();

                object currentValue;
                bool wasNull = false;
                
                m_objects.TryGetValue(ProhibitedDrivesSchemaName, out currentValue);

                wasNull = IsObjectNull(ProhibitedDrivesSchemaName);

                PropertyArgs propertyEventArgs = new PropertyArgs(this, ProhibitedDrivesSchemaName, true, value, currentValue, wasNull);
                
                OnChanging(this, propertyEventArgs);
                
                if (currentValue != null)
                    UnsubscribeFromChildObject(ProhibitedDrivesSchemaName);
				
                m_objects[ProhibitedDrivesSchemaName] = value;

                // Null is not stored; removing the key makes the next read manufacture a fresh
                // DriveCollection.
                if (value == null)
                    m_objects.Remove(ProhibitedDrivesSchemaName);

	            if (value != null)
	                SubscribeToChildObject(ProhibitedDrivesSchemaName, value);
                
                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
                
                try
                {
                    if (transactionManager != null) 
                        transactionManager.BeginTransaction();
                        
                    propertyEventArgs.Type = ValroTro.Aom.Events.Action.Modified;
                    
                    OnChanged(this, propertyEventArgs);
                    OnPropertyChanged(ProhibitedDrivesSchemaName);
                    
                    if (transactionManager != null) 
                        transactionManager.Commit();
                } 
                catch(Exception e) 
                {
                    // Business-rule violations are undone, all other exceptions rolled back, and
                    // the exception then leaves the setter.
                    if (e is AomBusinessRuleViolationException)
                    {
                        if (transactionManager != null) 
                            transactionManager.Undo();
                    } 
                    else 
                    {
                        if (transactionManager != null) 
                            transactionManager.Rollback();
                    }
                    
                    throw e;
                }
            }
        }

        /// <summary>
        /// ProhibitedSignatures holds its own SignatureFileCollection under
        /// ProhibitedSignaturesSchemaName.
        /// </summary>
        [AomXmlObjectAttribute()]
        [System.ComponentModel.Browsable(false)]
        public SignatureFileCollection ProhibitedSignatures
        {
            get
            {
                object objectValue;

                if (m_objects.TryGetValue(ProhibitedSignaturesSchemaName, out objectValue) == true)
                    return (SignatureFileCollection)(objectValue);

				// First read with nothing cached creates, stores and subscribes a
				// SignatureFileCollection.
				SignatureFileCollection instance = SignatureFileCollection.ManufactureInstance();
				
				if (instance != null)
				{
					m_objects[ProhibitedSignaturesSchemaName] = instance;
					SubscribeToChildObject(ProhibitedSignaturesSchemaName, instance);
				}
				
				return instance;
            }
            set
            {
                // Rejects a signature collection that reports itself as owned, before any state
                // changes.
                if (value != null && value.IsOwned == true)
                    throw new AomObjectAlreadyOwnedException();

                object currentValue;
                bool wasNull = false;
                
                m_objects.TryGetValue(ProhibitedSignaturesSchemaName, out currentValue);

                wasNull = IsObjectNull(ProhibitedSignaturesSchemaName);

                PropertyArgs propertyEventArgs = new PropertyArgs(this, ProhibitedSignaturesSchemaName, true, value, currentValue, wasNull);
                
                OnChanging(this, propertyEventArgs);
                
                if (currentValue != null)
                    UnsubscribeFromChildObject(ProhibitedSignaturesSchemaName);
				
                m_objects[ProhibitedSignaturesSchemaName] = value;

                if (value == null)
                    m_objects.Remove(ProhibitedSignaturesSchemaName);

	            if (value != null)
	                SubscribeToChildObject(ProhibitedSignaturesSchemaName, value);
                
                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
                
                try
                {
                    if (transactionManager != null) 
                        transactionManager.BeginTransaction();
                        
                    propertyEventArgs.Type = ValroTro.Aom.Events.Action.Modified;
                    
                    OnChanged(this, propertyEventArgs);
                    OnPropertyChanged(ProhibitedSignaturesSchemaName);
                    
                    if (transactionManager != null) 
                        transactionManager.Commit();
                } 
                catch(Exception e) 
                {
                    if (e is AomBusinessRuleViolationException)
                    {
                        if (transactionManager != null) 
                            transactionManager.Undo();
                    } 
                    else 
                    {
                        if (transactionManager != null) 
                            transactionManager.Rollback();
                    }
                    
                    throw e;
                }
            }
        }

        /// <summary>
        /// ProhibitedNetworkConnections stores a NetworkConnectionCollection under its own key,
        /// apart from AccessibleNetworkConnections.
        /// </summary>
        [AomXmlObjectAttribute()]
        [System.ComponentModel.Browsable(false)]
        public NetworkConnectionCollection ProhibitedNetworkConnections
        {
            get
            {
                object objectValue;

                if (m_objects.TryGetValue(ProhibitedNetworkConnectionsSchemaName, out objectValue) == true)
                    return (NetworkConnectionCollection)(objectValue);

				// Manufactured on demand and cached, so repeated reads return the same instance
				// until the property is reassigned.
				NetworkConnectionCollection instance = NetworkConnectionCollection.ManufactureInstance();
				
				if (instance != null)
				{
					m_objects[ProhibitedNetworkConnectionsSchemaName] = instance;
					SubscribeToChildObject(ProhibitedNetworkConnectionsSchemaName, instance);
				}
				
				return instance;
            }
            set
            {
                if (value != null && value.IsOwned == true)
                    throw new AomObjectAlreadyOwnedException();

                object currentValue;
                bool wasNull = false;
                
                m_objects.TryGetValue(ProhibitedNetworkConnectionsSchemaName, out currentValue);

                wasNull = IsObjectNull(ProhibitedNetworkConnectionsSchemaName);

                PropertyArgs propertyEventArgs = new PropertyArgs(this, ProhibitedNetworkConnectionsSchemaName, true, value, currentValue, wasNull);
                
                OnChanging(this, propertyEventArgs);
                
                // Only a previously cached child is unsubscribed; on the first assignment
                // currentValue is null and this step is skipped.
                if (currentValue != null)
                    UnsubscribeFromChildObject(ProhibitedNetworkConnectionsSchemaName);
				
                m_objects[ProhibitedNetworkConnectionsSchemaName] = value;

                if (value == null)
                    m_objects.Remove(ProhibitedNetworkConnectionsSchemaName);

	            if (value != null)
	                SubscribeToChildObject(ProhibitedNetworkConnectionsSchemaName, value);
                
                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
                
                try
                {
                    if (transactionManager != null) 
                        transactionManager.BeginTransaction();
                        
                    propertyEventArgs.Type = ValroTro.Aom.Events.Action.Modified;
                    
                    OnChanged(this, propertyEventArgs);
                    OnPropertyChanged(ProhibitedNetworkConnectionsSchemaName);
                    
                    if (transactionManager != null) 
                        transactionManager.Commit();
                } 
                catch(Exception e) 
                {
                    if (e is AomBusinessRuleViolationException)
                    {
                        if (transactionManager != null) 
                            transactionManager.Undo();
                    } 
                    else 
                    {
                        if (transactionManager != null) 
                            transactionManager.Rollback();
                    }
                    
                    throw e;
                }
            }
        }

        /// <summary>
        /// ProhibitedApplicationGroups holds its own ApplicationGroupReferenceDictionary under
        /// ProhibitedApplicationGroupsSchemaName.
        /// </summary>
        [AomXmlObjectAttribute()]
        [System.ComponentModel.Browsable(false)]
        public ApplicationGroupReferenceDictionary ProhibitedApplicationGroups
        {
            get
            {
                object objectValue;

                if (m_objects.TryGetValue(ProhibitedApplicationGroupsSchemaName, out objectValue) == true)
                    return (ApplicationGroupReferenceDictionary)(objectValue);

				// Lazily created on first read, like every other child property of this class.
				ApplicationGroupReferenceDictionary instance = ApplicationGroupReferenceDictionary.ManufactureInstance();
				
				if (instance != null)
				{
					m_objects[ProhibitedApplicationGroupsSchemaName] = instance;
					SubscribeToChildObject(ProhibitedApplicationGroupsSchemaName, instance);
				}
				
				return instance;
            }
            set
            {
                if (value != null && value.IsOwned == true)
                    throw new AomObjectAlreadyOwnedException();

                object currentValue;
                bool wasNull = false;
                
                m_objects.TryGetValue(ProhibitedApplicationGroupsSchemaName, out currentValue);

                wasNull = IsObjectNull(ProhibitedApplicationGroupsSchemaName);

                PropertyArgs propertyEventArgs = new PropertyArgs(this, ProhibitedApplicationGroupsSchemaName, true, value, currentValue, wasNull);
                
                OnChanging(this, propertyEventArgs);
                
                if (currentValue != null)
                    UnsubscribeFromChildObject(ProhibitedApplicationGroupsSchemaName);
				
                // Overwrites any earlier dictionary under this key; for a null value the entry is
                // removed right after.
                m_objects[ProhibitedApplicationGroupsSchemaName] = value;

                if (value == null)
                    m_objects.Remove(ProhibitedApplicationGroupsSchemaName);

	            if (value != null)
	                SubscribeToChildObject(ProhibitedApplicationGroupsSchemaName, value);
                
                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
                
                try
                {
                    if (transactionManager != null) 
                        transactionManager.BeginTransaction();
                        
                    propertyEventArgs.Type = ValroTro.Aom.Events.Action.Modified;
                    
                    OnChanged(this, propertyEventArgs);
                    OnPropertyChanged(ProhibitedApplicationGroupsSchemaName);
                    
                    if (transactionManager != null) 
                        transactionManager.Commit();
                } 
                catch(Exception e) 
                {
                    if (e is AomBusinessRuleViolationException)
                    {
                        if (transactionManager != null) 
                            transactionManager.Undo();
                    } 
                    else 
                    {
                        if (transactionManager != null) 
                            transactionManager.Rollback();
                    }
                    
                    throw e;
                }
            }
        }

        /// <summary>
        /// TrustedVendors holds a DigitalCertificateCollection and has no Prohibited counterpart.
        /// </summary>
        [AomXmlObjectAttribute()]
        [System.ComponentModel.Browsable(false)]
        public DigitalCertificateCollection TrustedVendors
        {
            get
            {
                object objectValue;

                if (m_objects.TryGetValue(TrustedVendorsSchemaName, out objectValue) == true)
                    return (DigitalCertificateCollection)(objectValue);

				// Manufactured, cached and subscribed on first read when nothing is stored under
				// TrustedVendorsSchemaName.
				DigitalCertificateCollection instance = DigitalCertificateCollection.ManufactureInstance();
				
				if (instance != null)
				{
					m_objects[TrustedVendorsSchemaName] = instance;
					SubscribeToChildObject(TrustedVendorsSchemaName, instance);
				}
				
				return instance;
            }
            set
            {
                // An owned certificate collection is refused before OnChanging runs, so handlers
                // never see the attempt.
                if (value != null && value.IsOwned == true)
                    throw new AomObjectAlreadyOwnedException();

                object currentValue;
                bool wasNull = false;
                
                m_objects.TryGetValue(TrustedVendorsSchemaName, out currentValue);

                wasNull = IsObjectNull(TrustedVendorsSchemaName);

                PropertyArgs propertyEventArgs = new PropertyArgs(this, TrustedVendorsSchemaName, true, value, currentValue, wasNull);
                
                OnChanging(this, propertyEventArgs);
                
                if (currentValue != null)
                    UnsubscribeFromChildObject(TrustedVendorsSchemaName);
				
                m_objects[TrustedVendorsSchemaName] = value;

                if (value == null)
                    m_objects.Remove(TrustedVendorsSchemaName);

	            if (value != null)
	                SubscribeToChildObject(TrustedVendorsSchemaName, value);
                
                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
                
                try
                {
                    if (transactionManager != null) 
                        transactionManager.BeginTransaction();
                        
                    propertyEventArgs.Type = ValroTro.Aom.Events.Action.Modified;
                    
                    OnChanged(this, propertyEventArgs);
                    OnPropertyChanged(TrustedVendorsSchemaName);
                    
                    if (transactionManager != null) 
                        transactionManager.Commit();
                } 
                catch(Exception e) 
                {
                    if (e is AomBusinessRuleViolationException)
                    {
                        if (transactionManager != null) 
                            transactionManager.Undo();
                    } 
                    else 
                    {
                        if (transactionManager != null) 
                            transactionManager.Rollback();
                    }
                    
                    throw e;
                }
            }
        }

        /// <summary>
        /// UserRightsRules holds a URMRules child in m_objects and is cached, created and replaced
        /// like the collection properties.
        /// </summary>
        [AomXmlObjectAttribute()]
        [System.ComponentModel.Browsable(false)]
        public URMRules UserRightsRules
        {
            get
            {
                object objectValue;

                if (m_objects.TryGetValue(UserRightsRulesSchemaName, out objectValue) == true)
                    return (URMRules)(objectValue);

				// URMRules.ManufactureInstance supplies the child on first read; a null result is
				// returned without being cached.
				URMRules instance = URMRules.ManufactureInstance();
				
				if (instance != null)
				{
					m_objects[UserRightsRulesSchemaName] = instance;
					SubscribeToChildObject(UserRightsRulesSchemaName, instance);
				}
				
				return instance;
            }
            set
            {
                if (value != null && value.IsOwned == true)
                    throw new AomObjectAlreadyOwnedException();

                object currentValue;
                bool wasNull = false;
                
                m_objects.TryGetValue(UserRightsRulesSchemaName, out currentValue);

                wasNull = IsObjectNull(UserRightsRulesSchemaName);

                PropertyArgs propertyEventArgs = new PropertyArgs(this, UserRightsRulesSchemaName, true, value, currentValue, wasNull);
                
                OnChanging(this, propertyEventArgs);
                
                // The previous URMRules child, if any, stops being subscribed before the new one
                // takes its key.
                if (currentValue != null)
                    UnsubscribeFromChildObject(UserRightsRulesSchemaName);
				
                m_objects[UserRightsRulesSchemaName] = value;

                if (value == null)
                    m_objects.Remove(UserRightsRulesSchemaName);

	            if (value != null)
	                SubscribeToChildObject(UserRightsRulesSchemaName, value);
                
                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
                
                try
                {
                    if (transactionManager != null) 
                        transactionManager.BeginTransaction();
                        
                    propertyEventArgs.Type = ValroTro.Aom.Events.Action.Modified;
                    
                    OnChanged(this, propertyEventArgs);
                    OnPropertyChanged(UserRightsRulesSchemaName);
                    
                    if (transactionManager != null) 
                        transactionManager.Commit();
                } 
                catch(Exception e) 
                {
                    if (e is AomBusinessRuleViolationException)
                    {
                        if (transactionManager != null) 
                            transactionManager.Undo();
                    } 
                    else 
                    {
                        if (transactionManager != null) 
                            transactionManager.Rollback();
                    }
                    
                    throw e;
                }
            }
        }

        /// <summary>
        /// SelfElevationRules holds a child whose type has the same name as the property.
        /// </summary>
        [AomXmlObjectAttribute()]
        [System.ComponentModel.Browsable(false)]
        public SelfElevationRules SelfElevationRules
        {
            get
            {
                object objectValue;

                if (m_objects.TryGetValue(SelfElevationRulesSchemaName, out objectValue) == true)
                    return (SelfElevationRules)(objectValue);

				// Qualifying with the namespace keeps the factory call unambiguous between the
				// SelfElevationRules type and this property of the same name.
				SelfElevationRules instance = Brisafen.AM.SelfElevationRules.ManufactureInstance();
				
				if (instance != null)
				{
					m_objects[SelfElevationRulesSchemaName] = instance;
					SubscribeToChildObject(SelfElevationRulesSchemaName, instance);
				}
				
				return instance;
            }
            set
            {
                if (value != null && value.IsOwned == true)
                    throw new AomObjectAlreadyOwnedException();

                object currentValue;
                bool wasNull = false;
                
                m_objects.TryGetValue(SelfElevationRulesSchemaName, out currentValue);

                wasNull = IsObjectNull(SelfElevationRulesSchemaName);

                PropertyArgs propertyEventArgs = new PropertyArgs(this, SelfElevationRulesSchemaName, true, value, currentValue, wasNull);
                
                OnChanging(this, propertyEventArgs);
                
                if (currentValue != null)
                    UnsubscribeFromChildObject(SelfElevationRulesSchemaName);
				
                // As in every object setter, the key is written first and removed again when the
                // value is null.
                m_objects[SelfElevationRulesSchemaName] = value;

                if (value == null)
                    m_objects.Remove(SelfElevationRulesSchemaName);

	            if (value != null)
	                SubscribeToChildObject(SelfElevationRulesSchemaName, value);
                
                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
                
                try
                {
                    if (transactionManager != null) 
                        transactionManager.BeginTransaction();
                        
                    propertyEventArgs.Type = ValroTro.Aom.Events.Action.Modified;
                    
                    OnChanged(this, propertyEventArgs);
                    OnPropertyChanged(SelfElevationRulesSchemaName);
                    
                    if (transactionManager != null) 
                        transactionManager.Commit();
                } 
                catch(Exception e) 
                {
                    // Undo or Rollback is chosen by exception type, exactly as in the other
                    // setters, and the exception is rethrown.
                    if (e is AomBusinessRuleViolationException)
                    {
                        if (transactionManager != null) 
                            transactionManager.Undo();
                    } 
                    else 
                    {
                        if (transactionManager != null) 
                            transactionManager.Rollback();
                    }
                    
                    throw e;
                }
            }
        }

        #endregion Properties
        
        #region Methods 

        /// <summary>
        /// Returns the inherited Xml property, so string conversions and debugger displays of a
        /// rule show its XML form.
        /// </summary>
        public override string ToString()
        {
        	return Xml;
        }
                
        #endregion Methods    
    }
}
