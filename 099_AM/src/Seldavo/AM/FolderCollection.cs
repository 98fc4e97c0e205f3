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
	/// This is the implementation class of the FolderCollection AOM class, <br></br>
	/// defined as: <br></br> 
	/// 	<b>'AM.FolderCollection'</b>.  
	///             
	///
	/// 			<para>
	/// 			Description:
	/// 			<br></br>Represents the storage for folders.
	/// 				</para>
	/// 			
	/// 
	///		
	///   The AomCollection is a generic index by <b>string</b>.
	///
	/// </summary>
	[Serializable]
	[AomXmlClass( FullyQualifiedName="AM.FolderCollection" )]
	public class FolderCollection : AomMap<string, Folder> 
	{
		/// <summary>
		/// When set together with SubClassName, ManufactureInstance builds that subclass instead of
		/// the plain collection; the setting is shared process-wide.
		/// </summary>
		public static Assembly SubClassAssembly;
		public static string SubClassName;

		#region Constructors and destructors ..............................
		/// <summary>
		/// Every constructor must call SetKey with "ItemKey", because the map indexes Folders by
		/// that property.
		/// </summary>
		protected FolderCollection(): base () 
		{
			// generic maps need to know their collection key.
			SetKey( "ItemKey" );
		}
 
		/// <summary>
		/// Sets the key property for the type of object we are using for the map...
		/// </summary>
		/// <param name="o">Reference to the object whose key is set</param>
		/// <param name="value">The key value for the object</param>
		protected override void SetKeyProperty( AomObjectBase o, object value )
		{
			((Folder) o).ItemKey =  (string) value ;
		}

		/// <summary>
		/// Gets the key property for the type of object we are using for the map...
		/// </summary>
		/// <param name="o">Reference to the object whose key we are querying</param>
		protected override object GetKeyProperty( AomObjectBase o )
		{
			// Keys are read from ItemKey, so changing a Folder's ItemKey after it is inserted
			// changes the key the map sees for it.
			return ((Folder) o).ItemKey;
		}
		
        /// <summary>
        /// Manufactures an element of the type for this Generic Map.
        /// </summary>
        /// <returns>base object reference which can be cast to specific type</returns>
        protected override AomObjectBase ManufactureElementInstance()
        {   
            return Folder.ManufactureInstance();
        }
        
		/// <summary>
		/// You need this constructor to hook into the implementation classes that do the
		/// actual work this abstract class helps with.
		/// </summary>
		/// <param name="theComparer">The comparer used to find the element</param>
		public  FolderCollection(IEqualityComparer<string> theComparer ): base ( theComparer )
		{
			// generic maps need to know their collection key.
			SetKey( "ItemKey" );
		}

		/// <method name="ManufactureInstance">
		/// <para>
		///	Manufactures an instance of class AM.FolderCollection.  
		/// </para>
		/// </method>
		static public FolderCollection ManufactureInstance() 
		{
			FolderCollection tempItem = null;	

			// if we have designated a generated class from a schema to be added use it..
			if( SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0 )
			{
				Type aomType = SubClassAssembly.GetType( SubClassName );
				// The subclass factory is called with a single bool argument, unlike the Folder
				// factory, so its signature must accept one.
				tempItem = aomType.InvokeMember( "ManufactureInstance",
					BindingFlags.Static | BindingFlags.Public | BindingFlags.InvokeMethod,null,null,
					new object[] { false } ) as FolderCollection;
			}
			else 
			{	// the user has not a generated a class therefore use the basic Seldavo.AM.FolderCollection
				// Keys are compared case-insensitively, so "A" and "a" collide as duplicates.
				tempItem = new FolderCollection( StringComparer.InvariantCultureIgnoreCase );
			}

			if( tempItem == null )
			{
				throw new AomApplicationException( 
					"ERROR: Failed to create an instance of class " + "FolderCollection" );
			}
			tempItem.Reset();
			
			// Depending on the type add the array view..
			AomArray<Folder> _tempArray = AomArray<Folder>.ManufactureInstance( true );
			tempItem.ArrayView = _tempArray;

			return tempItem;
		}


		/// <summary>  
		/// This is the class name defined in the 
		/// AM schema: 'AM.FolderCollection'.
		///  
		///  Fully qualified path: 'AM.FolderCollection'
		/// </summary>
		[Category( "Aom Schema Definition" ) ]
		public override string AomSchemaClassName 
		{ 
			get 
			{ 
				return "AM.FolderCollection"; 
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
        /// The pattern used to suggest keys for new <b>Seldavo.AM.Folder</b> objects.<br></br>
        /// The '*' is replaced by an incrementing counter.
        /// </summary>
#pragma warning disable 1591
		public static string NamingServicePattern = "New Item (*)";
#pragma warning restore 1591

        /// <summary>
        /// Per-instance counter; ResetNamingServiceCounter sets it back to 1 before each run of
        /// suggestions.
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
        /// This enumerates the pattern for <b>Seldavo.AM.Folder</b> objects keys.<br></br>
        /// Keys already in use in the collection are skipped.
        /// </summary>
        protected override string NextKey()
        {
            // With the counter at 1 and "New Item (1)" free, this returns "New Item (1)" and moves
            // the counter to 2; if that key is taken, Next derives a different candidate and the
            // counter advances once per skipped key.
            string result = FolderCollection.NamingServicePattern;
            result = result.Replace("*", NamingServiceCounter.ToString());
            while (m_collection.ContainsKey(result))
            {
                // Containment is checked with the map's own comparer, so a case variant of an
                // existing key also counts as taken.
                result = AomMapNamingServiceString.Next(result, FolderCollection.NamingServicePattern);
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
		public static string AomStaticSchemaClassName="AM.FolderCollection";

		/// <summary>
		/// Gets the xml for the class.
		/// </summary>
		public override string ToString() 
		{
			return Xml;
		}
		
	}
}	// end of namespace Seldavo.AM
