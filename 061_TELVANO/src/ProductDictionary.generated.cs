/*
 * ProductDictionary is a map of Product objects keyed by each product's Name, compared
 * case-insensitively with the invariant culture when built by ManufactureInstance. The key is read
 * and written through the Product.Name property, and new elements come from
 * Product.ManufactureInstance. The factory applies the same subclass redirection as Product,
 * resets the map and attaches a fresh AomArray view. NextKey produces unused keys from
 * NamingServicePattern and a running counter.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom;
using ValroTro.Aom.Attributes;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Events;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Generic;

namespace TELVANO
{
  [Serializable()]
  [AomXmlClass (FullyQualifiedName = "TELVANO.ProductDictionary")]
  public class ProductDictionary : AomMap<String, Product>
  {
    #region -- Construction --
    protected ProductDictionary() : base()
    {
      // The key name "Name" matches Product.NameSchemaName, which SetKeyProperty and
      // GetKeyProperty read and write.
      SetKey("Name");
    }

    protected override void SetKeyProperty(AomObjectBase o, Object value)
    {
      ((Product)o).Name = (String)value;
    }

    protected override Object GetKeyProperty(AomObjectBase o)
    {
      return ((Product)o).Name;
    }

    protected override AomObjectBase ManufactureElementInstance()
    {
      return Product.ManufactureInstance();
    }

    public ProductDictionary(System.Collections.Generic.IEqualityComparer<String> theComparer) : base(theComparer)
    {
      SetKey("Name");
    }

    public static new ProductDictionary ManufactureInstance ()
    {
      ProductDictionary rc = null;

      if (ProductDictionary.SubClassAssembly != null && ProductDictionary.SubClassName != null && ProductDictionary.SubClassName.Length > 0)
      {
        // Unlike Product's factory, this passes a single false argument to the subclass's
        // ManufactureInstance.
        rc = ProductDictionary.SubClassAssembly.GetType (ProductDictionary.SubClassName).InvokeMember ("ManufactureInstance",
                                                       System.Reflection.BindingFlags.InvokeMethod,
                                                       null, 
                                                       null, 
                                                       new Object [] { false }) as ProductDictionary;
      }
      else
      {
        // With the invariant ignore-case comparer, keys such as "Widget" and "WIDGET" are treated
        // as the same key.
        rc = new ProductDictionary(System.StringComparer.InvariantCultureIgnoreCase);
      }

      if (rc == null)
      {
        throw new AomApplicationException ("ERROR: Failed to create an instance of class ProductDictionary");
      }

      rc.Reset ();

      // The array view is created after Reset and assigned on every path, so each dictionary gets
      // its own view.
      AomArray<Product> arrayView = AomArray<Product>.ManufactureInstance(true);
      rc.ArrayView = arrayView;

      return rc;
    }
    #endregion

    #region -- Properties --
    [System.ComponentModel.Category ("Aom Schema Definition")]
    public override string AomSchemaClassName
    {
      get 
      {
        return "TELVANO.ProductDictionary";
      }
    }

    [System.ComponentModel.Category ("Aom Schema Definition")]
    public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
    {
      get 
      {
        return SchemaDefinition.Definition;
      }
    }
    #endregion

    #region -- Naming Service --
    protected override void ResetNamingServiceCounter()
    {
      NamingServiceCounter = 1; // counter will always be that one greater than the highest number
    }

    /// <summary>
    /// With the pattern "New Item (*)" and a counter of 1, the first candidate is "New Item (1)".
    /// If that key is free, it is returned and the counter becomes 2. Each collision asks
    /// AomMapNamingServiceString.Next for another candidate and increments the counter once more.
    /// </summary>
    protected override String NextKey()
    {
      String rc;
      
      rc = NamingServicePattern;
      rc = rc.Replace("*", NamingServiceCounter.ToString());
      while (m_collection.ContainsKey(rc))
      {
        rc = AomMapNamingServiceString.Next(rc, NamingServicePattern);
        NamingServiceCounter++;
      }
      NamingServiceCounter++;

      return rc;
    }

    protected ulong NamingServiceCounter;
    #endregion

    #region -- Schema Element Names --
    public static String AomStaticSchemaClassName = "TELVANO.ProductDictionary";
    public static new System.Reflection.Assembly SubClassAssembly;
    public static new String SubClassName;
    public static new String NamingServicePattern = "New Item (*)";
    #endregion

    #region overrides
    public override String ToString()
    {
      return this.Xml;
    }
    #endregion
  }
}
