namespace Bravitor.AM
{
    using System;
    using System.Reflection;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using ValroTro.Aom;
    using ValroTro.Aom.Generic;
    using ValroTro.Aom.Events;
    using ValroTro.Aom.Serialization.Attributes;

    /// <summary>
    /// Maps a set of URMRuleItemPolicys by their KeyPath.
    /// </summary>
    /// <aomsummary>Maps a set of URMRuleItemPolicys by their KeyPath.</aomsummary>
    [Serializable]
    [AomXmlClass(FullyQualifiedName = "AM.URMRuleItemPolicyDictionary")]
    public class URMRuleItemPolicyDictionary : ValroTro.Aom.Generic.AomMap<System.String, URMRuleItemPolicy>
    {
        public static System.Reflection.Assembly SubClassAssembly;
        public static System.String SubClassName;
        public static System.String AomStaticSchemaClassName = "AM.URMRuleItemPolicyDictionary";
        /// <summary>
        /// New policy rules are named from this pattern, e.g. counter 2 gives "New User Rights Rule
        /// Policy(2)".
        /// </summary>
        public static System.String NamingServicePattern = "New User Rights Rule Policy(*)";


        /// <summary>
        /// Represents the AOM object model class name this object belongs to.
        /// </summary>
        /// <aomsummary>Represents the AOM object model class name this object belongs to.</aomsummary>
        [Category("Aom Schema Definition")]
        public override System.String AomSchemaClassName
        {
            get
            {
                return "AM.URMRuleItemPolicyDictionary";
            }
        }

        /// <summary>
        /// Represents the Aom schema definition.
        /// </summary>
        /// <aomsummary>Represents the Aom schema definition.</aomsummary>
        [Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
        {
            get
            {
                return AMSchema.Definition;
            }
        }

	    protected ulong NamingServiceCounter;

#region Constructors

        protected URMRuleItemPolicyDictionary()
        {
			SetKey("KeyPath");
        }
	    /// <summary>
		/// Constructor used when instantiated via the static constructor.
		/// </summary>
		/// <param name="theComparer"></param>
	    public URMRuleItemPolicyDictionary(IEqualityComparer<System.String> theComparer) : base(theComparer)
	    {
			SetKey("KeyPath");
	    }

		/// <summary>
		/// Used by the map to write a generated or changed key into the element's KeyPath.
		/// </summary>
		protected override void SetKeyProperty(AomObjectBase o, object value)
		{
			((URMRuleItemPolicy)o).KeyPath = (string)value;
		}

		protected override object GetKeyProperty(AomObjectBase o)
		{
			return ((URMRuleItemPolicy)o).KeyPath;
		}

	    protected override AomObjectBase ManufactureElementInstance()
	    {
		    // Elements are built through the policy factory, so a registered policy subclass is
		    // used.
		    return URMRuleItemPolicy.ManufactureInstance();
	    }

#endregion

#region Manufacturing methods


        /// <summary>
        /// Manufactures an instance of the AM.URMRuleItemPolicyDictionary class.
        /// </summary>
        /// <returns>Initialised instance of AM.URMRuleItemPolicyDictionary</returns>
        /// <aomsummary>Manufactures an instance of the AM.URMRuleItemPolicyDictionary class.</aomsummary>
        public static URMRuleItemPolicyDictionary ManufactureInstance()
        {
            URMRuleItemPolicyDictionary aom_instance = null;

            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                Type aom_type = SubClassAssembly.GetType(SubClassName);
                aom_instance = aom_type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[]{false}) as URMRuleItemPolicyDictionary;
            }
            else
            {
                // Keys compare case-insensitively, so KeyPaths differing only in case collide.
                aom_instance = new URMRuleItemPolicyDictionary(StringComparer.InvariantCultureIgnoreCase);
            }
			if (aom_instance == null)
				throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class URMRuleItemPolicyDictionary");
			aom_instance.Reset();
			
			// An array view is attached after Reset on every returned map.
			AomArray<URMRuleItemPolicy> local_aom_array = AomArray<URMRuleItemPolicy>.ManufactureInstance(true);
			aom_instance.ArrayView = local_aom_array;

            return aom_instance;
        }

#endregion		

#region Collection specific methods

	    protected override void ResetNamingServiceCounter()
	    {
		    // Numbering restarts at 1 on reset.
		    NamingServiceCounter = 1;
	    }

	    protected override string NextKey()
	    {
		    string ss = NamingServicePattern;
			ss = ss.Replace("*", NamingServiceCounter.ToString());
			// Names already in the map are skipped, advancing the counter with each step so it
			// stays ahead of the returned name.
			while (m_collection.ContainsKey(ss))
			{
				ss = AomMapNamingServiceString.Next(ss, NamingServicePattern);
				NamingServiceCounter ++;
			}
			NamingServiceCounter ++;
			return ss;
	    }

#endregion	

#region Standard methods


        public override string ToString()
        {
            return Xml;
        }

#endregion
    }
}
