/*
 * Keeps URMPolicy objects in a map keyed by each policy's Name, and makes up unused default names
 * for new entries. ManufactureInstance picks the concrete type, resets it and attaches an AomArray
 * view. The base map then calls the key, element-making and naming overrides here.
 * NamingServiceCounter is per-instance state: ResetNamingServiceCounter sets it to 1 and NextKey
 * moves it forward.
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
	[ValroTro.Aom.Serialization.Attributes.AomXmlClassAttribute(FullyQualifiedName="AM.URMPolicyDictionary")]
	public class URMPolicyDictionary : AomMap<string, URMPolicy>
	{
		#region Fields and Constants
		/// <summary>
		/// Number that replaces the * in NamingServicePattern on the next NextKey call; only
		/// ResetNamingServiceCounter moves it back.
		/// </summary>
		protected ulong NamingServiceCounter;
		public static string AomStaticSchemaClassName = "AM.URMPolicyDictionary";
		public static string NamingServicePattern = "New User Privilege Policy (*)";
		public static Assembly SubClassAssembly = null;
		public static string SubClassName = null;
		#endregion Fields and Constants

		#region Construction
		protected URMPolicyDictionary()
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
		/// Writes a key into the element's Name, so the key and Name hold the same value; an
		/// element that is not a URMPolicy makes the cast throw.
		/// </summary>
		protected override void SetKeyProperty(AomObjectBase o, Object value)
		{
			((URMPolicy)(object)o).Name = (System.String)value;
		}
		#endregion Key Handling

		#region URMPolicyDictionaryical Interface

		#region Initializers and Accessors

		protected override Object GetKeyProperty(AomObjectBase o)
		{
			return ((URMPolicy)(object)o).Name;
		}

		#endregion Initializers and Accessors

		#region Element Manufacturing
		protected override AomObjectBase ManufactureElementInstance()
		{
			return URMPolicy.ManufactureInstance();
		}
		#endregion Element Manufacturing

		#endregion URMPolicyDictionaryical Interface

		#region Constructors
		
		public URMPolicyDictionary(IEqualityComparer<System.String> theComparer) : base(theComparer)
		{
			//
			// Define the key for the map, which is the name of the property that
			// should be associated with this key
			//
			SetKey("Name");
		}
		#endregion Constructors

		#region Factory Methods

		public static URMPolicyDictionary ManufactureInstance()
		{
			URMPolicyDictionary o = null;

			// The subclass route runs only when an assembly and a non-empty class name are both
			// set. It invokes the named type's static ManufactureInstance with one argument,
			// false. Any result that is not a URMPolicyDictionary becomes null through the as cast
			// and is caught by the check below.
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
					}) as URMPolicyDictionary;
			}
			else
			{
				// Default route: the base map gets a comparer that ignores case under the
				// invariant culture, so "Policy A" and "policy a" compare as equal keys.
				o = new URMPolicyDictionary(StringComparer.InvariantCultureIgnoreCase);
			}

			if (o == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class URMPolicyDictionary");
			}

			// Reset runs on both routes before the array view is attached, so a subclass instance
			// gets the same setup as a default one.
			o.Reset();

			AomArray<URMPolicy> array = AomArray<URMPolicy>.ManufactureInstance(true);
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
				return "AM.URMPolicyDictionary";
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
			// Example: with the counter at 1 the first candidate is "New User Privilege Policy
			// (1)".
			name = name.Replace("*", NamingServiceCounter.ToString());

			// While the candidate is already a key, AomMapNamingServiceString.Next builds the next
			// candidate from it, and the counter advances with each try.
			while (m_collection.ContainsKey(name))
			{
				name = AomMapNamingServiceString.Next(name, NamingServicePattern);
				NamingServiceCounter++;
			}

			// One more step after the loop, so the next call starts past this name; returning
			// "(1)" with no clash leaves the counter at 2.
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
