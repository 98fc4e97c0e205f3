/*
 * Schema-backed object holding a single Name attribute; FileExtensionDictionary uses it as its
 * element type and keys entries by this Name. ManufactureInstance picks a reflected subclass or
 * this class and resets the result. Name reads from m_attributes, falling back to the
 * "AM.FileExtension.Name" default in AMSchema's static schema. Writes go through OnChanging, the
 * store, then OnChanged and OnPropertyChanged with transaction handling.
 */
using System;
using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;
namespace Brisafen.AM {
    [Serializable]
    [AomXmlClass(FullyQualifiedName="AM.FileExtension")]
    public class FileExtension : AomObject {
        ///<summary>The name of the assembly to load when creating a new instance</summary>
        /// <remarks>Set this static to override the creation of AM.FileExtension with a different subclass</remarks>
        public static System.Reflection.Assembly SubClassAssembly;
        ///<summary>The name of the sub class to create</summary>
        /// <remarks>Set this static to override the creation of AM.FileExtension with a different subclass</remarks>
        public static string SubClassName;
        public static string AomStaticSchemaClassName = "AM.FileExtension";
        /// <summary>
        /// Key into m_attributes and the property name sent in change events.
        /// </summary>
        public const string NameSchemaName = "Name";
        #region Static Methods and Properties
        #endregion Static Methods and Properties
        #region Member Variables

        #endregion Member Variables
        #region Constructors
        /// <summary>
        /// Protected, so construction goes through ManufactureInstance.
        /// </summary>
        protected FileExtension(){
            
        }
        #endregion Constructors
        #region Manufacturer
        public static FileExtension ManufactureInstance() {
            FileExtension instance = null;
            // The subclass path needs a non-empty SubClassName. The named type's
            // ManufactureInstance is invoked with no arguments, and a result that is not a
            // FileExtension becomes null and leads to the exception below.
            if(SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0) {
                System.Type subClassType = SubClassAssembly.GetType(SubClassName);
                instance = subClassType.InvokeMember("ManufactureInstance",System.Reflection.BindingFlags.InvokeMethod,null,null,null) as FileExtension;
                if (instance == null) {
                }
            }
            else {
                instance = new FileExtension();
            }
            if(instance == null) {
                throw new AomApplicationException("ERROR: Failed to create an instance of class FileExtension");
            }
            instance.Reset();
            return instance;
        }
        #endregion Manufacturer
        #region Public Methods

        #endregion Public Methods
        #region Public Properties
        [System.ComponentModel.Category("Aom Schema Definition")]
        public override string AomSchemaClassName{
            get {
                return  "AM.FileExtension";
            }
        }
        [System.ComponentModel.Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition{
            get {
                return  AMSchema.Definition;
            }
        }
        [AomXmlAttribute()]
        public string Name {
            // Convert.ToString turns a stored null into an empty string, so a Name explicitly set
            // to null reads back as empty rather than null.
            get {
                object value;
                if(m_attributes.TryGetValue(NameSchemaName, out value)) {
                    return System.Convert.ToString(value);
                }
                AomAttribute schemaAttribute;
                if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileExtension.Name", out schemaAttribute)) {
                    return System.Convert.ToString(schemaAttribute.Default);
                }
                else {
throw new System.ApplicationException("ERROR: The attribute 'AM.FileExtension.Name' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                }
            }
            set {
                object oldValue;
                bool oldIsDefault = false;
                // When the attribute has never been set, the event reports the schema default as
                // the old value, with oldIsDefault true.
                if(!m_attributes.TryGetValue(NameSchemaName, out oldValue)) {
                    AomAttribute schemaAttribute;
                        if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileExtension.Name", out schemaAttribute)) {
                            oldValue = System.Convert.ToString(schemaAttribute.Default);
                            oldIsDefault = true;
                    }
                }
                PropertyArgs args = new PropertyArgs(this, NameSchemaName, true, value, oldValue, oldIsDefault);
                // Runs before the store, so an exception from a changing handler leaves the
                // previous Name in place.
                OnChanging(this, args);
                // FileExtensionDictionary's GetKeyProperty reads this stored value, so changing
                // Name changes what the map reads as this element's key.
                m_attributes[NameSchemaName] = value;
                ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
                try {
                    if(transactionManager!= null) {
                        transactionManager.BeginTransaction();
                    }
                    args.Type = ValroTro.Aom.Events.Action.Changed;
                    OnChanged(this, args);
                    OnPropertyChanged(NameSchemaName);
                    if(transactionManager!=null) {
                        transactionManager.Commit();
                    }
                }
                catch (System.Exception e) {
                    // When a transaction manager exists, business-rule violations are undone and
                    // other failures rolled back; the exception is then rethrown.
                    if(e is AomBusinessRuleViolationException) {
                        if(transactionManager!= null) {
                            transactionManager.Undo();
                        }
                    }
                    else {
                        if(transactionManager!= null) {
                            transactionManager.Rollback();
                        }
                    }
                    throw e;
                }
            }
        }

        #endregion Public Properties
        #region Event Triggers

        #endregion Event Triggers
        #region Event Handlers

        #endregion Event Handlers
        #region Event Delegates

        #endregion Event Delegates
        #region Query Method Override
        #endregion Query Method Override
        #region ToString Method Override
        /// <summary>
        /// Returns the serialized XML form as the string representation.
        /// </summary>
        public override string ToString() {
            return Xml;
        }
        #endregion ToString Method Override
    }
}
