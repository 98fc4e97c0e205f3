/*
 * Models the AM.ApplicationGroup schema element, a RuleItem that owns five child collections:
 * files, folders, signature files, network connections and drives. Each collection lives in the
 * inherited m_objects dictionary under its schema-name constant. A getter creates a missing
 * collection on first read, then stores it and subscribes to it, so reading a property also adds
 * that child to the object. A setter rejects an already-owned collection, raises OnChanging, swaps
 * the stored child and its subscription, and raises OnChanged and OnPropertyChanged inside a
 * transaction. If a handler throws, that transaction is undone or rolled back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using ValroTro.Aom;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Events;
using ValroTro.Aom.Attributes;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;

namespace Eltator.AM
{
    /// <summary>
    /// This class encapsulates the XML element 'ApplicationGroup' in the actual XML schema.
    /// </summary>

    [Serializable]
    [AomXmlClassAttribute(FullyQualifiedName="AM.ApplicationGroup")]
    public class ApplicationGroup : RuleItem
    {
        /// <summary>
        /// When this and a non-empty SubClassName are both set, ManufactureInstance builds that
        /// subclass instead of this class.
        /// </summary>
        public static Assembly SubClassAssembly;
        public static String SubClassName;
        public static String AomStaticSchemaClassName = "AM.ApplicationGroup";
        /// <summary>
        /// These constants serve as keys into m_objects and as the property names passed to change
        /// events. The five must stay distinct, because two properties sharing a key would
        /// overwrite each other's collection.
        /// </summary>
        public const String FilesSchemaName = "Files";
        public const String FoldersSchemaName = "Folders";
        public const String SignatureFilesSchemaName = "SignatureFiles";
        public const String NetworkConnectionsSchemaName = "NetworkConnections";
        public const String DrivesSchemaName = "Drives";

        #region Constructors/CCs

        // ++++++ Protected ++++++++++++
        protected ApplicationGroup() : base()
        {
        }


        // ++++++ Public ++++++++++++
        public static ApplicationGroup ManufactureInstance()
        {
            ApplicationGroup newApplicationGroup = null;
            // The subclass route needs an assembly and a non-empty type name. Otherwise a plain
            // ApplicationGroup is constructed.
            if ((SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0))
            {
                // Manufacture the instance using a dynamically loaded object assembly
                Type lType = SubClassAssembly.GetType(SubClassName);
                // Invokes the subclass's static ManufactureInstance with no arguments, unlike the
                // dictionary factories, which pass false. A result that is not an ApplicationGroup
                // becomes null through the as cast and raises the exception below.
                newApplicationGroup = lType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as ApplicationGroup;
            }
            else
            {
                // Manufacture the instance as per normal
                newApplicationGroup = new ApplicationGroup();
            }
            if (newApplicationGroup == null)
            {
                throw new AomApplicationException("ERROR: Failed to create an instance of class ApplicationGroup");
            }
            // Reset is applied on both routes before the instance is handed back.
            newApplicationGroup.Reset();
            return newApplicationGroup;
        }
        #endregion
        #region Properties

        [CategoryAttribute("Aom Schema Definition")]
        public override String AomSchemaClassName
        {
            get
            {
                return "AM.ApplicationGroup";
            }
        }

        [CategoryAttribute("Aom Schema Definition")]
        public override Definition AomSchemaDefinition
        {
            get
            {
                return AMSchema.Definition;
            }
        }
        /// <summary>
        /// Serialized as a child XML object and hidden from property grids. The getter and setter
        /// below form the pattern that the other four collection properties repeat.
        /// </summary>
        [AomXmlObjectAttribute()]
        [Browsable(false)]
        public FileCollection  Files
        {
            get
            {
                object lValue;
                // An existing entry is returned as is. The entry is absent on the first read and
                // after null has been assigned.
                if (m_objects.TryGetValue(FilesSchemaName, out lValue)) { return ((FileCollection )lValue); }

                // If the factory returns null, nothing is stored and null is returned, so the next
                // read tries again.
                FileCollection newFiles = FileCollection.ManufactureInstance();
                if (newFiles != null)
                {
                    m_objects[FilesSchemaName] = newFiles;
                    // Registers the new child the same way the setter registers an assigned
                    // collection, so lazily created and assigned collections are treated alike.
                    SubscribeToChildObject(FilesSchemaName, newFiles);
                }
                return (FileCollection )newFiles;
            }
            set
            {
                // A collection already owned elsewhere cannot be attached here. Null is accepted
                // and clears the property.
                if ((value != null) && (value.IsOwned)) { throw new AomObjectAlreadyOwnedException(); }
                object lCurrentValue;
                Boolean isNull = false;
                m_objects.TryGetValue(FilesSchemaName, out lCurrentValue);
                // The IsObjectNull result travels to handlers in PropertyArgs, together with the
                // new and old values.
                isNull = IsObjectNull(FilesSchemaName);
                PropertyArgs lArgs = new PropertyArgs((AomObjectBase)this, FilesSchemaName, true, value, lCurrentValue, isNull);
                // OnChanging runs before any state changes. If a handler throws here, the stored
                // collection and its subscription stay as they were.
                OnChanging(this, lArgs);
                // The old child is unsubscribed before it is replaced, so it no longer stays
                // linked to this object.
                if (lCurrentValue != null) { UnsubscribeFromChildObject(FilesSchemaName); }
                m_objects[FilesSchemaName] = value;
                // Assigning null removes the entry entirely, so the next get creates a fresh empty
                // collection instead of returning null.
                if (value == null)
                {
                    m_objects.Remove(FilesSchemaName);
                }
                if (value != null) { SubscribeToChildObject(FilesSchemaName,value); }
                // Without a transaction manager the events still fire, but nothing is committed,
                // undone or rolled back.
                Manager lTransactionManager = (Manager )TransactionManager;
                try
                {
                    // Only the notifications run inside the transaction. The m_objects update
                    // above has already happened by the time it begins.
                    if (lTransactionManager != null) { lTransactionManager.BeginTransaction(); }
                    lArgs.Type = ValroTro.Aom.Events.Action.Changed;
                    OnChanged(this, lArgs);
                    OnPropertyChanged(FilesSchemaName);
                    if (lTransactionManager != null) { lTransactionManager.Commit(); }
                }
                catch (Exception e)
                {
                    // A business-rule violation raised by a handler is undone, and any other
                    // exception rolls the transaction back. In both cases the exception is
                    // rethrown to the caller.
                    if (e is AomBusinessRuleViolationException) { if (lTransactionManager != null) { lTransactionManager.Undo(); } }
                    else 
                    { if (lTransactionManager != null) { lTransactionManager.Rollback(); } }
                    throw e;
                }
            }
        }
        /// <summary>
        /// Folders follows the same lazy-create getter and notifying setter as Files, keyed by
        /// FoldersSchemaName.
        /// </summary>
        [AomXmlObjectAttribute()]
        [Browsable(false)]
        public FolderCollection  Folders
        {
            get
            {
                object lValue;
                if (m_objects.TryGetValue(FoldersSchemaName, out lValue)) { return ((FolderCollection )lValue); }

                // Reached only on the first read, or after null was assigned. A null result is
                // returned without being stored.
                FolderCollection newFolders = FolderCollection.ManufactureInstance();
                if (newFolders != null)
                {
                    m_objects[FoldersSchemaName] = newFolders;
                    SubscribeToChildObject(FoldersSchemaName, newFolders);
                }
                return (FolderCollection )newFolders;
            }
            set
            {
                // Same ownership rule as Files: an owned folder collection is refused, and null
                // clears the entry.
                if ((value != null) && (value.IsOwned)) { throw new AomObjectAlreadyOwnedException(); }
                object lCurrentValue;
                Boolean isNull = false;
                m_objects.TryGetValue(FoldersSchemaName, out lCurrentValue);
                isNull = IsObjectNull(FoldersSchemaName);
                PropertyArgs lArgs = new PropertyArgs((AomObjectBase)this, FoldersSchemaName, true, value, lCurrentValue, isNull);
                // Raised before any change, so a throwing handler leaves the current folders in
                // place.
                OnChanging(this, lArgs);
                if (lCurrentValue != null) { UnsubscribeFromChildObject(FoldersSchemaName); }
                m_objects[FoldersSchemaName] = value;
                // Removing the key means the next read builds an empty FolderCollection.
                if (value == null)
                {
                    m_objects.Remove(FoldersSchemaName);
                }
                if (value != null) { SubscribeToChildObject(FoldersSchemaName,value); }
                Manager lTransactionManager = (Manager )TransactionManager;
                try
                {
                    if (lTransactionManager != null) { lTransactionManager.BeginTransaction(); }
                    lArgs.Type = ValroTro.Aom.Events.Action.Changed;
                    OnChanged(this, lArgs);
                    OnPropertyChanged(FoldersSchemaName);
                    if (lTransactionManager != null) { lTransactionManager.Commit(); }
                }
                catch (Exception e)
                {
                    // Undo for business-rule violations, rollback for anything else, then rethrow.
                    if (e is AomBusinessRuleViolationException) { if (lTransactionManager != null) { lTransactionManager.Undo(); } }
                    else 
                    { if (lTransactionManager != null) { lTransactionManager.Rollback(); } }
                    throw e;
                }
            }
        }
        /// <summary>
        /// SignatureFiles repeats the Files pattern under SignatureFilesSchemaName.
        /// </summary>
        [AomXmlObjectAttribute()]
        [Browsable(false)]
        public SignatureFileCollection  SignatureFiles
        {
            get
            {
                object lValue;
                if (m_objects.TryGetValue(SignatureFilesSchemaName, out lValue)) { return ((SignatureFileCollection )lValue); }

                // Created lazily. Stored and subscribed only when the factory returns an instance.
                SignatureFileCollection newSignatureFiles = SignatureFileCollection.ManufactureInstance();
                if (newSignatureFiles != null)
                {
                    m_objects[SignatureFilesSchemaName] = newSignatureFiles;
                    SubscribeToChildObject(SignatureFilesSchemaName, newSignatureFiles);
                }
                return (SignatureFileCollection )newSignatureFiles;
            }
            set
            {
                // Rejects a signature file collection that already belongs to another parent.
                if ((value != null) && (value.IsOwned)) { throw new AomObjectAlreadyOwnedException(); }
                object lCurrentValue;
                Boolean isNull = false;
                m_objects.TryGetValue(SignatureFilesSchemaName, out lCurrentValue);
                isNull = IsObjectNull(SignatureFilesSchemaName);
                PropertyArgs lArgs = new PropertyArgs((AomObjectBase)this, SignatureFilesSchemaName, true, value, lCurrentValue, isNull);
                OnChanging(this, lArgs);
                if (lCurrentValue != null) { UnsubscribeFromChildObject(SignatureFilesSchemaName); }
                // The new value replaces the old one. A null value then has its key removed below.
                m_objects[SignatureFilesSchemaName] = value;
                if (value == null)
                {
                    m_objects.Remove(SignatureFilesSchemaName);
                }
                if (value != null) { SubscribeToChildObject(SignatureFilesSchemaName,value); }
                Manager lTransactionManager = (Manager )TransactionManager;
                try
                {
                    if (lTransactionManager != null) { lTransactionManager.BeginTransaction(); }
                    lArgs.Type = ValroTro.Aom.Events.Action.Changed;
                    OnChanged(this, lArgs);
                    OnPropertyChanged(SignatureFilesSchemaName);
                    if (lTransactionManager != null) { lTransactionManager.Commit(); }
                }
                catch (Exception e)
                {
                    // The exception type decides between Undo and Rollback, and the exception
                    // always propagates.
                    if (e is AomBusinessRuleViolationException) { if (lTransactionManager != null) { lTransactionManager.Undo(); } }
                    else 
                    { if (lTransactionManager != null) { lTransactionManager.Rollback(); } }
                    throw e;
                }
            }
        }
        /// <summary>
        /// NetworkConnections repeats the Files pattern under NetworkConnectionsSchemaName.
        /// </summary>
        [AomXmlObjectAttribute()]
        [Browsable(false)]
        public NetworkConnectionCollection  NetworkConnections
        {
            get
            {
                object lValue;
                if (m_objects.TryGetValue(NetworkConnectionsSchemaName, out lValue)) { return ((NetworkConnectionCollection )lValue); }

                // First read or read after clearing: a new collection is manufactured and
                // attached.
                NetworkConnectionCollection newNetworkConnections = NetworkConnectionCollection.ManufactureInstance();
                if (newNetworkConnections != null)
                {
                    m_objects[NetworkConnectionsSchemaName] = newNetworkConnections;
                    SubscribeToChildObject(NetworkConnectionsSchemaName, newNetworkConnections);
                }
                return (NetworkConnectionCollection )newNetworkConnections;
            }
            set
            {
                // Owned collections are refused before any event fires.
                if ((value != null) && (value.IsOwned)) { throw new AomObjectAlreadyOwnedException(); }
                object lCurrentValue;
                Boolean isNull = false;
                m_objects.TryGetValue(NetworkConnectionsSchemaName, out lCurrentValue);
                isNull = IsObjectNull(NetworkConnectionsSchemaName);
                PropertyArgs lArgs = new PropertyArgs((AomObjectBase)this, NetworkConnectionsSchemaName, true, value, lCurrentValue, isNull);
                OnChanging(this, lArgs);
                // The subscription moves from the old child to the new one across this line and
                // the lines below.
                if (lCurrentValue != null) { UnsubscribeFromChildObject(NetworkConnectionsSchemaName); }
                m_objects[NetworkConnectionsSchemaName] = value;
                if (value == null)
                {
                    m_objects.Remove(NetworkConnectionsSchemaName);
                }
                if (value != null) { SubscribeToChildObject(NetworkConnectionsSchemaName,value); }
                Manager lTransactionManager = (Manager )TransactionManager;
                try
                {
                    if (lTransactionManager != null) { lTransactionManager.BeginTransaction(); }
                    lArgs.Type = ValroTro.Aom.Events.Action.Changed;
                    OnChanged(this, lArgs);
                    OnPropertyChanged(NetworkConnectionsSchemaName);
                    if (lTransactionManager != null) { lTransactionManager.Commit(); }
                }
                catch (Exception e)
                {
                    if (e is AomBusinessRuleViolationException) { if (lTransactionManager != null) { lTransactionManager.Undo(); } }
                    else 
                    { if (lTransactionManager != null) { lTransactionManager.Rollback(); } }
                    throw e;
                }
            }
        }
        /// <summary>
        /// Drives repeats the Files pattern under DrivesSchemaName.
        /// </summary>
        [AomXmlObjectAttribute()]
        [Browsable(false)]
        public DriveCollection  Drives
        {
            get
            {
                object lValue;
                if (m_objects.TryGetValue(DrivesSchemaName, out lValue)) { return ((DriveCollection )lValue); }

                // Manufactured on demand, like the other four collections.
                DriveCollection newDrives = DriveCollection.ManufactureInstance();
                if (newDrives != null)
                {
                    m_objects[DrivesSchemaName] = newDrives;
                    SubscribeToChildObject(DrivesSchemaName, newDrives);
                }
                return (DriveCollection )newDrives;
            }
            set
            {
                // An owned drive collection is refused. Null clears the property.
                if ((value != null) && (value.IsOwned)) { throw new AomObjectAlreadyOwnedException(); }
                object lCurrentValue;
                Boolean isNull = false;
                m_objects.TryGetValue(DrivesSchemaName, out lCurrentValue);
                isNull = IsObjectNull(DrivesSchemaName);
                PropertyArgs lArgs = new PropertyArgs((AomObjectBase)this, DrivesSchemaName, true, value, lCurrentValue, isNull);
                OnChanging(this, lArgs);
                if (lCurrentValue != null) { UnsubscribeFromChildObject(DrivesSchemaName); }
                m_objects[DrivesSchemaName] = value;
                if (value == null)
                {
                    m_objects.Remove(DrivesSchemaName);
                }
                if (value != null) { SubscribeToChildObject(DrivesSchemaName,value); }
                // Same transaction handling as the other setters: begin, notify, commit, or undo
                // or roll back on failure.
                Manager lTransactionManager = (Manager )TransactionManager;
                try
                {
                    if (lTransactionManager != null) { lTransactionManager.BeginTransaction(); }
                    lArgs.Type = ValroTro.Aom.Events.Action.Changed;
                    OnChanged(this, lArgs);
                    OnPropertyChanged(DrivesSchemaName);
                    if (lTransactionManager != null) { lTransactionManager.Commit(); }
                }
                catch (Exception e)
                {
                    if (e is AomBusinessRuleViolationException) { if (lTransactionManager != null) { lTransactionManager.Undo(); } }
                    else 
                    { if (lTransactionManager != null) { lTransactionManager.Rollback(); } }
                    throw e;
                }
            }
        }
        #endregion

        #region Methods

        // Override System.Object.ToString()
        public override String ToString()
        {
            // Returns the serialized Xml, so debugger and log output show the element content.
            return Xml;
        }
        #endregion
    }
}
