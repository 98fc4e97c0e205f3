/*
 * An application group rule item that owns six child containers: files, folders, signature files,
 * network connections, drives and Windows Store apps. Each is stored in the inherited m_objects
 * table under its schema-name constant. Every child property follows one pattern. The getter
 * creates and subscribes to an empty container on first read. The setter checks ownership, raises
 * OnChanging and swaps the stored child and its subscription, then raises OnChanged and
 * OnPropertyChanged inside a transaction when a TransactionManager exists. ManufactureInstance
 * creates instances through a registered subclass or the protected constructor and resets each
 * one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml; 
using System.Reflection; 
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom; 
using ValroTro.Aom.Events; 
using ValroTro.Aom.Generic;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Schema;
using System.Resources; 



namespace Bravitor.AM
{
    [SerializableAttribute()]
    [AomXmlClassAttribute(FullyQualifiedName="AM.ApplicationGroup")]
    public class ApplicationGroup : RuleItem
    {
        /// <summary>
        /// Was created for internal use only. 
        /// </summary>
        protected ApplicationGroup()
            : base()
        {
        }

        /// <summary>
        /// Unlike the dictionary factories, this invokes the subclass's static ManufactureInstance
        /// with no arguments. A result that is not an ApplicationGroup becomes null through the
        /// cast, and the exception below reports it.
        /// </summary>
        public static ApplicationGroup ManufactureInstance()
        {
            ApplicationGroup instance = null;
            if ((SubClassAssembly != null) && (SubClassName != null && SubClassName.Length > 0))
            {
                Type c = SubClassAssembly.GetType(SubClassName);
                instance = c.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as ApplicationGroup;
            }
            else
            {
                instance = new ApplicationGroup();
            }
            if (instance == null)
            {
                throw new AomApplicationException("ERROR: Failed to create an instance of class ApplicationGroup");
            }
            // Reset runs on every instance returned, whether it came from the subclass factory or
            // from the constructor.
            instance.Reset();
            return instance;
        }

        
        public static string AomStaticSchemaClassName = "AM.ApplicationGroup";
        
        /// <summary>
        /// The subclass path is taken only when SubClassAssembly is set and SubClassName is set and
        /// non-empty.
        /// </summary>
        public static System.Reflection.Assembly SubClassAssembly;
        
        public static string SubClassName;
        /// <summary>
        /// Each of these keys does three jobs: it names the m_objects entry, names the child
        /// subscription, and is the property name passed to PropertyArgs and OnPropertyChanged.
        /// Renaming one changes all three.
        /// </summary>
        public const string FilesSchemaName = "Files";
        public const string FoldersSchemaName = "Folders";
        public const string SignatureFilesSchemaName = "SignatureFiles";
        public const string NetworkConnectionsSchemaName = "NetworkConnections";
        public const string DrivesSchemaName = "Drives";
        public const string WindowsStoreAppsSchemaName = "WindowsStoreApps";

        /// <summary>
        /// Returns the same literal as AomStaticSchemaClassName, while AomSchemaDefinition below
        /// returns the shared AMSchema.Definition.
        /// </summary>
        [Category("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            get
            {
                return "AM.ApplicationGroup"; 
            }
        }

        [Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
        {
            get
            {
                return AMSchema.Definition; 
            }
        }

        [AomXmlObjectAttribute()]
        [Browsable(false)]
        public FileCollection Files
        {
            get
            {
                // A read never raises change events or opens a transaction. On a miss the
                // container is manufactured, cached and subscribed, so later reads return that
                // same object. If the factory yields null, nothing is cached, null is returned and
                // the next read tries again.
                object obj;
                if (m_objects.TryGetValue(FilesSchemaName, out obj))
                {
                    return (FileCollection)obj;
                }
                else
                {
                    FileCollection subObject = FileCollection.ManufactureInstance();
                    if (subObject != null)
                    {
                        m_objects[FilesSchemaName] = subObject;
                        // Subscribing right after caching wires a lazily created child to this
                        // group through the same SubscribeToChildObject call the setter uses.
                        SubscribeToChildObject(FilesSchemaName, subObject);
                    }
                    return subObject;
                }
            }
            set
            {
                // An object already owned elsewhere is refused before any state is read or any
                // event is raised. Null is allowed and clears the child.
                if (value != null && value.IsOwned)
                {
                    throw new AomObjectAlreadyOwnedException();
                }
                object   oldValue;
                bool isOldObjectNull = false;
                // The previous child is captured before anything changes, so the event arguments
                // carry both the new and the old value.
                m_objects.TryGetValue(FilesSchemaName, out oldValue);
                // IsObjectNull is queried apart from the lookup, and its answer goes to
                // PropertyArgs as the old-object-null flag.
                isOldObjectNull = IsObjectNull(FilesSchemaName);
                PropertyArgs xevent = new PropertyArgs(this, FilesSchemaName, true, value, oldValue, isOldObjectNull);
                // OnChanging runs before the table is touched, so an exception from a handler
                // leaves the old child and its subscription in place.
                OnChanging(this, xevent);
                if (oldValue != null)
                {
                    UnsubscribeFromChildObject(FilesSchemaName);
                }
                // A null assignment stores null and then removes the entry. A later read of Files
                // therefore finds no entry and manufactures a fresh empty collection instead of
                // returning null.
                m_objects[FilesSchemaName] = value;
                if (value == null)
                {
                    m_objects.Remove(FilesSchemaName);
                }
                if (value != null)
                {
                    SubscribeToChildObject(FilesSchemaName, value);
                }
                // The swap above has already happened outside the transaction; only the
                // notifications run inside it. Without a TransactionManager the same events are
                // raised with no begin, commit or recovery calls.
                Manager manager = TransactionManager;
                try
                {
                    if (manager != null)
                    {
                        manager.BeginTransaction();
                    }
                    // The same event object is reused: OnChanging saw it with its constructed
                    // type, and it is switched to Update before OnChanged.
                    xevent.Type= ValroTro.Aom.Events.Action.Update;
                    OnChanged(this, xevent);
                    // OnPropertyChanged follows OnChanged, both inside the try, so a failure in
                    // either reaches the recovery in the catch.
                    OnPropertyChanged(FilesSchemaName);
                    if (manager != null)
                    {
                        // Commit runs only after both notifications succeed, and an exception from
                        // Commit itself is handled by the same catch.
                        manager.Commit();
                    }
                }
                catch (Exception ex)
                {
                    // Business-rule violations raised inside the try lead to Undo, and any other
                    // failure leads to Rollback. In both cases the exception goes on to the
                    // caller.
                    if (ex is AomBusinessRuleViolationException)
                    {
                        if (manager != null)
                        {
                            manager.Undo();
                        }
                    }
                    else if (manager != null)
                    {
                        manager.Rollback();
                    }
                    throw ex;
                }
            }
        }

        [AomXmlObjectAttribute()]
        [Browsable(false)]
        public FolderCollection Folders
        {
            get
            {
                // Lazy creation works as for Files, under FoldersSchemaName. The FolderCollection
                // made here stays in m_objects until the setter replaces or clears it.
                object obj;
                if (m_objects.TryGetValue(FoldersSchemaName, out obj))
                {
                    return (FolderCollection)obj;
                }
                else
                {
                    FolderCollection subObject = FolderCollection.ManufactureInstance();
                    if (subObject != null)
                    {
                        m_objects[FoldersSchemaName] = subObject;
                        SubscribeToChildObject(FoldersSchemaName, subObject);
                    }
                    return subObject;
                }
            }
            set
            {
                // Steps run in the same order as in the Files setter: ownership check, OnChanging,
                // unsubscribe, store or remove, subscribe, then notifications in a transaction.
                if (value != null && value.IsOwned)
                {
                    throw new AomObjectAlreadyOwnedException();
                }
                object   oldValue;
                bool isOldObjectNull = false;
                m_objects.TryGetValue(FoldersSchemaName, out oldValue);
                isOldObjectNull = IsObjectNull(FoldersSchemaName);
                PropertyArgs xevent = new PropertyArgs(this, FoldersSchemaName, true, value, oldValue, isOldObjectNull);
                OnChanging(this, xevent);
                if (oldValue != null)
                {
                    UnsubscribeFromChildObject(FoldersSchemaName);
                }
                // Clearing with null removes the entry, so the next read of Folders builds a new
                // empty FolderCollection.
                m_objects[FoldersSchemaName] = value;
                if (value == null)
                {
                    m_objects.Remove(FoldersSchemaName);
                }
                if (value != null)
                {
                    SubscribeToChildObject(FoldersSchemaName, value);
                }
                Manager manager = TransactionManager;
                try
                {
                    if (manager != null)
                    {
                        manager.BeginTransaction();
                    }
                    xevent.Type= ValroTro.Aom.Events.Action.Update;
                    OnChanged(this, xevent);
                    OnPropertyChanged(FoldersSchemaName);
                    if (manager != null)
                    {
                        manager.Commit();
                    }
                }
                catch (Exception ex)
                {
                    // Rule violations are undone and other errors rolled back before the rethrow,
                    // exactly as for Files.
                    if (ex is AomBusinessRuleViolationException)
                    {
                        if (manager != null)
                        {
                            manager.Undo();
                        }
                    }
                    else if (manager != null)
                    {
                        manager.Rollback();
                    }
                    throw ex;
                }
            }
        }

        [AomXmlObjectAttribute()]
        [Browsable(false)]
        public SignatureFileCollection SignatureFiles
        {
            get
            {
                object obj;
                // A SignatureFileCollection is created lazily and cached under
                // SignatureFilesSchemaName only when the factory returns a non-null object.
                if (m_objects.TryGetValue(SignatureFilesSchemaName, out obj))
                {
                    return (SignatureFileCollection)obj;
                }
                else
                {
                    SignatureFileCollection subObject = SignatureFileCollection.ManufactureInstance();
                    if (subObject != null)
                    {
                        m_objects[SignatureFilesSchemaName] = subObject;
                        SubscribeToChildObject(SignatureFilesSchemaName, subObject);
                    }
                    return subObject;
                }
            }
            set
            {
                if (value != null && value.IsOwned)
                {
                    throw new AomObjectAlreadyOwnedException();
                }
                object   oldValue;
                bool isOldObjectNull = false;
                m_objects.TryGetValue(SignatureFilesSchemaName, out oldValue);
                isOldObjectNull = IsObjectNull(SignatureFilesSchemaName);
                PropertyArgs xevent = new PropertyArgs(this, SignatureFilesSchemaName, true, value, oldValue, isOldObjectNull);
                // Handlers see the old and new signature file collections before any change. A
                // throw here leaves the stored child as it was.
                OnChanging(this, xevent);
                if (oldValue != null)
                {
                    UnsubscribeFromChildObject(SignatureFilesSchemaName);
                }
                m_objects[SignatureFilesSchemaName] = value;
                if (value == null)
                {
                    m_objects.Remove(SignatureFilesSchemaName);
                }
                if (value != null)
                {
                    SubscribeToChildObject(SignatureFilesSchemaName, value);
                }
                // Notifications for SignatureFiles run in their own transaction. The stored child
                // has already been swapped by the time BeginTransaction is called.
                Manager manager = TransactionManager;
                try
                {
                    if (manager != null)
                    {
                        manager.BeginTransaction();
                    }
                    xevent.Type= ValroTro.Aom.Events.Action.Update;
                    OnChanged(this, xevent);
                    OnPropertyChanged(SignatureFilesSchemaName);
                    if (manager != null)
                    {
                        manager.Commit();
                    }
                }
                catch (Exception ex)
                {
                    if (ex is AomBusinessRuleViolationException)
                    {
                        if (manager != null)
                        {
                            manager.Undo();
                        }
                    }
                    else if (manager != null)
                    {
                        manager.Rollback();
                    }
                    throw ex;
                }
            }
        }

        [AomXmlObjectAttribute()]
        [Browsable(false)]
        public NetworkConnectionCollection NetworkConnections
        {
            get
            {
                object obj;
                // The first read creates and subscribes a NetworkConnectionCollection; reads never
                // raise change events.
                if (m_objects.TryGetValue(NetworkConnectionsSchemaName, out obj))
                {
                    return (NetworkConnectionCollection)obj;
                }
                else
                {
                    NetworkConnectionCollection subObject = NetworkConnectionCollection.ManufactureInstance();
                    if (subObject != null)
                    {
                        m_objects[NetworkConnectionsSchemaName] = subObject;
                        SubscribeToChildObject(NetworkConnectionsSchemaName, subObject);
                    }
                    return subObject;
                }
            }
            set
            {
                // Assigning a collection owned by another object throws
                // AomObjectAlreadyOwnedException before OnChanging is raised.
                if (value != null && value.IsOwned)
                {
                    throw new AomObjectAlreadyOwnedException();
                }
                object   oldValue;
                bool isOldObjectNull = false;
                m_objects.TryGetValue(NetworkConnectionsSchemaName, out oldValue);
                isOldObjectNull = IsObjectNull(NetworkConnectionsSchemaName);
                PropertyArgs xevent = new PropertyArgs(this, NetworkConnectionsSchemaName, true, value, oldValue, isOldObjectNull);
                OnChanging(this, xevent);
                if (oldValue != null)
                {
                    UnsubscribeFromChildObject(NetworkConnectionsSchemaName);
                }
                // After a null assignment no entry is left, and the next getter read manufactures
                // a replacement collection.
                m_objects[NetworkConnectionsSchemaName] = value;
                if (value == null)
                {
                    m_objects.Remove(NetworkConnectionsSchemaName);
                }
                if (value != null)
                {
                    SubscribeToChildObject(NetworkConnectionsSchemaName, value);
                }
                Manager manager = TransactionManager;
                try
                {
                    if (manager != null)
                    {
                        manager.BeginTransaction();
                    }
                    xevent.Type= ValroTro.Aom.Events.Action.Update;
                    OnChanged(this, xevent);
                    OnPropertyChanged(NetworkConnectionsSchemaName);
                    if (manager != null)
                    {
                        manager.Commit();
                    }
                }
                catch (Exception ex)
                {
                    if (ex is AomBusinessRuleViolationException)
                    {
                        if (manager != null)
                        {
                            manager.Undo();
                        }
                    }
                    else if (manager != null)
                    {
                        manager.Rollback();
                    }
                    throw ex;
                }
            }
        }

        [AomXmlObjectAttribute()]
        [Browsable(false)]
        public DriveCollection Drives
        {
            get
            {
                object obj;
                // The same lazy pattern applies to DriveCollection under DrivesSchemaName.
                if (m_objects.TryGetValue(DrivesSchemaName, out obj))
                {
                    return (DriveCollection)obj;
                }
                else
                {
                    DriveCollection subObject = DriveCollection.ManufactureInstance();
                    if (subObject != null)
                    {
                        m_objects[DrivesSchemaName] = subObject;
                        SubscribeToChildObject(DrivesSchemaName, subObject);
                    }
                    return subObject;
                }
            }
            set
            {
                if (value != null && value.IsOwned)
                {
                    throw new AomObjectAlreadyOwnedException();
                }
                object   oldValue;
                bool isOldObjectNull = false;
                // The old drive collection and its null state feed the event arguments, and both
                // are read before the new value is stored.
                m_objects.TryGetValue(DrivesSchemaName, out oldValue);
                isOldObjectNull = IsObjectNull(DrivesSchemaName);
                PropertyArgs xevent = new PropertyArgs(this, DrivesSchemaName, true, value, oldValue, isOldObjectNull);
                OnChanging(this, xevent);
                if (oldValue != null)
                {
                    UnsubscribeFromChildObject(DrivesSchemaName);
                }
                m_objects[DrivesSchemaName] = value;
                if (value == null)
                {
                    m_objects.Remove(DrivesSchemaName);
                }
                if (value != null)
                {
                    SubscribeToChildObject(DrivesSchemaName, value);
                }
                Manager manager = TransactionManager;
                try
                {
                    if (manager != null)
                    {
                        manager.BeginTransaction();
                    }
                    xevent.Type= ValroTro.Aom.Events.Action.Update;
                    OnChanged(this, xevent);
                    OnPropertyChanged(DrivesSchemaName);
                    if (manager != null)
                    {
                        manager.Commit();
                    }
                }
                catch (Exception ex)
                {
                    // Undo for business-rule violations, Rollback otherwise. The rethrow means the
                    // caller sees the original exception object.
                    if (ex is AomBusinessRuleViolationException)
                    {
                        if (manager != null)
                        {
                            manager.Undo();
                        }
                    }
                    else if (manager != null)
                    {
                        manager.Rollback();
                    }
                    throw ex;
                }
            }
        }

        [AomXmlObjectAttribute()]
        [Browsable(false)]
        public WindowsStoreAppDictionary WindowsStoreApps
        {
            get
            {
                object obj;
                // This child is a WindowsStoreAppDictionary rather than one of the collection
                // types, but it is created, cached and subscribed the same way on first read.
                if (m_objects.TryGetValue(WindowsStoreAppsSchemaName, out obj))
                {
                    return (WindowsStoreAppDictionary)obj;
                }
                else
                {
                    WindowsStoreAppDictionary subObject = WindowsStoreAppDictionary.ManufactureInstance();
                    if (subObject != null)
                    {
                        m_objects[WindowsStoreAppsSchemaName] = subObject;
                        SubscribeToChildObject(WindowsStoreAppsSchemaName, subObject);
                    }
                    return subObject;
                }
            }
            set
            {
                // The ownership check applies to this dictionary too. One whose IsOwned is true
                // cannot be assigned here.
                if (value != null && value.IsOwned)
                {
                    throw new AomObjectAlreadyOwnedException();
                }
                object   oldValue;
                bool isOldObjectNull = false;
                m_objects.TryGetValue(WindowsStoreAppsSchemaName, out oldValue);
                isOldObjectNull = IsObjectNull(WindowsStoreAppsSchemaName);
                PropertyArgs xevent = new PropertyArgs(this, WindowsStoreAppsSchemaName, true, value, oldValue, isOldObjectNull);
                OnChanging(this, xevent);
                if (oldValue != null)
                {
                    UnsubscribeFromChildObject(WindowsStoreAppsSchemaName);
                }
                m_objects[WindowsStoreAppsSchemaName] = value;
                if (value == null)
                {
                    m_objects.Remove(WindowsStoreAppsSchemaName);
                }
                if (value != null)
                {
                    SubscribeToChildObject(WindowsStoreAppsSchemaName, value);
                }
                // When TransactionManager is null, OnChanged and OnPropertyChanged still fire, but
                // nothing is committed or recovered on failure.
                Manager manager = TransactionManager;
                try
                {
                    if (manager != null)
                    {
                        manager.BeginTransaction();
                    }
                    xevent.Type= ValroTro.Aom.Events.Action.Update;
                    OnChanged(this, xevent);
                    OnPropertyChanged(WindowsStoreAppsSchemaName);
                    if (manager != null)
                    {
                        manager.Commit();
                    }
                }
                catch (Exception ex)
                {
                    if (ex is AomBusinessRuleViolationException)
                    {
                        if (manager != null)
                        {
                            manager.Undo();
                        }
                    }
                    else if (manager != null)
                    {
                        manager.Rollback();
                    }
                    throw ex;
                }
            }
        }

        /// <summary>
        /// ToString yields the text of the Xml property.
        /// </summary>
        public override String ToString()
        {
            return this.Xml; 
        }
    }
}
