/*
 * Keyed collection of EPACertificate objects, mapped by each element's EPACertIdentifier. The map
 * base reads and writes that key through GetKeyProperty and SetKeyProperty, builds elements with
 * EPACertificate.ManufactureInstance and takes new keys from NextKey. ManufactureInstance builds
 * the map with a case-insensitive comparer, resets it and attaches a fresh array view.
 */
namespace Seldavo.AM
{
    using System;
    using System.Collections;
    using System.Reflection;
    using System.Collections.Generic;
    using System.ComponentModel;
    using ValroTro.Aom;
    using ValroTro.Aom.Schema;
    using ValroTro.Aom.Schema.Structures;
    using ValroTro.Aom.Xml;
    using ValroTro.Aom.Serialization.Attributes;
    using ValroTro.Aom.Events;
    using ValroTro.Aom.Transactions;
    using ValroTro.Aom.Generic;

    [Serializable, AomXmlClass(FullyQualifiedName = "AM.EPACertificateCollection")]
    public class EPACertificateCollection
        : AomMap<string, EPACertificate>
    {
        public static new Assembly SubClassAssembly = null;
        public static new string SubClassName = null;

        #region Constants

        static public new string AomStaticSchemaClassName = "AM.EPACertificateCollection";

        #endregion

        #region Constructor
        protected EPACertificateCollection()
            : base()
        {
            // Names the element property used as the key; both constructors set it.
            this.SetKey("EPACertIdentifier");
        }

        /// <summary>
        /// Writes go through the EPACertIdentifier setter, so the key is converted and change
        /// events fire on the element.
        /// </summary>
        protected override void SetKeyProperty(AomObjectBase o, object value)
        {
            ((EPACertificate)o).EPACertIdentifier = (string)value;
        }

        protected override object GetKeyProperty(AomObjectBase o)
        {
            return ((EPACertificate)o).EPACertIdentifier;
        }

        protected override AomObjectBase ManufactureElementInstance()
        {
            return EPACertificate.ManufactureInstance();
        }
        /// <summary>
        /// Lets the caller choose how keys are compared.
        /// </summary>
        public EPACertificateCollection(IEqualityComparer<string> theComparer)
            : base(theComparer)
        {
            this.SetKey("EPACertIdentifier");
        }
        public new static EPACertificateCollection ManufactureInstance()
        {
            EPACertificateCollection result = null;
            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                Type type = SubClassAssembly.GetType(SubClassName);
                // Passes one false argument to the subclass's ManufactureInstance.
                result = type.InvokeMember(
                    "ManufactureInstance",
                    BindingFlags.InvokeMethod,
                    null,
                    null,
                    new object[] { false }) as EPACertificateCollection;

                if (result == null)
                {
                }
            }
            else
            {
                // Keys are compared ignoring case with the invariant culture, so example keys "ab"
                // and "AB" address the same entry.
                result = new EPACertificateCollection(StringComparer.InvariantCultureIgnoreCase);
            }

            if (result == null)
            {
                throw new AomApplicationException(
                    "ERROR: Failed to create an instance of class EPACertificateCollection");
            }

            result.Reset();
            // Attached after Reset on both construction paths, with true passed as the view-array
            // flag.
            AomArray<EPACertificate> __arrayview = AomArray<EPACertificate>.ManufactureInstance(true);

            result.ArrayView = __arrayview;
            return result;
        }
        #endregion

        #region written properties
        [CategoryAttribute("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            get
            {
                return AomStaticSchemaClassName;
            }
        }

        [CategoryAttribute("Aom Schema Definition")]
        public override Definition AomSchemaDefinition
        {
            get
            {
                return AMSchema.Definition;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Supplies keys from AomMapNamingServiceGuid.Next when the map base asks for one.
        /// </summary>
        protected override string NextKey()
        {
            return AomMapNamingServiceGuid.Next();
        }

        public override string ToString()
        {
            return Xml;
        }
        #endregion
    }
}
