/*
 * Holds UserRule objects in a map keyed by each rule's Name and names new entries automatically.
 * ManufactureInstance builds the map, either through a configured subclass found by reflection or
 * directly with a case-insensitive invariant comparer, then resets it and attaches a new array
 * view. NextKey draws names from NamingServicePattern, sharing NamingServiceCounter with
 * ResetNamingServiceCounter, which sets it to 1.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;
using ValroTro.Aom;
using ValroTro.Aom.Generic;
using Common.Auditing;

namespace Brisafen.AM
{
	[
	Serializable,
	ValroTro.Aom.Serialization.Attributes.AomXmlClass(FullyQualifiedName = "AM.UserRuleDictionary"),
	]
	public class UserRuleDictionary : AomMap<string, UserRule>
	{
		// Managed class accessors.
		public static Assembly SubClassAssembly;
		public static string SubClassName;
		public static string AomStaticSchemaClassName = "AM.UserRuleDictionary";
		
		/// <summary>
		/// The asterisk is replaced by the counter, so a counter of 1 gives "User Rule (1)".
		/// </summary>
		public static string NamingServicePattern = "User Rule (*)";

		protected ulong NamingServiceCounter;

		// Protected constructor to prevent direct construction.
		protected UserRuleDictionary() : base()
		{
			SetKey("Name");
		}

		protected override void SetKeyProperty(AomObjectBase o, object value)
		{
			((UserRule) o).Name = (string)value;
		}
		protected override object GetKeyProperty(AomObjectBase o)
		{
			return ((UserRule) o).Name;
		}
		protected override AomObjectBase ManufactureElementInstance()
		{
			return UserRule.ManufactureInstance();
		}
		
		public UserRuleDictionary(IEqualityComparer<string> theComparer)
			: base(theComparer)
		{
			SetKey("Name");
		}
		
		public static UserRuleDictionary ManufactureInstance()
		{
			UserRuleDictionary instance = null;

			// If the class has been extended by a subclass, let the subclass construct the instance instead of this class.
			if(SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				Type theType = SubClassAssembly.GetType(SubClassName);
				// The subclass's static ManufactureInstance is called with a single false
				// argument; a result that is not a UserRuleDictionary becomes null through as and
				// triggers the exception below.
				instance = theType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new Object[] {false}) as UserRuleDictionary;
			}
			else
			{
				instance = new UserRuleDictionary(StringComparer.InvariantCultureIgnoreCase);
			}
			if(instance == null)
				throw new AomApplicationException("ERROR: Failed to create an instance of class UserRuleDictionary");
			instance.Reset();
			AomArray<UserRule> arrayView = AomArray<UserRule>.ManufactureInstance(true);
			instance.ArrayView = arrayView;
			return instance;
		}

		[ System.ComponentModel.CategoryAttribute("Aom Schema Definition") ]
		public override string AomSchemaClassName
		{
			get
			{
				return "AM.UserRuleDictionary";
			}
		}

		[ System.ComponentModel.CategoryAttribute("Aom Schema Definition") ]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get
			{
				return AMSchema.Definition;
			}
		}

		protected override void ResetNamingServiceCounter()
		{
			NamingServiceCounter = 1; // Start at 1
		}

		protected override string NextKey()
		{
			string newKey = NamingServicePattern;
			newKey = newKey.Replace(@"*", NamingServiceCounter.ToString());
	
			// On a clash the candidate is advanced by AomMapNamingServiceString.Next and the
			// counter moves with it, until the name is unused.
			while(m_collection.ContainsKey(newKey))
			{
				newKey = AomMapNamingServiceString.Next(newKey, NamingServicePattern);
				NamingServiceCounter++;
			}
			// Moving past the returned number lets the next call start fresh; from 1 with no
			// clash, "User Rule (1)" is returned and the counter becomes 2.
			NamingServiceCounter++;
			return newKey;
		}
		
		public override string ToString()
		{
			return base.Xml;
		}
	} // End of class
} // End of namespace
