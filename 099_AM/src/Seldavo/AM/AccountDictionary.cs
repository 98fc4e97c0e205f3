namespace Seldavo.AM
{
  // code to extend system map class
  using System;
  /// <summary>
  /// Keyed map of accounts; the key is each account's DisplayName, so two accounts cannot share a
  /// display name.
  /// </summary>
  [Serializable]
  [ValroTro.Aom.Serialization.Attributes.AomXmlClassAttribute(FullyQualifiedName = "AM.AccountDictionary")]
  public class AccountDictionary : ValroTro.Aom.Generic.AomMap<string, Account>
  {
    public static System.Reflection.Assembly SubClassAssembly;
    public static string SubClassName;

    /// <summary>
    /// Holds the number the next generated default name will try; ResetNamingServiceCounter sets it
    /// to 1.
    /// </summary>
    protected ulong NamingServiceCounter = 0;

    protected AccountDictionary()
      : base()
    {
      this.SetKey("DisplayName");
    }

    /// <summary>
    /// Properly formatted key property methods for this map
    /// </summary>
    protected override void SetKeyProperty(ValroTro.Aom.AomObjectBase o, Object value)
    {
      ((Account)o).DisplayName = ((string)value);
    }

    protected override object GetKeyProperty(ValroTro.Aom.AomObjectBase o)
    {
      return ((Account)o).DisplayName;
    }

    /// <summary>
    /// Lets the base map build fresh Account elements through Account's own factory, so any
    /// registered subclass is used.
    /// </summary>
    protected override ValroTro.Aom.AomObjectBase ManufactureElementInstance()
    {
      return Account.ManufactureInstance();
    }

    /// <summary>
    /// Need this overload to ensure that the key property name is set.  This
    /// overload is also needed on other AOM map classes, as well as the classes that extend them
    /// (e.g., AM.ApplicationGroupDictionary, AM.AccountDictionary etc.)
    /// </summary>
    /// <param name="theComparer"></param>
    public AccountDictionary(System.Collections.Generic.IEqualityComparer<string> theComparer)
      : base(theComparer)
    {
      this.SetKey("DisplayName");
    }
    /// <summary>
    /// Extract to code behind - This code will be the same as that produced by the
    /// code generator
    /// </summary>
    /// <returns></returns>
    public static AccountDictionary ManufactureInstance()
    {
      // When SubClassAssembly and a non-empty SubClassName are both set, the subclass's static
      // ManufactureInstance is called with a single false argument instead of building this class
      // directly.
      AccountDictionary instance = null;
      // This has been extracted to a static class variable defined within the code
      // that creates a singleton for an SDK instance
      if ((null != SubClassAssembly) && ("" != SubClassName) && (null != SubClassName))
      {
        System.Type temp = SubClassAssembly.GetType(SubClassName);
        // The result is null if the subclass does not derive from AccountDictionary, which leads
        // to the exception below.
        instance = temp.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, new object[] { false }) as AccountDictionary;
      }
      else instance = new AccountDictionary(System.StringComparer.InvariantCultureIgnoreCase);
      // Both the subclass path and the direct path are checked here, so callers never receive
      // null.
      if (null == instance)
      {
        throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class AccountDictionary");
      }
      // The default path compares keys ignoring case under the invariant culture, so "Admin" and
      // "admin" collide.
      instance.Reset();
      ValroTro.Aom.Generic.AomArray<Account> av = ValroTro.Aom.Generic.AomArray<Account>.ManufactureInstance(true);
      instance.ArrayView = av;
      return instance;
    }

    [System.ComponentModel.CategoryAttribute("Aom Schema Definition")]
    public override string AomSchemaClassName { get { return "AM.AccountDictionary"; } }

    [System.ComponentModel.CategoryAttribute("Aom Schema Definition")]
    public override ValroTro.Aom.Schema.Definition AomSchemaDefinition { get { return AMSchema.Definition; } }

    protected override void ResetNamingServiceCounter()
    {
      NamingServiceCounter = 1;
    }

    /// <summary>
    /// With the pattern "New Item (*)" and the counter at 1, the first try is "New Item (1)"; while
    /// that name is taken, the name and the counter both step on.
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

    public static string AomStaticSchemaClassName = "AM.AccountDictionary";


    public static string NamingServicePattern = "New Item (*)";
  }
}
