/*
 * Holds a set of archiving options as an AOM object whose values live in the base class's
 * m_attributes and m_objects dictionaries, keyed by the schema-name constants declared below.
 * Outside code gets instances through ManufactureInstance, since the constructor is protected;
 * that factory can hand creation to a subclass named by two static fields and then calls Reset on
 * the result. Each attribute getter reads the stored value, falls back to the default recorded for
 * "AM.ArchivingSettings.<name>" in AMSchema.Definition.Static, and throws if neither exists. Each
 * setter checks numeric ranges, raises OnChanging, stores the value, then raises OnChanged and
 * OnPropertyChanged inside a transaction from TransactionManager when one is present, calling Undo
 * or Rollback and rethrowing on failure. The ArchiveFolders child collection is created on first
 * read and is subscribed to through SubscribeToChildObject whenever it is stored.
 */
using System;
using System.ComponentModel;
using System.Reflection;

using ValroTro.Aom;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Events;
using ValroTro.Aom.Transactions;


namespace Bravitor.AM
{
    #region ArchivingSettings
    /// <summary>
    /// Container class to define archiving settings. 
    /// </summary>
    [Serializable]
    [AomXmlClassAttribute(FullyQualifiedName = "AM.ArchivingSettings")]
    public class ArchivingSettings : AomObject
    {
        #region Class Members

        #region SubClass
        /// <summary>
        /// Assembly holding the sub class to manufacture instead of this class.
        /// </summary>
        public static Assembly SubClassAssembly;

        /// <summary>
        /// Name of the sub class to manufacture instead of this class.
        /// </summary>
        public static string SubClassName;
        #endregion SubClass

        #region ArchivingEnabled
        /// <summary>
        /// Defines the schema name and original value for attriubute ArchivingEnabled.
        /// </summary>
        public const string ArchivingEnabledSchemaName = "ArchivingEnabled";
        #endregion ArchivingEnabled

        #region NoAdminOwnedFiles
        /// <summary>
        /// Defines the schema name and original value for attriubute NoAdminOwnedFiles.
        /// </summary>
        public const string NoAdminOwnedFilesSchemaName = "NoAdminOwnedFiles";
        #endregion NoAdminOwnedFiles

        #region OverwriteExistingFiles
        /// <summary>
        /// Defines the schema name and original value for attriubute OverwriteExistingFiles.
        /// </summary>
        public const string OverwriteExistingFilesSchemaName = "OverwriteExistingFiles";
        #endregion OverwriteExistingFiles

        #region AnonymousEnabled
        /// <summary>
        /// Defines the schema name and original value for attriubute AnonymousEnabled.
        /// </summary>
        public const string AnonymousEnabledSchemaName = "AnonymousEnabled";
        #endregion AnonymousEnabled

        #region TotalLimit
        /// <summary>
        /// Defines the schema name and original value for attriubute TotalLimit.
        /// </summary>
        public const string TotalLimitSchemaName = "TotalLimit";
        #endregion TotalLimit

        #region UserLimit
        /// <summary>
        /// Defines the schema name and original value for attriubute UserLimit.
        /// </summary>
        public const string UserLimitSchemaName = "UserLimit";
        #endregion UserLimit

        #region ArchiveLessThanEnabled
        /// <summary>
        /// Defines the schema name and original value for attriubute ArchiveLessThanEnabled.
        /// </summary>
        public const string ArchiveLessThanEnabledSchemaName = "ArchiveLessThanEnabled";
        #endregion ArchiveLessThanEnabled

        #region ArchiveLessThanAmount
        /// <summary>
        /// Defines the schema name and original value for attriubute ArchiveLessThanAmount.
        /// </summary>
        public const string ArchiveLessThanAmountSchemaName = "ArchiveLessThanAmount";
        #endregion ArchiveLessThanAmount

        #region OverwriteOldest
        /// <summary>
        /// Defines the schema name and original value for attriubute OverwriteOldest.
        /// </summary>
        public const string OverwriteOldestSchemaName = "OverwriteOldest";
        #endregion OverwriteOldest

        #region ArchiveFolders
        /// <summary>
        /// Defines the schema name and original value for object ArchiveFolders.
        /// </summary>
        public const string ArchiveFoldersSchemaName = "ArchiveFolders";
        #endregion ArchiveFolders

        #endregion Class Members

        #region Constructor, Finaliser and Factories
        /// <summary>
        /// Parameterless protected constructor.
        /// </summary>
        protected ArchivingSettings()
        {
            
        }

        /// <summary>
        /// Creates and returns and instance of the object ArchivingSettings.
        /// </summary>
        /// <returns></returns>
        public static ArchivingSettings ManufactureInstance()
        {
            // Starts as null so that both branches, including a subclass factory that returns
            // something unusable, end at the single null check below.
            ArchivingSettings container = null;
            
            // Substitution happens only when both static fields are set and SubClassName is
            // non-empty; an assembly without a name, or a name without an assembly, falls through
            // to a plain ArchivingSettings. Because the fields are static, setting them changes
            // what every later call returns, not just calls from one caller.
            if ((SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0))
            {
                // Assembly.GetType looks the name up inside SubClassAssembly, so SubClassName has
                // to be the namespace-qualified name of a type defined there.
                Type type = SubClassAssembly.GetType(SubClassName);
                // Invokes a member named ManufactureInstance with no target object and no
                // arguments, so the subclass must offer a parameterless static factory of that
                // name. The 'as' cast turns any result that is not an ArchivingSettings, including
                // null, into null, which the check below then reports.
                container = type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as ArchivingSettings;
            }
            else
            {
                // The protected constructor is reachable here, so this branch yields a new
                // base-class instance on every call.
                container = new ArchivingSettings();
            }
            
            // Only the subclass branch can reach this throw, since a direct new never produces
            // null; the message names this class even when a subclass was requested.
            if (container == null)
                throw new AomApplicationException("ERROR: Failed to create an instance of class ArchivingSettings");
            
            // Reset runs on the result of both branches, so an object returned by a subclass
            // factory is reset again before the caller sees it.
            container.Reset();
            
            // Nothing in this method itself stores attribute values, so what each getter reports
            // right after creation depends on Reset and on the schema defaults.
            return (container);
        }
        #endregion Constructor, Finaliser and Factories

        #region Object Schema Methods
        /// <summary>
        /// Returns the assembly qualified name of the class ArchivingSettings.
        /// </summary>
        [Category("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            // Matches the FullyQualifiedName in the class attribute and the static
            // AomStaticSchemaClassName field; the per-attribute schema keys used in the getters
            // and setters are this string, a dot and the attribute name.
            get { return "AM.ArchivingSettings"; }
        }
        
        /// <summary>
        /// Returns the static schema definition associated with instances of the class ArchivingSettings.
        /// </summary>
        [Category("Aom Schema Definition")]
        public override Definition AomSchemaDefinition
        {
            // Every instance returns the same static AMSchema.Definition, which is also where the
            // getters and setters look up attribute defaults.
            get { return AMSchema.Definition; }
        }
        #endregion Object Schema Methods

        #region Attributes
        #region ArchivingEnabled
        /// <summary>
        /// Defines the 'ArchivingEnabled' attribute.
        /// </summary>
        [AomXmlAttribute]
        public bool ArchivingEnabled
        {
            // Reads in a fixed order: the value stored on this instance, then the schema default,
            // then an exception. Reading never stores anything, so a default read here is not
            // copied into m_attributes.
            get
            {
                // Filled by TryGetValue; stays null when the attribute has never been stored on
                // this instance.
                object returnValue = null;
                
                // A stored value wins over the schema default even when the two are equal.
                // Convert.ToBoolean accepts a bool as is and also a string such as "true" or
                // "False", so a value loaded as text still reads correctly.
                if (m_attributes.TryGetValue(ArchivingEnabledSchemaName, out returnValue) == true)
                {
                    return (Convert.ToBoolean(returnValue));
                }
                else
                {
                    AomAttribute attributeSchema = null;
                    
                    // The schema dictionary is keyed by the class-qualified name, not by the bare
                    // ArchivingEnabledSchemaName used for m_attributes, so both names must change
                    // together if the attribute is renamed.
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchivingSettings.ArchivingEnabled", out attributeSchema) == true)
                    {
                        // Convert.ToBoolean of a null default yields false, so a schema entry
                        // without a default reads as false instead of failing.
                        return (Convert.ToBoolean(attributeSchema.Default));
                    }
                    else
                    {
                        // A missing schema entry is fatal on read, whereas the setter below
                        // tolerates it and only reports a null old value.
                        throw new ApplicationException("ERROR: The attribute 'AM.ArchivingSettings.ArchivingEnabled' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                    }
                }
            }
            // Takes any boolean with no range check, so the only failures come from change
            // handlers or the transaction manager.
            set
            {
                // old and isDefault describe the value being replaced and reach listeners through
                // PropertyArgs.
                object old = null;
                bool isDefault = false;
                // When a value is already stored, TryGetValue leaves it in old and isDefault stays
                // false; only the never-set case consults the schema.
                if (m_attributes.TryGetValue(ArchivingSettings.ArchivingEnabledSchemaName, out old) == false)
                {
                    AomAttribute attributeSchema = null;
                    
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchivingSettings.ArchivingEnabled", out attributeSchema) == true)
                    {
                        // Converted the same way the getter converts it, so listeners receive as
                        // the old value what a read just before this set would have returned.
                        old = Convert.ToBoolean(attributeSchema.Default);
                        // Marks that the replaced value came from the schema rather than from an
                        // earlier set on this instance.
                        isDefault = true;
                    }
                    
                    // Otherwise do not assign it any value. Pass null to the old value.
                }
                
                // Built before anything changes, carrying the new value, the old value and the
                // isDefault flag; its Type is switched to Set only after OnChanging has run.
                PropertyArgs e = new PropertyArgs(this, ArchivingSettings.ArchivingEnabledSchemaName, true, value, old, isDefault);
                
                // Raised before the store, so a handler that throws here stops the set with
                // m_attributes untouched and no transaction begun.
                this.OnChanging(this, e);
                
                // The indexer adds or overwrites the key, so repeated sets keep one entry. The
                // store sits outside the try block, so OnChanged handlers already see the new
                // value, and nothing in this setter writes the old value back when the catch block
                // runs.
                m_attributes[ArchivingSettings.ArchivingEnabledSchemaName] = value;
                
                // Read once so the same manager, or null, is used for begin, commit and the
                // failure calls; with no manager the events still fire but no transaction step is
                // taken.
                Manager transaction = this.TransactionManager;
                
                try
                {
                    if (transaction != null)
                    {
                        // Begun after the value is stored but before OnChanged, so the transaction
                        // spans the change notifications and whatever their handlers do.
                        transaction.BeginTransaction();
                    }
                    
                    // Moves the same arguments object from its constructor state to the Set action
                    // before OnChanged receives it.
                    e.Type = ValroTro.Aom.Events.Action.Set;
                    this.OnChanged(this, e);
                    
                    // Raised after OnChanged, so an observer that refreshes from the getter reads
                    // the new value; it is skipped entirely if OnChanged throws.
                    this.OnPropertyChanged(ArchivingSettings.ArchivingEnabledSchemaName);
                    
                    if (transaction != null)
                    {
                        // Commit is reached only when both notifications return normally.
                        transaction.Commit();
                    }
                }
                catch (Exception exception)
                {
                    // Business-rule violations lead to Undo and every other exception to Rollback;
                    // with no manager both branches do nothing before the rethrow.
                    if (exception is AomBusinessRuleViolationException)
                    {
                        if (transaction != null)
                        {
                            transaction.Undo();
                        }
                    }
                    else
                    {
                        if (transaction != null)
                        {
                            transaction.Rollback();
                        }
                    }
                    
                    // Rethrown so the caller still sees the failure once the transaction has been
                    // dealt with.
                    throw exception;
                }
            }
        }
        #endregion ArchivingEnabled
        
        #region NoAdminOwnedFiles
        /// <summary>
        /// Defines the 'NoAdminOwnedFiles' attribute.
        /// </summary>
        [AomXmlAttribute]
        public bool NoAdminOwnedFiles
        {
            // Follows the same read order as ArchivingEnabled. A stored integer also converts: 0
            // reads as false and any other number, such as 1 or -1, reads as true.
            get
            {
                object returnValue = null;
                
                if (m_attributes.TryGetValue(NoAdminOwnedFilesSchemaName, out returnValue) == true)
                {
                    return (Convert.ToBoolean(returnValue));
                }
                else
                {
                    AomAttribute attributeSchema = null;
                    
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchivingSettings.NoAdminOwnedFiles", out attributeSchema) == true)
                    {
                        // Read on every access while nothing is stored, so a change to the static
                        // schema default shows up here until a value is set.
                        return (Convert.ToBoolean(attributeSchema.Default));
                    }
                    else
                    {
                        throw new ApplicationException("ERROR: The attribute 'AM.ArchivingSettings.NoAdminOwnedFiles' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                    }
                }
            }
            // Accepts either boolean unchecked; the set proceeds even when the new value equals
            // the current one.
            set
            {
                object old = null;
                bool isDefault = false;
                // Takes the stored value as old when present, so a value set earlier is reported
                // with isDefault false even if it matches the schema default.
                if (m_attributes.TryGetValue(ArchivingSettings.NoAdminOwnedFilesSchemaName, out old) == false)
                {
                    AomAttribute attributeSchema = null;
                    
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchivingSettings.NoAdminOwnedFiles", out attributeSchema) == true)
                    {
                        old = Convert.ToBoolean(attributeSchema.Default);
                        isDefault = true;
                    }
                    
                    // Otherwise do not assign it any value. Pass null to the old value.
                }
                
                PropertyArgs e = new PropertyArgs(this, ArchivingSettings.NoAdminOwnedFilesSchemaName, true, value, old, isDefault);
                
                // Listeners see the old and new values here before the dictionary changes, which
                // is the last point where the previous value is still readable through the getter.
                this.OnChanging(this, e);
                
                // From this point a read returns the new value, even while OnChanged handlers
                // below are still running.
                m_attributes[ArchivingSettings.NoAdminOwnedFilesSchemaName] = value;
                
                Manager transaction = this.TransactionManager;
                
                try
                {
                    if (transaction != null)
                    {
                        transaction.BeginTransaction();
                    }
                    
                    e.Type = ValroTro.Aom.Events.Action.Set;
                    this.OnChanged(this, e);
                    
                    // The name passed is the bare schema name, the same string used as the
                    // dictionary key, not the class-qualified schema key.
                    this.OnPropertyChanged(ArchivingSettings.NoAdminOwnedFilesSchemaName);
                    
                    if (transaction != null)
                    {
                        transaction.Commit();
                    }
                }
                catch (Exception exception)
                {
                    if (exception is AomBusinessRuleViolationException)
                    {
                        if (transaction != null)
                        {
                            // Called only when a manager exists and a handler raised
                            // AomBusinessRuleViolationException.
                            transaction.Undo();
                        }
                    }
                    else
                    {
                        if (transaction != null)
                        {
                            transaction.Rollback();
                        }
                    }
                    
                    throw exception;
                }
            }
        }
        #endregion NoAdminOwnedFiles
        
        #region OverwriteExistingFiles
        /// <summary>
        /// Defines the 'OverwriteExistingFiles' attribute.
        /// </summary>
        [AomXmlAttribute]
        public bool OverwriteExistingFiles
        {
            // If the stored object is a string such as "yes", Convert.ToBoolean throws
            // FormatException instead of falling back to the default; the fallback applies only
            // when the key is absent.
            get
            {
                object returnValue = null;
                
                if (m_attributes.TryGetValue(OverwriteExistingFilesSchemaName, out returnValue) == true)
                {
                    return (Convert.ToBoolean(returnValue));
                }
                else
                {
                    AomAttribute attributeSchema = null;
                    
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchivingSettings.OverwriteExistingFiles", out attributeSchema) == true)
                    {
                        // The default is converted on each read rather than cached, so the schema
                        // entry stays the single source of this value until a set stores one.
                        return (Convert.ToBoolean(attributeSchema.Default));
                    }
                    else
                    {
                        throw new ApplicationException("ERROR: The attribute 'AM.ArchivingSettings.OverwriteExistingFiles' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                    }
                }
            }
            // Unlike the getter, this setter still works when the schema has no entry for the
            // attribute.
            set
            {
                object old = null;
                bool isDefault = false;
                if (m_attributes.TryGetValue(ArchivingSettings.OverwriteExistingFilesSchemaName, out old) == false)
                {
                    AomAttribute attributeSchema = null;
                    
                    // If this lookup fails, old stays null and isDefault false, yet the set goes
                    // ahead; afterwards reads succeed from the stored value even though a read
                    // before the set would have thrown.
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchivingSettings.OverwriteExistingFiles", out attributeSchema) == true)
                    {
                        old = Convert.ToBoolean(attributeSchema.Default);
                        isDefault = true;
                    }
                    
                    // Otherwise do not assign it any value. Pass null to the old value.
                }
                
                PropertyArgs e = new PropertyArgs(this, ArchivingSettings.OverwriteExistingFilesSchemaName, true, value, old, isDefault);
                
                this.OnChanging(this, e);
                
                m_attributes[ArchivingSettings.OverwriteExistingFilesSchemaName] = value;
                
                Manager transaction = this.TransactionManager;
                
                try
                {
                    if (transaction != null)
                    {
                        // Begun only after OnChanging has already accepted the change, so a veto
                        // in OnChanging never touches the transaction manager.
                        transaction.BeginTransaction();
                    }
                    
                    e.Type = ValroTro.Aom.Events.Action.Set;
                    this.OnChanged(this, e);
                    
                    this.OnPropertyChanged(ArchivingSettings.OverwriteExistingFilesSchemaName);
                    
                    if (transaction != null)
                    {
                        transaction.Commit();
                    }
                }
                catch (Exception exception)
                {
                    if (exception is AomBusinessRuleViolationException)
                    {
                        if (transaction != null)
                        {
                            transaction.Undo();
                        }
                    }
                    else
                    {
                        if (transaction != null)
                        {
                            transaction.Rollback();
                        }
                    }
                    
                    throw exception;
                }
            }
        }
        #endregion OverwriteExistingFiles
        
        #region AnonymousEnabled
        /// <summary>
        /// Defines the 'AnonymousEnabled' attribute.
        /// </summary>
        [AomXmlAttribute]
        public bool AnonymousEnabled
        {
            // Stored values of other types go through Convert.ToBoolean as well: a stored double
            // 0.0 reads as false and 2.5 as true.
            get
            {
                object returnValue = null;
                
                if (m_attributes.TryGetValue(AnonymousEnabledSchemaName, out returnValue) == true)
                {
                    return (Convert.ToBoolean(returnValue));
                }
                else
                {
                    AomAttribute attributeSchema = null;
                    
                    // Looked up under "AM.ArchivingSettings.AnonymousEnabled"; the bare
                    // AnonymousEnabledSchemaName is only the dictionary and event key.
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchivingSettings.AnonymousEnabled", out attributeSchema) == true)
                    {
                        return (Convert.ToBoolean(attributeSchema.Default));
                    }
                    else
                    {
                        throw new ApplicationException("ERROR: The attribute 'AM.ArchivingSettings.AnonymousEnabled' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                    }
                }
            }
            // No comparison with the current value is made, so setting true over true still raises
            // OnChanging, OnChanged and OnPropertyChanged and begins a transaction.
            set
            {
                object old = null;
                bool isDefault = false;
                if (m_attributes.TryGetValue(ArchivingSettings.AnonymousEnabledSchemaName, out old) == false)
                {
                    AomAttribute attributeSchema = null;
                    
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchivingSettings.AnonymousEnabled", out attributeSchema) == true)
                    {
                        old = Convert.ToBoolean(attributeSchema.Default);
                        isDefault = true;
                    }
                    
                    // Otherwise do not assign it any value. Pass null to the old value.
                }
                
                PropertyArgs e = new PropertyArgs(this, ArchivingSettings.AnonymousEnabledSchemaName, true, value, old, isDefault);
                
                this.OnChanging(this, e);
                
                // Boxed as a bool, so later reads take the bool path of Convert.ToBoolean with no
                // parsing.
                m_attributes[ArchivingSettings.AnonymousEnabledSchemaName] = value;
                
                Manager transaction = this.TransactionManager;
                
                try
                {
                    if (transaction != null)
                    {
                        transaction.BeginTransaction();
                    }
                    
                    e.Type = ValroTro.Aom.Events.Action.Set;
                    this.OnChanged(this, e);
                    
                    this.OnPropertyChanged(ArchivingSettings.AnonymousEnabledSchemaName);
                    
                    if (transaction != null)
                    {
                        // Commits only the work begun by this setter's BeginTransaction call, and
                        // only when no handler threw.
                        transaction.Commit();
                    }
                }
                catch (Exception exception)
                {
                    if (exception is AomBusinessRuleViolationException)
                    {
                        if (transaction != null)
                        {
                            transaction.Undo();
                        }
                    }
                    else
                    {
                        if (transaction != null)
                        {
                            transaction.Rollback();
                        }
                    }
                    
                    throw exception;
                }
            }
        }
        #endregion AnonymousEnabled
        
        #region TotalLimit
        /// <summary>
        /// Defines the 'TotalLimit' attribute.
        /// </summary>
        [AomXmlAttribute]
        public int TotalLimit
        {
            // Convert.ToInt32 returns a stored int as is and converts other numeric types or
            // numeric strings; a stored long above Int32.MaxValue throws OverflowException, and a
            // stored double is rounded to even, so 2.5 gives 2 and 3.5 gives 4.
            get
            {
                object returnValue = null;
                
                if (m_attributes.TryGetValue(TotalLimitSchemaName, out returnValue) == true)
                {
                    return (Convert.ToInt32(returnValue));
                }
                else
                {
                    AomAttribute attributeSchema = null;
                    
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchivingSettings.TotalLimit", out attributeSchema) == true)
                    {
                        // A null default converts to 0.
                        return (Convert.ToInt32(attributeSchema.Default));
                    }
                    else
                    {
                        throw new ApplicationException("ERROR: The attribute 'AM.ArchivingSettings.TotalLimit' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                    }
                }
            }
            // Rejects out-of-range values first, before any old value is read or any event is
            // raised.
            set
            {
                // Zero is allowed and only negatives are rejected: -1 throws, while 0 and 5 are
                // stored. A rejected value raises no events and leaves the stored value as it was.
                if (value < 0)
                {
                    // Built from this object, the attribute name and the rejected value, so a
                    // handler of the exception can tell which limit failed and by how much.
                    AomMinValueOutOfRangeException exception = new AomMinValueOutOfRangeException(this, ArchivingSettings.TotalLimitSchemaName, value);
                    throw exception;
                }
                
                object old = null;
                bool isDefault = false;
                if (m_attributes.TryGetValue(ArchivingSettings.TotalLimitSchemaName, out old) == false)
                {
                    AomAttribute attributeSchema = null;
                    
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchivingSettings.TotalLimit", out attributeSchema) == true)
                    {
                        // The minimum check applies only to the incoming value, not to the schema
                        // default read here as the old value.
                        old = Convert.ToInt32(attributeSchema.Default);
                        isDefault = true;
                    }
                    
                    // Otherwise do not assign it any value. Pass null to the old value.
                }
                
                PropertyArgs e = new PropertyArgs(this, ArchivingSettings.TotalLimitSchemaName, true, value, old, isDefault);
                
                this.OnChanging(this, e);
                
                // Boxed as an int, so the getter's Convert.ToInt32 returns it unchanged.
                m_attributes[ArchivingSettings.TotalLimitSchemaName] = value;
                
                Manager transaction = this.TransactionManager;
                
                try
                {
                    if (transaction != null)
                    {
                        transaction.BeginTransaction();
                    }
                    
                    e.Type = ValroTro.Aom.Events.Action.Set;
                    this.OnChanged(this, e);
                    
                    this.OnPropertyChanged(ArchivingSettings.TotalLimitSchemaName);
                    
                    if (transaction != null)
                    {
                        transaction.Commit();
                    }
                }
                catch (Exception exception)
                {
                    if (exception is AomBusinessRuleViolationException)
                    {
                        if (transaction != null)
                        {
                            transaction.Undo();
                        }
                    }
                    else
                    {
                        if (transaction != null)
                        {
                            transaction.Rollback();
                        }
                    }
                    
                    throw exception;
                }
            }
        }
        #endregion TotalLimit
        
        #region UserLimit
        /// <summary>
        /// Defines the 'UserLimit' attribute.
        /// </summary>
        [AomXmlAttribute]
        public int UserLimit
        {
            // Checked independently of TotalLimit; no code here compares the two limits with each
            // other.
            get
            {
                object returnValue = null;
                
                if (m_attributes.TryGetValue(UserLimitSchemaName, out returnValue) == true)
                {
                    return (Convert.ToInt32(returnValue));
                }
                else
                {
                    AomAttribute attributeSchema = null;
                    
                    // Falls back to the schema default only while this instance has no stored
                    // UserLimit.
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchivingSettings.UserLimit", out attributeSchema) == true)
                    {
                        return (Convert.ToInt32(attributeSchema.Default));
                    }
                    else
                    {
                        throw new ApplicationException("ERROR: The attribute 'AM.ArchivingSettings.UserLimit' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                    }
                }
            }
            set
            {
                // Same lower bound of zero as TotalLimit: 0 is stored, while -3 throws before
                // OnChanging and leaves everything unchanged.
                if (value < 0)
                {
                    AomMinValueOutOfRangeException exception = new AomMinValueOutOfRangeException(this, ArchivingSettings.UserLimitSchemaName, value);
                    throw exception;
                }
                
                object old = null;
                bool isDefault = false;
                if (m_attributes.TryGetValue(ArchivingSettings.UserLimitSchemaName, out old) == false)
                {
                    AomAttribute attributeSchema = null;
                    
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchivingSettings.UserLimit", out attributeSchema) == true)
                    {
                        old = Convert.ToInt32(attributeSchema.Default);
                        isDefault = true;
                    }
                    
                    // Otherwise do not assign it any value. Pass null to the old value.
                }
                
                // Carries the already-validated value, so listeners never receive a negative new
                // value from this setter.
                PropertyArgs e = new PropertyArgs(this, ArchivingSettings.UserLimitSchemaName, true, value, old, isDefault);
                
                this.OnChanging(this, e);
                
                m_attributes[ArchivingSettings.UserLimitSchemaName] = value;
                
                Manager transaction = this.TransactionManager;
                
                try
                {
                    if (transaction != null)
                    {
                        transaction.BeginTransaction();
                    }
                    
                    e.Type = ValroTro.Aom.Events.Action.Set;
                    this.OnChanged(this, e);
                    
                    this.OnPropertyChanged(ArchivingSettings.UserLimitSchemaName);
                    
                    if (transaction != null)
                    {
                        transaction.Commit();
                    }
                }
                catch (Exception exception)
                {
                    if (exception is AomBusinessRuleViolationException)
                    {
                        if (transaction != null)
                        {
                            transaction.Undo();
                        }
                    }
                    else
                    {
                        if (transaction != null)
                        {
                            transaction.Rollback();
                        }
                    }
                    
                    // Also rethrows range-independent failures from handlers; the minimum check
                    // above throws before this try block is entered.
                    throw exception;
                }
            }
        }
        #endregion UserLimit
        
        #region ArchiveLessThanEnabled
        /// <summary>
        /// Defines the 'ArchiveLessThanEnabled' attribute.
        /// </summary>
        [AomXmlAttribute]
        public bool ArchiveLessThanEnabled
        {
            // Read independently of ArchiveLessThanAmount; nothing in this class ties the two
            // together, so the amount keeps its stored value while this flag is false.
            get
            {
                object returnValue = null;
                
                if (m_attributes.TryGetValue(ArchiveLessThanEnabledSchemaName, out returnValue) == true)
                {
                    return (Convert.ToBoolean(returnValue));
                }
                else
                {
                    AomAttribute attributeSchema = null;
                    
                    // Like the other getters, a missing entry for this key throws rather than
                    // returning false.
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchivingSettings.ArchiveLessThanEnabled", out attributeSchema) == true)
                    {
                        return (Convert.ToBoolean(attributeSchema.Default));
                    }
                    else
                    {
                        throw new ApplicationException("ERROR: The attribute 'AM.ArchivingSettings.ArchiveLessThanEnabled' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                    }
                }
            }
            // Setting this flag does not touch or validate ArchiveLessThanAmount.
            set
            {
                object old = null;
                bool isDefault = false;
                if (m_attributes.TryGetValue(ArchivingSettings.ArchiveLessThanEnabledSchemaName, out old) == false)
                {
                    AomAttribute attributeSchema = null;
                    
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchivingSettings.ArchiveLessThanEnabled", out attributeSchema) == true)
                    {
                        old = Convert.ToBoolean(attributeSchema.Default);
                        isDefault = true;
                    }
                    
                    // Otherwise do not assign it any value. Pass null to the old value.
                }
                
                PropertyArgs e = new PropertyArgs(this, ArchivingSettings.ArchiveLessThanEnabledSchemaName, true, value, old, isDefault);
                
                this.OnChanging(this, e);
                
                // Written before the transaction begins, so the new flag is visible to any handler
                // that also reads ArchiveLessThanAmount during OnChanged.
                m_attributes[ArchivingSettings.ArchiveLessThanEnabledSchemaName] = value;
                
                Manager transaction = this.TransactionManager;
                
                try
                {
                    if (transaction != null)
                    {
                        transaction.BeginTransaction();
                    }
                    
                    e.Type = ValroTro.Aom.Events.Action.Set;
                    this.OnChanged(this, e);
                    
                    this.OnPropertyChanged(ArchivingSettings.ArchiveLessThanEnabledSchemaName);
                    
                    if (transaction != null)
                    {
                        transaction.Commit();
                    }
                }
                catch (Exception exception)
                {
                    if (exception is AomBusinessRuleViolationException)
                    {
                        if (transaction != null)
                        {
                            transaction.Undo();
                        }
                    }
                    else
                    {
                        if (transaction != null)
                        {
                            transaction.Rollback();
                        }
                    }
                    
                    throw exception;
                }
            }
        }
        #endregion ArchiveLessThanEnabled
        
        #region ArchiveLessThanAmount
        /// <summary>
        /// Defines the 'ArchiveLessThanAmount' attribute.
        /// </summary>
        [AomXmlAttribute]
        public int ArchiveLessThanAmount
        {
            // The getter does not apply the minimum of 1, so a stored or default value of 0 is
            // returned as is.
            get
            {
                object returnValue = null;
                
                if (m_attributes.TryGetValue(ArchiveLessThanAmountSchemaName, out returnValue) == true)
                {
                    return (Convert.ToInt32(returnValue));
                }
                else
                {
                    AomAttribute attributeSchema = null;
                    
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchivingSettings.ArchiveLessThanAmount", out attributeSchema) == true)
                    {
                        // A null default converts to 0 here, which is below the minimum the setter
                        // enforces.
                        return (Convert.ToInt32(attributeSchema.Default));
                    }
                    else
                    {
                        throw new ApplicationException("ERROR: The attribute 'AM.ArchivingSettings.ArchiveLessThanAmount' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                    }
                }
            }
            set
            {
                // The minimum here is 1, unlike the two limits: 0 throws
                // AomMinValueOutOfRangeException and 1 is the smallest value accepted.
                if (value < 1)
                {
                    AomMinValueOutOfRangeException exception = new AomMinValueOutOfRangeException(this, ArchivingSettings.ArchiveLessThanAmountSchemaName, value);
                    throw exception;
                }
                
                object old = null;
                bool isDefault = false;
                if (m_attributes.TryGetValue(ArchivingSettings.ArchiveLessThanAmountSchemaName, out old) == false)
                {
                    AomAttribute attributeSchema = null;
                    
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchivingSettings.ArchiveLessThanAmount", out attributeSchema) == true)
                    {
                        // The default is reported as the old value without the minimum check, for
                        // the same reason as in the getter.
                        old = Convert.ToInt32(attributeSchema.Default);
                        isDefault = true;
                    }
                    
                    // Otherwise do not assign it any value. Pass null to the old value.
                }
                
                PropertyArgs e = new PropertyArgs(this, ArchivingSettings.ArchiveLessThanAmountSchemaName, true, value, old, isDefault);
                
                this.OnChanging(this, e);
                
                m_attributes[ArchivingSettings.ArchiveLessThanAmountSchemaName] = value;
                
                Manager transaction = this.TransactionManager;
                
                try
                {
                    if (transaction != null)
                    {
                        transaction.BeginTransaction();
                    }
                    
                    e.Type = ValroTro.Aom.Events.Action.Set;
                    this.OnChanged(this, e);
                    
                    // Fires only after OnChanged has returned, with the same bare attribute name
                    // used as the dictionary key.
                    this.OnPropertyChanged(ArchivingSettings.ArchiveLessThanAmountSchemaName);
                    
                    if (transaction != null)
                    {
                        transaction.Commit();
                    }
                }
                catch (Exception exception)
                {
                    if (exception is AomBusinessRuleViolationException)
                    {
                        if (transaction != null)
                        {
                            transaction.Undo();
                        }
                    }
                    else
                    {
                        if (transaction != null)
                        {
                            transaction.Rollback();
                        }
                    }
                    
                    throw exception;
                }
            }
        }
        #endregion ArchiveLessThanAmount
        
        #region OverwriteOldest
        /// <summary>
        /// Defines the 'OverwriteOldest' attribute.
        /// </summary>
        [AomXmlAttribute]
        public bool OverwriteOldest
        {
            // A missing stored value and a missing schema entry lead to different outcomes: the
            // first returns the default, the second throws.
            get
            {
                object returnValue = null;
                
                if (m_attributes.TryGetValue(OverwriteOldestSchemaName, out returnValue) == true)
                {
                    return (Convert.ToBoolean(returnValue));
                }
                else
                {
                    AomAttribute attributeSchema = null;
                    
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchivingSettings.OverwriteOldest", out attributeSchema) == true)
                    {
                        return (Convert.ToBoolean(attributeSchema.Default));
                    }
                    else
                    {
                        throw new ApplicationException("ERROR: The attribute 'AM.ArchivingSettings.OverwriteOldest' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                    }
                }
            }
            // Takes any boolean with no validation; failures can come only from handlers or the
            // transaction manager.
            set
            {
                object old = null;
                bool isDefault = false;
                if (m_attributes.TryGetValue(ArchivingSettings.OverwriteOldestSchemaName, out old) == false)
                {
                    AomAttribute attributeSchema = null;
                    
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchivingSettings.OverwriteOldest", out attributeSchema) == true)
                    {
                        old = Convert.ToBoolean(attributeSchema.Default);
                        isDefault = true;
                    }
                    
                    // Otherwise do not assign it any value. Pass null to the old value.
                }
                
                PropertyArgs e = new PropertyArgs(this, ArchivingSettings.OverwriteOldestSchemaName, true, value, old, isDefault);
                
                this.OnChanging(this, e);
                
                // Overwrites any previous entry, so the dictionary never holds two values for this
                // attribute.
                m_attributes[ArchivingSettings.OverwriteOldestSchemaName] = value;
                
                Manager transaction = this.TransactionManager;
                
                try
                {
                    if (transaction != null)
                    {
                        transaction.BeginTransaction();
                    }
                    
                    e.Type = ValroTro.Aom.Events.Action.Set;
                    // Handlers receive arguments whose Type is Set and whose old value came either
                    // from the dictionary or from the schema default.
                    this.OnChanged(this, e);
                    
                    this.OnPropertyChanged(ArchivingSettings.OverwriteOldestSchemaName);
                    
                    if (transaction != null)
                    {
                        transaction.Commit();
                    }
                }
                catch (Exception exception)
                {
                    if (exception is AomBusinessRuleViolationException)
                    {
                        if (transaction != null)
                        {
                            // Undo is chosen over Rollback only for
                            // AomBusinessRuleViolationException; any other exception goes to the
                            // Rollback branch.
                            transaction.Undo();
                        }
                    }
                    else
                    {
                        if (transaction != null)
                        {
                            transaction.Rollback();
                        }
                    }
                    
                    throw exception;
                }
            }
        }
        #endregion OverwriteOldest
        #endregion Attributes

        #region Children
        #region ArchiveFolders
        /// <summary>
        /// Defines the 'ArchiveFolders' child object.
        /// </summary>
        [AomXmlObjectAttribute]
        [Browsable(false)]
        public ArchiveFolderCollection ArchiveFolders
        {
            // Unlike the attribute getters, this one never consults the schema; a missing child is
            // created on first read instead.
            get
            {
                object returnValue = null;
                
                if (m_objects.TryGetValue(ArchiveFoldersSchemaName, out returnValue) == true)
                {
                    // A direct cast, so anything other than an ArchiveFolderCollection stored
                    // under this key throws InvalidCastException.
                    return (ArchiveFolderCollection)returnValue;
                }
                else
                {
                    // Reading the property therefore changes the object: after the first
                    // successful get, the key is present in m_objects.
                    ArchiveFolderCollection container = ArchiveFolderCollection.ManufactureInstance();
                    
                    // If the factory returns null, nothing is stored and null is returned, so the
                    // next read tries to create a collection again.
                    if (container != null)
                    {
                        m_objects[ArchivingSettings.ArchiveFoldersSchemaName] = container;
                        // Subscribing right after storing attaches a lazily created child the same
                        // way the setter attaches an assigned one. No OnChanging, OnChanged or
                        // OnPropertyChanged is raised for this creation.
                        this.SubscribeToChildObject(ArchivingSettings.ArchiveFoldersSchemaName, container);
                    }
                    
                    return (container);
                }
            }
            set
            {
                // A collection already owned elsewhere is rejected before any state changes or
                // events; null skips this check and is allowed.
                if (value != null && value.IsOwned == true)
                {
                    throw new AomObjectAlreadyOwnedException();
                }
                
                object old = null;
                bool isDefault = false;
                // The return value is ignored; old stays null when no child is stored.
                m_objects.TryGetValue(ArchivingSettings.ArchiveFoldersSchemaName, out old);
                // Computed by IsObjectNull for this name before anything changes, rather than from
                // the schema as in the attribute setters.
                isDefault = this.IsObjectNull(ArchivingSettings.ArchiveFoldersSchemaName);
                
                PropertyArgs e = new PropertyArgs(this, ArchivingSettings.ArchiveFoldersSchemaName, true, value, old, isDefault);
                
                // Raised before the subscription swap, so a throwing handler leaves the current
                // child stored and subscribed.
                this.OnChanging(this, e);
                
                // Only an existing child is unsubscribed, so the first assignment has nothing to
                // detach.
                if (old != null)
                {
                    this.UnsubscribeFromChildObject(ArchivingSettings.ArchiveFoldersSchemaName);
                }
                
                // Storing and then removing for null leaves the key absent rather than holding
                // null.
                m_objects[ArchivingSettings.ArchiveFoldersSchemaName] = value;
                
                if (value == null)
                {
                    // With the key gone, the next get takes the lazy path and returns a newly
                    // manufactured collection instead of null.
                    m_objects.Remove(ArchivingSettings.ArchiveFoldersSchemaName);
                }
                
                if (value != null)
                {
                    // The new child is subscribed before the transaction begins, so OnChanged
                    // handlers already see it attached.
                    this.SubscribeToChildObject(ArchivingSettings.ArchiveFoldersSchemaName, value);
                }
                
                Manager transaction = this.TransactionManager;
                
                try
                {
                    if (transaction != null)
                    {
                        transaction.BeginTransaction();
                    }
                    
                    e.Type = ValroTro.Aom.Events.Action.Set;
                    this.OnChanged(this, e);
                    
                    this.OnPropertyChanged(ArchivingSettings.ArchiveFoldersSchemaName);
                    
                    if (transaction != null)
                    {
                        transaction.Commit();
                    }
                }
                catch (Exception exception)
                {
                    // Failure handling matches the attribute setters; the child swap and
                    // subscription changes made above are not reversed by this method itself.
                    if (exception is AomBusinessRuleViolationException)
                    {
                        if (transaction != null)
                        {
                            transaction.Undo();
                        }
                    }
                    else
                    {
                        if (transaction != null)
                        {
                            transaction.Rollback();
                        }
                    }
                    
                    throw exception;
                }
            }
        }
        #endregion ArchiveFolders
        #endregion Children

        #region Miscellaneous
        /// <summary>
        /// Returns the xml representation of the object.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Returns the base class's Xml, so string formatting and debugger views show the
            // serialized object rather than the type name.
            return base.Xml;
        }
        #endregion Miscellaneous
        
        #region Schema Definition Identifier
        /// <summary>
        /// Holds the same schema class name that AomSchemaClassName returns and can be read without
        /// an instance. Since it is neither const nor readonly, an assignment to it changes only
        /// this field, not the property or the class attribute.
        /// </summary>
        public static string AomStaticSchemaClassName = "AM.ArchivingSettings";
        #endregion Schema Definition Identifier
    }
    #endregion ArchivingSettings
}
