/*
 * Holds an ordered list of TimeRange objects under the schema name AM.TimeRangeCollection, with a
 * flag passed to the base class that marks it as a view array or not. ManufactureInstance creates
 * it, either directly or through a subclass named in the static SubClassAssembly and SubClassName,
 * and then calls Reset. Elements are built through TimeRange.ManufactureInstance, so TimeRange's
 * own subclass redirection applies to them as well.
 */
#pragma warning disable 1591
using System;
using System.Xml;
using System.Reflection;
using System.Collections.Generic;
using ValroTro.Aom;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Events;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Serialization.Attributes;
using System.ComponentModel;

namespace Brisafen.AM
{
  #region class TimeRangeCollection

  [AomXmlClass(FullyQualifiedName = "AM.TimeRangeCollection")]
  [global::System.Serializable()]
  public class TimeRangeCollection : AomArray<TimeRange>
  {

    #region Static variables

    /// <summary>
    /// These are separate from TimeRange's fields of the same name; setting them redirects only
    /// collection creation, not element creation.
    /// </summary>
    public static System.Reflection.Assembly SubClassAssembly = null;
    public static string SubClassName = null;

    #endregion

    #region Static attributes strings

    public static string      AomStaticSchemaClassName = "AM.TimeRangeCollection";

    #endregion

    #region AomConstructor

    /// <summary>
    /// m_collection is assigned after the base constructor has run, so the list exists before the
    /// factory calls Reset.
    /// </summary>
    protected TimeRangeCollection(bool isViewArray) : base(isViewArray)
    {
      //Store strong reference to collection
      m_collection = new List<TimeRange>();
    }

    #endregion
  
    #region Manufacture

    /// <summary>
    /// The parameterless form builds a non-view collection; a subclass factory is invoked with the
    /// single argument false, so it must take one bool.
    /// </summary>
    public static TimeRangeCollection ManufactureInstance()
    {
      TimeRangeCollection o = null;

      //Check if SubClassAssembly and SubClassName have been set
      if( SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0 )
      {
        //Type to instantiate
        Type t = SubClassAssembly.GetType( SubClassName );

        //Invoke static method
        o = t.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, new object[] {false}) as TimeRangeCollection;
      }
      else
      {
        o = new TimeRangeCollection(false);
      }

      if ( o == null )
      {
        throw new AomApplicationException("ERROR: Failed to create an instance of class TimeRangeCollection");
      }

      o.Reset();

      return o;
    }

    /// <summary>
    /// Works like the parameterless form but passes isViewArray both to the constructor and to a
    /// subclass factory.
    /// </summary>
    public static TimeRangeCollection ManufactureInstance(bool isViewArray)
    {
      TimeRangeCollection o = null;



      //Check if SubClassAssembly and SubClassName have been set
      if( SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0 )
      {
        //Type to instantiate
        Type t = SubClassAssembly.GetType( SubClassName );

        //Invoke static method
        o = t.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, new object[] {isViewArray}) as TimeRangeCollection;
      }
      else
      {
        o = new TimeRangeCollection(isViewArray);

      }

      if ( o == null )
      {
        throw new AomApplicationException("ERROR: Failed to create an instance of class TimeRangeCollection");
      }

      o.Reset();

      return o;
    }

    #endregion

    #region Collections that hold objects

    /// <summary>
    /// Base-class hook for new elements, each of which is a TimeRange that its own factory has
    /// already Reset.
    /// </summary>
    protected override AomObjectBase ManufactureElementInstance()
    {
      return TimeRange.ManufactureInstance();
    }
    #endregion

    #region Schema

    [Category("Aom Schema Definition")]
    public override string AomSchemaClassName
    {
      get { return "AM.TimeRangeCollection"; }
    }

    [Category("Aom Schema Definition")]
    public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
    {
      get { return AMSchema.Definition; }
    }

    #endregion

    #region Indexed property
 
    /// <summary>
    /// Reads and writes the list slot directly, so an index outside 0 to Count-1 throws
    /// ArgumentOutOfRangeException, and an assignment raises no change event and opens no
    /// transaction, unlike the TimeRange attribute setters.
    /// </summary>
    public TimeRange this[int index] 
    {
      get
      { 
        return m_collection[index];
      }

      set
      {
        m_collection[index] = value;
      }
    }

    #endregion


    public override string ToString()
    {
      return this.Xml;
    }

  }
  #endregion
}
#pragma warning restore 1591
