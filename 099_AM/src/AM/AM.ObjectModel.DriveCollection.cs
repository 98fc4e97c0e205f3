using System;
using System.ComponentModel;
using System.Collections;
using NmsEventArgs = ValroTro.Aom.Events.PropertyArgs;
namespace AM{
	

	/// <summary>
	/// Represents a collection of drives on the device.
	/// </summary>
   	[Serializable]
	[ValroTro.Aom.Serialization.Attributes.AomXmlClassAttribute(FullyQualifiedName = "AM.DriveCollection")]
	public class DriveCollection : ValroTro.Aom.Generic.AomMap<string, Drive>
	{
		/// <summary>
		/// Holds the reference to the assembly used to manufacture instances of objects of the specifed SubClassName
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly = null;
		/// <summary>
		/// Replaces the class factory decision hints for instantiating objects
		/// of the defined schema class. The specified value will be cascaded to
		/// all children instantiated with this class.
		/// <para>
		/// This property is only honoured if the SubClassIdentifierAttribute is set to ANY value
		/// </para>
		/// <para>
		/// This property is primarilly intended for development debug/test purposes only. It is important to understand that
		/// the individual schema element referencing instantiation hints take precedence over this static setting. 
		/// </para>
		/// <para>
		/// Warning: There is NO subclass validation built into the framework, it is entirely up to the calling application to ensure correctness
		/// </para>
		/// </summary>
		public static System.String SubClassName = null;
		/// <summary>
		/// Counter for default Path keys; it starts at 1 after a reset.
		/// </summary>
		protected ulong NamingServiceCounter;
		/// <summary>
		/// Hide reflection based class creation Initializes a new instance of the DriveCollection
		/// </summary>
		protected DriveCollection () : base() {SetKey ("Path");}
		/// <summary>
		/// Sets the key property id for the specified map element
		/// </summary>
		protected override void  SetKeyProperty (ValroTro.Aom.AomObjectBase o, object value) {(( Drive)(o)).Path = (System.String) value;}
		/// <summary>
		/// Gets the key property value from the specified object 
		/// </summary>
		protected override  object  GetKeyProperty (ValroTro.Aom.AomObjectBase o) {return (( Drive)(o)).Path;}
		/// <summary>
		/// Instantiates a new object from the Class Schema Definition. 
		/// </summary>
		/// <returns><see cref="Drive"/>: ValroTro.Aom.AOMObjectBase containing a new instance of AM.Drive</returns>
		protected override ValroTro.Aom.AomObjectBase ManufactureElementInstance() {return AM.Drive.ManufactureInstance();}
		/// <summary>
		/// Initializes a new instance of the DriveCollection
		/// </summary>
		public DriveCollection (System.Collections.Generic.IEqualityComparer<string> theComparer) : base (theComparer) { SetKey ("Path");}

		#region Factory and Manufacture

		/// <summary>
		/// Instantiates a new instance of type DriveCollection. This class cannot be directly instantiated outside the core. 
		/// </summary>
		public static AM.DriveCollection    ManufactureInstance () {
			// Starts null so the check further down covers both creation paths.
			AM.DriveCollection m = ( AM.DriveCollection ) null;
			// The subclass factory is invoked with the single argument false. If GetType does not
			// find the name, the call throws.
			if (SubClassAssembly != null	&& SubClassName != null	&&	SubClassName.Length > 0 ) {m = SubClassAssembly.GetType(SubClassName).InvokeMember("ManufactureInstance",	System.Reflection.BindingFlags.InvokeMethod, null, null, new object[] {false}) as AM.DriveCollection;
					if (m==null) {/* As this is a static we can't actually write the standard message */}; 
			} else {
				
				//Using compiled constructor, this is much faster
				m = new AM.DriveCollection(System.StringComparer.InvariantCultureIgnoreCase);
				
			}
			// Reached when the reflected factory returned an object of the wrong type.
			if (m==null) { throw  new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class DriveCollection");} 
		
			// Reset runs before the array view is attached, on both creation paths.
			m.Reset ();
			// Each collection gets its own array view.
			ValroTro.Aom.Generic.AomArray<Drive> a = ValroTro.Aom.Generic.AomArray<Drive>.ManufactureInstance(true);
			m.ArrayView = a;
			return m;
		}
		#endregion

		#region Class Property
		/// <summary>
		/// Define the fully qualified class name used to locate the class schema definition [Auto Generated]
		/// </summary>
		[System.ComponentModel.Category("Aom Schema Definition")]
		public new static System.String AomStaticSchemaClassName = "AM.DriveCollection";
		/// <summary>
		/// Set the naming service pattern used when inserting to the map
		/// </summary>
		 public static  System.String NamingServicePattern = "New Item (*)";
		/// <summary>
		/// Gets the static schema class name for this instance
		/// </summary>
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override System.String AomSchemaClassName {get {return "AM.DriveCollection";}}
		#endregion

		/// <summary>
		/// Gets the Schema Definition accociated with this class
		/// </summary>
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition { get { return AM.AMSchema.Definition; } }
		/// <summary>
		/// Resets the naming service Counter for closed maps
		/// </summary>
		protected override void ResetNamingServiceCounter() { NamingServiceCounter = 1; }
		/// <summary>
		/// Generated the next name counter value default implementation for closed maps, you should override as appropriate for your map
		/// </summary>
		protected override System.String NextKey( ) { 
			// Default names become a Drive's Path key. Example: with the counter at 2 this gives
			// "New Item (2)".
			System.String key = NamingServicePattern;
			key = key.Replace ("*", NamingServiceCounter.ToString ());
			// Comparison is case-insensitive, so names already taken in any casing are skipped.
			while (m_collection.ContainsKey(key)) {
			key = ValroTro.Aom.AomMapNamingServiceString.Next (key , NamingServicePattern);
			// The counter moves forward for each taken name.
			NamingServiceCounter++;
			}
			// Advanced once more after a free name is found, so consecutive calls return different
			// keys.
			NamingServiceCounter++;
			return key;
		}




		/// <summary>
		/// ToString returns the object's XML form.
		/// </summary>
		public override string ToString() {return this.Xml;}
		
		



	} // End of DriveCollection
	

   


}
