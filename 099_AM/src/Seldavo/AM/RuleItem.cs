/*
 * Defines RuleItem, a schema-backed object whose Path, Description and UseRegularExpression values
 * live in the inherited m_attributes dictionary, keyed by the SchemaName constants. Each getter
 * returns the stored value if there is one. Otherwise it returns the default declared for that
 * attribute in AMSchema.Definition.Static, and it throws if the schema has no such entry. Each
 * setter raises OnChanging, stores the value, then raises OnChanged and OnPropertyChanged inside a
 * transaction from TransactionManager when one exists. If a handler throws, the transaction is
 * undone or rolled back. Instances come from ManufactureInstance, which can hand creation to a
 * registered subclass and runs Reset on every instance it returns.
 */
namespace Seldavo.AM
{
  using System;
  using System.Reflection;
  using System.Xml.Serialization;
  using System.DirectoryServices.AccountManagement;
  using System.ComponentModel;
  using ValroTro.Aom;
  using ValroTro.Aom.Schema.Structures;
  using ValroTro.Aom.Generic;
  using AomObject = ValroTro.Aom.Generic.AomObject;
  using ValroTro.Aom.Events;
  using ValroTro.Aom.Serialization.Attributes;
  using ValroTro.Aom.Transactions;

  [Serializable]
  [AomXmlClass(FullyQualifiedName = "AM.RuleItem")]
  public class RuleItem : AomObject
  {
    /// <summary>
    /// These keys index m_attributes and name the property in change events; the schema lookups
    /// below use the longer qualified form, such as AM.RuleItem.Path.
    /// </summary>
    public const string PathSchemaName = "Path";
    public const string DescriptionSchemaName = "Description";
    public const string UseRegularExpressionSchemaName = "UseRegularExpression";
    
    /// <summary>
    /// When SubClassAssembly is set and SubClassName is non-empty, ManufactureInstance hands
    /// creation to that type's static ManufactureInstance. Both fields are static, so setting them
    /// changes every later call in the process.
    /// </summary>
    public static System.Reflection.Assembly SubClassAssembly;
    public static String SubClassName;
    
    /// <summary>
    /// Protected, so outside code must go through ManufactureInstance, which also runs Reset on the
    /// new object.
    /// </summary>
    protected  RuleItem() {
      
    }
    public static RuleItem ManufactureInstance() {
      RuleItem obj = null;
      if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0) 
      {
        // GetType returns null when the name is not found in the assembly; the InvokeMember call
        // on the next line then throws before the null check below is reached.
        Type t = SubClassAssembly.GetType(SubClassName);
        // Called with a null target and no arguments, so the named type needs a static
        // ManufactureInstance that takes no parameters. A result that is not a RuleItem becomes
        // null through the as cast.
        obj = t.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod,(System.Reflection.Binder) null,null, null) as RuleItem;
      }
      else
      {
        obj = new RuleItem();
      }
      
      // Reached when the subclass factory returned null or an object that is not a RuleItem.
      if(obj == null) throw new AomApplicationException("ERROR: Failed to create an instance of class RuleItem");
      
      // Reset runs on every instance before it is returned, including one built by a subclass
      // factory.
      obj.Reset();
      return obj;
    }

    [Category("Aom Schema Definition")]
    public override string AomSchemaClassName {
      get { return "AM.RuleItem"; }
    }
    [Category("Aom Schema Definition")]
    public override ValroTro.Aom.Schema.Definition AomSchemaDefinition {
      get { return AMSchema.Definition; }
    }

    /// <summary>
    /// A value stored on this instance wins over the schema default. For example, before any set,
    /// Path returns Convert.ToString of the default registered under AM.RuleItem.Path, and after
    /// Path = "x" it returns "x". Path is virtual, unlike the other two properties, so a subclass
    /// can override it.
    /// </summary>
    [AomXmlAttribute]
    public virtual String Path {
      get {
        object tmp;
        if (m_attributes.TryGetValue(PathSchemaName, out tmp))
        {
          return Convert.ToString(tmp);
        }
        
        AomAttribute attribute;
        if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.RuleItem.Path", out attribute))
        {
          return Convert.ToString(attribute.Default);
        }

        // Reached only when this instance has nothing stored and the static schema has no entry,
        // so a missing schema entry shows up on the first read, not at construction.
        throw new ApplicationException("ERROR: The attribute 'AM.RuleItem.Path' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
      }
      set
      {
        object current;
        bool isDefaultIfNoCurrentValue = false;

        // When nothing is stored yet, the schema default is passed as the old value and
        // isDefaultIfNoCurrentValue is set, so listeners can tell a first assignment from a real
        // change. If the schema has no entry, current stays null and the flag stays false.
        if(!m_attributes.TryGetValue(PathSchemaName, out current))
        {
          AomAttribute attribute;
          if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.RuleItem.Path", out attribute))
          {
            current = Convert.ToString(attribute.Default);
            isDefaultIfNoCurrentValue = true;
          }
        }

        PropertyArgs args = new PropertyArgs( this, PathSchemaName, true, value, current, isDefaultIfNoCurrentValue);
        // OnChanging runs before the write. If a handler throws here, m_attributes is unchanged
        // and no transaction has begun.
        OnChanging(this, args);
        
        // The value is stored before BeginTransaction, and the catch block below does not write
        // m_attributes back itself.
        m_attributes[PathSchemaName] = value;
        
        // TransactionManager may be null; the change events then fire with no transaction around
        // them.
        Manager txManager = TransactionManager;
        try
        {
          if (txManager != null)
          {
            txManager.BeginTransaction();
          }
          // The same args object that OnChanging handlers saw is marked as a modification before
          // it goes to OnChanged.
          args.Type = ValroTro.Aom.Events.Action.Modified;
          OnChanged(this, args);
          OnPropertyChanged(PathSchemaName);
          if (txManager != null)
          {
            txManager.Commit();
          }
        }
        catch (Exception ex)
        {
          // A business-rule violation raised by a handler leads to Undo, and any other exception
          // leads to Rollback. In both cases the exception goes on to the caller of the setter.
          if( ex is AomBusinessRuleViolationException)
          {
            if (txManager != null)
            {
              txManager.Undo();
            }
          }
          else
          {
            if (txManager != null)
            {
              txManager.Rollback();
            }
          }

          throw ex;
        }
      }
    }
    /// <summary>
    /// Uses the same stored-value, schema-default, event and transaction pattern as Path, keyed by
    /// DescriptionSchemaName and AM.RuleItem.Description; this property is not virtual.
    /// </summary>
    [AomXmlAttribute]
    public  String Description {
      get {
        object tmp;
        if (m_attributes.TryGetValue(DescriptionSchemaName, out tmp))
        {
          return Convert.ToString(tmp);
        }
        
        AomAttribute attribute;
        if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.RuleItem.Description", out attribute))
        {
          return Convert.ToString(attribute.Default);
        }

        throw new ApplicationException("ERROR: The attribute 'AM.RuleItem.Description' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
      }
      set
      {
        object current;
        bool isDefaultIfNoCurrentValue = false;

        if(!m_attributes.TryGetValue(DescriptionSchemaName, out current))
        {
          AomAttribute attribute;
          if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.RuleItem.Description", out attribute))
          {
            current = Convert.ToString(attribute.Default);
            isDefaultIfNoCurrentValue = true;
          }
        }

        PropertyArgs args = new PropertyArgs( this, DescriptionSchemaName, true, value, current, isDefaultIfNoCurrentValue);
        OnChanging(this, args);
        
        m_attributes[DescriptionSchemaName] = value;
        
        Manager txManager = TransactionManager;
        try
        {
          if (txManager != null)
          {
            txManager.BeginTransaction();
          }
          args.Type = ValroTro.Aom.Events.Action.Modified;
          OnChanged(this, args);
          OnPropertyChanged(DescriptionSchemaName);
          if (txManager != null)
          {
            txManager.Commit();
          }
        }
        catch (Exception ex)
        {
          if( ex is AomBusinessRuleViolationException)
          {
            if (txManager != null)
            {
              txManager.Undo();
            }
          }
          else
          {
            if (txManager != null)
            {
              txManager.Rollback();
            }
          }

          throw ex;
        }
      }
    }
    /// <summary>
    /// The value is held as an object and read back through Convert.ToBoolean. A stored null gives
    /// false, a stored string "True" gives true, and a string such as "yes" makes the getter throw
    /// FormatException.
    /// </summary>
    [AomXmlAttribute]
    public  bool UseRegularExpression {
      get {
        object tmp;
        if (m_attributes.TryGetValue(UseRegularExpressionSchemaName, out tmp))
        {
          return Convert.ToBoolean(tmp);
        }
        
        AomAttribute attribute;
        if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.RuleItem.UseRegularExpression", out attribute))
        {
          return Convert.ToBoolean(attribute.Default);
        }

        throw new ApplicationException("ERROR: The attribute 'AM.RuleItem.UseRegularExpression' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
      }
      set
      {
        object current;
        bool isDefaultIfNoCurrentValue = false;

        if(!m_attributes.TryGetValue(UseRegularExpressionSchemaName, out current))
        {
          AomAttribute attribute;
          if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.RuleItem.UseRegularExpression", out attribute))
          {
            // The default is converted to bool before being passed as the old value, so listeners
            // get the same type the getter would report.
            current = Convert.ToBoolean(attribute.Default);
            isDefaultIfNoCurrentValue = true;
          }
        }

        PropertyArgs args = new PropertyArgs( this, UseRegularExpressionSchemaName, true, value, current, isDefaultIfNoCurrentValue);
        OnChanging(this, args);
        
        m_attributes[UseRegularExpressionSchemaName] = value;
        
        Manager txManager = TransactionManager;
        try
        {
          if (txManager != null)
          {
            txManager.BeginTransaction();
          }
          args.Type = ValroTro.Aom.Events.Action.Modified;
          OnChanged(this, args);
          OnPropertyChanged(UseRegularExpressionSchemaName);
          if (txManager != null)
          {
            txManager.Commit();
          }
        }
        catch (Exception ex)
        {
          if( ex is AomBusinessRuleViolationException)
          {
            if (txManager != null)
            {
              txManager.Undo();
            }
          }
          else
          {
            if (txManager != null)
            {
              txManager.Rollback();
            }
          }

          throw ex;
        }
      }
    }

    /// <summary>
    /// Returns the inherited Xml property, so printing or logging an instance gives its XML form
    /// rather than the type name.
    /// </summary>
    public override string ToString()
    {
      return Xml;
    }
    
    /// <summary>
    /// Static copy of the schema class name that can be read without an instance;
    /// RuleItemWithArguments hides it with its own value.
    /// </summary>
    public static string AomStaticSchemaClassName = "AM.RuleItem";
  }
}
