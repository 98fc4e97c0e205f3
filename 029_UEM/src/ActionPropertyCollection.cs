/*
 * Defines ActionPropertyCollection, a map of ActionProperty objects keyed by their Name attribute.
 * ManufactureInstance builds it with a case-insensitive invariant-culture comparer, or through a
 * registered subclass, then resets it and attaches an AomArray view over the same element type.
 * When the base map needs a key for a new element, NextKey generates names from
 * NamingServicePattern with a counter that restarts at 1 and skips names already present.
 */
using System;
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using ValroTro.Aom;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Events;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;
using UEMObjects.Schema;
using System.Reflection;

namespace UEM
{
		[Serializable]
		[AomXmlClass( FullyQualifiedName = "UEM.ActionPropertyCollection")]
		public partial class ActionPropertyCollection : AomMap< string, ActionProperty >
		{
			//
			// Class Assembly and Name
			//
			public static System.Reflection.Assembly SubClassAssembly = null;
			public static string SubClassName = null;
			public static string AomStaticSchemaClassName = "UEM.ActionPropertyCollection";
			//
			// Naming Service
			//
			public static string NamingServicePattern = "New Item (*)";
			protected ulong NamingServiceCounter;

			//
			// Key Definition
			//
			protected ActionPropertyCollection() : base()
			{
				// Declares Name as the key. SetKeyProperty and GetKeyProperty below read and write
				// that key by casting each element to ActionProperty.
				SetKey("Name");
			}
			protected override void SetKeyProperty(AomObjectBase o, object value)	{
				((ActionProperty)o).Name = (System.String)value;
			}
			protected override object GetKeyProperty(AomObjectBase o) 	{
				return ((ActionProperty)o).Name;
			}
			/// <summary>
			/// The base map calls this when it needs a new element, so new elements also go through
			/// ActionProperty's subclass-aware factory.
			/// </summary>
			protected override AomObjectBase ManufactureElementInstance() { return ActionProperty.ManufactureInstance(); }
			//
			// Constructor from comparer (for child classes)
			//
			public ActionPropertyCollection(IEqualityComparer< string > theComparer) : base(theComparer)
			{
				SetKey("Name");
			}
			//
			//   Instance Construction Method
			//
			public static ActionPropertyCollection ManufactureInstance()
			{
				ActionPropertyCollection me = null;
				if (( ActionPropertyCollection.SubClassAssembly != null ) && 
				    ( ActionPropertyCollection.SubClassName != null ) &&
				    ( ActionPropertyCollection.SubClassName.Length > 0 ))
				{
					Type subClassType = ActionPropertyCollection.SubClassAssembly.GetType(ActionPropertyCollection.SubClassName);
					// The subclass's ManufactureInstance is called with a single false argument,
					// unlike the argument-free call on the element class.
					me = subClassType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new Object[]{false}) as ActionPropertyCollection;
				}
				else
				{
					// The comparer goes to the base constructor, so "Alpha" and "alpha" are passed
					// in as the same key comparison.
					me = new ActionPropertyCollection(StringComparer.InvariantCultureIgnoreCase);
				}
				if (me == null)
				{
					throw new AomApplicationException("ERROR: Failed to create an instance of class ActionPropertyCollection");
				}
				me.Reset();
				// A view array (created with true) is attached after Reset and exposes the same
				// ActionProperty elements as a list.
				AomArray<ActionProperty> av = AomArray<ActionProperty>.ManufactureInstance(true);
				me.ArrayView = av;


				return me;
			}

			//
			//   Static Schema Properties
			//
			[Category("Aom Schema Definition")]
			public override string AomSchemaClassName
			{
				get { return AomStaticSchemaClassName; }
			}
			[Category("Aom Schema Definition")]
			public override Definition AomSchemaDefinition
			{
				get { return UEMObjectsSchema.Definition; }
			}

			protected override void ResetNamingServiceCounter()
			{
				// Numbering for generated names starts again at 1.
				NamingServiceCounter = 1;
			}
			protected override string NextKey()
			{
				String nextPotentialName = NamingServicePattern;
				// With counter 1, "New Item (*)" becomes "New Item (1)". If that key is free, it
				// is returned and the counter moves to 2. Each taken candidate is replaced with
				// AomMapNamingServiceString.Next and adds one more to the counter.
				nextPotentialName = nextPotentialName.Replace("*", NamingServiceCounter.ToString());
				while(this.m_collection.ContainsKey(nextPotentialName))
				{
					nextPotentialName = ValroTro.Aom.AomMapNamingServiceString.Next(nextPotentialName, NamingServicePattern);
					NamingServiceCounter++;
				}
				NamingServiceCounter++;
				return nextPotentialName;
			}
			//
			//  ToString Method
			//
			public override string ToString()
			{
				return this.Xml;
			}
	}
}
