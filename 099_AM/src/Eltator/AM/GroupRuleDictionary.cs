using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Reflection;
using System.ComponentModel;
using System.Runtime;


using ValroTro.Aom;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Generic;

namespace Eltator.AM
{
	/// <summary>
	/// Aom service schema class name: AM.GroupRuleDictionary
	/// </summary>
	[Serializable()]
	[AomXmlClassAttribute(FullyQualifiedName = "AM.GroupRuleDictionary")]

	public class GroupRuleDictionary: AomMap<string, GroupRule>
	{
		#region Field declaration

		public static string AomStaticSchemaClassName = "AM.GroupRuleDictionary";
		/// <summary>
		/// The asterisk is replaced by the counter, giving names such as "Group Rule (1)".
		/// </summary>
		public static string NamingServicePattern = "Group Rule (*)";
		/// <summary>
		///	An optional attribute to specify an alternate assembly for the subclassed ManufactureInstance
		/// </summary>
		static public Assembly SubClassAssembly;

		/// <summary>
		///	An optional attribute to specify an alternate class name for the subclassed ManufactureInstance
		/// </summary>
		static public string SubClassName;
		protected ulong NamingServiceCounter;
		#endregion



		#region Protected constructor
		/// <remarks>
		/// Default constructor for class GroupRuleDictionary
		/// </remarks>
		protected
			GroupRuleDictionary() 
			: base()
		{
			// Group rules are keyed by display name, so two rules cannot share one name.
			this.SetKey("DisplayName");
		}

		#region delegate methods
		/// <summary>
		/// Abstract method override
		/// </summary>
		/// <seealso cref="AomMap{TKey, TObject}.SetKeyProperty(AomObjectBase, object)"/>
		protected override void SetKeyProperty(AomObjectBase o, object value)
		{
			((GroupRule)o).DisplayName = (string)value;
		}

		/// <summary>
		/// Abstract method override
		/// </summary>
		/// <seealso cref="AomMap{TKey, TObject}.GetKeyProperty(AomObjectBase)"/>
		protected override object GetKeyProperty(AomObjectBase o)
		{
			return (((GroupRule)o).DisplayName);
		}

		/// <summary>
		/// Abstract method override
		/// </summary>
		/// <seealso cref="AomMap{TKey, TObject}.ManufactureElementInstance()"/>
		protected override AomObjectBase ManufactureElementInstance()
		{
			return (Eltator.AM.GroupRule.ManufactureInstance());
		}
		#endregion
		
		#endregion


		#region Public constructor with IEqualityComparer<TKey>
		/// <summary>
		/// Constructor implementation of class GroupRuleDictionary
		/// </summary>
		public 
			GroupRuleDictionary(IEqualityComparer<string> theComparer): base(theComparer)
		{
			this.SetKey("DisplayName");
		}
		#endregion
		

		#region ManufactureInstance method
		/// <summary>
		/// Returns a new instance of class GroupRuleDictionary
		/// </summary>
		/// <remarks>
		/// Will return a new instance of class Eltator.AM.GroupRuleDictionary or an instance of a subclass defined by the attributes SubClassAssembly and SubClassName.
		/// </remarks>
		/// <returns>
		///	Instance of class Eltator.AM.GroupRuleDictionary
		/// </returns>
		static public 
			GroupRuleDictionary ManufactureInstance()
		{
			GroupRuleDictionary newObj = null;

			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
                Type classType = SubClassAssembly.GetType(SubClassName);

				newObj = classType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null,null, new object[] { false }) as GroupRuleDictionary;
			}
			else
			{
				// Display names compare case-insensitively, so "Admins" and "admins" collide.
				newObj = new GroupRuleDictionary(StringComparer.InvariantCultureIgnoreCase);
			}
			
			if(newObj == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class GroupRuleDictionary" );
			}

			newObj.Reset();
			// The array view gives an ordered list alongside the keyed map.
			AomArray<GroupRule> arrayOfElements = AomArray<GroupRule>.ManufactureInstance(true);
			newObj.ArrayView = arrayOfElements ;

			return newObj;
		}
		#endregion
		
		#region AomSchemaClassName property
		/// <summary>
		/// The name of this class' AOM schema
		/// </summary>
		/// <seealso cref="AomBase.AomSchemaClassName"/>
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName  
		{
			get
			{
				return ("AM.GroupRuleDictionary");
			}
		}
		#endregion


		#region AomSchemaDefinition property
		
		/// <summary>
		/// The schema definition object for class GroupRuleDictionary
		/// </summary>
		/// <seealso cref="AomBase.AomSchemaDefinition"/>
		[Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition  
		{
			get
			{
				return AMSchema.Definition;
			}
		}
		#endregion

		#region NamingServiceCounter resetter
		protected override void ResetNamingServiceCounter()
		{
			// Numbering restarts at 1 after a reset.
			NamingServiceCounter = 1;
		}
				#endregion
				#region GetNextKey method
		protected override string NextKey()
		{
			string pattern = NamingServicePattern;
			pattern = pattern.Replace("*", NamingServiceCounter.ToString());
			// Steps past names already taken until a free one is found.
			while(m_collection.ContainsKey(pattern))
			{
				pattern = AomMapNamingServiceString.Next(pattern, NamingServicePattern);
				NamingServiceCounter++;
			}
			// Moves past the returned number so the next call starts on an unused one.
			NamingServiceCounter++;
			return (pattern);
		}
		#endregion
		#region ToString method
		public override string ToString()
		{
			return base.Xml;
		} 
		#endregion
	}
}
