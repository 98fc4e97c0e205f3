using System;
using System.Reflection;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using ValroTro.Aom;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Serialization.Attributes;
namespace Seldavo.AM 
{
	/// <summary>
	/// <b>Note:</b> You cannot directly instantiate this class, you must use <see cref="ScriptedRuleDictionary.ManufactureInstance" />
	/// to create it, ensuring the constructor and all properties are initialized correctly. This class
	/// implements the static schema class <c>AM.ScriptedRuleDictionary</c>.
	/// </summary>
	/// <seealso cref="ScriptedRuleDictionary.ManufactureInstance" />
	[Serializable]
	[AomXmlClass(FullyQualifiedName = "AM.ScriptedRuleDictionary")]
	public class ScriptedRuleDictionary : AomMap<String, ScriptedRule>
	{

		/// <summary>
		/// If this <see cref="Assembly" /> value is not null and <see cref="ScriptedRuleDictionary.SubClassName" /> names a type
		/// in it, then the instance that is created with <see cref="ScriptedRuleDictionary.ManufactureInstance" /> will be of that type.
		/// </summary>
		/// <value>The default value is <c>null</c>.</value>
		/// <remarks>
		/// Your sub-classed type <i>must</i> derive from <see cref="ScriptedRuleDictionary" />
		/// and implement a public method named <c>ManufactureInstance</c> that returns an instance that derived
		/// from <see cref="ScriptedRuleDictionary" />.
		/// </remarks>		
		/// <seealso cref="ScriptedRuleDictionary.ManufactureInstance" />
		/// <seealso cref="ScriptedRuleDictionary.SubClassName" />
		public static Assembly SubClassAssembly = null;

		/// <summary>
		/// If <see cref="ScriptedRuleDictionary.SubClassAssembly" /> is not null and contains a type with the same fully qualified name
		/// as this value, then the instance that is created with <see cref="ScriptedRuleDictionary.ManufactureInstance" /> will be of
		/// this type.
		/// </summary>
		/// <value>
		/// The default value is <c>null</c>.
		/// </value>
		/// <remarks>
		/// Your sub-classed type <i>must</i> derive from <see cref="ScriptedRuleDictionary" />
		/// and implement a public method named <c>ManufactureInstance</c> that returns an instance that derived
		/// from <see cref="ScriptedRuleDictionary" />.
		/// </remarks>		
		/// <seealso cref="ScriptedRuleDictionary.ManufactureInstance" />
		/// <seealso cref="ScriptedRuleDictionary.SubClassAssembly" />
		public static string SubClassName = null;

		/// <summary>
		/// <b>Note:</b> You cannot directly initialize this instance. The collection is keyed
		/// by the <c>Name</c> of each contained rule.
		/// </summary>
		protected ScriptedRuleDictionary()
			: base()
		{
			// Entries are keyed by each rule's Name, which SetKeyProperty and GetKeyProperty read
			// and write.
			SetKey ("Name");
		}

		/// <summary>
		/// Implements the virtual or abstract protected method declared in the base class.
		/// </summary>
		/// <param name="o">The object of type ScriptedRule that will be a part of this collection.</param>
		/// <param name="value">The key value.</param>
		/// <seealso cref="AomMap{TKey, TValue}.SetKey" />
		/// <seealso cref="AomMap{TKey, TValue}.SetKeyProperty" />
		protected override void SetKeyProperty (AomObjectBase o, object value)
		{
			((ScriptedRule)o).Name = (String)value;
			return;
		}

		/// <summary>
		/// Implements the virtual or abstract protected method declared in the base class.
		/// </summary>
		/// <param name="o">The object of type ScriptedRule that will be a part of this collection.</param>
		/// <seealso cref="AomMap{TKey, TValue}.SetKey" />
		/// <seealso cref="AomMap{TKey, TValue}.GetKeyProperty" />
		protected override object  GetKeyProperty (AomObjectBase o)
		{
			return ((ScriptedRule)o).Name;
		}

		/// <summary>
		/// Implements the virtual or abstract protected method declared in the base class.
		/// </summary>
		protected override AomObjectBase ManufactureElementInstance ()
		{
			// Elements the map creates itself go through the same factory, so they honour the
			// subclass settings and are reset.
			return ScriptedRule.ManufactureInstance () as AomObjectBase;
		}

		/// <summary>
		/// This constructor constructs a default instance similar to the protected constructor. 
		/// The sole difference is that this constructor can accept a custom key comparer.
		/// </summary>
		public ScriptedRuleDictionary(IEqualityComparer<String> theComparer)
			: base(theComparer)
		{
			SetKey("Name");
		}

		/// <summary>
		/// Creates an instance of <c>AM.ScriptedRuleDictionary</c>. If <see cref="ScriptedRuleDictionary.SubClassAssembly" />
		/// is not <c>null</c> and the static property <see cref="ScriptedRuleDictionary.SubClassName" /> is not empty,
		/// the static method <b>ManufactureInstance</b> of that type is invoked and its result is used. Otherwise
		/// a dictionary with case-insensitive keys is created. The instance is reset and given an array view.
		/// </summary>
		/// <returns>
		/// Returns an instance of <c>AM.ScriptedRuleDictionary</c> that is derived from ScriptedRuleDictionary.
		/// </returns>
		/// <seealso cref="ScriptedRuleDictionary.SubClassName" />
		/// <seealso cref="ScriptedRuleDictionary.SubClassAssembly" />
		public static ScriptedRuleDictionary ManufactureInstance()
		{
			ScriptedRuleDictionary aomObject = null;

			// Unlike ScriptedRule, the subclass factory is called with one argument, false, so a
			// subclass's ManufactureInstance must accept one parameter.
			if(SubClassAssembly != null && (SubClassName != null && SubClassName.Length > 0))
			{
				// Get the type that the user specified.
				Type type = SubClassAssembly.GetType (SubClassName);

				// Invoke the "ManufactureInstance" static method on the class the user specified.
				aomObject = (type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[]{false})) as ScriptedRuleDictionary;
			}
			else
				aomObject = new ScriptedRuleDictionary(StringComparer.InvariantCultureIgnoreCase);

			if(aomObject == null)
				throw new AomApplicationException("ERROR: Failed to create an instance of class ScriptedRuleDictionary");

			// Reset runs before the array view is attached, so the view is not cleared by it.
			aomObject.Reset();

			// Create the array accessor and initialize it...
			AomArray<ScriptedRule> ArrayViewSubObject = AomArray<ScriptedRule>.ManufactureInstance(true);

			// Attach the array accessor to the dictionary...
			aomObject.ArrayView = ArrayViewSubObject;

			return aomObject;
		}

		/// <summary>
		/// This static property contains the schema class name of the class for which this code file originates.
		/// This class implements the static schema class <c>AM.ScriptedRuleDictionary</c>.
		/// </summary>
		public static String AomStaticSchemaClassName = "AM.ScriptedRuleDictionary";

		/// <summary>
		/// This implements a virtual or abstract instance property defined by the base-class.
		/// The property, <c>AomSchemaClassName</c>, contains the schema class name of the class for which
		/// this code file originates. This class implements the static schema class <c>AM.ScriptedRuleDictionary</c>.
		/// </summary>
		/// <seealso cref="AomObjectBase" />
		[Category("Aom Schema Definition")]
		public override String AomSchemaClassName
		{
			get
			{
				return "AM.ScriptedRuleDictionary";
			}
		}

		/// <summary>
		/// This implements a virtual or abstract instance property defined by the base-class.
		/// The property, <c>AomSchemaDefinition</c>, returns <c>AMSchema.Definition</c>.
		/// This class implements the static schema class <c>AM.ScriptedRuleDictionary</c>.
		/// </summary>
		/// <seealso cref="AomObjectBase" />
		[Category("Aom Schema Definition")]
		public override Definition AomSchemaDefinition
		{
			get
			{
				return AMSchema.Definition;
			}
		}

		/// <summary>
		/// The asterisk is replaced by the counter, giving "Scripted Rule (1)", "Scripted Rule (2)"
		/// and so on.
		/// </summary>
		public static String NamingServicePattern = "Scripted Rule (*)";

		protected ulong NamingServiceCounter;

		protected override void ResetNamingServiceCounter()
		{
			// Numbering starts at 1, so the first generated key is "Scripted Rule (1)".
			NamingServiceCounter = 1;
		}

		protected override string NextKey()
		{
			string retValue = NamingServicePattern;

			retValue = retValue.Replace("*", NamingServiceCounter.ToString());

			// On a clash the next name comes from AomMapNamingServiceString and the counter also
			// advances, keeping the counter ahead of names already taken.
			while (m_collection.ContainsKey(retValue))
			{
				retValue = AomMapNamingServiceString.Next(retValue, NamingServicePattern);
				NamingServiceCounter++;
			}

			// Advanced after each returned key, so two calls without adding entries still yield
			// different names.
			NamingServiceCounter++;

			return retValue;
		}

		/// <summary>
		/// Returns the XML serialization of this instance.
		/// </summary>
		/// <value>
		/// The value of <see cref="AomObjectBase.Xml" />. 
		/// </value>
		public override String ToString()
		{
			return base.Xml;
		}
	}
}
