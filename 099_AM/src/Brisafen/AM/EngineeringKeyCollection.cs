/*
 * Holds a typed, schema-bound list of EngineeringKey objects for the AM schema. Lists are built
 * only through the static ManufactureInstance overloads. Each overload either invokes a configured
 * subclass's factory by reflection or calls the protected constructor, then calls Reset. New
 * elements come from EngineeringKey.ManufactureInstance, and the typed indexer reads and writes
 * the backing List directly.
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
    [AomXmlClass(FullyQualifiedName = "AM.EngineeringKeyCollection")]
    public class EngineeringKeyCollection : AomArray<EngineeringKey>
    {
        //class subclassing attributes
        public static new System.Reflection.Assembly SubClassAssembly;
        /// <summary>
        /// Together with SubClassAssembly above, these hide the base static fields with new, so a
        /// subclass redirect configured here applies to this collection type only.
        /// </summary>
        public static new string SubClassName;

        #region public constructor
        //Purpose: Using ManufactureInstance is the preferred method for constructing these class
        protected EngineeringKeyCollection(bool isViewArray) : base(isViewArray)
        {
            // The backing List starts empty. The typed indexer below uses this same list.
            m_collection = new System.Collections.Generic.List<EngineeringKey>();
        }
        #endregion public constructor

        #region public static ManufactureInstance

        /// <summary>
        /// Creates a fully initialised instance of EngineeringKeyCollection 
        /// </summary>
        public static EngineeringKeyCollection ManufactureInstance()
        {
            EngineeringKeyCollection item = null;
            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                // Use reflection to call the sub-class's ManufactureInstance;
                // the instance is then cast back to be the correct type.
                Type subClassType = SubClassAssembly.GetType(SubClassName);
                // The parameterless overload always requests a non-view list from the subclass by
                // passing false.
                Object[] parameters = { (Object)false };
                // A null target means the subclass's static ManufactureInstance is called. A
                // result that is not an EngineeringKeyCollection becomes null and is rejected
                // below with AomApplicationException.
                item = subClassType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, parameters) as EngineeringKeyCollection;
            }
            else
            {
                // we can just create a new instance
                item = new EngineeringKeyCollection(false);
                if (item != null)
                {
                    string indexProperty = "";
                    if (indexProperty.Length > 0)
                    {
                        AomCommonBase defIndex = null;
                        AMSchema.Definition.IsIndexInInheritanceHierarchy("Brisafen.AM.EngineeringKey", "", out defIndex);
                        PropertyInfo info = typeof(Brisafen.AM.EngineeringKey).GetProperty("");
                        item.Indexes[""] = new AomIndex("", info.PropertyType, item, defIndex);
                        item.m_indexProperty = indexProperty;
                    }
                }
            }
            if (item == null)
            {
                throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class EngineeringKeyCollection");
            }
            // Reset is applied on either branch before the list is returned.
            item.Reset();
            return item;
        }
        /// <summary>
        /// Forwards isViewArray unchanged to the subclass factory or the constructor. The
        /// parameterless overload is the fixed false case.
        /// </summary>
        public static EngineeringKeyCollection ManufactureInstance(bool isViewArray)
        {
            EngineeringKeyCollection item = null;
            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                // Use reflection to call the sub-class's ManufactureInstance;
                // the instance is then cast back to be the correct type.
                Type subClassType = SubClassAssembly.GetType(SubClassName);
                Object[] parameters = { (Object)isViewArray };
                item = subClassType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, parameters) as EngineeringKeyCollection;
            }
            else
            {
                // we can just create a new instance
                item = new EngineeringKeyCollection(isViewArray);
            }
            if (item == null)
            {
                throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class EngineeringKeyCollection");
            }
            item.Reset();
            return item;
        }
        #endregion public static ManufactureInstance

        #region override ManufactureElementInstance
        /// <summary>
        /// Creates each new element through EngineeringKey.ManufactureInstance, so elements follow
        /// that class's subclass redirect and Reset.
        /// </summary>
        protected override ValroTro.Aom.AomObjectBase ManufactureElementInstance()
        {
            return EngineeringKey.ManufactureInstance();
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
        /// Same string as the AomXmlClass FullyQualifiedName; AomSchemaClassName exposes it.
        /// </summary>
        public static string AomStaticSchemaClassName = "AM.EngineeringKeyCollection";
        #endregion overrides and constant schema properties

        #region array type specifics
        /// <summary>
        /// Typed replacement for the base indexer, going straight to m_collection. Indices outside
        /// 0..Count-1 throw ArgumentOutOfRangeException, and assignments raise no OnChanging or
        /// OnChanged events here.
        /// </summary>
        new public EngineeringKey this[int index]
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
            // Returns the collection's Xml serialization.
            return this.Xml;
        }
        #endregion miscellaneous
    }//class
}//namespace
