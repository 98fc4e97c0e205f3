/*
 * Keeps URMPolicyReference objects in a map keyed by each reference's Policy string, so the map
 * holds at most one reference per policy name as judged by its comparer. The base map reads and
 * writes that key through GetKeyProperty and SetKeyProperty and creates blank elements through
 * ManufactureElementInstance. ManufactureInstance builds either a registered subclass or a
 * case-insensitive map, resets it and attaches a typed array view, and NextKey offers keys not yet
 * present, built from "New Item (*)".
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
	Collection of References to User Privileges Policies.
	</summary>**/
	[Serializable()]
	[AomXmlClass( FullyQualifiedName="AM.URMPolicyReferenceDictionary" )]
	public class URMPolicyReferenceDictionary : AomMap<string, AM.URMPolicyReference>
	{
		#region Subclass Macros

		/// <summary>
		/// When both this and SubClassName are set, ManufactureInstance builds the named type from
		/// this assembly; the setting is static and applies to every later instance.
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly = null;
		public static string SubClassName = null;
    	
		#endregion
		
		public static string AomStaticSchemaClassName = "AM.URMPolicyReferenceDictionary";
	
		#region Naming service declaations

		/// <summary>
		/// Since Policy is the key field, keys made from this pattern are Policy values; counter 1
		/// gives "New Item (1)".
		/// </summary>
		public static string NamingServicePattern = "New Item (*)"; // matched on Policy
		protected ulong NamingServiceCounter;
	
		#endregion
	
		#region Construction and ManufactureInstance

		/**<summary>
		Protected constructor, instances should be created using 
		the <see cref="ManufactureInstance">ManufactureInstance</see> static method.
		</summary>**/
		protected URMPolicyReferenceDictionary()
		{
			// Policy is the key field, so GetKeyProperty and SetKeyProperty below must read and
			// write this same attribute.
			SetKey( AM.URMPolicyReference.PolicySchemaName );
		}
		
		protected override void SetKeyProperty( AomObjectBase o, object value )
		{
			((AM.URMPolicyReference) o).Policy = (string) value;
		}
		
		protected override object GetKeyProperty( AomObjectBase o )
		{
			return ((AM.URMPolicyReference) o).Policy;
		}
		
		protected override AomObjectBase ManufactureElementInstance()
		{
			return AM.URMPolicyReference.ManufactureInstance();
		}
		
		/**<summary>
		Constructs an empty dictionary that compares keys with the given comparer.
		</summary>**/
		public URMPolicyReferenceDictionary(IEqualityComparer<string> theComparer) : base( theComparer )
		{
			SetKey( AM.URMPolicyReference.PolicySchemaName );
		}
		/**<summary>
		Constructs a new instance of <see cref="URMPolicyReferenceDictionary">URMPolicyReferenceDictionary</see> and returns it. Note the object is owned by the caller.
		</summary>**/
		public static URMPolicyReferenceDictionary ManufactureInstance()
		{
			URMPolicyReferenceDictionary instance = null;
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{	
				System.Type type = SubClassAssembly.GetType( SubClassName );
				// The subclass must offer a static ManufactureInstance taking one argument, passed
				// false; a result that is not a URMPolicyReferenceDictionary becomes null and the
				// check below throws.
				instance = type.InvokeMember( "ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[] { false } ) as URMPolicyReferenceDictionary;        	
				if (instance == null)
				{
				}
			}
			else
			{
				// With this comparer references to "Admins" and "admins" share one key.
				instance = new URMPolicyReferenceDictionary(StringComparer.InvariantCultureIgnoreCase);
			}
			if (instance == null)
				throw new ValroTro.Aom.AomApplicationException( "ERROR: Failed to create an instance of class URMPolicyReferenceDictionary" );

			instance.Reset();
			
			AomArray<AM.URMPolicyReference> typedArray = AomArray<AM.URMPolicyReference>.ManufactureInstance( true );
			instance.ArrayView = typedArray;
			
			return instance;
		}
		#endregion

		#region Metadata properties

		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName 
		{
			get { return "AM.URMPolicyReferenceDictionary"; }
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

			// Example: counter 2 and "New Item (2)" already present: one pass takes the next
			// candidate from AomMapNamingServiceString and raises the counter to 3, then the step
			// after the loop makes it 4.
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
