//TEMPLATE: AomObjectClass.cs
//IMPLEMENTATION: Production
using System;
using System.ComponentModel;
using System.Reflection;
using System.Xml;
using System.Security.Permissions;
using ValroTro.Aom;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Attributes;
using Bravitor;
namespace Bravitor.AM
{
  /// <summary>
  /// This class represents the AM.ApplicationGroupReference AOM Schema object class.
  /// </summary>
  [Serializable()]
  [AomXmlClassAttribute(FullyQualifiedName = "AM.ApplicationGroupReference")]
  public partial class ApplicationGroupReference: RuleItem
  {
    /// <summary>
    /// When set together with SubClassName, ManufactureInstance looks the type up in this assembly
    /// and calls its static ManufactureInstance instead of the constructor.
    /// </summary>
    static public System.Reflection.Assembly SubClassAssembly = null;
    static public System.String SubClassName = null;
    public const string GroupSchemaName = "Group";
    public const string TrustedOwnershipCheckingSchemaName = "TrustedOwnershipChecking";

    protected ApplicationGroupReference() : base()
    {
      // If your class has defaults you can set them here. Do not initialise attributes with there defaults here.

    }
    /// <summary>
    /// This static instance method is responsible for the instantiation of classes and must be used at all times rather than the constructor.
    /// This is enforced in turn by the protected visibility of the constructor.
    /// Sub classes can be inserted in to it using the SubClass properties.
    /// </summary>
    /// <returns>A newly created instance of this class</returns>
    static public ApplicationGroupReference ManufactureInstance()
    {
      // Both branches must end with a non-null ApplicationGroupReference, otherwise the factory
      // throws rather than returning null.
      ApplicationGroupReference result = null;

      // This method supports the instantiation of a derived class in place of this class.
      // Sub classes can be inserted in to the instantiation process using an allocation to the SubClassAssembly and SubClassName 
      // properties.
      if ((SubClassAssembly is System.Reflection.Assembly) && (SubClassName is System.String) && (SubClassName.Length > 0))
      {
        // GetType returns null for an unknown name, so a wrong SubClassName makes the InvokeMember
        // call below throw instead of falling back to this class.
        System.Type t = SubClassAssembly.GetType(SubClassName);
        // You can control which object is returned by changing the InvokeMethod name and method reflection binding flags.
        result = t.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as ApplicationGroupReference;
      }
      else
      {
        // Instantiate the standard class.
        result = new ApplicationGroupReference();
      }
      // The "as" cast turns a subclass factory result of the wrong type into null, which is
      // reported here.
      if (result == null) throw new AomApplicationException("ERROR: Failed to create an instance of class ApplicationGroupReference");
      // Reset runs on every instance, including subclass results, so callers always receive an
      // object in its reset state.
      result.Reset();
      return result;
    }


    [Category("Aom Schema Definition")]
    public override string AomSchemaClassName
    {
      get
      {
        return "AM.ApplicationGroupReference";
      }
    }
    [Category("Aom Schema Definition")]
    public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
    {
      get
      {
        return AMSchema.Definition;
      }
    }

    #region AOM (associated object model) attributes

    /// <summary>
    /// This is the underlying CLI property for the "Group" attribute
    /// Unqualified name Group
    /// Qualified name AM.ApplicationGroupReference.Group
    /// Schema name Group
    /// </summary>
    [AomXmlAttribute()]
    public string Group
    {
      get
      {
        // A value stored in m_attributes wins; only when the key is absent does the getter fall
        // back to the static schema default.
        object result = null;
        if( m_attributes.TryGetValue(GroupSchemaName, out result) )
        {
          return Convert.ToString(result);
        }
        else
        {
          AomAttribute staticAttribute = null;
          if( AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationGroupReference.Group", out staticAttribute) )
          {
            return Convert.ToString(staticAttribute.Default);
          }
          else
          {
            // Reaching this means the static schema has no entry for this attribute, so there is
            // no value to return.
            throw new System.ApplicationException("ERROR: The attribute 'AM.ApplicationGroupReference.Group' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
          }
        }
      }
      set
      {
        object oldResult = null;
        bool defaultChange = false;
        // When nothing has been stored yet, the static default is reported as the old value and
        // the change is flagged as a change away from the default.
        if( !m_attributes.TryGetValue(GroupSchemaName, out oldResult) )
        {
          AomAttribute staticAttribute;
          if( AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationGroupReference.Group", out staticAttribute) )
          {
            oldResult = Convert.ToString(staticAttribute.Default);
            defaultChange = true;
          }
        }
        PropertyArgs args = new PropertyArgs(this, GroupSchemaName, true, value, oldResult, defaultChange);
        // OnChanging runs before the value is stored, so a handler that throws here leaves
        // m_attributes untouched and no transaction is opened.
        OnChanging(this, args);

        // The value is written before the transaction begins, so Undo or Rollback in the catch
        // block is what reverts it when a Changed handler fails.
        m_attributes[GroupSchemaName] = value;
        Manager tm = TransactionManager;
        try
        {
          if (tm != null)
          tm.BeginTransaction();
          args.Type = ValroTro.Aom.Events.Action.Altered;
          OnChanged(this, args);
          OnPropertyChanged(GroupSchemaName);
          if (tm != null) tm.Commit();
        }
        catch(Exception ex)
        {
          // A business rule violation is undone, while any other failure rolls the transaction
          // back; both paths rethrow afterwards.
          if (ex is AomBusinessRuleViolationException)
          {
            if (tm != null) tm.Undo();
          }
          else
          {
          if (tm != null) tm.Rollback();
          }
          // Rethrowing with "throw ex" resets the exception's stack trace to this setter.
          throw ex;
        }
      }
    }
    #endregion AOM (associated object model) attributes


    #region AOM (associated object model) intra schema associations

    /// <summary>
    /// This is the underlying CLI property for the "Group" object reference association for the class AM.ApplicationGroup
    /// </summary>
    [AomObjectReferenceAttribute(ReferenceResolver = "AM.ApplicationGroups.Resolver", ReferenceType = "AM.ApplicationGroup", AttributeName = "Group")]
    [Browsable(false)]
    public ApplicationGroup GroupObject
    {
      get
      {
        // The referenced group is looked up by the Group name through the named resolver on every
        // read, so renaming Group changes which object is returned.
        ApplicationGroup result = m_transactionManager.ResolveReference("AM.ApplicationGroups.Resolver", GroupSchemaName, this) as ApplicationGroup;
        return result;
      }
      // The setter ignores its value; the reference can only be changed through the Group string
      // property.
      set
      {
        // Maps to an object reference property and you cannot assign a value directly to this. Use the corresponding local attribute property instead.
      }
    }
    #endregion AOM (associated object model) intra schema associations

    #region AOM (associated object model) attributes

    /// <summary>
    /// This is the underlying CLI property for the "TrustedOwnershipChecking" attribute
    /// Unqualified name TrustedOwnershipChecking
    /// Qualified name AM.ApplicationGroupReference.TrustedOwnershipChecking
    /// Schema name TrustedOwnershipChecking
    /// </summary>
    [AomXmlAttribute()]
    public bool TrustedOwnershipChecking
    {
      get
      {
        object result = null;
        if( m_attributes.TryGetValue(TrustedOwnershipCheckingSchemaName, out result) )
        {
          return Convert.ToBoolean(result);
        }
        else
        {
          AomAttribute staticAttribute = null;
          if( AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationGroupReference.TrustedOwnershipChecking", out staticAttribute) )
          {
            return Convert.ToBoolean(staticAttribute.Default);
          }
          else
          {
            throw new System.ApplicationException("ERROR: The attribute 'AM.ApplicationGroupReference.TrustedOwnershipChecking' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
          }
        }
      }
      set
      {
        object oldResult = null;
        bool defaultChange = false;
        // Same rule as Group: an absent entry reports the static default as the old value and
        // marks the change as leaving the default.
        if( !m_attributes.TryGetValue(TrustedOwnershipCheckingSchemaName, out oldResult) )
        {
          AomAttribute staticAttribute;
          if( AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationGroupReference.TrustedOwnershipChecking", out staticAttribute) )
          {
            oldResult = Convert.ToBoolean(staticAttribute.Default);
            defaultChange = true;
          }
        }
        PropertyArgs args = new PropertyArgs(this, TrustedOwnershipCheckingSchemaName, true, value, oldResult, defaultChange);
        OnChanging(this, args);

        // Stored before the transaction begins, so a failing Changed handler relies on Undo or
        // Rollback to restore the previous value.
        m_attributes[TrustedOwnershipCheckingSchemaName] = value;
        Manager tm = TransactionManager;
        try
        {
          if (tm != null)
          tm.BeginTransaction();
          args.Type = ValroTro.Aom.Events.Action.Altered;
          OnChanged(this, args);
          OnPropertyChanged(TrustedOwnershipCheckingSchemaName);
          if (tm != null) tm.Commit();
        }
        catch(Exception ex)
        {
          // Business rule violations are undone and other exceptions rolled back before the
          // exception is rethrown.
          if (ex is AomBusinessRuleViolationException)
          {
            if (tm != null) tm.Undo();
          }
          else
          {
          if (tm != null) tm.Rollback();
          }
          throw ex;
        }
      }
    }
    #endregion AOM (associated object model) attributes




    public override string ToString()
    {
      // ToString returns the object's XML form rather than the type name.
      return this.Xml;

    }

  }
  public partial class ApplicationGroupReference: RuleItem
  {
    static public string AomStaticSchemaClassName = "AM.ApplicationGroupReference";
  }
}
