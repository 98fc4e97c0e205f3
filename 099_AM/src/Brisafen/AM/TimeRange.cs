/*
 * Defines an hour range object whose StartHour and EndHour are kept in the inherited m_attributes
 * map. When a value is unset, it falls back to a default from AMSchema.Definition.Static, and
 * values outside 0 to 23 are rejected. Code outside the class hierarchy gets instances from
 * ManufactureInstance, which can hand construction to a subclass named by SubClassName in
 * SubClassAssembly and then calls Reset on the result. Each setter follows the same sequence:
 * validate, capture the old or default value, raise OnChanging, store, then raise OnChanged and
 * OnPropertyChanged inside an optional transaction that is committed, undone or rolled back.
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
  #region class TimeRange

  /// <summary>
  /// Maps the class to the schema name AM.TimeRange for XML handling; the same string also appears
  /// in AomStaticSchemaClassName and AomSchemaClassName, so all three have to change together.
  /// </summary>
  [AomXmlClass(FullyQualifiedName = "AM.TimeRange")]
  [global::System.Serializable()]
  public class TimeRange : AomObject
  {

    #region Static variables

    /// <summary>
    /// When both this and SubClassName hold a non-empty value, ManufactureInstance builds that type
    /// instead of TimeRange; being static, they redirect every later factory call made after they
    /// are set.
    /// </summary>
    public static System.Reflection.Assembly SubClassAssembly = null;
    public static string SubClassName = null;

    #endregion

    #region Static attributes strings

    public static string      AomStaticSchemaClassName = "AM.TimeRange";

    /// <summary>
    /// These keys are used in m_attributes and as the property names in change events, while the
    /// static schema lookups use the qualified forms AM.TimeRange.StartHour and
    /// AM.TimeRange.EndHour.
    /// </summary>
    public const string       StartHourSchemaName                   = "StartHour";
    public const string       EndHourSchemaName                     = "EndHour";

    #endregion

    #region AomConstructor

    /// <summary>
    /// Protected, so code outside the class hierarchy has to go through ManufactureInstance, which
    /// also runs Reset on the new object.
    /// </summary>
    protected TimeRange() : base()
    {
    }

    #endregion
  
    #region Manufacture

    public static TimeRange ManufactureInstance()
    {
      // On the subclass path, the named type must expose a static parameterless
      // ManufactureInstance; a result that is not a TimeRange becomes null through the as cast and
      // is caught by the null check below.
      TimeRange o = null;

      //Check if SubClassAssembly and SubClassName have been set
      if( SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0 )
      {
        //Type to instantiate
        Type t = SubClassAssembly.GetType( SubClassName );

        //Invoke static method
        o = t.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, null) as TimeRange;
      }
      else
      {
        o = new TimeRange();

      }

      // This check covers both a subclass factory that returned null and one whose result was of
      // another type.
      if ( o == null )
      {
        throw new AomApplicationException("ERROR: Failed to create an instance of class TimeRange");
      }

      // Reset runs on every instance returned from here, including one a subclass factory has
      // already prepared.
      o.Reset();

      return o;
    }

    #endregion

    #region Schema

    [Category("Aom Schema Definition")]
    public override string AomSchemaClassName
    {
      get { return "AM.TimeRange"; }
    }

    [Category("Aom Schema Definition")]
    public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
    {
      // Returns the same AMSchema.Definition that the other AM types in this document use, and the
      // getters and setters below read their defaults from its Static part.
      get { return AMSchema.Definition; }
    }

    #endregion

    #region Accessor Methods for attributes


    [AomXmlAttribute]
    public int StartHour
    {
      get
      {
        object o;

        // A stored value takes priority; Convert.ToInt32 also accepts a boxed numeric or numeric
        // string, so a stored "7" reads back as 7.
        if (m_attributes.TryGetValue(StartHourSchemaName, out o) )
        {
          return Convert.ToInt32( o );
        }
        else
        {
          AomAttribute attr;
          // For an unset attribute, the schema default is returned without being written, so
          // m_attributes still lacks the key until a setter runs.
          if ( AMSchema.Definition.Static.Attributes.TryGetValue("AM.TimeRange.StartHour", out attr) == false )
          {
            throw new ApplicationException( "ERROR: The attribute 'AM.TimeRange.StartHour' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
          }
          return Convert.ToInt32( attr.Default );
        }
      }
      set
      {
        //validate before change
        if ( value < 0 || value > 23 )
        {
          // The range is inclusive: 0 and 23 pass, while -1 and 24 throw here before any event
          // fires or any value is stored.
          AomMinMaxValueOutOfRangeException e = new AomMinMaxValueOutOfRangeException( this, TimeRange.StartHourSchemaName, value );
          throw e;
        }

        //create arguments
        object oldObject;
        // oldObject becomes the stored value, or else the schema default with defaultSelected set
        // to true, or else null if the schema lacks the attribute; listeners receive it as the
        // previous value.
        bool defaultSelected = false;
        if ( m_attributes.TryGetValue( StartHourSchemaName, out oldObject ) == false )
        {
          AomAttribute attr;
          if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.TimeRange.StartHour", out attr ) == true )
          {
            oldObject = Convert.ToInt32( attr.Default );
            defaultSelected = true;
          }
        }

        PropertyArgs args = new PropertyArgs(
          this,
          StartHourSchemaName,
          true, // isValueType
          value,
          oldObject,
          defaultSelected);

        //raise 'changing' event
        OnChanging( this, args );

        //store value
        m_attributes[StartHourSchemaName] = value;

        //get and store the transaction manager temporarily
        ValroTro.Aom.Transactions.Manager useTransManager = TransactionManager;

        // OnChanging ran before the store, so a handler that throws there leaves the old value and
        // opens no transaction; the manager is read once into useTransManager so the same one
        // begins, commits and reverts.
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
          OnPropertyChanged( TimeRange.StartHourSchemaName );

          //commit transaction
          if ( useTransManager != null )
          {
            useTransManager.Commit();
          }
        }
        catch ( Exception e )
        {
          // A business rule violation is reverted with Undo and any other failure with Rollback;
          // without a manager, the new value stays in m_attributes, and in every case the
          // exception reaches the caller.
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
    /// Uses the same read, range check and event sequence as StartHour; nothing compares EndHour
    /// with StartHour, so a pair like 22 and 3 is accepted.
    /// </summary>
    [AomXmlAttribute]
    public int EndHour
    {
      get
      {
        object o;

        if (m_attributes.TryGetValue(EndHourSchemaName, out o) )
        {
          return Convert.ToInt32( o );
        }
        else
        {
          AomAttribute attr;
          if ( AMSchema.Definition.Static.Attributes.TryGetValue("AM.TimeRange.EndHour", out attr) == false )
          {
            throw new ApplicationException( "ERROR: The attribute 'AM.TimeRange.EndHour' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
          }
          return Convert.ToInt32( attr.Default );
        }
      }
      set
      {
        //validate before change
        if ( value < 0 || value > 23 )
        {
          AomMinMaxValueOutOfRangeException e = new AomMinMaxValueOutOfRangeException( this, TimeRange.EndHourSchemaName, value );
          throw e;
        }

        //create arguments
        object oldObject;
        bool defaultSelected = false;
        if ( m_attributes.TryGetValue( EndHourSchemaName, out oldObject ) == false )
        {
          AomAttribute attr;
          if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.TimeRange.EndHour", out attr ) == true )
          {
            oldObject = Convert.ToInt32( attr.Default );
            defaultSelected = true;
          }
        }

        PropertyArgs args = new PropertyArgs(
          this,
          EndHourSchemaName,
          true, // isValueType
          value,
          oldObject,
          defaultSelected);

        //raise 'changing' event
        OnChanging( this, args );

        //store value
        m_attributes[EndHourSchemaName] = value;

        //get and store the transaction manager temporarily
        ValroTro.Aom.Transactions.Manager useTransManager = TransactionManager;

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
          OnPropertyChanged( TimeRange.EndHourSchemaName );

          //commit transaction
          if ( useTransManager != null )
          {
            useTransManager.Commit();
          }
        }
        catch ( Exception e )
        {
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
    /// The text form of a TimeRange is its inherited Xml property, so logging or displaying the
    /// object yields that form rather than a short label.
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
