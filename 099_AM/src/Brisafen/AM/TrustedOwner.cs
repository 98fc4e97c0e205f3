/*
 * Defines an owner record with three string attributes, DisplayName, SID and Description, kept in
 * the inherited m_attributes map and read back with defaults from AMSchema.Definition.Static when
 * unset. From outside the class hierarchy, ManufactureInstance is the way in: it can hand
 * construction to a subclass named by the static SubClassAssembly and SubClassName, and then calls
 * Reset on the result. Each setter captures the previous or default value, raises OnChanging,
 * stores the new string, then raises OnChanged and OnPropertyChanged inside an optional
 * transaction that is committed, undone on a business rule violation, or rolled back. Unlike the
 * hour attributes of TimeRange, no setter here checks its value.
 */
#pragma warning disable 1591
using System;
using System.Xml;
using System.Reflection;
using ValroTro.Aom;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Events;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;
using System.ComponentModel;

namespace Brisafen.AM
{
  #region class TrustedOwner

  /// <summary>
  /// Maps the class to the schema name AM.TrustedOwner, the same string held by
  /// AomStaticSchemaClassName and returned by AomSchemaClassName.
  /// </summary>
  [AomXmlClass(FullyQualifiedName = "AM.TrustedOwner")]
  [global::System.Serializable()]
  public class TrustedOwner : AomObject
  {

    #region Static variables

    /// <summary>
    /// Once both are set and SubClassName is non-empty, ManufactureInstance builds the named type
    /// instead; this also changes what TrustedOwnerDictionary gets from its element factory.
    /// </summary>
    public static System.Reflection.Assembly SubClassAssembly = null;
    public static string SubClassName = null;

    #endregion

    #region Static attributes strings

    public static string      AomStaticSchemaClassName = "AM.TrustedOwner";

    /// <summary>
    /// These keys are used in m_attributes and in change events, and the schema lookups prefix them
    /// with AM.TrustedOwner.; DisplayName is also the property that TrustedOwnerDictionary uses as
    /// each entry's key.
    /// </summary>
    public const string       DisplayNameSchemaName                 = "DisplayName";
    public const string       SIDSchemaName                         = "SID";
    public const string       DescriptionSchemaName                 = "Description";

    #endregion

    #region AomConstructor

    /// <summary>
    /// Protected, so code outside the class hierarchy creates owners only through
    /// ManufactureInstance.
    /// </summary>
    protected TrustedOwner() : base()
    {
    }

    #endregion
  
    #region Manufacture

    public static TrustedOwner ManufactureInstance()
    {
      // On the subclass path, the named type needs a static parameterless ManufactureInstance, and
      // a result of another type turns into null through the as cast.
      TrustedOwner o = null;

      //Check if SubClassAssembly and SubClassName have been set
      if( SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0 )
      {
        //Type to instantiate
        Type t = SubClassAssembly.GetType( SubClassName );

        //Invoke static method
        o = t.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, null) as TrustedOwner;
      }
      else
      {
        o = new TrustedOwner();

      }

      // A null result from either path ends here with AomApplicationException instead of a
      // half-built owner.
      if ( o == null )
      {
        throw new AomApplicationException("ERROR: Failed to create an instance of class TrustedOwner");
      }

      // Reset is applied to every instance returned, whichever path created it.
      o.Reset();

      return o;
    }

    #endregion

    #region Schema

    [Category("Aom Schema Definition")]
    public override string AomSchemaClassName
    {
      get { return "AM.TrustedOwner"; }
    }

    [Category("Aom Schema Definition")]
    public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
    {
      // Shares AMSchema.Definition with the other AM types, so all three attribute defaults come
      // from its Static part.
      get { return AMSchema.Definition; }
    }

    #endregion

    #region Accessor Methods for attributes


    /// <summary>
    /// Changing DisplayName changes the value TrustedOwnerDictionary reads as this owner's key
    /// through GetKeyProperty, although the setter itself does not touch any dictionary.
    /// </summary>
    [AomXmlAttribute]
    public string DisplayName
    {
      get
      {
        object o;

        // Convert.ToString gives back a stored string unchanged and turns any other stored object
        // into its text form.
        if (m_attributes.TryGetValue(DisplayNameSchemaName, out o) )
        {
          return Convert.ToString( o );
        }
        else
        {
          AomAttribute attr;
          // For an unset DisplayName, the schema default is returned but not written to
          // m_attributes; a schema without the entry causes ApplicationException instead of a null
          // result.
          if ( AMSchema.Definition.Static.Attributes.TryGetValue("AM.TrustedOwner.DisplayName", out attr) == false )
          {
            throw new ApplicationException( "ERROR: The attribute 'AM.TrustedOwner.DisplayName' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
          }
          return Convert.ToString( attr.Default );
        }
      }
      set
      {
        //create arguments
        object oldObject;
        // oldObject becomes the stored string, or else the schema default with defaultSelected
        // true, or else null if the schema has no entry.
        bool defaultSelected = false;
        if ( m_attributes.TryGetValue( DisplayNameSchemaName, out oldObject ) == false )
        {
          AomAttribute attr;
          if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.TrustedOwner.DisplayName", out attr ) == true )
          {
            oldObject = Convert.ToString( attr.Default );
            defaultSelected = true;
          }
        }

        PropertyArgs args = new PropertyArgs(
          this,
          DisplayNameSchemaName,
          true, // isValueType
          value,
          oldObject,
          defaultSelected);

        //raise 'changing' event
        OnChanging( this, args );

        //store value
        m_attributes[DisplayNameSchemaName] = value;

        //get and store the transaction manager temporarily
        ValroTro.Aom.Transactions.Manager useTransManager = TransactionManager;

        // OnChanging has already run before the store, so a handler that throws there leaves the
        // old name and no open transaction; useTransManager keeps one manager for begin, commit
        // and revert.
        try
        {
          //start transaction
          if ( useTransManager != null )
          {
            useTransManager.BeginTransaction();
          }

          //raise 'changed' event
          args.Type = ValroTro.Aom.Events.Action.Set;
          OnChanged( this, args);

          //property changed event
          OnPropertyChanged( TrustedOwner.DisplayNameSchemaName );

          //commit transaction
          if ( useTransManager != null )
          {
            useTransManager.Commit();
          }
        }
        catch ( Exception e )
        {
          // A business rule violation from the change handlers is reverted with Undo, any other
          // exception with Rollback; without a manager nothing is reverted, and the exception
          // always propagates.
          if ( e is AomBusinessRuleViolationException )
          {
            //Undo change on business rule violation
            if ( useTransManager != null )
            {
              //Undo redone change
              useTransManager.Undo();
            }
          }
          else
          {
            //Abort transaction and undo all changes

            //reset transaction
            if ( useTransManager != null )
            {
              //Rollback and undo all changes
              useTransManager.Rollback();
            }
          }


          //rethrow the exception so it can be handled later
          throw e;
        }
      }
    }

    /// <summary>
    /// Follows the same get and set pattern as DisplayName; the SID text is stored exactly as
    /// given, with no format or length check.
    /// </summary>
    [AomXmlAttribute]
    public string SID
    {
      get
      {
        object o;

        if (m_attributes.TryGetValue(SIDSchemaName, out o) )
        {
          return Convert.ToString( o );
        }
        else
        {
          AomAttribute attr;
          // An unset SID reads the schema default for AM.TrustedOwner.SID, so two fresh owners
          // report the same SID until one is set.
          if ( AMSchema.Definition.Static.Attributes.TryGetValue("AM.TrustedOwner.SID", out attr) == false )
          {
            throw new ApplicationException( "ERROR: The attribute 'AM.TrustedOwner.SID' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
          }
          return Convert.ToString( attr.Default );
        }
      }
      set
      {
        //create arguments
        object oldObject;
        // If SID has never been set, listeners get the schema default as the old value, and
        // defaultSelected tells them it was not stored before.
        bool defaultSelected = false;
        if ( m_attributes.TryGetValue( SIDSchemaName, out oldObject ) == false )
        {
          AomAttribute attr;
          if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.TrustedOwner.SID", out attr ) == true )
          {
            oldObject = Convert.ToString( attr.Default );
            defaultSelected = true;
          }
        }

        PropertyArgs args = new PropertyArgs(
          this,
          SIDSchemaName,
          true, // isValueType
          value,
          oldObject,
          defaultSelected);

        //raise 'changing' event
        OnChanging( this, args );

        //store value
        m_attributes[SIDSchemaName] = value;

        //get and store the transaction manager temporarily
        ValroTro.Aom.Transactions.Manager useTransManager = TransactionManager;

        // The new SID is already in m_attributes when the transaction begins, and the OnChanged
        // and OnPropertyChanged handlers see it.
        try
        {
          //start transaction
          if ( useTransManager != null )
          {
            useTransManager.BeginTransaction();
          }

          //raise 'changed' event
          args.Type = ValroTro.Aom.Events.Action.Set;
          OnChanged( this, args);

          //property changed event
          OnPropertyChanged( TrustedOwner.SIDSchemaName );

          //commit transaction
          if ( useTransManager != null )
          {
            useTransManager.Commit();
          }
        }
        catch ( Exception e )
        {
          // The revert choice matches the other setters: Undo for
          // AomBusinessRuleViolationException, Rollback for anything else, then rethrow.
          if ( e is AomBusinessRuleViolationException )
          {
            //Undo change on business rule violation
            if ( useTransManager != null )
            {
              //Undo redone change
              useTransManager.Undo();
            }
          }
          else
          {
            //Abort transaction and undo all changes

            //reset transaction
            if ( useTransManager != null )
            {
              //Rollback and undo all changes
              useTransManager.Rollback();
            }
          }


          //rethrow the exception so it can be handled later
          throw e;
        }
      }
    }

    /// <summary>
    /// Uses the same get and set pattern as DisplayName and SID; any string is accepted, including
    /// an empty one.
    /// </summary>
    [AomXmlAttribute]
    public string Description
    {
      get
      {
        object o;

        if (m_attributes.TryGetValue(DescriptionSchemaName, out o) )
        {
          return Convert.ToString( o );
        }
        else
        {
          AomAttribute attr;
          // An unset Description falls back to the AM.TrustedOwner.Description schema default
          // without storing it.
          if ( AMSchema.Definition.Static.Attributes.TryGetValue("AM.TrustedOwner.Description", out attr) == false )
          {
            throw new ApplicationException( "ERROR: The attribute 'AM.TrustedOwner.Description' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
          }
          return Convert.ToString( attr.Default );
        }
      }
      set
      {
        //create arguments
        object oldObject;
        bool defaultSelected = false;
        // The old value comes from m_attributes first and from the schema default second, with
        // defaultSelected marking the second case.
        if ( m_attributes.TryGetValue( DescriptionSchemaName, out oldObject ) == false )
        {
          AomAttribute attr;
          if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.TrustedOwner.Description", out attr ) == true )
          {
            oldObject = Convert.ToString( attr.Default );
            defaultSelected = true;
          }
        }

        PropertyArgs args = new PropertyArgs(
          this,
          DescriptionSchemaName,
          true, // isValueType
          value,
          oldObject,
          defaultSelected);

        //raise 'changing' event
        OnChanging( this, args );

        //store value
        m_attributes[DescriptionSchemaName] = value;

        //get and store the transaction manager temporarily
        ValroTro.Aom.Transactions.Manager useTransManager = TransactionManager;

        // Events run in a fixed order: OnChanging before the store, then OnChanged and
        // OnPropertyChanged after it, all three with the same PropertyArgs.
        try
        {
          //start transaction
          if ( useTransManager != null )
          {
            useTransManager.BeginTransaction();
          }

          //raise 'changed' event
          args.Type = ValroTro.Aom.Events.Action.Set;
          OnChanged( this, args);

          //property changed event
          OnPropertyChanged( TrustedOwner.DescriptionSchemaName );

          //commit transaction
          if ( useTransManager != null )
          {
            useTransManager.Commit();
          }
        }
        catch ( Exception e )
        {
          // Both revert paths run only when a manager was present when the setter started; the
          // exception is rethrown either way.
          if ( e is AomBusinessRuleViolationException )
          {
            //Undo change on business rule violation
            if ( useTransManager != null )
            {
              //Undo redone change
              useTransManager.Undo();
            }
          }
          else
          {
            //Abort transaction and undo all changes

            //reset transaction
            if ( useTransManager != null )
            {
              //Rollback and undo all changes
              useTransManager.Rollback();
            }
          }


          //rethrow the exception so it can be handled later
          throw e;
        }
      }
    }

    #endregion

    #region ToString overload

    /// <summary>
    /// An owner's text form is its inherited Xml property, not its DisplayName.
    /// </summary>
    public override string ToString()
    {
      return this.Xml;
    }

    #endregion

  }
  #endregion
}
#pragma warning restore 1591
