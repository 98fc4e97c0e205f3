/*
 * Keeps URMPrivilege objects in a map keyed by each privilege's Name, and makes up unused default
 * names for new entries. ManufactureInstance picks the concrete type, resets it and attaches an
 * AomArray view. The base map then calls the key, element-making and naming overrides here.
 * NamingServiceCounter is per-instance state: ResetNamingServiceCounter sets it to 1 and NextKey
 * advances it.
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
	[ValroTro.Aom.Serialization.Attributes.AomXmlClassAttribute(FullyQualifiedName="AM.URMPrivilegeDictionary")]
	public class URMPrivilegeDictionary : AomMap<string, URMPrivilege>
	{
		#region Fields and Constants
		/// <summary>
		/// Number that replaces the * in NamingServicePattern on the next NextKey call.
		/// </summary>
		protected ulong NamingServiceCounter;
		public static string AomStaticSchemaClassName = "AM.URMPrivilegeDictionary";
		/// <summary>
		/// The pattern has no space before the parenthesis, so names come out as "New
		/// Privilege(1)".
		/// </summary>
		public static string NamingServicePattern = "New Privilege(*)";
		public static Assembly SubClassAssembly = null;
		public static string SubClassName = null;
		#endregion Fields and Constants

		#region Construction
		protected URMPrivilegeDictionary()
		{
			//
			// Define the key for the map, which is the name of the property that
			// should be associated with this key
			//
			SetKey("Name");
		}
		#endregion Construction

		#region Key Handling
		/// <summary>
		/// A key is written through the Name setter, which raises change events; an element that is
		/// not a URMPrivilege makes the cast throw.
		/// </summary>
		protected override void SetKeyProperty(AomObjectBase o, Object value)
		{
			((URMPrivilege)(object)o).Name = (System.String)value;
		}
		#endregion Key Handling

		#region URMPrivilegeDictionaryical Interface

		#region Initializers and Accessors

		/// <summary>
		/// Returns the element's stored Name, or its schema default when none is stored.
		/// </summary>
		protected override Object GetKeyProperty(AomObjectBase o)
		{
			return ((URMPrivilege)(object)o).Name;
		}

		#endregion Initializers and Accessors

		#region Element Manufacturing
		protected override AomObjectBase ManufactureElementInstance()
		{
			return URMPrivilege.ManufactureInstance();
		}
		#endregion Element Manufacturing

		#endregion URMPrivilegeDictionaryical Interface

		#region Constructors
		
		public URMPrivilegeDictionary(IEqualityComparer<System.String> theComparer) : base(theComparer)
		{
			//
			// Define the key for the map, which is the name of the property that
			// should be associated with this key
			//
			SetKey("Name");
		}
		#endregion Constructors

		#region Factory Methods

		public static URMPrivilegeDictionary ManufactureInstance()
		{
			URMPrivilegeDictionary o = null;

			// The subclass route needs an assembly and a non-empty class name. It invokes the
			// named type's static ManufactureInstance with the single argument false. A result of
			// another type becomes null through the as cast.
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
					}) as URMPrivilegeDictionary;
			}
			else
			{
				// The base map gets a comparer that ignores case under the invariant culture, so
				// names differing only in case compare as the same key.
				o = new URMPrivilegeDictionary(StringComparer.InvariantCultureIgnoreCase);
			}

			if (o == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class URMPrivilegeDictionary");
			}

			// Reset runs on both routes before the array view is attached.
			o.Reset();

			AomArray<URMPrivilege> array = AomArray<URMPrivilege>.ManufactureInstance(true);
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
				return "AM.URMPrivilegeDictionary";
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
			// Example: with the counter at 1 the first candidate is "New Privilege(1)".
			name = name.Replace("*", NamingServiceCounter.ToString());

			// Each clash with an existing key asks AomMapNamingServiceString.Next for a new
			// candidate and advances the counter with it.
			while (m_collection.ContainsKey(name))
			{
				name = AomMapNamingServiceString.Next(name, NamingServicePattern);
				NamingServiceCounter++;
			}

			// One more step so the next call starts past this name; with one clash starting at 1,
			// the counter ends at 3.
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
