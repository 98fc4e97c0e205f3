/*
 * Holds one string attribute, Policy, which names a policy, and resolves that name to a URMPolicy
 * object on demand. The value lives in the inherited m_attributes dictionary under
 * PolicySchemaName. Reads fall back to the schema default. Writes raise a changing event, store
 * the value, and then raise changed events inside a transaction on the object's manager. Outside
 * code creates instances through ManufactureInstance, because the constructor is protected.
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
    [AomXmlClass(FullyQualifiedName="AM.URMPolicyReference")]
    public class URMPolicyReference : AomObject {
        
        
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
        public const System.String PolicySchemaName = @"Policy";

        
        /// <summary>
        /// Summary placeholder
        /// </summary>
        public static String AomStaticSchemaClassName = "AM.URMPolicyReference";

        
        /// <summary>
        /// Default constructor
        /// </summary>
        protected URMPolicyReference() {
        }
        
        /// <summary>
        /// Summary placeholder
        /// </summary>
        public static URMPolicyReference ManufactureInstance() {
            URMPolicyReference theInstance = null;
            // The subclass factory is called by reflection with no arguments, while the dictionary
            // factories pass one false. A subclass must supply the matching signature.
            if ((SubClassAssembly != null) && ((SubClassName != null) && (SubClassName.Length > 0))) {
                Type t = SubClassAssembly.GetType( SubClassName );
                theInstance = (t.InvokeMember( "ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as URMPolicyReference);
                if (theInstance == null) {
                }
            }
            else {
                // The default path uses the protected constructor, so this class is always the
                // fallback.
                theInstance = new URMPolicyReference();
            }
            if (theInstance == null) {
                throw new AomApplicationException("ERROR: Failed to create an instance of class URMPolicyReference");
            }
            // Reset is applied whichever path built the instance.
            theInstance.Reset();
            return theInstance;
        }
        
        /// <summary>
        /// Summary placeholder
        /// </summary>
        [Category("Aom Schema Definition")]
        public override String AomSchemaClassName {
            get {
                // Must stay equal to AomStaticSchemaClassName and the AomXmlClass name, which all
                // name the same schema class.
                return "AM.URMPolicyReference";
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
        public String Policy {
            get {
                object theValue;
                // Any stored value wins, even one equal to the default; only a missing entry falls
                // back to the schema.
                if (m_attributes.TryGetValue( PolicySchemaName, out theValue )) {
                    return Convert.ToString( theValue );
                }
                else {
                    AomAttribute theAomAttributeSchema;
                    // The schema lookup key is the class name plus the attribute name. If no entry
                    // exists, the getter has no value to give and throws.
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.URMPolicyReference.Policy", out theAomAttributeSchema)) {
                        return Convert.ToString( theAomAttributeSchema.Default );
                    }
                    throw new ApplicationException("ERROR: The attribute 'AM.URMPolicyReference.Policy' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                }
            }
            set {
                object theOriginalValue;
                bool isTheCurrentValueTheDefaultValue = false;
                // Handlers are given the stored value as the original, or the schema default when
                // nothing is stored. The flag tells them which one it was.
                if (!(m_attributes.TryGetValue(PolicySchemaName, out theOriginalValue))) {
                    AomAttribute theAomAttributeSchema;
                    // If the originalValue is null, try returning the default specified in the attribute schema.
                    if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.URMPolicyReference.Policy", out theAomAttributeSchema)) {
                        theOriginalValue = Convert.ToString( theAomAttributeSchema.Default );
                        isTheCurrentValueTheDefaultValue = true;
                    }
                }
                PropertyArgs eventArgs = new PropertyArgs(this, PolicySchemaName,true,value,theOriginalValue, isTheCurrentValueTheDefaultValue);
                // OnChanging runs before the write and outside the try block. If it throws, the
                // old value stays in place and no transaction starts.
                OnChanging( this, eventArgs );
                ((Dictionary<string,object>)m_attributes)[PolicySchemaName]=((String)value);
                // The new value is already stored at this point. The transaction brackets only the
                // changed notifications, and with no manager the events still fire without one.
                Manager transactionManager = this.TransactionManager;
                // Mark the start of the transaction.
                try{
                    if (transactionManager != null) {
                        transactionManager.BeginTransaction();
                    }
                    // The same eventArgs given to OnChanging are reused, now marked as a Change.
                    eventArgs.Type = ValroTro.Aom.Events.Action.Change;
                    OnChanged(this, eventArgs);
                    OnPropertyChanged(PolicySchemaName);
                    if (transactionManager != null) {
                        transactionManager.Commit();
                    }
                }
                catch (Exception ex) {
                    // A business-rule violation is reversed with Undo, and any other exception
                    // with Rollback. Either way the exception is rethrown to the caller.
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
        [AomObjectReferenceAttribute( ReferenceResolver="AM.URMPolicies.Resolver", ReferenceType="AM.URMPolicy", AttributeName="Policy" )]
        [Browsable( false )]
        public URMPolicy PolicyObject {
            get {
                // Looks up the reference by resolver name and by this attribute's schema name
                // through m_transactionManager, so a manager must be present. A resolved object of
                // another type comes back as null through the as cast.
                URMPolicy returnReference = (m_transactionManager.ResolveReference("AM.URMPolicies.Resolver",PolicySchemaName, this) as URMPolicy);
                return returnReference;
            }
            set {
                // Do nothing as you can only get this property!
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
