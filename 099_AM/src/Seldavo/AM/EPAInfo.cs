using System;
using System.Collections.Generic;
using System.Xml;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using ValroTro.Aom;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Events;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Serialization.Attributes;

using System;
using System.Reflection;
using Seldavo.AM;

namespace Seldavo.AM
{
  /// <summary>
  /// A class that defines the EPAInfo object.  This object
  /// derives from the AomObject object and has all the
  /// attributes and references defined in the associated AOM schema.
  /// See the AOM schema for details on what this object is and how it can be used.
  /// </summary>
  [Serializable]
  [AomXmlClass(FullyQualifiedName="AM.EPAInfo")]
  public class EPAInfo : AomObject
  {
    /// <summary>
    /// When subclassing is applied to the schema, it is possible to provide
    /// the generated code with a name of a custom assembly that contains a binary
    /// subclass implementation.  When such a custom assembly/class exists, the
    /// generated code must ask that subclass for an instance of this class rather
    /// than manufacturing it.
    /// SubClassAssembly references the assembly that is used to create instances of the
    /// Subclass, and SubClassName is the class name of the subclass.  Both of
    /// these static properties are set by the SubclassLoader class  by calling
    /// SubclassLoader.SetSubclassInfoInGeneratedClasses() when the subclass
    /// assembly/class info is provided.
    /// </summary>
    public static Assembly SubClassAssembly;
    /// <summary>
    /// Both SubClassAssembly and a non-empty SubClassName must be set before ManufactureInstance
    /// will delegate; if either is missing, a plain EPAInfo is built instead.
    /// </summary>
    public static string   SubClassName;


    /// <summary>
    /// Schema names used with the Get/SetXXXOjbect methods or when subscribing/unsubscribing.
    /// An alternative to using strongly typed methods is to use AomArrays and walk over associated objects
    /// referenced by AomIndexes.  
    /// </summary>
    /// 
    public const string HostNameSchemaName = "HostName";
    public const string IPAddressesSchemaName = "IPAddresses";
    public const string FileRequestsSchemaName = "FileRequests";
    public const string CertificatesSchemaName = "Certificates";
    public const string ParentChildAssociationsSchemaName = "ParentChildAssociations";

    /// <summary>
    /// Constructor for the EPAInfo class.  This class should never be constructed directly.
    /// We use a manufacturing mechanism to provide subclassing capability.
    /// </summary>
    protected EPAInfo()
    {
    }

    /// <summary>
    /// Manufacture an instance of an EPAInfo class.  This
    /// method will always manufacture a base class
    /// unless the SubclassLoader has been used to set the SubClassAssembly
    /// and SubClassName elements through a call to 
    /// SubclassLoader.SetSubclassInfoInGeneratedClasses().
    /// </summary>
    /// <returns>An instance of the EPAInfo class.</returns>
    public static EPAInfo ManufactureInstance()
    {
       EPAInfo obj = null;
      
        // Delegation happens only when the assembly is set and the name is non-empty; a null or
        // empty name falls back to the base class.
        if(SubClassAssembly != null && SubClassName != null && SubClassName.Length>0)
        {
            // GetType returns null when the name is not found in the assembly, so InvokeMember on
            // the next line would throw instead of reaching the null check below.
            Type type = SubClassAssembly.GetType(SubClassName);    
            // The subclass must expose a static parameterless ManufactureInstance; a result that
            // is not an EPAInfo becomes null through the "as" cast.
            obj = type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as EPAInfo;
        }
        else
        {  
            obj = new EPAInfo();
        }

        // This catches a subclass factory that returned null or returned an object of the wrong
        // type.
        if(obj == null)
        {
            throw new AomApplicationException("ERROR: Failed to create an instance of class EPAInfo");
        }
        // Reset runs on every new instance, whether built here or by a subclass factory, so each
        // caller gets an object in the same starting state.
        obj.Reset();


      return obj;
    }

    /// <summary>
    /// Get the full name of the AOM class which this object implements.
    /// </summary>
    [System.ComponentModel.Category("Aom Schema Definition")]
    public override string AomSchemaClassName
    {
      get { return "AM.EPAInfo"; }
    }

    /// <summary>
    /// Gets a reference to the Definition object which contains
    /// details of all the attributes, object definitions and array definitions
    /// for the AOM schema that defines this object.
    /// </summary>                                                   
    [System.ComponentModel.Category("Aom Schema Definition")]
    public override Definition AomSchemaDefinition
    {
      get { return AMSchema.Definition; }
    }


    /// <summary>
    /// Gets or sets the child <c>Seldavo::AM::Device</c> object at the HostName position of this aom object
    /// through the use of a strongly typed accessor method based on the AOM Schema.
    /// 
    /// If the object is null, the Get method will construct an instance of the Device class and
    /// set up the associated event subscriptions automatically.  If your object can legitimately be
    /// found to be NULL, you should test the result of the Get function against null before using it.
    ///  
    /// /// </summary>
    [AomXmlObject]
    [System.ComponentModel.Browsable(false)]
    public Device HostName
    {
      get 
      {
        object rtn;
        // Once a child object is stored under its schema name, every later get returns that same
        // instance.
        if ((m_objects.TryGetValue(HostNameSchemaName, out rtn)) == true) // avoid double lookup
        {
          return ( (Device) rtn );  
        }

        // otherwise, we need to get the child object, not yet manufactured
        
        Device childObject = Device.ManufactureInstance();
        if(childObject != null)
        {
          // The child is stored before subscribing, so events raised during subscription already
          // see it in place.
          m_objects[HostNameSchemaName] = childObject;
          SubscribeToChildObject(HostNameSchemaName, childObject);
        }
        return childObject;
      }
      
      set
      {          
        // An object may have only one owner; assigning a child that already belongs to another
        // object is rejected before any state changes.
        if (value != null && value.IsOwned)
          throw new AomObjectAlreadyOwnedException();      
        
        // reset event subscription if there was an existing object
        
        object obj_orig;                      
        bool isNull = false;

        m_objects.TryGetValue(HostNameSchemaName, out obj_orig);
        // This must run before the PropertyArgs are built, because the check may manufacture the
        // object and change what the map holds.
        isNull = IsObjectNull(HostNameSchemaName); // Must call here as this may trigger real manufacture if the object was nulled
        
        PropertyArgs args = new PropertyArgs(this, HostNameSchemaName, true, value, obj_orig, isNull);
        // OnChanging fires before the map is touched, so a handler that throws leaves the old
        // child and its subscription unchanged.
        OnChanging(this, args);
        
        // The old child is unsubscribed so its events stop reaching this object once it is
        // replaced.
        if (obj_orig != null)
          UnsubscribeFromChildObject(HostNameSchemaName);
        
        m_objects[HostNameSchemaName] = value;

        if (value == null)
        {
          // Assigning null removes the key entirely, so the next get manufactures a fresh Device
          // rather than returning null.
          m_objects.Remove(HostNameSchemaName);
        }
        
        if (value != null)
          SubscribeToChildObject(HostNameSchemaName, value);
        
        Manager tm = TransactionManager;
        try
        {
          // The map has already been updated at this point; only the Changed notifications run
          // inside the transaction.
          if (tm != null)
            tm.BeginTransaction();

          args.Type = ValroTro.Aom.Events.Action.Modify;
          OnChanged(this, args);
          OnPropertyChanged(HostNameSchemaName);

          if (tm != null)
            tm.Commit();
        }
        catch (Exception e)
        {
          // A business rule violation is undone, while any other exception rolls the transaction
          // back; both paths rethrow.
          if (e is AomBusinessRuleViolationException)
          {
            if (tm != null)
              tm.Undo();
          }
          else
          {
            if (tm != null)
              tm.Rollback();              
          }

          // now re-throw the exception for calling code to catch
          throw e;        
        }

                    
       }  // end of set accessor                                                                                                                  
    }  // end of HostName property definition
      
    /// <summary>
    /// Gets or sets the child <c>Seldavo::AM::DeviceDictionary</c> object at the IPAddresses position of this aom object
    /// through the use of a strongly typed accessor method based on the AOM Schema.
    /// 
    /// If the object is null, the Get method will construct an instance of the DeviceDictionary class and
    /// set up the associated event subscriptions automatically.  If your object can legitimately be
    /// found to be NULL, you should test the result of the Get function against null before using it.
    ///  
    /// /// </summary>
    [AomXmlObject]
    [System.ComponentModel.Browsable(false)]
    public DeviceDictionary IPAddresses
    {
      get 
      {
        object rtn;
        // The IPAddresses accessors follow the same get-or-manufacture and set sequence as
        // HostName, with a DeviceDictionary as the child.
        if ((m_objects.TryGetValue(IPAddressesSchemaName, out rtn)) == true) // avoid double lookup
        {
          return ( (DeviceDictionary) rtn );  
        }

        // otherwise, we need to get the child object, not yet manufactured
        
        DeviceDictionary childObject = DeviceDictionary.ManufactureInstance();
        if(childObject != null)
        {
          m_objects[IPAddressesSchemaName] = childObject;
          SubscribeToChildObject(IPAddressesSchemaName, childObject);
        }
        return childObject;
      }
      
      set
      {          
        if (value != null && value.IsOwned)
          throw new AomObjectAlreadyOwnedException();      
        
        // reset event subscription if there was an existing object
        
        object obj_orig;                      
        bool isNull = false;

        m_objects.TryGetValue(IPAddressesSchemaName, out obj_orig);
        isNull = IsObjectNull(IPAddressesSchemaName); // Must call here as this may trigger real manufacture if the object was nulled
        
        PropertyArgs args = new PropertyArgs(this, IPAddressesSchemaName, true, value, obj_orig, isNull);
        OnChanging(this, args);
        
        // Unsubscribe from the previous dictionary before a new one, or none, takes its place.
        if (obj_orig != null)
          UnsubscribeFromChildObject(IPAddressesSchemaName);
        
        m_objects[IPAddressesSchemaName] = value;

        if (value == null)
        {
          // Setting null removes the entry, so the next get builds a new empty DeviceDictionary.
          m_objects.Remove(IPAddressesSchemaName);
        }
        
        if (value != null)
          SubscribeToChildObject(IPAddressesSchemaName, value);
        
        Manager tm = TransactionManager;
        try
        {
          if (tm != null)
            tm.BeginTransaction();

          args.Type = ValroTro.Aom.Events.Action.Modify;
          OnChanged(this, args);
          OnPropertyChanged(IPAddressesSchemaName);

          if (tm != null)
            tm.Commit();
        }
        catch (Exception e)
        {
          // A rule violation calls Undo; any other failure calls Rollback, and the exception still
          // propagates to the caller.
          if (e is AomBusinessRuleViolationException)
          {
            if (tm != null)
              tm.Undo();
          }
          else
          {
            if (tm != null)
              tm.Rollback();              
          }

          // now re-throw the exception for calling code to catch
          throw e;        
        }

                    
       }  // end of set accessor                                                                                                                  
    }  // end of IPAddresses property definition
      
    /// <summary>
    /// Gets or sets the child <c>Seldavo::AM::EPAFileRequestCollection</c> object at the FileRequests position of this aom object
    /// through the use of a strongly typed accessor method based on the AOM Schema.
    /// 
    /// If the object is null, the Get method will construct an instance of the EPAFileRequestCollection class and
    /// set up the associated event subscriptions automatically.  If your object can legitimately be
    /// found to be NULL, you should test the result of the Get function against null before using it.
    ///  
    /// /// </summary>
    [AomXmlObject]
    [System.ComponentModel.Browsable(false)]
    public EPAFileRequestCollection FileRequests
    {
      get 
      {
        object rtn;
        // The FileRequests accessors follow the same pattern, with an EPAFileRequestCollection
        // manufactured on the first read.
        if ((m_objects.TryGetValue(FileRequestsSchemaName, out rtn)) == true) // avoid double lookup
        {
          return ( (EPAFileRequestCollection) rtn );  
        }

        // otherwise, we need to get the child object, not yet manufactured
        
        EPAFileRequestCollection childObject = EPAFileRequestCollection.ManufactureInstance();
        if(childObject != null)
        {
          m_objects[FileRequestsSchemaName] = childObject;
          SubscribeToChildObject(FileRequestsSchemaName, childObject);
        }
        return childObject;
      }
      
      set
      {          
        if (value != null && value.IsOwned)
          throw new AomObjectAlreadyOwnedException();      
        
        // reset event subscription if there was an existing object
        
        object obj_orig;                      
        bool isNull = false;

        m_objects.TryGetValue(FileRequestsSchemaName, out obj_orig);
        isNull = IsObjectNull(FileRequestsSchemaName); // Must call here as this may trigger real manufacture if the object was nulled
        
        PropertyArgs args = new PropertyArgs(this, FileRequestsSchemaName, true, value, obj_orig, isNull);
        // The changing event fires before the old collection is detached, so listeners still see
        // the original contents.
        OnChanging(this, args);
        
        if (obj_orig != null)
          UnsubscribeFromChildObject(FileRequestsSchemaName);
        
        m_objects[FileRequestsSchemaName] = value;

        if (value == null)
        {
          // A null assignment clears the slot; it does not store null.
          m_objects.Remove(FileRequestsSchemaName);
        }
        
        if (value != null)
          SubscribeToChildObject(FileRequestsSchemaName, value);
        
        Manager tm = TransactionManager;
        try
        {
          if (tm != null)
            tm.BeginTransaction();

          args.Type = ValroTro.Aom.Events.Action.Modify;
          OnChanged(this, args);
          OnPropertyChanged(FileRequestsSchemaName);

          if (tm != null)
            tm.Commit();
        }
        catch (Exception e)
        {
          if (e is AomBusinessRuleViolationException)
          {
            if (tm != null)
              tm.Undo();
          }
          else
          {
            if (tm != null)
              tm.Rollback();              
          }

          // now re-throw the exception for calling code to catch
          throw e;        
        }

                    
       }  // end of set accessor                                                                                                                  
    }  // end of FileRequests property definition
      
    /// <summary>
    /// Gets or sets the child <c>Seldavo::AM::EPACertificateCollection</c> object at the Certificates position of this aom object
    /// through the use of a strongly typed accessor method based on the AOM Schema.
    /// 
    /// If the object is null, the Get method will construct an instance of the EPACertificateCollection class and
    /// set up the associated event subscriptions automatically.  If your object can legitimately be
    /// found to be NULL, you should test the result of the Get function against null before using it.
    ///  
    /// /// </summary>
    [AomXmlObject]
    [System.ComponentModel.Browsable(false)]
    public EPACertificateCollection Certificates
    {
      get 
      {
        object rtn;
        // The Certificates accessors follow the same pattern, with an EPACertificateCollection as
        // the child.
        if ((m_objects.TryGetValue(CertificatesSchemaName, out rtn)) == true) // avoid double lookup
        {
          return ( (EPACertificateCollection) rtn );  
        }

        // otherwise, we need to get the child object, not yet manufactured
        
        EPACertificateCollection childObject = EPACertificateCollection.ManufactureInstance();
        if(childObject != null)
        {
          m_objects[CertificatesSchemaName] = childObject;
          SubscribeToChildObject(CertificatesSchemaName, childObject);
        }
        return childObject;
      }
      
      set
      {          
        if (value != null && value.IsOwned)
          throw new AomObjectAlreadyOwnedException();      
        
        // reset event subscription if there was an existing object
        
        object obj_orig;                      
        bool isNull = false;

        m_objects.TryGetValue(CertificatesSchemaName, out obj_orig);
        isNull = IsObjectNull(CertificatesSchemaName); // Must call here as this may trigger real manufacture if the object was nulled
        
        PropertyArgs args = new PropertyArgs(this, CertificatesSchemaName, true, value, obj_orig, isNull);
        OnChanging(this, args);
        
        if (obj_orig != null)
          UnsubscribeFromChildObject(CertificatesSchemaName);
        
        m_objects[CertificatesSchemaName] = value;

        if (value == null)
        {
          // After this removal, a get returns a newly manufactured empty collection.
          m_objects.Remove(CertificatesSchemaName);
        }
        
        if (value != null)
          SubscribeToChildObject(CertificatesSchemaName, value);
        
        Manager tm = TransactionManager;
        try
        {
          if (tm != null)
            tm.BeginTransaction();

          args.Type = ValroTro.Aom.Events.Action.Modify;
          OnChanged(this, args);
          OnPropertyChanged(CertificatesSchemaName);

          if (tm != null)
            tm.Commit();
        }
        catch (Exception e)
        {
          if (e is AomBusinessRuleViolationException)
          {
            if (tm != null)
              tm.Undo();
          }
          else
          {
            if (tm != null)
              tm.Rollback();              
          }

          // now re-throw the exception for calling code to catch
          throw e;        
        }

                    
       }  // end of set accessor                                                                                                                  
    }  // end of Certificates property definition
      
    /// <summary>
    /// Gets or sets the child <c>Seldavo::AM::EPAParentChildAssociationCollection</c> object at the ParentChildAssociations position of this aom object
    /// through the use of a strongly typed accessor method based on the AOM Schema.
    /// 
    /// If the object is null, the Get method will construct an instance of the EPAParentChildAssociationCollection class and
    /// set up the associated event subscriptions automatically.  If your object can legitimately be
    /// found to be NULL, you should test the result of the Get function against null before using it.
    ///  
    /// /// </summary>
    [AomXmlObject]
    [System.ComponentModel.Browsable(false)]
    public EPAParentChildAssociationCollection ParentChildAssociations
    {
      get 
      {
        object rtn;
        // The ParentChildAssociations accessors follow the same pattern, and each link in the
        // collection refers to file requests by Parent and Child.
        if ((m_objects.TryGetValue(ParentChildAssociationsSchemaName, out rtn)) == true) // avoid double lookup
        {
          return ( (EPAParentChildAssociationCollection) rtn );  
        }

        // otherwise, we need to get the child object, not yet manufactured
        
        EPAParentChildAssociationCollection childObject = EPAParentChildAssociationCollection.ManufactureInstance();
        if(childObject != null)
        {
          m_objects[ParentChildAssociationsSchemaName] = childObject;
          SubscribeToChildObject(ParentChildAssociationsSchemaName, childObject);
        }
        return childObject;
      }
      
      set
      {          
        if (value != null && value.IsOwned)
          throw new AomObjectAlreadyOwnedException();      
        
        // reset event subscription if there was an existing object
        
        object obj_orig;                      
        bool isNull = false;

        m_objects.TryGetValue(ParentChildAssociationsSchemaName, out obj_orig);
        isNull = IsObjectNull(ParentChildAssociationsSchemaName); // Must call here as this may trigger real manufacture if the object was nulled
        
        PropertyArgs args = new PropertyArgs(this, ParentChildAssociationsSchemaName, true, value, obj_orig, isNull);
        OnChanging(this, args);
        
        if (obj_orig != null)
          UnsubscribeFromChildObject(ParentChildAssociationsSchemaName);
        
        m_objects[ParentChildAssociationsSchemaName] = value;

        if (value == null)
        {
          // Clearing the slot means a later get yields an empty association collection, not null.
          m_objects.Remove(ParentChildAssociationsSchemaName);
        }
        
        if (value != null)
          SubscribeToChildObject(ParentChildAssociationsSchemaName, value);
        
        Manager tm = TransactionManager;
        try
        {
          if (tm != null)
            tm.BeginTransaction();

          args.Type = ValroTro.Aom.Events.Action.Modify;
          OnChanged(this, args);
          OnPropertyChanged(ParentChildAssociationsSchemaName);

          if (tm != null)
            tm.Commit();
        }
        catch (Exception e)
        {
          if (e is AomBusinessRuleViolationException)
          {
            if (tm != null)
              tm.Undo();
          }
          else
          {
            if (tm != null)
              tm.Rollback();              
          }

          // now re-throw the exception for calling code to catch
          throw e;        
        }

                    
       }  // end of set accessor                                                                                                                  
    }  // end of ParentChildAssociations property definition
                                       

    /// <summary>
    /// Method defines the string representation of the object.
    /// </summary>
    public override string ToString()
    {
      // The string form is the object's XML serialization, so calling this cost as much as
      // serializing the whole child tree.
      return Xml;
    }

    /// <summary>
    /// Static Schema class name (namespace concatenated with class name)
    /// Used for writing header as a constant within the generated class
    /// </summary>
    public static string AomStaticSchemaClassName = "AM.EPAInfo";
  }  // End of class definition
}  // End of namespace definition
