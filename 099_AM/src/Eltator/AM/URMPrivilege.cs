/*
 * Holds one privilege entry: a string Name plus two enum values, Action and Privilege. Name is
 * stored in the inherited m_attributes dictionary and the enums in m_enums, each under its
 * schema-name constant. Every getter prefers the stored value, then the default declared in
 * AMSchema.Definition.Static, and throws if the schema has no entry. Every setter follows one
 * order: validate (enums only), report the old value, raise OnChanging, store, then raise
 * OnChanged and OnPropertyChanged inside a transaction when a manager is attached. On failure the
 * setter undoes or rolls back, then rethrows. URMPrivilegeDictionary keys these objects by Name.
 */
namespace Eltator.AM {

    using System;
    using System.ComponentModel;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Resources;
    
    using ValroTro.Aom;
    using ValroTro.Aom.Events;
    using ValroTro.Aom.Schema;
    using ValroTro.Aom.Schema.Structures;
    using ValroTro.Aom.Serialization.Attributes;
    using ValroTro.Aom.Attributes;
    using ValroTro.Aom.Transactions;
    using ValroTro.Aom.Generic;
    using AomObject = ValroTro.Aom.Generic.AomObject;

    #pragma warning disable 1591
    
    
    ///<summary>
    /// Summary placeholder
    ///</summary>
    [Serializable()]
    [AomXmlClass(FullyQualifiedName="AM.URMPrivilege")]
    public class URMPrivilege : AomObject {
        
        
        /// <summary>
        /// Summary placeholder
        /// </summary>
        public static Assembly SubClassAssembly;

        
        /// <summary>
        /// Summary placeholder
        /// </summary>
        public static String SubClassName;

        
        /// <summary>
        /// Summary placeholder
        /// </summary>
        public static String AomStaticSchemaClassName = "AM.URMPrivilege";

        
        /// <summary>
        /// Summary placeholder
        /// </summary>
        public const System.String NameSchemaName = @"Name";

        
        /// <summary>
        /// Summary placeholder
        /// </summary>
        public const System.String ActionSchemaName = @"Action";

        
        /// <summary>
        /// Summary placeholder
        /// </summary>
        public const System.String PrivilegeSchemaName = @"Privilege";

        
        /// <summary>
        /// Default constructor
        /// </summary>
        protected URMPrivilege() {
        }
        
        /// <summary>
        /// Summary placeholder
        /// </summary>
        public static URMPrivilege ManufactureInstance() {
            URMPrivilege theInstance = null;
            // The reflected subclass factory is called with no arguments, and a result of the
            // wrong type becomes null through the as cast.
            if ((SubClassAssembly != null) && ((SubClassName != null) && (SubClassName.Length > 0))) {
                Type t = SubClassAssembly.GetType( SubClassName );
                theInstance = (t.InvokeMember( "ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as URMPrivilege);
                if (theInstance == null) {
                }
            }
            else {
                theInstance = new URMPrivilege();
            }
            if (theInstance == null) {
                throw new AomApplicationException("ERROR: Failed to create an instance of class URMPrivilege");
            }
            // Reset runs on every created instance before it is returned.
            theInstance.Reset();
            return theInstance;
        }
        
        /// <summary>
        /// Summary placeholder
        /// </summary>
        [Category("Aom Schema Definition")]
        public override String AomSchemaClassName {
            get {
                // Must match AomStaticSchemaClassName and the AomXmlClass name.
                return "AM.URMPrivilege";
            }
        }
        
        /// <summary>
        /// Summary placeholder
        /// </summary>
        [Category("Aom Schema Definition")]
        public override Definition AomSchemaDefinition {
            get {
                return AMSchema.Definition;
            }
        }
      /// <summary>
      /// Summary placeholder
      /// </summary>
        [AomXmlAttribute()]
        public String Name {
            get {
                object theValue;
                // A stored Name wins; the schema default is used only when no entry exists.
                if (m_attributes.TryGetValue( NameSchemaName, out theValue )) {
                    return Convert.ToString( theValue );
                }
                else {
                    AomAttribute theAomAttributeSchema;
                    // The lookup key is the class name plus the attribute name. Without that entry
                    // the getter throws.
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.URMPrivilege.Name", out theAomAttributeSchema)) {
                        return Convert.ToString( theAomAttributeSchema.Default );
                    }
                    throw new ApplicationException("ERROR: The attribute 'AM.URMPrivilege.Name' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                }
            }
            set {
                object theOriginalValue;
                bool isTheCurrentValueTheDefaultValue = false;
                // Handlers see the stored Name as the original value, or the schema default with
                // the flag set when nothing was stored.
                if (!(m_attributes.TryGetValue(NameSchemaName, out theOriginalValue))) {
                    AomAttribute theAomAttributeSchema;
                    // If the originalValue is null, try returning the default specified in the attribute schema.
                    if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.URMPrivilege.Name", out theAomAttributeSchema)) {
                        theOriginalValue = Convert.ToString( theAomAttributeSchema.Default );
                        isTheCurrentValueTheDefaultValue = true;
                    }
                }
                PropertyArgs eventArgs = new PropertyArgs(this, NameSchemaName,true,value,theOriginalValue, isTheCurrentValueTheDefaultValue);
                // OnChanging runs before the write and outside the try block. An exception from a
                // handler leaves the old Name in place and starts no transaction.
                OnChanging( this, eventArgs );
                ((Dictionary<string,object>)m_attributes)[NameSchemaName]=((String)value);
                // The write has already happened. The transaction covers only the changed
                // notifications, and with no manager those still fire.
                Manager transactionManager = this.TransactionManager;
                // Mark the start of the transaction.
                try{
                    if (transactionManager != null) {
                        transactionManager.BeginTransaction();
                    }
                    eventArgs.Type = ValroTro.Aom.Events.Action.Change;
                    OnChanged(this, eventArgs);
                    OnPropertyChanged(NameSchemaName);
                    if (transactionManager != null) {
                        transactionManager.Commit();
                    }
                }
                catch (Exception ex) {
                    // Business-rule violations are reversed with Undo, and all other exceptions
                    // with Rollback. Both are rethrown.
                    if(ex is AomBusinessRuleViolationException){
                        // Something thrown one of our custom exceptions so it has already been undone.
                        if (transactionManager != null) {
                            transactionManager.Undo();
                        }
                    } else {
                        // The exception is more than likely not from the ommitted code or we don't care.
                        if (transactionManager != null) {
                            transactionManager.Rollback();
                        }
                    }
                    throw ex;
                }
            }
        }
        
        /// <summary>
        /// Summary placeholder
        /// </summary>
        [AomXmlEnumAttribute(Type="Integer")]
        public URMPrivilegeAction Action {
            get {
                object theValue;
                // Parsing the value's text accepts a boxed enum, whose ToString gives the member
                // name, and also numeric text such as "1". Text that matches neither makes
                // Enum.Parse throw.
                if (m_enums.TryGetValue( ActionSchemaName, out theValue )) {
                    return (URMPrivilegeAction)System.Enum.Parse( typeof(URMPrivilegeAction),theValue.ToString() );
                }
                else {
                    AomEnum theAomEnumSchema;
                    // For enums the fallback comes from the schema entry's Value, parsed the same
                    // way as a stored value.
                    if (AMSchema.Definition.Static.Enums.TryGetValue("AM.URMPrivilege.Action", out theAomEnumSchema)) {
                        return (URMPrivilegeAction)System.Enum.Parse( typeof(URMPrivilegeAction),theAomEnumSchema.Value.ToString() );
                    }
                    throw new ApplicationException("ERROR: The enum 'AM.URMPrivilege.Action' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                }
            }
            set {
                // Validation comes before any lookup, event or store. A value missing from
                // "|0|1|2|3|", such as (URMPrivilegeAction)4, throws here and leaves the object
                // unchanged.
                if(!URMPrivilegeActionHelpers.IsValid(value)) {
                    throw new ArgumentOutOfRangeException("value", "The 'value' parameter is invalid. It must be one of the following: " + URMPrivilegeActionHelpers.AllowedValues + "" );
                }
                object theOriginalValue;
                bool isTheCurrentValueTheDefaultValue = false;
                if (!(m_enums.TryGetValue(ActionSchemaName, out theOriginalValue))) {
                    AomEnum theAomEnumSchema;
                    // If the originalValue is null, try returning the default specified in the attribute schema.
                    if(AMSchema.Definition.Static.Enums.TryGetValue("AM.URMPrivilege.Action", out theAomEnumSchema)) {
                        isTheCurrentValueTheDefaultValue = true;
                        // The default is parsed into the enum type, so handlers compare values of
                        // the same type.
                        theOriginalValue = (URMPrivilegeAction)System.Enum.Parse( typeof(URMPrivilegeAction),theAomEnumSchema.Value.ToString() );
                    }
                }
                // The new value is passed as the enum itself, matching what is about to be stored.
                PropertyArgs eventArgs = new PropertyArgs(this, ActionSchemaName,true,value,theOriginalValue, isTheCurrentValueTheDefaultValue);
                // Runs outside the try block, so a handler that throws prevents the store.
                OnChanging( this, eventArgs );
                ((Dictionary<string,object>)m_enums)[ActionSchemaName]=value;
                // The enum is already stored. The transaction wraps only OnChanged and
                // OnPropertyChanged.
                Manager transactionManager = this.TransactionManager;
                // Mark the start of the transaction.
                try{
                    if (transactionManager != null) {
                        transactionManager.BeginTransaction();
                    }
                    eventArgs.Type = ValroTro.Aom.Events.Action.Change;
                    OnChanged(this, eventArgs);
                    OnPropertyChanged(ActionSchemaName);
                    if (transactionManager != null) {
                        transactionManager.Commit();
                    }
                }
                catch (Exception ex) {
                    // Undo for business-rule violations and Rollback otherwise, followed by a
                    // rethrow.
                    if(ex is AomBusinessRuleViolationException){
                        // Something thrown one of our custom exceptions so it has already been undone.
                        if (transactionManager != null) {
                            transactionManager.Undo();
                        }
                    } else {
                        // The exception is more than likely not from the ommitted code or we don't care.
                        if (transactionManager != null) {
                            transactionManager.Rollback();
                        }
                    }
                    throw ex;
                }
            }
        }
        
        /// <summary>
        /// Summary placeholder
        /// </summary>
        [AomXmlEnumAttribute(Type="Integer")]
        public URMPrivilegeConstant Privilege {
            get {
                object theValue;
                // The stored Privilege is read back through Enum.Parse of its text, as for Action.
                if (m_enums.TryGetValue( PrivilegeSchemaName, out theValue )) {
                    return (URMPrivilegeConstant)System.Enum.Parse( typeof(URMPrivilegeConstant),theValue.ToString() );
                }
                else {
                    AomEnum theAomEnumSchema;
                    // Uses the schema entry's Value when nothing is stored, and throws if the
                    // entry is absent.
                    if (AMSchema.Definition.Static.Enums.TryGetValue("AM.URMPrivilege.Privilege", out theAomEnumSchema)) {
                        return (URMPrivilegeConstant)System.Enum.Parse( typeof(URMPrivilegeConstant),theAomEnumSchema.Value.ToString() );
                    }
                    throw new ApplicationException("ERROR: The enum 'AM.URMPrivilege.Privilege' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                }
            }
            set {
                // The pipes keep matches whole: (URMPrivilegeConstant)3 passes because "|3|" is
                // listed, and a match inside "|13|" or "|33|" is impossible. A value of 35 fails
                // because "|35|" is not listed.
                if(!URMPrivilegeConstantHelpers.IsValid(value)) {
                    throw new ArgumentOutOfRangeException("value", "The 'value' parameter is invalid. It must be one of the following: " + URMPrivilegeConstantHelpers.AllowedValues + "" );
                }
                object theOriginalValue;
                bool isTheCurrentValueTheDefaultValue = false;
                // The stored Privilege, or the schema default with the flag set, becomes the
                // original value that handlers see.
                if (!(m_enums.TryGetValue(PrivilegeSchemaName, out theOriginalValue))) {
                    AomEnum theAomEnumSchema;
                    // If the originalValue is null, try returning the default specified in the attribute schema.
                    if(AMSchema.Definition.Static.Enums.TryGetValue("AM.URMPrivilege.Privilege", out theAomEnumSchema)) {
                        isTheCurrentValueTheDefaultValue = true;
                        theOriginalValue = (URMPrivilegeConstant)System.Enum.Parse( typeof(URMPrivilegeConstant),theAomEnumSchema.Value.ToString() );
                    }
                }
                PropertyArgs eventArgs = new PropertyArgs(this, PrivilegeSchemaName,true,value,theOriginalValue, isTheCurrentValueTheDefaultValue);
                // An exception from OnChanging here, before the store, leaves Privilege unchanged.
                OnChanging( this, eventArgs );
                ((Dictionary<string,object>)m_enums)[PrivilegeSchemaName]=value;
                Manager transactionManager = this.TransactionManager;
                // Mark the start of the transaction.
                try{
                    if (transactionManager != null) {
                        transactionManager.BeginTransaction();
                    }
                    // OnChanged receives the same eventArgs that OnChanging saw, now with Type set
                    // to Change.
                    eventArgs.Type = ValroTro.Aom.Events.Action.Change;
                    OnChanged(this, eventArgs);
                    OnPropertyChanged(PrivilegeSchemaName);
                    if (transactionManager != null) {
                        transactionManager.Commit();
                    }
                }
                catch (Exception ex) {
                    // Business-rule violations are undone and others rolled back; the exception
                    // always propagates.
                    if(ex is AomBusinessRuleViolationException){
                        // Something thrown one of our custom exceptions so it has already been undone.
                        if (transactionManager != null) {
                            transactionManager.Undo();
                        }
                    } else {
                        // The exception is more than likely not from the ommitted code or we don't care.
                        if (transactionManager != null) {
                            transactionManager.Rollback();
                        }
                    }
                    throw ex;
                }
            }
        }
        
        /// <summary>
        /// Serialize this instance and its children into an XML string.
        /// </summary>
        public override string ToString() {
            return base.Xml;
        }

    }
}
