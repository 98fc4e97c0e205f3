/*
 * Maps strings to TrustedOwner objects, keying each entry by its DisplayName and supplying
 * generated names from the pattern New Item (*) through NextKey. ManufactureInstance builds the
 * map with StringComparer.InvariantCultureIgnoreCase, resets it and then attaches a fresh
 * TrustedOwner view array. The naming counter belongs to each instance and is advanced by NextKey.
 */
#pragma warning disable 1591
using System;
using System.Xml;
using System.Collections.Generic;
using System.Reflection;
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
  #region class TrustedOwnerDictionary

  [AomXmlClass(FullyQualifiedName = "AM.TrustedOwnerDictionary")]
  [global::System.Serializable()]
  public class TrustedOwnerDictionary : AomMap<string, TrustedOwner>
  {

    #region Static variables

    public static System.Reflection.Assembly SubClassAssembly = null;
    public static string SubClassName = null;

    #endregion

    #region Static attributes strings

    public static string AomStaticSchemaClassName = "AM.TrustedOwnerDictionary";
    /// <summary>
    /// The asterisk is replaced by NamingServiceCounter, so a counter of 1 gives New Item (1).
    /// </summary>
    public static string NamingServicePattern     = "New Item (*)";

    #endregion

    #region AomConstructor

    /// <summary>
    /// Both constructors set DisplayName as the key property name, so SetKeyProperty and
    /// GetKeyProperty below have to stay in line with it.
    /// </summary>
    protected TrustedOwnerDictionary() : base()
    {
      SetKey("DisplayName");
    }

    #endregion
  
    //Naming service
    #region SetKeyProperty

    /// <summary>
    /// Set the key property of object value to value
    /// </summary>
    /// <param name="o">object</param>
    /// <param name="value">Value for key property</param>
    protected override void SetKeyProperty(AomObjectBase o, object value)
    {
      ((TrustedOwner)o).DisplayName = (string)value;
    }

    #endregion

    #region GetKeyProperty

    /// <summary>
    /// Get the key property from object value
    /// </summary>
    /// <param name="o">object</param>
    /// <returns>Value for dictionary key</returns>
    protected override object GetKeyProperty(AomObjectBase o)
    {
      // The cast throws InvalidCastException for an object that is not a TrustedOwner; the key is
      // whatever DisplayName returns, including its schema default when unset.
      return ((TrustedOwner)o).DisplayName;
    }

    #endregion

    #region Collections that hold objects

    protected override AomObjectBase ManufactureElementInstance()
    {
      return TrustedOwner.ManufactureInstance();
    }
    #endregion

    #region Constructor

    /// <summary>
    /// theComparer is handed to the base map, and the default factory path passes
    /// InvariantCultureIgnoreCase here.
    /// </summary>
    public TrustedOwnerDictionary( IEqualityComparer<string> theComparer ) : base( theComparer )
    {
      SetKey("DisplayName");
    }

    #endregion

    #region Manufacture

    public static TrustedOwnerDictionary ManufactureInstance()
    {
      // A subclass factory found through SubClassAssembly is invoked with the single argument
      // false.
      TrustedOwnerDictionary o = null;

      //Check if SubClassAssembly and SubClassName have been set
      if( SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0 )
      {
        //Type to instantiate
        Type t = SubClassAssembly.GetType( SubClassName );

        //Invoke static method
        o = t.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, new object[] {false}) as TrustedOwnerDictionary;
      }
      else
      {
        // The map is built with culture-invariant, case-insensitive string comparison passed to
        // the base constructor.
        o = new TrustedOwnerDictionary(StringComparer.InvariantCultureIgnoreCase);

      }

      if ( o == null )
      {
        throw new AomApplicationException("ERROR: Failed to create an instance of class TrustedOwnerDictionary");
      }

      o.Reset();

      // The view array is created with true for its view flag and is attached after Reset, on both
      // the direct path and the subclass path.
      AomArray<TrustedOwner> view_array = AomArray<TrustedOwner>.ManufactureInstance(true);
      o.ArrayView = view_array;

      return o;
    }

    #endregion

    #region Schema

    [Category("Aom Schema Definition")]
    public override string AomSchemaClassName
    {
      get { return "AM.TrustedOwnerDictionary"; }
    }

    [Category("Aom Schema Definition")]
    public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
    {
      get { return AMSchema.Definition; }
    }

    #endregion

    #region ResetNamingServiceCounter

    protected override void ResetNamingServiceCounter()
    {
      // Numbering restarts at 1 rather than at the field's initial 0.
      NamingServiceCounter = 1;
    }

    #endregion

    #region NextKeyName

    /// <summary>
    /// Holds 0 until ResetNamingServiceCounter sets it to 1, and goes up by at least one with each
    /// NextKey call.
    /// </summary>
    protected ulong NamingServiceCounter = 0;

    protected override string NextKey()
    {
      string next = NamingServicePattern;

      //replace international tags
      next = next.Replace("*", NamingServiceCounter.ToString());

      // Each collision moves to the next candidate through AomMapNamingServiceString.Next and
      // bumps the counter, and one more increment follows the loop: with counter 1 and New Item
      // (1) free, the result is New Item (1) and the counter becomes 2, while one collision leaves
      // it at 3.
      while (m_collection.ContainsKey(next))
      {
        next = AomMapNamingServiceString.Next(
          next,
          NamingServicePattern);

        ++NamingServiceCounter;
      }

      ++NamingServiceCounter;

      return next;
    }

    #endregion

    /// <summary>
    /// The map's text form is its inherited Xml property.
    /// </summary>
    public override string ToString()
    {
      return this.Xml;
    }

  }
  #endregion
}
#pragma warning restore 1591
