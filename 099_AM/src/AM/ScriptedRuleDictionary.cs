namespace AM
{
	/// <summary>
	/// Schema map class 'AM.ScriptedRuleDictionary': scripted rules keyed by name.
	/// </summary>
	[ValroTro.Aom.Serialization.Attributes.AomXmlClass(FullyQualifiedName="AM.ScriptedRuleDictionary")]
	[System.Serializable()]
	public class ScriptedRuleDictionary : ValroTro.Aom.Generic.AomMap<string, AM.ScriptedRule>
	{
		/// <summary>AomStaticSchemaClassName for this class</summary>
		public static string AomStaticSchemaClassName = "AM.ScriptedRuleDictionary";
		/// <summary>NamingServicePattern for this class</summary>
		public static string NamingServicePattern = "Scripted Rule (*)";

		/// <summary>NamingServiceCounter for this class</summary>
		protected ulong NamingServiceCounter;

		/// <summary>
		/// The assembly of the class which subclasses this class, if any.
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly = null;
		/// <summary>
		/// The type name of the class which subclasses this class, if any.
		/// </summary>
		public static string SubClassName = null;

		/// <summary>
		/// The constructor is protected because references to this class should ALWAYS be manufactured
		/// using its ManufactureInstance() static method. 
		/// </summary>
		protected ScriptedRuleDictionary() { this.SetKey( "Name" ); }
		/// <summary>
		/// Sets the 'key' property on the given object, for which this schema instance is the key of 
		/// </summary>
		/// 
		/// <param name="o">The object to setKeyProperty on</param>
		/// <param name="value">The key value to set</param>
		protected override void SetKeyProperty( ValroTro.Aom.AomObjectBase o, object value )
		{
			( (AM.ScriptedRule)o ).Name = (System.String)value;
		}

		/// <summary>
		/// Gets the 'key' property on the given object, for which this schema instance is the key of 
		/// </summary>
		/// 
		/// <param name="o">The object to getKeyProperty on</param>
		/// <returns> 
		/// @return The value of the key property
		/// </returns> 
		protected override object GetKeyProperty( ValroTro.Aom.AomObjectBase o )
		{
			return ( (AM.ScriptedRule)o ).Name;
		}

		/// <summary>
		/// Internally manufactures an instance of the map element which is required to return elements requested
		/// by the framework.
		/// </summary>
		/// 
		/// <returns> 
		/// @return An instance of the map element
		/// </returns> 
		protected override ValroTro.Aom.AomObjectBase ManufactureElementInstance()
		{
			// Elements created by the framework go through the same factory, honouring any
			// registered ScriptedRule subclass.
			return AM.ScriptedRule.ManufactureInstance();
		}
		#region Manufacture Instance
		/// <summary>
		/// Constructor used to construct a schema instance with a specified key comparer
		/// </summary>
		/// 
		/// <param name="theComparer">The key comparer to use</param>
		public ScriptedRuleDictionary( System.Collections.Generic.IEqualityComparer<string> theComparer ) : base( theComparer ) { this.SetKey( "Name" ); }

		/// <summary> 
		///	<para>
		///	This method handles the creation of object instances.
		///	It is the only way acceptable to create object instances for objects that implement
		///	AOM Object classes and it is how this supports polymorphism even with a non-polymorphic
		///	constructor.
		///	</para>
		///	<para>
		///	If a subclass has been registered, its ManufactureInstance() method is invoked instead.
		///	Otherwise the map uses case-insensitive keys.
		///	</para>
		///	</summary> 
		///	<returns> 
		///	@return A new, reset instance of this class or of its registered subclass.
		///	</returns> 
		///	<exception cref="ValroTro.Aom.AomApplicationException"> 
		///	Thrown if the instance could not be created. 
		///	</exception>
		public static AM.ScriptedRuleDictionary ManufactureInstance()
		{
			AM.ScriptedRuleDictionary theObject = null;

			// Is this class attributed to IsSubclassed == true
			if( AM.ScriptedRuleDictionary.SubClassAssembly != null && AM.ScriptedRuleDictionary.SubClassName != null && AM.ScriptedRuleDictionary.SubClassName.Length > 0 )
			{
				System.Type type = AM.ScriptedRuleDictionary.SubClassAssembly.GetType( AM.ScriptedRuleDictionary.SubClassName );
				// The subclass factory is invoked with a single false argument, unlike
				// ScriptedRule's parameterless call; a subclass without a matching one-argument
				// static method makes InvokeMember throw.
				theObject = type.InvokeMember( "ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, new object[] {false} ) as AM.ScriptedRuleDictionary;
			}
			else
			{
				// Keys compare with invariant culture ignoring case, so "Rule A" and "rule a"
				// collide.
				theObject = new AM.ScriptedRuleDictionary( System.StringComparer.InvariantCultureIgnoreCase );
			}

			if( theObject == null ) throw new ValroTro.Aom.AomApplicationException( "ERROR: Failed to create an instance of class ScriptedRuleDictionary" );
			// Reset runs before ArrayView is attached, so the array is not cleared by it.
			theObject.Reset();
			// A fresh ordered array view is attached to every instance, subclass instances
			// included.
			ValroTro.Aom.Generic.AomArray<AM.ScriptedRule> localArray = ValroTro.Aom.Generic.AomArray<AM.ScriptedRule>.ManufactureInstance( true ); 
			theObject.ArrayView = localArray; 

			return theObject;
		}
		#endregion
		#region Schema defined properties
		/// <summary>AomSchemaClassName for this class</summary>
		[System.ComponentModel.Category( "Aom Schema Definition" )]
		public override string AomSchemaClassName 
		{
			get { return "AM.ScriptedRuleDictionary"; }
		}

		/// <summary>AomSchemaDefinition for this class</summary>
		[System.ComponentModel.Category( "Aom Schema Definition" )]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition 
		{
			get { return AM.AMSchema.Definition; }
		}
		#endregion
		#region Naming Service
		/// <summary>
		/// Internal method used by the framework to reset the naming service counter
		/// </summary>
		protected override void ResetNamingServiceCounter()
		{
			// Counting restarts at 1, so the first generated key is "Scripted Rule (1)".
			this.NamingServiceCounter = 1;
		}

		/// <summary>
		/// Returns the next key for use in the naming service auto-key.
		/// </summary>
		protected override string NextKey()
		{
			string next = AM.ScriptedRuleDictionary.NamingServicePattern;
			// With the counter at 3 the candidate is "Scripted Rule (3)".
			next = next.Replace( "*", this.NamingServiceCounter.ToString() );
			// Taken keys are skipped, advancing the counter each time, so after the loop the
			// counter no longer matches a taken name.
			while( m_collection.ContainsKey( next ) )
			{
				next = ValroTro.Aom.AomMapNamingServiceString.Next( next, AM.ScriptedRuleDictionary.NamingServicePattern );
				this.NamingServiceCounter++;
			}

			// The counter always advances past the returned key, so consecutive calls do not
			// propose the same name.
			this.NamingServiceCounter++;
			return next;
		}
		#endregion
		#region Object Members
		/// <summary>
		/// Returns the XML representation of this object.
		/// </summary>
		/// 
		/// <returns> 
		/// @return The XML of this object
		/// </returns> 
		public override string ToString()
		{
			return base.Xml;
		}
		#endregion
	}
}
