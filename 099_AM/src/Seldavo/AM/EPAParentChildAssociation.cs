using System;
using System.Xml;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using ValroTro.Aom;
using ValroTro.Aom.Attributes;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Events;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;

using System;
using System.Reflection;
using Seldavo.AM;

namespace Seldavo.AM
{
  /// <summary>
  /// A class that defines the EPAParentChildAssociation object.  This object
  /// derives from the AomObject object and has all the
  /// attributes and references defined in the associated AOM schema.
  /// See the AOM schema for details on what this object is and how it can be used.
  /// </summary>
  [Serializable]
  [AomXmlClass(FullyQualifiedName="AM.EPAParentChildAssociation")]
  public class EPAParentChildAssociation : AomObject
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
    /// Delegation to a subclass happens only when both SubClassAssembly and a non-empty
    /// SubClassName are set.
    /// </summary>
    public static string   SubClassName;


    /// <summary>
    /// Schema names used with the Get/SetXXXOjbect methods or when subscribing/unsubscribing.
    /// An alternative to using strongly typed methods is to use AomArrays and walk over associated objects
    /// referenced by AomIndexes.  
    /// </summary>
    /// 
    public const string ParentChildAssociationUniqueIdSchemaName = "ParentChildAssociationUniqueId";
    public const string ParentSchemaName = "Parent";
    public const string ChildSchemaName = "Child";

    /// <summary>
    /// Constructor for the EPAParentChildAssociation class.  This class should never be constructed directly.
    /// We use a manufacturing mechanism to provide subclassing capability.
    /// </summary>
    protected EPAParentChildAssociation()
    {
    }

    /// <summary>
    /// Manufacture an instance of an EPAParentChildAssociation class.  This
    /// method will always manufacture a base class
    /// unless the SubclassLoader has been used to set the SubClassAssembly
    /// and SubClassName elements through a call to 
    /// SubclassLoader.SetSubclassInfoInGeneratedClasses().
    /// </summary>
    /// <returns>An instance of the EPAParentChildAssociation class.</returns>
    public static EPAParentChildAssociation ManufactureInstance()
    {
       EPAParentChildAssociation obj = null;
      
        if(SubClassAssembly != null && SubClassName != null && SubClassName.Length>0)
        {
            // GetType yields null for an unknown name, which makes the InvokeMember call throw.
            Type type = SubClassAssembly.GetType(SubClassName);    
            obj = type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as EPAParentChildAssociation;
        }
        else
        {  
            obj = new EPAParentChildAssociation();
        }

        // This catches a null result or an object of the wrong type from the subclass factory.
        if(obj == null)
        {
            throw new AomApplicationException("ERROR: Failed to create an instance of class EPAParentChildAssociation");
        }
        // Every instance is reset before it is returned, whichever path created it.
        obj.Reset();


      return obj;
    }

    /// <summary>
    /// Get the full name of the AOM class which this object implements.
    /// </summary>
    [System.ComponentModel.Category("Aom Schema Definition")]
    public override string AomSchemaClassName
    {
      get { return "AM.EPAParentChildAssociation"; }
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
    /// Gets or sets the string value of the <c>Seldavo::AM::EPAParentChildAssociation::ParentChildAssociationUniqueId</c> attribute via a
    /// strongly typed property.  The value is returned as a string.
    /// If the attribute has no value, the default is returned.
    /// </summary>
    [AomXmlAttribute]
    public string ParentChildAssociationUniqueId
    {
      get
      {
        object rtn;
        
        // A value already stored is returned as-is, without normalising it again.
        if (m_attributes.TryGetValue(ParentChildAssociationUniqueIdSchemaName, out rtn)) // avoid double lookup
        {
          return ((string)rtn);
        }

        AomAttribute aomAttribute;

        // With no stored value, the schema default is normalised through the GUID helper and
        // cached, so later reads return the same string.
        if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPAParentChildAssociation.ParentChildAssociationUniqueId",out aomAttribute))
        {
           string guid;
           ValroTro.Aom.Schema.GUID.CreateGUIDStringFromString(aomAttribute.Default,out guid);
           m_attributes[ParentChildAssociationUniqueIdSchemaName] = guid;
           return guid;
        }

       // This is reached only when the static schema has no entry for the attribute.
       throw new System.ApplicationException("ERROR: The attribute 'AM.EPAParentChildAssociation.ParentChildAssociationUniqueId' is not defined in the static schema " + 
         "Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator " + 
         "or you have manually modified the code. ");
      }
      set
      {
        string guid;
        // Incoming values are normalised through the GUID helper before they are stored or
        // reported in the change events.
        ValroTro.Aom.Schema.GUID.CreateGUIDStringFromString(value,out guid);

        object obj_orig; 
        bool isNull = false;
        AomAttribute aomAttribute;

        // If nothing is stored yet, the schema default is reported as the old value and isNull
        // marks that the attribute was previously unset.
        if(!m_attributes.TryGetValue(ParentChildAssociationUniqueIdSchemaName, out obj_orig) && AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPAParentChildAssociation.ParentChildAssociationUniqueId",out aomAttribute))
        {       
          obj_orig = aomAttribute.Default;
          isNull = true;
        }
       
        // The event carries the normalised guid, not the raw value the caller passed in.
        PropertyArgs args = new PropertyArgs(this, ParentChildAssociationUniqueIdSchemaName, true, guid, obj_orig, isNull);
        
        // fire the changing event
        OnChanging(this, args);

        // replace value in hashtable
        m_attributes[ParentChildAssociationUniqueIdSchemaName] = guid;

        Manager tm = TransactionManager;        

        try
        {
          if (tm != null)
            tm.BeginTransaction();

          args.Type = ValroTro.Aom.Events.Action.Modify;
          OnChanged(this, args);
          OnPropertyChanged(ParentChildAssociationUniqueIdSchemaName);   

          if (tm != null)
            tm.Commit();
        }
        catch (Exception e)
        {
          // Undo is used for rule violations and Rollback for every other failure; in both cases
          // the exception is rethrown.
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
    }  // end of ParentChildAssociationUniqueId property definition
       
    /// <summary>
    /// Gets or sets the string value of the <c>Seldavo::AM::EPAParentChildAssociation::Parent</c> attribute via a
    /// strongly typed property.  The value is returned as a string.
    /// If the attribute has no value, the default is returned.
    /// </summary>
    [AomXmlAttribute]
    public string Parent
    {
      get
      {
        object obj_orig; 
        
        // Stored values go through Convert.ToString, so a non-string value still reads as a
        // string, and a stored null reads as an empty string.
        if (m_attributes.TryGetValue(ParentSchemaName, out obj_orig)) // avoid double lookup
        {
          return Convert.ToString(obj_orig);
        }

        AomAttribute aomAttribute;

        if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPAParentChildAssociation.Parent",out aomAttribute))
        {
          // The default is not cached, so every read of an unset Parent consults the schema again.
          return Convert.ToString(aomAttribute.Default);
        }

       throw new System.ApplicationException("ERROR: The attribute 'AM.EPAParentChildAssociation.Parent' is not defined in the static schema " + 
         "Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator " + 
         "or you have manually modified the code. ");
      }
      set
      {
        object obj_orig; 
        bool isNull = false;
        AomAttribute aomAttribute;

        // When unset, the default converted to a string becomes the old value, and isNull is true.
        if(!m_attributes.TryGetValue(ParentSchemaName, out obj_orig) && AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPAParentChildAssociation.Parent",out aomAttribute))
        {       
          obj_orig = Convert.ToString(aomAttribute.Default);
          isNull = true;
        }
       
        PropertyArgs args = new PropertyArgs(this, ParentSchemaName, true, value, obj_orig, isNull);
        
        // fire the changing event
        OnChanging(this, args);

        // replace value in hashtable
        m_attributes[ParentSchemaName] = value;

        Manager tm = TransactionManager;        

        try
        {
          if (tm != null)
            tm.BeginTransaction();

          args.Type = ValroTro.Aom.Events.Action.Modify;
          OnChanged(this, args);
          OnPropertyChanged(ParentSchemaName);   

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
    }  // end of Parent property definition

       

    /// <summary>
    /// Gets or sets the child <c>Seldavo::AM::EPAFileRequest</c> object associated with the Parent attribute
    /// through the use of a strongly typed accessor method based on the AOM Schema.
    /// /// </summary>
    [AomObjectReferenceAttribute(ReferenceResolver="AM.EPAFileRequests.Resolver",ReferenceType="AM.EPAFileRequest",AttributeName="Parent")]
    [System.ComponentModel.Browsable(false)]
    public EPAFileRequest ParentFileRequest
    {
      get
      {
        // The Parent value is looked up through the file request resolver, and the "as" cast gives
        // null when the result is not an EPAFileRequest.
        EPAFileRequest rtn = m_transactionManager.ResolveReference("AM.EPAFileRequests.Resolver",ParentSchemaName, this) as EPAFileRequest;                                                                 
        return rtn;


      }
      // Assignments are ignored; change the link through the Parent string instead.
      set
      {
        // not yet supported.
      }
    } // End of ParentFileRequest property definition
       
    /// <summary>
    /// Gets or sets the string value of the <c>Seldavo::AM::EPAParentChildAssociation::Child</c> attribute via a
    /// strongly typed property.  The value is returned as a string.
    /// If the attribute has no value, the default is returned.
    /// </summary>
    [AomXmlAttribute]
    public string Child
    {
      get
      {
        object obj_orig; 
        
        if (m_attributes.TryGetValue(ChildSchemaName, out obj_orig)) // avoid double lookup
        {
          // Child reads follow the same Convert.ToString path as Parent, so a stored null reads as
          // an empty string.
          return Convert.ToString(obj_orig);
        }

        AomAttribute aomAttribute;

        if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPAParentChildAssociation.Child",out aomAttribute))
        {
          return Convert.ToString(aomAttribute.Default);
        }

       throw new System.ApplicationException("ERROR: The attribute 'AM.EPAParentChildAssociation.Child' is not defined in the static schema " + 
         "Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator " + 
         "or you have manually modified the code. ");
      }
      set
      {
        object obj_orig; 
        bool isNull = false;
        AomAttribute aomAttribute;

        // As with Parent, an unset Child reports the schema default as its old value and sets
        // isNull.
        if(!m_attributes.TryGetValue(ChildSchemaName, out obj_orig) && AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPAParentChildAssociation.Child",out aomAttribute))
        {       
          obj_orig = Convert.ToString(aomAttribute.Default);
          isNull = true;
        }
       
        PropertyArgs args = new PropertyArgs(this, ChildSchemaName, true, value, obj_orig, isNull);
        
        // fire the changing event
        OnChanging(this, args);

        // replace value in hashtable
        m_attributes[ChildSchemaName] = value;

        Manager tm = TransactionManager;        

        try
        {
          if (tm != null)
            tm.BeginTransaction();

          args.Type = ValroTro.Aom.Events.Action.Modify;
          OnChanged(this, args);
          OnPropertyChanged(ChildSchemaName);   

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
    }  // end of Child property definition

       

    /// <summary>
    /// Gets or sets the child <c>Seldavo::AM::EPAFileRequest</c> object associated with the Child attribute
    /// through the use of a strongly typed accessor method based on the AOM Schema.
    /// /// </summary>
    [AomObjectReferenceAttribute(ReferenceResolver="AM.EPAFileRequests.Resolver",ReferenceType="AM.EPAFileRequest",AttributeName="Child")]
    [System.ComponentModel.Browsable(false)]
    public EPAFileRequest ChildFileRequest
    {
      get
      {
        // Child is resolved the same way as Parent, and the result is null when the resolved
        // object is not an EPAFileRequest.
        EPAFileRequest rtn = m_transactionManager.ResolveReference("AM.EPAFileRequests.Resolver",ChildSchemaName, this) as EPAFileRequest;                                                                 
        return rtn;


      }
      // Assignments are discarded; set the Child string to change the link.
      set
      {
        // not yet supported.
      }
    } // End of ChildFileRequest property definition
                                       

    /// <summary>
    /// Method defines the string representation of the object.
    /// </summary>
    public override string ToString()
    {
      return Xml;
    }

    /// <summary>
    /// Static Schema class name (namespace concatenated with class name)
    /// Used for writing header as a constant within the generated class
    /// </summary>
    public static string AomStaticSchemaClassName = "AM.EPAParentChildAssociation";
  }  // End of class definition
}  // End of namespace definition
