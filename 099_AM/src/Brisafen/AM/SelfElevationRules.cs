/*
 * Holds self-elevation settings as a schema-backed object: two boolean attributes, one enum and
 * four child collections. Each value lives in one of the base class's keyed stores (m_attributes,
 * m_enums or m_objects) under its schema name. Value getters read the store first, then fall back
 * to the static schema default, and throw when neither has the key; collection getters instead
 * create and attach an empty collection on first read. Every setter follows one sequence: record
 * the old value and whether it was a default, raise OnChanging, write the store, then raise
 * OnChanged and OnPropertyChanged inside an optional transaction. Instances come from
 * ManufactureInstance, which can build a configured subclass and then calls Reset.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Reflection;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Events;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Transactions;
namespace Brisafen.AM {
    #region SelfElevationRules
    /// <summary>
    /// The XML class name "AM.SelfElevationRules" ties serialized elements to this type and matches
    /// the prefix used for every schema lookup key below.
    /// </summary>
    [Serializable()]
    [ValroTro.Aom.Serialization.Attributes.AomXmlClassAttribute(FullyQualifiedName = "AM.SelfElevationRules")]
    public class SelfElevationRules : ValroTro.Aom.Generic.AomObject {
        /// <summary>
        /// Static, so shared by every caller in the process: once both SubClassAssembly and a
        /// non-empty SubClassName are set, every ManufactureInstance call builds that type instead
        /// of this one.
        /// </summary>
        public static System.Reflection.Assembly SubClassAssembly;
        public static string SubClassName;
        /// <summary>
        /// Same string that AomSchemaClassName returns; schema keys are formed by appending a
        /// property name, e.g. "AM.SelfElevationRules" + ".HideRunAs".
        /// </summary>
        public static string AomStaticSchemaClassName = "AM.SelfElevationRules";
        /// <summary>
        /// These names equal the keys the properties use in the attribute, enum and object stores,
        /// but the property bodies repeat them as literals, so renaming one means changing both
        /// places.
        /// </summary>
        public const string SelfElevationEnabledSchemaName = "SelfElevationEnabled";
        public const string HideRunAsSchemaName = "HideRunAs";
        public const string FiltermodeSchemaName = "Filtermode";
        public const string SelfElevationFilesSchemaName = "SelfElevationFiles";
        public const string SelfElevationFoldersSchemaName = "SelfElevationFolders";
        public const string SelfElevationSignaturesSchemaName = "SelfElevationSignatures";
        public const string SelfElevationGroupsSchemaName = "SelfElevationGroups";
        #region Constructors
        /// <summary>
        /// Protected so callers go through ManufactureInstance, which also runs Reset before
        /// handing the object out.
        /// </summary>
        protected SelfElevationRules()  {
        }
        #endregion
        #region ManufactureInstance
        /// <summary>
        /// Picks the concrete type, creates it, rejects a null result and calls Reset before
        /// returning it.
        /// </summary>
        public static SelfElevationRules ManufactureInstance() {
            SelfElevationRules returnObject = null;
            // The named type is looked up in SubClassAssembly and its parameterless static
            // ManufactureInstance is invoked by reflection; the result is cast with "as", so a
            // method returning an object of another type yields null and reaches the check below.
            if ((SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0)) {
                //get the custom type
                Type type = SubClassAssembly.GetType(SubClassName);
                //call our factory method to create a new instance
                returnObject = type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as SelfElevationRules;
            } else {
                returnObject = new SelfElevationRules();
            }
            // Reached with null only from the reflection path, since the direct constructor cannot
            // return null; Reset runs only after this check passes.
            if (returnObject == null) {
                throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class SelfElevationRules");
            }
            //set the fields to their default values
            returnObject.Reset();
            return returnObject;
        }
        #endregion
        #region ToString
        /// <summary>
        /// Returns the base class's Xml text, so logging or a debugger view shows the whole
        /// serialized object, including all four collections.
        /// </summary>
        public override string ToString() {
            return this.Xml;
        }
        #endregion
        #region AomSchemaClassName
        /// <summary>
        /// The Category attribute groups this property under "Aom Schema Definition" in a property
        /// grid.
        /// </summary>
        [Category( "Aom Schema Definition" )]
        public override string AomSchemaClassName {
            get {
                return "AM.SelfElevationRules";
            }
        }
        #endregion
        #region AomSchemaDefinition
        [Category( "Aom Schema Definition" )]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition {
            get {
                // Returns the shared Brisafen.AMSchema.Definition rather than a per-instance copy;
                // the getters below read its Static part for defaults.
                return Brisafen.AMSchema.Definition;
            }
        }
        #endregion
        #region SelfElevationEnabled
        /// <summary>
        /// Gets or sets the SelfElevationEnabled attribute for this AM.SelfElevationRules object.
        /// <p>Data Type: bool </p>
        /// </summary>
        [ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute()]
        public bool SelfElevationEnabled {
            // Lookup order: an explicit value in m_attributes wins; otherwise the schema default
            // is used. For example, with the key absent and a schema default of "false",
            // Convert.ToBoolean returns false.
            get {
                object myValue;
                if (m_attributes.TryGetValue("SelfElevationEnabled", out myValue)) {
                    return System.Convert.ToBoolean(myValue);
                }
                ValroTro.Aom.Schema.Structures.AomAttribute schemaAttribute;
                if (Brisafen.AMSchema.Definition.Static.Attributes.TryGetValue("AM.SelfElevationRules.SelfElevationEnabled", out schemaAttribute)) {
                    return System.Convert.ToBoolean((object)schemaAttribute.Default);
                }
                // Thrown only when neither the instance nor the static schema holds the key
                // "AM.SelfElevationRules.SelfElevationEnabled".
                throw new System.ApplicationException("ERROR: The attribute 'AM.SelfElevationRules.SelfElevationEnabled' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set {
                // When nothing is stored yet, the old value is taken from the schema default and
                // oldIsDefault is set, so listeners can tell a first write from an overwrite; if
                // the schema also lacks the key, oldValue stays null and oldIsDefault false.
                bool oldIsDefault = false; object oldValue; ValroTro.Aom.Schema.Structures.AomAttribute schemaAttribute; if (!m_attributes.TryGetValue("SelfElevationEnabled", out oldValue) && Brisafen.AMSchema.Definition.Static.Attributes.TryGetValue("AM.SelfElevationRules.SelfElevationEnabled", out schemaAttribute)) { oldIsDefault = true; oldValue = (object)Convert.ToBoolean((object)schemaAttribute.Default); }
                PropertyArgs args = new PropertyArgs(this, "SelfElevationEnabled", true, value, oldValue, oldIsDefault);
                // Raised before the store is written, so an exception from a Changing handler
                // leaves the stored value untouched and opens no transaction.
                this.OnChanging(this, args);
                // Written even when the new value equals the old one, so the change events below
                // fire on every assignment.
                m_attributes["SelfElevationEnabled"] = value;
                // TransactionManager may be null; the events are then raised with no transaction
                // and nothing is committed or undone.
                Manager transaction = TransactionManager;
                try {
                    if(transaction != null) transaction.BeginTransaction();
                    // The same args object is reused, switched from the changing phase to Changed,
                    // so handlers of both events see identical old and new values.
                    args.Type = ValroTro.Aom.Events.Action.Changed;
                    this.OnChanged(this, args);
                    this.OnPropertyChanged("SelfElevationEnabled");
                    if(transaction != null) transaction.Commit();
                } catch (Exception ex) {
                    // A business-rule violation calls Undo and any other exception calls Rollback;
                    // in both cases the exception is rethrown, so the caller still sees the
                    // failure.
                    if(ex is AomBusinessRuleViolationException) { if(transaction != null) transaction.Undo(); } else { if(transaction != null) transaction.Rollback(); }
                    throw ex;
                }
            }
        }
        #endregion
        #region HideRunAs
        /// <summary>
        /// Gets or sets the HideRunAs attribute for this AM.SelfElevationRules object.
        /// <p>Data Type: bool </p>
        /// </summary>
        [ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute()]
        public bool HideRunAs {
            // Same resolution order as SelfElevationEnabled, with the store key "HideRunAs" and
            // the schema key "AM.SelfElevationRules.HideRunAs".
            get {
                object myValue;
                if (m_attributes.TryGetValue("HideRunAs", out myValue)) {
                    return System.Convert.ToBoolean(myValue);
                }
                ValroTro.Aom.Schema.Structures.AomAttribute schemaAttribute;
                if (Brisafen.AMSchema.Definition.Static.Attributes.TryGetValue("AM.SelfElevationRules.HideRunAs", out schemaAttribute)) {
                    return System.Convert.ToBoolean((object)schemaAttribute.Default);
                }
                throw new System.ApplicationException("ERROR: The attribute 'AM.SelfElevationRules.HideRunAs' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set {
                // Captures the schema default as the old value when nothing is stored, as the
                // SelfElevationEnabled setter does.
                bool oldIsDefault = false; object oldValue; ValroTro.Aom.Schema.Structures.AomAttribute schemaAttribute; if (!m_attributes.TryGetValue("HideRunAs", out oldValue) && Brisafen.AMSchema.Definition.Static.Attributes.TryGetValue("AM.SelfElevationRules.HideRunAs", out schemaAttribute)) { oldIsDefault = true; oldValue = (object)Convert.ToBoolean((object)schemaAttribute.Default); }
                PropertyArgs args = new PropertyArgs(this, "HideRunAs", true, value, oldValue, oldIsDefault);
                this.OnChanging(this, args);
                m_attributes["HideRunAs"] = value;
                Manager transaction = TransactionManager;
                try {
                    if(transaction != null) transaction.BeginTransaction();
                    args.Type = ValroTro.Aom.Events.Action.Changed;
                    this.OnChanged(this, args);
                    this.OnPropertyChanged("HideRunAs");
                    if(transaction != null) transaction.Commit();
                } catch (Exception ex) {
                    if(ex is AomBusinessRuleViolationException) { if(transaction != null) transaction.Undo(); } else { if(transaction != null) transaction.Rollback(); }
                    throw ex;
                }
            }
        }
        #endregion
        #region Filtermode
        /// <summary>
        /// Gets or sets the Filtermode attribute for this AM.SelfElevationRules object.
        /// <p>Data Type: SelfElevationFilterMode </p>
        /// </summary>
        [ValroTro.Aom.Serialization.Attributes.AomXmlEnumAttribute( Type="Integer")]
        public SelfElevationFilterMode Filtermode {
            // Kept in m_enums rather than m_attributes; the stored object is turned into text and
            // parsed back, so either a stored enum member or its numeric text works. For example,
            // a stored 1 becomes "1" and parses to the member whose value is 1.
            get {
                object myValue;
                if (m_enums.TryGetValue("Filtermode", out myValue)) {
                    return (SelfElevationFilterMode)System.Enum.Parse(typeof(SelfElevationFilterMode), myValue.ToString());
                }
                ValroTro.Aom.Schema.Structures.AomEnum schemaEnum;
                if (Brisafen.AMSchema.Definition.Static.Enums.TryGetValue("AM.SelfElevationRules.Filtermode", out schemaEnum)) {
                    // The schema default is held as a value that goes through the same ToString
                    // and Enum.Parse path as a stored value.
                    return (SelfElevationFilterMode)System.Enum.Parse(typeof(SelfElevationFilterMode), ((object)schemaEnum.Value).ToString());
                }
                throw new System.ApplicationException("ERROR: The enum 'AM.SelfElevationRules.Filtermode' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set {
                // Validation runs first, so an invalid value throws ArgumentOutOfRangeException,
                // listing the allowed values, before any event is raised or the store is changed.
                if (!SelfElevationFilterModeHelpers.IsValid(value)) { throw new ArgumentOutOfRangeException("value", "The 'value' parameter is invalid. " + "It must be one of the following: " + SelfElevationFilterModeHelpers.AllowedValues); }
                bool oldIsDefault = false;
                object oldValue;
                ValroTro.Aom.Schema.Structures.AomEnum schemaEnum;
                if (!m_enums.TryGetValue("Filtermode", out oldValue) && Brisafen.AMSchema.Definition.Static.Enums.TryGetValue("AM.SelfElevationRules.Filtermode", out schemaEnum)) {
                    oldIsDefault = true;
                    oldValue = (SelfElevationFilterMode)System.Enum.Parse(typeof(SelfElevationFilterMode), ((object)schemaEnum.Value).ToString());
                }
                PropertyArgs args = new PropertyArgs(this, "Filtermode", true, value, oldValue, oldIsDefault);
                this.OnChanging(this, args);
                // Stored as the enum value itself; the getter's ToString and Parse path turns it
                // back into the same member.
                m_enums["Filtermode"] = value;
                Manager transaction = TransactionManager;
                try {
                    if(transaction != null) transaction.BeginTransaction();
                    args.Type = ValroTro.Aom.Events.Action.Changed;
                    this.OnChanged(this, args);
                    this.OnPropertyChanged("Filtermode");
                    if(transaction != null) transaction.Commit();
                } catch (Exception ex) {
                    if(ex is AomBusinessRuleViolationException) { if(transaction != null) transaction.Undo(); } else { if(transaction != null) transaction.Rollback(); }
                    throw ex;
                }
            }
        }
        #endregion
        #region SelfElevationFiles
        /// <summary>
        /// Gets or sets the SelfElevationFiles object.
        /// </summary>
        [ValroTro.Aom.Serialization.Attributes.AomXmlObjectAttribute()]
        [System.ComponentModel.Browsable(false)]
        public FileCollection SelfElevationFiles {
            // The first read has a side effect: it manufactures an empty collection, stores it and
            // subscribes to it, so later reads return that same instance. If ManufactureInstance
            // returns null, nothing is stored and null is returned.
            get {
                object myObject;
                if(m_objects.TryGetValue("SelfElevationFiles", out myObject)) return(FileCollection)myObject;
                FileCollection o = FileCollection.ManufactureInstance();
                if (o != null) {
                    m_objects["SelfElevationFiles"] = o;
                    this.SubscribeToChildObject("SelfElevationFiles", o);
                }
                return o;
            }
            set {
                // A collection that already has an owner is rejected before any event fires, so
                // one collection cannot be attached under two parents through this setter.
                if((value != null) && (value.IsOwned)) throw new AomObjectAlreadyOwnedException();
                object oldValue;
                bool oldIsDefault = false;
                m_objects.TryGetValue("SelfElevationFiles", out oldValue);
                // Unlike the value properties, the default flag comes from base.IsObjectNull
                // rather than from a schema lookup.
                oldIsDefault = base.IsObjectNull("SelfElevationFiles");
                PropertyArgs args = new PropertyArgs(this, "SelfElevationFiles", true, value, oldValue, oldIsDefault);
                this.OnChanging(this, args);
                // The old child is unsubscribed before it is replaced, so this object stops
                // listening to a collection it no longer holds.
                if(oldValue != null) this.UnsubscribeFromChildObject("SelfElevationFiles");
                m_objects["SelfElevationFiles"] = value;
                // Assigning null removes the key instead of storing null, so the next get
                // manufactures a fresh empty collection rather than returning null.
                if(value == null) m_objects.Remove("SelfElevationFiles");
                // The new child is subscribed before the Changed events fire, so handlers already
                // see it attached.
                if(value != null) this.SubscribeToChildObject("SelfElevationFiles", value);
                Manager transaction = TransactionManager;
                try {
                    if(transaction != null) transaction.BeginTransaction();
                    args.Type = ValroTro.Aom.Events.Action.Changed;
                    this.OnChanged(this, args);
                    this.OnPropertyChanged("SelfElevationFiles");
                    if(transaction != null) transaction.Commit();
                } catch (Exception ex) {
                    if(ex is AomBusinessRuleViolationException) { if(transaction != null) transaction.Undo(); } else { if(transaction != null) transaction.Rollback(); }
                    throw ex;
                }
            }
        }
        #endregion
        #region SelfElevationFolders
        /// <summary>
        /// Gets or sets the SelfElevationFolders object.
        /// </summary>
        [ValroTro.Aom.Serialization.Attributes.AomXmlObjectAttribute()]
        [System.ComponentModel.Browsable(false)]
        public FolderCollection SelfElevationFolders {
            // Same lazy-create pattern as SelfElevationFiles, with a FolderCollection stored under
            // "SelfElevationFolders".
            get {
                object myObject;
                if(m_objects.TryGetValue("SelfElevationFolders", out myObject)) return(FolderCollection)myObject;
                FolderCollection o = FolderCollection.ManufactureInstance();
                if (o != null) {
                    m_objects["SelfElevationFolders"] = o;
                    this.SubscribeToChildObject("SelfElevationFolders", o);
                }
                return o;
            }
            set {
                // The same ownership rule as SelfElevationFiles: an owned FolderCollection is
                // rejected before any state changes.
                if((value != null) && (value.IsOwned)) throw new AomObjectAlreadyOwnedException();
                object oldValue;
                bool oldIsDefault = false;
                m_objects.TryGetValue("SelfElevationFolders", out oldValue);
                oldIsDefault = base.IsObjectNull("SelfElevationFolders");
                PropertyArgs args = new PropertyArgs(this, "SelfElevationFolders", true, value, oldValue, oldIsDefault);
                this.OnChanging(this, args);
                if(oldValue != null) this.UnsubscribeFromChildObject("SelfElevationFolders");
                m_objects["SelfElevationFolders"] = value;
                // Null clears the key, so a later read yields a new empty FolderCollection.
                if(value == null) m_objects.Remove("SelfElevationFolders");
                if(value != null) this.SubscribeToChildObject("SelfElevationFolders", value);
                Manager transaction = TransactionManager;
                try {
                    if(transaction != null) transaction.BeginTransaction();
                    args.Type = ValroTro.Aom.Events.Action.Changed;
                    this.OnChanged(this, args);
                    this.OnPropertyChanged("SelfElevationFolders");
                    if(transaction != null) transaction.Commit();
                } catch (Exception ex) {
                    if(ex is AomBusinessRuleViolationException) { if(transaction != null) transaction.Undo(); } else { if(transaction != null) transaction.Rollback(); }
                    throw ex;
                }
            }
        }
        #endregion
        #region SelfElevationSignatures
        /// <summary>
        /// Gets or sets the SelfElevationSignatures object.
        /// </summary>
        [ValroTro.Aom.Serialization.Attributes.AomXmlObjectAttribute()]
        [System.ComponentModel.Browsable(false)]
        public SignatureFileCollection SelfElevationSignatures {
            // Lazily creates and subscribes a SignatureFileCollection under
            // "SelfElevationSignatures" on first read.
            get {
                object myObject;
                if(m_objects.TryGetValue("SelfElevationSignatures", out myObject)) return(SignatureFileCollection)myObject;
                SignatureFileCollection o = SignatureFileCollection.ManufactureInstance();
                if (o != null) {
                    m_objects["SelfElevationSignatures"] = o;
                    this.SubscribeToChildObject("SelfElevationSignatures", o);
                }
                return o;
            }
            set {
                // An already-owned SignatureFileCollection throws AomObjectAlreadyOwnedException
                // before OnChanging is raised.
                if((value != null) && (value.IsOwned)) throw new AomObjectAlreadyOwnedException();
                object oldValue;
                bool oldIsDefault = false;
                m_objects.TryGetValue("SelfElevationSignatures", out oldValue);
                oldIsDefault = base.IsObjectNull("SelfElevationSignatures");
                PropertyArgs args = new PropertyArgs(this, "SelfElevationSignatures", true, value, oldValue, oldIsDefault);
                this.OnChanging(this, args);
                if(oldValue != null) this.UnsubscribeFromChildObject("SelfElevationSignatures");
                m_objects["SelfElevationSignatures"] = value;
                // Null clears the key, so the getter recreates an empty collection on its next
                // call.
                if(value == null) m_objects.Remove("SelfElevationSignatures");
                if(value != null) this.SubscribeToChildObject("SelfElevationSignatures", value);
                Manager transaction = TransactionManager;
                try {
                    if(transaction != null) transaction.BeginTransaction();
                    args.Type = ValroTro.Aom.Events.Action.Changed;
                    this.OnChanged(this, args);
                    this.OnPropertyChanged("SelfElevationSignatures");
                    if(transaction != null) transaction.Commit();
                } catch (Exception ex) {
                    if(ex is AomBusinessRuleViolationException) { if(transaction != null) transaction.Undo(); } else { if(transaction != null) transaction.Rollback(); }
                    throw ex;
                }
            }
        }
        #endregion
        #region SelfElevationGroups
        /// <summary>
        /// Gets or sets the SelfElevationGroups object.
        /// </summary>
        [ValroTro.Aom.Serialization.Attributes.AomXmlObjectAttribute()]
        [System.ComponentModel.Browsable(false)]
        public ApplicationGroupReferenceDictionary SelfElevationGroups {
            // Lazily creates and subscribes an ApplicationGroupReferenceDictionary under
            // "SelfElevationGroups" on first read, following the same pattern as the other three
            // children.
            get {
                object myObject;
                if(m_objects.TryGetValue("SelfElevationGroups", out myObject)) return(ApplicationGroupReferenceDictionary)myObject;
                ApplicationGroupReferenceDictionary o = ApplicationGroupReferenceDictionary.ManufactureInstance();
                if (o != null) {
                    m_objects["SelfElevationGroups"] = o;
                    this.SubscribeToChildObject("SelfElevationGroups", o);
                }
                return o;
            }
            set {
                // Ownership is checked on the dictionary just as on the collections, before any
                // event or store change.
                if((value != null) && (value.IsOwned)) throw new AomObjectAlreadyOwnedException();
                object oldValue;
                bool oldIsDefault = false;
                m_objects.TryGetValue("SelfElevationGroups", out oldValue);
                oldIsDefault = base.IsObjectNull("SelfElevationGroups");
                PropertyArgs args = new PropertyArgs(this, "SelfElevationGroups", true, value, oldValue, oldIsDefault);
                this.OnChanging(this, args);
                // The previous dictionary is unsubscribed only if one was stored; after a null
                // assignment or with no earlier read, there is nothing to detach.
                if(oldValue != null) this.UnsubscribeFromChildObject("SelfElevationGroups");
                m_objects["SelfElevationGroups"] = value;
                if(value == null) m_objects.Remove("SelfElevationGroups");
                if(value != null) this.SubscribeToChildObject("SelfElevationGroups", value);
                Manager transaction = TransactionManager;
                try {
                    if(transaction != null) transaction.BeginTransaction();
                    args.Type = ValroTro.Aom.Events.Action.Changed;
                    this.OnChanged(this, args);
                    this.OnPropertyChanged("SelfElevationGroups");
                    if(transaction != null) transaction.Commit();
                } catch (Exception ex) {
                    // Same failure handling as the other setters: Undo for business-rule
                    // violations, Rollback otherwise, then the exception is rethrown.
                    if(ex is AomBusinessRuleViolationException) { if(transaction != null) transaction.Undo(); } else { if(transaction != null) transaction.Rollback(); }
                    throw ex;
                }
            }
        }
        #endregion
    }
    #endregion
}
