namespace Seldavo.AM
{
  // code to extend system map class
  using System;
  /// <summary>
  /// Keyed map of application groups; the key is each group's Path, so paths must be unique.
  /// </summary>
  [Serializable]
  [ValroTro.Aom.Serialization.Attributes.AomXmlClassAttribute(FullyQualifiedName = "AM.ApplicationGroupDictionary")]
  public class ApplicationGroupDictionary : ValroTro.Aom.Generic.AomMap<string, ApplicationGroup>
  {
    public static System.Reflection.Assembly SubClassAssembly;
    public static string SubClassName;

    /// <summary>
    /// Holds the number the next generated default name will try; ResetNamingServiceCounter sets it
    /// to 1.
    /// </summary>
    protected ulong NamingServiceCounter = 0;

    protected ApplicationGroupDictionary()
      : base()
    {
      this.SetKey("Path");
    }

    /// <summary>
    /// Properly formatted key property methods for this map
    /// </summary>
    protected override void SetKeyProperty(ValroTro.Aom.AomObjectBase o, Object value)
    {
      ((ApplicationGroup)o).Path = ((string)value);
    }

    protected override object GetKeyProperty(ValroTro.Aom.AomObjectBase o)
    {
      return ((ApplicationGroup)o).Path;
    }

    /// <summary>
    /// Builds new group elements through ApplicationGroup's factory, so any registered subclass is
    /// used.
    /// </summary>
    protected override ValroTro.Aom.AomObjectBase ManufactureElementInstance()
    {
      return ApplicationGroup.ManufactureInstance();
    }

    /// <summary>
    /// Need this overload to ensure that the key property name is set.  This
    /// overload is also needed on other AOM map classes, as well as the classes that extend them
    /// (e.g., AM.ApplicationGroupDictionary, AM.AccountDictionary etc.)
    /// </summary>
    /// <param name="theComparer"></param>
    public ApplicationGroupDictionary(System.Collections.Generic.IEqualityComparer<string> theComparer)
      : base(theComparer)
    {
      this.SetKey("Path");
    }
    /// <summary>
    /// Extract to code behind - This code will be the same as that produced by the
    /// code generator
    /// </summary>
    /// <returns></returns>
    public static ApplicationGroupDictionary ManufactureInstance()
    {
      ApplicationGroupDictionary instance = null;
      // This has been extracted to a static class variable defined within the code
      // that creates a singleton for an SDK instance
      if ((null != SubClassAssembly) && ("" != SubClassName) && (null != SubClassName))
      {
        System.Type temp = SubClassAssembly.GetType(SubClassName);
        // When a subclass is registered, its static ManufactureInstance is called with a single
        // false argument; the result is null if that type does not derive from this class.
        instance = temp.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, new object[] { false }) as ApplicationGroupDictionary;
      }
      else instance = new ApplicationGroupDictionary(System.StringComparer.InvariantCultureIgnoreCase);
      if (null == instance)
      {
        throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class ApplicationGroupDictionary");
      }
      // Reset runs before the array view is attached, so the view is set on the freshly reset map.
      instance.Reset();
      ValroTro.Aom.Generic.AomArray<ApplicationGroup> av = ValroTro.Aom.Generic.AomArray<ApplicationGroup>.ManufactureInstance(true);
      instance.ArrayView = av;
      return instance;
    }

    [System.ComponentModel.CategoryAttribute("Aom Schema Definition")]
    public override string AomSchemaClassName { get { return "AM.ApplicationGroupDictionary"; } }

    [System.ComponentModel.CategoryAttribute("Aom Schema Definition")]
    public override ValroTro.Aom.Schema.Definition AomSchemaDefinition { get { return AMSchema.Definition; } }

    protected override void ResetNamingServiceCounter()
    {
      NamingServiceCounter = 1;
    }

    /// <summary>
    /// With the pattern "New Group (*)" and the counter at 1, the first try is "New Group (1)";
    /// taken names are skipped as the counter advances.
    /// </summary>
    protected override string NextKey()
    {
      string nextKey = NamingServicePattern;
      nextKey = nextKey.Replace("*", NamingServiceCounter.ToString());
      while (m_collection.ContainsKey(nextKey))
      {
        nextKey = ValroTro.Aom.AomMapNamingServiceString.Next(nextKey, NamingServicePattern);
        NamingServiceCounter++;
      }
      // Advancing once more after a free name is found means the next call starts past the key
      // just handed out.
      NamingServiceCounter++;
      return nextKey;
    }

    /// <summary>
    /// Handy override method for converting this document to XML
    /// </summary>
    /// <returns></returns>
    public override string ToString()
    {
      return this.Xml;
    }

    public static string AomStaticSchemaClassName = "AM.ApplicationGroupDictionary";


    public static string NamingServicePattern = "New Group (*)";
  }
}
