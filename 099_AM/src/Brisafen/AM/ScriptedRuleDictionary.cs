using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Data;
using System.Security.Principal;
using System.ComponentModel;

using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Serialization.Attributes;

namespace Brisafen.AM
{
	/// <summary>
	/// Keyed collection of ScriptedRule objects, indexed by each rule's Name property. When no key
	/// is supplied, new keys are generated from NamingServicePattern.
	/// </summary>
	[Serializable]
	[AomXmlClass(FullyQualifiedName="AM.ScriptedRuleDictionary")]
	public class ScriptedRuleDictionary : AomMap<string, ScriptedRule>
	{
		/// <summary>
		/// The name of the managed object class that this class represents.
		/// </summary>
		public static string AomStaticSchemaClassName = "AM.ScriptedRuleDictionary";
		/// <summary>
		/// When using Subclassing all supplied logic necessary to create an instance of this object is encapsulated within this static method.
		/// Let's you substitute what happens when someone tries to create an instance of an object. The Manager / Client framework ultimately uses
		/// this method to create an instance of the object.
		/// </summary>
		public static Assembly SubClassAssembly;
		/// <summary>
		/// The fully-qualified name of the class that's going to be instansiated instead of this class when someone calls the static ManufactureInstance method.
		/// This should be supplied by someone wishing to substitute the use of this class with a Subclass (in conjunction with sshanging the value of SubClassAssembly).
		/// </summary>
		public static string SubClassName;

		/// <summary>
		/// The namingServicePattern used to generate new keys if the key is not supplied.
		/// </summary>
		public static string NamingServicePattern = "Scripted Rule (*)";
		/// <summary>
		/// Tracks the current value for the key that's used to provide a new key if one is not supplied.
		/// </summary>
		protected ulong NamingServiceCounter;
		/// <summary>
		/// Protected to ensure that external clients only use the ManufactureInstance() method instead of direct instantiation.
		/// </summary>
		protected ScriptedRuleDictionary() : base()
		{
			// Tells the base map that element keys come from the "Name" property, which
			// SetKeyProperty and GetKeyProperty read and write.
			SetKey("Name");
		}

		protected override void SetKeyProperty(AomObjectBase o, object value)
		{
			((ScriptedRule)(o)).Name = (string)value;
		}

		protected override object GetKeyProperty(AomObjectBase o)
		{
			return ((ScriptedRule)(o)).Name;
		}

		protected override AomObjectBase ManufactureElementInstance()
		{
			return ScriptedRule.ManufactureInstance();
		}

		/// <summary>
		/// Public constructor that takes the key comparer. ManufactureInstance passes one that
		/// ignores case, so "Rule" and "rule" collide.
		/// </summary>
		public ScriptedRuleDictionary(IEqualityComparer<string> theComparer) : base(theComparer)
		{
			SetKey("Name");
		}

		#region Manufacturing Methods

		/// <summary>
		/// As with ScriptedRule, a subclass may be substituted. In that case its
		/// ManufactureInstance is invoked with a single false argument.
		/// </summary>
		public static ScriptedRuleDictionary ManufactureInstance()
		{
			ScriptedRuleDictionary requestedInstance = null;

			// First determine whether an external client has given us an "alternative" class to instantiate, as opposed to this class.
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				//Load the Class from the Generator specified
				Type objType = SubClassAssembly.GetType(SubClassName);

				// Next we do a late bound constructor call on the desired class. Since we have no constructors
				// by definition until this point (the constructor isn't publicly exposed, merely marked as protected)
				// we have to invoke this method instead.
				requestedInstance = objType.InvokeMember( 
					"ManufactureInstance",  
					BindingFlags.InvokeMethod, 
					null, 
					null, 
					new object[] {false} 
					) as ScriptedRuleDictionary;
			}
			// end: "if" this class is being subclassed.

			// Create the object from this class in the normal way
			else
			{
				// Keys are compared with invariant culture and ignore case.
				requestedInstance = new ScriptedRuleDictionary(StringComparer.InvariantCultureIgnoreCase);
			}

			if (requestedInstance == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class ScriptedRuleDictionary");
			}

			// Then call the constructor inside the object since we have specifically not asked the system to do it. This way we
			// can ensure that objects inside this new object are properly constructed.

			requestedInstance.Reset();

			// ArrayView is attached after Reset, so Reset does not clear it.
			AomArray<ScriptedRule> theArrayViewer = AomArray<ScriptedRule>.ManufactureInstance(true);
			requestedInstance.ArrayView = theArrayViewer;
			return requestedInstance;

		}

		#endregion

		#region Schema Information Overriden Properties

		/// <summary>
		/// If implemented this property returns the schema class name for use in Schema information structures for programmatic use of the object.
		/// </summary>
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{        
			get
			{
				return "AM.ScriptedRuleDictionary";
			}
		}

		[Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{        
			get
			{
				return AMSchema.Definition;
			}
		}

		protected override void ResetNamingServiceCounter()
		{
			// The counter starts at 1, so the first generated key is "Scripted Rule (1)".
			NamingServiceCounter = 1;
		}

		/// <summary>
		/// Replaces "*" in the pattern with the counter and steps past existing keys. For example,
		/// with the counter at 1 and "Scripted Rule (1)" already taken, the next name comes from
		/// AomMapNamingServiceString.Next. The counter is also bumped once per collision and once
		/// more for the returned key.
		/// </summary>
		protected override string NextKey()
		{
			string possibleKey = NamingServicePattern;
			possibleKey = possibleKey.Replace("*", NamingServiceCounter.ToString());
			while (m_collection.ContainsKey(possibleKey))
			{
				possibleKey = AomMapNamingServiceString.Next(possibleKey, NamingServicePattern);
				NamingServiceCounter++;
			}
			NamingServiceCounter++;
			return possibleKey;
		}


		#endregion

		#region Attributes, Enumerations, Relations, Collections (Child Objects)

		#endregion

		#region toString()

		public override string ToString()
		{
			
			return Xml;		
		}

		#endregion

	} // end of class
} // End of namespace
