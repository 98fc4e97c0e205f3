using System.Collections.Generic;

using System;
using System.Xml;
using System.Runtime.InteropServices;


using ValroTro.Aom;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Schema;


namespace Bravitor.AM
{
    /// <summary>
    /// High level documentation from schema
    /// </summary>
	[Serializable]
	[AomXmlClassAttribute(FullyQualifiedName="AM.CustomRuleDictionary")]
    public class CustomRuleDictionary : AomMap<string, CustomRule>
    {

#region Static Members/Constants

        /// <summary>
        /// Schema class name declared within this schema
        /// </summary>
		public static string AomStaticSchemaClassName = "AM.CustomRuleDictionary";


        /// <summary>
        /// NamingServicePattern as declared within this aom map class definition
        /// </summary>
        public static string NamingServicePattern = "Custom Rule (*)";

        

        // *** Additional members to help efficient support of dynamic class constructors

        /// <summary>
        /// Optional assembly reference to a dynamically loaded root namespace implementation
        /// </summary>
        public static System.Reflection.Assembly SubClassAssembly;

        /// <summary>
        /// Optional class name of implmentation of this root namespace
        /// </summary>
        public static string SubClassName;

#endregion

        /// <summary>
        /// Counter used by the naming service to generate new keys
        /// </summary>
        protected ulong NamingServiceCounter;

#region Protected Constructors/Initialisation

        // Ensure this class cannot be created directly - use ManufactureInstance instead
        protected CustomRuleDictionary() 
        {
            // Elements are keyed by their Name property, which SetKeyProperty and GetKeyProperty
            // read and write.
            SetKey("Name");
        }

#endregion

#region Public Constructors/Initialisation

        /// <summary>
        /// Creates a map using the supplied key comparer
        /// </summary>
        public CustomRuleDictionary(IEqualityComparer<string> theComparer) : base(theComparer)
        {
            SetKey("Name");
        }

#endregion

#region Methods for Managing IAomMapKeyProvider~AomKey's

        
		
		// Set the key property for the provided element
        protected override void SetKeyProperty(AomObjectBase o, object value) 
        {
            ((CustomRule)o).Name = (string)value;
        }


        // Get the key property for the provided element
        protected override object GetKeyProperty(AomObjectBase o) 
        {
            // Every element must be a CustomRule; any other element type makes this cast throw.
            return ((CustomRule)o).Name;
        }



#endregion

#region General Map Structure Methods

        // Create a new element instance for this map
        protected override AomObjectBase ManufactureElementInstance()
        {
            return CustomRule.ManufactureInstance();
        }

		/// <summary>
		/// Factory level creation method for a CustomRuleDictionary
		/// </summary>
		public static CustomRuleDictionary ManufactureInstance()
        {
            CustomRuleDictionary parent = null;
            // Both the assembly and a non-empty class name are needed to use the subclass.
            // Otherwise the root class is built with a case-insensitive comparer, so "custom rule
            // (1)" and "Custom Rule (1)" are the same key, including for the ContainsKey check in
            // NextKey.
            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                // There is a sub class constructor to use

                Type aomMapChild = SubClassAssembly.GetType(SubClassName);
                // The subclass type must expose a static ManufactureInstance that accepts one bool
                // argument; false is passed here. Because of the "as" cast, a result that is not a
                // CustomRuleDictionary becomes null and is rejected below.
                parent = aomMapChild.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, new object[] { false } ) as CustomRuleDictionary;
            }
            else
            {
                // No sub class approach specified, use root level
                parent = new CustomRuleDictionary((IEqualityComparer<string>)StringComparer.InvariantCultureIgnoreCase);
            }

            if (parent == null)
            {
                throw new AomApplicationException("ERROR: Failed to create an instance of class CustomRuleDictionary");
            }

            // Reset runs before ArrayView is attached, so the list view is assigned to an already
            // reset map.
            parent.Reset();

            AomArray<CustomRule> arrayView = AomArray<CustomRule>.ManufactureInstance( /* use factory */ true);			
            parent.ArrayView = arrayView;
            				
            return parent;
        }
		
		[System.ComponentModel.CategoryAttribute("Aom Schema Definition")]
		public override string AomSchemaClassName
        {
            get { return "AM.CustomRuleDictionary"; }
        }

        [System.ComponentModel.CategoryAttribute("Aom Schema Definition")]
		public override Definition AomSchemaDefinition
        {
            get { return AMSchema.Definition; }
        }

		
#endregion

#region Support for naming service

		protected override void ResetNamingServiceCounter() 
        {
            // Starting at 1 makes generated names begin at "(1)" rather than "(0)".
            NamingServiceCounter = 1;
        }

		protected override string NextKey() 
        {
            // Determine next free name to expose to callers using naming service
            string key = NamingServicePattern;
            // With the counter at 1 the first candidate is "Custom Rule (1)". Each clash advances
            // the candidate and the counter together.
            key = key.Replace("*", NamingServiceCounter.ToString());
            while (m_collection.ContainsKey(key)) 
            {
                key = AomMapNamingServiceString.Next(key, NamingServicePattern);
                NamingServiceCounter++;
            }
            // Add one on the end as well to make sure there is no immediate clash
            NamingServiceCounter++;

            return key;            
        }

#endregion

#region ToString implementation

        public override string ToString()
        {
            // The text form of the map is its XML serialization, not a list of names.
            return Xml;
        }

        #endregion
    }
}
