using System;
using System.Collections.Generic;
using System.Reflection;
using ValroTro.Aom;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Events;
using ValroTro.Aom.Transactions;

namespace Brisafen.AM
{
	[global::System.Serializable]
	[AomXmlClass(FullyQualifiedName = "AM.ProcessRuleDictionary")]
	public  class ProcessRuleDictionary : AomMap<string,ProcessRule>
	{
    static public new Assembly SubClassAssembly = null;
    static public new string   SubClassName = null;
    /// <summary>
    /// The asterisk is replaced by the counter in NextKey. With the counter at 1 this gives
    /// "Process Rule (1)".
    /// </summary>
    static public new string   NamingServicePattern = "Process Rule (*)";
    static public new string   AomStaticSchemaClassName = "AM.ProcessRuleDictionary";

    protected new ulong NamingServiceCounter;

		#region Constructor
			protected ProcessRuleDictionary() : base()
			{
				// Elements are keyed by their Name property, which is read and written through the
				// Get and Set key overrides below.
				SetKey("Name");
				return;
			}

			protected override void SetKeyProperty(AomObjectBase o, object value)
			{
	    		((ProcessRule)o).Name = (string)value;
			}

			protected override object GetKeyProperty(AomObjectBase o)
			{
	    		return ((ProcessRule)o).Name;
			}

			protected override AomObjectBase ManufactureElementInstance()
			{
		    	return ProcessRule.ManufactureInstance();
			}

			public ProcessRuleDictionary(IEqualityComparer<string> theComparer) : base(theComparer)
			{
				SetKey("Name");
				return;
			}
			
			/// <summary>
			/// Builds a dictionary through the configured subclass if there is one. Otherwise it
			/// builds a case-insensitive one, then resets it and attaches a new array view.
			/// </summary>
			static public new ProcessRuleDictionary ManufactureInstance()
			{
				ProcessRuleDictionary instance = null;
				// Check if we have a dynamic subclass of ProcessRuleDictionary, if we do use that, else just use an AM.ProcessRuleDictionary
				if (ProcessRuleDictionary.SubClassAssembly != null && ProcessRuleDictionary.SubClassName != null && ProcessRuleDictionary.SubClassName.Length > 0)
				{
					Type myType = ProcessRuleDictionary.SubClassAssembly.GetType(ProcessRuleDictionary.SubClassName);
					// Unlike the element factory, the subclass factory is called with one
					// argument, false.
					instance = myType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[]{false}) as ProcessRuleDictionary;
					if (instance == null)
					{
						// Do Nothing:
						// We let the code generator auto-generate any required dependancies using the InvokeMemberMethod
						// Doing this, so that we ensure that all dependancies are generated
						// Else the require code may not be generated, and we would have to add more complexity to the code generator
						// Just to ensure that the code generates 
					}
				}
				else
				{
		    		// Keys compare with InvariantCultureIgnoreCase, so "process rule (1)" and
		    		// "Process Rule (1)" are the same key and cannot both exist.
		    		instance = new ProcessRuleDictionary(StringComparer.InvariantCultureIgnoreCase);
				}
				if (instance == null)
				{
					// "ERROR: Failed to create an instance of class ProcessRuleDictionary"
					throw new AomApplicationException("ERROR: Failed to create an instance of class ProcessRuleDictionary");
				} 

				// The reset comes before the array view is attached, so the new view is not
				// touched by Reset.
				instance.Reset();
				
				AomArray<ProcessRule> data = AomArray<ProcessRule>.ManufactureInstance(true);
		    	instance.ArrayView = data;

				return instance;
			}
		#endregion

		#region Schema
			[global::System.ComponentModel.Category("Aom Schema Definition")]
			public override string AomSchemaClassName 
			{ 
				get { return "AM.ProcessRuleDictionary"; } 
			}
			[global::System.ComponentModel.Category("Aom Schema Definition")]
    	public override Definition  AomSchemaDefinition 
    	{ 
    		get { return AMSchema.Definition; } 
    	}
		#endregion

    protected override void ResetNamingServiceCounter()
    {
			// Numbering starts at 1 after every reset.
			NamingServiceCounter = 1;
    }

    protected override string NextKey()
    {
			// Produces the next free automatic name. The counter moves on once for each name
			// already taken and once more for the name returned. For example, with the counter at
			// 1 and "Process Rule (1)" free, it returns that name and the counter becomes 2.
			string nextKey = NamingServicePattern;
			
			nextKey = nextKey.Replace("*", NamingServiceCounter.ToString());
			
			//	Has this key already been used ?
			while (m_collection.ContainsKey(nextKey))
			{
				// The candidate string moves on through Next while the counter also rises, so the
				// two can drift apart. NextKey returns the string, not a name rebuilt from the
				// counter.
				nextKey = AomMapNamingServiceString.Next(nextKey, NamingServicePattern);
				NamingServiceCounter++;
			}
			
			NamingServiceCounter++;
			
			return nextKey;
    }

    #region ToString
      public override string ToString()
      {
        return Xml;
      }
    #endregion
	}
} // End of namespace
