using System;
using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Generic;

namespace Brisafen.AM
{
	/// <summary>
	/// Provides a dictionary view of the underlying DeviceRules array. Represents a collection of DeviceRule objects
	/// keyed by specific Key property value. Internally, this class uses a generic dictionary object
	/// to provide optimized access to the underlying collection and synchronizes these changes back to
	/// the internal AomArray object that is maintained through the AomMap.ArrayView property. 
	/// </summary>	
    [Serializable()]
	[AomXmlClass(FullyQualifiedName = "AM.DeviceRuleDictionary")]
	public class DeviceRuleDictionary: AomMap<System.String, DeviceRule>
	{
		#region "Static Members"

		/// <summary>
		/// This static public field allows users to specify an explicit assembly containing a subclass implementation
		/// of this class (or a class derrived from this class) that should be instantiated whenever an instance of DeviceRuleDictionary
		/// is created by the static DeviceRuleDictionary Manufacture() method. 
		/// This value is not saved to the AOD file. Instead, it must be set dynamically whenever the application that hosts
		/// this AOM object first boots up. Once set, the class specified by SubClassName will be created by the static DeviceRuleDictionary
		/// Manufacture() method instead of DeviceRuleDictionary. 
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly;
		
		/// <summary>
		/// This static public field allows users define the fully qualified name (including the namespace) of a superset class
		/// that should be instantiated whenever an instance of this class is created by the static DeviceRuleDictionary Manufacture()
		/// method. The specified class must derive from this class and this value is not saved to the AOD file. Instead, it
		/// must be set dynamically whenever the application that hosts this AOM object first boots up. This allows users to
		/// modify the behavior or to exend this class and have the static instantiate () method create the user-defined sub class
		/// instance. 
		/// </summary>
		public static string SubClassName;

		/// <summary>
		/// The AOM schema reference to this array class. 
		/// </summary>
		public static string AomStaticSchemaClassName = "AM.DeviceRuleDictionary";
		
		/// <summary>
		/// The first generated rule name is "Device Rule (1)". This field is static and shared by
		/// every DeviceRuleDictionary.
		/// </summary>
		public static string NamingServicePattern = "Device Rule (*)";
		#endregion

		#region "Instance Variables"
		/// <summary>
		/// The next number to try for a generated rule name, per instance, restarted at 1 on reset.
		/// </summary>
		protected ulong NamingServiceCounter;

		#endregion

		#region "Constructors"
		/// <summary>
		/// This class is not public-creatable. This method provides the class with a protected constructor. Instances can only
		/// be created by calling the public static ManufactureInstance() method. 
		/// </summary>
		protected DeviceRuleDictionary()
		{
			// Rules are keyed by Name, which the dictionary assigns from NextKey when a new rule
			// is added without one.
			SetKey("Name");
		}

		/// <summary>
		/// This method is called to set the object's Key property value. 
		/// </summary>
		/// <param name="o">The target object.</param>
		/// <param name="value">The value to set.</param>
		protected override void SetKeyProperty(AomObjectBase o, object value)
		{
			((DeviceRule)o).Name = (System.String)value;
		}
		
		/// <summary>
		/// This method is called to get the object's Key property value. 
		/// </summary>
		/// <param name="o">The target object.</param>
		/// <returns>Returns the value of the Key property.</returns>
		protected override object GetKeyProperty(AomObjectBase o)
		{
			// Read from the rule on demand, so the key follows the rule's current Name.
			return ((DeviceRule)o).Name;
		}

		/// <summary>
		/// This method is called whenever a new instance of this array class is created. This
		/// method in turn calls the DeviceRule.ManufactureInstance() static method and the instances that are 
		/// created are added to the array view. Therefore, this (array) view is created and populated with
		/// the objects it represents when it is first requested when using the AomArray implementation.
		/// This approach allows users to consolidate the creation instructions for the type of object that
		/// will be stored in the AomArray or AomMap in one place where the rest of the Array/Map code can
		/// use the DeviceRule.ManufactureInstance() method in order to create new instances when it needs to. 
		/// </summary>
		/// <returns>Returns an instance of the object class that this array should contain.</returns>
		protected override AomObjectBase ManufactureElementInstance()
		{
			return DeviceRule.ManufactureInstance();
		}
		
		/// <summary>
		/// Creates a new instance with a specified key equality comparer. This allows users to control the way the 
		/// underlying mechanims that uses a generic dictionary behind the scenes allows for objects to be comapred and
		/// accessed in the underlying type-specific dictionary.  
		/// </summary>
		/// <param name="theComparer">The type-specific equality comparer for keys.</param>
		public DeviceRuleDictionary(System.Collections.Generic.IEqualityComparer<string> theComparer):base(theComparer)
		{
			// This constructor also keys by Name; the comparer supplied decides whether names
			// differing only in case collide.
			SetKey("Name");
		}

        /// <summary>
        /// This is a factory method for creating instances of this class (or a user-defined sub class of this class) of type DeviceRuleDictionary.
        /// To create instances of a user-defined sub class, that class type must be specified using the DeviceRuleDictionary.SubClassName and 
        /// DeviceRuleDictionary.SubClassAssembly static properties that are defined in this class. 
        /// </summary>
        public static DeviceRuleDictionary ManufactureInstance()
        {
			DeviceRuleDictionary theInstance = null;
			
			if ((SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0))
            {
                Type t = SubClassAssembly.GetType(SubClassName);
 
                // The subclass factory receives one argument, false, so its ManufactureInstance
                // must take a single boolean.
                theInstance = t.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, new object[] { false }) as DeviceRuleDictionary;
			}
			else
			{
				// Rule names compare case-insensitively with the invariant culture, so "Device
				// Rule (1)" and "device rule (1)" clash.
				theInstance = new DeviceRuleDictionary(System.StringComparer.InvariantCultureIgnoreCase);
			}
 
			if(theInstance == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class DeviceRuleDictionary");
			}
			
			theInstance.Reset();
			
			AomArray<DeviceRule> theArray = AomArray<DeviceRule>.ManufactureInstance(true);
			
			// The array view is attached after Reset so Reset cannot discard it.
			theInstance.ArrayView = theArray;
			
			return theInstance;
        }
        #endregion

		#region "Schema Properties"
		
		/// <summary>
		/// This property provides access to the AOM schema reference to this array class. 
		/// </summary>
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override System.String AomSchemaClassName
		{
			get
			{
				return "AM.DeviceRuleDictionary";
			}
		}
		
		/// <summary>
		/// This property provides access to the entire schema structure that defines the schema 
		/// metadata for this AOM class. 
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
		#region "Methods"
		/// <summary>
		/// Called whenever the parent (array) instance is reset. This is a hook provided for internally resetting the 
		/// NamingServiceCounter to its initial value.
		/// </summary>
	    protected override void ResetNamingServiceCounter()
	    {
	        // After a reset, generated rule names start again at "(1)".
	        NamingServiceCounter = 1;
	    }
	    
	    /// <summary>
	    /// This processes the current NamingServiceCounter, NamingServicePattern and the current contents of the
	    /// generic dictionary to find a key that is unique that confirms to the NamingServicePattern. (To change the
	    /// format of the automattically generated keys, specific an alternative NamingServicePattern.)
	    /// </summary>
	    protected override string NextKey()
	    {		
			string key = NamingServicePattern;	
    		// With the counter at 2 the first candidate is "Device Rule (2)".
    		key = key.Replace("*", NamingServiceCounter.ToString());
    		
    		// Force Key to be unique in order to prevent duplicates
			while (m_collection.ContainsKey(key))
			{
				// On a clash the key is advanced by the library's naming rule and the counter is
				// bumped to keep pace.
				key = AomMapNamingServiceString.Next(key, NamingServicePattern);
				
				NamingServiceCounter++;							
			}						    
	
			// The counter moves past the returned number even when there was no clash, so
			// consecutive calls give increasing numbers.
			NamingServiceCounter++;	
 
			return key;
	    }
	    
	    /// <summary>
	    /// This method provides a convenient way to generate a serialized view of the contents of the current instance
	    /// using the default serialier instance. 
	    /// </summary>
		public override string ToString()
		{
			return Xml;
		}
		
		#endregion
	}
}
