/*
 * Defines RuleItemWithArgumentsCollection, an AomArray of RuleItemWithArguments whose List is
 * created in the constructor. It does not derive from RuleItemCollection, so it cannot be passed
 * where a RuleItemCollection is expected. Two ManufactureInstance overloads build it directly or
 * through a subclass named by its own SubClassAssembly and SubClassName, and both run Reset before
 * returning. New elements come from RuleItemWithArguments.ManufactureInstance, and the int indexer
 * works on the list directly.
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
  [AomXmlClass(FullyQualifiedName = "AM.RuleItemWithArgumentsCollection")]
  public class RuleItemWithArgumentsCollection : AomArray<RuleItemWithArguments>
  {
    /// <summary>
    /// These are separate from the fields of RuleItemCollection and of the element classes; they
    /// only redirect this collection's factories.
    /// </summary>
    public static System.Reflection.Assembly SubClassAssembly;
    public static String SubClassName;
        
    protected  RuleItemWithArgumentsCollection(bool isViewArray) : base(isViewArray)
    {
      // Creating the list here lets the indexer work on an empty collection from construction on.
      m_collection = new List<RuleItemWithArguments>();
    }
    
    public static RuleItemWithArgumentsCollection ManufactureInstance() {
      RuleItemWithArgumentsCollection collection = null;
      if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0) 
      {
        Type t = SubClassAssembly.GetType(SubClassName);
        // The parameterless factory forwards false, so the subclass needs a static
        // ManufactureInstance that takes one bool.
        collection = t.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod,(System.Reflection.Binder) null,null, new object[] { false }) as RuleItemWithArgumentsCollection;
        if(collection == null)
        {}
      }
      else
      {
        collection = new RuleItemWithArgumentsCollection(false);
        if(collection != null)
        {
          string indexProperty = "";
          if((indexProperty!= null)&&(indexProperty.Length > 0))
          {
            AomCommonBase indexingObject = null;
            AMSchema.Definition.IsIndexInInheritanceHierarchy("Seldavo.AM.RuleItemWithArguments", "", out indexingObject);
            
              PropertyInfo pi = typeof(RuleItemWithArguments).GetProperty("");
              collection.Indexes[""] = new AomIndex("", pi.PropertyType, collection, indexingObject);
              
            collection.m_indexProperty = indexProperty;
            
          }
        }
      }
      
      // Reached when the subclass factory returned null or an object that is not a
      // RuleItemWithArgumentsCollection.
      if(collection == null) throw new AomApplicationException("ERROR: Failed to create an instance of class RuleItemWithArgumentsCollection");
      
      collection.Reset();
      return collection;
    }

    /// <summary>
    /// Passes isViewArray through to the constructor or to the subclass factory; otherwise it
    /// matches the parameterless overload.
    /// </summary>
    public static RuleItemWithArgumentsCollection ManufactureInstance(bool isViewArray) {
      RuleItemWithArgumentsCollection collection = null;
      if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0) 
      {
        Type t = SubClassAssembly.GetType(SubClassName);
        collection = t.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod,(System.Reflection.Binder) null,null, new object[] { isViewArray }) as RuleItemWithArgumentsCollection;
        if(collection == null)
        {}
      }
      else
      {
        collection = new RuleItemWithArgumentsCollection(isViewArray);
      }
      
      if(collection == null) throw new AomApplicationException("ERROR: Failed to create an instance of class RuleItemWithArgumentsCollection");
      
      collection.Reset();
      return collection;
    }

    /// <summary>
    /// Elements are built through RuleItemWithArguments.ManufactureInstance. They follow that
    /// class's SubClass fields, not RuleItem's, and are Reset before use.
    /// </summary>
    protected override AomObjectBase ManufactureElementInstance()
    {
      return RuleItemWithArguments.ManufactureInstance();
    }


    [Category("Aom Schema Definition")]
    public override string AomSchemaClassName {
      get { return "AM.RuleItemWithArgumentsCollection"; }
    }
    [Category("Aom Schema Definition")]
    public override ValroTro.Aom.Schema.Definition AomSchemaDefinition {
      get { return AMSchema.Definition; }
    }


        /// <summary>
        /// Reads and writes m_collection directly. An out-of-range index throws
        /// ArgumentOutOfRangeException, and setting an element raises no change event here.
        /// </summary>
        public RuleItemWithArguments this[int index]
        {
            get
            {
      return m_collection[index];
                
            }
            set { m_collection[index] = value; }
        }
    
    /// <summary>
    /// Returns the inherited Xml property.
    /// </summary>
    public override string ToString()
    {
      return Xml;
    }

    /// <summary>
    /// Static schema class name, readable without an instance.
    /// </summary>
    public static string AomStaticSchemaClassName = "AM.RuleItemWithArgumentsCollection";
  }
}
