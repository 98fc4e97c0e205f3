/*
 * Defines the AM rule object model: RuleItem, its subclass RuleItemWithArguments, and a typed
 * array class for each, all tied to the AMSchema.Definition schema. Instances come from static
 * ManufactureInstance factories. When SubClassAssembly and SubClassName are set, the factory calls
 * a same-named static method on the named type through reflection; otherwise it uses the protected
 * constructor. Either way it then calls Reset. String attributes are stored in the inherited
 * m_attributes dictionary under the attribute name. An unset attribute reads as the schema
 * default, looked up as "AM.<Class>.<Attribute>". Setters raise OnChanging, store the value, then
 * raise OnChanged and OnPropertyChanged inside a TransactionManager transaction when one is
 * present. The collections create elements through the element class's factory, so its subclass
 * redirection also applies to collection contents.
 */
using System;
using ValroTro.Aom;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Serialization.Attributes;

// 'AM' object model in .NETFramework,Version=v4.8 targeted version of 'C#'
namespace Eltator.AM
{

 /// <summary>
 /// A schema-backed rule entry with two string attributes, Path and Description. Unset attributes
 /// fall back to the static schema defaults.
 /// </summary>
 [Serializable]
 [AomXmlClass(FullyQualifiedName="AM.RuleItem")]
 public class RuleItem : AomObject
 {
    /// <summary>
    /// Used together with SubClassName to redirect ManufactureInstance to another type. Both are
    /// static, so the redirection affects every RuleItem made through the factory, including
    /// elements the collection creates.
    /// </summary>
    public static System.Reflection.Assembly SubClassAssembly = null;
    public static string SubClassName = null;

    /// <summary>
    /// Same class name that AomSchemaClassName returns; the attribute lookup keys below are built
    /// from it.
    /// </summary>
    public static string AomStaticSchemaClassName = "AM.RuleItem";

    //User callable constructor - no code here please ...
    protected RuleItem()
    {
    }

    /// <summary>
    /// Example: with SubClassAssembly set and SubClassName "X.MyRule", GetType resolves that type
    /// and its static parameterless ManufactureInstance builds the object. With either field null,
    /// or with SubClassName empty, a plain RuleItem is constructed.
    /// </summary>
    public static RuleItem ManufactureInstance()
    {
      RuleItem ret = null;

      if(AM.RuleItem.SubClassAssembly != null && AM.RuleItem.SubClassName != null && AM.RuleItem.SubClassName.Length > 0)
      {
        Type subClass = AM.RuleItem.SubClassAssembly.GetType(AM.RuleItem.SubClassName);
        // The result is cast with as, so an object that is not a RuleItem becomes null and reaches
        // the exception below.
        ret  = subClass.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, null) as RuleItem;
      }
      else
        ret = new RuleItem();

      // Covers both a failed cast from the redirected factory and a null return from it.
      if(ret == null)
        throw new AomApplicationException("ERROR: Failed to create an instance of class RuleItem");

       // Reset runs on every instance, whichever path created it, before the caller sees it.
       ret.Reset();

      return ret;

}
    /// <summary>
    /// The Category attribute groups this property under the given heading in a property grid.
    /// </summary>
    [System.ComponentModel.Category("Aom Schema Definition")]
    public override string AomSchemaClassName
    {
      get { return("AM.RuleItem"); }
    }

    [System.ComponentModel.Category("Aom Schema Definition")]
    public override Definition AomSchemaDefinition
    {
      // All four classes in this model return the same schema object.
      get{ return(AMSchema.Definition); }
    }

    /// <summary>
    /// Matches the key used in m_attributes and the last segment of the schema lookup key.
    /// </summary>
    public const string PathSchemaName = "Path";

    /// <summary>
    /// Virtual, so a redirected subclass can override how Path is read and written.
    /// </summary>
    [AomXmlAttribute()]
   virtual public string Path
   {
     get
     {
         System.Object ret;
         // A stored value takes priority. Because ret is typed object, a stored null goes through
         // Convert.ToString(object) and reads back as an empty string, not null.
         if(m_attributes.TryGetValue("Path", out ret) == true)
           return(Convert.ToString(ret));

         ValroTro.Aom.Schema.Structures.AomAttribute attrib;
         // No stored value yet, so the default declared in the static schema is returned instead.
         if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.RuleItem.Path", out attrib) == true)
           return(Convert.ToString(attrib.Default));

         // Reached only when the attribute has neither a stored value nor a schema entry.
         throw new System.ApplicationException("ERROR: The attribute 'AM.RuleItem.Path' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
     }

     set
     {
         // Tells listeners whether oldValue came from the schema default rather than a previously
         // stored value.
         bool usingDefaultValue = false;
         object oldValue;
         // If the value is not stored and the schema has no entry, oldValue stays null from
         // TryGetValue and usingDefaultValue stays false.
         if(m_attributes.TryGetValue("Path", out oldValue) == false)
         {
             ValroTro.Aom.Schema.Structures.AomAttribute attrib;
             if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.RuleItem.Path", out attrib) == true)
             {
                 oldValue = Convert.ToString(attrib.Default);
                 usingDefaultValue = true;
             }
         }

         PropertyArgs  args = new PropertyArgs(this, "Path", true, value, oldValue, usingDefaultValue);

         // OnChanging runs before the write and outside the try block. An exception here leaves
         // the stored value unchanged and starts no transaction.
         OnChanging(this, args);

         // The value is written before BeginTransaction. The catch block below does not put the
         // old value back itself.
         m_attributes["Path"] = value;

         // TransactionManager may be null. In that case the change events still fire, but without
         // any transaction around them.
         Manager tm = TransactionManager;

         try
         {
             if(tm != null)
               tm.BeginTransaction();

             // Changing handlers saw args before this assignment; only the Changed handlers
             // receive Type set to Update.
             args.Type = ValroTro.Aom.Events.Action.Update;

             OnChanged(this, args);

             // Raised after OnChanged, so property-change observers run inside the same
             // transaction as the Changed handlers.
             OnPropertyChanged("Path");


             if(tm != null)
               tm.Commit();
         }
         catch(Exception e)
         {
             // A business-rule violation raised by a handler triggers Undo. Any other exception
             // triggers Rollback. Both paths rethrow.
             if(e is ValroTro.Aom.AomBusinessRuleViolationException)
             {
               if(tm != null)
                 tm.Undo();
             }
             else
             {
               if(tm != null)
                 tm.Rollback();
             }

             // Using throw e restarts the exception's stack trace at this line, so callers see
             // this setter as its origin.
             throw e;
         }
     }
   }
    /// <summary>
    /// Description follows the same get/set pattern as Path. It is not virtual, so subclasses
    /// cannot override it.
    /// </summary>
    public const string DescriptionSchemaName = "Description";

    [AomXmlAttribute()]
   public string Description
   {
     get
     {
         System.Object ret;
         if(m_attributes.TryGetValue("Description", out ret) == true)
           return(Convert.ToString(ret));

         ValroTro.Aom.Schema.Structures.AomAttribute attrib;
         // The default lookup key is "AM.RuleItem.Description".
         if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.RuleItem.Description", out attrib) == true)
           return(Convert.ToString(attrib.Default));

         throw new System.ApplicationException("ERROR: The attribute 'AM.RuleItem.Description' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
     }

     set
     {
         bool usingDefaultValue = false;
         object oldValue;
         if(m_attributes.TryGetValue("Description", out oldValue) == false)
         {
             ValroTro.Aom.Schema.Structures.AomAttribute attrib;
             if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.RuleItem.Description", out attrib) == true)
             {
                 oldValue = Convert.ToString(attrib.Default);
                 usingDefaultValue = true;
             }
         }

         PropertyArgs  args = new PropertyArgs(this, "Description", true, value, oldValue, usingDefaultValue);

         // As with Path, a Changing handler that throws prevents the write.
         OnChanging(this, args);

         m_attributes["Description"] = value;

         Manager tm = TransactionManager;

         try
         {
             if(tm != null)
               tm.BeginTransaction();

             args.Type = ValroTro.Aom.Events.Action.Update;

             OnChanged(this, args);

             OnPropertyChanged("Description");


             if(tm != null)
               tm.Commit();
         }
         catch(Exception e)
         {
             // Same recovery rule as Path: Undo for business-rule violations, Rollback for
             // everything else, then rethrow.
             if(e is ValroTro.Aom.AomBusinessRuleViolationException)
             {
               if(tm != null)
                 tm.Undo();
             }
             else
             {
               if(tm != null)
                 tm.Rollback();
             }

             throw e;
         }
     }
   }

   //The objects own ToString() method, which just prints it's schema-based XML
   override public string ToString()
   {
    // Xml is inherited, so the text reflects the schema-based XML serialization of the current
    // attribute values.
    return(Xml);
   }
 };
}

// 'AM' object model in .NETFramework,Version=v4.8 targeted version of 'C#'
namespace Eltator.AM
{

 /// <summary>
 /// Typed array of RuleItem objects backed by a List created in the constructor.
 /// </summary>
 [Serializable]
 [AomXmlClass(FullyQualifiedName="AM.RuleItemCollection")]
 public class RuleItemCollection : AomArray<RuleItem>
 {
    /// <summary>
    /// Redirection fields for this collection only; they are independent of RuleItem's own pair.
    /// </summary>
    public static System.Reflection.Assembly SubClassAssembly = null;
    public static string SubClassName = null;

    public static string AomStaticSchemaClassName = "AM.RuleItemCollection";

    //User callable constructor - no code here please ...
    protected RuleItemCollection(bool isViewArray): base(isViewArray)
    {
      // The base constructor runs first with isViewArray, then this class supplies the backing
      // list that the indexer reads and writes.
      m_collection = new System.Collections.Generic.List<RuleItem>();
    }

    /// <summary>
    /// The parameterless form always passes false for isViewArray, both to the redirected factory
    /// and to the constructor.
    /// </summary>
    public static RuleItemCollection ManufactureInstance()
    {
      RuleItemCollection ret = null;

      if(AM.RuleItemCollection.SubClassAssembly != null && AM.RuleItemCollection.SubClassName != null && AM.RuleItemCollection.SubClassName.Length > 0)
      {
        Type subClass = AM.RuleItemCollection.SubClassAssembly.GetType(AM.RuleItemCollection.SubClassName);
        
        object[] parameters = new object[1];
parameters[0] = false;
        // A redirected type must expose a static ManufactureInstance that takes one bool; it
        // receives the value from the parameters array.
        ret  = subClass.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, parameters) as RuleItemCollection;
      }
      else
        ret = new RuleItemCollection(false);

      if(ret != null)
      {
        string indexPropertyName = "";
        if(indexPropertyName.Length > 0)
        {
          ValroTro.Aom.Schema.Structures.AomCommonBase commonBase = null;

          AMSchema.Definition.IsIndexInInheritanceHierarchy("Eltator.AM.RuleItem", "", out commonBase);

          System.Reflection.PropertyInfo propInfo = typeof(AM.RuleItem).GetProperty("");
          ret.Indexes[""] = new ValroTro.Aom.Generic.AomIndex("", propInfo.PropertyType, ret, commonBase);
          ret.m_indexProperty = indexPropertyName;
      }
      }

      // Raised when the redirected factory returns null or an object of another type.
      if(ret == null)
        throw new AomApplicationException("ERROR: Failed to create an instance of class RuleItemCollection");

       ret.Reset();

      return ret;

}

    /// <summary>
    /// Same flow as the parameterless factory, but the caller chooses isViewArray and it is
    /// forwarded unchanged.
    /// </summary>
    public static RuleItemCollection ManufactureInstance(bool isViewArray)
    {
      RuleItemCollection ret = null;

      if(AM.RuleItemCollection.SubClassAssembly != null && AM.RuleItemCollection.SubClassName != null && AM.RuleItemCollection.SubClassName.Length > 0)
      {
        Type subClass = AM.RuleItemCollection.SubClassAssembly.GetType(AM.RuleItemCollection.SubClassName);
        
        object[] parameters = new object[1];
parameters[0] = isViewArray;
        ret  = subClass.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, parameters) as RuleItemCollection;
      }
      else
        ret = new RuleItemCollection(isViewArray);

      if(ret == null)
        throw new AomApplicationException("ERROR: Failed to create an instance of class RuleItemCollection");

       ret.Reset();

      return ret;

}

    /// <summary>
    /// Builds new elements through RuleItem's factory, so RuleItem.SubClassName also controls which
    /// type collection elements are.
    /// </summary>
    override protected AomObjectBase ManufactureElementInstance()
    {
      return AM.RuleItem.ManufactureInstance();
    }

    [System.ComponentModel.Category("Aom Schema Definition")]
    public override string AomSchemaClassName
    {
      get { return("AM.RuleItemCollection"); }
    }

    [System.ComponentModel.Category("Aom Schema Definition")]
    public override Definition AomSchemaDefinition
    {
      get{ return(AMSchema.Definition); }
    }

    /// <summary>
    /// Reads and writes m_collection directly, raising none of the change events or transactions
    /// that the attribute setters use. An index outside 0..Count-1 makes the List throw
    /// ArgumentOutOfRangeException.
    /// </summary>
    public RuleItem this[int index] 
    {
      get
      {
        return(m_collection[index]);
      }
      set
      {
        m_collection[index] = value;
      }
    }

   //The objects own ToString() method, which just prints it's schema-based XML
   override public string ToString()
   {
    return(Xml);
   }
 };
}

// 'AM' object model in .NETFramework,Version=v4.8 targeted version of 'C#'
namespace Eltator.AM
{

 /// <summary>
 /// Extends RuleItem, inheriting Path and Description and adding Arguments and CommandLine in the
 /// same storage scheme.
 /// </summary>
 [Serializable]
 [AomXmlClass(FullyQualifiedName="AM.RuleItemWithArguments")]
 public class RuleItemWithArguments : RuleItem
 {
    /// <summary>
    /// The new keyword hides RuleItem's static fields. Redirecting one class's factory therefore
    /// does not affect the other's.
    /// </summary>
    public static new System.Reflection.Assembly SubClassAssembly = null;
    public static new string SubClassName = null;

    public static new string AomStaticSchemaClassName = "AM.RuleItemWithArguments";

    //User callable constructor - no code here please ...
    protected RuleItemWithArguments(): base()
    {
    }

    /// <summary>
    /// Hides RuleItem.ManufactureInstance. Calling it through the RuleItem name still builds a
    /// plain RuleItem unless RuleItem's own redirection points here.
    /// </summary>
    public static new RuleItemWithArguments ManufactureInstance()
    {
      RuleItemWithArguments ret = null;

      if(AM.RuleItemWithArguments.SubClassAssembly != null && AM.RuleItemWithArguments.SubClassName != null && AM.RuleItemWithArguments.SubClassName.Length > 0)
      {
        Type subClass = AM.RuleItemWithArguments.SubClassAssembly.GetType(AM.RuleItemWithArguments.SubClassName);
        ret  = subClass.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, null) as RuleItemWithArguments;
      }
      else
        ret = new RuleItemWithArguments();

      if(ret == null)
        throw new AomApplicationException("ERROR: Failed to create an instance of class RuleItemWithArguments");

       ret.Reset();

      return ret;

}
    [System.ComponentModel.Category("Aom Schema Definition")]
    public override string AomSchemaClassName
    {
      get { return("AM.RuleItemWithArguments"); }
    }

    [System.ComponentModel.Category("Aom Schema Definition")]
    public override Definition AomSchemaDefinition
    {
      get{ return(AMSchema.Definition); }
    }

    public const string ArgumentsSchemaName = "Arguments";

    /// <summary>
    /// Virtual like Path. Its schema key is prefixed with this class's name,
    /// "AM.RuleItemWithArguments", not "AM.RuleItem".
    /// </summary>
    [AomXmlAttribute()]
   virtual public string Arguments
   {
     get
     {
         System.Object ret;
         if(m_attributes.TryGetValue("Arguments", out ret) == true)
           return(Convert.ToString(ret));

         ValroTro.Aom.Schema.Structures.AomAttribute attrib;
         if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.RuleItemWithArguments.Arguments", out attrib) == true)
           return(Convert.ToString(attrib.Default));

         throw new System.ApplicationException("ERROR: The attribute 'AM.RuleItemWithArguments.Arguments' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
     }

     set
     {
         bool usingDefaultValue = false;
         object oldValue;
         if(m_attributes.TryGetValue("Arguments", out oldValue) == false)
         {
             ValroTro.Aom.Schema.Structures.AomAttribute attrib;
             if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.RuleItemWithArguments.Arguments", out attrib) == true)
             {
                 oldValue = Convert.ToString(attrib.Default);
                 usingDefaultValue = true;
             }
         }

         PropertyArgs  args = new PropertyArgs(this, "Arguments", true, value, oldValue, usingDefaultValue);

         OnChanging(this, args);

         // The write precedes the transaction, as in the other setters, so a failing Changed
         // handler leaves the new value stored in m_attributes.
         m_attributes["Arguments"] = value;

         Manager tm = TransactionManager;

         try
         {
             if(tm != null)
               tm.BeginTransaction();

             args.Type = ValroTro.Aom.Events.Action.Update;

             OnChanged(this, args);

             OnPropertyChanged("Arguments");


             if(tm != null)
               tm.Commit();
         }
         catch(Exception e)
         {
             // Undo for business-rule violations and Rollback for other failures, then the
             // exception propagates to the caller.
             if(e is ValroTro.Aom.AomBusinessRuleViolationException)
             {
               if(tm != null)
                 tm.Undo();
             }
             else
             {
               if(tm != null)
                 tm.Rollback();
             }

             throw e;
         }
     }
   }
    public const string CommandLineSchemaName = "CommandLine";

    /// <summary>
    /// Not virtual. It otherwise mirrors Arguments, with the default read from
    /// "AM.RuleItemWithArguments.CommandLine".
    /// </summary>
    [AomXmlAttribute()]
   public string CommandLine
   {
     get
     {
         System.Object ret;
         if(m_attributes.TryGetValue("CommandLine", out ret) == true)
           return(Convert.ToString(ret));

         ValroTro.Aom.Schema.Structures.AomAttribute attrib;
         if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.RuleItemWithArguments.CommandLine", out attrib) == true)
           return(Convert.ToString(attrib.Default));

         throw new System.ApplicationException("ERROR: The attribute 'AM.RuleItemWithArguments.CommandLine' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
     }

     set
     {
         bool usingDefaultValue = false;
         object oldValue;
         // When nothing is stored, the schema default becomes oldValue, so listeners see the
         // effective previous value.
         if(m_attributes.TryGetValue("CommandLine", out oldValue) == false)
         {
             ValroTro.Aom.Schema.Structures.AomAttribute attrib;
             if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.RuleItemWithArguments.CommandLine", out attrib) == true)
             {
                 oldValue = Convert.ToString(attrib.Default);
                 usingDefaultValue = true;
             }
         }

         PropertyArgs  args = new PropertyArgs(this, "CommandLine", true, value, oldValue, usingDefaultValue);

         OnChanging(this, args);

         m_attributes["CommandLine"] = value;

         Manager tm = TransactionManager;

         try
         {
             if(tm != null)
               tm.BeginTransaction();

             args.Type = ValroTro.Aom.Events.Action.Update;

             OnChanged(this, args);

             OnPropertyChanged("CommandLine");


             if(tm != null)
               tm.Commit();
         }
         catch(Exception e)
         {
             // Same recovery rule as the other setters.
             if(e is ValroTro.Aom.AomBusinessRuleViolationException)
             {
               if(tm != null)
                 tm.Undo();
             }
             else
             {
               if(tm != null)
                 tm.Rollback();
             }

             throw e;
         }
     }
   }

   //The objects own ToString() method, which just prints it's schema-based XML
   override public string ToString()
   {
    return(Xml);
   }
 };
}

// 'AM' object model in .NETFramework,Version=v4.8 targeted version of 'C#'
namespace Eltator.AM
{

 /// <summary>
 /// Typed array of RuleItemWithArguments, structured like RuleItemCollection but with its own
 /// static redirection fields.
 /// </summary>
 [Serializable]
 [AomXmlClass(FullyQualifiedName="AM.RuleItemWithArgumentsCollection")]
 public class RuleItemWithArgumentsCollection : AomArray<RuleItemWithArguments>
 {
    public static System.Reflection.Assembly SubClassAssembly = null;
    public static string SubClassName = null;

    public static string AomStaticSchemaClassName = "AM.RuleItemWithArgumentsCollection";

    //User callable constructor - no code here please ...
    protected RuleItemWithArgumentsCollection(bool isViewArray): base(isViewArray)
    {
      // Assigned after the base constructor, as in RuleItemCollection.
      m_collection = new System.Collections.Generic.List<RuleItemWithArguments>();
    }

    /// <summary>
    /// Passes false for isViewArray, matching RuleItemCollection's parameterless factory.
    /// </summary>
    public static RuleItemWithArgumentsCollection ManufactureInstance()
    {
      RuleItemWithArgumentsCollection ret = null;

      if(AM.RuleItemWithArgumentsCollection.SubClassAssembly != null && AM.RuleItemWithArgumentsCollection.SubClassName != null && AM.RuleItemWithArgumentsCollection.SubClassName.Length > 0)
      {
        Type subClass = AM.RuleItemWithArgumentsCollection.SubClassAssembly.GetType(AM.RuleItemWithArgumentsCollection.SubClassName);
        
        object[] parameters = new object[1];
parameters[0] = false;
        ret  = subClass.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, parameters) as RuleItemWithArgumentsCollection;
      }
      else
        ret = new RuleItemWithArgumentsCollection(false);

      if(ret != null)
      {
        string indexPropertyName = "";
        if(indexPropertyName.Length > 0)
        {
          ValroTro.Aom.Schema.Structures.AomCommonBase commonBase = null;

          AMSchema.Definition.IsIndexInInheritanceHierarchy("Eltator.AM.RuleItemWithArguments", "", out commonBase);

          System.Reflection.PropertyInfo propInfo = typeof(AM.RuleItemWithArguments).GetProperty("");
          ret.Indexes[""] = new ValroTro.Aom.Generic.AomIndex("", propInfo.PropertyType, ret, commonBase);
          ret.m_indexProperty = indexPropertyName;
      }
      }

      if(ret == null)
        throw new AomApplicationException("ERROR: Failed to create an instance of class RuleItemWithArgumentsCollection");

       ret.Reset();

      return ret;

}

    /// <summary>
    /// Forwards the caller's isViewArray to either the redirected factory or the constructor, then
    /// calls Reset.
    /// </summary>
    public static RuleItemWithArgumentsCollection ManufactureInstance(bool isViewArray)
    {
      RuleItemWithArgumentsCollection ret = null;

      if(AM.RuleItemWithArgumentsCollection.SubClassAssembly != null && AM.RuleItemWithArgumentsCollection.SubClassName != null && AM.RuleItemWithArgumentsCollection.SubClassName.Length > 0)
      {
        Type subClass = AM.RuleItemWithArgumentsCollection.SubClassAssembly.GetType(AM.RuleItemWithArgumentsCollection.SubClassName);
        
        object[] parameters = new object[1];
parameters[0] = isViewArray;
        ret  = subClass.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, parameters) as RuleItemWithArgumentsCollection;
      }
      else
        ret = new RuleItemWithArgumentsCollection(isViewArray);

      if(ret == null)
        throw new AomApplicationException("ERROR: Failed to create an instance of class RuleItemWithArgumentsCollection");

       ret.Reset();

      return ret;

}

    /// <summary>
    /// Elements are built with RuleItemWithArguments' own factory, so only that class's
    /// SubClassName affects them.
    /// </summary>
    override protected AomObjectBase ManufactureElementInstance()
    {
      return AM.RuleItemWithArguments.ManufactureInstance();
    }

    [System.ComponentModel.Category("Aom Schema Definition")]
    public override string AomSchemaClassName
    {
      get { return("AM.RuleItemWithArgumentsCollection"); }
    }

    [System.ComponentModel.Category("Aom Schema Definition")]
    public override Definition AomSchemaDefinition
    {
      get{ return(AMSchema.Definition); }
    }

    /// <summary>
    /// Direct list access, with no change events or transactions.
    /// </summary>
    public RuleItemWithArguments this[int index] 
    {
      get
      {
        return(m_collection[index]);
      }
      set
      {
        m_collection[index] = value;
      }
    }

   //The objects own ToString() method, which just prints it's schema-based XML
   override public string ToString()
   {
    // Returns the inherited Xml serialization of the collection.
    return(Xml);
   }
 };
}
