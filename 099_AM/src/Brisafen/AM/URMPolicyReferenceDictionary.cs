using System;
using System.Collections;
using System.Collections.Generic;
using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Generic;
using System.Reflection;
using System.Linq;

namespace Brisafen.AM
{
    /// <summary>The AM.URMPolicyReferenceDictionary Class provides programmatic access to the AM.URMPolicyReferenceDictionary schema class.
    /// </summary>
    [Serializable]
    [ValroTro.Aom.Serialization.Attributes.AomXmlClassAttribute(FullyQualifiedName = "AM.URMPolicyReferenceDictionary")]
    public partial class URMPolicyReferenceDictionary : AomMap<string, URMPolicyReference> 
    {

        #region Aom Static Schema Name
        /// <summary> This is the global static schema name for the AM.URMPolicyReferenceDictionary class; the string value is 'AM.URMPolicyReferenceDictionary'.
        /// </summary>
        public static string AomStaticSchemaClassName = "AM.URMPolicyReferenceDictionary";
        #endregion

        #region Naming Service Pattern
        /// <summary>The NamingServicePattern is used by the NextKey() method to return a unique name on the next call.
        /// </summary>
		public static string NamingServicePattern = "New Item (*)";
		#endregion

		#region Naming Service Counter
        /// <summary>The NamingServiceCounter is used by the NextKey() method to return a unique name on the next call.
        /// </summary>
        protected ulong NamingServiceCounter = 0;
        #endregion

        #region Alternative Implementation

        /// <summary>The Assembly object in which the class specified by the attribute called SubClassName can be found; otherwise a null value. 
        /// </summary>
		static public System.Reflection.Assembly SubClassAssembly;

        /// <summary>The full name of the sub-class including its namespace, such as "MyApp.MySubClass".
        /// </summary>
		static public string SubClassName;

        #endregion

        #region Init()
        /// <summary>This method is called from the constructors to ensure to initialize the AomMap with some default settings.
        /// </summary>
        protected URMPolicyReferenceDictionary()	
        {
		  // Reference entries are keyed on the Policy name, so one map holds at most one reference
		  // per policy, compared without case.
		  SetKey ("Policy");
		  #region Custom Constructor 
		  
		  #endregion // Custom Constructor 
	    }
        #endregion


        // This method is called prior to the AomMap SetValue operation to set the key property on the object before it is added to the map.
        protected override void SetKeyProperty(AomObjectBase o, object value)
		{
			((URMPolicyReference) o).Policy = (string) value;
			}
        
        // GetKeyProperty is the operational counterpart of SetKeyProperty. It is called prior to an operation where the object has been already added to the map, 
        // such as Remove() to obtain the object key and also when raising an event to the cll delegates.
        protected override object GetKeyProperty(AomObjectBase o)
		{
			// Must return the Policy attribute that SetKeyProperty wrote, or lookups and removals
			// miss the entry.
			return ((URMPolicyReference) o).Policy;
		}
        
        protected override AomObjectBase ManufactureElementInstance()
		{
			return URMPolicyReference.ManufactureInstance();
		}

        /// <summary>A constructor to create the AomMap with a custom IEqualityComparer.
        /// </summary>
        public URMPolicyReferenceDictionary(IEqualityComparer<string> theComparer)
            : base(theComparer)
        {
            SetKey("Policy");
            #region Custom Constructor 
		  
            #endregion // Custom Constructor 
        }

        #region Static Manufacture
        /// <summary>This method is used to manufacture an instance of the AM.URMPolicyReferenceDictionary class. 
        /// Depending on the use of the SubClassName attribute, an instance of a sub-class is returned if available/valid, otherwise
        /// an instance of the superclass with the correct key equality comparer for this class is created. If an instance of the current class can't be created, an exception is thrown.
        /// This method should be used instead of the constructors to create an instance of the class.
        /// <example> Create a new AM.URMPolicyReferenceDictionary object reference:
        /// <code>
        /// AM.URMPolicyReferenceDictionary o = AM.URMPolicyReferenceDictionary.ManufactureInstance();
        /// </code>
        /// </example>
        /// </summary>
        public static new URMPolicyReferenceDictionary ManufactureInstance()
        {

            URMPolicyReferenceDictionary theInstance = null;

            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                Type o = SubClassAssembly.GetType(SubClassName);
                object[] args = { false };
                // As in the other dictionaries, the sub-class factory receives a single false
                // argument.
                theInstance = o.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, args) as URMPolicyReferenceDictionary;
            }
            else
            {
                // Case-insensitive keys mean references differing only in letter case to the same
                // policy name collide.
                theInstance = new URMPolicyReferenceDictionary(StringComparer.InvariantCultureIgnoreCase);
            }

            if (theInstance == null)
            {
                throw new AomApplicationException("ERROR: Failed to create an instance of class URMPolicyReferenceDictionary");
            }

            theInstance.Reset();

            // The array view is created fresh so ordered access does not share state with another
            // map.
            AomArray<URMPolicyReference> array = AomArray<URMPolicyReference>.ManufactureInstance(true);
            theInstance.ArrayView = array;

            return theInstance;
        }
        #endregion

        #region Schema Type
        /// <summary> This property returns the name of the schema class 'AM.URMPolicyReferenceDictionary'. 
        /// </summary>
        [System.ComponentModel.Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				return "AM.URMPolicyReferenceDictionary";
			}
        }
        #endregion

        #region Schema Definition Property
        /// <summary>Provides access to the schema definition for the AM.URMPolicyReferenceDictionary schema class.
        /// </summary>
        [System.ComponentModel.Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
		    get 
            {
                return AMSchema.Definition;
            }
        }
        #endregion

        #region Naming Service
        // This method can be overridden to create a custom naming service.
        protected override void ResetNamingServiceCounter()
		{
			// Counting restarts at 1 after a reset.
			NamingServiceCounter = 1;
		}
		
        protected override string NextKey()
        {
            #region Custom code
            
            #endregion
	    
	        String theKey;
	        theKey = NamingServicePattern;
            // With the pattern "New Item (*)" and counter 2 this gives "New Item (2)".
            theKey = theKey.Replace("*", NamingServiceCounter.ToString());
            while (m_collection.ContainsKey(theKey))
            {
                theKey = AomMapNamingServiceString.Next(theKey, NamingServicePattern);
                NamingServiceCounter++;
            }
            // The counter moves on even if the caller never adds the returned key.
            NamingServiceCounter++;

            #region Custom code
            
            #endregion
            return theKey;
        }
        #endregion 

        #region Default ToString()
        
        /// <summary>Overrides the default ToString() with Xml.
        /// <example> Obtain the xml string using ToString():
        /// <code>
        /// AM.URMPolicyReferenceDictionary o = AM.URMPolicyReferenceDictionary.ManufactureInstance();
        /// string xml = o.ToString();
        /// </code>
        /// </example>
        /// <example> Obtain the xml string using ToString() after having made some modifications:
        /// <code>
        /// string xml = o.ToString();
        /// </code>
        /// </example>
        /// </summary>
        public override string ToString()
        {
            #region Custom code
            
            #endregion
            return Xml;
        }
        #endregion // Default ToString()	     
    }
}
