namespace Bravitor.AM
{
	using System;
	using System.ComponentModel;
	using System.Collections;
	using System.Collections.Generic;
	using System.Reflection;
	using ValroTro.Aom;
	using ValroTro.Aom.Events;
	using ValroTro.Aom.Generic;
	using ValroTro.Aom.Transactions;
	using ValroTro.Aom.Serialization.Attributes;

	using ValroTro.Aom.Schema;
	using ValroTro.Aom.Schema.Structures;

	/// <summary>
	/// Collection of ActiveDirectory group name to SID mappings sorted by ActiveDirectory group name. <br/><br/>If the user has an explicit rule mapping matching the AD group they are a memeber of, this take precedence over the 	AppliesTo rules evaluated in the order within each Bravitor.AM.ProcessingRuleBlock.
	/// 
	///Used by ProcessingRuleBlock.
	/// </summary>
	[Serializable]
	[AomXmlClass(FullyQualifiedName = "AM.GroupRuleDictionary")]
	public class GroupRuleDictionary : AomMap<string, Bravitor.AM.GroupRule>
	{
		/// <summary>
		/// Assembly containing the replacement class for Bravitor.AM.GroupRuleDictionary
		/// You must first set the subclass name before setting this assembly.
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly = null;

		/// <summary>
		/// Subclass Name for Bravitor.AM.GroupRuleDictionary
		/// Set the subclass name before setting the assembly.
		/// </summary>
		public static string SubClassName = null;

		/// <summary>
		/// Schema class name string for Bravitor.AM.GroupRuleDictionary
		/// </summary>
		new public static string AomStaticSchemaClassName = "AM.GroupRuleDictionary";

		/// <summary>
		/// The naming service pattern for subitems of AM.GroupRuleDictionary
		/// </summary>
		new public static string NamingServicePattern = "Group Rule (*)";

		/// <summary>
		/// The auto naming service counter.
		/// </summary>
		protected ulong NamingServiceCounter;
		
		/// <summary>
		/// Protected constructor to avoid direct instantiation of the object, use the factory method 'ManufactureInstance' instead to construct objects.
		/// </summary>
		protected GroupRuleDictionary() : base()
		{
			// Entries are keyed by the Name property inherited from Rule, not by DisplayName or
			// SID.
			base.SetKey("Name");
		}

		#region Key Handling

		/// <summary>
		/// Set the value of the index property on the given item.
		/// </summary>
		/// <param name="o">The object to set the property on.</param>
		/// <param name="value">The value to set.</param>
		protected override void SetKeyProperty(AomObjectBase o, object value)
		{
			((Bravitor.AM.GroupRule)o).Name = (string)value;
		}

		/// <summary>
		/// Get the value of the index property on the given item.
		/// </summary>
		/// <param name="o">The objecto to get the property from.</param>
		/// <returns>The value of the index property.</returns>
		protected override object GetKeyProperty(AomObjectBase o)
		{
			// The cast assumes every element is a GroupRule.
			return ((Bravitor.AM.GroupRule)o).Name;
		}

		#endregion

		/// <summary>
		/// Constructor to allow for specification of a comparer.
		/// </summary>
		/// <param name="theComparer">The comparer to use.</param>
		public GroupRuleDictionary(IEqualityComparer<string> theComparer)
			: base(theComparer)
		{
			base.SetKey("Name");
		}

		/// <summary>
		/// Abstract method for manufacturing associated child aom objects
		/// </summary>
		/// <returns>A new aom object.</returns>
		protected override AomObjectBase ManufactureElementInstance()
		{
			return Bravitor.AM.GroupRule.ManufactureInstance();
		}



		/// <summary>
		/// This is the main factory method, to create an instance of AM.GroupRuleDictionary
		/// </summary>
		/// <returns>Builds a new instance of AM.GroupRuleDictionary</returns>
		public static GroupRuleDictionary ManufactureInstance()
		{
			GroupRuleDictionary newObject = null;

			// Go through this code path if there is a sub class assembly defined
			if (SubClassAssembly != null
				&& SubClassName != null && SubClassName.Length > 0)
			{
				System.Type newSubClassType = SubClassAssembly.GetType(SubClassName);
				// The replacement's ManufactureInstance receives a single false argument.
				newObject = newSubClassType.InvokeMember("ManufactureInstance",
						BindingFlags.InvokeMethod, null, null, new object[] { false }) as AM.GroupRuleDictionary;

				if (newObject == null)
				{
					/*<PM!94ba4e33-9864-4e2c-b10b-8dbecaa93084!@PM>The replacement class 'Bravitor.AM.GroupRuleDictionary' was not found. Check the assembly has been included in the list of referenced assemblies during compilation.</PM>*/
				}
			}
			else
			{
				// This is the normal code path
				newObject = new AM.GroupRuleDictionary(StringComparer.InvariantCultureIgnoreCase);
			}

			if (newObject == null)
			{
				// Unexpected - no subclass found, but the base version couldn't be allocated
				throw new AomApplicationException("ERROR: Failed to create an instance of class GroupRuleDictionary");
			}

			// Reset the object
			newObject.Reset();

			// Assign the statically typed array wrapper.
			AomArray<Bravitor.AM.GroupRule> _tempArray = AomArray<Bravitor.AM.GroupRule>.ManufactureInstance(true);
			// The array view is attached after Reset, as in FolderCollection.
			newObject.ArrayView = _tempArray;

			return newObject;
		}

		#region Naming service

		/// <summary>
		/// Reset the naming service counter. Perform some custom initialisation.
		/// </summary>
		protected override void ResetNamingServiceCounter()
		{
			// Numbering starts at 1, so the first generated name is "Group Rule (1)".
			NamingServiceCounter = 1;
		}

		/// <summary>
		/// Get the next key to use for a new item.
		/// </summary>
		/// <returns>The next key.</returns>
		protected override string NextKey()
		{
			string retKey = NamingServicePattern;
			retKey = retKey.Replace("*", NamingServiceCounter.ToString());
			// Example: if "Group Rule (1)" exists, the loop moves on to the next candidate and
			// advances the counter until a free name is found.
			while (m_collection.ContainsKey(retKey))
			{
				retKey = AomMapNamingServiceString.Next(retKey, NamingServicePattern);
				NamingServiceCounter++;
			}
			// The counter moves past the returned name so the next call starts beyond it.
			NamingServiceCounter++;
			return retKey;
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Gets the schema class name relating to an instance of Bravitor.AM.GroupRuleDictionary
		/// </summary>
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				return "AM.GroupRuleDictionary";
			}
		}

		/// <summary>
		/// Gets the schema definition relating to an instance of Bravitor.AM.GroupRuleDictionary
		/// </summary>
		[Category("Aom Schema Definition")]
		public override Definition AomSchemaDefinition
		{
			get
			{
				return AMSchema.Definition;
			}
		}

		#endregion

		/// <summary>
		/// This method flattens out the GroupRuleDictionary object tree into an xml string.
		/// </summary> 
		/// <returns> The xml string value of this GroupRuleDictionary object tree. </returns>
		public override string ToString()
		{
			return this.Xml;
		}
		
	}

}
