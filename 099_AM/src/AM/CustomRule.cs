//----------------------------------------------------------------------------
namespace AM
{
  using System;
  using System.Reflection;

  using System.ComponentModel;

  using ValroTro.Aom;
  using ValroTro.Aom.Events;
  using ValroTro.Aom.Transactions;
  using ValroTro.Aom.Schema;
  using ValroTro.Aom.Schema.Structures;
  using ValroTro.Aom.Generic;

  using ValroTro.Aom.Serialization.Attributes;


//----------------------------------------------------------------------------
///
/// Class 'CustomRule'
///
//----------------------------------------------------------------------------
[AomXmlClassAttribute(FullyQualifiedName  = "AM.CustomRule")]
[Serializable]
public class CustomRule : Rule
{
  /// <summary>
  /// Plug-in registration: when SubClassAssembly is set and SubClassName is not empty,
  /// ManufactureInstance creates that named type through the type's own static ManufactureInstance.
  /// </summary>
  static public Assembly SubClassAssembly;
  static public string SubClassName; 

  public static string AomStaticSchemaClassName = "AM.CustomRule";

  /// <summary>
  /// Protected default constructor, can only be accessed through inherited objects or static factory operation.
  /// </summary>
  protected CustomRule() : base()
  {
  
  }
  /// <summary>
  /// Factory function for instantiating a new instance
  /// </summary>
  /// <returns> The manufactured instance of Class CustomRule.</returns>
  static public CustomRule ManufactureInstance()
  {
    CustomRule anInstance = null;
    // Check to see if a plug-in has been registered
    if (SubClassAssembly != null
    && SubClassName != null
    && SubClassName.Length > 0)
    {
        // Create this plug-in
      Type theSubClassType = SubClassAssembly.GetType(SubClassName);
      // The invoked factory gets no arguments. If it returns something that is not a CustomRule,
      // the as cast turns it into null, and AomApplicationException is raised below.
      anInstance = theSubClassType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod,
        null, null, null) as CustomRule;
    }
    else
    // Create an instance of this class
    {
      anInstance = new CustomRule();
    }
    if (anInstance == null)
    {
      throw new AomApplicationException("ERROR: Failed to create an instance of class " + "CustomRule");
    }
    // Reset runs on every new instance, plug-in or not, before the caller receives it.
    anInstance.Reset();
    return anInstance;
  }

///
/// Stored attribute MatchingCondition
///

  [CategoryAttribute("Aom Schema Definition")]
  public override string AomSchemaClassName
  {
    get { return "AM.CustomRule"; }
  }
  [CategoryAttribute("Aom Schema Definition")]
  public override Definition AomSchemaDefinition
  {
    get { return AMSchema.Definition; }
  }

  /// <summary>
  /// Key into m_attributes and the property name in change events. The matching static schema key
  /// is "AM.CustomRule.MatchingCondition".
  /// </summary>
  public const string MatchingConditionSchemaName = "MatchingCondition";

  [AomXmlAttributeAttribute]
  public string MatchingCondition
  {
    get
    {
      object theValue;
      // Returns the stored value, or else the schema default without storing it. A stored null
      // reads back as an empty string.
      if (m_attributes.TryGetValue(MatchingConditionSchemaName, out theValue))
      {
        return Convert.ToString(theValue);
      }
          AomAttribute theDefaultValue;
      if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.CustomRule.MatchingCondition", out theDefaultValue))
      {
        return Convert.ToString(theDefaultValue.Default);
      }
      throw new ApplicationException("ERROR: The attribute 'AM.CustomRule.MatchingCondition' is not defined in the static schema AM.AMSchema.Definition.Static. " +
        "This can only happen if there is a problem with the code generator or you have manually modified the code. ");
    }
    set
    {
      // No format check is made on the new value. It is stored exactly as given.
      object oldValue;
      bool oldValueIsDefault = false;
      if (!m_attributes.TryGetValue(MatchingConditionSchemaName, out oldValue))
      {
        AomAttribute theDefaultValue;
        if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.CustomRule.MatchingCondition", out theDefaultValue))
        {
          oldValue = Convert.ToString(theDefaultValue.Default);
          oldValueIsDefault = true;
        }
      }
      PropertyArgs theEvent = new PropertyArgs( this, MatchingConditionSchemaName, true, value, oldValue, oldValueIsDefault ); //true means value changed
      // Changing handlers run before the value is stored. If one throws, nothing is stored and no
      // transaction starts.
      this.OnChanging( this, theEvent );
      m_attributes[MatchingConditionSchemaName] = value;
      Manager theManager = this.TransactionManager;
      try
      {
        if ( theManager != null )
        {
          // Changed and property notifications run inside the transaction. A throwing handler
          // causes Undo for a business rule violation and Rollback for anything else, and then the
          // exception propagates.
          theManager.BeginTransaction();
        }
        theEvent.Type = ValroTro.Aom.Events.Action.Change;
        this.OnChanged( this, theEvent );
        OnPropertyChanged(MatchingConditionSchemaName);
        if ( theManager != null )
        {
          theManager.Commit();
        }
      }
#pragma warning disable 168
      catch (Exception e )
#pragma warning restore 168
      {
        if (e is AomBusinessRuleViolationException)
        {
          if ( theManager != null )
          {
            theManager.Undo();
          }
        }
        else
        {
          if ( theManager != null )
          {
            theManager.Rollback();
          }
        }
        throw e;
      }

    }
  }


  public override string ToString()
  {

	  // Returns the Xml property as the string form of the rule.
	  return this.Xml;

  }


}
}
