/*
 * Ordered list of EPACertificateGuid objects, built on AomArray and backed by a List created in
 * the constructor. Two ManufactureInstance overloads set the view-array flag (false by default) or
 * defer to a configured subclass, and each calls Reset on its result. The base creates elements
 * through ManufactureElementInstance, and the int indexer reads and writes the list directly.
 */
namespace Seldavo.AM
{
    using System;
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

    [Serializable, AomXmlClass(FullyQualifiedName = "AM.EPACertificateGuids")]
    public class EPACertificateGuids
        : AomArray<EPACertificateGuid>
    {
        /// <summary>
        /// This class's own subclass-redirect pair, hidden from the base by new.
        /// </summary>
        public static new Assembly SubClassAssembly = null;
        public static new string SubClassName = null;

        #region Constants

        static public new string AomStaticSchemaClassName = "AM.EPACertificateGuids";

        #endregion

        #region Constructor
        /// <summary>
        /// The flag goes to AomArray, and each instance gets its own empty list.
        /// </summary>
        protected EPACertificateGuids(bool isViewArray)
            : base(isViewArray)
        {
            m_collection = new List<EPACertificateGuid>();
        }
        public new static EPACertificateGuids ManufactureInstance()
        {
            EPACertificateGuids result = null;
            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                Type type = SubClassAssembly.GetType(SubClassName);
                // Passes false to the subclass's one-argument ManufactureInstance, matching this
                // method's default.
                result = type.InvokeMember(
                    "ManufactureInstance",
                    BindingFlags.InvokeMethod,
                    null,
                    null,
                    new object[] { false }) as EPACertificateGuids;

                if (result == null)
                {
                }
            }
            else
            {
                // The default path builds the list with the view-array flag set to false.
                result = new EPACertificateGuids(false);

                if (result != null)
                {
                    string indexname = "";

                    if ((indexname != null) && (indexname.Length > 0))
                    {
                        AomCommonBase indexDefinition = null;

                        AMSchema.Definition.IsIndexInInheritanceHierarchy(
                            "Seldavo.AM.EPACertificateGuid",
                            "",
                            out indexDefinition);
                        PropertyInfo indexproperty = typeof(EPACertificateGuid).GetProperty("");
                        result.Indexes[""] = new AomIndex("", indexproperty.PropertyType, result, indexDefinition);
                        result.m_indexProperty = indexname;
                    }
                }
            }

            if (result == null)
            {
                throw new AomApplicationException(
                    "ERROR: Failed to create an instance of class EPACertificateGuids");
            }

            result.Reset();
            return result;
        }
        /// <summary>
        /// Works like the parameterless overload but passes the caller's flag both to a subclass
        /// and to the constructor.
        /// </summary>
        public static new EPACertificateGuids ManufactureInstance(bool isViewArray)
        {
            EPACertificateGuids result = null;
            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                Type type = SubClassAssembly.GetType(SubClassName);
                result = type.InvokeMember(
                    "ManufactureInstance",
                    BindingFlags.InvokeMethod,
                    null,
                    null,
                    new object[] { isViewArray }) as EPACertificateGuids;

                if (result == null)
                {
                }
            }
            else
            {
                result = new EPACertificateGuids(isViewArray);
            }

            if (result == null)
            {
                throw new AomApplicationException(
                    "ERROR: Failed to create an instance of class EPACertificateGuids");
            }

            result.Reset();
            return result;
        }

        /// <summary>
        /// Overrides the base hook for creating elements, returning an EPACertificateGuid built by
        /// its own ManufactureInstance.
        /// </summary>
        protected override AomObjectBase ManufactureElementInstance()
        {
            return EPACertificateGuid.ManufactureInstance();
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
        #region normal properties
        #endregion

        #region Methods

        /// <summary>
        /// Indexes m_collection directly, so no change events are raised here. An index outside 0
        /// to Count - 1 throws ArgumentOutOfRangeException from the List.
        /// </summary>
        public EPACertificateGuid this[int index]
        {
            get
            {
                return m_collection[index];
            }

            set
            {
                m_collection[index] = value;
            }
        }
        /// <summary>
        /// Yields the Xml serialization.
        /// </summary>
        public override string ToString()
        {
            return Xml;
        }
        #endregion
    }
}
