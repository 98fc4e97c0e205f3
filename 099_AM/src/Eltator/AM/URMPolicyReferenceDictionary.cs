/*
 * Keeps URMPolicyReference objects in a map keyed by each reference's Policy value, so a policy
 * name, compared without regard to case, can appear only once as a key. Creation, reset and
 * array-view setup work as in the other dictionary factories: delegate to a configured subclass or
 * build a case-insensitive map. NextKey produces "New Item (n)" names from a counter that it
 * shares with ResetNamingServiceCounter.
 */
namespace Eltator.AM {

    using System;
    using System.ComponentModel;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Resources;
    
    using ValroTro.Aom;
    using ValroTro.Aom.Events;
    using ValroTro.Aom.Schema;
    using ValroTro.Aom.Schema.Structures;
    using ValroTro.Aom.Serialization.Attributes;
    using ValroTro.Aom.Attributes;
    using ValroTro.Aom.Transactions;
    using ValroTro.Aom.Generic;

    #pragma warning disable 1591
    
    
    ///<summary>
    /// Summary placeholder
    ///</summary>
    [Serializable()]
    [AomXmlClass(FullyQualifiedName="AM.URMPolicyReferenceDictionary")]
    public class URMPolicyReferenceDictionary : AomMap<String,URMPolicyReference> {
        
        
        /// <summary>
        /// Summary placeholder
        /// </summary>
        public static Assembly SubClassAssembly;

        
        /// <summary>
        /// Summary placeholder
        /// </summary>
        public static String SubClassName;

        
        /// <summary>
        /// Summary placeholder
        /// </summary>
        public static String AomStaticSchemaClassName = "AM.URMPolicyReferenceDictionary";

        
        /// <summary>
        /// Summary placeholder
        /// </summary>
        public static String NamingServicePattern = @"New Item (*)";

        
        /// <summary>
        /// Fills the asterisk in NamingServicePattern. NextKey advances it for each collision and
        /// once after choosing a key.
        /// </summary>
        protected ulong NamingServiceCounter;
        
        
        /// <summary>
        /// Default constructor
        /// </summary>
        protected URMPolicyReferenceDictionary() {
            // Keys on Policy, the same property the two key accessors below use.
            this.SetKey( "Policy" );
        }
        
        /// <summary>
        /// Goes through the URMPolicyReference Policy setter, so writing a key raises that setter's
        /// change events and transaction.
        /// </summary>
        protected override void SetKeyProperty( AomObjectBase o, object value ) { 
            ((URMPolicyReference)o).Policy = ((String)value);
        }
        
        /// <summary>
        /// Returns the Policy getter's result, which is the schema default when no value is stored.
        /// </summary>
        protected override object GetKeyProperty( AomObjectBase o ) { 
            return ((URMPolicyReference)o).Policy;
        }
        
        /// <summary>
        /// Elements come from the URMPolicyReference factory, which resets them before returning.
        /// </summary>
        protected override AomObjectBase ManufactureElementInstance() {
            return URMPolicyReference.ManufactureInstance();
        }
        
        /// <summary>
        /// Comparer to use when comparing keys
        /// </summary>
        /// <param name="theComparer">Comparer to use</param>
        public URMPolicyReferenceDictionary(IEqualityComparer<String> theComparer) : 
                base(theComparer) {
            this.SetKey( "Policy" );
        }
        
        /// <summary>
        /// Summary placeholder
        /// </summary>
        public static URMPolicyReferenceDictionary ManufactureInstance() {
            URMPolicyReferenceDictionary theInstance = null;
            // The subclass route needs both the assembly and a non-empty type name. The reflected
            // factory receives one false argument, and a result of the wrong type becomes null
            // through the as cast.
            if ((SubClassAssembly != null) && ((SubClassName != null) && (SubClassName.Length > 0))) {
                Type t = SubClassAssembly.GetType( SubClassName );
                theInstance = (t.InvokeMember( "ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[] {
                                false}) as URMPolicyReferenceDictionary);
                if (theInstance == null) {
                }
            }
            else {
                // Without a subclass, keys are compared ignoring case under the invariant culture.
                theInstance = new URMPolicyReferenceDictionary(StringComparer.InvariantCultureIgnoreCase);
            }
            // Reached with null only from the reflective path.
            if (theInstance == null) {
                throw new AomApplicationException("ERROR: Failed to create an instance of class URMPolicyReferenceDictionary");
            }
            // Reset comes before the array view is attached, whichever path built the map.
            theInstance.Reset();
            AomArray<URMPolicyReference> theArray = AomArray<URMPolicyReference>.ManufactureInstance(true);
            theInstance.ArrayView = theArray;
            return theInstance;
        }
        
        /// <summary>
        /// Summary placeholder
        /// </summary>
        [Category("Aom Schema Definition")]
        public override String AomSchemaClassName {
            get {
                return "AM.URMPolicyReferenceDictionary";
            }
        }
        
        /// <summary>
        /// Summary placeholder
        /// </summary>
        [Category("Aom Schema Definition")]
        public override Definition AomSchemaDefinition {
            get {
                return AMSchema.Definition;
            }
        }
        
        /// <summary>
        /// Numbering restarts at 1, giving "New Item (1)" on the next NextKey call.
        /// </summary>
        protected override void ResetNamingServiceCounter() {
            this.NamingServiceCounter = 1;
        }
        
        /// <summary>
        /// Example: with the counter at 1 and no "New Item (1)" present, that name is returned and
        /// the counter ends at 2.
        /// </summary>
        protected override string NextKey() {
            string baseKey = NamingServicePattern;
            baseKey = baseKey.Replace( "*", NamingServiceCounter.ToString() );
            // A taken candidate is replaced by AomMapNamingServiceString.Next, and the counter
            // rises once per loop pass.
            while(m_collection.ContainsKey( baseKey )) {
                baseKey = AomMapNamingServiceString.Next( baseKey, NamingServicePattern );
                NamingServiceCounter++;
            }
            // Keeps the following call from offering the number just returned.
            NamingServiceCounter++;
            return baseKey;
        }
        
        /// <summary>
        /// Serialize this instance and its children into an XML string.
        /// </summary>
        public override string ToString() {
            return base.Xml;
        }

    }
}
