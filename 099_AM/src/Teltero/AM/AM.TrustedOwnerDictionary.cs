using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

using ValroTro.Aom;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Events;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Serialization.Attributes;

namespace Teltero.AM
{
	#region class TrustedOwnerDictionary
	/// <summary>
	/// AM.TrustedOwnerDictionary
	/// </summary>
	[Serializable]
	[AomXmlClass(FullyQualifiedName="AM.TrustedOwnerDictionary")]
	public class TrustedOwnerDictionary: AomMap<string, TrustedOwner>
	{
		/// <summary>
		/// The subclass assembly and name are used to customize the manufacturing of Aom Object instances and it will enable a developer to reuse all the AOM core functionality and to customize the behaviour of the object.
		/// </summary>
		public static Assembly SubClassAssembly;
		public static string SubClassName;

		/// <summary>
		/// Gets/Sets the ChildName pattern to use
		/// </summary>
		public static string NamingServicePattern = "New Item (*)";

		/// <summary>
		/// Holds the current counter value for the contained objects
		/// </summary>
		protected ulong NamingServiceCounter;

        /// <summary>
        /// Initializes a new instance of the <see cref="Teltero.AM.TrustedOwnerDictionary"/> class.
        /// </summary>
		#region constructor 1
        protected TrustedOwnerDictionary ()
		{
			// DisplayName is the key of the contained objects
			SetKey( "DisplayName" );
		}//TrustedOwnerDictionary
		#endregion

		/// <summary>
        /// This method delegates the key setting to the individual strongly typed collection class
        /// to determine how to set the properties that make up the key.
        /// </summary>
		protected override void SetKeyProperty( AomObjectBase o, object value )
		{
			(o as TrustedOwner).DisplayName = (string)value;
		}//SetKeyProperty
		
        /// <summary>
        /// This method delegates the key retrieval to the individual strongly typed collection class
        /// to determine how to get the properties that make up the key.
        /// </summary>
		protected override object GetKeyProperty( AomObjectBase o )
		{
			// The key is read from DisplayName, so renaming a contained owner changes its key.
			return (o as TrustedOwner).DisplayName;
		}//GetKeyProperty  

		protected override AomObjectBase ManufactureElementInstance()
		{
			return TrustedOwner.ManufactureInstance();
		}
		
		#region constructor 2
        /// <summary>
        /// Initializes a new instance of the <see cref="Teltero.AM.TrustedOwnerDictionary"/> class.
        /// </summary>
        public TrustedOwnerDictionary (IEqualityComparer<string> theComparer)
			: base( theComparer )
		{
			// DisplayName is the key of the contained objects
			SetKey( "DisplayName" );
			
		}//TrustedOwnerDictionary
		#endregion

		/// <summary>
        /// Manufactures an instance of the class Teltero.AM.TrustedOwnerDictionary.
        /// </summary>
		#region ManufactureInstance
		public static TrustedOwnerDictionary ManufactureInstance()
		{
			TrustedOwnerDictionary obj = null;

			// The subclass factory is called with one bool argument, false; note that the subclass
			// is created without the case-insensitive comparer unless it supplies one itself.
			if ( ( SubClassAssembly != null ) && ( SubClassName != null ) && (SubClassName.Length > 0) )
			{
				Type type = SubClassAssembly.GetType( SubClassName );
				object[] args = new object[1];
				args[0] = false;
				obj = type.InvokeMember( "ManufactureInstance", 
					BindingFlags.InvokeMethod, 
					null, 
					null, 
					args) as TrustedOwnerDictionary;

				if ( obj == null )
				{
				}//inner if
			}//if
			else
			{				
				// Keys compare ignoring case under the invariant culture, so "Owner" and "owner"
				// collide.
				obj = new TrustedOwnerDictionary (StringComparer.InvariantCultureIgnoreCase);
			}//else
			
			if ( obj == null )
			{
				throw new AomApplicationException( "ERROR: Failed to create an instance of class TrustedOwnerDictionary" );
			}//overall if

			obj.Reset();
			// The array view is attached after Reset, so it is not cleared by it; it is created as
			// a view array.
			AomArray<TrustedOwner> baseArray = AomArray<TrustedOwner>.ManufactureInstance(true);
			obj.ArrayView = baseArray;
			return obj;
		}//ManufactureInstance
		#endregion

        #region InitializeSchemaFields
        public static string AomStaticSchemaClassName = "AM.TrustedOwnerDictionary";
        [System.ComponentModel.Category( "Aom Schema Definition" )]
        public override string AomSchemaClassName
        {
            get
            {
                return "AM.TrustedOwnerDictionary";
            }
        }

        [System.ComponentModel.Category( "Aom Schema Definition" )]
        public override Definition AomSchemaDefinition
        {
            get
            {
                return AMSchema.Definition;
            }
        }

		#endregion

		#region ResetNamingServiceCounter
		protected override void ResetNamingServiceCounter()
		{
			// The counter starts at 1, so the first generated key is "New Item (1)".
			NamingServiceCounter = 1;
		}
		#endregion

		#region NextKey()
		protected override string NextKey()
		{
			string nextKey = NamingServicePattern;
			// Every "*" in the pattern is replaced by the counter value.
			nextKey = nextKey.Replace( "*", NamingServiceCounter.ToString() );

			// Each collision advances both the name and the counter; for example, if "New Item
			// (1)" exists, the result is the next free name and the counter moves past it.
			while ( m_collection.ContainsKey( nextKey ) )
			{
				nextKey = AomMapNamingServiceString.Next( nextKey, NamingServicePattern );
				NamingServiceCounter++;
			}//while
			
			// The counter is incremented once more so that the next call starts after the name
			// just returned.
			NamingServiceCounter++;
			return nextKey;
		}//NextKey
		#endregion

		#region ToString
		public override string ToString()
		{
			return base.Xml;
		}//ToString
		#endregion
	}//TrustedOwnerDictionary
	#endregion

}//namespace
