/*
 * Holds a typed list of ArchiveFolder items on top of a generic array base, backed by a List
 * created in the constructor. Two factories build a collection, either through a subclass named by
 * the static fields or directly, and reset it before returning it. The parameterless factory asks
 * for a non-view array. Elements the base creates come from ArchiveFolder.ManufactureInstance, so
 * the folder subclass hook applies to them too. The indexer reads and writes the list directly.
 */
namespace AM {

    using System;
    using System.Reflection;
    using ValroTro.Aom.Events;
    using ValroTro.Aom.Generic;
    using ValroTro.Aom.Transactions;
    using ValroTro.Aom.Serialization.Attributes;
    using System.Security;
    using System.Resources;
    using System.ComponentModel;

    [Serializable]
    [AomXmlClassAttribute(FullyQualifiedName="AM.ArchiveFolderCollection")]
    public class ArchiveFolderCollection : ValroTro.Aom.Generic.AomArray<ArchiveFolder> {

        public static Assembly SubClassAssembly;
        public static string SubClassName;


        /// <summary>
        /// isViewArray goes to the base class. The list is created here so the indexer has storage
        /// from the start.
        /// </summary>
        protected ArchiveFolderCollection(bool isViewArray) : base(isViewArray) {
            m_collection = new System.Collections.Generic.List<ArchiveFolder>();

        }

        public static ArchiveFolderCollection ManufactureInstance() {
            ArchiveFolderCollection retVal = null;

            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0) {
                Type type = SubClassAssembly.GetType(SubClassName);
                // The subclass must expose a static ManufactureInstance taking one bool. Here it
                // always receives false.
                object[] args = new object[1];
                args[0] = (bool) false;
                retVal = type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, args) as ArchiveFolderCollection;
            }
            else {
                retVal = new ArchiveFolderCollection(false);
                if (retVal != null) {
                    string indexPropertyName = "";

                    if (indexPropertyName.Length > 0) {
                        ValroTro.Aom.Schema.Structures.AomCommonBase indexAt = null;

                        AM.AMSchema.Definition.IsIndexInInheritanceHierarchy("AM.ArchiveFolder", "", out indexAt);

                    PropertyInfo propertyInfo =  typeof(AM.ArchiveFolder).GetProperty("");
                        retVal.Indexes[""] = new ValroTro.Aom.Generic.AomIndex("", propertyInfo.PropertyType, retVal, indexAt);

                        retVal.m_indexProperty = indexPropertyName;
                    }
                }
            }

            // Null here means the subclass factory returned something other than an
            // ArchiveFolderCollection.
            if (retVal == null)
                throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class ArchiveFolderCollection");

            retVal.Reset();

            return retVal;
        }


        /// <summary>
        /// Same as the parameterless factory, but the caller's isViewArray is passed on, and no
        /// index setup is attempted.
        /// </summary>
        public static ArchiveFolderCollection ManufactureInstance(bool isViewArray) {
            ArchiveFolderCollection retVal = null;

            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0) {
                Type type = SubClassAssembly.GetType(SubClassName);
                object[] args = new object[1];
                args[0] = isViewArray;
                retVal = type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, args) as ArchiveFolderCollection;
            }
            else
                retVal = new ArchiveFolderCollection(isViewArray);

            if (retVal == null)
                throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class ArchiveFolderCollection");

            retVal.Reset();

            return retVal;
        }

        /// <summary>
        /// Called by the base class when it needs a new element, so elements pick up any
        /// ArchiveFolder subclass hook.
        /// </summary>
        protected override ValroTro.Aom.AomObjectBase ManufactureElementInstance() {
            return AM.ArchiveFolder.ManufactureInstance();
        }


        [CategoryAttribute("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            get
            {
                return "AM.ArchiveFolderCollection";
            }
        }

        [CategoryAttribute("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
        {
            get
            {
                return AMSchema.Definition;
            }
        }

        /// <summary>
        /// The new modifier hides the base indexer. Get and set go straight to m_collection, so an
        /// index outside 0 to Count-1 throws from List.
        /// </summary>
        public new AM.ArchiveFolder this[int index] {
            get {
                return m_collection[index];
            }

            set {
                m_collection[index] = value;
            }
        }

        public override string ToString()
        {
        // Returns the base Xml text.
        return base.Xml;
        }
        
        /// <summary>
        /// Static copy of the schema class name, readable without an instance.
        /// </summary>
        public static string AomStaticSchemaClassName = "AM.ArchiveFolderCollection";
    }
}
