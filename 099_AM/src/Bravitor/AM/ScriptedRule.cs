/*
 * Defines a rule object that holds four typed attributes and two enum settings in the base class's
 * m_attributes and m_enums dictionaries, keyed by the schema-name constants. Each getter returns
 * the stored value, falls back to the default in AMSchema.Definition.Static, and throws if the
 * schema lacks the entry. Each setter validates the value, captures the old value, calls
 * OnChanging, stores the new value, and then calls OnChanged and OnPropertyChanged inside a
 * transaction when a TransactionManager exists. Instances come only from ManufactureInstance,
 * which may delegate to a configured subclass and always calls Reset before returning.
 */
namespace Bravitor.AM {
    using System;
    using System.ComponentModel;
    using System.DirectoryServices.ActiveDirectory;
    using System.Reflection;
    using System.Text.RegularExpressions;
    using System.Xml;
    using System.Xml.Serialization;
    using System.Security;
    using System.Security.Principal;
    using System.Security.AccessControl;
    
    using ValroTro.Aom;
    using ValroTro.Aom.Events;
    using ValroTro.Aom.Transactions;
    using ValroTro.Aom.Serialization.Attributes;
    using ValroTro.Aom.Serialization;
    using ValroTro.Aom.Schema.Structures;
    
    using ValroTro.Aom.Generic;
    
    /// <summary>
    /// The attribute ties the class to the schema name "AM.ScriptedRule", which is the same literal
    /// returned by AomSchemaClassName and held in AomStaticSchemaClassName.
    /// </summary>
    [Serializable]
    [AomXmlClass(FullyQualifiedName="AM.ScriptedRule")]
    public class ScriptedRule:Rule {
        
        /// <summary>
        /// Each *SchemaName constant serves both as the dictionary key for the stored value and as
        /// the property name passed to PropertyArgs and OnPropertyChanged.
        /// </summary>
        public const string EntryFunctionSchemaName = "EntryFunction";
        
        /// <summary>
        /// Used together with SubClassName: when both are set and the name is non-empty,
        /// ManufactureInstance creates instances of that type instead of ScriptedRule.
        /// </summary>
        public static Assembly SubClassAssembly;
        
        public static string SubClassName;
        
        #region Attributes
        
        public const string ScriptSchemaName = "Script";

        public const string WaitForLoginSchemaName = "WaitForLogin";

        public const string TimeoutSchemaName = "Timeout";

        
        #endregion
        
        #region Enumerations
        
        public const string ContextSchemaName = "Context";

        public const string ScriptTypeSchemaName = "ScriptType";

        
        #endregion
        
        /// <summary>
        /// The constructor is protected so that outside code goes through ManufactureInstance,
        /// which also calls Reset on the new instance.
        /// </summary>
        protected ScriptedRule() {
        }
        
        #region ManufactureInstance
        
        /// <summary>
        /// Creates an instance either by calling the configured subclass's static parameterless
        /// ManufactureInstance through reflection, or by calling this class's constructor. A null
        /// result from either path raises AomApplicationException.
        /// </summary>
        public static ScriptedRule ManufactureInstance() {
            ScriptedRule newInstance = null;
            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0) {
                // SubClassName must be a type name that Assembly.GetType can resolve in
                // SubClassAssembly; when GetType returns null, the InvokeMember call on the next
                // line cannot run.
                Type theType = SubClassAssembly.GetType(SubClassName);
                // InvokeMember is given a null target and null arguments, so the method must be
                // static and take no parameters. The "as" cast turns a result of any other type
                // into null.
                newInstance = theType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as ScriptedRule;
                if (newInstance == null) {
                    // if this happens then it's worth setting a breakpoint in the subclass code and debugging
                    // it might be because the subclass fails to call the superclass manufacturer method.
                }
            } else {
                newInstance = new ScriptedRule();
            }
            
            // This single check covers both a subclass factory that returned null and one that
            // returned an object that is not a ScriptedRule.
            if (newInstance == null) { throw new AomApplicationException("ERROR: Failed to create an instance of class ScriptedRule"); }
            // Reset runs on every instance, whether it came from the subclass factory or from this
            // class.
            newInstance.Reset();
            return newInstance;
        }
        
        #endregion
        
        #region AomSchemaDefinition
        
        [Category("Aom Schema Definition")]
        public override string AomSchemaClassName {
            get { return "AM.ScriptedRule"; }
        }

        [Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition {
            // The static part of this definition is where every getter and setter in this class
            // looks up its defaults.
            get { return AMSchema.Definition; }
        }

        #endregion

        /// <summary>
        /// A static copy of the schema class name that can be read without an instance.
        /// </summary>
        public static string AomStaticSchemaClassName = "AM.ScriptedRule";
        
        #region Attributes
        
        #region EntryFunction
        
        [AomXmlAttribute]
        public string EntryFunction {
            // A value stored in m_attributes takes priority; otherwise the schema default is
            // returned. Neither path writes to the dictionary, so a read never materializes the
            // default.
            get {
                object theValue;
                if (m_attributes.TryGetValue(EntryFunctionSchemaName, out theValue)) {
                    return Convert.ToString(theValue);
                } else {
                    AomAttribute attribute;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ScriptedRule.EntryFunction", out attribute)) {
                        return Convert.ToString(attribute.Default);
                    } else {
                        throw new ApplicationException("ERROR: The attribute 'AM.ScriptedRule.EntryFunction' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                    }
                }
            }
            
            set {
                // IsMatch is not anchored, so a value passes if any part of it contains a letter
                // or digit. "run-1" passes, while "--" and the empty string throw
                // AomRegExpOutOfRangeException. The check runs before OnChanging, so a rejected
                // value raises no events.
                Regex regEx = new Regex("[A-Za-z0-9]+");
                if (!regEx.IsMatch(value)) {
                    AomRegExpOutOfRangeException exception = new AomRegExpOutOfRangeException(this, EntryFunctionSchemaName, value);
                    throw exception;
                }
                object oldValue;
                bool oldValueIsUnmaterializedDefault = false;
                // When no value has been stored yet, the schema default is reported as the old
                // value and flagged as unmaterialized, so listeners can tell that it was never set
                // explicitly. If the schema also lacks the entry, oldValue stays null and the flag
                // stays false.
                if (!m_attributes.TryGetValue(EntryFunctionSchemaName, out oldValue)) {
                    AomAttribute attribute;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ScriptedRule.EntryFunction", out attribute)) {
                        oldValue = Convert.ToString(attribute.Default);
                        oldValueIsUnmaterializedDefault = true;
                    }
                }
                PropertyArgs propertyArgs = new PropertyArgs(this, EntryFunctionSchemaName, true, value, oldValue, oldValueIsUnmaterializedDefault);
                // OnChanging is outside the try block: if it throws, the value is not stored and
                // no transaction is started.
                OnChanging(this, propertyArgs);
                // The write happens before BeginTransaction, so only OnChanged and
                // OnPropertyChanged run inside the transaction.
                m_attributes[EntryFunctionSchemaName] = value;
                // The manager is read once into a local variable so that the same instance begins,
                // commits, undoes or rolls back. When it is null, the events still fire but no
                // transaction calls are made.
                ValroTro.Aom.Transactions.Manager theTransactionManager = TransactionManager;
                try {
                    if (theTransactionManager != null) { theTransactionManager.BeginTransaction(); }
                    // OnChanging received these args before Type was set to Update; only OnChanged
                    // sees the Update type.
                    propertyArgs.Type = ValroTro.Aom.Events.Action.Update;
                    OnChanged(this, propertyArgs);
                    OnPropertyChanged(EntryFunctionSchemaName);
                    if (theTransactionManager != null) { theTransactionManager.Commit(); }
                } catch (Exception exception) {
                    // A business-rule violation is handled with Undo, and every other exception
                    // with Rollback. In both cases the exception is rethrown to the setter's
                    // caller.
                    if (exception is AomBusinessRuleViolationException) {
                        if (theTransactionManager != null) { theTransactionManager.Undo(); }
                    } else {
                        if (theTransactionManager != null) { theTransactionManager.Rollback(); }
                    }
                    throw exception;
                }
            }
        }

        #endregion
        
        #region Script
        
        [AomXmlAttribute]
        public string Script {
            get {
                object theValue;
                if (m_attributes.TryGetValue(ScriptSchemaName, out theValue)) {
                    // Convert.ToString turns a stored null into an empty string, so after Script
                    // is set to null the getter returns "".
                    return Convert.ToString(theValue);
                } else {
                    AomAttribute attribute;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ScriptedRule.Script", out attribute)) {
                        return Convert.ToString(attribute.Default);
                    } else {
                        throw new ApplicationException("ERROR: The attribute 'AM.ScriptedRule.Script' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                    }
                }
            }
            
            // This setter skips validation, so any string, including null and the empty string,
            // reaches OnChanging and the dictionary.
            set { 
                // no regex defined, so no validation was generated
                object oldValue;
                bool oldValueIsUnmaterializedDefault = false;
                if (!m_attributes.TryGetValue(ScriptSchemaName, out oldValue)) {
                    AomAttribute attribute;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ScriptedRule.Script", out attribute)) {
                        oldValue = Convert.ToString(attribute.Default);
                        oldValueIsUnmaterializedDefault = true;
                    }
                }
                PropertyArgs propertyArgs = new PropertyArgs(this, ScriptSchemaName, true, value, oldValue, oldValueIsUnmaterializedDefault);
                OnChanging(this, propertyArgs);
                m_attributes[ScriptSchemaName] = value;
                ValroTro.Aom.Transactions.Manager theTransactionManager = TransactionManager;
                try {
                    if (theTransactionManager != null) { theTransactionManager.BeginTransaction(); }
                    propertyArgs.Type = ValroTro.Aom.Events.Action.Update;
                    OnChanged(this, propertyArgs);
                    OnPropertyChanged(ScriptSchemaName);
                    if (theTransactionManager != null) { theTransactionManager.Commit(); }
                } catch (Exception exception) {
                    if (exception is AomBusinessRuleViolationException) {
                        if (theTransactionManager != null) { theTransactionManager.Undo(); }
                    } else {
                        if (theTransactionManager != null) { theTransactionManager.Rollback(); }
                    }
                    throw exception;
                }
            }
        }
        
        #endregion

        #region WaitForLogin
        
        [AomXmlAttribute]
        public bool WaitForLogin {
            get {
                object theValue;
                if (m_attributes.TryGetValue(WaitForLoginSchemaName, out theValue)) {
                    // Convert.ToBoolean converts whatever object was stored, so a stored bool or a
                    // "true"/"false" string reads back as a bool.
                    return Convert.ToBoolean(theValue);
                } else {
                    AomAttribute attribute;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ScriptedRule.WaitForLogin", out attribute)) {
                        return Convert.ToBoolean(attribute.Default);
                    } else {
                        throw new ApplicationException("ERROR: The attribute 'AM.ScriptedRule.WaitForLogin' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                    }
                }
            }
            
            set { 
                // no regex defined, so no validation was generated
                object oldValue;
                bool oldValueIsUnmaterializedDefault = false;
                if (!m_attributes.TryGetValue(WaitForLoginSchemaName, out oldValue)) {
                    AomAttribute attribute;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ScriptedRule.WaitForLogin", out attribute)) {
                        // The default is converted to bool before it is placed in PropertyArgs, so
                        // listeners receive the same type as the new value.
                        oldValue = Convert.ToBoolean(attribute.Default);
                        oldValueIsUnmaterializedDefault = true;
                    }
                }
                PropertyArgs propertyArgs = new PropertyArgs(this, WaitForLoginSchemaName, true, value, oldValue, oldValueIsUnmaterializedDefault);
                OnChanging(this, propertyArgs);
                m_attributes[WaitForLoginSchemaName] = value;
                ValroTro.Aom.Transactions.Manager theTransactionManager = TransactionManager;
                try {
                    if (theTransactionManager != null) { theTransactionManager.BeginTransaction(); }
                    propertyArgs.Type = ValroTro.Aom.Events.Action.Update;
                    OnChanged(this, propertyArgs);
                    OnPropertyChanged(WaitForLoginSchemaName);
                    if (theTransactionManager != null) { theTransactionManager.Commit(); }
                } catch (Exception exception) {
                    if (exception is AomBusinessRuleViolationException) {
                        if (theTransactionManager != null) { theTransactionManager.Undo(); }
                    } else {
                        if (theTransactionManager != null) { theTransactionManager.Rollback(); }
                    }
                    throw exception;
                }
            }
        }
        
        #endregion

        #region Timeout
        
        [AomXmlAttribute]
        public int Timeout {
            get {
                object theValue;
                if (m_attributes.TryGetValue(TimeoutSchemaName, out theValue)) {
                    return Convert.ToInt32(theValue);
                } else {
                    AomAttribute attribute;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ScriptedRule.Timeout", out attribute)) {
                        return Convert.ToInt32(attribute.Default);
                    } else {
                        throw new ApplicationException("ERROR: The attribute 'AM.ScriptedRule.Timeout' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                    }
                }
            }
            
            set {
                // Both bounds are inclusive: 0 and 30 are accepted, while -1 and 31 throw
                // AomMinMaxValueOutOfRangeException before any event fires or any value is stored.
                if (value < 0 || value > 30) {
                    AomMinMaxValueOutOfRangeException exception =     new AomMinMaxValueOutOfRangeException(this, TimeoutSchemaName, value);
                    throw exception;
                }
                object oldValue;
                bool oldValueIsUnmaterializedDefault = false;
                if (!m_attributes.TryGetValue(TimeoutSchemaName, out oldValue)) {
                    AomAttribute attribute;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ScriptedRule.Timeout", out attribute)) {
                        // The schema default is converted to int so that the old value and the new
                        // value in PropertyArgs have the same type.
                        oldValue = Convert.ToInt32(attribute.Default);
                        oldValueIsUnmaterializedDefault = true;
                    }
                }
                PropertyArgs propertyArgs = new PropertyArgs(this, TimeoutSchemaName, true, value, oldValue, oldValueIsUnmaterializedDefault);
                OnChanging(this, propertyArgs);
                m_attributes[TimeoutSchemaName] = value;
                ValroTro.Aom.Transactions.Manager theTransactionManager = TransactionManager;
                try {
                    if (theTransactionManager != null) { theTransactionManager.BeginTransaction(); }
                    propertyArgs.Type = ValroTro.Aom.Events.Action.Update;
                    OnChanged(this, propertyArgs);
                    OnPropertyChanged(TimeoutSchemaName);
                    if (theTransactionManager != null) { theTransactionManager.Commit(); }
                } catch (Exception exception) {
                    if (exception is AomBusinessRuleViolationException) {
                        if (theTransactionManager != null) { theTransactionManager.Undo(); }
                    } else {
                        if (theTransactionManager != null) { theTransactionManager.Rollback(); }
                    }
                    throw exception;
                }
            }
        }
        
        #endregion
        
        #endregion
        
        #region Enumerations
        
        #region ContextSchemaName
        
        /// <summary>
        /// The enum settings are kept in m_enums, separate from the attribute dictionary, and are
        /// marked as integers for serialization.
        /// </summary>
        [AomXmlEnum(Type="Integer")]
        public ExecutionContext Context {
            get {
                object theValue;
                if (m_enums.TryGetValue(ContextSchemaName, out theValue)) {
                    // Enum.Parse accepts either a member name or a numeric string, so a stored
                    // enum value (whose ToString gives its name) and a numeric default both
                    // convert back to ExecutionContext.
                    return (ExecutionContext) Enum.Parse(typeof(ExecutionContext), theValue.ToString());
                } else {
                    AomEnum theEnumValue;
                    if (AMSchema.Definition.Static.Enums.TryGetValue("AM.ScriptedRule.Context", out theEnumValue)) {
                        return (ExecutionContext) Enum.Parse(typeof(ExecutionContext), theEnumValue.Value.ToString());
                    } else {
                        throw new ApplicationException("ERROR: The enum 'AM.ScriptedRule.Context' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                    }
                }
            }
            
            set {
                // The value is checked against the helper's allowed set before anything else runs,
                // and the error message appends the raw pipe-delimited list.
                if (!(ExecutionContextHelpers.IsValid(value))) {
                    throw new ArgumentOutOfRangeException("value", "The 'value' parameter is invalid. It must be one of the following: " + ExecutionContextHelpers.AllowedValues);
                }
                object oldValue;
                bool oldValueIsUnmaterializedDefault = false;
                if (!m_enums.TryGetValue(ContextSchemaName, out oldValue)) {
                    AomEnum theEnumValue;
                    if (AMSchema.Definition.Static.Enums.TryGetValue("AM.ScriptedRule.Context", out theEnumValue)) {
                        oldValueIsUnmaterializedDefault = true;
                            oldValue = (ExecutionContext) Enum.Parse(typeof(ExecutionContext), theEnumValue.Value.ToString());
                    }
                }
                PropertyArgs propertyArgs = new PropertyArgs(this, ContextSchemaName, true, value, oldValue, oldValueIsUnmaterializedDefault);
                OnChanging(this, propertyArgs);
                m_enums[ContextSchemaName] = value;
                ValroTro.Aom.Transactions.Manager theTransactionManager = TransactionManager;
                try {
                    if (theTransactionManager != null) { theTransactionManager.BeginTransaction(); }
                    propertyArgs.Type = ValroTro.Aom.Events.Action.Update;
                    OnChanged(this, propertyArgs);
                    OnPropertyChanged(ContextSchemaName);
                    if (theTransactionManager != null) { theTransactionManager.Commit(); }
                } catch (Exception exception) {
                    if (exception is AomBusinessRuleViolationException) {
                        if (theTransactionManager != null) { theTransactionManager.Undo(); }
                    } else {
                        if (theTransactionManager != null) { theTransactionManager.Rollback(); }
                    }
                    throw exception;
                }
            }
        }

        #endregion
        #region ScriptTypeSchemaName
        
        [AomXmlEnum(Type="Integer")]
        public ScriptingLanguage ScriptType {
            get {
                object theValue;
                if (m_enums.TryGetValue(ScriptTypeSchemaName, out theValue)) {
                    // The stored value goes through ToString and Enum.Parse so that the getter
                    // returns ScriptingLanguage whether the dictionary holds an enum or its text.
                    return (ScriptingLanguage) Enum.Parse(typeof(ScriptingLanguage), theValue.ToString());
                } else {
                    AomEnum theEnumValue;
                    if (AMSchema.Definition.Static.Enums.TryGetValue("AM.ScriptedRule.ScriptType", out theEnumValue)) {
                        return (ScriptingLanguage) Enum.Parse(typeof(ScriptingLanguage), theEnumValue.Value.ToString());
                    } else {
                        throw new ApplicationException("ERROR: The enum 'AM.ScriptedRule.ScriptType' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                    }
                }
            }
            
            set {
                // Only 0 and 1 pass ScriptingLanguageHelpers.IsValid. For example,
                // (ScriptingLanguage)2 throws ArgumentOutOfRangeException whose message ends with
                // "|0|1|", and no event fires.
                if (!(ScriptingLanguageHelpers.IsValid(value))) {
                    throw new ArgumentOutOfRangeException("value", "The 'value' parameter is invalid. It must be one of the following: " + ScriptingLanguageHelpers.AllowedValues);
                }
                object oldValue;
                bool oldValueIsUnmaterializedDefault = false;
                if (!m_enums.TryGetValue(ScriptTypeSchemaName, out oldValue)) {
                    AomEnum theEnumValue;
                    if (AMSchema.Definition.Static.Enums.TryGetValue("AM.ScriptedRule.ScriptType", out theEnumValue)) {
                        // The flag is set before the parse; if Enum.Parse throws, the setter exits
                        // before OnChanging.
                        oldValueIsUnmaterializedDefault = true;
                            oldValue = (ScriptingLanguage) Enum.Parse(typeof(ScriptingLanguage), theEnumValue.Value.ToString());
                    }
                }
                PropertyArgs propertyArgs = new PropertyArgs(this, ScriptTypeSchemaName, true, value, oldValue, oldValueIsUnmaterializedDefault);
                OnChanging(this, propertyArgs);
                m_enums[ScriptTypeSchemaName] = value;
                ValroTro.Aom.Transactions.Manager theTransactionManager = TransactionManager;
                try {
                    if (theTransactionManager != null) { theTransactionManager.BeginTransaction(); }
                    propertyArgs.Type = ValroTro.Aom.Events.Action.Update;
                    OnChanged(this, propertyArgs);
                    OnPropertyChanged(ScriptTypeSchemaName);
                    if (theTransactionManager != null) { theTransactionManager.Commit(); }
                } catch (Exception exception) {
                    if (exception is AomBusinessRuleViolationException) {
                        if (theTransactionManager != null) { theTransactionManager.Undo(); }
                    } else {
                        if (theTransactionManager != null) { theTransactionManager.Rollback(); }
                    }
                    throw exception;
                }
            }
        }

        #endregion
        
        #endregion
        
        #region ToString()
        
        /// <summary>
        /// Returns the Xml property text from the base class, so printing or concatenating a rule
        /// yields that text.
        /// </summary>
        public override string ToString() {
            return Xml;
        }
        
        #endregion
        
    }
    
}
