/*
 * Keeps UrlFilterProtocol records in a map keyed by each record's Name, with the key read and
 * written through the overrides below. When no subclass is configured, ManufactureInstance builds
 * the map with a case-insensitive invariant-culture comparer, resets it and attaches a new array
 * view. NextKey produces unused names from the pattern "New Item (*)", using a counter that
 * ResetNamingServiceCounter sets back to 1.
 */
namespace Brisafen.AM
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Reflection;
    using ValroTro.Aom;
    using ValroTro.Aom.Generic;
    using ValroTro.Aom.Schema;
    using ValroTro.Aom.Schema.Structures;
    using ValroTro.Aom.Serialization.Attributes;

    [Serializable()]
    [AomXmlClass(FullyQualifiedName = "AM.UrlFilterProtocolCollection")]
    public class UrlFilterProtocolCollection : AomMap<string, UrlFilterProtocol>
    { 
        public static Assembly SubClassAssembly;

        public static string SubClassName;

        public static string AomStaticSchemaClassName = "AM.UrlFilterProtocolCollection";

        public static string NamingServicePattern = "New Item (*)";

        /// <summary>
        /// Holds the number substituted for the star in the next generated name. It is advanced
        /// past each name NextKey tries or returns.
        /// </summary>
        protected ulong NamingServiceCounter;

        protected UrlFilterProtocolCollection() : 
                base()
        {
            // Both constructors select Name as the key, matching the casts in SetKeyProperty and
            // GetKeyProperty.
            this.SetKey("Name");
        }

        /// <summary>
        /// Elements must be UrlFilterProtocol, since the cast throws InvalidCastException for any
        /// other AomObjectBase.
        /// </summary>
        protected override void SetKeyProperty(AomObjectBase o, object value)
        {
            ((UrlFilterProtocol)(o)).Name = ((string)(value));
        }

        protected override object GetKeyProperty(AomObjectBase o)
        {
            return ((UrlFilterProtocol)(o)).Name;
        }

        protected override AomObjectBase ManufactureElementInstance()
        {
            return UrlFilterProtocol.ManufactureInstance();
        }

        public UrlFilterProtocolCollection(IEqualityComparer<string> theComparer) : 
                base(theComparer)
        {
            this.SetKey("Name");
        }

        public static new UrlFilterProtocolCollection ManufactureInstance()
        {
            UrlFilterProtocolCollection instance = null;
            if (((SubClassAssembly != null) 
                        && ((SubClassName != null) 
                            && (SubClassName.Length > 0))))
            {
                Type type = SubClassAssembly.GetType(SubClassName);
                // Unlike UrlFilterProtocol's factory, this invokes the subclass method with one
                // argument, false, so the subclass must declare a matching one-parameter static
                // ManufactureInstance.
                instance = type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[] {
                        false}) as UrlFilterProtocolCollection;
            }
            else
            {
                // Names that differ only in case, such as "Proxy" and "proxy", compare equal under
                // this comparer.
                instance = new UrlFilterProtocolCollection(StringComparer.InvariantCultureIgnoreCase);
            }
            if (instance == null)
            {
                throw new AomApplicationException("ERROR: Failed to create an instance of class UrlFilterProtocolCollection");
            }
            instance.Reset();
            // The view is a new AomArray built with true on each call, so no two maps made here
            // share one.
            AomArray<UrlFilterProtocol> array = AomArray<UrlFilterProtocol>.ManufactureInstance(true);
            instance.ArrayView = array;
            return instance;
        }

        [Category("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            get
            {
                return "AM.UrlFilterProtocolCollection";
            }
        }

        [Category("Aom Schema Definition")]
        public override Definition AomSchemaDefinition
        {
            get
            {
                return AMSchema.Definition;
            }
        }

        protected override void ResetNamingServiceCounter()
        {
            NamingServiceCounter = 1;
        }

        /// <summary>
        /// With the counter at 1, the first candidate is "New Item (1)"; if that key is free, it is
        /// returned and the counter moves to 2. If it is taken, AomMapNamingServiceString.Next
        /// derives another candidate from it, and the counter rises once per retry, then once more
        /// on return.
        /// </summary>
        protected override string NextKey()
        {
            string name = NamingServicePattern;
            name = name.Replace("*", NamingServiceCounter.ToString());
            while (m_collection.ContainsKey(name))
            {
                name = AomMapNamingServiceString.Next(name, NamingServicePattern);
                NamingServiceCounter++;
            }

            NamingServiceCounter++;
            return name;
        }

        public override string ToString()
        {
            return Xml;
        }
    }
}
