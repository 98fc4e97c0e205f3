using System;
using System.ComponentModel;
using System.Collections.Generic;
using ValroTro.Aom;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Generic;

namespace Brisafen.AM
{
	[Serializable()]
	[AomXmlClass(FullyQualifiedName = "AM.GroupRuleDictionary")]
	public partial class GroupRuleDictionary: AomMap<string, GroupRule>
	{
		/// <summary>
		/// Optionally specify a Sub Class dertived from the auto-generated class.
		/// </summary>
		/// <remarks>
		/// Usage: Parent.SubClassAssembly = Assembly.Load("ProductBuild2003");  Parent.SubClassName = ""Product2003.TestConfigParent"";
		/// </remarks>
		public static System.Reflection.Assembly SubClassAssembly = null;
		public static string SubClassName = null;

		/// <summary>
		/// Default constructor.
		/// </summary>
		protected GroupRuleDictionary(): base()
		{	
			// Group rules are keyed by the Name property inherited from Rule, not by DisplayName
			// or SID.
			SetKey("Name");
		}

		protected override void SetKeyProperty(AomObjectBase o, object value)
		{
			((GroupRule)o).Name = (string)value;
		}

		protected override object GetKeyProperty(AomObjectBase o)
		{
			return ((GroupRule)o).Name;
		}

		protected override AomObjectBase ManufactureElementInstance()
		{
			return GroupRule.ManufactureInstance();
		}

		/// <summary>
		/// Override default constructor that takes a comparer that should be used in comparing the object's key.
		/// </summary>
		/// <param name="theComparer">The comparer.</param>
		public GroupRuleDictionary(IEqualityComparer<string> theComparer): base(theComparer)
		{	
			SetKey("Name");
		}

		public static new GroupRuleDictionary ManufactureInstance()
		{
			GroupRuleDictionary theTempObject = null;						

			if (GroupRuleDictionary.SubClassAssembly != null && GroupRuleDictionary.SubClassName != null && GroupRuleDictionary.SubClassName.Length > 0)
			{
				// Create an instance of the specified Sub class
				System.Type theObjectType = GroupRuleDictionary.SubClassAssembly.GetType(GroupRuleDictionary.SubClassName);
				// Like FolderCollection, the subclass factory is called with a single false
				// argument, so the subclass must expose ManufactureInstance(bool).
				theTempObject = theObjectType.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, new object[]{false}) as GroupRuleDictionary;
			}
			else
			{
				// Create an instance of the vanilla class
				theTempObject = new GroupRuleDictionary(StringComparer.InvariantCultureIgnoreCase);
			}

			// Last resort, if we didn't find our new object this is a FATAL error
			if (theTempObject == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class GroupRuleDictionary");
			}
			
			// Clear the object
			theTempObject.Reset();

			// Make sure we call the new redefinition on AomMap - so we can create an AomArray object
			AomArray<GroupRule> theTempArray = AomArray<GroupRule>.ManufactureInstance(true);
			// The array view is set after Reset, so it survives the reset.
			theTempObject.ArrayView = theTempArray;

			return theTempObject;
		}

		#region Standard Attributes

		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				return "AM.GroupRuleDictionary";
			}
		}

		public static string AomStaticSchemaClassName = "AM.GroupRuleDictionary";

		[Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get
			{
				return AMSchema.Definition;
			}
		}
		#endregion

		#region NamingService

		/// <summary>
		/// Generated names fill "*" with the counter, for example "Group Rule (1)", "Group Rule
		/// (2)".
		/// </summary>
		public static string NamingServicePattern = "Group Rule (*)";

		protected ulong NamingServiceCounter;

		protected override void ResetNamingServiceCounter()
		{
			NamingServiceCounter = 1;
		}

		/// <summary>
		/// Create a new unique element name based on the pattern.
		/// </summary>
		protected override string NextKey()
		{
			string theKey = NamingServicePattern;
			theKey = theKey.Replace("*", NamingServiceCounter.ToString());

			// The loop advances past taken names, and the final increment moves the counter past
			// the key returned. For example, with only "Group Rule (1)" taken and the counter at
			// 1, the counter ends at 3.
			while (m_collection.ContainsKey(theKey))
			{
				theKey = AomMapNamingServiceString.Next(theKey, NamingServicePattern);
				NamingServiceCounter++;
			}
			NamingServiceCounter++;
			return theKey;
		}
		#endregion

		#region ToString
		/// <summary>
		/// Convenience ToString() override which returns the object as Xml.
		/// </summary>
		public override string ToString()
		{
			return this.Xml;
		}
		#endregion
	}
}
