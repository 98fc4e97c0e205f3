/*
 * Keeps URMPolicyReference objects in a map keyed by each reference's Policy string.
 * ManufactureInstance picks a configured subclass or a case-insensitive default, resets it and
 * attaches an AomArray view. The base map calls the overrides here to read and write keys, create
 * elements and make default names. NamingServiceCounter is the per-instance number that NextKey
 * puts into "New Item (*)".
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;
using System.Reflection;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom;
using ValroTro.Aom.Attributes;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Transactions;

namespace AM
{
	[System.SerializableAttribute]
	[ValroTro.Aom.Serialization.Attributes.AomXmlClassAttribute(FullyQualifiedName="AM.URMPolicyReferenceDictionary")]
	public class URMPolicyReferenceDictionary : AomMap<string, URMPolicyReference>
	{
		#region Fields and Constants
		protected ulong NamingServiceCounter;
		public static string AomStaticSchemaClassName = "AM.URMPolicyReferenceDictionary";
		public static string NamingServicePattern = "New Item (*)";
		public static Assembly SubClassAssembly = null;
		public static string SubClassName = null;
		#endregion Fields and Constants

		#region Construction
		protected URMPolicyReferenceDictionary()
		{
			//
			// Define the key for the map, which is the name of the property that
			// should be associated with this key
			//
			SetKey("Policy");
		}
		#endregion Construction

		#region Key Handling
		/// <summary>
		/// Writing a key goes through the Policy setter, so it raises that property's Changing and
		/// Changed events and may run a transaction.
		/// </summary>
		protected override void SetKeyProperty(AomObjectBase o, Object value)
		{
			((URMPolicyReference)(object)o).Policy = (System.String)value;
		}
		#endregion Key Handling

		#region URMPolicyReferenceDictionaryical Interface

		#region Initializers and Accessors

		/// <summary>
		/// Reading a key returns the stored Policy or its schema default, and throws when the
		/// schema has no entry for that attribute.
		/// </summary>
		protected override Object GetKeyProperty(AomObjectBase o)
		{
			return ((URMPolicyReference)(object)o).Policy;
		}

		#endregion Initializers and Accessors

		#region Element Manufacturing
		protected override AomObjectBase ManufactureElementInstance()
		{
			return URMPolicyReference.ManufactureInstance();
		}
		#endregion Element Manufacturing

		#endregion URMPolicyReferenceDictionaryical Interface

		#region Constructors
		
		public URMPolicyReferenceDictionary(IEqualityComparer<System.String> theComparer) : base(theComparer)
		{
			//
			// Define the key for the map, which is the name of the property that
			// should be associated with this key
			//
			SetKey("Policy");
		}
		#endregion Constructors

		#region Factory Methods

		public static URMPolicyReferenceDictionary ManufactureInstance()
		{
			URMPolicyReferenceDictionary o = null;

			// The subclass route needs an assembly and a non-empty name. It passes false to the
			// named type's static ManufactureInstance. A result of another type becomes null and
			// triggers the exception below.
			if ((SubClassAssembly != null) &&
				(SubClassName != null) &&
				(SubClassName.Length > 0))
			{
				Type type = SubClassAssembly.GetType(SubClassName);
				o = type.InvokeMember("ManufactureInstance",
					BindingFlags.InvokeMethod,
					null,
					null,
					new Object[] {
					false
					}) as URMPolicyReferenceDictionary;
			}
			else
			{
				// The base map gets a comparer that ignores case under the invariant culture, so
				// policy strings differing only in case compare as equal keys.
				o = new URMPolicyReferenceDictionary(StringComparer.InvariantCultureIgnoreCase);
			}

			if (o == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class URMPolicyReferenceDictionary");
			}

			// Reset runs on either route before the array view is attached.
			o.Reset();

			AomArray<URMPolicyReference> array = AomArray<URMPolicyReference>.ManufactureInstance(true);
			o.ArrayView = array;
			return o;
		}

		#endregion Factory Methods

		#region Schema Definition Helpers

		[System.ComponentModel.Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				return "AM.URMPolicyReferenceDictionary";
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

		#endregion Schema Definition Helpers

		#region Naming Service

		protected override void ResetNamingServiceCounter()
		{
			NamingServiceCounter = 1;
		}

		protected override String NextKey()
		{
			String name = NamingServicePattern;
			// Example: with the counter at 1 the first candidate is "New Item (1)".
			name = name.Replace("*", NamingServiceCounter.ToString());

			// Each clash asks AomMapNamingServiceString.Next for a new candidate and advances the
			// counter along with it.
			while (m_collection.ContainsKey(name))
			{
				name = AomMapNamingServiceString.Next(name, NamingServicePattern);
				NamingServiceCounter++;
			}

			// Moves past the returned name, so a fresh map hands out "New Item (1)" and then tries
			// "New Item (2)" on the following call.
			NamingServiceCounter++;
			return name;
		}

		#endregion Naming Service

		#region Utility Methods

		public override String ToString()
		{
			return Xml;
		}

		#endregion Utility Methods
	}
}
