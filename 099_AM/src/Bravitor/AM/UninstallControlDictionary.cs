/*
 * Keyed collection of UninstallControl objects, indexed by their Path, a property UninstallControl
 * inherits from SystemControl. ManufactureInstance defaults to case-insensitive invariant key
 * comparison, resets the map and attaches a fresh AomArray as ArrayView. NextKey generates unused
 * "New Item (n)" keys from a per-instance counter, in the same way as TrustedOwnerDictionary.
 */
namespace Bravitor.AM
{
	[ global::System.Serializable]
	[global::ValroTro.Aom.Serialization.Attributes.AomXmlClassAttribute(FullyQualifiedName="AM.UninstallControlDictionary")]
	public class UninstallControlDictionary : global::ValroTro.Aom.Generic.AomMap<string, UninstallControl>
	{
		public static  System.Reflection.Assembly SubClassAssembly;
		public static  string SubClassName;

		/// <summary>
		/// The key is Path, not DisplayName, so two uninstall entries with the same display name
		/// but different paths can both be stored.
		/// </summary>
		protected UninstallControlDictionary () : base()
		{
			SetKey ("Path");
		}
		protected override void SetKeyProperty (global::ValroTro.Aom.AomObjectBase o, object value)
		{
			(o as UninstallControl).Path = (string) value;
		}
		protected override object GetKeyProperty (global::ValroTro.Aom.AomObjectBase o)
		{
			return (o as UninstallControl).Path;
		}
		/// <summary>
		/// Hands off to UninstallControl.ManufactureInstance, so element creation follows
		/// UninstallControl's own subclass settings.
		/// </summary>
		protected override global::ValroTro.Aom.AomObjectBase ManufactureElementInstance()
		{
			global::ValroTro.Aom.AomObjectBase value;
			value = UninstallControl.ManufactureInstance ();
			return value;
		}

    	public UninstallControlDictionary (System.Collections.Generic.IEqualityComparer<string> theComparer) : base( theComparer)
		{
			SetKey ("Path");
		}
        public static UninstallControlDictionary ManufactureInstance ()
		{
			UninstallControlDictionary instance = null;
			if ( (SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0) ) 
			{
				// Passes a single false argument to the subclass factory; a result that is not an
				// UninstallControlDictionary becomes null and causes the exception below.
				instance = SubClassAssembly.GetType (SubClassName).InvokeMember ("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, new object[] {false}) as UninstallControlDictionary;
			}
			else                                                        
            { 
				// Paths are compared case-insensitively, so two paths that differ only in letter
				// case address the same entry.
				instance = new UninstallControlDictionary (  System.StringComparer.InvariantCultureIgnoreCase);
            }
            if (instance == null)
			{
				throw new global::ValroTro.Aom.AomApplicationException ("ERROR: Failed to create an instance of class UninstallControlDictionary");
			}
			instance.Reset (); 
			global::ValroTro.Aom.Generic.AomArray<UninstallControl> aom_a = global::ValroTro.Aom.Generic.AomArray<UninstallControl>.ManufactureInstance (true); 
			instance.ArrayView = aom_a;
			return instance;
		}

		public  static  string AomStaticSchemaClassName = "AM.UninstallControlDictionary";

		[global::System.ComponentModel.Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get{ return "AM.UninstallControlDictionary"; }
		}
		[global::System.ComponentModel.Category("Aom Schema Definition")]		
		public override global::ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get{ return AMSchema.Definition; }
		}
		
		
  
    /// <summary>
    /// Set to 1 by ResetNamingServiceCounter and advanced every time NextKey runs, at least once
    /// per call.
    /// </summary>
    protected  ulong NamingServiceCounter;
    public  static  string NamingServicePattern = "New Item (*)";

		#region AomMap data access methods
		protected override void ResetNamingServiceCounter()
	    {
			NamingServiceCounter = (ulong)1;
	    }                    


		/// <summary>
		/// Example with counter 3 and "New Item (3)" already a key: Next supplies a new candidate
		/// and the counter goes to 4. If that candidate is free, it is returned and the counter
		/// ends at 5.
		/// </summary>
		protected override string NextKey()
		{
			string key;
			key = NamingServicePattern;
			key = key.Replace("*", NamingServiceCounter.ToString());
			while( m_collection.ContainsKey(key))
			{
				key = global::ValroTro.Aom.AomMapNamingServiceString.Next(key, NamingServicePattern);
				NamingServiceCounter ++;
			}
			NamingServiceCounter ++;
			return key;
		}
		
		#endregion
		/// <summary>
		/// ToString yields the map's inherited Xml.
		/// </summary>
		public override string ToString ()
		{
			return base.Xml;
		}
	}
}
