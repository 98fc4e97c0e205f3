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
    /// <summary>The AM.URMPrivilegeDictionary Class provides programmatic access to the AM.URMPrivilegeDictionary schema class.
    /// </summary>
    [Serializable]
    [ValroTro.Aom.Serialization.Attributes.AomXmlClassAttribute(FullyQualifiedName = "AM.URMPrivilegeDictionary")]
    public partial class URMPrivilegeDictionary : AomMap<string, URMPrivilege> 
    {

        #region Aom Static Schema Name
        /// <summary> This is the global static schema name for the AM.URMPrivilegeDictionary class; the string value is 'AM.URMPrivilegeDictionary'.
        /// </summary>
        public static string AomStaticSchemaClassName = "AM.URMPrivilegeDictionary";
        #endregion

        #region Naming Service Pattern
        /// <summary>The NamingServicePattern is used by the NextKey() method to return a unique name on the next call.
        /// </summary>
		public static string NamingServicePattern = "New Privilege(*)";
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
        protected URMPrivilegeDictionary()	
        {
		  // Privilege entries are keyed on Name, not on the Privilege enum, so two entries may
		  // hold the same privilege under different names.
		  SetKey ("Name");
		  #region Custom Constructor 
		  
		  #endregion // Custom Constructor 
	    }
        #endregion


        // This method is called prior to the AomMap SetValue operation to set the key property on the object before it is added to the map.
        protected override void SetKeyProperty(AomObjectBase o, object value)
		{
			((URMPrivilege) o).Name = (string) value;
			}
        
        // GetKeyProperty is the operational counterpart of SetKeyProperty. It is called prior to an operation where the object has been already added to the map, 
        // such as Remove() to obtain the object key and also when raising an event to the cll delegates.
        protected override object GetKeyProperty(AomObjectBase o)
		{
			return ((URMPrivilege) o).Name;
		}
        
        protected override AomObjectBase ManufactureElementInstance()
		{
			return URMPrivilege.ManufactureInstance();
		}

        /// <summary>A constructor to create the AomMap with a custom IEqualityComparer.
        /// </summary>
        public URMPrivilegeDictionary(IEqualityComparer<string> theComparer)
            : base(theComparer)
        {
            SetKey("Name");
            #region Custom Constructor 
		  
            #endregion // Custom Constructor 
        }

        #region Static Manufacture
        /// <summary>This method is used to manufacture an instance of the AM.URMPrivilegeDictionary class. 
        /// Depending on the use of the SubClassName attribute, an instance of a sub-class is returned if available/valid, otherwise
        /// an instance of the superclass with the correct key equality comparer for this class is created. If an instance of the current class can't be created, an exception is thrown.
        /// This method should be used instead of the constructors to create an instance of the class.
        /// <example> Create a new AM.URMPrivilegeDictionary object reference:
        /// <code>
        /// AM.URMPrivilegeDictionary o = AM.URMPrivilegeDictionary.ManufactureInstance();
        /// </code>
        /// </example>
        /// </summary>
        public static new URMPrivilegeDictionary ManufactureInstance()
        {

            URMPrivilegeDictionary theInstance = null;

            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                Type o = SubClassAssembly.GetType(SubClassName);
                object[] args = { false };
                theInstance = o.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, args) as URMPrivilegeDictionary;
            }
            else
            {
                // Case-insensitive names mean "New Privilege(1)" and "new privilege(1)" collide.
                theInstance = new URMPrivilegeDictionary(StringComparer.InvariantCultureIgnoreCase);
            }

            if (theInstance == null)
            {
                throw new AomApplicationException("ERROR: Failed to create an instance of class URMPrivilegeDictionary");
            }

            theInstance.Reset();

            AomArray<URMPrivilege> array = AomArray<URMPrivilege>.ManufactureInstance(true);
            theInstance.ArrayView = array;

            return theInstance;
        }
        #endregion

        #region Schema Type
        /// <summary> This property returns the name of the schema class 'AM.URMPrivilegeDictionary'. 
        /// </summary>
        [System.ComponentModel.Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				return "AM.URMPrivilegeDictionary";
			}
        }
        #endregion

        #region Schema Definition Property
        /// <summary>Provides access to the schema definition for the AM.URMPrivilegeDictionary schema class.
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
			NamingServiceCounter = 1;
		}
		
        protected override string NextKey()
        {
            #region Custom code
            
            #endregion
	    
	        String theKey;
	        theKey = NamingServicePattern;
            // This pattern has no space before the bracket, so counter 4 gives "New Privilege(4)".
            theKey = theKey.Replace("*", NamingServiceCounter.ToString());
            // Taken names are skipped and the counter follows each skip.
            while (m_collection.ContainsKey(theKey))
            {
                theKey = AomMapNamingServiceString.Next(theKey, NamingServicePattern);
                NamingServiceCounter++;
            }
            // The counter advances past the returned name even if it is never added.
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
        /// AM.URMPrivilegeDictionary o = AM.URMPrivilegeDictionary.ManufactureInstance();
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
