/*
 * Product is a schema-backed object that stores two string attributes (Name and OutputFilename) in
 * m_attributes and five child objects in m_objects, each under the key given by its SchemaName
 * constant. Callers obtain instances through ManufactureInstance, which can hand creation to a
 * subclass named in the static SubClassAssembly and SubClassName fields and then calls Reset. The
 * attribute getters fall back to the static schema default when nothing is stored, and the child
 * getters create and subscribe a child on first read. Every setter fires OnChanging before
 * storing, then runs OnChanged and OnPropertyChanged inside a TransactionManager transaction,
 * committing on success and undoing or rolling back before it rethrows.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom;
using ValroTro.Aom.Attributes;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Events;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Generic;

namespace TELVANO
{
  /// <summary>
  /// The AomXmlClass name matches AomSchemaClassName and AomStaticSchemaClassName, so serialization
  /// and schema lookups refer to the same class entry.
  /// </summary>
  [Serializable()]
  [AomXmlClass (FullyQualifiedName = "TELVANO.Product")]
  public class Product : ValroTro.Aom.Generic.AomObject
  { 
    #region -- Construction --
    /// <summary>
    /// The constructor is protected, so outside code goes through ManufactureInstance, which also
    /// calls Reset on the new object.
    /// </summary>
    protected Product () 
    {}
    
    /// <summary>
    /// This hides the base factory with new, so a call through the Product type returns a Product,
    /// or a subclass instance when one is configured.
    /// </summary>
    public static new Product ManufactureInstance ()
    {
      Product rc = null;

      // Redirection happens only when both the assembly and a non-empty type name are set;
      // otherwise a plain Product is built.
      if (Product.SubClassAssembly != null && Product.SubClassName != null && Product.SubClassName.Length > 0)
      {
        // The subclass's ManufactureInstance is invoked by reflection as a static method, with a
        // null target and no arguments; the as cast yields null if it returns something that is
        // not a Product.
        rc = Product.SubClassAssembly.GetType (Product.SubClassName).InvokeMember ("ManufactureInstance",
                                                       System.Reflection.BindingFlags.InvokeMethod,
                                                       null, 
                                                       null, 
                                                       null) as Product;
      }
      else
      {
        rc = new Product ();
      }

      // A null result from either branch becomes an AomApplicationException here, so callers never
      // receive null.
      if (rc == null)
      {
        throw new AomApplicationException ("ERROR: Failed to create an instance of class Product");
      }

      // Reset runs on both paths, including instances that a subclass factory returns.
      rc.Reset ();
      return rc;
    }
    #endregion

    #region -- Properties --
    [System.ComponentModel.Category ("Aom Schema Definition")]
    public override string AomSchemaClassName
    {
      get 
      {
        return "TELVANO.Product";
      }
    }

    [System.ComponentModel.Category ("Aom Schema Definition")]
    public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
    {
      get 
      {
        // All Product instances share this one SchemaDefinition.Definition, and the attribute
        // getters and setters read defaults from its Static.Attributes table.
        return SchemaDefinition.Definition;
      }
    }
    #endregion


    /// <summary>
    /// The Name attribute.
    /// <para>
    /// Constraints:
    /// <list type="bullet">
    ///  <item> Type: attribute </item>
    ///  <item> Datatype: String </item>
    ///  <item> Max Occurs: 1 </item>
    ///  <item> Min Occurs: 1 </item>
    ///  <item> Default: "" </item>
    ///  <item> Can overlay: false </item>
    ///  <item> Dynamic: false </item>
    ///  <item> Aliases: Name, N </item>
    /// </list>
    /// </para>
    /// </summary>
    #region -- Name --
    [AomXmlAttribute]
    public String Name
    {
      get
      {
        // A stored value takes priority over the schema default; Convert.ToString turns a stored
        // null into an empty string.
        object val;
        if (m_attributes.TryGetValue (NameSchemaName, out val))
        {
          return Convert.ToString (val);
        }

        AomAttribute attr;
        // When nothing is stored, the default comes from the schema entry under the fully
        // qualified key "TELVANO.Product.Name", not from the short NameSchemaName.
        if (SchemaDefinition.Definition.Static.Attributes.TryGetValue ("TELVANO.Product.Name", out attr))
        {
          return Convert.ToString (attr.Default);
        }

        // This is reached only when neither a stored value nor a schema entry exists for the
        // attribute.
        throw new System.ApplicationException ("ERROR: The attribute 'TELVANO.Product.Name' is not defined in the static schema TELVANO.SchemaDefinition.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
      }

      set
      {
        // The old value is worked out only so that it can be passed to the change events; it does
        // not affect what is stored.
        object oldval;
        bool oldvalisdefault = false;
        // When nothing is stored yet, the schema default stands in as the old value and
        // oldvalisdefault becomes true. When the schema has no entry either, oldval stays null and
        // the flag stays false.
        if (!m_attributes.TryGetValue (NameSchemaName, out oldval))
        {
          AomAttribute attr;
          if (SchemaDefinition.Definition.Static.Attributes.TryGetValue ("TELVANO.Product.Name", out attr))
          {
            oldval = Convert.ToString (attr.Default);
            oldvalisdefault = true;
          }
        }

        PropertyArgs eventArgs = new PropertyArgs (this, NameSchemaName, true, value, oldval, oldvalisdefault); 

        // OnChanging runs before the dictionary is touched, so a handler that throws here leaves
        // the old value in place, and no transaction is started.
        OnChanging (this, eventArgs);

        // The new value is stored before the transaction begins, so OnChanged and
        // OnPropertyChanged handlers see it through the getter.
        m_attributes [NameSchemaName] = value;
        // Without a transaction manager, the handlers still run and any exception still
        // propagates, but nothing is committed, undone or rolled back.
        ValroTro.Aom.Transactions.Manager mgr = TransactionManager;
        try
        {
          if (mgr != null)
          {
            mgr.BeginTransaction();
          }
          // The event type is set to Modify only after OnChanging, so Changing handlers see
          // whatever type PropertyArgs was constructed with.
          eventArgs.Type = ValroTro.Aom.Events.Action.Modify;
          OnChanged (this, eventArgs);
          OnPropertyChanged(NameSchemaName);
          if (mgr != null)
          {
            mgr.Commit();
          }
        } 
        catch (System.Exception ex)
        {
          // A business-rule violation raised by a handler leads to Undo, and any other exception
          // leads to Rollback; either way the exception then goes to the caller.
          if (ex is ValroTro.Aom.AomBusinessRuleViolationException)
          {
            if (mgr != null)
            {
              mgr.Undo();
            }
          }
          else
          {
            if (mgr != null)
            {
              mgr.Rollback();
            }
          }

          throw ex;
        }
      }
    }
    #endregion

    /// <summary>
    /// The OutputFilename attribute.
    /// <para>
    /// Constraints:
    /// <list type="bullet">
    ///  <item> Type: attribute </item>
    ///  <item> Datatype: String </item>
    ///  <item> Max Occurs: 1 </item>
    ///  <item> Min Occurs: 0 </item>
    ///  <item> Default: "" </item>
    ///  <item> Can overlay: false </item>
    ///  <item> Dynamic: false </item>
    ///  <item> Aliases: ofn, OutputFilename, noutputfilename </item>
    /// </list>
    /// </para>
    /// </summary>
    #region -- OutputFilename --
    [AomXmlAttribute]
    public String OutputFilename
    {
      // OutputFilename follows the same lookup as Name: a stored value first, then the schema
      // default under "TELVANO.Product.OutputFilename". Its minimum occurrence is 0, so being
      // unset is normal and simply yields that default.
      get
      {
        object val;
        if (m_attributes.TryGetValue (OutputFilenameSchemaName, out val))
        {
          return Convert.ToString (val);
        }

        AomAttribute attr;
        if (SchemaDefinition.Definition.Static.Attributes.TryGetValue ("TELVANO.Product.OutputFilename", out attr))
        {
          return Convert.ToString (attr.Default);
        }

        throw new System.ApplicationException ("ERROR: The attribute 'TELVANO.Product.OutputFilename' is not defined in the static schema TELVANO.SchemaDefinition.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
      }

      set
      {
        object oldval;
        bool oldvalisdefault = false;
        // As with Name, oldvalisdefault is true only when nothing is stored and the schema
        // supplies a default.
        if (!m_attributes.TryGetValue (OutputFilenameSchemaName, out oldval))
        {
          AomAttribute attr;
          if (SchemaDefinition.Definition.Static.Attributes.TryGetValue ("TELVANO.Product.OutputFilename", out attr))
          {
            oldval = Convert.ToString (attr.Default);
            oldvalisdefault = true;
          }
        }

        PropertyArgs eventArgs = new PropertyArgs (this, OutputFilenameSchemaName, true, value, oldval, oldvalisdefault); 

        // The ordering matters here as well: a Changing handler that throws aborts the assignment
        // before m_attributes changes.
        OnChanging (this, eventArgs);

        m_attributes [OutputFilenameSchemaName] = value;
        ValroTro.Aom.Transactions.Manager mgr = TransactionManager;
        try
        {
          if (mgr != null)
          {
            mgr.BeginTransaction();
          }
          eventArgs.Type = ValroTro.Aom.Events.Action.Modify;
          OnChanged (this, eventArgs);
          OnPropertyChanged(OutputFilenameSchemaName);
          if (mgr != null)
          {
            mgr.Commit();
          }
        } 
        catch (System.Exception ex)
        {
          // The same transaction outcome applies: Undo for a business-rule violation, Rollback for
          // anything else, and the exception is rethrown in both cases.
          if (ex is ValroTro.Aom.AomBusinessRuleViolationException)
          {
            if (mgr != null)
            {
              mgr.Undo();
            }
          }
          else
          {
            if (mgr != null)
            {
              mgr.Rollback();
            }
          }

          throw ex;
        }
      }
    }
    #endregion

    /// <summary>
    /// The Interfaces child object.
    /// </summary>
    #region -- Interfaces --
    [AomXmlObject]
    [System.ComponentModel.Browsable(false)]
    public Interfaces Interfaces
    {
      // A read never leaves the slot empty: the first read of an unset child creates one, stores
      // it and subscribes to it, and later reads return that same instance.
      get
      {
        object obj;

        if (m_objects.TryGetValue (InterfacesSchemaName, out obj))
        {
          // If the stored entry is not an Interfaces object, the as cast returns null instead of
          // throwing.
          return (obj as Interfaces) ;
        }

        Interfaces newobj = Interfaces.ManufactureInstance ();
        if (newobj != null)
        {
          m_objects[InterfacesSchemaName] = newobj;
          SubscribeToChildObject (InterfacesSchemaName, newobj);
        }
        return newobj;
      }
      set
      {
        // A child already owned elsewhere is rejected before any event fires; null is allowed and
        // clears the slot.
        if (value != null && value.IsOwned)
        {
          throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
        }

        object oldval;
        bool oldvalisdefault = false;
        m_objects.TryGetValue(InterfacesSchemaName, out oldval);
        // For child objects, the old-value-is-default flag comes from IsObjectNull rather than
        // from a schema default.
        oldvalisdefault = IsObjectNull (InterfacesSchemaName);
        PropertyArgs eventArgs = new PropertyArgs (this, InterfacesSchemaName, true, value, oldval, oldvalisdefault); 
        OnChanging (this, eventArgs);
        if (oldval != null)
        {
          // The old child is unsubscribed before it is replaced, so its events stop reaching this
          // object.
          UnsubscribeFromChildObject(InterfacesSchemaName);
        }

        m_objects[InterfacesSchemaName] = value;
        if (value == null)
        {
          // Assigning null removes the key entirely, so the next read of Interfaces creates and
          // subscribes a fresh child rather than returning null.
          m_objects.Remove(InterfacesSchemaName);
        }

        if (value != null)
        {
          // Subscription happens before OnChanged runs, so the new child is already attached when
          // handlers see the change.
          SubscribeToChildObject (InterfacesSchemaName, value);
        }

        ValroTro.Aom.Transactions.Manager mgr = TransactionManager;
        try
        {
          if (mgr != null)
          {
            mgr.BeginTransaction();
          }

          eventArgs.Type = ValroTro.Aom.Events.Action.Modify;
          OnChanged (this, eventArgs);
          OnPropertyChanged(InterfacesSchemaName);
          if (mgr != null)
          {
            mgr.Commit();
          }
        } 
        catch (System.Exception ex)
        {
          // A business-rule violation is undone, while other failures are rolled back; the new
          // child stays stored and subscribed unless the manager reverses that.
          if (ex is ValroTro.Aom.AomBusinessRuleViolationException)
          {
            if (mgr != null)
            {
              mgr.Undo();
            }
          }
          else
          {
            if (mgr != null)
            {
              mgr.Rollback();
            }
          }

          throw ex;
        }
      }
    }
    #endregion

    /// <summary>
    /// The TypeLibraries child object.
    /// </summary>
    #region -- TypeLibraries --
    [AomXmlObject]
    [System.ComponentModel.Browsable(false)]
    public TypeLibraries TypeLibraries
    {
      // TypeLibraries uses the same lazy creation as Interfaces, keyed by TypeLibrariesSchemaName.
      get
      {
        object obj;

        if (m_objects.TryGetValue (TypeLibrariesSchemaName, out obj))
        {
          return (obj as TypeLibraries) ;
        }

        TypeLibraries newobj = TypeLibraries.ManufactureInstance ();
        if (newobj != null)
        {
          m_objects[TypeLibrariesSchemaName] = newobj;
          SubscribeToChildObject (TypeLibrariesSchemaName, newobj);
        }
        return newobj;
      }
      set
      {
        // The ownership check and the null-clears-the-slot rule match the Interfaces setter.
        if (value != null && value.IsOwned)
        {
          throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
        }

        object oldval;
        bool oldvalisdefault = false;
        m_objects.TryGetValue(TypeLibrariesSchemaName, out oldval);
        oldvalisdefault = IsObjectNull (TypeLibrariesSchemaName);
        PropertyArgs eventArgs = new PropertyArgs (this, TypeLibrariesSchemaName, true, value, oldval, oldvalisdefault); 
        OnChanging (this, eventArgs);
        if (oldval != null)
        {
          UnsubscribeFromChildObject(TypeLibrariesSchemaName);
        }

        m_objects[TypeLibrariesSchemaName] = value;
        if (value == null)
        {
          m_objects.Remove(TypeLibrariesSchemaName);
        }

        if (value != null)
        {
          SubscribeToChildObject (TypeLibrariesSchemaName, value);
        }

        ValroTro.Aom.Transactions.Manager mgr = TransactionManager;
        try
        {
          if (mgr != null)
          {
            mgr.BeginTransaction();
          }

          eventArgs.Type = ValroTro.Aom.Events.Action.Modify;
          OnChanged (this, eventArgs);
          OnPropertyChanged(TypeLibrariesSchemaName);
          if (mgr != null)
          {
            mgr.Commit();
          }
        } 
        catch (System.Exception ex)
        {
          if (ex is ValroTro.Aom.AomBusinessRuleViolationException)
          {
            if (mgr != null)
            {
              mgr.Undo();
            }
          }
          else
          {
            if (mgr != null)
            {
              mgr.Rollback();
            }
          }

          throw ex;
        }
      }
    }
    #endregion

    /// <summary>
    /// The CoClasses child object.
    /// </summary>
    #region -- CoClasses --
    [AomXmlObject]
    [System.ComponentModel.Browsable(false)]
    public CoClasses CoClasses
    {
      // CoClasses uses the same lazy creation, keyed by CoClassesSchemaName.
      get
      {
        object obj;

        if (m_objects.TryGetValue (CoClassesSchemaName, out obj))
        {
          return (obj as CoClasses) ;
        }

        CoClasses newobj = CoClasses.ManufactureInstance ();
        if (newobj != null)
        {
          m_objects[CoClassesSchemaName] = newobj;
          SubscribeToChildObject (CoClassesSchemaName, newobj);
        }
        return newobj;
      }
      set
      {
        // Setting an owned CoClasses object throws before OnChanging, so nothing changes.
        if (value != null && value.IsOwned)
        {
          throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
        }

        object oldval;
        bool oldvalisdefault = false;
        m_objects.TryGetValue(CoClassesSchemaName, out oldval);
        oldvalisdefault = IsObjectNull (CoClassesSchemaName);
        PropertyArgs eventArgs = new PropertyArgs (this, CoClassesSchemaName, true, value, oldval, oldvalisdefault); 
        OnChanging (this, eventArgs);
        if (oldval != null)
        {
          UnsubscribeFromChildObject(CoClassesSchemaName);
        }

        m_objects[CoClassesSchemaName] = value;
        if (value == null)
        {
          m_objects.Remove(CoClassesSchemaName);
        }

        if (value != null)
        {
          SubscribeToChildObject (CoClassesSchemaName, value);
        }

        ValroTro.Aom.Transactions.Manager mgr = TransactionManager;
        try
        {
          if (mgr != null)
          {
            mgr.BeginTransaction();
          }

          eventArgs.Type = ValroTro.Aom.Events.Action.Modify;
          OnChanged (this, eventArgs);
          OnPropertyChanged(CoClassesSchemaName);
          if (mgr != null)
          {
            mgr.Commit();
          }
        } 
        catch (System.Exception ex)
        {
          if (ex is ValroTro.Aom.AomBusinessRuleViolationException)
          {
            if (mgr != null)
            {
              mgr.Undo();
            }
          }
          else
          {
            if (mgr != null)
            {
              mgr.Rollback();
            }
          }

          throw ex;
        }
      }
    }
    #endregion

    /// <summary>
    /// The AppIds child object.
    /// </summary>
    #region -- AppIds --
    [AomXmlObject]
    [System.ComponentModel.Browsable(false)]
    public AppIds AppIds
    {
      // AppIds uses the same lazy creation, keyed by AppIdsSchemaName.
      get
      {
        object obj;

        if (m_objects.TryGetValue (AppIdsSchemaName, out obj))
        {
          return (obj as AppIds) ;
        }

        AppIds newobj = AppIds.ManufactureInstance ();
        if (newobj != null)
        {
          m_objects[AppIdsSchemaName] = newobj;
          SubscribeToChildObject (AppIdsSchemaName, newobj);
        }
        return newobj;
      }
      set
      {
        // Setting an owned AppIds object throws before OnChanging, so nothing changes.
        if (value != null && value.IsOwned)
        {
          throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
        }

        object oldval;
        bool oldvalisdefault = false;
        m_objects.TryGetValue(AppIdsSchemaName, out oldval);
        oldvalisdefault = IsObjectNull (AppIdsSchemaName);
        PropertyArgs eventArgs = new PropertyArgs (this, AppIdsSchemaName, true, value, oldval, oldvalisdefault); 
        OnChanging (this, eventArgs);
        if (oldval != null)
        {
          UnsubscribeFromChildObject(AppIdsSchemaName);
        }

        m_objects[AppIdsSchemaName] = value;
        if (value == null)
        {
          m_objects.Remove(AppIdsSchemaName);
        }

        if (value != null)
        {
          SubscribeToChildObject (AppIdsSchemaName, value);
        }

        ValroTro.Aom.Transactions.Manager mgr = TransactionManager;
        try
        {
          if (mgr != null)
          {
            mgr.BeginTransaction();
          }

          eventArgs.Type = ValroTro.Aom.Events.Action.Modify;
          OnChanged (this, eventArgs);
          OnPropertyChanged(AppIdsSchemaName);
          if (mgr != null)
          {
            mgr.Commit();
          }
        } 
        catch (System.Exception ex)
        {
          if (ex is ValroTro.Aom.AomBusinessRuleViolationException)
          {
            if (mgr != null)
            {
              mgr.Undo();
            }
          }
          else
          {
            if (mgr != null)
            {
              mgr.Rollback();
            }
          }

          throw ex;
        }
      }
    }
    #endregion

    /// <summary>
    /// The Installer child object.
    /// </summary>
    #region -- Installer --
    [AomXmlObject]
    [System.ComponentModel.Browsable(false)]
    public MsiProperties Installer
    {
      // The property is named Installer, but its type is MsiProperties, and it is stored under
      // InstallerSchemaName.
      get
      {
        object obj;

        if (m_objects.TryGetValue (InstallerSchemaName, out obj))
        {
          return (obj as MsiProperties) ;
        }

        // The child comes from MsiProperties.ManufactureInstance, so any subclass redirection
        // configured for MsiProperties also applies here.
        MsiProperties newobj = MsiProperties.ManufactureInstance ();
        if (newobj != null)
        {
          m_objects[InstallerSchemaName] = newobj;
          SubscribeToChildObject (InstallerSchemaName, newobj);
        }
        return newobj;
      }
      set
      {
        // Setting an owned MsiProperties object throws before OnChanging, so nothing changes.
        if (value != null && value.IsOwned)
        {
          throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
        }

        object oldval;
        bool oldvalisdefault = false;
        m_objects.TryGetValue(InstallerSchemaName, out oldval);
        oldvalisdefault = IsObjectNull (InstallerSchemaName);
        PropertyArgs eventArgs = new PropertyArgs (this, InstallerSchemaName, true, value, oldval, oldvalisdefault); 
        OnChanging (this, eventArgs);
        if (oldval != null)
        {
          UnsubscribeFromChildObject(InstallerSchemaName);
        }

        m_objects[InstallerSchemaName] = value;
        if (value == null)
        {
          m_objects.Remove(InstallerSchemaName);
        }

        if (value != null)
        {
          SubscribeToChildObject (InstallerSchemaName, value);
        }

        ValroTro.Aom.Transactions.Manager mgr = TransactionManager;
        try
        {
          if (mgr != null)
          {
            mgr.BeginTransaction();
          }

          eventArgs.Type = ValroTro.Aom.Events.Action.Modify;
          OnChanged (this, eventArgs);
          OnPropertyChanged(InstallerSchemaName);
          if (mgr != null)
          {
            mgr.Commit();
          }
        } 
        catch (System.Exception ex)
        {
          if (ex is ValroTro.Aom.AomBusinessRuleViolationException)
          {
            if (mgr != null)
            {
              mgr.Undo();
            }
          }
          else
          {
            if (mgr != null)
            {
              mgr.Rollback();
            }
          }

          throw ex;
        }
      }
    }
    #endregion

    #region -- Schema Element Names --
    public static String AomStaticSchemaClassName = "TELVANO.Product";
    /// <summary>
    /// These static fields are shared by every caller of Product.ManufactureInstance, including
    /// dictionaries that build their elements through it.
    /// </summary>
    public static new System.Reflection.Assembly SubClassAssembly;
    public static new String SubClassName;
    /// <summary>
    /// These constants are the keys used in m_attributes and m_objects and the names passed in
    /// PropertyArgs and OnPropertyChanged, so they must match the schema element names.
    /// </summary>
    public const String NameSchemaName = "Name";
    public const String OutputFilenameSchemaName = "OutputFilename";
    public const String InterfacesSchemaName = "Interfaces";
    public const String TypeLibrariesSchemaName = "TypeLibraries";
    public const String CoClassesSchemaName = "CoClasses";
    public const String AppIdsSchemaName = "AppIds";
    public const String InstallerSchemaName = "Installer";
    #endregion

    #region overrides
    /// <summary>
    /// ToString returns the object's Xml representation.
    /// </summary>
    public override String ToString()
    {
      return this.Xml;
    }
    #endregion
  }
}
