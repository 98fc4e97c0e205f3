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
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;

using System;
using System.Reflection;
using Seldavo.AM;

namespace Seldavo.AM
{
  /// <summary>
  /// A class that defines the EPAParentChildAssociationCollection object.  This object
  /// derives from the AomObject object and has all the
  /// attributes and references defined in the associated AOM schema.
  /// See the AOM schema for details on what this object is and how it can be used.
  /// </summary>
  [Serializable]
  [AomXmlClass(FullyQualifiedName="AM.EPAParentChildAssociationCollection")]
  public class EPAParentChildAssociationCollection : AomArray<EPAParentChildAssociation> {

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
    /// Delegation needs both the assembly and a non-empty class name, otherwise the base collection
    /// is built.
    /// </summary>
    public static string   SubClassName;



    /// <summary>
    /// Constructor for the EPAParentChildAssociationCollection class.  This class should never be constructed directly.
    /// We use a manufacturing mechanism to provide subclassing capability.
    /// </summary>
    protected EPAParentChildAssociationCollection(bool isViewArray) : base(isViewArray) {
        // The backing list is created in the constructor, so it is never null, even before Reset
        // runs.
        m_collection = new List<EPAParentChildAssociation>();
    }

    /// <summary>
    /// Manufacture an instance of an EPAParentChildAssociationCollection class.  This
    /// method will always manufacture a base class
    /// unless the SubclassLoader has been used to set the SubClassAssembly
    /// and SubClassName elements through a call to 
    /// SubclassLoader.SetSubclassInfoInGeneratedClasses().
    /// </summary>
    /// <returns>An instance of the EPAParentChildAssociationCollection class.</returns>
    public static EPAParentChildAssociationCollection ManufactureInstance()
    {
       EPAParentChildAssociationCollection obj = null;
      
        if(SubClassAssembly != null && SubClassName != null && SubClassName.Length>0)
        {
            Type type = SubClassAssembly.GetType(SubClassName);    
            // The parameterless overload always asks for a normal array, passing false as the
            // isViewArray argument.
            obj = type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[] {false}) as EPAParentChildAssociationCollection;
        }
        else
        {  
            obj = new EPAParentChildAssociationCollection(false);
        }

        // This catches a null result or a non-matching type returned by the subclass factory.
        if(obj == null)
        {
            throw new AomApplicationException("ERROR: Failed to create an instance of class EPAParentChildAssociationCollection");
        }
        // The new collection is reset before it is handed out.
        obj.Reset();


      return obj;
    }
    /// <summary>
    /// Manufacture an instance of an EPAParentChildAssociationCollection class.  This
    /// method will always manufacture a base class
    /// unless the SubclassLoader has been used to set the SubClassAssembly
    /// and SubClassName elements through a call to 
    /// SubclassLoader.SetSubclassInfoInGeneratedClasses().
    /// </summary>
    /// <returns>An instance of the EPAParentChildAssociationCollection class.</returns>
    public static EPAParentChildAssociationCollection ManufactureInstance(bool isViewArray)
    {
       EPAParentChildAssociationCollection obj = null;
      
        if(SubClassAssembly != null && SubClassName != null && SubClassName.Length>0)
        {
            Type type = SubClassAssembly.GetType(SubClassName);    
            // The subclass's ManufactureInstance must accept a single bool, or InvokeMember fails.
            obj = type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[] {isViewArray}) as EPAParentChildAssociationCollection;
        }
        else
        {  
            // The isViewArray flag is passed unchanged to the AomArray base.
            obj = new EPAParentChildAssociationCollection(isViewArray);
        }

        if(obj == null)
        {
            throw new AomApplicationException("ERROR: Failed to create an instance of class EPAParentChildAssociationCollection");
        }
        obj.Reset();


      return obj;
    }
    /// <summary>
    /// Manufacture an instance of the element type this collection.
    /// </summary>
    protected override AomObjectBase ManufactureElementInstance()
    {
      // Each element the base array creates goes through the element factory, so element
      // subclassing applies here too.
      return EPAParentChildAssociation.ManufactureInstance();
    }

    /// <summary>
    /// Get the full name of the AOM class which this object implements.
    /// </summary>
    [System.ComponentModel.Category("Aom Schema Definition")]
    public override string AomSchemaClassName
    {
      get { return "AM.EPAParentChildAssociationCollection"; }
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
    /// Typed indexer.
    /// </summary>
    public new EPAParentChildAssociation this[int index] {
      // This reads the list directly; an index outside the range throws
      // ArgumentOutOfRangeException.
      get { return m_collection[index]; }
      // This writes the list directly, with no ownership check, no subscription and no change
      // events, unlike the property setters elsewhere in the model.
      set { m_collection[index] = value; }
    }
    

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
    public static string AomStaticSchemaClassName = "AM.EPAParentChildAssociationCollection";
  } // End of class definition
}  // End of namespace definition
