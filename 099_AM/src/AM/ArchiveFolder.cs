/*
 * Defines a schema-backed object with one string attribute, Path, kept in the inherited
 * m_attributes dictionary under the key "Path". Instances should come from ManufactureInstance,
 * which can hand back a subclass named by two static fields and resets every instance before
 * returning it. Reading Path falls back to the static schema default when no value is stored.
 * Writing it raises a changing event, stores the value, then raises changed and property-changed
 * notifications, inside a transaction when a transaction manager exists.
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
    [AomXmlClassAttribute(FullyQualifiedName="AM.ArchiveFolder")]
    public class ArchiveFolder : ValroTro.Aom.Generic.AomObject {

        /// <summary>
        /// When both of these are set and the name is non-empty, ManufactureInstance loads this
        /// type from the assembly and calls its static ManufactureInstance through reflection
        /// instead of constructing this class.
        /// </summary>
        public static Assembly SubClassAssembly;
        public static string SubClassName;

        /// <summary>
        /// Key for m_attributes and the event args, while schema lookups use the fully qualified
        /// "AM.ArchiveFolder.Path".
        /// </summary>
        public const string PathSchemaName = "Path";

        /// <summary>
        /// Protected, so outside code goes through ManufactureInstance and gets a reset instance.
        /// </summary>
        protected ArchiveFolder() : base() {
        }

        public static ArchiveFolder ManufactureInstance() {
            ArchiveFolder retVal = null;

            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0) {
                Type type = SubClassAssembly.GetType(SubClassName);
                // The as cast yields null when the subclass factory returns something that is not
                // an ArchiveFolder, which ends in the exception below.
                retVal = type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as ArchiveFolder;
            }
            else
                retVal = new ArchiveFolder();

            if (retVal == null)
                throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class ArchiveFolder");

            // Runs for both the subclass and the direct path.
            retVal.Reset();
            return retVal;
        }


        [System.ComponentModel.CategoryAttribute("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            get
            {
                return "AM.ArchiveFolder";
            }
        }

        [System.ComponentModel.CategoryAttribute("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
        {
            get
            {
                return AMSchema.Definition;
            }
        }
[AomXmlAttributeAttribute]
        public string Path
        {
            get
            {
            object val;
                // A stored value wins, converted to string. Otherwise the schema default is
                // returned.
                if (m_attributes.TryGetValue(PathSchemaName, out val))
                    return System.Convert.ToString(val);

                ValroTro.Aom.Schema.Structures.AomAttribute attrib;
                if (AM.AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchiveFolder.Path", out attrib))
                    return System.Convert.ToString(attrib.Default);

                // Reached only when nothing is stored and the schema has no entry for the
                // attribute.
                throw new System.ApplicationException("ERROR: The attribute 'AM.ArchiveFolder.Path' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }

            set
            {
            object origValue;
            bool bDefaultValue = false;
                // When nothing is stored yet, the schema default is reported as the original value
                // and bDefaultValue is set. If the schema has no entry, origValue stays null.
                if (!m_attributes.TryGetValue(PathSchemaName, out origValue)) {
                    ValroTro.Aom.Schema.Structures.AomAttribute attrib;
                    if (AM.AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchiveFolder.Path", out attrib)) {
                        origValue = System.Convert.ToString(attrib.Default);
                        bDefaultValue = true;
                    }
                }

            PropertyArgs args = new PropertyArgs(this,
                PathSchemaName, true, value, origValue, bDefaultValue);
                // Fires before the store and outside the try, so a handler that throws leaves the
                // old value and starts no transaction.
                OnChanging(this, args);


                // The assignment sits outside the try, so a later failure does not reassign it
                // here; only the manager's Undo or Rollback is called.
                m_attributes[PathSchemaName] = value;

            Manager __tManager = TransactionManager;
                try {
                    if (__tManager != null)
                        __tManager.BeginTransaction();

                    args.Type = ValroTro.Aom.Events.Action.AttributeModified;
                    OnChanged(this, args);

                    base.OnPropertyChanged(PathSchemaName);

                    if (__tManager != null)
                        __tManager.Commit();
                }
                catch (System.Exception ex) {
                    // Business rule violations call Undo and every other exception calls Rollback.
                    // Both cases rethrow.
                    if (ex is ValroTro.Aom.AomBusinessRuleViolationException) {
                        if (__tManager != null)
                            __tManager.Undo();
                    }
                    else {
                        if (__tManager != null)
                            __tManager.Rollback();
                    }

                    throw ex;
                }
            }
        }

        public override string ToString()
        {
        // Returns the base Xml text instead of a type name.
        return base.Xml;
        }
        
        /// <summary>
        /// Static copy of the schema class name, readable without an instance.
        /// </summary>
        public static string AomStaticSchemaClassName = "AM.ArchiveFolder";
    }
}
