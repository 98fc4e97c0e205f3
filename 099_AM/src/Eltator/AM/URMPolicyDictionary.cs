/*
 * Keeps URMPolicy objects in a map keyed by each policy's Name, and makes unique default names for
 * new entries. ManufactureInstance either hands creation to a configured subclass or builds a map
 * with a case-insensitive comparer. It then resets the map and attaches a fresh array view. The
 * protected overrides are hooks for the base map: key access, element creation, the counter reset
 * and NextKey. NextKey and ResetNamingServiceCounter share the NamingServiceCounter field.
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
    [AomXmlClass(FullyQualifiedName="AM.URMPolicyDictionary")]
    public class URMPolicyDictionary : AomMap<String,URMPolicy> {
        
        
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
        public static String AomStaticSchemaClassName = "AM.URMPolicyDictionary";

        
        /// <summary>
        /// Summary placeholder
        /// </summary>
        public static String NamingServicePattern = @"New User Rights Policy (*)";

        
        /// <summary>
        /// The number put in place of the asterisk in NamingServicePattern. NextKey moves it past
        /// every taken candidate, and then once more after it picks a key.
        /// </summary>
        protected ulong NamingServiceCounter;
        
        
        /// <summary>
        /// Default constructor
        /// </summary>
        protected URMPolicyDictionary() {
            // Name must be the same property that SetKeyProperty writes and GetKeyProperty reads,
            // or keys and elements drift apart.
            this.SetKey( "Name" );
        }
        
        /// <summary>
        /// Assigns through the URMPolicy Name property rather than a raw field, so the element's
        /// own setter logic runs.
        /// </summary>
        protected override void SetKeyProperty( AomObjectBase o, object value ) { 
            ((URMPolicy)o).Name = ((String)value);
        }
        
        protected override object GetKeyProperty( AomObjectBase o ) { 
            return ((URMPolicy)o).Name;
        }
        
        /// <summary>
        /// Elements are built through the URMPolicy factory rather than a constructor.
        /// </summary>
        protected override AomObjectBase ManufactureElementInstance() {
            return URMPolicy.ManufactureInstance();
        }
        
        /// <summary>
        /// Comparer to use when comparing keys
        /// </summary>
        /// <param name="theComparer">Comparer to use</param>
        public URMPolicyDictionary(IEqualityComparer<String> theComparer) : 
                base(theComparer) {
            // Registers the same key property as the protected constructor, so either route gives
            // a map keyed by Name.
            this.SetKey( "Name" );
        }
        
        /// <summary>
        /// Summary placeholder
        /// </summary>
        public static URMPolicyDictionary ManufactureInstance() {
            URMPolicyDictionary theInstance = null;
            // A subclass is used only when the assembly is set and the type name is non-empty. Its
            // static ManufactureInstance is called by reflection with one false argument, and any
            // result that is not a URMPolicyDictionary becomes null through the as cast.
            if ((SubClassAssembly != null) && ((SubClassName != null) && (SubClassName.Length > 0))) {
                Type t = SubClassAssembly.GetType( SubClassName );
                theInstance = (t.InvokeMember( "ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[] {
                                false}) as URMPolicyDictionary);
                if (theInstance == null) {
                }
            }
            else {
                // The comparer passed to the base map ignores case under the invariant culture, so
                // keys such as "Admins" and "ADMINS" compare equal.
                theInstance = new URMPolicyDictionary(StringComparer.InvariantCultureIgnoreCase);
            }
            // Only the reflective path can reach here with null; the constructor path always
            // yields an instance.
            if (theInstance == null) {
                throw new AomApplicationException("ERROR: Failed to create an instance of class URMPolicyDictionary");
            }
            // Reset runs on both paths, including instances a subclass built, and before the array
            // view is attached.
            theInstance.Reset();
            AomArray<URMPolicy> theArray = AomArray<URMPolicy>.ManufactureInstance(true);
            theInstance.ArrayView = theArray;
            return theInstance;
        }
        
        /// <summary>
        /// Summary placeholder
        /// </summary>
        [Category("Aom Schema Definition")]
        public override String AomSchemaClassName {
            get {
                return "AM.URMPolicyDictionary";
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
        /// Restarts numbering at 1, so the next generated key is "New User Rights Policy (1)".
        /// </summary>
        protected override void ResetNamingServiceCounter() {
            this.NamingServiceCounter = 1;
        }
        
        /// <summary>
        /// Example: with the counter at 1, the first candidate is "New User Rights Policy (1)". If
        /// that key is free it is returned and the counter becomes 2.
        /// </summary>
        protected override string NextKey() {
            string baseKey = NamingServicePattern;
            baseKey = baseKey.Replace( "*", NamingServiceCounter.ToString() );
            // Each taken candidate is replaced by AomMapNamingServiceString.Next, and the counter
            // goes up once per collision.
            while(m_collection.ContainsKey( baseKey )) {
                baseKey = AomMapNamingServiceString.Next( baseKey, NamingServicePattern );
                NamingServiceCounter++;
            }
            // This final increment means the next call starts after the number just handed out.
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
