/*
 * Keeps EventlogControl objects in a map keyed by their Path value. ManufactureInstance builds it
 * with an invariant-culture, case-insensitive comparer unless a subclass is registered, then
 * resets it and attaches an array view. GetKeyProperty and SetKeyProperty map the key onto Path,
 * ManufactureElementInstance defers to EventlogControl's factory, and NextKey produces unused
 * names from NamingServicePattern.
 */
#region Compiler Directives

using System;
using ValroTro.Aom;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Transactions;
using System.Collections;
using System.Collections.Generic;

#endregion

namespace Bravitor.AM
{
	/// <summary>
	/// A dictionary of EventlogControl objects. 
	/// </summary>
	[Serializable]
	[AomXmlClass(FullyQualifiedName="AM.EventlogControlDictionary")]
	public class EventlogControlDictionary : AomMap<System.String, EventlogControl>
	{
		#region Public Members
		#region Manufacture Support
		/// <summary>
		/// ManufactureInstance builds the named subclass instead of this type only when
		/// SubClassAssembly is set and SubClassName is non-empty.
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly;
		public static string SubClassName;
		#endregion
		#region Object Naming Service
		public static string NamingServicePattern = "New Item (*)";
		#endregion
		#endregion
		#region Internal Optimisation Members
		#region Object Naming Service
		/// <summary>
		/// This is the number NextKey puts in place of the asterisk. ResetNamingServiceCounter sets
		/// it back to 1.
		/// </summary>
		protected ulong NamingServiceCounter;
		#endregion
		#endregion
		#region Implementation
		#region Creation And Destruction
		protected EventlogControlDictionary()
			: base()
		{
			// This name has to match the Path property that GetKeyProperty and SetKeyProperty read
			// and write.
			base.SetKey("Path");
		}

		protected override void SetKeyProperty(AomObjectBase o, object value)
		{
			((EventlogControl)o).Path = (System.String)value;
		}
		protected override object GetKeyProperty(AomObjectBase o)
		{
			return ((EventlogControl)o).Path;
		}
		protected override AomObjectBase ManufactureElementInstance()
		{
			return EventlogControl.ManufactureInstance();
		}
		/// <summary>
		/// Keys are compared with theComparer. ManufactureInstance passes the invariant-culture
		/// ignore-case comparer, so "C:\Logs" and "c:\logs" count as the same key.
		/// </summary>
		public EventlogControlDictionary(IEqualityComparer<System.String> theComparer)
			: base(theComparer)
		{
			base.SetKey("Path");
		}
		#region Manufacture Methods
		public static EventlogControlDictionary ManufactureInstance()
		{
			EventlogControlDictionary theObject = null;

			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				// See if the subclass assembly is registered and try and manufacture an instance using the subclass specified in the schema
				System.Type theSubClassType = SubClassAssembly.GetType(SubClassName);
				theObject = theSubClassType.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, new object[]{false}) as EventlogControlDictionary;
				
				// If an exception is not throw then most likely the subclass implementation is deficient
				if (theObject == null)
				{
				}
			}
			else
			{
				// Manufacture an instance of the Object
				theObject = new EventlogControlDictionary(StringComparer.InvariantCultureIgnoreCase);
			}

			// Null here means the subclass's ManufactureInstance returned something that is not an
			// EventlogControlDictionary.
			if (theObject == null)
			{
                throw new AomApplicationException("ERROR: Failed to create an instance of class EventlogControlDictionary");
			}

			theObject.Reset();

			// Initialise the dictionary 
			AomArray<EventlogControl> theArrayView = AomArray<EventlogControl>.ManufactureInstance(true);
			theObject.ArrayView = theArrayView;

			return theObject;
		}
		#endregion
		#endregion
		#region AOM Object Meta-information
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				return "AM.EventlogControlDictionary";
			}
		}

		[System.ComponentModel.Category("Aom Schema Definition")]
		public override Definition AomSchemaDefinition
		{
			get
			{
				return AMSchema.Definition;
			}
		}
		#endregion
		#region Object Naming Service
		protected override void ResetNamingServiceCounter()
		{
			NamingServiceCounter = 1;
		}
		protected override string NextKey()
		{
			string theName = NamingServicePattern;

			// With the counter at 1, the first candidate is "New Item (1)". If no such key exists,
			// that name is returned and the counter moves to 2.
			theName = theName.Replace("*", NamingServiceCounter.ToString());

			while (m_collection.ContainsKey(theName) == true)
			{
				theName = AomMapNamingServiceString.Next(theName, NamingServicePattern);

				// Each collision advances the counter once, and the increment after the loop
				// always runs as well. Starting at 1, one collision leaves the counter at 3.
				NamingServiceCounter++;
			}

			NamingServiceCounter++;

			return theName;
		}
		#endregion
		#region Queries
		public override string ToString()
		{
			return Xml;
		}
		#endregion
		#region AOM Schema Names
		public static string AomStaticSchemaClassName = "AM.EventlogControlDictionary";
		#endregion
		#endregion
	}
}
