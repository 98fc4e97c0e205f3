/*
 * Builds and maintains an application group: a RuleItem that owns six child containers (files,
 * folders, signature files, network connections, drives and Windows Store apps), each stored under
 * a fixed schema name in the inherited m_objects table. ManufactureInstance creates the group,
 * either directly or through a subclass named by two static fields, and then resets it. Each
 * getter creates its container on first read and subscribes the group to it. Each setter rejects a
 * value already owned elsewhere, raises a changing notification, moves the subscription from the
 * old child to the new one, stores or removes the entry, and then raises changed notifications
 * inside a transaction when a transaction manager exists.
 */
namespace Seldavo.AM
{
  using System;
  using System.ComponentModel;
  /// <summary>
  ///  ApplicationGroup
  /// </summary>
  [Serializable]
  [ValroTro.Aom.Serialization.Attributes.AomXmlClassAttribute(FullyQualifiedName = "AM.ApplicationGroup")]
  public class ApplicationGroup : RuleItem
  {
    /// <summary>
    /// Both fields are static, so once they are set, every ManufactureInstance call in the process
    /// builds the named subclass instead of ApplicationGroup.
    /// </summary>
    public static System.Reflection.Assembly SubClassAssembly;
    public static string SubClassName;

    /// <summary>
    /// Protected: outside code obtains instances through ManufactureInstance, which also runs Reset
    /// on the new object.
    /// </summary>
    protected ApplicationGroup()
    {
    }

    /// <summary>
    /// Depend on this method to create instances of class ApplicationGroup
    /// </summary>
    public static ApplicationGroup ManufactureInstance()
    {
      ApplicationGroup instance = null;
      // This has been extracted to a static class variable defined within the code
      // that creates a singleton for an SDK instance
      if ((null != SubClassAssembly) && ("" != SubClassName) && (null != SubClassName))
      {
        // SubClassName must name a type inside SubClassAssembly, because Assembly.GetType returns
        // null for a name it cannot find.
        System.Type temp = SubClassAssembly.GetType(SubClassName);
        // Invokes a static, parameterless ManufactureInstance on the subclass (null target, null
        // argument list). The as cast turns a result that is not an ApplicationGroup into null.
        instance = temp.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, null) as ApplicationGroup;
      }
      else instance = new ApplicationGroup();
      // Catches both a subclass factory that returned null and one that returned an object of the
      // wrong type.
      if (null == instance)
      {
        throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class ApplicationGroup");
      }
      // Reset runs on both paths, so a subclass instance is reset here after its own factory has
      // already run.
      instance.Reset();
      return instance;
    }
    public static string AomStaticSchemaClassName = "AM.ApplicationGroup";

    /// <summary>
    /// These strings are the keys into m_objects and also the property names carried in change
    /// events and OnPropertyChanged; changing one changes both.
    /// </summary>
    public const string FilesSchemaName = "Files";
    public const string FoldersSchemaName = "Folders";
    public const string SignatureFilesSchemaName = "SignatureFiles";
    public const string NetworkConnectionsSchemaName = "NetworkConnections";
    public const string DrivesSchemaName = "Drives";
    public const string WindowsStoreAppsSchemaName = "WindowsStoreApps";


    [System.ComponentModel.CategoryAttribute("Aom Schema Definition")]
    public override string AomSchemaClassName { get { return "AM.ApplicationGroup"; } }

    [System.ComponentModel.CategoryAttribute("Aom Schema Definition")]
    public override ValroTro.Aom.Schema.Definition AomSchemaDefinition { get { return AMSchema.Definition; } }

    [ValroTro.Aom.Serialization.Attributes.AomXmlObject]
    [Browsable(false)]
    public FileCollection Files
    {
      // A read can modify the group: the first access creates an empty FileCollection, stores it
      // and subscribes to it, without raising any change event.
      get
      {
        object temp;
        if (m_objects.TryGetValue(FilesSchemaName, out temp)) return (FileCollection)temp;
        else
        {
          FileCollection coll = FileCollection.ManufactureInstance();
          // If the factory returns null, nothing is stored, so the next read tries to create the
          // collection again.
          if (null != coll)
          {
            m_objects[FilesSchemaName] = coll;
            this.SubscribeToChildObject(FilesSchemaName, coll);
          }
          return coll;
        }
      }
      set
      {
        // A child may have only one owner. Null skips this check and clears the property.
        if ((null != value) && (value.IsOwned))
        {
          throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
        }
        object temp;
        bool oldObjectIsNull = false;
        // The old value is captured before anything changes so the event arguments can report both
        // old and new.
        m_objects.TryGetValue(FilesSchemaName, out temp);
        oldObjectIsNull = IsObjectNull(FilesSchemaName);
        ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, FilesSchemaName, true, value, temp, oldObjectIsNull);
        // OnChanging fires before any state changes, so if a handler throws here the old
        // collection stays stored and subscribed.
        OnChanging(this, args);
        // The old child is unsubscribed by schema name before the new one is stored under the same
        // key.
        if (null != temp)
        {
              this.UnsubscribeFromChildObject(FilesSchemaName);
        }
        // The value is stored, and then removed if it is null. Assigning null therefore leaves no
        // entry, and the next get builds a fresh empty collection instead of returning null.
        m_objects[FilesSchemaName] = value;
        if (null == value)
        {
          m_objects.Remove(FilesSchemaName);
        }
        if (null != value)
        {
          this.SubscribeToChildObject(FilesSchemaName, value);
        }
        // m_objects and the subscriptions are already updated at this point; the transaction wraps
        // only the changed notifications.
        ValroTro.Aom.Transactions.Manager tm = this.TransactionManager;
        try
        {
          if (null != tm) tm.BeginTransaction();
          // The same args object is reused for the after-change events, with its action switched
          // to Set.
          args.Type = ValroTro.Aom.Events.Action.Set;
          OnChanged(this, args);
          OnPropertyChanged(FilesSchemaName);
          if (null != tm) tm.Commit();
        }
        catch (Exception e)
        {
          // A business rule violation raised by a handler goes through Undo, and any other
          // exception through Rollback. With no transaction manager, neither runs and m_objects
          // keeps the new value.
          if (e is ValroTro.Aom.AomBusinessRuleViolationException)
          {
            if (null != tm) tm.Undo();
          }
          else
          {
            if (null != tm)  tm.Rollback();
          }
          throw e;
        }
      }
    }
    /// <summary>
    /// Folders follows the same lazy-create getter and transactional setter as Files, under
    /// FoldersSchemaName.
    /// </summary>
    [ValroTro.Aom.Serialization.Attributes.AomXmlObject]
    [Browsable(false)]
    public FolderCollection Folders
    {
      get
      {
        object temp;
        if (m_objects.TryGetValue(FoldersSchemaName, out temp)) return (FolderCollection)temp;
        else
        {
          // The first read of Folders creates, stores and subscribes an empty FolderCollection.
          FolderCollection coll = FolderCollection.ManufactureInstance();
          if (null != coll)
          {
            m_objects[FoldersSchemaName] = coll;
            this.SubscribeToChildObject(FoldersSchemaName, coll);
          }
          return coll;
        }
      }
      set
      {
        if ((null != value) && (value.IsOwned))
        {
          throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
        }
        object temp;
        bool oldObjectIsNull = false;
        m_objects.TryGetValue(FoldersSchemaName, out temp);
        oldObjectIsNull = IsObjectNull(FoldersSchemaName);
        ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, FoldersSchemaName, true, value, temp, oldObjectIsNull);
        OnChanging(this, args);
        if (null != temp)
        {
              this.UnsubscribeFromChildObject(FoldersSchemaName);
        }
        m_objects[FoldersSchemaName] = value;
        // Example: setting Folders to null when a collection exists unsubscribes that collection,
        // stores null, removes the key and then notifies, so the next read creates a new, empty
        // FolderCollection.
        if (null == value)
        {
          m_objects.Remove(FoldersSchemaName);
        }
        if (null != value)
        {
          this.SubscribeToChildObject(FoldersSchemaName, value);
        }
        ValroTro.Aom.Transactions.Manager tm = this.TransactionManager;
        try
        {
          if (null != tm) tm.BeginTransaction();
          args.Type = ValroTro.Aom.Events.Action.Set;
          OnChanged(this, args);
          OnPropertyChanged(FoldersSchemaName);
          if (null != tm) tm.Commit();
        }
        catch (Exception e)
        {
          if (e is ValroTro.Aom.AomBusinessRuleViolationException)
          {
            if (null != tm) tm.Undo();
          }
          else
          {
            if (null != tm)  tm.Rollback();
          }
          throw e;
        }
      }
    }
    /// <summary>
    /// SignatureFiles uses the same lazy creation and owned check as the other containers, keyed by
    /// SignatureFilesSchemaName.
    /// </summary>
    [ValroTro.Aom.Serialization.Attributes.AomXmlObject]
    [Browsable(false)]
    public SignatureFileCollection SignatureFiles
    {
      get
      {
        object temp;
        if (m_objects.TryGetValue(SignatureFilesSchemaName, out temp)) return (SignatureFileCollection)temp;
        else
        {
          SignatureFileCollection coll = SignatureFileCollection.ManufactureInstance();
          if (null != coll)
          {
            m_objects[SignatureFilesSchemaName] = coll;
            this.SubscribeToChildObject(SignatureFilesSchemaName, coll);
          }
          return coll;
        }
      }
      set
      {
        // A SignatureFileCollection that already has a parent must be detached from it before it
        // can be assigned here.
        if ((null != value) && (value.IsOwned))
        {
          throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
        }
        object temp;
        bool oldObjectIsNull = false;
        m_objects.TryGetValue(SignatureFilesSchemaName, out temp);
        oldObjectIsNull = IsObjectNull(SignatureFilesSchemaName);
        ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, SignatureFilesSchemaName, true, value, temp, oldObjectIsNull);
        OnChanging(this, args);
        if (null != temp)
        {
              this.UnsubscribeFromChildObject(SignatureFilesSchemaName);
        }
        m_objects[SignatureFilesSchemaName] = value;
        if (null == value)
        {
          m_objects.Remove(SignatureFilesSchemaName);
        }
        if (null != value)
        {
          this.SubscribeToChildObject(SignatureFilesSchemaName, value);
        }
        ValroTro.Aom.Transactions.Manager tm = this.TransactionManager;
        try
        {
          // Begin and Commit bracket only OnChanged and OnPropertyChanged; the swap of the stored
          // value happens outside the transaction.
          if (null != tm) tm.BeginTransaction();
          args.Type = ValroTro.Aom.Events.Action.Set;
          OnChanged(this, args);
          OnPropertyChanged(SignatureFilesSchemaName);
          if (null != tm) tm.Commit();
        }
        catch (Exception e)
        {
          if (e is ValroTro.Aom.AomBusinessRuleViolationException)
          {
            if (null != tm) tm.Undo();
          }
          else
          {
            if (null != tm)  tm.Rollback();
          }
          throw e;
        }
      }
    }
    /// <summary>
    /// NetworkConnections is keyed by NetworkConnectionsSchemaName and is created on first read,
    /// like the other containers.
    /// </summary>
    [ValroTro.Aom.Serialization.Attributes.AomXmlObject]
    [Browsable(false)]
    public NetworkConnectionCollection NetworkConnections
    {
      get
      {
        object temp;
        if (m_objects.TryGetValue(NetworkConnectionsSchemaName, out temp)) return (NetworkConnectionCollection)temp;
        else
        {
          NetworkConnectionCollection coll = NetworkConnectionCollection.ManufactureInstance();
          if (null != coll)
          {
            m_objects[NetworkConnectionsSchemaName] = coll;
            this.SubscribeToChildObject(NetworkConnectionsSchemaName, coll);
          }
          return coll;
        }
      }
      set
      {
        if ((null != value) && (value.IsOwned))
        {
          throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
        }
        object temp;
        bool oldObjectIsNull = false;
        m_objects.TryGetValue(NetworkConnectionsSchemaName, out temp);
        oldObjectIsNull = IsObjectNull(NetworkConnectionsSchemaName);
        ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, NetworkConnectionsSchemaName, true, value, temp, oldObjectIsNull);
        // Handlers see a Changing event whose args already hold the new value, the old value and
        // the oldObjectIsNull flag.
        OnChanging(this, args);
        if (null != temp)
        {
              // Unsubscribing only when an old value exists avoids unsubscribing a key that has no
              // child.
              this.UnsubscribeFromChildObject(NetworkConnectionsSchemaName);
        }
        m_objects[NetworkConnectionsSchemaName] = value;
        if (null == value)
        {
          m_objects.Remove(NetworkConnectionsSchemaName);
        }
        if (null != value)
        {
          this.SubscribeToChildObject(NetworkConnectionsSchemaName, value);
        }
        ValroTro.Aom.Transactions.Manager tm = this.TransactionManager;
        try
        {
          if (null != tm) tm.BeginTransaction();
          args.Type = ValroTro.Aom.Events.Action.Set;
          OnChanged(this, args);
          OnPropertyChanged(NetworkConnectionsSchemaName);
          if (null != tm) tm.Commit();
        }
        catch (Exception e)
        {
          if (e is ValroTro.Aom.AomBusinessRuleViolationException)
          {
            if (null != tm) tm.Undo();
          }
          else
          {
            if (null != tm)  tm.Rollback();
          }
          throw e;
        }
      }
    }
    /// <summary>
    /// Drives follows the same storage and notification pattern, with DriveCollection as the child
    /// type.
    /// </summary>
    [ValroTro.Aom.Serialization.Attributes.AomXmlObject]
    [Browsable(false)]
    public DriveCollection Drives
    {
      get
      {
        object temp;
        if (m_objects.TryGetValue(DrivesSchemaName, out temp)) return (DriveCollection)temp;
        else
        {
          DriveCollection coll = DriveCollection.ManufactureInstance();
          if (null != coll)
          {
            m_objects[DrivesSchemaName] = coll;
            this.SubscribeToChildObject(DrivesSchemaName, coll);
          }
          return coll;
        }
      }
      set
      {
        if ((null != value) && (value.IsOwned))
        {
          throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
        }
        object temp;
        bool oldObjectIsNull = false;
        m_objects.TryGetValue(DrivesSchemaName, out temp);
        // IsObjectNull is asked about the key before the new value is written, so the flag
        // describes the old state.
        oldObjectIsNull = IsObjectNull(DrivesSchemaName);
        ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, DrivesSchemaName, true, value, temp, oldObjectIsNull);
        OnChanging(this, args);
        if (null != temp)
        {
              this.UnsubscribeFromChildObject(DrivesSchemaName);
        }
        m_objects[DrivesSchemaName] = value;
        if (null == value)
        {
          m_objects.Remove(DrivesSchemaName);
        }
        if (null != value)
        {
          this.SubscribeToChildObject(DrivesSchemaName, value);
        }
        ValroTro.Aom.Transactions.Manager tm = this.TransactionManager;
        try
        {
          if (null != tm) tm.BeginTransaction();
          args.Type = ValroTro.Aom.Events.Action.Set;
          OnChanged(this, args);
          OnPropertyChanged(DrivesSchemaName);
          if (null != tm) tm.Commit();
        }
        catch (Exception e)
        {
          // The exception is rethrown after Undo or Rollback, so callers of the setter still see
          // the failure.
          if (e is ValroTro.Aom.AomBusinessRuleViolationException)
          {
            if (null != tm) tm.Undo();
          }
          else
          {
            if (null != tm)  tm.Rollback();
          }
          throw e;
        }
      }
    }
    /// <summary>
    /// WindowsStoreApps holds a dictionary rather than a collection, but it is stored, owned and
    /// notified in the same way as the other five children.
    /// </summary>
    [ValroTro.Aom.Serialization.Attributes.AomXmlObject]
    [Browsable(false)]
    public WindowsStoreAppDictionary WindowsStoreApps
    {
      get
      {
        object temp;
        if (m_objects.TryGetValue(WindowsStoreAppsSchemaName, out temp)) return (WindowsStoreAppDictionary)temp;
        else
        {
          // The dictionary comes from its own factory, which can also be redirected to a subclass
          // through that type's static fields.
          WindowsStoreAppDictionary coll = WindowsStoreAppDictionary.ManufactureInstance();
          if (null != coll)
          {
            m_objects[WindowsStoreAppsSchemaName] = coll;
            this.SubscribeToChildObject(WindowsStoreAppsSchemaName, coll);
          }
          return coll;
        }
      }
      set
      {
        if ((null != value) && (value.IsOwned))
        {
          throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
        }
        object temp;
        bool oldObjectIsNull = false;
        m_objects.TryGetValue(WindowsStoreAppsSchemaName, out temp);
        oldObjectIsNull = IsObjectNull(WindowsStoreAppsSchemaName);
        ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, WindowsStoreAppsSchemaName, true, value, temp, oldObjectIsNull);
        OnChanging(this, args);
        if (null != temp)
        {
              this.UnsubscribeFromChildObject(WindowsStoreAppsSchemaName);
        }
        // Writing through the indexer replaces any earlier entry under this key, so the group
        // never holds two children for one schema name.
        m_objects[WindowsStoreAppsSchemaName] = value;
        if (null == value)
        {
          m_objects.Remove(WindowsStoreAppsSchemaName);
        }
        if (null != value)
        {
          this.SubscribeToChildObject(WindowsStoreAppsSchemaName, value);
        }
        ValroTro.Aom.Transactions.Manager tm = this.TransactionManager;
        try
        {
          if (null != tm) tm.BeginTransaction();
          args.Type = ValroTro.Aom.Events.Action.Set;
          OnChanged(this, args);
          OnPropertyChanged(WindowsStoreAppsSchemaName);
          if (null != tm) tm.Commit();
        }
        catch (Exception e)
        {
          if (e is ValroTro.Aom.AomBusinessRuleViolationException)
          {
            // Undo is used only for business rule violations; other failures use Rollback.
            if (null != tm) tm.Undo();
          }
          else
          {
            if (null != tm)  tm.Rollback();
          }
          throw e;
        }
      }
    }


    /// <summary>
    /// Handy override method for converting this document to XML
    /// </summary>
    /// <returns></returns>
    public override string ToString()
    {
      // Returns the inherited Xml property, so string conversion yields the serialized form rather
      // than the type name.
      return this.Xml;
    }
  }
}
