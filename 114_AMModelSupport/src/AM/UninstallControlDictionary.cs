using System;
using System.ComponentModel;
using ValroTro.Aom;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Events;
using System.Xml.XPath;


namespace AM
{
	/// <summary>
	/// Dictionary of 
	/// <see cref="global::AM.UninstallControl">AM.UninstallControl</see>
	/// indexed by Path
	/// </summary>
	[Serializable]
	[AomXmlClass(FullyQualifiedName="AM.UninstallControlDictionary")]
	public class UninstallControlDictionary : AomMap<string,UninstallControl>
	{	   
		#region Sub Class Support

		/// <summary>
		/// The assembly holding an optional sub class to manufacture instead.
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly;

		/// <summary>
		/// The name of an optional sub class to manufacture instead.
		/// </summary>
		public static string SubClassName;
		#endregion Sub Class Support

		/// <summary>
		/// The counter used by the naming service.
		/// </summary>
		protected ulong NamingServiceCounter;

		#region Protected/Internal Constructors

	  	/// <summary>
		/// Constructor for UninstallControlDictionary.
		/// </summary>
		protected UninstallControlDictionary() : base()
		{
			// Entries are keyed by Path, so two controls with the same path cannot both be held.
			SetKey("Path");
		}
	
		/// <summary>
		/// Sets the value of the key property for the specified Aom Object
		/// </summary>
		protected override void SetKeyProperty(AomObjectBase o, object value)
		{
			((UninstallControl) o).Path = (string) value;
		}
	
		/// <summary>
		/// Gets the value of the key property for the specified Aom Object
		/// </summary>
		protected override object GetKeyProperty(AomObjectBase o)
		{
			// The key comes from Path, which is declared outside this class.
			return ((UninstallControl) o).Path;
		}
	
		/// <summary>
		/// Creates a new element of the entry with default value.
		/// </summary>
		protected override AomObjectBase ManufactureElementInstance()
		{
			return UninstallControl.ManufactureInstance();
		}
		/// <summary>
		/// Constructor for UninstallControlDictionary.
		/// </summary>
		public UninstallControlDictionary(System.Collections.Generic.IEqualityComparer<string> theComparer) : base(theComparer)
		{
			SetKey("Path");
		}
		#endregion Protected/Internal Constructors

		#region Public Static Methods

		/// <summary>
		/// Creates a new instance of UninstallControlDictionary.
		/// </summary>
		public static UninstallControlDictionary ManufactureInstance()
		{
			UninstallControlDictionary instance = null;

			if ((SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0))
			{
				Type subType = SubClassAssembly.GetType(SubClassName);	
				// A subclass factory is called with a single false argument.
				instance = subType.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, new object[]{false}) as UninstallControlDictionary;
			}
			else
				instance = new UninstallControlDictionary(System.StringComparer.InvariantCultureIgnoreCase);

			if(instance == null)
				throw new AomApplicationException("ERROR: Failed to create an instance of class UninstallControlDictionary");

			instance.Reset();

	        // Each new dictionary gets its own array view, set up after Reset.
	        AomArray<UninstallControl> av = AomArray<UninstallControl>.ManufactureInstance(true);
	        instance.ArrayView = av;


			return instance;
		}
		#endregion Public Static Methods

		#region Public Properties

		///<summary>
		/// The AOM schema class name.
		/// </summary>
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{ 
			get 
			{
				return "AM.UninstallControlDictionary";
			} 
		}

		///<summary>
		/// The AOM schema definition the class belongs to.
		/// </summary>
		[Category("Aom Schema Definition")]
		public override Definition AomSchemaDefinition
		{
			get 
			{ 
				return AMSchema.Definition;
			}
		}
	#endregion Public Properties

		#region Protected Methods		

		/// <summary>
		/// Resets the naming service counter.
		/// </summary>
		protected override void ResetNamingServiceCounter()
		{
			// Numbering starts again at 1 after a reset.
			NamingServiceCounter = 1;
	    }

		/// <summary>
		/// Returns the next key in the naming service sequence.
		/// </summary>
		/// <returns></returns>
		protected override string NextKey()
		{
		    // Get 'Format'
            string newName = NamingServicePattern;
		    // For example, with the counter at 2 the first candidate key is "New Item (2)".
		    newName = newName.Replace("*", NamingServiceCounter.ToString());

			// Candidate names are advanced past existing keys, with the counter stepped once per
			// collision, so the result is always unused.
			while(m_collection.ContainsKey(newName))
			{
                newName = AomMapNamingServiceString.Next(newName, NamingServicePattern);
			    NamingServiceCounter++;
			}

			// Increment ready for next name
			NamingServiceCounter++;

            // Return the value
			return newName;
		}
		#endregion Protected Methods

		#region Public Methods	    

		/// <summary>
		/// Return an XML representation of the object.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return Xml;
		}
		#endregion Public Methods

		#region Static Schema Class Name

		/// <summary>
		/// Gets the static AOM schema class name.
		/// </summary>
		/// <value>The static AOM schema class name.</value>
		public static string AomStaticSchemaClassName = "AM.UninstallControlDictionary";
		#endregion

		#region Naming Service
		/// <summary>
        /// The format of the naming service pattern.
        /// </summary>
        /// <value>The naming service pattern.</value>
        public static string NamingServicePattern = "New Item (*)";
		#endregion
	}
}
