/*
 * Holds a typed, schema-bound list of EndpointStatusBlock objects for the AM schema. Instances
 * come only from the static ManufactureInstance factories. Each factory either hands creation, by
 * reflection, to the subclass named by SubClassAssembly and SubClassName, or calls the protected
 * constructor itself, and in both cases calls Reset before returning. Elements are read and
 * written through a typed indexer over the backing List, and ToString gives the list's Xml form.
 */
namespace Brisafen.AM
{

    using System;

    using ValroTro.Aom.Schema.Structures;
    using ValroTro.Aom.Generic;
    using ValroTro.Aom.Serialization.Attributes;
    using System.ComponentModel;
    using System.Reflection;

    [Serializable]
    [AomXmlClass(FullyQualifiedName = "AM.EndpointStatusBlockCollection")]
    public class EndpointStatusBlockCollection : AomArray<EndpointStatusBlock>
    {
        //class subclassing attributes
        public static new System.Reflection.Assembly SubClassAssembly;
        /// <summary>
        /// Together with SubClassAssembly just above, this hides the base class's static field with
        /// new, so the subclass redirect is set up for this type alone. The factories use it only
        /// when both fields are set and the name is non-empty.
        /// </summary>
        public static new string SubClassName;

        #region public constructor
        //Purpose: Using ManufactureInstance is the preferred method for constructing these class
        protected EndpointStatusBlockCollection(bool isViewArray) : base(isViewArray)
        {
            // The constructor is protected, so callers must go through ManufactureInstance. The
            // backing list starts empty and is the storage that the typed indexer below reads and
            // writes.
            m_collection = new System.Collections.Generic.List<EndpointStatusBlock>();
        }
        #endregion public constructor

        #region public static ManufactureInstance

        /// <summary>
        /// Creates a fully initialised instance of EndpointStatusBlockCollection 
        /// </summary>
        public static EndpointStatusBlockCollection ManufactureInstance()
        {
            EndpointStatusBlockCollection item = null;
            // Any missing assembly, null name or empty name sends control to the
            // direct-construction branch.
            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                // Use reflection to call the sub-class's ManufactureInstance;
                // the instance is then cast back to be the correct type.
                Type subClassType = SubClassAssembly.GetType(SubClassName);
                // The parameterless factory always asks the subclass for a non-view list, passing
                // false as the single argument.
                Object[] parameters = { (Object)false };
                // The subclass type's ManufactureInstance is invoked with a null target, as a
                // static call. The as cast turns a result of any other type into null, and the
                // null check below then throws AomApplicationException.
                item = subClassType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, parameters) as EndpointStatusBlockCollection;
            }
            else
            {
                // we can just create a new instance
                item = new EndpointStatusBlockCollection(false);
                if (item != null)
                {
                    string indexProperty = "";
                    if (indexProperty.Length > 0)
                    {
                        AomCommonBase defIndex = null;
                        AMSchema.Definition.IsIndexInInheritanceHierarchy("Brisafen.AM.EndpointStatusBlock", "", out defIndex);
                        PropertyInfo info = typeof(Brisafen.AM.EndpointStatusBlock).GetProperty("");
                        item.Indexes[""] = new AomIndex("", info.PropertyType, item, defIndex);
                        item.m_indexProperty = indexProperty;
                    }
                }
            }
            if (item == null)
            {
                throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class EndpointStatusBlockCollection");
            }
            // Reset runs on every instance before it is returned, whichever branch produced it.
            item.Reset();
            return item;
        }
        /// <summary>
        /// Works like the parameterless factory, except that isViewArray is forwarded both to the
        /// subclass call and to the constructor instead of the fixed false.
        /// </summary>
        public static EndpointStatusBlockCollection ManufactureInstance(bool isViewArray)
        {
            EndpointStatusBlockCollection item = null;
            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                // Use reflection to call the sub-class's ManufactureInstance;
                // the instance is then cast back to be the correct type.
                Type subClassType = SubClassAssembly.GetType(SubClassName);
                Object[] parameters = { (Object)isViewArray };
                item = subClassType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, parameters) as EndpointStatusBlockCollection;
            }
            else
            {
                // we can just create a new instance
                item = new EndpointStatusBlockCollection(isViewArray);
            }
            if (item == null)
            {
                throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class EndpointStatusBlockCollection");
            }
            item.Reset();
            return item;
        }
        #endregion public static ManufactureInstance

        #region override ManufactureElementInstance
        /// <summary>
        /// Supplies a new element by calling EndpointStatusBlock.ManufactureInstance rather than a
        /// constructor, so elements come from that class's own factory path.
        /// </summary>
        protected override ValroTro.Aom.AomObjectBase ManufactureElementInstance()
        {
            return EndpointStatusBlock.ManufactureInstance();
        }
        #endregion override ManufactureElementInstance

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
        /// <summary>
        /// Matches the FullyQualifiedName given in the AomXmlClass attribute; AomSchemaClassName
        /// returns this value.
        /// </summary>
        public static string AomStaticSchemaClassName = "AM.EndpointStatusBlockCollection";
        #endregion overrides and constant schema properties

        #region array type specifics
        /// <summary>
        /// Hides the base indexer with one typed to EndpointStatusBlock that goes straight to
        /// m_collection. An index outside 0..Count-1 throws ArgumentOutOfRangeException from the
        /// List. The setter raises none of the OnChanging or OnChanged events.
        /// </summary>
        new public EndpointStatusBlock this[int index]
        {
            set
            {
                this.m_collection[index] = value;
            }
            get
            {
                return this.m_collection[index];
            }

        }
        #endregion array type specifics

        #region miscellaneous
        public override string ToString()
        {
            // Returns the Xml serialization of the whole list rather than a type name.
            return this.Xml;
        }
        #endregion miscellaneous
    }//class
}//namespace
