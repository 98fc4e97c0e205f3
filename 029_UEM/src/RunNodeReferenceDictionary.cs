/*
 * Keyed collection of RunNodeReference objects, indexed by each element's ResuableNode string.
 * Both constructors tell the base map that key property's name, and two overrides cast each
 * element to read or write it. ManufactureInstance delegates to a configured subclass by
 * reflection, or builds this class with a case-insensitive invariant-culture comparer. It then
 * resets the map and attaches a new array view. NextKey supplies unused keys from the "New Item
 * (*)" pattern.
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
	/// Root Class for RunNodeReferenceDictionary
	/// </summary>
	[Serializable()]
	[AomXmlClass(FullyQualifiedName="UEM.RunNodeReferenceDictionary")]
	public class RunNodeReferenceDictionary : AomMap<string, RunNodeReference>
	{
		/// <summary>
		/// These take effect only when the assembly is set and the name is non-empty. The named
		/// type's static ManufactureInstance is called with one argument, false, and must return a
		/// RunNodeReferenceDictionary.
		/// </summary>
		public static Assembly SubClassAssembly;
		public static string SubClassName;

		#region Constructor

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214")]
		protected RunNodeReferenceDictionary()
			:
			base()
		{
			base.SetKey("ResuableNode");
		}

		/// <summary>
		/// The cast throws InvalidCastException for elements that are not RunNodeReference objects.
		/// Writing the key goes through the ResuableNode setter, so it raises that property's
		/// change events.
		/// </summary>
		protected override void SetKeyProperty(AomObjectBase o, object value)
		{
			((RunNodeReference)o).ResuableNode = (string)value;
		}

		protected override object GetKeyProperty(AomObjectBase o)
		{
			return ((RunNodeReference)o).ResuableNode;
		}

		protected override AomObjectBase ManufactureElementInstance()
		{
			// New elements are made by RunNodeReference's factory, so they come back already
			// reset.
			return RunNodeReference.ManufactureInstance();
		}

		/// <summary>
		/// Constructor used during generation and deserialization of RunNodeReferenceDictionary
		/// </summary>
		public RunNodeReferenceDictionary(System.Collections.Generic.IEqualityComparer<string> theComparer)
			:
			base(theComparer)
		{
			base.SetKey("ResuableNode");
		}
		
		public static RunNodeReferenceDictionary ManufactureInstance()
		{
			RunNodeReferenceDictionary instance = null;
			if ((SubClassAssembly != null) && (SubClassName!=null) && (SubClassName.Length>0)) 
			{
				Type objectType = SubClassAssembly.GetType(SubClassName);
				instance = objectType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[] { false }) as RunNodeReferenceDictionary;
				if (instance == null)
				{
				}
			}
			else
			{
				// Keys are compared ignoring case, so "Node" and "node" address the same element.
				instance = new RunNodeReferenceDictionary(StringComparer.InvariantCultureIgnoreCase);
			}
			if (instance == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class RunNodeReferenceDictionary");
			}
			// The map is reset first, and only then does it receive its array view.
			instance.Reset();
			AomArray<RunNodeReference> arrayView;
			arrayView=AomArray<RunNodeReference>.ManufactureInstance(true);
			instance.ArrayView = arrayView;
			return instance;
		}

		#endregion

		#region GetAomSchemaDefinition

		#region GetAomSchemaDefinition (Instance Wrapper)

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.BestPractices", "CA1814")]
		public static string AomStaticSchemaClassName = "UEM.RunNodeReferenceDictionary";
		#endregion
		#region Nullified definitions to cause build errors

		#endregion
		#region GetAomSchemaDefinition (Instance Wrapper)

		[System.ComponentModel.Category("Aom Schema Definition")]		
		public override string AomSchemaClassName
		{
			get
			{
				return "UEM.RunNodeReferenceDictionary";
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
		/// Because the counter starts at 0, a key requested before ResetNamingServiceCounter runs
		/// is "New Item (0)".
		/// </summary>
		protected ulong NamingServiceCounter = 0;

		protected override void ResetNamingServiceCounter()
		{
			NamingServiceCounter = 1;
		}

		/// <summary>
		/// For example, with the counter at 1 and "New Item (1)" already taken, the loop asks
		/// AomMapNamingServiceString for the next candidate and adds 1 to the counter. If that
		/// candidate is free, the counter is raised once more to 3 and the candidate is returned.
		/// </summary>
		protected override string NextKey()
		{
			string key = RunNodeReferenceDictionary.NamingServicePattern;
			key = key.Replace("*", NamingServiceCounter.ToString());

			while (m_collection.ContainsKey(key))
			{
				key = AomMapNamingServiceString.Next(key, RunNodeReferenceDictionary.NamingServicePattern);
				NamingServiceCounter++;
			}
			NamingServiceCounter++;

			return key;
		}
		#endregion

		#region ToString
		public override string ToString()
		{
			return this.Xml;
		}
		#endregion
    }
}
