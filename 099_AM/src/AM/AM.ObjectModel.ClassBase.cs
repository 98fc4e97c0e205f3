using System;
using System.ComponentModel;
using System.Collections;
using NmsEventArgs = ValroTro.Aom.Events.PropertyArgs;
namespace AM{
	


	

	/// <summary>
	/// Represents a dictionary of device rules keyed by name.
	/// </summary>
   	[Serializable]
	[ValroTro.Aom.Serialization.Attributes.AomXmlClassAttribute(FullyQualifiedName = "AM.DeviceRuleDictionary")]
	public class DeviceRuleDictionary : ValroTro.Aom.Generic.AomMap<string, DeviceRule>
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
		/// Counter for the next default key; ResetNamingServiceCounter sets it to 1, and NextKey
		/// advances it after each name it hands out.
		/// </summary>
		protected ulong NamingServiceCounter;
		/// <summary>
		/// Hide reflection based class creation Initializes a new instance of the DeviceRuleDictionary
		/// </summary>
		protected DeviceRuleDictionary () : base() {SetKey ("Name");}
		/// <summary>
		/// Sets the key property id for the specified map element
		/// </summary>
		protected override void  SetKeyProperty (ValroTro.Aom.AomObjectBase o, object value) {(( DeviceRule)(o)).Name = (System.String) value;}
		/// <summary>
		/// Gets the key property value from the specified object 
		/// </summary>
		protected override  object  GetKeyProperty (ValroTro.Aom.AomObjectBase o) {return (( DeviceRule)(o)).Name;}
		/// <summary>
		/// Instantiates a new object from the Class Schema Definition. 
		/// </summary>
		/// <returns><see cref="DeviceRule"/>: ValroTro.Aom.AOMObjectBase containing a new instance of AM.DeviceRule</returns>
		protected override ValroTro.Aom.AomObjectBase ManufactureElementInstance() {return AM.DeviceRule.ManufactureInstance();}
		/// <summary>
		/// Initializes a new instance of the DeviceRuleDictionary
		/// </summary>
		public DeviceRuleDictionary (System.Collections.Generic.IEqualityComparer<string> theComparer) : base (theComparer) { SetKey ("Name");}

		#region Factory and Manufacture

		/// <summary>
		/// Instantiates a new instance of type DeviceRuleDictionary. This class cannot be directly instantiated outside the core. 
		/// </summary>
		public static AM.DeviceRuleDictionary    ManufactureInstance () {
			// Starts null so that the check further down covers both the reflection path and the
			// direct constructor.
			AM.DeviceRuleDictionary m = ( AM.DeviceRuleDictionary ) null;
			// The subclass path runs only when both statics are set and the name is not empty. The
			// target's ManufactureInstance is invoked with one argument, false. If GetType does
			// not find the name, the InvokeMember call throws before any null check is reached.
			if (SubClassAssembly != null	&& SubClassName != null	&&	SubClassName.Length > 0 ) {m = SubClassAssembly.GetType(SubClassName).InvokeMember("ManufactureInstance",	System.Reflection.BindingFlags.InvokeMethod, null, null, new object[] {false}) as AM.DeviceRuleDictionary;
					if (m==null) {/* As this is a static we can't actually write the standard message */}; 
			} else {
				
				//Using compiled constructor, this is much faster
				m = new AM.DeviceRuleDictionary(System.StringComparer.InvariantCultureIgnoreCase);
				
			}
			// Reached when the reflected factory returned something that is not a
			// DeviceRuleDictionary, because the "as" cast turns that into null.
			if (m==null) { throw  new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class DeviceRuleDictionary");} 
		
			// Reset runs on both creation paths, so every instance starts from the same state
			// before the array view is attached.
			m.Reset ();
			// Each map gets its own array view, created by the AomArray factory with the argument
			// true.
			ValroTro.Aom.Generic.AomArray<DeviceRule> a = ValroTro.Aom.Generic.AomArray<DeviceRule>.ManufactureInstance(true);
			m.ArrayView = a;
			return m;
		}
		#endregion

		#region Class Property
		/// <summary>
		/// Define the fully qualified class name used to locate the class schema definition [Auto Generated]
		/// </summary>
		[System.ComponentModel.Category("Aom Schema Definition")]
		public new static System.String AomStaticSchemaClassName = "AM.DeviceRuleDictionary";
		/// <summary>
		/// Set the naming service pattern used when inserting to the map
		/// </summary>
		 public static  System.String NamingServicePattern = "Device Rule (*)";
		/// <summary>
		/// Gets the static schema class name for this instance
		/// </summary>
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override System.String AomSchemaClassName {get {return "AM.DeviceRuleDictionary";}}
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
			// Example: with the counter at 3 the pattern "Device Rule (*)" gives "Device Rule
			// (3)".
			System.String key = NamingServicePattern;
			key = key.Replace ("*", NamingServiceCounter.ToString ());
			// Keys are compared case-insensitively under the factory's comparer, so "device rule
			// (3)" already in the map also counts as taken.
			while (m_collection.ContainsKey(key)) {
			key = ValroTro.Aom.AomMapNamingServiceString.Next (key , NamingServicePattern);
			// The counter moves forward for each taken name, so the next call does not test those
			// names again.
			NamingServiceCounter++;
			}
			// Advanced once more after a free name is found, so two calls in a row never return
			// the same key.
			NamingServiceCounter++;
			return key;
		}




		/// <summary>
		/// ToString returns the object's XML form, not a short label.
		/// </summary>
		public override string ToString() {return this.Xml;}
		
		



	} // End of DeviceRuleDictionary
	

   


}
