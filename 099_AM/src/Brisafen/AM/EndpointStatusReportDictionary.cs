namespace Brisafen.AM
{

    using System;

    using ValroTro.Aom.Schema.Structures;
    using ValroTro.Aom.Generic;
    using ValroTro.Aom.Serialization.Attributes;
    using System.ComponentModel;
    using System.Reflection;

    /// <summary>
    /// Map of status reports keyed by each report's Source property.
    /// </summary>
    [Serializable]
    [AomXmlClass(FullyQualifiedName = "AM.EndpointStatusReportDictionary")]
    public class EndpointStatusReportDictionary : AomMap<string, EndpointStatusReport>
    {
        //class subclassing attributes
        public static new System.Reflection.Assembly SubClassAssembly;
        public static new string SubClassName;

        #region public constructor
        //Purpose: Using ManufactureInstance is the preferred method for constructing these class
        protected EndpointStatusReportDictionary()
        {
            // Binds the map key to Source, with SetKeyProperty and GetKeyProperty below as the
            // accessors for that property.
            this.SetKey("Source");
        }
        protected override void SetKeyProperty(ValroTro.Aom.AomObjectBase o, object value)
        {
            ((Brisafen.AM.EndpointStatusReport)o).Source = (string)value;
        }
        protected override object GetKeyProperty(ValroTro.Aom.AomObjectBase o)
        {
            return ((Brisafen.AM.EndpointStatusReport)o).Source;
        }
        protected override ValroTro.Aom.AomObjectBase ManufactureElementInstance()
        {
            return EndpointStatusReport.ManufactureInstance();
        }
        /// <summary>
        /// Constructor facilitating the use of custom equality comparers
        /// </summary>
        /// <param name="theComparer">The comparer for keys.</param>
        public EndpointStatusReportDictionary(System.Collections.Generic.IEqualityComparer<string> theComparer) : base(theComparer)
        {
            this.SetKey("Source");
        }
        #endregion public constructor

        #region public static ManufactureInstance

        /// <summary>
        /// Creates a fully initialised instance of EndpointStatusReportDictionary 
        /// </summary>
        public static EndpointStatusReportDictionary ManufactureInstance()
        {
            EndpointStatusReportDictionary item = null;
            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                // Use reflection to call the sub-class's ManufactureInstance;
                // the instance is then cast back to be the correct type.
                Type subClassType = SubClassAssembly.GetType(SubClassName);
                // The subclass is passed a single false argument even though this class's own
                // factory takes none, so a subclass factory must accept one bool.
                Object[] parameters = { (Object)false };
                item = subClassType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, parameters) as EndpointStatusReportDictionary;
            }
            else
            {
                // we can just create a new instance
                item = new EndpointStatusReportDictionary((System.Collections.Generic.IEqualityComparer<string>)System.StringComparer.InvariantCultureIgnoreCase);
            }
            if (item == null)
            {
                throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class EndpointStatusReportDictionary");
            }
            item.Reset();
            // ArrayView is a separate array attached after Reset; the subclass path gets one as
            // well.
            ValroTro.Aom.Generic.AomArray<EndpointStatusReport> ArrayView = ValroTro.Aom.Generic.AomArray<EndpointStatusReport>.ManufactureInstance(true);
            item.ArrayView = ArrayView;
            return item;
        }
        #endregion public static ManufactureInstance

        #region overrides and constant schema properties
        [Category("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            get
            {
                return AomStaticSchemaClassName;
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
        public static string AomStaticSchemaClassName = "AM.EndpointStatusReportDictionary";
        #endregion overrides and constant schema properties
        #region service
        protected ulong NamingServiceCounter;
        /// <summary>
        /// The naming service pattern to use
        /// </summary>
        public static string NamingServicePattern = "New Item (*)";

        /// <summary>
        /// Resets the naming service counter
        /// </summary>
        protected override void ResetNamingServiceCounter()
        {
            // Counting restarts at 1, so the first generated key is "New Item (1)".
            this.NamingServiceCounter = 1;
        }

        /// <summary>
        /// Manufactures the next key based on the naming service to use as an index
        /// </summary>
        protected override string NextKey()
        {
            string value = NamingServicePattern;
            value = value.Replace("*", this.NamingServiceCounter.ToString());
            // If the candidate key is already taken, the next one comes from
            // AomMapNamingServiceString and the counter moves on. For example, if "New Item (1)"
            // exists, the key produced for that clash depends on AomMapNamingServiceString.Next.
            while (this.m_collection.ContainsKey(value))
            {
                value = ValroTro.Aom.AomMapNamingServiceString.Next(value, NamingServicePattern);
                this.NamingServiceCounter += 1;
            }
            // The counter always advances after a key is issued, so the following call starts from
            // the next number.
            this.NamingServiceCounter += 1;
            return value;
        }
        #endregion service
        #region miscellaneous
        public override string ToString()
        {
            return this.Xml;
        }
        #endregion miscellaneous
    }//class
}//namespace
