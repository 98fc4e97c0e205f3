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
    /// Maps a set of URMRuleItems by their KeyPath.
    /// </summary>
    /// <aomsummary>Maps a set of URMRuleItems by their KeyPath.</aomsummary>
    [Serializable]
    [AomXmlClass(FullyQualifiedName = "AM.URMRuleItemDictionary")]
    public class URMRuleItemDictionary : ValroTro.Aom.Generic.AomMap<System.String, URMRuleItem>
    {
        public static System.Reflection.Assembly SubClassAssembly;
        public static System.String SubClassName;
        public static System.String AomStaticSchemaClassName = "AM.URMRuleItemDictionary";
        /// <summary>
        /// The "*" is replaced by a counter to name new rules, e.g. counter 3 gives "New User
        /// Rights Rule(3)".
        /// </summary>
        public static System.String NamingServicePattern = "New User Rights Rule(*)";


        /// <summary>
        /// Represents the AOM object model class name this object belongs to.
        /// </summary>
        /// <aomsummary>Represents the AOM object model class name this object belongs to.</aomsummary>
        [Category("Aom Schema Definition")]
        public override System.String AomSchemaClassName
        {
            get
            {
                return "AM.URMRuleItemDictionary";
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

        /// <summary>
        /// The map is keyed by each rule's KeyPath.
        /// </summary>
        protected URMRuleItemDictionary()
        {
			SetKey("KeyPath");
        }
	    /// <summary>
		/// Constructor used when instantiated via the static constructor.
		/// </summary>
		/// <param name="theComparer"></param>
	    public URMRuleItemDictionary(IEqualityComparer<System.String> theComparer) : base(theComparer)
	    {
			SetKey("KeyPath");
	    }

		/// <summary>
		/// Used by the map to write a generated or changed key into the element's KeyPath.
		/// </summary>
		protected override void SetKeyProperty(AomObjectBase o, object value)
		{
			((URMRuleItem)o).KeyPath = (string)value;
		}

		protected override object GetKeyProperty(AomObjectBase o)
		{
			return ((URMRuleItem)o).KeyPath;
		}

	    protected override AomObjectBase ManufactureElementInstance()
	    {
		    return URMRuleItem.ManufactureInstance();
	    }

#endregion

#region Manufacturing methods


        /// <summary>
        /// Manufactures an instance of the AM.URMRuleItemDictionary class.
        /// </summary>
        /// <returns>Initialised instance of AM.URMRuleItemDictionary</returns>
        /// <aomsummary>Manufactures an instance of the AM.URMRuleItemDictionary class.</aomsummary>
        public static URMRuleItemDictionary ManufactureInstance()
        {
            URMRuleItemDictionary aom_instance = null;

            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                Type aom_type = SubClassAssembly.GetType(SubClassName);
                // Unlike the element factory, the subclass factory here is passed a single false
                // argument.
                aom_instance = aom_type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[]{false}) as URMRuleItemDictionary;
            }
            else
            {
                // Keys compare case-insensitively, so "a" and "A" collide as duplicate KeyPaths.
                aom_instance = new URMRuleItemDictionary(StringComparer.InvariantCultureIgnoreCase);
            }
			if (aom_instance == null)
				throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class URMRuleItemDictionary");
			aom_instance.Reset();
			
			// An array view is attached after Reset, so it holds on every returned map, including
			// a subclass-built one.
			AomArray<URMRuleItem> local_aom_array = AomArray<URMRuleItem>.ManufactureInstance(true);
			aom_instance.ArrayView = local_aom_array;

            return aom_instance;
        }

#endregion		

#region Collection specific methods

	    protected override void ResetNamingServiceCounter()
	    {
		    // Numbering restarts at 1, so the first generated name is "New User Rights Rule(1)".
		    NamingServiceCounter = 1;
	    }

	    protected override string NextKey()
	    {
		    string ss = NamingServicePattern;
			ss = ss.Replace("*", NamingServiceCounter.ToString());
			// On a clash the name is advanced by AomMapNamingServiceString.Next and the counter
			// kept in step; e.g. with (1) taken and counter 1, the loop moves on and the counter
			// ends past the name returned.
			while (m_collection.ContainsKey(ss))
			{
				ss = AomMapNamingServiceString.Next(ss, NamingServicePattern);
				NamingServiceCounter ++;
			}
			// The counter always advances past the returned name, so the next call starts one
			// higher even if that name is later dropped.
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
