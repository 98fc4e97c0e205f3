/*
 * Keeps SystemControl objects in a string-keyed map where each element's Path is its key. A static
 * factory either defers by reflection to a configured subclass or creates this class with a
 * case-insensitive comparer. The base map reads and writes keys through the two key-property
 * overrides and builds new elements through ManufactureElementInstance. After Reset, the factory
 * attaches a fresh array view, and NextKey fills the naming pattern with a running counter to
 * propose an unused key.
 */
using ValroTro.Aom;
using ValroTro.Aom.Attributes;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Transactions;
using Schema = ValroTro.Aom.Schema;

using System;
using System.Xml;
using System.Resources;
using System.Reflection;
using System.ComponentModel;
using System.Collections.Generic; // Import the system collections Generics namespace for arrays
using System.Collections.ObjectModel; //Import collections namespace

namespace Bravitor.AM
{
	[Serializable]
	[AomXmlClassAttribute(FullyQualifiedName = "AM.SystemControlDictionary")]
	public class SystemControlDictionary : AomMap<string, SystemControl>
	{
		#region Private Data
		/// <summary>
		/// When both this and SubClassName are set, with a non-empty name, ManufactureInstance
		/// builds the named type instead of this class.
		/// </summary>
		public static Assembly SubClassAssembly;
		public static string SubClassName;
		#endregion

		#region Public Constants
		public static string AomStaticSchemaClassName = "AM.SystemControlDictionary";
		public static string NamingServicePattern = "New Item (*)";
		#endregion

		#region Protected Last Incremental Index
		protected ulong NamingServiceCounter;
		#endregion

		#region Constructors

		protected SystemControlDictionary() : base()
		{
		
			SetKey(@"Path");

		}

		/// <summary>
		/// Casts to SystemControl, so any other element type throws InvalidCastException.
		/// </summary>
		protected override void SetKeyProperty(AomObjectBase o, object value)
		{
			((SystemControl)o).Path = (string)value;
		}

		protected override object GetKeyProperty(AomObjectBase o)
		{
			return ((SystemControl)o).Path;
		}

		protected override AomObjectBase ManufactureElementInstance()
		{
			return SystemControl.ManufactureInstance();
		}
		public SystemControlDictionary(IEqualityComparer<string> theComparer)
			: base(theComparer)
		{
			SetKey(@"Path");
		}
				

		#endregion

		#region Public Static Manufature Method

		public static SystemControlDictionary ManufactureInstance()
		{                        
		    SystemControlDictionary instanceReturn = null;
		    
			if( SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0 )
			{
			    Type typeReturn = SubClassAssembly.GetType( SubClassName );
			    // The named type's static ManufactureInstance is invoked with a single false
			    // argument; a result that is not a SystemControlDictionary becomes null through
			    // the as cast and is rejected below.
			    instanceReturn = typeReturn.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[] { false }) as SystemControlDictionary;
			}
			else
			{
				// The default instance passes an invariant-culture, case-insensitive comparer to
				// the base map for its Path keys.
				instanceReturn = new SystemControlDictionary(StringComparer.InvariantCultureIgnoreCase);
			} 
			
			if(instanceReturn == null)
			{
				throw new AomApplicationException(@"ERROR: Failed to create an instance of class SystemControlDictionary");
			}
			
			// Reset runs before the view is attached, on both the subclass path and the default
			// path.
			instanceReturn.Reset();
                        
			AomArray<SystemControl> view = AomArray<SystemControl>.ManufactureInstance( true );
			instanceReturn.ArrayView = view;
			
			return instanceReturn;
		}


		#endregion

		#region Public Metadata Properties

		#region AomSchemaClassName 
		/// <summary>
		/// Returns the fully qualified class name.
		/// </summary>
		[Category("Aom Schema Definition")]		
		public override string AomSchemaClassName
		{
		    get
		    {
				return @"AM.SystemControlDictionary";
		    }
		}
		#endregion

		#region AomSchemaDefinition 
		/// <summary>
		/// Returns the Schema Definition associated with this class.
		/// </summary>
		[Category("Aom Schema Definition")]		
		public override Schema.Definition AomSchemaDefinition
		{
		    get
		    {
				return AMSchema.Definition;
		    }
		}
		#endregion

		#endregion

		#region Methods and Funtions

		protected override void ResetNamingServiceCounter()
		{
			NamingServiceCounter = 1;
		}

		protected override string NextKey()
		{
	            // Define a new value
	            string newValue = NamingServicePattern;
	            // With the counter at 1 the pattern gives "New Item (1)"; if that key is free it
	            // is returned and the counter moves to 2.
	            newValue = newValue.Replace( @"*", NamingServiceCounter.ToString() );
	
	            // While the candidate is already a key, the next candidate comes from
	            // AomMapNamingServiceString.Next, and the counter rises once per taken name.
	            while( m_collection.ContainsKey(newValue) )
	            {
			newValue = AomMapNamingServiceString.Next(newValue, NamingServicePattern);
	                NamingServiceCounter++;
	            } 
	
		    // Raised once more after a free name is found, so the next call starts past the value
		    // used here.
		    NamingServiceCounter++;
	            return newValue;
		}
		#endregion

        #region ToString()
        
        /// <summary>
        /// Returns Xml equivalent of the object.
        /// </summary>        
        public override string ToString()
        {
            // The string form is the XML from the base Xml property.
            return Xml;
        }
        #endregion
	}
}
