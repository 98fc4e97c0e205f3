#pragma warning disable CS1591
namespace Brisafen.AM
{
/// <summary>
/// Group membership actions keyed by display name
/// </summary>
	[global::System.Serializable]
	[global::ValroTro.Aom.Serialization.Attributes.AomXmlClassAttribute( FullyQualifiedName="AM.URMGroupBehaviourDictionary")]
	public class URMGroupBehaviourDictionary : global::ValroTro.Aom.Generic.AomMap<string, URMGroupBehaviour>
	{

		// ====================================================================================================
		// Static Aom Definition
		// ====================================================================================================
		#region Static Aom Definition

		/// <summary>
		/// The .Net assembly that contains the class which 
		/// inherits from this class. If this property is not set then 
		/// this class will be manufactured.
		/// </summary>
		/// <remarks>
		/// Typically this class will be manufactured however you can inherit 
		/// from these classes and set this property so that it points at your 
		/// new .Net class. When the ManufactureInstance function is called the 
		/// new class will be manufactured rather than this class.
		/// </remarks>
		public static global::System.Reflection.Assembly SubClassAssembly;

		/// <summary>
		/// The name of the .Net class which derives from this class. 
		/// If this property is not set then this class will be manufactured.
		/// </summary>
		/// <remarks>
		/// Typically this class will be manufactured however you can inherit 
		/// from these classes and set this property so that it points at your 
		/// new .Net class. When the ManufactureInstance function is called the 
		/// new class will be manufactured rather than this class.
		/// </remarks>
  		public static string SubClassName;

		/// <summary>
		/// The name of this class as in the schema.
		/// </summary>
		public static string AomStaticSchemaClassName = "AM.URMGroupBehaviourDictionary";

		/// <summary>
		/// Instances built through this constructor use the base class's default key comparer.
		/// ManufactureInstance instead uses the constructor that takes a case-insensitive comparer.
		/// </summary>
		protected URMGroupBehaviourDictionary()
		{
			// Elements are keyed by their DisplayName property. SetKeyProperty and GetKeyProperty
			// below must read and write the same property.
			this.SetKey( "DisplayName");
 		}

		/// <summary>
		/// Writes a generated or assigned key back onto the element. This goes through the
		/// DisplayName setter, so it raises that element's change events.
		/// </summary>
		protected override void SetKeyProperty( global::ValroTro.Aom.AomObjectBase o, object value)
		{
			((URMGroupBehaviour)o).DisplayName = (string)value;
		}

		protected override object GetKeyProperty( global::ValroTro.Aom.AomObjectBase o)
		{
			return ((URMGroupBehaviour)o).DisplayName;
		}

		/// <summary>
		/// New elements come from URMGroupBehaviour.ManufactureInstance, so a subclass registered
		/// there is also used for elements created by the map.
		/// </summary>
		protected override global::ValroTro.Aom.AomObjectBase ManufactureElementInstance()
		{
			return URMGroupBehaviour.ManufactureInstance();
		}

		public URMGroupBehaviourDictionary( global::System.Collections.Generic.IEqualityComparer<string> theComparer) : base( theComparer)
		{
			this.SetKey( "DisplayName");
 		}

 		/// <summary>
 		/// On the subclass path, the subclass's static ManufactureInstance is invoked with one
 		/// argument, false, so it must accept that parameter.
 		/// </summary>
 		public static URMGroupBehaviourDictionary ManufactureInstance()
		{
			URMGroupBehaviourDictionary theInstance = null;
			if ((SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0))
			{
			    global::System.Type subclassType = SubClassAssembly.GetType( SubClassName);
			    theInstance = subclassType.InvokeMember( "ManufactureInstance", global::System.Reflection.BindingFlags.InvokeMethod, null, null, new object[]{false}) as URMGroupBehaviourDictionary;
			}
			else
			{
			    // Keys compare with InvariantCultureIgnoreCase, so "Admins" and "admins" are the
			    // same entry and cannot coexist.
			    theInstance = new URMGroupBehaviourDictionary( global::System.StringComparer.InvariantCultureIgnoreCase);
			}
			if (theInstance == null)
			{
			    throw new global::ValroTro.Aom.AomApplicationException( "ERROR: Failed to create an instance of class URMGroupBehaviourDictionary");
			}
			// Reset runs before ArrayView is attached, so the array view set next is not affected
			// by it.
			theInstance.Reset();
			global::ValroTro.Aom.Generic.AomArray<URMGroupBehaviour> arrayView
								= global::ValroTro.Aom.Generic.AomArray<URMGroupBehaviour>.ManufactureInstance( true);
			theInstance.ArrayView = arrayView;
			return theInstance;
		}

		/// <summary>
		/// The name of this class in the schema
		/// </summary>
  		[global::System.ComponentModel.Category( "Aom Schema Definition")]
		public override string AomSchemaClassName
		{
		    get
			{
				return "AM.URMGroupBehaviourDictionary";
			}
		}

		/// <summary>
		/// The .Net class's Aom schema definition
		/// </summary>
  		[global::System.ComponentModel.Category( "Aom Schema Definition")]
		public override global::ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
		    get
			{
				return global::Brisafen.AMSchema.Definition;
			}
		}
		#endregion


		/// <summary>
		/// The "*" placeholder is replaced by the naming counter to form new keys.
		/// </summary>
		static public string NamingServicePattern = "New Group Membership Action(*)";
		protected ulong NamingServiceCounter;

		protected override void ResetNamingServiceCounter()
		{
			// Numbering restarts at 1 after a reset.
			this.NamingServiceCounter = 1;
		} // ResetNamingServiceCounter

		/// <summary>
		/// Produces a key that is not yet in use. Example: with the counter at 1 and the map empty,
		/// it returns "New Group Membership Action(1)" and leaves the counter at 2. If the first
		/// candidate is already present, each collision advances the key through
		/// AomMapNamingServiceString.Next and bumps the counter as well.
		/// </summary>
		protected override string NextKey()
		{
			string key = URMGroupBehaviourDictionary.NamingServicePattern;
			key = key.Replace( "*", this.NamingServiceCounter.ToString());
			// ContainsKey uses the map's comparer, so a case-only variant of a candidate counts as
			// a collision.
			while ( this.m_collection.ContainsKey( key))
			{
				key = global::ValroTro.Aom.AomMapNamingServiceString.Next( key, URMGroupBehaviourDictionary.NamingServicePattern);
				this.NamingServiceCounter++;
			}
			// Advancing the counter after success means the next call starts past the key just
			// issued, even if that key is never added.
			this.NamingServiceCounter++;

			return key;
		} // NextKey

		// ====================================================================================================
		// Static Aom Object
		// ====================================================================================================
		public override string ToString()
		{
			return this.Xml;
		}
	}
}
#pragma warning restore CS1591
