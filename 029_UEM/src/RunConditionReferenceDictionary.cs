/*
 * Keyed collection of RunConditionReference objects, indexed by each element's
 * ReusableConditionNode string. The base map is given the key property's name in both
 * constructors, and it reads and writes that key through two overrides that cast each element.
 * ManufactureInstance builds either a configured subclass, found by reflection, or this class with
 * a case-insensitive invariant-culture comparer. It then resets the instance and attaches a fresh
 * array view. NextKey hands out unused keys from the "New Item (*)" pattern, using a counter that
 * ResetNamingServiceCounter sets back to 1.
 */
using System;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml;
using System.Xml.Serialization;

using ValroTro.Aom;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Generic;
using System.Collections;
using ValroTro.Aom.Attributes;
using System.Collections.Generic;
using Common.Auditing;
using System.Reflection;

namespace UEM
{
	/// <summary>
	/// Root Class for RunConditionReferenceDictionary
	/// </summary>
	[Serializable()]
	[AomXmlClass(FullyQualifiedName="UEM.RunConditionReferenceDictionary")]
	public class RunConditionReferenceDictionary : AomMap<string, RunConditionReference>
	{
		/// <summary>
		/// Both are used only when the assembly is set and the name is non-empty. The named type
		/// must expose a static ManufactureInstance that takes one argument, which receives false,
		/// and its result must be a RunConditionReferenceDictionary. Otherwise the null check below
		/// throws AomApplicationException.
		/// </summary>
		public static Assembly SubClassAssembly;
		public static string SubClassName;

		#region Constructor

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214")]
		protected RunConditionReferenceDictionary()
			:
			base()
		{
			// The key property's name tells the base map which element value each key mirrors.
			// This constructor passes no comparer, unlike the public one.
			base.SetKey("ReusableConditionNode");
		}

		/// <summary>
		/// The casts throw InvalidCastException when o is not a RunConditionReference or when value
		/// is a non-string. A null value passes the string cast.
		/// </summary>
		protected override void SetKeyProperty(AomObjectBase o, object value)
		{
			((RunConditionReference)o).ReusableConditionNode = (string)value;
		}

		protected override object GetKeyProperty(AomObjectBase o)
		{
			return ((RunConditionReference)o).ReusableConditionNode;
		}

		protected override AomObjectBase ManufactureElementInstance()
		{
			// Elements come from RunConditionReference's own factory, so that class's subclass
			// settings also apply to elements made by the map.
			return RunConditionReference.ManufactureInstance();
		}

		/// <summary>
		/// Constructor used during generation and deserialization of RunConditionReferenceDictionary
		/// </summary>
		public RunConditionReferenceDictionary(System.Collections.Generic.IEqualityComparer<string> theComparer)
			:
			base(theComparer)
		{
			base.SetKey("ReusableConditionNode");
		}
		
		public static RunConditionReferenceDictionary ManufactureInstance()
		{
			RunConditionReferenceDictionary instance = null;
			if ((SubClassAssembly != null) && (SubClassName!=null) && (SubClassName.Length>0)) 
			{
				Type objectType = SubClassAssembly.GetType(SubClassName);
				instance = objectType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[] { false }) as RunConditionReferenceDictionary;
				if (instance == null)
				{
				}
			}
			else
			{
				// With this comparer, keys that differ only in letter case, such as "Cond" and
				// "COND", count as the same key.
				instance = new RunConditionReferenceDictionary(StringComparer.InvariantCultureIgnoreCase);
			}
			if (instance == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class RunConditionReferenceDictionary");
			}
			// Reset runs before ArrayView is assigned, so the new array view is attached to the
			// already-reset map.
			instance.Reset();
			AomArray<RunConditionReference> arrayView;
			arrayView=AomArray<RunConditionReference>.ManufactureInstance(true);
			instance.ArrayView = arrayView;
			return instance;
		}

		#endregion

		#region GetAomSchemaDefinition

		#region GetAomSchemaDefinition (Instance Wrapper)

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.BestPractices", "CA1814")]
		public static string AomStaticSchemaClassName = "UEM.RunConditionReferenceDictionary";
		#endregion
		#region Nullified definitions to cause build errors

		#endregion
		#region GetAomSchemaDefinition (Instance Wrapper)

		[System.ComponentModel.Category("Aom Schema Definition")]		
		public override string AomSchemaClassName
		{
			get
			{
				return "UEM.RunConditionReferenceDictionary";
			}
		}
		#endregion
		#region Nullified definitions to cause build errors

		#endregion

		#region GetAomSchemaDefinition (Instance Wrapper)

		[System.ComponentModel.Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get
			{
				return UEMObjects.Schema.UEMObjectsSchema.Definition;
			}
		}
		#endregion
		#region Nullified definitions to cause build errors

		#endregion

		#endregion

		#region Naming Service

		public static string NamingServicePattern = "New Item (*)";
		/// <summary>
		/// The counter starts at 0, so a key requested before any counter reset comes out as "New
		/// Item (0)".
		/// </summary>
		protected ulong NamingServiceCounter = 0;

		protected override void ResetNamingServiceCounter()
		{
			NamingServiceCounter = 1;
		}

		/// <summary>
		/// After a reset the counter is 1, so the first candidate is "New Item (1)". If that key is
		/// free, it is returned and the counter becomes 2. Each collision moves to the next
		/// candidate and adds one more to the counter before the final increment.
		/// </summary>
		protected override string NextKey()
		{
			string key = RunConditionReferenceDictionary.NamingServicePattern;
			key = key.Replace("*", NamingServiceCounter.ToString());

			while (m_collection.ContainsKey(key))
			{
				key = AomMapNamingServiceString.Next(key, RunConditionReferenceDictionary.NamingServicePattern);
				NamingServiceCounter++;
			}
			NamingServiceCounter++;

			return key;
		}
		#endregion

		#region ToString
		/// <summary>
		/// Returns the object's XML form from the base class, not a short label.
		/// </summary>
		public override string ToString()
		{
			return this.Xml;
		}
		#endregion
    }
}
