/*
 * Defines RuleItemWithArguments, a RuleItem that adds Arguments, UseRegularExpressionArgs and
 * CommandLine. These are stored in the same m_attributes dictionary as the inherited Path,
 * Description and UseRegularExpression. Getters return the stored value, or the schema default
 * under an AM.RuleItemWithArguments key. Setters raise OnChanging, store the value, then raise
 * OnChanged and OnPropertyChanged inside an optional transaction that is undone or rolled back on
 * failure. Its ManufactureInstance, SubClassAssembly and SubClassName hide those of RuleItem, so
 * redirecting creation of this type is set up separately from the base.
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
  using ValroTro.Aom.Events;
  using ValroTro.Aom.Serialization.Attributes;
  using ValroTro.Aom.Transactions;

  [Serializable]
  [AomXmlClass(FullyQualifiedName = "AM.RuleItemWithArguments")]
  public class RuleItemWithArguments : RuleItem
  {
    /// <summary>
    /// These hide RuleItem's fields of the same names: setting the base fields does not affect
    /// RuleItemWithArguments.ManufactureInstance, and setting these does not affect
    /// RuleItem.ManufactureInstance.
    /// </summary>
    public static System.Reflection.Assembly SubClassAssembly;
    public static String SubClassName;
    
    /// <summary>
    /// These keys share one dictionary with the base class keys, so they must stay distinct from
    /// Path, Description and UseRegularExpression.
    /// </summary>
    public const string ArgumentsSchemaName = "Arguments";
    public const string UseRegularExpressionArgsSchemaName = "UseRegularExpressionArgs";
    public const string CommandLineSchemaName = "CommandLine";
    
    /// <summary>
    /// Protected; outside code creates instances through ManufactureInstance.
    /// </summary>
    protected  RuleItemWithArguments() {
      
    }
    /// <summary>
    /// Declared new rather than as an override, so the class named at the call site picks the
    /// factory. RuleItem.ManufactureInstance returns a plain RuleItem unless RuleItem's own
    /// SubClass fields point elsewhere.
    /// </summary>
    public static new RuleItemWithArguments ManufactureInstance() {
      RuleItemWithArguments obj = null;
      if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0) 
      {
        Type t = SubClassAssembly.GetType(SubClassName);
        // The result is cast with as, so a subclass factory that returns a plain RuleItem gives
        // null and leads to the exception below.
        obj = t.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod,(System.Reflection.Binder) null,null, null) as RuleItemWithArguments;
      }
      else
      {
        obj = new RuleItemWithArguments();
      }
      
      if(obj == null) throw new AomApplicationException("ERROR: Failed to create an instance of class RuleItemWithArguments");
      
      // Reset runs on every returned instance, as in the base factory.
      obj.Reset();
      return obj;
    }

    [Category("Aom Schema Definition")]
    public override string AomSchemaClassName {
      get { return "AM.RuleItemWithArguments"; }
    }
    [Category("Aom Schema Definition")]
    public override ValroTro.Aom.Schema.Definition AomSchemaDefinition {
      get { return AMSchema.Definition; }
    }

    /// <summary>
    /// Virtual like Path. The getter prefers the stored value, then the schema default under
    /// AM.RuleItemWithArguments.Arguments, and throws if neither exists.
    /// </summary>
    [AomXmlAttribute]
    public virtual String Arguments {
      get {
        object tmp;
        if (m_attributes.TryGetValue(ArgumentsSchemaName, out tmp))
        {
          return Convert.ToString(tmp);
        }
        
        AomAttribute attribute;
        if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.RuleItemWithArguments.Arguments", out attribute))
        {
          return Convert.ToString(attribute.Default);
        }

        throw new ApplicationException("ERROR: The attribute 'AM.RuleItemWithArguments.Arguments' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
      }
      set
      {
        object current;
        bool isDefaultIfNoCurrentValue = false;

        // When nothing is stored, the old value given to listeners is the schema default, and
        // isDefaultIfNoCurrentValue marks it as not a real prior value.
        if(!m_attributes.TryGetValue(ArgumentsSchemaName, out current))
        {
          AomAttribute attribute;
          if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.RuleItemWithArguments.Arguments", out attribute))
          {
            current = Convert.ToString(attribute.Default);
            isDefaultIfNoCurrentValue = true;
          }
        }

        PropertyArgs args = new PropertyArgs( this, ArgumentsSchemaName, true, value, current, isDefaultIfNoCurrentValue);
        // OnChanging runs before the write, so a throwing handler leaves m_attributes unchanged
        // and no transaction has started.
        OnChanging(this, args);
        
        // The store happens before BeginTransaction, and the catch block does not write
        // m_attributes back itself.
        m_attributes[ArgumentsSchemaName] = value;
        
        // With a null TransactionManager, OnChanged and OnPropertyChanged run with no transaction
        // around them.
        Manager txManager = TransactionManager;
        try
        {
          if (txManager != null)
          {
            txManager.BeginTransaction();
          }
          args.Type = ValroTro.Aom.Events.Action.Modified;
          OnChanged(this, args);
          OnPropertyChanged(ArgumentsSchemaName);
          if (txManager != null)
          {
            txManager.Commit();
          }
        }
        catch (Exception ex)
        {
          // A business-rule violation leads to Undo and any other exception to Rollback, and the
          // exception then goes on to the caller.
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
    /// Read back through Convert.ToBoolean, so a stored null gives false and the string "False"
    /// gives false. A non-boolean string makes the getter throw FormatException.
    /// </summary>
    [AomXmlAttribute]
    public  bool UseRegularExpressionArgs {
      get {
        object tmp;
        if (m_attributes.TryGetValue(UseRegularExpressionArgsSchemaName, out tmp))
        {
          return Convert.ToBoolean(tmp);
        }
        
        AomAttribute attribute;
        if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.RuleItemWithArguments.UseRegularExpressionArgs", out attribute))
        {
          return Convert.ToBoolean(attribute.Default);
        }

        throw new ApplicationException("ERROR: The attribute 'AM.RuleItemWithArguments.UseRegularExpressionArgs' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
      }
      set
      {
        object current;
        bool isDefaultIfNoCurrentValue = false;

        if(!m_attributes.TryGetValue(UseRegularExpressionArgsSchemaName, out current))
        {
          AomAttribute attribute;
          if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.RuleItemWithArguments.UseRegularExpressionArgs", out attribute))
          {
            // The default is converted to bool before being passed as the old value, matching what
            // the getter returns.
            current = Convert.ToBoolean(attribute.Default);
            isDefaultIfNoCurrentValue = true;
          }
        }

        PropertyArgs args = new PropertyArgs( this, UseRegularExpressionArgsSchemaName, true, value, current, isDefaultIfNoCurrentValue);
        OnChanging(this, args);
        
        m_attributes[UseRegularExpressionArgsSchemaName] = value;
        
        Manager txManager = TransactionManager;
        try
        {
          if (txManager != null)
          {
            txManager.BeginTransaction();
          }
          args.Type = ValroTro.Aom.Events.Action.Modified;
          OnChanged(this, args);
          OnPropertyChanged(UseRegularExpressionArgsSchemaName);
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
    /// Not virtual. It follows the same pattern as Arguments, with its default under
    /// AM.RuleItemWithArguments.CommandLine.
    /// </summary>
    [AomXmlAttribute]
    public  String CommandLine {
      get {
        object tmp;
        if (m_attributes.TryGetValue(CommandLineSchemaName, out tmp))
        {
          return Convert.ToString(tmp);
        }
        
        AomAttribute attribute;
        if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.RuleItemWithArguments.CommandLine", out attribute))
        {
          return Convert.ToString(attribute.Default);
        }

        // Thrown only when nothing is stored and the static schema lacks this entry.
        throw new ApplicationException("ERROR: The attribute 'AM.RuleItemWithArguments.CommandLine' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
      }
      set
      {
        object current;
        bool isDefaultIfNoCurrentValue = false;

        if(!m_attributes.TryGetValue(CommandLineSchemaName, out current))
        {
          AomAttribute attribute;
          if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.RuleItemWithArguments.CommandLine", out attribute))
          {
            current = Convert.ToString(attribute.Default);
            isDefaultIfNoCurrentValue = true;
          }
        }

        PropertyArgs args = new PropertyArgs( this, CommandLineSchemaName, true, value, current, isDefaultIfNoCurrentValue);
        OnChanging(this, args);
        
        // Overwrites any earlier value under CommandLineSchemaName; the base class keys in the
        // same dictionary are left alone.
        m_attributes[CommandLineSchemaName] = value;
        
        Manager txManager = TransactionManager;
        try
        {
          if (txManager != null)
          {
            txManager.BeginTransaction();
          }
          args.Type = ValroTro.Aom.Events.Action.Modified;
          OnChanged(this, args);
          OnPropertyChanged(CommandLineSchemaName);
          if (txManager != null)
          {
            txManager.Commit();
          }
        }
        catch (Exception ex)
        {
          // Business-rule violations are undone and other failures rolled back, as in the other
          // setters.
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
    /// Returns the inherited Xml property, which includes the added attributes along with the base
    /// ones.
    /// </summary>
    public override string ToString()
    {
      return Xml;
    }
    
    /// <summary>
    /// The new modifier hides RuleItem.AomStaticSchemaClassName, so the class named in the
    /// expression decides which value is read.
    /// </summary>
    public new static string AomStaticSchemaClassName = "AM.RuleItemWithArguments";
  }
}
