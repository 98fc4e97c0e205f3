using System;
using System.Reflection;
using System.Xml;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;

using ValroTro.Aom.Generic;
using ValroTro.Aom.Events;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Xml;
using ValroTro.Aom;

namespace Teltero.AM
{
	#region AOM Generated C# Code for Class ScriptedRuleDictionary


	/// <summary>
	/// Map of ScriptedRule keyed by its Name property. The default factory compares keys with
	/// InvariantCultureIgnoreCase, so "Rule A" and "rule a" collide.
	/// </summary>
	[System.Serializable]
	[AomXmlClass(FullyQualifiedName = "AM.ScriptedRuleDictionary")]
	public  class ScriptedRuleDictionary : AomMap<System.String, Teltero.AM.ScriptedRule>
	{
		/// <summary>
		/// The number used for the next generated name. ResetNamingServiceCounter sets it to 1.
		/// </summary>
		protected ulong NamingServiceCounter;
		/// <summary>
		/// Allows the schema to use a derived class rather than the class as declared
		/// in schema. AN IMPORTANT POINT is that the class has to be a AomObjectBase
		/// derived class but not necessarily a ScriptedRuleDictionary class or derived class from ScriptedRuleDictionary. 
		/// i.e. this class and the ScriptedRuleDictionary class are independent of each other, the only 
		/// constraint is that they must both be derived from the AomObjectBase class.
		/// </summary>
		public  static System.Reflection.Assembly SubClassAssembly;
		public  static System.String SubClassName;
		public  static string AomStaticSchemaClassName = "AM.ScriptedRuleDictionary";
        /// <summary>
        /// The "*" in the pattern is replaced by the counter, so a counter of 3 gives "Scripted
        /// Rule (3)".
        /// </summary>
        public static string NamingServicePattern = "Scripted Rule (*)";

		
		protected   ScriptedRuleDictionary() : base()
		{
			// Ties the map key to the Name property, which is read and written through
			// GetKeyProperty and SetKeyProperty.
			SetKey("Name");
		}

		/// <summary>
		/// The cast throws InvalidCastException for anything that is not a ScriptedRule.
		/// </summary>
		protected override void SetKeyProperty(AomObjectBase o, object value)
		{
			((ScriptedRule) o).Name = (string) value;
		}

		protected override object GetKeyProperty(AomObjectBase o)
		{
			return ((ScriptedRule) o).Name;
		}

		#region Overridden Functions
        protected override AomObjectBase ManufactureElementInstance()
	    {
			return(ScriptedRule.ManufactureInstance());
	    }
	    #endregion
		public   ScriptedRuleDictionary(IEqualityComparer<string> theComparer) : base(theComparer)
		{
			SetKey("Name");
		}

        /// <summary>
        /// Returns a handle to a newly created instance of the managed
        /// class as defined in the schema. The class will be created as a sub class
        /// if SetSubClass has been used to specify a sub class.
        /// </summary>
        /// <returns></returns>
		public static ScriptedRuleDictionary ManufactureInstance()
		{
			ScriptedRuleDictionary theInstance = null;

			if ( (ScriptedRuleDictionary.SubClassAssembly != null) && (ScriptedRuleDictionary.SubClassName != null) && (ScriptedRuleDictionary.SubClassName.Length > 0) )
			{
				System.Type subClassType = ScriptedRuleDictionary.SubClassAssembly.GetType(ScriptedRuleDictionary.SubClassName);
				// The subclass factory is passed one argument, false, so it must accept a single
				// bool.
				theInstance = subClassType.InvokeMember("ManufactureInstance",
					BindingFlags.InvokeMethod,
					null,
					null,
					new object [] { false }) as ScriptedRuleDictionary;
			}
			else
			{
				// Case-insensitive, culture-invariant keys.
				theInstance = new ScriptedRuleDictionary(StringComparer.InvariantCultureIgnoreCase);
			}

			if (theInstance == null)
			{
				// This is a final check just in case indefinite wisdom has caused us some weird error
				// such that none of the above conditions have been met. 
				throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class ScriptedRuleDictionary");
			}

			// Reset the status of the object, it will be set by the constructor
			theInstance.Reset();

			// ArrayView is created as a view array, so it fetches entries from the map before
			// sorting or similar operations.
			AomArray<ScriptedRule>  theArrayViewObject = AomArray<ScriptedRule>.ManufactureInstance(true);
			theInstance.ArrayView = theArrayViewObject;

			return theInstance;
		}

		#region Overridden Properties
        [Category("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            get
            {
                return "AM.ScriptedRuleDictionary";
            }
        }

#region Reference Accessors
        [Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
        {
            get
            {
                return (AMSchema.Definition);
            }
        }
#endregion Reference Accessors

		#endregion

		#region Naming service
		protected override void ResetNamingServiceCounter() 
		{
			NamingServiceCounter = 1;
		}

		/// <summary>
		/// Returns the first free generated key. The counter grows once per taken candidate and
		/// once more afterwards. For example, with the counter at 1 and "Scripted Rule (1)" free,
		/// the result is that key and the counter becomes 2.
		/// </summary>
		protected override String NextKey() 
		{
            string key = NamingServicePattern;
            key = key.Replace("*", NamingServiceCounter.ToString());
        
            // The lookup uses the map's comparer, so a case variant of a generated name also
            // counts as taken.
            while (m_collection.ContainsKey(key)) 
            {
                key = AomMapNamingServiceString.Next(key, NamingServicePattern);
                NamingServiceCounter++;
            }
            NamingServiceCounter++;

        	return(key);
		}
		#endregion
		#region Overrides
        public override string ToString()
		{
			return(Xml);
		}

#endregion Overrides

	}


    #endregion
}
