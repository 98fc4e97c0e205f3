/*
 * Keeps CustomRule objects keyed by their Name through the AomMap base, with case-insensitive keys
 * when built by ManufactureInstance. NextKey produces default names such as "Custom Rule (1)" from
 * a counter. ManufactureInstance can delegate to a registered subclass, then resets the map and
 * attaches an AomArray as its ArrayView.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.ComponentModel;
using System.Collections;

using Common.Auditing;

using ValroTro.Aom;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Events;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;

namespace Teltero.AM
{
	[Serializable]
	[AomXmlClass(FullyQualifiedName = "AM.CustomRuleDictionary")]
	public class CustomRuleDictionary : AomMap<String, CustomRule>
	{
		#region Constructors & Initializers


		public static System.Reflection.Assembly SubClassAssembly = null;
		public static string SubClassName = null;

		/// <summary>
		/// This is the number NextKey tries first; ResetNamingServiceCounter sets it to 1.
		/// </summary>
		protected UInt64 NamingServiceCounter;

		/// <summary>
		/// Constructor - protected for use by ManufactureInstance
		/// </summary>
		protected CustomRuleDictionary()
			: base()
		{
			this.SetKey("Name");
		}

		/// <summary>
		/// A rule's key and its Name are one value: writing a key sets Name, and reading a key
		/// returns Name.
		/// </summary>
		protected override void SetKeyProperty(AomObjectBase o, object value)
		{
			CustomRule casto = (CustomRule)o;
			casto.Name = (String)value;
		}

		protected override object GetKeyProperty(AomObjectBase o)
		{
			CustomRule casto = (CustomRule)o;
			return casto.Name;
		}

		protected override AomObjectBase ManufactureElementInstance()
		{
			return CustomRule.ManufactureInstance();
		}

		public CustomRuleDictionary(System.Collections.Generic.IEqualityComparer<string> theComparer)
			: base(theComparer)
		{
			this.SetKey("Name");
		}


		/// <summary>
		/// Method to manufacture an object after resetting it to new instance state
		/// </summary>
		/// <returns>A new object instance after resetting it to new instance state</returns>
		public static CustomRuleDictionary ManufactureInstance()
		{
			CustomRuleDictionary theReturnObject = null;
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				Type objectType = SubClassAssembly.GetType(SubClassName);
				// Unlike the element classes, this subclass factory is called with a single false
				// argument.
				theReturnObject = objectType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[]{false}) as CustomRuleDictionary;
			}
			else
			{
				// InvariantCultureIgnoreCase makes "Custom Rule (1)" and "custom rule (1)" the
				// same key.
				theReturnObject = new CustomRuleDictionary(StringComparer.InvariantCultureIgnoreCase);
			}

			if (theReturnObject == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class " + "CustomRuleDictionary");
			}

			theReturnObject.Reset();

			// The ArrayView is attached after Reset and only on the success path.
			AomArray<CustomRule> array = AomArray<CustomRule>.ManufactureInstance(true);
			theReturnObject.ArrayView = array;

			return theReturnObject;
		}


		#endregion

		#region Schema Code


		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				return CustomRuleDictionary.AomStaticSchemaClassName;
			}
		}		
		
		[Category("Aom Schema Definition")]
		public override Definition AomSchemaDefinition
		{
			get
			{
				return AMSchema.Definition;
			}
		}


		public static string AomStaticSchemaClassName = "AM.CustomRuleDictionary";


		#endregion


		#region Object Naming
		public static string NamingServicePattern = "Custom Rule (*)";
		protected override void ResetNamingServiceCounter() { this.NamingServiceCounter = 1;}

		/// <summary>
		/// Example: with the counter at 1 and "Custom Rule (1)" free, that name is returned and the
		/// counter becomes 2. If the name is taken, each retry asks AomMapNamingServiceString.Next
		/// for another candidate and adds 1 to the counter, and the final step adds 1 more.
		/// </summary>
		protected override string NextKey()
		{

			string s = CustomRuleDictionary.NamingServicePattern;
			s = s.Replace("*", this.NamingServiceCounter.ToString());

			while (this.m_collection.ContainsKey(s))
			{
				s = ValroTro.Aom.AomMapNamingServiceString.Next(s, CustomRuleDictionary.NamingServicePattern);
				this.NamingServiceCounter += 1;
			}
			this.NamingServiceCounter += 1;

			return s;
		}
		#endregion


		#region Basic Methods

		public override string ToString()
		{
			return Xml;
		}

		#endregion


	}
}
