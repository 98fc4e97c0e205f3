using System;
using System.Collections.Generic;
using ValroTro.Aom;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Generic;
using System.ComponentModel;
namespace Seldavo.AM
{
	/// <summary>
	/// Dictionary of audit event filters
	/// </summary>
	[AomXmlClass(FullyQualifiedName = "AM.AuditEventFilterDictionary")]
	[Serializable]
    public class AuditEventFilterDictionary : AomMap<string,AuditEventFilter>
	{
		/// <summary>
		/// Provides access to the subclass assembly, which can be set
		/// as an alternative to sub classing. If this is set the sub class
		/// will be extracted from this assembly and not from the core assembly
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly = null;

		/// <summary>
		/// Provides access to the sub class name that will be returned when calling
		/// ManufactureInstance instead of this class
		/// </summary>
		public static string SubClassName = null;
				///<summary>
		/// Constructor
		///</summary>
		protected AuditEventFilterDictionary() 
        {
            // File is the dictionary key, so each filter's File value must be unique within the
            // map.
            this.SetKey("File");
        }
		/// <summary>
		/// Sets the value of the key property from the supplied object
		/// </summary>
		/// <param name="o">
		/// Object that holds the key property
		/// </param>
		/// <param name="value">
		/// Value to be set
		/// </param>
		protected override void SetKeyProperty(AomObjectBase o, object value)
		{
			((AuditEventFilter)o).File = (string)value;
		}
		/// <summary>
		/// Gets the key property from the supplied object
		/// </summary>
		/// <param name="o">
		/// Object that holds the key property
		/// </param>
		/// <returns>
		/// Value of the key property
		/// </returns>
		protected override object GetKeyProperty(AomObjectBase o)
		{
			// The key is read live from File, so changing File on an element already in the map
			// can leave it filed under its old key.
			return((AuditEventFilter)o).File;
		}
		/// <summary>
		/// Virtual method to create a new object for an element within the collection.
		/// </summary>
		/// <returns>
		/// New instance of the Element
		/// </returns>
		protected override AomObjectBase ManufactureElementInstance()
		{
			// Elements come from the AuditEventFilter factory, so its SubClassAssembly and
			// SubClassName settings apply here too.
			return AuditEventFilter.ManufactureInstance();
		}
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="theComparer">
        /// Comparer to use in the dictionary
        /// </param>
        public AuditEventFilterDictionary(IEqualityComparer<string> theComparer) : base(theComparer) 
        {
            this.SetKey("File");
        }
		/// <summary>
		/// Factory method to get an instance of AuditEventFilterDictionary
		/// </summary>
		public static AuditEventFilterDictionary ManufactureInstance()
		{
			AuditEventFilterDictionary theObject = null;
			
			// Check to see if we have an external assembly that we should
			// search for a sub class of this class instead
			if (SubClassAssembly != null &&
				SubClassName != null && SubClassName.Length>0)
			{
				Type subClassType = SubClassAssembly.GetType(SubClassName);
				// Unlike the element factory, this passes one argument, false, so the subclass
				// factory must accept a single parameter.
				theObject = subClassType.InvokeMember("ManufactureInstance",
					System.Reflection.BindingFlags.InvokeMethod, null, null, new object[]{false}) as AuditEventFilterDictionary;
			}
			else
			{
				// Keys compare case-insensitively with invariant culture, so two paths differing
				// only in letter case collide.
				theObject = new AuditEventFilterDictionary(StringComparer.InvariantCultureIgnoreCase);
			}
			// If we have not successfully created an instance
			if (theObject == null)
			{
				throw new AomApplicationException(
					"ERROR: Failed to create an instance of class AuditEventFilterDictionary");
			}
			// ArrayView is attached only after Reset, so Reset cannot clear it.
			theObject.Reset();
	                AomArray<AuditEventFilter> theArray = AomArray<AuditEventFilter>.ManufactureInstance(true);
	                theObject.ArrayView = theArray;
			return theObject;
		}
		
		/// <summary>
		/// AomSchemaClassName property implementation, used to return the name of the Class from the static schema
		/// defeinition.
		/// </summary>
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				return "AM.AuditEventFilterDictionary";
			}
		}
		
		/// <summary>
		/// AomSchemaDefinition property implementation, used to return the static schema definition.
		/// </summary>
		[Category("Aom Schema Definition")]
		public override Definition AomSchemaDefinition
		{
			get
			{
				return AMSchema.Definition;
			}
		}
		/// <summary>
		/// Reset the specific naming service counter that this class supports
		/// </summary>
		protected override void ResetNamingServiceCounter()
		{
			// Generated names start at 1, so the first one is "New File(1)".
			NamingServiceCounter = 1;
		}
		/// <summary>
		/// Returns the next name in the pattern, this checks for pre-existing keys
		/// in the collection to avoid conflicts.
		/// </summary>
		/// <returns>Next key formatted for insertion into the collection</returns>
		protected override string NextKey()
		{
			// Initialise to the pattern
			string value = NamingServicePattern;
			
		    // Replace the star with the counter
		    value = value.Replace("*", NamingServiceCounter.ToString());
		    
		    // If the key exists in the collection then advance the counter
		    while(m_collection.ContainsKey(value))
		    {
			    // On a clash the name is advanced from the taken value; for example, if "New
			    // File(1)" exists the loop moves on until it finds a free name.
			    value = AomMapNamingServiceString.Next(value, NamingServicePattern);
			    // The counter moves with each skip, so later calls do not retry names already
			    // known to be taken.
			    NamingServiceCounter++;
		    }
		    
		    // Increment the counter to the next available name
		    NamingServiceCounter++;
		    // Return our next name
		    return value;
		}
		/// <summary>
		/// Returns the xml representation of the object when ToString() is requested.
		/// </summary>
		/// <returns>
		/// The <see cref="string"/>.
		/// </returns>
		public override string ToString()
		{
			return Xml;
		}
		
		public static string AomStaticSchemaClassName = "AM.AuditEventFilterDictionary";
		
		/// <summary>
		/// The star is replaced by the counter; a pattern without a star makes every attempt the
		/// same name, so that name must not already be a key.
		/// </summary>
		public static string NamingServicePattern = "New File(*)";
		protected ulong NamingServiceCounter;
	}
}
