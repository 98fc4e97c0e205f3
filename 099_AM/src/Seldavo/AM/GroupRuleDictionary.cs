#pragma warning disable 1591			  // ignore missing XML comments 
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Transactions;

using System.Xml;
using System.Reflection;

namespace Seldavo.AM 
{
	/// <summary>
	/// This is the implementation class of the GroupRuleDictionary AOM class, <br></br>
	/// defined as: <br></br> 
	/// 	<b>'AM.GroupRuleDictionary'</b>.  
	///             
	///
	/// 			<para>
	/// 			Description:
	/// 			<br></br>Represents the storage for group rules.
	/// 				</para>
	/// 			
	/// 
	///		
	///   The AomCollection is a generic index by <b>string</b>.
	///
	/// </summary>
	[Serializable]
	[AomXmlClass( FullyQualifiedName="AM.GroupRuleDictionary" )]
	public class GroupRuleDictionary : AomMap<string, GroupRule> 
	{
		/// <summary>
		/// When set together with SubClassName, ManufactureInstance builds that subclass instead;
		/// shared process-wide.
		/// </summary>
		public static Assembly SubClassAssembly;
		public static string SubClassName;

		#region Constructors and destructors ..............................
		/// <summary>
		/// GroupRules are keyed by Name, not DisplayName or SID, so two rules with the same SID can
		/// coexist under different names.
		/// </summary>
		protected GroupRuleDictionary(): base () 
		{
			// generic maps need to know their collection key.
			SetKey( "Name" );
		}
 
		/// <summary>
		/// Sets the key property for the type of object we are using for the map...
		/// </summary>
		/// <param name="o">Reference to the object whose key is set</param>
		/// <param name="value">The key value for the object</param>
		protected override void SetKeyProperty( AomObjectBase o, object value )
		{
			((GroupRule) o).Name =  (string) value ;
		}

		/// <summary>
		/// Gets the key property for the type of object we are using for the map...
		/// </summary>
		/// <param name="o">Reference to the object whose key we are querying</param>
		protected override object GetKeyProperty( AomObjectBase o )
		{
			// Renaming a contained GroupRule changes the key the map reads for it.
			return ((GroupRule) o).Name;
		}
		
        /// <summary>
        /// Manufactures an element of the type for this Generic Map.
        /// </summary>
        /// <returns>base object reference which can be cast to specific type</returns>
        protected override AomObjectBase ManufactureElementInstance()
        {   
            return GroupRule.ManufactureInstance();
        }
        
		/// <summary>
		/// You need this constructor to hook into the implementation classes that do the
		/// actual work this abstract class helps with.
		/// </summary>
		/// <param name="theComparer">The comparer used to find the element</param>
		public  GroupRuleDictionary(IEqualityComparer<string> theComparer ): base ( theComparer )
		{
			// generic maps need to know their collection key.
			SetKey( "Name" );
		}

		/// <method name="ManufactureInstance">
		/// <para>
		///	Manufactures an instance of class AM.GroupRuleDictionary.  
		/// </para>
		/// </method>
		static public GroupRuleDictionary ManufactureInstance() 
		{
			GroupRuleDictionary tempItem = null;	

			// if we have designated a generated class from a schema to be added use it..
			if( SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0 )
			{
				Type aomType = SubClassAssembly.GetType( SubClassName );
				// The reflected factory receives one bool argument, as it does for
				// FolderCollection.
				tempItem = aomType.InvokeMember( "ManufactureInstance",
					BindingFlags.Static | BindingFlags.Public | BindingFlags.InvokeMethod,null,null,
					new object[] { false } ) as GroupRuleDictionary;
			}
			else 
			{	// the user has not a generated a class therefore use the basic Seldavo.AM.GroupRuleDictionary
				// Name keys are compared case-insensitively.
				tempItem = new GroupRuleDictionary( StringComparer.InvariantCultureIgnoreCase );
			}

			if( tempItem == null )
			{
				throw new AomApplicationException( 
					"ERROR: Failed to create an instance of class " + "GroupRuleDictionary" );
			}
			tempItem.Reset();
			
			// Depending on the type add the array view..
			AomArray<GroupRule> _tempArray = AomArray<GroupRule>.ManufactureInstance( true );
			tempItem.ArrayView = _tempArray;

			return tempItem;
		}


		/// <summary>  
		/// This is the class name defined in the 
		/// AM schema: 'AM.GroupRuleDictionary'.
		///  
		///  Fully qualified path: 'AM.GroupRuleDictionary'
		/// </summary>
		[Category( "Aom Schema Definition" ) ]
		public override string AomSchemaClassName 
		{ 
			get 
			{ 
				return "AM.GroupRuleDictionary"; 
			} 
		}

		/// <summary>
		/// This is a reference to the schema definition object for the 
		/// schema.  You would only need to access this if you had overridden this 
		/// class and had designated your new class as the default for the given data 
		/// type within the schema. 
		/// </summary>
		[Category( "Aom Schema Definition" ) ]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition 
		{ 
			get 
			{ 
				return AMSchema.Definition; 
			} 
		}
		#endregion

        /// <summary>
        /// The pattern used to suggest keys for new <b>Seldavo.AM.GroupRule</b> objects.<br></br>
        /// The '*' is replaced by an incrementing counter.
        /// </summary>
#pragma warning disable 1591
		public static string NamingServicePattern = "Group Rule (*)";
#pragma warning restore 1591

        /// <summary>
        /// Per-instance counter, set back to 1 before each run of suggestions.
        /// </summary>
        protected ulong NamingServiceCounter;

        /// <summary>
        /// This is called before attempting to obtain a new string from the interface.<br></br>
        /// </summary>
        protected override void ResetNamingServiceCounter()
        {
            NamingServiceCounter = 1;
        }

        /// <summary>
        /// This enumerates the pattern for <b>Seldavo.AM.GroupRule</b> objects keys.<br></br>
        /// Keys already in use in the collection are skipped.
        /// </summary>
        protected override string NextKey()
        {
            // With the counter at 1 and an empty map, this yields "Group Rule (1)" and leaves the
            // counter at 2.
            string result = GroupRuleDictionary.NamingServicePattern;
            result = result.Replace("*", NamingServiceCounter.ToString());
            while (m_collection.ContainsKey(result))
            {
                // The loop ends only once Next produces a name that is not already in the map.
                result = AomMapNamingServiceString.Next(result, GroupRuleDictionary.NamingServicePattern);
                NamingServiceCounter++;
            }
            NamingServiceCounter++;
            return result;
        }

		/// <summary>
		/// This is the AomSchemaName for the static attribute.<br></br>
		/// You would of normally gone via the class property, this is <br></br>
		/// here so that you can work AOM automaticaly suing impersonation.
		/// </summary>
		public static string AomStaticSchemaClassName="AM.GroupRuleDictionary";

		/// <summary>
		/// Gets the xml for the class.
		/// </summary>
		public override string ToString() 
		{
			return Xml;
		}
		
	}
}	// end of namespace Seldavo.AM
