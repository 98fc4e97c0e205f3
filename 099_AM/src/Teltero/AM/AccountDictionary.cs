using System;
using System.Xml;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Collections.Generic;
using System.Collections;
using System.Reflection;
using System.Security.Permissions;
using System.Linq;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Events;
using ValroTro.Aom;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Schema;
using Teltero.AM;


namespace Teltero.AM
{
	#region Class AccountDictionary
	/// <summary>
	/// Map of Account objects keyed by their DisplayName, with keys compared ignoring case when
	/// built by ManufactureInstance, so "Admin" and "admin" count as the same key.
	/// </summary>
	[Serializable()]
	[AomXmlClass( FullyQualifiedName="AM.AccountDictionary" )]
	public class AccountDictionary : AomMap<String,Account>
	{
			
#region Class Members
		
		public static Assembly SubClassAssembly = null;
		public static String SubClassName = null;
		public static String AomStaticSchemaClassName = "AM.AccountDictionary" ;
		/// <summary>
		/// Template for generated keys; the "*" is replaced by NamingServiceCounter, giving "New
		/// Item (1)", "New Item (2)" and so on.
		/// </summary>
		public static String NamingServicePattern = "New Item (*)" ;
		protected UInt64 NamingServiceCounter = 0 ;
#endregion
		
#region Constructors
		
		/// <summary>
		/// This constructor has the protected access modifier. For any new AomObjects, AomCollections, AomArrays or types inherited from these, the ManufactureInstance factory method of the class must be used.
		/// </summary>
		protected AccountDictionary() : base()
        {			
			// Ties the map key to the DisplayName property, which SetKeyProperty and
			// GetKeyProperty read and write.
			SetKey( "DisplayName" );
		}
		
		protected override void SetKeyProperty( AomObjectBase o, object value )
		{
			((Account)o).DisplayName = (string) value;
		}
		
		protected override object GetKeyProperty( AomObjectBase o )
		{
			return((Account)o).DisplayName;
		}
		
		protected override AomObjectBase ManufactureElementInstance()
		{
			return Account.ManufactureInstance();
		}
		
		/// <summary>
		/// Creates an instance whose keys are compared with the given comparer.
		/// </summary>
		public AccountDictionary(IEqualityComparer<String> theComparer) : base(theComparer)
        {			
			SetKey( "DisplayName" );
		}
		
		/// <summary>
		/// Factory method. For any new AomObjects, AomCollections, AomArrays or types inherited from these, the ManufactureInstance factory method of the class must be used.
		/// </summary>
		public static AccountDictionary ManufactureInstance()
		{
			AccountDictionary aomInstance = null ;
			
			//Create an instance of the super class, or the sub class if one has been set
			if(SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				Type type = SubClassAssembly.GetType(SubClassName);
				// The subclass must expose a static ManufactureInstance that takes one bool,
				// because a single false argument is passed; if the lookup fails here, the null
				// check below throws.
				aomInstance = type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod,null, null, new object[] {false}) as AccountDictionary ;

				//If the aomInstance is null, the instance of the AOM class cannot be created
				if(aomInstance == null)
				{					
				}
			}
			else
			{
				// The case-insensitive comparer is set only on this path; a registered subclass
				// chooses its own comparer.
				aomInstance = new AccountDictionary(StringComparer.InvariantCultureIgnoreCase) ;
			}
			
			//If the aomInstance is null, the instance of the AOM class cannot be created
			if(aomInstance == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class AccountDictionary") ;
			}
            	
			// Reset runs before ArrayView is assigned, so the view set on the next line is the one
			// the caller receives.
			aomInstance.Reset();	//It is important to reset the manufactured instance.

    aomInstance.ArrayView = AomArray<Account>.ManufactureInstance(true) ; //Manufacture the ArrayView

			return aomInstance ;
		}
#endregion

#region Properties
		
		
#region AomSchemaClassName, AomSchemaDefinition, ... etc
		
		[Category("Aom Schema Definition")]
		public override String AomSchemaClassName
		{
			get { return AomStaticSchemaClassName ; }
		}
		
		[Category("Aom Schema Definition")]
		public override Definition AomSchemaDefinition
		{
			get { return Teltero.AMSchema.Definition ; }
		}
#endregion
		
#endregion

#region Implement Virtual Methods from the Base Types


		
		/// <summary>
		/// The counter restarts at 1, not 0, so the first generated key is "New Item (1)".
		/// </summary>
		protected override void ResetNamingServiceCounter()
		{		
			NamingServiceCounter = 1 ;
		}

		/// <summary>
		/// Generates a key that is not yet in the map. For example, with the counter at 1 and "New
		/// Item (1)" already taken, the loop moves to the next name and advances the counter, and
		/// the final increment leaves the counter pointing past the key that was returned.
		/// </summary>
		protected override string NextKey()
		{
			//Replace the AOM wildard and namme the new item
			string key = NamingServicePattern ;
			key = key.Replace("*", NamingServiceCounter.ToString()) ;
			
			//Check the new key is unique. If a unique name has not been generated, generate a new new.
            while (m_collection.ContainsKey(key))
			{
				key = AomMapNamingServiceString.Next(key, NamingServicePattern) ;
				NamingServiceCounter  ++ ;
			}
			// Advances the counter even when the first candidate was free, so the next call starts
			// from the following number.
			NamingServiceCounter ++ ;
			return key ;
		}
#endregion
		public override string ToString()
		{
			return Xml;
		}
	}
	#endregion AccountDictionary
}
