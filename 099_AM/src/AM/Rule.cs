/*
 * Defines a rule object whose values are kept in the base class's keyed dictionaries
 * (m_attributes, m_enums and m_objects) instead of fields. A string and an enum fall back to
 * defaults in AM.AMSchema when unset. The child collections and settings objects are created and
 * subscribed to on first read. Every setter runs the same sequence: check the input, raise
 * OnChanging, write the dictionary, then raise OnChanged and OnPropertyChanged and commit inside a
 * transaction when the base supplies a manager. On failure it undoes or rolls back, then rethrows.
 * Instances come from ManufactureInstance, which can hand creation to a subclass named in two
 * static fields and calls Reset on whatever it returns.
 */
namespace AM
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using System.ComponentModel;
    using System.Reflection;

    using Common.Auditing;

    using ValroTro.Aom;
    using ValroTro.Aom.Generic;
    using AomObject = ValroTro.Aom.Generic.AomObject;
    using ValroTro.Aom.Events;
    using ValroTro.Aom.Transactions;
    using ValroTro.Aom.Schema;
    using ValroTro.Aom.Schema.Structures;
    using ValroTro.Aom.Serialization.Attributes;


    /// <summary>
    /// Marked Serializable and tagged with the same qualified name that AomSchemaClassName and
    /// AomStaticSchemaClassName return, so the XML class name and the schema class name agree. The
    /// constructor is protected, so code outside the class hierarchy gets instances only through
    /// ManufactureInstance.
    /// </summary>
    [Serializable, AomXmlClassAttribute(FullyQualifiedName="AM.Rule")]
    public class Rule: AomObject
    {
        #region Constants

        /// <summary>
        /// Static hook read by ManufactureInstance. When this assembly and SubClassName are both
        /// set, creation is handed to the named type instead of building a plain Rule. Because the
        /// field is static, one assignment affects every later ManufactureInstance call in the
        /// application domain, for every caller.
        /// </summary>
        public static System.Reflection.Assembly SubClassAssembly;
        /// <summary>
        /// Type name looked up in SubClassAssembly. A null or empty value turns delegation off even
        /// when the assembly is set, so clearing either static field brings back plain Rule
        /// creation.
        /// </summary>
        public static string SubClassName;

        /// <summary>
        /// These constants are the keys into the base dictionaries and the names passed to
        /// OnPropertyChanged. A listener therefore sees, for example, "AccessibleFiles" when that
        /// collection is replaced. Each property uses its own key, so changing a value changes both
        /// the stored key and the notified name. Schema default lookups use a separate qualified
        /// form, such as "AM.Rule.Name", written out in the getters.
        /// </summary>
        public const string NameSchemaName = "Name";
        public const string SecurityLevelSchemaName = "SecurityLevel";
        public const string PolicyChangeRequestRuleSettingsSchemaName = "PolicyChangeRequestRuleSettings";
        public const string AccessibleFilesSchemaName = "AccessibleFiles";
        public const string AccessibleFoldersSchemaName = "AccessibleFolders";
        public const string AccessibleDrivesSchemaName = "AccessibleDrives";
        public const string AccessibleSignaturesSchemaName = "AccessibleSignatures";
        public const string AccessibleNetworkConnectionsSchemaName = "AccessibleNetworkConnections";
        public const string AccessibleApplicationGroupsSchemaName = "AccessibleApplicationGroups";
        public const string AccessibleWindowsStoreAppsSchemaName = "AccessibleWindowsStoreApps";
        public const string AccessibleWindowsStorePublishersSchemaName = "AccessibleWindowsStorePublishers";
        public const string ProhibitedFilesSchemaName = "ProhibitedFiles";
        public const string ProhibitedFoldersSchemaName = "ProhibitedFolders";
        public const string ProhibitedDrivesSchemaName = "ProhibitedDrives";
        public const string ProhibitedSignaturesSchemaName = "ProhibitedSignatures";
        public const string ProhibitedNetworkConnectionsSchemaName = "ProhibitedNetworkConnections";
        public const string ProhibitedApplicationGroupsSchemaName = "ProhibitedApplicationGroups";
        public const string ProhibitedWindowsStoreAppsSchemaName = "ProhibitedWindowsStoreApps";
        public const string ProhibitedWindowsStorePublishersSchemaName = "ProhibitedWindowsStorePublishers";
        public const string TrustedVendorsSchemaName = "TrustedVendors";
        public const string UserRightsRulesSchemaName = "UserRightsRules";
        public const string SelfElevationRulesSchemaName = "SelfElevationRules";
        public const string URLRedirectionURLsSchemaName = "URLRedirectionURLs";

        #endregion

        #region Constructor

        /// <summary>
        /// Protected so that instances are normally created through ManufactureInstance, which
        /// calls Reset after construction. A subclass that constructs itself directly skips that
        /// Reset call unless it makes the call itself.
        /// </summary>
        protected Rule() 
        {
        }

        /// <summary>
        /// Factory for Rule instances. When SubClassAssembly is set and SubClassName is non-empty,
        /// it uses reflection to call a member named ManufactureInstance on that type and casts the
        /// result with as. A result that is not a Rule becomes null and triggers the
        /// AomApplicationException below. Otherwise it constructs a plain Rule. On both paths Reset
        /// runs on the instance before it is returned.
        /// </summary>
        public static Rule ManufactureInstance()
        {
            Rule instance = null;
            
            // All three conditions must hold. For example, an assembly paired with SubClassName ""
            // fails the Length test and falls through to new Rule().
            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                // Assembly.GetType resolves the name only within SubClassAssembly, so SubClassName
                // has to be the full, namespace-qualified type name.
                System.Type type = SubClassAssembly.GetType(SubClassName);
                // InvokeMember gets a null target and no arguments, so the call is to a
                // parameterless ManufactureInstance on the type itself. The subclass is expected
                // to declare its own static factory under that exact name.
                instance = type.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, null) as Rule;
            }
            else
            {
                instance = new Rule();
            }

            // Only the reflection path can reach this, because new Rule() never yields null.
            if (instance == null)
            {
                throw new AomApplicationException("ERROR: Failed to create an instance of class Rule");
            }

            // Reset runs after either creation path, so an instance returned by a subclass factory
            // also passes through it here before the caller sees it.
            instance.Reset();
            return instance;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The Category attribute groups this metadata in a property grid. The getter returns the
        /// literal class name, not the static AomStaticSchemaClassName field, so reassigning that
        /// field leaves this value unchanged.
        /// </summary>
        [Category("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            get
            {
                return "AM.Rule";
            }
        }

        /// <summary>
        /// Every Rule reports the same shared AM.AMSchema.Definition. The getters below read their
        /// fallback values from its Static part.
        /// </summary>
        [Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
        {
            get
            {
                return AM.AMSchema.Definition;
            }
        }

        /// <summary>
        /// The name of the rule.
        /// </summary>
        /// <value>System.String</value>
        [AomXmlAttribute]
        public string Name
        {
            // Returns the stored attribute if there is one. Otherwise it returns the schema
            // default for "AM.Rule.Name" without storing it, so a read of an unset Name leaves
            // m_attributes unchanged and keeps following the schema default. Convert.ToString
            // turns whatever object is stored under the key into a string.
            get
            {
                object internalValue;
                if (m_attributes.TryGetValue(NameSchemaName, out internalValue))
                {
                    return Convert.ToString(internalValue);
                }

                // Use the default value from the schema.
                AomAttribute aomAttribute;
                // Used only while nothing has been placed under the Name key, either by the setter
                // or by any other code writing m_attributes.
                if (AM.AMSchema.Definition.Static.Attributes.TryGetValue("AM.Rule.Name", out aomAttribute))
                {
                    return Convert.ToString(aomAttribute.Default);
                }

                // Reached only when the schema has no entry for the qualified attribute. In that
                // case every read of an unset Name throws.
                throw new System.ApplicationException("ERROR: The attribute 'AM.Rule.Name' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            // Records the old value for the change events, raises OnChanging, writes the new
            // value, then raises OnChanged and OnPropertyChanged inside a transaction. There is no
            // validation, so any string, including null, is stored as given.
            set 
            {
                object internalValue;
                // Becomes true only when nothing was stored and the old value reported to
                // listeners is the schema default. This lets handlers tell an explicit earlier
                // value from an implicit one.
                bool internalValueIsNullProperty = false;
                // Example: on a fresh Rule the key is missing, so internalValue becomes the
                // default text and the flag becomes true. On a second assignment the first value
                // is found, so it is reported as the old value and the flag stays false.
                if (!m_attributes.TryGetValue(NameSchemaName, out internalValue))
                {
                    AomAttribute aomAttribute;
                    if (AM.AMSchema.Definition.Static.Attributes.TryGetValue("AM.Rule.Name", out aomAttribute))
                    {
                        internalValue = Convert.ToString(aomAttribute.Default);
                        internalValueIsNullProperty = true;
                    }
                }
            
                // The args are built before the write, so both the old-value field and the null
                // flag describe the state before the change.
                PropertyArgs args = new PropertyArgs(this, NameSchemaName, true, value, internalValue, internalValueIsNullProperty);
                // OnChanging runs before the dictionary write and outside the try block. An
                // exception from a changing handler therefore leaves the previous value in place,
                // starts no transaction, and skips the undo and rollback handling below.
                base.OnChanging(this, args);
                // The write happens before the transaction begins. When TransactionManager is
                // null, nothing in this setter reverses it if a later handler throws.
                m_attributes[NameSchemaName] = value;

                // May be null. Events still fire in that case, but no begin, commit, undo or
                // rollback happens.
                ValroTro.Aom.Transactions.Manager transactionManager = base.TransactionManager;
                try
                {
                    if (transactionManager != null) transactionManager.BeginTransaction();
                    // The event type is assigned only after OnChanging has run. Changing handlers
                    // see whatever type the PropertyArgs constructor set, and changed handlers see
                    // PropertySet.
                    args.Type = ValroTro.Aom.Events.Action.PropertySet;
                    base.OnChanged(this, args);
                    // OnPropertyChanged comes after OnChanged, so a throwing OnChanged handler
                    // stops both the property-changed notification and the commit.
                    base.OnPropertyChanged(NameSchemaName);
                    if (transactionManager != null) transactionManager.Commit();
                }
                catch (Exception ex)
                {
                    // Both branches rethrow the caught exception afterwards, so the caller always
                    // sees the failure. Only the cleanup step depends on the exception type.
                    if (ex is AomBusinessRuleViolationException)
                    {
                        // Business rule violations do not cause the transaction to rollback but the transaction is undone.
                        if (transactionManager != null) transactionManager.Undo();
                    }
                    else
                    {
                        if (transactionManager != null) transactionManager.Rollback();
                    }
                    throw ex;
                }
            }
        }

        /// <summary>
        /// The security level of the rule.
        /// </summary>
        /// <value>AM.SecurityLevel</value>
        [AomXmlEnum(Type = "Integer")]
        public SecurityLevel SecurityLevel
        {
            // Uses the same lookup order as Name, but against m_enums and the schema Enums table.
            // Enum.Parse works on the text of the stored value, so both an enum member (whose text
            // is its name) and a stored integer (whose text is its digits) parse. For example, a
            // stored 2 becomes the SecurityLevel with value 2. Text that is neither a member name
            // nor a number makes Enum.Parse throw ArgumentException.
            get
            {
                object internalValue;
                if (m_enums.TryGetValue(SecurityLevelSchemaName, out internalValue))
                {
                    return (SecurityLevel) Enum.Parse(typeof(SecurityLevel), internalValue.ToString());
                }

                // Use the default value from the schema.
                AomEnum aomEnum;
                // The schema default is parsed again on every read and is never cached in m_enums.
                if (AM.AMSchema.Definition.Static.Enums.TryGetValue("AM.Rule.SecurityLevel", out aomEnum))
                {
                    return (SecurityLevel) Enum.Parse(typeof(SecurityLevel), aomEnum.Value.ToString());
                }

                throw new System.ApplicationException("ERROR: The enum 'AM.Rule.SecurityLevel' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            // Uses the same change sequence as Name, preceded by a range check on the incoming
            // value.
            set 
            {
                // The check comes first, so an invalid value throws ArgumentOutOfRangeException
                // before OnChanging fires or anything is stored. The message lists
                // SecurityLevelHelpers.AllowedValues.
                if (!SecurityLevelHelpers.IsValid(value))
                {
                    throw new ArgumentOutOfRangeException("value", "The 'value' parameter is invalid. It must be one of the following: "+SecurityLevelHelpers.AllowedValues);
                }
                
                object internalValue;
                bool internalValueIsNullProperty = false;
                if (!m_enums.TryGetValue(SecurityLevelSchemaName, out internalValue))
                {
                    AomEnum aomEnum;
                    if (AM.AMSchema.Definition.Static.Enums.TryGetValue("AM.Rule.SecurityLevel", out aomEnum))
                    {
                        // The flag and default are set only when the schema defines the enum.
                        // Otherwise internalValue stays null, the flag stays false, and listeners
                        // receive no old value.
                        internalValueIsNullProperty = true;
                        // Converted to SecurityLevel so that listeners get the old default as an
                        // enum, the same type as the new value in the args.
                        internalValue = (SecurityLevel) Enum.Parse(typeof(SecurityLevel), aomEnum.Value.ToString());
                    }
                }
            
                PropertyArgs args = new PropertyArgs(this, SecurityLevelSchemaName, true, value, internalValue, internalValueIsNullProperty);
                base.OnChanging(this, args);
                // Stored as the enum value itself. The getter's Enum.Parse of its text turns it
                // back into the same member.
                m_enums[SecurityLevelSchemaName] = value;

                ValroTro.Aom.Transactions.Manager transactionManager = base.TransactionManager;
                try
                {
                    if (transactionManager != null) transactionManager.BeginTransaction();
                    args.Type = ValroTro.Aom.Events.Action.PropertySet;
                    base.OnChanged(this, args);
                    // Notifies with the constant "SecurityLevel", which matches the property name
                    // seen by binding code.
                    base.OnPropertyChanged(SecurityLevelSchemaName);
                    if (transactionManager != null) transactionManager.Commit();
                }
                catch (Exception ex)
                {
                    if (ex is AomBusinessRuleViolationException)
                    {
                        // Business rule violations do not cause the transaction to rollback but the transaction is undone.
                        if (transactionManager != null) transactionManager.Undo();
                    }
                    else
                    {
                        if (transactionManager != null) transactionManager.Rollback();
                    }
                    throw ex;
                }
            }
        }


        /// <summary>
        /// The policy change request settings.
        /// </summary>
        /// <value>AM.PolicyChangeRequestRuleSettings</value>
        [AomXmlObject, Browsable(false)]
        public PolicyChangeRequestRuleSettings PolicyChangeRequestRuleSettings
        {
            // Creates the child lazily. The first read with nothing stored builds one, stores it
            // under the key and subscribes to it, and later reads return that same instance. This
            // first-read creation raises no OnChanging or OnChanged and opens no transaction, so
            // merely reading the property can add an entry to m_objects without notifying anyone.
            get
            {
                object internalValue;
                if (m_objects.TryGetValue(PolicyChangeRequestRuleSettingsSchemaName, out internalValue))
                {
                    // A direct cast, so an object of any other type stored under this key throws
                    // InvalidCastException here.
                    return (PolicyChangeRequestRuleSettings) internalValue;
                }

                // Default has not been set so manufacture default object
                PolicyChangeRequestRuleSettings newObj = PolicyChangeRequestRuleSettings.ManufactureInstance();
                // When the factory returns null, nothing is stored, null is returned, and the next
                // read calls the factory again.
                if (newObj != null)
                {
                    m_objects[PolicyChangeRequestRuleSettingsSchemaName] = newObj;
                    // Subscribing with the schema name lets the Rule receive changes made inside
                    // the child. The as cast hands it over as the base type that the subscription
                    // method takes.
                    this.SubscribeToChildObject(PolicyChangeRequestRuleSettingsSchemaName, newObj as AomObjectBase);
                }
                return newObj;
            }
            // Replaces or clears the child through the same sequence as the scalar setters, plus
            // an ownership check and resubscription. Example: assigning null when a settings
            // object exists captures it as the old value, unsubscribes from it, removes the key
            // and raises the events with a null new value. The next read then builds a fresh
            // default, so this property reads back null only when the factory itself returns null.
            set
            {
                // An owned object is refused before any event fires or anything is written. Null
                // skips this check, because null means clear the slot.
                if (value != null && value.IsOwned)
                {
                    throw new AomObjectAlreadyOwnedException();
                }
                
                object oldValue;
                bool internalValueIsNullProperty = false;
                // The TryGetValue result is ignored. When the key is absent, oldValue is left
                // null, which goes into the args and also skips the unsubscribe below.
                m_objects.TryGetValue(PolicyChangeRequestRuleSettingsSchemaName, out oldValue);
                // Unlike the Name and SecurityLevel setters, the flag comes from the base
                // IsObjectNull for this key rather than from a schema default lookup.
                internalValueIsNullProperty = base.IsObjectNull(PolicyChangeRequestRuleSettingsSchemaName);
            
                PropertyArgs args = new PropertyArgs(this, PolicyChangeRequestRuleSettingsSchemaName, true, value, oldValue, internalValueIsNullProperty);
                base.OnChanging(this, args);

                // Unsubscribe takes only the key, so it runs before the new child is subscribed
                // under that same key.
                if (oldValue != null)
                {
                    this.UnsubscribeFromChildObject(PolicyChangeRequestRuleSettingsSchemaName);
                }
                // The indexer write followed by Remove for null leaves no entry at all, which is
                // what lets the getter treat the key as unset and build a new default.
                m_objects[PolicyChangeRequestRuleSettingsSchemaName] = value;
                if (value == null)
                {
                    m_objects.Remove(PolicyChangeRequestRuleSettingsSchemaName);
                }
            
                if (value != null)
                {
                    // Only a non-null child is subscribed, matching the getter, which subscribes
                    // only to a non-null object.
                    this.SubscribeToChildObject(PolicyChangeRequestRuleSettingsSchemaName, value as AomObjectBase);
                }

                ValroTro.Aom.Transactions.Manager transactionManager = base.TransactionManager;
                try
                {
                    if (transactionManager != null) transactionManager.BeginTransaction();
                    args.Type = ValroTro.Aom.Events.Action.PropertySet;
                    base.OnChanged(this, args);
                    base.OnPropertyChanged(PolicyChangeRequestRuleSettingsSchemaName);
                    if (transactionManager != null) transactionManager.Commit();
                }
                catch (Exception ex)
                {
                    if (ex is AomBusinessRuleViolationException)
                    {
                        // Business rule violations do not cause the transaction to rollback but the transaction is undone.
                        if (transactionManager != null) transactionManager.Undo();
                    }
                    else
                    {
                        if (transactionManager != null) transactionManager.Rollback();
                    }
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Accessible files.
        /// </summary>
        /// <value>AM.FileCollection</value>
        [AomXmlObject, Browsable(false)]
        public FileCollection AccessibleFiles
        {
            // AccessibleFiles and ProhibitedFiles share the FileCollection type but use different
            // keys. Each one lazily gets its own instance, so filling one list never changes the
            // other.
            get
            {
                object internalValue;
                if (m_objects.TryGetValue(AccessibleFilesSchemaName, out internalValue))
                {
                    return (FileCollection) internalValue;
                }

                // Default has not been set so manufacture default object
                FileCollection newObj = FileCollection.ManufactureInstance();
                if (newObj != null)
                {
                    m_objects[AccessibleFilesSchemaName] = newObj;
                    this.SubscribeToChildObject(AccessibleFilesSchemaName, newObj as AomObjectBase);
                }
                return newObj;
            }
            // Uses the same replace sequence as PolicyChangeRequestRuleSettings, applied to the
            // accessible file list. Assigning null and reading again yields a newly manufactured
            // FileCollection, not null.
            set
            {
                if (value != null && value.IsOwned)
                {
                    throw new AomObjectAlreadyOwnedException();
                }
                
                object oldValue;
                bool internalValueIsNullProperty = false;
                m_objects.TryGetValue(AccessibleFilesSchemaName, out oldValue);
                // The flag comes from base.IsObjectNull, while oldValue comes straight from the
                // dictionary. Both reach listeners through the args.
                internalValueIsNullProperty = base.IsObjectNull(AccessibleFilesSchemaName);
            
                PropertyArgs args = new PropertyArgs(this, AccessibleFilesSchemaName, true, value, oldValue, internalValueIsNullProperty);
                // OnChanging runs before the old collection is detached, so a changing handler
                // that reads AccessibleFiles still gets the current collection.
                base.OnChanging(this, args);

                if (oldValue != null)
                {
                    this.UnsubscribeFromChildObject(AccessibleFilesSchemaName);
                }
                m_objects[AccessibleFilesSchemaName] = value;
                if (value == null)
                {
                    m_objects.Remove(AccessibleFilesSchemaName);
                }
            
                if (value != null)
                {
                    this.SubscribeToChildObject(AccessibleFilesSchemaName, value as AomObjectBase);
                }

                ValroTro.Aom.Transactions.Manager transactionManager = base.TransactionManager;
                try
                {
                    if (transactionManager != null) transactionManager.BeginTransaction();
                    args.Type = ValroTro.Aom.Events.Action.PropertySet;
                    base.OnChanged(this, args);
                    // Listeners are notified with "AccessibleFiles" even when the new value is
                    // null, so a clear looks like any other replacement to them.
                    base.OnPropertyChanged(AccessibleFilesSchemaName);
                    if (transactionManager != null) transactionManager.Commit();
                }
                catch (Exception ex)
                {
                    if (ex is AomBusinessRuleViolationException)
                    {
                        // Business rule violations do not cause the transaction to rollback but the transaction is undone.
                        if (transactionManager != null) transactionManager.Undo();
                    }
                    else
                    {
                        if (transactionManager != null) transactionManager.Rollback();
                    }
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Accessible folders
        /// </summary>
        /// <value>AM.FolderCollection</value>
        [AomXmlObject, Browsable(false)]
        public FolderCollection AccessibleFolders
        {
            // Uses the lazy pattern: the first read of AccessibleFolders on a newly manufactured
            // Rule calls FolderCollection.ManufactureInstance and keeps the result for all later
            // reads.
            get
            {
                object internalValue;
                if (m_objects.TryGetValue(AccessibleFoldersSchemaName, out internalValue))
                {
                    return (FolderCollection) internalValue;
                }

                // Default has not been set so manufacture default object
                FolderCollection newObj = FolderCollection.ManufactureInstance();
                if (newObj != null)
                {
                    m_objects[AccessibleFoldersSchemaName] = newObj;
                    this.SubscribeToChildObject(AccessibleFoldersSchemaName, newObj as AomObjectBase);
                }
                return newObj;
            }
            // Example: with collection A stored, assigning B raises OnChanging with old A and new
            // B, unsubscribes A, stores B, subscribes B, and then raises OnChanged inside the
            // transaction. A is no longer in m_objects once the setter returns.
            set
            {
                if (value != null && value.IsOwned)
                {
                    throw new AomObjectAlreadyOwnedException();
                }
                
                object oldValue;
                bool internalValueIsNullProperty = false;
                m_objects.TryGetValue(AccessibleFoldersSchemaName, out oldValue);
                internalValueIsNullProperty = base.IsObjectNull(AccessibleFoldersSchemaName);
            
                PropertyArgs args = new PropertyArgs(this, AccessibleFoldersSchemaName, true, value, oldValue, internalValueIsNullProperty);
                base.OnChanging(this, args);

                if (oldValue != null)
                {
                    // Runs only when a folder collection was stored before. On a Rule whose
                    // AccessibleFolders was never read or set, there is nothing to unsubscribe.
                    this.UnsubscribeFromChildObject(AccessibleFoldersSchemaName);
                }
                m_objects[AccessibleFoldersSchemaName] = value;
                if (value == null)
                {
                    m_objects.Remove(AccessibleFoldersSchemaName);
                }
            
                if (value != null)
                {
                    // Subscribes the incoming collection under the same "AccessibleFolders" key
                    // that the getter uses, so later changes inside it reach this Rule.
                    this.SubscribeToChildObject(AccessibleFoldersSchemaName, value as AomObjectBase);
                }

                ValroTro.Aom.Transactions.Manager transactionManager = base.TransactionManager;
                try
                {
                    if (transactionManager != null) transactionManager.BeginTransaction();
                    args.Type = ValroTro.Aom.Events.Action.PropertySet;
                    base.OnChanged(this, args);
                    base.OnPropertyChanged(AccessibleFoldersSchemaName);
                    if (transactionManager != null) transactionManager.Commit();
                }
                catch (Exception ex)
                {
                    if (ex is AomBusinessRuleViolationException)
                    {
                        // Business rule violations do not cause the transaction to rollback but the transaction is undone.
                        if (transactionManager != null) transactionManager.Undo();
                    }
                    else
                    {
                        if (transactionManager != null) transactionManager.Rollback();
                    }
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Accessible drives.
        /// </summary>
        /// <value>AM.DriveCollection</value>
        [AomXmlObject, Browsable(false)]
        public DriveCollection AccessibleDrives
        {
            // Reading AccessibleDrives only to inspect it still creates and stores a
            // DriveCollection on first access. From then on the entry is present in m_objects.
            get
            {
                object internalValue;
                if (m_objects.TryGetValue(AccessibleDrivesSchemaName, out internalValue))
                {
                    return (DriveCollection) internalValue;
                }

                // Default has not been set so manufacture default object
                DriveCollection newObj = DriveCollection.ManufactureInstance();
                if (newObj != null)
                {
                    m_objects[AccessibleDrivesSchemaName] = newObj;
                    this.SubscribeToChildObject(AccessibleDrivesSchemaName, newObj as AomObjectBase);
                }
                return newObj;
            }
            // Uses the standard replace sequence for the accessible drive list. A null value
            // clears the key instead of storing null.
            set
            {
                if (value != null && value.IsOwned)
                {
                    throw new AomObjectAlreadyOwnedException();
                }
                
                object oldValue;
                bool internalValueIsNullProperty = false;
                m_objects.TryGetValue(AccessibleDrivesSchemaName, out oldValue);
                internalValueIsNullProperty = base.IsObjectNull(AccessibleDrivesSchemaName);
            
                PropertyArgs args = new PropertyArgs(this, AccessibleDrivesSchemaName, true, value, oldValue, internalValueIsNullProperty);
                // This OnChanging call sits outside the try block. A business-rule exception
                // raised here therefore gets neither Undo nor Rollback; it simply propagates with
                // nothing written.
                base.OnChanging(this, args);

                if (oldValue != null)
                {
                    this.UnsubscribeFromChildObject(AccessibleDrivesSchemaName);
                }
                m_objects[AccessibleDrivesSchemaName] = value;
                if (value == null)
                {
                    m_objects.Remove(AccessibleDrivesSchemaName);
                }
            
                if (value != null)
                {
                    this.SubscribeToChildObject(AccessibleDrivesSchemaName, value as AomObjectBase);
                }

                ValroTro.Aom.Transactions.Manager transactionManager = base.TransactionManager;
                try
                {
                    if (transactionManager != null) transactionManager.BeginTransaction();
                    args.Type = ValroTro.Aom.Events.Action.PropertySet;
                    base.OnChanged(this, args);
                    base.OnPropertyChanged(AccessibleDrivesSchemaName);
                    // Commit runs only after both notifications succeed. A handler failure skips
                    // it and goes to the catch below.
                    if (transactionManager != null) transactionManager.Commit();
                }
                catch (Exception ex)
                {
                    if (ex is AomBusinessRuleViolationException)
                    {
                        // Business rule violations do not cause the transaction to rollback but the transaction is undone.
                        if (transactionManager != null) transactionManager.Undo();
                    }
                    else
                    {
                        if (transactionManager != null) transactionManager.Rollback();
                    }
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Accessible signatures.
        /// </summary>
        /// <value>AM.SignatureFileCollection</value>
        [AomXmlObject, Browsable(false)]
        public SignatureFileCollection AccessibleSignatures
        {
            // Lazily creates the accessible signature list. The cast below assumes that only a
            // SignatureFileCollection was ever put under "AccessibleSignatures".
            get
            {
                object internalValue;
                if (m_objects.TryGetValue(AccessibleSignaturesSchemaName, out internalValue))
                {
                    return (SignatureFileCollection) internalValue;
                }

                // Default has not been set so manufacture default object
                SignatureFileCollection newObj = SignatureFileCollection.ManufactureInstance();
                if (newObj != null)
                {
                    m_objects[AccessibleSignaturesSchemaName] = newObj;
                    this.SubscribeToChildObject(AccessibleSignaturesSchemaName, newObj as AomObjectBase);
                }
                return newObj;
            }
            // Replaces the accessible signature list. ProhibitedSignatures has the same type but
            // its own key, subscription and notified name, so replacing one never touches the
            // other.
            set
            {
                if (value != null && value.IsOwned)
                {
                    throw new AomObjectAlreadyOwnedException();
                }
                
                object oldValue;
                bool internalValueIsNullProperty = false;
                m_objects.TryGetValue(AccessibleSignaturesSchemaName, out oldValue);
                internalValueIsNullProperty = base.IsObjectNull(AccessibleSignaturesSchemaName);
            
                PropertyArgs args = new PropertyArgs(this, AccessibleSignaturesSchemaName, true, value, oldValue, internalValueIsNullProperty);
                base.OnChanging(this, args);

                if (oldValue != null)
                {
                    // Detaches the previous signature list before m_objects is overwritten. After
                    // that point the old list is no longer reachable through this Rule.
                    this.UnsubscribeFromChildObject(AccessibleSignaturesSchemaName);
                }
                m_objects[AccessibleSignaturesSchemaName] = value;
                if (value == null)
                {
                    m_objects.Remove(AccessibleSignaturesSchemaName);
                }
            
                if (value != null)
                {
                    this.SubscribeToChildObject(AccessibleSignaturesSchemaName, value as AomObjectBase);
                }

                ValroTro.Aom.Transactions.Manager transactionManager = base.TransactionManager;
                try
                {
                    if (transactionManager != null) transactionManager.BeginTransaction();
                    args.Type = ValroTro.Aom.Events.Action.PropertySet;
                    base.OnChanged(this, args);
                    base.OnPropertyChanged(AccessibleSignaturesSchemaName);
                    if (transactionManager != null) transactionManager.Commit();
                }
                catch (Exception ex)
                {
                    if (ex is AomBusinessRuleViolationException)
                    {
                        // Business rule violations do not cause the transaction to rollback but the transaction is undone.
                        if (transactionManager != null) transactionManager.Undo();
                    }
                    else
                    {
                        if (transactionManager != null) transactionManager.Rollback();
                    }
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Accessible network connections.
        /// </summary>
        /// <value>AM.NetworkConnectionCollection</value>
        [AomXmlObject, Browsable(false)]
        public NetworkConnectionCollection AccessibleNetworkConnections
        {
            // Returns the stored network-connection list, or builds, stores and subscribes a new
            // one on first read.
            get
            {
                object internalValue;
                if (m_objects.TryGetValue(AccessibleNetworkConnectionsSchemaName, out internalValue))
                {
                    return (NetworkConnectionCollection) internalValue;
                }

                // Default has not been set so manufacture default object
                NetworkConnectionCollection newObj = NetworkConnectionCollection.ManufactureInstance();
                if (newObj != null)
                {
                    m_objects[AccessibleNetworkConnectionsSchemaName] = newObj;
                    this.SubscribeToChildObject(AccessibleNetworkConnectionsSchemaName, newObj as AomObjectBase);
                }
                return newObj;
            }
            // Replaces the accessible network-connection list using the standard sequence:
            // ownership check, OnChanging, swap with resubscription, then the transactional
            // notifications.
            set
            {
                if (value != null && value.IsOwned)
                {
                    throw new AomObjectAlreadyOwnedException();
                }
                
                object oldValue;
                bool internalValueIsNullProperty = false;
                m_objects.TryGetValue(AccessibleNetworkConnectionsSchemaName, out oldValue);
                internalValueIsNullProperty = base.IsObjectNull(AccessibleNetworkConnectionsSchemaName);
            
                PropertyArgs args = new PropertyArgs(this, AccessibleNetworkConnectionsSchemaName, true, value, oldValue, internalValueIsNullProperty);
                base.OnChanging(this, args);

                if (oldValue != null)
                {
                    this.UnsubscribeFromChildObject(AccessibleNetworkConnectionsSchemaName);
                }
                m_objects[AccessibleNetworkConnectionsSchemaName] = value;
                if (value == null)
                {
                    m_objects.Remove(AccessibleNetworkConnectionsSchemaName);
                }
            
                if (value != null)
                {
                    this.SubscribeToChildObject(AccessibleNetworkConnectionsSchemaName, value as AomObjectBase);
                }

                ValroTro.Aom.Transactions.Manager transactionManager = base.TransactionManager;
                try
                {
                    // BeginTransaction is called inside the try, so an exception thrown by
                    // BeginTransaction itself also reaches the catch and triggers Rollback or
                    // Undo.
                    if (transactionManager != null) transactionManager.BeginTransaction();
                    args.Type = ValroTro.Aom.Events.Action.PropertySet;
                    base.OnChanged(this, args);
                    base.OnPropertyChanged(AccessibleNetworkConnectionsSchemaName);
                    if (transactionManager != null) transactionManager.Commit();
                }
                catch (Exception ex)
                {
                    if (ex is AomBusinessRuleViolationException)
                    {
                        // Business rule violations do not cause the transaction to rollback but the transaction is undone.
                        if (transactionManager != null) transactionManager.Undo();
                    }
                    else
                    {
                        if (transactionManager != null) transactionManager.Rollback();
                    }
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Accessible application groups.
        /// </summary>
        /// <value>AM.ApplicationGroupReferenceDictionary</value>
        [AomXmlObject, Browsable(false)]
        public ApplicationGroupReferenceDictionary AccessibleApplicationGroups
        {
            // The accessible application groups are held in an
            // ApplicationGroupReferenceDictionary, created on first read like the collection-typed
            // properties.
            get
            {
                object internalValue;
                if (m_objects.TryGetValue(AccessibleApplicationGroupsSchemaName, out internalValue))
                {
                    return (ApplicationGroupReferenceDictionary) internalValue;
                }

                // Default has not been set so manufacture default object
                ApplicationGroupReferenceDictionary newObj = ApplicationGroupReferenceDictionary.ManufactureInstance();
                if (newObj != null)
                {
                    m_objects[AccessibleApplicationGroupsSchemaName] = newObj;
                    this.SubscribeToChildObject(AccessibleApplicationGroupsSchemaName, newObj as AomObjectBase);
                }
                return newObj;
            }
            // Replaces the accessible application-group dictionary. The dictionary is swapped as a
            // whole object; its entries are not merged into the previous one.
            set
            {
                // A dictionary that already reports IsOwned throws AomObjectAlreadyOwnedException
                // before any change is announced.
                if (value != null && value.IsOwned)
                {
                    throw new AomObjectAlreadyOwnedException();
                }
                
                object oldValue;
                bool internalValueIsNullProperty = false;
                m_objects.TryGetValue(AccessibleApplicationGroupsSchemaName, out oldValue);
                internalValueIsNullProperty = base.IsObjectNull(AccessibleApplicationGroupsSchemaName);
            
                PropertyArgs args = new PropertyArgs(this, AccessibleApplicationGroupsSchemaName, true, value, oldValue, internalValueIsNullProperty);
                base.OnChanging(this, args);

                if (oldValue != null)
                {
                    this.UnsubscribeFromChildObject(AccessibleApplicationGroupsSchemaName);
                }
                m_objects[AccessibleApplicationGroupsSchemaName] = value;
                if (value == null)
                {
                    m_objects.Remove(AccessibleApplicationGroupsSchemaName);
                }
            
                if (value != null)
                {
                    this.SubscribeToChildObject(AccessibleApplicationGroupsSchemaName, value as AomObjectBase);
                }

                ValroTro.Aom.Transactions.Manager transactionManager = base.TransactionManager;
                try
                {
                    if (transactionManager != null) transactionManager.BeginTransaction();
                    args.Type = ValroTro.Aom.Events.Action.PropertySet;
                    base.OnChanged(this, args);
                    base.OnPropertyChanged(AccessibleApplicationGroupsSchemaName);
                    if (transactionManager != null) transactionManager.Commit();
                }
                catch (Exception ex)
                {
                    if (ex is AomBusinessRuleViolationException)
                    {
                        // Business rule violations do not cause the transaction to rollback but the transaction is undone.
                        if (transactionManager != null) transactionManager.Undo();
                    }
                    else
                    {
                        if (transactionManager != null) transactionManager.Rollback();
                    }
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Accessible Windows store apps.
        /// </summary>
        /// <value>AM.WindowsStoreAppDictionary</value>
        [AomXmlObject, Browsable(false)]
        public WindowsStoreAppDictionary AccessibleWindowsStoreApps
        {
            // Lazily builds the accessible Windows Store app dictionary. Until it is first read or
            // set, m_objects has no "AccessibleWindowsStoreApps" entry.
            get
            {
                object internalValue;
                if (m_objects.TryGetValue(AccessibleWindowsStoreAppsSchemaName, out internalValue))
                {
                    return (WindowsStoreAppDictionary) internalValue;
                }

                // Default has not been set so manufacture default object
                WindowsStoreAppDictionary newObj = WindowsStoreAppDictionary.ManufactureInstance();
                if (newObj != null)
                {
                    m_objects[AccessibleWindowsStoreAppsSchemaName] = newObj;
                    this.SubscribeToChildObject(AccessibleWindowsStoreAppsSchemaName, newObj as AomObjectBase);
                }
                return newObj;
            }
            // Replaces the accessible Windows Store app dictionary. Passing null removes the
            // entry, after which a read produces a new dictionary.
            set
            {
                if (value != null && value.IsOwned)
                {
                    throw new AomObjectAlreadyOwnedException();
                }
                
                object oldValue;
                bool internalValueIsNullProperty = false;
                m_objects.TryGetValue(AccessibleWindowsStoreAppsSchemaName, out oldValue);
                internalValueIsNullProperty = base.IsObjectNull(AccessibleWindowsStoreAppsSchemaName);
            
                PropertyArgs args = new PropertyArgs(this, AccessibleWindowsStoreAppsSchemaName, true, value, oldValue, internalValueIsNullProperty);
                base.OnChanging(this, args);

                if (oldValue != null)
                {
                    this.UnsubscribeFromChildObject(AccessibleWindowsStoreAppsSchemaName);
                }
                m_objects[AccessibleWindowsStoreAppsSchemaName] = value;
                if (value == null)
                {
                    m_objects.Remove(AccessibleWindowsStoreAppsSchemaName);
                }
            
                if (value != null)
                {
                    this.SubscribeToChildObject(AccessibleWindowsStoreAppsSchemaName, value as AomObjectBase);
                }

                ValroTro.Aom.Transactions.Manager transactionManager = base.TransactionManager;
                try
                {
                    if (transactionManager != null) transactionManager.BeginTransaction();
                    // The args object created before OnChanging is reused here. Only its Type
                    // changes, so the old and new values seen by changed handlers are the same
                    // ones the changing handlers saw.
                    args.Type = ValroTro.Aom.Events.Action.PropertySet;
                    base.OnChanged(this, args);
                    base.OnPropertyChanged(AccessibleWindowsStoreAppsSchemaName);
                    if (transactionManager != null) transactionManager.Commit();
                }
                catch (Exception ex)
                {
                    if (ex is AomBusinessRuleViolationException)
                    {
                        // Business rule violations do not cause the transaction to rollback but the transaction is undone.
                        if (transactionManager != null) transactionManager.Undo();
                    }
                    else
                    {
                        if (transactionManager != null) transactionManager.Rollback();
                    }
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Accessible Windows store publishers.
        /// </summary>
        /// <value>AM.WindowsStorePublisherDictionary</value>
        [AomXmlObject, Browsable(false)]
        public WindowsStorePublisherDictionary AccessibleWindowsStorePublishers
        {
            // Returns the accessible Windows Store publisher dictionary, creating and subscribing
            // one when the key is absent.
            get
            {
                object internalValue;
                if (m_objects.TryGetValue(AccessibleWindowsStorePublishersSchemaName, out internalValue))
                {
                    return (WindowsStorePublisherDictionary) internalValue;
                }

                // Default has not been set so manufacture default object
                WindowsStorePublisherDictionary newObj = WindowsStorePublisherDictionary.ManufactureInstance();
                if (newObj != null)
                {
                    m_objects[AccessibleWindowsStorePublishersSchemaName] = newObj;
                    this.SubscribeToChildObject(AccessibleWindowsStorePublishersSchemaName, newObj as AomObjectBase);
                }
                return newObj;
            }
            // Replaces the accessible Windows Store publisher dictionary through the shared
            // sequence, with the ownership check first.
            set
            {
                if (value != null && value.IsOwned)
                {
                    throw new AomObjectAlreadyOwnedException();
                }
                
                object oldValue;
                bool internalValueIsNullProperty = false;
                m_objects.TryGetValue(AccessibleWindowsStorePublishersSchemaName, out oldValue);
                internalValueIsNullProperty = base.IsObjectNull(AccessibleWindowsStorePublishersSchemaName);
            
                PropertyArgs args = new PropertyArgs(this, AccessibleWindowsStorePublishersSchemaName, true, value, oldValue, internalValueIsNullProperty);
                base.OnChanging(this, args);

                if (oldValue != null)
                {
                    this.UnsubscribeFromChildObject(AccessibleWindowsStorePublishersSchemaName);
                }
                m_objects[AccessibleWindowsStorePublishersSchemaName] = value;
                if (value == null)
                {
                    m_objects.Remove(AccessibleWindowsStorePublishersSchemaName);
                }
            
                if (value != null)
                {
                    this.SubscribeToChildObject(AccessibleWindowsStorePublishersSchemaName, value as AomObjectBase);
                }

                ValroTro.Aom.Transactions.Manager transactionManager = base.TransactionManager;
                try
                {
                    if (transactionManager != null) transactionManager.BeginTransaction();
                    args.Type = ValroTro.Aom.Events.Action.PropertySet;
                    base.OnChanged(this, args);
                    base.OnPropertyChanged(AccessibleWindowsStorePublishersSchemaName);
                    // Commit is the last step inside the try. If Commit itself throws, the catch
                    // still runs Rollback or Undo according to the exception type and then
                    // rethrows.
                    if (transactionManager != null) transactionManager.Commit();
                }
                catch (Exception ex)
                {
                    if (ex is AomBusinessRuleViolationException)
                    {
                        // Business rule violations do not cause the transaction to rollback but the transaction is undone.
                        if (transactionManager != null) transactionManager.Undo();
                    }
                    else
                    {
                        if (transactionManager != null) transactionManager.Rollback();
                    }
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Prohibited files.
        /// </summary>
        /// <value>AM.FileCollection</value>
        [AomXmlObject, Browsable(false)]
        public FileCollection ProhibitedFiles
        {
            // ProhibitedFiles has its own FileCollection instance under "ProhibitedFiles",
            // separate from the one under "AccessibleFiles".
            get
            {
                object internalValue;
                if (m_objects.TryGetValue(ProhibitedFilesSchemaName, out internalValue))
                {
                    return (FileCollection) internalValue;
                }

                // Default has not been set so manufacture default object
                FileCollection newObj = FileCollection.ManufactureInstance();
                if (newObj != null)
                {
                    m_objects[ProhibitedFilesSchemaName] = newObj;
                    this.SubscribeToChildObject(ProhibitedFilesSchemaName, newObj as AomObjectBase);
                }
                return newObj;
            }
            // Example: on a fresh Rule, assigning a new FileCollection finds no old value, so no
            // unsubscribe happens. IsObjectNull supplies the flag, the collection is stored and
            // subscribed, and listeners get "ProhibitedFiles" with a null old value.
            set
            {
                if (value != null && value.IsOwned)
                {
                    throw new AomObjectAlreadyOwnedException();
                }
                
                object oldValue;
                bool internalValueIsNullProperty = false;
                m_objects.TryGetValue(ProhibitedFilesSchemaName, out oldValue);
                internalValueIsNullProperty = base.IsObjectNull(ProhibitedFilesSchemaName);
            
                PropertyArgs args = new PropertyArgs(this, ProhibitedFilesSchemaName, true, value, oldValue, internalValueIsNullProperty);
                base.OnChanging(this, args);

                if (oldValue != null)
                {
                    // Skipped when there was no previous prohibited file list, for instance on the
                    // first assignment to a new Rule.
                    this.UnsubscribeFromChildObject(ProhibitedFilesSchemaName);
                }
                m_objects[ProhibitedFilesSchemaName] = value;
                if (value == null)
                {
                    m_objects.Remove(ProhibitedFilesSchemaName);
                }
            
                if (value != null)
                {
                    this.SubscribeToChildObject(ProhibitedFilesSchemaName, value as AomObjectBase);
                }

                ValroTro.Aom.Transactions.Manager transactionManager = base.TransactionManager;
                try
                {
                    if (transactionManager != null) transactionManager.BeginTransaction();
                    args.Type = ValroTro.Aom.Events.Action.PropertySet;
                    base.OnChanged(this, args);
                    base.OnPropertyChanged(ProhibitedFilesSchemaName);
                    if (transactionManager != null) transactionManager.Commit();
                }
                catch (Exception ex)
                {
                    if (ex is AomBusinessRuleViolationException)
                    {
                        // Business rule violations do not cause the transaction to rollback but the transaction is undone.
                        if (transactionManager != null) transactionManager.Undo();
                    }
                    else
                    {
                        if (transactionManager != null) transactionManager.Rollback();
                    }
                    // Rethrows after the cleanup so that callers of the setter still receive the
                    // original exception.
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Prohibited folders
        /// </summary>
        /// <value>AM.FolderCollection</value>
        [AomXmlObject, Browsable(false)]
        public FolderCollection ProhibitedFolders
        {
            // Creates the prohibited folder list on first read and returns the same instance
            // afterwards.
            get
            {
                object internalValue;
                if (m_objects.TryGetValue(ProhibitedFoldersSchemaName, out internalValue))
                {
                    return (FolderCollection) internalValue;
                }

                // Default has not been set so manufacture default object
                FolderCollection newObj = FolderCollection.ManufactureInstance();
                if (newObj != null)
                {
                    m_objects[ProhibitedFoldersSchemaName] = newObj;
                    this.SubscribeToChildObject(ProhibitedFoldersSchemaName, newObj as AomObjectBase);
                }
                return newObj;
            }
            // Replaces the prohibited folder list. As with every object-valued setter here, the
            // old list is detached before the new one is attached.
            set
            {
                if (value != null && value.IsOwned)
                {
                    throw new AomObjectAlreadyOwnedException();
                }
                
                object oldValue;
                bool internalValueIsNullProperty = false;
                m_objects.TryGetValue(ProhibitedFoldersSchemaName, out oldValue);
                internalValueIsNullProperty = base.IsObjectNull(ProhibitedFoldersSchemaName);
            
                PropertyArgs args = new PropertyArgs(this, ProhibitedFoldersSchemaName, true, value, oldValue, internalValueIsNullProperty);
                base.OnChanging(this, args);

                if (oldValue != null)
                {
                    this.UnsubscribeFromChildObject(ProhibitedFoldersSchemaName);
                }
                m_objects[ProhibitedFoldersSchemaName] = value;
                if (value == null)
                {
                    // Removing the key, rather than keeping a null entry, is what lets the getter
                    // later build a default ProhibitedFolders list.
                    m_objects.Remove(ProhibitedFoldersSchemaName);
                }
            
                if (value != null)
                {
                    this.SubscribeToChildObject(ProhibitedFoldersSchemaName, value as AomObjectBase);
                }

                ValroTro.Aom.Transactions.Manager transactionManager = base.TransactionManager;
                try
                {
                    if (transactionManager != null) transactionManager.BeginTransaction();
                    args.Type = ValroTro.Aom.Events.Action.PropertySet;
                    base.OnChanged(this, args);
                    base.OnPropertyChanged(ProhibitedFoldersSchemaName);
                    if (transactionManager != null) transactionManager.Commit();
                }
                catch (Exception ex)
                {
                    if (ex is AomBusinessRuleViolationException)
                    {
                        // Business rule violations do not cause the transaction to rollback but the transaction is undone.
                        if (transactionManager != null) transactionManager.Undo();
                    }
                    else
                    {
                        if (transactionManager != null) transactionManager.Rollback();
                    }
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Prohibited drives.
        /// </summary>
        /// <value>AM.DriveCollection</value>
        [AomXmlObject, Browsable(false)]
        public DriveCollection ProhibitedDrives
        {
            // Returns the prohibited drive list or lazily creates it. Creation raises no change
            // events, so listeners are not told when the default appears.
            get
            {
                object internalValue;
                if (m_objects.TryGetValue(ProhibitedDrivesSchemaName, out internalValue))
                {
                    return (DriveCollection) internalValue;
                }

                // Default has not been set so manufacture default object
                DriveCollection newObj = DriveCollection.ManufactureInstance();
                if (newObj != null)
                {
                    m_objects[ProhibitedDrivesSchemaName] = newObj;
                    this.SubscribeToChildObject(ProhibitedDrivesSchemaName, newObj as AomObjectBase);
                }
                return newObj;
            }
            // Replaces the prohibited drive list. An already-owned DriveCollection is refused
            // before OnChanging is raised.
            set
            {
                if (value != null && value.IsOwned)
                {
                    throw new AomObjectAlreadyOwnedException();
                }
                
                object oldValue;
                bool internalValueIsNullProperty = false;
                m_objects.TryGetValue(ProhibitedDrivesSchemaName, out oldValue);
                internalValueIsNullProperty = base.IsObjectNull(ProhibitedDrivesSchemaName);
            
                PropertyArgs args = new PropertyArgs(this, ProhibitedDrivesSchemaName, true, value, oldValue, internalValueIsNullProperty);
                base.OnChanging(this, args);

                if (oldValue != null)
                {
                    this.UnsubscribeFromChildObject(ProhibitedDrivesSchemaName);
                }
                m_objects[ProhibitedDrivesSchemaName] = value;
                if (value == null)
                {
                    m_objects.Remove(ProhibitedDrivesSchemaName);
                }
            
                if (value != null)
                {
                    this.SubscribeToChildObject(ProhibitedDrivesSchemaName, value as AomObjectBase);
                }

                ValroTro.Aom.Transactions.Manager transactionManager = base.TransactionManager;
                try
                {
                    if (transactionManager != null) transactionManager.BeginTransaction();
                    args.Type = ValroTro.Aom.Events.Action.PropertySet;
                    // Changed handlers run inside the transaction, so any change they make
                    // themselves happens in the same transaction as this assignment.
                    base.OnChanged(this, args);
                    base.OnPropertyChanged(ProhibitedDrivesSchemaName);
                    if (transactionManager != null) transactionManager.Commit();
                }
                catch (Exception ex)
                {
                    if (ex is AomBusinessRuleViolationException)
                    {
                        // Business rule violations do not cause the transaction to rollback but the transaction is undone.
                        if (transactionManager != null) transactionManager.Undo();
                    }
                    else
                    {
                        if (transactionManager != null) transactionManager.Rollback();
                    }
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Prohibited signatures.
        /// </summary>
        /// <value>AM.SignatureFileCollection</value>
        [AomXmlObject, Browsable(false)]
        public SignatureFileCollection ProhibitedSignatures
        {
            // Lazily builds the prohibited signature list under its own key.
            get
            {
                object internalValue;
                if (m_objects.TryGetValue(ProhibitedSignaturesSchemaName, out internalValue))
                {
                    return (SignatureFileCollection) internalValue;
                }

                // Default has not been set so manufacture default object
                SignatureFileCollection newObj = SignatureFileCollection.ManufactureInstance();
                if (newObj != null)
                {
                    m_objects[ProhibitedSignaturesSchemaName] = newObj;
                    this.SubscribeToChildObject(ProhibitedSignaturesSchemaName, newObj as AomObjectBase);
                }
                return newObj;
            }
            // Replaces the prohibited signature list through the shared sequence.
            set
            {
                if (value != null && value.IsOwned)
                {
                    throw new AomObjectAlreadyOwnedException();
                }
                
                object oldValue;
                bool internalValueIsNullProperty = false;
                m_objects.TryGetValue(ProhibitedSignaturesSchemaName, out oldValue);
                internalValueIsNullProperty = base.IsObjectNull(ProhibitedSignaturesSchemaName);
            
                PropertyArgs args = new PropertyArgs(this, ProhibitedSignaturesSchemaName, true, value, oldValue, internalValueIsNullProperty);
                base.OnChanging(this, args);

                if (oldValue != null)
                {
                    this.UnsubscribeFromChildObject(ProhibitedSignaturesSchemaName);
                }
                m_objects[ProhibitedSignaturesSchemaName] = value;
                if (value == null)
                {
                    m_objects.Remove(ProhibitedSignaturesSchemaName);
                }
            
                if (value != null)
                {
                    // The new list is subscribed only after the dictionary holds it, so the Rule
                    // already stores the list by the time the subscription exists.
                    this.SubscribeToChildObject(ProhibitedSignaturesSchemaName, value as AomObjectBase);
                }

                ValroTro.Aom.Transactions.Manager transactionManager = base.TransactionManager;
                try
                {
                    if (transactionManager != null) transactionManager.BeginTransaction();
                    args.Type = ValroTro.Aom.Events.Action.PropertySet;
                    base.OnChanged(this, args);
                    base.OnPropertyChanged(ProhibitedSignaturesSchemaName);
                    if (transactionManager != null) transactionManager.Commit();
                }
                catch (Exception ex)
                {
                    if (ex is AomBusinessRuleViolationException)
                    {
                        // Business rule violations do not cause the transaction to rollback but the transaction is undone.
                        if (transactionManager != null) transactionManager.Undo();
                    }
                    else
                    {
                        if (transactionManager != null) transactionManager.Rollback();
                    }
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Prohibited network connections.
        /// </summary>
        /// <value>AM.NetworkConnectionCollection</value>
        [AomXmlObject, Browsable(false)]
        public NetworkConnectionCollection ProhibitedNetworkConnections
        {
            // Returns the prohibited network-connection list, creating it on first read.
            get
            {
                object internalValue;
                if (m_objects.TryGetValue(ProhibitedNetworkConnectionsSchemaName, out internalValue))
                {
                    return (NetworkConnectionCollection) internalValue;
                }

                // Default has not been set so manufacture default object
                NetworkConnectionCollection newObj = NetworkConnectionCollection.ManufactureInstance();
                if (newObj != null)
                {
                    m_objects[ProhibitedNetworkConnectionsSchemaName] = newObj;
                    this.SubscribeToChildObject(ProhibitedNetworkConnectionsSchemaName, newObj as AomObjectBase);
                }
                return newObj;
            }
            // Replaces the prohibited network-connection list. When TransactionManager is null,
            // the swap and events still happen, but there is no commit or rollback.
            set
            {
                if (value != null && value.IsOwned)
                {
                    throw new AomObjectAlreadyOwnedException();
                }
                
                object oldValue;
                bool internalValueIsNullProperty = false;
                m_objects.TryGetValue(ProhibitedNetworkConnectionsSchemaName, out oldValue);
                internalValueIsNullProperty = base.IsObjectNull(ProhibitedNetworkConnectionsSchemaName);
            
                PropertyArgs args = new PropertyArgs(this, ProhibitedNetworkConnectionsSchemaName, true, value, oldValue, internalValueIsNullProperty);
                base.OnChanging(this, args);

                if (oldValue != null)
                {
                    this.UnsubscribeFromChildObject(ProhibitedNetworkConnectionsSchemaName);
                }
                m_objects[ProhibitedNetworkConnectionsSchemaName] = value;
                if (value == null)
                {
                    m_objects.Remove(ProhibitedNetworkConnectionsSchemaName);
                }
            
                if (value != null)
                {
                    this.SubscribeToChildObject(ProhibitedNetworkConnectionsSchemaName, value as AomObjectBase);
                }

                ValroTro.Aom.Transactions.Manager transactionManager = base.TransactionManager;
                try
                {
                    if (transactionManager != null) transactionManager.BeginTransaction();
                    args.Type = ValroTro.Aom.Events.Action.PropertySet;
                    base.OnChanged(this, args);
                    base.OnPropertyChanged(ProhibitedNetworkConnectionsSchemaName);
                    // Commit is reached only if OnChanged and OnPropertyChanged for
                    // "ProhibitedNetworkConnections" both return normally.
                    if (transactionManager != null) transactionManager.Commit();
                }
                catch (Exception ex)
                {
                    if (ex is AomBusinessRuleViolationException)
                    {
                        // Business rule violations do not cause the transaction to rollback but the transaction is undone.
                        if (transactionManager != null) transactionManager.Undo();
                    }
                    else
                    {
                        if (transactionManager != null) transactionManager.Rollback();
                    }
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Prohibited application groups.
        /// </summary>
        /// <value>AM.ApplicationGroupReferenceDictionary</value>
        [AomXmlObject, Browsable(false)]
        public ApplicationGroupReferenceDictionary ProhibitedApplicationGroups
        {
            // Returns the prohibited application-group dictionary, or creates and subscribes one
            // on first read.
            get
            {
                object internalValue;
                if (m_objects.TryGetValue(ProhibitedApplicationGroupsSchemaName, out internalValue))
                {
                    return (ApplicationGroupReferenceDictionary) internalValue;
                }

                // Default has not been set so manufacture default object
                ApplicationGroupReferenceDictionary newObj = ApplicationGroupReferenceDictionary.ManufactureInstance();
                if (newObj != null)
                {
                    m_objects[ProhibitedApplicationGroupsSchemaName] = newObj;
                    this.SubscribeToChildObject(ProhibitedApplicationGroupsSchemaName, newObj as AomObjectBase);
                }
                return newObj;
            }
            // Replaces the prohibited application-group dictionary using the shared sequence.
            set
            {
                if (value != null && value.IsOwned)
                {
                    throw new AomObjectAlreadyOwnedException();
                }
                
                object oldValue;
                bool internalValueIsNullProperty = false;
                m_objects.TryGetValue(ProhibitedApplicationGroupsSchemaName, out oldValue);
                internalValueIsNullProperty = base.IsObjectNull(ProhibitedApplicationGroupsSchemaName);
            
                PropertyArgs args = new PropertyArgs(this, ProhibitedApplicationGroupsSchemaName, true, value, oldValue, internalValueIsNullProperty);
                base.OnChanging(this, args);

                if (oldValue != null)
                {
                    // Unsubscribing by key detaches the previous prohibited dictionary so that it
                    // no longer forwards changes to this Rule.
                    this.UnsubscribeFromChildObject(ProhibitedApplicationGroupsSchemaName);
                }
                m_objects[ProhibitedApplicationGroupsSchemaName] = value;
                if (value == null)
                {
                    m_objects.Remove(ProhibitedApplicationGroupsSchemaName);
                }
            
                if (value != null)
                {
                    this.SubscribeToChildObject(ProhibitedApplicationGroupsSchemaName, value as AomObjectBase);
                }

                ValroTro.Aom.Transactions.Manager transactionManager = base.TransactionManager;
                try
                {
                    if (transactionManager != null) transactionManager.BeginTransaction();
                    args.Type = ValroTro.Aom.Events.Action.PropertySet;
                    base.OnChanged(this, args);
                    base.OnPropertyChanged(ProhibitedApplicationGroupsSchemaName);
                    if (transactionManager != null) transactionManager.Commit();
                }
                catch (Exception ex)
                {
                    if (ex is AomBusinessRuleViolationException)
                    {
                        // Business rule violations do not cause the transaction to rollback but the transaction is undone.
                        if (transactionManager != null) transactionManager.Undo();
                    }
                    else
                    {
                        if (transactionManager != null) transactionManager.Rollback();
                    }
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Prohibited Windows store apps.
        /// </summary>
        /// <value>AM.WindowsStoreAppDictionary</value>
        [AomXmlObject, Browsable(false)]
        public WindowsStoreAppDictionary ProhibitedWindowsStoreApps
        {
            // Lazily creates the prohibited Windows Store app dictionary and keeps it under
            // "ProhibitedWindowsStoreApps".
            get
            {
                object internalValue;
                if (m_objects.TryGetValue(ProhibitedWindowsStoreAppsSchemaName, out internalValue))
                {
                    return (WindowsStoreAppDictionary) internalValue;
                }

                // Default has not been set so manufacture default object
                WindowsStoreAppDictionary newObj = WindowsStoreAppDictionary.ManufactureInstance();
                if (newObj != null)
                {
                    m_objects[ProhibitedWindowsStoreAppsSchemaName] = newObj;
                    this.SubscribeToChildObject(ProhibitedWindowsStoreAppsSchemaName, newObj as AomObjectBase);
                }
                return newObj;
            }
            // Replaces the prohibited Windows Store app dictionary. Null clears the key, so the
            // next read yields a new dictionary.
            set
            {
                if (value != null && value.IsOwned)
                {
                    throw new AomObjectAlreadyOwnedException();
                }
                
                object oldValue;
                bool internalValueIsNullProperty = false;
                m_objects.TryGetValue(ProhibitedWindowsStoreAppsSchemaName, out oldValue);
                internalValueIsNullProperty = base.IsObjectNull(ProhibitedWindowsStoreAppsSchemaName);
            
                PropertyArgs args = new PropertyArgs(this, ProhibitedWindowsStoreAppsSchemaName, true, value, oldValue, internalValueIsNullProperty);
                base.OnChanging(this, args);

                if (oldValue != null)
                {
                    this.UnsubscribeFromChildObject(ProhibitedWindowsStoreAppsSchemaName);
                }
                m_objects[ProhibitedWindowsStoreAppsSchemaName] = value;
                if (value == null)
                {
                    m_objects.Remove(ProhibitedWindowsStoreAppsSchemaName);
                }
            
                if (value != null)
                {
                    this.SubscribeToChildObject(ProhibitedWindowsStoreAppsSchemaName, value as AomObjectBase);
                }

                ValroTro.Aom.Transactions.Manager transactionManager = base.TransactionManager;
                try
                {
                    // The transaction covers only the notifications. The dictionary swap above has
                    // already happened by the time it begins.
                    if (transactionManager != null) transactionManager.BeginTransaction();
                    args.Type = ValroTro.Aom.Events.Action.PropertySet;
                    base.OnChanged(this, args);
                    base.OnPropertyChanged(ProhibitedWindowsStoreAppsSchemaName);
                    if (transactionManager != null) transactionManager.Commit();
                }
                catch (Exception ex)
                {
                    if (ex is AomBusinessRuleViolationException)
                    {
                        // Business rule violations do not cause the transaction to rollback but the transaction is undone.
                        if (transactionManager != null) transactionManager.Undo();
                    }
                    else
                    {
                        if (transactionManager != null) transactionManager.Rollback();
                    }
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Prohibited Windows store publishers.
        /// </summary>
        /// <value>AM.WindowsStorePublisherDictionary</value>
        [AomXmlObject, Browsable(false)]
        public WindowsStorePublisherDictionary ProhibitedWindowsStorePublishers
        {
            // Returns the prohibited Windows Store publisher dictionary, building it on the first
            // read.
            get
            {
                object internalValue;
                if (m_objects.TryGetValue(ProhibitedWindowsStorePublishersSchemaName, out internalValue))
                {
                    return (WindowsStorePublisherDictionary) internalValue;
                }

                // Default has not been set so manufacture default object
                WindowsStorePublisherDictionary newObj = WindowsStorePublisherDictionary.ManufactureInstance();
                if (newObj != null)
                {
                    m_objects[ProhibitedWindowsStorePublishersSchemaName] = newObj;
                    this.SubscribeToChildObject(ProhibitedWindowsStorePublishersSchemaName, newObj as AomObjectBase);
                }
                return newObj;
            }
            // Replaces the prohibited Windows Store publisher dictionary through the shared
            // sequence.
            set
            {
                if (value != null && value.IsOwned)
                {
                    throw new AomObjectAlreadyOwnedException();
                }
                
                object oldValue;
                bool internalValueIsNullProperty = false;
                m_objects.TryGetValue(ProhibitedWindowsStorePublishersSchemaName, out oldValue);
                internalValueIsNullProperty = base.IsObjectNull(ProhibitedWindowsStorePublishersSchemaName);
            
                PropertyArgs args = new PropertyArgs(this, ProhibitedWindowsStorePublishersSchemaName, true, value, oldValue, internalValueIsNullProperty);
                base.OnChanging(this, args);

                if (oldValue != null)
                {
                    this.UnsubscribeFromChildObject(ProhibitedWindowsStorePublishersSchemaName);
                }
                m_objects[ProhibitedWindowsStorePublishersSchemaName] = value;
                if (value == null)
                {
                    m_objects.Remove(ProhibitedWindowsStorePublishersSchemaName);
                }
            
                if (value != null)
                {
                    this.SubscribeToChildObject(ProhibitedWindowsStorePublishersSchemaName, value as AomObjectBase);
                }

                ValroTro.Aom.Transactions.Manager transactionManager = base.TransactionManager;
                try
                {
                    if (transactionManager != null) transactionManager.BeginTransaction();
                    args.Type = ValroTro.Aom.Events.Action.PropertySet;
                    base.OnChanged(this, args);
                    base.OnPropertyChanged(ProhibitedWindowsStorePublishersSchemaName);
                    if (transactionManager != null) transactionManager.Commit();
                }
                catch (Exception ex)
                {
                    // A business-rule violation gets Undo, and every other exception type gets
                    // Rollback.
                    if (ex is AomBusinessRuleViolationException)
                    {
                        // Business rule violations do not cause the transaction to rollback but the transaction is undone.
                        if (transactionManager != null) transactionManager.Undo();
                    }
                    else
                    {
                        if (transactionManager != null) transactionManager.Rollback();
                    }
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Trusted vendors.
        /// </summary>
        /// <value>AM.DigitalCertificateCollection</value>
        [AomXmlObject, Browsable(false)]
        public DigitalCertificateCollection TrustedVendors
        {
            // Trusted vendors are kept as a DigitalCertificateCollection, created lazily on first
            // read like the other child objects.
            get
            {
                object internalValue;
                if (m_objects.TryGetValue(TrustedVendorsSchemaName, out internalValue))
                {
                    return (DigitalCertificateCollection) internalValue;
                }

                // Default has not been set so manufacture default object
                DigitalCertificateCollection newObj = DigitalCertificateCollection.ManufactureInstance();
                if (newObj != null)
                {
                    m_objects[TrustedVendorsSchemaName] = newObj;
                    this.SubscribeToChildObject(TrustedVendorsSchemaName, newObj as AomObjectBase);
                }
                return newObj;
            }
            // Replaces the trusted-vendor certificate collection. The ownership check comes first,
            // then the old collection is captured for the args.
            set
            {
                if (value != null && value.IsOwned)
                {
                    throw new AomObjectAlreadyOwnedException();
                }
                
                object oldValue;
                bool internalValueIsNullProperty = false;
                m_objects.TryGetValue(TrustedVendorsSchemaName, out oldValue);
                internalValueIsNullProperty = base.IsObjectNull(TrustedVendorsSchemaName);
            
                PropertyArgs args = new PropertyArgs(this, TrustedVendorsSchemaName, true, value, oldValue, internalValueIsNullProperty);
                base.OnChanging(this, args);

                if (oldValue != null)
                {
                    this.UnsubscribeFromChildObject(TrustedVendorsSchemaName);
                }
                m_objects[TrustedVendorsSchemaName] = value;
                if (value == null)
                {
                    m_objects.Remove(TrustedVendorsSchemaName);
                }
            
                if (value != null)
                {
                    // Subscribes to the new certificate collection under "TrustedVendors", so
                    // changes made inside it reach this Rule.
                    this.SubscribeToChildObject(TrustedVendorsSchemaName, value as AomObjectBase);
                }

                ValroTro.Aom.Transactions.Manager transactionManager = base.TransactionManager;
                try
                {
                    if (transactionManager != null) transactionManager.BeginTransaction();
                    args.Type = ValroTro.Aom.Events.Action.PropertySet;
                    base.OnChanged(this, args);
                    base.OnPropertyChanged(TrustedVendorsSchemaName);
                    if (transactionManager != null) transactionManager.Commit();
                }
                catch (Exception ex)
                {
                    if (ex is AomBusinessRuleViolationException)
                    {
                        // Business rule violations do not cause the transaction to rollback but the transaction is undone.
                        if (transactionManager != null) transactionManager.Undo();
                    }
                    else
                    {
                        if (transactionManager != null) transactionManager.Rollback();
                    }
                    throw ex;
                }
            }
        }

        /// <summary>
        /// User rights rule.
        /// </summary>
        /// <value>AM.URMRules</value>
        [AomXmlObject, Browsable(false)]
        public URMRules UserRightsRules
        {
            // The user-rights rules live in a URMRules object under "UserRightsRules", created on
            // first read when absent.
            get
            {
                object internalValue;
                if (m_objects.TryGetValue(UserRightsRulesSchemaName, out internalValue))
                {
                    return (URMRules) internalValue;
                }

                // Default has not been set so manufacture default object
                URMRules newObj = URMRules.ManufactureInstance();
                if (newObj != null)
                {
                    m_objects[UserRightsRulesSchemaName] = newObj;
                    this.SubscribeToChildObject(UserRightsRulesSchemaName, newObj as AomObjectBase);
                }
                return newObj;
            }
            // Replaces the URMRules child object as a whole, with the same OnChanging, swap and
            // transactional notification sequence.
            set
            {
                if (value != null && value.IsOwned)
                {
                    throw new AomObjectAlreadyOwnedException();
                }
                
                object oldValue;
                bool internalValueIsNullProperty = false;
                m_objects.TryGetValue(UserRightsRulesSchemaName, out oldValue);
                internalValueIsNullProperty = base.IsObjectNull(UserRightsRulesSchemaName);
            
                PropertyArgs args = new PropertyArgs(this, UserRightsRulesSchemaName, true, value, oldValue, internalValueIsNullProperty);
                base.OnChanging(this, args);

                if (oldValue != null)
                {
                    this.UnsubscribeFromChildObject(UserRightsRulesSchemaName);
                }
                m_objects[UserRightsRulesSchemaName] = value;
                if (value == null)
                {
                    m_objects.Remove(UserRightsRulesSchemaName);
                }
            
                if (value != null)
                {
                    this.SubscribeToChildObject(UserRightsRulesSchemaName, value as AomObjectBase);
                }

                ValroTro.Aom.Transactions.Manager transactionManager = base.TransactionManager;
                try
                {
                    if (transactionManager != null) transactionManager.BeginTransaction();
                    args.Type = ValroTro.Aom.Events.Action.PropertySet;
                    base.OnChanged(this, args);
                    // Notifies with "UserRightsRules", the constant key, which matches the
                    // property name.
                    base.OnPropertyChanged(UserRightsRulesSchemaName);
                    if (transactionManager != null) transactionManager.Commit();
                }
                catch (Exception ex)
                {
                    if (ex is AomBusinessRuleViolationException)
                    {
                        // Business rule violations do not cause the transaction to rollback but the transaction is undone.
                        if (transactionManager != null) transactionManager.Undo();
                    }
                    else
                    {
                        if (transactionManager != null) transactionManager.Rollback();
                    }
                    throw ex;
                }
            }
        }

        /// <summary>
        /// The self elevation rules.
        /// </summary>
        /// <value>AM.SelfElevationRules</value>
        [AomXmlObject, Browsable(false)]
        public SelfElevationRules SelfElevationRules
        {
            // Returns the SelfElevationRules child, creating and subscribing a default one on
            // first read.
            get
            {
                object internalValue;
                if (m_objects.TryGetValue(SelfElevationRulesSchemaName, out internalValue))
                {
                    return (SelfElevationRules) internalValue;
                }

                // Default has not been set so manufacture default object
                SelfElevationRules newObj = SelfElevationRules.ManufactureInstance();
                if (newObj != null)
                {
                    m_objects[SelfElevationRulesSchemaName] = newObj;
                    this.SubscribeToChildObject(SelfElevationRulesSchemaName, newObj as AomObjectBase);
                }
                return newObj;
            }
            // Replaces the SelfElevationRules child. Assigning null removes it, and a later read
            // supplies a newly manufactured one.
            set
            {
                if (value != null && value.IsOwned)
                {
                    throw new AomObjectAlreadyOwnedException();
                }
                
                object oldValue;
                bool internalValueIsNullProperty = false;
                m_objects.TryGetValue(SelfElevationRulesSchemaName, out oldValue);
                internalValueIsNullProperty = base.IsObjectNull(SelfElevationRulesSchemaName);
            
                PropertyArgs args = new PropertyArgs(this, SelfElevationRulesSchemaName, true, value, oldValue, internalValueIsNullProperty);
                base.OnChanging(this, args);

                if (oldValue != null)
                {
                    this.UnsubscribeFromChildObject(SelfElevationRulesSchemaName);
                }
                m_objects[SelfElevationRulesSchemaName] = value;
                if (value == null)
                {
                    m_objects.Remove(SelfElevationRulesSchemaName);
                }
            
                if (value != null)
                {
                    this.SubscribeToChildObject(SelfElevationRulesSchemaName, value as AomObjectBase);
                }

                ValroTro.Aom.Transactions.Manager transactionManager = base.TransactionManager;
                try
                {
                    if (transactionManager != null) transactionManager.BeginTransaction();
                    args.Type = ValroTro.Aom.Events.Action.PropertySet;
                    // OnChanged runs before OnPropertyChanged, so the richer change event with old
                    // and new values reaches its handlers first.
                    base.OnChanged(this, args);
                    base.OnPropertyChanged(SelfElevationRulesSchemaName);
                    if (transactionManager != null) transactionManager.Commit();
                }
                catch (Exception ex)
                {
                    if (ex is AomBusinessRuleViolationException)
                    {
                        // Business rule violations do not cause the transaction to rollback but the transaction is undone.
                        if (transactionManager != null) transactionManager.Undo();
                    }
                    else
                    {
                        if (transactionManager != null) transactionManager.Rollback();
                    }
                    throw ex;
                }
            }
        }

        /// <summary>
        /// URL redirection URLs
        /// </summary>
        /// <value>AM.URLRedirectionDictionary</value>
        [AomXmlObject, Browsable(false)]
        public URLRedirectionDictionary URLRedirectionURLs
        {
            // Returns the URL redirection dictionary, creating and subscribing one when
            // "URLRedirectionURLs" is absent.
            get
            {
                object internalValue;
                if (m_objects.TryGetValue(URLRedirectionURLsSchemaName, out internalValue))
                {
                    return (URLRedirectionDictionary) internalValue;
                }

                // Default has not been set so manufacture default object
                URLRedirectionDictionary newObj = URLRedirectionDictionary.ManufactureInstance();
                if (newObj != null)
                {
                    m_objects[URLRedirectionURLsSchemaName] = newObj;
                    this.SubscribeToChildObject(URLRedirectionURLsSchemaName, newObj as AomObjectBase);
                }
                return newObj;
            }
            // Replaces the URL redirection dictionary using the same sequence as every other
            // object-valued property on this class.
            set
            {
                if (value != null && value.IsOwned)
                {
                    throw new AomObjectAlreadyOwnedException();
                }
                
                object oldValue;
                bool internalValueIsNullProperty = false;
                m_objects.TryGetValue(URLRedirectionURLsSchemaName, out oldValue);
                internalValueIsNullProperty = base.IsObjectNull(URLRedirectionURLsSchemaName);
            
                PropertyArgs args = new PropertyArgs(this, URLRedirectionURLsSchemaName, true, value, oldValue, internalValueIsNullProperty);
                base.OnChanging(this, args);

                if (oldValue != null)
                {
                    this.UnsubscribeFromChildObject(URLRedirectionURLsSchemaName);
                }
                m_objects[URLRedirectionURLsSchemaName] = value;
                if (value == null)
                {
                    m_objects.Remove(URLRedirectionURLsSchemaName);
                }
            
                if (value != null)
                {
                    this.SubscribeToChildObject(URLRedirectionURLsSchemaName, value as AomObjectBase);
                }

                ValroTro.Aom.Transactions.Manager transactionManager = base.TransactionManager;
                try
                {
                    if (transactionManager != null) transactionManager.BeginTransaction();
                    args.Type = ValroTro.Aom.Events.Action.PropertySet;
                    base.OnChanged(this, args);
                    base.OnPropertyChanged(URLRedirectionURLsSchemaName);
                    if (transactionManager != null) transactionManager.Commit();
                }
                catch (Exception ex)
                {
                    if (ex is AomBusinessRuleViolationException)
                    {
                        // Business rule violations do not cause the transaction to rollback but the transaction is undone.
                        if (transactionManager != null) transactionManager.Undo();
                    }
                    else
                    {
                        if (transactionManager != null) transactionManager.Rollback();
                    }
                    // Rethrows after Undo or Rollback, so a failed assignment still surfaces to
                    // the caller.
                    throw ex;
                }
            }
        }
        #endregion

        /// <summary>
        /// A static copy of the schema class name, readable without an instance. It is a mutable
        /// field, and AomSchemaClassName does not read it.
        /// </summary>
        public static string AomStaticSchemaClassName = "AM.Rule";

        /// <summary>
        /// Returns the base Xml property, so formatting or concatenating a Rule produces its XML
        /// form rather than the type name.
        /// </summary>
        public override string ToString()
        {
            return this.Xml;
        }
    }
}
