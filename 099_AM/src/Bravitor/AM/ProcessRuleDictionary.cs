using System;
using System.Collections.Generic;
using System.Collections;
using System.Reflection;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml;

using ValroTro.Aom;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Serialization;

namespace Bravitor.AM
{
	/// <summary>
	/// Description for ProcessRuleDictionary.
	/// </summary>
	[AomXmlClass(FullyQualifiedName = "AM.ProcessRuleDictionary")]
	[Serializable()]
	public class ProcessRuleDictionary : AomMap<string, ProcessRule>
	{
		// Assembly and class name information for instantiating the class
		//	 when manufactured by ManufactureInstance() 
		public static Assembly SubClassAssembly;
		public static string SubClassName;

		// Name or id of the AOM Schema Definition used by this class
		public static string AomStaticSchemaClassName = "AM.ProcessRuleDictionary";

		// Static member variables
		#region Static member variables
		// Constant string used for naming service
		public static string NamingServicePattern = "Process Rule (*)";

		#endregion // Static member variables

		// Constructors 
		#region Constructors
		protected ProcessRuleDictionary() : base()
		{
			// Rules are keyed by their Name property, so renaming a rule goes through
			// SetKeyProperty.
			SetKey("Name");
		}
		#endregion // Constructors

		#region Key_Accessors 
		protected override void SetKeyProperty (AomObjectBase o, object value)
		{
		   ((ProcessRule)o).Name = (string)value;
		}

		protected override object GetKeyProperty (AomObjectBase o)
		{
		   return ((ProcessRule)o).Name;
		}
		#endregion // Key_Accessors 

		#region Factory_Method 
		protected override AomObjectBase ManufactureElementInstance ()
		{
		   return (ProcessRule)ProcessRule.ManufactureInstance();
		}
		#endregion // Factory_Method 

		#region Initializing_Comparer_Constructor 
		public ProcessRuleDictionary(IEqualityComparer<string> theComparer) : base(theComparer)
		{
			SetKey("Name");
		}
		#endregion // Initializing_Comparer_Constructor 

		// Factory pattern constructor. It allows subclass extension of this class.
		public static ProcessRuleDictionary ManufactureInstance () 
		{
			ProcessRuleDictionary instance = null;
			AomArray<ProcessRule> newView = null;
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				Type type = SubClassAssembly.GetType(SubClassName);
				// The subclass factory is called with one argument, false, unlike the
				// parameterless factories of the element classes.
				instance = type.InvokeMember("ManufactureInstance",
					BindingFlags.InvokeMethod, null, null, new object[] { false }) as ProcessRuleDictionary;
			}
			else
			{
				// Keys are compared with InvariantCultureIgnoreCase, so "Process Rule (1)" and
				// "process rule (1)" count as the same key.
				instance =	new ProcessRuleDictionary(StringComparer.InvariantCultureIgnoreCase);
			}
			if (instance == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class ProcessRuleDictionary");
			}
			instance.Reset();
			// Every dictionary gets a fresh array view after Reset, giving an indexed view over
			// the same rules.
			newView = AomArray<ProcessRule>.ManufactureInstance(true);
			instance.ArrayView = newView;
			return instance;
		}

		#region Augmented_AOM_Operations

		#region Aom_Schema_Definition
		/// <summary>
		/// Aom Schema definition name of the class
		/// <returns>Aom Schema definition name of the class as a string</returns>
		/// </summary>
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName 
		{
			get {
				return AomStaticSchemaClassName;
			}
		}
		
		/// <summary>
		/// Aom Schema definition of an instance of ProcessRuleDictionary
		/// </summary>
		[Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition 
		{
			get {
				return AMSchema.Definition;
			}
		}
		#endregion // Aom_Schema_Definition
 
		#region Naming_Service 

		#region NamingService_Methods

		/// <summary>
		/// Resets the naming counter for generic map naming to 1
		/// </summary>
		protected override void ResetNamingServiceCounter()
		{
			NamingServiceCounter = 1;
		}

		/// <summary>
		/// Generate next available name
		/// <returns>Next available static name</returns>
		/// </summary>
		protected override string NextKey()
		{
			// The "*" in the pattern takes the counter, so a counter of 3 first tries "Process
			// Rule (3)".
			string nextname = NamingServicePattern;
	
			nextname = nextname.Replace( "*", NamingServiceCounter.ToString() );
	
			// While the name is taken, the next candidate is derived from the pattern and the
			// counter advances with it, so names already in use are skipped.
			while( m_collection.ContainsKey( nextname ) )
			{
				nextname = AomMapNamingServiceString.Next( nextname, NamingServicePattern );
				NamingServiceCounter++;
			}
	
			// The counter always moves past the name handed out, so the next call starts one
			// higher even when that name is later left unused.
			NamingServiceCounter++;
	
			return nextname;
		}

		#endregion // NamingService_Methods

		#region NamingService_Attributes
		protected ulong NamingServiceCounter;
		#endregion // NamingService_Attributes
 
		#endregion // Naming_Service 

		#endregion // Augmented_AOM_Operations

		public override string ToString()
		{
			return Xml;
		}
	}
}
