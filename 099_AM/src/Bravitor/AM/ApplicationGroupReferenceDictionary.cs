//TEMPLATE: AomObjectClass.cs
//IMPLEMENTATION: Production
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;
using System.Security.Permissions;
using ValroTro.Aom;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Transactions;
namespace Bravitor.AM
{

  /// <summary>
  /// This class represents the AM.ApplicationGroupReferenceDictionary AOM Schema object class.
  /// </summary>
  [Serializable()]
  [AomXmlClassAttribute(FullyQualifiedName = "AM.ApplicationGroupReferenceDictionary")]
  public partial class ApplicationGroupReferenceDictionary: AomMap<string, ApplicationGroupReference>
  {
    static public System.Reflection.Assembly SubClassAssembly = null;
    static public System.String SubClassName = null;

    protected ApplicationGroupReferenceDictionary() : base()
    {
      // If your class has defaults you can set them here. Do not initialise attributes with there defaults here.
      SetKey("Group");
    }
    /// <summary>
    /// The dictionary key is the element's Group attribute, so setting a key renames the referenced
    /// group on the element.
    /// </summary>
    protected override void SetKeyProperty(AomObjectBase o, object value)
    {
      ((ApplicationGroupReference)o).Group = (string)value;
    }
    protected override object GetKeyProperty(AomObjectBase o)
    {
      return ((ApplicationGroupReference)o).Group;
    }
    protected override AomObjectBase ManufactureElementInstance()
    {
     return ApplicationGroupReference.ManufactureInstance();

    }
    /// <summary>
    /// The comparer decides key equality; ManufactureInstance passes InvariantCultureIgnoreCase, so
    /// "Office" and "office" count as the same key.
    /// </summary>
    public ApplicationGroupReferenceDictionary(IEqualityComparer<string> theComparer) : base(theComparer)
    {
      SetKey("Group");
    }

    /// <summary>
    /// This static instance method is responsible for the instantiation of classes and must be used at all times rather than the constructor.
    /// This is enforced in turn by the protected visibility of the constructor.
    /// Sub classes can be inserted in to it using the SubClass properties.
    /// </summary>
    /// <returns>A newly created instance of this class</returns>
    static public ApplicationGroupReferenceDictionary ManufactureInstance()
    {
      ApplicationGroupReferenceDictionary result = null;

      // This method supports the instantiation of a derived class in place of this class.
      // Sub classes can be inserted in to the instantiation process using an allocation to the SubClassAssembly and SubClassName 
      // properties.
      if ((SubClassAssembly is System.Reflection.Assembly) && (SubClassName is System.String) && (SubClassName.Length > 0))
      {
        System.Type t = SubClassAssembly.GetType(SubClassName);
        // You can control which object is returned by changing the InvokeMethod name and method reflection binding flags.
        object[] arg = new object[1];
        // A subclass factory is invoked with a single false argument, so its ManufactureInstance
        // must take one boolean parameter.
        arg[0] = false;
        result = t.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, arg) as ApplicationGroupReferenceDictionary;
      }
      else
      {
        // Instantiate the standard class.
        result = new ApplicationGroupReferenceDictionary(StringComparer.InvariantCultureIgnoreCase);
      }
      if (result == null) throw new AomApplicationException("ERROR: Failed to create an instance of class ApplicationGroupReferenceDictionary");
      // Reset runs before ArrayView is attached, so the array view is assigned to an already reset
      // map.
      result.Reset();
      // array
      AomArray<ApplicationGroupReference> array = AomArray<ApplicationGroupReference>.ManufactureInstance(true);
      result.ArrayView = array;
      return result;
    }


    [Category("Aom Schema Definition")]
    public override string AomSchemaClassName
    {
      get
      {
        return "AM.ApplicationGroupReferenceDictionary";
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


    // Naming service implementation
    static public string NamingServicePattern = "New Item (*)";

    protected ulong NamingServiceCounter;

    protected override void ResetNamingServiceCounter()
    {
      // Numbering starts at 1, so the first generated key is "New Item (1)".
      NamingServiceCounter = 1ul;
    }

    protected override string NextKey()
    {
      string uniqueKey = NamingServicePattern;

      // With the counter at 3 the pattern "New Item (*)" becomes "New Item (3)".
      uniqueKey = uniqueKey.Replace("*", NamingServiceCounter.ToString());


      // Key lookups use the map's comparer, so with the case-insensitive comparer a key that
      // differs only in case also counts as taken and is skipped.
      while (m_collection.ContainsKey(uniqueKey))
      {
        uniqueKey = AomMapNamingServiceString.Next(uniqueKey, NamingServicePattern);
        NamingServiceCounter++;
      }
      // The counter advances past the key handed out, so the next call starts at the following
      // number even before that key is added.
      NamingServiceCounter++;

      return uniqueKey;
    }

    public override string ToString()
    {
      return this.Xml;

    }

  }
  public partial class ApplicationGroupReferenceDictionary: AomMap<string, ApplicationGroupReference>
  {
    static public string AomStaticSchemaClassName = "AM.ApplicationGroupReferenceDictionary";
  }
}
