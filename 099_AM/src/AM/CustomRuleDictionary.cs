//----------------------------------------------------------------------------
namespace AM
{
  using System;
  using System.Reflection;
  using System.Collections.Generic;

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
/// Class 'CustomRuleDictionary'
///
/// A dictionary using a string as a key.
//----------------------------------------------------------------------------
[AomXmlClassAttribute(FullyQualifiedName  = "AM.CustomRuleDictionary")]
[Serializable]
public class CustomRuleDictionary : AomMap<string,CustomRule>
{
  static public Assembly SubClassAssembly;
  static public string SubClassName; 

  /// <summary>
  /// The asterisk is replaced by NamingServiceCounter to form default keys, such as "Custom Rule
  /// (1)".
  /// </summary>
  public static string NamingServicePattern = "Custom Rule (*)";

  public static string AomStaticSchemaClassName = "AM.CustomRuleDictionary";

  protected ulong NamingServiceCounter = 0;
  /// <summary>
  /// Protected default constructor, can only be accessed through inherited objects or static factory operation.
  /// </summary>
  protected CustomRuleDictionary() : base()
  {
    // Elements are keyed on CustomRule.Name, which GetKeyProperty and SetKeyProperty read and
    // write.
    SetKey("Name");
  }
  /// <summary>
  /// Methods to allow introspection/reflection
  /// </summary>
  protected override void SetKeyProperty(AomObjectBase o, object value)
  {
    ((CustomRule)o).Name = (string)value;
  }
  protected override object GetKeyProperty(AomObjectBase o)
  {
    return ((CustomRule)o).Name;
  }

  protected override AomObjectBase ManufactureElementInstance()
  {
        return CustomRule.ManufactureInstance();

  }

  /// <summary>
  /// Creates the dictionary using the given key comparer.
  /// </summary>
  public CustomRuleDictionary(IEqualityComparer<string> theComparer) : base (theComparer)
  {
      SetKey("Name");

  }

  /// <summary>
  /// Factory function for instantiating a new instance
  /// </summary>
  /// <returns> The manufactured instance of Class CustomRuleDictionary.</returns>
  static public CustomRuleDictionary ManufactureInstance()
  {
    CustomRuleDictionary anInstance = null;
    // Check to see if a plug-in has been registered
    if (SubClassAssembly != null
    && SubClassName != null
    && SubClassName.Length > 0)
    {
        // Create this plug-in
      Type theSubClassType = SubClassAssembly.GetType(SubClassName);
      // Unlike the element factories, the plug-in factory is passed one argument, false, so its
      // ManufactureInstance must accept a single bool.
      anInstance = theSubClassType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod,
        null, null, new object[] { false }) as CustomRuleDictionary;
    }
    else
    // Create an instance of this class
    {
        // Keys compare case-insensitively, so "Rule" and "RULE" cannot both be held.
        anInstance = new CustomRuleDictionary(StringComparer.InvariantCultureIgnoreCase); 

    }
    if (anInstance == null)
    {
      throw new AomApplicationException("ERROR: Failed to create an instance of class " + "CustomRuleDictionary");
    }
    anInstance.Reset();
    // The array view is attached after Reset, so the reset does not clear it.
    AomArray<CustomRule> theArrayView = AomArray<CustomRule>.ManufactureInstance( true );
    anInstance.ArrayView = theArrayView;
    // Finally return the instance
    return anInstance; 
  } 

  [CategoryAttribute("Aom Schema Definition")]
  public override string AomSchemaClassName
  {
    get { return "AM.CustomRuleDictionary"; }
  }
  [CategoryAttribute("Aom Schema Definition")]
  public override Definition AomSchemaDefinition
  {
    get { return AMSchema.Definition; }
  }

  /// <summary>
  /// Implements the rule for NextKeyName. This technique
  /// is useful if the object stored in the array
  /// has a single string key stored as a property. The object
  /// stored in the array is located using the key of the array
  /// declared to allow expedient retrieval.
  /// </summary>
  protected override void ResetNamingServiceCounter()
  {
    NamingServiceCounter = 1;
  }
  protected override string NextKey()
  {
	  string name = NamingServicePattern;
    // With the counter at 3, this gives "Custom Rule (3)".
    name = name.Replace("*", NamingServiceCounter.ToString());
    // Ensure that the generated name is still unique. It may not be if the existing number
    // has been used by another keyed object and then a previous element was deleted from the list.
    while (m_collection.ContainsKey(name))
    {
      name = AomMapNamingServiceString.Next(name, NamingServicePattern);
      ++NamingServiceCounter;
    }
    // The counter always ends one past the number just issued, ready for the next call.
    ++NamingServiceCounter;
    return name;
  }



  public override string ToString()
  {

	  return this.Xml;

  }


}
}
