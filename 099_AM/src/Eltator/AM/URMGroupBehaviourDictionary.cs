using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Xml;

using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Transactions;
using Eltator.AM;

////////////////////////////////////////
// Class: URMGroupBehaviourDictionary
////////////////////////////////////////
namespace Eltator.AM
{
	/// <summary>
	/// Schema: [AM.URMGroupBehaviourDictionary]
	/// </summary>
	[AomXmlClass(FullyQualifiedName = "AM.URMGroupBehaviourDictionary")]
	[Serializable]
	public class URMGroupBehaviourDictionary : AomMap<string, URMGroupBehaviour>
	{
		/// <summary>
		/// With SubClassName, this chooses a subclass; its ManufactureInstance receives a single
		/// false argument.
		/// </summary>
		public static Assembly SubClassAssembly;

		public static string SubClassName;

		public static string AomStaticSchemaClassName = "AM.URMGroupBehaviourDictionary";

		/// <summary>
		/// The asterisk is replaced by a counter; the first generated key is "New Group Membership
		/// Action(1)".
		/// </summary>
		public static string NamingServicePattern = "New Group Membership Action(*)";

		protected URMGroupBehaviourDictionary()
		{
			// Elements are keyed by their DisplayName, so two group actions in one dictionary
			// cannot share a display name.
			SetKey("DisplayName");
		}

		/// <summary>
		/// The naming service writes a generated key back into the element's DisplayName, which
		/// keeps the key and the property in step.
		/// </summary>
		protected override void SetKeyProperty(AomObjectBase o, object value)
		{
			((URMGroupBehaviour) o).DisplayName = (string) value;
		}

		/// <summary>
		/// Returns the value path of the assigned unique key.
		/// </summary>
		/// <param name="o">The Aom object to retrieve the key value from.</param>
		/// <returns>A string containing value of the configured unique key.</returns>
		protected override object GetKeyProperty(AomObjectBase o)
		{
			return ((URMGroupBehaviour) o).DisplayName;			
		}

		/// <summary>
		/// Manufacture a new instance of URMGroupBehaviour to insert into this URMGroupBehaviourDictionary.
		/// </summary>
		protected override AomObjectBase ManufactureElementInstance()
		{
			return URMGroupBehaviour.ManufactureInstance();
		}
		
		#region Constructors
		/// <summary>
		/// .Net friendly constructor which takes an IEqualityComparer to use when managing this URMGroupBehaviourDictionary.
		/// </summary>
		public URMGroupBehaviourDictionary(IEqualityComparer<string> theComparer): base(theComparer)
		{
			SetKey("DisplayName");
		}
		#endregion

		#region Manufacture
		/// <summary>
		/// Create a new instance of Class URMGroupBehaviourDictionary.
		/// </summary>
		public static URMGroupBehaviourDictionary ManufactureInstance()
		{
			URMGroupBehaviourDictionary anInstance = null;
			if ((SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0))
			{
				Type aClass = SubClassAssembly.GetType(SubClassName);
				anInstance = aClass.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[] {false}) as URMGroupBehaviourDictionary;
			}
			else
			{
				// Keys compare case-insensitively, so "Admins" and "ADMINS" count as the same
				// DisplayName.
				anInstance = new URMGroupBehaviourDictionary(StringComparer.InvariantCultureIgnoreCase);
			}
			
			if (anInstance == null)
				throw new AomApplicationException("ERROR: Failed to create an instance of class URMGroupBehaviourDictionary");
			
			anInstance.Reset();
			// The array view is attached only after Reset, so Reset cannot clear it.
			AomArray<URMGroupBehaviour> theArray = AomArray<URMGroupBehaviour>.ManufactureInstance(true);
			anInstance.ArrayView = theArray;
			return anInstance;
		}
		#endregion

		#region Class Properties
		#region AomSchemaClassName
		/// <summary>
		/// Get the AomSchemaClassName
		/// </summary>
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get{return "AM.URMGroupBehaviourDictionary";}
		}                
		#endregion

		#region AomSchemaDefinition
		/// <summary>
		/// Get the AomSchemaDefinition
		/// </summary>
		[Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get{return AMSchema.Definition;}
		}
		#endregion
		#endregion

		#region ToString
		#region Override
		/// <summary>
		/// To String.
		/// </summary>
		public override string ToString()
		{
			return Xml;
		}
		#endregion		
		#endregion

		#region Naming Service
		protected ulong NamingServiceCounter;

		protected override void ResetNamingServiceCounter()
		{
			// Counting starts at 1, not 0.
			NamingServiceCounter = 1;
		}

		protected override string NextKey()
		{
			string theKey = NamingServicePattern.Replace("*", NamingServiceCounter.ToString());
			// When a generated name is taken, the next candidate comes from
			// AomMapNamingServiceString.Next and the counter advances with it, so taken numbers
			// are skipped.
			while (m_collection.ContainsKey(theKey))
			{
				theKey = AomMapNamingServiceString.Next(theKey, NamingServicePattern);
				++NamingServiceCounter;
			}
			// The counter also advances past the number returned. With 1 and 2 taken, the call
			// returns "(3)" and leaves the counter at 4.
			++NamingServiceCounter;
			return theKey;
		}
		#endregion
	}
}
