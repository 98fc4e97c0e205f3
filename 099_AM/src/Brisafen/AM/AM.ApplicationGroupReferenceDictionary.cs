using FlexCore = ValroTro.Aom.Generic;
using System.ComponentModel;
using System.Collections;
using System.Xml;
using System.Reflection;

namespace Brisafen.AM
{
    /// <summary>
    /// Implements the specific Them functionality for 
    /// /AM/ApplicationGroupReferenceDictionary class
    /// </summary>
    [System.Serializable]
    [ValroTro.Aom.Serialization.Attributes.AomXmlClass(
		FullyQualifiedName = "AM.ApplicationGroupReferenceDictionary")]
    public class ApplicationGroupReferenceDictionary : 
		ValroTro.Aom.Generic.AomMap<string, ApplicationGroupReference>
	{
		/// <summary>
		/// Reserved: SubClassing support
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly;
		/// <summary>
		/// Reserved: SubClassing support
		/// </summary>
		public static string SubClassName;

        #region Public Interface
        /// <summary>
        /// A reference to the schema definition that contains the AomStaticSchemaClassName
        /// </summary>
        [CategoryAttribute("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
        { 
            get
            { 
                return AMSchema.Definition; 
            }
        }
        
        /// <summary>
        /// The schema class definition name for this instance being manufactured
        /// </summary>
        [CategoryAttribute("Aom Schema Definition")]
        public override string AomSchemaClassName
        { 
            get
            { 
                return "AM.ApplicationGroupReferenceDictionary"; 
            } // get
        }	// AomSchemaClassName
        
        #endregion
		
        #region Public Static Members
        /// <summary>
        /// The static schema class name
        /// </summary>
        public static string AomStaticSchemaClassName = "AM.ApplicationGroupReferenceDictionary";

        /// <summary>
        /// The pattern to be used for reservation key generation
        /// </summary>
        public static string NamingServicePattern = "New Item (*)";

        /// <summary>
        /// The default constructor (Protected, so only special friends!)
        /// </summary>
        protected ApplicationGroupReferenceDictionary()
        {
            // Entries are keyed by their Group property; SetKeyProperty and GetKeyProperty read
            // and write that same property.
            SetKey("Group");
        }	// ctor

        /// <summary>
        /// Supports setting the key value
        /// </summary>
        /// <param name="o">The object to set the property on</param>
        /// <param name="value">The value of the key</param>
        protected override void SetKeyProperty(ValroTro.Aom.AomObjectBase o, object value)
        {
            ((ApplicationGroupReference)o).Group = (string)value;
        }

        /// <summary>
        /// Supports getting the key value
        /// </summary>
        /// <param name="o">The object to use for obtaining the key</param>
        /// <returns>The key value</returns>
        protected override object GetKeyProperty(ValroTro.Aom.AomObjectBase o)
        {
            // Every element is cast to ApplicationGroupReference, so the map must hold only that
            // type.
            return ((ApplicationGroupReference)o).Group;
        }

        /// <summary>
        /// Manufactures a new element instance
        /// </summary>
        protected override ValroTro.Aom.AomObjectBase 
			ManufactureElementInstance()
        {
            // New elements come from the element type's own factory rather than a constructor.
            return ApplicationGroupReference.ManufactureInstance();
        }

        /// <summary>
        /// A constructor that accepts a custom comparer
        /// </summary>
        public ApplicationGroupReferenceDictionary(
			System.Collections.Generic.IEqualityComparer<string> theComparer) : 
			base(theComparer)
        {
            // The key property is set in both constructors so it holds whichever constructor is
            // used.
            SetKey("Group");
        }	// ctor

        /// <summary>
        /// Break the singleton OM rule so we can have multiple copies
        /// </summary>
        /// <returns>A reference to a new ApplicationGroupReferenceDictionary instance</returns>
        public new static ApplicationGroupReferenceDictionary ManufactureInstance()
        {
			ApplicationGroupReferenceDictionary newMap = null;
			if(SubClassAssembly != null 
				&& SubClassName != null 
				&& SubClassName.Length > 0)
			{
				// The subclass is built through its own static ManufactureInstance, called with a
				// single false argument; a result that is not an
				// ApplicationGroupReferenceDictionary comes back as null from the "as" cast and
				// hits the throw below.
				System.Type t = SubClassAssembly.GetType(
					SubClassName);
				//Attempt to CreateInstance of the type name we were given!
				newMap = t.InvokeMember("ManufactureInstance", 
					System.Reflection.BindingFlags.InvokeMethod, 
					null, null, 
					new object[]{false}) as ApplicationGroupReferenceDictionary;
			}
			else
			{
				// Without a subclass, keys compare with InvariantCultureIgnoreCase, so "Office"
				// and "office" name the same group.
				newMap = new ApplicationGroupReferenceDictionary(
					System.StringComparer.InvariantCultureIgnoreCase);
			}

			//And a fallback in case: shouldn't happen though.
			if (newMap == null) 
			{ // Handle the failure to create classes we are interested in
				// Any creation path that yields null ends here rather than returning an unusable
				// map.
				throw new ValroTro.Aom.AomApplicationException(
					"ERROR: Failed to create an instance of class "
					+ "ApplicationGroupReferenceDictionary");
			}

            // Set up the newly manufactured instance
            newMap.Reset(); // Set the state model so Save and Set methods will work

			// Manufacture the AomArray that will be used as our view
            FlexCore.AomArray<ApplicationGroupReference> newArray = 
						FlexCore.AomArray<ApplicationGroupReference>.ManufactureInstance(true);
            // The map's contents are also exposed through this array view, so it is attached
            // before the instance is returned.
            newMap.ArrayView = newArray;

            return newMap;
        }	// ManufactureInstance

        /// <summary>
        /// Resets the OM naming service counter
        /// </summary>
        protected override void ResetNamingServiceCounter()
        {
            // Generated names start from 1, not 0.
            NamingServiceCounter = 1;
        }

        /// <summary>
        /// Uses the naming service capabilities to generate a string key
        /// </summary>
        /// <returns>A string unique within this instance of Map</returns>
        protected override string NextKey()
        {
            string namingKey = NamingServicePattern;
            // The counter replaces the "*" in the pattern, so a counter of 1 gives "New Item (1)".
            namingKey = namingKey.Replace("*", NamingServiceCounter.ToString());

            // The key is only tested against keys already in the map, so each step tries the next
            // candidate from the pattern until one is free; with "New Item (1)" and "New Item (2)"
            // taken and the counter at 1, the result is "New Item (3)".
            while (m_collection.ContainsKey(namingKey))
            {
                namingKey = ValroTro.Aom.AomMapNamingServiceString.Next(namingKey, NamingServicePattern);
                NamingServiceCounter++;
            }
            
            // The counter moves past the key handed out, so the next call starts one higher and
            // does not test a name it has just produced.
            NamingServiceCounter++;
            return namingKey;
        }

        /// <summary>
        /// Boilerplate code to implement this method to return the XML
        /// </summary>
        /// <returns> The XML document as a string </returns>
        public override string ToString()
        {
            // The string form of the map is its XML, not a type name.
            return this.Xml;
        }
		#endregion
		
		#region Instance members
		/// <summary>
		/// Incrementing counter used for naming service generation
		/// </summary>
		protected ulong NamingServiceCounter;
		#endregion
    }	// ApplicationGroupReferenceDictionary
}
