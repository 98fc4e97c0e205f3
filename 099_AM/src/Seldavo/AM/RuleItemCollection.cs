/*
 * Defines RuleItemCollection, an AomArray of RuleItem whose backing List is created in the
 * constructor. Two ManufactureInstance overloads build it, either directly or through a subclass
 * named by SubClassAssembly and SubClassName. Both overloads run Reset before returning, and the
 * parameterless one always asks for a non-view array. New elements come from
 * RuleItem.ManufactureInstance, so RuleItem's own subclass redirection also applies to elements.
 * The int indexer reads and writes the list directly.
 */
namespace Seldavo.AM
{
  using System;
  using System.Reflection;
  using System.Xml.Serialization;
  using System.DirectoryServices.AccountManagement;
  using System.ComponentModel;
  using System.Collections.Generic;
  using ValroTro.Aom;
  using ValroTro.Aom.Schema.Structures;
  using ValroTro.Aom.Generic;
  using ValroTro.Aom.Events;
  using ValroTro.Aom.Serialization.Attributes;
  using ValroTro.Aom.Transactions;

  [Serializable]
  [AomXmlClass(FullyQualifiedName = "AM.RuleItemCollection")]
  public class RuleItemCollection : AomArray<RuleItem>
  {
    /// <summary>
    /// These are separate from RuleItem's fields of the same names. When set, both factories
    /// delegate to this subclass's static ManufactureInstance and pass the view flag as its single
    /// argument.
    /// </summary>
    public static System.Reflection.Assembly SubClassAssembly;
    public static String SubClassName;
        
    protected  RuleItemCollection(bool isViewArray) : base(isViewArray)
    {
      // Assigning m_collection here means the indexer works on an empty list from the moment of
      // construction.
      m_collection = new List<RuleItem>();
    }
    
    public static RuleItemCollection ManufactureInstance() {
      RuleItemCollection collection = null;
      if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0) 
      {
        Type t = SubClassAssembly.GetType(SubClassName);
        // The parameterless factory forwards false, so the subclass needs a static
        // ManufactureInstance that takes one bool. A result that is not a RuleItemCollection
        // becomes null through the as cast.
        collection = t.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod,(System.Reflection.Binder) null,null, new object[] { false }) as RuleItemCollection;
        if(collection == null)
        {}
      }
      else
      {
        collection = new RuleItemCollection(false);
        if(collection != null)
        {
          string indexProperty = "";
          if((indexProperty!= null)&&(indexProperty.Length > 0))
          {
            AomCommonBase indexingObject = null;
            AMSchema.Definition.IsIndexInInheritanceHierarchy("Seldavo.AM.RuleItem", "", out indexingObject);
            
              PropertyInfo pi = typeof(RuleItem).GetProperty("");
              collection.Indexes[""] = new AomIndex("", pi.PropertyType, collection, indexingObject);
              
            collection.m_indexProperty = indexProperty;
            
          }
        }
      }
      
      // Reached when the subclass factory returned null or an object of another type.
      if(collection == null) throw new AomApplicationException("ERROR: Failed to create an instance of class RuleItemCollection");
      
      collection.Reset();
      return collection;
    }

    /// <summary>
    /// Passes isViewArray straight to the constructor or to the subclass factory; otherwise it
    /// builds the collection the same way as the parameterless overload.
    /// </summary>
    public static RuleItemCollection ManufactureInstance(bool isViewArray) {
      RuleItemCollection collection = null;
      if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0) 
      {
        Type t = SubClassAssembly.GetType(SubClassName);
        collection = t.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod,(System.Reflection.Binder) null,null, new object[] { isViewArray }) as RuleItemCollection;
        if(collection == null)
        {}
      }
      else
      {
        collection = new RuleItemCollection(isViewArray);
      }
      
      if(collection == null) throw new AomApplicationException("ERROR: Failed to create an instance of class RuleItemCollection");
      
      collection.Reset();
      return collection;
    }

    /// <summary>
    /// Each new element comes from RuleItem.ManufactureInstance, so it follows RuleItem's
    /// SubClassAssembly and SubClassName and has been Reset.
    /// </summary>
    protected override AomObjectBase ManufactureElementInstance()
    {
      return RuleItem.ManufactureInstance();
    }


    [Category("Aom Schema Definition")]
    public override string AomSchemaClassName {
      get { return "AM.RuleItemCollection"; }
    }
    [Category("Aom Schema Definition")]
    public override ValroTro.Aom.Schema.Definition AomSchemaDefinition {
      get { return AMSchema.Definition; }
    }


        /// <summary>
        /// Indexes m_collection directly. An index outside 0 to Count-1 throws
        /// ArgumentOutOfRangeException from List, and the setter replaces an element without
        /// raising any change event in this class.
        /// </summary>
        public RuleItem this[int index]
        {
            get
            {
      return m_collection[index];
                
            }
            set { m_collection[index] = value; }
        }
    
    /// <summary>
    /// Returns the inherited Xml property, matching the element class.
    /// </summary>
    public override string ToString()
    {
      return Xml;
    }

    /// <summary>
    /// Static schema class name, readable without an instance.
    /// </summary>
    public static string AomStaticSchemaClassName = "AM.RuleItemCollection";
  }
}
