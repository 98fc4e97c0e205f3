/*
 * Account is a schema object of type "AM.Account" with two string attributes, DisplayName and SID,
 * made by the same optionally subclassed factory as AccessTimes. Each attribute is kept in the
 * base m_attributes dictionary. A read falls back to the default declared in
 * AMSchema.Definition.Static when nothing is stored. A write raises OnChanging, stores the value,
 * then raises OnChanged and OnPropertyChanged in a transaction, undoing on a business rule
 * violation and rolling back on any other error.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Attributes;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Events;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom;
using Seldavo.AM;

namespace Seldavo.AM
{
  /// <summary>
  /// Original Name: AM.Account
  /// </summary>
  /// <remarks>
  /// Do not modify this file it will be automatically overwritten
  /// </remarks>
  [ Serializable ]
  [AomXmlClassAttribute(FullyQualifiedName="AM.Account")]
  public  class  Account : AomObject  {
    #region Code to support subclassing
    /// <summary>
    /// A static hook for a runtime subclass; ManufactureInstance uses it only when both fields are
    /// set and the name is non-empty.
    /// </summary>
    public static System.Reflection.Assembly SubClassAssembly = null;
    public static string SubClassName = null;
    #endregion

    #region members

        /// <summary>
        /// These are the keys of m_attributes. The properties repeat them as literals, and the
        /// schema lookups use qualified forms such as "AM.Account.DisplayName".
        /// </summary>
        public const string DisplayNameSchemaName = "DisplayName";
    public const string SIDSchemaName = "SID";

    #endregion
    #region constructor

    protected Account() : base() {}

    #endregion

    #region ManufactureInstance
    /// <summary>
    /// Factory method to create a new instance of class Account
    /// </summary>
    public static Account ManufactureInstance()
    {
      #region Check for a runtime instanciated subclass

      Account instance = null;
      if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
      {
        Type derived        = SubClassAssembly.GetType(SubClassName);

        // Reflectively calls the subclass's static ManufactureInstance. A result that is not an
        // Account becomes null and leads to the exception below.
        instance = derived.InvokeMember("ManufactureInstance",System.Reflection.BindingFlags.InvokeMethod,null,null,null) as Account;
      }
      else
      {
        instance = new Account();
      }

      #endregion

      if (instance == null)
        throw new AomApplicationException("ERROR: Failed to create an instance of class Account");

      // Reset runs on every new instance before it is returned, whichever path created it.
      instance.Reset();

      return instance;
    }
    #endregion

    #region AomSchemaClassName

    /// <summary>
    /// Returns the schema name of AomObjectBase
    /// </summary>
    /// <returns>schemaname</returns>
    [ System.ComponentModel.Category("Aom Schema Definition") ]
    public override string AomSchemaClassName
    {
      get
      {
        // Prefixed with "Seldavo." by AMSchemaHelper, this name resolves to this class.
        return "AM.Account";
      }
    }
    #endregion

    #region AomSchemaDefinition

  /// <summary>
    /// Returns the schema definition for AomObject
    /// </summary>
    [ System.ComponentModel.Category("Aom Schema Definition") ]
    public override ValroTro.Aom.Schema.Definition AomSchemaDefinition { get{ return AMSchema.Definition; } }

  #endregion

#region DisplayName property

      /// <summary>
      /// Unlike the day collections in AccessTimes, attribute values get no ownership check or
      /// child subscription.
      /// </summary>
      [ AomXmlAttributeAttribute ]
    /// <summary>
  /// Gets/sets the 'DisplayName' attribute of the instance.
  /// </summary>
  /// <exception cref="System.Exception">Will throw an AomAccessException if the Get fails</exception>
  /// <exception cref="System.Exception">Will throw an AomAccessException or AomDatabaseCorruptException if the Set fails</exception>
  public string DisplayName
  {
    get
    {
      Object ovalue = null;

      // Any stored value, including null, goes through Convert.ToString. A stored null therefore
      // reads back as an empty string, not the schema default.
      if (m_attributes.TryGetValue("DisplayName",out ovalue))
      {
        return Convert.ToString(ovalue);
      }
      else
      {
        AomAttribute attributedef = null;
        // With no stored value the static schema's declared default is used. A missing schema
        // entry raises an exception rather than returning an empty result.
        if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.Account.DisplayName", out attributedef))
          return Convert.ToString(attributedef.Default);
        else
          throw new System.ApplicationException("ERROR: The attribute 'AM.Account.DisplayName' is not defined in the static schema " + "Seldavo.AMSchema.Definition.Static" + ". This can only happen if there is a problem with the code generator or you have manually modified the code. ");
      }
    }
    set
    {
      Object ovalue    = null;
      bool   usedefault = false;
      // Listeners get the stored object as the old value when one exists; otherwise they get the
      // schema default with usedefault set. If neither exists, the old value stays null and
      // usedefault stays false.
      if (!m_attributes.TryGetValue("DisplayName",out ovalue))
      {
        AomAttribute attributedef = null;
        if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.Account.DisplayName", out attributedef))
        {
          ovalue = Convert.ToString(attributedef.Default);
          usedefault = true;
        }
      }
      PropertyArgs args = new PropertyArgs(this,"DisplayName",true,value,ovalue,usedefault);

      OnChanging(this,args);

                        // The value is stored before the transaction begins and null is not
                        // removed, so assigning null keeps the key present.
                        m_attributes["DisplayName"] = value;

      ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;

      try
      {
        if( transactionManager != null )
          transactionManager.BeginTransaction();

        args.Type = ValroTro.Aom.Events.Action.Modify;

        OnChanged(this,args );
        OnPropertyChanged("DisplayName");

        if( transactionManager != null )
          transactionManager.Commit();
      }
      catch(Exception exc)
      {
        // Undo handles business rule violations and Rollback handles anything else; the exception
        // is rethrown either way.
        if( exc is AomBusinessRuleViolationException )
        {
          if( transactionManager != null )
            transactionManager.Undo();
        }
       else
        {
          if( transactionManager != null )
            transactionManager.Rollback();
        }

        throw exc;
      }
                        }
  }

  #endregion
#region SID property

      /// <summary>
      /// SID uses the same store-or-default read and transactional write as DisplayName, keyed by
      /// "SID" and "AM.Account.SID".
      /// </summary>
      [ AomXmlAttributeAttribute ]
    /// <summary>
  /// Gets/sets the 'SID' attribute of the instance.
  /// </summary>
  /// <exception cref="System.Exception">Will throw an AomAccessException if the Get fails</exception>
  /// <exception cref="System.Exception">Will throw an AomAccessException or AomDatabaseCorruptException if the Set fails</exception>
  public string SID
  {
    get
    {
      Object ovalue = null;

      if (m_attributes.TryGetValue("SID",out ovalue))
      {
        return Convert.ToString(ovalue);
      }
      else
      {
        AomAttribute attributedef = null;
        if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.Account.SID", out attributedef))
          return Convert.ToString(attributedef.Default);
        else
          throw new System.ApplicationException("ERROR: The attribute 'AM.Account.SID' is not defined in the static schema " + "Seldavo.AMSchema.Definition.Static" + ". This can only happen if there is a problem with the code generator or you have manually modified the code. ");
      }
    }
    set
    {
      Object ovalue    = null;
      bool   usedefault = false;
      if (!m_attributes.TryGetValue("SID",out ovalue))
      {
        AomAttribute attributedef = null;
        // For example, with no stored SID and a schema default present, listeners receive that
        // default as the old value with usedefault true.
        if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.Account.SID", out attributedef))
        {
          ovalue = Convert.ToString(attributedef.Default);
          usedefault = true;
        }
      }
      PropertyArgs args = new PropertyArgs(this,"SID",true,value,ovalue,usedefault);

      OnChanging(this,args);

                        m_attributes["SID"] = value;

      ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;

      try
      {
        if( transactionManager != null )
          transactionManager.BeginTransaction();

        args.Type = ValroTro.Aom.Events.Action.Modify;

        // OnPropertyChanged("SID") runs only if OnChanged returns normally.
        OnChanged(this,args );
        OnPropertyChanged("SID");

        if( transactionManager != null )
          transactionManager.Commit();
      }
      catch(Exception exc)
      {
        if( exc is AomBusinessRuleViolationException )
        {
          if( transactionManager != null )
            transactionManager.Undo();
        }
       else
        {
          if( transactionManager != null )
            transactionManager.Rollback();
        }

        throw exc;
      }
                        }
  }

  #endregion
  #region Standard method overrides

    /// <summary>
    /// Returns the xml presentation of the object instance
    /// </summary>
    /// <returns>Xml value as string</returns>
    public override string ToString() {
      // Returns the base class's Xml text for this account.
      return Xml;
    }
    #endregion

    /// <summary>
    /// Must stay equal to AomSchemaClassName and the class attribute's FullyQualifiedName.
    /// </summary>
    public static string AomStaticSchemaClassName = "AM.Account";
  }
}
