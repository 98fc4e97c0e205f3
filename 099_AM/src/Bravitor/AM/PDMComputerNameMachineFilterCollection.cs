/*
 * Keeps PDMComputerNameMachineFilter objects in an AomMap keyed by each filter's ComputerName. It
 * supplies the hooks that the map base class calls to create elements, read and write their keys,
 * and produce unused keys. Unless a subclass factory is configured, ManufactureInstance builds the
 * map with a case-insensitive invariant-culture comparer. It then resets the map and attaches a
 * fresh AomArray as ArrayView. Generated keys follow NamingServicePattern, with a counter that
 * moves past names already present.
 */
namespace Bravitor.AM
{
    using ValroTro.Aom;
    using ValroTro.Aom.Serialization;
    using ValroTro.Aom.Serialization.Attributes;
    using ValroTro.Aom.Events;
    using ValroTro.Aom.Generic;
    using ValroTro.Aom.Schema;
    using ValroTro.Aom.Schema.Structures;
    using ValroTro.Aom.Transactions;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Reflection;
    using System.Xml;
    using System.Xml.Serialization;
    
    
    
    [System.Serializable()]
    [ValroTro.Aom.Serialization.Attributes.AomXmlClassAttribute(FullyQualifiedName="AM.PDMComputerNameMachineFilterCollection")]
    public class PDMComputerNameMachineFilterCollection : AomMap<System.String, PDMComputerNameMachineFilter>
    {
        
        public static System.Reflection.Assembly SubClassAssembly;
        
        public static System.String SubClassName;
        
        /// <summary>
        /// NextKey replaces the asterisk with the counter, so a counter of 3 gives New Item (3).
        /// Because the field is static, changing it affects every collection of this type.
        /// </summary>
        public static System.String NamingServicePattern = "New Item (*)";
        
        /// <summary>
        /// A per-instance counter that starts at 0; ResetNamingServiceCounter sets it to 1, and
        /// NextKey advances it.
        /// </summary>
        protected UInt64 NamingServiceCounter = 0;
        
        protected PDMComputerNameMachineFilterCollection()
        {
            // Both constructors name ComputerName as the key property, matching the casts in
            // GetKeyProperty and SetKeyProperty.
            SetKey("ComputerName");
        }
        
        public PDMComputerNameMachineFilterCollection(IEqualityComparer<System.String> theComparer) : 
                base(theComparer)
        {
            SetKey("ComputerName");
        }
        
        public static PDMComputerNameMachineFilterCollection ManufactureInstance()
        {
            PDMComputerNameMachineFilterCollection obj = null;
            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                Type tp = SubClassAssembly.GetType(SubClassName);
                // Unlike the element factory, this calls the subclass's static ManufactureInstance
                // with one argument, false, so that method needs a single parameter that accepts a
                // Boolean.
                obj = tp.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[] {
                            false}) as PDMComputerNameMachineFilterCollection;
                if (obj == null)
                {
                    // This code deliberately left empty!
                }
            }
            else
            {
                // Passing InvariantCultureIgnoreCase to the base constructor makes keys such as
                // PC1 and pc1 compare as equal under that comparer.
                obj = new PDMComputerNameMachineFilterCollection(System.StringComparer.InvariantCultureIgnoreCase);
            }

            if (obj == null)
            {
                throw new AomApplicationException("ERROR: Failed to create an instance of class PDMComputerNameMachineFilterCollection");
            }
            
            obj.Reset();
            
            // The AomArray is created with argument true and assigned after Reset, so the Reset
            // call above cannot clear it.
            AomArray<PDMComputerNameMachineFilter> array = AomArray<PDMComputerNameMachineFilter>.ManufactureInstance(true);
            obj.ArrayView = array;

            return obj;
        }
         
        [Category("Aom Schema Definition")]
        public override System.String AomSchemaClassName
        {
            get
            {
                return "AM.PDMComputerNameMachineFilterCollection";
            }
        }

        [Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
        {
            get
            {
                return AMSchema.Definition;
            }
        }

        public static System.String AomStaticSchemaClassName = "AM.PDMComputerNameMachineFilterCollection";
        
        /// <summary>
        /// Restarts numbering at 1, not at the field's initial 0.
        /// </summary>
        protected override void ResetNamingServiceCounter()
        {
            NamingServiceCounter = 1;
        }

        /// <summary>
        /// Assigns through the element's ComputerName setter, so setting a key raises that
        /// element's change events. The casts throw if an element of another type or a non-string
        /// value arrives.
        /// </summary>
        protected override void SetKeyProperty(AomObjectBase o, Object value)
        {
            ((PDMComputerNameMachineFilter)o).ComputerName = (System.String)value;
        }

        protected override Object GetKeyProperty(AomObjectBase o)
        {
            return ((PDMComputerNameMachineFilter)o).ComputerName;
        }

        protected override AomObjectBase ManufactureElementInstance()
        {
            return PDMComputerNameMachineFilter.ManufactureInstance();
        }

        /// <summary>
        /// With the counter at 1 and no New Item (1) in m_collection, this returns New Item (1) and
        /// leaves the counter at 2. If the key is taken, AomMapNamingServiceString.Next derives the
        /// next candidate and the counter steps once per collision, then once more after the loop.
        /// Starting from 1 with one collision, the counter therefore ends at 3.
        /// </summary>
        protected override System.String NextKey()
        {
            System.String theKey = NamingServicePattern;
            theKey = theKey.Replace("*", NamingServiceCounter.ToString());
            while (m_collection.ContainsKey(theKey))
            {
                theKey = AomMapNamingServiceString.Next(theKey, NamingServicePattern);
                NamingServiceCounter++;
            }
            NamingServiceCounter++;
            return theKey;
        }

        /// <summary>
        /// Returns the inherited Xml text of the whole collection.
        /// </summary>
        public override string ToString()
        {
            return Xml;
        }
    }
}
