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


namespace Seldavo.AM
{
	/// <summary>
	/// Dictionary of 
	/// <see cref="global::Seldavo.AM.TrustedOwner">Seldavo.AM.TrustedOwner</see>
	/// indexed by DisplayName
	/// </summary>
	[Serializable]
	[AomXmlClass(FullyQualifiedName="AM.TrustedOwnerDictionary")]
	public class TrustedOwnerDictionary : AomMap<string,TrustedOwner>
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
		/// Constructor for TrustedOwnerDictionary.
		/// </summary>
		protected TrustedOwnerDictionary() : base()
		{
			// Entries are keyed by DisplayName, so two owners with the same display name cannot
			// both be held.
			SetKey("DisplayName");
		}
	
		/// <summary>
		/// Sets the value of the key property for the specified Aom Object
		/// </summary>
		protected override void SetKeyProperty(AomObjectBase o, object value)
		{
			((TrustedOwner) o).DisplayName = (string) value;
		}
	
		/// <summary>
		/// Gets the value of the key property for the specified Aom Object
		/// </summary>
		protected override object GetKeyProperty(AomObjectBase o)
		{
			// An owner whose DisplayName was never set is keyed by the schema default for that
			// attribute.
			return ((TrustedOwner) o).DisplayName;
		}
	
		/// <summary>
		/// Creates a new element of the entry with default value.
		/// </summary>
		protected override AomObjectBase ManufactureElementInstance()
		{
			return TrustedOwner.ManufactureInstance();
		}
		/// <summary>
		/// Constructor for TrustedOwnerDictionary.
		/// </summary>
		public TrustedOwnerDictionary(System.Collections.Generic.IEqualityComparer<string> theComparer) : base(theComparer)
		{
			SetKey("DisplayName");
		}
		#endregion Protected/Internal Constructors

		#region Public Static Methods

		/// <summary>
		/// Creates a new instance of TrustedOwnerDictionary.
		/// </summary>
		public static TrustedOwnerDictionary ManufactureInstance()
		{
			TrustedOwnerDictionary instance = null;

			if ((SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0))
			{
				Type subType = SubClassAssembly.GetType(SubClassName);	
				// A subclass factory is called with a single false argument, unlike the element
				// factories, which take none.
				instance = subType.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, new object[]{false}) as TrustedOwnerDictionary;
			}
			else
				instance = new TrustedOwnerDictionary(System.StringComparer.InvariantCultureIgnoreCase);

			if(instance == null)
				throw new AomApplicationException("ERROR: Failed to create an instance of class TrustedOwnerDictionary");

			instance.Reset();

	        // Each new dictionary gets its own array view, set up after Reset.
	        AomArray<TrustedOwner> av = AomArray<TrustedOwner>.ManufactureInstance(true);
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
				return "AM.TrustedOwnerDictionary";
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
		    // For example, with the counter at 3 the first candidate key is "New Item (3)".
		    newName = newName.Replace("*", NamingServiceCounter.ToString());

			// Candidate names are advanced until one is free, with the counter stepped once per
			// collision, so the result is never an existing key.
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
		public static string AomStaticSchemaClassName = "AM.TrustedOwnerDictionary";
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
