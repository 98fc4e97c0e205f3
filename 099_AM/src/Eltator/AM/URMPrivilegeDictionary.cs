/*
 * Keeps URMPrivilege objects in a map keyed by each privilege's Name. It follows the same creation
 * path as the other dictionaries: a configured subclass factory, or else a case-insensitive map,
 * then Reset and a fresh array view. NextKey and ResetNamingServiceCounter share
 * NamingServiceCounter to produce names such as "New Privilege(1)".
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
    [AomXmlClass(FullyQualifiedName="AM.URMPrivilegeDictionary")]
    public class URMPrivilegeDictionary : AomMap<String,URMPrivilege> {
        
        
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
        public static String AomStaticSchemaClassName = "AM.URMPrivilegeDictionary";

        
        /// <summary>
        /// Summary placeholder
        /// </summary>
        public static String NamingServicePattern = @"New Privilege(*)";

        
        /// <summary>
        /// Replaces the asterisk in "New Privilege(*)". It is raised once per collision and once
        /// after a key is chosen.
        /// </summary>
        protected ulong NamingServiceCounter;
        
        
        /// <summary>
        /// Default constructor
        /// </summary>
        protected URMPrivilegeDictionary() {
            // Name must be the property that both key accessors below use.
            this.SetKey( "Name" );
        }
        
        /// <summary>
        /// Goes through the URMPrivilege Name setter, so assigning a key raises that setter's
        /// events and transaction.
        /// </summary>
        protected override void SetKeyProperty( AomObjectBase o, object value ) { 
            ((URMPrivilege)o).Name = ((String)value);
        }
        
        /// <summary>
        /// Returns the Name getter's result, which falls back to the schema default when nothing is
        /// stored.
        /// </summary>
        protected override object GetKeyProperty( AomObjectBase o ) { 
            return ((URMPrivilege)o).Name;
        }
        
        /// <summary>
        /// Each new element is produced and reset by URMPrivilege.ManufactureInstance.
        /// </summary>
        protected override AomObjectBase ManufactureElementInstance() {
            return URMPrivilege.ManufactureInstance();
        }
        
        /// <summary>
        /// Comparer to use when comparing keys
        /// </summary>
        /// <param name="theComparer">Comparer to use</param>
        public URMPrivilegeDictionary(IEqualityComparer<String> theComparer) : 
                base(theComparer) {
            this.SetKey( "Name" );
        }
        
        /// <summary>
        /// Summary placeholder
        /// </summary>
        public static URMPrivilegeDictionary ManufactureInstance() {
            URMPrivilegeDictionary theInstance = null;
            // Subclass creation needs both the assembly and a non-empty name. The reflected
            // factory gets one false argument, and a wrong-typed result becomes null.
            if ((SubClassAssembly != null) && ((SubClassName != null) && (SubClassName.Length > 0))) {
                Type t = SubClassAssembly.GetType( SubClassName );
                theInstance = (t.InvokeMember( "ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[] {
                                false}) as URMPrivilegeDictionary);
                if (theInstance == null) {
                }
            }
            else {
                // The default map compares keys ignoring case under the invariant culture, so
                // "Backup" and "BACKUP" are the same key.
                theInstance = new URMPrivilegeDictionary(StringComparer.InvariantCultureIgnoreCase);
            }
            // Only the reflective route can leave the instance null here.
            if (theInstance == null) {
                throw new AomApplicationException("ERROR: Failed to create an instance of class URMPrivilegeDictionary");
            }
            // Reset applies to every instance, whichever path built it, before the array view is
            // attached.
            theInstance.Reset();
            AomArray<URMPrivilege> theArray = AomArray<URMPrivilege>.ManufactureInstance(true);
            theInstance.ArrayView = theArray;
            return theInstance;
        }
        
        /// <summary>
        /// Summary placeholder
        /// </summary>
        [Category("Aom Schema Definition")]
        public override String AomSchemaClassName {
            get {
                return "AM.URMPrivilegeDictionary";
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
        /// Numbering starts again at 1.
        /// </summary>
        protected override void ResetNamingServiceCounter() {
            this.NamingServiceCounter = 1;
        }
        
        /// <summary>
        /// Example: with the counter at 1, the candidate is "New Privilege(1)". If it is free, it
        /// is returned and the counter becomes 2.
        /// </summary>
        protected override string NextKey() {
            string baseKey = NamingServicePattern;
            baseKey = baseKey.Replace( "*", NamingServiceCounter.ToString() );
            // Each collision swaps in the value from AomMapNamingServiceString.Next and bumps the
            // counter.
            while(m_collection.ContainsKey( baseKey )) {
                baseKey = AomMapNamingServiceString.Next( baseKey, NamingServicePattern );
                NamingServiceCounter++;
            }
            // Moves past the number just used, so the next call does not offer it again.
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
