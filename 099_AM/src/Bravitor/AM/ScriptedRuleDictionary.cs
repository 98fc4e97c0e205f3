/*
 * Keeps ScriptedRule objects in a map keyed by each rule's Name. The factory normally creates the
 * map with a culture-invariant, case-insensitive comparer and attaches a fresh AomArray as
 * ArrayView. New elements come from ScriptedRule.ManufactureInstance. NextKey produces unused
 * default names from NamingServicePattern, with NamingServiceCounter carrying numbering across
 * calls.
 */
namespace Bravitor.AM {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.DirectoryServices.ActiveDirectory;
    using System.Reflection;
    using System.Xml;
    using System.Xml.Serialization;
    using System.Security;
    using System.Security.Principal;
    using System.Security.AccessControl;
    
    using ValroTro.Aom;
    using ValroTro.Aom.Events;
    using ValroTro.Aom.Transactions;
    using ValroTro.Aom.Serialization.Attributes;
    using ValroTro.Aom.Serialization;
    using ValroTro.Aom.Schema.Structures;
    
    using ValroTro.Aom.Generic;
    
    [Serializable]
    [AomXmlClass(FullyQualifiedName="AM.ScriptedRuleDictionary")]
    public class ScriptedRuleDictionary:AomMap<string,ScriptedRule> {
        
        public static Assembly SubClassAssembly;
        
        public static string SubClassName;
        
        /// <summary>
        /// The "*" in this pattern is replaced by the counter value, so counter 3 gives "Scripted
        /// Rule (3)".
        /// </summary>
        public static string NamingServicePattern = "Scripted Rule (*)";
        
        protected ulong NamingServiceCounter;
        
        /// <summary>
        /// Both constructors call SetKey("Name"), so the map uses each element's Name property as
        /// its key.
        /// </summary>
        protected ScriptedRuleDictionary() {
            this.SetKey("Name");
        }

        protected override void SetKeyProperty(AomObjectBase o, object value) {
            ((ScriptedRule)(o)).Name = ((string)(value));
        }

        protected override object GetKeyProperty(AomObjectBase o) {
            return ((ScriptedRule)(o)).Name;
        }

        /// <summary>
        /// Element creation goes through ScriptedRule's factory, so a configured ScriptedRule
        /// subclass also applies to elements created by the map.
        /// </summary>
        protected override AomObjectBase ManufactureElementInstance() {
            return ScriptedRule.ManufactureInstance();
        }

        public ScriptedRuleDictionary(IEqualityComparer<string> theComparer) : 
                base(theComparer) {
            this.SetKey("Name");
        }
        
        #region ManufactureInstance
        
        public static ScriptedRuleDictionary ManufactureInstance() {
            ScriptedRuleDictionary newInstance = null;
            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0 ) {
                Type theType = SubClassAssembly.GetType(SubClassName);
                // The subclass factory is invoked statically with one argument, false, and a
                // result that is not a ScriptedRuleDictionary becomes null.
                newInstance = theType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[] { false } ) as ScriptedRuleDictionary;
                if (newInstance == null) {
                    // if this happens then it's worth setting a breakpoint in the subclass code and debugging
                    // it might be because the subclass fails to call the superclass manufacturer method.
                }
            } else {
                // With this comparer, keys that differ only in letter case, such as "Rule A" and
                // "rule a", count as the same key.
                newInstance = new ScriptedRuleDictionary(StringComparer.InvariantCultureIgnoreCase);
            }
            
            if (newInstance == null) { throw new AomApplicationException("ERROR: Failed to create an instance of class ScriptedRuleDictionary"); }
            newInstance.Reset();
            // Every manufactured map, including one from a subclass factory, gets a new array
            // assigned as ArrayView after Reset.
            AomArray<ScriptedRule> theArray = AomArray<ScriptedRule>.ManufactureInstance(true);
                newInstance.ArrayView = theArray;
            return newInstance;
        }
        
        #endregion
        
        #region AomStaticSchemaClassName

        
        public static string AomStaticSchemaClassName = "AM.ScriptedRuleDictionary";
        
        #endregion
        
        #region AomSchemaDefinition
        
        [Category("Aom Schema Definition")]
        public override string AomSchemaClassName {
            get { return "AM.ScriptedRuleDictionary"; }
        }

        [Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition {
            get { return AMSchema.Definition; }
        }

        #endregion

        protected override void ResetNamingServiceCounter() {
            NamingServiceCounter = 1;
        }

        /// <summary>
        /// Starts from the counter. For example, with counter 1 and "Scripted Rule (1)" unused, it
        /// returns that name and leaves the counter at 2. Each time the candidate is already a key,
        /// AomMapNamingServiceString.Next produces another candidate and the counter advances as
        /// well.
        /// </summary>
        protected override string NextKey() {
            string name = NamingServicePattern;
            name = name.Replace("*", NamingServiceCounter.ToString());
            while (m_collection.ContainsKey(name)) {
                name = AomMapNamingServiceString.Next(name, NamingServicePattern);
                NamingServiceCounter++;
            }
            // The final increment means the next call starts from the number after the one just
            // used.
            NamingServiceCounter++;
            return name;
        }
		
        #region ToString()
        
        public override string ToString() {
            return Xml;
        }
        
        #endregion
        
    }
    
}
