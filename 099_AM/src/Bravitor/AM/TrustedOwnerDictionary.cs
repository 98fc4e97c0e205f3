/*
 * Keyed collection of TrustedOwner objects, indexed by each owner's DisplayName.
 * ManufactureInstance builds it with a case-insensitive invariant comparer unless a subclass is
 * configured, resets it and attaches a fresh AomArray as ArrayView. NextKey hands out generated
 * names of the form "New Item (n)" that are not yet keys in the collection, with
 * NamingServiceCounter supplying n.
 */
namespace Bravitor.AM
{
	[ global::System.Serializable]
	[global::ValroTro.Aom.Serialization.Attributes.AomXmlClassAttribute(FullyQualifiedName="AM.TrustedOwnerDictionary")]
	public class TrustedOwnerDictionary : global::ValroTro.Aom.Generic.AomMap<string, TrustedOwner>
	{
		public static  System.Reflection.Assembly SubClassAssembly;
		public static  string SubClassName;

		/// <summary>
		/// SetKey names DisplayName as the key property; SetKeyProperty and GetKeyProperty below
		/// read and write that same property on each element.
		/// </summary>
		protected TrustedOwnerDictionary () : base()
		{
			SetKey ("DisplayName");
		}
		protected override void SetKeyProperty (global::ValroTro.Aom.AomObjectBase o, object value)
		{
			(o as TrustedOwner).DisplayName = (string) value;
		}
		protected override object GetKeyProperty (global::ValroTro.Aom.AomObjectBase o)
		{
			return (o as TrustedOwner).DisplayName;
		}
		/// <summary>
		/// New elements come from TrustedOwner.ManufactureInstance, so any subclass configured on
		/// TrustedOwner also applies to elements created by this map.
		/// </summary>
		protected override global::ValroTro.Aom.AomObjectBase ManufactureElementInstance()
		{
			global::ValroTro.Aom.AomObjectBase value;
			value = TrustedOwner.ManufactureInstance ();
			return value;
		}

    	public TrustedOwnerDictionary (System.Collections.Generic.IEqualityComparer<string> theComparer) : base( theComparer)
		{
			SetKey ("DisplayName");
		}
        public static TrustedOwnerDictionary ManufactureInstance ()
		{
			TrustedOwnerDictionary instance = null;
			if ( (SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0) ) 
			{
				// The subclass factory is invoked with a single false argument, unlike the
				// parameterless call TrustedOwner makes.
				instance = SubClassAssembly.GetType (SubClassName).InvokeMember ("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, new object[] {false}) as TrustedOwnerDictionary;
			}
			else                                                        
            { 
				// With InvariantCultureIgnoreCase, keys "Owner" and "OWNER" collide, so two owners
				// whose display names differ only in letter case cannot both be stored.
				instance = new TrustedOwnerDictionary (  System.StringComparer.InvariantCultureIgnoreCase);
            }
            if (instance == null)
			{
				throw new global::ValroTro.Aom.AomApplicationException ("ERROR: Failed to create an instance of class TrustedOwnerDictionary");
			}
			instance.Reset (); 
			// The array view is created and attached after Reset, on both the default path and the
			// subclass path.
			global::ValroTro.Aom.Generic.AomArray<TrustedOwner> aom_a = global::ValroTro.Aom.Generic.AomArray<TrustedOwner>.ManufactureInstance (true); 
			instance.ArrayView = aom_a;
			return instance;
		}

		public  static  string AomStaticSchemaClassName = "AM.TrustedOwnerDictionary";

		[global::System.ComponentModel.Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get{ return "AM.TrustedOwnerDictionary"; }
		}
		[global::System.ComponentModel.Category("Aom Schema Definition")]		
		public override global::ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get{ return AMSchema.Definition; }
		}
		
		
  
    /// <summary>
    /// Each map has its own counter; ResetNamingServiceCounter sets it to 1.
    /// </summary>
    protected  ulong NamingServiceCounter;
    public  static  string NamingServicePattern = "New Item (*)";

		#region AomMap data access methods
		protected override void ResetNamingServiceCounter()
	    {
			NamingServiceCounter = (ulong)1;
	    }                    


		/// <summary>
		/// Example with counter 1: the pattern becomes "New Item (1)", and if that key is free it
		/// is returned and the counter becomes 2. If the key is taken,
		/// AomMapNamingServiceString.Next derives another candidate from it and the pattern. The
		/// counter advances once per collision and once more on return.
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
		public override string ToString ()
		{
			return base.Xml;
		}
	}
}
