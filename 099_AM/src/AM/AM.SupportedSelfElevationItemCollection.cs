/*
 * Keeps SupportedSelfElevationItem objects in a map keyed by each item's FileExtension, so an
 * entry's key and its attribute are the same value. The map builds its own elements through the
 * item factory. Its factory method gives it a case-insensitive key comparer and an array view. It
 * also proposes unused keys from the pattern "New Item (*)" using a counter held on the instance.
 */
namespace AM
{
    using ValroTro.Aom.Schema;
    using ValroTro.Aom.Generic;
    using ValroTro.Aom.Serialization.Attributes;
    using System;
    using System.ComponentModel;
    using System.Collections.Generic;
    using System.Collections;
    using System.Reflection;
    using System.Xml;

    /// <summary>
    /// List of AM.SupportedSelfElevationItem
    ///     Used to hold data about which files need to be elevated to support self elevating applications.
    /// </summary>
    [AomXmlClass(FullyQualifiedName="AM.SupportedSelfElevationItemCollection")]
	[Serializable]
    public class SupportedSelfElevationItemCollection : AomMap<string, SupportedSelfElevationItem>
    {
        public static System.Reflection.Assembly SubClassAssembly;
        public static string SubClassName;

        /// <summary>
        /// Holds the next number NextKey tries. ResetNamingServiceCounter sets it to 1, and NextKey
        /// raises it past every key it hands out.
        /// </summary>
        protected System.UInt64 NamingServiceCounter;

        protected SupportedSelfElevationItemCollection()
        {
            // Names FileExtension as the key property, matching GetKeyProperty and SetKeyProperty
            // below.
            SetKey("FileExtension");
        }

        /// <summary>
        /// Sets the key through the FileExtension property setter, so that setter's change events
        /// and transaction run; an element of another type fails the cast.
        /// </summary>
        protected override void SetKeyProperty(ValroTro.Aom.AomObjectBase o, object value)
        {
            ((SupportedSelfElevationItem)o).FileExtension = (string)value;
        }

        protected override object GetKeyProperty(ValroTro.Aom.AomObjectBase o)
        {
            return ((SupportedSelfElevationItem)o).FileExtension;
        }

        /// <summary>
        /// New elements come from SupportedSelfElevationItem.ManufactureInstance, so a registered
        /// item subclass is used here too.
        /// </summary>
        protected override ValroTro.Aom.AomObjectBase ManufactureElementInstance()
        {
            return AM.SupportedSelfElevationItem.ManufactureInstance();
        }

        public SupportedSelfElevationItemCollection(System.Collections.Generic.IEqualityComparer<string> theComparer)
            : base(theComparer)
        {
            SetKey("FileExtension");
        }

        public static new AM.SupportedSelfElevationItemCollection ManufactureInstance()
        {
            SupportedSelfElevationItemCollection theNewObject = null;
            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                System.Type TheType = SubClassAssembly.GetType(SubClassName);
                // Unlike the item factory, this subclass factory is called with one argument,
                // false.
                theNewObject = TheType.InvokeMember("ManufactureInstance",
                                    System.Reflection.BindingFlags.InvokeMethod,
                                    null,
                                    null,
                                    new object[] { false }) as SupportedSelfElevationItemCollection;
            }
            else
                theNewObject = new SupportedSelfElevationItemCollection(System.StringComparer.InvariantCultureIgnoreCase);
            if (theNewObject == null)
            {
                throw (new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class SupportedSelfElevationItemCollection"));
            }

            theNewObject.Reset();
            // After Reset, an AomArray of the same element type, created with true, is attached as
            // ArrayView.
            ValroTro.Aom.Generic.AomArray<SupportedSelfElevationItem> theArray = ValroTro.Aom.Generic.AomArray<SupportedSelfElevationItem>.ManufactureInstance(true);
            theNewObject.ArrayView = theArray;
            return theNewObject;
        }

        #region Naming Service

        protected override void ResetNamingServiceCounter()
        {
            NamingServiceCounter = 1;
        }

        protected override string NextKey()
        {
            // For example, a counter of 1 gives "New Item (1)". If that key exists,
            // AomMapNamingServiceString.Next derives another candidate from it and the pattern,
            // and the counter rises on each try. The final increment makes the next call start
            // past the returned key, so a free "New Item (1)" leaves the counter at 2.
            string proposedKey = NamingServicePattern;
            proposedKey = proposedKey.Replace("*", NamingServiceCounter.ToString());
            while (m_collection.ContainsKey(proposedKey))
            {
                proposedKey = ValroTro.Aom.AomMapNamingServiceString.Next(proposedKey, NamingServicePattern);
                NamingServiceCounter++;
            }
            NamingServiceCounter++;
            return proposedKey;
        }

        public static string NamingServicePattern = "New Item (*)";

        #endregion

        #region ObjectModel

        #region Category: Aom Schema Definition
        [CategoryAttribute("Aom Schema Definition")]
        override public string AomSchemaClassName
        {
            get { return "AM.SupportedSelfElevationItemCollection"; }
        }
        public static string AomStaticSchemaClassName = "AM.SupportedSelfElevationItemCollection";

        [CategoryAttribute("Aom Schema Definition")]
        override public ValroTro.Aom.Schema.Definition AomSchemaDefinition
        {
            get { return AMSchema.Definition; }
        }
        #endregion

        #region Additional methods

        public override string ToString()
        {
            return base.Xml;
        }
        #endregion

        #endregion
    }
}
