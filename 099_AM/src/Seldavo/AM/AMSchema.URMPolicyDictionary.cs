/*
 * Keeps URMPolicy objects in a map keyed by each policy's Name, with keys compared by the comparer
 * passed at construction. The constructors register Name as the key field, and the base map uses
 * SetKeyProperty, GetKeyProperty and ManufactureElementInstance to move keys to and from elements
 * and to create them. ManufactureInstance builds either a registered subclass or a
 * case-insensitive map, resets it and then attaches a typed array view. NextKey fills the naming
 * pattern from NamingServiceCounter to offer a key not yet in the map.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Collections;
using System.Reflection;
using System.ComponentModel;
using System.Xml;

using ValroTro.Aom;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Events;
using ValroTro.Aom.Schema.Validation;

using Seldavo.AM;

namespace Seldavo.AM
{
	/**<summary>
	Collection of User Privileges Policies.
	</summary>**/
	[Serializable()]
	[AomXmlClass( FullyQualifiedName="AM.URMPolicyDictionary" )]
	public class URMPolicyDictionary : AomMap<string, AM.URMPolicy>
	{
		#region Subclass Macros

		/// <summary>
		/// When both this and SubClassName are set, ManufactureInstance builds the named type from
		/// this assembly instead of this class; being static, the setting applies to every
		/// dictionary made afterwards.
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly = null;
		public static string SubClassName = null;
    	
		#endregion
		
		public static string AomStaticSchemaClassName = "AM.URMPolicyDictionary";
	
		#region Naming service declaations

		/// <summary>
		/// The asterisk is replaced by the counter, so counter 1 gives "New User Privilege Policy
		/// (1)".
		/// </summary>
		public static string NamingServicePattern = "New User Privilege Policy (*)";
		protected ulong NamingServiceCounter;
	
		#endregion
	
		#region Construction and ManufactureInstance

		/**<summary>
		Protected constructor, instances should be created using 
		the <see cref="ManufactureInstance">ManufactureInstance</see> static method.
		</summary>**/
		protected URMPolicyDictionary()
		{
			SetKey( AM.URMPolicy.NameSchemaName );
		}
		
		protected override void SetKeyProperty( AomObjectBase o, object value )
		{
			((AM.URMPolicy) o).Name = (string) value;
		}
		
		protected override object GetKeyProperty( AomObjectBase o )
		{
			return ((AM.URMPolicy) o).Name;
		}
		
		protected override AomObjectBase ManufactureElementInstance()
		{
			return AM.URMPolicy.ManufactureInstance();
		}
		
		/**<summary>
		Constructs an empty dictionary that compares keys with the given comparer.
		</summary>**/
		public URMPolicyDictionary(IEqualityComparer<string> theComparer) : base( theComparer )
		{
			SetKey( AM.URMPolicy.NameSchemaName );
		}
		/**<summary>
		Constructs a new instance of <see cref="URMPolicyDictionary">URMPolicyDictionary</see> and returns it. Note the object is owned by the caller.
		</summary>**/
		public static URMPolicyDictionary ManufactureInstance()
		{
			URMPolicyDictionary instance = null;
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{	
				System.Type type = SubClassAssembly.GetType( SubClassName );
				// The subclass must expose a static ManufactureInstance taking one argument,
				// passed false here; if its result is not a URMPolicyDictionary the cast yields
				// null and the check below throws.
				instance = type.InvokeMember( "ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[] { false } ) as URMPolicyDictionary;        	
				if (instance == null)
				{
				}
			}
			else
			{
				// With this comparer "Admin" and "ADMIN" are the same key.
				instance = new URMPolicyDictionary(StringComparer.InvariantCultureIgnoreCase);
			}
			if (instance == null)
				throw new ValroTro.Aom.AomApplicationException( "ERROR: Failed to create an instance of class URMPolicyDictionary" );

			instance.Reset();
			
			AomArray<AM.URMPolicy> typedArray = AomArray<AM.URMPolicy>.ManufactureInstance( true );
			instance.ArrayView = typedArray;
			
			return instance;
		}
		#endregion

		#region Metadata properties

		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName 
		{
			get { return "AM.URMPolicyDictionary"; }
		}
		[Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition 
		{
			get { return AMSchema.Definition; }
		}

		#endregion
			
		#region Naming service methods

		protected override void ResetNamingServiceCounter()
		{
			NamingServiceCounter = 1;
		}

		protected override string NextKey()
		{
			string nextKey = NamingServicePattern;				
			nextKey = nextKey.Replace( "*", NamingServiceCounter.ToString() ); 

			// Example: counter 1 and "(1)" already present: one pass asks
			// AomMapNamingServiceString for another candidate and raises the counter to 2, and the
			// step after the loop leaves it at 3; with "(1)" free the result is "(1)" and the
			// counter ends at 2.
			while (m_collection.ContainsKey( nextKey ))
			{
				nextKey = AomMapNamingServiceString.Next( nextKey, NamingServicePattern );
				NamingServiceCounter++;
			}
			NamingServiceCounter++;

			return nextKey;
		}

		#endregion
	
		public override string ToString()
		{
			return Xml;
		}
	}
}
