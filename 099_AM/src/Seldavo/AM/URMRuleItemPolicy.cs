/*
 * Extends the rule item with a Policy child of type URMPolicyReference while keeping every
 * inherited attribute. ManufactureInstance and the Policy property follow the same creation,
 * ownership, event and transaction pattern as URMRuleItem and its Application child. The class
 * reports its own schema class name but shares AMSchema.Definition with the base class.
 */
using System;
using ValroTro.Aom;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Events;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
namespace Seldavo.AM
{
    #region URMRuleItemPolicy

    [Serializable]
    [AomXmlClass(FullyQualifiedName="AM.URMRuleItemPolicy")]
    public class URMRuleItemPolicy : URMRuleItem
    {
        #region  Constructors

        /// <summary>
        /// Protected, as in the base class, so ManufactureInstance is the creation path.
        /// </summary>
        protected URMRuleItemPolicy() {}

        /// <summary>This function creates typed AOM Business Objects.
        /// <para>
        /// The only reason that this function is not the constructor of this class
        /// is that it possible to swap subclass implementations by reassigning the
        /// constructor function.
        /// </para>
        /// </summary>
        public static URMRuleItemPolicy ManufactureInstance()
        {
            URMRuleItemPolicy o = null;
            // These are this class's own static fields, separate from URMRuleItem's, so
            // redirecting the base class does not redirect URMRuleItemPolicy, and redirecting this
            // class does not redirect the base.
            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length>0) {
                Type t = SubClassAssembly.GetType(SubClassName);
                // A reflected result that is not a URMRuleItemPolicy becomes null here and is
                // reported by the exception below.
                o = t.InvokeMember("ManufactureInstance",System.Reflection.BindingFlags.InvokeMethod,null,null,null) as URMRuleItemPolicy;
            } else {
                o = new URMRuleItemPolicy();
            }
            if (o == null) {
                throw new AomApplicationException("ERROR: Failed to create an instance of class URMRuleItemPolicy");
            }
            // Reset runs on every instance returned, whichever path built it.
            o.Reset();
            return o;
        }        

        #endregion

        #region  Properties

        [System.ComponentModel.Category("Aom Schema Definition")]
        public override String AomSchemaClassName { get { return "AM.URMRuleItemPolicy"; } }

        [System.ComponentModel.Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition { get { return AMSchema.Definition; } }
            

        public const string PolicySchemaName="Policy";

        [AomXmlObject]
        [System.ComponentModel.Browsable(false)]
        public URMPolicyReference Policy
        {
            get
            {
                // Return the object if is not null or manufacture a new instance if null.
                object o;
                // Reading Policy when none is stored creates a URMPolicyReference, stores it and
                // subscribes to it, so a read can add a child.
                if (m_objects.TryGetValue(PolicySchemaName, out o)){
                    return (URMPolicyReference)o;
                } else {
                    URMPolicyReference n = URMPolicyReference.ManufactureInstance();
                    if (n != null) {
                        m_objects[PolicySchemaName]=n;
                        SubscribeToChildObject(PolicySchemaName,n);
                    }
                    return n;
                }
            }
                        
            set
            {
                // Check to see if the object is already owned.
                if ((value != null) && value.IsOwned) {
                    // A Policy already owned elsewhere is refused before any event or state
                    // change.
                    throw new AomObjectAlreadyOwnedException();
                }
                                
                // First unsubscribe events from the old baby, then subscribe to the new baby.
                object currentValue;
                bool isDefault = false;
                // currentValue is null when no Policy is stored, and isDefault comes from
                // IsObjectNull.
                m_objects.TryGetValue(PolicySchemaName, out currentValue);
                isDefault=IsObjectNull(PolicySchemaName);

                PropertyArgs pargs = new PropertyArgs(this, PolicySchemaName, true, value, currentValue, isDefault);
                OnChanging(this, pargs);
                if (currentValue != null) {
                    UnsubscribeFromChildObject(PolicySchemaName);
                }
                m_objects[PolicySchemaName] = value;
                // Null removes the child, so the next read manufactures a new URMPolicyReference
                // instead of returning null.
                if (value == null) {m_objects.Remove(PolicySchemaName);}
                if (value != null) {
                    SubscribeToChildObject(PolicySchemaName, value);
                }
                
                // Raise the events within a transaction.
                ValroTro.Aom.Transactions.Manager manager = TransactionManager;
                try {
                    if (manager != null) {manager.BeginTransaction();}
                    pargs.Type = ValroTro.Aom.Events.Action.Update;
                    OnChanged(this, pargs);
                    OnPropertyChanged(PolicySchemaName);
                                        
                    if (manager != null) {manager.Commit();}
                }
                catch (System.Exception ex) {
                    // A business-rule violation leads to Undo and any other failure to Rollback;
                    // the exception is then rethrown.
                    if (ex is AomBusinessRuleViolationException) { 
                        if (manager != null) {manager.Undo();}
                    } else {
                        if (manager != null) {manager.Rollback();}
                    }
                    throw ex;
                }
            }
        }
            

        #endregion

        #region  Public Methods
       
        /// <Summary> This method generates the xml. </Summary>
        public override String ToString()
        {
            return base.Xml;
        }            
            
        #endregion

        #region  Statics

        /// <summary>
        /// These statics hide the base class's fields of the same names and are read only by this
        /// class's ManufactureInstance.
        /// </summary>
        public static System.Reflection.Assembly SubClassAssembly;
        public static string SubClassName;
        public static string AomStaticSchemaClassName="AM.URMRuleItemPolicy";

        #endregion

    }
    #endregion
}
