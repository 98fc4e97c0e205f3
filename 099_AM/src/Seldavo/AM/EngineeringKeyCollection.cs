/*
 * Ordered list of EngineeringKey objects on AomArray, backed by a List set up in the constructor.
 * ManufactureInstance, with or without a view-array flag, builds the list or defers to a
 * configured subclass, then calls Reset. The base creates elements through
 * EngineeringKey.ManufactureInstance, and the int indexer reads and writes the list directly.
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

    [Serializable, AomXmlClass(FullyQualifiedName = "AM.EngineeringKeyCollection")]
    public class EngineeringKeyCollection
        : AomArray<EngineeringKey>
    {
        /// <summary>
        /// Subclass redirect for this class only, hidden from the base by new.
        /// </summary>
        public static new Assembly SubClassAssembly = null;
        public static new string SubClassName = null;

        #region Constants

        static public new string AomStaticSchemaClassName = "AM.EngineeringKeyCollection";

        #endregion

        #region Constructor
        /// <summary>
        /// Each instance starts with its own empty list, and the flag is passed to AomArray.
        /// </summary>
        protected EngineeringKeyCollection(bool isViewArray)
            : base(isViewArray)
        {
            m_collection = new List<EngineeringKey>();
        }
        public new static EngineeringKeyCollection ManufactureInstance()
        {
            EngineeringKeyCollection result = null;
            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                Type type = SubClassAssembly.GetType(SubClassName);
                // The subclass's ManufactureInstance receives a single false argument, the same
                // flag this overload uses itself.
                result = type.InvokeMember(
                    "ManufactureInstance",
                    BindingFlags.InvokeMethod,
                    null,
                    null,
                    new object[] { false }) as EngineeringKeyCollection;

                if (result == null)
                {
                }
            }
            else
            {
                // Built with the view-array flag set to false.
                result = new EngineeringKeyCollection(false);

                if (result != null)
                {
                    string indexname = "";

                    if ((indexname != null) && (indexname.Length > 0))
                    {
                        AomCommonBase indexDefinition = null;

                        AMSchema.Definition.IsIndexInInheritanceHierarchy(
                            "Seldavo.AM.EngineeringKey",
                            "",
                            out indexDefinition);
                        PropertyInfo indexproperty = typeof(EngineeringKey).GetProperty("");
                        result.Indexes[""] = new AomIndex("", indexproperty.PropertyType, result, indexDefinition);
                        result.m_indexProperty = indexname;
                    }
                }
            }

            // A null result from either path throws; otherwise Reset runs before the return.
            if (result == null)
            {
                throw new AomApplicationException(
                    "ERROR: Failed to create an instance of class EngineeringKeyCollection");
            }

            result.Reset();
            return result;
        }
        /// <summary>
        /// Passes the caller's flag to the subclass or constructor instead of the fixed false.
        /// </summary>
        public static new EngineeringKeyCollection ManufactureInstance(bool isViewArray)
        {
            EngineeringKeyCollection result = null;
            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                Type type = SubClassAssembly.GetType(SubClassName);
                result = type.InvokeMember(
                    "ManufactureInstance",
                    BindingFlags.InvokeMethod,
                    null,
                    null,
                    new object[] { isViewArray }) as EngineeringKeyCollection;

                if (result == null)
                {
                }
            }
            else
            {
                result = new EngineeringKeyCollection(isViewArray);
            }

            if (result == null)
            {
                throw new AomApplicationException(
                    "ERROR: Failed to create an instance of class EngineeringKeyCollection");
            }

            result.Reset();
            return result;
        }

        /// <summary>
        /// Element factory override that returns an EngineeringKey from its ManufactureInstance,
        /// which applies any subclass redirect configured there.
        /// </summary>
        protected override AomObjectBase ManufactureElementInstance()
        {
            return EngineeringKey.ManufactureInstance();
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
        /// Goes straight to m_collection without raising change events. Example: with 2 elements,
        /// index 2 throws ArgumentOutOfRangeException.
        /// </summary>
        public EngineeringKey this[int index]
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
