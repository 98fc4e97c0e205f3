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
    /// <summary>The AM.URMPolicyDictionary Class provides programmatic access to the AM.URMPolicyDictionary schema class.
    /// </summary>
    [Serializable]
    [ValroTro.Aom.Serialization.Attributes.AomXmlClassAttribute(FullyQualifiedName = "AM.URMPolicyDictionary")]
    public partial class URMPolicyDictionary : AomMap<string, URMPolicy> 
    {

        #region Aom Static Schema Name
        /// <summary> This is the global static schema name for the AM.URMPolicyDictionary class; the string value is 'AM.URMPolicyDictionary'.
        /// </summary>
        public static string AomStaticSchemaClassName = "AM.URMPolicyDictionary";
        #endregion

        #region Naming Service Pattern
        /// <summary>The NamingServicePattern is used by the NextKey() method to return a unique name on the next call.
        /// </summary>
		public static string NamingServicePattern = "New User Rights Policy (*)";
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
        protected URMPolicyDictionary()	
        {
		  // The map is keyed on the Name attribute, so SetKeyProperty and GetKeyProperty below
		  // must read and write that same attribute.
		  SetKey ("Name");
		  #region Custom Constructor 
		  
		  #endregion // Custom Constructor 
	    }
        #endregion


        // This method is called prior to the AomMap SetValue operation to set the key property on the object before it is added to the map.
        protected override void SetKeyProperty(AomObjectBase o, object value)
		{
			((URMPolicy) o).Name = (string) value;
			}
        
        // GetKeyProperty is the operational counterpart of SetKeyProperty. It is called prior to an operation where the object has been already added to the map, 
        // such as Remove() to obtain the object key and also when raising an event to the cll delegates.
        protected override object GetKeyProperty(AomObjectBase o)
		{
			// The map looks entries up by this value, so it must match the key the entry was
			// stored under.
			return ((URMPolicy) o).Name;
		}
        
        protected override AomObjectBase ManufactureElementInstance()
		{
			// New elements come from the element factory, so a sub-class registered on URMPolicy
			// is honoured here too.
			return URMPolicy.ManufactureInstance();
		}

        /// <summary>A constructor to create the AomMap with a custom IEqualityComparer.
        /// </summary>
        public URMPolicyDictionary(IEqualityComparer<string> theComparer)
            : base(theComparer)
        {
            // Callers of this constructor choose the comparer; ManufactureInstance passes a
            // case-insensitive one, so keys differing only in case collide.
            SetKey("Name");
            #region Custom Constructor 
		  
            #endregion // Custom Constructor 
        }

        #region Static Manufacture
        /// <summary>This method is used to manufacture an instance of the AM.URMPolicyDictionary class. 
        /// Depending on the use of the SubClassName attribute, an instance of a sub-class is returned if available/valid, otherwise
        /// an instance of the superclass with the correct key equality comparer for this class is created. If an instance of the current class can't be created, an exception is thrown.
        /// This method should be used instead of the constructors to create an instance of the class.
        /// <example> Create a new AM.URMPolicyDictionary object reference:
        /// <code>
        /// AM.URMPolicyDictionary o = AM.URMPolicyDictionary.ManufactureInstance();
        /// </code>
        /// </example>
        /// </summary>
        public static new URMPolicyDictionary ManufactureInstance()
        {

            URMPolicyDictionary theInstance = null;

            // The sub-class path is taken only when both the assembly and a non-empty class name
            // are set; otherwise the plain class is built.
            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                Type o = SubClassAssembly.GetType(SubClassName);
                // The sub-class factory is invoked with one boolean argument set to false, so it
                // must declare a matching static ManufactureInstance.
                object[] args = { false };
                // If the type is not found, GetType returns null and this call throws; if the
                // result is not this type, the cast gives null and the check below throws instead.
                theInstance = o.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, args) as URMPolicyDictionary;
            }
            else
            {
                // Invariant, case-insensitive keys mean "Policy A" and "policy a" name the same
                // entry.
                theInstance = new URMPolicyDictionary(StringComparer.InvariantCultureIgnoreCase);
            }

            if (theInstance == null)
            {
                throw new AomApplicationException("ERROR: Failed to create an instance of class URMPolicyDictionary");
            }

            // Reset runs on both paths, so a sub-class instance starts from the same defaults as
            // the base one.
            theInstance.Reset();

            // The array view gives ordered access alongside the keyed map and is created fresh for
            // each instance.
            AomArray<URMPolicy> array = AomArray<URMPolicy>.ManufactureInstance(true);
            theInstance.ArrayView = array;

            return theInstance;
        }
        #endregion

        #region Schema Type
        /// <summary> This property returns the name of the schema class 'AM.URMPolicyDictionary'. 
        /// </summary>
        [System.ComponentModel.Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				return "AM.URMPolicyDictionary";
			}
        }
        #endregion

        #region Schema Definition Property
        /// <summary>Provides access to the schema definition for the AM.URMPolicyDictionary schema class.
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
			// After a reset the first generated name uses 1, not the field's initial 0.
			NamingServiceCounter = 1;
		}
		
        protected override string NextKey()
        {
            #region Custom code
            
            #endregion
	    
	        String theKey;
	        theKey = NamingServicePattern;
            // Every "*" in the pattern is replaced by the counter, e.g. counter 3 gives "New User
            // Rights Policy (3)".
            theKey = theKey.Replace("*", NamingServiceCounter.ToString());
            // Names already in the map are skipped, so the returned key is never a duplicate of a
            // current key.
            while (m_collection.ContainsKey(theKey))
            {
                theKey = AomMapNamingServiceString.Next(theKey, NamingServicePattern);
                // The counter advances with each skipped name so later calls do not retry names
                // already known to be taken.
                NamingServiceCounter++;
            }
            // The counter moves past the returned name, so the next call starts one higher even if
            // this key is never added.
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
        /// AM.URMPolicyDictionary o = AM.URMPolicyDictionary.ManufactureInstance();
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
