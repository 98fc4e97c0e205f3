/*
 * Stores EventIdentifier objects in a map whose key is each element's EventID, set up through
 * SetKey in both constructors and read or written by the key overrides. New elements come from
 * EventIdentifier.ManufactureInstance. The map itself comes from ManufactureInstance, which may
 * use a configured subclass and finishes with Reset and a new array view. NextKey searches for a
 * free id from a counter that ResetNamingServiceCounter sets to 1.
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
	/// AomMap EventIdentifierDictionary: the events a configuration raises, keyed by EventID.
	/// </summary>
	[AomXmlClass(FullyQualifiedName = "Common.Auditing.EventIdentifierDictionary")]
	[Serializable]
	public class EventIdentifierDictionary : AomMap<Int32, EventIdentifier>
	{
		public static Assembly SubClassAssembly;
		public static String SubClassName;
		public static string AomStaticSchemaClassName = "Common.Auditing.EventIdentifierDictionary";

		protected int NamingServiceCounter;

		protected EventIdentifierDictionary() : base()
		{
			base.SetKey(EventIdentifier.EventIDSchemaName);
		}

		public EventIdentifierDictionary(IEqualityComparer<int> theComparer)
			: base(theComparer)
		{
			base.SetKey(EventIdentifier.EventIDSchemaName);
		}

		/// <summary>
		/// Assigning a key writes through the EventID setter, raising its events; an element of
		/// another type fails the cast.
		/// </summary>
		protected override void SetKeyProperty(AomObjectBase o, Object value)
		{
			((EventIdentifier)o).EventID = (Int32)value;
		}

		protected override Object GetKeyProperty(AomObjectBase o)
		{
			return ((EventIdentifier)o).EventID;
		}

		protected override AomObjectBase ManufactureElementInstance()
		{
			return EventIdentifier.ManufactureInstance();
		}

		public static EventIdentifierDictionary ManufactureInstance()
		{
			EventIdentifierDictionary result = null;
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				Type t = SubClassAssembly.GetType(SubClassName);
				// The subclass factory is invoked with a single false argument.
				result = t.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[1] { false }) as EventIdentifierDictionary;
			}
			else
			{
				result = new EventIdentifierDictionary();
			}
			if (result == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class EventIdentifierDictionary");
			}
			result.Reset();
			AomArray<EventIdentifier> collectionView = AomArray<EventIdentifier>.ManufactureInstance(true);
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
			// The loop ends at the first free key. If Next brings it back to the starting value,
			// every key has been tried and the method throws. For example, a counter of 5 with 5
			// free returns 5 and moves the counter to 6.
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
			// Incrementing past Int32.MaxValue wraps to Int32.MinValue in the default unchecked
			// context.
			NamingServiceCounter++;
			return currentKey;
		}

		public override string ToString()
		{
			return base.Xml;
		}
	}
}
