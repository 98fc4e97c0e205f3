/*
 * Keeps EventDescription objects in a map keyed by each element's EventID. Both constructors
 * register EventID as the key, and the key overrides read and write that property directly on the
 * element. ManufactureInstance builds the map or a configured subclass, resets it and attaches a
 * fresh array view. NextKey hands out unused ids starting from a counter that
 * ResetNamingServiceCounter puts back to 1.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using ValroTro.Aom;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Serialization.Attributes;
using Common.Auditing.Schema;

namespace Common.Auditing
{
	/// <summary>
	/// AomMap EventDescriptionDictionary: the descriptions of audit events, keyed by EventID.
	/// </summary>
	[AomXmlClass(FullyQualifiedName = "Common.Auditing.EventDescriptionDictionary")]
	[Serializable]
	public class EventDescriptionDictionary : AomMap<Int32, EventDescription>
	{
		public static Assembly SubClassAssembly;
		public static String SubClassName;
		public static string AomStaticSchemaClassName = "Common.Auditing.EventDescriptionDictionary";

		protected int NamingServiceCounter;

		protected EventDescriptionDictionary() : base()
		{
			base.SetKey(EventDescription.EventIDSchemaName);
		}

		public EventDescriptionDictionary(IEqualityComparer<int> theComparer)
			: base(theComparer)
		{
			base.SetKey(EventDescription.EventIDSchemaName);
		}

		/// <summary>
		/// The cast throws for an element of another type. Writing goes through the EventID setter,
		/// so changing a key raises Changing and Changed.
		/// </summary>
		protected override void SetKeyProperty(AomObjectBase o, Object value)
		{
			((EventDescription)o).EventID = (Int32)value;
		}

		protected override Object GetKeyProperty(AomObjectBase o)
		{
			return ((EventDescription)o).EventID;
		}

		protected override AomObjectBase ManufactureElementInstance()
		{
			return EventDescription.ManufactureInstance();
		}

		public static EventDescriptionDictionary ManufactureInstance()
		{
			EventDescriptionDictionary result = null;
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				Type t = SubClassAssembly.GetType(SubClassName);
				// Here the subclass factory receives one argument, false, unlike the element
				// factory, which passes none.
				result = t.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[1] { false }) as EventDescriptionDictionary;
			}
			else
			{
				result = new EventDescriptionDictionary();
			}
			if (result == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class EventDescriptionDictionary");
			}
			result.Reset();
			// The array view is created after Reset, so each map from this factory starts with its
			// own new view.
			AomArray<EventDescription> collectionView = AomArray<EventDescription>.ManufactureInstance(true);
			result.ArrayView = collectionView;
			return result;
		}

		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get { return AomStaticSchemaClassName; }
		}

		[Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get { return CommonAuditingSchema.Definition; }
		}

		protected override void ResetNamingServiceCounter()
		{
			NamingServiceCounter = 1;
		}

		/// <summary>
		/// The first id from the counter on that is not in the map; throws when every Int32 is
		/// taken.
		/// </summary>
		protected override Int32 NextKey()
		{
			// For example, with the counter at 1, key 1 taken and Next yielding a free 2, the
			// method returns 2 and leaves the counter at 3. Reaching the starting key again means
			// every key was tried.
			Int32 currentKey = NamingServiceCounter;
			Int32 counter = NamingServiceCounter;
			while (m_collection.ContainsKey(currentKey))
			{
				currentKey = ValroTro.Aom.AomMapNamingServiceInt32.Next(currentKey);
				if (currentKey == counter)
				{
					throw new System.InvalidOperationException("ERROR: All available keys are represented in the current collection. ");
				}
			}
			NamingServiceCounter = currentKey;
			// In the default unchecked context, returning Int32.MaxValue wraps the counter to
			// Int32.MinValue.
			NamingServiceCounter++;
			return currentKey;
		}

		public override string ToString()
		{
			return base.Xml;
		}
	}
}
