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
	#region class UserRuleDictionary
	/// <summary>
	/// AM.UserRuleDictionary
	/// </summary>
	[Serializable]
	[AomXmlClass(FullyQualifiedName="AM.UserRuleDictionary")]
	public class UserRuleDictionary: AomMap<string, UserRule>
	{
		/// <summary>
		/// The subclass assembly and name are used to customize the manufacturing of Aom Object instances and it will enable a developer to reuse all the AOM core functionality and to customize the behaviour of the object.
		/// </summary>
		public static Assembly SubClassAssembly;
		public static string SubClassName;

		/// <summary>
		/// Gets/Sets the ChildName pattern to use
		/// </summary>
		public static string NamingServicePattern = "User Rule (*)";

		/// <summary>
		/// Holds the current counter value for the contained objects
		/// </summary>
		protected ulong NamingServiceCounter;

        /// <summary>
        /// Initializes a new instance of the <see cref="Teltero.AM.UserRuleDictionary"/> class.
        /// </summary>
		#region constructor 1
        protected UserRuleDictionary ()
		{
			// DisplayName is the key of the contained objects
			SetKey( "DisplayName" );
		}//UserRuleDictionary
		#endregion

		/// <summary>
        /// This method delegates the key setting to the individual strongly typed collection class
        /// to determine how to set the properties that make up the key.
        /// </summary>
		protected override void SetKeyProperty( AomObjectBase o, object value )
		{
			(o as UserRule).DisplayName = (string)value;
		}//SetKeyProperty
		
        /// <summary>
        /// This method delegates the key retrieval to the individual strongly typed collection class
        /// to determine how to get the properties that make up the key.
        /// </summary>
		protected override object GetKeyProperty( AomObjectBase o )
		{
			// The key is read from DisplayName, so renaming a contained rule changes its key.
			return (o as UserRule).DisplayName;
		}//GetKeyProperty  

		protected override AomObjectBase ManufactureElementInstance()
		{
			return UserRule.ManufactureInstance();
		}
		
		#region constructor 2
        /// <summary>
        /// Initializes a new instance of the <see cref="Teltero.AM.UserRuleDictionary"/> class.
        /// </summary>
        public UserRuleDictionary (IEqualityComparer<string> theComparer)
			: base( theComparer )
		{
			// DisplayName is the key of the contained objects
			SetKey( "DisplayName" );
			
		}//UserRuleDictionary
		#endregion

		/// <summary>
        /// Manufactures an instance of the class Teltero.AM.UserRuleDictionary.
        /// </summary>
		#region ManufactureInstance
		public static UserRuleDictionary ManufactureInstance()
		{
			UserRuleDictionary obj = null;

			if ( ( SubClassAssembly != null ) && ( SubClassName != null ) && (SubClassName.Length > 0) )
			{
				Type type = SubClassAssembly.GetType( SubClassName );
				object[] args = new object[1];
				args[0] = false;
				obj = type.InvokeMember( "ManufactureInstance", 
					BindingFlags.InvokeMethod, 
					null, 
					null, 
					args) as UserRuleDictionary;

				if ( obj == null )
				{
				}//inner if
			}//if
			else
			{				
				// Keys compare ignoring case under the invariant culture, so two rules whose names
				// differ only by case collide.
				obj = new UserRuleDictionary (StringComparer.InvariantCultureIgnoreCase);
			}//else
			
			if ( obj == null )
			{
				throw new AomApplicationException( "ERROR: Failed to create an instance of class UserRuleDictionary" );
			}//overall if

			obj.Reset();
			AomArray<UserRule> baseArray = AomArray<UserRule>.ManufactureInstance(true);
			// The array view is attached after Reset and is created as a view array.
			obj.ArrayView = baseArray;
			return obj;
		}//ManufactureInstance
		#endregion

        #region InitializeSchemaFields
        public static string AomStaticSchemaClassName = "AM.UserRuleDictionary";
        [System.ComponentModel.Category( "Aom Schema Definition" )]
        public override string AomSchemaClassName
        {
            get
            {
                return "AM.UserRuleDictionary";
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
			// The counter starts at 1, so the first generated key is "User Rule (1)".
			NamingServiceCounter = 1;
		}
		#endregion

		#region NextKey()
		protected override string NextKey()
		{
			string nextKey = NamingServicePattern;
			nextKey = nextKey.Replace( "*", NamingServiceCounter.ToString() );

			// Taken names are skipped and the counter moves past each one; for example, with "User
			// Rule (1)" taken, the next free name is returned.
			while ( m_collection.ContainsKey( nextKey ) )
			{
				nextKey = AomMapNamingServiceString.Next( nextKey, NamingServicePattern );
				NamingServiceCounter++;
			}//while
			
			// The counter is incremented once more so that the next call does not reuse the name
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
	}//UserRuleDictionary
	#endregion

}//namespace
