using System;
using System.ComponentModel;
using NmsEventArgs = ValroTro.Aom.Events.PropertyArgs;
namespace AM{
	/// <summary>
	/// Represents a drive on the device.
	/// </summary>
   	[Serializable]
	[ValroTro.Aom.Serialization.Attributes.AomXmlClassAttribute(FullyQualifiedName = "AM.Drive")]
	public class Drive : RuleItem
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
		/// Hide reflection based class creation Initializes a new instance of the Drive
		/// </summary>
		protected Drive () : base() {}

		/// <summary>
		/// Instantiates a new instance of type Drive. This class cannot be directly instantiated outside the core. 
		/// </summary>
		public static AM.Drive    ManufactureInstance () {
			// Starts null so the check further down covers both creation paths.
			AM.Drive m = ( AM.Drive ) null;
			// The reflected ManufactureInstance is invoked with no arguments. If GetType does not
			// find the name, the call throws.
			if (SubClassAssembly != null	&& SubClassName != null	&&	SubClassName.Length > 0 ) {m = SubClassAssembly.GetType(SubClassName).InvokeMember("ManufactureInstance",	System.Reflection.BindingFlags.InvokeMethod, null, null, null) as AM.Drive;
					if (m==null) {/* As this is a static we can't actually write the standard message */}; 
			} else {
				
				//Using compiled constructor, this is much faster
				m = new AM.Drive();
				
			}
			// Reached when the reflected factory returned something that is not a Drive.
			if (m==null) { throw  new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class Drive");} 
		
			// Reset runs on both creation paths.
			m.Reset ();
			return m;
		}
		#region Class Property
		/// <summary>
		/// Define the fully qualified class name used to locate the class schema definition [Auto Generated]
		/// </summary>
		[System.ComponentModel.Category("Aom Schema Definition")]
		public new static System.String AomStaticSchemaClassName = "AM.Drive";
		/// <summary>
		/// Gets the static schema class name for this instance
		/// </summary>
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override System.String AomSchemaClassName {get {return "AM.Drive";}}
		#endregion

		/// <summary>
		/// Gets the Schema Definition accociated with this class
		/// </summary>
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition { get { return AM.AMSchema.Definition; } }




		/// <summary>
		/// ToString returns the object's XML form.
		/// </summary>
		public override string ToString() {return this.Xml;}
		
		



	} // End of Drive
	



}
