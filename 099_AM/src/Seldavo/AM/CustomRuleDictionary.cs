using System;
using ValroTro.Aom;

namespace Seldavo.AM
{
	/// <summary>
	/// Map of CustomRule objects keyed by each rule's Name; it generates default names from
	/// NamingServicePattern.
	/// </summary>
	[Serializable]
	[ValroTro.Aom.Serialization.Attributes.AomXmlClass(FullyQualifiedName="AM.CustomRuleDictionary")]
	public class CustomRuleDictionary : ValroTro.Aom.Generic.AomMap<String, CustomRule>
	{
		public static System.Reflection.Assembly SubClassAssembly;
		public static string SubClassName;
		public static string AomStaticSchemaClassName = "AM.CustomRuleDictionary";

		/// <summary>
		/// "*" is replaced by the counter, so the first generated key is "Custom Rule (1)".
		/// </summary>
		public static string NamingServicePattern = "Custom Rule (*)";
		protected ulong NamingServiceCounter;

		#region CTors / static generator
#pragma warning disable 628
		/// <summary>
		/// Keying on "Name" means that setting a key through the map writes the rule's Name, and
		/// reading a key reads it back.
		/// </summary>
		protected CustomRuleDictionary() : base()
		{
			//	Set the key property to a property in my element (if any exists)
			this.SetKey("Name");
		}
#pragma warning restore 628

		protected override void	SetKeyProperty(ValroTro.Aom.AomObjectBase o, object value)
		{
			((CustomRule)o).Name = (string)value;
		}

		protected override object GetKeyProperty(ValroTro.Aom.AomObjectBase o)
		{
			return ((CustomRule)o).Name;
		}

		protected override AomObjectBase ManufactureElementInstance()
		{
			return CustomRule.ManufactureInstance();
		}

		/// <summary>
		/// The map created by ManufactureInstance uses InvariantCultureIgnoreCase, so "custom rule
		/// (1)" and "Custom Rule (1)" are the same key.
		/// </summary>
		public CustomRuleDictionary(System.Collections.Generic.IEqualityComparer<String> theComparer) : base(theComparer)
		{
			//	Set the key property to a property in my element (if any exists)
			this.SetKey("Name");
		}

		public new static CustomRuleDictionary ManufactureInstance()
		{
			CustomRuleDictionary temp = null;

			if(CustomRuleDictionary.SubClassAssembly != null &&
				CustomRuleDictionary.SubClassName != null && 
				CustomRuleDictionary.SubClassName.Length > 0)
			{
				//	We are a subclassed object - we actually a diffeent type, hence we need to go and create
				// an instance of the subclass object rather than the derived base class
				Type subclass = CustomRuleDictionary.SubClassAssembly.GetType(CustomRuleDictionary.SubClassName);

				// The subclass factory is passed false so that it skips building an array of
				// CustomRule objects that deserialisation would replace anyway.
				temp = (subclass.InvokeMember("ManufactureInstance",
					System.Reflection.BindingFlags.InvokeMethod,
					null,
					null,
					new object[]{false}	//	We don't initalise the back end array of 'CustomRule' objects because we can instantly throw it away when
							//	we call SimpleDeserialise which will serialise the user array into our internal array (that means we needlessly allocate
							//	and delete memory when we could avoid this step).
					) as CustomRuleDictionary);
			}
			else
			{
				//	Non subclassed
				temp = new CustomRuleDictionary(System.StringComparer.InvariantCultureIgnoreCase);
			}


			if(temp == null)
			{
				throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class CustomRuleDictionary");
			}

			// Reset runs before ArrayView is assigned, so the view attached below is not affected
			// by it.
			temp.Reset();

			//	finally we pass the back end array the protected instance of our back array (sublcassed)
			//	this is neccessary for deserialisation
			ValroTro.Aom.Generic.AomArray<CustomRule> arrayView;
			// Every instance, subclassed or not, receives a new AomArray view, which
			// deserialisation requires.
			arrayView = ValroTro.Aom.Generic.AomArray<CustomRule>.ManufactureInstance(true);
				temp.ArrayView = arrayView;

			return temp;
		}

		#endregion

		#region Schema info typed accessors

		[System.ComponentModel.Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				return AomStaticSchemaClassName;
			}
		}

		[System.ComponentModel.Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get
			{
				return AMSchema.Definition;
			}
		}

		#endregion

		/// <summary>
		/// Counter restarts at 1, matching the first generated name "Custom Rule (1)".
		/// </summary>
		protected override void ResetNamingServiceCounter()
		{
			this.NamingServiceCounter = 1;
		}

		/// <summary>
		/// Returns the first pattern-based name not already a key. With "Custom Rule (1)" taken and
		/// the counter at 1, it advances the name and returns the next free one. The counter goes
		/// up once per collision and once more on return, so the next call starts beyond the name
		/// just issued.
		/// </summary>
		protected override string NextKey()
		{
			string key = CustomRuleDictionary.NamingServicePattern;
			key = key.Replace("*" , this.NamingServiceCounter.ToString());

			// while it exists try again
			while (this.m_collection.ContainsKey(key))
			{
				key = ValroTro.Aom.AomMapNamingServiceString.Next(key , CustomRuleDictionary.NamingServicePattern);
				this.NamingServiceCounter++;
			}

			this.NamingServiceCounter++;
			return key;
		}

		#region ToString
		public override string ToString()
		{
			return base.Xml;
		}
		#endregion
	}
}
