using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;
using System.Xml.Schema;

#pragma warning disable 1591, 0168

using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Transactions;


namespace Eltator.AM
{
    /// <summary>
    /// Map of AuditEventFilter objects keyed by each filter's File value. The factory builds it
    /// case-insensitive, so "A.exe" and "a.exe" are the same key.
    /// </summary>
    [Serializable()]
    [AomXmlClass(FullyQualifiedName = "AM.AuditEventFilterDictionary")]
    public class AuditEventFilterDictionary : AomMap< string, AuditEventFilter >
    {
        // Static class overriding attributes
        public static System.Reflection.Assembly SubClassAssembly;
        /// <summary>
        /// Overrides the factory in the same way as AuditEventFilter. Note that here the override's
        /// ManufactureInstance is called with one bool argument.
        /// </summary>
        public static string SubClassName;

        //
        // Constructor
        //        
        protected AuditEventFilterDictionary() : base()
        {
            // Set the key
            SetKey("File");    
        }


        //
        // Get / Set the delegate for the key or naming service value property
        //
        protected override void SetKeyProperty(AomObjectBase o, object value)
        {
            ((AuditEventFilter)o).File = (System.String)value;

        }
        /// <summary>
        /// The key is read from the element, so it stays in step with the element's File property.
        /// </summary>
        protected override object GetKeyProperty(AomObjectBase o)
        {
            return ((AuditEventFilter)o).File;

        }

        //
        // Create an instance of the types related to the map
        //
        protected override AomObjectBase ManufactureElementInstance()
        {
            // Elements come from the filter factory, so a subclass override on AuditEventFilter
            // also applies to entries made by the map.
            return AuditEventFilter.ManufactureInstance();
        }


        //
        // Constructor で、特に IEqualityComparer を指定したハッシュテーブルの作成
        //
        public AuditEventFilterDictionary(IEqualityComparer< string > theComparer)
            : 
            base(theComparer)
        {            // Set the key
            // Callers choose the key comparer here; only the factory fixes it to invariant-culture
            // case-insensitive matching.
            SetKey("File");    

        }


        //
        // Manufacture instance
        //
        public static AuditEventFilterDictionary ManufactureInstance()
        {
            AuditEventFilterDictionary retval = null;
            // If there is a class to override this one then use that.           
            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                Type subClassType = SubClassAssembly.GetType(SubClassName);
                // The override must accept a single bool; one with a parameterless
                // ManufactureInstance is not matched and the call throws.
                retval = subClassType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[] { false }) as AuditEventFilterDictionary;
                if (retval == null)
                {
                    // fall through if we couldnt find any static constructors
                }
            }
            else
            {
                // Use the  normal one
                retval = new AuditEventFilterDictionary(StringComparer.InvariantCultureIgnoreCase);
            }
            if (retval == null)
            {
                throw new AomApplicationException("ERROR: Failed to create an instance of class AuditEventFilterDictionary");
            }
            // Cause the object to reset its self to the defaults
            retval.Reset();
            // The array view is attached after Reset, so Reset does not touch it.
            AomArray< AuditEventFilter> array = AomArray< AuditEventFilter>.ManufactureInstance(true);
            retval.ArrayView = array;
            return retval;
        }


        //
        // Class name property
        //
        [global::System.ComponentModel.Category("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            get
            {
                return "AM.AuditEventFilterDictionary";
            }
        }


        //
        // Schema definition property
        //
        [global::System.ComponentModel.Category("Aom Schema Definition")]
        public override Definition AomSchemaDefinition
        {
            get
            {
                return AMSchema.Definition;
            }
        }


        //
        // Reset naming 
        //
        protected override void ResetNamingServiceCounter()
        {       
            // Counting starts at 1, so the first generated key is "New File(1)".
            NamingServiceCounter = 1;
        }

        //
        // Get the next naming service name
        //
        protected override string NextKey()
        {
            // Generates a key not yet in the map from the pattern. With an empty map it returns
            // "New File(1)" and leaves the counter at 2.
            string s = NamingServicePattern;

            s = s.Replace("*", NamingServiceCounter.ToString());

            // Whether a key collides depends on the map's comparer, so under the factory's
            // comparer "new file(1)" also counts as taken.
            while (m_collection.ContainsKey(s))
            {
                s = AomMapNamingServiceString.Next(s, NamingServicePattern);
                NamingServiceCounter++;
            }
            // The counter moves on even without a collision, so the next call starts with the
            // following number.
            NamingServiceCounter++;
            return s;
        }


        //
        // ToString
        //
        public override string ToString()
        {
            return Xml;
        }


        //
        // My Schema class name
        //
        public static string AomStaticSchemaClassName = "AM.AuditEventFilterDictionary";

        //
        // Default Naming Service Data
        //
        public static string NamingServicePattern = "New File(*)";
        protected ulong NamingServiceCounter;
    }
}
