/*
 * Defines a schema-bound rule object whose simple attribute, enum and child-object values live in
 * per-instance maps keyed by schema names; an unset attribute or enum reads back as its default
 * from the static AMSchema definition. Instances come from ManufactureInstance, which either
 * builds a plain Rule or, when the static subclass fields name a type, calls that type's own
 * factory by reflection, and then calls Reset on the result. Each setter builds a PropertyArgs
 * with new and old values, raises OnChanging, and stores the value. It then raises OnChanged and
 * OnPropertyChanged inside an optional transaction, which is committed, undone or rolled back.
 * Child objects are created lazily on first read and subscribed as children of the rule.
 */
using System;
using System.Reflection;
using System.Xml;
using System.Xml.Schema;
using System.Runtime.Serialization.Formatters;
using System.ComponentModel;
using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;
namespace Bravitor.AM
{
/// <summary>
/// Rule keeps no values in fields of its own. Attributes, enums and child objects go into the maps
/// m_attributes, m_enums and m_objects, which it inherits from AomObject. These maps are keyed by
/// the short schema-name constants declared here, such as "Name". The static schema tables are
/// looked up with the qualified "AM.Rule." form of the same names.
/// </summary>
[Serializable()]
[ValroTro.Aom.Serialization.Attributes.AomXmlClass(FullyQualifiedName="AM.Rule")]
public class Rule : ValroTro.Aom.Generic.AomObject
{

    /// <summary>
    /// Sub class assembly information for class 'AM.Rule'. Sub-classes of this class should set this field to provide AOM with the type information if the sub-classes are to be manufactured by AOM automatically, following object model lookups etc.
    /// </summary>
    public static System.Reflection.Assembly SubClassAssembly;

    /// <summary>
    /// Sub class name for class 'AM.Rule'. Sub-classes of this class should set this field to provide AOM with the type information if the sub-classes are to be manufactured by AOM automatically, following object model lookups etc.
    /// </summary>
    public static string SubClassName;

    /// <summary>
    /// Schema class name 'Rule'. Used when looking up schema objects within a schema definiton.
    /// </summary>
    public static new string AomStaticSchemaClassName = "AM.Rule";

    #region Attribute Names

    /// <summary>
    /// Schema defined attribute name 'Name' for class 'AM.Rule'.
    /// </summary>
    public const string NameSchemaName = "Name";

    #endregion

    #region Enum Names

    /// <summary>
    /// Schema defined enum name 'SecurityLevel' for class 'AM.Rule'.
    /// </summary>
    public const string SecurityLevelSchemaName = "SecurityLevel";
    #endregion

    #region Object Names

    /// <summary>
    /// Schema defined object name 'AccessibleFiles' for class 'AM.Rule'.
    /// </summary>
    public const string AccessibleFilesSchemaName = "AccessibleFiles";

    /// <summary>
    /// Schema defined object name 'AccessibleFolders' for class 'AM.Rule'.
    /// </summary>
    public const string AccessibleFoldersSchemaName = "AccessibleFolders";

    /// <summary>
    /// Schema defined object name 'AccessibleDrives' for class 'AM.Rule'.
    /// </summary>
    public const string AccessibleDrivesSchemaName = "AccessibleDrives";

    /// <summary>
    /// Schema defined object name 'AccessibleSignatures' for class 'AM.Rule'.
    /// </summary>
    public const string AccessibleSignaturesSchemaName = "AccessibleSignatures";

    /// <summary>
    /// Schema defined object name 'AccessibleNetworkConnections' for class 'AM.Rule'.
    /// </summary>
    public const string AccessibleNetworkConnectionsSchemaName = "AccessibleNetworkConnections";

    /// <summary>
    /// Schema defined object name 'AccessibleApplicationGroups' for class 'AM.Rule'.
    /// </summary>
    public const string AccessibleApplicationGroupsSchemaName = "AccessibleApplicationGroups";

    /// <summary>
    /// Schema defined object name 'AccessibleWindowsStoreApps' for class 'AM.Rule'.
    /// </summary>
    public const string AccessibleWindowsStoreAppsSchemaName = "AccessibleWindowsStoreApps";

    /// <summary>
    /// Schema defined object name 'ProhibitedFiles' for class 'AM.Rule'.
    /// </summary>
    public const string ProhibitedFilesSchemaName = "ProhibitedFiles";

    /// <summary>
    /// Schema defined object name 'ProhibitedFolders' for class 'AM.Rule'.
    /// </summary>
    public const string ProhibitedFoldersSchemaName = "ProhibitedFolders";

    /// <summary>
    /// Schema defined object name 'ProhibitedDrives' for class 'AM.Rule'.
    /// </summary>
    public const string ProhibitedDrivesSchemaName = "ProhibitedDrives";

    /// <summary>
    /// Schema defined object name 'ProhibitedSignatures' for class 'AM.Rule'.
    /// </summary>
    public const string ProhibitedSignaturesSchemaName = "ProhibitedSignatures";

    /// <summary>
    /// Schema defined object name 'ProhibitedNetworkConnections' for class 'AM.Rule'.
    /// </summary>
    public const string ProhibitedNetworkConnectionsSchemaName = "ProhibitedNetworkConnections";

    /// <summary>
    /// Schema defined object name 'ProhibitedApplicationGroups' for class 'AM.Rule'.
    /// </summary>
    public const string ProhibitedApplicationGroupsSchemaName = "ProhibitedApplicationGroups";

    /// <summary>
    /// Schema defined object name 'ProhibitedWindowsStoreApps' for class 'AM.Rule'.
    /// </summary>
    public const string ProhibitedWindowsStoreAppsSchemaName = "ProhibitedWindowsStoreApps";

    /// <summary>
    /// Schema defined object name 'TrustedVendors' for class 'AM.Rule'.
    /// </summary>
    public const string TrustedVendorsSchemaName = "TrustedVendors";

    /// <summary>
    /// Schema defined object name 'UserRightsRules' for class 'AM.Rule'.
    /// </summary>
    public const string UserRightsRulesSchemaName = "UserRightsRules";

    /// <summary>
    /// Schema defined object name 'SelfElevationRules' for class 'AM.Rule'.
    /// </summary>
    public const string SelfElevationRulesSchemaName = "SelfElevationRules";

    #endregion

    #region Constructors and Destructors

    /// <summary>
    /// Protected Constructor. 
    /// </summary>
    protected Rule()
    {

    }

    #endregion

    #region Object Factory Method

    /// <summary>
    /// Object factory method. 
    /// </summary>
    public new static Rule ManufactureInstance()
    {
        // Stays null until one of the two branches assigns it; only the reflective branch can
        // leave it null, because new Rule() always yields an object.
        Rule instance = null;

        // The subclass path is taken only when both static fields are set and the name is
        // non-empty. For example, SubClassAssembly set with SubClassName "" falls through to a
        // plain Rule. Because both fields are static, setting them once redirects every later
        // ManufactureInstance call in the process.
        if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0) 
        {
            // Assembly.GetType resolves SubClassName within SubClassAssembly alone, so the name
            // has to be the subclass's full namespace-qualified type name.
            Type type = SubClassAssembly.GetType(SubClassName);
            // Invokes a static, parameterless ManufactureInstance on the subclass through
            // reflection, passing a null target and null arguments. The 'as Rule' cast turns a
            // result of any other type into null, and the check below reports that.
            instance = type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as Rule;
        }
        else
        {
            // The constructor is protected, so code outside Rule and its subclasses has to go
            // through this factory to obtain a plain Rule.
            instance = new Rule();
        }

        // This is reached only from the reflective branch, when the subclass factory returned null
        // or an object that is not a Rule. It ends in an AomApplicationException instead of
        // handing back null.
        if (instance == null)
        {
            throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class Rule");
        }

        // Reset runs on every instance before it is returned, including one already produced by a
        // subclass's own factory.
        instance.Reset();

        return instance;
    } 

    #endregion

    #region Property Accessors

    /// <summary>
    /// Aom schema class name getter. 
    /// </summary>
    [Category("Aom Schema Definition")]
    public override string AomSchemaClassName
    {
        get
        {
            // Returns the same qualified name that AomStaticSchemaClassName is initialised with,
            // so instance-level and static lookups agree unless that static field is reassigned.
            return @"AM.Rule";
        }
    }

    /// <summary>
    /// Aom schema definition getter. 
    /// </summary>
    [Category("Aom Schema Definition")]
    public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
    {
        get
        {
            // Every Rule instance reports the shared AMSchema.Definition. The getters below read
            // their defaults from the Static tables of that same structure.
            return AMSchema.Definition;
        }
    }

    /// <summary>
    /// Attribute 'Name' getter.
    /// </summary>
    [AomXmlAttribute]
    public string Name
    {
        get
        {
            object result;
            // A stored entry always wins, even if it holds null. Convert.ToString turns a null
            // object into an empty string, so setting Name to null reads back as "" and not as the
            // schema default.
            if (m_attributes.TryGetValue(NameSchemaName, out result))
            {
                return Convert.ToString(result);
            }

            AomAttribute info;
            // With no stored value, the default comes from the static attribute table under the
            // qualified key. Reading the default does not store it, so m_attributes stays without
            // a "Name" entry until the setter runs.
            if (AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.Rule.Name", out info))
            {
                return Convert.ToString(info.Default);
            }
        
            // Normally the AMSchema.Definition.Static structure is fully bound with real object references at assembly loading time however, it seems this object does not exist in the static data structure so something has gone wrong somewhere. Maybe the code generator has a bug or the user has editted the generated code? Throw an exception
            throw new System.ApplicationException("ERROR: The attribute 'AM.Rule.Name' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");  
        }
        // Unlike SecurityLevel, Name has no validation step: any string, null included, is
        // accepted and stored.
        set
        {
            object currentValue;
            bool isDefault = false;
            // The previous value is looked up only to report it in the change arguments. When
            // nothing was stored, the schema default is reported as the old value and isDefault
            // becomes true. If the schema has no entry either, the old value is null and isDefault
            // stays false, and unlike the getter the setter does not throw.
            if (m_attributes.TryGetValue(NameSchemaName, out currentValue) == false)
            {
                AomAttribute info;
                if (AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.Rule.Name", out info))
                {
                    currentValue = Convert.ToString(info.Default);
                    isDefault = true;
                }
            }
            // One PropertyArgs instance serves both notifications. OnChanging gets it as built,
            // and OnChanged gets it after its Type is switched to Exit, so handlers of both events
            // see the same new value, old value and default flag.
            PropertyArgs args = new PropertyArgs(this, NameSchemaName, true, value, currentValue, isDefault);

            // OnChanging runs before the map is written. If a handler throws, the exception leaves
            // the setter with the stored value unchanged and no transaction begun.
            OnChanging(this, args);

            // The value is written before any transaction begins, so the transaction spans only
            // the after-change notifications, not the write itself.
            m_attributes[NameSchemaName] = value;

            // TransactionManager is read once into a local, so the same manager is used for begin,
            // commit, undo and rollback. When it is null, both notifications still run and
            // exceptions still propagate, but nothing is begun, committed or reverted.
            ValroTro.Aom.Transactions.Manager transaction = TransactionManager;
            try
            {
                if (transaction != null)
                {
					transaction.BeginTransaction(); 
                }
                args.Type = ValroTro.Aom.Events.Action.Exit;
                OnChanged(this, args);
                // OnPropertyChanged is raised only if OnChanged returns normally. An exception
                // from OnChanged skips it and goes straight to the catch block.
                OnPropertyChanged(@"Name");

                if (transaction != null)
                {
                    transaction.Commit();
                }
            }
            catch(Exception ex)
            {
                // A business-rule violation from a change handler is answered with Undo, and any
                // other exception with Rollback. Either way the same exception is rethrown, so the
                // caller still sees the failure.
                if (ex is AomBusinessRuleViolationException)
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
                        // The catch block never writes m_attributes itself. What happens to the
                        // value stored above after a failed notification is left to the
                        // transaction's Undo or Rollback, and with no transaction it simply
                        // remains stored.
                        transaction.Rollback();
                    }
                }                

                throw ex;
            }
        }
    }

    /// <summary>
    /// Attribute 'SecurityLevel' getter.
    /// </summary>
    [AomXmlEnum(Type="Integer")]
    public SecurityLevel SecurityLevel
    {
        get
        {
            object result;
            if (m_enums.TryGetValue(SecurityLevelSchemaName, out result))
            {
                // The stored object is turned back into the enum through its string form.
                // Enum.Parse accepts either a member name or a numeric string, so a stored enum
                // value and a stored integer both parse. For example, a stored integer 2 gives
                // "2", which parses to the member whose underlying value is 2.
                return (SecurityLevel)System.Enum.Parse(typeof(SecurityLevel), result.ToString());
            }

            AomEnum info;
            // The default comes from the static schema's enum table. Its Value is parsed the same
            // way, so the table may hold it as a name or as a number.
            if (AMSchema.Definition.Static.Enums.TryGetValue(@"AM.Rule.SecurityLevel", out info))
            {
                return (SecurityLevel)System.Enum.Parse(typeof (SecurityLevel), info.Value.ToString());
            }
        
            // Normally the AMSchema.Definition.Static structure is fully bound with real object references at assembly loading time however, it seems this object does not exist in the static data structure so something has gone wrong somewhere. Maybe the code generator has a bug or the user has editted the generated code? Throw an exception
            throw new System.ApplicationException("ERROR: The enum 'AM.Rule.SecurityLevel' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. "); 
        }
        set
        {
            // Validation comes first: an invalid value throws ArgumentOutOfRangeException before
            // any lookup, event or store, and the message lists
            // SecurityLevelHelpers.AllowedValues. Any integer can be cast to an enum type, so a
            // value that compiles may still be rejected here.
            if (SecurityLevelHelpers.IsValid(value) == false)
            {
                throw new ArgumentOutOfRangeException ("value", "The 'value' parameter is invalid. It must be one of the following: " + SecurityLevelHelpers.AllowedValues);
            }
            object currentValue;
            bool isDefault = false;
            // When nothing was stored, the reported old value is the schema default already parsed
            // to SecurityLevel. When an entry exists, it is reported in whatever form it was
            // stored.
            if (m_enums.TryGetValue(SecurityLevelSchemaName, out currentValue) == false)
            {
                AomEnum info;
                if (AMSchema.Definition.Static.Enums.TryGetValue(@"AM.Rule.SecurityLevel", out info))
                {
                    isDefault = true;
                    currentValue = (SecurityLevel)System.Enum.Parse(typeof (SecurityLevel), info.Value.ToString());
                }
            }
            PropertyArgs args = new PropertyArgs(this, SecurityLevelSchemaName, true, value, currentValue, isDefault);

            OnChanging(this, args);

            // m_enums receives the enum value itself. The getter's string round-trip reads this
            // back as the same member.
            m_enums[SecurityLevelSchemaName] = value;

            // The transaction handling matches the Name setter. It begins, raises OnChanged and
            // then OnPropertyChanged for "SecurityLevel", and commits. On failure it calls Undo
            // for business-rule violations or Rollback otherwise, then rethrows.
            ValroTro.Aom.Transactions.Manager transaction = TransactionManager;
            try
            {
                if (transaction != null)
                {
					transaction.BeginTransaction(); 
                }
                args.Type = ValroTro.Aom.Events.Action.Exit;
                OnChanged(this, args);
                OnPropertyChanged(@"SecurityLevel");

                if (transaction != null)
                {
                    transaction.Commit();
                }
            }
            catch(Exception ex)
            {
                if (ex is AomBusinessRuleViolationException)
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

                throw ex;
            }
        }
    }

    /// <summary>
    /// Object property 'AccessibleFiles' getter.
    /// </summary>
    [AomXmlObject]
    [Browsable(false)]
    public FileCollection AccessibleFiles
    {
        // Reading creates the child on first access. An existing map entry is returned as it is;
        // otherwise FileCollection.ManufactureInstance builds one, which is stored and subscribed
        // as this rule's child. This lazy creation raises no OnChanging, OnChanged or
        // OnPropertyChanged and opens no transaction.
        get
        {
            object currentValue;
            if (m_objects.TryGetValue(AccessibleFilesSchemaName, out currentValue))
            {
                // The cast relies on the entry under this key being a FileCollection. In this
                // class only the matching getter and setter write the key, and both store that
                // type or remove the key.
                return (FileCollection)currentValue;
            }
            FileCollection newObject = FileCollection.ManufactureInstance();
            // If the factory returns null, nothing is cached or subscribed, this read returns
            // null, and the next read calls the factory again.
            if (newObject != null)
            {
                m_objects[AccessibleFilesSchemaName] = newObject;
                this.SubscribeToChildObject(AccessibleFilesSchemaName, newObject);
            }
            return newObject;
        }
        set
        {
            // An object that already reports IsOwned is refused before any event fires, so one
            // collection cannot be attached under a second owner. Null skips the test and clears
            // the slot.
            if (value != null && value.IsOwned)
            {
                throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
            }
            object currentValue;
            bool isDefault = false;
            // The TryGetValue result is ignored. With no entry, currentValue is just null; that
            // null is the reported old value and also skips the unsubscribe below.
            m_objects.TryGetValue(AccessibleFilesSchemaName, out currentValue);
            // isDefault comes from the inherited IsObjectNull for this key, not from the static
            // schema tables that the Name and SecurityLevel setters consult.
            isDefault = IsObjectNull(AccessibleFilesSchemaName);
            PropertyArgs args = new PropertyArgs(this, AccessibleFilesSchemaName, true, value, currentValue, isDefault);

            // OnChanging is raised while the old collection is still stored and subscribed, so a
            // handler that throws leaves the rule as it was.
            OnChanging(this, args);
            if (currentValue != null)
            {
                // Only an existing child is unsubscribed, and it is identified by its key and not
                // by the object.
                this.UnsubscribeFromChildObject(AccessibleFilesSchemaName);
            }
            // For null, the code writes null and then removes the key, so the slot ends up absent
            // rather than holding null. The next read of AccessibleFiles therefore manufactures a
            // new FileCollection.
            m_objects[AccessibleFilesSchemaName] = value;
            if (value == null)
            {
                m_objects.Remove(AccessibleFilesSchemaName);
            }
            if (value != null)
            {
                // A non-null value is subscribed under the same key after it is stored, taking the
                // place of the subscription dropped above.
                this.SubscribeToChildObject(AccessibleFilesSchemaName, value);
            }

            // From here on, the setter follows the Name setter's transaction pattern for
            // "AccessibleFiles": notifications inside the optional transaction, Undo on a
            // business-rule violation, Rollback on anything else, then rethrow.
            ValroTro.Aom.Transactions.Manager transaction = TransactionManager;
            try
            {
                if (transaction != null)
                {
					transaction.BeginTransaction(); 
                }
                args.Type = ValroTro.Aom.Events.Action.Exit;
                OnChanged(this, args);
                OnPropertyChanged(@"AccessibleFiles");

                if (transaction != null)
                {
                    transaction.Commit();
                }
            }
            catch(Exception ex)
            {
                if (ex is AomBusinessRuleViolationException)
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

                throw ex;
            }
        }
    }

    /// <summary>
    /// Object property 'AccessibleFolders' getter.
    /// </summary>
    [AomXmlObject]
    [Browsable(false)]
    public FolderCollection AccessibleFolders
    {
        // Two reads with no set in between return the same FolderCollection object, because the
        // first read stores it and later reads find that entry. Changes made through the returned
        // object therefore change the collection the rule holds.
        get
        {
            object currentValue;
            if (m_objects.TryGetValue(AccessibleFoldersSchemaName, out currentValue))
            {
                return (FolderCollection)currentValue;
            }
            FolderCollection newObject = FolderCollection.ManufactureInstance();
            if (newObject != null)
            {
                m_objects[AccessibleFoldersSchemaName] = newObject;
                this.SubscribeToChildObject(AccessibleFoldersSchemaName, newObject);
            }
            return newObject;
        }
        set
        {
            // The ownership test also covers a FolderCollection taken from ProhibitedFolders on
            // this same rule. If that instance reports IsOwned, assigning it here throws
            // AomObjectAlreadyOwnedException and nothing changes.
            if (value != null && value.IsOwned)
            {
                throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
            }
            object currentValue;
            bool isDefault = false;
            m_objects.TryGetValue(AccessibleFoldersSchemaName, out currentValue);
            isDefault = IsObjectNull(AccessibleFoldersSchemaName);
            PropertyArgs args = new PropertyArgs(this, AccessibleFoldersSchemaName, true, value, currentValue, isDefault);

            OnChanging(this, args);
            // The unsubscribe happens only after OnChanging has returned, so handlers of the
            // changing event still see the old folder collection attached to the rule.
            if (currentValue != null)
            {
                this.UnsubscribeFromChildObject(AccessibleFoldersSchemaName);
            }
            m_objects[AccessibleFoldersSchemaName] = value;
            if (value == null)
            {
                m_objects.Remove(AccessibleFoldersSchemaName);
            }
            if (value != null)
            {
                this.SubscribeToChildObject(AccessibleFoldersSchemaName, value);
            }

            ValroTro.Aom.Transactions.Manager transaction = TransactionManager;
            try
            {
                if (transaction != null)
                {
					transaction.BeginTransaction(); 
                }
                // Only the after-change notifications run inside the transaction. The swap of
                // folder collections above has already taken effect before BeginTransaction.
                args.Type = ValroTro.Aom.Events.Action.Exit;
                OnChanged(this, args);
                OnPropertyChanged(@"AccessibleFolders");

                if (transaction != null)
                {
                    transaction.Commit();
                }
            }
            catch(Exception ex)
            {
                if (ex is AomBusinessRuleViolationException)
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

                throw ex;
            }
        }
    }

    /// <summary>
    /// Object property 'AccessibleDrives' getter.
    /// </summary>
    [AomXmlObject]
    [Browsable(false)]
    public DriveCollection AccessibleDrives
    {
        // Reading has a side effect. On a rule with no drive entry, this getter adds a
        // DriveCollection to m_objects and subscribes it, so code that reads the property only to
        // inspect it leaves a new entry behind.
        get
        {
            object currentValue;
            if (m_objects.TryGetValue(AccessibleDrivesSchemaName, out currentValue))
            {
                return (DriveCollection)currentValue;
            }
            DriveCollection newObject = DriveCollection.ManufactureInstance();
            if (newObject != null)
            {
                m_objects[AccessibleDrivesSchemaName] = newObject;
                this.SubscribeToChildObject(AccessibleDrivesSchemaName, newObject);
            }
            return newObject;
        }
        set
        {
            if (value != null && value.IsOwned)
            {
                throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
            }
            object currentValue;
            bool isDefault = false;
            m_objects.TryGetValue(AccessibleDrivesSchemaName, out currentValue);
            isDefault = IsObjectNull(AccessibleDrivesSchemaName);
            PropertyArgs args = new PropertyArgs(this, AccessibleDrivesSchemaName, true, value, currentValue, isDefault);

            OnChanging(this, args);
            if (currentValue != null)
            {
                this.UnsubscribeFromChildObject(AccessibleDrivesSchemaName);
            }
            // Trace: assigning collection d stores it under "AccessibleDrives" and subscribes it.
            // Assigning null next unsubscribes d, writes null and removes the key. A later read
            // then finds no entry and manufactures a different DriveCollection.
            m_objects[AccessibleDrivesSchemaName] = value;
            if (value == null)
            {
                m_objects.Remove(AccessibleDrivesSchemaName);
            }
            if (value != null)
            {
                this.SubscribeToChildObject(AccessibleDrivesSchemaName, value);
            }

            ValroTro.Aom.Transactions.Manager transaction = TransactionManager;
            try
            {
                // The transaction is begun only if TransactionManager was non-null when it was
                // read just above. A rule without one still raises both change notifications.
                if (transaction != null)
                {
					transaction.BeginTransaction(); 
                }
                args.Type = ValroTro.Aom.Events.Action.Exit;
                OnChanged(this, args);
                OnPropertyChanged(@"AccessibleDrives");

                if (transaction != null)
                {
                    transaction.Commit();
                }
            }
            catch(Exception ex)
            {
                if (ex is AomBusinessRuleViolationException)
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

                throw ex;
            }
        }
    }

    /// <summary>
    /// Object property 'AccessibleSignatures' getter.
    /// </summary>
    [AomXmlObject]
    [Browsable(false)]
    public SignatureFileCollection AccessibleSignatures
    {
        // Both signature properties of the rule use SignatureFileCollection, and each getter casts
        // whatever sits under its own key to that type.
        get
        {
            object currentValue;
            if (m_objects.TryGetValue(AccessibleSignaturesSchemaName, out currentValue))
            {
                return (SignatureFileCollection)currentValue;
            }
            SignatureFileCollection newObject = SignatureFileCollection.ManufactureInstance();
            if (newObject != null)
            {
                m_objects[AccessibleSignaturesSchemaName] = newObject;
                this.SubscribeToChildObject(AccessibleSignaturesSchemaName, newObject);
            }
            return newObject;
        }
        set
        {
            if (value != null && value.IsOwned)
            {
                throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
            }
            object currentValue;
            bool isDefault = false;
            // The old value and isDefault are both captured before OnChanging. The args therefore
            // describe the state before this assignment, even if a handler inspects the rule
            // again.
            m_objects.TryGetValue(AccessibleSignaturesSchemaName, out currentValue);
            isDefault = IsObjectNull(AccessibleSignaturesSchemaName);
            PropertyArgs args = new PropertyArgs(this, AccessibleSignaturesSchemaName, true, value, currentValue, isDefault);

            OnChanging(this, args);
            if (currentValue != null)
            {
                this.UnsubscribeFromChildObject(AccessibleSignaturesSchemaName);
            }
            m_objects[AccessibleSignaturesSchemaName] = value;
            if (value == null)
            {
                m_objects.Remove(AccessibleSignaturesSchemaName);
            }
            if (value != null)
            {
                this.SubscribeToChildObject(AccessibleSignaturesSchemaName, value);
            }

            ValroTro.Aom.Transactions.Manager transaction = TransactionManager;
            try
            {
                if (transaction != null)
                {
					transaction.BeginTransaction(); 
                }
                // Setting Type to Exit reuses the args built earlier. OnChanged receives the same
                // old value that OnChanging saw, not one recomputed after the write.
                args.Type = ValroTro.Aom.Events.Action.Exit;
                OnChanged(this, args);
                OnPropertyChanged(@"AccessibleSignatures");

                if (transaction != null)
                {
                    transaction.Commit();
                }
            }
            catch(Exception ex)
            {
                if (ex is AomBusinessRuleViolationException)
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

                throw ex;
            }
        }
    }

    /// <summary>
    /// Object property 'AccessibleNetworkConnections' getter.
    /// </summary>
    [AomXmlObject]
    [Browsable(false)]
    public NetworkConnectionCollection AccessibleNetworkConnections
    {
        // The getter returns a cached entry without checking ownership or subscription again.
        // Subscription is made once, when the collection is first created or assigned.
        get
        {
            object currentValue;
            if (m_objects.TryGetValue(AccessibleNetworkConnectionsSchemaName, out currentValue))
            {
                return (NetworkConnectionCollection)currentValue;
            }
            NetworkConnectionCollection newObject = NetworkConnectionCollection.ManufactureInstance();
            if (newObject != null)
            {
                m_objects[AccessibleNetworkConnectionsSchemaName] = newObject;
                this.SubscribeToChildObject(AccessibleNetworkConnectionsSchemaName, newObject);
            }
            return newObject;
        }
        set
        {
            if (value != null && value.IsOwned)
            {
                throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
            }
            object currentValue;
            bool isDefault = false;
            m_objects.TryGetValue(AccessibleNetworkConnectionsSchemaName, out currentValue);
            isDefault = IsObjectNull(AccessibleNetworkConnectionsSchemaName);
            PropertyArgs args = new PropertyArgs(this, AccessibleNetworkConnectionsSchemaName, true, value, currentValue, isDefault);

            OnChanging(this, args);
            if (currentValue != null)
            {
                this.UnsubscribeFromChildObject(AccessibleNetworkConnectionsSchemaName);
            }
            // AccessibleNetworkConnections and ProhibitedNetworkConnections store
            // NetworkConnectionCollection instances under different keys. Assigning one never
            // replaces or unsubscribes the other.
            m_objects[AccessibleNetworkConnectionsSchemaName] = value;
            if (value == null)
            {
                m_objects.Remove(AccessibleNetworkConnectionsSchemaName);
            }
            if (value != null)
            {
                this.SubscribeToChildObject(AccessibleNetworkConnectionsSchemaName, value);
            }

            ValroTro.Aom.Transactions.Manager transaction = TransactionManager;
            try
            {
                if (transaction != null)
                {
					transaction.BeginTransaction(); 
                }
                args.Type = ValroTro.Aom.Events.Action.Exit;
                OnChanged(this, args);
                OnPropertyChanged(@"AccessibleNetworkConnections");

                if (transaction != null)
                {
                    transaction.Commit();
                }
            }
            catch(Exception ex)
            {
                // The exception is tested with 'is', so types derived from
                // AomBusinessRuleViolationException also take the Undo branch and not Rollback.
                if (ex is AomBusinessRuleViolationException)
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

                throw ex;
            }
        }
    }

    /// <summary>
    /// Object property 'AccessibleApplicationGroups' getter.
    /// </summary>
    [AomXmlObject]
    [Browsable(false)]
    public ApplicationGroupReferenceDictionary AccessibleApplicationGroups
    {
        // This property holds an ApplicationGroupReferenceDictionary rather than a collection. The
        // lazy-create, cache and subscribe steps are the same as for the collection-typed
        // properties.
        get
        {
            object currentValue;
            if (m_objects.TryGetValue(AccessibleApplicationGroupsSchemaName, out currentValue))
            {
                return (ApplicationGroupReferenceDictionary)currentValue;
            }
            ApplicationGroupReferenceDictionary newObject = ApplicationGroupReferenceDictionary.ManufactureInstance();
            if (newObject != null)
            {
                m_objects[AccessibleApplicationGroupsSchemaName] = newObject;
                this.SubscribeToChildObject(AccessibleApplicationGroupsSchemaName, newObject);
            }
            return newObject;
        }
        set
        {
            // Null passes the ownership test through short-circuit evaluation: value.IsOwned is
            // read only when value is non-null.
            if (value != null && value.IsOwned)
            {
                throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
            }
            object currentValue;
            bool isDefault = false;
            m_objects.TryGetValue(AccessibleApplicationGroupsSchemaName, out currentValue);
            isDefault = IsObjectNull(AccessibleApplicationGroupsSchemaName);
            PropertyArgs args = new PropertyArgs(this, AccessibleApplicationGroupsSchemaName, true, value, currentValue, isDefault);

            OnChanging(this, args);
            if (currentValue != null)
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
                this.SubscribeToChildObject(AccessibleApplicationGroupsSchemaName, value);
            }

            ValroTro.Aom.Transactions.Manager transaction = TransactionManager;
            try
            {
                if (transaction != null)
                {
					transaction.BeginTransaction(); 
                }
                args.Type = ValroTro.Aom.Events.Action.Exit;
                // The name passed to OnPropertyChanged is a literal of the C# property name. For
                // every property in this class it has the same text as the schema constant, but
                // the two are separate strings.
                OnChanged(this, args);
                OnPropertyChanged(@"AccessibleApplicationGroups");

                if (transaction != null)
                {
                    transaction.Commit();
                }
            }
            catch(Exception ex)
            {
                if (ex is AomBusinessRuleViolationException)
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

                throw ex;
            }
        }
    }

    /// <summary>
    /// Object property 'AccessibleWindowsStoreApps' getter.
    /// </summary>
    [AomXmlObject]
    [Browsable(false)]
    public WindowsStoreAppDictionary AccessibleWindowsStoreApps
    {
        // Like the other object properties, this getter never consults the static schema. A
        // missing entry always means "create now", never "use a default".
        get
        {
            object currentValue;
            if (m_objects.TryGetValue(AccessibleWindowsStoreAppsSchemaName, out currentValue))
            {
                return (WindowsStoreAppDictionary)currentValue;
            }
            WindowsStoreAppDictionary newObject = WindowsStoreAppDictionary.ManufactureInstance();
            if (newObject != null)
            {
                m_objects[AccessibleWindowsStoreAppsSchemaName] = newObject;
                this.SubscribeToChildObject(AccessibleWindowsStoreAppsSchemaName, newObject);
            }
            return newObject;
        }
        set
        {
            if (value != null && value.IsOwned)
            {
                throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
            }
            object currentValue;
            bool isDefault = false;
            m_objects.TryGetValue(AccessibleWindowsStoreAppsSchemaName, out currentValue);
            isDefault = IsObjectNull(AccessibleWindowsStoreAppsSchemaName);
            PropertyArgs args = new PropertyArgs(this, AccessibleWindowsStoreAppsSchemaName, true, value, currentValue, isDefault);

            OnChanging(this, args);
            if (currentValue != null)
            {
                this.UnsubscribeFromChildObject(AccessibleWindowsStoreAppsSchemaName);
            }
            // The value is stored before it is subscribed, so the subscription is made to an
            // object that m_objects already holds under "AccessibleWindowsStoreApps".
            m_objects[AccessibleWindowsStoreAppsSchemaName] = value;
            if (value == null)
            {
                m_objects.Remove(AccessibleWindowsStoreAppsSchemaName);
            }
            if (value != null)
            {
                this.SubscribeToChildObject(AccessibleWindowsStoreAppsSchemaName, value);
            }

            ValroTro.Aom.Transactions.Manager transaction = TransactionManager;
            try
            {
                if (transaction != null)
                {
					transaction.BeginTransaction(); 
                }
                args.Type = ValroTro.Aom.Events.Action.Exit;
                OnChanged(this, args);
                OnPropertyChanged(@"AccessibleWindowsStoreApps");

                if (transaction != null)
                {
                    transaction.Commit();
                }
            }
            catch(Exception ex)
            {
                // If OnChanged or OnPropertyChanged throws, the new dictionary has already been
                // stored and subscribed by the code above. With no transaction, it stays that way
                // while the exception propagates.
                if (ex is AomBusinessRuleViolationException)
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

                throw ex;
            }
        }
    }

    /// <summary>
    /// Object property 'ProhibitedFiles' getter.
    /// </summary>
    [AomXmlObject]
    [Browsable(false)]
    public FileCollection ProhibitedFiles
    {
        // ProhibitedFiles has the same FileCollection type as AccessibleFiles but its own key, so
        // reading one never creates or returns the other.
        get
        {
            object currentValue;
            if (m_objects.TryGetValue(ProhibitedFilesSchemaName, out currentValue))
            {
                return (FileCollection)currentValue;
            }
            FileCollection newObject = FileCollection.ManufactureInstance();
            if (newObject != null)
            {
                m_objects[ProhibitedFilesSchemaName] = newObject;
                this.SubscribeToChildObject(ProhibitedFilesSchemaName, newObject);
            }
            return newObject;
        }
        set
        {
            // The ownership test runs before the old value is even looked up, so a refused
            // assignment raises no OnChanging event.
            if (value != null && value.IsOwned)
            {
                throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
            }
            object currentValue;
            bool isDefault = false;
            m_objects.TryGetValue(ProhibitedFilesSchemaName, out currentValue);
            isDefault = IsObjectNull(ProhibitedFilesSchemaName);
            PropertyArgs args = new PropertyArgs(this, ProhibitedFilesSchemaName, true, value, currentValue, isDefault);

            OnChanging(this, args);
            if (currentValue != null)
            {
                this.UnsubscribeFromChildObject(ProhibitedFilesSchemaName);
            }
            m_objects[ProhibitedFilesSchemaName] = value;
            if (value == null)
            {
                m_objects.Remove(ProhibitedFilesSchemaName);
            }
            if (value != null)
            {
                this.SubscribeToChildObject(ProhibitedFilesSchemaName, value);
            }

            ValroTro.Aom.Transactions.Manager transaction = TransactionManager;
            try
            {
                if (transaction != null)
                {
					transaction.BeginTransaction(); 
                }
                args.Type = ValroTro.Aom.Events.Action.Exit;
                OnChanged(this, args);
                OnPropertyChanged(@"ProhibitedFiles");

                if (transaction != null)
                {
                    // Commit is skipped whenever either notification throws, because control jumps
                    // straight to the catch block.
                    transaction.Commit();
                }
            }
            catch(Exception ex)
            {
                if (ex is AomBusinessRuleViolationException)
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

                throw ex;
            }
        }
    }

    /// <summary>
    /// Object property 'ProhibitedFolders' getter.
    /// </summary>
    [AomXmlObject]
    [Browsable(false)]
    public FolderCollection ProhibitedFolders
    {
        // On first read, the new FolderCollection is subscribed under the same key it is stored
        // under. The setter's UnsubscribeFromChildObject call later passes that same key.
        get
        {
            object currentValue;
            if (m_objects.TryGetValue(ProhibitedFoldersSchemaName, out currentValue))
            {
                return (FolderCollection)currentValue;
            }
            FolderCollection newObject = FolderCollection.ManufactureInstance();
            if (newObject != null)
            {
                m_objects[ProhibitedFoldersSchemaName] = newObject;
                this.SubscribeToChildObject(ProhibitedFoldersSchemaName, newObject);
            }
            return newObject;
        }
        set
        {
            if (value != null && value.IsOwned)
            {
                throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
            }
            object currentValue;
            bool isDefault = false;
            m_objects.TryGetValue(ProhibitedFoldersSchemaName, out currentValue);
            isDefault = IsObjectNull(ProhibitedFoldersSchemaName);
            PropertyArgs args = new PropertyArgs(this, ProhibitedFoldersSchemaName, true, value, currentValue, isDefault);

            OnChanging(this, args);
            // When no ProhibitedFolders entry existed, currentValue is null and the unsubscribe is
            // skipped. Assigning null to an unset property therefore raises the events, and its
            // Remove call finds no key to remove.
            if (currentValue != null)
            {
                this.UnsubscribeFromChildObject(ProhibitedFoldersSchemaName);
            }
            m_objects[ProhibitedFoldersSchemaName] = value;
            if (value == null)
            {
                m_objects.Remove(ProhibitedFoldersSchemaName);
            }
            if (value != null)
            {
                this.SubscribeToChildObject(ProhibitedFoldersSchemaName, value);
            }

            ValroTro.Aom.Transactions.Manager transaction = TransactionManager;
            try
            {
                if (transaction != null)
                {
					transaction.BeginTransaction(); 
                }
                args.Type = ValroTro.Aom.Events.Action.Exit;
                OnChanged(this, args);
                OnPropertyChanged(@"ProhibitedFolders");

                if (transaction != null)
                {
                    transaction.Commit();
                }
            }
            catch(Exception ex)
            {
                if (ex is AomBusinessRuleViolationException)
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

                throw ex;
            }
        }
    }

    /// <summary>
    /// Object property 'ProhibitedDrives' getter.
    /// </summary>
    [AomXmlObject]
    [Browsable(false)]
    public DriveCollection ProhibitedDrives
    {
        // This getter does not return null after ProhibitedDrives was set to null, because the
        // setter removed the key and this read manufactures a new DriveCollection. Null comes back
        // only if DriveCollection.ManufactureInstance itself returns null.
        get
        {
            object currentValue;
            if (m_objects.TryGetValue(ProhibitedDrivesSchemaName, out currentValue))
            {
                return (DriveCollection)currentValue;
            }
            DriveCollection newObject = DriveCollection.ManufactureInstance();
            if (newObject != null)
            {
                m_objects[ProhibitedDrivesSchemaName] = newObject;
                this.SubscribeToChildObject(ProhibitedDrivesSchemaName, newObject);
            }
            return newObject;
        }
        set
        {
            if (value != null && value.IsOwned)
            {
                throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
            }
            object currentValue;
            bool isDefault = false;
            m_objects.TryGetValue(ProhibitedDrivesSchemaName, out currentValue);
            isDefault = IsObjectNull(ProhibitedDrivesSchemaName);
            PropertyArgs args = new PropertyArgs(this, ProhibitedDrivesSchemaName, true, value, currentValue, isDefault);

            OnChanging(this, args);
            if (currentValue != null)
            {
                this.UnsubscribeFromChildObject(ProhibitedDrivesSchemaName);
            }
            // The indexer write followed by Remove for null means that, once this class's code has
            // run, a key it set is never left mapping to null in m_objects.
            m_objects[ProhibitedDrivesSchemaName] = value;
            if (value == null)
            {
                m_objects.Remove(ProhibitedDrivesSchemaName);
            }
            if (value != null)
            {
                this.SubscribeToChildObject(ProhibitedDrivesSchemaName, value);
            }

            ValroTro.Aom.Transactions.Manager transaction = TransactionManager;
            try
            {
                if (transaction != null)
                {
					transaction.BeginTransaction(); 
                }
                args.Type = ValroTro.Aom.Events.Action.Exit;
                OnChanged(this, args);
                OnPropertyChanged(@"ProhibitedDrives");

                if (transaction != null)
                {
                    transaction.Commit();
                }
            }
            catch(Exception ex)
            {
                if (ex is AomBusinessRuleViolationException)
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

                throw ex;
            }
        }
    }

    /// <summary>
    /// Object property 'ProhibitedSignatures' getter.
    /// </summary>
    [AomXmlObject]
    [Browsable(false)]
    public SignatureFileCollection ProhibitedSignatures
    {
        // Within this class, only the ProhibitedSignatures getter and setter write this key, and
        // both store a SignatureFileCollection. The cast below depends on that.
        get
        {
            object currentValue;
            if (m_objects.TryGetValue(ProhibitedSignaturesSchemaName, out currentValue))
            {
                return (SignatureFileCollection)currentValue;
            }
            SignatureFileCollection newObject = SignatureFileCollection.ManufactureInstance();
            if (newObject != null)
            {
                m_objects[ProhibitedSignaturesSchemaName] = newObject;
                this.SubscribeToChildObject(ProhibitedSignaturesSchemaName, newObject);
            }
            return newObject;
        }
        set
        {
            if (value != null && value.IsOwned)
            {
                throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
            }
            object currentValue;
            bool isDefault = false;
            m_objects.TryGetValue(ProhibitedSignaturesSchemaName, out currentValue);
            isDefault = IsObjectNull(ProhibitedSignaturesSchemaName);
            PropertyArgs args = new PropertyArgs(this, ProhibitedSignaturesSchemaName, true, value, currentValue, isDefault);

            // OnChanging handlers here may receive a null new value, and a null old value when the
            // property was never read or set.
            OnChanging(this, args);
            if (currentValue != null)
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
                this.SubscribeToChildObject(ProhibitedSignaturesSchemaName, value);
            }

            ValroTro.Aom.Transactions.Manager transaction = TransactionManager;
            try
            {
                if (transaction != null)
                {
					transaction.BeginTransaction(); 
                }
                args.Type = ValroTro.Aom.Events.Action.Exit;
                OnChanged(this, args);
                OnPropertyChanged(@"ProhibitedSignatures");

                if (transaction != null)
                {
                    transaction.Commit();
                }
            }
            catch(Exception ex)
            {
                if (ex is AomBusinessRuleViolationException)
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

                throw ex;
            }
        }
    }

    /// <summary>
    /// Object property 'ProhibitedNetworkConnections' getter.
    /// </summary>
    [AomXmlObject]
    [Browsable(false)]
    public NetworkConnectionCollection ProhibitedNetworkConnections
    {
        get
        {
            object currentValue;
            if (m_objects.TryGetValue(ProhibitedNetworkConnectionsSchemaName, out currentValue))
            {
                return (NetworkConnectionCollection)currentValue;
            }
            NetworkConnectionCollection newObject = NetworkConnectionCollection.ManufactureInstance();
            if (newObject != null)
            {
                m_objects[ProhibitedNetworkConnectionsSchemaName] = newObject;
                this.SubscribeToChildObject(ProhibitedNetworkConnectionsSchemaName, newObject);
            }
            return newObject;
        }
        set
        {
            if (value != null && value.IsOwned)
            {
                throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
            }
            // isDefault starts as false but is overwritten unconditionally by IsObjectNull two
            // lines down, so the initial false never reaches the args.
            object currentValue;
            bool isDefault = false;
            m_objects.TryGetValue(ProhibitedNetworkConnectionsSchemaName, out currentValue);
            isDefault = IsObjectNull(ProhibitedNetworkConnectionsSchemaName);
            PropertyArgs args = new PropertyArgs(this, ProhibitedNetworkConnectionsSchemaName, true, value, currentValue, isDefault);

            OnChanging(this, args);
            if (currentValue != null)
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
                this.SubscribeToChildObject(ProhibitedNetworkConnectionsSchemaName, value);
            }

            ValroTro.Aom.Transactions.Manager transaction = TransactionManager;
            try
            {
                if (transaction != null)
                {
					transaction.BeginTransaction(); 
                }
                args.Type = ValroTro.Aom.Events.Action.Exit;
                OnChanged(this, args);
                // The getter and setter use the ProhibitedNetworkConnectionsSchemaName constant
                // for the map key, but the name raised here is a separate literal. Renaming the
                // schema element therefore means changing both.
                OnPropertyChanged(@"ProhibitedNetworkConnections");

                if (transaction != null)
                {
                    transaction.Commit();
                }
            }
            catch(Exception ex)
            {
                if (ex is AomBusinessRuleViolationException)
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

                throw ex;
            }
        }
    }

    /// <summary>
    /// Object property 'ProhibitedApplicationGroups' getter.
    /// </summary>
    [AomXmlObject]
    [Browsable(false)]
    public ApplicationGroupReferenceDictionary ProhibitedApplicationGroups
    {
        // The prohibited application groups live in their own ApplicationGroupReferenceDictionary,
        // separate from AccessibleApplicationGroups. Nothing in this class compares the two.
        get
        {
            object currentValue;
            if (m_objects.TryGetValue(ProhibitedApplicationGroupsSchemaName, out currentValue))
            {
                return (ApplicationGroupReferenceDictionary)currentValue;
            }
            ApplicationGroupReferenceDictionary newObject = ApplicationGroupReferenceDictionary.ManufactureInstance();
            if (newObject != null)
            {
                m_objects[ProhibitedApplicationGroupsSchemaName] = newObject;
                this.SubscribeToChildObject(ProhibitedApplicationGroupsSchemaName, newObject);
            }
            return newObject;
        }
        set
        {
            if (value != null && value.IsOwned)
            {
                throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
            }
            object currentValue;
            bool isDefault = false;
            m_objects.TryGetValue(ProhibitedApplicationGroupsSchemaName, out currentValue);
            isDefault = IsObjectNull(ProhibitedApplicationGroupsSchemaName);
            PropertyArgs args = new PropertyArgs(this, ProhibitedApplicationGroupsSchemaName, true, value, currentValue, isDefault);

            OnChanging(this, args);
            if (currentValue != null)
            {
                this.UnsubscribeFromChildObject(ProhibitedApplicationGroupsSchemaName);
            }
            m_objects[ProhibitedApplicationGroupsSchemaName] = value;
            if (value == null)
            {
                // Once the key is removed, a later read of ProhibitedApplicationGroups
                // manufactures and subscribes a new dictionary without raising any change events.
                m_objects.Remove(ProhibitedApplicationGroupsSchemaName);
            }
            if (value != null)
            {
                this.SubscribeToChildObject(ProhibitedApplicationGroupsSchemaName, value);
            }

            ValroTro.Aom.Transactions.Manager transaction = TransactionManager;
            try
            {
                if (transaction != null)
                {
					transaction.BeginTransaction(); 
                }
                args.Type = ValroTro.Aom.Events.Action.Exit;
                OnChanged(this, args);
                OnPropertyChanged(@"ProhibitedApplicationGroups");

                if (transaction != null)
                {
                    transaction.Commit();
                }
            }
            catch(Exception ex)
            {
                if (ex is AomBusinessRuleViolationException)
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

                throw ex;
            }
        }
    }

    /// <summary>
    /// Object property 'ProhibitedWindowsStoreApps' getter.
    /// </summary>
    [AomXmlObject]
    [Browsable(false)]
    public WindowsStoreAppDictionary ProhibitedWindowsStoreApps
    {
        // The returned dictionary is the live object held by the rule. Adding entries to it
        // changes the rule directly, without passing through this setter's events or transaction.
        get
        {
            object currentValue;
            if (m_objects.TryGetValue(ProhibitedWindowsStoreAppsSchemaName, out currentValue))
            {
                return (WindowsStoreAppDictionary)currentValue;
            }
            WindowsStoreAppDictionary newObject = WindowsStoreAppDictionary.ManufactureInstance();
            if (newObject != null)
            {
                m_objects[ProhibitedWindowsStoreAppsSchemaName] = newObject;
                this.SubscribeToChildObject(ProhibitedWindowsStoreAppsSchemaName, newObject);
            }
            return newObject;
        }
        set
        {
            if (value != null && value.IsOwned)
            {
                throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
            }
            object currentValue;
            bool isDefault = false;
            m_objects.TryGetValue(ProhibitedWindowsStoreAppsSchemaName, out currentValue);
            isDefault = IsObjectNull(ProhibitedWindowsStoreAppsSchemaName);
            PropertyArgs args = new PropertyArgs(this, ProhibitedWindowsStoreAppsSchemaName, true, value, currentValue, isDefault);

            // A handler that throws from OnChanging stops the setter before the old dictionary is
            // unsubscribed. The rule keeps its previous ProhibitedWindowsStoreApps with that
            // subscription still in place.
            OnChanging(this, args);
            if (currentValue != null)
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
                this.SubscribeToChildObject(ProhibitedWindowsStoreAppsSchemaName, value);
            }

            ValroTro.Aom.Transactions.Manager transaction = TransactionManager;
            try
            {
                if (transaction != null)
                {
					transaction.BeginTransaction(); 
                }
                args.Type = ValroTro.Aom.Events.Action.Exit;
                OnChanged(this, args);
                OnPropertyChanged(@"ProhibitedWindowsStoreApps");

                if (transaction != null)
                {
                    transaction.Commit();
                }
            }
            catch(Exception ex)
            {
                if (ex is AomBusinessRuleViolationException)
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

                throw ex;
            }
        }
    }

    /// <summary>
    /// Object property 'TrustedVendors' getter.
    /// </summary>
    [AomXmlObject]
    [Browsable(false)]
    public DigitalCertificateCollection TrustedVendors
    {
        // Trusted vendors are held as a DigitalCertificateCollection under "TrustedVendors".
        // Unlike most object properties here, they have no Accessible and Prohibited pair in this
        // class.
        get
        {
            object currentValue;
            if (m_objects.TryGetValue(TrustedVendorsSchemaName, out currentValue))
            {
                return (DigitalCertificateCollection)currentValue;
            }
            DigitalCertificateCollection newObject = DigitalCertificateCollection.ManufactureInstance();
            if (newObject != null)
            {
                m_objects[TrustedVendorsSchemaName] = newObject;
                this.SubscribeToChildObject(TrustedVendorsSchemaName, newObject);
            }
            return newObject;
        }
        set
        {
            if (value != null && value.IsOwned)
            {
                throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
            }
            object currentValue;
            bool isDefault = false;
            m_objects.TryGetValue(TrustedVendorsSchemaName, out currentValue);
            isDefault = IsObjectNull(TrustedVendorsSchemaName);
            PropertyArgs args = new PropertyArgs(this, TrustedVendorsSchemaName, true, value, currentValue, isDefault);

            OnChanging(this, args);
            if (currentValue != null)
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
                this.SubscribeToChildObject(TrustedVendorsSchemaName, value);
            }

            ValroTro.Aom.Transactions.Manager transaction = TransactionManager;
            try
            {
                if (transaction != null)
                {
					transaction.BeginTransaction(); 
                }
                args.Type = ValroTro.Aom.Events.Action.Exit;
                OnChanged(this, args);
                OnPropertyChanged(@"TrustedVendors");

                if (transaction != null)
                {
                    transaction.Commit();
                }
            }
            catch(Exception ex)
            {
                if (ex is AomBusinessRuleViolationException)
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

                throw ex;
            }
        }
    }

    /// <summary>
    /// Object property 'UserRightsRules' getter.
    /// </summary>
    [AomXmlObject]
    [Browsable(false)]
    public URMRules UserRightsRules
    {
        // URMRules is created, cached and subscribed exactly like the collection-typed properties.
        // This class treats it as an opaque child object.
        get
        {
            object currentValue;
            if (m_objects.TryGetValue(UserRightsRulesSchemaName, out currentValue))
            {
                return (URMRules)currentValue;
            }
            URMRules newObject = URMRules.ManufactureInstance();
            if (newObject != null)
            {
                m_objects[UserRightsRulesSchemaName] = newObject;
                this.SubscribeToChildObject(UserRightsRulesSchemaName, newObject);
            }
            return newObject;
        }
        set
        {
            if (value != null && value.IsOwned)
            {
                throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
            }
            object currentValue;
            bool isDefault = false;
            m_objects.TryGetValue(UserRightsRulesSchemaName, out currentValue);
            isDefault = IsObjectNull(UserRightsRulesSchemaName);
            PropertyArgs args = new PropertyArgs(this, UserRightsRulesSchemaName, true, value, currentValue, isDefault);

            OnChanging(this, args);
            if (currentValue != null)
            {
                this.UnsubscribeFromChildObject(UserRightsRulesSchemaName);
            }
            m_objects[UserRightsRulesSchemaName] = value;
            if (value == null)
            {
                m_objects.Remove(UserRightsRulesSchemaName);
            }
            // The new URMRules instance is subscribed before the transaction begins, so the
            // subscription is already in place when OnChanged handlers run.
            if (value != null)
            {
                this.SubscribeToChildObject(UserRightsRulesSchemaName, value);
            }

            ValroTro.Aom.Transactions.Manager transaction = TransactionManager;
            try
            {
                if (transaction != null)
                {
					transaction.BeginTransaction(); 
                }
                args.Type = ValroTro.Aom.Events.Action.Exit;
                OnChanged(this, args);
                OnPropertyChanged(@"UserRightsRules");

                if (transaction != null)
                {
                    transaction.Commit();
                }
            }
            catch(Exception ex)
            {
                if (ex is AomBusinessRuleViolationException)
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

                throw ex;
            }
        }
    }

    /// <summary>
    /// Object property 'SelfElevationRules' getter.
    /// </summary>
    [AomXmlObject]
    [Browsable(false)]
    public SelfElevationRules SelfElevationRules
    {
        // Only this getter and the setter below touch the "SelfElevationRules" key in this class.
        get
        {
            object currentValue;
            if (m_objects.TryGetValue(SelfElevationRulesSchemaName, out currentValue))
            {
                return (SelfElevationRules)currentValue;
            }
            // The property and its type share the name SelfElevationRules. C# resolves
            // SelfElevationRules.ManufactureInstance() here to the type's static factory, not to a
            // member reached through the property's value.
            SelfElevationRules newObject = SelfElevationRules.ManufactureInstance();
            if (newObject != null)
            {
                m_objects[SelfElevationRulesSchemaName] = newObject;
                this.SubscribeToChildObject(SelfElevationRulesSchemaName, newObject);
            }
            return newObject;
        }
        set
        {
            if (value != null && value.IsOwned)
            {
                throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
            }
            object currentValue;
            bool isDefault = false;
            m_objects.TryGetValue(SelfElevationRulesSchemaName, out currentValue);
            isDefault = IsObjectNull(SelfElevationRulesSchemaName);
            PropertyArgs args = new PropertyArgs(this, SelfElevationRulesSchemaName, true, value, currentValue, isDefault);

            // OnChanging sees the value from before the swap. If the entry was never created, that
            // value is null, even though a read would have produced a new object.
            OnChanging(this, args);
            if (currentValue != null)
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
                this.SubscribeToChildObject(SelfElevationRulesSchemaName, value);
            }

            ValroTro.Aom.Transactions.Manager transaction = TransactionManager;
            try
            {
                if (transaction != null)
                {
					transaction.BeginTransaction(); 
                }
                args.Type = ValroTro.Aom.Events.Action.Exit;
                OnChanged(this, args);
                OnPropertyChanged(@"SelfElevationRules");

                if (transaction != null)
                {
                    transaction.Commit();
                }
            }
            catch(Exception ex)
            {
                // Undo is reserved for AomBusinessRuleViolationException. Any other failure from a
                // handler, such as an ArgumentException, takes Rollback before being rethrown.
                if (ex is AomBusinessRuleViolationException)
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

                throw ex;
            }
        }
    }

    #endregion

    #region Member Functions

    /// <summary>
    /// Overridden ToString method. Serializes the Object into a string containing the Xml.
    /// </summary>
    public override string ToString()
    {
        // Delegates to the inherited Xml property, so formatting, concatenation and debugger
        // displays of a Rule show its serialized form rather than the type name. Each call reads
        // Xml again; nothing is cached here.
        return this.Xml;
    }    

    #endregion

}
}
