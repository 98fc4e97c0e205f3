namespace Brisafen.AM
{
#pragma warning disable IDE1006 // Naming Styles
    using System;
    using System.ComponentModel;
    using System.Collections.Generic;
    using ValroTro.Aom.Serialization.Attributes;
    using ValroTro.Aom.Events;
    using ValroTro.Aom.Schema.Structures;
    using ValroTro.Aom.Transactions;

    /// <summary>
    /// Map of AuditEventFilter elements keyed by their File attribute. The default factory uses a
    /// case-insensitive invariant comparer, so keys differing only in case collide.
    /// </summary>
    [Serializable()]
    [AomXmlClass(FullyQualifiedName = "AM.AuditEventFilterDictionary")]
    public class AuditEventFilterDictionary : ValroTro.Aom.Generic.AomMap<string, AuditEventFilter>
    {
        /// <summary>
        /// For SubClassAssembly and SubClassName to take effect, they must be set before either
        /// Field or Collection objects are created. Note that Fields are created at the first access
        /// which should normally be during instantiation of the collection.
        /// </summary>
        public static System.Reflection.Assembly SubClassAssembly;
        public static string SubClassName;

        #region Aom Schema Definitions


        [Category("Aom Schema Definition")]
        public override String AomSchemaClassName
        {
            get { return "AM.AuditEventFilterDictionary"; }
        }

        [Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
        {
            get { return AMSchema.Definition; }
        }

        #endregion

        #region Member Variables

        /// <summary>
        /// The name of the static class for which this generic is inheriting.  Used while printing
        /// out the XML from this instance. 
        /// </summary>
        public static string AomStaticSchemaClassName = "AM.AuditEventFilterDictionary";

        protected AuditEventFilterDictionary() // constructors should only be called by ManufactureInstance
        {
            // The key property name must match the property that SetKeyProperty and GetKeyProperty
            // read and write.
            this.SetKey("File");
        }

        protected override void SetKeyProperty(ValroTro.Aom.AomObjectBase o, object value)
        {
            ((AuditEventFilter)o).File = (string)value;
        }

        protected override object GetKeyProperty(ValroTro.Aom.AomObjectBase o)
        {
            return ((AuditEventFilter)o).File;
        }

        protected override ValroTro.Aom.AomObjectBase ManufactureElementInstance()
        {
            return (AuditEventFilter.ManufactureInstance());
        }

        #endregion

        #region ManufactureInstance and Private Methods

        /// <summary>
        /// Uses Aom.ManufactureInstance to create an instance of class AuditEventFilterDictionary and assign its SchemaDefinition member
        /// This should always be the way AuditEventFilterDictionary instances are created, never use the operator new.
        /// </summary>
        /// <returns>A new instance of class derived from ValroTro.Aom.AomObjectBase</returns>
        public static new AuditEventFilterDictionary ManufactureInstance()
        {
            AuditEventFilterDictionary instance = null;

            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                // Manufacture the custom class
                System.Type t = SubClassAssembly.GetType(SubClassName);
                // Unlike the element factory, the subclass ManufactureInstance is invoked with a
                // single bool argument of false, so it must have a matching static overload.
                instance = t.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, new object[] { false }) 
                    as AuditEventFilterDictionary;
            }
            else
            {
                // Keys compare case-insensitively, so "A.exe" and "a.exe" refer to the same entry.
                instance = new AuditEventFilterDictionary(System.StringComparer.InvariantCultureIgnoreCase);
            }

            if (instance == null)
            {
                throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class AuditEventFilterDictionary");
            }

            instance.Reset();
            // An array view is attached after Reset on every instance, including subclass
            // instances.
            var av = ValroTro.Aom.Generic.AomArray<AuditEventFilter>.ManufactureInstance(true);
            instance.ArrayView = av;
            return instance;
        }

        #endregion

        #region ManufactureInstance(IEqualityComparer) and Private Methods

        /// <summary>
        /// Creates an instance of class AuditEventFilterDictionary using the given key comparer
        /// </summary>
        public AuditEventFilterDictionary (IEqualityComparer<string> theComparer) : base(theComparer)
        {
            this.SetKey("File");
        }

        #endregion

        #region Naming Service Methods

        /// <summary>
        /// Resets the counter used by NextKey to build new keys.
        /// </summary>
        protected override void ResetNamingServiceCounter()
        {
            // Counting starts at 1, so the first generated key is "New File(1)".
            NamingServiceCounter = 1;
        }

        protected ulong NamingServiceCounter;

        /// <summary>
        /// Returns the next key available for this dictionary, built from NamingServicePattern
        /// and the current NamingServiceCounter, skipping keys already in use.
        /// </summary>
        /// <returns>The next unused key</returns>
        protected override string NextKey()
        {
            string nextKey = NamingServicePattern;
            nextKey = nextKey.Replace("*", NamingServiceCounter.ToString());

            // Skips keys already in use. With "New File(1)" taken, the next candidate comes from
            // AomMapNamingServiceString.Next and the counter moves on with it.
            while (m_collection.ContainsKey(nextKey))
            {
                nextKey = ValroTro.Aom.AomMapNamingServiceString.Next(nextKey, NamingServicePattern);
                NamingServiceCounter++;
            }
            // The counter advances even when the first candidate was free, so keys are not
            // reissued until ResetNamingServiceCounter runs.
            NamingServiceCounter++;
            return nextKey;
        }

        /// <summary>
        /// Naming Service Pattern is used in the NextKey method to replace the
        /// * with the value of the NamingServiceCounter. 
        /// </summary>
        public static string NamingServicePattern = "New File(*)";
        #endregion

        public override string ToString()
        {
            return this.Xml;
        }
    }
#pragma warning restore IDE1006 // Naming Styles
}
