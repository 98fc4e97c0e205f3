/*
 * Maps SystemControl rule items by their Path, so each entry's key is the item's own Path value.
 * Elements are built through SystemControl.ManufactureInstance, and the map's own factory supplies
 * a case-insensitive comparer and an array view. New keys come from the pattern "New Item (*)" and
 * a counter held on the instance.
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
    /// List or AM.SystemControl
    ///     Used to restrict which Control Panel appets are avalible to the user.
    /// </summary>
    [AomXmlClass(FullyQualifiedName="AM.SystemControlDictionary")]
	[Serializable]
    public class SystemControlDictionary : AomMap<string, SystemControl>
    {
        public static System.Reflection.Assembly SubClassAssembly;
        public static string SubClassName;

        /// <summary>
        /// Holds the next number NextKey tries; it starts at 1 after ResetNamingServiceCounter.
        /// </summary>
        protected System.UInt64 NamingServiceCounter;

        protected SystemControlDictionary()
        {
            // Names Path as the key property, matching the two key accessors below.
            SetKey("Path");
        }

        /// <summary>
        /// Writes the key through the Path setter of SystemControl; an element of another type
        /// fails the cast.
        /// </summary>
        protected override void SetKeyProperty(ValroTro.Aom.AomObjectBase o, object value)
        {
            ((SystemControl)o).Path = (string)value;
        }

        protected override object GetKeyProperty(ValroTro.Aom.AomObjectBase o)
        {
            return ((SystemControl)o).Path;
        }

        protected override ValroTro.Aom.AomObjectBase ManufactureElementInstance()
        {
            // Elements are built by the SystemControl factory, so a registered SystemControl
            // subclass applies.
            return AM.SystemControl.ManufactureInstance();
        }

        public SystemControlDictionary(System.Collections.Generic.IEqualityComparer<string> theComparer)
            : base(theComparer)
        {
            SetKey("Path");
        }

        public static new AM.SystemControlDictionary ManufactureInstance()
        {
            SystemControlDictionary theNewObject = null;
            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                System.Type TheType = SubClassAssembly.GetType(SubClassName);
                // The subclass factory receives one argument, false.
                theNewObject = TheType.InvokeMember("ManufactureInstance",
                                    System.Reflection.BindingFlags.InvokeMethod,
                                    null,
                                    null,
                                    new object[] { false }) as SystemControlDictionary;
            }
            else
                theNewObject = new SystemControlDictionary(System.StringComparer.InvariantCultureIgnoreCase);
            if (theNewObject == null)
            {
                throw (new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class SystemControlDictionary"));
            }

            theNewObject.Reset();
            // After Reset, an AomArray of SystemControl created with true becomes the ArrayView.
            ValroTro.Aom.Generic.AomArray<SystemControl> theArray = ValroTro.Aom.Generic.AomArray<SystemControl>.ManufactureInstance(true);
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
            // A counter of 3 gives "New Item (3)". Each clash asks AomMapNamingServiceString.Next
            // for another candidate and bumps the counter. A final bump leaves the counter one
            // past the last number used, so it is 4 when "New Item (3)" was free.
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
            get { return "AM.SystemControlDictionary"; }
        }
        public static string AomStaticSchemaClassName = "AM.SystemControlDictionary";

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
