using System;
using ValroTro.Aom;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Events;
using ValroTro.Aom.Schema;
using System.ComponentModel;
using ValroTro.Aom.Serialization.Attributes;

namespace Seldavo.AM
{
	[Serializable]
	[AomXmlClass(FullyQualifiedName = "AM.URMGroupBehaviourDictionary")]
	public class URMGroupBehaviourDictionary : AomMap<string, URMGroupBehaviour>
	{
		public static System.Reflection.Assembly SubClassAssembly = null;

		/// <summary>
		/// This is the string name of the class to use to instantiate an instance of this object.
		/// Refer to ValroTro Aom Generics Polymorphism documentation for more information on how to use
		/// this.
		/// </summary>
		public static string SubClassName = null;
		/// <summary>
		/// This is the pattern used for creating simple generic names within this map 
		/// </summary>
		public static string NamingServicePattern = "New Group Membership Action(*)";
		/// <summary>
		/// The schema class name of this class
		/// </summary>
		public static string AomStaticSchemaClassName = "AM.URMGroupBehaviourDictionary";
		/// <summary>
		/// This is the current last used counter for naming simple generic names within this map 
		/// </summary>
		protected UInt64 NamingServiceCounter;
		
		/// <summary>
		/// The key must be set to DisplayName before any element is added. The map reads and writes
		/// that property through GetKeyProperty and SetKeyProperty.
		/// </summary>
		protected URMGroupBehaviourDictionary() : base()
		{
			base.SetKey( "DisplayName" );
		}
		
		/// <summary>
		/// Renaming a key writes through to the element's DisplayName setter. That setter raises
		/// change events and runs inside a transaction.
		/// </summary>
		protected override void SetKeyProperty(AomObjectBase o, object value)
		{
			((URMGroupBehaviour)o).DisplayName = (string)value;
		}
			
		protected override object GetKeyProperty(AomObjectBase o)
		{
			return ((URMGroupBehaviour)o).DisplayName;
		}
			
		protected override AomObjectBase ManufactureElementInstance()
		{
			return URMGroupBehaviour.ManufactureInstance();
		}
				
		/// <summary>
		/// Creates and returns a new instance of this map with the specified string comparer
		/// </summary>
		public URMGroupBehaviourDictionary(System.Collections.Generic.IEqualityComparer<string> theComparer) : base(theComparer)
		{
			base.SetKey( "DisplayName" );
		}
		
		/// <summary>
		/// Creates an instance with a case-insensitive invariant culture string comparer and automatically creates and assigns an associated AomArray
		/// </summary>
		public new static URMGroupBehaviourDictionary ManufactureInstance()
		{
			URMGroupBehaviourDictionary x = null;
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				Type t = SubClassAssembly.GetType(SubClassName);
				object[] args = new object[1];
				// The subclass factory is called with a single argument, false. The subclass must
				// therefore expose a static ManufactureInstance that accepts one argument.
				args[0] = false;
				x = t.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, args) as URMGroupBehaviourDictionary;
			}
			else
			{
				// Keys are compared without regard to case. "new group membership action(1)"
				// therefore collides with "New Group Membership Action(1)".
				x = new URMGroupBehaviourDictionary(StringComparer.InvariantCultureIgnoreCase);
			}
				
			if (x == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class URMGroupBehaviourDictionary");
			}

			x.Reset();
		
			// An AomArray is attached as the ordered view of the map only after Reset has run.
			AomArray<URMGroupBehaviour> ary = AomArray<URMGroupBehaviour>.ManufactureInstance(true);
			x.ArrayView = ary;

			return x;
		}
		
		/// <summary>
		/// Gets the static schema definition class name value 
		/// </summary>
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get { return "AM.URMGroupBehaviourDictionary"; }
		}
		
		/// <summary>
		/// Gets the static schema definition value
		/// </summary>
		[Category("Aom Schema Definition")]
		public override Definition AomSchemaDefinition
		{
			get { return AMSchema.Definition; }
		}			
		
		protected override void ResetNamingServiceCounter()
		{
			// Generated names start at 1, so the first name is "New Group Membership Action(1)".
			NamingServiceCounter = 1;
		}

		protected override string NextKey()
		{
			string key = URMGroupBehaviourDictionary.NamingServicePattern;
			key = key.Replace("*", NamingServiceCounter.ToString());
			// The loop skips names that are already in use and advances the counter once for each
			// name it skips. The counter is raised once more after a free name is found. For
			// example, if (1) is taken, the method returns (2) and the counter becomes 3.
			while (m_collection.ContainsKey(key))
			{
				key = AomMapNamingServiceString.Next(key, URMGroupBehaviourDictionary.NamingServicePattern);
				NamingServiceCounter += 1;
			}
			NamingServiceCounter += 1;
			return key;
		}

		public override string ToString()
		{
			return base.Xml;
		}
	}
}
